/*
 * Sets two string keys and, on first use, forces the system, common converter, server controller
 * and file reference types to initialize before an empty hook runs.
 */
namespace Torrerix.Intraweb.Units {
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    
    
    public sealed class ReEntryOptionsConverterUnit {
        
        /// <summary>
        /// Static field initializers run before the static constructor body, so both keys are set
        /// before any dependency constructor starts.
        /// </summary>
        internal static string ConverterKey = "ReEntryOptionsConverter";
        
        internal static string ReEntryKey = "IceCascadeReEntryOptionsClient";
        
        static ReEntryOptionsConverterUnit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommonConverter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ServerControllerBaseUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FileReferenceUnit).TypeHandle);
            ReEntryOptionsConverterUnit.InitializeReEntryOptions();
        }
        
        public static void InitializeReEntryOptions() {
        }
    }
}
