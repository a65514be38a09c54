/*
 * Declares private static fields of the PageForm and PageForm32 types in a nested class, and
 * Initialize returns without doing anything.
 */
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Torrerix.Intraweb.Units
{
    public sealed class NETPageForms
    {
        private static class PageFormFields
        {
            private static PageForm PageForm;

            private static PageForm32 PageForm32;
        }

        public static void Initialize()
        {
            return;
        }
    }
}
