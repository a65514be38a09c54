using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;


namespace Torrerix.Intraweb.Units
{
    public sealed class AssemblyInfo
    {

        static AssemblyInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            InitializeUnit();
        }



        #region "Тело модуля"

        public static void InitializeUnit()
        {
        }



        #endregion "Тело модуля"
    }
}
