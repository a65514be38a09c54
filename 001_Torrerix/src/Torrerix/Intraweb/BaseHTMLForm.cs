/*
 * A form base class that stores four page colours (background, link, text and visited link) and
 * exposes them as browsable properties. Only the background colour has side effects: setting it
 * stores the raw value, updates WebColor (white when the value converts to clNone) and repaints.
 * InitControl runs the base initialisation and then resets all four colours to clNone. The nested
 * class-info type lets the framework create forms with or without an owner through its class
 * reference.
 */
namespace Torrerix.Intraweb
{
    using System;
    using Elrevia.Vcl;
    using Elrevia.Delphi;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Cryptography;

    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.BaseHTMLFormUnit")]
    public class BaseHTMLForm :
        BaseForm
    {
        static BaseHTMLForm()
        {
            // Runs the BaseHTMLFormUnit type's static constructor before this class is first used,
            // so that unit's setup is complete by then.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseHTMLFormUnit).TypeHandle);
        }

        /// <summary>
        /// These are backing fields for the colour properties. Only backgroundColor is written
        /// through a setter that also updates WebColor and repaints; the other three are plain
        /// stores.
        /// </summary>
        internal System.Drawing.Color backgroundColor;
        internal System.Drawing.Color linkColor;
        internal System.Drawing.Color textColor;
        internal System.Drawing.Color vLinkColor;
        /// <summary>
        /// Raw method implementation
        /// </summary>
        protected override void Dispose(
            bool ADispose
            )
        {
            base.Dispose(ADispose);
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        protected internal void SetBGColor(
            [System.Runtime.InteropServices.In]System.Drawing.Color AValue
            )
        {
            backgroundColor = AValue;
            // WebColor comes from iif over a test for clNone, with white as the alternative to
            // AValue, so the form keeps a concrete web colour even when no background is chosen.
            WebColor = Torrerix.Intraweb.Units.ColorUnit.iif(Torrerix.Intraweb.Units.ColorUnit.toTColor(AValue) == Elrevia.Vcl.TColor.clNone, Torrerix.Intraweb.Units.ColorUnit.fromTColor(Elrevia.Vcl.TColor.clWhite), AValue);
            // Comes after WebColor is updated, so the repaint uses the new colour.
            Invalidate();
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        protected internal override void InitControl()
        {
            base.InitControl();
            // Goes through the BGColor property rather than the field, so WebColor and Invalidate
            // also run during initialisation. The other three colours bypass any setter.
            BGColor = Torrerix.Intraweb.Units.ColorUnit.fromTColor(Elrevia.Vcl.TColor.clNone);
            linkColor = Torrerix.Intraweb.Units.ColorUnit.fromTColor(Elrevia.Vcl.TColor.clNone);
            textColor = Torrerix.Intraweb.Units.ColorUnit.fromTColor(Elrevia.Vcl.TColor.clNone);
            vLinkColor = Torrerix.Intraweb.Units.ColorUnit.fromTColor(Elrevia.Vcl.TColor.clNone);
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public System.Drawing.Color BGColor
        {
            get { return backgroundColor; }
            [param: System.Runtime.InteropServices.In]
            set { SetBGColor(value); }
        } // property BGColor

        /// <summary>
        /// Raw method implementation
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public System.Drawing.Color LinkColor
        {
            get { return linkColor; }
            // This setter stores the value with no Invalidate, so a change shows only after some
            // other repaint.
            set { linkColor = value; }
        } // property LinkColor

        /// <summary>
        /// Raw method implementation
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public System.Drawing.Color TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        } // property TextColor

        /// <summary>
        /// Raw method implementation
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public System.Drawing.Color VLinkColor
        {
            get { return vLinkColor; }
            set { vLinkColor = value; }
        } // property VLinkColor

        /// <summary>
        /// Raw constructor implementation
        /// </summary>
        public BaseHTMLForm()
            : base()
        {
        } // Create

        /// <summary>
        /// Raw constructor implementation
        /// </summary>
        public BaseHTMLForm(
            Torrerix.Intraweb.TPlatformComponent AOwner
            )
            : base(AOwner)
        {
        } // Create

        /// <summary>
        /// Class-reference object for BaseHTMLForm, used to create instances through the
        /// framework's class-info chain.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class BaseHTMLFormClass : BaseForm.BaseFormClassInfo
        {
            public static BaseHTMLForm.BaseHTMLFormClass ClassInstance;
            public BaseHTMLFormClass()
            {
                FInstanceTypeHandle = typeof(BaseHTMLForm).TypeHandle;
                // Links this class info to BaseForm's class info so the parent chain mirrors the
                // inheritance.
                FClassParent = BaseForm.BaseFormClassInfo.Instance7;
            } // BaseHTMLFormClass

            /// <summary>
            /// Creates the single ClassInstance first, then forces BaseHTMLForm's own static
            /// initialisation.
            /// </summary>
            static BaseHTMLFormClass()
            {
                ClassInstance = new BaseHTMLForm.BaseHTMLFormClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLForm).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new BaseHTMLForm();
                return result;
            }

            /// <summary>
            /// Passes AOwner to the owner-taking constructor, which hands it on to BaseForm.
            /// </summary>
            public override object CreateInstance(Torrerix.Intraweb.TPlatformComponent AOwner)
            {
                object result = new BaseHTMLForm(AOwner);
                return result;
            }
        } // BaseHTMLFormClass

    } // BaseHTMLForm
} // Torrerix.Intraweb
