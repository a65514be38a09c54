/*
 * Defines the HTML 3.2 application form, the message form it hands out, and the class descriptors
 * that let the framework create either one by reference. AppForm32.InitControl fixes the form type
 * and HTML 3.2 output, GenerateForm copies the application's current FormAction before base
 * rendering, and MessageForm returns the ShowMessage32 descriptor. ShowMessage32 builds a text
 * area and an OK button at run time, may switch to a template layout, and then shows itself. Its
 * OK handler releases the active form and falls back to the registered main form when none is
 * left. The static SetAsMainForm overloads store that main form in globals that the OK handler
 * reads.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Torrerix.Intraweb;
using Torrerix.Intraweb.DB;
using Torrerix.Intraweb.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb
{
    [TUnitNameAttribute("Torrerix.Intraweb.AppForm32Unit")]
    [DesignerAttribute("Torrerix.Intraweb.Design.Form32Designer, Torrerix.Intraweb.Design", typeof(System.ComponentModel.Design.IRootDesigner))]
    [DesignerCategoryAttribute("Form")]
    [ToolboxItem(false)]
    public class AppForm32 : Torrerix.Intraweb.Form32
    {
        #region methods

        protected internal override void InitControl()
        {
            // The assignments below come after base initialisation, so they win over any values it
            // sets for these fields.
            base.InitControl();

            FFormType = Torrerix.Intraweb.FormType.ftApp;
            FFormOutput = Torrerix.Intraweb.FormOutput.foHTML32;
            // If FReleaseCalled is already true when initialisation ends, the form is released
            // here, after its type and output fields have been assigned.
            if (FReleaseCalled)
            {
                Release();
            }
        }

        public override void GenerateForm(Torrerix.Intraweb.RenderStream AStream)
        {
            // Read from WebApplication on every render, so the form uses whatever action the
            // application holds at that moment rather than a value fixed when the form was
            // created.
            FormAction = WebApplication.FormAction;
            base.GenerateForm(AStream);
        }


        [return: TAliasType(typeof(BaseForm.BaseFormClassInfo))]
        public override BaseForm.BaseFormClassInfo MessageForm()
        {
            // Returns the ShowMessage32 class descriptor singleton rather than a form instance, so
            // messages raised from this form family are built as ShowMessage32.
            return ShowMessage32.ShowMessageMetaclass.Instance148;
        }

        /// <summary>
        /// Stores a .NET Type. ShowMessage32's OK handler creates the fallback main form from this
        /// value with Activator.CreateInstance, which needs a public parameterless constructor.
        /// </summary>
        public static void SetAsMainForm(Type AMainFormType)
        {
            Torrerix.Intraweb.Units.Global.GMainForm32Class_NET = AMainFormType;
        }

        /// <summary>
        /// Stores the class descriptor. ShowMessage32's OK handler checks this value for null
        /// before creating a fallback main form, and throws RSNoMainForm when it was never set.
        /// </summary>
        [TMethodAttribute(4)]
        public static void SetAsMainForm(AppFormMetaclass Self)
        {
            Torrerix.Intraweb.Units.Global.GMainForm32Class = Self;
        }

        #endregion
        #region constructors and destructors

        public AppForm32() :
            base()
        {
        }

        public AppForm32(TPlatformComponent AOwner) :
            base(AOwner)
        {
        }

        #endregion

        /// <summary>
        /// Class descriptor for AppForm32: a singleton that records the instance type and a parent
        /// descriptor, forming a chain parallel to the class hierarchy, and creates AppForm32
        /// objects on request.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class AppFormMetaclass : Torrerix.Intraweb.Form32.Form32ClassDescriptor
        {
            public static AppFormMetaclass Instance10 = new AppFormMetaclass();

            public AppFormMetaclass()
            {
                FInstanceTypeHandle = typeof(AppForm32).TypeHandle;
                // The parent link points at Form32's descriptor, matching AppForm32's base class.
                FClassParent = Torrerix.Intraweb.Form32.Form32ClassDescriptor.ClassInstance2;
            }

            static AppFormMetaclass()
            {
                // Forces AppForm32's static constructor to run before this descriptor is first
                // used, so the form class's static state exists when instances are created.
                RuntimeHelpers.RunClassConstructor(typeof(AppForm32).TypeHandle);
            }

            [return: TAliasType(typeof(ClassReference))]
            protected internal override ClassReference EndFormClassType()
            {
                // Returns this class's own singleton. ShowMessageMetaclass does not override this
                // method, so it also returns Instance10.
                return Instance10;
            }

            public override object CreateInstance()
            {
                return new AppForm32();
            }

            public override object CreateInstance(TPlatformComponent AOwner)
            {
                return new AppForm32(AOwner);
            }
        }
    }

    [TUnitNameAttribute("Torrerix.Intraweb.AppForm32Unit")]
    public class ShowMessage32 : Torrerix.Intraweb.AppForm32, IIWMessageForm
    {
        #region methods

        /// <summary>
        /// OK button handler. It releases the active form only when that form's class name compares
        /// equal to "TForm", ignoring case, which is when CompareText returns 0; otherwise it does
        /// nothing. If no active form remains after the release, it shows a new main form. The null
        /// check reads GMainForm32Class, set by the descriptor overload of SetAsMainForm, while the
        /// form it creates comes from GMainForm32Class_NET, set by the Type overload.
        /// </summary>
        protected internal void ShowMessageOnClick32(Object ASender, EventArgs EA)
        {
            Torrerix.Intraweb.AppForm32 LForm;
            bool LRet;

            LForm = WebApplication.ActiveForm as Torrerix.Intraweb.AppForm32;
            LRet = SysUtils.CompareText(TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOf(LForm) as AppForm32.AppFormMetaclass), "TForm") == 0;
            if (LRet)
            {
                LForm.Release();
                if (!(((object)((object)WebApplication.ActiveForm)) != null))
                {
                    if (((object)Torrerix.Intraweb.Units.Global.GMainForm32Class) == null)
                    {
                        throw new Exception(Torrerix.Intraweb.Units.ResourceStrings.RSNoMainForm);
                    }
                    ((Torrerix.Intraweb.BaseForm)(Activator.CreateInstance(Torrerix.Intraweb.Units.Global.GMainForm32Class_NET))).Show();
                }
            }
        }

        #endregion
        #region methods
        /// <summary>
        /// Builds the message layout in code. A 337 by 121 text area at (8, 8) holds AMsg, and a 75
        /// by 25 OK button sits at (136, 136), which leaves a 7 pixel gap under the text area's
        /// bottom edge at 129. Setting Parent to this form is what attaches each control.
        /// </summary>
        protected internal void InitializeAndShow(string AMsg, string ATemplate, ShowMessageType AType)
        {
            TextArea32 LTextArea;
            Button32 LOKButton;

            LTextArea = new TextArea32();
            LTextArea.SetBounds(8, 8, 337, 121);
            LTextArea.Lines.Text = AMsg;
            LTextArea.Name = "taMessage";
            LTextArea.Parent = this;

            LOKButton = new Button32();
            LOKButton.SetBounds(136, 136, 75, 25);
            LOKButton.Caption = "&OK";
            // Wires the button to ShowMessageOnClick32, so pressing OK runs the
            // release-and-fallback logic.
            LOKButton.set_OnClick(ShowMessageOnClick32);
            LOKButton.Name = "taOKButton";
            LOKButton.Parent = this;

            // The path is plain concatenation of TemplateDir and ATemplate, so TemplateDir must
            // end with its own separator. When the file is missing, the form keeps its default
            // layout manager.
            if (SysUtils.FileExists(Global.GServerController.TemplateDir + ATemplate))
            {
                LayoutMgr = new TemplateProcessorHTML32(this);
                ((TemplateProcessorHTML32)LayoutMgr).Templates.Default = ATemplate;
            }
            Show();
        }

        /// <summary>
        /// Entry point used through IIWMessageForm; it forwards to the protected method.
        /// </summary>
        void IIWMessageForm.InitializeAndShow(string AMsg, string ATemplate, ShowMessageType AType)
        {
            InitializeAndShow(AMsg, ATemplate, AType);
        }

        #endregion
        #region methods

        protected internal override void InitControl()
        {
            base.InitControl();

            // Only the form type is reset, so FFormOutput keeps the HTML 3.2 value that
            // AppForm32.InitControl assigned.
            FFormType = Torrerix.Intraweb.FormType.ftApp;
        }

        #endregion
        #region constructors and destructors

        public ShowMessage32() :
            base()
        {
        }

        public ShowMessage32(TPlatformComponent AOwner) :
            base(AOwner)
        {
        }

        #endregion

        /// <summary>
        /// Descriptor for ShowMessage32, chained to AppForm32's descriptor as its parent;
        /// Instance148 is the value that MessageForm returns.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class ShowMessageMetaclass : AppForm32.AppFormMetaclass
        {
            public static ShowMessageMetaclass Instance148 = new ShowMessageMetaclass();

            public ShowMessageMetaclass()
            {
                FInstanceTypeHandle = typeof(ShowMessage32).TypeHandle;
                FClassParent = AppForm32.AppFormMetaclass.Instance10;
            }

            static ShowMessageMetaclass()
            {
                RuntimeHelpers.RunClassConstructor(typeof(ShowMessage32).TypeHandle);
            }

            public override object CreateInstance()
            {
                return new ShowMessage32();
            }

            public override object CreateInstance(TPlatformComponent AOwner)
            {
                return new ShowMessage32(AOwner);
            }
        }
    }

    /// <summary>
    /// Alias wrapper whose GetOriginalType names AppForm32's descriptor type, so the descriptor can
    /// be referred to through this class.
    /// </summary>
    [TAlias(typeof(AppForm32.AppFormMetaclass))]
    [TClassRef(typeof(AppForm32))]
    public class AppForm32Class : TAliasTypeBase
    {
        public AppForm32Class()
        {
        }

        public Type GetOriginalType()
        {
            return typeof(AppForm32.AppFormMetaclass);
        }
    }

}
