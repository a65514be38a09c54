/*
 * Provides an empty Prepare hook and a nested holder type whose one private static field keeps a
 * container layout.
 */
using Elrevia.Delphi.Units;
namespace Torrerix.Intraweb.Units{

    public sealed class BaseContainerLayoutUnit {
        public static void Prepare()
        {
        }
        static class LayoutHolder {
            private static BaseContainerLayout containerLayout;
        }
    }
}
