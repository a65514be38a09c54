/*
 * Declares an empty Warmup hook and a nested holder whose six private static fields keep HTML
 * component and page contexts, each in a base, a 32 and a 40 variant.
 */
using Elrevia.Vcl.Units;
namespace Torrerix.Intraweb.Units{
    public sealed class RenderContext {
        public static void Warmup()
        {
        }
        static class ContextFields {
            private static BaseHTMLComponentContext htmlComponentContext;
            private static Component32Context component32Context;
            private static Component40Context component40Context;
            private static BaseHTMLPageContext htmlPageContext;
            private static PageContext32 pageContext32;
            private static PageContext40 pageContext40;
        }
    }
}
