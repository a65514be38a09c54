/*
 * Defines a web form class that, during initialization, sets the MDI form type, HTML 4.0 output
 * and a 300 by 200 size. Right before each render, it copies the application's form action onto
 * itself. The nested AppFormMeta class reference builds AppForm instances. The two static
 * SetAsMainForm overloads record either a .NET type or that class reference in global state. The
 * static constructors chain, so first use of AppForm or its meta class also runs the unit's class
 * constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Torrerix.Intraweb
{
    [TUnitName("Torrerix.Intraweb.AppFormUnit")]
    [System.ComponentModel.DesignerCategory("Form")]
    [System.ComponentModel.ToolboxItem(false)]
    [System.ComponentModel.Designer(
        "Torrerix.Intraweb.Design.FormDesigner, Torrerix.Intraweb.Design",
        typeof(System.ComponentModel.Design.IRootDesigner))]
    public class AppForm: Form
    {
        /// <summary>
        /// Base initialization runs first, so the assignments below win over any values the base
        /// gives the same fields.
        /// </summary>
        protected internal override void InitControl()
        {
            base.InitControl();
            AppForm p = this;
            p.FFormType = FormType.ftMDI;
            FFormOutput = FormOutput.foHTML40;
            // If the release flag is already set at this point, Release runs at once, before the
            // width and height are assigned.
            if (FReleaseCalled)
                Release();
            FWidth = 300;
            FHeight = 200;
        }

        /// <summary>
        /// FormAction is copied from WebApplication before the base call, so the rendered form
        /// reflects the application's current action.
        /// </summary>
        public override void GenerateForm(RenderStream AStream)
        {
            FormAction = WebApplication.FormAction;
            base.GenerateForm(AStream);
        }

        [return: TAliasType(typeof(BaseForm.BaseFormClassInfo))]
        public override BaseForm.BaseFormClassInfo MessageForm()
        {
            BaseForm.BaseFormClassInfo result;
            BaseForm.BaseFormClassInfo res_55_1 = Torrerix.Intraweb.ShowMessage.ShowMessageClass.Instance147;
            result = res_55_1;
            return result;
        }

        /// <summary>
        /// Each overload writes only its own global: this one sets GMainFormClass_NET and the other
        /// sets GMainFormClass.
        /// </summary>
        public static void SetAsMainForm(System.Type AMainFormType)
        {
            Torrerix.Intraweb.Units.Global.GMainFormClass_NET = AMainFormType;
        }

        [TMethodAttribute(4u)]
        public static void SetAsMainForm(AppFormMeta Self)
        {
            Torrerix.Intraweb.Units.Global.GMainFormClass = Self;
        }

        public AppForm()
        {
        }

        public AppForm(TPlatformComponent AOwner) : base(AOwner)
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class AppFormMeta : Form.FormClassInfo
        {
            public static AppFormMeta Instance9;
            /// <summary>
            /// Instance9 is created before AppForm's class constructor is forced, and
            /// EndFormClassType returns that same shared object.
            /// </summary>
            static AppFormMeta()
            {
                Instance9 = new AppFormMeta();
                RuntimeHelpers.RunClassConstructor(typeof(AppForm).TypeHandle);
            }

            public AppFormMeta() : base()
            {
                FInstanceTypeHandle = typeof(AppForm).TypeHandle;
                FClassParent = Form.FormClassInfo.Instance8;
            }

            [return: TAliasType(typeof(ClassReference))]
            protected internal override ClassReference EndFormClassType()
            {
                ClassReference result;
                ClassReference res_56_1 = Instance9;
                result = res_56_1;
                return result;
            }
            public override object CreateInstance()
            {
                object result =  (AppForm)new AppForm();
                return result;
            }
            public override object CreateInstance(TPlatformComponent AOwner)
            {
                object result =  (AppForm)new AppForm(AOwner);
                return result;
            }
        }

        /// <summary>
        /// Both accessors only forward to the base; the DefaultValue attribute informs designers
        /// and serialization but assigns nothing.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(FormUpdateMode.umAll)]
        protected internal virtual FormUpdateMode UpdateMode
        {
            get
            {
                FormUpdateMode result;
                result = base.get_UpdateMode();
                return result;
            }
            [param: In]
            set
            {
                base.set_UpdateMode(value);
            }
        }

        static AppForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.AppFormUnit).TypeHandle);
        }
    }
}
