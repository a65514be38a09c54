/*
 * Declares an empty Register method and a private nested class with static CustomEdit32 and Edit32
 * slots, both at default values.
 */
namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class CompEdit32 {
        public static void Register() {
        }
		private static class EditFields {
            private static CustomEdit32 CustomEdit32_;
            private static Edit32 Edit32_;
		}  

    }
}
