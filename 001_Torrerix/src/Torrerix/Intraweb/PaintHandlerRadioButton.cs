/*
 * Draws a design-time view of a RadioButton onto the control canvas. It fills the control with its
 * parent's background color, then draws an on or off image and the caption on one vertically
 * centred row. Controls that are not RadioButtons fall back to the base handler.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Torrerix.Intraweb.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerRadioButton: PaintHandlerDsn
	{
		/// <summary>
		/// Class reference that creates this handler for a given control and names Instance108 as
		/// its parent class reference.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class PaintHandlerRadioButtonMetaclass: PaintHandlerDsnFactory
		{
			public static PaintHandlerRadioButtonMetaclass Instance130;
			public PaintHandlerRadioButtonMetaclass() {
				FInstanceTypeHandle = typeof(PaintHandlerRadioButton).TypeHandle;
				FClassParent = Instance108;
			}
			static PaintHandlerRadioButtonMetaclass() {
				Instance130 = new PaintHandlerRadioButtonMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerRadioButton).TypeHandle);
			}
			public override Object CreateHandler(NETBaseControl AControl) {
				Object Result = new PaintHandlerRadioButton(AControl);
				return Result;
			}
		}
		public override void Paint()
		{
			 if (this.Control is RadioButton) {
				 RadioButton CC = default(RadioButton);
				 TCanvas c = default(TCanvas);
				 CC = (RadioButton)(this.Control);
				c = this.ControlCanvas;
				c.Brush.Color = (TColor)0x1fffffff;
				c.Pen.Style = Elrevia.Vcl.TPenStyle.psSolid;
				c.Pen.Color = (TColor)0x00000000;
				System.Drawing.Color aBGColor = default(System.Drawing.Color);
				 // The background comes from a BaseHTMLForm's BGColor or a CustomRegion's
				 // WebColor. Any other parent leaves the default Color.
				 if (CC.Parent is BaseHTMLForm) {
					aBGColor = ((BaseHTMLForm)(CC.Parent)).BGColor;
				}
				else if (CC.Parent is CustomRegion) {
					aBGColor = ((BaseContainer)((CustomRegion)(CC.Parent))).WebColor;
				}
				// Converted values of 0x1fffffff or -1 are not painted as they are; the fill falls
				// back to 0xffffff instead.
				if ((ColorUnit.toTColor(aBGColor) == (TColor)0x1fffffff) || (ColorUnit.toTColor(aBGColor) == (TColor)(-1))) {
					c.Brush.Color = (TColor)(0xffffff);
				}
				else {
					c.Brush.Color = ColorUnit.toTColor(aBGColor);
				}
				c.Brush.Style = Elrevia.Vcl.TBrushStyle.bsSolid;
					 c.FillRect(Elrevia.Vcl.Units.Types.Rect(0, 0, CC.Width, CC.Height));
				SetCanvasFont(CC.WebFont);
				// Centres the text row vertically. A control 21 high with text 13 high gives top
				// (21 - 13) / 2 = 4, and both the image and the caption use that row.
				Int32 top = ((Int32)(CC.Height - (Int32)(c.TextHeight("X"))) / 2);
				String aname = ((CC.Checked == false) ? "radiooff.gif" : "radioon.gif");
				const Int32 padleft = 2;
				// The image goes at x 2 and the caption at x 16, which leaves room for the image.
				DrawResource(aname, padleft, top);
				c.TextOut(16, top, CC.Caption);
		}
			else {
						base.Paint();
			}
		}
		static PaintHandlerRadioButton()
		{
			 System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DsnPaintHandlers).TypeHandle);
		}
		public PaintHandlerRadioButton(NETBaseControl AControl): base(AControl)
		{
		}
	}
}
