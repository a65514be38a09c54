/*
 * Declares private static fields for a default time display format and a default time edit in a
 * nested class. Initialize returns without doing anything.
 */
using Torrerix.Intraweb.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb.Units
{
    public sealed class CompTimeEdit
    {
        private static class TimeEditFields
        {
            private static TimeDisplayFormat DefaultDisplayFormat;

            private static TimeEdit DefaultTimeEdit;
        }

        public static void Initialize()
        {
            return;
        }
    }
}
