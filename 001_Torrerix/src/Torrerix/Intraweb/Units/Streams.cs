/*
 * Keeps a shared temp-file cleanup thread and a temp folder under the server cache directory.
 * CreateCleanThread sets the shared field, and Finalization frees it.
 */
using System.IO;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
    public sealed class Streams
    {
        public static TTempFileCleanThread GTempFileCleanThread;

        internal static string GetTempDirectory()
        {
            // The trailing delimiter is ensured first, so a cache path with or without one yields
            // the same folder, which is created if missing.
            string result = SWSystem.IncludeTrailingPathDelim(Global.GServerController.CacheDir) + "temp";
            if (!Directory.Exists(result))
            {
                SysUtils.ForceDirectories(result);
            }
            return result;
        }

        public static void Finalization()
        {
            // FreeAndNil needs a ref object, so the field is copied out, freed, and the nulled
            // value written back.
            object thread = GTempFileCleanThread;
            SysUtils.FreeAndNil(ref thread);
            GTempFileCleanThread = thread as TTempFileCleanThread;
        }

        public static void CreateCleanThread()
        {
            GTempFileCleanThread = new TTempFileCleanThread();
        }
    }
}
