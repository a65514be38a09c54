/*
 * Draws a design-time picture of a CustomMemo. It draws a 3D box and an inner frame filled with
 * the memo's background color or white, then the memo's Lines in its font. A vertical scroll bar
 * strip is added on the right when VertScrollBar is on. MemoHandlerFactory creates one
 * PaintHandlerMemo per control, and the class constructors chain so DsnPaintHandlers is
 * initialized first.
 */
using System;
using System.CodeDom.Compiler;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
    [TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
    public class PaintHandlerMemo : PaintHandlerDsn
    {
        private static readonly Elrevia.Vcl.TColor ColorNone = (Elrevia.Vcl.TColor)536870911;
        private static readonly Elrevia.Vcl.TColor ColorTransparent = (Elrevia.Vcl.TColor)(-1);
        private static readonly Elrevia.Vcl.TColor ColorWhite = (Elrevia.Vcl.TColor)16777215;

        public override void Paint()
        {
            CustomMemo c = (CustomMemo)Control;
            TCanvas f = this.ControlCanvas;
            // BGColor counts as unset when it converts to ColorNone or ColorTransparent; the frame
            // is then filled white.
            if (ColorUnit.toTColor(c.BGColor) != ColorNone && ColorUnit.toTColor(c.BGColor) != ColorTransparent)
            {
                (f.Brush).Color = ColorUnit.toTColor(c.BGColor);
            }
            else
            {
                f.Brush.Color = ColorWhite;
            }
            Draw3DBox();
            // The frame stops 16 pixels short of the right edge whether or not a scroll bar is
            // drawn. For the default 121 by 121 memo it spans (2,2)-(105,119).
            f.Rectangle(checked(Elrevia.Vcl.Units.Types.Rect(2, 2, c.Width - 16, c.Height - 2)));
            // The font is set only now, after the box and frame, so it applies to the text lines.
            SetCanvasFont(c.WebFont);
            // The text area sits one pixel inside the frame on the left and right: (3,2)-(106,120)
            // at 121 by 121.
            TRect e = checked(Elrevia.Vcl.Units.Types.Rect((3), (2), c.Width - 15, c.Height - 1));
            DrawTextLines(e, c.Lines, true);
            if (c.VertScrollBar)
            {
                // The scroll bar strip fills the 16-pixel gap: (105,1)-(120,120) at the default
                // size.
                TRect j = checked(Elrevia.Vcl.Units.Types.Rect(c.Width - 16, 1, c.Width - 1, c.Height - 1));
                DrawScrollBar(j);
            }
        }
        static PaintHandlerMemo()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DsnPaintHandlers).TypeHandle);
        }
        public PaintHandlerMemo(NETBaseControl AControl) : base(AControl)
        {
        }

        [CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public class MemoHandlerFactory : PaintHandlerDsn.PaintHandlerDsnFactory
        {
            /// <summary>
            /// Shared instance; its initialization triggers the static constructor chain to
            /// PaintHandlerMemo.
            /// </summary>
            public static PaintHandlerMemo.MemoHandlerFactory Instance = new PaintHandlerMemo.MemoHandlerFactory();
            public MemoHandlerFactory()
            {
                FInstanceTypeHandle = typeof(PaintHandlerMemo).TypeHandle;
                FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
            }
            static MemoHandlerFactory()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerMemo).TypeHandle);
            }
            public override object CreateHandler(NETBaseControl AControl)
            {
                // A new handler is built for each control; nothing is cached.
                object c = new PaintHandlerMemo(AControl);
                return c;
            }
        }
    }
}
