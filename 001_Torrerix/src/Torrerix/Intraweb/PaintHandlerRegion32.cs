/*
 * Design-time painter for a Region32 control. It fills the region's bounds with a fixed brush
 * colour and then outlines the control's full bounds. The region's colours and border options play
 * no part in this drawing.
 */
namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerRegion32 : PaintHandlerDsn
	{
		static PaintHandlerRegion32()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DsnPaintHandlers).TypeHandle);
		}
		
		public PaintHandlerRegion32(NETBaseControl AControl) : base(AControl)
		{
		}
		
		public override void Paint()
		{
			CustomRegion32 region = (CustomRegion32) (object) Control;
			Elrevia.Vcl.TCanvas canvas = this.ControlCanvas;
			Elrevia.Vcl.TRect rect;
			canvas.Brush.Color = (Elrevia.Vcl.TColor) 16777215;
			canvas.Brush.Style = Elrevia.Vcl.TBrushStyle.bsSolid;
			// The fill uses the region's Width and Height, while the outline below uses Control's.
			// Both read from the same object, accessed through different types.
			rect = Elrevia.Vcl.Units.Types.Rect((int) 0, (int) 0, region.Width, region.Height);
			canvas.FillRect(rect);
			rect = Elrevia.Vcl.Units.Types.Rect((int) 0, (int) 0, Control.Width, Control.Height);
			// The pen is not set here, so the outline uses whatever pen state the canvas already
			// has, drawn over the fill just made.
			canvas.Rectangle(rect);
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class PaintHandlerRegion32Factory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public static PaintHandlerRegion32.PaintHandlerRegion32Factory Instance136;
			
			static PaintHandlerRegion32Factory()
			{
				Instance136 = new PaintHandlerRegion32.PaintHandlerRegion32Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerRegion32).TypeHandle);
			}
			
			public PaintHandlerRegion32Factory()
			{
				// Like the other design-time handlers, links to Instance108 as its parent factory.
				FInstanceTypeHandle = typeof(PaintHandlerRegion32).TypeHandle; FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}
			
			public override object CreateHandler(NETBaseControl AControl)
			{
				object result = default(object);
				result = new PaintHandlerRegion32(AControl);
				return result;
			}
			
		}
		
	}
}
