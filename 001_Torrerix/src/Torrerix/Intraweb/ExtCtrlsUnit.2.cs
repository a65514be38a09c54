/*
 * Declares web image controls and a browser-side timer. DynamicImage owns a JpegOptions object:
 * InitControl creates it, setters copy into it, and Dispose frees it. DynamicImageFile adds an
 * owned FileReference and starts with a blank bitmap sized to the control, rescaled whenever the
 * bounds change; a submit is routed to OnMouseDown with coordinates or to a click. WebImage only
 * re-exposes inherited properties. Timer renders no tag; it emits JavaScript that either schedules
 * a timed submit of itself or cancels one, and raises OnTimer when that submit arrives. Every
 * class has a factory whose parent is the base class's factory.
 */
namespace Torrerix.Intraweb
{
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Torrerix.Intraweb.Units;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

using ComInterfaces = Torrerix.Intraweb.Units.ExtCtrlsUnit;

[TUnitName("Torrerix.Intraweb.ExtCtrlsUnit")]
public class DynamicImage : CustomImage
{
    /// <summary>
    /// Owned by this control. It is created in InitControl and freed in Dispose, and the property
    /// setter copies into it rather than replacing it.
    /// </summary>
    protected internal JpegOptions FJpegOptions;
    protected internal Color FTransparentColor;

	#region "Class Constructor"

	static DynamicImage()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ComInterfaces).TypeHandle);
	}
	#endregion

	/// <summary>
	/// FreeAndNil takes an object by ref, so the field is copied to a local, freed and nilled
	/// there, then written back through the 'as' cast before base disposal runs.
	/// </summary>
	protected override void Dispose(bool ADispose)
	{
        object LJpegOptions = FJpegOptions;
        SysUtils.FreeAndNil(ref LJpegOptions);
        FJpegOptions = LJpegOptions as JpegOptions;
		base.Dispose(ADispose);
        return;
	}

	protected internal void SetJpegOptions(JpegOptions AValue)
	{
		// Copies AValue's settings into the existing options object, so the caller keeps its own
		// instance. FJpegOptions must already exist, meaning InitControl has run.
		FJpegOptions.Assign(AValue);
	}
	
	protected internal override void InitControl()
	{
		base.InitControl();
		FJpegOptions = new JpegOptions();
		// Color.Empty marks that no transparent colour has been chosen; DynamicImageFile overrides
		// this default with black.
		FTransparentColor = Color.Empty;
	}

	[Browsable(false)]
	public Color TransparentColor { get {return (Color)(FTransparentColor);} set {FTransparentColor = value;} }

	[Browsable(false)]
	public JpegOptions JpegOptions { get { return (JpegOptions)(FJpegOptions); } set { SetJpegOptions(value); } }

	#region "Constructor / Destructor"

	public DynamicImage()
	{
	}
	
	public DynamicImage(TPlatformComponent AOwner) : base (AOwner)
	{
	}
	#endregion

	#region "Nested Class DynamicImageFactory"

	[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
	public class DynamicImageFactory : CustomImage.CustomImageClassInfo
	{
		/// <summary>
		/// Hides the base factory's instance; DynamicImageFile and WebImage factories use it as
		/// their parent.
		/// </summary>
		new public static DynamicImage.DynamicImageFactory Instance72;

		#region "Constructor / Destructor"

		public DynamicImageFactory()
		{
			FInstanceTypeHandle = typeof(Torrerix.Intraweb.DynamicImage).TypeHandle;
			FClassParent = CustomImage.CustomImageClassInfo.Instance53;
		}
		#endregion

		#region "Class Constructor"

		static DynamicImageFactory()
		{
			Torrerix.Intraweb.DynamicImage.DynamicImageFactory.Instance72 = new Torrerix.Intraweb.DynamicImage.DynamicImageFactory();
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.DynamicImage).TypeHandle);
		}
		#endregion

		public override object CreateInstance()
		{
			object result;
			result = (object)( new DynamicImage());
			return result;
		}

		public override object CreateInstance(TPlatformComponent AOwner)
		{
			object result;
			result = (object)( new DynamicImage(AOwner));
			return result;
		}
	}
	#endregion
}

