/*
 * Sets a converter key, then forces the system, common converter and file reference types to
 * initialize before calling an empty hook.
 */
namespace Torrerix.Intraweb.Units {
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    
    
    public sealed class FileReferenceConverterUnit {
        
        internal static string ConverterKey;
        
        static FileReferenceConverterUnit() {
            ConverterKey = "FileReferenceConverter";
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommonConverter).TypeHandle);
            // FileReferenceUnit's constructor asks for this one again, but the runtime does not
            // rerun a constructor already running on this thread.
            RuntimeHelpers.RunClassConstructor(typeof(FileReferenceUnit).TypeHandle);
            FileReferenceConverterUnit.InitializeFileReferenceConverter();
        }
        
        public static void InitializeFileReferenceConverter() {
        }
    }
}
