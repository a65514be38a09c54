/*
 * Draws a design-time preview of a listbox on a canvas. It fills the whole control with the
 * background color, stacks one text row per item from the top until the height or the items run
 * out, highlights selected rows, and finishes with a 3D frame.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Torrerix.Intraweb.Units;
namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerListBox : PaintHandlerDsn
	{
		public override void Paint()
		{
			CustomListbox WC = (CustomListbox)Control;
			TCanvas canvas = ControlCanvas;
			// BGColor is used only when it is neither the default color constant nor -1; otherwise
			// a fixed fallback color is used, here and again for unselected rows.
			if (Units.ColorUnit.toTColor(WC.BGColor) != (TColor)(536870911u) && (int)Units.ColorUnit.toTColor(WC.BGColor) != -1)
			{
				canvas.Brush.Color = Units.ColorUnit.toTColor(WC.BGColor);
			}
			else
			{
				canvas.Brush.Color = (TColor)(16777215u);
			}
			canvas.Brush.Style = TBrushStyle.bsSolid;
			canvas.FillRect(Elrevia.Vcl.Units.Types.Rect(0, 0, WC.Width, WC.Height));
			int i = 0;
			int top = 1;
			// Rows start at y=1 and stop 2 pixels above the bottom; with Height 50 and a text
			// height of 14, rows span 1–15, 15–29, 29–43, then 43–57 clipped to 48, and top=48
			// ends the loop even if items remain.
			while (top < WC.Height - 2 && i < WC.Items.Count)
			{
				SetCanvasFont(WC.WebFont);
				string S;
				if (WC.ItemsHaveValues)
				{
					S = WC.Items[i];
				}
				else
				{
					S = WC.Items.get_Strings(i);
				}
				int L = 0;
				if (S != null)
				{
					L = S.Length;
				}
				// An empty or null entry is drawn as a fixed placeholder string, so its row still
				// gets a text height.
				if (L < 1)
				{
					S = ".21E3CC86C30C4F8798D0D66D81CE7CD6";
				}
				int bottom = top + canvas.TextHeight(S);
				if (bottom >= WC.Height - 2)
				{
					bottom = WC.Height - 2;
				}
				// A row is highlighted when it is the ItemIndex in single-select mode, or when the
				// control's indexer reports it selected in multi-select mode.
				if ((!WC.MultiSelect && WC.ItemIndex == i) || (WC.MultiSelect && WC[i]))
				{
					ControlCanvas.Font.Color = (TColor)(16777215u);
					ControlCanvas.Brush.Color = (TColor)(0u);
				}
				else if (Units.ColorUnit.toTColor(WC.BGColor) != (TColor)(536870911u) && (int)Units.ColorUnit.toTColor(WC.BGColor) != -1)
				{
					canvas.Brush.Color = Units.ColorUnit.toTColor(WC.BGColor);
				}
				else
				{
					canvas.Brush.Color = (TColor)(16777215u);
				}
				// Text starts 4 pixels in and 2 below the row top, clipped to the row rectangle,
				// which ends 5 pixels short of the right edge.
				canvas.TextRect(Elrevia.Vcl.Units.Types.Rect(4, top + 2, WC.Width - 5, bottom), 4, top + 2, S);
				// The brush is reset after each row, and one of the branches above sets it again
				// for the next row.
				canvas.Brush.Color = (TColor)(536870911u);
				i++;
				top = bottom;
			}
			Draw3DBox();
		}
		static PaintHandlerListBox()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DsnPaintHandlers).TypeHandle);
		}
		public PaintHandlerListBox(NETBaseControl AControl) : base(AControl)
		{
		}
		[ComVisible(false), CLSCompliant(false)]
		public class PaintHandlerListBoxFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public static PaintHandlerListBox.PaintHandlerListBoxFactory Instance126;
			public PaintHandlerListBoxFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerListBox).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}
			static PaintHandlerListBoxFactory()
			{
				Instance126 = new PaintHandlerListBox.PaintHandlerListBoxFactory();
				RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerListBox).TypeHandle);
			}
			/// <summary>
			/// Returns a new handler bound to AControl; Paint later casts that control to
			/// CustomListbox.
			/// </summary>
			public override object CreateHandler(NETBaseControl AControl)
			{
				object result = new PaintHandlerListBox(AControl);
				return result;
			}
		}
	}
}
