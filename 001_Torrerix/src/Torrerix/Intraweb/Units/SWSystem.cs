/*
 * Static helpers for file I/O through TFileStream, path setup, three-way comparisons, inline
 * conditionals, version-resource lookup and OS detection. Initialize runs
 * InitializeApplicationPaths, which fills the shared static path fields and then calls
 * DetectWindowsVersion to set GOSType. LogFileAppend reads gsAppPath and gsAppName, and
 * MakeTempFile falls back to gsTempPath, so both rely on Initialize having run. FileMove is built
 * from FileCopy followed by FileDelete. FileAppend uses the int overload of iif to choose its open
 * mode.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{

	public sealed class SWSystem
	{

		public static string[] BoolStr;
		public static char[] BoolChar;
		public static string[] YesNoStr;
		public const char CR = (char)13;
		public const char LF = (char)10;
		public const char TAB = (char)9;
		public const string EOL = "\r\n";
		public const char QT = (char)39;
		public const char PATHDELIM = (char)92;
		public static string GVoid;
		/// <summary>
		/// Filled in by InitializeApplicationPaths, like the other path fields below.
		/// </summary>
		public static string GAppPathname;
		public static string GAppFilename;
		public static string gsAppPath;
		public static string gsAppName;
		/// <summary>
		/// Set by DetectWindowsVersion. It keeps its prior value when the major version is 3 or
		/// lower, because no branch assigns it in that case.
		/// </summary>
		public static TOSType GOSType;
		public static string gsTempPath;
		public static string GSystemPath;

		/// <summary>
		/// Walks the executing assembly's modules and asks FindResource about each module's
		/// HINSTANCE for the named resource of the given type. It returns the first handle that has
		/// the resource, or 0 if none does.
		/// </summary>
		[return: Elrevia.Vcl.HMODULE]
		public static int FindInstanceContainingResource([In] string AResName, string AType)
		{
			int result = 0;
			nint p = default;
			System.Reflection.Module[] module = System.Reflection.Assembly.GetExecutingAssembly().GetModules();
			for (int f = 0; f <= module.Length - 1; f++)
			{
				p = System.Runtime.InteropServices.Marshal.GetHINSTANCE(module[f]);
				if (Elrevia.Vcl.Units.Win32Native.FindResource((int)p, AResName, AType) != 0)
				{
					result = (int)p;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Same search with a numeric resource type. A result of 0 means not found.
		/// </summary>
		[return: Elrevia.Vcl.HMODULE]
		public static int FindInstanceContainingResource([In] string AResName, int AType)
		{
			int result = 0;
			nint p = default;
			System.Reflection.Module[] module = System.Reflection.Assembly.GetExecutingAssembly().GetModules();
			for (int f = 0; f <= module.Length - 1; f++)
			{
				p = System.Runtime.InteropServices.Marshal.GetHINSTANCE(module[f]);
				if (Elrevia.Vcl.Units.Win32Native.FindResource((int)p, AResName, AType) != 0)
				{
					result = (int)p;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Looks for manifest resources rather than native ones. The name must match exactly,
		/// because Array.IndexOf on a string array uses ordinal equality. It returns null when
		/// nothing matches.
		/// </summary>
		public static System.Reflection.Assembly FindInstanceContainingResource([In] string AResName)
		{
			System.Reflection.Assembly result = null;
			System.Reflection.Module[] module = System.Reflection.Assembly.GetExecutingAssembly().GetModules();
			for (int f = 0; f <= module.Length - 1; f++)
			{
				string[] resourceNames = module[f].Assembly.GetManifestResourceNames();
				if (System.Array.IndexOf(resourceNames, AResName) >= 0)
				{
					result = module[f].Assembly;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Always throws a plain Exception with a fixed message.
		/// </summary>
		public static void NotImp()
		{
			throw new Exception((Elrevia.Delphi.StringDecryptor.DecryptString("", 722383408)));
		}

		/// <summary>
		/// Null or empty input comes back unchanged. Otherwise a fixed suffix is appended only when
		/// the last character isn't PATHDELIM, so a path that already ends in it isn't doubled.
		/// </summary>
		public static string IncludeTrailingPathDelim([In] string asPath)
		{
			string result = default;
			result = asPath;
			int f = result?.Length ?? 0;
			if (f > 0)
			{
				if (result[result.Length - 1] != PATHDELIM)
				{
					result += (Elrevia.Delphi.StringDecryptor.DecryptString("", 584156196));
				}
			}
			return result;
		}

		/// <summary>
		/// The log file name is gsAppPath + gsAppName + a fixed separator + AExtension. Each entry
		/// is the current date and time, a fixed separator, AData and a fixed terminator.
		/// </summary>
		public static void LogFileAppend([In] string AData, [In] [DefaultParameterValue("log")] string AExtension)
		{
			TDateTime d = default;
			d = TDateTime.Now();
			FileAppend(gsAppPath + gsAppName + (Elrevia.Delphi.StringDecryptor.DecryptString("", 323241575)) + AExtension, Elrevia.Vcl.Units.SysUtils.DateTimeToStr(d) + (Elrevia.Delphi.StringDecryptor.DecryptString("", 1830654522)) + AData + (Elrevia.Delphi.StringDecryptor.DecryptString("", 1289430425)));
		}

		public static void FileAppend([In] string APathName, [In] string AData)
		{
			TFileStream stream = default;
			byte[] b = default;
			// Picks one open mode when the file exists and another when it doesn't. Setting
			// Position to Size then makes every write land after the existing content.
			stream = new TFileStream(APathName, (ushort)iif(Elrevia.Vcl.Units.SysUtils.FileExists(APathName), 1, 65535));
			try
			{
				stream.Position = stream.Size;
				b = Elrevia.Delphi.Units.System.BytesOf(AData);
				// Writes AData.Length bytes from the BytesOf result, so null or empty data writes
				// zero bytes.
				stream.WriteBuffer(b, AData?.Length ?? 0);
			}
			finally
			{
				// Freeing in finally releases the file even when a write throws.
				stream.Free();
			}
		}

		/// <summary>
		/// Throws before opening when the file exists and AOverwrite is false, so the existing file
		/// is left untouched. With the defaults, FileMake(path) just opens and closes the file
		/// without writing anything.
		/// </summary>
		public static void FileMake([In] string APathName, [In] [DefaultParameterValue("")] string AData, [In] [DefaultParameterValue(true)] bool AOverwrite)
		{
			TFileStream stream = default;
			byte[] b = default;
			if ((Elrevia.Vcl.Units.SysUtils.FileExists(APathName)) && !AOverwrite)
			{
				throw new Exception(APathName + (Elrevia.Delphi.StringDecryptor.DecryptString("", 198441198)));
			} 
			stream = new TFileStream(APathName, (ushort)65535);
			try
			{
				if ((AData?.Length ?? 0) > 0)
				{
					b = Elrevia.Delphi.Units.System.BytesOf(AData);
					stream.WriteBuffer(b, AData?.Length ?? 0);
				}
			}
			finally
			{
				stream.Free();
			}
		}

		/// <summary>
		/// Returns "" for a missing or zero-length file. Otherwise it reads Size bytes in a single
		/// ReadBuffer call and converts them with StringOf; Size is cast to int, so the file must
		/// fit in one byte array.
		/// </summary>
		public static string FileContents([In] string asPathname)
		{
			string result = default;
			byte[] b = default;
			TFileStream fs = default;
			result = "";
			if (Elrevia.Vcl.Units.SysUtils.FileExists(asPathname))
			{
				fs = new TFileStream(asPathname, (ushort)32);
				try
				{
					if (fs.Size > 0)
					{
						b = new byte[(int)fs.Size];
						fs.ReadBuffer(b, (int)fs.Size);
						result = Elrevia.Delphi.Units.System.StringOf(b);
					}
				}
				finally
				{
					fs.Free();
				}
			} 
			return result;
		}

		/// <summary>
		/// Returns exactly 1, -1 or 0 using comparisons rather than subtraction. For example,
		/// int.MinValue against 1 gives -1 instead of an overflowed difference.
		/// </summary>
		public static int CompareInteger(int anInt1, int anInt2)
		{
			int result = default;
			if (anInt1 > anInt2)
			{
				result = 1;
			}
			else
			{
				if (anInt2 > anInt1)
				{
					result = -1;
				}
				else
				{
					result = 0;
				}
			}
			return result;
		}

		/// <summary>
		/// Same three-way scheme, using TDateTime's &gt; operator.
		/// </summary>
		public static int CompareDateTime(TDateTime adDate1, TDateTime adDate2)
		{
			int result = default;
			if (adDate1 > adDate2)
			{
				result = 1;
			}
			else
			{
				if (adDate2 > adDate1)
				{
					result = -1;
				}
				else
				{
					result = 0;
				}
			}
			return result;
		}

		/// <summary>
		/// Splits a minute count into hours and minutes for EncodeTime. For example, 135 gives hour
		/// 2 and minute 15.
		/// </summary>
		public static TDateTime Minutes([In] int iMin)
		{
			TDateTime result = Elrevia.Vcl.Units.SysUtils.EncodeTime((ushort)(iMin / 60), (ushort)(iMin % 60), (ushort)0, (ushort)0);
			return result;
		}

		/// <summary>
		/// Linear search that returns the first index of iLook, or -1 when there is no match or the
		/// array is null or empty. With duplicates the lowest index wins: PosInIntArray(7, 3, 7, 7)
		/// returns 1.
		/// </summary>
		public static int PosInIntArray([In] int iLook, params int[] Search)
		{
			int result = -1;
			int count = (Search != null ? Search.Length : 0);
			for (int f = 0; f <= count - 1; f++)
			{
				if (iLook == Search[f])
				{
					result = f;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Same search, but a match means CompareStrings returns 0.
		/// </summary>
		public static int PosInStrArray([In] string sLook, params string[] Search)
		{
			int result = -1;
			int count = (Search != null ? Search.Length : 0);
			for (int f = 0; f <= count - 1; f++)
			{
				if (Elrevia.Delphi.Units.System.CompareStrings(sLook, Search[f]) == 0)
				{
					result = f;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Chooses by string content: null and "" both select AFalse, and any other string selects
		/// ATrue.
		/// </summary>
		public static string iif([In] string AValue, [In] string ATrue, [In] [DefaultParameterValue("")] string AFalse)
		{
			string result = default;
			if ((AValue?.Length ?? 0) > 0)
			{
				result = ATrue;
			}
			else
			{
				result = AFalse;
			}
			return result;
		}

		public static string iif([In] bool AValue, [In] string ATrue, [In] [DefaultParameterValue("")] string AFalse)
		{
			string result = default;
			if (AValue)
			{
				result = ATrue;
			}
			else
			{
				result = AFalse;
			}
			return result;
		}

		/// <summary>
		/// Int form with no default for AFalse. FileAppend uses it to pick its open mode.
		/// </summary>
		public static int iif([In] bool AValue, [In] int ATrue, [In] int AFalse)
		{
			int result = default;
			if (AValue)
			{
				result = ATrue;
			}
			else
			{
				result = AFalse;
			}
			return result;
		}

		/// <summary>
		/// Turns a false DeleteFile result into an exception whose message starts with the path, so
		/// a failed delete is never silent.
		/// </summary>
		public static void FileDelete([In] string asPathname)
		{
			if (!Elrevia.Vcl.Units.SysUtils.DeleteFile(asPathname))
			{
				throw new Exception(asPathname + (Elrevia.Delphi.StringDecryptor.DecryptString("", 1949068336)));
			}
		}

		/// <summary>
		/// Replaces the extension through ChangeFileExt with a fixed string, then cuts the last
		/// four characters off that result. The result therefore needs at least four characters.
		/// </summary>
		public static string RemoveFileExt([In] string AFilename)
		{
			string result;
			int newLength;
			result = Elrevia.Vcl.Units.SysUtils.ChangeFileExt(AFilename, (Elrevia.Delphi.StringDecryptor.DecryptString("", 1174629429)));
			newLength = (result?.Length ?? 0) - 4;
			if (result == null)
			{
				result = string.Empty;
			}
			if (newLength > result.Length) result = result.PadRight(newLength);
			else result = result.Substring(0, newLength);
			return result;
		}

		/// <summary>
		/// Returns the system temp folder with a trailing delimiter. InitializeApplicationPaths
		/// caches this value in gsTempPath.
		/// </summary>
		public static string TempPath()
		{
			string result = default;
			result = System.IO.Path.GetTempPath();
			result = IncludeTrailingPathDelim(result);
			return result;
		}

		/// <summary>
		/// Uses gsTempPath when APath is empty. GetTempFileName is called with a unique value of 0,
		/// so it creates the file itself and writes the full name into StrPath, which has a
		/// capacity of 261.
		/// </summary>
		public static string MakeTempFile([DefaultParameterValue("")] string APath, [In] [DefaultParameterValue("SWK")] string APrefix)
		{
			string result = default;
			System.Text.StringBuilder StrPath = default;
			if (result == null)
			{
				result = string.Empty;
			}
			if (261 > result.Length) result = result.PadRight(261);
			else result = result.Substring(0, 261);
			if ((APath?.Length ?? 0) == 0)
			{
				APath = gsTempPath;
			}
			StrPath = new System.Text.StringBuilder(261);
			Elrevia.Vcl.Units.Win32Native.GetTempFileName(APath, APrefix, 0u, StrPath);
			result = StrPath.ToString();
			return result;
		}

		/// <summary>
		/// True for characters Windows classes as alphanumeric but not alphabetic. Letters, spaces
		/// and punctuation give false.
		/// </summary>
		public static bool IsNumeric([In] char c1)
		{
			bool result = (((int)Elrevia.Vcl.Units.Win32Native.IsCharAlphaNumeric(c1)) != 0) && (((int)Elrevia.Vcl.Units.Win32Native.IsCharAlpha(c1)) == 0);
			return result;
		}

		/// <summary>
		/// Maps axItem to a version-resource item name, then reads the file's version block. It
		/// takes the first language/code-page pair from the translation table and queries that item
		/// under it. Any failed step leaves the result as "".
		/// </summary>
		public static string GetFileInfo(string asFileName, TFileInfo axItem)
		{
			string result = default;
			byte[] aVerBuf = default;
			string szIteMDesc = default;
			System.IntPtr pLangName = default;
			System.IntPtr pValue = default;
			uint dwLenInfo = 0;
			uint cbCmp = 0;
			ushort codePage = default;
			string szOutBuf = default;
			switch (axItem)
			{
				case TFileInfo.fiCompanyName:
					szIteMDesc = (Elrevia.Delphi.StringDecryptor.DecryptString("", 1738615224));
					break;
				case TFileInfo.fiProductVersion:
					szIteMDesc = (Elrevia.Delphi.StringDecryptor.DecryptString("", 479213788));
					break;
				case TFileInfo.fiComments:
					szIteMDesc = (Elrevia.Delphi.StringDecryptor.DecryptString("", 1364291961));
					break;
				case TFileInfo.fiFileDescription:
					szIteMDesc = (Elrevia.Delphi.StringDecryptor.DecryptString("", 1617978726));
					break;
				case TFileInfo.fiIntName:
					szIteMDesc = (Elrevia.Delphi.StringDecryptor.DecryptString("", 2139861012));
					break;
				case TFileInfo.fiFileVersion:
					szIteMDesc = (Elrevia.Delphi.StringDecryptor.DecryptString("", 2069142394));
					break;
				case TFileInfo.fiLegalCopyright:
					szIteMDesc = (Elrevia.Delphi.StringDecryptor.DecryptString("", 824973319));
					break;
				case TFileInfo.fiLegalTradmark:
					szIteMDesc = (Elrevia.Delphi.StringDecryptor.DecryptString("", 947707891));
					break;
				case TFileInfo.fiOrigFilename:
					szIteMDesc = (Elrevia.Delphi.StringDecryptor.DecryptString("", 1711034770));
					break;
				case TFileInfo.fiProductName:
					szIteMDesc = (Elrevia.Delphi.StringDecryptor.DecryptString("", 365837323));
					break;
				default:
					break;
			}
			result = "";
			// The return value overwrites the out value here. A size of 0 means the file has no
			// version resource.
			dwLenInfo = Elrevia.Vcl.Units.Win32Native.GetFileVersionInfoSize(asFileName, out dwLenInfo);
			if (dwLenInfo > 0)
			{
				aVerBuf = new byte[(int)dwLenInfo];
				if ((int)Elrevia.Vcl.Units.Win32Native.GetFileVersionInfo(asFileName, 0u, dwLenInfo, aVerBuf) != 0)
				{
					Elrevia.Vcl.Units.Win32Native.VerQueryValue(aVerBuf, (Elrevia.Delphi.StringDecryptor.DecryptString("", 23146231)), out pLangName, out dwLenInfo);
					// The first DWORD of the translation entry holds the language in its low word
					// and the code page in its high word. Both are written as four hex digits,
					// language first; for example, 0x04B00409 yields 0409 then 04B0.
					cbCmp = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(pLangName);
					codePage = (ushort)(cbCmp >> 16);
					szOutBuf = (Elrevia.Delphi.StringDecryptor.DecryptString("", 876386313)) + Elrevia.Vcl.Units.SysUtils.IntToHex((int)(ushort)cbCmp, 4) + Elrevia.Vcl.Units.SysUtils.IntToHex((int)codePage, 4) + (Elrevia.Delphi.StringDecryptor.DecryptString("", 102373531)) + szIteMDesc;
					if ((int)Elrevia.Vcl.Units.Win32Native.VerQueryValue(aVerBuf, szOutBuf, out pValue, out dwLenInfo) != 0)
					{
						result = System.Runtime.InteropServices.Marshal.PtrToStringAuto(pValue);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// dwOSVersionInfoSize must be set before calling GetVersionEx. Major version 5 or higher
		/// maps to otWin2000 when the minor version is 0, and to otWinXP otherwise. Major 4 on
		/// platform 2 is otWinNT40. Other major-4 platforms are split by minor version: 90 or more
		/// is otWinMe, 10 or more is otWin98 or otWin98SE depending on build 2222, and anything
		/// else is otWin95 or otWin95OSR2 depending on build 1000.
		/// </summary>
		internal static unsafe void DetectWindowsVersion()
		{
			_OSVERSIONINFO OSVersionInfo = default;
			OSVersionInfo.dwOSVersionInfoSize = (uint)sizeof(_OSVERSIONINFO);
			Elrevia.Vcl.Units.Win32Native.GetVersionEx(ref OSVersionInfo);
			if (OSVersionInfo.dwMajorVersion >= 5)
			{
				if (OSVersionInfo.dwMinorVersion > 0)
				{
					GOSType = TOSType.otWinXP;
				}
				else
				{
					GOSType = TOSType.otWin2000;
				}
			}
			else
			{
				if (OSVersionInfo.dwMajorVersion > 3)
				{
					if (OSVersionInfo.dwPlatformId == 2)
					{
						GOSType = TOSType.otWinNT40;
					}
					else
					{
						// Only the low 16 bits of the build number take part in the comparisons
						// below.
						OSVersionInfo.dwBuildNumber = (OSVersionInfo.dwBuildNumber & 65535);
						if (OSVersionInfo.dwMinorVersion >= 90)
						{
							GOSType = TOSType.otWinMe;
						}
						else
						{
							if (OSVersionInfo.dwMinorVersion >= 10)
							{
								if (OSVersionInfo.dwBuildNumber >= 2222)
								{
									GOSType = TOSType.otWin98SE;
								}
								else
								{
									GOSType = TOSType.otWin98;
								}
							}
							else
							{
								if (OSVersionInfo.dwBuildNumber >= 1000)
								{
									GOSType = TOSType.otWin95OSR2;
								}
								else
								{
									GOSType = TOSType.otWin95;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Uses BaseDirectory when running as a library and ParamStr(0) otherwise. If the path
		/// starts with a fixed four-character prefix, that prefix is stripped. The file name, the
		/// folder with a trailing delimiter and the bare application name are then derived from the
		/// path.
		/// </summary>
		internal static void InitializeApplicationPaths()
		{
			string p = default;
			int n = default;
			if (Elrevia.Delphi.Units.System.IsLibrary())
			{
				GAppPathname = System.AppDomain.CurrentDomain.BaseDirectory;
			}
			else
			{
				GAppPathname = Elrevia.Delphi.Units.System.ParamStr(0);
			}
			if (Elrevia.Delphi.Units.System.CompareStrings(Elrevia.Delphi.Units.System.Copy(GAppPathname, 1, 4), (Elrevia.Delphi.StringDecryptor.DecryptString("", 1611895365))) == 0)
			{
				GAppPathname = Elrevia.Delphi.Units.System.Copy(GAppPathname, 5, (GAppPathname?.Length ?? 0) - 4);
			}
			if (Elrevia.Delphi.Units.System.CompareStrings(GAppPathname, "") != 0)
			{
				GAppFilename = System.IO.Path.GetFileName(GAppPathname);
				gsAppPath = IncludeTrailingPathDelim(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(GAppPathname));
				gsAppName = System.IO.Path.GetFileName(GAppPathname);
				if (Elrevia.Delphi.Units.System.CompareStrings(gsAppName, "") != 0)
				{
					// As in RemoveFileExt, a fixed extension is set and then the last four
					// characters are cut off.
					gsAppName = Elrevia.Vcl.Units.SysUtils.ChangeFileExt(gsAppName, (Elrevia.Delphi.StringDecryptor.DecryptString("", 339488718)));
					n = (gsAppName?.Length ?? 0) - 4;
					if (gsAppName == null)
					{
						gsAppName = string.Empty;
					}
					if (n > gsAppName.Length) gsAppName = gsAppName.PadRight(n);
					else gsAppName = gsAppName.Substring(0, n);
				}
			}
			gsTempPath = TempPath();
			if (GSystemPath == null)
			{
				GSystemPath = string.Empty;
			}
			if (260 > GSystemPath.Length) GSystemPath = GSystemPath.PadRight(260);
			else GSystemPath = GSystemPath.Substring(0, 260);
			// GSystemPath ends up as SystemDirectory followed by a fixed suffix, and GOSType is
			// detected last.
			p = System.Environment.SystemDirectory;
			GSystemPath = p;
			GSystemPath += (Elrevia.Delphi.StringDecryptor.DecryptString("", 75203369));
			DetectWindowsVersion();
		}

		/// <summary>
		/// Copies first and deletes the source only if the destination exists afterwards. FileCopy
		/// throws on an existing destination unless AOverwrite is true, and a failed delete throws
		/// from FileDelete after the copy has already been made.
		/// </summary>
		public static void FileMove([In] string ASource, [In] string ADest, [In] [DefaultParameterValue(false)] bool AOverwrite)
		{
			FileCopy(ASource, ADest, AOverwrite);
			if (Elrevia.Vcl.Units.SysUtils.FileExists(ADest))
			{
				FileDelete(ASource);
			}
		}

		/// <summary>
		/// A null or empty path on either side makes this a silent no-op. Otherwise File.Copy's
		/// overwrite rule and exceptions apply.
		/// </summary>
		public static void FileCopy([In] string ASource, [In] string ADest, [In] [DefaultParameterValue(false)] bool AOverwrite)
		{
			if (string.IsNullOrEmpty(ASource) || string.IsNullOrEmpty(ADest))
			{
				return;
			}
			System.IO.File.Copy(ASource, ADest, AOverwrite);
		}

		/// <summary>
		/// Reads the working directory through GetCurrentDirectory into a buffer of capacity 261,
		/// then ensures a trailing delimiter.
		/// </summary>
		public static string GetCurrentPath()
		{
			string result = default;
			if (result == null)
			{
				result = string.Empty;
			}
			if (260 > result.Length) result = result.PadRight(260);
			else result = result.Substring(0, 260);
			System.Text.StringBuilder buf = new System.Text.StringBuilder(261);
			try
			{
				Elrevia.Vcl.Units.Win32Native.GetCurrentDirectory((uint)buf.Capacity, buf);
				result = buf.ToString();
			}
			finally
			{
				TObjectHelper.Free(buf);
			}
			result = IncludeTrailingPathDelim(result);
			return result;
		}

		/// <summary>
		/// Recursive. It trims one trailing PATHDELIM, then returns true with no work for paths
		/// shorter than three characters, for paths equal to their own ExtractFilePath, and for
		/// folders that already exist. Otherwise it builds the parent first and then creates Dir.
		/// </summary>
		public static bool MakeDirectory(string Dir, [DefaultParameterValue(true)] bool RaiseOnError)
		{
			bool result = true;
			try
			{
				if (Elrevia.Delphi.Units.System.CompareStrings(Dir, "") == 0)
				{
					result = false;
					// Abort raises a silent exception while result is already false. When
					// RaiseOnError is true, the finally block replaces it with the message
					// exception; when it is false, the Abort exception still leaves the method.
					Elrevia.Vcl.Units.SysUtils.Abort();
				}
				if (Dir[Dir.Length - 1] == PATHDELIM)
				{
					Elrevia.Delphi.Units.System.Delete(ref Dir, Dir?.Length ?? 0, 1);
				}
				if ((Dir?.Length ?? 0) < 3 || Elrevia.Delphi.Units.System.CompareStrings(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Dir), Dir) == 0)
				{
					Elrevia.Delphi.Units.System.LastException = null;
					return result;
				}
				if (System.IO.Directory.Exists(Dir))
				{
					Elrevia.Delphi.Units.System.LastException = null;
					return result;
				}
				// The parent call passes RaiseOnError as true, so a failing ancestor throws from
				// the inner call whatever this call's flag is. The && skips CreateDir when the
				// parent fails.
				result = MakeDirectory(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Dir), true) && Elrevia.Vcl.Units.SysUtils.CreateDir(Dir);
			}
			finally
			{
				if ((RaiseOnError) && !result)
				{
					throw new Exception((Elrevia.Delphi.StringDecryptor.DecryptString("", 3196957)) + Dir);
				}
			}
			return result;
		}

		/// <summary>
		/// Sets up the shared path fields and GOSType. Call it before LogFileAppend, or before
		/// MakeTempFile with an empty path.
		/// </summary>
		public static void Initialize()
		{
			InitializeApplicationPaths();
		}

	}
}
