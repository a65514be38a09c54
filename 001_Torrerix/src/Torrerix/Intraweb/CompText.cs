/*
 * Provides a multi-line text control. CustomText keeps its lines in a string list it owns and
 * renders them as a single HTML tag, while TextArea re-publishes CustomText's members as browsable
 * and forwards every accessor to the base. Edits to the list mark the control for refresh and
 * invalidate it, and assigning Lines copies the contents in and updates Text. RenderHTML picks
 * between conversion through TextToHTML and raw concatenation based on RawText and WantReturns,
 * and RenderStyle adds a background color only when BGColor differs from the value InitControl
 * sets.
 */
namespace Torrerix.Intraweb
{
using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Torrerix.Intraweb.Units;
using Elrevia.Vcl.Units;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Design;

	[TUnitName("Torrerix.Intraweb.CompText")]
	[ToolboxBitmap(typeof(Torrerix.Intraweb.TextArea), "TextArea.bmp")]
	[ToolboxItem(true)]
	public class TextArea : CustomText
	{
		[Browsable(true)]
		public new Color BGColor
		{
			get { return base.BGColor; }
			[param: In]
			set { base.BGColor = value; }
		}
		[Browsable(true)]
		public new bool ConvertSpaces
		{
			get { return base.ConvertSpaces; }
			set { base.ConvertSpaces = value; }
		}
		[Browsable(true)]
		public new WebFont WebFont
		{
			get { return base.WebFont; }
			set { base.WebFont = value; }
		}
		[Browsable(true)]
		public new string FriendlyName
		{
			get { return base.FriendlyName; }
			set { base.FriendlyName = value; }
		}
		[Browsable(true)]
		public new TDotNetStringList Lines
		{
			get { return base.Lines; }
			[param: In]
			set { base.Lines = value; }
		}
		[Browsable(true)]
		public new bool RawText
		{
			get { return base.RawText; }
			set { base.RawText = value; }
		}
		[Browsable(true)]
		public new bool UseFrame
		{
			get { return base.get_UseFrame(); }
			set { base.set_UseFrame(value); }
		}
		[Browsable(true)]
		public new bool WantReturns
		{
			get { return base.WantReturns; }
			set { base.WantReturns = value; }
		}
		static TextArea()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompText).TypeHandle);
		}

		public TextArea()
		{
		}

		public TextArea(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class TextAreaClass : CustomText.CustomTextClass
		{
			public static  TextArea.TextAreaClass Instance164;
			public TextAreaClass() : base()
			{
				FInstanceTypeHandle = typeof(TextArea).TypeHandle;
				FClassParent = CustomText.CustomTextClass.Instance65;
			}

			static TextAreaClass()
			{
				Instance164 = new TextArea.TextAreaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TextArea).TypeHandle);
			}

			public override object CreateInstance()
			{
				object Result = new TextArea();
				return Result;
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result = new TextArea(AOwner);
				return Result;
			}
		}
	}


	[TUnitName("Torrerix.Intraweb.CompText")]
	public class CustomText : CustomControl
	{
		protected internal Color FBGColor;
		protected internal bool FConvertSpaces;
		/// <summary>
		/// Created in InitControl and freed in Dispose; Lines hands out this same object, and the
		/// setter copies into it instead of replacing it.
		/// </summary>
		protected internal TDotNetStringList FLines;
		protected internal bool FRawText;
		protected internal bool FWantReturns;

		/// <summary>
		/// Wired to the OnChange of FLines in InitControl, so any edit to the list sets
		/// DoRefreshControl and then calls Invalidate.
		/// </summary>
		protected internal void OnItemsChange(object ASender)
		{
			DoRefreshControl = true;
			Invalidate();
		}

		protected internal void SetLines([In] TDotNetStringList AValue)
		{
			// Assign copies the contents of AValue, so the caller keeps its own list; Text is then
			// refreshed from the joined lines.
			FLines.Assign(AValue);
			Text = FLines.Text;
			Invalidate();
		}

		protected internal void SetBGColor([In] Color AValue)
		{
			// Setting the current color again does nothing and skips Invalidate.
			if (AValue != FBGColor)
			{
				FBGColor = AValue;
				Invalidate();
			}
		}

		protected internal override void InitControl()
		{
			base.InitControl();
			// This fixed TColor is the starting BGColor; RenderStyle compares against the same
			// value and leaves out background-color while BGColor still equals it.
			BGColor = ColorUnit.fromTColor((Elrevia.Vcl.TColor)536870911);
			Height = 121;
			Width = 121;
			FLines = new TDotNetStringList();
			FLines.set_OnChange(new TNotifyEvent(OnItemsChange));
			FWantReturns = true;
			FConvertSpaces = false;
		}

		protected internal bool ConvertSpaces
		{
			get { return FConvertSpaces; }
			set { FConvertSpaces = value; }
		}


		protected internal bool RawText
		{
			get { return FRawText; }
			set { FRawText = value; }
		}
		protected internal bool WantReturns
		{
			get { return FWantReturns; }
			set { FWantReturns = value; }
		}

		protected override void Dispose(bool ADispose)
		{
			{
				// FreeAndNil takes an object by ref, so the field goes through a local and is read
				// back; afterwards FLines is null.
				object vLines = FLines;
				SysUtils.FreeAndNil(ref vLines);
				FLines = vLines as TDotNetStringList;
			}
			base.Dispose(ADispose);
		}

		public virtual void Clear()
		{
			Lines.Clear();
		}





		/// <summary>
		/// Builds the tag's text from FLines in one of three ways. With RawText false, the joined
		/// text goes through TextToHTML with WantReturns and ConvertSpaces. With RawText true the
		/// lines are concatenated unchanged, and if WantReturns is also true each line is followed
		/// by two fixed strings. For lines "a" and "b" with RawText true and WantReturns false, the
		/// content is "ab".
		/// </summary>
		public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
		{


			int vFrom, vCount;

			HTMLTag vTag;
			string vString = FLines.Text;

			if (!RawText)
			{
				vString = BaseHTMLControl.TextToHTML(Elrevia.Delphi.Units.System.ClassOf(this) as CustomText.CustomTextClass, vString, WantReturns, ConvertSpaces);
			}
			else if (WantReturns)
			{
				vString = "";
				// vCount is Count - 1, so an empty list gives -1, the loop body never runs and
				// vString stays empty.
				for (vFrom = 0, vCount = FLines.Count - 1; vFrom <= vCount; vFrom++)
				{
					vString = vString + FLines.get_Strings(vFrom)
						+ string.Intern(StringDecryptor.DecryptString("", 507295574))
						+ string.Intern(StringDecryptor.DecryptString("", 1758068237));
				}
			}
			else
			{
				vString = "";
				for (vFrom = 0, vCount = FLines.Count - 1; vFrom <= vCount; vFrom++)
				{
					vString = vString + FLines.get_Strings(vFrom);
				}
			}

			AnsiString vTagName = new AnsiString();
			vTagName.Data = new byte[] { 68, 73, 86 };
			// The tag name comes from the byte array above; the tag is created with a null second
			// argument and the default BindingMode.
			vTag = new HTMLTag(vTagName, null, default(BindingMode));
			try
			{
				vTag.Contents.AddText(vString, false);
			}
			catch (Exception E)
			{
				// A throw of a non-Exception object arrives wrapped in RuntimeWrappedException,
				// and the inner object is what gets recorded. The tag is freed so it is not
				// leaked, then the exception is rethrown with its stack intact.
				Elrevia.Delphi.Units.System.LastException = E is System.Runtime.CompilerServices.RuntimeWrappedException
					? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException
					: E;
				object o = vTag;
				SysUtils.FreeAndNil(ref o);
				vTag = o as HTMLTag;
				throw;
			}
			return vTag;
		}

		public override string RenderStyle(BaseHTMLComponentContext AContext)
		{
			string Result = base.RenderStyle(AContext);
			// While BGColor still holds the InitControl value, only the base style is returned;
			// after another color is set, the result gains "background-color: ", the text from
			// ColorToRGBString and "; ".
			if (ColorUnit.toTColor(BGColor) != (Elrevia.Vcl.TColor)536870911)
			{
                Result = Result + "background-color: " + ColorUnit.ColorToRGBString(BGColor) + "; ";
			}
			return Result;
		}
		[Browsable(false)]
		public Color BGColor
		{
			get { return FBGColor; }
			[param: In]
			set { SetBGColor(value); }
		}
		/// <summary>
		/// Content visibility makes the designer serialize the list's lines rather than a reference
		/// to the list object.
		/// </summary>
		[Browsable(false)]

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TDotNetStringList Lines
		{
			get { return FLines;; }
			[param: In]
			set { SetLines(value);; }
		}





		static CustomText()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompText).TypeHandle);
		}

		public CustomText()
		{
		}

		public CustomText(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class CustomTextClass : CustomControl.CustomControlClass
		{
			public static  CustomText.CustomTextClass Instance65;
			public CustomTextClass() : base()
			{
				FInstanceTypeHandle = typeof(CustomText).TypeHandle;
				FClassParent = CustomControl.CustomControlClass.Instance2;
			}

			static CustomTextClass()
			{
				Instance65 = new CustomText.CustomTextClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomText).TypeHandle);
			}

			public override object CreateInstance()
			{
				object Result = new CustomText();
				return Result;
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result = new CustomText(AOwner);
				return Result;
			}
		}
	}
}
