/*
 * Paints a rectangle control at design time, drawing the background first and then its Text placed
 * by Alignment and VAlign. When the border width is positive and the border colour isn't one of
 * two excluded values, the whole area is filled with the border colour. An inner area inset by
 * that width is then filled with WebColor, or a fixed fallback. Without such a border, an excluded
 * WebColor gives just an outline and any other WebColor fills the whole control.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerRectangle: PaintHandlerDsn
	{

		static PaintHandlerRectangle()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DsnPaintHandlers).TypeHandle);
		}

		public PaintHandlerRectangle(NETBaseControl AControl):base(AControl)
		{
		}

		public override void Paint()
		{
			CustomRectangle c;
			c = (CustomRectangle)Control;
			Elrevia.Vcl.TRect n;
			Elrevia.Vcl.TCanvas f;
			f = this.ControlCanvas;
			if ( (c.BorderOptions.Width > 0) && (Torrerix.Intraweb.Units.ColorUnit.toTColor(c.BorderOptions.Color) != (Elrevia.Vcl.TColor)0x1FFFFFFF) && (Torrerix.Intraweb.Units.ColorUnit.toTColor(c.BorderOptions.Color) != (Elrevia.Vcl.TColor)(-1)) )
			{
				f.Brush.Style = Elrevia.Vcl.TBrushStyle.bsSolid;
				f.Brush.Color = Torrerix.Intraweb.Units.ColorUnit.toTColor(c.BorderOptions.Color);
				f.FillRect(Elrevia.Vcl.Units.Types.Rect(0, 0, c.Width, c.Height));
				if ( (Torrerix.Intraweb.Units.ColorUnit.toTColor(c.WebColor) != (Elrevia.Vcl.TColor)0x1FFFFFFF) && (Torrerix.Intraweb.Units.ColorUnit.toTColor(c.WebColor) != (Elrevia.Vcl.TColor)(-1)) )
				{
					f.Brush.Color = Torrerix.Intraweb.Units.ColorUnit.toTColor(c.WebColor);
				}
				else
				{
					f.Brush.Color = (Elrevia.Vcl.TColor)0xFFFFFF;
				}
				// The inner rectangle is inset by the border width on each side: width 100, height
				// 30 and border 2 give 2,2 to 98,28.
				f.FillRect(Elrevia.Vcl.Units.Types.Rect(c.BorderOptions.Width, c.BorderOptions.Width, c.Width  - c.BorderOptions.Width, c.Height   - c.BorderOptions.Width));
			}
			else if ( (Torrerix.Intraweb.Units.ColorUnit.toTColor(c.WebColor) == (Elrevia.Vcl.TColor)0x1FFFFFFF) || (Torrerix.Intraweb.Units.ColorUnit.toTColor(c.WebColor) == (Elrevia.Vcl.TColor)(-1)) )
			{
				DrawOutline((Elrevia.Vcl.TColor)0xC0C0C0);
			}
			else
			{
				f.Brush.Color = Torrerix.Intraweb.Units.ColorUnit.toTColor(c.WebColor);
				f.Brush.Style = Elrevia.Vcl.TBrushStyle.bsSolid;
				f.Pen.Color = Torrerix.Intraweb.Units.ColorUnit.toTColor(c.WebColor);
				f.FillRect(Elrevia.Vcl.Units.Types.Rect(0, 0, c.Width, c.Height));
			}
			SetCanvasFont(c.WebFont);
			// Right and Bottom here hold the text's width and height, not coordinates. Left and
			// Top start one pixel inside the border, and keep that value for left alignment and
			// for any VAlign other than center or bottom.
			n = Elrevia.Vcl.Units.Types.Rect(c.BorderOptions.Width+1, c.BorderOptions.Width+1, f.TextWidth(c.Text), f.TextHeight(c.Text));
			switch (c.Alignment)
			{
				case Elrevia.Vcl.TAlignment.taCenter:
				{
					// For centering, width 100, border 2 and text 40 wide give a Left of (100 - 2
					// - 40) / 2 = 29.
					n.Left = (c.Width - c.BorderOptions.Width-  n.Right) / 2;
					break;
				}
				case Elrevia.Vcl.TAlignment.taRightJustify:
				{
					// For right alignment, the same numbers give a Left of 58, so the text ends at
					// the inner edge of the border.
					n.Left = c.Width-  c.BorderOptions.Width-  n.Right;
					break;
				}
			}
			switch (c.VAlign)
			{
				case GridVAlign.vaCenter:
				{
					int x;
					// Vertical centering uses the full height and leaves the border out: height 30
					// and text 12 high give a Top of 9.
					x = (c.Height -   n.Bottom) / 2;
					n.Top = x;
					break;
				}
				case GridVAlign.vaBottom:
				{
					int x;
					// For bottom alignment, height 30, border 2 and text 12 high give a Top of 16,
					// so the text ends at the inner edge of the border.
					x = c.Height - c.BorderOptions.Width;
					n.Top = x   - n.Bottom;
					break;
				}
			}
			f.TextOut(n.Left, n.Top, c.Text);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class PaintHandlerRectangleFactory: PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public static PaintHandlerRectangle.PaintHandlerRectangleFactory Instance134;

			/// <summary>
			/// FClassParent links to the PaintHandlerDsn factory; CreateHandler wraps the control
			/// passed in.
			/// </summary>
			public PaintHandlerRectangleFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerRectangle).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			static PaintHandlerRectangleFactory()
			{
				Instance134 = new PaintHandlerRectangle.PaintHandlerRectangleFactory();
				RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerRectangle).TypeHandle);
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				object Result;
				Result = new PaintHandlerRectangle(AControl);
				return Result;
			}
		}
	}
}
