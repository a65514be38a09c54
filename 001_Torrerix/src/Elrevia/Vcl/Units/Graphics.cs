/*
 * Wraps Win32 GDI for a VCL-style graphics layer. It covers color constants and name conversion,
 * reading pens and brushes back from GDI handles, and building, copying and freeing palettes. It
 * also sizes and extracts DIB data, does masked transparent stretch-blits, releases memory device
 * contexts, and looks up entries in the registered graphic formats. Several static lists and
 * caches are shared by these methods: CanvasList, MemoryContextList, ActivePalettes,
 * PendingPalettes and DefaultPaletteHandle. Each is either guarded by its own lock or read by
 * palette code. InitializeGraphicsState must run before InitializeDefaultFont and before any
 * palette helper that dereferences DefaultPaletteHandle, because those rely on LogPixelsY and the
 * default palette it creates.
 */
namespace Elrevia.Vcl.Units {
    using Elrevia.Delphi;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Security;
    using Elrevia.Vcl;
    using Microsoft.Win32;
    using System.Text;

    
    public sealed partial class Graphics {

        public const byte clSystemColor = 0;
        /// <summary>
        /// System colors have the top byte set, so they are negative when cast to int. ColorToRGB
        /// uses that sign to detect them, and passes only the low byte, for example 0x0f for
        /// clBtnFace, to GetSysColor.
        /// </summary>
        public const TColor clScrollBar = unchecked((TColor)(int)0xff000000);
        public const TColor clBackground = unchecked((TColor)(int)0xff000001);
        public const TColor clActiveCaption = unchecked((TColor)(int)0xff000002);
        public const TColor clInactiveCaption = unchecked((TColor)(int)0xff000003);
        public const TColor clMenu = unchecked((TColor)(int)0xff000004);
        public const TColor clWindow = unchecked((TColor)(int)0xff000005);
        public const TColor clWindowFrame = unchecked((TColor)(int)0xff000006);
        public const TColor clMenuText = unchecked((TColor)(int)0xff000007);
        public const TColor clWindowText = unchecked((TColor)(int)0xff000008);
        public const TColor clCaptionText = unchecked((TColor)(int)0xff000009);
        public const TColor clActiveBorder = unchecked((TColor)(int)0xff00000a);
        public const TColor clInactiveBorder = unchecked((TColor)(int)0xff00000b);
        public const TColor clAppWorkSpace = unchecked((TColor)(int)0xff00000c);
        public const TColor clHighlight = unchecked((TColor)(int)0xff00000d);
        public const TColor clHighlightText = unchecked((TColor)(int)0xff00000e);
        public const TColor clBtnFace = unchecked((TColor)(int)0xff00000f);
        public const TColor clBtnShadow = unchecked((TColor)(int)0xff000010);
        public const TColor clGrayText = unchecked((TColor)(int)0xff000011);
        public const TColor clBtnText = unchecked((TColor)(int)0xff000012);
        public const TColor clInactiveCaptionText = unchecked((TColor)(int)0xff000013);
        public const TColor clBtnHighlight = unchecked((TColor)(int)0xff000014);
        public const TColor cl3DDkShadow = unchecked((TColor)(int)0xff000015);
        public const TColor cl3DLight = unchecked((TColor)(int)0xff000016);
        public const TColor clInfoText = unchecked((TColor)(int)0xff000017);
        public const TColor clInfoBk = unchecked((TColor)(int)0xff000018);
        public const TColor clHotLight = unchecked((TColor)(int)0xff00001A);
        public const TColor clGradientActiveCaption = unchecked((TColor)(int)0xff00001B);
        public const TColor clGradientInactiveCaption = unchecked((TColor)(int)0xff00001C);
        public const TColor clMenuHighlight = unchecked((TColor)(int)0xff00001D);
        public const TColor clMenuBar = unchecked((TColor)(int)0xff00001E);
        /// <summary>
        /// Plain colors are non-negative ints, so ColorToRGB returns them unchanged. clLtGray and
        /// clDkGray share their values with clSilver and clGray.
        /// </summary>
        public const TColor clBlack = unchecked((TColor)0x00000000);
        public const TColor clMaroon = unchecked((TColor)0x00000080);
        public const TColor clGreen = unchecked((TColor)0x00008000);
        public const TColor clOlive = unchecked((TColor)0x00008080);
        public const TColor clNavy = unchecked((TColor)0x00800000);
        public const TColor clPurple = unchecked((TColor)0x00800080);
        public const TColor clTeal = unchecked((TColor)0x00808000);
        public const TColor clGray = unchecked((TColor)0x00808080);
        public const TColor clSilver = unchecked((TColor)0x00c0c0c0);
        public const TColor clRed = unchecked((TColor)0x000000ff);
        public const TColor clLime = unchecked((TColor)0x0000ff00);
        public const TColor clYellow = unchecked((TColor)0x0000ffff);
        public const TColor clBlue = unchecked((TColor)0x00ff0000);
        public const TColor clFuchsia = unchecked((TColor)0x00ff00ff);
        public const TColor clAqua = unchecked((TColor)0x00ffff00);
        public const TColor clLtGray = unchecked((TColor)0x00c0c0c0);
        public const TColor clDkGray = unchecked((TColor)0x00808080);
        public const TColor clWhite = unchecked((TColor)0x00ffffff);
        public const byte StandardColorsCount = 0x10;
        public const TColor clMoneyGreen = unchecked((TColor)0x00c0dcc0);
        public const TColor clSkyBlue = unchecked((TColor)0x00f0caa6);
        public const TColor clCream = unchecked((TColor)0x00f0fbff);
        public const TColor clMedGray = unchecked((TColor)0x00a4a0a0);
        public const byte ExtendedColorsCount = 4;
        /// <summary>
        /// clNone and clDefault are positive sentinel values, so ColorToRGB returns them as-is
        /// rather than treating them as system colors.
        /// </summary>
        public const TColor clNone = unchecked((TColor)0x1fffffff);
        public const TColor clDefault = unchecked((TColor)0x20000000);
        /// <summary>
        /// The web colors are declared as uint, ushort or byte rather than TColor, so they need a
        /// cast wherever a TColor is expected. TransparentStretchBlt passes clWebWhite straight to
        /// SetBkColor, and CreatePaletteFromColors compares palette entries against clWebSilver.
        /// </summary>
        public const uint clWebSnow = (uint)0x00FAFAFF;
        public const uint clWebFloralWhite = (uint)0x00F0FAFF;
        public const uint clWebLavenderBlush = (uint)0x00F5F0FF;
        public const uint clWebOldLace = (uint)0x00E6F5FD;
        public const uint clWebIvory = (uint)0x00F0FFFF;
        public const uint clWebCornSilk = (uint)0x00DCF8FF;
        public const uint clWebBeige = (uint)0x00DCF5F5;
        public const uint clWebAntiqueWhite = (uint)0x00D7EBFA;
        public const uint clWebWheat = (uint)0x00B3DEF5;
        public const uint clWebAliceBlue = (uint)0x00FFF8F0;
        public const uint clWebGhostWhite = (uint)0x00FFF8F8;
        public const uint clWebLavender = (uint)0x00FAE6E6;
        public const uint clWebSeashell = (uint)0x00EEF5FF;
        public const uint clWebLightYellow = (uint)0x00E0FFFF;
        public const uint clWebPapayaWhip = (uint)0x00D5EFFF;
        public const uint clWebNavajoWhite = (uint)0x00ADDEFF;
        public const uint clWebMoccasin = (uint)0x00B5E4FF;
        public const uint clWebBurlywood = (uint)0x0087B8DE;
        public const uint clWebAzure = (uint)0x00FFFFF0;
        public const uint clWebMintcream = (uint)0x00FAFFF5;
        public const uint clWebHoneydew = (uint)0x00F0FFF0;
        public const uint clWebLinen = (uint)0x00E6F0FA;
        public const uint clWebLemonChiffon = (uint)0x00CDFAFF;
        public const uint clWebBlanchedAlmond = (uint)0x00CDEBFF;
        public const uint clWebBisque = (uint)0x00C4E4FF;
        public const uint clWebPeachPuff = (uint)0x00B9DAFF;
        public const uint clWebTan = (uint)0x008CB4D2;
        public const ushort clWebYellow = (ushort)0x00FFFF;
        public const ushort clWebDarkOrange = (ushort)0x008CFF;
        public const byte clWebRed = (byte)0x000000FF;
        public const byte clWebDarkRed = (byte)0x0000008B;
        public const byte clWebMaroon = (byte)0x00000080;
        public const uint clWebIndianRed = (uint)0x005C5CCD;
        public const uint clWebSalmon = (uint)0x007280FA;
        public const uint clWebCoral = (uint)0x00507FFF;
        public const ushort clWebGold = (ushort)0x00D7FF;
        public const uint clWebTomato = (uint)0x004763FF;
        public const uint clWebCrimson = (uint)0x003C14DC;
        public const uint clWebBrown = (uint)0x002A2AA5;
        public const uint clWebChocolate = (uint)0x001E69D2;
        public const uint clWebSandyBrown = (uint)0x0060A4F4;
        public const uint clWebLightSalmon = (uint)0x007AA0FF;
        public const uint clWebLightCoral = (uint)0x008080F0;
        public const ushort clWebOrange = (ushort)0x00A5FF;
        public const ushort clWebOrangeRed = (ushort)0x0045FF;
        public const uint clWebFirebrick = (uint)0x002222B2;
        public const uint clWebSaddleBrown = (uint)0x0013458B;
        public const uint clWebSienna = (uint)0x002D52A0;
        public const uint clWebPeru = (uint)0x003F85CD;
        public const uint clWebDarkSalmon = (uint)0x007A96E9;
        public const uint clWebRosyBrown = (uint)0x008F8FBC;
        public const uint clWebPaleGoldenrod = (uint)0x00AAE8EE;
        public const uint clWebLightGoldenrodYellow = (uint)0x00D2FAFA;
        public const ushort clWebOlive = (ushort)0x008080;
        public const uint clWebForestGreen = (uint)0x00228B22;
        public const uint clWebGreenYellow = (uint)0x002FFFAD;
        public const ushort clWebChartreuse = (ushort)0x00FF7F;
        public const uint clWebLightGreen = (uint)0x0090EE90;
        public const uint clWebAquamarine = (uint)0x00D4FF7F;
        public const uint clWebSeaGreen = (uint)0x00578B2E;
        public const uint clWebGoldenRod = (uint)0x0020A5DA;
        public const uint clWebKhaki = (uint)0x008CE6F0;
        public const uint clWebOliveDrab = (uint)0x00238E6B;
        public const ushort clWebGreen = (ushort)0x008000;
        public const uint clWebYellowGreen = (uint)0x0032CD9A;
        public const ushort clWebLawnGreen = (ushort)0x00FC7C;
        public const uint clWebPaleGreen = (uint)0x0098FB98;
        public const uint clWebMediumAquamarine = (uint)0x00AACD66;
        public const uint clWebMediumSeaGreen = (uint)0x0071B33C;
        public const uint clWebDarkGoldenRod = (uint)0x000B86B8;
        public const uint clWebDarkKhaki = (uint)0x006BB7BD;
        public const uint clWebDarkOliveGreen = (uint)0x002F6B55;
        public const ushort clWebDarkgreen = (ushort)0x006400;
        public const uint clWebLimeGreen = (uint)0x0032CD32;
        public const ushort clWebLime = (ushort)0x00FF00;
        public const uint clWebSpringGreen = (uint)0x007FFF00;
        public const uint clWebMediumSpringGreen = (uint)0x009AFA00;
        public const uint clWebDarkSeaGreen = (uint)0x008FBC8F;
        public const uint clWebLightSeaGreen = (uint)0x00AAB220;
        public const uint clWebPaleTurquoise = (uint)0x00EEEEAF;
        public const uint clWebLightCyan = (uint)0x00FFFFE0;
        public const uint clWebLightBlue = (uint)0x00E6D8AD;
        public const uint clWebLightSkyBlue = (uint)0x00FACE87;
        public const uint clWebCornFlowerBlue = (uint)0x00ED9564;
        public const uint clWebDarkBlue = (uint)0x008B0000;
        public const uint clWebIndigo = (uint)0x0082004B;
        public const uint clWebMediumTurquoise = (uint)0x00CCD148;
        public const uint clWebTurquoise = (uint)0x00D0E040;
        public const uint clWebCyan = (uint)0x00FFFF00;
        public const uint clWebAqua = (uint)0x00FFFF00;
        public const uint clWebPowderBlue = (uint)0x00E6E0B0;
        public const uint clWebSkyBlue = (uint)0x00EBCE87;
        public const uint clWebRoyalBlue = (uint)0x00E16941;
        public const uint clWebMediumBlue = (uint)0x00CD0000;
        public const uint clWebMidnightBlue = (uint)0x00701919;
        public const uint clWebDarkTurquoise = (uint)0x00D1CE00;
        public const uint clWebCadetBlue = (uint)0x00A09E5F;
        public const uint clWebDarkCyan = (uint)0x008B8B00;
        public const uint clWebTeal = (uint)0x00808000;
        public const uint clWebDeepskyBlue = (uint)0x00FFBF00;
        public const uint clWebDodgerBlue = (uint)0x00FF901E;
        public const uint clWebBlue = (uint)0x00FF0000;
        public const uint clWebNavy = (uint)0x00800000;
        public const uint clWebDarkViolet = (uint)0x00D30094;
        public const uint clWebDarkOrchid = (uint)0x00CC3299;
        public const uint clWebMagenta = (uint)0x00FF00FF;
        public const uint clWebFuchsia = (uint)0x00FF00FF;
        public const uint clWebDarkMagenta = (uint)0x008B008B;
        public const uint clWebMediumVioletRed = (uint)0x008515C7;
        public const uint clWebPaleVioletRed = (uint)0x009370DB;
        public const uint clWebBlueViolet = (uint)0x00E22B8A;
        public const uint clWebMediumOrchid = (uint)0x00D355BA;
        public const uint clWebMediumPurple = (uint)0x00DB7093;
        public const uint clWebPurple = (uint)0x00800080;
        public const uint clWebDeepPink = (uint)0x009314FF;
        public const uint clWebLightPink = (uint)0x00C1B6FF;
        public const uint clWebViolet = (uint)0x00EE82EE;
        public const uint clWebOrchid = (uint)0x00D670DA;
        public const uint clWebPlum = (uint)0x00DDA0DD;
        public const uint clWebThistle = (uint)0x00D8BFD8;
        public const uint clWebHotPink = (uint)0x00B469FF;
        public const uint clWebPink = (uint)0x00CBC0FF;
        public const uint clWebLightSteelBlue = (uint)0x00DEC4B0;
        public const uint clWebMediumSlateBlue = (uint)0x00EE687B;
        public const uint clWebLightSlateGray = (uint)0x00998877;
        public const uint clWebWhite = (uint)0x00FFFFFF;
        public const uint clWebLightgrey = (uint)0x00D3D3D3;
        public const uint clWebGray = (uint)0x00808080;
        public const uint clWebSteelBlue = (uint)0x00B48246;
        public const uint clWebSlateBlue = (uint)0x00CD5A6A;
        public const uint clWebSlateGray = (uint)0x00908070;
        public const uint clWebWhiteSmoke = (uint)0x00F5F5F5;
        public const uint clWebSilver = (uint)0x00c0c0c0;
        public const uint clWebDimGray = (uint)0x00696969;
        public const uint clWebMistyRose = (uint)0x00E1E4FF;
        public const uint clWebDarkSlateBlue = (uint)0x008B3D48;
        public const uint clWebDarkSlategray = (uint)0x004F4F2F;
        public const uint clWebGainsboro = (uint)0x00DCDCDC;
        public const uint clWebDarkGray = (uint)0x00A9A9A9;
        public const byte clWebBlack = (byte)0x00;
        public const byte WebColorsCount = (byte)0x8C;
        /// <summary>
        /// These cm values are passed as the raster-operation argument of StretchBlt in
        /// TransparentStretchBlt. cmSrcCopy also supplies the high byte of the MaskBlt operation
        /// code.
        /// </summary>
        public const byte cmBlackness = (byte)0x42;
        public const uint cmDstInvert = (uint)0x00550009;
        public const uint cmMergeCopy = (uint)0x00C000CA;
        public const uint cmMergePaint = (uint)0x00BB0226;
        public const uint cmNotSrcCopy = (uint)0x00330008;
        public const uint cmNotSrcErase = (uint)0x001100A6;
        public const uint cmPatCopy = (uint)0x00F00021;
        public const uint cmPatInvert = (uint)0x005A0049;
        public const uint cmPatPaint = (uint)0x00FB0A09;
        public const uint cmSrcAnd = (uint)0x008800C6;
        public const uint cmSrcCopy = (uint)0x00CC0020;
        public const uint cmSrcErase = (uint)0x00440328;
        public const uint cmSrcInvert = (uint)0x00660046;
        public const uint cmSrcPaint = (uint)0x00EE0086;
        public const uint cmWhiteness = (uint)0x00FF0062;
        public const byte rc3_StockIcon = 0;
        public const byte rc3_Icon = 1;
        public const byte rc3_Cursor = 2;

