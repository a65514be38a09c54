/*
 * Registers the AppFormWAP form type with Global's form registry through its metaclass, and
 * declares a private holder that pairs an AppFormWAP with a ShowMessageWAP.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi.Units;



namespace Torrerix.Intraweb.Units
{
    public sealed class AppFormWAPUnit
    {

        #region "Собранные структуры кода"

        public static void RegisterAppFormWap()
        {
            
            // Passes the metaclass singleton, not a form instance, so the form type is what gets
            // registered.
            Global.RegisterIWFormType(AppFormWAP.AppFormWAPMetaclass.Instance13);
        }

        
        #endregion "Собранные структуры кода"
        #region "Классы вложенных структур"

        private sealed class WapFormHolder
        {
            private AppFormWAP form;
            private ShowMessageWAP showMessage;
        }

        #endregion "Классы вложенных структур"
    }
}
