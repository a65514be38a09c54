/*
 * Declares two static string arrays on a partial class, one public and one visible only inside its
 * assembly.
 */
namespace Torrerix.Intraweb.Units
{
    public sealed partial class InCharsets
    {
        public static string[] IdCharsetNames;
        internal static string[] InternalCharsetNames;
    }
}
