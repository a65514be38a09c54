/*
 * Forces a fixed list of other units' static initializers to run, in the listed order, before this
 * unit's own initializer, so their static state exists before BaseComponentUnit is used.
 */
namespace Torrerix.Intraweb.Units
{
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public sealed class BaseComponentUnit
    {
        static BaseComponentUnit()
        {
            // RunClassConstructor runs each type initializer at most once, so units already
            // initialized elsewhere are skipped and the listed order only matters for those not
            // yet run.
            RuntimeHelpers.RunClassConstructor(typeof(System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetClasses).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BaseInterfaces).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MarkupLanguageTagUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BaseRenderContext).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BaseFormUnit).TypeHandle);
            InitializeBaseComponents();
        }

        public static void InitializeBaseComponents()
        {
        }

        private static class ComponentHolder
        {
            private static BaseComponentImplementation _BaseComponentImplementation;
            private static BaseComponent _BaseComponent;
        }
    }
}
