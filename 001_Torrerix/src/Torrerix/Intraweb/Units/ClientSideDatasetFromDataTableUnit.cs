/*
 * Holds one private static field of the ClientSideDatasetFromDataTable type inside a nested class,
 * and its Initialize method does no work.
 */
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Torrerix.Intraweb.Units
{
    public sealed class ClientSideDatasetFromDataTableUnit
    {
        private static class DataTableDatasetFields
        {
            private static ClientSideDatasetFromDataTable ClientSideDatasetFromDataTable;
        }

        public static void Initialize()
        {
            return;
        }
    }
}
