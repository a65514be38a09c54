/*
 * Renders an embedded movie player as a web control: CustomQuickTime keeps the player settings in
 * plain fields behind properties hidden from the designer, and QuickTime exposes the same
 * properties to the designer. InitControl sets the object's fixed identifiers and creates the
 * FileReference that the control owns. SetMovFile copies into that FileReference and Dispose frees
 * it. On each render, RenderHTML rebuilds the parameter list from the current property values,
 * stores the resolved movie location in FFileReference and then calls the base renderer. Each
 * class has a nested factory whose static constructor creates a shared instance and links it to
 * the parent class's factory.
 */
using System;

namespace Torrerix.Intraweb
{
	using System.Drawing;
	using System.Web.SessionState;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Torrerix.Intraweb;
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CompQuickTime")]
	public class CustomQuickTime : Torrerix.Intraweb.CustomObject
	{
		/// <summary>
		/// Backing fields for the properties below. They only hold values: nothing is checked or
		/// written to the page until RenderHTML reads them.
		/// </summary>
		protected internal bool FAutoPlay;
		protected internal Color FBGColor;
		protected internal bool FCache;
		protected internal bool FController;
		protected internal int FHeight;
		protected internal bool FHidden;
		protected internal string FHRef;
		protected internal bool FKioskMode;
		protected internal bool FLoop;
		/// <summary>
		/// Owned by this control: InitControl creates it, SetMovFile copies into it and Dispose
		/// frees it.
		/// </summary>
		protected internal Torrerix.Intraweb.FileReference FMovFile;
		protected internal string FMovieName;
		protected internal int FPan;
		protected internal bool FPlayEveryFrame;
		protected internal string FScale;
		protected internal int FVolume;
		protected internal int FWidth;
		/// <summary>
		/// Copies Value into the existing FMovFile instead of keeping the caller's object.
		/// FFileReference is then recomputed at once from Value's location relative to the server
		/// controller's FilesURL, without waiting for the next render.
		/// </summary>
		protected internal void SetMovFile([System.Runtime.InteropServices.In] Torrerix.Intraweb.FileReference Value)
		{
			FMovFile.Assign(Value);
			FFileReference = Value.Location(Units.Global.GServerController.FilesURL);
		}
		
		protected internal void DoFileReferenceChage(object Sender)
		{
			// Outside design mode this builds Data as a relative path to the movie file. In design
			// mode nothing changes.
			if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) 
			{
				Torrerix.Intraweb.ServerControllerBase LServerController = Units.Global.GServerController;
				CodeBase = LServerController.FilesURL;
				// When the server controller has no FilesURL, a fixed default folder is used, so
				// CodeBase is not empty when its first character is read below.
				if (CodeBase == null || CodeBase == "") 
				{
					CodeBase = "/isapi_extra/files/";
				}
				// One leading slash is stripped so the path can be made relative. Only the first
				// character is checked, so a value starting with two slashes keeps one of them.
				if (CodeBase[0] == '/') 
				{
					CodeBase = CodeBase.Substring(1);
				}
				// Pos is 1-based and returns 1 only when CodeBase starts with "..", so any other
				// value gets "../" prepended. Example: FilesURL "/files/" becomes "files/", then
				// "../files/", and a movie at "C:\m\clip.mov" gives Data "../files/clip.mov".
				if (Elrevia.Delphi.Units.System.Pos("..", CodeBase) != 1) 
				{
					CodeBase = "../" + CodeBase;
				}
				Data = CodeBase + Elrevia.Vcl.Units.SysUtils.ExtractFileName(MovFile.Filename);
			}
		}
		
		/// <summary>
		/// Calls the base setup first, then sets this player's class ID, EMBED rendering and plugin
		/// locations. FMovFile must exist before MovFile, SetMovFile or RenderHTML is used, because
		/// all of them dereference it.
		/// </summary>
		protected internal override void InitControl()
		{
			base.InitControl();
			FClassID = "clsid:02BF25D5-8C17-4B23-BC80-D3488ABDDC6B";
			FRenderEMBED = true;
			FCodeBase = "http://www.apple.com/qtactivex/qtplugin.cab";
			FPluginsPage = "http://www.apple.com/quicktime/download/";
			FMovFile = new FileReference();
			FHRef = "";
			FMovieName = "";
			FScale = "";
		}
		