        public static TFontData DefFontData;
        public static bool DDBsOnly;

        internal static int LogPixelsY;
        internal static uint CachedHandle;
        internal static uint StockObjectHandle;
        internal static uint DefaultFontHandle;
        internal static uint SavedHandle;
        internal static object SyncRoot;
        /// <summary>
        /// Wraps the palette built by InitializeGraphicsState. DeletePaletteHandle refuses to
        /// delete this handle, and the 16-color palette helpers read entries from it.
        /// </summary>
        internal static TResHandleWrapper DefaultPaletteHandle;
        internal static ResourceCollection BitmapResourcePool;
        /// <summary>
        /// ActivePalettes and PendingPalettes are palette caches that PaletteChanged sweeps through
        /// DeletePaletteHandles.
        /// </summary>
        internal static ResourceCollection ActivePalettes;
        internal static ResourceCollection PendingPalettes;
        /// <summary>
        /// Holds TCanvas objects. PaletteChanged locks each one in turn while it resets their
        /// selected GDI objects.
        /// </summary>
        internal static TThreadList CanvasList;
        internal static readonly TIdentMapEntry[] ColorIdentMap;
        internal static readonly TIdentMapEntry[] CharsetIdentMap;
        internal static readonly TPenStyle[] PenStyleMap;
        internal static ContextCache ContextCacheInstance;
        internal static GraphicClassList GraphicRegistry;
        /// <summary>
        /// Holds BitmapCanvas objects. FreeMemoryContexts and ReleaseBitmapContexts walk it under
        /// its list lock.
        /// </summary>
        internal static TThreadList MemoryContextList;
        internal static readonly TColor[] DefaultPalette;
        internal static PatternBitmapFactory PatternFactory;

