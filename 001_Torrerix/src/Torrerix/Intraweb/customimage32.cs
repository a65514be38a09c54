/*
 * A web image control that holds a WebPicture, can also take a System.Drawing Image, and acts as a
 * submit control. Assigning Image saves it as a bitmap into memory and loads that into the
 * picture's graphic. Any picture change then reaches PictureChanged, which sizes the control to
 * the picture when AutoSize is on and redraws it. Submit stores the submitted value before calling
 * DoClick, so click code can read it through GetSubmitParam.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.ExtCtrls32")]
	public partial class CustomImage32 : CustomControl32, IIWSubmitControl
	{
		protected internal string FAltText;
		protected internal WebPicture FPicture;
		/// <summary>
		/// True by default; it is only stored and read here.
		/// </summary>
		protected internal bool FUseSize;
		protected internal string FSubmitParam;
		// Used by the Image property
		protected internal Image FImage;

		/// <summary>
		/// Auto-sizing is allowed only outside design mode, with AutoSize on and a picture of
		/// positive width and height. The ref size arguments are left unchanged here.
		/// </summary>
		protected internal override bool CanAutoSize(ref int VNewWidth, ref int VNewHeight)
		{
			bool Result = false;

			if ((FPicture != null) && (!IsDesignMode) && (AutoSize == true))
			{
				if ((FPicture.Width > 0)
					&& (FPicture.Height > 0))
				{
					Result = true;
				}
			}

			return Result;
		}

		/// <summary>
		/// Hooks OnChange, so later changes made through SetPicture or SetImage reach
		/// PictureChanged.
		/// </summary>
		protected internal void CreatePicture()
		{
			FPicture = new WebPicture();
			FPicture.set_OnChange(new TNotifyEvent(this.PictureChanged));
		}

		/// <summary>
		/// With AutoSize on and a picture of positive size, the control takes the picture's width
		/// and height and keeps its position. Example: a 200 by 50 picture on an 89 by 112 control
		/// makes it 200 by 50. A zero-sized picture leaves the bounds as they are.
		/// </summary>
		protected internal void PictureChanged(object ASender)
		{
			if (AutoSize)
			{
				if ((FPicture.Width > 0) && (FPicture.Height > 0))
				{
					int oldLeft = Left;
					SetBounds(oldLeft, Top, FPicture.Width, FPicture.Height);
				}

			}

			Invalidate();
		}

		protected internal void SetPicture(WebPicture AValue)
		{
			// Calls Assign on the existing FPicture instead of replacing it, so the OnChange hook
			// from CreatePicture stays attached.
			FPicture.Assign(AValue);
		}

		/// <summary>
		/// FPicture must already exist. A non-null image is saved as BMP into a memory stream and
		/// loaded into a new TBitmap graphic; a null image clears the graphic.
		/// </summary>
		protected internal void SetImage(Image AValue)
		{
			FImage = AValue;

			if (FImage != null)
			{
				MemoryStream MSm = new MemoryStream();
				try
				{
					FImage.Save((Stream)MSm, System.Drawing.Imaging.ImageFormat.Bmp);

					TCLRStreamWrapper Strm = new TCLRStreamWrapper((Stream)MSm);
					try
					{
						FPicture.Graphic = new TBitmap();
						// Save leaves the stream positioned at its end, so Position is reset to 0
						// for the load to start at the first byte.
						Strm.Position = 0;
						FPicture.Graphic.LoadFromStream(Strm);
					}
					finally
					{
						// Frees the wrapper; the memory stream itself is freed in the outer
						// finally.
						Strm.Free();
					}
				}
				finally
				{
					TObjectHelper.Free(MSm);
				}
			}
			else
				FPicture.Graphic = null;
		}

		/// <summary>
		/// These defaults match the DefaultValue attributes on AutoSize and AltText.
		/// </summary>
		protected internal override void InitControl()
		{
			base.InitControl();
			FNeedsFormTag = true;
			AutoSize = true;
			FUseSize = true;
			Width = 89;
			Height = 112;
			FAltText = "";
		}

		protected internal override void Submit([In]string AValue)
		{
			// Stored before DoClick, so code run by the click can read it through GetSubmitParam.
			FSubmitParam = AValue;
			DoClick();
		}

		/// <summary>
		/// Follows the ShouldSerialize naming pattern of System.ComponentModel, so Image is
		/// serialized only while one is set.
		/// </summary>
		protected internal bool ShouldSerializeImage()
		{
			bool Result = false;
			
			if (FImage != null)
				Result = true;

			return Result;
		}

		[Bindable(true)]
		protected internal Image Image
		{
			get
			{
				Image Result = FImage;
				
				return Result;
			}
			set
			{
				SetImage(value);
			}
		}

		protected override void Dispose([In]bool ADispose)
		{
			// Frees the picture, leaving the field null, before base disposal.
			object VPicture = FPicture;
			SysUtils.FreeAndNil(ref VPicture);
			FPicture = VPicture as WebPicture;

			base.Dispose(ADispose);
		}

		public string GetSubmitParam()
		{
			string Result = FSubmitParam;
			return Result;
		}

        [Browsable(false)]
		public WebPicture Picture
		{
			get
			{
				WebPicture Result = FPicture;
				return Result;
			}
			set
			{
				SetPicture(value);
			}
		}

        [Browsable(true), DefaultValue("")]
		public string AltText
		{
			get
			{
				string Result = FAltText;
				
				return Result;
			}
			set
			{
				FAltText = value;
			}
		}

        [Browsable(true), DefaultValue(true)]
		public new bool AutoSize
		{
			get
			{
				bool Result = base.AutoSize;
				
				return Result;
			}
			set
			{
				base.AutoSize = value;
			}
		}

        [Browsable(true)]
		public override TDotNetStringList ExtraTagParams
		{
			get
			{
				TDotNetStringList Result = base.ExtraTagParams;
				
				return Result;
			}
			[param: In]
			set
			{
				base.ExtraTagParams = value;
			}
		}

        [Browsable(true)]
		public bool UseSize
		{
			get
			{
				bool Result = FUseSize;
				
				return Result;
			}
			set
			{
				FUseSize = value;
			}
		}

		/// <summary>
		/// Synchronized locks on the instance for each call, as do the OnClick event accessors
		/// below.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public EventHandler get_OnClick()
		{
			EventHandler Result = base.get_OnClick();
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(EventHandler Value)
		{
			base.set_OnClick(Value);
		}
		

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class CustomImageFactory : CustomControl32.CustomControl32Factory
		{
			// Methods
			public CustomImageFactory()
			{
				this.FInstanceTypeHandle = typeof(CustomImage32).TypeHandle;
				this.FClassParent = CustomControl32.CustomControl32Factory.Prototype;
			}
		
			// Fields
			public static CustomImage32.CustomImageFactory Instance54;
		
			// Methods
			public override object CreateInstance()
			{
				object Result;
				Result = new CustomImage32();
				return Result;
			}
		
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result;
				Result = new CustomImage32(AOwner);
				return Result;
			}
		
			// Class Constructor
		
			static CustomImageFactory()
			{
				// Creates the single factory, then forces CustomImage32's static constructor,
				// which in turn runs ExtCtrls32's.
				Instance54 = new CustomImage32.CustomImageFactory();
				RuntimeHelpers.RunClassConstructor(typeof(CustomImage32).TypeHandle);
			}
		}
        static CustomImage32()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls32).TypeHandle);
        }
		public CustomImage32()
		{
		}
		
		public CustomImage32(TPlatformComponent AOwner)
			: base(AOwner)
		{
		}
		
		protected internal TSubmitProc getSubmitProc()
		{
			TSubmitProc Result;
			Result = base.getSubmitProc();
			return Result;
		}
		/// <summary>
		/// Explicit interface member that returns the base class's submit procedure.
		/// </summary>
		TSubmitProc IIWSubmitControl.getSubmitProc()
		{
			return this.getSubmitProc();
		}
		

		public event EventHandler OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnClick += value; 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnClick -= value;
			}
		}
	}
}
