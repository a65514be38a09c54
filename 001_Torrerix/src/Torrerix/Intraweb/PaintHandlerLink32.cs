/*
 * Draws a link control on the design surface as its caption in underlined text at the top-left
 * corner, with a factory that creates one handler per control.
 */
using System;
using System.Xml.Serialization;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerLink32 : PaintHandlerDsn
	{
		public override void Paint()
		{
			TCanvas VCanvas;
			// Control must be a LinkBase32 or this cast throws InvalidCastException.
			LinkBase32 VLink = (LinkBase32)Control;

			VCanvas = this.ControlCanvas;
			this.SetCanvasFont(VLink.WebFont);
			// A clear brush draws the text without filling its background.
			VCanvas.Brush.Style = TBrushStyle.bsClear;
			// Underline is added to whatever style the web font set, so bold or italic stay.
			VCanvas.Font.Style = (TFontStyles) VCanvas.Font.Style | TFontStyles.fsUnderline;
			// Draws Caption directly, so a subclass whose getText returns something else still
			// shows Caption here.
			VCanvas.TextOut(0, 0, VLink.Caption);
		}

        static PaintHandlerLink32()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DsnPaintHandlers).TypeHandle);
        }

		public PaintHandlerLink32(NETBaseControl AControl)
			: base(AControl)
		{
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class LinkPaintHandlerFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public LinkPaintHandlerFactory()
			{
				this.FInstanceTypeHandle = typeof(PaintHandlerLink32).TypeHandle;
				this.FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}
			public static PaintHandlerLink32.LinkPaintHandlerFactory Instance122;
			public override object CreateHandler(NETBaseControl AControl)
			{
				object Result;
				Result = new PaintHandlerLink32(AControl);
				return Result;
			}

			// Class Constructor
			static LinkPaintHandlerFactory()
			{
				Instance122 = new PaintHandlerLink32.LinkPaintHandlerFactory();
				RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerLink32).TypeHandle);
			}
		}
	}
}
