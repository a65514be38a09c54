/*
 * Keeps a TBitmap's pixels in a TBitmapImage held in ImageData, which several bitmaps can share
 * through its reference count. The image is rebuilt whenever the handle type, monochrome setting
 * or pixel format changes. Each of those setters first compares the new value with its getter,
 * then works on a normalized copy of the DIBSECTION description, passes it to CreateDibSection and
 * calls Changed. A BitmapCanvas, made lazily by GetCanvas, wraps a memory DC with the bitmap and
 * palette selected, and its changing and changed events run PrepareForChange and Changed around
 * drawing. Draw copies from that memory DC into the target canvas, stretched to the rectangle.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
/// <summary>
/// The rest of TBitmap: the shared image it draws from (AssignImage, PrepareForChange, EnsureDib,
/// PaletteNeeded), the canvas, the handle type, monochrome and pixel format, and Draw.
/// </summary>
public partial class TBitmap {

  // Puts a new image under the bitmap: a shared image is left to its other users, one of our own is
  // emptied and refilled.
  internal void AssignImage(uint handle, uint palette, tagDIBSECTION dib, System.Drawing.Imaging.ImageFormat format, TMemoryStream stream) {
    // With RefCount above one, this bitmap drops its share and takes a fresh image referenced
    // once, so the other holders keep the old handles untouched.
    TBitmapImage image = ImageData;
    if (image.RefCount > 1) {
      image.Release();
      image = new TBitmapImage();
      image.Reference();
      ImageData = image;
    } else {
      // handles handed back in are kept, the rest of the old image is freed
      if (image.BitmapHandle == handle)
        image.BitmapHandle = 0;
      if (image.DibHandle == handle)
        image.DibHandle = 0;
      if (image.Palette == palette)
        image.Palette = 0;
      // The contexts tied to the old handle are let go before FreeHandle runs, so no DC still has
      // that bitmap selected when it is freed.
      Elrevia.Vcl.Units.Graphics.ReleaseBitmapContexts(image.BitmapHandle);
      image.FreeHandle();
      object saved = image.SaveStream;
      Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref saved);
      image.SaveStream = null;
    }
    image.BitmapHandle = handle;
    image.Palette = palette;
    image.Dib = dib;
    image.Format = format;
    image.SaveStream = stream;
    // Only a DIB section has a bits pointer, so only then is the handle also recorded as
    // DibHandle; GetHandleType reads BitmapHandle equal to DibHandle as bmDIB.
    if (dib.dsBm.bmBits != IntPtr.Zero) {
      image.DibHandle = handle;
    }
    PaletteIgnored = false;
  }

  // Called before the image is changed in place: a shared image is copied first, and the stream the
  // image was read from no longer matches it.
  internal void PrepareForChange(object Sender) {
    FreeImage();
    TBitmapImage image = ImageData;
    // Colour counts of zero make GDI take the full table size for the bit depth, since the old
    // counts may no longer match after the change.
    image.Dib.dsBmih.biClrUsed = 0;
    image.Dib.dsBmih.biClrImportant = 0;
    object saved = image.SaveStream;
    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref saved);
    image.SaveStream = null;
  }

  // Makes sure the image has a DIB section (bits that can be read directly).
  internal void EnsureDib() {
    HandleNeeded();
    TBitmapImage image = ImageData;
    if (image.DibHandle == 0 && image.BitmapHandle != 0) {
      tagDIBSECTION dib = image.Dib;
      dib.Normalize();
      // A zero biSize marks a device-dependent description, which SetHandleType writes for bmDDB,
      // so a DIB header is first built from the BITMAP fields.
      if (dib.dsBmih.biSize == 0) {
        DescribeAsDib(ref dib);
      }
      CreateDibSection(image.BitmapHandle, image.Palette, dib);
    }
  }

  // The DIB header for the bitmap's own size and colour depth.
  static void DescribeAsDib(ref tagDIBSECTION dib) {
    // Example: a 100x50 bitmap with 1 plane at 8 bits per pixel gets biWidth 100, biHeight 50 and
    // biBitCount 8; 3 planes of 8 bits would give 24.
    dib.dsBmih.biSize = (uint)Marshal.SizeOf(typeof(tagBITMAPINFOHEADER));
    dib.dsBmih.biWidth = dib.dsBm.bmWidth;
    dib.dsBmih.biHeight = dib.dsBm.bmHeight;
    dib.dsBmih.biPlanes = 1;
    dib.dsBmih.biBitCount = (ushort)(dib.dsBm.bmBitsPixel * dib.dsBm.bmPlanes);
  }

  // A System.Drawing bitmap turned into a GDI bitmap handle and its DIB description.
  internal void ExtractBitmapHandles(System.Drawing.Bitmap bitmap, ref uint handle, ref uint palette, ref tagDIBSECTION dib) {
    handle = (uint)(int)bitmap.GetHbitmap();
    palette = 0;
    Elrevia.Vcl.Units.Win32Native.GetObject(handle, Marshal.SizeOf(typeof(tagDIBSECTION)), out dib);
    dib.Normalize();
  }

  // A bitmap of 256 colours or fewer gets the palette of its colour table.
  internal void PaletteNeeded() {
    TBitmapImage image = ImageData;
    // Only depths 1 to 8 use a colour table; a depth of 0 means no image is described yet.
    if (image.Palette == 0 && !PaletteIgnored && image.Dib.dsBm.bmBitsPixel <= 8 && image.Dib.dsBm.bmBitsPixel > 0) {
      HandleNeeded();
      EnsureDib();
      // ImageData is read again because HandleNeeded and EnsureDib can replace the image;
      // CreateBitmapPalette is given the DIB handle that EnsureDib provided.
      image = ImageData;
      image.Palette = Elrevia.Vcl.Units.Graphics.CreateBitmapPalette((int)image.DibHandle, null, 0);
      PaletteModified = image.Palette != 0;
    }
  }

  internal Elrevia.Vcl.TCanvas GetCanvas() {
    if (CanvasHolder == null) {
      HandleNeeded();
      CanvasHolder = new BitmapCanvas(this);
      CanvasHolder.changedHandler = new Elrevia.Vcl.TNotifyEvent(Changed);
      CanvasHolder.changingHandler = new Elrevia.Vcl.TNotifyEvent(PrepareForChange);
    }
    return CanvasHolder;
  }

  internal Elrevia.Vcl.TBitmapHandleType GetHandleType() {
    TBitmapImage image = ImageData;
    // Traced: no handle with biSize 0 gives bmDDB; no handle with a header size gives bmDIB, the
    // type the next handle will take; a handle equal to DibHandle gives bmDIB; a different one
    // gives bmDDB.
    if (image.BitmapHandle == 0 || image.BitmapHandle == image.DibHandle) {
      if (image.DibHandle == 0 && image.Dib.dsBmih.biSize == 0) {
        return Elrevia.Vcl.TBitmapHandleType.bmDDB;
      }
      return Elrevia.Vcl.TBitmapHandleType.bmDIB;
    }
    return Elrevia.Vcl.TBitmapHandleType.bmDDB;
  }

  internal void SetHandleType(Elrevia.Vcl.TBitmapHandleType Value) {
    if (Value == GetHandleType()) {
      return;
    }
    TBitmapImage image = ImageData;
    if (image.BitmapHandle == 0) {
      image.Dib.dsBmih.biSize = Value == Elrevia.Vcl.TBitmapHandleType.bmDDB ? 0u : (uint)Marshal.SizeOf(typeof(tagBITMAPINFOHEADER));
      return;
    }
    HandleNeeded();
    tagDIBSECTION dib = image.Dib;
    dib.Normalize();
    if (Value == Elrevia.Vcl.TBitmapHandleType.bmDDB) {
      dib.dsBmih.biSize = 0;
    } else {
      DescribeAsDib(ref dib);
    }
    CreateDibSection(image.BitmapHandle, image.Palette, dib);
    Changed(this);
  }

  internal bool GetMonochrome() {
    tagBITMAP bitmap = ImageData.Dib.dsBm;
    return bitmap.bmPlanes == 1 && bitmap.bmBitsPixel == 1;
  }

  internal void SetMonochrome(bool Value) {
    if (Value == GetMonochrome()) {
      return;
    }
    TBitmapImage image = ImageData;
    if (image.Dib.dsBm.bmWidth == 0 || image.Dib.dsBm.bmHeight == 0) {
      return;
    }
    HandleNeeded();
    tagDIBSECTION dib = image.Dib;
    dib.Normalize();
    // Leaving monochrome always goes to 24 bits per pixel, whatever depth the bitmap had before.
    ushort bits = (ushort)(Value ? 1 : 24);
    dib.dsBm.bmPlanes = 1;
    dib.dsBm.bmBitsPixel = bits;
    if (dib.dsBmih.biSize != 0) {
      dib.dsBmih.biPlanes = 1;
      dib.dsBmih.biBitCount = bits;
      dib.dsBmih.biClrUsed = 0;
    }
    CreateDibSection(image.BitmapHandle, 0, dib);
    Changed(this);
  }

  internal TPixelFormat GetPixelFormat() {
    tagDIBSECTION dib = ImageData.Dib;
    if (GetHandleType() == Elrevia.Vcl.TBitmapHandleType.bmDDB) {
      return TPixelFormat.pfDevice;
    }
    switch (dib.dsBmih.biBitCount) {
    case 1:
      return TPixelFormat.pf1bit;
    case 4:
      return TPixelFormat.pf4bit;
    case 8:
      return TPixelFormat.pf8bit;
    case 16:
      // With bitfields compression, a green mask of 0x03E0 is the 5-5-5 layout, reported as
      // pf15bit, and other masks are pf16bit; 16 bits without bitfields count as 5-5-5.
      if ((dib.dsBmih.biCompression & 3u) != 0u && dib.dsBitfields != null && dib.dsBitfields[1] == 0x03E0u) {
        return TPixelFormat.pf15bit;
      }
      return (dib.dsBmih.biCompression & 3u) != 0u ? TPixelFormat.pf16bit : TPixelFormat.pf15bit;
    case 24:
      return TPixelFormat.pf24bit;
    case 32:
      return TPixelFormat.pf32bit;
    default:
      return TPixelFormat.pfCustom;
    }
  }

  internal void SetPixelFormat(TPixelFormat Value) {
    if (Value == GetPixelFormat() || Value == TPixelFormat.pfCustom) {
      return;
    }
    if (Value == TPixelFormat.pfDevice) {
      SetHandleType(Elrevia.Vcl.TBitmapHandleType.bmDDB);
      return;
    }
    TBitmapImage image = ImageData;
    tagDIBSECTION dib = image.Dib;
    dib.Normalize();
    // The table is indexed by the TPixelFormat value, so its entries follow that enumeration's
    // order; both 16-bit formats take 16 and differ only in the compression set below.
    ushort[] bitCounts = new ushort[] { 0, 1, 4, 8, 16, 16, 24, 32 };
    DescribeAsDib(ref dib);
    dib.dsBmih.biBitCount = bitCounts[(int)Value];
    dib.dsBmih.biClrUsed = 0;
    dib.dsBmih.biCompression = 0;
    // pf16bit is written with bitfields compression and masks from SetDibBitfields, while pf15bit
    // stays uncompressed, which GetPixelFormat reads back as pf15bit.
    if (Value == TPixelFormat.pf16bit) {
      dib.dsBmih.biCompression = 3u;
      dib.dsBitfields[0] = 0;
      Elrevia.Vcl.Units.Graphics.SetDibBitfields(ref dib);
    }
    dib.dsBm.bmPlanes = 1;
    dib.dsBm.bmBitsPixel = dib.dsBmih.biBitCount;
    if (image.BitmapHandle != 0) {
      HandleNeeded();
    }
    CreateDibSection(image.BitmapHandle, image.Palette, dib);
    Changed(this);
  }

  protected internal override void Draw(Elrevia.Vcl.TCanvas ACanvas, [In] Elrevia.Vcl.TRect Rect) {
    TBitmapImage image = ImageData;
    if (image.BitmapHandle == 0 && image.DibHandle == 0 && image.SaveStream == null) {
      return;
    }
    ACanvas.RequiredState(TCanvasState.csHandleValid);
    uint source = Canvas.Handle;
    uint oldPalette = 0;
    uint palette = Palette;
    // The palette is selected as a background palette and realized on the target; the finally
    // block puts the previous one back.
    if (palette != 0 && !PaletteIgnored) {
      oldPalette = Elrevia.Vcl.Units.Win32Native.SelectPalette(ACanvas.bmq, palette, (LongBool)(-1));
      Elrevia.Vcl.Units.Win32Native.RealizePalette(ACanvas.bmq);
    }
    try {
      // The whole bitmap, Width by Height, is stretched to the rectangle: a 10x10 bitmap drawn
      // into 0,0,20,20 comes out doubled.
      int width = Rect.Right - Rect.Left;
      int height = Rect.Bottom - Rect.Top;
      if (Transparent) {
        MaskHandleNeeded();
        uint maskDC = Elrevia.Vcl.Units.Win32Native.CreateCompatibleDC(0);
        try {
          uint oldMask = Elrevia.Vcl.Units.Win32Native.SelectObject(maskDC, ImageData.MaskHandle);
          Elrevia.Vcl.Units.Graphics.TransparentStretchBlt(ACanvas.bmq, Rect.Left, Rect.Top, width, height, source, 0, 0, Width, Height, maskDC, 0, 0);
          Elrevia.Vcl.Units.Win32Native.SelectObject(maskDC, oldMask);
        } finally {
          Elrevia.Vcl.Units.Win32Native.DeleteDC(maskDC);
        }
      } else {
        Elrevia.Vcl.Units.Win32Native.StretchBlt(ACanvas.bmq, Rect.Left, Rect.Top, width, height, source, 0, 0, Width, Height, (uint)ACanvas.CopyMode);
      }
    } finally {
      if (oldPalette != 0) {
        Elrevia.Vcl.Units.Win32Native.SelectPalette(ACanvas.bmq, oldPalette, (LongBool)(-1));
      }
    }
  }
}

/// <summary>
/// The canvas of a TBitmap: a memory device context with the bitmap (and its palette) selected,
/// listed in Graphics.MemoryContextList so that FreeMemoryContexts and ReleaseBitmapContexts can
/// take it back.
/// </summary>
internal class BitmapCanvas : TCanvas {
  /// <summary>
  /// oldBitmap and oldPalette hold what the fresh DC had selected, so that ReleaseContext can put
  /// them back before deleting it.
  /// </summary>
  internal TBitmap Bitmap;
  private uint oldBitmap;
  private uint oldPalette;

  public BitmapCanvas(TBitmap ABitmap) : base() {
    Bitmap = ABitmap;
  }

  protected internal override void CreateHandle() {
    if (Bitmap == null) {
      return;
    }
    Lock();
    try {
      Bitmap.HandleNeeded();
      uint dc = Elrevia.Vcl.Units.Win32Native.CreateCompatibleDC(0);
      if (dc == 0) {
        Elrevia.Vcl.Units.Graphics.ThrowOutOfResources();
      }
      TBitmapImage image = Bitmap.ImageData;
      if (image.BitmapHandle != 0) {
        oldBitmap = Elrevia.Vcl.Units.Win32Native.SelectObject(dc, image.BitmapHandle);
      }
      if (image.Palette != 0) {
        oldPalette = Elrevia.Vcl.Units.Win32Native.SelectPalette(dc, image.Palette, (LongBool)(-1));
        Elrevia.Vcl.Units.Win32Native.RealizePalette(dc);
      }
      SetHandle(dc);
      Elrevia.Vcl.Units.Graphics.MemoryContextList.Add(this);
    } finally {
      Unlock();
    }
  }

  internal void ReleaseContext() {
    if (this.deviceContext == 0) {
      return;
    }
    Lock();
    try {
      uint dc = this.deviceContext;
      // Calling SetHandle(0) first lets the canvas reset its selected objects before the bitmap
      // and palette are restored and the DC is deleted.
      SetHandle(0);
      if (oldBitmap != 0) {
        Elrevia.Vcl.Units.Win32Native.SelectObject(dc, oldBitmap);
      }
      if (oldPalette != 0) {
        Elrevia.Vcl.Units.Win32Native.SelectPalette(dc, oldPalette, (LongBool)(-1));
      }
      oldBitmap = 0;
      oldPalette = 0;
      Elrevia.Vcl.Units.Win32Native.DeleteDC(dc);
      Elrevia.Vcl.Units.Graphics.MemoryContextList.Remove(this);
    } finally {
      Unlock();
    }
  }
}
}
