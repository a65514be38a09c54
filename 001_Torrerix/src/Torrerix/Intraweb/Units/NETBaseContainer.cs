/*
 * Carries no state or logic. Its static constructor forces ten other types to initialize in the
 * listed order, among them the base control, component, form and interface types, and then calls
 * an empty hook. The first use of this type therefore brings those dependencies up, in that order,
 * on the calling thread.
 */
namespace Torrerix.Intraweb.Units {
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    
    
    public sealed class NETBaseContainer {
        
        static NETBaseContainer() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ColorUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NETBaseControlUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Utils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BaseFormUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ResourceStrings).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BaseInterfaces).TypeHandle);
            NETBaseContainer.InitializeBaseContainer();
        }
        
        public static void InitializeBaseContainer() {
        }
    }
}
