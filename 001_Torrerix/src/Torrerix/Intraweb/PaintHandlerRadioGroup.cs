/*
 * Paints a RadioGroup at design time on the control's canvas. An empty item list gets only an
 * outline. Otherwise each item draws a checked or unchecked resource image with its text 14 pixels
 * to the right, stepping down rows for the vertical layout and across columns otherwise. Both step
 * sizes come from measuring the first item only.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerRadioGroup: PaintHandlerDsn
	{

		static PaintHandlerRadioGroup()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DsnPaintHandlers).TypeHandle);
		}

		public PaintHandlerRadioGroup(NETBaseControl AControl):base(AControl)
		{
		}

		public override void Paint()
		{
			RadioGroup c;
			// The cast throws InvalidCastException if the handler is bound to a control that isn't
			// a RadioGroup.
			c = (RadioGroup)Control;
			if (c.Items.Count == 0)
			{
				DrawOutline((Elrevia.Vcl.TColor)0xC0C0C0);
				return;
			}
			SetTransparent();
			Elrevia.Vcl.TCanvas y;
			y = this.ControlCanvas;
			SetCanvasFont(c.WebFont);
			int n;
			n = 0;
			int p;
			p = 0;
			if (c.Items.Count <= 0)
			{
				return;
			}
			string x;
			x = c.Items[0];
			int s;
			// The row step is the first item's text height, at least 12, plus 2, and the column
			// step is its width plus 18. A first item 10 high and 40 wide gives rows of 14 and
			// columns of 58, whatever the widths of the other items.
			s = System.Math.Max(y.TextHeight(x), 12) + 2;
			int t;
			t = y.TextWidth(x) + 18;
			int __stop0 = c.Items.Count-1;
			for (int f = 0; f <= __stop0; f++)
			{
				// The image depends on whether f equals ItemIndex, so an ItemIndex of -1 draws
				// every item unchecked.
				DrawResource(Torrerix.Intraweb.Units.SWSystem.iif(c.ItemIndex == f, string.Intern(StringDecryptor.DecryptString("", 1401791038)), string.Intern(StringDecryptor.DecryptString("", 1122398934))), n, p);
				y.TextOut(n+14, p, c.Items[f]);
				if (c.Layout == RadioGroupLayout.glVertical)
				{
					p = p + s;
				}
				else
				{
					n = n + t;
				}
			}
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class PaintHandlerRadioGroupFactory: PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public static PaintHandlerRadioGroup.PaintHandlerRadioGroupFactory Instance132;

			/// <summary>
			/// FClassParent links to the PaintHandlerDsn factory; CreateHandler builds a handler
			/// bound to the control passed in.
			/// </summary>
			public PaintHandlerRadioGroupFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerRadioGroup).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			static PaintHandlerRadioGroupFactory()
			{
				Instance132 = new PaintHandlerRadioGroup.PaintHandlerRadioGroupFactory();
				RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerRadioGroup).TypeHandle);
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				object Result;
				Result = new PaintHandlerRadioGroup(AControl);
				return Result;
			}
		}
	}
}
