/*
 * Design-time painter for a WAP label. It draws the label's caption at the top-left of the control
 * canvas on a clear brush, so whatever is underneath still shows around the glyphs. The text is
 * clipped to the caption's own measured size. The nested factory creates one handler per control.
 */
namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerLabelWAP : PaintHandlerDsn
	{
		static PaintHandlerLabelWAP()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DsnPaintHandlers).TypeHandle);
		}
		
		public PaintHandlerLabelWAP(NETBaseControl AControl) : base(AControl)
		{
		}
		
		public override void Paint()
		{
			CustomLabelWAP label = (CustomLabelWAP) (object) Control;
			Elrevia.Vcl.TCanvas canvas = this.ControlCanvas;
			canvas.TextFlags = (int) 0;
			canvas.Brush.Style = Elrevia.Vcl.TBrushStyle.bsClear;
			// The clip rectangle runs from (0,0) to the caption's measured width and height, so a
			// caption of 40 by 13 pixels is drawn in exactly that box, and nothing outside it is
			// touched.
			int textWidth = canvas.TextWidth(label.Caption);
			canvas.TextRect(Elrevia.Vcl.Units.Types.Rect((int) 0, (int) 0, textWidth, canvas.TextHeight(label.Caption)), (int) 0, (int) 0, label.Caption);
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class PaintHandlerLabelWAPFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public static PaintHandlerLabelWAP.PaintHandlerLabelWAPFactory Instance121;
			
			static PaintHandlerLabelWAPFactory()
			{
				Instance121 = new PaintHandlerLabelWAP.PaintHandlerLabelWAPFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerLabelWAP).TypeHandle);
			}
			
			public PaintHandlerLabelWAPFactory()
			{
				// Links to the shared PaintHandlerDsn factory, Instance108, as its parent.
				FInstanceTypeHandle = typeof(PaintHandlerLabelWAP).TypeHandle; FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}
			
			public override object CreateHandler(NETBaseControl AControl)
			{
				object result = default(object);
				result = new PaintHandlerLabelWAP(AControl);
				return result;
			}
			
		}
		
	}
}
