namespace Torrerix.Intraweb
{
	using System;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using Torrerix.Intraweb.Units;
	using System.Runtime.InteropServices;
	using System.Drawing;
	using System.ComponentModel;
	
	/// <summary>
	/// This component implements the ActiveX or EMBED flash.  
	/// </summary>
	/// <remarks>
	/// The flash (FSW) file should be added using FlashFile property.  
	/// If browser is Netscape, the flash file will be rendered as an EMBED tag.
	/// Otherwise the flash file will be implemented by an ActiveX technology.  
	/// Refer to ShockWave for plugin specifications.
	/// </remarks>
	[TUnitNameAttribute("Torrerix.Intraweb.CompFlash")]
	public class CustomFlash : CustomObject
	{
		protected internal FlashAlign FAlign;
		protected internal bool FAutoPlay;
		protected internal Color FBGColor;
		protected internal bool FEnableMenu;
		protected internal FileReference FFlashFile;
		protected internal bool FLoop;
		protected internal FlashQuality FQuality;
		protected internal FlashSAlign FSAlign;
		protected internal FlashScale FScale;
		protected internal bool FSWLiveConnect;
		
		protected internal void SetFlashFile([In] FileReference AValue)
		{
			this.FFlashFile.Assign(AValue);
		}
		
		protected internal override void InitControl()
		{
			base.InitControl();
			{
				CustomFlash _with1 = this;
				_with1.FQuality = FlashQuality.fqHigh;
				this.Width = 468;
				this.Height = 60;
				this.FClassID = string.Intern("clsid:D27CDB6E-AE6D-11cf-96B8-444553540000");
				this.FCodeBase = string.Intern("http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=6,0,29,0");
				{
					CustomFlash _with2 = this;
					_with2.FAutoPlay = true;
					_with2.FBGColor = ColorUnit.fromTColor(TColor.clNone);
					_with2.FEnableMenu = true;
					_with2.FFlashFile = new FileReference();
					_with2.FLoop = true;
				}
				this.FPluginsPage = string.Intern("http://www.macromedia.com/shockwave/download/download.cgi?P1_Prod_Version=ShockwaveFlash");
			}
		}
		
		protected override void Dispose(bool ADispose)
		{
			object tempObj = this.FFlashFile;
			SysUtils.FreeAndNil(ref tempObj);
			this.FFlashFile = (tempObj as FileReference);
			base.Dispose(ADispose);
		}
		
