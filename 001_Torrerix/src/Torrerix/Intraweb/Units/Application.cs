/*
 * Holds process-wide state for the web application: a session store, a lock, thread-variable and
 * app-path delegates, and a string list filled by the WAP database load. InitializeApplication
 * creates the sessions and lock before that load runs, and Finalization frees the lock and the
 * list.
 */
namespace Torrerix.Intraweb.Units {
    using System.Web;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    
    
    public sealed partial class Application {
        
        public static Sessions GSessions;
        
        public static TSetWebApplicationThreadVar GSetWebApplicationThreadVar;
        
        public static TGetWebApplicationThreadVar GGetWebApplicationThreadVar;
        
        public static TGetAppPath GGetAppPath;
        
        public static TStrings GWAPDB;
        
        internal static int ActiveCount;
        
        internal static TCriticalSection AppLock;
        
        internal static int CompareTextWide(string first, string second) {
            int f = SysUtils.WideCompareText(first, second);
            return f;
        }
        
        /// <summary>
        /// Reads a four-character slice with Utils.FromBase36 and reduces the result modulo 65535
        /// so it fits a ushort: a converted 65536 becomes 1, and 65535 becomes 0.
        /// </summary>
        internal static ushort ParseBase36Id(string c) {
            ushort f = ((ushort)((Utils.FromBase36(Elrevia.Delphi.Units.System.SubString(c, 1, 4)) 
                        % 65535L)));
            return f;
        }
        
        public static void Finalization() {
            try {
                object c = AppLock;
                // FreeAndNil takes an object by ref, so each field goes through a local and is
                // assigned back from it afterwards.
                SysUtils.FreeAndNil(ref c);
                AppLock = c as TCriticalSection;
                object f = GWAPDB;
                SysUtils.FreeAndNil(ref f);
                GWAPDB = f as TStrings;
            }
            finally {
            }
        }
        
        public static void InitializeApplication() {
            GSessions = new Sessions();
            AppLock = new TCriticalSection();
            WAPClient.LoadWAPDB(Torrerix.Intraweb.WAPClient.WAPClientFactory.Instance);
        }
    }
}
