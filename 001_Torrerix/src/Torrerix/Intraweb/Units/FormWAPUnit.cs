/*
 * Declares an empty unit initializer and a private holder for one FormWAP reference; unlike the
 * AppFormWAP unit, it registers no form type.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi.Units;



namespace Torrerix.Intraweb.Units
{
    public sealed class FormWAPUnit
    {

        #region "Собранные структуры кода"

        public static void InitializeUnit()
        {
            
        }

        
        #endregion "Собранные структуры кода"
        #region "Классы вложенных структур"

        private sealed class FormWapHolder
        {
            private FormWAP form;
        }

        #endregion "Классы вложенных структур"
    }
}
