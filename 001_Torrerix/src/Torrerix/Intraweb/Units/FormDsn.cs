/*
 * Makes sure the units FormDsn relies on have run their static initializers, in a fixed order,
 * before it calls InitializeFormDsn, whose body is empty.
 */
namespace Torrerix.Intraweb.Units
{
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System.Drawing;
    using System.Runtime.CompilerServices;

    public sealed class FormDsn
    {
        static FormDsn()
        {
            RuntimeHelpers.RunClassConstructor(typeof(System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NETBaseControlUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ContainerUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ColorUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BaseFormUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            // Called only after every RunClassConstructor above has returned, so anything added to
            // InitializeFormDsn can rely on those units' static fields being set.
            InitializeFormDsn();
        }

        public static void InitializeFormDsn()
        {
        }

        private static class ModuleHolder
        {
            private static ModuleDsn _ModuleDsn;
        }
    }
}
