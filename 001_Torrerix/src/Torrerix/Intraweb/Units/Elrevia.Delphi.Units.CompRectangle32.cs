/*
 * Forces the static initialization of fourteen listed types, among them ColorUnit and GridCommon,
 * when CompRectangle32 is first used, then calls its empty Initialize; a private nested class
 * keeps static slots for the rectangle types.
 */
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class CompRectangle32 {
        /// <summary>
        /// Initializers run in the order listed, and a type that an earlier initializer already
        /// brought up is skipped when its turn comes.
        /// </summary>
        static CompRectangle32() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System)
                .TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(ColorUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(HTMLTagUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(NETBaseControlUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(Control32Unit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(TypesUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(RenderContext).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLControlUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(MarkupLanguageTagUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(Font).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(GridCommon).TypeHandle
                );
            // Reached only after all fourteen initializers above have completed without throwing.
            Initialize();
        }
        /// <summary>
        /// An outside first call runs this twice: once from the static constructor, once for the
        /// caller.
        /// </summary>
        public static void Initialize() {
        }
		private static class RectangleFields {
            private static CustomRectangle32 CustomRectangle32_;
            private static Rectangle32 Rectangle32_;
		}
    }
}
