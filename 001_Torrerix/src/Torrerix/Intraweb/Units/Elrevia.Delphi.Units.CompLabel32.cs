/*
 * Forces the static initialization of twelve listed types in order on first use of CompLabel32,
 * then calls its empty Initialize; a private nested class keeps static slots for the label types.
 */
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class CompLabel32 {
        /// <summary>
        /// CompListbox32's static constructor runs this one, so label setup also happens as part of
        /// list box setup.
        /// </summary>
        static CompLabel32() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System)
                .TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(NETBaseControlUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(Control32Unit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLControlUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(HTMLTagUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(RenderContext).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(MarkupLanguageTagUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(Font).TypeHandle
                );
            Initialize();
        }
        /// <summary>
        /// Calling Initialize from outside before any other access runs it twice: once inside the
        /// static constructor, then for the caller.
        /// </summary>
        public static void Initialize() {
        }
		private static class LabelFields {
            private static CustomLabel32 CustomLabel32_;
            private static TextLabel32 TextLabel32_;
		}  

    }
}
