// Stand-in for the Delphi for .NET VCL (Types, Graphics, Classes, Windows units): the value types,
// enumerations and sets 001 uses (TColor, TRect, TPoint, TComponentState, ...). Members and values
// from 001's call sites.
using System;

namespace Elrevia.Vcl
{
    public enum TColor : int
    {
        clBlack = 0x000000,
        clSilver = 0xC0C0C0,
        clWhite = 0xFFFFFF,
        clNone = 0x1FFFFFFF,
        clDefault = 0x20000000
    }

    public enum TAlignment : byte { taLeftJustify, taRightJustify, taCenter }

    /// <summary>
    /// An empty enum over byte, so charsets exist here only as casts; in the VCL TFontCharset is
    /// the range 0..255, with named constants such as DEFAULT_CHARSET.
    /// </summary>
    public enum TFontCharset : byte { }

    [Flags]
    public enum TComponentState : int
    {
        csLoading = 0x1, csReading = 0x2, csWriting = 0x4, csDestroying = 0x8, csDesigning = 0x10,
        csAncestor = 0x20, csUpdating = 0x40, csFixups = 0x80, csFreeNotification = 0x100,
        csInline = 0x200, csDesignInstance = 0x400
    }

    [Flags]
    public enum TComponentStyle : byte { csInheritable = 0x1, csCheckPropAvail = 0x2, csSubComponent = 0x4, csTransient = 0x8 }

    [Flags]
    public enum TCanvasState : byte { csHandleValid = 0x1, csFontValid = 0x2, csPenValid = 0x4, csBrushValid = 0x8 }

    public enum TCanvasOrientation : byte { coLeftToRight, coRightToLeft }

    public enum TCollectionNotification : byte { cnAdded, cnExtracting, cnDeleting }

    public enum TBitmapHandleType : byte { bmDIB, bmDDB }

    [Flags]
    public enum SwitchCharSet : byte { Minus = 0x1, Slash = 0x2 }

    public struct TPoint
    {
        public int X;
        public int Y;

        public static TPoint Create(int AX, int AY) { TPoint P; P.X = AX; P.Y = AY; return P; }

        // the point (-1, -1) marks "no point"
        public bool IsInvalid() { return X == -1 && Y == -1; }
    }

    public struct TSmallPoint
    {
        public short x;
        public short y;

        public static TSmallPoint Create(short AX, short AY) { TSmallPoint P; P.x = AX; P.y = AY; return P; }
        // a packed point: x in the low word, y in the high word
        public static TSmallPoint Create(uint XY) { return Create(unchecked((short)(XY & 0xFFFF)), unchecked((short)(XY >> 16))); }

        public bool IsInvalid() { return x == -1 && y == -1; }
    }

    public struct TSize
    {
        public int cx;
        public int cy;

        public int Width { get { return cx; } }
        public int Height { get { return cy; } }
    }

    public struct TRect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public static TRect Create(int ALeft, int ATop, int ARight, int ABottom)
        {
            TRect R; R.Left = ALeft; R.Top = ATop; R.Right = ARight; R.Bottom = ABottom; return R;
        }

        public static TRect Create(TPoint ATopLeft, TPoint ABottomRight)
        {
            return Create(ATopLeft.X, ATopLeft.Y, ABottomRight.X, ABottomRight.Y);
        }

        public static TRect Bounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            return Create(ALeft, ATop, ALeft + AWidth, ATop + AHeight);
        }

        public TPoint TopLeft { get { return TPoint.Create(Left, Top); } }
        public TPoint BottomRight { get { return TPoint.Create(Right, Bottom); } }

        public bool IsEmpty() { return Right <= Left || Bottom <= Top; }

        public bool Contains(TPoint P) { return P.X >= Left && P.X < Right && P.Y >= Top && P.Y < Bottom; }
        public bool Contains(int X, int Y) { return X >= Left && X < Right && Y >= Top && Y < Bottom; }
        // R lies wholly inside this rectangle
        public bool Contains(TRect R) { return R.Left >= Left && R.Top >= Top && R.Right <= Right && R.Bottom <= Bottom; }

        public TPoint GetCenterPoint() { return TPoint.Create((Left + Right) / 2, (Top + Bottom) / 2); }

        public TRect GetOffset(int DX, int DY) { return Create(Left + DX, Top + DY, Right + DX, Bottom + DY); }

        public bool GetIntersect(TRect R2, out TRect ARect)
        {
            ARect = Create(Math.Max(Left, R2.Left), Math.Max(Top, R2.Top), Math.Min(Right, R2.Right), Math.Min(Bottom, R2.Bottom));
            if (ARect.IsEmpty()) { ARect = default(TRect); return false; }
            return true;
        }

        public bool GetUnion(TRect R2, out TRect ARect)
        {
            // With both rectangles empty, ARect keeps this rectangle, whereas the VCL's UnionRect
            // then sets it to EmptyRect.
            if (R2.IsEmpty()) ARect = this;
            else if (IsEmpty()) ARect = R2;
            else ARect = Create(Math.Min(Left, R2.Left), Math.Min(Top, R2.Top), Math.Max(Right, R2.Right), Math.Max(Bottom, R2.Bottom));
            return !ARect.IsEmpty();
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public struct TFormatSettings
    {
        public string CurrencyString;
        public byte CurrencyFormat;
        public byte NegCurrFormat;
        public byte CurrencyDecimals;
        public string ThousandSeparator;
        public string DecimalSeparator;
        public string DateSeparator;
        public string TimeSeparator;
        public string ListSeparator;
        public string ShortDateFormat;
        public string LongDateFormat;
        public string TimeAMString;
        public string TimePMString;
        public string ShortTimeFormat;
        public string LongTimeFormat;
        public string[] ShortMonthNames;
        public string[] LongMonthNames;
        public string[] ShortDayNames;
        public string[] LongDayNames;
        public ushort TwoDigitYearCenturyWindow;
    }
}