[TUnitName("Torrerix.Intraweb.ExtCtrlsUnit"), ToolboxBitmap(typeof(Torrerix.Intraweb.DynamicImageFile), "DynamicImageFile.bmp"), ToolboxItem(true)]
public class DynamicImageFile : DynamicImage
{
    /// <summary>
    /// Owned FileReference, created in InitControl; the property setter copies into it via Assign.
    /// </summary>
    protected internal FileReference FImageFile;

	#region "Class Constructor"

	static DynamicImageFile()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ComInterfaces).TypeHandle);
	}
	#endregion

	protected internal void SetImageFile(FileReference AValue)
	{
		FImageFile.Assign(AValue);
	}

	protected internal override void InitControl()
	{
        int LWidth;
		base.InitControl();
		// _with1 is just this, so the field assignment below targets this control.
		var _with1 = this;
		_with1.FImageFile = new FileReference();
		// GIF output with AutoSize off keeps the image at the control's size rather than the
		// image's. The bitmap is created at the current Width by Height in 24-bit RGB, so a 100 by
		// 50 control starts with a 100 by 50 bitmap. System.Drawing.Bitmap rejects a zero width or
		// height with an ArgumentException.
		OutputType = ImageOutput.ioGIF;
		AutoSize = false;
		LWidth = Width;
		Image = ((System.Drawing.Bitmap)(new System.Drawing.Bitmap(LWidth, Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb)));
		FTransparentColor = System.Drawing.Color.Black;
	}

	protected internal override void Submit(string AValue)
	{
        int ALeft;
        int ATop;
		// The raw value is stored before parsing, so GetSubmitParam sees it even if conversion
		// fails.
		FSubmitParam = AValue;
		if (get_OnMouseDown() != null)
		{
			// With a mouse-down handler the value is read as "x|y". Fetch returns the text before
			// "|", and the remainder left in the by-ref AValue becomes the top coordinate: "12|34"
			// gives ALeft 12 and ATop 34.
			ALeft = SysUtils.StrToInt(SWStrings.Fetch(ref AValue, string.Intern("|"), true, true));
			ATop = SysUtils.StrToInt(AValue);
			get_OnMouseDown()(this, ALeft, ATop);
		}
		else
		{
			// With no mouse-down handler, any submit is treated as a plain click.
			DoClick();
		}
	}

	public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
	{
		base.SetBounds(ALeft, ATop, AWidth, AHeight);
		// Uses the Width and Height properties after the base call rather than the arguments, so
		// any adjustment the base makes is honoured. The new bitmap is a scaled copy of the
		// current image.
		Image = ((System.Drawing.Bitmap)(new System.Drawing.Bitmap(Image, Width, Height)));
	}

	/// <summary>
	/// Hides the base Image only to make it Browsable; reads and writes go to the base.
	/// </summary>
	[Browsable(true)]
    public new Image Image { get { return (Image)base.Image; } set { base.Image = value; } }

	[Browsable(true)]
	public new string FriendlyName { get{ return (string)base.FriendlyName; } set { base.FriendlyName = value; } }

	[Browsable(true)]
	public new Color TransparentColor { get { return (Color)base.TransparentColor; } set { base.TransparentColor = value; } }

	/// <summary>
	/// Content serialization makes the designer write the FileReference's own properties, and the
	/// setter copies into the owned instance instead of replacing it.
	/// </summary>
	[BindableAttribute(true), Browsable(true), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
	public FileReference ImageFile { get { return (FileReference)(FImageFile); } set { SetImageFile(value); } }

	#region "Constructor / Destructor"

	public DynamicImageFile()
	{
	}
	
	public DynamicImageFile(TPlatformComponent AOwner) : base (AOwner)
	{
	}
	#endregion

	#region "Nested Class DynamicImageFileFactory"

	[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
	public class DynamicImageFileFactory : DynamicImage.DynamicImageFactory
	{
		new public static DynamicImageFile.DynamicImageFileFactory Instance74;

		#region "Constructor / Destructor"

		public DynamicImageFileFactory()
		{
			FInstanceTypeHandle = typeof(Torrerix.Intraweb.DynamicImageFile).TypeHandle;
			// Chains to the DynamicImage factory singleton, which its static constructor creates
			// first.
			FClassParent = Torrerix.Intraweb.DynamicImage.DynamicImageFactory.Instance72;
		}
		#endregion

		#region "Class Constructor"

		static DynamicImageFileFactory()
		{
			Torrerix.Intraweb.DynamicImageFile.DynamicImageFileFactory.Instance74 = new Torrerix.Intraweb.DynamicImageFile.DynamicImageFileFactory();
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.DynamicImageFile).TypeHandle);
		}
		#endregion

		public override object CreateInstance()
		{
			object result;
			result = (object)( new DynamicImageFile());
			return result;
		}

		public override object CreateInstance(TPlatformComponent AOwner)
		{
			object result;
			result = (object)( new DynamicImageFile(AOwner));
			return result;
		}
	}
	#endregion
}

