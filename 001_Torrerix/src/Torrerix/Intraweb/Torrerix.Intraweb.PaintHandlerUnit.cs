/*
 * Declares an alias type whose GetOriginalType returns the nested PaintHandlerClass metaclass type
 * of PaintHandler, which the attributes also reference.
 */
using System;

namespace Torrerix.Intraweb {
    [Elrevia.Delphi.TClassRef(typeof(PaintHandler))]
    [Elrevia.Delphi.TAlias(typeof(PaintHandler.PaintHandlerClass))]
    public class PaintHandlerClass : Elrevia.Delphi.TAliasTypeBase {
        public PaintHandlerClass() : base() {
        }
        public Type GetOriginalType() {
            Type c = typeof(PaintHandler.PaintHandlerClass);
            return c;
        }
    }
}
