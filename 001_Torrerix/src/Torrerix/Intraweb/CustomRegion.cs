/*
 * Implements a web region container control that draws a border frame around its child controls
 * and renders them through a layout manager. Most interface members forward to an
 * HTMLControlImplementation or a BaseControlImplementation created in InitControl, so InitControl
 * must run before any of them is used. At render time RenderHTML records the web application and
 * builds the frame tag. RenderComponents then has the layout manager write the children into a
 * buffer that is appended to that frame tag, so RenderHTML has to run first. The border's pixel
 * width is read by the client-rectangle shrinking, the script init lines and the browser-specific
 * size adjustment. A nested factory creates instances with or without an owner.
 */
namespace Torrerix.Intraweb
{

using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Torrerix.Intraweb.Units;

[ToolPalette("Intraweb Controls"), Elrevia.Delphi.TUnitName("Torrerix.Intraweb.RegionUnit"), ToolboxItemFilter("AppForm", ToolboxItemFilterType.Allow)]
public partial class CustomRegion : HTMLContainer, IIWHTML40Container, IIWBaseComponent, IIWBaseHTMLComponent, IIWBaseControl, IIWBaseHTMLControl, IIWHTML40Control, IIWHTML40Component, IIWTabOrder, IIWBaseContainer
{
    /// <summary>
    /// Type-information factory for CustomRegion; its shared DefaultInstance is built by the static
    /// constructor, and both CreateInstance overloads return a new CustomRegion, with or without an
    /// owner.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
    public class CustomRegionTypeInfo : HTMLContainer.ContainerFactory
    {
        /// <summary>
        /// Assigned exactly once, in the static constructor below.
        /// </summary>
        public static CustomRegionTypeInfo DefaultInstance;
        
        public CustomRegionTypeInfo()
        {
            // Records the instance type and links this factory to the HTMLContainer factory's
            // Instance64 as its parent.
            FInstanceTypeHandle = typeof(CustomRegion).TypeHandle;
            FClassParent = HTMLContainer.ContainerFactory.Instance64;
        }
        
        static CustomRegionTypeInfo()
        {
            DefaultInstance = new CustomRegionTypeInfo();
            // Forces CustomRegion's static constructor to run, which in turn runs RegionUnit's
            // class constructor, so that unit-level setup happens before the factory hands out
            // instances.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomRegion).TypeHandle);
        }
        
        public override object CreateInstance()
        {
            object result = new CustomRegion();
            return result;
        }
        
        public override object CreateInstance(TPlatformComponent AOwner)
        {
            object result = new CustomRegion(AOwner);
            return result;
        }
        
    }

    
    /// <summary>
    /// Border settings owned by this control: created in InitControl, freed in Dispose, and exposed
    /// as BorderOptions.
    /// </summary>
    internal ContainerBorderOptions borderSettings;
    /// <summary>
    /// Target of most HTML-facing members (name, position, size, CSS, scripts, z-index, tab order,
    /// visibility); created in InitControl and freed in Dispose.
    /// </summary>
    internal HTMLControlImplementation htmlImplementation;
    /// <summary>
    /// Supplies the canvas, the parent container and the control's own painting; created in
    /// InitControl and freed in Dispose.
    /// </summary>
    internal BaseControlImplementation baseImplementation;
    /// <summary>
    /// Set to true by the Visible setter and read through get_DoRefreshControl; it is cleared only
    /// through set_DoRefreshControl.
    /// </summary>
    internal bool refreshPending;
    /// <summary>
    /// Holds a single handler, so adding to OnCreate replaces any earlier one.
    /// </summary>
    internal Elrevia.Vcl.TNotifyEvent onCreateHandler;

    internal bool useFrame;
    /// <summary>
    /// Null until RenderHTML runs; RenderComponents appends the layout output to its Contents.
    /// </summary>
    internal HTMLTag frameTag;

    /// <summary>
    /// Captured on every RenderHTML call; while it is still null, HTMLWidth and HTMLHeight skip the
    /// browser adjustment.
    /// </summary>
    internal IWApplication webApplication;

    /// <summary>
    /// spNone by default; any other value makes RenderHTML add a splitter drag handler.
    /// </summary>
    internal SplitterPosition splitterMode;
    
    /// <summary>
    /// Copies the incoming options into the owned borderSettings with Assign, then sets color,
    /// numeric width, style and width mode through BorderOptions, which returns that same owned
    /// object. It finishes by requesting realignment and a repaint so the new border width reaches
    /// the client rectangle.
    /// </summary>
    internal void ApplyBorderOptions(/* final */ ContainerBorderOptions AOptions)
    {
        this.borderSettings.Assign(AOptions);
        this.BorderOptions.Color = this.borderSettings.Color;
        {
            ContainerBorderOptions objectExpression_0 = this.BorderOptions;
            int index_0 = this.borderSettings.NumericWidth;
            objectExpression_0.NumericWidth = index_0;
        }
        this.BorderOptions.Style = this.borderSettings.Style;
        this.BorderOptions.BorderWidth = this.borderSettings.BorderWidth;
        // Alignment runs first so child bounds are recomputed from the new border width before the
        // repaint is queued.
        this.RequestAlign();
        this.Invalidate();
    }
    
    /// <summary>
    /// Attached as borderSettings' OnChange in InitControl, so every border option change realigns
    /// and repaints; the sender argument is ignored.
    /// </summary>
    internal void OnBorderOptionsChanged(/* final */ object c)
    {
        this.RequestAlign();
        this.Invalidate();
    }
    
