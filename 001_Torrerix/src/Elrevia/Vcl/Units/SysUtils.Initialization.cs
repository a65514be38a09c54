/*
 * Sets up the SysUtils unit's static state and chooses the UI culture for the process. The static
 * constructor runs Initialize, which sets flags on the Delphi System unit and stores
 * InitLocaleCulture as its locale-override delegate before calling the other setup routines.
 * InitLocaleCulture looks up a culture name in the registry's International key, trying a
 * per-executable value first and then the key's default value. If no usable name is found, it
 * falls back to the current thread's UI culture, and it assigns that culture to the thread.
 */
namespace Elrevia.Vcl.Units
{
	using Microsoft.Win32;
	using System.Security.Permissions;
	using System;
	using System.Globalization;
	using System.Reflection;
	using System.Diagnostics;
	using System.Threading;

	/// <summary>
	///The Sysutils top-level VCL class</summary>
	public sealed partial class SysUtils
	{
		private static class UnitGlobals
		{
			private static TMbcsByteType mbcsByteType;
			
			private static TSysLocale sysLocale;
			
			private static TLangRec langRec;
			
			private static TLanguages languages;
			
			private static TFormatSettings formatSettings;
			
			private static TLocaleOptions localeOptions;
			
			private static System.IO.FileStream fileStream;
			
			private static TSearchRec searchRec;
			
			private static TFilenameCaseMatch filenameCaseMatch;
			
			private static TFloatFormat floatFormat;
			
			private static TReplaceFlags replaceFlags;
			
			private static ExceptionHelper exceptionHelper;
			
			private static TTimeStamp timeStamp;
			
			private static ushort[] charBuffer;
			
			private static EOSError osError;
			
			private static EAbort abortException;
			
			private static IReadWriteSync readWriteSync;
			
			private static TMultiReadExclusiveWriteSynchronizer multiReadSync;
			
			private static TMultiReadExclusiveWriteSynchronizer multiReadSyncAlt;
			
			private static EExternal externalError;
			
			private static EExternalException externalException;
		}

		internal static void InitLocaleCulture()
		{
			// Once ActiveCulture is set, later calls do nothing.
			if (ActiveCulture == null)
			{
				RegistryKey baseKey;
				object clrDef;
				RegistryPermission perm = new RegistryPermission(
					RegistryPermissionAccess.Read, @"HKEY_CURRENT_USER\Control Panel\International");
				try
				{
					perm.Assert();
					try
					{
						// Opens the key read-only, first under the current user and then under the
						// local machine.
						baseKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Control Panel\International", false);
						if (baseKey == null)
						{
							baseKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Control Panel\International", false);
						}
						if (baseKey != null)
						{
							// With no managed entry assembly, the value name is the process's main
							// module path; otherwise it is the entry assembly's location.
							bool useEntryAssemblyLocation = Assembly.GetEntryAssembly() == null;
							clrDef = baseKey.GetValue((useEntryAssemblyLocation) ? Process.GetCurrentProcess().MainModule.FileName : System.Reflection.Assembly.GetEntryAssembly().Location);
							if (clrDef == null)
							{
								// An empty value name reads the key's default value.
								clrDef = baseKey.GetValue(System.String.Empty);
							}
							// Values that are not strings, or that are empty strings, are ignored.
							if (clrDef is string && System.String.Compare(clrDef as System.String, "") != 0)
							{
								if (useEntryAssemblyLocation)
								{
									// CultureFromName is only tried in the case with no entry
									// assembly; if it returns null, the CultureInfo constructor is
									// tried next.
									ActiveCulture = CultureFromName(clrDef as string);
								}
								if (ActiveCulture == null)
								{
									try
									{
										ActiveCulture = new CultureInfo((string) clrDef);
									}
									catch (System.Exception e)
									{
										// A name that is not a valid culture is recorded, then
										// cleared, so ActiveCulture stays null and the thread UI
										// culture is used instead.
										object wrapped = e is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) e).WrappedException : e;
										Elrevia.Delphi.Units.System.LastException = wrapped;
										Elrevia.Delphi.Units.System.LastException = null;
									}
								}
							}
						}
					}
					finally
					{
						// Runs in finally so the assert ends even when the lookup throws.
						SecurityPermission.RevertAssert();
					}
				}
				catch (System.Security.SecurityException ignored)
				{
					Elrevia.Delphi.Units.System.LastException = ((System.Exception) ignored);
					Elrevia.Delphi.Units.System.LastException = null;
				}
				catch (System.Exception caught)
				{
					// Any other failure is recorded in LastException and rethrown.
					object e = caught is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) caught).WrappedException : caught;
					Elrevia.Delphi.Units.System.LastException = e;
					throw;
				}
				if (ActiveCulture == null)
				{
					ActiveCulture = Thread.CurrentThread.CurrentUICulture;
				}
				// The thread's UI culture is only assigned when it differs from ActiveCulture.
				if (!Thread.CurrentThread.CurrentUICulture.Equals(ActiveCulture))
				{
					Thread.CurrentThread.CurrentUICulture = ActiveCulture;
				}
			}
		}

		/// <summary>
		/// Ensures Initialize runs before any static member of SysUtils is first used.
		/// </summary>
		static SysUtils() { Initialize(); }

		public static void Initialize()
		{
			Elrevia.Delphi.Units.System.TraditionalClassNames = true;
			Elrevia.Delphi.Units.System.VCLInitLocaleOverride = new Elrevia.Delphi.TVCLInitLocaleOverride(InitLocaleCulture);
			gcs();
			gct();
			GetFormatSettings();
		}
	}
}
