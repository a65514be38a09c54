/*
 * Holds an empty, parameterless grids initializer and keeps no state.
 */
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
    public sealed class GridsUnit
    {
        public static void InitializeGrids()
        {
        }
    }
}
