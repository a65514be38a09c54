/*
 * Holds an empty Register method and a private nested class of static slots typed to the object
 * parameter value type, parameter, parameter collection and CustomObject.
 */
namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class CompObject {
        public static void Register() {
        }
		private static class ObjectFields {
            private static ObjectParamValueType FObjectParamValueType;
            private static ObjectParam ObjectParam_;
            private static ObjectParams ObjectParams_;
            private static CustomObject CustomObject_;
		}  

    }
}
