/*
 * Declares an empty Register method and a private nested class with one static Form32 slot at its
 * default value.
 */
namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class Form32Unit {
        public static void Register() {
        }
		private static class FormFields {
            private static Form32 Form32_;
		}  

    }
}
