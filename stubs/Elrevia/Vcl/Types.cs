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
    }

    public struct TSmallPoint
    {
        public short x;
        public short y;
    }

    public struct TSize
    {
        public int cx;
        public int cy;
    }

    public struct TRect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}

namespace Elrevia.Vcl.Units
{
    public enum TMbcsByteType : byte { mbSingleByte, mbLeadByte, mbTrailByte }

    public struct TFormatSettings
    {
        public string CurrencyString;
        public byte CurrencyFormat;
        public byte NegCurrFormat;
        public byte CurrencyDecimals;
        public char ThousandSeparator;
        public char DecimalSeparator;
        public char DateSeparator;
        public char TimeSeparator;
        public char ListSeparator;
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