[TUnitName("Torrerix.Intraweb.ExtCtrlsUnit"), ToolboxBitmap(typeof(Torrerix.Intraweb.WebImage), "WebImage.bmp"), ToolboxItem(true)]
public class WebImage : DynamicImage
{

	#region "Class Constructor"

	static WebImage()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ComInterfaces).TypeHandle);
	}
	#endregion

	[Browsable(true)]
	public new Image Image { get{ return (Image)base.Image; } set { base.Image = value; } }

	[Browsable(true)]
	public new string FriendlyName { get{ return (string)base.FriendlyName; } set { base.FriendlyName = value; } }

	[Browsable(true)]
	public new Color TransparentColor { get { return (Color)base.TransparentColor; } set { base.TransparentColor = value; } }

	[Browsable(true)]
    public new JpegOptions JpegOptions { get { return (JpegOptions)base.JpegOptions; } set { base.JpegOptions = value; } }

	/// <summary>
	/// Re-exposes OutputType as browsable; DynamicImageFile fixes it to GIF in InitControl, but
	/// WebImage leaves the base value.
	/// </summary>
	[Browsable(true)]
    public new ImageOutput OutputType { get { return (ImageOutput)base.OutputType; } set { base.OutputType = value; } }

	#region "Constructor / Destructor"

	public WebImage()
	{
	}
	
	public WebImage(TPlatformComponent AOwner) : base (AOwner)
	{
	}
	#endregion

	#region "Nested Class WebImageFactory"

	[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
	public class WebImageFactory : DynamicImage.DynamicImageFactory
	{
		new public static WebImage.WebImageFactory Instance175;

		#region "Constructor / Destructor"

		public WebImageFactory()
		{
			FInstanceTypeHandle = typeof(Torrerix.Intraweb.WebImage).TypeHandle;
			FClassParent = Torrerix.Intraweb.DynamicImage.DynamicImageFactory.Instance72;
		}
		#endregion

		#region "Class Constructor"

		static WebImageFactory()
		{
			Torrerix.Intraweb.WebImage.WebImageFactory.Instance175 = new Torrerix.Intraweb.WebImage.WebImageFactory();
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.WebImage).TypeHandle);
		}
		#endregion

		public override object CreateInstance()
		{
			object result;
			result = (object)( new WebImage());
			return result;
		}

		public override object CreateInstance(TPlatformComponent AOwner)
		{
			object result;
			result = (object)( new WebImage(AOwner));
			return result;
		}
	}
	#endregion
}

