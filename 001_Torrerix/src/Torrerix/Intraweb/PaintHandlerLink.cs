/*
 * Draws a design-time picture of a LinkBase control onto the control's canvas. Paint fills the
 * whole control with the parent's background color, or white, then sets the brush to the link's
 * own color when it has one. It then writes the caption at an x position chosen by the link's
 * Alignment. LinkHandlerFactory builds one PaintHandlerLink for each control passed to
 * CreateHandler. The class constructors chain, so the DsnPaintHandlers unit type is initialized
 * before this class is first used.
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
    public class PaintHandlerLink : PaintHandlerDsn
    {
        /// <summary>
        /// Sentinel compared against converted colors. A color equal to it, or to ColorTransparent,
        /// counts as unset and is replaced by ColorWhite for the fill.
        /// </summary>
        private static readonly Elrevia.Vcl.TColor ColorNone = (Elrevia.Vcl.TColor)536870911;
        private static readonly Elrevia.Vcl.TColor ColorTransparent = (Elrevia.Vcl.TColor)(-1);
        private static readonly Elrevia.Vcl.TColor ColorWhite = (Elrevia.Vcl.TColor)16777215;

        public override void Paint()
        {
            System.Drawing.Color parentColor = default(System.Drawing.Color);
            LinkBase c = (LinkBase)Control;
            TCanvas f = this.ControlCanvas;
            SetCanvasFont(c.WebFont);
            // Only a BaseHTMLForm or CustomRegion parent supplies a color. For any other parent,
            // parentColor stays default(Color) and goes through the same none/transparent test
            // below.
            object parent = c.Parent;
            if (parent is BaseHTMLForm)
            {
                parentColor = ((BaseHTMLForm)parent).BGColor;
            }
            else if (parent is CustomRegion)
            {
                parentColor = ((CustomRegion)parent).WebColor;
            }
            if (ColorUnit.toTColor(parentColor) != ColorNone && ColorUnit.toTColor(parentColor) != ColorTransparent)
            {
                f.Brush.Color = ColorUnit.toTColor(parentColor);
            }
            else
            {
                f.Brush.Color = ColorWhite;
            }
            f.Brush.Style = Elrevia.Vcl.TBrushStyle.bsSolid;
            f.FillRect(Elrevia.Vcl.Units.Types.Rect((0), (0), c.Width, c.Height));
            // Only the brush changes here, after the fill, so the link's own color affects the
            // caption drawn below and not the background. A none or transparent link color leaves
            // the parent color in the brush.
            if (ColorUnit.toTColor(c.WebColor) != ColorNone)
            {
                if (ColorUnit.toTColor(c.WebColor) != ColorTransparent)
                {
                    f.Brush.Color = ColorUnit.toTColor(c.WebColor);
                }
            }
            switch (c.Alignment)
            {
                case Elrevia.Vcl.TAlignment.taLeftJustify:
                    f.TextOut((0), (0), c.Caption);
                    break;
                case Elrevia.Vcl.TAlignment.taRightJustify:
                    // Right alignment ends the text at the clip's right edge: with ClipRect.Right
                    // 65 and a 25-pixel caption, x is 40. checked makes an overflow throw instead
                    // of wrapping.
                    Elrevia.Vcl.TRect clip = f.ClipRect;
                    f.TextOut(checked(clip.Right - f.TextWidth(c.Caption)), (0), c.Caption);
                    break;
                // Centering halves the free width with integer division: a clip from 0 to 65 with
                // a 25-pixel caption gives x = (65 - 0 - 25) / 2 = 20. An alignment not matched by
                // these cases draws no caption.
                case Elrevia.Vcl.TAlignment.taCenter:
                    f.TextOut(checked(f.ClipRect.Right - f.ClipRect.Left - f.TextWidth(c.Caption)) / (2), (0), c.Caption);
                    break;
            }
        }
        /// <summary>
        /// Forces the DsnPaintHandlers class constructor to run before this class's statics are
        /// used.
        /// </summary>
        static PaintHandlerLink()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DsnPaintHandlers).TypeHandle);
        }
        public PaintHandlerLink(NETBaseControl AControl) : base(AControl)
        {
        }
        [CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public class LinkHandlerFactory : PaintHandlerDsn.PaintHandlerDsnFactory
        {
            /// <summary>
            /// Shared factory instance. Initializing it runs this factory's static constructor,
            /// which in turn runs PaintHandlerLink's.
            /// </summary>
            public static PaintHandlerLink.LinkHandlerFactory Instance = new PaintHandlerLink.LinkHandlerFactory();
            public LinkHandlerFactory()
            {
                // Records which handler type this factory produces and links it to the base design
                // paint handler factory as its parent.
                FInstanceTypeHandle = typeof(PaintHandlerLink).TypeHandle;
                FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
            }
            static LinkHandlerFactory()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerLink).TypeHandle);
            }
            public override object CreateHandler(NETBaseControl AControl)
            {
                // Each call builds a new handler bound to the given control; nothing is cached.
                object c = new PaintHandlerLink(AControl);
                return c;
            }
        }
    }
}
