// Stand-in for the Delphi for .NET VCL SysUtils unit: the file, path, interface and start-up routines of
// SysUtils (a partial class of 001) that 001 calls but no file of 001 holds -- FileExists, DirectoryExists,
// DeleteFile, the Extract*/ChangeFileExt path helpers, FileAge/FileDateToDateTime (DOS file dates),
// FindFirst/FindNext/FindClose over TSearchRec, Abort, and the unit's start-up steps called by
// their runtime names (gcp, gcs, gct). Done over System.IO. Compiled into 001.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public interface IGetWebAppServices
    {
        IWebAppServices GetWebAppServices();
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed partial class SysUtils
    {
        // the name arrays GetFormatSettings fills
        internal static void gcp()
        {
            if (ShortMonthNames == null) ShortMonthNames = new string[12];
            if (LongMonthNames == null) LongMonthNames = new string[12];
            if (ShortDayNames == null) ShortDayNames = new string[7];
            if (LongDayNames == null) LongDayNames = new string[7];
        }

        // the locale record of the running culture
        internal static void gcs()
        {
            SysLocale.DefaultLCID = CultureInfo.CurrentCulture.LCID;
            SysLocale.FarEast = !Encoding.Default.IsSingleByte;
            if (LeadBytes == null)
                LeadBytes = new byte[32];
        }

        // the path delimiters of the platform
        internal static void gct()
        {
            PathDelim = Path.DirectorySeparatorChar;
            DriveDelim = Path.VolumeSeparatorChar;
            PathSep = Path.PathSeparator;
        }

        public static void Abort()
        {
            throw new EAbort();
        }

        public static bool FileExists(string FileName)
        {
            return File.Exists(FileName);
        }

        public static bool DirectoryExists(string Directory)
        {
            return System.IO.Directory.Exists(Directory);
        }

        public static bool CreateDir(string Dir)
        {
            try
            {
                System.IO.Directory.CreateDirectory(Dir);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        public static bool ForceDirectories(string Dir)
        {
            return CreateDir(Dir);
        }

        public static bool DeleteFile(string FileName)
        {
            if (!File.Exists(FileName))
                return false;
            try
            {
                File.Delete(FileName);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        // index after the last path or drive delimiter of FileName
        private static int LastDelimiter(string FileName)
        {
            return FileName.LastIndexOfAny(new char[] { '\\', '/', ':' }) + 1;
        }

        public static string ExtractFileName(string FileName)
        {
            if (FileName == null) return "";
            return FileName.Substring(LastDelimiter(FileName));
        }

        public static string ExtractFilePath(string FileName)
        {
            if (FileName == null) return "";
            return FileName.Substring(0, LastDelimiter(FileName));
        }

        public static string ExtractFileDir(string FileName)
        {
            if (FileName == null) return "";
            int lEnd = LastDelimiter(FileName);
            if (lEnd > 1 && (FileName[lEnd - 1] == '\\' || FileName[lEnd - 1] == '/') && FileName[lEnd - 2] != ':')
                lEnd--;
            return FileName.Substring(0, lEnd);
        }

        // "C:" of "C:\dir\f", "\\server\share" of a UNC name, "" otherwise
        public static string ExtractFileDrive(string FileName)
        {
            if (FileName == null) return "";
            if (FileName.Length >= 2 && FileName[1] == ':')
                return FileName.Substring(0, 2);
            if (FileName.Length >= 2 && FileName.StartsWith("\\\\"))
            {
                int lShare = FileName.IndexOf('\\', 2);
                if (lShare < 0) return "";
                int lEnd = FileName.IndexOf('\\', lShare + 1);
                return lEnd < 0 ? FileName : FileName.Substring(0, lEnd);
            }
            return "";
        }

        // ".ext" of the file name ("" when none)
        public static string ExtractFileExt(string FileName)
        {
            if (FileName == null) return "";
            int lDot = FileName.LastIndexOf('.');
            return lDot >= LastDelimiter(FileName) ? FileName.Substring(lDot) : "";
        }

        public static string ChangeFileExt(string FileName, string Extension)
        {
            if (FileName == null) return Extension;
            int lDot = FileName.LastIndexOf('.');
            if (lDot < LastDelimiter(FileName))
                lDot = FileName.Length;
            return FileName.Substring(0, lDot) + Extension;
        }

        // the character at 1-based Index of S is a path delimiter
        public static bool IsPathDelimiter(string S, int Index)
        {
            return S != null && Index >= 1 && Index <= S.Length && (S[Index - 1] == '\\' || S[Index - 1] == '/');
        }

        // the DOS date-time of a local time (date in the high word, time in the low word)
        private static int DateTimeToDosDate(DateTime Value)
        {
            int lDate = Value.Day | (Value.Month << 5) | ((Value.Year - 1980) << 9);
            int lTime = (Value.Second / 2) | (Value.Minute << 5) | (Value.Hour << 11);
            return (lDate << 16) | lTime;
        }

        // the DOS date of the file's last write, -1 when it does not exist
        public static int FileAge(string FileName)
        {
            if (!File.Exists(FileName))
                return -1;
            return DateTimeToDosDate(File.GetLastWriteTime(FileName));
        }

        public static TDateTime FileDateToDateTime(int FileDate)
        {
            int lDate = (FileDate >> 16) & 0xFFFF;
            int lTime = FileDate & 0xFFFF;
            DateTime lValue = new DateTime((lDate >> 9) + 1980, (lDate >> 5) & 15, lDate & 31,
                lTime >> 11, (lTime >> 5) & 63, (lTime & 31) * 2);
            return lValue;
        }

        // open searches by FindHandle
        private static readonly Dictionary<int, IEnumerator<FileSystemInfo>> FSearches = new Dictionary<int, IEnumerator<FileSystemInfo>>();
        private static int FLastSearch;

        // attribute bits of a file in Delphi's faXXX values
        private static int FileAttrOf(FileSystemInfo Info)
        {
            FileAttributes lAttr = Info.Attributes;
            int Result = 0;
            if ((lAttr & FileAttributes.ReadOnly) != 0) Result |= 0x01;
            if ((lAttr & FileAttributes.Hidden) != 0) Result |= 0x02;
            if ((lAttr & FileAttributes.System) != 0) Result |= 0x04;
            if ((lAttr & FileAttributes.Directory) != 0) Result |= 0x10;
            if ((lAttr & FileAttributes.Archive) != 0) Result |= 0x20;
            return Result;
        }

        // the next entry of the search whose attributes are allowed; 0 when found, 18 (no more files) when not
        private static int FindMatching(ref TSearchRec F)
        {
            IEnumerator<FileSystemInfo> lSearch;
            if (!FSearches.TryGetValue(F.FindHandle, out lSearch))
                return 18;
            while (lSearch.MoveNext())
            {
                FileSystemInfo lInfo = lSearch.Current;
                int lAttr = FileAttrOf(lInfo);
                if ((lAttr & F.ExcludeAttr) != 0)
                    continue;
                F.Attr = lAttr;
                F.Name = lInfo.Name;
                F.Size = lInfo is FileInfo ? (int)((FileInfo)lInfo).Length : 0;
                F.Time = DateTimeToDosDate(lInfo.LastWriteTime);
                return 0;
            }
            return 18;
        }

        public static int FindFirst(string Path, int Attr, ref TSearchRec F)
        {
            string lDir = ExtractFilePath(Path);
            string lMask = ExtractFileName(Path);
            DirectoryInfo lDirectory = new DirectoryInfo(lDir.Length == 0 ? "." : lDir);
            if (!lDirectory.Exists)
                return 3;
            // hidden, system and directory entries only when Attr asks for them
            F.ExcludeAttr = ~Attr & (0x02 | 0x04 | 0x10);
            FLastSearch++;
            F.FindHandle = FLastSearch;
            FSearches[F.FindHandle] = ((IEnumerable<FileSystemInfo>)lDirectory.GetFileSystemInfos(lMask.Length == 0 ? "*" : lMask)).GetEnumerator();
            int Result = FindMatching(ref F);
            if (Result != 0)
                FindClose(ref F);
            return Result;
        }

        public static int FindNext(ref TSearchRec F)
        {
            return FindMatching(ref F);
        }

        public static void FindClose(ref TSearchRec F)
        {
            FSearches.Remove(F.FindHandle);
            F.FindHandle = 0;
        }
    }
}
