/*
 * Defines a server-rendered web form: it owns a page context, background, style sheet and script
 * list, and it picks the layout manager that places its child controls. InitControl creates the
 * owned objects and sets the defaults, Loaded fills in an empty style sheet, and Dispose frees
 * them again. During rendering, RenderComponents hands the controls to the layout manager and
 * DoPostRenderProcessing wraps each control's tag in a frame and emits its scripts. Other helpers
 * recurse through nested containers to build position text and file-upload script, and
 * AddSubmitIFrame writes the rendered form either to a cache file shown in a hidden iframe or
 * straight to a stream.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;
namespace Torrerix.Intraweb
{
  [TUnitName("Torrerix.Intraweb.FormUnit")]
  public partial class Form : BaseHTMLForm, IIWHTML40Container, IIWHTML40Form, IIWBaseContainer
  {
    /// <summary>
    /// Set by SetActiveControl to whether the newly chosen control differs from the one held before
    /// the call.
    /// </summary>
    internal bool activeControlChanged;
    internal bool resizePrediction;
    /// <summary>
    /// Created in InitControl and freed in Dispose; get_PageContext returns it and render code
    /// casts to it.
    /// </summary>
    internal PageContext40 pageContext;
    protected internal bool FLeftToRight = false;
    protected internal FormUpdateMode FUpdateMode;
    protected internal bool FBrowserSecurityCheck = false;
    protected internal CustomControl FActiveControl = null;
    protected internal string FInitProc;
    protected internal TDotNetStringList FJavaScript = null;
    protected internal string FJavaScriptOnce;
    protected internal Background FBackground = null;
    protected internal bool FHandleTabs = false;
    protected internal TNotifyEvent FOnDefaultAction;    
    protected internal bool FReleased = false;
    protected internal bool FLockUntilLoaded = false;
    protected internal bool FLockOnSubmit = false;
    protected internal FileReference FStyleSheet = null;
    protected internal bool FXPTheme = false;
		/// <summary>
		/// Each owned object is passed to FreeAndNil through an object-typed local because a ref
		/// argument must match the parameter type exactly. The result is cast back so every field
		/// ends up null before the base class disposes.
		/// </summary>
		protected override void Dispose(bool ADispose)
		{
			object LTemp_0;
			object LTemp_1;
			object LTemp_2;
			LTemp_0 = FStyleSheet;
			SysUtils.FreeAndNil(ref LTemp_0);
			FStyleSheet = (FileReference) LTemp_0;
			LTemp_1 = FBackground;
			SysUtils.FreeAndNil(ref LTemp_1);
			FBackground = (Background) LTemp_1;
			LTemp_2 = FJavaScript;
			SysUtils.FreeAndNil(ref LTemp_2);
			FJavaScript = (TDotNetStringList) LTemp_2;
			{ object LTemp_3 = pageContext; SysUtils.FreeAndNil(ref LTemp_3); pageContext = (PageContext40) LTemp_3; }
			base.Dispose(ADispose);
		}

		/// <summary>
		/// The form's own layout manager is used when one is set and it reports Able(). Otherwise a
		/// new LayoutMgrForm is used.
		/// </summary>
		protected internal override ContainerContext InitContainerContext(IWApplication AWebApplication)
		{
			BaseContainerLayout LLayoutMgr;
			ContainerContext LResult;

			LResult = new ContainerContext(AWebApplication);
			LLayoutMgr = get_LayoutMgr();
			if (LLayoutMgr == null)
			{
				LLayoutMgr = new LayoutMgrForm(this);
			}
			// SetContainer binds the manager to this form before Able() is asked, so the check
			// runs against this form.
			LLayoutMgr.SetContainer(this);
			if (!LLayoutMgr.Able())
			{
				LLayoutMgr = new LayoutMgrForm(this);
			}
			// Binding is repeated because a replacement LayoutMgrForm may have been created after
			// the first call.
			LLayoutMgr.SetContainer(this);
			LResult.LayoutManager = LLayoutMgr;
			return LResult;
		}

    protected internal virtual void set_UpdateMode([In] FormUpdateMode Value)
    {
      FUpdateMode = Value;
    }

    /// <summary>
    /// When the active control is being removed, the reference is cleared so the form never keeps a
    /// component that is leaving.
    /// </summary>
    protected internal override void Notification(TPlatformComponent AComponent, TOperation AOperation)
    {
      base.Notification(AComponent, AOperation);
      if ((AOperation == TOperation.opRemove) && (AComponent == ActiveControl))
      {
        ActiveControl = null;
      }
    }

    /// <summary>
    /// Assign copies the contents into the list made in InitControl. The field keeps the same
    /// instance, which Dispose later frees.
    /// </summary>
    protected internal void SetJavaScript(TDotNetStringList AValue)
    {
    FJavaScript.Assign(AValue);
    }

    protected internal void SetBackground([In] Background AValue)
    {
      FBackground.Assign(AValue);
    }

    /// <summary>
    /// At run time, changing the style sheet is refused while a partial update is in progress. In
    /// the designer it is always allowed.
    /// </summary>
    protected internal void SetStyleSheet([In] FileReference AValue)
    {
	    if (IsDesignMode || !WebApplication.IsPartialUpdate)
	    {
		    FStyleSheet.Assign(AValue);
	    }
	    else
	    {
		    // Throwing leaves FStyleSheet untouched.
		    throw new Exception(ResourceStrings.RSNotSupportedDuringPartialUpdate);
	    }
    }

    protected internal void SetServerOnResize([In] bool AValue)
    {
    }

    /// <summary>
    /// Every object created here is owned by the form and freed in Dispose. Defaults turn on resize
    /// prediction, left-to-right, browser security check, hints, lock-until-loaded, lock-on-submit
    /// and the XP theme, with full update mode.
    /// </summary>
    protected internal override void InitControl()
    {
      base.InitControl();
		  FJavaScript = new TDotNetStringList();
		  SupportedBrowsers = TypesUnit.IWAllHTML4Browsers;
		  pageContext = new PageContext40(WebApplication);
		  FBackground = new Background();
		  FStyleSheet = new FileReference();
		  resizePrediction = true;
		  FLeftToRight = true;
		  FUpdateMode = FormUpdateMode.umAll;
		  FBrowserSecurityCheck = true;
		  ShowHint = true;
		  FLockUntilLoaded = true;
		  FLockOnSubmit = true;
		  FXPTheme = true;
    }

    /// <summary>
    /// The fallback runs before base.Loaded so later loading steps already see the server
    /// controller's style sheet when the form had none.
    /// </summary>
    protected internal override void Loaded()
    {
      if (!IsDesignMode && StyleSheet.IsEmpty)
      {
        StyleSheet.Assign(Global.GServerController.StyleSheet);
      }
      base.Loaded();
    }

    /// <summary>
    /// AControl is reduced to its CustomControl instance. A non-null control that is not a
    /// CustomControl is stored as null. For example, if A is active and A is passed again,
    /// activeControlChanged is false; passing null while A is active sets it true and clears
    /// FActiveControl.
    /// </summary>
    protected internal virtual void SetActiveControl(IIWHTML40Control AControl)
    {
      CustomControl LControl;
      LControl = null;
      if (AControl != null)
      {
        LControl = AControl.InterfaceInstance() as CustomControl;
      }
      // The comparison must come before the field is overwritten, or it would always compare the
      // new value with itself.
      activeControlChanged = LControl != FActiveControl;
      if (AControl != null)
      {
        FActiveControl = LControl;
      }
      else
      {
        FActiveControl = null;
      }
    }

    void IIWHTML40Container.SetActiveControl(IIWHTML40Control AControl)
    {
      SetActiveControl(AControl);
    }
    
    /// <summary>
    /// The base rendering runs first, then the layout manager places the controls. The cast
    /// requires the layout manager in the container context to be a ContainerLayout.
    /// </summary>
    protected internal override void RenderComponents(ContainerContext AContainerContext, BasePageContext APageContext)
    {
    	base.RenderComponents(AContainerContext, APageContext);
    	((ContainerLayout)(AContainerContext.LayoutManager)).ProcessControls(AContainerContext, ((PageContext40)(get_PageContext())));
    }
    /// <summary>
    /// The result depends only on the page context's update mode: true for umPartial and false
    /// otherwise. The component argument is not consulted.
    /// </summary>
    protected internal override bool CheckComponentForRender(TPlatformComponent AComponent)
    {
        bool LResult;
        LResult = ((PageContext40)get_PageContext()).UpdateMode == FormUpdateMode.umPartial;
        return LResult;
    } 

    /// <summary>
    /// Starts from the base tag. For HTML 4.0 controls that ask for a frame, when the layout allows
    /// frames, the result becomes the default frame tag built around that tag. The chosen tag is
    /// stored back on the component context. Scripts are rendered last, unless the application has
    /// terminated.
    /// </summary>
    protected internal override MarkupLanguageTag DoPostRenderProcessing(MarkupLanguageTag ATag, BaseComponentContext AComponentContext, TPlatformComponent AComponent)
    {
      MarkupLanguageTag LResult;
	    MarkupLanguageTag FrameTag;
	    int Left;
	    int Top;
	    string LeftString;
	    string TopString;
	    string WidthString;
	    string HeightString;
	    HTMLTag atag_ht;
	    string[] atag_strarr2;
	    IIWHTML40Control acontrol;

	    LResult = base.DoPostRenderProcessing(ATag, AComponentContext, AComponent);
	    FrameTag = null;
	    atag_ht = (ATag as HTMLTag);

	    if (BaseInterfaces.SupportsInterface(AComponent, typeof(IIWHTML40Control).TypeHandle))
	    {
		    acontrol = HTML40Interfaces.HTML40ControlInterface(AComponent);
		    if (acontrol.UseFrame && ((ContainerLayout)(AComponentContext.ContainerContext.LayoutManager)).AllowFrames)
		    {
			    FrameTag = ContainerBorderOptions.CreateDefaultFrame(ContainerBorderOptions.ContainerBorderOptionsClass.Instance, atag_ht, AComponentContext.BasePageContext as PageContext40, acontrol);
			    LResult = FrameTag;

			    // During a partial update the frame also gets absolute placement, appended to its
			    // existing parameter value. With Left 10, Top 20, Width 100 and Height 30 the
			    // added text is "position: absolute; left: 10px; top: 20px; width: 100px; height:
			    // 30px;".
			    if (WebApplication.IsPartialUpdate && FrameTag != null)
			    {
				    Left = ((NETBaseControl)AComponent).Left;
				    LeftString = Convert.ToString(Left);
				    Top = ((NETBaseControl)AComponent).Top;
				    TopString = Convert.ToString(Top);
				    WidthString = Convert.ToString(((NETBaseControl)AComponent).Width);
				    HeightString = Convert.ToString(((NETBaseControl)AComponent).Height);

				    atag_strarr2 = new string[10];
				    // The parameter name is a string from StringDecryptor, and the same kind of
				    // lookup names the parameter written at 222.
				    atag_strarr2[0] = FrameTag.Params[StringDecryptor.DecryptString("", 52434613)];
				    atag_strarr2[1] = "position: absolute; left: ";
				    atag_strarr2[2] = LeftString;
				    atag_strarr2[3] = "px; top: ";
				    atag_strarr2[4] = TopString;
				    atag_strarr2[5] = "px; width: ";
				    atag_strarr2[6] = WidthString;
				    atag_strarr2[7] = "px; height: ";
				    atag_strarr2[8] = HeightString;
				    atag_strarr2[9] = "px;";

				    FrameTag.AddStringParam(StringDecryptor.DecryptString("", 1139589674), string.Concat(atag_strarr2));
			    }
		    }
		    // This is set for every HTML 4.0 control, framed or not, so the context always holds
		    // the tag that is returned.
		    AComponentContext.MarkupLanguageTag = LResult;
	    }

	    if (!AComponentContext.BasePageContext.WebApplication.Terminated && BaseInterfaces.SupportsInterface(AComponent, typeof(IIWHTML40Component).TypeHandle))
	    {
		    HTML40Interfaces.HTML40ComponentInterface(AComponent).RenderScripts(AComponentContext as BaseHTMLComponentContext);
	    }
	    return LResult;
    }
    
    /// <summary>
    /// Walks the direct components in index order. Each refreshable HTML 4.0 control adds a block
    /// built from its formatted left, top, width and height and its HTMLName. Nested containers
    /// then add their own text recursively. When no component qualifies, the result is an empty
    /// string.
    /// </summary>
    protected internal string GenerateControlPositions()
    {
      string LResult;
      int i, count;
	    IIWHTML40Container acontainer;
	    IIWHTML40Control acontrol;
	    string[] LParts;
	    object[] LPosition;

	    LResult = "";
	    acontainer = HTML40Interfaces.HTML40ContainerInterface(this);
	    count = acontainer.IWComponentsCount - 1;
	    for (i = 0; i <= count; i++)
	    {
		    // All three conditions must hold. A component without the control interface adds
		    // nothing here even if it is refreshable.
		    if (BaseInterfaces.SupportsInterface(acontainer[i], typeof(IIWHTML40Component).TypeHandle)
			    && HTML40Interfaces.HTML40ComponentInterface(acontainer[i]).DoRefreshControl
			    && BaseInterfaces.SupportsInterface(acontainer[i], typeof(IIWHTML40Control).TypeHandle))
		    {
			    acontrol = HTML40Interfaces.HTML40ControlInterface(acontainer[i]);
			    LPosition = new object[] { acontrol.HTMLLeft, acontrol.HTMLTop, acontrol.HTMLWidth, acontrol.HTMLHeight };
			    LParts = new string[13];
			    LParts[0] = LResult;
			    LParts[1] = Utils.DebugEOL;
			    LParts[2] = StringDecryptor.DecryptString("", 815048883);
			    LParts[3] = SysUtils.Format(StringDecryptor.DecryptString("", 1219945966), LPosition);
			    LParts[4] = Utils.DebugEOL;
			    LParts[5] = StringDecryptor.DecryptString("", 636609092);
			    LParts[6] = acontrol.HTMLName;
			    LParts[7] = StringDecryptor.DecryptString("", 472357180);
			    LParts[8] = Utils.DebugEOL;
			    LParts[9] = StringDecryptor.DecryptString("", 713421854);
			    LParts[10] = acontrol.HTMLName;
			    LParts[11] = StringDecryptor.DecryptString("", 813625853);
			    LParts[12] = Utils.DebugEOL;
			    LResult = string.Concat(LParts);
		    }

		    // This check is separate from the one above, so a component that is both control and
		    // container adds its own block followed by its children's.
		    if (BaseInterfaces.SupportsInterface(acontainer[i], typeof(IIWHTML40Container).TypeHandle))
		    {
			    LResult = LResult + Utils.DebugEOL + HTML40Interfaces.HTML40ContainerInterface(acontainer[i]).GenerateControlPositions();
		    }
	    }

      return LResult;
    }
    
    string IIWHTML40Container.GenerateControlPositions()
    {
      return GenerateControlPositions();
    }

    protected internal virtual FormUpdateMode get_UpdateMode()
    {
      FormUpdateMode LResult;
      LResult = FUpdateMode;
      return LResult;
    }

		/// <summary>
		/// Two modes. Without a partial update, the page is written to a new cache file, a
		/// zero-size borderless iframe pointing at it is added to the body, and the result is "".
		/// During a partial update, the same content goes to AStream and the result stays null.
		/// </summary>
		public string AddSubmitIFrame([Optional, DefaultParameterValue(null)] RenderStream AStream)
		{
			string LResult;
			string LBody;
			string LTail;
			bool LIsPartialUpdate;
			RenderStream LBodyStream;
			string LFileName;
			TFileStream LFile;
			HTMLTag LIFrame;

			LResult = null;
			LFileName = null;
			LIsPartialUpdate = get_PageContext().WebApplication.IsPartialUpdate;
			if (! (LIsPartialUpdate))
			{
				LFileName = ServerControllerBase.NewCacheFile(Elrevia.Delphi.Units.System.dyy(Global.GServerController) as ServerControllerBase.ServerControllerFactory, StringDecryptor.DecryptString("", 1771423280), true);
				// The iframe's src is the user cache URL plus only the file name part of the cache
				// path.
				LIFrame = get_PageContext().BodyTag.Contents.AddTag("iframe", false);
				LIFrame.AddStringParam("src", WebApplication.UserCacheURL + SysUtils.ExtractFileName(LFileName));
				LIFrame.AddStringParam("FRAMEBORDER", "0");
				LIFrame.AddStringParam("style", "width:0; height:0;");
			}

			LBody = "<html><head><META HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html; CHARSET=";
			LBody = LBody + Global.GServerController.CharSet + "\">" + Utils.DebugEOL + "</head>" + Utils.DebugEOL;
			LBody = LBody + StringDecryptor.DecryptString("", 733782886) + Utils.DebugEOL + StringDecryptor.DecryptString("", 966181195) + Utils.DebugEOL;
			LBody = LBody + get_PageContext().UpdateControlsProc + StringDecryptor.DecryptString("", 372372473) + Utils.DebugEOL;
			LBody = LBody + StringDecryptor.DecryptString("", 1540748343) + Utils.DebugEOL + StringDecryptor.DecryptString("", 1498845062) + Utils.DebugEOL;
			LBody = LBody + StringDecryptor.DecryptString("", 721804303) + Utils.DebugEOL;
			// The absolute-positioned form style, sized from the form's Height and Width, is added
			// only when eah returns nonzero for UpdateControlsProc against the empty string.
			LBody = LBody + (Elrevia.Delphi.Units.System.eah(get_PageContext().UpdateControlsProc, "") != 0 ? string.Format("<style>form{{ height:{0}px; width:{1}px; top:0px; left: 0px; ", Height, Width) + Utils.DebugEOL + "position:absolute;}</style>" + Utils.DebugEOL : "");
			LBody = LBody + get_PageContext().UpdateInitProc + Utils.DebugEOL + StringDecryptor.DecryptString("", 2086935660) + Utils.DebugEOL;
			// The onload start call is left out when the layout manager is a
			// TemplateProcessorHTML, even when UpdateControlsProc is present.
			LBody = LBody + (Elrevia.Delphi.Units.System.eah(get_PageContext().UpdateControlsProc, "") != 0 && ! (get_LayoutMgr() is TemplateProcessorHTML) ? "<body onload=\"IWStart();\">" + Utils.DebugEOL : "");
			LBody = LBody + StringDecryptor.DecryptString("", 632643772) + Utils.DebugEOL + StringDecryptor.DecryptString("", 1563210606);
			LBody = LBody + StringDecryptor.DecryptString("", 823807997) + Utils.DebugEOL + StringDecryptor.DecryptString("", 409567885) + Utils.DebugEOL;
			LBody = LBody + StringDecryptor.DecryptString("", 937652868);

			LBodyStream = new RenderStream();
			try
			{
				// The form tag is rendered into its own stream so it can be placed between the
				// fixed head text and the tail.
				get_PageContext().FormTag.Render(LBodyStream);
				LTail = Utils.DebugEOL + StringDecryptor.DecryptString("", 1734330065) + Utils.DebugEOL + StringDecryptor.DecryptString("", 917883235);
				if (LIsPartialUpdate)
				{
					AStream.Write(LBody);
					AStream.Write(LBodyStream);
					AStream.Write(LTail);
				}
				else
				{
					// Each finally block frees its stream even if writing throws. The file stream
					// is released before the body stream.
					LFile = new TFileStream(LFileName, 65535);
					try
					{
						InGlobal.WriteStringToStream(LFile, LBody);
						LFile.CopyFrom(LBodyStream, 0);
						InGlobal.WriteStringToStream(LFile, LTail);
					}
					finally
					{
						LFile.Free();
					}
					LResult = "";
				}
			}
			finally
			{
				LBodyStream.Free();
			}
			return LResult;
		}

    /// <summary>
    /// Code is appended with no separator, so callers supply their own delimiters. For example,
    /// "a();" followed by "b();" gives "a();b();". Input for which eah returns zero against the
    /// empty string is ignored.
    /// </summary>
    public void AddToInitProc([In] string ACode)
    {
    	if (Elrevia.Delphi.Units.System.eah(ACode, "") != 0)
    	{
        FInitProc = FInitProc + ACode;
    	}
    }
    
    /// <summary>
    /// Does nothing when no handler is assigned.
    /// </summary>
    public void DoDefaultAction()
    {
    	if (get_OnDefaultAction() != null)
    	{
	    	get_OnDefaultAction()(this);
	    }
    }

    public PageContext40 get_PageContext()
    {
      PageContext40 LResult;
      LResult = pageContext;
      return LResult;
    }

    [Browsable(false)]
    public bool DoResizePrediction
    {
      get
      {
	      return resizePrediction;
      }
      set
      {
	      resizePrediction = value;
      }
    }

    public ContainerContext get_ContainerContext()
    {
        ContainerContext LResult;
        LResult = base.ContainerContext;
        return LResult;
    }
    
    public void set_ContainerContext([In] ContainerContext AContainerContext)
    {
       base.ContainerContext = AContainerContext;
    }

    [Browsable(false)]
    public string JavaScriptOnce
    {
      get
      {
	      return FJavaScriptOnce;
      }
      set
      {
	      FJavaScriptOnce = value;
      }
    }

    public ContainerLayout get_LayoutMgr()
    {
        ContainerLayout LResult;
        LResult = FLayoutMgr as ContainerLayout;
        return LResult;
    }
    
    /// <summary>
    /// The old manager is detached before the new one is attached, so at most one manager is bound
    /// to this form through this setter. Passing null only detaches.
    /// </summary>
    public void set_LayoutMgr(ContainerLayout Value)
    {
    if (FLayoutMgr != null)
    {
        FLayoutMgr.SetContainer(null);
    }
    FLayoutMgr = Value;
    if (FLayoutMgr != null)
    {
        FLayoutMgr.SetContainer(this);
    }
    }

    public bool get_BrowserSecurityCheck()
    {
        bool LResult;
        LResult = FBrowserSecurityCheck;
        return LResult;
    }
    
    public void set_BrowserSecurityCheck(bool AValue)
    {
       FBrowserSecurityCheck = AValue;
    }

	/// <summary>
	/// The setter writes the field directly, so activeControlChanged is updated only through
	/// SetActiveControl.
	/// </summary>
	[Browsable(true)]
		public CustomControl ActiveControl
		{
			get
			{
				return FActiveControl;
			}
			set
			{
				FActiveControl = value;
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Background Background
		{
			get
			{
				return FBackground;
			}
			set
			{
				SetBackground(value);
			}
		}

		[Browsable(true)]
		public bool HandleTabs
		{
			get
			{
				return FHandleTabs;
			}
			set
			{
				FHandleTabs = value;
			}
		}

		[Browsable(true)]
		public bool LeftToRight
		{
			get
			{
				return FLeftToRight;
			}
			set
			{
				FLeftToRight = value;
			}
		}

		[Browsable(true)]
		public bool LockUntilLoaded
		{
			get
			{
				return FLockUntilLoaded;
			}
			set
			{
				FLockUntilLoaded = value;
			}
		}

		[Browsable(true)]
		public bool LockOnSubmit
		{
			get
			{
				return FLockOnSubmit;
			}
			set
			{
				FLockOnSubmit = value;
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FileReference StyleSheet
		{
			get
			{
				return FStyleSheet;
			}
			set
			{
				SetStyleSheet(value);
			}
		}
		
		public bool get_ShowHint()
		{
			  bool LResult;
			  LResult = base.ShowHint;
			  return LResult;
		}
		
		public void set_ShowHint(bool Value)
		{
			  base.ShowHint = Value;
		}

		[Browsable(true)]
		public bool ServerOnResize
		{
			set
			{
				SetServerOnResize(value);
			}
		}

    /// <summary>
    /// Synchronized instance methods lock on this form, which serialises reads and writes of the
    /// single handler slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnDefaultAction()
    {
      TNotifyEvent LResult;
      LResult = FOnDefaultAction;
      return LResult;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDefaultAction([In] TNotifyEvent Value)
    {
      FOnDefaultAction = Value;
    }
    /// <summary>
    /// The event holds one handler. Adding replaces any previous handler, and removing clears the
    /// slot only when the given handler is the current one.
    /// </summary>
    public event Elrevia.Vcl.TNotifyEvent OnDefaultAction
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
	      set_OnDefaultAction(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
		    if (get_OnDefaultAction() == value)
		    {
			    set_OnDefaultAction(null);
		    }
      }
	  }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public System.EventHandler get_OnResize()
    {
      System.EventHandler LResult;
      LResult = base.get_OnResize();
      return LResult;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnResize([In] System.EventHandler Value)
    {
      base.set_OnResize(Value);
    }
    /// <summary>
    /// Unlike OnDefaultAction, these accessors forward to the base event, so handlers are combined
    /// rather than replaced.
    /// </summary>
    public event System.EventHandler OnResize
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
	      base.OnResize += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
	      base.OnResize -= value;
      }
	  }

		[Browsable(true)]
		public bool XPTheme
		{
			get
			{
				return FXPTheme;
			}
			set
			{
				FXPTheme = value;
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TDotNetStringList JavaScript
		{
			get
			{
				return FJavaScript;
			}
			set
			{
				SetJavaScript(value);
			}
		}
    /// <summary>
    /// Forces the class constructor of FormUnit to run before the form type is first used.
    /// </summary>
    static Form()
    {
      {RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.FormUnit).TypeHandle);}
    }
    public Form()
    {
    }
    public Form(TPlatformComponent AOwner) : base(AOwner)
    {
    }

    protected internal string ContainerName()
    {
      string LResult;
      LResult = base.ContainerName();
      return LResult;
    }

    string IIWBaseContainer.ContainerName()
    {
      return ContainerName();
    }

    protected internal override string ContainerPrefix()
    {
      string LResult;
      LResult = base.ContainerPrefix();
      return LResult;
    }

    protected internal override void DoRender()
    {
      base.DoRender();
    }

    protected internal TPlatformComponent InterfaceInstance()
    {
      TPlatformComponent LResult;
      LResult = base.InterfaceInstance();
      return LResult;
    }

    TPlatformComponent IIWBaseContainer.InterfaceInstance()
    {
      return InterfaceInstance();
    }

    protected internal void IWAddComponent(TPlatformComponent AComponent)
    {
      base.IWAddComponent(AComponent);
    }

    void IIWBaseContainer.IWAddComponent(TPlatformComponent AComponent)
    {
      IWAddComponent(AComponent);
    }

    protected internal void IWRemoveComponent(TPlatformComponent AComponent)
    {
      base.IWRemoveComponent(AComponent);
    }

    void IIWBaseContainer.IWRemoveComponent(TPlatformComponent AComponent)
    {
      IWRemoveComponent(AComponent);
    }

    protected internal int IWFindComponent(TPlatformComponent AComponent)
    {
      int LResult;
      LResult = base.IWFindComponent(AComponent);
      return LResult;
    }

    int IIWBaseContainer.IWFindComponent(TPlatformComponent AComponent)
    {
      return IWFindComponent(AComponent);
    }

    protected internal TPlatformComponent FindComponentByName(string AControl)
    {
      TPlatformComponent LResult;
      LResult = base.FindComponentByName(AControl);
      return LResult;
    }

    TPlatformComponent IIWBaseContainer.FindComponentByName(string AControl)
    {
      return FindComponentByName(AControl);
    }

    public TPlatformComponent get_Component(int AIndex)
    {
      TPlatformComponent LResult;
      LResult = base.get_Component(AIndex);
      return LResult;
    }

    public int get_IWComponentsCount()
    {
      int LResult;
      LResult = base.IWComponentsCount;
      return LResult;
    }

    public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
    {
      base.SetBounds(ALeft, ATop, AWidth, AHeight);
    }

    public int get_Width()
    {
      int LResult;
      LResult = base.Width;
      return LResult;
    }

    public int get_Height()
    {
      int LResult;
      LResult = base.Height;
      return LResult;
    }

    /// <summary>
    /// Adds the HTMLName of each visible FileUpload, then descends into the component only if it is
    /// a container. Recursion happens only for visible controls, or for non-control containers that
    /// implement IIWHTML40Form, so a hidden container skips all its descendants.
    /// </summary>
    private static void CollectFileUploadNames(TPlatformComponent AComponent, TStrings ANames)
    {
      IIWBaseContainer LContainer;
      bool LRecurse;
      int i;

      if (AComponent is FileUpload && ((BaseControl)(AComponent as FileUpload)).Visible)
      {
        ANames.Add((AComponent as BaseHTMLControl).HTMLName);
      }
      LContainer = BaseInterfaces.BaseContainerInterface(AComponent);
      if (LContainer == null)
      {
        return;
      }
      if (BaseInterfaces.SupportsInterface(AComponent, typeof(IIWBaseControl).TypeHandle))
      {
        LRecurse = BaseInterfaces.BaseControlInterface(AComponent).Visible;
      }
      else
      {
        LRecurse = BaseInterfaces.SupportsInterface(AComponent, typeof(IIWHTML40Form).TypeHandle);
      }
      if (LRecurse)
      {
        for (i = 0; i <= LContainer.IWComponentsCount - 1; i++)
        {
          CollectFileUploadNames(LContainer[i], ANames);
        }
      }
    }

    /// <summary>
    /// Names are kept in a sorted list, so the index i written for each upload follows alphabetical
    /// order of HTMLName, not tree order. Returns null when no visible upload exists.
    /// </summary>
    private static string BuildFileUploadScript([In] Form AForm)
    {
      string LResult;
      TStringList LNames;
      string[] LParts;
      int i;

      LResult = null;
      LNames = new TStringList();
      LNames.Sorted = true;
      try
      {
        CollectFileUploadNames(AForm, LNames);
        if (LNames.Count > 0)
        {
          LResult = StringDecryptor.DecryptString("", 861942236);
          for (i = 0; i <= LNames.Count - 1; i++)
          {
            LParts = new string[11];
            LParts[0] = LResult;
            LParts[1] = StringDecryptor.DecryptString("", 417935656);
            LParts[2] = Convert.ToString(i);
            LParts[3] = StringDecryptor.DecryptString("", 2124603126);
            LParts[4] = StringDecryptor.DecryptString("", 1824778107);
            LParts[5] = LNames.get_Strings(i);
            LParts[6] = StringDecryptor.DecryptString("", 1217587223);
            LParts[7] = StringDecryptor.DecryptString("", 431773627);
            LParts[8] = LNames.get_Strings(i);
            LParts[9] = StringDecryptor.DecryptString("", 1903658736);
            LParts[10] = StringDecryptor.DecryptString("", 1414274131);
            LResult = string.Concat(LParts);

            // URL and cookie tracking share a branch that includes the application's
            // InternalURLBase. Hidden tracking uses different text. Any other method adds nothing
            // at this point.
            switch (Global.GServerController.SessionTrackingMethod)
            {
              case SessionTrackingMethod.tmURL:
              case SessionTrackingMethod.tmCookie:
                LResult = LResult + LNames.get_Strings(i) + StringDecryptor.DecryptString("", 1666182398) + AForm.WebApplication.InternalURLBase + StringDecryptor.DecryptString("", 1378691760) + StringDecryptor.DecryptString("", 330060324);
                break;
              case SessionTrackingMethod.tmHidden:
                LResult = LResult + LNames.get_Strings(i) + StringDecryptor.DecryptString("", 1216129332) + StringDecryptor.DecryptString("", 1262514059);
                break;
            }

            // This part is appended for every name whatever the tracking method.
            LResult = LResult + LNames.get_Strings(i) + StringDecryptor.DecryptString("", 439188088) + StringDecryptor.DecryptString("", 518696771) + StringDecryptor.DecryptString("", 1044612291);
          }
          LResult = LResult + StringDecryptor.DecryptString("", 540781017) + StringDecryptor.DecryptString("", 2024609171) + StringDecryptor.DecryptString("", 521929901) + StringDecryptor.DecryptString("", 771751687) + StringDecryptor.DecryptString("", 1233486462);
        }
      }
      finally
      {
        // The list is freed in finally, so it is released even if building the script throws.
        LNames.Free();
      }
      return LResult;
    }


    /// <summary>
    /// Class metadata for Form, linked to the BaseHTMLForm class info as its parent, and able to
    /// create instances with or without an owner.
    /// </summary>
    [ComVisible(false), CLSCompliant(false)]
    public class FormClassInfo : BaseHTMLForm.BaseHTMLFormClass
    {
      public static FormClassInfo Instance8 = null;

      public FormClassInfo()
      {
        FInstanceTypeHandle = typeof(Form).TypeHandle;
        FClassParent = BaseHTMLForm.BaseHTMLFormClass.ClassInstance;
      }
      /// <summary>
      /// The shared Instance8 is created first, then Form's static constructor is forced so
      /// FormUnit is initialised before any instance is made.
      /// </summary>
      static FormClassInfo()
      {
	      Instance8 = new FormClassInfo();
	      {RuntimeHelpers.RunClassConstructor(typeof(Form).TypeHandle);}
      }
      public override object CreateInstance()
      {
        object LResult;
        LResult = new Form();
        return LResult;
      }
		  public override object CreateInstance(TPlatformComponent AOwner)
		  {
			  object LResult;
			  LResult = new Form(AOwner);
			  return LResult;
		  }


    }
  }
}
