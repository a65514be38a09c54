/*
 * Provides a radio group control and a button that republishes its base members.
 * CustomRadioGroup32 keeps a string list of captions, a selected index and a layout, and calls
 * Invalidate after edits to the list, the layout or the value. RenderHTML emits one child tag per
 * caption inside a DIV, and each child carries its index as its value. A posted value comes back
 * through SetValue, which parses that index into ItemIndex. Button32 adds no behaviour of its own
 * and marks its members Browsable. Each class has a singleton descriptor that creates instances.
 */
using System;
using System.ComponentModel;
using System.Drawing;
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
    [TUnitNameAttribute("Torrerix.Intraweb.ExtCtrls32")]
    public partial class CustomRadioGroup32 : CustomControl32, IIWInputControl
    {
        #region fields
        /// <summary>
        /// Selected position in FItems. The value -1, which SetValue uses as its fallback, or any
        /// other out-of-range value leaves no item marked as selected, because RenderHTML only
        /// compares the index with 0 to Count-1.
        /// </summary>
        protected internal int FItemIndex;
        /// <summary>
        /// Owned by the control: it is created in InitControl and freed in Dispose.
        /// </summary>
        protected internal TDotNetStringList FItems;
        protected internal RadioGroupLayout FLayout;
        #endregion
        #region methods

        /// <summary>
        /// Hooked to FItems' OnChange in InitControl, so any change to the caption list invalidates
        /// the control.
        /// </summary>
        protected internal void OnItemsChange(object ASender)
        {
            Invalidate();
        }

        protected internal void SetItems(TDotNetStringList AValue)
        {
            // Assign is used instead of replacing the reference, so FItems stays the same object
            // and keeps the OnChange handler set in InitControl.
            FItems.Assign(AValue);
            Invalidate();
        }

        protected internal void SetLayout(RadioGroupLayout AValue)
        {
            FLayout = AValue;
            Invalidate();
        }

        /// <summary>
        /// Receives the submitted value for this control. The parent is notified first, with the
        /// raw string, when it asks for update notifications. The string is then parsed as the item
        /// index: "2" gives 2, while "abc" gives -1, which selects nothing. Invalidate is called
        /// here because the ItemIndex setter only writes the field.
        /// </summary>
        protected internal virtual void SetValue(string AValue)
        {
            if (BaseInterfaces.RequiresUpdateNotification(Parent))
            {
                BaseInterfaces.UpdateNotifiedInterface(Parent).NotifyUpdate(this, AValue);
            }
            ItemIndex = SysUtils.StrToIntDef(AValue, -1);
            Invalidate();
        }

        void IIWInputControl.SetValue(string AValue)
        {
            SetValue(AValue);
        }

        protected internal override void InitControl()
        {
            base.InitControl();

            // The list is created and its OnChange is hooked before any caption is added, so every
            // later edit goes through OnItemsChange.
            FItems = new TDotNetStringList();
            FItems.set_OnChange(new TNotifyEvent(OnItemsChange));
            FNeedsFormTag = true;
            Width = 89;
            Height = 112;
        }

        protected override void Dispose(bool ADispose)
        {
            // FreeAndNil takes its argument by ref as an object, so the field is copied to a
            // local, freed through that local and then written back. The local is nil after the
            // call, which leaves FItems null before base disposal.
            object LItems = FItems;
            SysUtils.FreeAndNil(ref LItems);
            FItems = LItems as TDotNetStringList;
            base.Dispose(ADispose);
        }

        /// <summary>
        /// Builds a DIV. For each caption at index i, it appends a child tag with a fixed
        /// parameter, the text chosen when ItemIndex equals i, the control's HTMLName, the index as
        /// its value, and the text chosen when Enabled is false. The caption, rendered with the web
        /// font, and a separator then follow in the DIV as siblings of that child. With captions A,
        /// B and C and ItemIndex 1, only the second child gets the selected-index text, and the
        /// three values are "0", "1" and "2", which SetValue later parses back.
        /// </summary>
        public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
        {
            HTMLTag LResult;
            HTMLTag LTag;
            AnsiString LTagName = new AnsiString();
            object LObject;
            int i;

            LTagName.Data = System.Text.Encoding.ASCII.GetBytes("DIV");
            LResult = new HTMLTag(LTagName, (MarkupLanguageElement)null, default(BindingMode));
            try
            {
                for (i = 0; i < Items.Count; i++)
                {
                    LTag = LResult.Contents.AddTag(StringDecryptor.DecryptString("", 10225071), false);
                    LTag.AddStringParam(StringDecryptor.DecryptString("", 1787733140), StringDecryptor.DecryptString("", 1231601795));
                    LTag.Add(SWSystem.iif(ItemIndex == i, StringDecryptor.DecryptString("", 1950643293), ""));
                    LTag.AddStringParam(StringDecryptor.DecryptString("", 945146327), HTMLName);
                    LTag.AddStringParam(StringDecryptor.DecryptString("", 151544818), Convert.ToString(i));
                    LTag.Add(SWSystem.iif(!Enabled, StringDecryptor.DecryptString("", 679214653), ""));
                    LResult.Contents.AddTagAsObject(WebFont.FontToStringTag32(Items.get_Strings(i)), false);
                    // The separator text for glVertical differs from the one used for every other
                    // layout value.
                    LResult.Contents.AddText(SWSystem.iif(Layout == RadioGroupLayout.glVertical, StringDecryptor.DecryptString("", 881981805), StringDecryptor.DecryptString("", 2101938085)), false);
                }
            }
            catch (Exception E)
            {
                // Records the exception in LastException, unwrapping a RuntimeWrappedException so
                // that a non-Exception throw is stored as its wrapped object. It then frees the
                // partly built DIV before rethrowing, so the caller never receives it.
                Elrevia.Delphi.Units.System.LastException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                LObject = LResult;
                SysUtils.FreeAndNil(ref LObject);
                LResult = LObject as HTMLTag;
                throw;
            }
            return LResult;
        }

        /// <summary>
        /// These accessor pairs only pass through to the base members, exposing them as methods on
        /// this class.
        /// </summary>
        public ControlEncode get_ControlEncode()
        {
            return base.ControlEncode;
        }

        public void set_ControlEncode(ControlEncode AValue)
        {
            base.ControlEncode = AValue;
        }

        /// <summary>
        /// These overrides add nothing of their own and defer to the base implementation.
        /// </summary>
        protected internal override void SetFileValue(THTTPFile AFile)
        {
            base.SetFileValue(AFile);
        }

        protected internal bool get_Editable()
        {
            return base.Editable;
        }

        protected internal virtual void set_Editable(bool aValue)
        {
            base.Editable = aValue;
        }

        protected internal bool get_NonEditableAsLabel()
        {
            return base.NonEditableAsLabel;
        }

        protected internal void set_NonEditableAsLabel(bool AValue)
        {
            base.NonEditableAsLabel = AValue;
        }

        protected internal override void GetInputControlNames(TStringList ANames)
        {
            base.GetInputControlNames(ANames);
        }

        protected internal override bool IsForThisControl(string AName)
        {
            return base.IsForThisControl(AName);
        }

        #endregion
        #region constructors and destructors

        public CustomRadioGroup32() : base()
        {
        }

        public CustomRadioGroup32(TPlatformComponent AOwner) :
            base(AOwner)
        {
        }

        #endregion
        #region properties

        [Browsable(false)]
        public WebFont WebFont
        {
            get { return base.WebFont; }
            set { base.WebFont = value; }
        }

        /// <summary>
        /// Unlike Items and Layout, this setter neither invalidates the control nor checks the
        /// range.
        /// </summary>
        [Browsable(false)]
        public int ItemIndex
        {
            get { return FItemIndex; }
            set { FItemIndex = value; }
        }

        /// <summary>
        /// Serialized as content, so the designer persists the captions into the existing list
        /// rather than assigning a new list object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TDotNetStringList Items
        {
            get { return FItems; }
            set { SetItems(value); }
        }

        [Browsable(false)]
        public RadioGroupLayout Layout
        {
            get { return FLayout; }
            set { SetLayout(value); }
        }

        #endregion

        /// <summary>
        /// Descriptor singleton for CustomRadioGroup32, parented to CustomControl32's Prototype
        /// descriptor. Its static constructor makes sure the control class's static constructor has
        /// run before the descriptor creates instances.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class CustomRadioGroupMetaclass : CustomControl32.CustomControl32Factory
        {
            public static CustomRadioGroupMetaclass Instance63 = new CustomRadioGroupMetaclass();

            public CustomRadioGroupMetaclass()
            {
                FInstanceTypeHandle = typeof(CustomRadioGroup32).TypeHandle;
                FClassParent = CustomControl32.CustomControl32Factory.Prototype;
            }

            static CustomRadioGroupMetaclass()
            {
                RuntimeHelpers.RunClassConstructor(typeof(CustomRadioGroup32).TypeHandle);
            }

            public override object CreateInstance()
            {
                return new CustomRadioGroup32();
            }

            public override object CreateInstance(TPlatformComponent AOwner)
            {
                return new CustomRadioGroup32(AOwner);
            }
        }
    }

    /// <summary>
    /// Button with no behaviour of its own: each member below forwards to CustomButton32, and
    /// Browsable(true) makes it appear in the designer's property grid.
    /// </summary>
    [TUnitNameAttribute("Torrerix.Intraweb.CompButton32")]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Button32), "Button32.bmp")]
    public class Button32 : Torrerix.Intraweb.CustomButton32
    {
        #region constructors and destructors

        public Button32() :
            base()
        {
        }

        public Button32(TPlatformComponent AOwner) :
            base(AOwner)
        {
        }

        #endregion
        #region properties

        [Browsable(true)]
        public ButtonType ButtonType
        {
            get { return base.ButtonType; }
            set { base.ButtonType = value; }
        }

        [Browsable(true)]
        public string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        [Browsable(true)]
        public bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        [Browsable(true)]
        public override TDotNetStringList ExtraTagParams
        {
            get { return base.ExtraTagParams; }
            set { base.ExtraTagParams = value; }
        }

        [Browsable(true)]
        public int TabOrder
        {
            get { return base.TabOrder; }
            set { base.TabOrder = value; }
        }

        [Browsable(true)]
        public WebFont WebFont
        {
            get { return base.WebFont; }
            set { base.WebFont = value; }
        }

        /// <summary>
        /// Add and remove are marked Synchronized, so each subscription change locks on this
        /// instance while it updates the base handler.
        /// </summary>
        public event System.EventHandler OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnClick -= value; }
        }

        /// <summary>
        /// Method form of the same handler; ShowMessage32 uses set_OnClick to wire its OK button.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public EventHandler get_OnClick()
        {
            return base.get_OnClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClick(EventHandler Value)
        {
            base.set_OnClick(Value);
        }

        #endregion

        /// <summary>
        /// Descriptor singleton for Button32, parented to CustomButton32's Instance24, that creates
        /// Button32 objects on request.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class Button32Metaclass : Torrerix.Intraweb.CustomButton32.CustomButtonFactory
        {
            public static Button32Metaclass Instance25 = new Button32Metaclass();

            public Button32Metaclass()
            {
                FInstanceTypeHandle = typeof(Button32).TypeHandle;
                FClassParent = Torrerix.Intraweb.CustomButton32.CustomButtonFactory.Instance24;
            }

            static Button32Metaclass()
            {
                RuntimeHelpers.RunClassConstructor(typeof(Button32).TypeHandle);
            }

            public override object CreateInstance()
            {
                return new Button32();
            }

            public override object CreateInstance(TPlatformComponent AOwner)
            {
                return new Button32(AOwner);
            }
        }
    }

}
