/*
 * Holds per-thread loading and design-mode flags and a startup state. The static constructor
 * resets that state to 0 before forcing seven other types to initialize, then calls an empty hook.
 */
namespace Torrerix.Intraweb.Units {
    using System;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    
    
    public sealed partial class NetComponent {
        
        /// <summary>
        /// ThreadStatic gives each thread its own copy, which starts at the default 0 on every new
        /// thread, so a value set on one thread is not seen on another.
        /// </summary>
        [ThreadStatic()]
        public static int GIsLoading;
        
        [ThreadStatic()]
        public static bool GDesignMode;
        
        internal static int StartupState;
        
        static NetComponent() {
            NetComponent.StartupState = 0;
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetClasses).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Utils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BaseInterfaces).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BaseFormUnit).TypeHandle);
            NetComponent.InitializeComponent();
        }
        
        public static void InitializeComponent() {
        }
    }
}