		protected override void Dispose(bool ADispose)
		{
			// FreeAndNil needs an object reference, so the field is copied out, freed and nulled,
			// then cast back. This leaves FMovFile null before base teardown runs.
			object LMovFile = FMovFile; Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LMovFile); FMovFile = (LMovFile as Torrerix.Intraweb.FileReference);
			base.Dispose(ADispose);
		}
		
		public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
		{
			// Params is cleared, then every parameter is added again from the current property
			// values, one Add per parameter in the order below.
			Params.Clear();
			{
				Torrerix.Intraweb.ObjectParam LParam;
				LParam = FParams.Add();
				LParam.Name = "autostart";
				// Booleans are written as the lowercase text "true" or "false". Every bool
				// parameter below follows the same pattern.
				LParam.Value = Units.SWSystem.iif(AutoPlay, "true", "false");
			}
			{
				Torrerix.Intraweb.ObjectParam LParam;
				LParam = FParams.Add();
				LParam.Name = "bgcolor";
				LParam.Value = Units.ColorUnit.ColorToRGBString(BGColor);
			}
			{
				Torrerix.Intraweb.ObjectParam LParam;
				LParam = FParams.Add();
				LParam.Name = "cache";
				LParam.Value = Units.SWSystem.iif(Cache, "true", "false");
			}
			{
				Torrerix.Intraweb.ObjectParam LParam;
				LParam = FParams.Add();
				LParam.Name = "controller";
				LParam.Value = Units.SWSystem.iif(Controller, "true", "false");
			}
			{
				Torrerix.Intraweb.ObjectParam LParam;
				LParam = FParams.Add();
				LParam.Name = "height";
				// Integers go through Convert.ToString, so a Height of 240 gives "240". Pan,
				// Volume and Width below are written the same way.
				LParam.Value = System.Convert.ToString(Height);
			}
			{
				Torrerix.Intraweb.ObjectParam LParam;
				LParam = FParams.Add();
				LParam.Name = "hidden";
				LParam.Value = Units.SWSystem.iif(Hidden, "true", "false");
			}
			{
				Torrerix.Intraweb.ObjectParam LParam;
				LParam = FParams.Add();
				LParam.Name = "href";
				// HRef, MovieName and Scale are passed through unchanged, so their empty-string
				// defaults give empty parameter values.
				LParam.Value = HRef;
			}
			{
				Torrerix.Intraweb.ObjectParam LParam;
				LParam = FParams.Add();
				LParam.Name = "kioskmode";
				LParam.Value = Units.SWSystem.iif(KioskMode, "true", "false");
			}
			{
				Torrerix.Intraweb.ObjectParam LParam;
				LParam = FParams.Add();
				LParam.Name = "loop";
				LParam.Value = Units.SWSystem.iif(Loop, "true", "false");
			}
			{
				Torrerix.Intraweb.ObjectParam LParam;
				LParam = FParams.Add();
				LParam.Name = "src";
				// The movie source is resolved against FilesURL at render time and also stored in
				// FFileReference. That field then matches what this render sent, even if FilesURL
				// changed after MovFile was set.
				LParam.Value = MovFile.Location(Units.Global.GServerController.FilesURL);
				FFileReference = LParam.Value;
			}
			{
				Torrerix.Intraweb.ObjectParam LParam;
				LParam = FParams.Add();
				LParam.Name = "moviename";
				LParam.Value = MovieName;
			}
			{
				Torrerix.Intraweb.ObjectParam LParam;
				LParam = FParams.Add();
				LParam.Name = "pan";
				LParam.Value = System.Convert.ToString(Pan);
			}
			{
				Torrerix.Intraweb.ObjectParam LParam;
				LParam = FParams.Add();
				LParam.Name = "playeveryframe";
				LParam.Value = Units.SWSystem.iif(PlayEveryFrame, "true", "false");
			}
			{
				Torrerix.Intraweb.ObjectParam LParam;
				LParam = FParams.Add();
				LParam.Name = "scale";
				LParam.Value = Scale;
			}
			{
				Torrerix.Intraweb.ObjectParam LParam;
				LParam = FParams.Add();
				LParam.Name = "volume";
				LParam.Value = System.Convert.ToString(Volume);
			}
			{
				Torrerix.Intraweb.ObjectParam LParam;
				LParam = FParams.Add();
				LParam.Name = "width";
				LParam.Value = System.Convert.ToString(Width);
			}
			// The base renderer runs only after all parameters are in place, so it sees this
			// render's values.
			return base.RenderHTML(AContext);
		}
		
		/// <summary>
		/// Hidden from the designer here. QuickTime redeclares these properties as browsable, so
		/// only the concrete control shows them.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool AutoPlay
		{
			
			get
			{
				return FAutoPlay;
			}
			
			set
			{
				FAutoPlay = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public Color BGColor
		{
			
			get
			{
				return FBGColor;
			}
			
			set
			{
				FBGColor = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool Cache
		{
			
			get
			{
				return FCache;
			}
			
			set
			{
				FCache = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool Controller
		{
			
			get
			{
				return FController;
			}
			
			set
			{
				FController = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool Hidden
		{
			
			get
			{
				return FHidden;
			}
			
			set
			{
				FHidden = value;
			}
			
		}
		
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.BrowsableAttribute(false)]
		public string HRef
		{
			
			get
			{
				return FHRef;
			}
			
			set
			{
				FHRef = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool KioskMode
		{
			
			get
			{
				return FKioskMode;
			}
			
			set
			{
				FKioskMode = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool Loop
		{
			
			get
			{
				return FLoop;
			}
			
			set
			{
				FLoop = value;
			}
			
		}
		
		/// <summary>
		/// Content serialization makes the designer save the FileReference's own properties instead
		/// of replacing the object. The setter goes through SetMovFile, so every assignment copies
		/// the value and updates FFileReference.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public Torrerix.Intraweb.FileReference MovFile
		{
			
			get
			{
				return FMovFile;
			}
			
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetMovFile(value);
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string MovieName
		{
			
			get
			{
				return FMovieName;
			}
			
			set
			{
				FMovieName = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public int Pan
		{
			
			get
			{
				return FPan;
			}
			
			set
			{
				FPan = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool PlayEveryFrame
		{
			
			get
			{
				return FPlayEveryFrame;
			}
			
			set
			{
				FPlayEveryFrame = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string Scale
		{
			
			get
			{
				return FScale;
			}
			
			set
			{
				FScale = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public int Volume
		{
			
			get
			{
				return FVolume;
			}
			
			set
			{
				FVolume = value;
			}
			
		}
		
		static CustomQuickTime()
		{
			// Forces the class constructor of the Units.CompQuickTime type to run before this
			// class is used, so that type's static setup is done first.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompQuickTime).TypeHandle);
		}
		
		public CustomQuickTime() : 
				base()
		{
		}
		
		public CustomQuickTime(TPlatformComponent AOwner) : 
				base(AOwner)
		{
		}
		
		/// <summary>
		/// Creates CustomQuickTime instances through the base factory interface.
		/// FInstanceTypeHandle names the type it produces, and FClassParent links to CustomObject's
		/// factory, so the chain of factories mirrors the class hierarchy.
		/// </summary>
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class CustomQuickTimeFactory : Torrerix.Intraweb.CustomObject.CustomObjectFactory
		{
			public static CustomQuickTime.CustomQuickTimeFactory Instance59;
			public CustomQuickTimeFactory() : 
					base()
			{
				FInstanceTypeHandle = typeof(Torrerix.Intraweb.CustomQuickTime).TypeHandle;
				FClassParent = Torrerix.Intraweb.CustomObject.CustomObjectFactory.Instance3;
			}
			
			static CustomQuickTimeFactory()
			{
				// Creates the shared Instance59 first, then runs CustomQuickTime's class
				// constructor, so that class's static setup has run once the factory exists.
				CustomQuickTime.CustomQuickTimeFactory.Instance59 = new Torrerix.Intraweb.CustomQuickTime.CustomQuickTimeFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.CustomQuickTime).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// Each call returns a new control. The overload that takes AOwner passes it to the
				// owning constructor.
				return new Torrerix.Intraweb.CustomQuickTime();
			}
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new Torrerix.Intraweb.CustomQuickTime(AOwner);
			}
		}
		
	}
	
	[System.ComponentModel.ToolboxItemAttribute(true), Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CompQuickTime"), System.Drawing.ToolboxBitmapAttribute(typeof(Torrerix.Intraweb.QuickTime), "QuickTime.bmp")]
	public class QuickTime : Torrerix.Intraweb.CustomQuickTime
	{
		/// <summary>
		/// Each property in this class is a new declaration that hides the base one rather than
		/// overriding it, and it changes only designer visibility. Both declarations read and write
		/// the same backing fields, so a reference typed as CustomQuickTime sees the same values.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool AutoPlay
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
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Color BGColor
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
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Cache
		{
			
			get
			{
				return base.Cache;
			}
			
			set
			{
				base.Cache = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Controller
		{
			
			get
			{
				return base.Controller;
			}
			
			set
			{
				base.Controller = value;
			}
			
		}
		
		/// <summary>
		/// FriendlyName, Height, PluginsPage and Width come from classes above CustomQuickTime and
		/// are exposed here the same way.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public string FriendlyName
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
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public int Height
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
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Hidden
		{
			
			get
			{
				return base.Hidden;
			}
			
			set
			{
				base.Hidden = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public string HRef
		{
			
			get
			{
				return base.HRef;
			}
			
			set
			{
				base.HRef = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool KioskMode
		{
			
			get
			{
				return base.KioskMode;
			}
			
			set
			{
				base.KioskMode = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Loop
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
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public string PluginsPage
		{
			
			get
			{
				return base.PluginsPage;
			}
			
			set
			{
				base.PluginsPage = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Torrerix.Intraweb.FileReference MovFile
		{
			
			get
			{
				return base.MovFile;
			}
			
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.MovFile = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public string MovieName
		{
			
			get
			{
				return base.MovieName;
			}
			
			set
			{
				base.MovieName = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public int Pan
		{
			
			get
			{
				return base.Pan;
			}
			
			set
			{
				base.Pan = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool PlayEveryFrame
		{
			
			get
			{
				return base.PlayEveryFrame;
			}
			
			set
			{
				base.PlayEveryFrame = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public string Scale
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
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public int Volume
		{
			
			get
			{
				return base.Volume;
			}
			
			set
			{
				base.Volume = value;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public int Width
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
		
		static QuickTime()
		{
			// Runs the same static setup as CustomQuickTime before QuickTime is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompQuickTime).TypeHandle);
		}
		
		public QuickTime() : 
				base()
		{
		}
		
		public QuickTime(TPlatformComponent AOwner) : 
				base(AOwner)
		{
		}
		
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class QuickTimeFactory : Torrerix.Intraweb.CustomQuickTime.CustomQuickTimeFactory
		{
			public static QuickTime.QuickTimeFactory Instance140;
			public QuickTimeFactory() : 
					base()
			{
				FInstanceTypeHandle = typeof(Torrerix.Intraweb.QuickTime).TypeHandle;
				// Reading Instance59 runs CustomQuickTimeFactory's static constructor if it has
				// not run yet, and that constructor creates the instance before the value is read.
				// The parent link therefore points to the CustomQuickTime factory.
				FClassParent = Torrerix.Intraweb.CustomQuickTime.CustomQuickTimeFactory.Instance59;
			}
			
			static QuickTimeFactory()
			{
				// Instance140 is the shared factory for QuickTime. The class constructor call
				// after it makes sure QuickTime's static setup has run as well.
				QuickTime.QuickTimeFactory.Instance140 = new Torrerix.Intraweb.QuickTime.QuickTimeFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.QuickTime).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				return new Torrerix.Intraweb.QuickTime();
			}
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new Torrerix.Intraweb.QuickTime(AOwner);
			}
		}
		
	}
	
}
