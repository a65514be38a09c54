/*
 * Paints web controls onto their control canvas through the PaintHandler base. PaintHandlerDsn
 * holds shared drawing helpers for resource bitmaps, 3D borders, bevelled buttons, scroll bars,
 * wrapped text and font setup, and its own Paint only outlines the control in silver.
 * PaintHandlerTabControl and PaintHandlerTabPage inherit those helpers and place tab heads with
 * the same spacing rule: start at x 1, make each head title width plus 4, and leave 3 pixels
 * between heads. Each painter has a nested factory whose static constructor creates its singleton
 * instance, links FClassParent to the parent factory's instance and forces the painter's class
 * constructor to run.
 */
namespace Torrerix.Intraweb
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl.Units;
    using Torrerix.Intraweb.Units;

    public partial class PaintHandlerDsn : PaintHandler
    {
        /// <summary>
        /// Draws a bitmap resource with its top-left corner at ALeft, ATop. A null or empty AName
        /// is turned into an empty name rather than failing on ToUpper. If no instance holds the
        /// named resource, a second lookup is made with an empty name. If that also returns 0,
        /// nothing is drawn.
        /// </summary>
        protected internal void DrawResource([In] string AName, [In] int ALeft, [In] int ATop)
        {
            string LResourceName;

            if (!string.IsNullOrEmpty(AName))
                LResourceName = AName.ToUpper();
            else
                LResourceName = "";

            // The resource name is upper-cased before the lookup, so callers may pass it in any
            // case.
            uint AReader = (uint)SWSystem.FindInstanceContainingResource(LResourceName, 2);

            if (AReader == 0)
            {
                AReader = (uint)SWSystem.FindInstanceContainingResource("", 2);
                // The name is cleared so the bitmap is loaded under the same name the fallback
                // lookup used.
                LResourceName = "";
            }

            if (AReader != 0)
            {
                // The bitmap is freed in the finally block, so it is released even if loading or
                // drawing throws.
                TBitmap LBitmap = new TBitmap();
                try
                {
                    LBitmap.LoadFromResourceName((int)AReader, LResourceName);
                    ControlCanvas.Draw(ALeft, ATop, LBitmap);
                }
                finally
                {
                    object LObject = LBitmap;
                    SysUtils.FreeAndNil(ref LObject);
                }
            }
        }

        protected internal void SetTransparent()
        {

        }

        /// <summary>
        /// Draws a box border ABorderWidth pixels thick, one rectangle per pass, each pass inset by
        /// i on every side. Sides named in ALightSides use ABorderColor, and the other sides use a
        /// darker colour, which gives a raised or sunken look. A width of 0 or less draws nothing.
        /// </summary>
        protected internal void Draw3DBox(TRect ABoxRect, [DefaultParameterValue(1)] int ABorderWidth /* = 1 */,
            [DefaultParameterValue(TColor.clSilver)] TColor ABorderColor /* = TColor.clSilver */,
            [DefaultParameterValue(TSidesSet.ssRight | TSidesSet.ssBottom)] TSidesSet ALightSides)
        {
            int i = 0;
            
            TCanvas LCanvas = ControlCanvas;
            
            LCanvas.Pen.Style = TPenStyle.psSolid;
            LCanvas.Pen.Width = 1;

            TColor LLtColor = ABorderColor;
            // half of each colour channel
            uint LColor = (uint)ABorderColor;
            // Each RGB channel is shifted right by one, which halves it. For example, clSilver (C0
            // in every channel, 192) becomes 96 in every channel.
            TColor LDkColor = (TColor)(int)Win32Native.PackRgb((byte)((byte)LColor >> 1),
                (byte)((byte)(LColor >> 8) >> 1), (byte)((byte)(LColor >> 16) >> 1));
            
            // left
            if ((ALightSides & TSidesSet.ssLeft) != 0)
                LCanvas.Pen.Color = LLtColor;
            else
                LCanvas.Pen.Color = LDkColor;
            
            for (i = 0; i <= ABorderWidth - 1; i++)
            {
                LCanvas.MoveTo(ABoxRect.Left + i, ABoxRect.Top + i);
                LCanvas.LineTo(ABoxRect.Left + i, ABoxRect.Bottom - i);
            }

            // top
            if ((ALightSides & TSidesSet.ssTop) != 0)
                LCanvas.Pen.Color = LLtColor;
            else
                LCanvas.Pen.Color = LDkColor;

            for (i = 0; i <= ABorderWidth - 1; i++)
            {
                LCanvas.MoveTo(ABoxRect.Left + i, ABoxRect.Top + i);
                LCanvas.LineTo(ABoxRect.Right - i, ABoxRect.Top + i);
            }

            // right
            if ((ALightSides & TSidesSet.ssRight) != 0)
                LCanvas.Pen.Color = LLtColor;
            else
                LCanvas.Pen.Color = LDkColor;

            for (i = 0; i <= ABorderWidth - 1; i++)
            {
                LCanvas.MoveTo(ABoxRect.Right - i, ABoxRect.Top + i);
                LCanvas.LineTo(ABoxRect.Right - i, ABoxRect.Bottom - i);
            }

            // bottom
            if ((ALightSides & TSidesSet.ssBottom) != 0)
                LCanvas.Pen.Color = LLtColor;
            else
                LCanvas.Pen.Color = LDkColor;

            for (i = 0; i <= ABorderWidth - 1; i++)
            {
                LCanvas.MoveTo(ABoxRect.Left + i, ABoxRect.Bottom - i);
                // The bottom edge ends at Right - i + 1, one pixel further right than the other
                // sides, so it reaches the bottom-right corner.
                LCanvas.LineTo(ABoxRect.Right - i + 1, ABoxRect.Bottom - i);
            }
        }

        /// <summary>
        /// Borders the whole control, from 0,0 to Width-1,Height-1, one pixel wide in silver, with
        /// the right and bottom sides light.
        /// </summary>
        protected internal void Draw3DBox()
        {
            Draw3DBox((Elrevia.Vcl.Units.Types.Rect(0, 0, Control.Width - 1, (Control.Height - 1))), 1,
                TColor.clSilver, TSidesSet.ssRight | TSidesSet.ssBottom);
        }

        /// <summary>
        /// Hands the bevel drawing to DsnPaint.DrawBevel and returns the rectangle it gives back.
        /// DrawScrollBar uses that rectangle to place the arrows.
        /// </summary>
        protected internal TRect DrawButton([In] TRect AClient, [In] [DefaultParameterValue(1)] int ABevelWidth /* = 1 */,
            [In] [DefaultParameterValue(false)] bool AIsDown /* = false */,
            [In] [DefaultParameterValue(false)] bool AIsFocused /* = false */)
        {
            TRect Result = DsnPaint.DrawBevel(ControlCanvas, AClient, ABevelWidth, false, AIsDown, AIsFocused);
            
            return Result;
        }

        protected internal void DrawScrollBar(TRect ARect)
        {
            // The top button runs from one pixel below ARect.Top down to y 18 and gets an up
            // arrow.
            TRect Result = DrawButton(Elrevia.Vcl.Units.Types.Rect(ARect.Left, ARect.Top + 1, ARect.Right, 18), 1, false, false);
            DrawArrow(Result, TArrowDirection.adUp);
            
            // The bottom button starts 16 pixels above ARect.Bottom and gets a down arrow.
            TRect LRect = Elrevia.Vcl.Units.Types.Rect(ARect.Left, ARect.Bottom - 16, ARect.Right,
                ARect.Bottom - ARect.Top + 1);
            
            Result = DrawButton(LRect, 1, false, false);
            DrawArrow(Result, TArrowDirection.adDown);
        }

        /// <summary>
        /// Draws AText one row per TextHeight step from ARect.Top. It stops when the next row would
        /// start at or below ARect.Bottom, or when every line is used. With word wrap, the part of
        /// a line that does not fit is kept in LRest and drawn on the following rows before
        /// LLineNum moves on.
        /// </summary>
        protected internal void DrawTextLines(TRect ARect, TStrings AText, [DefaultParameterValue(false)] bool AWordWrap)
        {
            int LLineNum = 0;
            int LFillSize = ARect.Top;
            string LRest = "";

            // A clear brush lets the text draw without filling its background.
            ControlCanvas.Brush.Style = TBrushStyle.bsClear;

            while (LFillSize < ARect.Bottom && LLineNum < AText.Count)
            {
                // Get the small bit of text to display first
                string LLine;
                if (AWordWrap && !string.IsNullOrEmpty(LRest))
                    LLine = LRest;
                else
                    LLine = AText[LLineNum];

                // An empty line is drawn as "< >" so it still takes up a row and can be seen.
                if ((LLine == null ? 0 : LLine.Length) < 1)
                    LLine = "< >";

                // The row height is measured on the whole line before any wrap cut. A wrapped row
                // therefore advances by that height.
                int LNextTop = LFillSize + ControlCanvas.TextHeight(LLine);

                if (AWordWrap)
                {
                    // if too long, cut up until it fits
                    int LLen = LLine.Length;
                    // Drops one character at a time until the line fits the rectangle's width,
                    // stopping at one character so progress is always made.
                    while (ControlCanvas.TextWidth(LLine.Substring(0, LLen)) > ARect.Right - ARect.Left && LLen > 1)
                        LLen = LLen - 1;

                    // When the line was cut and this condition holds, the cut moves back to the
                    // last tab, newline, carriage return or space. The break character stays at
                    // the end of the drawn part. Example, when the step-back runs: for "hello
                    // world foo" cut at 10 characters, the cut moves back to 6, so "hello " is
                    // drawn and "world foo" carries over.
                    if (LLen != LLine.Length
                        && !(Elrevia.Delphi.Units.System.Pos("", LLine) > LLen
                             && Elrevia.Delphi.Units.System.Pos("", LLine) > LLen))
                    {
                        // step back to the last break character
                        while (true)
                        {
                            char LChar = LLine[LLen - 1];
                            if (LChar == '\t' || LChar == '\n' || LChar == '\r' || LChar == ' ')
                                break;
                            if (LLen <= 1)
                                break;
                            LLen = LLen - 1;
                        }
                    }

                    LRest = LLine.Substring(LLen);
                    LLine = LLine.Substring(0, LLen);
                }

                ControlCanvas.TextRect(Elrevia.Vcl.Units.Types.Rect(ARect.Left, LFillSize, ARect.Right - ARect.Left, LNextTop),
                    ARect.Left, LFillSize, LLine);

                // LLineNum only advances once a line has no leftover text. Without word wrap LRest
                // stays empty, so each row takes the next line.
                if (string.IsNullOrEmpty(LRest))
                    LLineNum = LLineNum + 1;

                LFillSize = LNextTop;
            }
        }

        /// <summary>
        /// Copies AFont onto the canvas font. If its colour maps to clNone or to -1, black is used
        /// instead so the text stays visible.
        /// </summary>
        protected internal void SetCanvasFont(WebFont AFont)
        {
            TCanvas R = ControlCanvas;
            R.Font.Assign(AFont);

            if (ColorUnit.toTColor(AFont.Color) == TColor.clNone || ColorUnit.toTColor(AFont.Color) == (TColor)(-1))
                R.Font.Color = TColor.clBlack;
        }

        public override void Paint()
        {
            DrawOutline(TColor.clSilver);
        }

        static PaintHandlerDsn()
        {
            RuntimeHelpers.RunClassConstructor(typeof (DsnPaint) .TypeHandle);
        }

        public PaintHandlerDsn(NETBaseControl AControl) : base(AControl)
        {
        }

        #region Nested type: PaintHandlerDsnFactory

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class PaintHandlerDsnFactory : PaintHandler.PaintHandlerClass
        {
            public PaintHandlerDsnFactory()
            {
                FInstanceTypeHandle = typeof (PaintHandlerDsn).TypeHandle;
                FClassParent = PaintHandler.PaintHandlerClass.Instance;
            }

            public override object CreateHandler(NETBaseControl AControl)
            {
                return new PaintHandlerDsn(AControl);
            }

            static PaintHandlerDsnFactory()
            {
                Instance108 = new PaintHandlerDsnFactory();
                RuntimeHelpers.RunClassConstructor(typeof (PaintHandlerDsn).TypeHandle);
            }

            public static PaintHandlerDsnFactory Instance108;
        }

        #endregion
    }

    public class PaintHandlerTabControl : PaintHandlerDsn
    {
        // -----------------------------------------------------------------------------

        public override void Paint()
        {
            // The tab's title brush uses the control's WebColor. It falls back to white when
            // WebColor maps to clNone or to -1.
            TabControl LTabControl = (TabControl)Control;

            TCanvas LCanvas = ControlCanvas;

            LCanvas.Brush.Style = TBrushStyle.bsSolid;

            if (ColorUnit.toTColor(LTabControl.WebColor) == TColor.clNone)
            {
                LCanvas.Brush.Color = TColor.clWhite;
            }
            else if (ColorUnit.toTColor(LTabControl.WebColor) == (TColor)(-1))
            {
                LCanvas.Brush.Color = TColor.clWhite;
            }
            else
            {
                LCanvas.Brush.Color = ColorUnit.toTColor(LTabControl.WebColor);
            }

            LCanvas.Brush.Style = TBrushStyle.bsSolid;

            LCanvas.Pen.Width = 1;
            LCanvas.Pen.Style = TPenStyle.psSolid;
            LCanvas.Pen.Color = TColor.clBlack;

            // The pages are copied into a TList so they can be sorted by tab order without
            // reordering Pages itself. The list is freed in finally.
            TList LTabs = new TList();
            try
            {
                for (int LTabOrderNum = 0; LTabOrderNum < LTabControl.Pages.Count; LTabOrderNum++)
                    LTabs.Add(LTabControl.Pages[LTabOrderNum] as TabPage);

                // resort the list
                LTabs.Sort(new TListSortCompare(CompTabControl.TabOrderCompare));

                int LNextOffset = 1;

                // Heads are 20 pixels high at y 0, each title width plus 4 wide, with 3 pixels
                // between them. For example, titles 30 and 40 wide give heads from 1 to 35 and
                // from 38 to 82.
                for (int LDrawNum = 0; LDrawNum < LTabs.Count; LDrawNum++)
                {
                    string LText = (LTabs[LDrawNum] as TabPage).Title;
                    int LWidth = LCanvas.TextWidth(LText) + 4;

                    // paint the tab heads
                    TRect LPagePart = Elrevia.Vcl.Units.Types.Rect(LNextOffset, 0, LNextOffset + LWidth, 20);

                    // Draws the left, top and right sides of the head, going up, across and down.
                    LCanvas.MoveTo(LPagePart.Left, LPagePart.Bottom);
                    LCanvas.LineTo(LPagePart.Left, LPagePart.Top);
                    LCanvas.LineTo(LPagePart.Right, LPagePart.Top);
                    LCanvas.LineTo(LPagePart.Right, LPagePart.Bottom);

                    // the active tab stays open at the bottom
                    if (LTabControl.ActivePage != LDrawNum)
                        LCanvas.LineTo(LPagePart.Left, LPagePart.Bottom);

                    // draw the text
                    LCanvas.TextOut(LPagePart.Left + 2, LPagePart.Top + 2, LText);

                    // The next head starts 3 pixels after this head's right edge.
                    LNextOffset = LNextOffset + LWidth + 3;
                }
            }
            finally
            {
                object LObject = LTabs;
                SysUtils.FreeAndNil(ref LObject);
            }
        }
        // -----------------------------------------------------------------------------

        static PaintHandlerTabControl()
        {
            RuntimeHelpers.RunClassConstructor(typeof (DsnPaintHandlers) .TypeHandle);
        }

        public PaintHandlerTabControl(NETBaseControl AControl) : base(AControl)
        {
        }

        #region Nested type: PaintHandlerTabControlFactory

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class PaintHandlerTabControlFactory : PaintHandlerDsn.PaintHandlerDsnFactory
        {
            public PaintHandlerTabControlFactory()
            {
                FInstanceTypeHandle = typeof (PaintHandlerTabControl).TypeHandle;
                FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
            }

            public override object CreateHandler(Torrerix.Intraweb.NETBaseControl AControl)
            {
                return new PaintHandlerTabControl(AControl);
            }

            static PaintHandlerTabControlFactory()
            {
                Instance137 = new PaintHandlerTabControlFactory();
                RuntimeHelpers.RunClassConstructor(typeof (PaintHandlerTabControl).TypeHandle);
            }

            public static PaintHandlerTabControlFactory Instance137;
        }

        #endregion
    }

    public class PaintHandlerTabPage : PaintHandlerDsn
    {
        // -----------------------------------------------------------------------------

        public override void Paint()
        {
            // Draws the page frame only when this page is both the active page and at that index
            // in Pages. Otherwise the loop finishes without drawing.
            TabPage LTabPage = (TabPage)Control;
            TabControl AParent = (TabControl)LTabPage.Parent;

            // start offset
            int LPLeft = 1;

            // Walks Pages in list order and adds up head widths with the same rule as the tab
            // control (start at 1, width plus 4, gap 3) to find where this page's head sits.
            for (int LPage = 0; LPage < AParent.Pages.Count; LPage++)
            {
                int LWidth = ControlCanvas.TextWidth((AParent.Pages[LPage] as TabPage).Title) + 4;

                if (AParent.ActivePage == LPage && object.Equals(AParent.Pages[LPage], LTabPage))
                {
                    TCanvas LControlCanvas = ControlCanvas;

                    LControlCanvas.Pen.Color = TColor.clBlack;
                    LControlCanvas.Pen.Style = TPenStyle.psSolid;

                    // Starting at the head's left edge, the frame runs left along y 0, down the
                    // left side, across the bottom and up the right side. It then comes back along
                    // the top only as far as the head's right end, leaving a gap under the active
                    // head.
                    LControlCanvas.MoveTo(LPLeft, 0);

                    LControlCanvas.LineTo(1, 0);

                    LControlCanvas.LineTo(1, LTabPage.Height - 1);

                    LControlCanvas.LineTo(LTabPage.Width - 1, LTabPage.Height - 1);

                    LControlCanvas.LineTo(LTabPage.Width - 1, 0);

                    LControlCanvas.LineTo(LPLeft + LWidth - 1, 0);

                    // Returns as soon as the frame is drawn, so later heads are not measured.
                    return;
                }

                LPLeft = LPLeft + LWidth + 3;
            }
        }
        // -----------------------------------------------------------------------------

        static PaintHandlerTabPage()
        {
            RuntimeHelpers.RunClassConstructor(typeof (DsnPaintHandlers) .TypeHandle);
        }

        public PaintHandlerTabPage(NETBaseControl AControl) : base(AControl)
        {
        }

        #region Nested type: PaintHandlerTabPageFactory

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class PaintHandlerTabPageFactory : PaintHandlerDsn.PaintHandlerDsnFactory
        {
            public PaintHandlerTabPageFactory()
            {
                FInstanceTypeHandle = typeof (PaintHandlerTabPage).TypeHandle;
                FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
            }

            public override object CreateHandler(Torrerix.Intraweb.NETBaseControl AControl)
            {
                return new PaintHandlerTabPage(AControl);
            }

            static PaintHandlerTabPageFactory()
            {
                Instance138 = new PaintHandlerTabPageFactory();
                RuntimeHelpers.RunClassConstructor(typeof (PaintHandlerTabPage).TypeHandle);
            }

            public static PaintHandlerTabPageFactory Instance138;
        }

        #endregion
    }
}
