/*
 * Draws a memo control at design time as a boxed frame holding its lines of text, with a scroll
 * bar strip along the right edge. A nested factory creates one handler per control.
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
	public class PaintHandlerMemo32 : PaintHandlerDsn
	{
		public override void Paint()
		{
			CustomMemo32 Memo = (CustomMemo32)Control;

			TCanvas VCanvas = this.ControlCanvas;
			// Rectangle below fills the text frame with this brush.
			VCanvas.Brush.Color = (TColor)(-16777211);
			Draw3DBox();
			// The frame stops 16 pixels short of the right edge to leave room for the scroll bar.
			// For a memo 100 by 60 this gives frame (2,2,84,58), text area (3,2,85,59) and scroll
			// bar (84,1,99,59).
			TRect VLineRect = Elrevia.Vcl.Units.Types.Rect(2, 2, Memo.Width - 16, Memo.Height - 2);
			VCanvas.Rectangle(VLineRect);
			int vMemoWidth = Memo.Width;
			DrawTextLines(Elrevia.Vcl.Units.Types.Rect(3, 2, vMemoWidth - 15, Memo.Height - 1), Memo.Lines, false);
			// checked makes the size arithmetic throw OverflowException rather than wrap.
			DrawScrollBar(Elrevia.Vcl.Units.Types.Rect(checked(Memo.Width - 16), 1, checked(Memo.Width - 1), checked(Memo.Height - 1)));
		}

        static PaintHandlerMemo32()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DsnPaintHandlers).TypeHandle);
        }

		public PaintHandlerMemo32(NETBaseControl AControl)
			: base(AControl)
		{
		}
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class MemoPaintHandlerFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public MemoPaintHandlerFactory()
			{
				this.FInstanceTypeHandle = typeof(PaintHandlerMemo32).TypeHandle;
				this.FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}
			public static PaintHandlerMemo32.MemoPaintHandlerFactory Instance129;
			public override object CreateHandler(NETBaseControl AControl)
			{
				object Result;
				Result = new PaintHandlerMemo32(AControl);
				return Result;
			}

			// Class Constructor
			static MemoPaintHandlerFactory()
			{
				Instance129 = new PaintHandlerMemo32.MemoPaintHandlerFactory();
				RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerMemo32).TypeHandle);
			}
		}
	}
}
