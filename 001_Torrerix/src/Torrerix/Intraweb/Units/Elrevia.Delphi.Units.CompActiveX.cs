/*
 * Declares a Register method with an empty body and a private nested class holding one static
 * ActiveX slot.
 */
namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class CompActiveX {
        public static void Register() {
        }
		private static class ActiveXFields {
            private static ActiveX ActiveX_;
		}  

    }
}
