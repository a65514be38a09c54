/*
 * Declares an empty Register method and a private nested class with one static VertFlowLayoutMgr
 * slot at its default value.
 */
namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class VertFlowLayoutMgrUnit {
        public static void Register() {
        }
		private static class LayoutFields {
            private static VertFlowLayoutMgr VertFlowLayoutMgr_;
		}  

    }
}
