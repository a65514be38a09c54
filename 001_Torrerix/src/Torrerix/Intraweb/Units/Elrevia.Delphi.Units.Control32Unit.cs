/*
 * Declares an empty Register method and a private nested class of static slots: two typed
 * HTML32ControlImplementation, told apart only by trailing underscores, plus CustomControl32 and
 * Control32.
 */
namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class Control32Unit {
        public static void Register() {
        }
		private static class ControlFields {
            private static HTML32ControlImplementation HTML32ControlImplementation_;
            private static HTML32ControlImplementation HTML32ControlImplementation__;
            private static CustomControl32 CustomControl32_;
            private static Control32 Control32_;
		}  

    }
}