		public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
		{
			HTMLTag result = default(HTMLTag);
			Browser B = default(Browser);
			
			B = AContext.Browser;
			if (B == Browser.brNetscape)
			{
				this.RenderEMBED = true;
				this.FParams.Clear();
				{
					ObjectParam _with3 = this.FParams.Add();
					_with3.Name = string.Intern("SRC");
					_with3.Value = this.FlashFile.Location(Torrerix.Intraweb.Units.Global.GServerController.FilesURL);
				}
				this.FFileReference = this.FParams.Last.Value;
				{
					ObjectParam _with4 = this.FParams.Add();
					_with4.Name = string.Intern("PLAY");
					_with4.Value = SWSystem.iif(this.AutoPlay, string.Intern("true"), string.Intern("false"));
				}
				{
					ObjectParam _with5 = this.FParams.Add();
					_with5.Name = string.Intern("LOOP");
					_with5.Value = SWSystem.iif(this.Loop, string.Intern("true"), string.Intern("false"));
				}
				{
					ObjectParam _with6 = this.FParams.Add();
					_with6.Name = string.Intern("MENU");
					_with6.Value = SWSystem.iif(this.EnableMenu, string.Intern("true"), string.Intern("false"));
				}
				{
					ObjectParam _with7 = this.FParams.Add();
					_with7.Name = string.Intern("WMODE");
					_with7.Value = string.Intern("opaque");
				}
				{
					ObjectParam _with8 = this.FParams.Add();
					_with8.Name = string.Intern("QUALITY");
					_with8.Value = CompFlash.FlashQualityText(this.Quality);
				}
				{
					ObjectParam _with9 = this.FParams.Add();
					_with9.Name = string.Intern("BGCOLOR");
					_with9.Value = ColorUnit.ColorToRGBString(this.BGColor);
				}
				{
					ObjectParam _with10 = this.FParams.Add();
					_with10.Name = string.Intern("SCALE");
					_with10.Value = CompFlash.FlashScaleText(this.Scale);
				}
				{
					ObjectParam _with11 = this.FParams.Add();
					_with11.Name = string.Intern("SALIGN");
					_with11.Value = CompFlash.FlashSAlignText(this.SAlign);
				}
				{
					ObjectParam _with12 = this.FParams.Add();
					_with12.Name = string.Intern("ALIGN");
					_with12.Value = CompFlash.FlashAlignText(this.Align);
				}
				{
					ObjectParam _with13 = this.FParams.Add();
					_with13.Name = string.Intern("SWLIVECONNECT");
					_with13.Value = SWSystem.iif(this.SWLiveConnect, string.Intern("true"), string.Intern("false"));
				}
			}
			else
			{
				this.RenderEMBED = false;
				this.FParams.Clear();
				{
					ObjectParam _with14 = this.FParams.Add();
					_with14.Name = string.Intern("MOVIE");
					_with14.Value = this.FlashFile.Location(Torrerix.Intraweb.Units.Global.GServerController.FilesURL);
				}
				this.FFileReference = this.FParams.Last.Value;
				{
					ObjectParam _with15 = this.FParams.Add();
					_with15.Name = string.Intern("PLAY");
					_with15.Value = SWSystem.iif(this.AutoPlay, string.Intern("true"), string.Intern("false"));
				}
				{
					ObjectParam _with16 = this.FParams.Add();
					_with16.Name = string.Intern("LOOP");
					_with16.Value = SWSystem.iif(this.Loop, string.Intern("true"), string.Intern("false"));
				}
				{
					ObjectParam _with17 = this.FParams.Add();
					_with17.Name = string.Intern("MENU");
					_with17.Value = SWSystem.iif(this.EnableMenu, string.Intern("true"), string.Intern("false"));
				}
				{
					ObjectParam _with18 = this.FParams.Add();
					_with18.Name = string.Intern("WMODE");
					_with18.Value = string.Intern("opaque");
				}
				{
					ObjectParam _with19 = this.FParams.Add();
					_with19.Name = string.Intern("QUALITY");
					_with19.Value = CompFlash.FlashQualityText(this.Quality);
				}
				{
					ObjectParam _with20 = this.FParams.Add();
					_with20.Name = string.Intern("BGCOLOR");
					_with20.Value = ColorUnit.ColorToRGBString(this.BGColor);
				}
				{
					ObjectParam _with21 = this.FParams.Add();
					_with21.Name = string.Intern("SCALE");
					_with21.Value = CompFlash.FlashScaleText(this.Scale);
				}
				{
					ObjectParam _with22 = this.FParams.Add();
					_with22.Name = string.Intern("SALIGN");
					_with22.Value = CompFlash.FlashSAlignText(this.SAlign);
				}
				{
					ObjectParam _with23 = this.FParams.Add();
					_with23.Name = string.Intern("ALIGN");
					_with23.Value = CompFlash.FlashAlignText(this.Align);
				}
				{
					ObjectParam _with24 = this.FParams.Add();
					_with24.Name = string.Intern("SWLIVECONNECT");
					_with24.Value = SWSystem.iif(this.SWLiveConnect, string.Intern("true"), string.Intern("false"));
				}
			}
			result = base.RenderHTML(AContext);
			return result;
		}
		
		/// <summary>
		/// Flash render alignment.
		/// </summary>
		[Browsable(false)]
		public FlashAlign Align
		{
			get
			{
				return this.FAlign;
			}
			set
			{
				this.FAlign = value;
			}
		}
		
		/// <summary>
		/// Defines if the flash should autoplay on load.
		/// </summary>
		[Browsable(false)]
		public bool AutoPlay
		{
			get
			{
				return this.FAutoPlay;
			}
			set
			{
				this.FAutoPlay = value;
			}
		}
		
