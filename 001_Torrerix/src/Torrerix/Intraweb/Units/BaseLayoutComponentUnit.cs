/*
 * Holds an empty layout initializer, which the static constructor runs once before the class is
 * first used.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
    public sealed class BaseLayoutComponentUnit
    {
        static BaseLayoutComponentUnit()
        {
            InitializeLayout();
        }

        public static void InitializeLayout()
        {
        }
    }
}
