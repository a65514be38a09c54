/*
 * Sets a converter key, then forces the runtime, common converter and server controller types to
 * run their static constructors before this type's empty initialization hook.
 */
namespace Torrerix.Intraweb.Units {
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    
    
    public sealed partial class Browser32BehaviourConverterUnit {
        
        internal static string ConverterKey;
        
        static Browser32BehaviourConverterUnit() {
            // Assigned first, so the key is already set while the dependent constructors below
            // run.
            ConverterKey = "Browser32BehaviourConverter";
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommonConverter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ServerControllerBaseUnit).TypeHandle);
            Browser32BehaviourConverterUnit.InitializeBrowser32Behaviour();
        }
        
        public static void InitializeBrowser32Behaviour() {
        }
    }
}
