/*
 * Provides file-system helpers for the server controller: resolving the application directory,
 * reading the temp path and recursively purging a directory tree. PurgeDirectory walks one level
 * with FindFirst and FindNext. It recurses into each subdirectory before trying to remove it and
 * deletes files by age, so a whole tree is emptied bottom-up in one call.
 */
namespace Torrerix.Intraweb.Units
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;

    public sealed class ServerControllerBaseUnit
    {
        internal static string GetAppDirectory()
        {
            string LDir;            
            // Starts from the AppDomain base directory and uses StringReplace with rfReplaceAll,
            // so every occurrence of one string constant is replaced by another, not just the
            // first.
            LDir = AppDomain.CurrentDomain.BaseDirectory;
            LDir = SysUtils.StringReplace(LDir, string.Intern(StringDecryptor.DecryptString("\\Debug\\", 1044859416)), string.Intern(StringDecryptor.DecryptString("", 698346162)), TReplaceFlags.rfReplaceAll);
            return LDir;
        }
        
        internal static string GetTempPath()
        {
            string LDir;            
            // Returns SWSystem.gsTempPath as it is, without adding or checking a trailing
            // delimiter.
            LDir = SWSystem.gsTempPath;
            return LDir;
        }
        
        internal static void PurgeDirectory(string APath, [Optional] TDateTime AMaxAge, [In] [Optional, DefaultParameterValue(true)] bool ARemoveDirs)
        {
            TSearchRec tsr = default(TSearchRec);
            string s;
            bool found;
            
            // The guard runs before any file access, so a rejected APath leaves the disk
            // untouched. System.eah returning 0 for any one of the three comparisons triggers the
            // throw.
            if (System.eah(APath, "") == 0
                || System.eah(APath, string.Intern(StringDecryptor.DecryptString("", 535937164))) == 0
                || System.eah(APath, string.Intern(StringDecryptor.DecryptString("", 531096181))) == 0)
            {
                throw new Exception(string.Concat(string.Intern(StringDecryptor.DecryptString("", 334752047)), APath, string.Intern(StringDecryptor.DecryptString("", 174253129))));
            }
            
            // Adding the trailing delimiter lets entry names be appended directly to s for the
            // recursive call, RmDir and DeleteFile.
            s = SWSystem.IncludeTrailingPathDelim(APath);
            
            found = SysUtils.FindFirst(s + string.Intern(StringDecryptor.DecryptString("*.*", 1614860240)), 63, ref tsr) == 0;
            while (found)
            {
                // Entries with bit 16 set in Attr take the directory path: recurse first, then
                // optionally remove. Every other entry is treated as a file.
                if ((tsr.Attr & 16) > 0)
                {
                    if (System.eah(tsr.Name, string.Intern(StringDecryptor.DecryptString(".", 1612135047))) != 0
                        && System.eah(tsr.Name, string.Intern(StringDecryptor.DecryptString("..", 898849924))) != 0)
                    {
                        PurgeDirectory(s + tsr.Name, AMaxAge, ARemoveDirs);
                        
                        // Recursion comes first, so the subdirectory has already been purged when
                        // RmDir runs. A directory that still holds files younger than AMaxAge
                        // makes RmDir fail. The catch swallows that failure so the walk continues
                        // with the next entry.
                        if (ARemoveDirs)
                        {
                            try
                            {
                                System.RmDir(s + tsr.Name);
                                System.dyl();
                            }
                            catch (Exception E)
                            {
                                System.LastException = E;
                                System.LastException = null;
                            }
                        }
                    }
                }
                else if (AMaxAge == (TDateTime)0
                    || (TDateTime)(TDateTime.Now() - SysUtils.FileDateToDateTime(tsr.Time)) > AMaxAge)
                {
                    // Reached when AMaxAge is zero, which deletes every file, or when Now minus
                    // the file's time exceeds AMaxAge. With AMaxAge 1.0, a file aged 1.5 is
                    // deleted and one aged 0.5 is kept. An age exactly equal to AMaxAge is also
                    // kept.
                    SysUtils.DeleteFile(s + tsr.Name);
                }
                
                found = SysUtils.FindNext(ref tsr) == 0;
            }
            
            // Closes the search opened by FindFirst once FindNext reports no more entries.
            SysUtils.FindClose(ref tsr);
        }

        public static void ReleaseServerControllerBase()
        {
        }

        private static class ControllerState
        {
            private static TSessionTimeoutThread _SessionTimeoutThread;
            private static PlatformComponent _PlatformComponent;
            private static TOnWAPClientDetectEvent _OnWAPClientDetectEvent;
            private static TOnAuthRequest _OnAuthRequest;
            private static TOnFileAccess _OnFileAccess;
            private static TOnNewSessionEvent _OnNewSessionEvent;
            private static TOnCloseSessionEvent _OnCloseSessionEvent;
            private static TOnExceptionEvent _OnExceptionEvent;
            private static TOnInvalidCommandEvent _OnInvalidCommandEvent;
            private static TOnReEntryEvent _OnReEntryEvent;
            private static TOnBackButtonEvent _OnBackButtonEvent;
            private static TOnGetSessionID _OnGetSessionID;
            private static SessionTrackingMethod _SessionTrackingMethod;
            private static TCachePurgeThread _CachePurgeThread;
            private static ReEntryOptions _ReEntryOptions;
            private static ReEntryOptions _SaveReEntryOptions;
            private static TOnDispatch _OnDispatch;
            private static Browser32Behaviour _Browser32Behaviour;
            private static Browser32Behaviour _SaveBrowser32Behaviour;
            private static TSafePlace _SafePlace;
            private static TLogOptions _LogOptions;
            private static ServerControllerBase _ServerControllerBase;
        }
    }
}
