/*
 * Provides web controls (a combo box set from text, a link, an image) and the design-time paint
 * handlers that draw link, image, file-upload and radio-group controls on a canvas. Each class has
 * a nested factory whose static constructor creates one shared instance, links it to the parent
 * class's factory through FClassParent, and builds new objects through CreateInstance or
 * CreateHandler. Each class's static constructor runs the class constructor of the unit type named
 * in its TUnitName attribute, so that unit's setup runs before the class is used. Paint handlers
 * cast their Control to the control type they serve and draw on ControlCanvas.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Torrerix.Intraweb.Units;
namespace Torrerix.Intraweb
{
    [TUnitName("Torrerix.Intraweb.CompListBoxWAP")]
    public partial class CustomComboBoxWAP : CustomListComboWAP, IIWInputControl
    {
        /// <summary>
        /// Factory for CustomComboBoxWAP; its one shared instance is held in Instance42 and chained
        /// to the parent factory Instance41.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class CustomComboBoxWAPFactory : CustomListComboWAP.CustomListComboWAPFactory
        {
            /// <summary>
            /// Set once by the static constructor below; it is not reassigned anywhere in the code
            /// here.
            /// </summary>
            public static CustomComboBoxWAP.CustomComboBoxWAPFactory Instance42;
            public CustomComboBoxWAPFactory()
            {
                // The type handle tells the factory which class it builds, and FClassParent links
                // it to the factory of the base class.
                FInstanceTypeHandle = typeof(CustomComboBoxWAP).TypeHandle;
                FClassParent = CustomListComboWAP.CustomListComboWAPFactory.Instance41;
            }
            static CustomComboBoxWAPFactory()
            {
                // Instance42 is assigned first, so it is already set while CustomComboBoxWAP's
                // class constructor, and through it the CompListBoxWAP unit's, runs.
                CustomComboBoxWAP.CustomComboBoxWAPFactory.Instance42 = new CustomComboBoxWAP.CustomComboBoxWAPFactory();
                RuntimeHelpers.RunClassConstructor(typeof(CustomComboBoxWAP).TypeHandle);
            }
            public override object CreateInstance()
            {
                object Result = new CustomComboBoxWAP();
                return Result;
            }
            /// <summary>
            /// Owner-taking overload; the parameterless one above builds a control without an
            /// owner.
            /// </summary>
            public override object CreateInstance([In] TPlatformComponent AOwner)
            {
                object Result = new CustomComboBoxWAP(AOwner);
                return Result;
            }
        }
        /// <summary>
        /// Runs the base setup first, so this 121 by 21 default size replaces any size the base
        /// set.
        /// </summary>
        protected internal override void InitControl()
        {
            base.InitControl();
            Height = 21;
            Width = 121;
        }
        /// <summary>
        /// Tells an interested parent about the new text, then turns the text into ItemIndex: by
        /// matching item values when ItemsHaveValues is set, otherwise by reading the text as an
        /// index.
        /// </summary>
        protected internal virtual void SetValue([In]string AValue)
        {
            NETBaseControl lControl = Parent;
            // The parent is notified with the raw AValue before ItemIndex changes, so it sees the
            // incoming text and not the resolved index.
            if (BaseInterfaces.RequiresUpdateNotification(lControl))
            {
                BaseInterfaces.UpdateNotifiedInterface(Parent).NotifyUpdate(this, AValue);
            }
            // Copied to a local because Fetch below takes it by ref and may change it; AValue
            // itself stays untouched.
            string lValue = AValue;
            // Compares ordinally and case-sensitively, with null on either side treated as an
            // empty string, and the first match wins. For example, if the values are "A", "B", "C"
            // and AValue is "B", the loop breaks at c = 1 and ItemIndex becomes 1.
            if (ItemsHaveValues)
            {
                int c = 0;
                for (; c <= Items.Count - 1; c++)
                {
                    if (0 == string.CompareOrdinal(lValue ?? string.Empty, Items.get_ValueFromIndex(c) ?? string.Empty))
                    {
                        ItemIndex = c;
                        break;
                    }
                }
                // c reaches Items.Count only when the loop ran to the end without a break. An
                // empty list also lands here, since c starts at 0 and equals Count 0, so ItemIndex
                // becomes -1.
                if (c == Items.Count)
                {
                    ItemIndex = -1;
                    Invalidate();
                }
            }
            else
            {
                // Without item values the text is an index; text StrToIntDef can't parse gives -1,
                // which clears the selection.
                ItemIndex = Elrevia.Vcl.Units.SysUtils.StrToIntDef(Units.SWStrings.Fetch(ref lValue, string.Intern(@""), true, true), -1);
            }
            // Runs on every path, so in the no-match case Invalidate is called twice.
            this.Invalidate();
        }
        /// <summary>
        /// Forwards to the virtual SetValue, so an override in a subclass also handles values
        /// arriving through IIWInputControl.
        /// </summary>
        void IIWInputControl.SetValue([System.Runtime.InteropServices.In]string AValue)
        {
            SetValue(AValue);
        }
        /// <summary>
        /// Redeclared only to hide it from the property browser; reads and writes go straight to
        /// the base Items.
        /// </summary>
        [BrowsableAttribute(false)]
        public new TDotNetStringList Items
        {get
            {
                TDotNetStringList Result = base.Items;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]set
            {
                base.Items = value;
            }}
        /// <summary>
        /// Hidden from the property browser; values, including -1, go straight to the base
        /// ItemIndex with no range check here.
        /// </summary>
        [BrowsableAttribute(false)]
        public new int ItemIndex
        {get
            {
                int Result = base.ItemIndex;
                return Result;
            }
            set
            {
                base.ItemIndex = value;
            }}
        /// <summary>
        /// Getter and setter for Editable as plain methods; only the setter is virtual, and both
        /// pass straight to the base property.
        /// </summary>
        [SpecialName]
        public new bool get_Editable()
        {
            bool Result = base.Editable;
            return Result;
        }
        [SpecialName]
        public virtual void set_Editable(bool aValue)
        {
            base.Editable = aValue;
        }
        /// <summary>
        /// Shown in the property browser, with -1 as the designer's default value; reads and writes
        /// go straight to the base TabOrder.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(-1)]
        public new int TabOrder
        {get
            {
                int Result = base.TabOrder;
                return Result;
            }
            set
            {
                base.TabOrder = value;
            }}
        public CustomComboBoxWAP()
        {
        }
        public CustomComboBoxWAP([In]TPlatformComponent AOwner) : base(AOwner)
        {
        }
        /// <summary>
        /// This accessor pair and the methods below expose base members as protected internal, and
        /// the explicit IIWInputControl members forward to them.
        /// </summary>
        protected internal ControlEncode get_ControlEncode()
        {
            ControlEncode Result = base.ControlEncode;
            return Result;
        }
        protected internal void set_ControlEncode(ControlEncode AValue)
        {
            base.ControlEncode = AValue;
        }
        /// <summary>
        /// Forwards the uploaded file to the base class; the combo box adds no handling of its own.
        /// </summary>
        protected internal void SetFileValue([In]THTTPFile AFile)
        {
            base.SetFileValue(AFile);
        }
        void IIWInputControl.SetFileValue([System.Runtime.InteropServices.In]THTTPFile AFile)
        {
            SetFileValue(AFile);
        }
        protected internal bool get_NonEditableAsLabel()
        {
            bool Result = base.NonEditableAsLabel;
            return Result;
        }
        protected internal void set_NonEditableAsLabel(bool AValue)
        {
            base.NonEditableAsLabel = AValue;
        }
        /// <summary>
        /// The base class fills ANames with the input names this control answers to.
        /// </summary>
        protected internal void GetInputControlNames([In]TStringList ANames)
        {
            base.GetInputControlNames(ANames);
        }
        void IIWInputControl.GetInputControlNames([System.Runtime.InteropServices.In]TStringList ANames)
        {
            GetInputControlNames(ANames);
        }
        /// <summary>
        /// Answers whether a submitted input name belongs to this control, as the base class
        /// decides.
        /// </summary>
        protected internal bool IsForThisControl([In]string AName)
        {
            bool Result = base.IsForThisControl(AName);
            return Result;
        }
        bool IIWInputControl.IsForThisControl([System.Runtime.InteropServices.In]string AName)
        {
            return this.IsForThisControl(AName);
        }
        #region Initialization

        /// <summary>
        /// Makes sure the CompListBoxWAP unit's class constructor has run before this control is
        /// used.
        /// </summary>
        static CustomComboBoxWAP()
        {
            RuntimeHelpers.RunClassConstructor(typeof(CompListBoxWAP).TypeHandle);
        }
        #endregion
    }

    [TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
    public class PaintHandlerLinkWAP : PaintHandlerDsn
    {
        /// <summary>
        /// Factory for the link paint handler, held in Instance123 and chained to the shared
        /// PaintHandlerDsn factory Instance108.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class PaintHandlerLinkWAPFactory : PaintHandlerDsn.PaintHandlerDsnFactory
        {
            public static PaintHandlerLinkWAP.PaintHandlerLinkWAPFactory Instance123;
            public PaintHandlerLinkWAPFactory()
            {
                FInstanceTypeHandle = typeof(PaintHandlerLinkWAP).TypeHandle;
                FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
            }
            static PaintHandlerLinkWAPFactory()
            {
                // Instance123 is set before the handler's class constructor, and through it
                // DsnPaintHandlers', runs.
                PaintHandlerLinkWAP.PaintHandlerLinkWAPFactory.Instance123 = new PaintHandlerLinkWAP.PaintHandlerLinkWAPFactory();
                RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerLinkWAP).TypeHandle);
            }
            /// <summary>
            /// Builds a handler bound to AControl; Paint later expects that control to be a
            /// LinkBaseWAP.
            /// </summary>
            public override object CreateHandler([In]NETBaseControl AControl)
            {
                object Result = new PaintHandlerLinkWAP(AControl);
                return Result;
            }
        }
        /// <summary>
        /// Draws the link caption at the top-left with a clear brush, so the background is not
        /// filled. The cast throws if the bound control is not a LinkBaseWAP.
        /// </summary>
        public override void Paint()
        {
            LinkBaseWAP lLink = (LinkBaseWAP)Control;
            TCanvas lCanvas = this.ControlCanvas;
            lCanvas.Brush.Style = (TBrushStyle.bsClear);
            // Underline is added to the current font style rather than replacing it, so bold or
            // italic already set on the canvas stays.
            lCanvas.Font.Style = lCanvas.Font.Style | (TFontStyles.fsUnderline);
            lCanvas.TextOut(0, 0, lLink.Caption);
        }
        static PaintHandlerLinkWAP()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DsnPaintHandlers).TypeHandle);
        }
        public PaintHandlerLinkWAP([In]NETBaseControl AControl) : base(AControl)
        {
        }
    }

    [TUnitName("Torrerix.Intraweb.WAPControls")]
    public class LinkBaseWAP : CustomControlWAP
    {
        /// <summary>
        /// Factory for LinkBaseWAP, held in Instance68 and chained to the CustomControlWAP factory
        /// Instance26.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class LinkBaseWAPFactory : CustomControlWAP.CustomControlWAPFactory
        {
            public static LinkBaseWAP.LinkBaseWAPFactory Instance68;
            public LinkBaseWAPFactory()
            {
                FInstanceTypeHandle = typeof(LinkBaseWAP).TypeHandle;
                FClassParent = CustomControlWAP.CustomControlWAPFactory.Instance26;
            }
            static LinkBaseWAPFactory()
            {
                LinkBaseWAP.LinkBaseWAPFactory.Instance68 = new LinkBaseWAP.LinkBaseWAPFactory();
                RuntimeHelpers.RunClassConstructor(typeof(LinkBaseWAP).TypeHandle);
            }
            public override object CreateInstance()
            {
                object Result = new LinkBaseWAP();
                return Result;
            }
            public override object CreateInstance([In]TPlatformComponent AOwner)
            {
                object Result = new LinkBaseWAP(AOwner);
                return Result;
            }
        }
        /// <summary>
        /// Base setup runs first, then the default link size of 65 by 17 is applied.
        /// </summary>
        protected internal override void InitControl()
        {
            base.InitControl();
            Width = 65;
            Height = 17;
        }
        /// <summary>
        /// Text reads and writes go through these virtual methods, so a subclass can change what
        /// Text maps to. By default Text is just the Caption.
        /// </summary>
        protected internal virtual string getText()
        {
            string Result = Caption;
            return Result;
        }
        /// <summary>
        /// Invalidate is needed so the new caption is repainted; the Paint of PaintHandlerLinkWAP
        /// draws Caption.
        /// </summary>
        protected internal virtual void setText([In]string AValue)
        {
            Caption = AValue;
            Invalidate();
        }
        [BrowsableAttribute(false)]
        public string Text
        {get
            {
                string Result = getText();
                return Result;
            }
            set
            {
                setText(value);
            }}
        /// <summary>
        /// Redeclared only to mark Enabled as browsable; the value is the base one.
        /// </summary>
        [BrowsableAttribute(true)]
        public new bool Enabled
        {get
            {
                bool Result = base.Enabled;
                return Result;
            }
            set
            {
                base.Enabled = value;
            }}
        public LinkBaseWAP()
        {
        }
        public LinkBaseWAP([In]TPlatformComponent AOwner) : base(AOwner)
        {
        }
        #region Initialization

        /// <summary>
        /// Makes sure the WAPControls unit's class constructor has run first.
        /// </summary>
        static LinkBaseWAP()
        {
            RuntimeHelpers.RunClassConstructor(typeof(WAPControls).TypeHandle);
        }
        #endregion
    }

    [TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
    public class PaintHandlerImageWAP : PaintHandlerDsn
    {
        /// <summary>
        /// Factory for the image paint handler, held in Instance120 and chained to Instance108.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class PaintHandlerImageWAPFactory : PaintHandlerDsn.PaintHandlerDsnFactory
        {
            public static PaintHandlerImageWAP.PaintHandlerImageWAPFactory Instance120;
            public PaintHandlerImageWAPFactory()
            {
                FInstanceTypeHandle = typeof(PaintHandlerImageWAP).TypeHandle;
                FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
            }
            static PaintHandlerImageWAPFactory()
            {
                PaintHandlerImageWAP.PaintHandlerImageWAPFactory.Instance120 = new PaintHandlerImageWAP.PaintHandlerImageWAPFactory();
                RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerImageWAP).TypeHandle);
            }
            public override object CreateHandler([In]NETBaseControl AControl)
            {
                object Result = new PaintHandlerImageWAP(AControl);
                return Result;
            }
        }
        /// <summary>
        /// Three cases: no Picture draws nothing; a Picture without a Graphic draws an outline plus
        /// a resource named after the control's runtime class; otherwise the graphic is drawn
        /// unscaled at 0,0.
        /// </summary>
        public override void Paint()
        {
            CustomImageWAP lImage = (CustomImageWAP)Control;
            TCanvas lParentCanvas = this.ControlCanvas;
            if (null == lImage.Picture)
            {
                return;
            }
            if (null == lImage.Picture.Graphic)
            {
                this.DrawOutline(0, 0, lImage.Width, lImage.Height, (TColor)12632256);
                // GetType gives the runtime class, so a subclass of CustomImageWAP looks up a
                // resource under its own class name.
                string lClassName = lImage.GetType().Name;
                // Centers a 24 by 24 resource: for an 89 by 112 control it lands at (65/2, 88/2) =
                // (32, 44). Controls smaller than 24 get a negative offset.
                this.DrawResource(lClassName, ((lImage.Width - 24) / 2), (lImage.Height - 24) / 2);
            }
            else
            {
                lParentCanvas.Draw(0, 0, lImage.Picture.Graphic);
            }
        }
        static PaintHandlerImageWAP()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DsnPaintHandlers).TypeHandle);
        }
        public PaintHandlerImageWAP([In]NETBaseControl AControl) : base(AControl)
        {
        }
    }

    [TUnitName("Torrerix.Intraweb.ExtCtrlsWAP")]
    public partial class CustomImageWAP : CustomControlWAP
    {
        /// <summary>
        /// Factory for CustomImageWAP, held in Instance55 and chained to the CustomControlWAP
        /// factory Instance26.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class CustomImageWAPFactory : CustomControlWAP.CustomControlWAPFactory
        {
            public static CustomImageWAP.CustomImageWAPFactory Instance55;
            public CustomImageWAPFactory()
            {
                FInstanceTypeHandle = typeof(CustomImageWAP).TypeHandle;
                FClassParent = CustomControlWAP.CustomControlWAPFactory.Instance26;
            }
            static CustomImageWAPFactory()
            {
                CustomImageWAP.CustomImageWAPFactory.Instance55 = new CustomImageWAP.CustomImageWAPFactory();
                RuntimeHelpers.RunClassConstructor(typeof(CustomImageWAP).TypeHandle);
            }
            public override object CreateInstance()
            {
                object Result = new CustomImageWAP();
                return Result;
            }
            public override object CreateInstance([In]TPlatformComponent AOwner)
            {
                object Result = new CustomImageWAP(AOwner);
                return Result;
            }
        }
        /// <summary>
        /// Markup-related settings for the image. All but FPicture, FImage and FAlign are plain
        /// strings or flags with no effect on painting here.
        /// </summary>
        protected internal string FAltText;
        protected internal WebPicture FPicture;
        protected internal bool FUseSize;
        protected internal string FVSpace;
        protected internal string FHSpace;
        protected internal string FLocalsrc;
        protected internal TWAPImgAlign FAlign;
        /// <summary>
        /// The .NET image last given to Image; SetImage copies its content into FPicture's Graphic,
        /// so the two are separate objects.
        /// </summary>
        protected internal Image FImage;
        /// <summary>
        /// Allows auto-sizing only outside design mode, with AutoSize on and a picture whose width
        /// and height are both positive. It does not write VNewWidth or VNewHeight.
        /// </summary>
        protected internal override bool CanAutoSize([In]ref int VNewWidth, [In]ref int VNewHeight)
        {
            bool Result = true;
            Result = false;
            if (null != FPicture)
            {
                if (!IsDesignMode && (AutoSize == (true)))
                {
                    if ((FPicture.Width > (0)) && (FPicture.Height > (0)))
                    {
                        Result = true;
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// SetPicture, SetImage and PictureChanged all dereference FPicture, so it has to exist
        /// before them. This creates it and hooks PictureChanged to its OnChange.
        /// </summary>
        protected internal void CreatePicture()
        {
            FPicture = new WebPicture();
            FPicture.set_OnChange(new Elrevia.Vcl.TNotifyEvent(PictureChanged));
        }
        /// <summary>
        /// Unlike CanAutoSize, this does not check IsDesignMode. With AutoSize on and a picture of
        /// positive size, it resizes to the picture while keeping Left and Top, then repaints in
        /// every case.
        /// </summary>
        protected internal void PictureChanged([In]object ASender)
        {
            if (AutoSize)
            {
                if ((FPicture.Width > 0) && (FPicture.Height > 0))
                {
                    SetBounds(Left, Top, this.FPicture.Width, FPicture.Height);
                }
            }
            Invalidate();
        }
        /// <summary>
        /// Copies AValue into the existing FPicture with Assign instead of replacing the reference,
        /// so the OnChange handler attached to FPicture stays in place.
        /// </summary>
        protected internal void SetPicture([In]WebPicture AValue)
        {
            FPicture.Assign(AValue);
        }
        /// <summary>
        /// FImage is stored before the conversion, so it stays set even if the conversion throws. A
        /// null image clears the Graphic instead.
        /// </summary>
        protected internal void SetImage([In]Image AValue)
        {
            FImage = AValue;
            if (null != FImage)
            {
                MemoryStream lStream = new MemoryStream();
                try
                {
                    // The image is encoded as BMP into memory so it can be loaded into a TBitmap
                    // through a TCLRStreamWrapper.
                    FImage.Save(lStream, ImageFormat.Bmp);
                    TCLRStreamWrapper lSW = new TCLRStreamWrapper(lStream);
                    try
                    {
                        FPicture.Graphic = new TBitmap();
                        // Save leaves the stream at its end; without rewinding, LoadFromStream
                        // would read nothing.
                        lSW.Position = 0;
                        FPicture.Graphic.LoadFromStream(lSW);
                    }
                    finally
                    {
                        // The wrapper is freed in the inner finally, before the memory stream it
                        // wraps is freed in the outer one.
                        lSW.Free();
                    }
                }
                finally
                {
                    TObjectHelper.Free(lStream);
                }
            }
            else
            {
                FPicture.Graphic = null;
            }
        }
        /// <summary>
        /// Defaults: AutoSize and UseSize on, 89 by 112, bottom alignment, and empty strings,
        /// matching the DefaultValue("") attributes below.
        /// </summary>
        protected internal override void InitControl()
        {
            base.InitControl();
            AutoSize = (true);
            FUseSize = true;
            Width = 89;
            Height = 112;
            FAlign = (TWAPImgAlign.twiaBottom);
            FAltText = "";
            FVSpace = "";
            FHSpace = "";
        }
        /// <summary>
        /// Null and "" compare equal here, so changing one to the other keeps the old value. Unlike
        /// SetAlign, nothing is repainted.
        /// </summary>
        protected internal void SetVSpace([In]string AValue)
        {
            if (0 != string.CompareOrdinal(FVSpace ?? string.Empty, AValue ?? string.Empty))
            {
                FVSpace = AValue;
            }
        }
        protected internal void SetHSpace([In]string AValue)
        {
            if (0 != string.CompareOrdinal(FHSpace ?? string.Empty, AValue ?? string.Empty))
            {
                FHSpace = AValue;
            }
        }
        protected internal void SetLocalSrc([In]string AValue)
        {
            if (0 != string.CompareOrdinal(FLocalsrc ?? string.Empty, AValue ?? string.Empty))
            {
                FLocalsrc = AValue;
            }
        }
        /// <summary>
        /// Repaints only when the alignment really changes.
        /// </summary>
        protected internal void SetAlign([In]TWAPImgAlign Value)
        {
            if (FAlign != Value)
            {
                FAlign = Value;
                Invalidate();
            }
        }
        /// <summary>
        /// Follows the ShouldSerialize naming pattern that designers use to decide whether a
        /// property is persisted: Image is written only when it is set.
        /// </summary>
        protected internal bool ShouldSerializeImage()
        {
            bool Result = FImage != null;
            return Result;
        }
        [BindableAttribute(true)]
        protected internal Image Image
        {get
            {
                Image Result = FImage;
                return Result;
            }
            set
            {
                SetImage(value);
            }}
        /// <summary>
        /// FreeAndNil takes a ref to object, so FPicture goes through an object local and comes
        /// back null. This runs whatever ADispose is, before the base dispose.
        /// </summary>
        protected override void Dispose(bool ADispose)
        {
            object lPicture = FPicture;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref lPicture);
            FPicture = lPicture as WebPicture;
            base.Dispose(ADispose);
        }
        [BrowsableAttribute(false)]
        public WebPicture Picture
        {get
            {
                WebPicture Result = FPicture;
                return Result;
            }
            set
            {
                SetPicture(value);
            }}
        [BrowsableAttribute(false)]
        public string Localsrc
        {get
            {
                string Result = FLocalsrc;
                return Result;
            }
            set
            {
                SetLocalSrc(value);
            }}
        [BrowsableAttribute(true)]
        [DefaultValueAttribute("")]
        public string AltText
        {get
            {
                string Result = FAltText;
                return Result;
            }
            set
            {
                FAltText = value;
            }}
        [DefaultValueAttribute("")]
        [BrowsableAttribute(true)]
        public string VSpace
        {get
            {
                string Result = FVSpace;
                return Result;
            }
            set
            {
                SetVSpace(value);
            }}
        [BrowsableAttribute(true)]
        [DefaultValueAttribute("")]
        public string HSpace
        {get
            {
                string Result = FHSpace;
                return Result;
            }
            set
            {
                SetHSpace(value);
            }}
        [BrowsableAttribute(true)]
        public TWAPImgAlign Align
        {get
            {
                TWAPImgAlign Result = FAlign;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]set
            {
                SetAlign(value);
            }}
        [DefaultValueAttribute((short)(-1))]
        [BrowsableAttribute(true)]
        public new bool AutoSize
        {get
            {
                bool Result = base.AutoSize;
                return Result;
            }
            set
            {
                base.AutoSize = value;
            }}
        /// <summary>
        /// Passes straight to the base get_ExtraTagParams and set_ExtraTagParams, only marking the
        /// property browsable.
        /// </summary>
        [BrowsableAttribute(true)]
        public virtual TDotNetStringList ExtraTagParams
        {get
            {
                TDotNetStringList Result = base.get_ExtraTagParams();
                return Result;
            }
            [param: System.Runtime.InteropServices.In]set
            {
                base.set_ExtraTagParams(value);
            }}
        [BrowsableAttribute(true)]
        public bool UseSize
        {get
            {
                bool Result = FUseSize;
                return Result;
            }
            set
            {
                FUseSize = value;
            }}
        public CustomImageWAP()
        {
        }
        public CustomImageWAP([In]TPlatformComponent AOwner) : base(AOwner)
        {
        }
        #region Initialization

        static CustomImageWAP()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ExtCtrlsWAP).TypeHandle);
        }
        #endregion
    }

    [TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
    public class PaintHandlerFile : PaintHandlerDsn
    {
        /// <summary>
        /// Factory for the file-upload paint handler, held in Instance116 and chained to
        /// Instance108.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class PaintHandlerFileFactory : PaintHandlerDsn.PaintHandlerDsnFactory
        {
            public static PaintHandlerFile.PaintHandlerFileFactory Instance116;
            public PaintHandlerFileFactory()
            {
                FInstanceTypeHandle = typeof(PaintHandlerFile).TypeHandle;
                FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
            }
            static PaintHandlerFileFactory()
            {
                PaintHandlerFile.PaintHandlerFileFactory.Instance116 = new PaintHandlerFile.PaintHandlerFileFactory();
                RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerFile).TypeHandle);
            }
            public override object CreateHandler([In]NETBaseControl AControl)
            {
                object Result = new PaintHandlerFile(AControl);
                return Result;
            }
        }
        /// <summary>
        /// For a FileUpload, draws a text field and a button side by side, centered vertically; any
        /// other control falls back to the base Paint. For example, Width 200 and Height 30 give
        /// button width min(50, 75) = 50, field height min(23, 26) = 23 and field top 7 / 2 = 3.
        /// </summary>
        public override void Paint()
        {
            if (!(Control is FileUpload))
            {
                base.Paint();
                return;
            }
            FileUpload lFileUpload = (FileUpload)Control;
            TCanvas lCanvas = this.ControlCanvas;
            int lButtonWidth = System.Math.Min(lFileUpload.Width / 4, 75);
            this.SetCanvasFont(lFileUpload.WebFont);
            int lFieldHeight = System.Math.Min(23, lFileUpload.Height - 4);
            int lFieldTop = (lFileUpload.Height - lFieldHeight) / 2;
            // Button area sits at the right edge: with the numbers above it is (150, 3, 200, 26),
            // and InflateRect by -4 horizontally narrows it to (154, 3, 196, 26).
            TRect lRect = Elrevia.Vcl.Units.Types.Rect(lFileUpload.Width - lButtonWidth, lFieldTop, lFileUpload.Width, lFieldTop + lFieldHeight);
            DsnPaint.InflateRect(ref lRect, -4, 0);
            DrawCaptionButton(this, ColorUnit.fromTColor((TColor)(-16777201)), this.ControlCanvas, lRect, string.Intern(@""));
            // Field frame spans from the left edge up to the button, (0, 3, 150, 26) in the
            // example.
            this.Draw3DBox(Elrevia.Vcl.Units.Types.Rect(0, lFieldTop, lFileUpload.Width - lButtonWidth, lFieldTop + lFieldHeight), 1, (TColor)12632256, (TSidesSet)12);
            lCanvas.Brush.Style = TBrushStyle.bsSolid;
            // Uses the control's BGColor unless it converts to either of two excluded TColor
            // values, in which case a fixed fallback color fills the field.
            if ((ColorUnit.toTColor(lFileUpload.BGColor) != (TColor)536870911) && (ColorUnit.toTColor(lFileUpload.BGColor) != (TColor)(-1)))
            {
                lCanvas.Brush.Color = ColorUnit.toTColor(lFileUpload.BGColor);
            }
            else
            {
                lCanvas.Brush.Color = (TColor)16777215;
            }
            // Fills inside the frame, 2 pixels in on each side: (2, 5, 148, 24) in the example.
            this.ControlCanvas.FillRect(Elrevia.Vcl.Units.Types.Rect(2, lFieldTop + 2, lFileUpload.Width - lButtonWidth - 2, lFieldTop + lFieldHeight - 2));
        }
        /// <summary>
        /// Draws a button frame, fills the inner rectangle DrawButton returns, then centers the
        /// caption clipped to it. The same two excluded colors as in Paint select a fallback fill.
        /// </summary>
        private static void DrawCaptionButton([In] PaintHandlerFile AHandler, Color AColor, TCanvas ACanvas, TRect ARect, string ACaption)
        {
            ARect = AHandler.DrawButton(ARect, 1, false, false);
            if ((ColorUnit.toTColor(AColor) != (TColor)536870911) && (ColorUnit.toTColor(AColor) != (TColor)(-1)))
            {
                ACanvas.Brush.Color = ColorUnit.toTColor(AColor);
            }
            else
            {
                ACanvas.Brush.Color = (TColor)(-16777201);
            }
            ACanvas.FillRect(ARect);
            ACanvas.TextFlags = 0;
            // Centers horizontally, but Max keeps text from starting left of the button: in a
            // 42-wide rect starting at 154, text 20 wide starts at 154 + 11 = 165, while text 60
            // wide would give 154 - 9 = 145 and is held at 154.
            int lLeft = System.Math.Max(ARect.Left, ARect.Left + (ARect.Right - ARect.Left - ACanvas.TextWidth(ACaption)) / 2);
            // Same centering and clamping vertically against the top edge.
            int lTop = System.Math.Max(ARect.Top, ARect.Top + (ARect.Bottom - ARect.Top - ACanvas.TextHeight(ACaption)) / 2);
            ACanvas.TextRect(ARect, lLeft, lTop, ACaption);
        }
        static PaintHandlerFile()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DsnPaintHandlers).TypeHandle);
        }
        public PaintHandlerFile([In]NETBaseControl AControl) : base(AControl)
        {
        }
    }

    [TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
    public class PaintHandlerRadioGroup32 : PaintHandlerDsn
    {
        /// <summary>
        /// Factory for the radio group paint handler, held in Instance133 and chained to
        /// Instance108.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class PaintHandlerRadioGroup32Factory : PaintHandlerDsn.PaintHandlerDsnFactory
        {
            public static PaintHandlerRadioGroup32.PaintHandlerRadioGroup32Factory Instance133;
            public PaintHandlerRadioGroup32Factory()
            {
                FInstanceTypeHandle = typeof(PaintHandlerRadioGroup32).TypeHandle;
                FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
            }
            static PaintHandlerRadioGroup32Factory()
            {
                PaintHandlerRadioGroup32.PaintHandlerRadioGroup32Factory.Instance133 = new PaintHandlerRadioGroup32.PaintHandlerRadioGroup32Factory();
                RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerRadioGroup32).TypeHandle);
            }
            public override object CreateHandler([In]NETBaseControl AControl)
            {
                object Result = new PaintHandlerRadioGroup32(AControl);
                return Result;
            }
        }
        /// <summary>
        /// An empty group draws only an outline. Otherwise each item gets a checked or unchecked
        /// radio resource, chosen by ItemIndex, with its caption 14 pixels to the right, stepping
        /// right or down by Layout.
        /// </summary>
        public override void Paint()
        {
            CustomRadioGroup32 lRadio = (CustomRadioGroup32)Control;
            if ((lRadio.Items.Count) == 0)
            {
                this.DrawOutline((TColor)12632256);
            }
            else
            {
                int lCheckSize = 0;
                int lSpacing = 0;
                int lHorizSpacing = 0;
                int lLeft = 0;
                int lTop = 0;
                TCanvas lCanvas = null;
                string lHorizCaptions = "";
                this.SetTransparent();
                lCanvas = this.ControlCanvas;
                this.SetCanvasFont(lRadio.WebFont);
                lTop = 0;
                lLeft = 0;
                lHorizCaptions = string.Intern(@"");
                if (lRadio.Items.Count > (0))
                {
                    lHorizCaptions = lRadio.Items.get_Strings(0);
                }
                // Spacing comes from the first caption alone: text height 13 and width 40 give a
                // check size of 13, a vertical step of 15 and a horizontal step of 58. Every
                // column uses that same width, whatever the length of later captions.
                lCheckSize = Math.Max(lCanvas.TextHeight(lHorizCaptions), (12));
                lSpacing = lCheckSize + (2);
                lHorizSpacing = lCanvas.TextWidth(lHorizCaptions) + (18);
                for (int i = 0; i <= lRadio.Items.Count - 1; i++)
                {
                    // Only the item at ItemIndex is drawn checked; an ItemIndex of -1 or out of
                    // range leaves every item unchecked.
                    string lResourceName = lRadio.ItemIndex == i ? string.Intern(@"RadioChecked") : string.Intern(@"RadioUnChecked");
                    this.DrawResource(lResourceName, lLeft, lTop);
                    lCanvas.TextOut(lLeft + (14), lTop, lRadio.Items.get_Strings(i));
                    if (lRadio.Layout == RadioGroupLayout.glHorizontal)
                    {
                        lLeft += lHorizSpacing;
                    }
                    else
                    {
                        lTop += lSpacing;
                    }
                }
            }
        }
        static PaintHandlerRadioGroup32()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DsnPaintHandlers).TypeHandle);
        }
        public PaintHandlerRadioGroup32([In]NETBaseControl AControl) : base(AControl)
        {
        }
    }
}
