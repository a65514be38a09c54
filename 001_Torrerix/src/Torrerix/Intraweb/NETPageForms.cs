/*
 * Defines two page forms, one producing HTML 4.0 output and one HTML 3.2, that share the same
 * rules for where the page posts. Setting a non-empty form action turns post-to-self off, and
 * turning post-to-self on empties the stored action. ExecuteForm gets the container interface for
 * the output format and builds a container context from the page context's web application. It
 * then renders the child components into the page context, clears that context and hands off to
 * the base ExecuteForm. Each form has a nested factory with one shared instance whose
 * CreateInstance builds the form with or without an owner.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Torrerix.Intraweb;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
    [DesignerCategory("Form")]
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.NETPageForms")]
    [DesignerAttribute("Torrerix.Intraweb.Design.FormDesigner, Torrerix.Intraweb.Design", typeof(System.ComponentModel.Design.IRootDesigner))]
    [ToolboxItem(false)]
    public class PageForm : Form
    {
        /// <summary>
        /// Ignores the requested value and always passes umAll to the base setter, so a page form
        /// never takes any other update mode.
        /// </summary>
        protected internal override void set_UpdateMode([In] FormUpdateMode Value)
        {
            base.set_UpdateMode(FormUpdateMode.umAll);
        }

        protected internal bool FAutoProcess;

        /// <summary>
        /// Kept opposite to a non-empty form action by SetFormAction and SetPostToSelf; the getter
        /// of PostToSelf reads it directly.
        /// </summary>
        protected internal bool FPostToSelf;

        protected internal bool FProduceResponse;

        protected internal HttpContext FContext;

        protected internal override void SetFormAction([In] string AValue)
        {
            base.SetFormAction(AValue);
            // Null and empty strings both give length 0, so only a real action string switches
            // post-to-self off; passing "" leaves the flag as it was.
            if ((AValue == null ? 0 : AValue.Length) > 0)
            {
                FPostToSelf = false;
            }

        }


        protected internal void SetPostToSelf([In] bool AValue)
        {
            // Turning the flag on writes the action field directly, bypassing base.SetFormAction;
            // turning it off keeps whatever action is already stored.
            if (AValue)
            {
                FFormAction = "";
            }
            FPostToSelf = AValue;
        }


        /// <summary>
        /// Sets the page defaults: page type, HTML 4.0 output, both flags true and a 300 by 200
        /// size. The owner constructor below only calls base, so it sets none of these.
        /// </summary>
        public PageForm()
        {
            FFormType = Torrerix.Intraweb.FormType.ftPage;
            FFormOutput = Torrerix.Intraweb.FormOutput.foHTML40;
            FProduceResponse = true;
            this.FAutoProcess = true;
            FWidth = 300;
            FHeight = 200;
        }

        public override void ExecuteForm()
        {
            // The order matters: the container context must be initialised before it is handed to
            // RenderComponents, and the page context is cleared only after rendering and before
            // the base ExecuteForm runs.
            IIWHTML40Container vHTML40Container = Torrerix.Intraweb.Units.HTML40Interfaces.HTML40ContainerInterface(this);
            PageContext40 vPageContext = this.get_PageContext();
            // The result is stored on the form, and that stored context is what RenderComponents
            // receives two lines later.
            this.ContainerContext = vHTML40Container.InitContainerContext(vPageContext.WebApplication);
            vHTML40Container = Torrerix.Intraweb.Units.HTML40Interfaces.HTML40ContainerInterface(this);
            vHTML40Container.RenderComponents(this.ContainerContext, this.get_PageContext());
            // The false argument is passed as is to the page context's Clear.
            get_PageContext().Clear(false);

            base.ExecuteForm();
        }


        /// <summary>
        /// Forces the type initializer of the NETPageForms unit to run before PageForm is first
        /// used.
        /// </summary>
        static PageForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.NETPageForms).TypeHandle);
        }

        public PageForm(TPlatformComponent AOwner) : base(AOwner) { }
        /// <summary>
        /// Class descriptor that creates PageForm instances; its parent descriptor is
        /// Form.FormClassInfo.Instance8.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class PageFormFactory : Form.FormClassInfo
        {
            public static PageFormFactory Instance2;

            public PageFormFactory()
            {
                FInstanceTypeHandle = typeof(PageForm).TypeHandle;
                FClassParent = Form.FormClassInfo.Instance8;
            }

            /// <summary>
            /// Creates the shared Instance2, then runs PageForm's static constructor, which in turn
            /// initialises the NETPageForms unit.
            /// </summary>
            static PageFormFactory()
            {
                Instance2 = new PageFormFactory();
                RuntimeHelpers.RunClassConstructor(typeof(PageForm).TypeHandle);
            }

            public override object CreateInstance()
            {
                return new PageForm();
            }

            public override object CreateInstance(TPlatformComponent AOwner)
            {
                // Goes through the owner constructor, so the form gets only the base defaults, not
                // the page defaults set by the parameterless constructor.
                return new PageForm(AOwner);
            }

        }  // PageFormFactory



        [BrowsableAttribute(false)]
        public bool ProduceResponse
        {
            get
            {
                return FProduceResponse;
            }
            set
            {
                FProduceResponse = value;
            }
        }


        [BrowsableAttribute(false)]
        public HttpContext Context
        {
            get
            {
                return FContext;
            }
            set
            {
                FContext = value;
            }
        }


        [BrowsableAttribute(true)]
        public bool AutoProcess
        {
            get
            {
                return FAutoProcess;
            }
            set
            {
                FAutoProcess = value;
            }
        }


        [BrowsableAttribute(true)]
        public string FormAction
        {
            get
            {
                return base.FormAction;
            }
            [param: In]
            set
            {
                base.FormAction = value;
            }
        }


        /// <summary>
        /// Setting true empties FormAction; a later non-empty FormAction sets this back to false.
        /// </summary>
        [BrowsableAttribute(true)]
        public bool PostToSelf
        {
            get
            {
                return FPostToSelf;
            }
            [param: In]
            set
            {
                SetPostToSelf(value);
            }
        }
    }  // PageForm

    /// <summary>
    /// Same design as PageForm, built on Form32 with an HTML 3.2 container; unlike PageForm, it
    /// does not override the update mode.
    /// </summary>
    [DesignerCategory("Form")]
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.NETPageForms")]
    [DesignerAttribute("Torrerix.Intraweb.Design.Form32Designer, Torrerix.Intraweb.Design", typeof(System.ComponentModel.Design.IRootDesigner))]
    [ToolboxItem(false)]
    public class PageForm32 : Form32
    {
        protected internal bool FAutoProcess;

        protected internal bool FPostToSelf;

        protected internal bool FProduceResponse;

        protected internal HttpContext FContext;

        protected internal override void SetFormAction([In] string AValue)
        {
            base.SetFormAction(AValue);
            // Same rule as PageForm: only an action longer than zero characters turns post-to-self
            // off.
            if ((AValue == null ? 0 : AValue.Length) > 0)
            {
                FPostToSelf = false;
            }

        }


        protected internal void SetPostToSelf([In] bool AValue)
        {
            // Enabling post-to-self empties the action field without calling base.SetFormAction.
            if (AValue)
            {
                FFormAction = "";
            }
            FPostToSelf = AValue;
        }


        public PageForm32()
        {
            FFormType = Torrerix.Intraweb.FormType.ftPage;
            // HTML 3.2 output is the one default that differs from PageForm; the type, flags and
            // size match.
            FFormOutput = Torrerix.Intraweb.FormOutput.foHTML32;
            FProduceResponse = true;
            this.FAutoProcess = true;
            FWidth = 300;
            FHeight = 200;
        }

        public override void ExecuteForm()
        {
            // Same steps as PageForm.ExecuteForm, using the HTML 3.2 container interface and the
            // PageContext property.
            IIWHTML32Container vHTML32Container = Torrerix.Intraweb.Units.HTML32Interfaces.HTML32ContainerInterface(this);
            PageContext32 vPageContext = this.PageContext;
            this.ContainerContext = vHTML32Container.InitContainerContext(vPageContext.WebApplication);
            vHTML32Container = Torrerix.Intraweb.Units.HTML32Interfaces.HTML32ContainerInterface(this);
            vHTML32Container.RenderComponents(this.ContainerContext, this.PageContext);

            // Clearing happens after rendering and before the base ExecuteForm, as in the HTML 4.0
            // form.
            PageContext.Clear(false);
            base.ExecuteForm();
        }


        static PageForm32()
        {
            // Runs the NETPageForms unit's type initializer before PageForm32 is first used.
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.NETPageForms).TypeHandle);
        }

        public PageForm32(TPlatformComponent AOwner) : base(AOwner) { }
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class PageForm32Factory : Form32.Form32ClassDescriptor
        {
            public static PageForm32Factory Instance2;

            public PageForm32Factory()
            {
                FInstanceTypeHandle = typeof(PageForm32).TypeHandle;
                FClassParent = Form32.Form32ClassDescriptor.ClassInstance2;
            }

            static PageForm32Factory()
            {
                // Builds the shared instance first, then forces PageForm32's static constructor
                // and with it the unit initialisation.
                Instance2 = new PageForm32Factory();
                RuntimeHelpers.RunClassConstructor(typeof(PageForm32).TypeHandle);
            }

            public override object CreateInstance()
            {
                return new PageForm32();
            }

            public override object CreateInstance(TPlatformComponent AOwner)
            {
                // The owner variant skips the page defaults that the parameterless constructor
                // sets.
                return new PageForm32(AOwner);
            }

        }  // PageForm32Factory



        [BrowsableAttribute(false)]
        public bool ProduceResponse
        {
            get
            {
                return FProduceResponse;
            }
            set
            {
                FProduceResponse = value;
            }
        }


        [BrowsableAttribute(false)]
        public HttpContext Context
        {
            get
            {
                return FContext;
            }
            set
            {
                FContext = value;
            }
        }


        [BrowsableAttribute(true)]
        public bool AutoProcess
        {
            get
            {
                return FAutoProcess;
            }
            set
            {
                FAutoProcess = value;
            }
        }


        [BrowsableAttribute(true)]
        public string FormAction
        {
            get
            {
                return base.FormAction;
            }
            [param: In]
            set
            {
                base.FormAction = value;
            }
        }


        /// <summary>
        /// Setting true empties FormAction through SetPostToSelf; assigning a non-empty FormAction
        /// afterwards resets this to false.
        /// </summary>
        [BrowsableAttribute(true)]
        public bool PostToSelf
        {
            get
            {
                return FPostToSelf;
            }
            [param: In]
            set
            {
                SetPostToSelf(value);
            }
        }
    }  // PageForm32
}
