/*
 * Declares a converter key field and an empty initialization method; neither is given a value or
 * any work here.
 */
namespace Torrerix.Intraweb.Units {
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    
    
    public sealed partial class GridCellConverterUnit {
        
        internal static string ConverterKey;
        
        public static void InitializeConverter() {
        }
    }
}
