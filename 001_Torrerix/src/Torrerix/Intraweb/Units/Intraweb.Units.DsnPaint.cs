/*
 * Paints bevels on a TCanvas and, on first use of the class, runs its dependencies' static
 * constructors and installs the default paint handler. DrawBevel keeps canvas and colors in one
 * GradientPaintState value and draws one ring per unit of width through DrawBevelEdge. Between
 * rings it uses InflateRect to move one pixel inward, so the rect passed by reference comes back
 * inset by the bevel width.
 */
using Elrevia.Vcl;
using System.Runtime.InteropServices;

namespace Torrerix.Intraweb.Units;

public sealed partial class DsnPaint
{
    static DsnPaint()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Win32Native).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseControlUnit).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Font).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ColorUnit).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NETBaseControlUnit).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SWSystem).TypeHandle);
        // This runs last, after every dependency above is initialized, because it writes into
        // BaseControlUnit's static state.
        InitPaintHandler();
    }

    #region Methods
    /// <summary>
    /// Moves each side outward by dx horizontally and dy vertically, or inward for negative values;
    /// the checked arithmetic throws OverflowException on int overflow. The result is true while
    /// the rect is not inverted, so a zero width or height still counts; for example (0,0,10,10)
    /// with -1,-1 becomes (1,1,9,9) and returns true.
    /// </summary>
    public static bool InflateRect(ref TRect ARect, int dx, int dy)
    {
        ARect.Left = checked(ARect.Left - dx);
        ARect.Right = checked(ARect.Right + dx);
        ARect.Top = checked(ARect.Top - dy);
        ARect.Bottom = checked(ARect.Bottom + dy);
        return ARect.Left <= ARect.Right && ARect.Top <= ARect.Bottom;
    }

    /// <summary>
    /// Draws the left and top edges in TopColor, from bottom-left through top-left to top-right. It
    /// then draws the right and bottom edges in BottomColor, from top-right through bottom-right.
    /// The end point is moved one pixel left of rect.Left so the bottom line reaches beyond that
    /// column.
    /// </summary>
    internal static void DrawBevelEdge([In] ref GradientPaintState state, [In] ref TRect rect)
    {
        TPoint topRight = new TPoint();
        topRight.X = rect.Right;
        topRight.Y = rect.Top;

        TPoint bottomLeft = new TPoint();
        bottomLeft.X = rect.Left;
        bottomLeft.Y = rect.Bottom;

        state.Canvas.Pen.Color = state.TopColor;
        TPoint[] topEdge = new TPoint[3];
        topEdge[0] = bottomLeft;
        topEdge[1] = rect.TopLeft;
        topEdge[2] = topRight;
        state.Canvas.Polyline(topEdge);

        state.Canvas.Pen.Color = state.BottomColor;
        bottomLeft.X = checked(bottomLeft.X - 1);
        TPoint[] bottomEdge = new TPoint[3];
        bottomEdge[0] = topRight;
        bottomEdge[1] = rect.BottomRight;
        bottomEdge[2] = bottomLeft;
        state.Canvas.Polyline(bottomEdge);
    }

    internal static void DrawBevel(TCanvas canvas, ref TRect rect, TColor topColor, TColor bottomColor, int width)
    {
        GradientPaintState state = new GradientPaintState();
        state.BottomColor = bottomColor;
        state.TopColor = topColor;
        state.Canvas = canvas;
        state.Canvas.Pen.Width = 1;

        // Bottom and Right are pulled in by one so that the edges are drawn on the last pixel
        // inside the rect; they are restored after the loop.
        rect.Bottom = checked(rect.Bottom - 1);
        rect.Right = checked(rect.Right - 1);

        // A width of zero or less draws nothing and leaves rect unchanged. Example: (0,0,10,10)
        // with width 2 draws rings at (0,0,9,9) and (1,1,8,8) and returns (2,2,8,8).
        while (width > 0)
        {
            width = checked(width - 1);
            DrawBevelEdge(ref state, ref rect);
            InflateRect(ref rect, -1, -1);
        }

        rect.Bottom = checked(rect.Bottom + 1);
        rect.Right = checked(rect.Right + 1);
    }

    public static void InitPaintHandler()
    {
        BaseControlUnit.GDefaultPaintHandler = PaintHandlerComponent.PaintHandlerComponentClass.Instance114;
    }
    #endregion
}
