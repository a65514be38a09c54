/*
 * Defines the WAP application form, the counterpart of the HTML 3.2 application form, together
 * with its class descriptor. InitControl fixes the form type and leaves the output as foUnknown.
 * GenerateForm copies the application's current FormAction before base rendering, and MessageForm
 * hands out the ShowMessageWAP descriptor. The static SetAsMainForm overloads store the WAP main
 * form in globals of their own, separate from the HTML 3.2 ones.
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
    [TUnitNameAttribute("Torrerix.Intraweb.AppFormWAPUnit")]
    [DesignerCategoryAttribute("Form")]
    [DesignerAttribute("Torrerix.Intraweb.Design.FormWapDesigner, Torrerix.Intraweb.Design", typeof(System.ComponentModel.Design.IRootDesigner))]
    [ToolboxItem(false)]
    public class AppFormWAP : Torrerix.Intraweb.FormWAP
    {
        #region methods

        protected internal override void InitControl()
        {
            base.InitControl();

            FFormType = Torrerix.Intraweb.FormType.ftApp;
            // Output is left as foUnknown here, unlike the HTML 3.2 application form, which sets
            // foHTML32.
            FFormOutput = Torrerix.Intraweb.FormOutput.foUnknown;

            // A release already flagged by FReleaseCalled is carried out only after the fields
            // above are set.
            if (FReleaseCalled)
            {
                Release();
            }
        }

        public override void GenerateForm(Torrerix.Intraweb.RenderStream AStream)
        {
            // Taken from WebApplication on every render rather than stored once at creation.
            FormAction = WebApplication.FormAction;
            base.GenerateForm(AStream);
        }


        [return: TAliasType(typeof(BaseForm.BaseFormClassInfo))]
        public override BaseForm.BaseFormClassInfo MessageForm()
        {
            // Returns the ShowMessageWAP descriptor singleton, not a form instance.
            return ShowMessageWAP.ShowMessageWAPFactory.Instance149;
        }

        /// <summary>
        /// The Type overload and the descriptor overload write two separate globals,
        /// GMainFormWAPClass_NET and GMainFormWAPClass.
        /// </summary>
        public static void SetAsMainForm(Type AMainFormType)
        {
            Torrerix.Intraweb.Units.Global.GMainFormWAPClass_NET = AMainFormType;
        }

        [TMethodAttribute(4)]
        public static void SetAsMainForm(AppFormWAPMetaclass Self)
        {
            Torrerix.Intraweb.Units.Global.GMainFormWAPClass = Self;
        }

        #endregion
        #region constructors and destructors

        public AppFormWAP() :
            base()
        {
        }

        public AppFormWAP(TPlatformComponent AOwner) :
            base(AOwner)
        {
        }

        #endregion

        /// <summary>
        /// Descriptor singleton for AppFormWAP, parented to FormWAP's Instance12. Its static
        /// constructor forces AppFormWAP's own static constructor to run before the descriptor
        /// creates instances.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class AppFormWAPMetaclass : Torrerix.Intraweb.FormWAP.FormWAPFactory
        {
            public static AppFormWAPMetaclass Instance13 = new AppFormWAPMetaclass();

            public AppFormWAPMetaclass()
            {
                FInstanceTypeHandle = typeof(AppFormWAP).TypeHandle;
                FClassParent = Torrerix.Intraweb.FormWAP.FormWAPFactory.Instance12;
            }

            static AppFormWAPMetaclass()
            {
                RuntimeHelpers.RunClassConstructor(typeof(AppFormWAP).TypeHandle);
            }

            [return: TAliasType(typeof(ClassReference))]
            protected internal override ClassReference EndFormClassType()
            {
                return Instance13;
            }

            public override object CreateInstance()
            {
                return new AppFormWAP();
            }

            public override object CreateInstance(TPlatformComponent AOwner)
            {
                return new AppFormWAP(AOwner);
            }
        }
    }

}
