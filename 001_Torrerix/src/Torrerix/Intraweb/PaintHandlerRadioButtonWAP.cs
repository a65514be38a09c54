/*
 * Draws a RadioButtonWAP as a radio image plus its caption, and defers to the base handler for any
 * other control. The nested factory creates its singleton in its static constructor and returns a
 * new handler for each control passed to CreateHandler.
 */
namespace Torrerix.Intraweb {
	
	using System;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	


	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerRadioButtonWAP : PaintHandlerDsn
	{
		public override void Paint()
		{
			if (Control is RadioButtonWAP)
			{
				TCanvas C = ControlCanvas;
				C.Pen.Style = TPenStyle.psSolid;
				C.Pen.Color = (TColor) 0;
				C.Brush.Color = (TColor) 536870911;
				// A clear brush keeps TextOut from filling the background behind the caption.
				C.Brush.Style = TBrushStyle.bsClear;
				RadioButtonWAP T = (RadioButtonWAP) Control;
				// Y is the spare height left after one text line, and halving it centres both
				// image and caption: Height 21 and a text height of 13 give Y = 8, so both are
				// drawn at y = 4.
				int Y = T.Height - C.TextHeight("Wg");
				DrawResource(Units.SWSystem.iif(T.Checked, "rbchecked", "rbunchecked"), 2, Y / 2);
				C.TextOut(16, Y / 2, T.Caption);
			}
			else
			{
				base.Paint();
			}
		}

		static PaintHandlerRadioButtonWAP()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DsnPaintHandlers).TypeHandle);
		}
	
		public PaintHandlerRadioButtonWAP(NETBaseControl AControl) : base(AControl)
		{
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public new class PaintHandlerRadioButtonWAPFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public static PaintHandlerRadioButtonWAP.PaintHandlerRadioButtonWAPFactory Instance131;
			
			public PaintHandlerRadioButtonWAPFactory() : base()
			{
				FInstanceTypeHandle = typeof(PaintHandlerRadioButtonWAP).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}
			
			static PaintHandlerRadioButtonWAPFactory()
			{
				Instance131 = new PaintHandlerRadioButtonWAP.PaintHandlerRadioButtonWAPFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerRadioButtonWAP).TypeHandle);
			}
			
			public override object CreateHandler(NETBaseControl AControl)
			{
				object Result = default(object);
				Result = new PaintHandlerRadioButtonWAP(AControl);
				return Result;
			}
		}
	}
}
