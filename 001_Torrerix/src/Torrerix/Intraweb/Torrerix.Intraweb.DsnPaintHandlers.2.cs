/*
 * Paints previews of several web controls onto a canvas and defines the List control that one of
 * them draws. Each handler's Paint casts its Control and draws onto ControlCanvas: text lines on a
 * filled background, list items one per row, a solid bar, or an image with an optional border.
 * When there is nothing to show (no lines, no items, or no graphic), the text, list and image
 * handlers draw an outline and a centred resource looked up by the control's class name instead.
 * Every handler and the List carry a nested factory whose static instance, built in the factory's
 * static constructor, records the created type and a parent factory and creates new objects on
 * request.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using NETBaseControl = Torrerix.Intraweb.NETBaseControl;
using Torrerix.Intraweb;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerText : PaintHandlerDsn
	{
		/// <summary>
		/// Draws the text control either as its lines over a filled background or, when it has no
		/// lines, as a placeholder outline with a class-named resource.
		/// </summary>
		public override void Paint()
		{
			CustomText vControl = (CustomText) this.Control;
			TCanvas vCanvas = this.ControlCanvas;
			if (vControl.Lines.Count != 0)
			{
				// Either of these two special BGColor values is replaced by a fixed fill, so the
				// background is always filled with a concrete color.
				if (Torrerix.Intraweb.Units.ColorUnit.toTColor(vControl.BGColor) == (TColor) 0x1fffffff
					|| Torrerix.Intraweb.Units.ColorUnit.toTColor(vControl.BGColor) == (Elrevia.Vcl.TColor) unchecked((int) 0xffffffff))
				{
					vCanvas.Brush.Color = (TColor) 0xffffff;
				}
				else
				{
					vCanvas.Brush.Color = Torrerix.Intraweb.Units.ColorUnit.toTColor(vControl.BGColor);
				}
				vCanvas.Brush.Style = TBrushStyle.bsSolid;
				TPen pen = vCanvas.Pen;
				// The pen takes the raw BGColor even when the brush was replaced by the fixed
				// fill.
				pen.Color = Torrerix.Intraweb.Units.ColorUnit.toTColor(vControl.BGColor);
				TRect vRect = Types.Rect(0, 0, vControl.Width, vControl.Height);
				vCanvas.FillRect(vRect);
				WebFont vFont = vControl.WebFont;
				this.SetCanvasFont(vFont);
				int vLeft = 1;
				int vTop = 1;
				int vWidth = checked(vControl.Width - 2);
				int vHeight = vControl.Height;
				int vMarginBottom = 2;
				// Types.Rect takes left, top, right and bottom, so a 100 by 30 control gives a
				// text area of (1, 1, 98, 28), a one-pixel inset at the top and left and two
				// pixels at the right and bottom. The checked subtractions throw OverflowException
				// rather than wrap.
				TRect vTextRect = Types.Rect(vLeft, vTop, vWidth, checked(vHeight - vMarginBottom));
				TDotNetStringList vLines = vControl.Lines;
				this.DrawTextLines(vTextRect, vLines, true);
			}
			else
			{
				// The empty case skips the background fill and only marks out the control's
				// bounds.
				this.SetTransparent();
				this.DrawOutline((TColor) 12632256);
				NETBaseControl.ControlClassInfo control = (object) Elrevia.Delphi.Units.System.GetClassReference(this.Control) as NETBaseControl.ControlClassInfo;
				string @string = Elrevia.Delphi.TObjectHelper.ClassName(control);
				// Subtracting 24 and halving centres a 24 by 24 area; a 116 by 24 control gives
				// left 46 and top 0, and a control narrower than 24 gives a negative offset.
				int left = checked(this.Control.Width - 24) / 2;
				int top = checked(this.Control.Height - 24) / 2;
				this.DrawResource(@string, left, top);
			}
		}
		
		/// <summary>
		/// Forcing the unit's type initializer makes any unit-level setup run before this class is
		/// first used.
		/// </summary>
		static PaintHandlerText()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DsnPaintHandlers).TypeHandle);
		}
		
		public PaintHandlerText(NETBaseControl AControl):base(AControl)
		{
		}
		
		/// <summary>
		/// Each factory holds the type handle of the handler it builds and links to the base
		/// handler factory as its parent.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class TextPaintHandlerFactory:Torrerix.Intraweb.PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public static Torrerix.Intraweb.PaintHandlerText.TextPaintHandlerFactory Instance139;
			public TextPaintHandlerFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerText).TypeHandle;
				FClassParent = Torrerix.Intraweb.PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}
			
			static TextPaintHandlerFactory()
			{
				Instance139 = new Torrerix.Intraweb.PaintHandlerText.TextPaintHandlerFactory();
				// After creating the shared instance, the factory also runs the handler's own
				// static constructor, so the unit initializer runs too.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerText).TypeHandle);
			}
			
			public override System.Object CreateHandler(NETBaseControl AControl)
			{
				System.Object tempObject = new PaintHandlerText(AControl);
				return tempObject;
			}
		}
	}
	
	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerList : PaintHandlerDsn
	{
		/// <summary>
		/// Writes each item of the List on its own row at the left edge; with no items it draws the
		/// outline and centred resource like the text handler.
		/// </summary>
		public override void Paint()
		{
			List vControl = (List) this.Control;
			TCanvas vCanvas = this.ControlCanvas;
			this.SetTransparent();
			this.SetCanvasFont(vControl.WebFont);
			if (vControl.Items.Count > 0)
			{
				// Row spacing comes from the height of the first item only, so every row uses that
				// same step.
				int vY = vCanvas.TextHeight(vControl.Items.get_Strings(0));
				int vLast = checked(vControl.Items.Count - 1);
				for (int vIndex = 0; vIndex <= vLast; vIndex++)
				{
					string vText = vControl.Items.get_Strings(vIndex);
					if (vControl.Numbered)
					{
						// Numbers start at one: index 0 gets "1. ", index 4 gets "5. ".
						vText = System.Convert.ToString(checked(vIndex + 1)) + ". " + vText;
					}
					else
					{
						// Unnumbered items all get the same interned prefix, so only numbered
						// lists vary per row.
						vText = string.Intern(StringDecryptor.DecryptString("", 1126928970)) + vText;
					}
					// Item i is drawn at y = i * vY; with a 16-pixel step the third item (index 2)
					// lands at y 32.
					vCanvas.TextOut(0, checked(vIndex * vY), vText);
				}
			}
			else
			{
				this.DrawOutline((TColor) 12632256);
				this.DrawResource(Elrevia.Delphi.TObjectHelper.ClassName((object) Elrevia.Delphi.Units.System.GetClassReference(this.Control) as NETBaseControl.ControlClassInfo), checked(this.Control.Width - 24) / 2, checked(this.Control.Height - 24) / 2);
			}
		}

		static PaintHandlerList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DsnPaintHandlers).TypeHandle);
		}
		
		public PaintHandlerList(NETBaseControl AControl):base(AControl)
		{
		}
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class ListPaintHandlerFactory:Torrerix.Intraweb.PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public static Torrerix.Intraweb.PaintHandlerList.ListPaintHandlerFactory Instance124;
			public ListPaintHandlerFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerList).TypeHandle;
				FClassParent = Torrerix.Intraweb.PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}
			
			static ListPaintHandlerFactory()
			{
				Instance124 = new Torrerix.Intraweb.PaintHandlerList.ListPaintHandlerFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerList).TypeHandle);
			}
			
			public override System.Object CreateHandler(NETBaseControl AControl)
			{
				System.Object tempObject = new PaintHandlerList(AControl);
				return tempObject;
			}
		}
	}
	
	[ToolboxBitmap(typeof(Torrerix.Intraweb.List), "List.bmp")]
	[TUnitName("Torrerix.Intraweb.HTMLControls")]
	[System.ComponentModel.ToolboxItem(true)]
	public class List : CustomControl
	{
		/// <summary>
		/// Backing fields for Numbered and Items; FItems is created in InitControl and freed in
		/// Dispose.
		/// </summary>
		protected internal bool FNumbered;
		protected internal TDotNetStringList FItems;
		
		/// <summary>
		/// Hooked to the item list's OnChange in InitControl, so any edit to the items marks the
		/// control for refresh and repaints it.
		/// </summary>
		protected internal void OnItemsChange(object ASender)
		{
			this.DoRefreshControl = true;
			this.Invalidate();
		}
		
		/// <summary>
		/// Assign fills the existing list rather than replacing the FItems reference, so the
		/// OnChange hook set in InitControl stays attached.
		/// </summary>
		protected internal void SetItems(TDotNetStringList AValue)
		{
			this.FItems.Assign(AValue);
			this.Invalidate();
		}
		
		protected internal void SetNumbered([System.Runtime.InteropServices.In] bool AValue)
		{
			this.FNumbered = AValue;
			this.Invalidate();
		}
		
		/// <summary>
		/// The base setup runs first, then the item list is created and hooked; the default size is
		/// 116 by 24.
		/// </summary>
		protected internal override void InitControl()
		{
			base.InitControl();
			this.FItems = new TDotNetStringList();
			this.FItems.set_OnChange(new Elrevia.Vcl.TNotifyEvent(this.OnItemsChange));
			Height = 24;
			Width = 116;
		}
		
		/// <summary>
		/// FreeAndNil needs a ref object variable, so the field is routed through a local and
		/// written back, leaving FItems null before the base cleanup runs.
		/// </summary>
		protected override void Dispose(bool ADispose)
		{
			object vSelf = this.FItems;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref vSelf);
			this.FItems = vSelf as TDotNetStringList;
			base.Dispose(ADispose);
		}
		
		/// <summary>
		/// Clears the items through the Items property, which returns the same FItems list.
		/// </summary>
		public virtual void  Clear()
		{
			this.Items.Clear();
		}
		
		/// <summary>
		/// Re-declares the inherited property only to mark it browsable; get and set pass straight
		/// to the base.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public string  FriendlyName
		{
			set
			{
				base.FriendlyName = value;
			}
			get
			{
				string result = base.FriendlyName;
				return result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public WebFont  WebFont
		{
			set
			{
				base.WebFont = value;
			}
			get
			{
				WebFont result = base.WebFont;
				return result;
			}
		}
		
		/// <summary>
		/// Content serialization has the designer save the list's entries rather than assign a new
		/// list, and the setter routes through SetItems.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public TDotNetStringList  Items
		{
			set
			{
				this.SetItems(value);
			}
			get
			{
				TDotNetStringList result = this.FItems;
				return result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool  Numbered
		{
			// Setting goes through SetNumbered so a change repaints the control.
			[param: System.Runtime.InteropServices.In]
			set
			{
				this.SetNumbered(value);
			}
			get
			{
				bool result = this.FNumbered;
				return result;
			}
		}

		static List()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.HTMLControls).TypeHandle);
		}
		
		public List():base()
		{
		}
		
		public List(TPlatformComponent AOwner):base(AOwner)
		{
		}
		
		/// <summary>
		/// Builds List instances with or without an owner; its parent factory is the general
		/// control factory.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class ListFactory:Torrerix.Intraweb.CustomControl.CustomControlClass
		{
			public static Torrerix.Intraweb.List.ListFactory Instance95;
			public ListFactory()
			{
				FInstanceTypeHandle = typeof(List).TypeHandle;
				FClassParent = Torrerix.Intraweb.CustomControl.CustomControlClass.Instance2;
			}
			
			static ListFactory()
			{
				Instance95 = new Torrerix.Intraweb.List.ListFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(List).TypeHandle);
			}
			
			public override System.Object CreateInstance()
			{
				System.Object tempObject = new List();
				return tempObject;
			}
			
			public override System.Object CreateInstance(TPlatformComponent AOwner)
			{
				System.Object tempObject = new List(AOwner);
				return tempObject;
			}
		}
	}
	
	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerHRule : PaintHandlerDsn
	{
		/// <summary>
		/// Fills the whole control area with solid color 0; there is no empty-state placeholder.
		/// </summary>
		public override void Paint()
		{
			TCanvas vCanvas = this.ControlCanvas;
			vCanvas.Brush.Color = (TColor) 0;
			vCanvas.Brush.Style = Elrevia.Vcl.TBrushStyle.bsSolid;
			vCanvas.FillRect(Types.Rect(0, 0, this.Control.Width, this.Control.Height));
		}

		static PaintHandlerHRule()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DsnPaintHandlers).TypeHandle);
		}
		
		public PaintHandlerHRule(NETBaseControl AControl):base(AControl)
		{
		}
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class HRulePaintHandlerFactory:Torrerix.Intraweb.PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public static Torrerix.Intraweb.PaintHandlerHRule.HRulePaintHandlerFactory Instance117;
			public HRulePaintHandlerFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerHRule).TypeHandle;
				FClassParent = Torrerix.Intraweb.PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}
			
			static HRulePaintHandlerFactory()
			{
				Instance117 = new Torrerix.Intraweb.PaintHandlerHRule.HRulePaintHandlerFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerHRule).TypeHandle);
			}
			
			public override System.Object CreateHandler(NETBaseControl AControl)
			{
				System.Object tempObject = new PaintHandlerHRule(AControl);
				return tempObject;
			}
		}
	}
	
	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerImage : PaintHandlerDsn
	{
		/// <summary>
		/// Draws an optional border, then the picture, a placeholder, or nothing, with left and top
		/// tracking how far the border pushes the image in.
		/// </summary>
		public override void Paint()
		{
			CustomImage img = (CustomImage) this.Control;
			int left = 0;
			int top = 0;
			TCanvas cv = this.ControlCanvas;
			// A border is drawn only when its width is positive and its color is neither of the
			// two special values the text handler also checks.
			if (img.BorderOptions.Width > 0
				&& Torrerix.Intraweb.Units.ColorUnit.toTColor(img.BorderOptions.Color) != (TColor) 0x1fffffff
				&& Torrerix.Intraweb.Units.ColorUnit.toTColor(img.BorderOptions.Color) != (Elrevia.Vcl.TColor) unchecked((int) 0xffffffff))
			{
				cv.Brush.Color = Torrerix.Intraweb.Units.ColorUnit.toTColor(img.BorderOptions.Color);
				cv.Brush.Style = TBrushStyle.bsSolid;
				cv.Pen.Color = Torrerix.Intraweb.Units.ColorUnit.toTColor(img.BorderOptions.Color);
				// The outer rectangle covers the whole control in the border color, and the inner
				// one is then painted over it in WebColor.
				cv.Rectangle(left, top, img.Width, img.Height);
				cv.Brush.Color = Torrerix.Intraweb.Units.ColorUnit.toTColor(img.WebColor);
				cv.Brush.Style = TBrushStyle.bsSolid;
				cv.Pen.Color = Torrerix.Intraweb.Units.ColorUnit.toTColor(img.WebColor);
				checked
				{
					// With border width 2 on a 50 by 40 image the inner rectangle is (2, 2, 48,
					// 38), and the picture origin moves to (2, 2).
					cv.Rectangle(img.BorderOptions.Width, img.BorderOptions.Width, img.Width - img.BorderOptions.Width, img.Height - img.BorderOptions.Width);
					left = left + img.BorderOptions.Width;
					top = top + img.BorderOptions.Width;
				}
			}
			// With no Picture object the method stops after the border, leaving no placeholder.
			if (img.Picture == null)
			{
				return;
			}
			if (img.Picture.Graphic == null)
			{
				// The outline starts at the border offset and ends at width and height minus the
				// border width, whether or not a border was drawn.
				this.DrawOutline(left, top, checked(img.Width - img.BorderOptions.Width), checked(img.Height - img.BorderOptions.Width), (TColor) 12632256);
				string @string = Elrevia.Delphi.TObjectHelper.ClassName((object) Elrevia.Delphi.Units.System.GetClassReference(img) as CustomImage.CustomImageClassInfo);
				this.DrawResource(@string, checked(img.Width - 24) / 2, checked(img.Height - 24) / 2);
			}
			else if (img.RenderSize)
			{
				// RenderSize stretches the graphic over the whole control, ignoring the border
				// offset, so the graphic can cover the border.
				cv.StretchDraw(Types.Rect(0, 0, img.Width, img.Height), img.Picture.Graphic);
			}
			else
			{
				// Without RenderSize the graphic is drawn at its own size from the border offset
				// and may be clipped or leave a gap.
				cv.Draw(left, top, img.Picture.Graphic);
			}
		}

		static PaintHandlerImage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DsnPaintHandlers).TypeHandle);
		}
		
		public PaintHandlerImage(NETBaseControl AControl):base(AControl)
		{
		}
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class ImagePaintHandlerFactory:Torrerix.Intraweb.PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public static Torrerix.Intraweb.PaintHandlerImage.ImagePaintHandlerFactory Instance118;
			public ImagePaintHandlerFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerImage).TypeHandle;
				FClassParent = Torrerix.Intraweb.PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}
			
			static ImagePaintHandlerFactory()
			{
				Instance118 = new Torrerix.Intraweb.PaintHandlerImage.ImagePaintHandlerFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerImage).TypeHandle);
			}
			
			public override System.Object CreateHandler(NETBaseControl AControl)
			{
				System.Object tempObject = new PaintHandlerImage(AControl);
				return tempObject;
			}
		}
	}
}
