/*
 * Defines two HTML controls that turn their properties into tag trees. Applet builds an
 * embedded-applet element with attributes and one child param tag per entry of its owned string
 * list. URLWindow builds an inline-frame element. It places its URI either as a src attribute or
 * in startup script, depending on the enclosing form's update mode. Each control sets defaults in
 * InitControl and builds its tag in RenderHTML, freeing the partly built tag and rethrowing if any
 * step fails. A nested factory per control keeps one shared instance and creates controls with or
 * without an owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.HTMLControls")]
	[ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(Applet), "Applet.bmp")]
	public class Applet : CustomControl
	{
		// Delphi Class Fields
		protected internal AppletAlignment FAlignment;
		protected internal string FAltText;
		protected internal string FAppletName;
		protected internal string FArchive;
		protected internal string FClassFile;
		protected internal string FCodeBase;
		protected internal int FHorizSpace;
		/// <summary>
		/// Owned list: created in InitControl and freed in Dispose. It stays null until InitControl
		/// has run.
		/// </summary>
		protected internal TDotNetStringList FParams;
		protected internal int FVertSpace;

		[Browsable(true)]
		public AppletAlignment Alignment
		{
			get
			{
				AppletAlignment result = default(AppletAlignment);
				result = FAlignment;
				return result;
			}
			set
			{
				FAlignment = value;
			}
		}

		[DefaultValue("")]
		[Browsable(true)]
		public string AltText
		{
			get
			{
				string result = null;
				result = FAltText;
				return result;
			}
			set
			{
				FAltText = value;
			}
		}

		[DefaultValue("")]
		[Browsable(true)]
		public string AppletName
		{
			get
			{
				string result = null;
				result = FAppletName;
				return result;
			}
			set
			{
				FAppletName = value;
			}
		}

		[DefaultValue("")]
		[Browsable(true)]
		public string Archive
		{
			get
			{
				string result = null;
				result = FArchive;
				return result;
			}
			set
			{
				FArchive = value;
			}
		}

		[DefaultValue("")]
		[Browsable(true)]
		public string ClassFile
		{
			get
			{
				string result = null;
				result = FClassFile;
				return result;
			}
			set
			{
				FClassFile = value;
			}
		}

		[Browsable(true)]
		[DefaultValue("")]
		public string CodeBase
		{
			get
			{
				string result = null;
				result = FCodeBase;
				return result;
			}
			set
			{
				FCodeBase = value;
			}
		}

		[Browsable(true)]
		public new string FriendlyName
		{
			get
			{
				string result = null;
				result = base.FriendlyName;
				return result;
			}
			set
			{
				base.FriendlyName = value;
			}
		}

		[Browsable(true)]
		public int HorizSpace
		{
			get
			{
				int result = 0;
				result = FHorizSpace;
				return result;
			}
			set
			{
				FHorizSpace = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public TDotNetStringList Params
		{
			get
			{
				TDotNetStringList result = null;
				result = FParams;
				return result;
			}
			// The setter goes through SetParams, so the owned list object is kept and only its
			// contents are replaced.
			[param: In()]
			set
			{
				SetParams(value);
			}
		}

		/// <summary>
		/// Assign copies the entries of AValue into the existing FParams, so FParams must already
		/// have been created by InitControl.
		/// </summary>
		protected internal void SetParams([In()] TDotNetStringList AValue)
		{
			FParams.Assign(AValue);
		}

		[Browsable(true)]
		public int VertSpace
		{
			get
			{
				int result = 0;
				result = FVertSpace;
				return result;
			}
			set
			{
				FVertSpace = value;
			}
		}

		static Applet()
		{
			// Forces the HTMLControls class constructor to run before Applet is first used, so its
			// static setup is finished first.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HTMLControls).TypeHandle);
		}

		// constructor
		public Applet()
		{
		}

		public Applet(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		// method
		protected internal override void InitControl()
		{
			// Base initialization runs first. The assignments below then give this control its own
			// defaults, including a 200 by 200 size and empty strings for the text properties.
			base.InitControl();
			FParams = new TDotNetStringList();
			FAppletName = "";
			FArchive = "";
			FClassFile = "";
			Height = 200;
			Width = 200;
			FAltText = "";
			FCodeBase = "";
		}

		// method
		protected override void Dispose(bool ADispose)
		{
			object tmp;

			// FreeAndNil takes a ref object, so the field goes through a temporary and is written
			// back. This leaves FParams null before base disposal.
			tmp = (object)FParams;
			SysUtils.FreeAndNil(ref tmp);
			FParams = (TDotNetStringList)tmp;
			base.Dispose(ADispose);
		}

		// method
		public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
		{
			string vAlign = "";
			HTMLTag vApplet = null;
			HTMLTag vParam = null;
			Elrevia.Delphi.AnsiString vTagName;
			int vParamCount = 0;
			int I = 0;
			object tmp;

			// Chooses the align attribute value from Alignment. An alignment outside the five
			// listed cases keeps vAlign's initial value.
			switch (Alignment)
			{
				case AppletAlignment.aaTop:
					vAlign = string.Intern("");
					break;
				case AppletAlignment.aaRight:
					vAlign = string.Intern("");
					break;
				case AppletAlignment.aaMiddle:
					vAlign = string.Intern("");
					break;
				case AppletAlignment.aaBottom:
					vAlign = string.Intern("");
					break;
				case AppletAlignment.aaLeft:
					vAlign = string.Intern("");
					break;
			}

			vTagName = new Elrevia.Delphi.AnsiString();
			vTagName.Data = new byte[] { (byte)0x41, (byte)0x50, (byte)0x50, (byte)0x4c, (byte)0x45, (byte)0x54 };
			// The caller owns the returned tag. If building it fails, the catch below frees it
			// before rethrowing.
			vApplet = new HTMLTag(vTagName, (MarkupLanguageElement)null, default(BindingMode));
			try
			{
				vApplet.AddStringParam(string.Intern("code"), ClassFile);
				vApplet.AddIntegerParam(string.Intern("height"), Height);
				vApplet.AddIntegerParam(string.Intern("width"), Width);
				vApplet.AddStringParam(string.Intern("align"), vAlign);
				// The codebase attribute comes from CodeBase, and the server controller's FilesURL
				// is used in its place when the iif test on CodeBase fails.
				vApplet.AddStringParam(string.Intern("codebase"), SWSystem.iif(CodeBase, CodeBase, Global.GServerController.FilesURL));
				// These optional attributes are appended as raw text through Add. Each contributes
				// an empty string when its iif condition fails, so it adds nothing to the markup.
				vApplet.Add(SWSystem.iif(AppletName, string.Intern(StringDecryptor.DecryptString("", 377885219)) + AppletName, ""));
				vApplet.Add(SWSystem.iif(Width > 0, string.Intern(StringDecryptor.DecryptString("", 1533901932)) + Convert.ToString(HorizSpace), ""));
				vApplet.Add(SWSystem.iif(Height > 0, string.Intern(StringDecryptor.DecryptString("", 1149707290)) + Convert.ToString(VertSpace), ""));
				vApplet.Add(SWSystem.iif(AltText, string.Intern(StringDecryptor.DecryptString("", 351913501)) + AltText + "", ""));
				vApplet.Add(SWSystem.iif(Archive, string.Intern(StringDecryptor.DecryptString("", 815285156)) + Archive + "", ""));
				vParamCount = Params.Count;
				for (I = 0; I <= vParamCount - 1; I++)
				{
					vParam = vApplet.Contents.AddTag(string.Intern("param"), false);
					vParam.AddStringParam(string.Intern("name"), Params.GetName(I));
					vParam.AddStringParam(string.Intern("value"), Params.get_ValueFromIndex(I));
				}
			}
			catch (Exception e)
			{
				// Records the exception as the last exception, unwrapping non-CLS exceptions
				// first. The bare throw then rethrows the original with its stack trace after the
				// tag is freed.
				Elrevia.Delphi.Units.System.LastException = e is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
				tmp = (object)vApplet;
				SysUtils.FreeAndNil(ref tmp);
				vApplet = (HTMLTag)tmp;
				throw;
			}
			return vApplet;
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class AppletClassFactory : CustomControl.CustomControlClass
		{
			public AppletClassFactory()
			{
				FInstanceTypeHandle = typeof(Applet).TypeHandle;
				FClassParent = CustomControl.CustomControlClass.Instance2;
			}

			static AppletClassFactory()
			{
				// Stores the single shared factory, then forces Applet's static constructor, which
				// in turn initializes HTMLControls.
				Instance14 = new AppletClassFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Applet).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = null;
				result = new Applet();
				return result;
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object result = null;
				result = new Applet(AOwner);
				return result;
			}

			public static Applet.AppletClassFactory Instance14;
		}
	}
}


namespace Torrerix.Intraweb
{
	[ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(URLWindow), "URLWindow.bmp")]
	[TUnitName("Torrerix.Intraweb.HTMLControls")]
	public class URLWindow : CustomControl
	{
		// Delphi Class Fields
		protected internal string FURI;
		protected internal string FLongDesc;
		protected internal bool FBorder;
		protected internal int FMarginWidth;
		protected internal int FMarginHeight;
		/// <summary>
		/// Selects which scrolling attribute RenderHTML writes.
		/// </summary>
		protected internal URLWindowScrolling FScrolling;

		[Browsable(true)]
		public new string FriendlyName
		{
			get
			{
				string result = null;
				result = base.FriendlyName;
				return result;
			}
			set
			{
				base.FriendlyName = value;
			}
		}

		[Browsable(true)]
		public new TAlign Align
		{
			get
			{
				TAlign result = default(TAlign);
				result = base.Align;
				return result;
			}
			set
			{
				base.Align = value;
			}
		}

		[DefaultValue("")]
		[Browsable(true)]
		public string URI
		{
			get
			{
				string result = null;
				result = FURI;
				return result;
			}
			set
			{
				SetURI(value);
			}
		}

		[DefaultValue("")]
		[Browsable(true)]
		public string LongDesc
		{
			get
			{
				string result = null;
				result = FLongDesc;
				return result;
			}
			set
			{
				FLongDesc = value;
			}
		}

		[Browsable(true)]
		public bool Border
		{
			get
			{
				bool result = false;
				result = FBorder;
				return result;
			}
			set
			{
				FBorder = value;
			}
		}

		[Browsable(true)]
		public int MarginWidth
		{
			get
			{
				int result = 0;
				result = FMarginWidth;
				return result;
			}
			set
			{
				FMarginWidth = value;
			}
		}

		[Browsable(true)]
		public int MarginHeight
		{
			get
			{
				int result = 0;
				result = FMarginHeight;
				return result;
			}
			set
			{
				FMarginHeight = value;
			}
		}

		[Browsable(true)]
		public URLWindowScrolling Scrolling
		{
			get
			{
				URLWindowScrolling result = default(URLWindowScrolling);
				result = FScrolling;
				return result;
			}
			set
			{
				FScrolling = value;
			}
		}

		/// <summary>
		/// Redeclared with new only to mark it browsable. Reads and writes go straight to the base
		/// Height.
		/// </summary>
		[Browsable(true)]
		public new int Height
		{
			get
			{
				int result = 0;
				result = base.Height;
				return result;
			}
			set
			{
				base.Height = value;
			}
		}

		/// <summary>
		/// Redeclared with new only to mark it browsable. Reads and writes go straight to the base
		/// Width.
		/// </summary>
		[Browsable(true)]
		public new int Width
		{
			get
			{
				int result = 0;
				result = base.Width;
				return result;
			}
			set
			{
				base.Width = value;
			}
		}

		static URLWindow()
		{
			// Forces HTMLControls static initialization before URLWindow is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HTMLControls).TypeHandle);
		}

		// constructor
		public URLWindow()
		{
		}

		public URLWindow(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		// method
		protected internal override void InitControl()
		{
			// After base setup, the frame defaults to 150 wide and 100 high, the default scrolling
			// value, and empty URI and description.
			base.InitControl();
			Width = 150;
			FScrolling = default(URLWindowScrolling);
			Height = 100;
			FURI = "";
			FLongDesc = "";
		}

		// method
		protected internal void SetURI(string AValue)
		{
			// Null and empty are treated as equal, so changing from null to "" triggers nothing.
			// The comparison is ordinal, so a change of letter case alone counts as a change.
			if (string.CompareOrdinal(FURI == null ? "" : FURI, AValue == null ? "" : AValue) != 0)
			{
				// Flags the control for a refresh and invalidates it, so the new address reaches
				// the page on the next render.
				DoRefreshControl = true;
				FURI = AValue;
				Invalidate();
			}
		}

		// method
		public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
		{
			HTMLTag result = null;
			NETBaseControl vForm;
			Elrevia.Delphi.AnsiString vTagName;
			object tmp;

			vTagName = new Elrevia.Delphi.AnsiString();
			vTagName.Data = new byte[] { (byte)0x49, (byte)0x46, (byte)0x52, (byte)0x41, (byte)0x4d, (byte)0x45 };
			// The frame tag is always closed, and the caller owns the returned tag.
			result = new HTMLTag(vTagName, CloseTag.ctAlways, (MarkupLanguageElement)null, default(LifetimeMode));
			try
			{
				// Looks for the nearest ancestor that is an HTML 4.0 form. If none is found, no
				// src attribute and no script are emitted, so the frame has no address.
				vForm = URLWindow.FindParentForm(this);
				if (vForm != null)
				{
					// On partial updates the address goes straight into src. Otherwise it is set
					// by script in the form's init procedure, and only when FURI is non-empty.
					// This assumes AContext is a Component40Context; a failed cast lands in the
					// catch below.
					if (HTML40Interfaces.HTML40FormInterface(vForm).PageContext.UpdateMode == FormUpdateMode.umPartial)
					{
						result.AddStringParam(string.Intern("src"), FURI);
					}
					else
					{
						if ((FURI != null) && (FURI.Length != 0))
						{
							((Component40Context)AContext).AddToInitProc(SysUtils.Format(string.Intern("var MyIFrame = iwcGetObject(\"%s\"); MyIFrame.src = \"%s\";"), new object[2] { HTMLName, FURI }));
						}
					}
				}
				result.AddStringParam(string.Intern("LongDesc"), FLongDesc);
				result.AddIntegerParam(string.Intern("Width"), Width);
				result.AddIntegerParam(string.Intern("Height"), Height);
				// The border attribute is written as an integer parsed from one of two strings
				// chosen by FBorder. StrToInt failing would go to the catch.
				result.AddIntegerParam(string.Intern(StringDecryptor.DecryptString("", 1382039922)), SysUtils.StrToInt(SWSystem.iif(FBorder, string.Intern(StringDecryptor.DecryptString("", 492546774)), string.Intern(StringDecryptor.DecryptString("", 1208166417)))));
				result.AddIntegerParam(string.Intern("marginwidth"), FMarginWidth);
				result.AddIntegerParam(string.Intern("marginheight"), FMarginHeight);
				result.AddStringParam(string.Intern("Name"), HTMLName);
				// Only the three listed scrolling values add a scrolling attribute; any other
				// value leaves it out.
				switch (FScrolling)
				{
					case URLWindowScrolling.usYes:
						result.Add(string.Intern("scrolling=\"yes\""));
						break;
					case URLWindowScrolling.usNo:
						result.Add(string.Intern("scrolling=\"no\""));
						break;
					case URLWindowScrolling.usAuto:
						result.Add(string.Intern("scrolling=\"auto\""));
						break;
				}
			}
			catch (Exception e)
			{
				// Saves the unwrapped exception as the last exception, frees the partial tag, and
				// rethrows the original.
				Elrevia.Delphi.Units.System.LastException = e is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
				tmp = (object)result;
				SysUtils.FreeAndNil(ref tmp);
				result = (HTMLTag)tmp;
				throw;
			}
			return result;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class URLWindowClassFactory : CustomControl.CustomControlClass
		{
			/// <summary>
			/// Points the class record at URLWindow, with the CustomControl record as its parent.
			/// </summary>
			public URLWindowClassFactory()
			{
				FInstanceTypeHandle = typeof(URLWindow).TypeHandle;
				FClassParent = CustomControl.CustomControlClass.Instance2;
			}

			static URLWindowClassFactory()
			{
				// Stores the single shared factory, then forces URLWindow's static constructor.
				Instance169 = new URLWindowClassFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(URLWindow).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = null;
				result = new URLWindow();
				return result;
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object result = null;
				result = new URLWindow(AOwner);
				return result;
			}

			public static URLWindow.URLWindowClassFactory Instance169;
		}

		/// <summary>
		/// Climbs the parent chain recursively, starting from AControl's parent rather than
		/// AControl itself. It returns the first ancestor that supports IIWHTML40Form, or null once
		/// a control without a parent is reached. For example, a frame in a panel on a form tests
		/// the panel, then returns the form.
		/// </summary>
		private static NETBaseControl FindParentForm(NETBaseControl AControl)
		{
			NETBaseControl result = null;

			if (BaseInterfaces.SupportsInterface(AControl.Parent, typeof(IIWHTML40Form).TypeHandle))
			{
				result = AControl.Parent;
			}
			else
			{
				if (AControl.Parent != null)
				{
					result = URLWindow.FindParentForm(AControl.Parent);
				}
				else
				{
					result = null;
				}
			}
			return result;
		}
	}
}
