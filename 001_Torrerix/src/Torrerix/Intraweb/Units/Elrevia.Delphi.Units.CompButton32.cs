/*
 * Pairs an empty Register method with a private nested class holding static slots typed
 * CustomButton32 and Button32, each starting at its default value.
 */
namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class CompButton32 {
        public static void Register() {
        }
		private static class ButtonFields {
            private static CustomButton32 CustomButton32_;
            private static Button32 Button32_;
		}  

    }
}
