/*
 * Forces the static initialization of sixteen listed types, starting with System, Classes,
 * SysUtils and Global, the first time CompText32 is used, then calls its empty Initialize; a
 * private nested class keeps static slots for CustomText32 and TextArea32.
 */
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class CompText32 {
        /// <summary>
        /// Each RunClassConstructor call does nothing for a type whose initializer has already
        /// completed; a throwing initializer ends the list and leaves CompText32 failing with
        /// TypeInitializationException on later access.
        /// </summary>
        static CompText32() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System)
                .TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(Global).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(NETBaseControlUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(NetClasses).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(BaseControlUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(RenderContext).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(SWSystem).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(MarkupLanguageTagUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLControlUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(Control32Unit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(HTMLTagUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(BaseInterfaces).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(Font).TypeHandle
                );
            Initialize();
        }
        /// <summary>
        /// Reaching Initialize from outside first triggers the static constructor, which calls it
        /// too, so the first outside call runs the body twice.
        /// </summary>
        public static void Initialize() {
        }
		private static class TextFields {
            private static CustomText32 CustomText32_;
            private static TextArea32 TextArea32_;
		}    
    }
}
