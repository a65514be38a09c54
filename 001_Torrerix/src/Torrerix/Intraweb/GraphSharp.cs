/*
 * Defines a base for controls rendered as WAP tags, plus the implementation base that stores the
 * OnWAPTag handler and writes tags out. Almost everything the control does is handed to one
 * BaseWAPControlImplementation object. That object is created in InitControl, and tab order,
 * visibility, geometry, free notifiers, tag rendering, submit and input support and the OnWAPTag
 * event all go through it. So these members need InitControl to have run first. Explicit interface
 * members only forward to protected internal methods of the same name. Nested class-info types act
 * as metaclasses: they record the instance type handle and the parent descriptor, and create
 * instances on request.
 */
namespace Torrerix.Intraweb {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Torrerix.Intraweb.Units;
    using Elrevia.Delphi;

    [TUnitName("Torrerix.Intraweb.BaseWAPControlUnit")]
    public partial class BaseWAPControl : BaseControl, IIWBaseComponent, IIWBaseWAPComponent, IIWBaseWAPControl, IIWTabOrder {
        /// <remarks>Access is Public</remarks>
        [TMethodAttribute(4u)]
        public static string TextToWML(WAPControlClassInfo Self, [In] string AText, [In] [DefaultParameterValue(true)] bool AConvertEOLs, [In] [DefaultParameterValue(false)] bool AConvertSpaces) {
            // The result is built by passing the text through a fixed chain of IWStringReplace
            // calls, each working on the output of the one before. The order of the calls
            // therefore shapes the result, because a later pattern can match text that an earlier
            // replacement produced. Six replacements always run. Four more run when AConvertEOLs
            // is true, and one more when AConvertSpaces is true. With the defaults (true, false)
            // there are 10 replacements; with (false, true) there are 7.
            string result = AText;
            result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@""));
            result = Utils.IWStringReplace(result, string.Intern(@" "), string.Intern(@""));
            result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@" "));
            result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@""));
            result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@""));
            result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@""));
            // The end-of-line group runs after the six fixed replacements and before the space
            // replacement, so each group sees text already rewritten by the groups before it.
            if (AConvertEOLs) {
                result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@""));
                result = Utils.IWStringReplace(result, string.Intern(@""), "");
                result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@""));
                result = Utils.IWStringReplace(result, string.Intern(@""), "");
            }

            // This is the last step and runs only on request, so it works on the text after every
            // other replacement.
            if (AConvertSpaces) {
                result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@""));
            }

            return result;
        }

        /// <remarks>Access is Public</remarks>
        [TMethodAttribute(4u)]
        public static string TextToXHTMLMP(WAPControlClassInfo Self, [In] string AText, [In] [DefaultParameterValue(true)] bool AConvertEOLs, [In] [DefaultParameterValue(false)] bool AConvertSpaces) {
            // This uses the same chained layout as TextToWML: six unconditional replacements, then
            // an end-of-line group of four when AConvertEOLs is set, then one space replacement
            // when AConvertSpaces is set. Each call works on the previous result, so reordering
            // the calls can change the output.
            string result = AText;
            result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@""));
            result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@""));
            result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@""));
            result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@""));
            result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@""));
            result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@""));
            if (AConvertEOLs) {
                result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@""));
                result = Utils.IWStringReplace(result, string.Intern(@""), "");
                result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@""));
                result = Utils.IWStringReplace(result, string.Intern(@""), "");
            }

            if (AConvertSpaces) {
                result = Utils.IWStringReplace(result, string.Intern(@""), string.Intern(@""));
            }

            return result;
        }

        /// <remarks>Access is Public</remarks>
        public virtual WAPTag RenderWAP(BaseWAPComponentContext AContext) {
            // The base version builds no tag and returns null. RenderMarkupLanguageTag therefore
            // yields null for any control that does not override RenderWAP.
            WAPTag result = null;
            return result;
        }

        protected internal MarkupLanguageTag RenderMarkupLanguageTag(BaseComponentContext AContext) {
            // The as-cast passes null to RenderWAP whenever the context is not a
            // BaseWAPComponentContext, so an override reached through this path may receive a null
            // context.
            MarkupLanguageTag result = RenderWAP(AContext as BaseWAPComponentContext);
            return result;
        }
        /// <summary>
        /// Interface callers land on the same protected internal method that derived classes call,
        /// so both see identical behaviour.
        /// </summary>
        MarkupLanguageTag IIWBaseComponent.RenderMarkupLanguageTag(BaseComponentContext AContext) {
            return this.RenderMarkupLanguageTag(AContext);
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// </remarks>
        protected internal string get_ComponentName() {
            // The component name reported to the framework is simply the control's Name.
            string result = Name;
            return result;
        }

        protected internal TPlatformComponent InterfaceInstance() {
            // The control is its own platform component, so the interface hands back this
            // instance.
            TPlatformComponent result = this;
            return result;
        }
        TPlatformComponent IIWBaseComponent.InterfaceInstance() {
            return this.InterfaceInstance();
        }

        protected internal bool SupportsSubmit() {
            // Submit and input support are decided entirely by the implementation object; the
            // control adds no logic of its own.
            bool result = controlImplementation2.SupportsSubmit();
            return result;
        }
        bool IIWBaseComponent.SupportsSubmit() {
            return this.SupportsSubmit();
        }

        protected internal bool SupportsInput() {
            bool result = controlImplementation2.SupportsInput();
            return result;
        }
        bool IIWBaseComponent.SupportsInput() {
            return this.SupportsInput();
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// </remarks>
        [return: TAliasType(typeof(BaseComponentContext.ComponentContextMeta))]
        protected internal virtual BaseComponentContext.ComponentContextMeta ComponentContextClass() {
            // This returns the WAP context class descriptor from BaseWAPComponentContext. The
            // method is virtual, so a derived control can supply a different context class.
            BaseComponentContext.ComponentContextMeta result = BaseWAPComponentContext.WAPComponentContextClassInfo.Instance186;
            return result;
        }
        BaseComponentContext.ComponentContextMeta IIWBaseComponent.ComponentContextClass() {
            return this.ComponentContextClass();
        }

        protected internal BaseWAPControlImplementation BaseWAPControlImplementation {
            get {
                // This gives access to the implementation created in InitControl. It is null
                // before InitControl runs.
                BaseWAPControlImplementation result = controlImplementation2;
                return result;
            }
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// </remarks>
        override protected void Dispose(bool ADispose) {
            // base.Dispose runs while the implementation still exists. The field is then copied
            // into an object variable, because FreeAndNil takes an object by ref. Whatever
            // FreeAndNil leaves in that variable is written back through an as-cast.
            base.Dispose(ADispose);
            object disposedImplementation = controlImplementation2;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref disposedImplementation);
            controlImplementation2 = (disposedImplementation as BaseWAPControlImplementation);
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// <para>Attributes: Override</para>
        /// </remarks>
        override protected internal int getTabOrder() {
            // Tab order is stored only in the implementation's tabOrderValue. The public
            // get_TabOrder and set_TabOrder reach this through the virtual getTabOrder and
            // setTabOrder.
            int result = controlImplementation2.TabOrder;
            return result;
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// <para>Attributes: Override</para>
        /// </remarks>
        override protected internal void setTabOrder(int AValue) {
            controlImplementation2.TabOrder = AValue;
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// </remarks>
        protected internal int get_WAPWidth() {
            // Geometry is not stored here. Each call asks the implementation, which reads Width,
            // Height, Left or Top live from the NETBaseControl it was created for.
            int result = controlImplementation2.GetControlWidth();
            return result;
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// </remarks>
        protected internal int get_WAPHeight() {
            int result = controlImplementation2.GetControlHeight();
            return result;
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// </remarks>
        protected internal int get_WAPLeft() {
            int result = controlImplementation2.GetControlLeft();
            return result;
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// </remarks>
        protected internal int get_WAPTop() {
            int result = controlImplementation2.GetControlTop();
            return result;
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// </remarks>
        protected internal void MakeWAPTag(WAPTag ATag, RenderStream ABuffer) {
            // The implementation adds ExtraTagParams to the tag before rendering it into ABuffer.
            // That order is what makes the extra parameters appear in the output.
            controlImplementation2.MakeWAPTag(ATag, ABuffer);
        }
        void IIWBaseWAPComponent.MakeWAPTag(WAPTag ATag, RenderStream ABuffer) {
            this.MakeWAPTag(ATag, ABuffer);
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// </remarks>
        protected internal void DoWapTag(WAPTag ATag) {
            // This raises OnWAPTag through the implementation, passing the tag. When no handler is
            // set, nothing happens.
            controlImplementation2.DoWAPTag(ATag);
        }
        void IIWBaseWAPComponent.DoWAPTag(WAPTag ATag) {
            this.DoWapTag(ATag);
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// <para>Attributes: Override</para>
        /// </remarks>
        override protected internal void TextChangedNotification() {
            // Every text change calls Invalidate.
            Invalidate();
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// <para>Attributes: Override</para>
        /// </remarks>
        override protected internal void InitDesignTime() {
            // There is no WAP-specific design-time setup; only the base initialisation runs.
            base.InitDesignTime();
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// <para>Attributes: Override</para>
        /// </remarks>
        override protected internal void InitControl() {
            // The implementation must exist before set_Visible, because set_Visible writes the
            // visibility flag into it. After initialisation the control is editable, shows as a
            // label when not editable, is visible and shows hints.
            base.InitControl();
            controlImplementation2 = new BaseWAPControlImplementation(this);
            Editable = true;
            NonEditableAsLabel = true;
            set_Visible(true);
            ShowHint = true;
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// </remarks>
        protected internal void AddFreeNotifier(object AObject) {
            // The free-notifier list is kept by the implementation; adding and removing both go
            // through it.
            controlImplementation2.AddFreeNotifier(AObject);
        }
        void IIWBaseComponent.AddFreeNotifier(object AObject) {
            this.AddFreeNotifier(AObject);
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// </remarks>
        protected internal void RemoveFreeNotifier(object AObject) {
            controlImplementation2.RemoveFreeNotifier(AObject);
        }
        void IIWBaseComponent.RemoveFreeNotifier(object AObject) {
            this.RemoveFreeNotifier(AObject);
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// </remarks>
        protected internal bool Editable {
            // Editable is a plain flag in editableFlag. It is false by default until InitControl
            // sets it to true, and nothing in this class reads it except this property.
            get {
                bool result = editableFlag;
                return result;
            }
            set {
                editableFlag = value;
            }
        }

        /// <remarks>
        /// <para>Access is Protected</para>
        /// </remarks>
        protected internal bool NonEditableAsLabel {
            // NonEditableAsLabel is a plain flag in nonEditableAsLabelFlag and is also set to true
            // by InitControl.
            get {
                bool result = nonEditableAsLabelFlag;
                return result;
            }
            set {
                nonEditableAsLabelFlag = value;
            }
        }

        /// <summary>
        /// Caption and Text pass straight through to the base members. Browsable(false) hides them
        /// from the component property browser.
        /// </summary>
        [Browsable(false)]
        public string Caption {
            get {
                string result = base.Caption;
                return result;
            }
            set {
                base.Caption = value;
            }
        }

        /// <summary>
        /// These public accessors call the virtual getTabOrder and setTabOrder, so a derived
        /// override also applies to outside callers.
        /// </summary>
        public int get_TabOrder() {
            int result = getTabOrder();
            return result;
        }

        public void set_TabOrder(int AValue) {
            setTabOrder(AValue);
        }

        [Browsable(false)]
        public string Text {
            get {
                string result = base.Text;
                return result;
            }
            set {
                base.Text = value;
            }
        }

        /// <remarks>
        /// <para>Attributes: Override</para>
        /// </remarks>
        override public bool get_Visible() {
            // The getter reads only the implementation's flag, not base.Visible. set_Visible
            // writes both, so they match only when visibility is set through set_Visible.
            bool result = controlImplementation2.GetVisibleFlag();
            return result;
        }

        /// <remarks>
        /// <para>Attributes: Override</para>
        /// </remarks>
        override public void set_Visible(bool Value) {
            // The base property is set first and the implementation flag second. The flag is what
            // get_Visible later reports.
            base.Visible = Value;
            controlImplementation2.SetVisibleFlag(Value);
        }

        /// <summary>
        /// The extra tag parameters live in the implementation. MakeWAPTag adds them to each tag it
        /// renders.
        /// </summary>
        public virtual TDotNetStringList get_ExtraTagParams() {
            TDotNetStringList result = controlImplementation2.ExtraTagParams;
            return result;
        }

        public virtual void set_ExtraTagParams([In] TDotNetStringList Value) {
            controlImplementation2.ExtraTagParams = Value;
        }

        /// <summary>
        /// The getter goes through the implementation's synchronized get_OnWAPTag. The setter below
        /// calls the unsynchronized setOnWapTag directly.
        /// </summary>
        public TIWOnWAPTag get_OnWAPTag() {
            TIWOnWAPTag result = controlImplementation2.get_OnWAPTag();
            return result;
        }

        public void set_OnWAPTag(TIWOnWAPTag AValue) {
            controlImplementation2.setOnWapTag(AValue);
        }

        /// <summary>
        /// This event holds a single handler. Add replaces any existing handler instead of
        /// combining with it, and remove clears the handler only when the given delegate is the
        /// same object as the stored one. Both accessors are MethodImplOptions.Synchronized
        /// instance members, so they lock on this control.
        /// </summary>
        public event TIWOnWAPTag OnWAPTag {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnWAPTag(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                if ((object)get_OnWAPTag() == (object)value) {
                    set_OnWAPTag(null);
                }
            }
        }

        /// <summary>
        /// Forcing the unit type's class constructor makes sure the unit's static initialisation
        /// has run before this class is used.
        /// </summary>
        static BaseWAPControl() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseWAPControlUnit).TypeHandle);
        }

        public BaseWAPControl() {
        }

        public BaseWAPControl(TPlatformComponent AOwner) : base(AOwner) {
        }

        /// <summary>
        /// This is the metaclass for BaseWAPControl. It records the instance type handle, links to
        /// BaseControlMetaclass.Instance as parent, and creates controls with or without an owner.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class WAPControlClassInfo : BaseControl.BaseControlMetaclass {
            public static WAPControlClassInfo Descriptor;

            public WAPControlClassInfo() {
                FInstanceTypeHandle = typeof(BaseWAPControl).TypeHandle;
                FClassParent = BaseControl.BaseControlMetaclass.Instance;
            }
            static WAPControlClassInfo() {
                // Descriptor is assigned before the BaseWAPControl class constructor is forced, so
                // it is already set while that constructor runs.
                Descriptor = new WAPControlClassInfo();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseWAPControl).TypeHandle);
            }
            public override object CreateInstance() {
                object result = new BaseWAPControl();
                return result;
            }
            public override object CreateInstance(TPlatformComponent AOwner) {
                object result = new BaseWAPControl(AOwner);
                return result;
            }
        }

        /// <summary>
        /// These backing fields all start at default values; controlImplementation2 stays null
        /// until InitControl assigns it.
        /// </summary>
        internal bool editableFlag = default(bool);
        internal bool nonEditableAsLabelFlag = default(bool);
        internal BaseWAPControlImplementation controlImplementation2 = default(BaseWAPControlImplementation);
    }

    /// <summary>
    /// BaseWAPComponentImplementation holds a component's OnWAPTag handler and renders its WAP
    /// tags. BaseWAPControlImplementation builds on it to add control geometry, tab order and
    /// visibility.
    /// </summary>
    [TUnitName("Torrerix.Intraweb.BaseWAPComponentUnit")]
    public class BaseWAPComponentImplementation : BaseComponentImplementation {
        /// <summary>
        /// This event has the same single-handler semantics as the control's event. Here the
        /// synchronized accessors lock on the implementation object.
        /// </summary>
        [Browsable(false)]
        public event TIWOnWAPTag OnWAPTag {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnWAPTag(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                if ((object)get_OnWAPTag() == (object)value) {
                    set_OnWAPTag(null);
                }
            }
        }

        /// <summary>
        /// These are the unsynchronized raw accessors for the handler field. get_OnWAPTag and
        /// set_OnWAPTag wrap them under a lock.
        /// </summary>
        public TIWOnWAPTag getOnWapTag() {
            TIWOnWAPTag result = onWapTagHandler;
            return result;
        }

        public void setOnWapTag(TIWOnWAPTag AValue) {
            onWapTagHandler = AValue;
        }

        public void MakeWAPTag(WAPTag ATag, RenderStream ABuffer) {
            // ExtraTagParams comes from the base implementation and is merged into the tag before
            // Render writes it out.
            ATag.AddParmsList(ExtraTagParams);
            ATag.Render(ABuffer);
        }

        public void DoWAPTag(WAPTag ATag) {
            if (onWapTagHandler != null) {
                // The handler receives the component this implementation was created for, not the
                // implementation itself, along with the tag.
                onWapTagHandler(Component, ATag);
            }
        }

        /// <summary>
        /// Synchronized, so reads through this path lock on the implementation instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TIWOnWAPTag get_OnWAPTag() {
            TIWOnWAPTag result = getOnWapTag();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnWAPTag(TIWOnWAPTag AValue) {
            setOnWapTag(AValue);
        }

        /// <summary>
        /// The unit's class constructor is forced before this type is used, as for the control
        /// class.
        /// </summary>
        static BaseWAPComponentImplementation() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseWAPComponentUnit).TypeHandle);
        }

        public BaseWAPComponentImplementation(TPlatformComponent AComponent) : base(AComponent) {
        }

        /// <summary>
        /// This is the metaclass for BaseWAPComponentImplementation. It creates instances only from
        /// a component and chains to BaseComponentImplementationMetaclass.Instance.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class WAPComponentImplementationClassInfo : BaseComponentImplementation.BaseComponentImplementationMetaclass {
            public static WAPComponentImplementationClassInfo Descriptor;

            public WAPComponentImplementationClassInfo() {
                FInstanceTypeHandle = typeof(BaseWAPComponentImplementation).TypeHandle;
                FClassParent = BaseComponentImplementation.BaseComponentImplementationMetaclass.Instance;
            }
            static WAPComponentImplementationClassInfo() {
                Descriptor = new WAPComponentImplementationClassInfo();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseWAPComponentImplementation).TypeHandle);
            }
            public override object CreateInstance(TPlatformComponent AComponent) {
                object result = new BaseWAPComponentImplementation(AComponent);
                return result;
            }
        }

        /// <summary>
        /// This holds at most one handler. It is null until set, and DoWAPTag does nothing while it
        /// is null.
        /// </summary>
        internal TIWOnWAPTag onWapTagHandler = default(TIWOnWAPTag);
    }
}
