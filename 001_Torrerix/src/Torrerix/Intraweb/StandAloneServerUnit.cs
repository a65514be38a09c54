/*
 * Hosts a stand-alone web application component that counts sessions, totals transferred bytes,
 * passes log messages on to events and opens a browser at the server's start address. The owner
 * constructor runs Initialize only outside design mode and only while no global log procedures are
 * set. After that it installs Log and LogBytes as those global procedures. Dispose later calls the
 * global destroy procedure and frees the global server controller. Run picks a launcher by RunIn:
 * each launcher finds an executable through the registry, builds the address with StartURL and
 * starts it through ExecuteFile. The remaining members forward component, persistence and
 * class-reference calls to helper classes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;
using StringDecryptor = Elrevia.Delphi.StringDecryptor;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace Torrerix.Intraweb
{
	[ToolboxItem(true), ToolboxBitmap(typeof(StandAloneServer), "StandAloneServer.bmp"),
  ToolPalette("Intraweb Components")]
	public partial class StandAloneServer : Component, System.IDisposable, IComponentBase, IDesignPersistent
	{
		/// <summary>
		/// Predefined Win32 handle value of the local-machine registry hive, assigned to
		/// TRegistry.RootKey before a key is opened.
		/// </summary>
		private const uint HKEY_LOCAL_MACHINE = 0x80000002;

		/// <summary>
		/// Current session count kept by OnCreateSession and OnDestroySession; it is not shown in
		/// the designer.
		/// </summary>
		[Browsable(false)]
		public int ActiveSessions
		{
			get
			{
				return FActiveSessions;
			}
		}
		/// <summary>
		/// Running byte total built up by LogBytes and set back to 0 by ClearSessions.
		/// </summary>
		[Browsable(false)]
		public long TotalBytes
		{
			get
			{
				return FTotalBytes;
			}
		}
		/// <summary>
		/// True only when the owner constructor ran Initialize and installed the global log
		/// procedures.
		/// </summary>
		[Browsable(false)]
		public bool Initalized
		{
			get
			{
				return FInitialized;
			}
		}
		/// <summary>
		/// Starts AFile through the shell with AURL as its argument text. It returns 0 once
		/// Process.Start returns, or the native error code of a Win32Exception. Any other exception
		/// type reaches the caller. The callers treat 0 and any code above 32 as success.
		/// </summary>
		public int ExecuteFile(string AFile, string AURL)
		{
			int Result;
			System.Diagnostics.Process P;

			P = new System.Diagnostics.Process();
			P.StartInfo.FileName = AFile;
			try
			{
				P.StartInfo.Arguments = AURL;
				P.StartInfo.UseShellExecute = true;
				P.StartInfo.RedirectStandardOutput = false;

				P.Start();
				Result = 0;
			}
			catch (Win32Exception E)
			{
				Result = E.NativeErrorCode;
			}
			return Result;
		}

		/// <summary>
		/// Launches AURL with the command stored in the registry for the current FSSL setting. The
		/// fetched value becomes the program and whatever remains in LCmd becomes its arguments.
		/// </summary>
		public int ExecuteDefault(string AURL)
		{
			int Result;
			string LText, LFetch;
			string LCmd;
			LCmd = ReadBrowserCommand(FSSL);
			LText = LCmd;
			// The first character picks the branch. When it matches the stored string, that
			// character is dropped and a different delimiter is used for the fetch.
			if (!String.Equals(CopyStr(LText, 1, 1), string.Intern(StringDecryptor.DecryptString("", 691646761))))
				LFetch = SWStrings.Fetch(ref LCmd, string.Intern(StringDecryptor.DecryptString("", 1509232914)), true, true);
			else
			{
				LCmd = CopyStr(LCmd, 2, (LCmd == null ? 0 : LCmd.Length) - 1);
				LFetch = SWStrings.Fetch(ref LCmd, string.Intern(StringDecryptor.DecryptString("", 1495802260)), true, true);
			}
			// Without a "%1" placeholder the URL is appended after a space. Otherwise every
			// case-insensitive match of the stored token is replaced by the URL. Either way the
			// result is trimmed before it is passed on.
			if (DelphiSystem.Pos(string.Intern("%1"), LCmd) == 0)
				Result = ExecuteFile(LFetch, SysUtils.Trim(LCmd + string.Intern(" ") + AURL));
			else
				Result = ExecuteFile(LFetch, SysUtils.Trim(SysUtils.StringReplace(LCmd, string.Intern(StringDecryptor.DecryptString("", 2119999630)), AURL, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase)));
			return Result;
		}

		/// <summary>
		/// Reads the default (unnamed) value of one of two local-machine keys, chosen by ASSL. The
		/// TRegistry instance is freed in the finally block even if reading throws.
		/// </summary>
		private static string ReadBrowserCommand([In] bool ASSL)
		{
			string Result;
			TRegistry LKey;

			LKey = new TRegistry();
			try
			{
				LKey.RootKey = HKEY_LOCAL_MACHINE;
				if (ASSL)
					LKey.OpenKey(string.Intern(StringDecryptor.DecryptString("", 1232725141)), false);
				else
					LKey.OpenKey(string.Intern(StringDecryptor.DecryptString("", 682542202)), false);
				// The empty value name reads the key's default value; the result of OpenKey is not
				// checked before this read.
				Result = LKey.ReadString("");
				LKey.CloseKey();
			}
			finally
			{
				object LTempObject = LKey;
				SysUtils.FreeAndNil(ref LTempObject);
			}
			return Result;
		}

		/// <summary>
		/// One-based substring in the manner of Delphi's Copy. A null string gives "", an Index
		/// below 1 is raised to 1, and Count is clipped to the end. Example: CopyStr("abcdef", 2,
		/// 10) clips Count to 5 and returns "bcdef".
		/// </summary>
		private static string CopyStr(string S, int Index, int Count)
		{
			if (S == null)
				return "";
			if (Index < 1)
				Index = 1;
			// An Index past the end or a non-positive Count gives "" instead of throwing from
			// Substring.
			if ((Index > S.Length) || (Count <= 0))
				return "";
			if (Count > S.Length - Index + 1)
				Count = S.Length - Index + 1;
			return S.Substring(Index - 1, Count);
		}

		/// <summary>
		/// One-based in-place delete. Unlike CopyStr, an Index below 1 or past the end leaves S
		/// unchanged instead of being clamped. Example: DeleteStr(ref "abcdef", 3, 2) gives "abef";
		/// a Count of 10 at Index 3 is clipped to 4 and gives "ab".
		/// </summary>
		private static void DeleteStr(ref string S, int Index, int Count)
		{
			if ((S == null) || (Index < 1) || (Index > S.Length) || (Count <= 0))
				return;
			if (Count > S.Length - Index + 1)
				Count = S.Length - Index + 1;
			S = S.Remove(Index - 1, Count);
		}

		/// <summary>
		/// Raised and lowered with checked arithmetic, so an overflow or underflow throws
		/// OverflowException instead of wrapping.
		/// </summary>
		protected internal int FActiveSessions;
		protected internal long FTotalBytes;
		/// <summary>
		/// When false, LogBytes skips the per-call byte event and Log drops messages flagged
		/// ADetailedOnly.
		/// </summary>
		protected internal bool FDebugLog;
		protected internal bool FHTML32;
		protected internal bool FWML;
		protected internal bool FXHTMLMP;
		/// <summary>
		/// These executable paths are filled only by the matching TestFor method and only when the
		/// file exists. Otherwise they keep their earlier value, which is null on a new instance.
		/// </summary>
		protected internal string FIEExecutable;
		protected internal bool FInitialized;
		protected internal string FMozillaExecutable;
		protected internal string FFirefoxExecutable;
		protected internal string FNS6Executable;
		protected internal TOnDebugLog FOnDebugLog;
		protected internal TOnDebugLogBytes FOnDebugLogBytes;
		protected internal TOnUpdateTotalBytes FOnUpdateTotalBytes;
		protected internal TNotifyEvent FOnCloseSession;
		protected internal TNotifyEvent FOnNewSession;
		protected internal string FOperaExecutable;
		/// <summary>
		/// When non-empty, StartURL appends this after a "?".
		/// </summary>
		protected internal string FParams;
		/// <summary>
		/// Written only through SetSSL, so it stays false unless the license allows laSSL.
		/// </summary>
		protected internal bool FSSL;
		/// <summary>
		/// Selects the launcher that Run calls.
		/// </summary>
		protected internal WebBrowser FRunIn;
		/// <summary>
		/// Set at the end of the first Dispose call so that later calls do nothing.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Looks up the executable, builds the plain start address and launches it. The loop body
		/// runs once: it either breaks on success or throws with the error code formatted into
		/// RSExecuteError. The sibling launchers below follow the same pattern.
		/// </summary>
		protected internal void ExecuteApplicationOpera()
		{
			int LErrorCode;
			string LURL;
			TestForOpera();
			LURL = StartURL(false, false, "");
			while (true)
			{
				LErrorCode = ExecuteFile(FOperaExecutable, LURL);
				if (LErrorCode == 0)
					break;
				if (LErrorCode > 32)
					break;
				throw new System.Exception(SysUtils.Format(ResourceStrings.RSExecuteError, new object[]{Convert.ToString(LErrorCode)}));
			}
		}

		/// <summary>
		/// Same pattern for FMozillaExecutable, with the success test combined into one condition.
		/// </summary>
		protected internal void ExecuteApplicationMozilla()
		{
			int LErrorCode;
			string LURL;
			TestForMozilla();
			LURL = StartURL(false, false, "");
			while (true)
			{
				LErrorCode = ExecuteFile(FMozillaExecutable, LURL);
				if ((LErrorCode == 0) || (LErrorCode > 32))
					break;
				throw new System.Exception(SysUtils.Format(ResourceStrings.RSExecuteError, new object[]{Convert.ToString(LErrorCode)}));
			}
		}

		/// <summary>
		/// Same pattern for FFirefoxExecutable, with StartURL called inside the loop.
		/// </summary>
		protected internal void ExecuteApplicationFirefox()
		{
			int LErrorCode;
			bool AAsPDATest;

			TestForFirefox();
			AAsPDATest = false;
			while (true)
			{
				LErrorCode = ExecuteFile(FFirefoxExecutable, StartURL(AAsPDATest, false, ""));
				if (LErrorCode == 0)
					break;
				if (LErrorCode > 32)
					break;
				throw new System.Exception(SysUtils.Format(ResourceStrings.RSExecuteError, new object[]{Convert.ToString(LErrorCode)}));
			}
		}

		/// <summary>
		/// Same pattern for FNS6Executable; the fixed local flags give the plain address.
		/// </summary>
		protected internal void ExecuteApplicationNS6()
		{
			int LErrorCode;
			string LURL;
			bool AAsPDATest, AAsSSL;
			string AAsWAP;

			TestForNS6();
			AAsPDATest = false;
			AAsSSL = false;
			AAsWAP = string.Intern("");
			while (true)
			{
				LURL = StartURL(AAsPDATest, AAsSSL, AAsWAP);
				LErrorCode = ExecuteFile(FNS6Executable, LURL);
				if (LErrorCode == 0)
					break;
				if (LErrorCode > 32)
					break;
				throw new System.Exception(SysUtils.Format(ResourceStrings.RSExecuteError, new object[]{Convert.ToString(LErrorCode)}));
			}
		}

		/// <summary>
		/// Same pattern for FIEExecutable.
		/// </summary>
		protected internal void ExecuteApplicationIE()
		{
			int LErrorCode;
			string LURL;
			bool AAsPDATest, AAsSSL;

			TestForIE();
			AAsPDATest = false;
			AAsSSL = false;
			while (true)
			{
				LURL = StartURL(AAsPDATest, AAsSSL, "");
				LErrorCode = ExecuteFile(FIEExecutable, LURL);
				if ((LErrorCode == 0) || (LErrorCode > 32))
					break;
				throw new System.Exception(SysUtils.Format(ResourceStrings.RSExecuteError, new object[]{Convert.ToString(LErrorCode)}));
			}
		}

		/// <summary>
		/// Opens the address in the browser named by the registry command, not one found by a
		/// TestFor method. AAsSSL reaches StartURL, but AAsWAP does not; AAsWAP is appended
		/// afterwards as raw text.
		/// </summary>
		protected internal void ExecuteApplicationDefault([DefaultParameterValue(false)] bool AAsPDATest, [DefaultParameterValue(false)] bool AAsSSL, [DefaultParameterValue("")] string AAsWAP)
		{
			int LErrorCode;
			string LURL;
			LURL = StartURL(AAsPDATest, AAsSSL, "");
			while (true)
			{
				// The PDA marker takes precedence over AAsWAP and is added to whatever StartURL
				// returned, including any Params query.
				if (AAsPDATest)
					LURL = LURL + "?pda=1";
				else
				{
					if (!String.IsNullOrEmpty(AAsWAP))
						LURL = LURL + AAsWAP;
				}
				LErrorCode = ExecuteDefault(LURL);
				// Any code from 1 to 32 raises; 0 or anything above 32 counts as success.
				if ((LErrorCode == 0) || (LErrorCode > 32))
					break;
				throw new System.Exception(SysUtils.Format(ResourceStrings.RSExecuteError, new object[]{Convert.ToString(LErrorCode)}));
			}
		}

		/// <summary>
		/// Session-created callback: it counts the session first and then raises OnNewSession, so
		/// handlers already see the new count.
		/// </summary>
		protected internal void OnCreateSession(object ASender)
		{
			FActiveSessions = checked(FActiveSessions+1);
			DoCreateSession();
		}

		/// <summary>
		/// Session-destroyed callback: it lowers the count before OnCloseSession fires.
		/// </summary>
		protected internal void OnDestroySession(object ASender)
		{
			FActiveSessions = checked(FActiveSessions-1);
			DoDestroySession();
		}

		protected internal void DoCreateSession()
		{
			if (FOnNewSession != null)
				FOnNewSession(this);
		}

		protected internal void DoDestroySession()
		{
			if (FOnCloseSession != null)
				FOnCloseSession(this);
		}

		/// <summary>
		/// The Do methods read the handler fields directly and do nothing when no handler is set.
		/// </summary>
		protected internal void DoLog(string AMessage)
		{
			if (FOnDebugLog != null)
				FOnDebugLog(this, AMessage);
		}

		protected internal void DoLog(int ABytes)
		{
			if (FOnDebugLogBytes != null)
				FOnDebugLogBytes(this, ABytes);
		}

		protected internal void DoUpdateTotalBytes(long ABytes)
		{
			if (FOnUpdateTotalBytes != null)
				FOnUpdateTotalBytes(this, ABytes);
		}

		/// <summary>
		/// The license check runs after the assignment, so a request for SSL without the laSSL
		/// ability leaves FSSL false.
		/// </summary>
		protected internal void SetSSL(bool Value)
		{
			FSSL = Value;
			if (!Klooch.GLicense.CanIDoThis(TLicenseAbility.laSSL))
				FSSL = false;
		}

		/// <summary>
		/// Clears the global session list and resets the byte total. It does not change
		/// FActiveSessions and does not raise OnUpdateTotalBytes.
		/// </summary>
		public void ClearSessions()
		{
			Application.GSessions.Clear();
			FTotalBytes = 0;
		}

		/// <summary>
		/// Puts the plain start address (no PDA, SSL or WAP flags) on the Windows Forms clipboard.
		/// </summary>
		public void CopyStartURLToClipboard()
		{
			System.Windows.Forms.Clipboard.SetDataObject(StartURL(false, false, ""));
		}

		/// <summary>
		/// Forces the class constructor of StandAloneServerUnit to run before this type is first
		/// used.
		/// </summary>
		static StandAloneServer()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StandAloneServerUnit).TypeHandle);
		}

		/// <summary>
		/// Leaves every field at its default, so FInitialized is false and Dispose skips the global
		/// destroy procedure. The metaclass's parameterless CreateInstance uses this constructor.
		/// </summary>
		public StandAloneServer()
		{
		}

		/// <summary>
		/// Sets up the owner link first. Outside design mode it also marks the application as
		/// stand-alone and initialises the global application mode before any server setup runs.
		/// </summary>
		public StandAloneServer(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
			{
				Global.GAppType = AppType.atStandAlone;
				Global.GAppModeInit(null);
			}
			// RunSSL goes through SetSSL, so the license check also runs here.
			RunIn = WebBrowser.wbDefault;
			RunSSL = false;
			FDebugLog = false;
			FActiveSessions = 0;
			// Only the first live instance outside the designer claims the global log procedures.
			// A second instance finds them already set and stays uninitialized. Example: in design
			// mode the first test fails, so FInitialized is false even when the globals are null.
			FInitialized = ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) && (Global.GLogProcedure == null) && (Global.GLogBytesProcedure == null);
			if (FInitialized)
			{
				try
				{
					// Initialize runs before the global log procedures are installed. If it
					// throws, the globals stay null and FInitialized is reset before the exception
					// is rethrown.
					Initialize();
					Global.GLogProcedure = Log;
					Global.GLogBytesProcedure = LogBytes;
				}
				catch (Exception)
				{
					this.FInitialized = false;
					throw;
				}
			};
		}

		/// <summary>
		/// The handlers are assigned only after the chained constructor, including Initialize, has
		/// finished, so log calls made during Initialize never reach them.
		/// </summary>
		public StandAloneServer(Component AOwner, TOnDebugLog ALog, TOnDebugLogBytes ALogBytes, TOnUpdateTotalBytes AUpdateTotalBytes) : this(AOwner)
		{
			FOnDebugLog = ALog;
			FOnDebugLogBytes = ALogBytes;
			FOnUpdateTotalBytes = AUpdateTotalBytes;
		}

		/// <summary>
		/// The guard makes repeated calls do nothing. The global destroy procedure runs only for
		/// the instance that initialized. The global server controller is freed whatever
		/// FInitialized is.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (FInitialized)
					if (Global.GHTTPServerDestroyProc != null)
						Global.GHTTPServerDestroyProc();
				try
				{
				}
				finally
				{
					{
						// FreeAndNil needs a by-reference object variable, so the controller goes
						// through a local copy and the result is written back to the global.
						object LTempObject;
						LTempObject = Global.GServerController;
						SysUtils.FreeAndNil(ref LTempObject);
						Global.GServerController = LTempObject as ServerControllerBase;
					};
					// Component.Dispose runs in the finally block, so it still runs if freeing the
					// controller throws.
					base.Dispose();
				}
				Disposed_ = true;
			}
		}

		/// <summary>
		/// A message flagged ADetailedOnly reaches OnDebugLog only when DebugLog is on; other
		/// messages always go through.
		/// </summary>
		public void Log(string AMsg, [DefaultParameterValue(false)] bool ADetailedOnly)
		{
			if (!(ADetailedOnly) || FDebugLog)
				DoLog(AMsg);
		}

		/// <summary>
		/// The per-call byte event is gated by DebugLog, but the total is always updated and
		/// reported. Example: with a total of 1000, LogBytes(250) sends 1250 to OnUpdateTotalBytes.
		/// The addition is checked, so overflow throws.
		/// </summary>
		public void LogBytes(int ABytes)
		{
			if (FDebugLog)
				DoLog(ABytes);
			FTotalBytes = checked(FTotalBytes+ABytes);
			DoUpdateTotalBytes(FTotalBytes);
		}

		/// <summary>
		/// A RunIn value without a case here launches nothing.
		/// </summary>
		public void Run()
		{
			switch (RunIn)
			{
				case WebBrowser.wbNS6:
					ExecuteApplicationNS6();
					break;
				case WebBrowser.wbMozilla:
					ExecuteApplicationMozilla();
					break;
				case WebBrowser.wbFirefox:
					ExecuteApplicationFirefox();
					break;
				case WebBrowser.wbDefault:
					ExecuteApplicationDefault(false, false, "");
					break;
				case WebBrowser.wbIE:
					ExecuteApplicationIE();
					break;
				case WebBrowser.wbOpera:
					ExecuteApplicationOpera();
					break;
			}
		}

		/// <summary>
		/// Returns null when there is no global server controller. Otherwise it joins the scheme,
		/// host, an optional port, a page chosen by the flags, StartCmd and an optional "?Params".
		/// </summary>
		public string StartURL([DefaultParameterValue(false)] bool AAsPDATest, [DefaultParameterValue(false)] bool AAsSSL, [DefaultParameterValue("")] string AAsWAP)
		{
			string Result = default(string);
			string LParams;
			string LPage;
			int LPos;
			if (Global.GServerController != null)
			{
				// Either the component-wide RunSSL or the per-call flag switches the scheme to
				// https.
				if (FSSL || AAsSSL)
					Result = string.Intern("https://");
				else
					Result = string.Intern("http://");

				// With no bound IP, a stored host string is used. If the bound IP contains "//",
				// only the text before the first "//" is kept, placed after another stored string.
				if (String.IsNullOrEmpty(Global.GServerController.BoundIP))
					Result = Result + string.Intern(StringDecryptor.DecryptString("", 1806171741));
				else
				{
					LPos = DelphiSystem.Pos(string.Intern("//"), Global.GServerController.BoundIP);
					if (LPos > 0)
						Result = Result + string.Intern(StringDecryptor.DecryptString("", 460884619)) + CopyStr(Global.GServerController.BoundIP, 1, LPos - 1);
					else
						Result = Result + Global.GServerController.BoundIP;
				}

				if (Global.GServerController.Port != 80)
					Result = Result + string.Intern(":") + Convert.ToString(Global.GServerController.Port);

				LPage = "";
				// HTML32 or the PDA flag wins over every WAP setting. Among the WAP settings, FWML
				// beats FXHTMLMP, and a non-empty AAsWAP is used only when both are off.
				if (HTML32 || AAsPDATest)
					LPage = string.Intern("default.aspx");
				else if (!String.IsNullOrEmpty(AAsWAP) || FWML || FXHTMLMP)
				{
					if (FWML)
						LPage = string.Intern("default.wml");
					else if (FXHTMLMP)
						LPage = string.Intern("default.xhtml");
					else
						LPage = AAsWAP + string.Intern("/default.aspx");
				}

				// StartCmd is appended directly after the page with no separator.
				Result = (Result + string.Intern("/") + LPage + Global.GServerController.StartCmd);

				LParams = FParams;
				if ((LParams != null) && (LParams.Length > 0))
				{
					Result = (Result + string.Intern("?") + LParams);
				}
			}

			return Result;
		}

		/// <summary>
		/// Returns true and sets FOperaExecutable only when the shell-open key exists and the built
		/// path names an existing file.
		/// </summary>
		public bool TestForOpera()
		{
			bool Result;
			int LDepth;
			string LPath;
			TRegistry LKey;

			LKey = new TRegistry();
			try
			{
				Result = LKey.OpenKey(string.Intern("Opera.URL.http\\shell\\open\\command"), false);
				if (Result)
				{
					LPath = LKey.ReadString(string.Intern(StringDecryptor.DecryptString("", 1968675184)));
					// If the first value is empty, numbered value names ending in 2 and then 3 are
					// tried. The loop stops at the first non-empty one or once LDepth reaches 4.
					LDepth = 2;
					while (String.IsNullOrEmpty(LPath) && (LDepth != 4))
					{
						LPath = LKey.ReadString(string.Intern(StringDecryptor.DecryptString("", 158357793)) + Convert.ToString(LDepth));
						LDepth++;
					}
					// The value read is treated as a folder: a path delimiter is added if missing,
					// and the file name follows.
					LPath = SWSystem.IncludeTrailingPathDelim(LPath) + string.Intern("Opera.exe");
					Result = SysUtils.FileExists(LPath);
					if (Result)
						FOperaExecutable = LPath;
				}
				LKey.CloseKey();
			}
			finally
			{
				object LTempObject = LKey;
				SysUtils.FreeAndNil(ref LTempObject);
			};
			return Result;
		}

		/// <summary>
		/// Finds the executable through the local-machine registry, expanding one embedded
		/// environment variable if present. The existence check runs on the bare path, but the
		/// stored value is wrapped in two further stored strings.
		/// </summary>
		public bool TestForIE()
		{
			bool Result;
			string LPath;
			string LPrefix, LVariable;
			TRegistry LKey;

			LKey = new TRegistry();
			try
			{
				LKey.RootKey = HKEY_LOCAL_MACHINE;
				Result = LKey.OpenKey(string.Intern("Applications\\IEXPLORE.EXE\\shell\\open\\command"), false);
				if (Result)
				{
					LPath = LKey.ReadString(string.Intern(StringDecryptor.DecryptString("", 142636355)));
					// When the first stored marker is present, the text before it is kept as a
					// prefix and the text through the next marker is cut off. The name up to the
					// following marker is looked up with GetEnvironmentValue, and the prefix,
					// variable value and remainder are joined.
					if (DelphiSystem.Pos(string.Intern(StringDecryptor.DecryptString("", 770827199)), LPath) > 0)
					{
						LPrefix = CopyStr(LPath, 1, DelphiSystem.Pos(string.Intern(StringDecryptor.DecryptString("", 913899659)), LPath) - 1);
						DeleteStr(ref LPath, 1, DelphiSystem.Pos(string.Intern(StringDecryptor.DecryptString("", 1838589911)), LPath));
						LVariable = CopyStr(LPath, 1, DelphiSystem.Pos(string.Intern(StringDecryptor.DecryptString("", 1305200789)), LPath) - 1);
						DeleteStr(ref LPath, 1, DelphiSystem.Pos(string.Intern(StringDecryptor.DecryptString("", 34512725)), LPath));
						LPath = LPrefix + StandAloneServerUnit.GetEnvironmentValue(LVariable) + LPath;
					}
					// Two stored strings are appended to form the full file path that is checked.
					LPath = LPath + string.Intern(StringDecryptor.DecryptString("", 1900820905)) + string.Intern(StringDecryptor.DecryptString("", 1190200489));
					Result = SysUtils.FileExists(LPath);
					if (Result)
						FIEExecutable = string.Intern(StringDecryptor.DecryptString("", 1703143970)) + LPath + string.Intern(StringDecryptor.DecryptString("", 2140646892));
				}
				LKey.CloseKey();
			}
			finally
			{
				object LTempObject = LKey;
				SysUtils.FreeAndNil(ref LTempObject);
			};
			return Result;
		}

		/// <summary>
		/// Two steps: read a value naming a subkey under Software\Mozilla, then open
		/// http\shell\&lt;value&gt;\command and read PathToExe. The key is closed in between
		/// because TRegistry holds one open key at a time.
		/// </summary>
		public bool TestForNS6()
		{
			bool Result;
			string LPath;
			TRegistry LKey;

			LKey = new TRegistry();
			try
			{
				Result = LKey.OpenKey(string.Intern("Software\\Mozilla"), false);
				if (Result)
				{
					LPath = LKey.ReadString(string.Intern(StringDecryptor.DecryptString("", 1770849844)));
					LKey.CloseKey();
					Result = LKey.OpenKey(string.Intern("http\\shell\\") + LPath + string.Intern("\\command"), false);
					if (Result)
					{
						LPath = LKey.ReadString(string.Intern("PathToExe"));
						Result = SysUtils.FileExists(LPath);
						if (Result)
						{
							FNS6Executable = LPath;
						}
					}
				}
				LKey.CloseKey();
			}
			finally
			{
				object LTempObject = LKey;
				SysUtils.FreeAndNil(ref LTempObject);
			};
			return Result;
		}

		/// <summary>
		/// Scans the subkey names under Software\Mozilla for a stored substring and opens
		/// &lt;name&gt;\Main of the matching key to read PathToExe.
		/// </summary>
		public bool TestForMozilla()
		{
			bool Result;
			TStringList LKeys;
			int I, P;
			string LPath;
			TRegistry LKey;

			LKey = new TRegistry();
			try
			{
				Result = LKey.OpenKey(string.Intern("Software\\Mozilla"), false);
				if (Result)
				{
					LKeys = new TStringList();
					try
					{
						LKey.GetKeyNames(LKeys);
						Result = false;
						I = 0;
						if (LKeys.Count > 0)
						{
							// The first name is tested before the loop, so Result already reflects
							// it when the loop does not run. That happens when the first name
							// contains the AnsiPos literal, in which case that first name is used
							// if the pre-check matched.
							Result = DelphiSystem.Pos(string.Intern(StringDecryptor.DecryptString("", 169757639)), LKeys.get_Strings(I)) > 0;
							// The scan stops at a match, at the end of the list, or at the first
							// name containing the AnsiPos literal; names after that are never
							// examined.
							while ((I < LKeys.Count) && (SysUtils.AnsiPos(string.Intern("Firefox"), LKeys.get_Strings(I)) == 0))
							{
								P = DelphiSystem.Pos(string.Intern(StringDecryptor.DecryptString("", 1271439685)), LKeys.get_Strings(I));
								Result = P > 0;
								if (Result)
									break;
								I++;
							}
						}
						if (Result)
						{
							LKey.CloseKey();
							Result = LKey.OpenKey(string.Intern("Software\\Mozilla\\") + LKeys.get_Strings(I) + string.Intern("\\Main"), false);
							if (Result)
							{
								LPath = LKey.ReadString(string.Intern("PathToExe"));
								Result = SysUtils.FileExists(LPath);
								if (Result)
								{
									FMozillaExecutable = LPath;
								}
							}
						}
					}
					finally
					{
						LKeys.Free();
					};
				}
				LKey.CloseKey();
			}
			finally
			{
				object LTempObject = LKey;
				SysUtils.FreeAndNil(ref LTempObject);
			};
			return Result;
		}

		/// <summary>
		/// Reads CurrentVersion and then opens the versioned \Main subkey to read PathToExe. If
		/// either key is missing, the method returns false and leaves FFirefoxExecutable unchanged.
		/// </summary>
		public bool TestForFirefox()
		{
			bool Result;
			string LPath;
			string LVersion;
			TRegistry LKey;

			LKey = new TRegistry();
			try
			{
				Result = LKey.OpenKey(string.Intern("SOFTWARE\\Mozilla\\Mozilla Firefox"), false);
				if (Result)
				{
					LVersion = LKey.ReadString(string.Intern("CurrentVersion"));
					LKey.CloseKey();
					Result = LKey.OpenKey(string.Intern("SOFTWARE\\Mozilla\\Mozilla Firefox\\") + LVersion + string.Intern("\\Main"), false);
				}

				// Reached with Result true only when both keys opened.
				if (Result)
				{
					LPath = LKey.ReadString(string.Intern("PathToExe"));
					Result = SysUtils.FileExists(LPath);
					LKey.CloseKey();
					if (Result)
					{
						FFirefoxExecutable = LPath;
					}
				}
			}
			finally
			{
				object LTempObject = LKey;
				SysUtils.FreeAndNil(ref LTempObject);
			};
			return Result;
		}
		/// <summary>
		/// Debug switch read by Log and LogBytes.
		/// </summary>
		[Browsable(true)]
		public bool DebugLog
		{
			get
			{
				return FDebugLog;
			}
			set
			{
				FDebugLog = value;
			}
		}
		/// <summary>
		/// When true, StartURL targets default.aspx ahead of any WML or XHTML setting.
		/// </summary>
		[Browsable(true)]
		public bool HTML32
		{
			get
			{
				return FHTML32;
			}
			set
			{
				FHTML32 = value;
			}
		}
		/// <summary>
		/// When true (and HTML32 and the PDA flag are off), StartURL targets default.wml.
		/// </summary>
		[Browsable(true)]
		public bool WML
		{
			get
			{
				return FWML;
			}
			set
			{
				FWML = value;
			}
		}
		/// <summary>
		/// When true with WML off, StartURL targets default.xhtml.
		/// </summary>
		[Browsable(true)]
		public bool XHTMLMP
		{
			get
			{
				return FXHTMLMP;
			}
			set
			{
				FXHTMLMP = value;
			}
		}
		[Browsable(true)]
		public string Params
		{
			get
			{
				return FParams;
			}
			set
			{
				FParams = value;
			}
		}
		[Browsable(true)]
		public WebBrowser RunIn
		{
			get
			{
				return FRunIn;
			}
			set
			{
				FRunIn = value;
			}
		}
		/// <summary>
		/// The setter goes through SetSSL, so reading back may give false after setting true.
		/// </summary>
		[Browsable(true)]
		public bool RunSSL
		{
			get
			{
				return FSSL;
			}
			set
			{
				SetSSL(value);
			}
		}
		/// <summary>
		/// Each event holds a single handler. Adding replaces the current one, and removing clears
		/// it only when the same delegate object is passed. A newly created delegate for the same
		/// method is a different reference and is ignored.
		/// </summary>
		public event TOnDebugLog OnDebugLog
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnDebugLog(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnDebugLog() == (object)value)
					set_OnDebugLog(null);
			}
		}
		public event TOnDebugLogBytes OnDebugLogBytes
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnDebugLogBytes(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnDebugLogBytes() == (object)value)
					set_OnDebugLogBytes(null);
			}
		}
		public event TOnUpdateTotalBytes OnUpdateTotalBytes
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnUpdateTotalBytes(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnUpdateTotalBytes() == (object)value)
					set_OnUpdateTotalBytes(null);
			}
		}
		public event TNotifyEvent OnNewSession
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnNewSession(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnNewSession() == (object)value)
					set_OnNewSession(null);
			}
		}
		public event TNotifyEvent OnCloseSession
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCloseSession(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCloseSession() == (object)value)
					set_OnCloseSession(null);
			}
		}

		/// <summary>
		/// These accessors lock on the instance, the same lock the event add and remove use; DoLog
		/// and the other raise methods read the fields without it.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TOnDebugLog get_OnDebugLog()
		{
			TOnDebugLog Result;

			Result = FOnDebugLog;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDebugLog(TOnDebugLog Value)
		{
			FOnDebugLog = Value;
		}


		[MethodImpl(MethodImplOptions.Synchronized)]
		public TOnDebugLogBytes get_OnDebugLogBytes()
		{
			TOnDebugLogBytes Result;

			Result = FOnDebugLogBytes;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDebugLogBytes(TOnDebugLogBytes Value)
		{
			FOnDebugLogBytes = Value;
		}


		[MethodImpl(MethodImplOptions.Synchronized)]
		public TOnUpdateTotalBytes get_OnUpdateTotalBytes()
		{
			TOnUpdateTotalBytes Result;

			Result = FOnUpdateTotalBytes;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUpdateTotalBytes(TOnUpdateTotalBytes Value)
		{
			FOnUpdateTotalBytes = Value;
		}


		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnNewSession()
		{
			TNotifyEvent Result;

			Result = FOnNewSession;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnNewSession(TNotifyEvent Value)
		{
			FOnNewSession = Value;
		}


		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnCloseSession()
		{
			TNotifyEvent Result;

			Result = FOnCloseSession;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCloseSession(TNotifyEvent Value)
		{
			FOnCloseSession = Value;
		}


		/// <summary>
		/// The component members from here on forward to TComponentHelper. Each explicit interface
		/// implementation calls the protected virtual version, so subclass overrides also apply to
		/// interface calls.
		/// </summary>
		[return: TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}

		[return: TComponentName]
		public string get_Name()
		{
			string Result;

			Result = GetName();
			return Result;
		}

		protected internal virtual void SetName([In, TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		void IComponentBase.SetName(string NewName)
		{
			this.SetName(NewName);
		}

		public void set_Name([In, TComponentName] string NewName)
		{
			SetName(NewName);
		}

		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}

		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		/// <summary>
		/// Tag storage belongs to TComponentHelper; this property only routes through GetTag and
		/// SetTag.
		/// </summary>
		[Browsable(true)][Variant]
		public object Tag
		{
			[return: Variant]
			get
			{
				object Result;

				Result = GetTag();
				return Result;
			}
			[param: Variant]
			set
			{
				SetTag(value);
			}
		}
		protected internal void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([In, TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}

		void IDesignPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}

		void IComponentBase.GetChildren(TGetChildProc Proc, Component Root)
		{
			this.GetChildren(Proc, Root);
		}

		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}

		Component IComponentBase.GetChildOwner()
		{
			return this.GetChildOwner();
		}

		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}

		Component IComponentBase.GetChildParent()
		{
			return this.GetChildParent();
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}

		MarshalByRefObject IDesignPersistent.GetOwner()
		{
			return this.GetOwner();
		}

		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}

		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}

		void IComponentBase.Loaded()
		{
			this.Loaded();
		}

		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}

		void IComponentBase.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}

		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}

		void IComponentBase.PaletteCreated()
		{
			this.PaletteCreated();
		}

		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}

		void IComponentBase.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}

		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}

		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}

		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}

		protected internal virtual void SetChildOrder(Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}

		void IComponentBase.SetChildOrder(Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}

		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}

		void IComponentBase.Updating()
		{
			this.Updating();
		}

		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}

		void IComponentBase.Updated()
		{
			this.Updated();
		}

		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void IComponentBase.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}

		void IComponentBase.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}

		void IComponentBase.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}

		void IComponentBase.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}

		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}

		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}

		virtual public bool ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}

		public Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}

		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}

		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}

		virtual public Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}

		virtual public string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}

		virtual public bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		}

		public void InsertComponent(Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}

		public void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}

		virtual public void SetParentComponent(Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}

		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}

		virtual public bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}

		public bool IsImplementorOf([In, Elrevia.Delphi.IInterface] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface([In, Elrevia.Delphi.IInterface] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		public static void ChangeComponentName(Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}

		/// <summary>
		/// The persistence members forward to TPersistentHelper in the same way.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void IDesignPersistent.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		virtual public void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		virtual public IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		/// <summary>
		/// The object and class-reference members forward to TObjectHelper. The static ones take
		/// the metaclass as Self.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		public static string ClassName(StandAloneServerMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(StandAloneServerMetaclass Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		public static Elrevia.Delphi.ClassReference ClassParent(StandAloneServerMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		public static System.Type ClassInfo(StandAloneServerMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(StandAloneServerMetaclass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(StandAloneServerMetaclass Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(StandAloneServerMetaclass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Class reference for StandAloneServer. Its CreateInstance overloads match the three
		/// constructors, so code holding the reference can build instances without naming the type.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class StandAloneServerMetaclass : Elrevia.Delphi.ClassReference
		{
			public StandAloneServerMetaclass()
			{
				FInstanceTypeHandle = typeof(StandAloneServer).TypeHandle;
			}


			public virtual object CreateInstance(Component AOwner)
			{
				object Result;
				Result = new StandAloneServer(AOwner);
				return Result;
			}

			public virtual object CreateInstance(Component AOwner, TOnDebugLog ALog, TOnDebugLogBytes ALogBytes, TOnUpdateTotalBytes AUpdateTotalBytes)
			{
				object Result;
				Result = new StandAloneServer(AOwner, ALog, ALogBytes, AUpdateTotalBytes);
				return Result;
			}

			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}

			public virtual object CreateInstance()
			{
				object Result;
				Result = new StandAloneServer();
				return Result;
			}

			/// <summary>
			/// Static field initializers run before the static constructor body, so Instance exists
			/// before StandAloneServer's class constructor is forced.
			/// </summary>
			public static StandAloneServerMetaclass Instance = new StandAloneServerMetaclass();


			/// <summary>
			/// Running StandAloneServer's class constructor here also triggers
			/// StandAloneServerUnit's, through StandAloneServer's own static constructor.
			/// </summary>
			static StandAloneServerMetaclass()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StandAloneServer).TypeHandle);
			}
		}
	}
}