        /// <summary>
        /// A zero handle is ignored, and so is the shared default palette, so the default is never
        /// destroyed through this path. While DefaultPaletteHandle is still null, nothing is
        /// deleted at all.
        /// </summary>
        internal static void DeletePaletteHandle([HPALETTE] uint palette) {
            if (palette != 0u && DefaultPaletteHandle != null && (int)palette != DefaultPaletteHandle.Handle) {
                Win32Native.DeleteObject(palette);
            }
        }

        /// <summary>
        /// Returns true only if the first count bytes of both arrays match, and stops at the first
        /// mismatch. With count 0 or less the loop never runs, so the result is false rather than
        /// true. Both arrays must be at least count long.
        /// </summary>
        internal static bool CompareByteRange(byte[] first, byte[] second, int count) {
            bool result = false;
            for (int i = 0; i <= count - 1; i++) {
                result = first[i] == second[i];
                if (!result) {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Runs under the cache lock and deletes the GDI handle of each cached entry whose Color is
        /// negative, meaning it was built from a system color, then clears that handle. Entries
        /// that are null, already have handle 0, or use a plain non-negative color keep their
        /// handles.
        /// </summary>
        internal static void DeletePaletteHandles(ResourceCollection cache) {
            cache.Lock();
            try {
                foreach (DictionaryEntry entry in (IEnumerable)cache.Resources) {
                    TPaletteColoredData data = (TPaletteColoredData)cache.Resources.GetAtomicValueFromEntry(entry);
                    if (data == null) {
                        continue;
                    }
                    if (data.Handle == 0 || (int)data.Color >= 0) {
                        continue;
                    }
                    Win32Native.DeleteObject((uint)data.Handle);
                    data.ClearHandle();
                }
            } finally {
                cache.Unlock();
            }
        }

        /// <summary>
        /// lockedCount tracks exactly how many canvases have been locked so far. If Lock or
        /// ResetSelectedObjects throws partway through, the finally block unlocks only those
        /// canvases before releasing the list lock.
        /// </summary>
        public static void PaletteChanged() {
            int lockedCount = 0;
            TList list = CanvasList.LockList();
            try {
                while (lockedCount < list.Count) {
                    TCanvas canvas = (TCanvas)list[lockedCount];
                    canvas.Lock();
                    lockedCount++;
                    // All canvases are locked and have dropped their selected objects before the
                    // palette caches are swept. This means no locked canvas still has a cached
                    // palette handle selected when DeletePaletteHandles deletes it.
                    canvas.ResetSelectedObjects();
                }
                DeletePaletteHandles(ActivePalettes);
                DeletePaletteHandles(PendingPalettes);
            } finally {
                for (int i = 0; i <= lockedCount - 1; i++) {
                    (list[i] as TCanvas).Unlock();
                }
                CanvasList.UnlockList();
            }
        }

        /// <summary>
        /// A negative value is a system color. Masking with 0xFF keeps the index, so clHighlight
        /// (0xff00000d) becomes GetSysColor(13). Any non-negative value is returned unchanged,
        /// including clNone and clDefault.
        /// </summary>
        public static int ColorToRGB(TColor Color) {
            int result;
            if ((int)Color < 0) {
                result = (int)Win32Native.GetSysColor((int)Color & 0xFF);
            } else {
                result = (int)Color;
            }
            return result;
        }

        /// <summary>
        /// Uses the identifier from ColorIdentMap when one matches. Otherwise it formats the
        /// integer value with the interned format string and SysUtils.HexDisplayPrefix.
        /// </summary>
        public static string ColorToString(TColor Color) {
            string result = null;
            if (!ColorToIdent((int)Color, ref result)) {
                string format = string.Intern(StringDecryptor.DecryptString("", 1926834796));
                object[] args = new object[2];
                args[0] = SysUtils.HexDisplayPrefix;
                args[1] = (int)Color;
                SysUtils.FmtStr(ref result, format, args);
            }
            return result;
        }

        /// <summary>
        /// Tries an identifier from ColorIdentMap first. Any other text goes to SysUtils.StrToInt,
        /// so input that is neither a known name nor a valid integer fails inside StrToInt.
        /// </summary>
        public static TColor StringToColor(string S) {
            TColor result;
            int color = 0;
            if (!IdentToColor(S, ref color)) {
                result = (TColor)SysUtils.StrToInt(S);
            } else {
                result = (TColor)color;
            }
            return result;
        }

        public static void GetColorValues(TGetStrProc Proc) {
            // Reports only the first 52 entries of ColorIdentMap, in table order, so ColorIdentMap
            // must hold at least 52 entries.
            for (int i = 0; i < 52; i++) {
                Proc.Invoke(ColorIdentMap[i].Name);
            }
        }

        public static bool ColorToIdent(int Color, ref string Ident) {
            return Classes.IntToIdent(Color, ref Ident, ColorIdentMap);
        }

        public static bool IdentToColor(string Ident, ref int Color) {
            return Classes.IdentToInt(Ident, ref Color, ColorIdentMap);
        }

        public static void GetCharsetValues(TGetStrProc Proc) {
            // Reports the first 18 entries of CharsetIdentMap, so that table must hold at least 18
            // entries.
            for (int i = 0; i < 18; i++) {
                Proc.Invoke(CharsetIdentMap[i].Name);
            }
        }

        public static bool CharsetToIdent(int Charset, ref string Ident) {
            return Classes.IntToIdent(Charset, ref Ident, CharsetIdentMap);
        }

        public static bool IdentToCharset(string Ident, ref int Charset) {
            return Classes.IdentToInt(Ident, ref Charset, CharsetIdentMap);
        }

        /// <summary>
        /// Gives the fallback pen used when no handle is given or GetObject fails: black, width 1,
        /// solid.
        /// </summary>
        internal static TPenData CreateDefaultPenData() {
            TPenData data = new TPenData();
            data.Color = clBlack;
            data.Width = 1;
            data.Style = TPenStyle.psSolid;
            return data;
        }

        /// <summary>
        /// Begins with the default pen data and overwrites it only when GetObject fills a LOGPEN.
        /// The style is looked up in PenStyleMap by the GDI style number, so that number must be a
        /// valid index into the map. Only the X part of lopnWidth becomes the width.
        /// </summary>
        internal static TPenData PenDataFromHandle([HPEN] uint pen) {
            TPenData data = CreateDefaultPenData();
            if (pen != 0u) {
                tagLOGPEN logPen;
                if (Win32Native.GetObject(pen, Marshal.SizeOf(typeof(tagLOGPEN)), out logPen) != 0) {
                    data.Style = PenStyleMap[(int)logPen.lopnStyle];
                    data.Width = logPen.lopnWidth.X;
                    data.Color = (TColor)(int)logPen.lopnColor;
                    data.PenHandle = pen;
                }
            }
            return data;
        }

        /// <summary>
        /// Gives the fallback brush used when no handle is given or GetObject fails: white, solid.
        /// </summary>
        internal static TBrushData CreateDefaultBrushData() {
            TBrushData data = new TBrushData();
            data.Color = clWhite;
            data.Style = TBrushStyle.bsSolid;
            return data;
        }

        internal static TBrushData BrushDataFromHandle([HBRUSH] uint brush) {
            TBrushData data = CreateDefaultBrushData();
            if (brush != 0u) {
                tagLOGBRUSH logBrush;
                if (Win32Native.GetObject(brush, Marshal.SizeOf(typeof(tagLOGBRUSH)), out logBrush) != 0) {
                    // lbStyle 0 maps to bsSolid and 1 to bsClear. For style 3, lbHatch holds a
                    // bitmap handle, which is wrapped in a TBitmap. Every other style converts the
                    // hatch index by adding 2, so lbHatch 0 becomes style value 2 and lbHatch 3
                    // becomes style value 5.
                    switch (logBrush.lbStyle) {
                    case 0u:
                        data.Style = TBrushStyle.bsSolid;
                        break;
                    case 1u:
                        data.Style = TBrushStyle.bsClear;
                        break;
                    case 3u:
                        if (data.Bitmap == null) {
                            data.Bitmap = new TBitmap();
                        }
                        data.Bitmap.Handle = logBrush.lbHatch;
                        break;
                    default:
                        data.Style = (TBrushStyle)(byte)(logBrush.lbHatch + 2ul);
                        break;
                    }
                    // Color and BrushHandle are set after the switch, so they are recorded for
                    // every lbStyle, including the bitmap case.
                    data.Color = (TColor)(int)logBrush.lbColor;
                    data.BrushHandle = brush;
                }
            }
            return data;
        }

        internal static void ThrowInvalidGraphicOperation(string message) {
            throw new EInvalidGraphicOperation(message);
        }

        internal static void ThrowInvalidGraphic(string message) {
            throw new EInvalidGraphic(message);
        }

        /// <summary>
        /// RaiseGraphicErrorA, B and C each throw EInvalidGraphic and differ only in which message
        /// they load from the Consts resources.
        /// </summary>
        internal static void RaiseGraphicErrorA() {
            ThrowInvalidGraphic(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Consts), string.Intern(StringDecryptor.DecryptString("", 48576450))));
        }

        internal static void RaiseGraphicErrorB() {
            ThrowInvalidGraphic(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Consts), string.Intern(StringDecryptor.DecryptString("", 82450858))));
        }