    /// <summary>
    /// When ADispose is true, frees the three owned helper objects and detaches the layout manager,
    /// which also unbinds it from this container, before base disposal runs.
    /// </summary>
    protected override void Dispose(bool ADispose)
    {
        if (ADispose)
        {
            // FreeAndNil takes its argument by ref as object, so each field goes through an object
            // temporary and is then reassigned from the result.
            object tempVar0 = this.borderSettings;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempVar0);
            this.borderSettings = ((object)tempVar0) as ContainerBorderOptions;
            object tempVar = this.htmlImplementation;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempVar);
            this.htmlImplementation = ((object)tempVar) as HTMLControlImplementation;
            object tempVar2 = this.baseImplementation;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempVar2);
            this.baseImplementation = ((object)tempVar2) as BaseControlImplementation;
            this.set_LayoutMgr(null);
        }
        base.Dispose(ADispose);
    }
    
    /// <summary>
    /// In design mode the rectangle shrinks by the border pixel width on every side: with width 2,
    /// a 100x60 rectangle at (0,0) becomes 96x56 at (2,2).
    /// </summary>
    protected internal override void AdjustClientRect(ref System.Drawing.Rectangle Rect)
    {
        base.AdjustClientRect(ref Rect);
        if (this.IsDesignMode)
        {
            Rect.Inflate(0 - this.borderSettings.PixelWidth, 0 - this.borderSettings.PixelWidth);
        }
    }
    
    /// <summary>
    /// At run time the client rectangle shrinks by the border pixel width on each side, in the same
    /// way; in design mode it is returned unchanged from base.
    /// </summary>
    protected internal override System.Drawing.Rectangle GetClientRect()
    {
        System.Drawing.Rectangle R = base.GetClientRect();
        if (!this.IsDesignMode)
        {
            int i = 0 - this.borderSettings.PixelWidth;
            int j = 0 - this.borderSettings.PixelWidth;
            R.Inflate(i, j);
        }
        return R;
    }
    
    protected internal override PaintHandler InitPaintHandler()
    {
        // The handler is created through the base control metaclass, keyed by the class name of
        // dyy(this) taken as CustomRegionTypeInfo.
        PaintHandler Result = BaseControl.CreatePaintHandler(BaseControl.BaseControlMetaclass.Instance, Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.dyy(this) as CustomRegion.CustomRegionTypeInfo), this);
        return Result;
    }
    
    protected internal override void Loaded()
    {
        base.Loaded();
        // OnCreate fires only after base loading has finished, and DoCreate suppresses it in
        // design mode.
        this.DoCreate();
    }
    
    /// <summary>
    /// Chooses the layout for the new context. The assigned LayoutMgr is used if Able() returns
    /// true after it has been bound to this container; otherwise a fresh LayoutMgrForm owned by
    /// this control is used. The fallback goes only into the context and is not stored in
    /// FLayoutMgr, so the assigned manager is tried again on the next render.
    /// </summary>
    protected internal override ContainerContext InitContainerContext(IWApplication AWebApplication)
    {
        BaseContainerLayout NewLayout = default(BaseContainerLayout);
        ContainerContext Result = new ContainerContext(AWebApplication);
        if ((object) this.get_LayoutMgr() != null)
        {
            NewLayout = this.get_LayoutMgr();
            NewLayout.SetContainer(this);
            if (!NewLayout.Able())
            {
                NewLayout = (BaseContainerLayout) new LayoutMgrForm((TPlatformComponent) this);
            }
            // Rebinding after the possible replacement ensures that whichever manager ends up in
            // the context is bound to this container.
            NewLayout.SetContainer(this);
        }
        else
        {
            NewLayout = (BaseContainerLayout) new LayoutMgrForm((TPlatformComponent) this);
            NewLayout.SetContainer(this);
        }
        Result.LayoutManager = (ContainerLayout) NewLayout;
        return Result;
    }
    
    protected internal int get_HTMLLeft()
    {
        int Result = this.htmlImplementation.GetHTMLLeft();
        return Result;
    }
    
    protected internal int get_HTMLTop()
    {
        int Result = this.htmlImplementation.GetHTMLTop();
        return Result;
    }
    
    protected internal virtual string RenderCSSClass(BaseHTMLComponentContext AComponentContext)
    {
        string Result = this.htmlImplementation.RenderCSSClass(AComponentContext);
        return Result;
    }
    
    /// <summary>
    /// Explicit interface members route through the virtual methods, so a subclass override also
    /// takes effect when the control is called through IIWHTML40Component.
    /// </summary>
    string IIWHTML40Component.RenderCSSClass(BaseHTMLComponentContext AComponentContext)
    {
        return this.RenderCSSClass(AComponentContext);
    }
    
    protected internal virtual string RenderStyle(BaseHTMLComponentContext AComponentContext)
    {
        string Result = this.htmlImplementation.RenderStyle(AComponentContext);
        return Result;
    }
    
    string IIWHTML40Component.RenderStyle(BaseHTMLComponentContext AComponentContext)
    {
        return this.RenderStyle(AComponentContext);
    }
    
    /// <summary>
    /// After the implementation's own scripts, and only under a LayoutMgrForm, queues three init
    /// lines: the sizer registration, then wleft and leftmargin set to the border pixel width. With
    /// a 3-pixel border both lines end in "= 3;". The page context is expected to be a
    /// PageContext40; the as-cast yields null otherwise.
    /// </summary>
    protected internal virtual void RenderScripts(BaseHTMLComponentContext AComponentContext)
    {
        this.htmlImplementation.RenderScripts(AComponentContext);
        PageContext40 js = default(PageContext40);
        if (AComponentContext.ContainerContext.LayoutManager is LayoutMgrForm)
        {
            js = AComponentContext.PageContext as PageContext40;
            js.AddToIWCLInitProc(WebUnit.IW_itsizer + this.get_HTMLName() + WebUnit.IW_DisplayNormal);
            int width = this.borderSettings.PixelWidth;
            string cWidth = System.Convert.ToString(width);
            js.AddToIWCLInitProc(this.get_HTMLName() + WebUnit.IW_ControlNumber + ".wleft = " + cWidth + ";");
            js.AddToIWCLInitProc(this.get_HTMLName() + WebUnit.IW_ControlNumber + ".leftmargin = " + cWidth + ";");
        }
    }
    
    void IIWHTML40Component.RenderScripts(BaseHTMLComponentContext AComponentContext)
    {
        this.RenderScripts(AComponentContext);
    }
    
    /// <summary>
    /// Stores the web application for the later size calculations, prepares BorderOptions with
    /// WebColor, and creates the frame tag that becomes this control's output. Child markup is not
    /// added here but later, in RenderComponents.
    /// </summary>
    protected internal override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
    {
        HTMLTag Result = default(HTMLTag);
        this.webApplication = AContext.WebApplication;
        this.BorderOptions.InitalizeForRendering(this.WebColor, true, true);
        this.frameTag = this.BorderOptions.CreateFrame((HTMLTag) null, AContext.PageContext as PageContext40, this);
        if (this.splitterMode != SplitterPosition.spNone)
        {
            // A direct cast, so a context that is not a Component40Context throws
            // InvalidCastException.
            Component40Context rtlContext = (Component40Context) AContext;
            rtlContext.AddScriptFile("/js/IWSplitter.js");
            int k = (int) this.splitterMode;
            string iStr = System.Convert.ToString(k);
            // The splitter mode is passed as its integer enum value: a mode whose value is 2
            // yields onmousedown="StartDrag(event,2,this)".
            this.frameTag.AddStringParam("onmousedown", "StartDrag(event," + iStr + ",this)");
        }
        Result = this.frameTag;
        return Result;
    }
    
    protected internal bool WantsSubmitValidation()
    {
        bool Result = this.htmlImplementation.WantsSubmitValidation();
        return Result;
    }
    
    bool IIWHTML40Component.WantsSubmitValidation()
    {
        return this.WantsSubmitValidation();
    }
    
    protected internal void set_WebFont(WebFont AValue)
    {
        this.htmlImplementation.Font = AValue;
    }
    
    protected internal WebFont get_WebFont()
    {
        WebFont Result = this.htmlImplementation.Font;
        return Result;
    }
    
    protected internal override Elrevia.Vcl.TCanvas Canvas { get
    {
        // The canvas comes from the base implementation rather than from the inherited control.
        Elrevia.Vcl.TCanvas Result = this.baseImplementation.GetCanvas();
        return Result;
    } }
    
    protected internal IIWBaseContainer ParentContainer()
    {
        IIWBaseContainer Result = this.baseImplementation.ParentContainer();
        return Result;
    }
    
    IIWBaseContainer IIWBaseControl.ParentContainer()
    {
        return this.ParentContainer();
    }
    
    /// <summary>
    /// The implementation paints the region itself. Only when there is no Site and the control is
    /// in design mode, each child supporting IIWBaseControl is also painted into its own temporary
    /// bitmap and drawn onto ACanvas at the child's Left and Top.
    /// </summary>
    protected internal void PaintTo(Elrevia.Vcl.TCanvas ACanvas)
    {
        this.baseImplementation.PaintTo(ACanvas);
        if (this.Site == null)
        {
            if (this.IsDesignMode)
            {
                int i = 0;
                int to = this.IWComponentsCount - 1;
                // With no children, to is -1 and the loop is skipped. With 3 children the body
                // runs for i = 0, 1 and 2, and the test 2 != 2 then ends it.
                if (i <= to)
                {
                    do
                    {
                        if (Torrerix.Intraweb.Units.BaseInterfaces.SupportsInterface(this.get_Component(i), typeof(IIWBaseControl).TypeHandle))
                        {
                            Elrevia.Vcl.TBitmap SrcBmp = new Elrevia.Vcl.TBitmap();
                            try
                            {
                                int vLeft = 0;
                                int vTop = 0;
                                // Only NETBaseControl children set the bitmap size and offset;
                                // other children are painted into a bitmap of default size drawn
                                // at (0,0).
                                if (this.get_Component(i) is NETBaseControl)
                                {
                                    NETBaseControl ct = this.get_Component(i) as NETBaseControl;
                                    SrcBmp.Width = ct.Width;
                                    SrcBmp.Height = ct.Height;
                                    vLeft = ct.Left;
                                    vTop = ct.Top;
                                }
                                Torrerix.Intraweb.Units.BaseInterfaces.BaseControlInterface(this.get_Component(i)).PaintTo(SrcBmp.Canvas);
                                ACanvas.Draw(vLeft, vTop, SrcBmp);
                            }
                            finally
                            {
                                // Freed in finally, so the bitmap is released even if a child's
                                // PaintTo throws.
                                SrcBmp.Free();
                            }
                        }
                    }
                    while (i++ != to);
                }
            }
        }
    }
    
    void IIWBaseControl.PaintTo(Elrevia.Vcl.TCanvas ACanvas)
    {
        this.PaintTo(ACanvas);
    }
    
    protected internal bool SupportsSubmit()
    {
        bool Result = this.htmlImplementation.SupportsSubmit();
        return Result;
    }
    
    bool IIWBaseComponent.SupportsSubmit()
    {
        return this.SupportsSubmit();
    }
    
    protected internal bool SupportsInput()
    {
        bool Result = this.htmlImplementation.SupportsInput();
        return Result;
    }
    
    bool IIWBaseComponent.SupportsInput()
    {
        return this.SupportsInput();
    }
    
    /// <summary>
    /// Has no body, so free-notifier registration through IIWBaseComponent has no effect.
    /// </summary>
    protected internal void AddFreeNotifier(object AObject)
    {
    }
    
    void IIWBaseComponent.AddFreeNotifier(object AObject)
    {
        this.AddFreeNotifier(AObject);
    }
    
    /// <summary>
    /// Likewise empty, so removal calls are ignored.
    /// </summary>
    protected internal void RemoveFreeNotifier(object AObject)
    {
    }
    
    void IIWBaseComponent.RemoveFreeNotifier(object AObject)
    {
        this.RemoveFreeNotifier(AObject);
    }
    
    [return: Elrevia.Delphi.TAliasType(typeof(BaseComponentContext.ComponentContextMeta))]
    protected internal virtual BaseComponentContext.ComponentContextMeta ComponentContextClass()
    {
        // Virtual, so a subclass can return a different context metaclass; here it is always the
        // Component40Context factory.
        BaseComponentContext.ComponentContextMeta Result = Component40Context.ComponentContextFactory.Instance;
        return Result;
    }
    
    BaseComponentContext.ComponentContextMeta IIWBaseComponent.ComponentContextClass()
    {
        return this.ComponentContextClass();
    }
    
    protected internal void MakeHTMLTag(HTMLTag ATag, RenderStream ABuffer)
    {
        this.htmlImplementation.MakeHTMLTag(ATag, ABuffer);
        // After the tag is written, appends the PostRender text of this control's entry, looked up
        // by Name in the parent container's context; the parent and that entry must both exist at
        // this point.
        ABuffer.Write(this.ParentContainer().ContainerContext.get_ComponentContext(this.Name).PostRender);
    }
    
    void IIWBaseHTMLComponent.MakeHTMLTag(HTMLTag ATag, RenderStream ABuffer)
    {
        this.MakeHTMLTag(ATag, ABuffer);
    }
    
    /// <summary>
    /// Renders into a temporary RenderStream and returns the extracted text; the buffer is freed in
    /// finally even if rendering throws.
    /// </summary>
    protected internal string MakeHTMLTag(HTMLTag ATag)
    {
        string Result = default(string);
        RenderStream Buf = new RenderStream();
        try
        {
            this.MakeHTMLTag(ATag, Buf);
            Result = Buf.Extract();
        }
        finally
        {
            Buf.Free();
        }
        return Result;
    }
    
    string IIWBaseHTMLComponent.MakeHTMLTag(HTMLTag ATag)
    {
        return this.MakeHTMLTag(ATag);
    }
    
    protected internal void DoHTMLTag(HTMLTag ATag)
    {
        this.htmlImplementation.DoHTMLTag(ATag);
    }
    
    void IIWBaseHTMLComponent.DoHTMLTag(HTMLTag ATag)
    {
        this.DoHTMLTag(ATag);
    }
    
    protected internal void DoCreate()
    {
        // The handler runs only when one is assigned and the control is not in design mode.
        if ((this.get_OnCreate() != null) && !this.IsDesignMode)
        {
            this.get_OnCreate()(this);
        }
    }
    
    protected internal override void InitDesignTime()
    {
        base.InitDesignTime();
        // Design-time controls clip to their region.
        this.ClipRegion = true;
    }
    
    /// <summary>
    /// The two helper implementations are created before base.InitControl, and set_ZIndex,
    /// ClipRegion and the other forwarding members below rely on htmlImplementation already
    /// existing. Defaults: 60x60 size, z-index 1000, shown hints, no splitter, and a solid 1-pixel
    /// numeric border.
    /// </summary>
    protected internal override void InitControl()
    {
        this.htmlImplementation = new HTMLControlImplementation(this);
        this.baseImplementation = new BaseControlImplementation(this);
        base.InitControl();
        this.borderSettings = new ContainerBorderOptions();
        // The border color uses the same color value that WebColor receives below.
        this.borderSettings.Color = ColorUnit.fromTColor((Elrevia.Vcl.TColor) 0x1FFFFFFF);
        this.borderSettings.Style = ContainerBorderStyle.cbsSolid;
        this.borderSettings.BorderWidth = ContainerBorderWidth.cbwNumeric;
        this.borderSettings.NumericWidth = 1;
        Elrevia.Vcl.TNotifyEvent EventValue = new Elrevia.Vcl.TNotifyEvent(this.OnBorderOptionsChanged);
        // The change handler is attached only after the defaults are set, so setting them does not
        // trigger RequestAlign or Invalidate through OnBorderOptionsChanged.
        this.borderSettings.set_OnChange(EventValue);
        this.WebColor = ColorUnit.fromTColor((Elrevia.Vcl.TColor) 0x1FFFFFFF);
        // Width and height are written to the fields directly, bypassing SetBounds.
        this.FWidth = 60;
        this.FHeight = 60;
        this.splitterMode = SplitterPosition.spNone;
        this.set_ZIndex(1000);
        this.ClipRegion = true;
        this.ShowHint = true;
    }
    
    protected internal override void SetName(/* final */ string AValue)
    {
        // The new name reaches base.SetName only when eah(Name, IW_FromCustomCtrl) returns
        // nonzero; otherwise the name stays unchanged and Align is set to alClient instead.
        if (Elrevia.Delphi.Units.System.eah(this.Name, WebUnit.IW_FromCustomCtrl) != 0)
        {
            base.SetName(AValue);
        }
        else
        {
            this.Align = TAlign.alClient;
        }
    }
    
    /// <summary>
    /// Dock is another route to Align; the pair exists for the Dock property and its editor.
    /// </summary>
    protected internal void setDock(TAlign AValue)
    {
        this.Align = AValue;
    }
    
    protected internal TAlign getDock()
    {
        TAlign Result = this.Align;
        return Result;
    }
    
    /// <summary>
    /// Stores the context and lets base render the children. A ContainerLayout manager then
    /// pre-processes the controls and writes the layout into a temporary buffer, and afterwards it
    /// is unbound from this container. InitContainerContext binds it again on the next render.
    /// frameTag must already exist from RenderHTML.
    /// </summary>
    protected internal override void RenderComponents(ContainerContext AContainerContext, BasePageContext APageContext)
    {
        RenderStream OldBuffer = default(RenderStream);
        base.ContainerContext = AContainerContext;
        base.RenderComponents(base.ContainerContext, APageContext);
        if (base.ContainerContext.LayoutManager is ContainerLayout)
        {
            (base.ContainerContext.LayoutManager as ContainerLayout).ProcessControls(base.ContainerContext, APageContext as BaseHTMLPageContext);
        }
        OldBuffer = new RenderStream();
        try
        {
            try
            {
                ((ContainerLayout) base.ContainerContext.LayoutManager).Process(OldBuffer, base.ContainerContext, APageContext);
                ((ContainerLayout) base.ContainerContext.LayoutManager).SetContainer(null);
            }
            finally
            {
                // In a finally block, so whatever Process wrote before a failure is still appended
                // to the frame.
                this.frameTag.Contents.AddBuffer(OldBuffer, false);
            }
        }
        finally
        {
            object tempVar = OldBuffer;
            // The outer finally releases the buffer after it has been added to the frame, whether
            // or not processing succeeded.
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempVar);
            OldBuffer = tempVar as RenderStream;
        }
    }
    
    protected internal virtual bool NeedsFormTag()
    {
        // Always false, so this region never asks for an enclosing form tag; subclasses may
        // override.
        bool Result = false;
        return Result;
    }
    
    bool IIWBaseHTMLComponent.NeedsFormTag()
    {
        return this.NeedsFormTag();
    }
    
    protected internal bool get_RenderSize()
    {
        // Always true, and the matching setter discards its value.
        bool Result = true;
        return Result;
    }
    
    protected internal void set_RenderSize(/* final */ bool AValue)
    {
    }
    
    protected internal ScriptEvents get_ScriptEvents()
    {
        ScriptEvents Result = this.htmlImplementation.GetScriptEvents();
        return Result;
    }
    
    protected internal void set_ScriptEvents(ScriptEvents Value)
    {
        this.htmlImplementation.SetScriptEvents(Value);
    }
    
    protected internal bool get_Clip()
    {
        bool Result = this.htmlImplementation.getClip();
        return Result;
    }
    
    protected internal void set_Clip(/* final */ bool AValue)
    {
        this.htmlImplementation.setClip(AValue);
    }
    
    /// <summary>
    /// When ShowHint is on and eah(Hint, "") returns nonzero, adds a mouse-over hint parameter to
    /// ATag with every line break replaced by IW_Unicode_CR. The work is done on ATag; Result keeps
    /// its default value.
    /// </summary>
    protected internal string HintEvents(HTMLTag ATag)
    {
        string Result = default(string);
        if (this.ShowHint)
        {
            string s = this.Hint;
            string t = "";
            if (Elrevia.Delphi.Units.System.eah(s, t) != 0)
            {
                ATag.AddStringParam(WebUnit.IW_OnMouseOverExHint, Elrevia.Vcl.Units.SysUtils.StringReplace(this.Hint, WebUnit.sLineBreak, WebUnit.IW_Unicode_CR, Elrevia.Vcl.TReplaceFlags.rfReplaceAll));
            }
        }
        return Result;
    }
    
    string IIWHTML40Control.HintEvents(HTMLTag ATag)
    {
        return this.HintEvents(ATag);
    }
    
    /// <summary>
    /// Empty virtual hook; subclasses attach script events here.
    /// </summary>
    protected internal virtual void HookEvents(PageContext40 APageContext, ScriptEvents AScriptEvents)
    {
    }
    
    void IIWHTML40Control.HookEvents(PageContext40 APageContext, ScriptEvents AScriptEvents)
    {
        this.HookEvents(APageContext, AScriptEvents);
    }
    
    protected internal new void SetActiveControl(IIWHTML40Control AControl)
    {
        // Delegates with the parent, so the active control is set at the parent level; new hides
        // the inherited member of the same name.
        Torrerix.Intraweb.Units.HTML40Interfaces.SetActiveControl(this.Parent, AControl);
    }
    
    void IIWHTML40Container.SetActiveControl(IIWHTML40Control AControl)
    {
        this.SetActiveControl(AControl);
    }
    
    /// <summary>
    /// Builds one IWSetControlPos line for every HTML40 child flagged DoRefreshControl and recurses
    /// into child containers; the region itself gets no line. Numbers are padded to width 4, so
    /// name B1 at left 5, top 10, width 100, height 20 gives IWSetControlPos("B1",   5,  10, 100,
    /// 20); followed by a newline.
    /// </summary>
    protected internal string GenerateControlPositions()
    {
        string Result = "";
        IIWHTML40Container container = Torrerix.Intraweb.Units.HTML40Interfaces.HTML40ContainerInterface(this);
        int i = 0;
        int to = container.IWComponentsCount - 1;
        if (i <= to)
        {
            do
            {
                if (Torrerix.Intraweb.Units.BaseInterfaces.SupportsInterface(container[i], typeof(IIWHTML40Control).TypeHandle))
                {
                    IIWHTML40Control control = Torrerix.Intraweb.Units.HTML40Interfaces.HTML40ControlInterface(container[i]);
                    if (Torrerix.Intraweb.Units.HTML40Interfaces.HTML40ComponentInterface(container[i]).DoRefreshControl)
                    {
                        Result = Result + "IWSetControlPos(\"" + control.HTMLName + Elrevia.Vcl.Units.SysUtils.Format("\",%4d,%4d,%4d,%4d", new object[] { control.HTMLLeft, control.HTMLTop, control.HTMLWidth, control.HTMLHeight }) + ");\n";
                    }
                }
                // Checked separately from the control test, so a child that is both a control and
                // a container adds its own line and then those of its descendants.
                if (Torrerix.Intraweb.Units.BaseInterfaces.SupportsInterface(container[i], typeof(IIWHTML40Container).TypeHandle))
                {
                    Result += Torrerix.Intraweb.Units.HTML40Interfaces.HTML40ContainerInterface(container[i]).GenerateControlPositions();
                }
            }
            while (i++ != to);
        }
        return Result;
    }
    
    string IIWHTML40Container.GenerateControlPositions()
    {
        return this.GenerateControlPositions();
    }
    
    /// <summary>
    /// Reports true only for HTML40 components whose DoRefreshControl is set; every other component
    /// yields false.
    /// </summary>
    protected internal override bool CheckUpdateTree(TPlatformComponent AComponent)
    {
        bool Result = false;
        if (Torrerix.Intraweb.Units.BaseInterfaces.SupportsInterface(AComponent, typeof(IIWHTML40Component).TypeHandle))
        {
            Result = Torrerix.Intraweb.Units.HTML40Interfaces.HTML40ComponentInterface(AComponent).DoRefreshControl;
        }
        return Result;
    }
    
    protected internal string get_ComponentName()
    {
        string Result = this.get_HTMLName();
        return Result;
    }
    
    protected internal bool get_SupportsPartial()
    {
        bool Result = this.htmlImplementation.get_SupportsPartial();
        return Result;
    }
    
    protected internal void set_SupportsPartial(/* final */ bool AValue)
    {
        this.htmlImplementation.set_SupportsPartial(AValue);
    }
    
    protected internal override int getTabOrder()
    {
        int Result = this.htmlImplementation.getTabOrder();
        return Result;
    }
    
    protected internal override void setTabOrder(/* final */ int AValue)
    {
        this.htmlImplementation.setTabOrder(AValue);
    }
    
    protected internal bool ShouldSerializeLayoutMgr()
    {
        // Follows the ShouldSerialize naming pattern of System.ComponentModel, so the designer
        // writes LayoutMgr only when one is assigned.
        bool Result = (object) this.FLayoutMgr != null;
        return Result;
    }
    
    protected internal HTMLControlImplementation ControlImplementation
    {
        get
        {
            HTMLControlImplementation Result = this.htmlImplementation;
            return Result;
        }
        
    }
    
    protected internal IWCursor get_WebCursor()
    {
        IWCursor Result = this.htmlImplementation.GetCursor();
        return Result;
    }
    
    protected internal void set_WebCursor(IWCursor AValue)
    {
        this.htmlImplementation.SetCursor(AValue);
    }
    
    protected internal TDotNetStringList get_ExtraTagParams()
    {
        TDotNetStringList Result = this.htmlImplementation.ExtraTagParams;
        return Result;
    }
    
    protected internal void set_ExtraTagParams(/* final */ TDotNetStringList Value)
    {
        this.htmlImplementation.ExtraTagParams = Value;
    }
    
    protected internal TIWOnHTMLTag get_OnHTMLTag()
    {
        TIWOnHTMLTag Result = this.htmlImplementation.get_OnHTMLTag();
        return Result;
    }
    
    protected internal void set_OnHTMLTag(/* final */ TIWOnHTMLTag AValue)
    {
        this.htmlImplementation.setOnHTMLTag(AValue);
    }

    /// <summary>
    /// Unbinds the previous manager before replacing it and binds the new one; assigning null only
    /// unbinds. Reassigning the same manager unbinds it and then binds it again.
    /// </summary>
    protected internal void set_LayoutMgr(ContainerLayout Value)
    {
        if (this.FLayoutMgr != null)
            this.FLayoutMgr.SetContainer(null);
        this.FLayoutMgr = Value;
        if (FLayoutMgr != null)
            this.FLayoutMgr.SetContainer(this);
    }

    protected internal ContainerLayout get_LayoutMgr()
    {
        // Returns null when the stored manager is not a ContainerLayout.
        ContainerLayout Result = this.FLayoutMgr as ContainerLayout;
        return Result;
    }
    
    protected internal int get_ZIndex()
    {
        int Result = this.htmlImplementation.GetZIndex();
        return Result;
    }
    
    protected internal void set_ZIndex(/* final */ int AValue)
    {
        this.htmlImplementation.SetZIndex(AValue);
    }
    
    /// <summary>
    /// Editing Dock in the designer uses the named DockEditor; the value maps straight to Align.
    /// </summary>
    [EditorAttribute("Torrerix.Intraweb.Design.DockEditor, Torrerix.Intraweb.Design", typeof(System.Drawing.Design.UITypeEditor))]
    protected internal TAlign Dock
    {
        get
        {
            TAlign Result = this.getDock();
            return Result;
        }
        set
        {
            this.setDock(value);
        }
    }
    
    protected internal TAnchors get_Anchors()
    {
        TAnchors Result = this.Anchors;
        return Result;
    }
    
    protected internal void set_Anchors(TAnchors Value)
    {
        this.Anchors = Value;
    }
    
    protected internal System.Drawing.Color get_WebColor()
    {
        System.Drawing.Color Result = this.WebColor;
        return Result;
    }
    
    protected internal void set_WebColor(/* final */ System.Drawing.Color Value)
    {
        this.WebColor = Value;
    }
    
    protected internal bool get_ParentShowHint()
    {
        bool Result = this.ParentShowHint;
        return Result;
    }
    
    protected internal void set_ParentShowHint(bool Value)
    {
        this.ParentShowHint = Value;
    }
    
    protected internal bool get_ShowHint()
    {
        bool Result = this.ShowHint;
        return Result;
    }
    
    /// <summary>
    /// Both the control and the container interface map ShowHint to the same underlying property.
    /// </summary>
    bool IIWHTML40Control.ShowHint
    {
        get
        {
            return this.get_ShowHint();
        }
        set
        {
            this.set_ShowHint(value);
        }
        
    }
    
    bool IIWHTML40Container.ShowHint
    {
        get
        {
            return this.get_ShowHint();
        }
        set
        {
            this.set_ShowHint(value);
        }
        
    }
    
    protected internal void set_ShowHint(bool Value)
    {
        this.ShowHint = Value;
    }
    
    protected internal string Hint
    {
        get
        {
            string Result = base.Hint;
            return Result;
        }
        set
        {
            base.Hint = value;
        }
        
    }
    
    [CategoryAttribute("Layout")]
    protected internal bool ClipRegion
    {
        get
        {
            bool Result = this.get_Clip();
            return Result;
        }
        set
        {
            this.set_Clip(value);
        }
        
    }
    
    /// <summary>
    /// Single-handler event: add replaces the current handler, and remove clears it only when the
    /// given delegate equals the current one. Synchronized accessors lock on the instance.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    protected internal event TIWOnHTMLTag OnHTMLTag
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            this.set_OnHTMLTag(value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            if (this.get_OnHTMLTag() == value)
            {
                this.set_OnHTMLTag(null);
            }
        }
        
    }
    
    /// <summary>
    /// Synchronized on the instance, like the OnCreate event accessors below.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal Elrevia.Vcl.TNotifyEvent get_OnCreate()
    {
        Elrevia.Vcl.TNotifyEvent Result = this.onCreateHandler;
        return Result;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnCreate(Elrevia.Vcl.TNotifyEvent Value)
    {
        this.onCreateHandler = Value;
    }
    
    /// <summary>
    /// Same single-handler rules as OnHTMLTag: a second add replaces the first, and a remove with a
    /// different delegate is ignored.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    protected internal event Elrevia.Vcl.TNotifyEvent OnCreate
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            this.set_OnCreate(value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            if (this.get_OnCreate() == value)
            {
                this.set_OnCreate(null);
            }
        }
        
    }
    
    /// <summary>
    /// Exposes refreshPending for parent containers deciding which controls to reposition.
    /// </summary>
    public bool get_DoRefreshControl()
    {
        bool Result = this.refreshPending;
        return Result;
    }
    
    public void set_DoRefreshControl(bool AValue)
    {
        this.refreshPending = AValue;
    }
    
    public string get_HTMLName()
    {
        string Result = this.htmlImplementation.HTMLName;
        return Result;
    }
    
    public bool get_UseFrame()
    {
        bool Result = this.useFrame;
        return Result;
    }
    
    public void set_UseFrame(bool AValue)
    {
        this.useFrame = AValue;
    }
    
    /// <summary>
    /// Before any render, or in design mode, returns the implementation width unchanged. Otherwise
    /// it subtracts what iif returns for the brNetscape6/brNetscape7 test, either twice the border
    /// pixel width or 0. For example, width 200 with a 2-pixel border under brNetscape7 gives 196.
    /// </summary>
    public int get_HTMLWidth()
    {
        int Result = default(int);
        if (!this.IsDesignMode)
        {
            Result = this.htmlImplementation.HTMLWidth;
            if (this.webApplication != null)
            {
                Result -= SWSystem.iif(this.webApplication.Browser == Browser.brNetscape6 || this.webApplication.Browser == Browser.brNetscape7, this.borderSettings.PixelWidth * 2, 0);
            }
        }
        else
        {
            Result = this.htmlImplementation.HTMLWidth;
        }
        return Result;
    }
    
    /// <summary>
    /// Same rule as HTMLWidth applied to height: 80 high with a 3-pixel border under brNetscape6
    /// gives 74.
    /// </summary>
    public int get_HTMLHeight()
    {
        int Result = default(int);
        if (!this.IsDesignMode)
        {
            Result = this.htmlImplementation.HTMLHeight;
            if (this.webApplication != null)
            {
                Result -= SWSystem.iif(this.webApplication.Browser == Browser.brNetscape6 || this.webApplication.Browser == Browser.brNetscape7, this.borderSettings.PixelWidth * 2, 0);
            }
        }
        else
        {
            Result = this.htmlImplementation.HTMLHeight;
        }
        return Result;
    }
    
    /// <summary>
    /// The getter returns the owned instance. The setter copies values through ApplyBorderOptions
    /// instead of swapping the reference, so the caller keeps ownership of the object it assigned.
    /// Content visibility makes the designer serialize the nested properties.
    /// </summary>
    [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
    public ContainerBorderOptions BorderOptions
    {
        get
        {
            ContainerBorderOptions Result = this.borderSettings;
            return Result;
        }
        set
        {
            this.ApplyBorderOptions(value);
        }
        
    }
    
    [System.ComponentModel.Browsable(false)]
    public SplitterPosition SplitterPosition
    {
        get
        {
            SplitterPosition Result = this.splitterMode;
            return Result;
        }
        // Only stores the value; it takes effect at the next RenderHTML, and nothing is
        // invalidated.
        set
        {
            this.splitterMode = value;
        }
        
    }
    
    /// <summary>
    /// The getter reads visibility from the HTML implementation, not from base. The setter updates
    /// both, asks a BaseContainer parent to realign its children, and marks the control for
    /// refresh.
    /// </summary>
    public override bool Visible { get
    {
        bool Result = this.htmlImplementation.GetVisible();
        return Result;
    }
    
    set
    { bool Value = value;
        base.Visible = Value;
        this.htmlImplementation.SetVisible(Value);
        if (this.Parent is BaseContainer)
        {
            ((BaseContainer) this.Parent).ForceAlign();
        }
        this.refreshPending = true;
    } }
    
    public int get_TabOrder()
    {
        int Result = base.TabOrder;
        return Result;
    }
    
    public void set_TabOrder(int Value)
    {
        base.TabOrder = Value;
    }
    
    static CustomRegion()
    {
        // Runs RegionUnit's class constructor before CustomRegion is first used.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.RegionUnit).TypeHandle);
    }
    
    public CustomRegion() : base()
    {
    }
    
    public CustomRegion(TPlatformComponent AOwner) : base(AOwner)
    {
    }
    
    protected internal string ContainerName()
    {
        string Result = base.ContainerName();
        return Result;
    }
    
    /// <summary>
    /// These explicit container members forward to the protected wrappers, which in turn call the
    /// inherited HTMLContainer behavior.
    /// </summary>
    string IIWBaseContainer.ContainerName()
    {
        return this.ContainerName();
    }
    
    protected internal override string ContainerPrefix()
    {
        string Result = base.ContainerPrefix();
        return Result;
    }
    
    protected internal override void DoRender()
    {
        base.DoRender();
    }
    
    protected internal TPlatformComponent InterfaceInstance()
    {
        TPlatformComponent Result = base.InterfaceInstance();
        return Result;
    }
    
    TPlatformComponent IIWBaseContainer.InterfaceInstance()
    {
        return this.InterfaceInstance();
    }
    
    TPlatformComponent IIWBaseComponent.InterfaceInstance()
    {
        return this.InterfaceInstance();
    }
    
    protected internal void IWAddComponent(TPlatformComponent AComponent)
    {
        base.IWAddComponent(AComponent);
    }
    
    void IIWBaseContainer.IWAddComponent(TPlatformComponent AComponent)
    {
        this.IWAddComponent(AComponent);
    }
    
    protected internal void IWRemoveComponent(TPlatformComponent AComponent)
    {
        base.IWRemoveComponent(AComponent);
    }
    
    void IIWBaseContainer.IWRemoveComponent(TPlatformComponent AComponent)
    {
        this.IWRemoveComponent(AComponent);
    }
    
    protected internal int IWFindComponent(TPlatformComponent AComponent)
    {
        int Result = base.IWFindComponent(AComponent);
        return Result;
    }
    
    int IIWBaseContainer.IWFindComponent(TPlatformComponent AComponent)
    {
        return this.IWFindComponent(AComponent);
    }
    
    protected internal TPlatformComponent FindComponentByName(string AControl)
    {
        TPlatformComponent Result = base.FindComponentByName(AControl);
        return Result;
    }
    
    TPlatformComponent IIWBaseContainer.FindComponentByName(string AControl)
    {
        return this.FindComponentByName(AControl);
    }
    
    /// <summary>
    /// The index goes unchecked to base; PaintTo and GenerateControlPositions iterate it from 0 to
    /// IWComponentsCount - 1.
    /// </summary>
    public TPlatformComponent get_Component(int AIndex)
    {
        TPlatformComponent Result = base.get_Component(AIndex);
        return Result;
    }
    
    public int get_IWComponentsCount()
    {
        int Result = base.IWComponentsCount;
        return Result;
    }
    
    public ContainerContext get_ContainerContext()
    {
        ContainerContext Result = base.ContainerContext;
        return Result;
    }
    
    public void set_ContainerContext(/* final */ ContainerContext AContainerContext)
    {
        base.ContainerContext = AContainerContext;
    }
    
    public TAlign get_Align()
    {
        TAlign Result = base.Align;
        return Result;
    }
    
    public void set_Align(TAlign Value)
    {
        base.Align = Value;
    }
    
    /// <summary>
    /// This and the overrides below only call base and add no behavior of their own.
    /// </summary>
    protected internal override void ParentChanging(TPlatformComponent AOldParent, TPlatformComponent AParent)
    {
        base.ParentChanging(AOldParent, AParent);
    }
    
    protected internal override void Paint()
    {
        base.Paint();
    }
    
    public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
    {
        base.SetBounds(ALeft, ATop, AWidth, AHeight);
    }
    
    protected internal override MarkupLanguageTag RenderMarkupLanguageTag(BaseComponentContext AContext)
    {
        MarkupLanguageTag Result = base.RenderMarkupLanguageTag(AContext);
        return Result;
    }
    
    public int get_Width()
    {
        int Result = base.Width;
        return Result;
    }
    
    public int get_Height()
    {
        int Result = base.Height;
        return Result;
    }
    
}

}
