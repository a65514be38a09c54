/*
 * Declares an empty Register method and a private nested class with static CustomMemo32 and Memo32
 * slots, both at default values.
 */
namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class CompMemo32 {
        public static void Register() {
        }
		private static class Memo32Fields {
            private static CustomMemo32 CustomMemo32_;
            private static Memo32 Memo32_;
		}  

    }
}
