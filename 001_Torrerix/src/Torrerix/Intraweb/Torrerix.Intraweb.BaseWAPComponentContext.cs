/*
 * Gives a component rendering context typed access to its page context and markup tag as their
 * WAP-specific kinds, and pairs it with a metaclass object whose factory method builds such
 * contexts. Both accessors use an as-cast, so each returns null instead of throwing when the
 * underlying page context or tag is null or of another type. Static constructors make the unit
 * type's class constructor run before this context type is used. The metaclass's static
 * constructor creates its shared instance before it runs the outer class's static constructor.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
    [TUnitName("Torrerix.Intraweb.WAPRenderContext")]
    public class BaseWAPComponentContext : BaseComponentContext
    {
        internal PageContextWAP GetPageContext()
        {
            // Callers must check for null, since a base page context of any other type yields null
            // here.
            PageContextWAP result = this.BasePageContext as PageContextWAP;
            return result;
        }

        internal WAPTag GetWapTag()
        {
            // Null whenever the context's tag was not built as a WAPTag.
            WAPTag result = this.MarkupLanguageTag as WAPTag;
            return result;
        }

        [System.ComponentModel.Browsable(false)]
        public PageContextWAP PageContext
        {
            get
            {
                PageContextWAP result = GetPageContext();
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public WAPTag WapTag
        {
            get
            {
                WAPTag result = GetWapTag();
                return result;
            }
        }
        static BaseWAPComponentContext()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.WAPRenderContext).TypeHandle);
        }

        public BaseWAPComponentContext(TPlatformComponent AComponent, ContainerContext AContainerContext, BasePageContext APageContext) : base(AComponent, AContainerContext, APageContext)
        {
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class WAPComponentContextClassInfo : BaseComponentContext.ComponentContextMeta
        {
            public WAPComponentContextClassInfo()
            {
                FInstanceTypeHandle = typeof(BaseWAPComponentContext).TypeHandle;
                // Records the base context's shared metaclass as parent, matching that
                // BaseWAPComponentContext derives from BaseComponentContext.
                FClassParent = BaseComponentContext.ComponentContextMeta.Instance;
            }

            public static WAPComponentContextClassInfo Instance186;

            static WAPComponentContextClassInfo()
            {
                Instance186 = new WAPComponentContextClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(BaseWAPComponentContext).TypeHandle);
            }

            public override object CreateComponentContext(TPlatformComponent AComponent, ContainerContext AContainerContext, BasePageContext APageContext)
            {
                // Hands the three arguments to the constructor unchanged; the result is typed
                // object, so callers cast it.
                object result = new BaseWAPComponentContext(AComponent, AContainerContext, APageContext);
                return result;
            }
        }
    }
}
