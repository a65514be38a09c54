/*
 * Has no state of its own. Its static constructor forces ten other types to run their class
 * constructors in the listed order and then calls an empty initialization method. The first use of
 * this type therefore brings that whole dependency set up.
 */
namespace Torrerix.Intraweb.Units {
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    
    
    public sealed class FileReferenceUnit {
        
        static FileReferenceUnit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            // If initialization began from FileReferenceConverterUnit, that constructor is already
            // in progress on this thread, and this call returns without running it again.
            RuntimeHelpers.RunClassConstructor(typeof(FileReferenceConverterUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(TypesUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SWStrings).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Utils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Global).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ServerControllerBaseUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle);
            FileReferenceUnit.InitializeFileReference();
        }
        
        public static void InitializeFileReference() {
        }
    }
}
