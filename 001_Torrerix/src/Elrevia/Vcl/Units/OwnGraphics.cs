/*
 * Holds the Graphics unit's GDI helpers. These cover the clipboard format registry and stock icon
 * handle, both built on first use, and short routes to the unit's error throwers and graphic
 * registry. They also convert a font handle to TFontData and work with bitmaps: filling a
 * BITMAPINFOHEADER, copying a bitmap into a new one through palettes, and building a monochrome
 * transparency mask. Each bitmap routine works in memory DCs compatible with the screen, selects
 * its objects in, blits, and selects the old objects back before deleting the DCs in a finally
 * block. The static constructor sets up the lock and the two thread lists.
 */
namespace Elrevia.Vcl.Units {
    using Elrevia.Delphi;
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl;

    public sealed partial class Graphics {
        // The registry of clipboard formats TPicture reads and writes through.
        internal static GraphicFormatRegistry ClipboardFormats;
        // The handle of the stock icon an icon stream of type rc3_StockIcon stands for.
        internal static uint StockIconHandle;

        // The file format list (extension, description, graphic class) TPicture registers into.
        internal static GraphicClassList FileFormats {
            // This is the property form of the file format list. GetFileFormats below reaches it
            // through GetGraphicRegistry instead.
            get { return GraphicRegistry; }
        }

        internal static GraphicClassList GetFileFormats() {
            return GetGraphicRegistry();
        }

        internal static GraphicFormatRegistry GetClipboardFormats() {
            // The registry is created on the first request and kept in the static field, so later
            // calls get that same object while the field is unchanged.
            if (ClipboardFormats == null) {
                ClipboardFormats = new GraphicFormatRegistry();
            }
            return ClipboardFormats;
        }

        internal static void InvalidGraphic(string message) {
            ThrowInvalidGraphic(message);
        }

        internal static void d5b07d746ab6828e(string message) {
            ThrowInvalidGraphicOperation(message);
        }

        // The resource type of an icon stream (rc3_StockIcon, rc3_Icon or rc3_Cursor), read without moving the stream.
        internal static ushort fta(TStream stream) {
            return PeekHighWord(stream);
        }

        /// <summary>
        /// On the first read, the handle of the application icon from System.Drawing.SystemIcons is
        /// cached. Zero marks "not read yet", so a handle that casts to zero is fetched again on
        /// every read.
        /// </summary>
        internal static uint fsf {
            get {
                if (StockIconHandle == 0u) {
                    StockIconHandle = (uint)(int)System.Drawing.SystemIcons.Application.Handle;
                }
                return StockIconHandle;
            }
        }