[ToolPalette("Intraweb Controls"), TUnitName("Torrerix.Intraweb.ExtCtrlsUnit"), ToolboxBitmap(typeof(Torrerix.Intraweb.Timer), "Timer.bmp"), ToolboxItem(true), ToolboxItemFilter("AppForm")]
public partial class Timer : BaseHTMLComponent, IIWHTML40Component, IIWSubmitControl
{
    /// <summary>
    /// Holds the last submitted value, returned by GetSubmitParam.
    /// </summary>
    protected internal string FSubmitParam;
    /// <summary>
    /// These hide the base fields; the Enabled and Interval properties below read and write these
    /// copies, not the base ones.
    /// </summary>
    protected internal new bool FEnabled;
	protected internal new int FInterval;
    protected internal TNotifyEvent FOnTimer;
    /// <summary>
    /// The event keeps only one handler. Add replaces any existing handler, and remove clears it
    /// only when the given delegate equals the current one; both accessors are synchronized on the
    /// instance.
    /// </summary>
    new public event TNotifyEvent OnTimer
    {

        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            set_OnTimer(value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            if (this.get_OnTimer() == value)
            {
                set_OnTimer(null);
            }
        }

    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnTimer() { return FOnTimer; }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnTimer(TNotifyEvent Value) { FOnTimer = Value; }

	#region "Class Constructor"

	static Timer()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ComInterfaces).TypeHandle);
	}
	#endregion

    #region ShOwn Methods

	/// <summary>
	/// Stores the submitted value and raises OnTimer if a handler is set. The value itself is not
	/// interpreted.
	/// </summary>
	new protected internal virtual void Submit(string AValue)
	{
		FSubmitParam = AValue;
		if (get_OnTimer() != null)
		{
			get_OnTimer()(this);
		}
	}
	
	void IIWSubmitControl.Submit(string AValue)
	{
		// Routes interface calls to the virtual Submit, so a subclass override also receives them.
		this.Submit( AValue );
	}
	
	new protected internal TSubmitProc GetSubmitProc()
	{
		TSubmitProc result;
		// The delegate binds to this instance's virtual Submit, so an override is what runs.
		result = new TSubmitProc(Submit);
		return result;
	}
	
	TSubmitProc IIWSubmitControl.getSubmitProc()
	{
		return this.GetSubmitProc();
	}
	
	/// <summary>
	/// Always reports ceNone; the setter goes to an empty SetControlEncode, so assigned values are
	/// discarded.
	/// </summary>
	protected internal ControlEncode ControlEncode { get { return Torrerix.Intraweb.ControlEncode.ceNone; } set { SetControlEncode(value); } }

	protected internal void SetControlEncode(ControlEncode AValue)
	{
	}

	[return: TAliasType(typeof(Torrerix.Intraweb.BaseComponentContext.ComponentContextMeta))]
	protected internal override BaseComponentContext.ComponentContextMeta ComponentContextClass()
	{
		// RenderScripts casts its context to Component40Context, so this choice of context class
		// is what makes that cast succeed.
		var result = Torrerix.Intraweb.Component40Context.ComponentContextFactory.Instance;
		return ( result );
	}
	
	protected internal override void InitControl()
	{
		base.InitControl();
		FEnabled = true;
		// Default interval is 1000, which RenderScripts passes to setTimeout as milliseconds, so
		// one second.
		Interval = 1000;
	}

	/// <summary>
	/// Always reports false, and the setter ignores its value.
	/// </summary>
	new protected internal bool get_DoRefreshControl()
	{
		var result = false;
		return result;
	}

	new protected internal void set_DoRefreshControl(bool AValue) { }

    new protected internal virtual String RenderCSSClass(BaseHTMLComponentContext AComponentContext)
	{
		string result = "";
		return result;
	}
	
	string IIWHTML40Component.RenderCSSClass(BaseHTMLComponentContext AComponentContext)
	{
		return this.RenderCSSClass(AComponentContext);
	}
	
	new protected internal virtual String RenderStyle(BaseHTMLComponentContext AComponentContext)
	{
		string result = "";
		return result;
	}
	
	string IIWHTML40Component.RenderStyle(BaseHTMLComponentContext AComponentContext)
	{
		return this.RenderStyle( AComponentContext );
	}
	
	new protected internal virtual void RenderScripts(BaseHTMLComponentContext AComponentContext)
	{
		// If the context is not a Component40Context, LContext is null and the WebApplication
		// access below throws.
		var LContext = AComponentContext as Component40Context;
		// A zero or negative Interval is treated like Enabled being false, so it emits the
		// cancelling script instead.
		if (Enabled && Interval > 0)
		{
			// Stores the setTimeout id on the element's timeoutId and defines a per-control
			// UpdateInt function that clicks the element. For HTMLName "T1" and Interval 1000, it
			// runs "SetSubmit('T1'); UpdateIntT1();" after one second, which submits the timer and
			// leads to Submit and OnTimer.
			var /* String */ _s = "document.getElementById(" + '\'' + this.HTMLName + '\'' + ").timeoutId = setTimeout(\"" + "SetSubmit(" + '\'' + this.HTMLName + '\'' + ");" + " UpdateInt" + this.HTMLName + "();" + "\", " +
				Convert.ToString(Interval) + "); function UpdateInt" + this.HTMLName + "(){document.getElementById(" + '\'' + this.HTMLName + '\'' + ").click();}";
			// Partial updates and full page loads use separate init queues; on a full page the
			// arming code goes to the do-last queue.
			if (LContext.WebApplication.IsPartialUpdate)
			{
				LContext.AddToUpdateInitProc(_s);
			}
			else
			{
				LContext.AddToInitProcDoLastCode(_s);
			}
		}
		else
		{
			if (LContext.WebApplication.IsPartialUpdate)
			{

				var context = LContext;

				// Cancels a pending timeout and removes any Interval property. Each step checks
				// first that the element exists and the property is defined, so it is harmless
				// when nothing was scheduled.
				var /* String */ _s =  "var oTimer = document.getElementById(" + '\'' + this.HTMLName + '\'' + "); " + 
					"if (oTimer && oTimer.timeoutId != undefined) clearTimeout(oTimer.timeoutId); " + 
					"if (oTimer && oTimer.Interval != undefined) delete oTimer.Interval;";

				context.AddToUpdateInitProc(_s);
			}
			else
			{
				// The full-page variant does the same cancel and cleanup but looks the element up
				// with $() and adds to the ordinary init queue.
				LContext.AddToInitProc(
					"if ($(" + '\'' + this.HTMLName + '\'' + ") " + 
					"&& $(" + '\'' + this.HTMLName + '\'' + ").timeoutId != undefined) clearTimeout($(" + '\'' + this.HTMLName + '\'' + ").timeoutId); " +
					"if ($(" + '\'' + this.HTMLName + '\'' + ") && $(" + '\'' + this.HTMLName + '\'' + ").Interval != undefined) delete $(" + '\'' + this.HTMLName + '\'' + ").Interval; ");
			}
		}
	}
	
	void IIWHTML40Component.RenderScripts(BaseHTMLComponentContext AComponentContext)
	{
		this.RenderScripts(AComponentContext);
	}
	
	new protected internal bool WantsSubmitValidation()
	{
		var result = false;
		return result;
	}
	
	bool IIWHTML40Component.WantsSubmitValidation()
	{
		return this.WantsSubmitValidation();
	}

	new public String GetSubmitParam()
	{
		// Returns null until the first Submit has stored a value.
		string result = FSubmitParam;
		return result;
	}
	
	public override HTMLTag RenderHTML( BaseHTMLComponentContext AContext )
	{
		// Produces no tag of its own; the timer's page output comes from RenderScripts.
		var result = 			(HTMLTag) ( null );
		return result;
	}
    #endregion

	[Browsable(true)]
	public new bool Enabled { get { return (bool)(FEnabled); } set { FEnabled = value; } }

	[Browsable(true)]
	public new int Interval { get { return (int)(FInterval); } set { FInterval = value; } }

	#region "Constructor / Destructor"

	public Timer()
	{
	}
	
	public Timer(TPlatformComponent AOwner) : base (AOwner)
	{
	}
	#endregion

	#region "Nested Class TimerFactory"

	[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
	public class TimerFactory : BaseHTMLComponent.BaseHTMLComponentFactory
	{
		new public static Timer.TimerFactory Instance;

		#region "Constructor / Destructor"

		public TimerFactory()
		{
			FInstanceTypeHandle = typeof(Torrerix.Intraweb.Timer).TypeHandle;
			// Parent is the base HTML component factory.
			FClassParent = Torrerix.Intraweb.BaseHTMLComponent.BaseHTMLComponentFactory.HTMLComponentFactory;
		}
		#endregion

		#region "Class Constructor"

		static TimerFactory()
		{
			// The singleton is assigned before Timer's class constructor is forced to run.
			Torrerix.Intraweb.Timer.TimerFactory.Instance = new Torrerix.Intraweb.Timer.TimerFactory();
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Timer).TypeHandle);
		}
		#endregion

		public override object CreateInstance()
		{
			object result;
			result = (object)( new Timer());
			return result;
		}

		public override object CreateInstance(TPlatformComponent AOwner)
		{
			object result;
			result = (object)( new Timer(AOwner));
			return result;
		}
	}
	#endregion
}
}