		/// <summary>
		/// Background color.
		/// </summary>
		[Browsable(false)]
		public Color BGColor
		{
			get
			{
				return this.FBGColor;
			}
			set
			{
				this.FBGColor = value;
			}
		}
		
		/// <summary>
		/// Enable or disable flash menu (right click).
		/// </summary>
		[Browsable(false)]
		public bool EnableMenu
		{
			get
			{
				return this.FEnableMenu;
			}
			set
			{
				this.FEnableMenu = value;
			}
		}
		
		/// <summary>
		/// Flash file (FSW).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FileReference FlashFile
		{
			get
			{
				return this.FFlashFile;
			}
			[param: In]
			set
			{
				this.SetFlashFile(value);
			}
		}
		
		/// <summary>
		/// Defines if the flash should loop after it ended.
		/// </summary>
		[Browsable(false)]
		public bool Loop
		{
			get
			{
				return this.FLoop;
			}
			set
			{
				this.FLoop = value;
			}
		}
		
		/// <summary>
		/// Flash rendering quality.
		/// </summary>
		[Browsable(false)]
		public FlashQuality Quality
		{
			get
			{
				return this.FQuality;
			}
			set
			{
				this.FQuality = value;
			}
		}
		
		/// <summary>
		/// Flash salign rendering.
		/// </summary>
		[Browsable(false)]
		public FlashSAlign SAlign
		{
			get
			{
				return this.FSAlign;
			}
			set
			{
				this.FSAlign = value;
			}
		}
		
		/// <summary>
		/// Flash scale rendering.
		/// </summary>
		[Browsable(false)]
		public FlashScale Scale
		{
			get
			{
				return this.FScale;
			}
			set
			{
				this.FScale = value;
			}
		}
		
		/// <summary>
		/// Flash SWLiveConnect property.  
		/// Only used for Netscape browser.
		/// </summary>
		[Browsable(false)]
		public bool SWLiveConnect
		{
			get
			{
				return this.FSWLiveConnect;
			}
			set
			{
				this.FSWLiveConnect = value;
			}
		}
		
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class CustomFlashInfo : CustomObject.CustomObjectFactory
		{
			public static CustomFlash.CustomFlashInfo Instance50;
			
			public CustomFlashInfo()
			{
				this.FInstanceTypeHandle = typeof(CustomFlash).TypeHandle;
				this.FClassParent = CustomObject.CustomObjectFactory.Instance3;
			}
			
			static CustomFlashInfo()
			{
				Instance50 = new CustomFlash.CustomFlashInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomFlash).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new CustomFlash();
				return result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object result = new CustomFlash(AOwner);
				return result;
			}
		}
		
		
		public CustomFlash()
		{
		}
		
