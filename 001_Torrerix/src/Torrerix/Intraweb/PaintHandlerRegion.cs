/*
 * Design-time painter for a region. It fills the whole control with the region colour, or with a
 * fixed brush colour when the converted colour equals either of two special values. It then draws
 * a border whose look depends on BorderOptions.Style, PixelWidth and Color. A border colour equal
 * to either special value makes the pen use the converted background colour instead. A border
 * width of zero or less leaves only the fill.
 */
namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerRegion : PaintHandlerDsn
	{
		static PaintHandlerRegion()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DsnPaintHandlers).TypeHandle);
		}
		
		public PaintHandlerRegion(NETBaseControl AControl) : base(AControl)
		{
		}
		
		public override void Paint()
		{
			CustomRegion region = (CustomRegion) (object) Control;
			System.Drawing.Color backColor = region.Color;
			Elrevia.Vcl.TCanvas canvas = this.ControlCanvas;
			Elrevia.Vcl.TColor penColor;
			Elrevia.Vcl.TRect rect;
			int borderWidth;
			// The converted background colour is tested against two fixed values, and either one
			// selects the fixed brush colour instead.
			if (Torrerix.Intraweb.Units.ColorUnit.toTColor(backColor) == (Elrevia.Vcl.TColor) 536870911 || Torrerix.Intraweb.Units.ColorUnit.toTColor(backColor) == (Elrevia.Vcl.TColor) (- 1))
			{
				canvas.Brush.Color = (Elrevia.Vcl.TColor) 16777215;
			}
			else
			{
				canvas.Brush.Color = Torrerix.Intraweb.Units.ColorUnit.toTColor(backColor);
			}
			canvas.Brush.Style = Elrevia.Vcl.TBrushStyle.bsSolid;
			rect = Elrevia.Vcl.Units.Types.Rect((int) 0, (int) 0, ((NETBaseControl) region).Width, ((NETBaseControl) region).Height);
			canvas.FillRect(rect);
			// Uses the same two values as the fill test, with the converted background colour as
			// the fallback.
			if (Torrerix.Intraweb.Units.ColorUnit.toTColor(region.BorderOptions.Color) == (Elrevia.Vcl.TColor) 536870911 || Torrerix.Intraweb.Units.ColorUnit.toTColor(region.BorderOptions.Color) == (Elrevia.Vcl.TColor) (- 1))
			{
				penColor = Torrerix.Intraweb.Units.ColorUnit.toTColor(backColor);
			}
			else
			{
				penColor = Torrerix.Intraweb.Units.ColorUnit.toTColor(region.BorderOptions.Color);
			}
			borderWidth = region.BorderOptions.PixelWidth;
			canvas.Pen.Width = borderWidth;
			canvas.Pen.Style = Elrevia.Vcl.TPenStyle.psSolid;
			canvas.Pen.Color = penColor;
			rect = Elrevia.Vcl.Units.Types.Rect((int) 0, (int) 0, Control.Width, Control.Height);
			// Inflates by minus half the border width, using integer division; a width of 5 gives
			// an inflation of -2 on both axes. The dotted, dashed and solid styles draw on this
			// rectangle.
			Torrerix.Intraweb.Units.DsnPaint.InflateRect(ref rect, checked (0 - borderWidth / 2), checked (0 - borderWidth / 2));
			// The fill is already done, so a width of zero or less returns with no border drawn.
			if (canvas.Pen.Width <= 0)
			{
				return;
			}
			switch (region.BorderOptions.Style)
			{
				
				// These three styles pass the full bounds and the raw converted border colour, not
				// penColor, so the colour fallback above does not reach them.
				case ContainerBorderStyle.cbsInset:
				case ContainerBorderStyle.cbsOutset:
				case ContainerBorderStyle.cbsRidge:
				{
					rect = Elrevia.Vcl.Units.Types.Rect((int) 0, (int) 0, Control.Width, Control.Height);
					Draw3DBox(rect, borderWidth, Torrerix.Intraweb.Units.ColorUnit.toTColor(region.BorderOptions.Color), TSidesSet.tsRight | TSidesSet.tsBottom);
					break;
				}
				
				case ContainerBorderStyle.cbsGroove:
				{
					rect = Elrevia.Vcl.Units.Types.Rect((int) 0, (int) 0, Control.Width, Control.Height);
					// Groove draws two boxes, each half the border width: right and bottom sides
					// on the full bounds, then left and top sides on bounds inflated by minus half
					// the width. A width of 6 gives two 3-pixel boxes, the second offset by 3.
					Draw3DBox(rect, borderWidth / 2, penColor, TSidesSet.tsRight | TSidesSet.tsBottom);
					Torrerix.Intraweb.Units.DsnPaint.InflateRect(ref rect, checked (0 - borderWidth / 2), checked (0 - borderWidth / 2));
					Draw3DBox(rect, borderWidth / 2, penColor, TSidesSet.tsLeft | TSidesSet.tsTop);
					break;
				}
				
				case ContainerBorderStyle.cbsDotted:
				{
					canvas.Pen.Style = Elrevia.Vcl.TPenStyle.psDot;
					canvas.Rectangle(rect);
					break;
				}
				
				case ContainerBorderStyle.cbsDashed:
				{
					canvas.Pen.Style = Elrevia.Vcl.TPenStyle.psDash;
					canvas.Rectangle(rect);
					break;
				}
				
				case ContainerBorderStyle.cbsSolid:
				{
					canvas.Rectangle(rect);
					break;
				}
				
				case ContainerBorderStyle.cbsDouble:
				{
					// Double draws two rectangles with a pen one third of the border width. A
					// width of 9 gives a pen of 3 and insets of 3 and 4; a width of 1 or 2 gives a
					// pen width of 0.
					canvas.Pen.Width = borderWidth / 3;
					rect = Elrevia.Vcl.Units.Types.Rect((int) 0, (int) 0, Control.Width, Control.Height);
					Torrerix.Intraweb.Units.DsnPaint.InflateRect(ref rect, checked (0 - canvas.Pen.Width), checked (0 - canvas.Pen.Width));
					canvas.Rectangle(rect);
					rect = Elrevia.Vcl.Units.Types.Rect((int) 0, (int) 0, Control.Width, Control.Height);
					Torrerix.Intraweb.Units.DsnPaint.InflateRect(ref rect, checked (0 - (borderWidth / 3 + 1)), checked (0 - (borderWidth / 3 + 1)));
					canvas.Rectangle(rect);
					break;
				}
				
				default:
				{
					break;
				}
			}
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class PaintHandlerRegionFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public static PaintHandlerRegion.PaintHandlerRegionFactory Instance135;
			
			static PaintHandlerRegionFactory()
			{
				Instance135 = new PaintHandlerRegion.PaintHandlerRegionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerRegion).TypeHandle);
			}
			
			public PaintHandlerRegionFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerRegion).TypeHandle; FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}
			
			public override object CreateHandler(NETBaseControl AControl)
			{
				object result = default(object);
				result = new PaintHandlerRegion(AControl);
				return result;
			}
			
		}
		
	}
}
