/*
 * Class-reference alias for BaseForm, whose GetOriginalType reports BaseForm.BaseFormClassInfo as
 * the type it stands for.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb {
    [TClassRef(typeof(BaseForm))] [TAlias(typeof(BaseForm.BaseFormClassInfo))] public class MessageFormClass : TAliasTypeBase {
        public MessageFormClass() {
        }
        public new Type GetOriginalType() { Type result = typeof(BaseForm.BaseFormClassInfo); return result; }
    }
}