        internal static void RaiseGraphicErrorC() {
            ThrowInvalidGraphic(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Consts), string.Intern(StringDecryptor.DecryptString("", 539857368))));
        }

        internal static void ThrowOutOfResources() {
            throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Consts), string.Intern(StringDecryptor.DecryptString("", 920463818))));
        }

        /// <summary>
        /// When GetLastError returns a nonzero code, FormatMessage turns it into system text in a
        /// 256-character buffer, and that text becomes the EOutOfResources message. If the code is
        /// 0 or FormatMessage returns no characters, ThrowOutOfResources supplies a generic
        /// resource message instead. Either way this method always throws.
        /// </summary>
        internal static void ThrowLastWin32Error() {
            StringBuilder buffer = new StringBuilder(256);
            int error = Elrevia.Delphi.Units.System.GetLastError();
            if (error != 0 && Win32Native.FormatMessage(4096u, IntPtr.Zero, (uint)error, 1024u, buffer, 256u, IntPtr.Zero) != 0u) {
                throw new EOutOfResources(buffer.ToString());
            }
            ThrowOutOfResources();
        }

        /// <summary>
        /// Wraps GDI calls that return 0 on failure, such as CreateCompatibleDC and
        /// CreateCompatibleBitmap. A zero result throws through ThrowLastWin32Error, and any other
        /// value is passed back, so callers can cast the result straight to a handle.
        /// </summary>
        internal static int CheckHandleResult(int value) {
            if (value == 0) {
                ThrowLastWin32Error();
            }
            return value;
        }

        /// <summary>
        /// Rounds the bit count up to a multiple of Alignment bits, then converts it to bytes.
        /// Alignment must be a power of two. For 10 pixels at 24 bits with Alignment 32, the mask
        /// is 31, so (240 + 31) &amp; ~31 = 256 bits, which is 32 bytes. For 3 pixels at 1 bit with
        /// Alignment 16, (3 + 15) &amp; ~15 = 16 bits, which is 2 bytes.
        /// </summary>
        public static int BytesPerScanline(int PixelsPerScanline, int BitsPerPixel, int Alignment) {
            Alignment--;
            int result = ((PixelsPerScanline * BitsPerPixel) + Alignment) & ~Alignment;
            result /= 8;
            return result;
        }

        public static bool TransparentStretchBlt([HDC] uint DstDC, int DstX, int DstY, int DstW, int DstH, [HDC] uint SrcDC, int SrcX, int SrcY, int SrcW, int SrcH, [HDC] uint MaskDC, int MaskX, int MaskY) {
            bool result = true;
            // The MaskBlt path is taken only when Win32Platform is 2 and there is no scaling,
            // because MaskBlt cannot stretch. Every other case uses the four-step StretchBlt path
            // below.
            if (SysUtils.Win32Platform == 2 && SrcW == DstW && SrcH == DstH) {
                // The 1x1 bitmap is a placeholder. Selecting it into MaskDC swaps out the mask
                // bitmap that was there, and SelectObject returns that mask's handle for MaskBlt.
                // The finally block selects the mask back into MaskDC, and the handle it gets in
                // return is the placeholder, which is then deleted.
                uint maskBitmap = (uint)CheckHandleResult((int)Win32Native.CreateCompatibleBitmap(SrcDC, 1, 1));
                maskBitmap = Win32Native.SelectObject(MaskDC, maskBitmap);
                try {
                    // The raster operation is built as (0x00CC0020 << 8) & 0xFF000000 =
                    // 0xCC000000, ORed with 0x00AA0029, which gives 0xCCAA0029. The high byte is
                    // taken from cmSrcCopy.
                    Win32Native.MaskBlt(DstDC, DstX, DstY, DstW, DstH, SrcDC, SrcX, SrcY, maskBitmap, MaskX, MaskY, ((cmSrcCopy << 8) & 0xFF000000u) | 0x00AA0029u);
                } finally {
                    maskBitmap = Win32Native.SelectObject(MaskDC, maskBitmap);
                    Win32Native.DeleteObject(maskBitmap);
                }
            } else {
                uint savedPalette = 0u;
                uint memoryDC = (uint)CheckHandleResult((int)Win32Native.CreateCompatibleDC(0u));
                try {
                    // The memory bitmap matches the source size, so all work in the memory DC
                    // happens unscaled. Stretching happens only in the two final blits to the
                    // destination.
                    uint bitmap = (uint)CheckHandleResult((int)Win32Native.CreateCompatibleBitmap(SrcDC, SrcW, SrcH));
                    uint oldBitmap = Win32Native.SelectObject(memoryDC, bitmap);
                    // Selecting the default palette into SrcDC returns the palette SrcDC had, and
                    // the next line puts that palette straight back. The only purpose is to learn
                    // the source palette, which is then used in the memory DC, or the default
                    // palette if none came back.
                    savedPalette = Win32Native.SelectPalette(SrcDC, (uint)DefaultPaletteHandle.Handle, (LongBool)0);
                    Win32Native.SelectPalette(SrcDC, savedPalette, (LongBool)0);
                    if (savedPalette != 0u) {
                        savedPalette = Win32Native.SelectPalette(memoryDC, savedPalette, (LongBool)(-1));
                    } else {
                        savedPalette = Win32Native.SelectPalette(memoryDC, (uint)DefaultPaletteHandle.Handle, (LongBool)(-1));
                    }
                    Win32Native.RealizePalette(memoryDC);
                    // The mask is copied into the memory bitmap, then the source is combined in
                    // with cmSrcErase. The memory bitmap then holds the source pixels with the
                    // masked-out area cleared, ready to be XORed onto the destination.
                    Win32Native.StretchBlt(memoryDC, 0, 0, SrcW, SrcH, MaskDC, MaskX, MaskY, SrcW, SrcH, cmSrcCopy);
                    Win32Native.StretchBlt(memoryDC, 0, 0, SrcW, SrcH, SrcDC, SrcX, SrcY, SrcW, SrcH, cmSrcErase);
                    // Text color 0 and background white control how the monochrome mask converts
                    // when ANDed onto the color destination. Both previous colors are restored
                    // right after the two destination blits.
                    uint oldTextColor = Win32Native.SetTextColor(DstDC, 0u);
                    uint oldBkColor = Win32Native.SetBkColor(DstDC, clWebWhite);
                    // The order matters: the AND with the mask clears the destination where the
                    // image goes, and the XOR with the prepared memory bitmap then fills in the
                    // image pixels. Reversing the two blits would not give the same result.
                    Win32Native.StretchBlt(DstDC, DstX, DstY, DstW, DstH, MaskDC, MaskX, MaskY, SrcW, SrcH, cmSrcAnd);
                    Win32Native.StretchBlt(DstDC, DstX, DstY, DstW, DstH, memoryDC, 0, 0, SrcW, SrcH, cmSrcInvert);
                    Win32Native.SetTextColor(DstDC, oldTextColor);
                    Win32Native.SetBkColor(DstDC, oldBkColor);
                    if (oldBitmap != 0u) {
                        Win32Native.SelectObject(memoryDC, oldBitmap);
                    }
                    Win32Native.DeleteObject(bitmap);
                } finally {
                    // savedPalette now holds whatever palette memoryDC had before the earlier
                    // SelectPalette, so re-selecting it detaches the borrowed palette before the
                    // DC is deleted. The finally block still deletes memoryDC if CheckHandleResult
                    // throws partway through.
                    if (savedPalette != 0u) {
                        Win32Native.SelectPalette(memoryDC, savedPalette, (LongBool)0);
                    }
                    Win32Native.DeleteDC(memoryDC);
                }
            }
            return result;
        }

        /// <summary>
        /// Swaps byte 0 and byte 2 of each of the first count entries and leaves bytes 1 and 3 in
        /// place. This converts between the two channel orders used by palette entries and DIB
        /// color tables. For 0xAABBCCDD, low becomes 0xCCBB and high becomes 0xAADD0000, so the
        /// result is 0xAADDCCBB.
        /// </summary>
        internal static void SwapColorChannels(ref uint[] colors, int count) {
            for (int i = 0; i <= count - 1; i++) {
                uint color = colors[i];
                int low = (byte)(color >> 16) | ((ushort)color >> 8) << 8;
                int high = ((byte)color | (int)(color >> 24) << 8) << 16;
                colors[i] = (uint)(low | high);
            }
        }

        [return: HPALETTE]
        internal static uint CreatePaletteFromColors(params TColor[] colors) {
            TMaxLogPalette logPalette = default;
            uint[] entries = null;
            logPalette.__Initialize__();
            logPalette.palVersion = 768;
            logPalette.palNumEntries = 16;
            for (int i = 0; i < 16; i++) {
                logPalette.palPalEntry[i] = (uint)(int)colors[i];
            }
            uint screenDC = Win32Native.GetDC(0u);
            try {
                int colorCount = Win32Native.GetDeviceCaps(screenDC, 104);
                if (colorCount >= 16) {
                    uint[] resized = new uint[8];
                    if (entries != null) {
                        Array.Copy(entries, resized, Math.Min(entries.Length, 8));
                    }
                    entries = resized;
                    Win32Native.GetSystemPaletteEntries(screenDC, 0u, 8u, entries);
                    Array.Copy(entries, logPalette.palPalEntry, 8);
                    // The layout depends on whether the system palette's eighth entry equals
                    // clWebSilver. If it does, slots 9 to 15 take the last 7 system entries, slot
                    // 7 takes entry count-8, and slot 8 takes system entry 7. If not, slots 8 to
                    // 15 take the last 8 system entries.
                    if (logPalette.palPalEntry[7] == clWebSilver) {
                        Win32Native.GetSystemPaletteEntries(screenDC, (uint)(colorCount - 7), 7u, entries);
                        Array.Copy(entries, 0, logPalette.palPalEntry, logPalette.palNumEntries - 7, 7);
                        resized = new uint[1];
                        Array.Copy(entries, resized, Math.Min(entries.Length, 1));
                        entries = resized;
                        Win32Native.GetSystemPaletteEntries(screenDC, (uint)(colorCount - 8), 1u, entries);
                        logPalette.palPalEntry[7] = entries[0];
                        Win32Native.GetSystemPaletteEntries(screenDC, 7u, 1u, entries);
                        logPalette.palPalEntry[8] = entries[0];
                    } else {
                        Win32Native.GetSystemPaletteEntries(screenDC, (uint)(colorCount - 8), 8u, entries);
                        Array.Copy(entries, 0, logPalette.palPalEntry, logPalette.palNumEntries - 8, 8);
                    }
                }
            } finally {
                Win32Native.ReleaseDC(0u, screenDC);
            }
            return Win32Native.CreatePalette(ref logPalette);
        }

        /// <summary>
        /// Copies entries 0 to 7 of the default palette into slots 0 to 7, and entries 8 to 15 into
        /// the last eight slots of the target. With palNumEntries 16, as CreateBitmapPalette uses
        /// it, those slots are 8 to 15. Returns false, leaving the target unchanged, when the
        /// default palette handle is 0 or the screen value read with index 104 is below 16.
        /// </summary>
        internal static bool FillPaletteFromSystem(ref TMaxLogPalette palette) {
            uint[] entries = null;
            bool result = false;
            if (DefaultPaletteHandle.Handle != 0) {
                uint screenDC = Win32Native.GetDC(0u);
                try {
                    int colorCount = Win32Native.GetDeviceCaps(screenDC, 104);
                    if (colorCount >= 16) {
                        uint[] resized = new uint[8];
                        if (entries != null) {
                            Array.Copy(entries, resized, Math.Min(entries.Length, 8));
                        }
                        entries = resized;
                        Win32Native.GetPaletteEntries((uint)DefaultPaletteHandle.Handle, 0u, 8u, entries);
                        Array.Copy(entries, palette.palPalEntry, 8);
                        Win32Native.GetPaletteEntries((uint)DefaultPaletteHandle.Handle, 8u, 8u, entries);
                        Array.Copy(entries, 0, palette.palPalEntry, palette.palNumEntries - 8, 8);
                        result = true;
                    }
                } finally {
                    Win32Native.ReleaseDC(0u, screenDC);
                }
            }
            return result;
        }

        [return: HPALETTE]
        internal static uint CreateBitmapPalette(int bitmap, uint[] colors, int count) {
            TMaxLogPalette logPalette = default;
            logPalette.__Initialize__();
            uint result = 0u;
            logPalette.palVersion = 768;
            if (bitmap != 0) {
                uint dc = Win32Native.CreateCompatibleDC(0u);
                int oldBitmap = (int)Win32Native.SelectObject(dc, (uint)bitmap);
                logPalette.palNumEntries = (ushort)Win32Native.GetDIBColorTable(dc, 0u, 256u, logPalette.palPalEntry);
                Win32Native.SelectObject(dc, (uint)oldBitmap);
                Win32Native.DeleteDC(dc);
            } else {
                logPalette.palNumEntries = (ushort)count;
                if ((colors != null ? colors.Length : 0) > 0) {
                    for (int i = 0; i <= count - 1; i++) {
                        logPalette.palPalEntry[i] = colors[i];
                    }
                }
            }
            if (logPalette.palNumEntries != 0) {
                // A 16-entry table is replaced with the default palette's entries when that
                // succeeds. Those entries are already in palette order, so the channel swap is
                // skipped. Any other size, or a failed fill, has its color-table order converted
                // with SwapColorChannels before CreatePalette.
                if (logPalette.palNumEntries != 16 || !FillPaletteFromSystem(ref logPalette)) {
                    SwapColorChannels(ref logPalette.palPalEntry, logPalette.palNumEntries);
                }
                result = Win32Native.CreatePalette(ref logPalette);
            }
            return result;
        }

        /// <summary>
        /// GetObject with a 4-byte buffer reads the palette's entry count. The count is clamped to
        /// the length of colors, so a 256-entry palette copied into a 16-element array returns 16.
        /// The copied entries are converted with SwapColorChannels. Returns 0 for a zero handle, a
        /// failed GetObject or an empty palette.
        /// </summary>
        internal static int GetPaletteEntryCount([HPALETTE] uint palette, ref uint[] colors) {
            int count = 0;
            if (palette != 0u) {
                if (Win32Native.GetObject(palette, 4, out count) != 0 && count != 0) {
                    int length = colors != null ? colors.Length : 0;
                    if (count > length) {
                        count = length;
                    }
                    Win32Native.GetPaletteEntries(palette, 0u, (uint)count, colors);
                    SwapColorChannels(ref colors, count);
                }
            }
            return count;
        }

        /// <summary>
        /// XORs together every 16-bit word of the header fields it reads: both halves of Key and of
        /// Reserved, and the low words of Handle, the four Box edges and Inch. For example, a Key
        /// of 0x12345678 alone contributes 0x5678 ^ 0x1234 = 0x444C.
        /// </summary>
        internal static ushort ComputeBoxChecksum(ref PlaceableMetaHeader header) {
            ushort result = 0;
            result ^= (ushort)header.Key;
            result ^= (ushort)((uint)header.Key >> 16);
            result ^= (ushort)header.Handle;
            result ^= (ushort)header.Box.Left;
            result ^= (ushort)header.Box.Top;
            result ^= (ushort)header.Box.Right;
            result ^= (ushort)header.Box.Bottom;
            result ^= (ushort)header.Inch;
            result ^= (ushort)header.Reserved;
            result ^= (ushort)((uint)header.Reserved >> 16);
            return result;
        }

        /// <summary>
        /// Above 8 bits per pixel there is no color table. Only the header size is returned, plus
        /// 12 bytes for three DWORD channel masks when either of the two low compression bits is
        /// set. At 8 bits or fewer, the color table holds biClrUsed entries, or 2^biBitCount when
        /// biClrUsed is 0. For example, 8 bpp gives 40 + 4 * 256 = 1064 bytes and 4 bpp gives 40 +
        /// 4 * 16 = 104.
        /// </summary>
        internal static unsafe void GetDibHeaderSizes([HBITMAP] uint bitmap, ref uint infoHeaderSize, ref uint imageSize, int colors) {
            tagBITMAPINFOHEADER header = default;
            InitializeBitmapInfoHeader(bitmap, ref header, colors);
            if (header.biBitCount > 8u) {
                infoHeaderSize = (uint)sizeof(tagBITMAPINFOHEADER);
                if ((header.biCompression & 3u) != 0u) {
                    infoHeaderSize = infoHeaderSize + 12u;
                }
            } else if (header.biClrUsed == 0u) {
                infoHeaderSize = (uint)sizeof(tagBITMAPINFOHEADER) + (uint)sizeof(tagRGBQUAD) * (1u << header.biBitCount);
            } else {
                infoHeaderSize = (uint)sizeof(tagBITMAPINFOHEADER) + (uint)sizeof(tagRGBQUAD) * header.biClrUsed;
            }
            imageSize = header.biSizeImage;
        }

        public static void GetDIBSizes([HBITMAP] uint Bitmap, ref uint InfoHeaderSize, ref uint ImageSize) {
            GetDibHeaderSizes(Bitmap, ref InfoHeaderSize, ref ImageSize, 0);
        }

        /// <summary>
        /// bitmapInfo must point to a block at least as large as tagBITMAPINFO, because the
        /// prepared structure is written back over it before GetDIBits. bits must be large enough
        /// for biHeight scanlines. Palette selection and DC cleanup sit in try/finally, so the
        /// temporary DC is deleted even when GetDIBits throws.
        /// </summary>
        internal static bool GetDibBits([HBITMAP] uint bitmap, [HPALETTE] uint palette, IntPtr bitmapInfo, ref byte[] bits, int colors) {
            tagBITMAPINFO info = default;
            info.__Initialize__();
            info = (tagBITMAPINFO)Marshal.PtrToStructure(bitmapInfo, typeof(tagBITMAPINFO));
            info.PrepareArrays();
            InitializeBitmapInfoHeader(bitmap, ref info.bmiHeader, colors);
            uint oldPalette = 0u;
            uint dc = Win32Native.CreateCompatibleDC(0u);
            bool result;
            try {
                if (palette != 0u) {
                    oldPalette = Win32Native.SelectPalette(dc, palette, (LongBool)0);
                    Win32Native.RealizePalette(dc);
                }
                // The header filled by InitializeBitmapInfoHeader has to reach unmanaged memory
                // before GetDIBits reads it. The call returns the number of scanlines copied, and
                // 0 is reported as false.
                Marshal.StructureToPtr(info, bitmapInfo, true);
                result = Win32Native.GetDIBits(dc, bitmap, 0u, (uint)info.bmiHeader.biHeight, bits, bitmapInfo, 0u) != 0;
            } finally {
                if (oldPalette != 0u) {
                    Win32Native.SelectPalette(dc, oldPalette, (LongBool)0);
                }
                Win32Native.DeleteDC(dc);
            }
            return result;
        }

        public static bool GetDIB([HBITMAP] uint Bitmap, [HPALETTE] uint Palette, IntPtr BitmapInfo, ref byte[] Bits) {
            return GetDibBits(Bitmap, Palette, BitmapInfo, ref Bits, 0);
        }

        /// <summary>
        /// Reads four bytes, returns their upper 16 bits, then seeks back four bytes so the stream
        /// position is unchanged for the next reader. A stored value of 0x00020001 returns 0x0002.
        /// ReadBuffer fails when fewer than four bytes remain.
        /// </summary>
        internal static ushort PeekHighWord(TStream stream) {
            uint value = 0u;
            int size = 4;
            stream.ReadBuffer(ref value, size);
            ushort result = (ushort)(value >> 16);
            stream.Seek(-size, TSeekOrigin.soCurrent);
            return result;
        }

        /// <summary>
        /// Creates the registry on first use and returns the same instance afterwards. The method
        /// does no locking.
        /// </summary>
        internal static GraphicClassList GetGraphicRegistry() {
            if (GraphicRegistry == null) {
                GraphicRegistry = new GraphicClassList();
            }
            return GraphicRegistry;
        }

        /// <summary>
        /// Creates the context cache on first use and keeps returning that instance. No lock is
        /// taken around the check.
        /// </summary>
        internal static ContextCache GetContextCache() {
            if (ContextCacheInstance == null) {
                ContextCacheInstance = new ContextCache();
            }
            return ContextCacheInstance;
        }

        /// <summary>
        /// Walks the memory-context list from the end while holding its lock. TryLock skips any
        /// canvas whose lock cannot be taken at that moment, so only contexts that are free when it
        /// is called get released.
        /// </summary>
        public static void FreeMemoryContexts() {
            TList list = MemoryContextList.LockList();
            try {
                for (int i = list.Count - 1; i >= 0; i--) {
                    BitmapCanvas context = list[i] as BitmapCanvas;
                    if (context.TryLock()) {
                        try {
                            context.ReleaseContext();
                        } finally {
                            context.Unlock();
                        }
                    }
                }
            } finally {
                MemoryContextList.UnlockList();
            }
        }

        /// <summary>
        /// A zero handle is ignored. Every listed canvas whose bitmap's BitmapHandle equals the
        /// given handle has its context released. Unlike FreeMemoryContexts, this does not lock
        /// each canvas first.
        /// </summary>
        internal static void ReleaseBitmapContexts([HBITMAP] uint bitmap) {
            if (bitmap != 0u) {
                TList list = MemoryContextList.LockList();
                try {
                    for (int i = list.Count - 1; i >= 0; i--) {
                        BitmapCanvas context = list[i] as BitmapCanvas;
                        if ((object)context.Bitmap != null && context.Bitmap.ImageData.BitmapHandle == bitmap) {
                            context.ReleaseContext();
                        }
                    }
                } finally {
                    MemoryContextList.UnlockList();
                }
            }
        }

        /// <summary>
        /// Only bitmaps with 8 bits per pixel or fewer, and a nonzero handle, get a new color
        /// table. The table is limited to the palette's entry count, which GetPaletteEntryCount
        /// caps at 256 and converts to color-table order. Cleanup in the finally block runs in
        /// reverse: deselect the bitmap, delete the DC, release the screen DC.
        /// </summary>
        internal static void ApplyBitmapColorTable([HBITMAP] uint bitmap, [HPALETTE] uint palette, tagDIBSECTION dibSection) {
            uint[] colors = new uint[256];
            if (bitmap != 0u && dibSection.dsBmih.biBitCount <= 8u) {
                int count = GetPaletteEntryCount(palette, ref colors);
                if (count != 0) {
                    uint screenDC = Win32Native.GetDC(0u);
                    uint dc = Win32Native.CreateCompatibleDC(screenDC);
                    uint oldBitmap = Win32Native.SelectObject(dc, bitmap);
                    try {
                        Win32Native.SetDIBColorTable(dc, 0u, (uint)count, colors);
                    } finally {
                        Win32Native.SelectObject(dc, oldBitmap);
                        Win32Native.DeleteDC(dc);
                        Win32Native.ReleaseDC(0u, screenDC);
                    }
                }
            }
        }

        /// <summary>
        /// Fills default channel masks only when either of the two low compression bits is set and
        /// no mask is present yet. 16 bpp gets 5-6-5 masks and 32 bpp gets 8-8-8 masks. Any other
        /// bit depth keeps its zero masks.
        /// </summary>
        internal static void SetDibBitfields(ref tagDIBSECTION dibSection) {
            if ((dibSection.dsBmih.biCompression & 3u) != 0u && dibSection.dsBitfields[0] == 0u) {
                if (dibSection.dsBmih.biBitCount == 16) {
                    dibSection.dsBitfields[0] = 0xF800u;
                    dibSection.dsBitfields[1] = 0x07E0u;
                    dibSection.dsBitfields[2] = 0x001Fu;
                } else if (dibSection.dsBmih.biBitCount == 32) {
                    dibSection.dsBitfields[0] = 0x00FF0000u;
                    dibSection.dsBitfields[1] = 0x0000FF00u;
                    dibSection.dsBitfields[2] = 0x000000FFu;
                }
            }
        }

        [return: HPALETTE]
        public static uint CopyPalette([HPALETTE] uint Palette) {
            TMaxLogPalette logPalette = default;
            logPalette.__Initialize__();
            uint result = 0u;
            if (Palette != 0u) {
                int count = 0;
                if (Win32Native.GetObject(Palette, 4, out count) != 0 && count != 0) {
                    logPalette.palVersion = 768;
                    logPalette.palNumEntries = (ushort)count;
                    Win32Native.GetPaletteEntries(Palette, 0u, (uint)count, logPalette.palPalEntry);
                    result = Win32Native.CreatePalette(ref logPalette);
                }
            }
            return result;
        }

        /// <summary>
        /// GraphicFilter and GraphicFileMask make the same BuildFilterStrings call and differ only
        /// in which of the two output strings they return.
        /// </summary>
        public static string GraphicFilter(TGraphic.GraphicClass GraphicClass) {
            string filter = null, mask = null;
            GetGraphicRegistry().BuildFilterStrings(GraphicClass, ref filter, ref mask);
            return filter;
        }

        /// <summary>
        /// Scans the registry from the highest index down and compares class names, so the
        /// highest-index entry for a matching class wins. Returns an empty string when no entry
        /// matches. GetGraphicRegistry runs first, so the GraphicRegistry field read in the loop is
        /// never null.
        /// </summary>
        public static string GraphicExtension(TGraphic.GraphicClass GraphicClass) {
            string result = "";
            int count = GetGraphicRegistry().Count;
            for (int i = count - 1; i >= 0; i--) {
                string entryName = TGraphic.ClassName((GraphicRegistry[i] as FileFormatEntry).GraphicClass);
                string className = TGraphic.ClassName(GraphicClass);
                if (Elrevia.Delphi.Units.System.CompareStrings(entryName, className) == 0) {
                    result = (GraphicRegistry[i] as FileFormatEntry).Extension;
                    break;
                }
            }
            return result;
        }

        public static string GraphicFileMask(TGraphic.GraphicClass GraphicClass) {
            string filter = null, mask = null;
            GetGraphicRegistry().BuildFilterStrings(GraphicClass, ref filter, ref mask);
            return mask;
        }

        /// <summary>
        /// Must run before InitializeDefaultFont, which reads LogPixelsY, and before the palette
        /// helpers, which dereference DefaultPaletteHandle. The screen DC is released as soon as
        /// the capability value has been read.
        /// </summary>
        internal static void InitializeGraphicsState() {
            uint screenDC = Win32Native.GetDC(0u);
            LogPixelsY = Win32Native.GetDeviceCaps(screenDC, 90);
            Win32Native.ReleaseDC(0u, screenDC);
            DefaultPaletteHandle = new TResHandleWrapper();
            DefaultPaletteHandle.Handle = (int)CreatePaletteFromColors(DefaultPalette);
        }

        /// <summary>
        /// Falls back to charset 1 when there is no screen DC, when selecting DefaultFontHandle
        /// returns 0, or when GetTextMetrics fails. Otherwise it returns the charset the selected
        /// font reports.
        /// </summary>
        public static TFontCharset GetDefFontCharSet() {
            TFontCharset result = (TFontCharset)1;
            uint screenDC = Win32Native.GetDC(0u);
            if (screenDC != 0u) {
                tagTEXTMETRIC metrics;
                if (Win32Native.SelectObject(screenDC, DefaultFontHandle) != 0u && (int)Win32Native.GetTextMetrics(screenDC, out metrics) != 0) {
                    result = (TFontCharset)metrics.tmCharSet;
                }
                Win32Native.ReleaseDC(0u, screenDC);
            }
            return result;
        }

        /// <summary>
        /// The face name comes from a registry value under LocalMachine. A missing key or an empty
        /// value falls back to a built-in name. The height is the negative of MulDiv(8, LogPixelsY,
        /// 72): with LogPixelsY 96, 8 * 96 / 72 = 10.67 rounds to 11, so Height is -11. If
        /// InitializeGraphicsState has not run, LogPixelsY is 0 and Height is 0.
        /// </summary>
        internal static void InitializeDefaultFont() {
            string faceName = null;
            DefFontData = new TFontData();
            DefFontData.Pitch = TFontPitch.fpDefault;
            DefFontData.Charset = (TFontCharset)1;
            RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Intern(StringDecryptor.DecryptString("", 1705074698)));
            if ((object)key != null) {
                faceName = key.GetValue(string.Intern(StringDecryptor.DecryptString("", 780925643))) as string;
            }
            if (Elrevia.Delphi.Units.System.CompareStrings(faceName, "") != 0) {
                DefFontData.Name = faceName;
            } else {
                DefFontData.Name = string.Intern(StringDecryptor.DecryptString("", 290334379));
            }
            DefFontData.Height = -Win32Native.MulDiv(8, LogPixelsY, 72);
            DefFontData.Orientation = 0;
        }

        /// <summary>
        /// Returns null when no PatternFactory is set. Both colors go through ColorToRGB first, so
        /// system colors reach the factory as concrete RGB values.
        /// </summary>
        public static TBitmap AllocPatternBitmap(TColor BkColor, TColor FgColor) {
            TBitmap result;
            if (PatternFactory != null) {
                result = PatternFactory.AllocPattern((uint)ColorToRGB(BkColor), (uint)ColorToRGB(FgColor)).Bitmap;
            } else {
                result = null;
            }
            return result;
        }
    }
}
