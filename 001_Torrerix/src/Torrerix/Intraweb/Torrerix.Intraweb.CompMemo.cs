/*
 * Implements the memo input control, whose text lives in a string list whose change event
 * invalidates the control. Text, Lines and SetValue all write into that list. SetValue is the
 * input path: it first passes the new value to a parent that asks for update notifications, then
 * updates the list and records whether the stored text reads back unchanged. RenderStyle adds
 * background, scroll bar and border fragments to the base style. Setters for BGColor, Lines and
 * VertScrollBar trigger a repaint, while several other properties only pass through to the base
 * control. MemoControlFactory creates instances with or without an owner.
 */
using System;
using System.CodeDom.Compiler;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
    [TUnitName("Torrerix.Intraweb.CompMemo")]
    public partial class CustomMemo : CustomControl, IIWInputControl
    {
        /// <summary>
        /// Marks BGColor as unset. InitControl starts with it, and RenderStyle omits the background
        /// fragment while it holds.
        /// </summary>
        private static readonly Elrevia.Vcl.TColor ColorNone = (Elrevia.Vcl.TColor)536870911;

        /// <summary>
        /// Hooked to FLines' change event in InitControl, so any edit of the list flags the control
        /// for refresh and repaints it.
        /// </summary>
        protected internal void OnItemsChange(object ASender)
        {
            DoRefreshControl = true;
            Invalidate();
        }
        /// <summary>
        /// Passes the value to FLines.Assign instead of replacing the FLines reference, so the
        /// change hook installed in InitControl stays attached. It also resets FEndsWithCRLF to
        /// true.
        /// </summary>
        protected internal void SetLines([In] TDotNetStringList AValue)
        {
            FLines.Assign(AValue);
            FEndsWithCRLF = true;
            this.Invalidate();
        }
        internal bool horizScrollBarState;
        internal bool vertScrollBarState;
        protected internal System.Drawing.Color FBGColor;
        protected internal TDotNetStringList FLines;
        protected internal bool FRequired;
        protected internal bool FEndsWithCRLF;
        protected internal bool FInvisibleBorder;
        /// <summary>
        /// The parent is notified with the new value before the list changes. FEndsWithCRLF becomes
        /// true only when FLines.Text, read back, compares equal to AValue, so any change made by
        /// the list clears it. Assigning Text then writes AValue into the list a second time
        /// through the virtual setText.
        /// </summary>
        protected internal virtual void SetValue([In] string AValue)
        {
            if (BaseInterfaces.RequiresUpdateNotification(Parent))
            {
                IIWUpdateNotified n = BaseInterfaces.UpdateNotifiedInterface(Parent);
                n.NotifyUpdate(this, AValue);
            }
            FLines.Text = AValue;
            FEndsWithCRLF = (Elrevia.Delphi.Units.System.CompareStrings(FLines.Text, AValue) == (0));
            Text = AValue;
            this.Invalidate();
        }
        /// <summary>
        /// The explicit interface implementation routes input-control updates through the virtual
        /// SetValue, so overrides apply.
        /// </summary>
        void IIWInputControl.SetValue(string AValue)
        {
            this.SetValue(AValue);
        }
        /// <summary>
        /// Repaints only when the color actually changes.
        /// </summary>
        protected internal void SetBGColor(System.Drawing.Color AValue)
        {
            if (FBGColor != AValue)
            {
                FBGColor = AValue;
                this.Invalidate();
            }
        }
        /// <summary>
        /// As in SetBGColor, an unchanged value causes no repaint.
        /// </summary>
        protected internal void SetVertScrollBar(bool AValue)
        {
            if (AValue != vertScrollBarState)
            {
                vertScrollBarState = AValue;
                Invalidate();
            }
        }
        /// <summary>
        /// base.InitControl runs first, so these defaults override any it set. FLines must be
        /// created before its change hook is assigned. Defaults are 121 by 121, background unset,
        /// vertical scroll bar shown and border visible.
        /// </summary>
        protected internal override void InitControl()
        {
            base.InitControl();
            FLines = new TDotNetStringList();
            FEndsWithCRLF = true;
            FBGColor = ColorUnit.fromTColor(ColorNone);
            FLines.set_OnChange(OnItemsChange);
            FInvisibleBorder = false;
            FNeedsFormTag = true;
            Height = 121;
            Width = 121;
            RenderSize = true;
            FCanReceiveFocus = true;
            vertScrollBarState = true;
        }
        protected virtual string getText()
        {
            string c = FLines.Text;
            return c;
        }
        protected virtual void setText(string AValue)
        {
            FLines.Text = AValue;
        }
        /// <summary>
        /// FLines goes through an object local because FreeAndNil takes a ref object. The field is
        /// then reassigned from that local; as yields null for anything that is not a
        /// TDotNetStringList.
        /// </summary>
        protected override void Dispose(bool ADispose)
        {
            object lines = FLines;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref lines);
            FLines = lines as TDotNetStringList;
            base.Dispose(ADispose);
        }
        /// <summary>
        /// Goes through Lines to FLines, so a change notification raised by the list reaches
        /// OnItemsChange.
        /// </summary>
        public virtual void Clear()
        {
            Lines.Clear();
        }
        /// <summary>
        /// Fragments are appended after the base style. Arguments to iif are evaluated before the
        /// call, so ColorToRGBString runs even when BGColor is ColorNone and the fragment is
        /// dropped. One fragment is added when the vertical scroll bar is off, and another when
        /// InvisibleBorder is set.
        /// </summary>
        public override string RenderStyle(BaseHTMLComponentContext AComponentContext)
        {
            string f = base.RenderStyle(AComponentContext);
            string c = f;
            c = c + SWSystem.iif((ColorUnit.toTColor(BGColor) != ColorNone), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 36343214)) + ColorUnit.ColorToRGBString(BGColor) + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1796620098)), "");
            c = c + SWSystem.iif(!(vertScrollBarState), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 189632709)), "");
            if (FInvisibleBorder)
            {
                c = c + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 468392592));
            }
            return c;
        }
        /// <summary>
        /// Reads and writes go through the virtual getText and setText, which use FLines.Text.
        /// Unlike SetValue, setting Text sends no parent notification and leaves FEndsWithCRLF
        /// unchanged.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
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
        /// <summary>
        /// The setter goes through SetLines, which keeps the same list object and resets
        /// FEndsWithCRLF.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TDotNetStringList Lines
        {
            get
            {
                TDotNetStringList c = FLines;
                return c;
            }
            [param: In]
            set
            {
                SetLines(value);
            }
        }
        [Browsable(true)]
        public System.Drawing.Color BGColor
        {
            get
            {
                System.Drawing.Color c = FBGColor;
                return c;
            }
            set
            {
                SetBGColor(value);
            }
        }
        /// <summary>
        /// Republishes the base Editable value unchanged.
        /// </summary>
        [SpecialName]
        public bool get_Editable()
        {
            bool c = base.Editable;
            return c;
        }
        [SpecialName]
        protected internal override void set_Editable(bool aValue)
        {
            base.Editable = aValue;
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
        /// <summary>
        /// Stored without Invalidate; RenderStyle reads it when building the style.
        /// </summary>
        [Browsable(true)]
        public bool InvisibleBorder
        {
            get
            {
                bool c = FInvisibleBorder;
                return c;
            }
            set
            {
                FInvisibleBorder = value;
            }
        }
        /// <summary>
        /// Stored directly with no repaint, unlike VertScrollBar.
        /// </summary>
        [Browsable(true)]
        public bool HorizScrollBar
        {
            get
            {
                bool c = horizScrollBarState;
                return c;
            }
            set
            {
                horizScrollBarState = value;
            }
        }
        [Browsable(true)]
        public bool VertScrollBar
        {
            get
            {
                bool c = vertScrollBarState;
                return c;
            }
            set
            {
                SetVertScrollBar(value);
            }
        }
        /// <summary>
        /// A plain flag; setting it has no side effects in this class.
        /// </summary>
        [Browsable(true)]
        public bool Required
        {
            get
            {
                bool c = FRequired;
                return c;
            }
            set
            {
                FRequired = value;
            }
        }
        [Browsable(true)]
        public int TabOrder
        {
            get
            {
                int c = base.TabOrder;
                return c;
            }
            set
            {
                base.TabOrder = value;
            }
        }

        [CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public class MemoControlFactory : CustomControl.CustomControlClass
        {
            /// <summary>
            /// Shared instance. Initializing it runs the static constructor chain through
            /// CustomMemo to the CompMemo unit type.
            /// </summary>
            public static CustomMemo.MemoControlFactory Instance = new CustomMemo.MemoControlFactory();
            public MemoControlFactory()
            {
                FInstanceTypeHandle = typeof(CustomMemo).TypeHandle;
                // Links this factory to the base control factory as its parent.
                FClassParent = CustomControl.CustomControlClass.Instance2;
            }
            static MemoControlFactory()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomMemo).TypeHandle);
            }
            public override object CreateInstance()
            {
                object c = new CustomMemo();
                return c;
            }
            /// <summary>
            /// This overload passes the owner to the base constructor; the other overload creates
            /// the memo without one.
            /// </summary>
            public override object CreateInstance(TPlatformComponent AOwner)
            {
                object c = new CustomMemo(AOwner);
                return c;
            }
        }
        /// <summary>
        /// Ensures the CompMemo unit type is initialized before CustomMemo is used.
        /// </summary>
        static CustomMemo()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CompMemo).TypeHandle);
        }
        public CustomMemo()
        {
        }
        public CustomMemo(TPlatformComponent AOwner) : base(AOwner)
        {
        }
        /// <summary>
        /// new hides the base accessor; it returns the base ControlEncode unchanged.
        /// </summary>
        public new ControlEncode get_ControlEncode()
        {
            ControlEncode c = base.ControlEncode;
            return c;
        }
        public new void set_ControlEncode(ControlEncode AValue)
        {
            base.ControlEncode = AValue;
        }
        /// <summary>
        /// These overrides only call the base, so file values, input names and name matching keep
        /// the base behavior.
        /// </summary>
        protected internal override void SetFileValue(THTTPFile AFile)
        {
            base.SetFileValue(AFile);
        }
        protected internal new bool get_NonEditableAsLabel()
        {
            bool c = base.NonEditableAsLabel;
            return c;
        }
        protected internal new void set_NonEditableAsLabel(bool AValue)
        {
            base.NonEditableAsLabel = AValue;
        }
        protected internal override void GetInputControlNames(TStringList ANames)
        {
            base.GetInputControlNames(ANames);
        }
        protected internal override bool IsForThisControl(string AName)
        {
            bool c = base.IsForThisControl(AName);
            return c;
        }
    }
}