        // An icon stream or handle that is no icon.
        internal static void fss() {
            ThrowInvalidGraphic(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Consts), "SInvalidIcon"));
        }

        /// <summary>
        /// Name, Height, Pitch and Charset start from DefFontData. Only when font is nonzero and
        /// GetObject fills a LOGFONT are they replaced by the font's own values. For a zero or
        /// unreadable handle the result keeps those defaults, and Style, Orientation and FontHandle
        /// are not set.
        /// </summary>
        internal static TFontData FontDataFromHandle([HFONT] uint font) {
            TFontData data = new TFontData();
            data.Name = DefFontData.Name;
            data.Height = DefFontData.Height;
            data.Pitch = DefFontData.Pitch;
            data.Charset = DefFontData.Charset;
            if (font != 0u) {
                tagLOGFONT logFont;
                if (Win32Native.GetObject(font, Marshal.SizeOf(typeof(tagLOGFONT)), out logFont) != 0) {
                    data.Height = logFont.lfHeight;
                    data.Orientation = logFont.lfOrientation;
                    TFontStyles style = 0;
                    // A weight of 700 or more counts as bold. A lighter weight such as 400 leaves
                    // fsBold out.
                    if (logFont.lfWeight >= 700) style |= TFontStyles.fsBold;
                    if (logFont.lfItalic != 0) style |= TFontStyles.fsItalic;
                    if (logFont.lfUnderline != 0) style |= TFontStyles.fsUnderline;
                    if (logFont.lfStrikeOut != 0) style |= TFontStyles.fsStrikeOut;
                    data.Style = style;
                    // Only the low two bits are looked at. For example, 0x31 gives 1 and so
                    // fpFixed, while 0 and 3 both fall to fpDefault.
                    switch (logFont.lfPitchAndFamily & 3) {
                    case 1:
                        data.Pitch = TFontPitch.fpFixed;
                        break;
                    case 2:
                        data.Pitch = TFontPitch.fpVariable;
                        break;
                    default:
                        data.Pitch = TFontPitch.fpDefault;
                        break;
                    }
                    data.Charset = (TFontCharset)logFont.lfCharSet;
                    data.Name = logFont.lfFaceName;
                    data.FontHandle = font;
                }
            }
            return data;
        }

        // Fills a BITMAPINFOHEADER for the bitmap; Colors (2, 16 or 256) asks for that many colours, 0 for the bitmap's own depth.
        internal static void InitializeBitmapInfoHeader([HBITMAP] uint bitmap, ref tagBITMAPINFOHEADER header, int colors) {
            tagDIBSECTION dib;
            // GetObject returns the number of bytes it wrote. That is a full DIBSECTION for a DIB
            // section, fewer for a device bitmap, and zero when the handle is not a bitmap.
            int bytes = Win32Native.GetObject(bitmap, Marshal.SizeOf(typeof(tagDIBSECTION)), out dib);
            if (bytes == 0) {
                ThrowInvalidGraphic(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Consts), "SInvalidBitmap"));
            }
            // The section's own header is kept when the bitmap is a DIB section with a filled
            // header and either two colours were asked for or it has more than 8 bits per pixel.
            // For example, a 24-bit section asked for 256 colours keeps its 24-bit header, while
            // an 8-bit section asked for 16 colours gets a new 4-bit header.
            if (bytes >= Marshal.SizeOf(typeof(tagDIBSECTION)) && (colors == 2 || dib.dsBmih.biBitCount > 8) && dib.dsBmih.biSize != 0u) {
                header = dib.dsBmih;
            } else {
                header = default(tagBITMAPINFOHEADER);
                header.biSize = (uint)Marshal.SizeOf(typeof(tagBITMAPINFOHEADER));
                header.biWidth = dib.dsBm.bmWidth;
                header.biHeight = dib.dsBm.bmHeight;
                header.biPlanes = 1;
                if (colors == 2) {
                    header.biBitCount = 1;
                } else if (colors == 16) {
                    header.biBitCount = 4;
                } else if (colors == 256) {
                    header.biBitCount = 8;
                } else {
                    // Any colour count other than 2, 16 or 256 (0 included) takes the device
                    // bitmap's own depth, bits per pixel times planes, for example 32 × 1 = 32.
                    header.biBitCount = (ushort)(dib.dsBm.bmBitsPixel * dib.dsBm.bmPlanes);
                }
            }
            // When the header carries no image size, it is worked out as BytesPerScanline for the
            // width and bit count (with 32 as the third argument) times the absolute height. A
            // top-down bitmap with a negative height such as -20 therefore counts 20 rows.
            if (header.biSizeImage == 0u) {
                header.biSizeImage = (uint)(BytesPerScanline(header.biWidth, header.biBitCount, 32) * System.Math.Abs(header.biHeight));
            }
        }

        // A new bitmap shaped as Dib describes (a DIB section when its header is set, a device bitmap
        // otherwise) holding the picture of Handle, drawn through NewPalette. Canvas, when given, is
        // the DC Handle is already selected into.
        [return: HBITMAP]
        internal static uint CopyBitmap([HBITMAP] uint handle, [HPALETTE] uint oldPalette, [HPALETTE] uint newPalette, ref tagDIBSECTION dib, TCanvas canvas) {
            uint result = 0u;
            int width = dib.dsBm.bmWidth;
            int height = System.Math.Abs(dib.dsBm.bmHeight);
            // An empty size returns 0 before any DC is taken, so callers must treat 0 as "no
            // bitmap".
            if (width == 0 || height == 0) {
                return result;
            }
            uint screenDC = Win32Native.GetDC(0u);
            uint dc = Win32Native.CreateCompatibleDC(screenDC);
            try {
                // A biSize of 0 marks dib as describing a device bitmap. A 1-plane, 1-bit one gets
                // a monochrome bitmap here, because a bitmap compatible with the screen DC would
                // take the screen's depth instead.
                if (dib.dsBmih.biSize == 0u) {
                    if (dib.dsBm.bmPlanes == 1 && dib.dsBm.bmBitsPixel == 1) {
                        result = Win32Native.CreateBitmap(width, height, 1, 1, IntPtr.Zero);
                    } else {
                        result = Win32Native.CreateCompatibleBitmap(screenDC, width, height);
                    }
                } else {
                    tagBITMAPINFO info = default(tagBITMAPINFO);
                    info.__Initialize__();
                    info.bmiHeader = dib.dsBmih;
                    info.bmiHeader.biSize = (uint)Marshal.SizeOf(typeof(tagBITMAPINFOHEADER));
                    IntPtr bits;
                    result = Win32Native.CreateDIBSection(screenDC, ref info, 0u, out bits, 0, 0u);
                    // The new pixel pointer is written back into the caller's dib, so after the
                    // call dib describes the returned section.
                    dib.dsBm.bmBits = bits;
                }
                // A failed create leaves through ThrowLastWin32Error, and the finally block still
                // frees both DCs.
                if (result == 0u) {
                    ThrowLastWin32Error();
                }
                uint oldBitmap = Win32Native.SelectObject(dc, result);
                uint oldDcPalette = 0u;
                if (newPalette != 0u) {
                    oldDcPalette = Win32Native.SelectPalette(dc, newPalette, (LongBool)0);
                    Win32Native.RealizePalette(dc);
                }
                if (handle != 0u) {
                    // Without a canvas, a temporary DC is made, handle is selected into it, and
                    // both steps are undone after the blit. A canvas's DC is borrowed as it is and
                    // left to its owner.
                    uint srcDC = canvas != null ? canvas.Handle : Win32Native.CreateCompatibleDC(screenDC);
                    uint oldSrcBitmap = 0u;
                    uint oldSrcPalette = 0u;
                    if (canvas == null) {
                        oldSrcBitmap = Win32Native.SelectObject(srcDC, handle);
                    }
                    if (oldPalette != 0u) {
                        oldSrcPalette = Win32Native.SelectPalette(srcDC, oldPalette, (LongBool)0);
                        Win32Native.RealizePalette(srcDC);
                    }
                    Win32Native.BitBlt(dc, 0, 0, width, height, srcDC, 0, 0, 0x00CC0020u);
                    if (oldSrcPalette != 0u) {
                        Win32Native.SelectPalette(srcDC, oldSrcPalette, (LongBool)(-1));
                    }
                    if (canvas == null) {
                        Win32Native.SelectObject(srcDC, oldSrcBitmap);
                        Win32Native.DeleteDC(srcDC);
                    }
                } else {
                    Win32Native.PatBlt(dc, 0, 0, width, height, 0x00FF0062u);
                }
                if (oldDcPalette != 0u) {
                    Win32Native.SelectPalette(dc, oldDcPalette, (LongBool)(-1));
                }
                // The new bitmap is selected out before the finally block deletes dc, so the
                // returned handle is no longer selected into that DC.
                Win32Native.SelectObject(dc, oldBitmap);
            } finally {
                Win32Native.DeleteDC(dc);
                // screenDC came from GetDC, so it is released rather than deleted.
                Win32Native.ReleaseDC(0u, screenDC);
            }
            return result;
        }

        // A monochrome bitmap of the same size: white where Handle has TransparentColor, black elsewhere.
        [return: HBITMAP]
        internal static uint CreateMonoMask([HBITMAP] uint handle, [HPALETTE] uint palette, uint transparentColor) {
            tagDIBSECTION dib;
            Win32Native.GetObject(handle, Marshal.SizeOf(typeof(tagDIBSECTION)), out dib);
            int width = dib.dsBm.bmWidth;
            int height = System.Math.Abs(dib.dsBm.bmHeight);
            // This is a 1-plane, 1-bit bitmap. If it cannot be made, the method returns 0 before
            // any DC is created.
            uint result = Win32Native.CreateBitmap(width, height, 1, 1, IntPtr.Zero);
            if (result == 0u) {
                return result;
            }
            uint maskDC = Win32Native.CreateCompatibleDC(0u);
            uint srcDC = Win32Native.CreateCompatibleDC(0u);
            try {
                uint oldMask = Win32Native.SelectObject(maskDC, result);
                uint oldSrc = Win32Native.SelectObject(srcDC, handle);
                uint oldPalette = 0u;
                if (palette != 0u) {
                    oldPalette = Win32Native.SelectPalette(srcDC, palette, (LongBool)0);
                    Win32Native.RealizePalette(srcDC);
                }
                // When blitting from a colour DC to a monochrome one, source pixels in the
                // background colour become white and all others black. That is how
                // transparentColor comes out white in the mask.
                Win32Native.SetBkColor(srcDC, transparentColor);
                Win32Native.BitBlt(maskDC, 0, 0, width, height, srcDC, 0, 0, 0x00CC0020u);
                if (oldPalette != 0u) {
                    Win32Native.SelectPalette(srcDC, oldPalette, (LongBool)(-1));
                }
                Win32Native.SelectObject(srcDC, oldSrc);
                Win32Native.SelectObject(maskDC, oldMask);
            } finally {
                Win32Native.DeleteDC(srcDC);
                Win32Native.DeleteDC(maskDC);
            }
            return result;
        }
    }
}

namespace Elrevia.Vcl.Units {
    public sealed partial class Graphics {
        // The lists and the lock of the unit, ready before the first canvas is made.
        static Graphics() {
            // All three are set once when the type initialises, before any static member of
            // Graphics is used.
            SyncRoot = new object();
            CanvasList = new Elrevia.Vcl.TThreadList();
            MemoryContextList = new Elrevia.Vcl.TThreadList();
        }
    }
}
