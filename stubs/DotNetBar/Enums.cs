// Stand-in for DevComponents DotNetBar (DevComponents.DotNetBar2.dll): the enumerations the studio (003) and
// the HTML editor (005) set. eShortcut values are the WinForms key combinations they name.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { OfficeXP, Office2000, Office2003, VS2005, Office2007, StyleManagerControlled }
    public enum eButtonStyle { Default, TextOnlyAlways, ImageAndText }
    public enum eImagePosition { Left, Right, Top, Bottom }
    public enum eOrientation { Horizontal, Vertical }
    public enum eBorderType { None, SingleLine, DoubleLine, Raised, Sunken, Etched, Bump }
    [Flags] public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }
    public enum eStyleTextAlignment { Near, Center, Far }
    public enum eMenuVisibility { VisibleAlways, VisibleIfRecentlyUsed }
    public enum eTooltipColor { Default, Blue, Yellow, Green, Gray, Red, Magenta, Orange, Tan, Silver, Lemon, Apple }
    public enum eGrabHandleStyle { None, Office2003, Office2007, ResizeHandle, Stripe, StripeFlat, Double, Single }
    public enum eBackgroundImagePosition { Stretch, Center, Tile, TopLeft, TopRight, BottomLeft, BottomRight }
    public enum eTabStripAlignment { Top, Bottom, Left, Right }
    public enum eTabLayoutType { FitContainer, FixedWithNavigationBox, MultilineWithNavigationBox, MultilineNoNavigationBox }
    public enum eEventSource { Code, Mouse, Keyboard }
    public enum eColorSchemePart
    {
        None, BarBackground, BarBackground2, BarCaptionBackground, BarCaptionBackground2, BarCaptionText, BarDockedBorder,
        BarFloatingBorder, BarStripeColor, ItemBackground, ItemBackground2, ItemCheckedBackground, ItemCheckedBackground2,
        ItemCheckedBorder, ItemCheckedText, ItemHotBackground, ItemHotBackground2, ItemHotBorder, ItemHotText,
        ItemPressedBackground, ItemPressedBackground2, ItemPressedBorder, ItemPressedText, ItemSeparator, ItemText,
        MenuBackground, MenuBorder, MenuSide, PanelBackground, PanelBackground2, PanelBorder, PanelText,
        ExplorerBarBackground, ExplorerBarBackground2
    }

    public enum eShortcut
    {
        None = 0, F1 = Keys.F1, F2 = Keys.F2, F3 = Keys.F3, F4 = Keys.F4, F5 = Keys.F5, F6 = Keys.F6, F7 = Keys.F7,
        F8 = Keys.F8, F9 = Keys.F9, F10 = Keys.F10, F11 = Keys.F11, F12 = Keys.F12, CtrlA = Keys.Control | Keys.A,
        CtrlB = Keys.Control | Keys.B, CtrlC = Keys.Control | Keys.C, CtrlD = Keys.Control | Keys.D,
        CtrlE = Keys.Control | Keys.E, CtrlF = Keys.Control | Keys.F, CtrlG = Keys.Control | Keys.G,
        CtrlH = Keys.Control | Keys.H, CtrlI = Keys.Control | Keys.I, CtrlJ = Keys.Control | Keys.J,
        CtrlK = Keys.Control | Keys.K, CtrlL = Keys.Control | Keys.L, CtrlM = Keys.Control | Keys.M,
        CtrlN = Keys.Control | Keys.N, CtrlO = Keys.Control | Keys.O, CtrlP = Keys.Control | Keys.P,
        CtrlQ = Keys.Control | Keys.Q, CtrlR = Keys.Control | Keys.R, CtrlS = Keys.Control | Keys.S,
        CtrlT = Keys.Control | Keys.T, CtrlU = Keys.Control | Keys.U, CtrlV = Keys.Control | Keys.V,
        CtrlW = Keys.Control | Keys.W, CtrlX = Keys.Control | Keys.X, CtrlY = Keys.Control | Keys.Y,
        CtrlZ = Keys.Control | Keys.Z, CtrlShiftA = Keys.Control | Keys.Shift | Keys.A,
        CtrlShiftB = Keys.Control | Keys.Shift | Keys.B, CtrlShiftC = Keys.Control | Keys.Shift | Keys.C,
        CtrlShiftD = Keys.Control | Keys.Shift | Keys.D, CtrlShiftE = Keys.Control | Keys.Shift | Keys.E,
        CtrlShiftF = Keys.Control | Keys.Shift | Keys.F, CtrlShiftG = Keys.Control | Keys.Shift | Keys.G,
        CtrlShiftH = Keys.Control | Keys.Shift | Keys.H, CtrlShiftI = Keys.Control | Keys.Shift | Keys.I,
        CtrlShiftJ = Keys.Control | Keys.Shift | Keys.J, CtrlShiftK = Keys.Control | Keys.Shift | Keys.K,
        CtrlShiftL = Keys.Control | Keys.Shift | Keys.L, CtrlShiftM = Keys.Control | Keys.Shift | Keys.M,
        CtrlShiftN = Keys.Control | Keys.Shift | Keys.N, CtrlShiftO = Keys.Control | Keys.Shift | Keys.O,
        CtrlShiftP = Keys.Control | Keys.Shift | Keys.P, CtrlShiftQ = Keys.Control | Keys.Shift | Keys.Q,
        CtrlShiftR = Keys.Control | Keys.Shift | Keys.R, CtrlShiftS = Keys.Control | Keys.Shift | Keys.S,
        CtrlShiftT = Keys.Control | Keys.Shift | Keys.T, CtrlShiftU = Keys.Control | Keys.Shift | Keys.U,
        CtrlShiftV = Keys.Control | Keys.Shift | Keys.V, CtrlShiftW = Keys.Control | Keys.Shift | Keys.W,
        CtrlShiftX = Keys.Control | Keys.Shift | Keys.X, CtrlShiftY = Keys.Control | Keys.Shift | Keys.Y,
        CtrlShiftZ = Keys.Control | Keys.Shift | Keys.Z, AltA = Keys.Alt | Keys.A, AltB = Keys.Alt | Keys.B,
        AltC = Keys.Alt | Keys.C, AltD = Keys.Alt | Keys.D, AltE = Keys.Alt | Keys.E, AltF = Keys.Alt | Keys.F,
        AltG = Keys.Alt | Keys.G, AltH = Keys.Alt | Keys.H, AltI = Keys.Alt | Keys.I, AltJ = Keys.Alt | Keys.J,
        AltK = Keys.Alt | Keys.K, AltL = Keys.Alt | Keys.L, AltM = Keys.Alt | Keys.M, AltN = Keys.Alt | Keys.N,
        AltO = Keys.Alt | Keys.O, AltP = Keys.Alt | Keys.P, AltQ = Keys.Alt | Keys.Q, AltR = Keys.Alt | Keys.R,
        AltS = Keys.Alt | Keys.S, AltT = Keys.Alt | Keys.T, AltU = Keys.Alt | Keys.U, AltV = Keys.Alt | Keys.V,
        AltW = Keys.Alt | Keys.W, AltX = Keys.Alt | Keys.X, AltY = Keys.Alt | Keys.Y, AltZ = Keys.Alt | Keys.Z,
        CtrlF1 = Keys.Control | Keys.F1, CtrlF2 = Keys.Control | Keys.F2, CtrlF3 = Keys.Control | Keys.F3,
        CtrlF4 = Keys.Control | Keys.F4, CtrlF5 = Keys.Control | Keys.F5, CtrlF6 = Keys.Control | Keys.F6,
        CtrlF7 = Keys.Control | Keys.F7, CtrlF8 = Keys.Control | Keys.F8, CtrlF9 = Keys.Control | Keys.F9,
        CtrlF10 = Keys.Control | Keys.F10, CtrlF11 = Keys.Control | Keys.F11, CtrlF12 = Keys.Control | Keys.F12,
        ShiftF1 = Keys.Shift | Keys.F1, ShiftF2 = Keys.Shift | Keys.F2, ShiftF3 = Keys.Shift | Keys.F3,
        ShiftF4 = Keys.Shift | Keys.F4, ShiftF5 = Keys.Shift | Keys.F5, ShiftF6 = Keys.Shift | Keys.F6,
        ShiftF7 = Keys.Shift | Keys.F7, ShiftF8 = Keys.Shift | Keys.F8, ShiftF9 = Keys.Shift | Keys.F9,
        ShiftF10 = Keys.Shift | Keys.F10, ShiftF11 = Keys.Shift | Keys.F11, ShiftF12 = Keys.Shift | Keys.F12,
        AltF1 = Keys.Alt | Keys.F1, AltF2 = Keys.Alt | Keys.F2, AltF3 = Keys.Alt | Keys.F3,
        AltF4 = Keys.Alt | Keys.F4, AltF5 = Keys.Alt | Keys.F5, AltF6 = Keys.Alt | Keys.F6,
        AltF7 = Keys.Alt | Keys.F7, AltF8 = Keys.Alt | Keys.F8, AltF9 = Keys.Alt | Keys.F9,
        AltF10 = Keys.Alt | Keys.F10, AltF11 = Keys.Alt | Keys.F11, AltF12 = Keys.Alt | Keys.F12, Del = Keys.Delete,
        Ins = Keys.Insert, CtrlDel = Keys.Control | Keys.Delete, CtrlIns = Keys.Control | Keys.Insert,
        ShiftDel = Keys.Shift | Keys.Delete, ShiftIns = Keys.Shift | Keys.Insert, AltBksp = Keys.Alt | Keys.Back,
        CtrlEnter = Keys.Control | Keys.Enter
    }
}
