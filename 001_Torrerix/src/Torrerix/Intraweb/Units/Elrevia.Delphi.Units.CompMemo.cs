/*
 * Declares an empty Register method and a private nested class with static CustomMemo and Memo
 * slots, both at default values.
 */
namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class CompMemo {
        public static void Register() {
        }
		private static class MemoFields {
            private static CustomMemo CustomMemo_;
            private static Memo Memo_;
		}  

    }
}
