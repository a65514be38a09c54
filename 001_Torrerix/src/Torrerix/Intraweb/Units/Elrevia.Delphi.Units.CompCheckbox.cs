/*
 * Registers two checkbox script files with IWServer, each by name and path, and keeps private
 * static slots typed to the checkbox style and control types.
 */
using System;

namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class CompCheckbox {
        public static void RegisterInternalFiles() {
            // Name and file differ here: checkbox.init.js points at checkbox.pack.js, while the
            // next call uses one name for both.
            IWServer.AddInternalFile(String.Intern("checkbox.init.js"), String.Intern("$/js/checkbox.pack.js"));
            IWServer.AddInternalFile(String.Intern("checkbox.imagewriter.js"), String.Intern("$/js/checkbox.imagewriter.js"));
        }

        private static class CheckBoxFields {
            private static CustomCheckBoxStyle FCheckBoxStyle;
            private static CustomCheckBox CustomCheckBox_;
            private static CheckBox CheckBox_;
        }  

    }
}
