/*
 * Forces the class constructors of its system, converter, font, graphics and color dependencies to
 * run, in that order, before its own static state is used. EnsureDependencies is an empty hook
 * whose call triggers that setup, and a nested holder keeps one private static web font converter.
 */
using System.Drawing;
using System.Drawing.Design;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace Torrerix.Intraweb.Units{
    public sealed class FontConverter {
        static FontConverter()
        {
            // RunClassConstructor runs each type initializer at most once, so types that are
            // already initialized are skipped.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommonConverter).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Font).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ColorUnit).TypeHandle);
            EnsureDependencies();
        }
        /// <summary>
        /// Calling this from outside first runs the static constructor, because the type declares
        /// one explicitly.
        /// </summary>
        public static void EnsureDependencies()
        {
        }
        static class FontFields {
            private static WebFontConverter webFontConverter;
        }
    }
}
