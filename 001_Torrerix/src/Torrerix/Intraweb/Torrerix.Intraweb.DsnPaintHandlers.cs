/*
 * Draws a design-time picture of a CustomEdit. It draws a black one-pixel frame filled with the
 * edit's background color, or white, and a silver 3D edge from Draw3DBox. It then draws the edit's
 * Text, clipped to the inner area, at a position chosen by Alignment. EditHandlerFactory builds
 * one PaintHandlerEdit per control, and the class constructors chain so DsnPaintHandlers is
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
    public class PaintHandlerEdit : PaintHandlerDsn
    {
        private static readonly Elrevia.Vcl.TColor ColorNone = (Elrevia.Vcl.TColor)536870911;
        private static readonly Elrevia.Vcl.TColor ColorTransparent = (Elrevia.Vcl.TColor)(-1);
        private static readonly Elrevia.Vcl.TColor ColorWhite = (Elrevia.Vcl.TColor)16777215;
        private static readonly Elrevia.Vcl.TColor ColorBlack = (Elrevia.Vcl.TColor)0;
        private static readonly Elrevia.Vcl.TColor ColorSilver = (Elrevia.Vcl.TColor)12632256;

        public override void Paint()
        {
            CustomEdit c = (CustomEdit)Control;
            TCanvas f = this.ControlCanvas;
            string t = c.Text;
            SetCanvasFont(c.WebFont);
            // A background that converts to ColorNone or ColorTransparent counts as unset and is
            // drawn white.
            if (ColorUnit.toTColor(c.BGColor) != ColorNone && ColorUnit.toTColor(c.BGColor) != ColorTransparent)
            {
                f.Brush.Color = ColorUnit.toTColor(c.BGColor);
            }
            else
            {
                f.Brush.Color = ColorWhite;
            }
            f.Pen.Color = ColorBlack;
            f.Pen.Width = 1;
            f.Rectangle(Elrevia.Vcl.Units.Types.Rect((0), (0), c.Width, c.Height));
            // The 3D edge uses a rectangle 2 pixels smaller on the right and bottom than the outer
            // frame.
            TRect s = Elrevia.Vcl.Units.Types.Rect((0), (0), checked(c.Width - 2), checked(c.Height - 2));
            Draw3DBox(s, 1, ColorSilver, (TSidesSet)(byte)12);
            // Sets the brush again before the text. When BGColor is unset, the brush stays as
            // Draw3DBox left it.
            if (ColorUnit.toTColor(c.BGColor) != ColorNone && ColorUnit.toTColor(c.BGColor) != ColorTransparent)
            {
                f.Brush.Color = ColorUnit.toTColor(c.BGColor);
            }
            // Left alignment, and any value not matched below, starts the text 2 pixels in.
            int x = 2;
            switch (c.Alignment)
            {
                case Elrevia.Vcl.TAlignment.taRightJustify:
                    // Right alignment: with Width 121 and a 40-pixel text, x = 121 - 40 - 2 = 79.
                    x = checked(c.Width - f.TextWidth(t) - 2);
                    break;
                case Elrevia.Vcl.TAlignment.taCenter:
                    // Centering uses integer halves plus 2: Width 121 and a 40-pixel text give 60
                    // - 20 + 2 = 42.
                    x = checked(c.Width / 2 - f.TextWidth(t) / 2 + 2);
                    break;
            }
            // The text rectangle's right edge is capped at Width - 2, so text wider than the space
            // is clipped. For example, x 2, a 200-pixel text and Width 121 give l = 119.
            int l = System.Math.Min(checked(c.Width - 2), checked(x + f.TextWidth(t)));
            f.TextRect(Elrevia.Vcl.Units.Types.Rect(x, (2), l, checked(c.Height - 2)), x, (2), t);
        }
        static PaintHandlerEdit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DsnPaintHandlers).TypeHandle);
        }
        public PaintHandlerEdit(NETBaseControl AControl) : base(AControl)
        {
        }

        [CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public class EditHandlerFactory : PaintHandlerDsn.PaintHandlerDsnFactory
        {
            public static PaintHandlerEdit.EditHandlerFactory Instance = new PaintHandlerEdit.EditHandlerFactory();
            public EditHandlerFactory()
            {
                FInstanceTypeHandle = typeof(PaintHandlerEdit).TypeHandle;
                FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
            }
            static EditHandlerFactory()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerEdit).TypeHandle);
            }
            public override object CreateHandler(NETBaseControl AControl)
            {
                // A new handler is built for each control.
                object c = new PaintHandlerEdit(AControl);
                return c;
            }
        }
    }
}
