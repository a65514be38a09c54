/*
 * Provides an image control for web pages whose picture can come from a platform picture object or
 * from a System.Drawing Image, which is converted into a bitmap held by the lazily created
 * picture. Picture changes feed back into sizing through PictureChanged, and CanAutoSize reports
 * the picture's dimensions to the layout code when AutoSize is on. OnClick and OnMouseDown are
 * kept mutually exclusive: a browser submit reaches Submit, which either decodes click coordinates
 * for the mouse-down handler or raises a plain click. A nested class-info object acts as a
 * metaclass that can create instances with or without an owner.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Torrerix.Intraweb {
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;
using Elrevia.Vcl;
using Elrevia.Delphi;
using System;
    
    #region Classes
    
    #region CustomImage
    public partial class CustomImage : CustomControl, IIWSubmitControl
    {
        #region Fields
            protected internal string FAltText;
            /// <summary>
            /// Created in InitControl and only refilled through Assign afterwards, so the same
            /// object lives until Dispose frees it.
            /// </summary>
            protected internal BorderOptions FBorderOptions;
            /// <summary>
            /// Holds the mouse-down handler; it is cleared whenever an OnClick handler is set,
            /// since the two are kept mutually exclusive.
            /// </summary>
            protected internal TIWImageOnMouseDown FOnMouseDown;
            protected internal ImageOutput FOutputType;
            /// <summary>
            /// Created on first access through GetPicture rather than in the constructor; code that
            /// must not create it tests this field for null directly.
            /// </summary>
            protected internal WebPicture FPicture;
            /// <summary>
            /// Last raw value passed to Submit, returned unchanged by GetSubmitParam.
            /// </summary>
            protected internal string FSubmitParam;
            protected internal bool FUseSize;
            /// <summary>
            /// Source image as assigned; ConvertImageToPicture copies its pixels into FPicture, and
            /// nothing here converts again until a new image is assigned.
            /// </summary>
            protected internal Image FImage;
        #endregion
        
        #region Methods
            /// <summary>
            /// Frees the picture and the border options before handing over to the base class; each
            /// goes through an object-typed local because FreeAndNil takes a ref object, and the
            /// cast back leaves the field null.
            /// </summary>
            protected override void  Dispose(bool ADispose)
            {
                object __LvFPicture = FPicture;
                SysUtils.FreeAndNil(ref __LvFPicture);
                FPicture = __LvFPicture as WebPicture;
                object __LvFBorderOptions = FBorderOptions;
                SysUtils.FreeAndNil(ref __LvFBorderOptions);
                FBorderOptions = __LvFBorderOptions as BorderOptions;
                base.Dispose(ADispose);
            }
            
            /// <summary>
            /// Tells the layout code which dimensions to take from the picture: it returns true
            /// only outside design mode, with AutoSize on and a picture of positive width and
            /// height, and otherwise leaves both ref values untouched.
            /// </summary>
            protected internal override bool CanAutoSize(ref int VNewWidth, ref int VNewHeight)
            {
                bool Result = false;
                if ((FPicture !=  null) && (!IsDesignMode))
                {
                    if (AutoSize == true)
                    {
                        if (FPicture.Width > 0)
                        {
                            if (FPicture.Height > 0)
                            {
                                Result = true;
                                
                                // Width is taken when the control is unaligned or its Align lies
                                // from alLeft up to, but not including, alClient by ordinal order;
                                // client alignment keeps the width it is given.
                                if ((Align ==  TAlign.alNone) || 
                                    (Align >= TAlign.alLeft) && (Align < TAlign.alClient))
                                {
                                    VNewWidth = FPicture.Width;
                                }
                                
                                // Height is taken only for Align values ordered before alLeft.
                                if (Align <  TAlign.alLeft)
                                {
                                    VNewHeight = FPicture.Height;
                                }
                            }
                        }
                    }
                }
                
                return Result;
            }
            
            /// <summary>
            /// Hooks PictureChanged to the new picture so any later change to its graphic resizes
            /// and repaints this control.
            /// </summary>
            protected internal void  CreatePicture()
            {
                FPicture = new WebPicture();
                FPicture.set_OnChange(PictureChanged);
            }
            
            protected internal System.EventHandler GetOnClick()
            {
                System.EventHandler Result = null;
                Result = base.get_OnClick();
                return Result;
            }
            
            protected internal void  SetOnClick([In] System.EventHandler AValue)
            {
                // Setting a click handler drops any mouse-down handler, so Submit falls through to
                // DoClick.
                FOnMouseDown = null;
                base.set_OnClick(AValue);
            }
            
            /// <summary>
            /// Adds a client-side click handler only when a mouse-down handler is set and the
            /// browser is reported as IE or AOL; other browsers get only the base class hooks.
            /// </summary>
            protected internal override void  HookEvents(PageContext40 AContext, ScriptEvents AScriptEvents)
            {
                base.HookEvents(AContext, AScriptEvents);
                if ((get_OnMouseDown() !=  null) && 
                    ((AContext.WebApplication.Browser ==  Browser.brIE) || 
                    (AContext.WebApplication.Browser ==  Browser.brAOL)))
                {
                    // The generated script calls SubmitClick or SubmitClick2 depending on
                    // DoSubmitValidation, with Confirmation turned into a JavaScript string
                    // literal, and returns false from the click when that call yields true.
                    AScriptEvents.HookEvent("click", 
                        string.Intern("function(e) {if (") + 
                        Torrerix.Intraweb.Units.SWSystem.iif(DoSubmitValidation, 
                            string.Intern("SubmitClick(\'\',\'"), 
                            string.Intern("SubmitClick2(\'")
                        ) + 
                        string.Intern("") + 
                        BaseHTMLControl.TextToJSStringLiteral(
                            Elrevia.Delphi.Units.System.dyy(this) as CustomImageClassInfo, 
                            Confirmation) + 
                        string.Intern("')) return false; }"));
                }
            }
            
            /// <summary>
            /// Skipped entirely while the control is loading; otherwise it repaints, and first
            /// resizes to the picture when AutoSize is on and both picture dimensions are positive,
            /// so a 40 by 30 picture gives Width 40 and Height 30 at the current Left and Top.
            /// Unlike CanAutoSize it sets both dimensions regardless of Align.
            /// </summary>
            protected internal void  PictureChanged(object ASender)
            {
                if (!IsLoading)
                {
                    if (AutoSize == true)
                    {
                        if (FPicture.Width > 0)
                        {
                            if (FPicture.Height > 0)
                            {
                                SetBounds(Left, Top, 
                                    FPicture.Width, 
                                    FPicture.Height);
                            }
                        }
                    }
                    
                    Invalidate();
                }
            }
            
            protected internal void  SetOnMouseDown([In] TIWImageOnMouseDown AValue)
            {
                // Clears the click handler through the base setter, then stores the mouse-down
                // handler, so Submit decodes coordinates from then on.
                base.set_OnClick(null);
                FOnMouseDown = AValue;
            }
            
            protected internal void  SetPicture(WebPicture AValue)
            {
                // Goes through the Picture getter, which creates FPicture if needed, and calls
                // Assign on it instead of replacing the field, so the OnChange hook set in
                // CreatePicture stays attached.
                Picture.Assign(AValue);
            }
            
            protected internal WebPicture GetPicture()
            {
                WebPicture Result = null;
                // Lazily creates the picture, so this getter never returns null.
                if (FPicture ==  null)
                {
                    CreatePicture();
                }
                
                Result = FPicture;
                return Result;
            }
            
            /// <summary>
            /// Converts from FImage to FPicture
            /// </summary>
            protected internal void  ConvertImageToPicture()
            {
                // A null image clears the graphic instead of leaving the previous bitmap in place.
                if (FImage !=  null)
                {
                    System.IO.MemoryStream M = new System.IO.MemoryStream();
                    try
                    {
                        // Encodes the image as BMP into memory so the platform bitmap can read it
                        // through a stream wrapper.
                        FImage.Save(M, 
                            System.Drawing.Imaging.ImageFormat.Bmp);
                        {
                            TCLRStreamWrapper S = new TCLRStreamWrapper(M);
                            try
                            {
                                // Assigning a new TBitmap replaces whatever graphic the picture
                                // held before loading into it.
                                Picture.Graphic = new TBitmap();
                                // Saving leaves the stream positioned at its end, so it is rewound
                                // before the bitmap reads it.
                                S.Position = 0;
                                Picture.Graphic.LoadFromStream(S);
                            }
                            finally
                            {
                                // The wrapper is freed before the memory stream it wraps, through
                                // the nested finally blocks, whether or not loading succeeds.
                                S.Free();
                            }
                        }
                    }
                    finally
                    {
                        TObjectHelper.Free(M);
                    }
                }
                else
                {
                    Picture.Graphic = null;
                }
            }
            
            protected internal void  SetImage([In] Image AValue)
            {
                // Keeps the reference and converts at once, so Picture reflects the image as soon
                // as it is set.
                FImage = AValue;
                ConvertImageToPicture();
            }
            
            /// <summary>
            /// Follows the component model's ShouldSerialize naming pattern, so the designer writes
            /// Image only when one is assigned.
            /// </summary>
            protected internal bool ShouldSerializeImage()
            {
                bool Result = false;
                Result = (FImage !=  null);
                return Result;
            }
            
            protected internal override void  Submit([In] string AValue)
            {
                // Records the raw value, then dispatches: with a mouse-down handler the value is
                // read as X?Y coordinates, otherwise a normal click is raised.
                FSubmitParam = AValue;
                if (get_OnMouseDown() !=  null)
                {
                    string S = null;
                    int X = 0;
                    int Y = 0;
                    S = AValue;
                    // The text before the first ? becomes X and the rest left in S becomes Y, so
                    // 12?34 calls the handler with X 12 and Y 34.
                    X = SysUtils.StrToInt(SWStrings.Fetch(ref S, 
                            string.Intern("?"), true, true));
                    Y = SysUtils.StrToInt(S);
                    get_OnMouseDown()(this, X, Y);
                }
                else
                {
                    DoClick();
                }
            }
            
            protected internal void  SetUseSize([In] bool AValue)
            {
                // RenderSize follows this flag, and turning it on switches AutoSize off; together
                // with SetAutoSize this keeps at most one of UseSize and AutoSize on.
                RenderSize = AValue;
                FUseSize = AValue;
                if (FUseSize == true)
                {
                    AutoSize = false;
                }
            }
            
            protected internal void  SetBorderOptions(BorderOptions AValue)
            {
                // Copies into the existing border object through Assign, so FBorderOptions must
                // already exist, as InitControl ensures.
                FBorderOptions.Assign(AValue);
            }
            
            protected internal override void  SetAutoSize(bool AValue)
            {
                // Turning AutoSize on clears UseSize and applies the current picture size at once;
                // the null check keeps this from creating a picture through the lazy getter.
                base.SetAutoSize(AValue);
                if (AutoSize == true)
                {
                    UseSize = false;
                    if (FPicture !=  null)
                    {
                        PictureChanged(null);
                    }
                }
            }
            
            protected internal override void  InitControl()
            {
                // Sets defaults: AutoSize on, a fixed initial size, empty alt text and a border
                // options object tied back to this control for later Assign calls.
                base.InitControl();
                AutoSize = true;
                Width = 89;
                Height = 112;
                FBorderOptions = new BorderOptions();
                FBorderOptions.Control = this;
                FAltText = "";
            }
            
            /// <summary>
            /// Add replaces rather than combines handlers, so only the last one added runs; remove
            /// clears it only when given that same delegate.
            /// </summary>
            public event System.EventHandler OnClick
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add {set_OnClick(value);}
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove {if (get_OnClick() == value) set_OnClick(null);}
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public System.EventHandler get_OnClick()
            {
                System.EventHandler Result = null;
                Result = GetOnClick();
                return Result;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void  set_OnClick([In] System.EventHandler AValue)
            {
                SetOnClick(AValue);
            }
            
            /// <summary>
            /// Returns whatever Submit last received, still in X?Y form when the mouse-down path
            /// was used.
            /// </summary>
            public string GetSubmitParam()
            {
                string Result = null;
                Result = FSubmitParam;
                return Result;
            }
            
            /// <summary>
            /// Like OnClick, this holds a single handler: add replaces it and clears OnClick, and
            /// remove clears it only for the same delegate.
            /// </summary>
            public event TIWImageOnMouseDown OnMouseDown
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add {set_OnMouseDown(value);}
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove {if (get_OnMouseDown() == value) set_OnMouseDown(null);}
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public TIWImageOnMouseDown get_OnMouseDown()
            {
                TIWImageOnMouseDown Result = null;
                Result = FOnMouseDown;
                return Result;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void  set_OnMouseDown([In] TIWImageOnMouseDown AValue)
            {
                SetOnMouseDown(AValue);
            }
        #endregion
        
        #region Constructors
            static CustomImage()
            {
                // Forces the unit-level class constructor to run first so its initialization is
                // done before this class is used.
                RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ExtCtrlsUnit).TypeHandle);
            }
            
            public CustomImage()
            {
            }
            
            public CustomImage(TPlatformComponent AOwner) : 
                    base(AOwner)
            {
            }
            
        #endregion
        
        #region Hidden Methods
            /// <summary>
            /// Explicit interface implementation that forwards to the protected method, which
            /// returns the base class's submit procedure unchanged.
            /// </summary>
            TSubmitProc IIWSubmitControl.getSubmitProc()
            {
                return this.getSubmitProc();
            }
            
            protected internal TSubmitProc getSubmitProc()
            {
                TSubmitProc Result = default(TSubmitProc);
                Result = base.getSubmitProc();
                return Result;
            }
            
        #endregion
        
        #region Properties
            
            #region design-time
            /// <summary>
            /// Setting this converts the image into Picture immediately through SetImage.
            /// </summary>
            [Bindable(true)]
            protected internal Image Image
            {
                get
                {
                    Image Result = null;
                    Result = FImage;
                    return Result;
                }
                
                set
                {
                    SetImage(value);
                }
            }
            
            /// <summary>
            /// Reading never yields null because the getter creates the picture on demand; setting
            /// copies through Assign.
            /// </summary>
            [Browsable(false)]
            public WebPicture Picture
            {
                get
                {
                    WebPicture Result = null;
                    Result = GetPicture();
                    return Result;
                }
                
                set
                {
                    SetPicture(value);
                }
            }
            
            [Browsable(false)]
            public ImageOutput OutputType
            {
                get
                {
                    ImageOutput Result = ImageOutput.ioText;
                    Result = FOutputType;
                    return Result;
                }
                
                set
                {
                    FOutputType = value;
                }
            }
            
            [DefaultValue("")]
            [Browsable(true)]
            public string AltText
            {
                get
                {
                    string Result = null;
                    Result = FAltText;
                    return Result;
                }
                
                set
                {
                    FAltText = value;
                }
            }
            
            [DefaultValue((short) -1)]
            [Browsable(true)]
            public bool AutoSize
            {
                get
                {
                    bool Result = false;
                    Result = base.AutoSize;
                    return Result;
                }
                
                set
                {
                    base.AutoSize = value;
                }
            }
            
            [Browsable(true)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public BorderOptions BorderOptions
            {
                get
                {
                    BorderOptions Result = null;
                    Result = FBorderOptions;
                    return Result;
                }
                
                set
                {
                    SetBorderOptions(value);
                }
            }
            
            [Browsable(true)]
            public string Confirmation
            {
                get
                {
                    string Result = null;
                    Result = base.Confirmation;
                    return Result;
                }
                
                set
                {
                    base.Confirmation = value;
                }
            }
            
            [Browsable(true)]
            public bool DoSubmitValidation
            {
                get
                {
                    bool Result = false;
                    Result = base.DoSubmitValidation;
                    return Result;
                }
                
                set
                {
                    base.DoSubmitValidation = value;
                }
            }
            
            [Browsable(true)]
            public override Torrerix.Intraweb.TDotNetStringList ExtraTagParams
            {
                get
                {
                    TDotNetStringList Result = null;
                    Result = base.ExtraTagParams;
                    return Result;
                }
                
                set
                {
                    base.ExtraTagParams = value;
                }
            }
            
            [Browsable(true)]
            public bool Enabled
            {
                get
                {
                    bool Result = false;
                    Result = base.Enabled;
                    return Result;
                }
                
                set
                {
                    base.Enabled = value;
                }
            }
            
            [Browsable(true)]
            public ScriptEvents ScriptEvents
            {
                get
                {
                    ScriptEvents Result = null;
                    Result = base.ScriptEvents;
                    return Result;
                }
                
                set
                {
                    base.ScriptEvents = value;
                }
            }
            
            [Browsable(true)]
            public int TabOrder
            {
                get
                {
                    int Result = 0;
                    Result = base.TabOrder;
                    return Result;
                }
                
                set
                {
                    base.TabOrder = value;
                }
            }
            
            /// <summary>
            /// Setting goes through SetUseSize, which also updates RenderSize and may turn AutoSize
            /// off.
            /// </summary>
            [Browsable(true)]
            public bool UseSize
            {
                get
                {
                    bool Result = false;
                    Result = FUseSize;
                    return Result;
                }
                
                set
                {
                    SetUseSize(value);
                }
            }
            #endregion
        #endregion
        
        #region Class reference
            /// <summary>
            /// Metaclass for CustomImage: a single shared instance, created in its static
            /// constructor, records the instance type and parent class info and builds new controls
            /// on request.
            /// </summary>
            [ComVisible(false)]
            [CLSCompliant(false)]
            public class CustomImageClassInfo : CustomControl.CustomControlClass
            {
                public static CustomImageClassInfo Instance53;
                
                public CustomImageClassInfo()
                {
                    FInstanceTypeHandle = typeof(CustomImage).TypeHandle;
                    FClassParent = CustomControl.CustomControlClass.Instance2;
                }
                
                static CustomImageClassInfo()
                {
                    Instance53 = new CustomImageClassInfo();
                    // Running CustomImage's static constructor here also pulls in the unit
                    // initialization it triggers.
                    RuntimeHelpers.RunClassConstructor(typeof(CustomImage).TypeHandle);
                }
                
                public override object CreateInstance()
                {
                    object Result = null;
                    Result = new CustomImage();
                    return Result;
                }
                
                /// <summary>
                /// Owner-taking overload, passing AOwner to the owner constructor.
                /// </summary>
                public override object CreateInstance(TPlatformComponent AOwner)
                {
                    object Result = null;
                    Result = new CustomImage(AOwner);
                    return Result;
                }
            }
        #endregion
    }
    #endregion
    
    #endregion
}
