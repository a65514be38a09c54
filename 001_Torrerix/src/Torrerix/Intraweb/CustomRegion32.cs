/*
 * CustomRegion32 is an HTML 3.2 container region that renders as a nested tag tree, with the
 * layout manager's output for its child components inserted into the innermost tag. RenderHTML
 * builds that tree and stores the innermost tag in regionTag; RenderComponents then appends the
 * child markup there, so RenderHTML must run first. Control behaviour such as font, tab order,
 * HTML name, submit and input support goes to controlImplementation. Canvas, painting and the
 * parent container go to baseImplementation, and Dispose frees both. InitContainerContext picks
 * the layout manager and falls back to a vertical flow layout; OnCreate fires after Loaded,
 * outside design mode.
 */
using Torrerix.Intraweb.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Torrerix.Intraweb {
    [TUnitName("Torrerix.Intraweb.Region32Unit")]
    [ToolPalette("IntraWeb 3.2 Controls")]
    [ToolboxItemFilter("AppForm32")]
    public partial class CustomRegion32 : HTMLContainer, IIWHTML32Container, IIWBaseControl, IIWBaseComponent, IIWBaseHTMLComponent, IIWBaseHTMLControl, IIWHTML32Control, IIWHTML32Component, IIWTabOrder, IIWBaseContainer {
        /// <summary>
        /// Factory that the component framework uses to create regions, with or without an owner.
        /// Its static constructor also initialises the CustomRegion32 class.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class CustomRegion32Factory : HTMLContainer.ContainerFactory {
            public static CustomRegion32Factory Prototype;
            
            public CustomRegion32Factory(): base() {
                FInstanceTypeHandle = typeof(CustomRegion32).TypeHandle;
                FClassParent = ContainerFactory.Instance64;
            }
            
            static CustomRegion32Factory() {
                Prototype = new CustomRegion32Factory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomRegion32).TypeHandle);
            }
            
            public override object CreateInstance() { return (object) new CustomRegion32(); }
            
            public override object CreateInstance(TPlatformComponent AOwner) { return (object) new CustomRegion32(AOwner); }
        }

        /// <summary>
        /// Innermost tag built by RenderHTML. RenderComponents appends the rendered children here,
        /// so it is only valid after RenderHTML has run for the current render.
        /// </summary>
        internal HTMLTag regionTag;
        /// <summary>
        /// Inset in pixels. AdjustClientRect applies it on every side, and RenderHTML emits it as
        /// an integer attribute.
        /// </summary>
        internal int borderWidth;
        /// <summary>
        /// Receives all control-level calls such as font, tab order, HTML name, submit and input
        /// support. Dispose frees it and sets the field to null.
        /// </summary>
        internal HTML32ControlImplementation controlImplementation;
        /// <summary>
        /// Supplies the canvas, the painting and the parent container. Dispose frees it and sets
        /// the field to null.
        /// </summary>
        internal BaseControlImplementation baseImplementation;
        /// <summary>
        /// Holds a single handler rather than a list: adding a handler to OnCreate replaces the
        /// previous one.
        /// </summary>
        internal TNotifyEvent createHandler;
        
        /// <summary>
        /// Stores the value without range checking and invalidates the region so the new border
        /// width takes effect on the next paint.
        /// </summary>
        internal void SetBorderWidth([In] int AValue) {
            borderWidth = AValue;
            Invalidate();
        }
        /// <summary>
        /// The name is set in the base first. When the new name matches a fixed interned string
        /// (the comparison returns 0), the region also aligns to fill its parent's client area.
        /// </summary>
        protected internal override void SetName([In] string AValue) {
            base.SetName(AValue);
            if (Elrevia.Delphi.Units.System.CompareStrings(AValue, string.Intern(StringDecryptor.DecryptString("", 1736833237))) == 0) {
                Align = TAlign.alClient;
            }
        } // SetName
        
        /// <summary>
        /// Builds the container context and picks its layout manager. An assigned manager is bound
        /// to this region and asked Able(); if it refuses, a new VertFlowLayoutMgr replaces it for
        /// this context only, and FLayoutMgr stays unchanged. With no manager assigned, a vertical
        /// flow layout is always used.
        /// </summary>
        protected internal override ContainerContext InitContainerContext(IWApplication AWebApplication) {
            ContainerContext Result;
            BaseContainerLayout t;
            Result = new ContainerContext(AWebApplication);
            t = get_LayoutMgr();
            if (t != null) {
                t.SetContainer(this);
                if (!t.Able()) {
                    t = new VertFlowLayoutMgr(this);
                }
                // Binds whichever manager survived the Able() check. When the assigned manager was
                // kept, this is its second SetContainer call, which leaves it bound to this
                // region.
                t.SetContainer(this);
            } else {
                t = new VertFlowLayoutMgr(this);
                t.SetContainer(this);
            }
            Result.LayoutManager = t;
            return Result;
        } // InitContainerContext
        
        [return: TAliasType(typeof(BaseComponentContext.ComponentContextMeta))]
        protected internal BaseComponentContext.ComponentContextMeta ComponentContextClass() {
            BaseComponentContext.ComponentContextMeta Result;
            Result = Component32Context.RenderContextFactory.Instance;
            return Result;
        } // ComponentContextClass
        
        BaseComponentContext.ComponentContextMeta IIWBaseComponent.ComponentContextClass() {
            return this.ComponentContextClass();
        }
        
        /// <summary>
        /// Builds the paint handler from the base control metaclass, the class name of this
        /// region's own factory and the region itself.
        /// </summary>
        protected internal override PaintHandler InitPaintHandler() {
            PaintHandler Result;
            Result = BaseControl.CreatePaintHandler(BaseControl.BaseControlMetaclass.Instance, TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetClassOf(this) as CustomRegion32.CustomRegion32Factory), this);
            return Result;
        } // InitPaintHandler
        
        /// <summary>
        /// Shrinks the client area by BorderWidth on every side. For example, a 100x50 rectangle at
        /// (0,0) with BorderWidth 2 becomes 96x46 at (2,2). The checked negation throws
        /// OverflowException only when BorderWidth is int.MinValue.
        /// </summary>
        protected internal override void AdjustClientRect(ref System.Drawing.Rectangle Rect) {
            int LDeltaY;
            int LDeltaX;
            base.AdjustClientRect(ref Rect);
            LDeltaY = checked(0 - BorderWidth);
            LDeltaX = checked(0 - BorderWidth);
            Rect.Inflate(LDeltaX, LDeltaY);
        } // AdjustClientRect
        
        /// <summary>
        /// Fires OnCreate only at run time; the designer never triggers it.
        /// </summary>
        protected internal void DoCreate() {
            if (get_OnCreate() != null && !IsDesignMode) {
                get_OnCreate()(this);
            }
        } // DoCreate
        
        protected internal override void InitDesignTime() {
            base.InitDesignTime();
        } // InitDesignTime
        
        /// <summary>
        /// The base finishes loading first, so an OnCreate handler sees the region's loaded
        /// properties.
        /// </summary>
        protected internal override void Loaded() {
            base.Loaded();
            DoCreate();
        } // Loaded
        
        /// <summary>
        /// Stores the context, lets the base render the children, then has the layout manager write
        /// the child markup into a temporary stream. The finally block appends that stream to
        /// regionTag and frees it even if Process throws, so output produced before the failure is
        /// kept. This requires RenderHTML to have set regionTag already.
        /// </summary>
        protected internal override void RenderComponents(ContainerContext AContainerContext, BasePageContext APageContext) {
            ContainerContext = AContainerContext;
            base.RenderComponents(ContainerContext, APageContext);
            RenderStream AStream;
            Container32Layout LLayout;
            AStream = new RenderStream();
            LLayout = ContainerContext.LayoutManager as Container32Layout;
            try {
                LLayout.Process(AStream, ContainerContext, APageContext);
                // Unbinds the manager after processing; the next InitContainerContext binds it
                // again.
                LLayout.SetContainer(null);
            } finally {
                regionTag.Contents.AddBuffer(AStream, false);
                AStream.Free();
            } /* try */
        } // RenderComponents
        
        /// <summary>
        /// A region never asks for an enclosing form tag.
        /// </summary>
        protected internal bool NeedsFormTag() {
            bool Result;
            Result = false;
            return Result;
        } // NeedsFormTag
        
        bool IIWBaseHTMLComponent.NeedsFormTag() {
            return this.NeedsFormTag();
        }
        
        /// <summary>
        /// Builds the outer tag with five integer attributes in order: Width, Height, BorderWidth
        /// and two fixed zeros. It then nests two child tags and keeps the inner one in regionTag
        /// for RenderComponents to fill.
        /// </summary>
        protected internal override HTMLTag RenderHTML(BaseHTMLComponentContext AContext) {
            HTMLTag Result;
            AnsiString t;
            t.Data = new byte[] {84,65,66,76,69};
            Result = new HTMLTag(t, null, BindingMode.None);
            try {
                Result.AddIntegerParam(string.Intern(StringDecryptor.DecryptString("", 21448310)), Width);
                Result.AddIntegerParam(string.Intern(StringDecryptor.DecryptString("", 1596017563)), Height);
                Result.AddIntegerParam(string.Intern(StringDecryptor.DecryptString("", 477419370)), BorderWidth);
                Result.AddIntegerParam(string.Intern(StringDecryptor.DecryptString("", 948555236)), 0);
                Result.AddIntegerParam(string.Intern(StringDecryptor.DecryptString("", 558340475)), 0);
                regionTag = (Result.Contents.AddTag(string.Intern(StringDecryptor.DecryptString("", 54136774)), false)).Contents.AddTag(string.Intern(StringDecryptor.DecryptString("", 10912487)), false);
            } catch (Exception E) {
                object nb;
                // RuntimeWrappedException wraps a thrown object that is not an Exception, so
                // unwrapping it stores the object that was actually thrown.
                Elrevia.Delphi.Units.System.LastException = (E is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
                nb = Result;
                SysUtils.FreeAndNil(ref nb);
                Result = nb as HTMLTag;
                throw;
            } /* try */
            return Result;
        } // RenderHTML
        
        /// <summary>
        /// The members from here to the font accessors forward to controlImplementation. Each
        /// explicit interface method routes to its protected internal twin.
        /// </summary>
        protected internal void DoHTMLTag(HTMLTag ATag) {
            ControlImplementation.DoHTMLTag(ATag);
        } // DoHTMLTag
        
        void IIWBaseHTMLComponent.DoHTMLTag(HTMLTag ATag) {
            this.DoHTMLTag(ATag);
        }
        
        protected internal bool SupportsSubmit() {
            bool Result;
            Result = ControlImplementation.SupportsSubmit();
            return Result;
        } // SupportsSubmit
        
        bool IIWBaseComponent.SupportsSubmit() {
            return this.SupportsSubmit();
        }
        
        protected internal bool SupportsInput() {
            bool Result;
            Result = ControlImplementation.SupportsInput();
            return Result;
        } // SupportsInput
        
        bool IIWBaseComponent.SupportsInput() {
            return this.SupportsInput();
        }
        
        protected internal void AddFreeNotifier(object AObject) {
            ControlImplementation.AddFreeNotifier(AObject);
        } // AddFreeNotifier
        
        void IIWBaseComponent.AddFreeNotifier(object AObject) {
            this.AddFreeNotifier(AObject);
        }
        
        protected internal void RemoveFreeNotifier(object AObject) {
            ControlImplementation.RemoveFreeNotifier(AObject);
        } // RemoveFreeNotifier
        
        void IIWBaseComponent.RemoveFreeNotifier(object AObject) {
            this.RemoveFreeNotifier(AObject);
        }
        
        protected internal void MakeHTMLTag(HTMLTag ATag, RenderStream ABuffer) {
            ControlImplementation.MakeHTMLTag(ATag, ABuffer);
        } // MakeHTMLTag
        
        void IIWBaseHTMLComponent.MakeHTMLTag(HTMLTag ATag, RenderStream ABuffer) {
            this.MakeHTMLTag(ATag, ABuffer);
        }
        
        /// <summary>
        /// Renders into a temporary buffer, returns its text and frees the buffer in finally even
        /// when rendering throws.
        /// </summary>
        protected internal string MakeHTMLTag(HTMLTag ATag) {
            string Result;
            RenderStream Buffer;
            Buffer = new RenderStream();
            try {
                MakeHTMLTag(ATag, Buffer);
                Result = Buffer.Extract();
            } finally {
                Buffer.Free();
            } /* try */
            return Result;
        } // MakeHTMLTag
        
        string IIWBaseHTMLComponent.MakeHTMLTag(HTMLTag ATag) {
            return this.MakeHTMLTag(ATag);
        }
        
        /// <summary>
        /// Font is stored on the control implementation, not on the container base class.
        /// </summary>
        protected internal new void set_WebFont(WebFont AValue) {
            ControlImplementation.Font = AValue;
        } // set_WebFont
        
        protected internal new WebFont get_WebFont() {
            WebFont Result;
            Result = ControlImplementation.Font;
            return Result;
        } // get_WebFont
        
        /// <summary>
        /// The canvas comes from baseImplementation; calling this after Dispose has cleared that
        /// field throws NullReferenceException.
        /// </summary>
        protected internal override TCanvas Canvas { get {
            TCanvas Result;
            Result = baseImplementation.GetCanvas();
            return Result;
        } } // get_Canvas
        
        /// <summary>
        /// The region paints itself first. In design mode with no designer Site, it then draws a
        /// preview of each child that supports IIWBaseControl: the child paints into an off-screen
        /// bitmap, which is drawn at the child's Left and Top. A child that is not a NETBaseControl
        /// is drawn at (0,0) on a bitmap of default size. With zero children LLast is -1 and the
        /// loop does not run.
        /// </summary>
        protected internal void PaintTo(TCanvas ACanvas) {
            baseImplementation.PaintTo(ACanvas);
            int LIndex;
            int LLast;
            if (IsDesignMode && Site is null) {
                LLast = checked(IWComponentsCount - 1);
                for (LIndex = 0; LIndex <= LLast; ++LIndex) {
                    TPlatformComponent LComponent = get_Component(LIndex);
                    if (BaseInterfaces.SupportsInterface(LComponent, typeof(IIWBaseControl).TypeHandle)) {
                        Elrevia.Vcl.TBitmap LBitmap = new Elrevia.Vcl.TBitmap();
                        try {
                            int LLeft = 0;
                            int LTop = 0;
                            NETBaseControl LcNET;
                            if (get_Component(LIndex) is NETBaseControl) {
                                LcNET = get_Component(LIndex) as NETBaseControl;
                                LBitmap.Width = LcNET.Width;
                                LBitmap.Height = LcNET.Height;
                                LLeft = LcNET.Left;
                                LTop = LcNET.Top;
                            }
                            BaseInterfaces.BaseControlInterface(get_Component(LIndex)).PaintTo(LBitmap.Canvas);
                            ACanvas.Draw(LLeft, LTop, LBitmap);
                        } finally {
                            // Each bitmap is freed right after it is drawn, so only one preview
                            // bitmap exists at a time.
                            LBitmap.Free();
                        } /* try */
                    }
                }
            }
        } // PaintTo
        
        void IIWBaseControl.PaintTo(TCanvas ACanvas) {
            this.PaintTo(ACanvas);
        }
        
        protected internal IIWBaseContainer ParentContainer() {
            IIWBaseContainer Result;
            Result = baseImplementation.ParentContainer();
            return Result;
        } // ParentContainer
        
        IIWBaseContainer IIWBaseControl.ParentContainer() {
            return this.ParentContainer();
        }
        
        protected internal int get_HTMLWidth() {
            int Result;
            Result = ControlImplementation.HTMLWidth;
            return Result;
        } // get_HTMLWidth
        
        protected internal int get_HTMLHeight() {
            int Result;
            Result = ControlImplementation.HTMLHeight;
            return Result;
        } // get_HTMLHeight
        
        /// <summary>
        /// The component name is the HTML name, which comes from the control implementation.
        /// </summary>
        protected internal string get_ComponentName() {
            string Result;
            Result = get_HTMLName();
            return Result;
        } // get_ComponentName
        
        /// <summary>
        /// Tab order is stored on the control implementation; get_TabOrder and set_TabOrder below
        /// route through these overrides.
        /// </summary>
        protected internal override int getTabOrder() {
            int Result;
            Result = ControlImplementation.getTabOrder();
            return Result;
        } // getTabOrder
        
        protected internal override void setTabOrder(int AValue) {
            ControlImplementation.setTabOrder(AValue);
        } // setTabOrder
        
        /// <summary>
        /// The layout manager is serialized only when one has been assigned.
        /// </summary>
        protected internal bool ShouldSerializeLayoutMgr() {
            bool Result;
            Result = FLayoutMgr != null;
            return Result;
        } // ShouldSerializeLayoutMgr
        
        protected internal HTML32ControlImplementation ControlImplementation {
            get {
                HTML32ControlImplementation Result;
                Result = controlImplementation;
                return Result;
            } /* ControlImplementation.get */
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public ContainerContext get_ContainerContext() {
            ContainerContext Result;
            Result = ContainerContext;
            return Result;
        } // get_ContainerContext
        
        [System.Runtime.CompilerServices.SpecialName()]
        public void set_ContainerContext([In] ContainerContext AContainerContext) {
            ContainerContext = AContainerContext;
        } // set_ContainerContext
        
        [System.Runtime.CompilerServices.SpecialName()]
        public TDotNetStringList get_ExtraTagParams() {
            TDotNetStringList Result;
            Result = ControlImplementation.ExtraTagParams;
            return Result;
        } // get_ExtraTagParams
        
        [System.Runtime.CompilerServices.SpecialName()]
        public void set_ExtraTagParams([In] TDotNetStringList Value) {
            ControlImplementation.ExtraTagParams = Value;
        } // set_ExtraTagParams
        
        public TIWOnHTMLTag get_OnHTMLTag() {
            TIWOnHTMLTag Result;
            Result = ControlImplementation.get_OnHTMLTag();
            return Result;
        } // get_OnHTMLTag
        
        public void set_OnHTMLTag(TIWOnHTMLTag AValue) {
            ControlImplementation.setOnHTMLTag(AValue);
        } // set_OnHTMLTag
        
        /// <summary>
        /// Unbinds the old manager before replacing it, then binds the new one. Assigning null just
        /// detaches the current manager, and reassigning the same manager detaches it and binds it
        /// again.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public void set_LayoutMgr(Container32Layout Value) {
            if (FLayoutMgr != null) {
                FLayoutMgr.SetContainer(null);
            }
            FLayoutMgr = Value;
            if (FLayoutMgr != null) {
                FLayoutMgr.SetContainer(this);
            }
        } // set_LayoutMgr
        
        [System.Runtime.CompilerServices.SpecialName()]
        public Container32Layout get_LayoutMgr() {
            Container32Layout Result;
            // Returns null when the stored manager is not a Container32Layout, as well as when
            // none is assigned.
            Result = FLayoutMgr as Container32Layout;
            return Result;
        } // get_LayoutMgr
        
        [System.Runtime.CompilerServices.SpecialName()]
        public int get_TabOrder() {
            int Result;
            Result = getTabOrder();
            return Result;
        } // get_TabOrder
        
        [System.Runtime.CompilerServices.SpecialName()]
        public void set_TabOrder(int AValue) {
            setTabOrder(AValue);
        } // set_TabOrder
        
        [BrowsableAttribute(true)]
        public int BorderWidth {
            get {
                int Result;
                Result = borderWidth;
                return Result;
            } /* BorderWidth.get */
            [param: In]
            set {
                SetBorderWidth(value);
            } /* BorderWidth.set */
        }
        
        /// <summary>
        /// The layout manager is detached on every Dispose call, including the finalizer path. The
        /// two implementations are freed only on explicit disposal. Each goes through an
        /// object-typed temporary because FreeAndNil takes an object by ref, and the field then
        /// ends up null.
        /// </summary>
        protected override void Dispose(bool ADispose) {
            object t;
            set_LayoutMgr(null);
            base.Dispose(ADispose);
            if (ADispose) {
                t = ControlImplementation;
                SysUtils.FreeAndNil(ref t);
                controlImplementation = t as HTML32ControlImplementation;
                t = baseImplementation;
                SysUtils.FreeAndNil(ref t);
                baseImplementation = t as BaseControlImplementation;
            }
        } // Dispose
        
        [System.Runtime.CompilerServices.SpecialName()]
        public string get_HTMLName() {
            string Result;
            Result = ControlImplementation.getHTMLName();
            return Result;
        } // get_HTMLName
        
        /// <summary>
        /// Only one handler can be attached: add replaces the current one, and remove clears it
        /// only when the given handler is the one attached.
        /// </summary>
        public new event TIWOnHTMLTag OnHTMLTag {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnHTMLTag(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Removing a handler other than the attached one leaves the event unchanged.
                if (get_OnHTMLTag() == value) {
                    set_OnHTMLTag(null);
                }
            }
        } // OnHTMLTag
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnCreate() {
            TNotifyEvent Result;
            Result = createHandler;
            return Result;
        } // get_OnCreate
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnCreate(TNotifyEvent Value) {
            createHandler = Value;
        } // set_OnCreate
        
        /// <summary>
        /// Same single-handler rule as OnHTMLTag, stored in createHandler and read by DoCreate.
        /// </summary>
        public event TNotifyEvent OnCreate {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnCreate(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (get_OnCreate() == value) {
                    set_OnCreate(null);
                }
            }
        } // OnCreate
        
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual bool get_Visible() {
            bool Result;
            Result = base.Visible;
            return Result;
        } // get_Visible
        
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual void set_Visible(bool Value) {
            base.Visible = Value;
        } // set_Visible
        
        /// <summary>
        /// Initialises the Region32Unit type before the class is first used.
        /// </summary>
        static CustomRegion32() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Region32Unit).TypeHandle);
        }
        
        public CustomRegion32(): base() {}
        
        public CustomRegion32(TPlatformComponent AOwner): base(AOwner) {}
        
        protected internal string ContainerName() {
            string Result;
            Result = base.ContainerName();
            return Result;
        } // ContainerName
        
        string IIWBaseContainer.ContainerName() {
            return this.ContainerName();
        }
        
        /// <summary>
        /// The members from here down override or hide base members and forward to them unchanged.
        /// </summary>
        protected internal override string ContainerPrefix() {
            string Result;
            Result = base.ContainerPrefix();
            return Result;
        } // ContainerPrefix
        
        protected internal override void DoRender() {
            base.DoRender();
        } // DoRender
        
        protected internal new TPlatformComponent InterfaceInstance() {
            TPlatformComponent Result;
            Result = base.InterfaceInstance();
            return Result;
        } // InterfaceInstance
        
        TPlatformComponent IIWBaseContainer.InterfaceInstance() {
            return this.InterfaceInstance();
        }
        
        TPlatformComponent IIWBaseComponent.InterfaceInstance() {
            return this.InterfaceInstance();
        }
        
        /// <summary>
        /// The component list is kept by the base container. PaintTo walks it through get_Component
        /// and IWComponentsCount.
        /// </summary>
        protected internal new void IWAddComponent(TPlatformComponent AComponent) {
            base.IWAddComponent(AComponent);
        } // IWAddComponent
        
        void IIWBaseContainer.IWAddComponent(TPlatformComponent AComponent) {
            this.IWAddComponent(AComponent);
        }
        
        protected internal new void IWRemoveComponent(TPlatformComponent AComponent) {
            base.IWRemoveComponent(AComponent);
        } // IWRemoveComponent
        
        void IIWBaseContainer.IWRemoveComponent(TPlatformComponent AComponent) {
            this.IWRemoveComponent(AComponent);
        }
        
        protected internal new int IWFindComponent(TPlatformComponent AComponent) {
            int Result;
            Result = base.IWFindComponent(AComponent);
            return Result;
        } // IWFindComponent
        
        int IIWBaseContainer.IWFindComponent(TPlatformComponent AComponent) {
            return this.IWFindComponent(AComponent);
        }
        
        protected internal new TPlatformComponent FindComponentByName(string AControl) {
            TPlatformComponent Result;
            Result = base.FindComponentByName(AControl);
            return Result;
        } // FindComponentByName
        
        TPlatformComponent IIWBaseContainer.FindComponentByName(string AControl) {
            return this.FindComponentByName(AControl);
        }
        
        public new TPlatformComponent get_Component(int AIndex) {
            TPlatformComponent Result;
            Result = base.get_Component(AIndex);
            return Result;
        } // get_Component
        
        public int get_IWComponentsCount() {
            int Result;
            Result = base.IWComponentsCount;
            return Result;
        } // get_IWComponentsCount
        
        /// <summary>
        /// Keeps the base decision on whether a child takes part in rendering.
        /// </summary>
        protected internal override bool CheckComponentForRender(TPlatformComponent AComponent) {
            bool Result;
            Result = base.CheckComponentForRender(AComponent);
            return Result;
        } // CheckComponentForRender
        
        public new void set_WebColor([In] System.Drawing.Color Value) {
            base.WebColor = Value;
        } // set_WebColor
        
        public new System.Drawing.Color get_WebColor() {
            System.Drawing.Color Result;
            Result = base.WebColor;
            return Result;
        } // get_WebColor
        
        protected internal override MarkupLanguageTag RenderMarkupLanguageTag(BaseComponentContext AContext) {
            MarkupLanguageTag Result;
            Result = base.RenderMarkupLanguageTag(AContext);
            return Result;
        } // RenderMarkupLanguageTag
        
        protected internal override void ParentChanging(TPlatformComponent AOldParent, TPlatformComponent AParent) {
            base.ParentChanging(AOldParent, AParent);
        } // ParentChanging
        
        protected internal override void Paint() {
            base.Paint();
        } // Paint
        
        /// <summary>
        /// Bounds are applied by the base unchanged. The resulting size feeds the Width and Height
        /// attributes in RenderHTML.
        /// </summary>
        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight) {
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
        } // SetBounds
    } // CustomRegion32
}