		public CustomFlash(TPlatformComponent AOwner)
			: base(AOwner)
		{
		}
		static CustomFlash()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CompFlash).TypeHandle);
		}
	}
	
	/// <summary>
	/// This component can render any flash file.  
	/// The flash file should be added using FlashFile property.  
	/// If browser is Netscape, the flash file will be rendered as an EMBED tag.  
	/// Otherwise the flash file will be implemented by an ActiveX technology.  
	/// Refer to ShockWave for plugin specifications.
	/// </summary>
	/// <remarks>
	/// FlashFile 
	///  The swf file to render.  This property MUST be set. 
	/// FriendlyName 
	///  A unique name for your component.  This property is mainly used when debugging your application (e.g. WebAgent303). 
	///  
	/// 
	/// Quality 
	///  qbHigh|qbBest|qbLow|qbAutoHigh|qbAutoLow 
	///  High will result in a better quality flash file. 
	/// AutoPlay 
	///  Determines if the flash file should auto play upon load. 
	/// Loop 
	///  Loops the flash after it finished 
	/// EnableMenu 
	///  Enables or disables the context menu (right click) on the flash file. 
	/// Width/Height 
	///  Use the following property to set the component's width and height. 
	///  If the size is different from the actual flash size, the flash will be stretched to fit the component. 
	/// Style/ClassName 
	///  Style and Class properties can be used in the same way you use them for Images, buttons, etc:
	/// </remarks>
	[TUnitNameAttribute("Torrerix.Intraweb.CompFlash")]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(Flash), "Flash.bmp")]
	public class Flash : CustomFlash
	{
		/// <summary>
		/// Flash render alignment.
		/// </summary>
		[Browsable(true)]
		public new FlashAlign Align
		{
			get
			{
				return base.Align;
			}
			set
			{
				base.Align = value;
			}
		}
		
		/// <summary>
		/// Defines if the flash should autoplay on load.
		/// </summary>
		[Browsable(true)]
		public new bool AutoPlay
		{
			get
			{
				return base.AutoPlay;
			}
			set
			{
				base.AutoPlay = value;
			}
		}
		
		/// <summary>
		/// Background color.
		/// </summary>
		[Browsable(true)]
		public new Color BGColor
		{
			get
			{
				return base.BGColor;
			}
			set
			{
				base.BGColor = value;
			}
		}
		
		/// <summary>
		/// Enable or disable flash menu (right click).
		/// </summary>
		[Browsable(true)]
		public new bool EnableMenu
		{
			get
			{
				return base.EnableMenu;
			}
			set
			{
				base.EnableMenu = value;
			}
		}
		
		/// <summary>
		/// Flash file (FSW).
		/// </summary>
		[Browsable(true)]
		public new FileReference FlashFile
		{
			get
			{
				return base.FlashFile;
			}
			[param: In]
			set
			{
				base.FlashFile = value;
			}
		}
		
		/// <summary>
		/// Name used by the AppBuilder for easy identification of object. 
		/// </summary>
		[Browsable(true)]
		public new string FriendlyName
		{
			get
			{
				return base.FriendlyName;
			}
			set
			{
				base.FriendlyName = value;
			}
		}
		
		[Browsable(true)]
		public new int Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				base.Height = value;
			}
		}
		
		/// <summary>
		/// Defines if the flash should loop after it ended.
		/// </summary>
		[Browsable(true)]
		public new bool Loop
		{
			get
			{
				return base.Loop;
			}
			set
			{
				base.Loop = value;
			}
		}
		
		/// <summary>
		/// Flash rendering quality.
		/// </summary>
		[Browsable(true)]
		public new FlashQuality Quality
		{
			get
			{
				return base.Quality;
			}
			set
			{
				base.Quality = value;
			}
		}
		
		/// <summary>
		/// Flash salign rendering.
		/// </summary>
		[Browsable(true)]
		public new FlashSAlign SAlign
		{
			get
			{
				return base.SAlign;
			}
			set
			{
				base.SAlign = value;
			}
		}
		
		/// <summary>
		/// Flash scale rendering.
		/// </summary>
		[Browsable(true)]
		public new FlashScale Scale
		{
			get
			{
				return base.Scale;
			}
			set
			{
				base.Scale = value;
			}
		}
		
		/// <summary>
		/// Flash SWLiveConnect property.  
		/// Only used for Netscape browser.
		/// </summary>
		[Browsable(true)]
		public new bool SWLiveConnect
		{
			get
			{
				return base.SWLiveConnect;
			}
			set
			{
				base.SWLiveConnect = value;
			}
		}
		
		[Browsable(true)]
		public new int Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width = value;
			}
		}
		
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class FlashInfo : CustomFlash.CustomFlashInfo
		{
			public static Flash.FlashInfo Instance80;
			
			public FlashInfo()
			{
				this.FInstanceTypeHandle = typeof(Flash).TypeHandle;
				this.FClassParent = CustomFlash.CustomFlashInfo.Instance50;
			}
			
			static FlashInfo()
			{
				Instance80 = new Flash.FlashInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Flash).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new Flash();
				return result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object result = new Flash(AOwner);
				return result;
			}
		}
		
		
		public Flash()
		{
		}
		
		public Flash(TPlatformComponent AOwner)
			: base(AOwner)
		{
		}
		static Flash()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CompFlash).TypeHandle);
		}
	}
}
