/*
 * Forces a fixed list of dependent units to run their static constructors before this unit's own
 * Initialize runs, so their static state is set up first. Initialize itself does nothing.
 */
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Torrerix.Intraweb.Units
{
    public sealed class ClientSideDatasetUnit
    {
        private static class DatasetFields
        {
            private static ClientSideDataset ClientSideDataset;
        }

        /// <summary>
        /// The runtime calls this initializer once, on first use of this class. RunClassConstructor
        /// does not run an initializer a second time, so a dependency shared with other units is
        /// harmless.
        /// </summary>
        static ClientSideDatasetUnit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetClasses).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BaseInterfaces).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ClientSideDatasetBaseUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SWSystem).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BaseComponentUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLComponentUnit).TypeHandle);
            // Called last, after every listed dependency has been initialized.
            Initialize();
        }

        public static void Initialize()
        {
            return;
        }
    }
}
