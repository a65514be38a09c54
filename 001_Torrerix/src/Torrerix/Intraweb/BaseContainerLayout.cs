/*
 * Abstract base for layout components that write a container's content to a RenderStream through
 * Process, which each subclass implements. A layout keeps a reference to the container it serves,
 * set by SetContainer and cleared on disposal, plus a head-content string that starts empty.
 * NoFormTag is recomputed on every read. It walks up the container's ancestors and reports whether
 * any of them uses an able TemplateProcessorHTML as its layout manager.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
    [ToolPalette("Intraweb Components")]
    [TUnitName("Torrerix.Intraweb.BaseContainerLayoutUnit")]
    public abstract class BaseContainerLayout : BaseLayoutComponent
    {
        /// <summary>
        /// Backing store for HeadContent; InitControl resets it to an empty string, matching the
        /// property's DefaultValue.
        /// </summary>
        internal string headContentText;
        /// <summary>
        /// The container this layout serves. It is null until SetContainer is called, and null
        /// again after disposal or after Container.Notification detaches this layout on removal.
        /// </summary>
        internal IIWBaseContainer FContainer;

        /// <summary>
        /// Each concrete layout writes the container's markup to AStream, using the container and
        /// page contexts supplied by the caller.
        /// </summary>
        public abstract void Process(RenderStream AStream, ContainerContext AContainerContext, BasePageContext APageContext);

        internal IIWBaseContainer GetContainer()
        {
            IIWBaseContainer Result = FContainer;
            return Result;
        }

        internal bool ComputeNoFormTag()
        {
            bool Result = false;
            // With no container assigned there is nothing to walk, so the answer stays false.
            if (FContainer != null)
            {
                // The search starts at the container control itself, and the helper checks from
                // that control's Parent upward. The as-cast gives null for a container that is not
                // a NETBaseControl, which the helper answers with false.
                Result = parentLayoutTemplateProcessor(FContainer.InterfaceInstance() as NETBaseControl);
            }
            return Result;
        }

        protected internal override void InitControl()
        {
            base.InitControl();
            // Base initialization runs first, then HeadContent is made to read as an empty string
            // rather than null.
            headContentText = "";
        }
        protected internal IIWBaseContainer Container
        {
            get
            {
                IIWBaseContainer Result = GetContainer();
                return Result;
            }
        }
        public void SetContainer(IIWBaseContainer AContainer)
        {
            FContainer = AContainer;
        }

        public override void Dispose()
        {
            // Guarded by Disposed_, so a second call does nothing.
            if (!Disposed_)
            {
                if (FContainer != null)
                {
                    // Sends an opRemove notification naming the container before the reference is
                    // dropped. Once the field is cleared, Container returns null and NoFormTag
                    // returns false.
                    DoNotify(FContainer.InterfaceInstance(), TOperation.opRemove);
                    FContainer = null;
                }
                base.Dispose();
                Disposed_ = true;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string HeadContent
        {
            get
            {
                string Result = headContentText;
                return Result;
            }
            set
            {
                headContentText = value;
            }
        }
        /// <summary>
        /// Not cached: each read repeats the ancestor walk, so it follows later changes to parents
        /// or their layout managers.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool NoFormTag
        {
            get
            {
                bool Result = ComputeNoFormTag();
                return Result;
            }
        }

        /// <summary>
        /// Classe RTTI do tipo BaseContainerLayout
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class BaseContainerLayoutMetaclass : BaseLayoutComponent.BaseLayoutComponentClass
        {
            /// <summary>
            /// Shared metaclass instance whose parent class reference is the BaseLayoutComponent
            /// metaclass.
            /// </summary>
            public static BaseContainerLayoutMetaclass Instance16 = new BaseContainerLayoutMetaclass();
            public BaseContainerLayoutMetaclass()
            {
                this.FInstanceTypeHandle = typeof(BaseContainerLayout).TypeHandle;
                this.FClassParent = BaseLayoutComponent.BaseLayoutComponentClass.ClassInstance;
            }
            public override object CreateInstance()
            {
                object Result = Activator.CreateInstance(typeof(BaseContainerLayout));
                return Result;
            }
            public override object CreateInstance(TPlatformComponent AOwner)
            {
                object Result = Activator.CreateInstance(typeof(BaseContainerLayout), new object[] { AOwner });
                return Result;
            }
            static BaseContainerLayoutMetaclass()
            {
                // Forces BaseContainerLayout's static constructor to run when the metaclass type
                // is first used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseContainerLayout).TypeHandle);
            }
        }

        static BaseContainerLayout()
        {
            // Ensures the BaseContainerLayoutUnit type initializer has run before this type is
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseContainerLayoutUnit).TypeHandle);
        }

        public BaseContainerLayout()
        {
        }

        public BaseContainerLayout(TPlatformComponent AOwner)
            : base(AOwner)
        {
        }
        /// <summary>
        /// For AParent, takes the HTML 4.0 container interface of AParent.Parent and returns true
        /// if that parent's LayoutMgr is a TemplateProcessorHTML whose Able() is true. Otherwise it
        /// recurses with that parent. For container C in panel P on form F, it checks P's layout
        /// manager, then F's, and returns false once it reaches a control with no Parent.
        /// </summary>
        private static bool parentLayoutTemplateProcessor(NETBaseControl AParent)
        {
            bool Result = false;
            if (AParent != null)
            {
                // Reaching a control without a parent ends the search with false.
                if (AParent.Parent == null)
                {
                    return Result;
                }
                IIWHTML40Container Parent = HTML40Interfaces.HTML40ContainerInterface(AParent.Parent);
                if ((Parent != null) && (Parent.LayoutMgr != null))
                {
                    if (((object)Parent.LayoutMgr is TemplateProcessorHTML) && ((object)Parent.LayoutMgr as TemplateProcessorHTML).Able())
                    {
                        Result = true;
                        return Result;
                    }
                }
                // No able template processor at this level, so the search moves one level higher;
                // recursion depth equals the nesting depth.
                Result = parentLayoutTemplateProcessor(AParent.Parent);
            }
            return Result;
        }
    }
}
