/*
 * Implements the link control. Text maps to Caption, and Alignment and WebColor drive the
 * design-time painting in PaintHandlerLink; WebColor also feeds the rendered style. On submission,
 * Submit stores the submitted parameter and then raises the click, so click handling can read it
 * back through GetSubmitParam. LinkControlFactory creates instances with or without an owner, and
 * the class constructors chain so the HTMLControls unit type is initialized first.
 */
using System;
using System.CodeDom.Compiler;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
    [TUnitName("Torrerix.Intraweb.HTMLControls")]
    public partial class LinkBase : CustomControl, IIWSubmitControl
    {
        /// <summary>
        /// Marks WebColor as unset. InitControl starts with it, and RenderStyle adds no color
        /// fragment while it holds.
        /// </summary>
        private static readonly Elrevia.Vcl.TColor ColorNone = (Elrevia.Vcl.TColor)536870911;

        /// <summary>
        /// Text reads and writes go through these virtual methods, so a subclass can map Text
        /// elsewhere. The setter repaints after changing Caption.
        /// </summary>
        protected internal virtual string getText()
        {
            string c = Caption;
            return c;
        }
        protected internal virtual void setText(string AValue)
        {
            Caption = AValue;
            Invalidate();
        }
        protected internal Elrevia.Vcl.TAlignment FAlignment;
        protected internal string FSubmitParam;
        protected internal bool FRawText;
        /// <summary>
        /// Defaults are applied after base.InitControl so they take precedence: 65 by 17 pixels, no
        /// color, and a font style flag on WebFont.
        /// </summary>
        protected internal override void InitControl()
        {
            base.InitControl();
            Width = 65;
            Height = 17;
            WebColor = ColorUnit.fromTColor(ColorNone);
            this.WebFont.Style = (FontStyles)(byte)(8);
        }
        /// <summary>
        /// The parameter is stored before DoClick so handlers run by the click see the current
        /// value through GetSubmitParam.
        /// </summary>
        protected internal override void Submit([In] string AValue)
        {
            FSubmitParam = AValue;
            DoClick();
        }
        /// <summary>
        /// Repaints only on a real change; the painter reads Alignment to place the caption.
        /// </summary>
        protected internal void SetAlignment([In] Elrevia.Vcl.TAlignment Value)
        {
            if (FAlignment != Value)
            {
                FAlignment = Value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Adds a fragment built around the RGB string of WebColor when it is set. Both iif
        /// arguments are evaluated before the call, so ColorToRGBString runs even when the fragment
        /// is dropped.
        /// </summary>
        public override string RenderStyle(BaseHTMLComponentContext AComponentContext)
        {
            string f = base.RenderStyle(AComponentContext);
            string c = f + SWSystem.iif((ColorUnit.toTColor(WebColor) != ColorNone), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1381208306)) + ColorUnit.ColorToRGBString(WebColor) + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1756672249)), "");
            return c;
        }
        public string GetSubmitParam()
        {
            string c = FSubmitParam;
            return c;
        }
        /// <summary>
        /// A plain flag; setting it has no side effects here.
        /// </summary>
        [Browsable(false)]
        public bool RawText
        {
            get
            {
                bool c = FRawText;
                return c;
            }
            set
            {
                FRawText = value;
            }
        }
        [Browsable(false)]
        public string Text
        {
            get
            {
                string c = getText();
                return c;
            }
            set
            {
                setText(value);
            }
        }
        [Browsable(true)]
        public Elrevia.Vcl.TAlignment Alignment
        {
            get
            {
                Elrevia.Vcl.TAlignment c = FAlignment;
                return c;
            }
            [param: In]
            set
            {
                SetAlignment(value);
            }
        }
        [Browsable(true)]
        public bool Enabled
        {
            get
            {
                bool c = base.Enabled;
                return c;
            }
            set
            {
                base.Enabled = value;
            }
        }
        [Browsable(true)]
        public override TDotNetStringList ExtraTagParams
        {
            get
            {
                TDotNetStringList c = base.ExtraTagParams;
                return c;
            }
            [param: In]
            set
            {
                base.ExtraTagParams = value;
            }
        }
        /// <summary>
        /// Passes straight through to the base color. Unlike Alignment, setting it calls no
        /// Invalidate here.
        /// </summary>
        [Browsable(true)]
        public System.Drawing.Color WebColor
        {
            get
            {
                System.Drawing.Color c = base.WebColor;
                return c;
            }
            set
            {
                base.WebColor = value;
            }
        }
        [Browsable(true)]
        public WebFont WebFont
        {
            get
            {
                WebFont c = base.WebFont;
                return c;
            }
            set
            {
                base.WebFont = value;
            }
        }
        [Browsable(true)]
        public ScriptEvents ScriptEvents
        {
            get
            {
                ScriptEvents c = base.ScriptEvents;
                return c;
            }
            set
            {
                base.ScriptEvents = value;
            }
        }

        [CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public class LinkControlFactory : CustomControl.CustomControlClass
        {
            /// <summary>
            /// Shared instance. Initializing it runs the static constructor chain to LinkBase and
            /// then to HTMLControls.
            /// </summary>
            public static LinkBase.LinkControlFactory Instance = new LinkBase.LinkControlFactory();
            public LinkControlFactory()
            {
                FInstanceTypeHandle = typeof(LinkBase).TypeHandle;
                // Links this factory to the base control factory as its parent.
                FClassParent = CustomControl.CustomControlClass.Instance2;
            }
            static LinkControlFactory()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LinkBase).TypeHandle);
            }
            public override object CreateInstance()
            {
                object c = new LinkBase();
                return c;
            }
            public override object CreateInstance(TPlatformComponent AOwner)
            {
                object c = new LinkBase(AOwner);
                return c;
            }
        }
        static LinkBase()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HTMLControls).TypeHandle);
        }
        public LinkBase()
        {
        }
        public LinkBase(TPlatformComponent AOwner) : base(AOwner)
        {
        }
        /// <summary>
        /// new hides the base method and returns the base submit procedure. The explicit
        /// IIWSubmitControl implementation below calls it, so interface callers get the same
        /// result.
        /// </summary>
        protected internal new TSubmitProc getSubmitProc()
        {
            TSubmitProc c = base.getSubmitProc();
            return c;
        }
        TSubmitProc IIWSubmitControl.getSubmitProc()
        {
            return this.getSubmitProc();
        }
    }
}
