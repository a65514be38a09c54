/*
 * Keeps a bitmap's pixels, palette, mask and original encoded bytes in a TBitmapImage record that
 * several TBitmap instances can share; Assign shares it by reference counting under a global lock,
 * and RefCount tells mutators whether a private copy must be made first. Loading runs LoadData,
 * then LoadImageFromStream, which decodes with System.Drawing, extracts GDI handles and keeps a
 * copy of the raw bytes for AssignImage. Saving writes those saved bytes back unchanged when
 * present and otherwise re-encodes from the DIB handle. HandleNeeded lazily rebuilds handles from
 * the saved bytes, which is what lets Dormant drop its handles. Size, palette and transparency
 * setters copy the bitmap through CreateDibSection or CopyBitmap, then call Changed; on failure
 * they delete any handle or palette copy they made and rethrow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Resources;
using System.Globalization;
using System.Reflection;
using Elrevia.Delphi.Units;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;



namespace Elrevia.Vcl
{
[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Graphics")]
public partial class TBitmap: TGraphic, System.IDisposable {

	/// <summary>
	/// Class reference for TBitmap: CreateGraphic returns a fresh TBitmap, and the parent reference
	/// is the TGraphic class reference.
	/// </summary>
	[System.CLSCompliantAttribute(false)]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class BitmapClassReference: Elrevia.Vcl.TGraphic.GraphicClass {
		
		public static Elrevia.Vcl.TBitmap.BitmapClassReference Instance215;
		public BitmapClassReference()  {
			FInstanceTypeHandle = typeof(Elrevia.Vcl.TBitmap).TypeHandle;
			FClassParent = Elrevia.Vcl.TGraphic.GraphicClass.Instance;
			
		}
		/// <summary>
		/// Creates Instance215 once and then forces TBitmap's own class constructor, so the
		/// Graphics unit is initialised before the reference is used.
		/// </summary>
		static BitmapClassReference()  {
			Instance215 = new Elrevia.Vcl.TBitmap.BitmapClassReference();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TBitmap).TypeHandle);
		}

		public override object CreateGraphic() {
			return new TBitmap();
		}
	}
  /// <summary>
  /// Possibly shared with other TBitmap instances after Assign; RefCount above 1 means another
  /// instance still uses the same handles.
  /// </summary>
  internal TBitmapImage ImageData;
  internal Elrevia.Vcl.TCanvas CanvasHolder;
  internal bool PaletteIgnored;
  /// <summary>
  /// MaskPending and MaskChanged are both set by SetMaskHandle and MaskHandleNeeded; Changed clears
  /// MaskChanged, and MaskHandleNeeded rebuilds the mask unless both are true.
  /// </summary>
  internal bool MaskChanged;
  internal bool MaskPending;
  /// <summary>
  /// clDefault here means automatic transparency; the constructor starts with it, and
  /// SetTransparentColor keeps TransparencyMode in step.
  /// </summary>
  internal Elrevia.Vcl.TColor TransparentColorValue;
  internal Elrevia.Vcl.TTransparentMode TransparencyMode;
  protected internal bool Disposed_;

  /// <summary>
  /// Forces the Graphics unit's class constructor, which this class depends on for
  /// DefaultPaletteHandle, SyncRoot and DDBsOnly.
  /// </summary>
  static TBitmap() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
  }

  /// <summary>
  /// A non-Exception object thrown by other code arrives wrapped in RuntimeWrappedException; this
  /// returns the wrapped object so LastException2 holds what was actually thrown.
  /// </summary>
  private static object ExceptionObject(System.Exception exception) {
    if( exception is System.Runtime.CompilerServices.RuntimeWrappedException) {
      return ((System.Runtime.CompilerServices.RuntimeWrappedException) exception).WrappedException;
    };
    return exception;
  }

  /// <summary>
  /// Copies the bitmap into a new handle described by dib and installs it through AssignImage. The
  /// dib argument is a by-value copy, so Normalize and CopyBitmap's changes do not reach the
  /// caller's record.
  /// </summary>
  internal void CreateDibSection(uint bitmapHandle, uint paletteHandle, tagDIBSECTION dib) {
    dib.Normalize();
    FlushCanvas();
    int palette = 0;
    int newHandle = 0;

    try {

      // The shared default palette is reused as it is, while any other palette is duplicated so
      // the new image owns its own palette handle.
      if( (int)paletteHandle == Elrevia.Vcl.Units.Graphics.DefaultPaletteHandle.Handle) {
        palette = (int)paletteHandle;
      } else {
        palette = (int)Elrevia.Vcl.Units.Graphics.CopyPalette(paletteHandle);
      };

      newHandle = (int)Elrevia.Vcl.Units.Graphics.CopyBitmap(bitmapHandle, paletteHandle, (uint)palette, ref dib, CanvasHolder);
      AssignImage((uint)newHandle, (uint)palette, dib, ImageData.Format, null);
    } catch(System.Exception exception) {

      object wrapped = ExceptionObject(exception);

      Elrevia.Delphi.Units.System.LastException2 = wrapped;

      // Cleanup runs before the rethrow so a failed copy leaves no orphaned palette or bitmap
      // handle behind.
      Elrevia.Vcl.Units.Graphics.DeletePaletteHandle((uint)palette);

      if( newHandle != 0) {
        Elrevia.Vcl.Units.Win32Native.DeleteObject((uint)newHandle);
      };

      throw;
    }
  }

  /// <summary>
  /// Called before any step that reads, replaces or frees the bitmap handle, so the canvas gives up
  /// its device context first.
  /// </summary>
  internal void FlushCanvas() {

    if( CanvasHolder != null) {
      (CanvasHolder as BitmapCanvas).ReleaseContext();
    }
  }

  /// <summary>
  /// The order matters: the canvas is flushed, HandleNeeded may reload from the saved bytes, and
  /// PrepareForChange runs before the caller receives a handle it may draw on.
  /// </summary>
  internal virtual uint GetBitmapHandle() {
    uint result;

    FlushCanvas();

    HandleNeeded();

    PrepareForChange(this);
    result = ImageData.BitmapHandle;
    return result;
  }

  internal System.Drawing.Imaging.ImageFormat GetImageFormat() {
    System.Drawing.Imaging.ImageFormat result;

    result = ImageData.Format;

    return result;
  }

  /// <summary>
  /// The mask is rebuilt on demand when the image has changed since it was last built.
  /// </summary>
  internal virtual uint GetMaskHandle() {
    uint result;

    MaskHandleNeeded();
    result = ImageData.MaskHandle;
    return result;
  }

  /// <summary>
  /// Returns a pointer to the pixels of one row. The DIB is stored bottom-up, so row 0 is the last
  /// line in memory: with 10 rows of 16 bytes each, row 2 lies at bmBits + (10-2-1)*16 = bmBits +
  /// 112.
  /// </summary>
  internal System.IntPtr GetScanLine(int row) {
    unsafe {

      System.IntPtr result;

      PrepareForChange(this);

      fixed(tagBITMAP* bitmap = &ImageData.Dib.dsBm) {

        // Rows outside 0 to bmHeight-1 raise an invalid-graphic-operation error.
        if( row < 0 || row >= bitmap->bmHeight) {
          Elrevia.Vcl.Units.Graphics.ThrowInvalidGraphicOperation(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Elrevia.Vcl.Units.Consts), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("@", 5499699))));
        };

        EnsureDib();
        // GdiFlush makes pending GDI drawing finish before the caller touches the memory directly.
        Elrevia.Vcl.Units.Win32Native.GdiFlush();
        result = new System.IntPtr((int)bitmap->bmBits + (bitmap->bmHeight - row - 1) * Elrevia.Vcl.Units.Graphics.BytesPerScanline(bitmap->bmWidth, bitmap->bmBitsPixel, 32));
        return result;
      }
    }
  }

  /// <summary>
  /// In automatic mode the color is white for a monochrome bitmap and otherwise the bottom-left
  /// pixel, at x 0 and y Height-1. A fixed color is first converted with ColorToRGB.
  /// </summary>
  internal Elrevia.Vcl.TColor GetTransparentColor() {
    Elrevia.Vcl.TColor result;

    if( TransparentColorValue == Elrevia.Vcl.TColor.clDefault) {

      if( Monochrome == true) {
        result = Elrevia.Vcl.TColor.clWhite;
      } else {
        result = Canvas[0, Height - 1];
      }
    } else {
      result = (Elrevia.Vcl.TColor)Elrevia.Vcl.Units.Graphics.ColorToRGB(TransparentColorValue);
    };

    // The result is ORed with a fixed bit mask before it is returned; MaskHandleNeeded passes this
    // value on to CreateMonoMask.
    result = (Elrevia.Vcl.TColor)((int)result | 33554432);

    return result;
  }

  /// <summary>
  /// A zero size clears the image. Otherwise LoadImageFromStream expects the image bytes to run to
  /// the end of its stream, so data that starts mid-stream is first copied into a memory stream of
  /// exactly size bytes.
  /// </summary>
  internal void LoadData(Elrevia.Vcl.TStream stream, int size) {
    tagDIBSECTION dib = new tagDIBSECTION();

    FlushCanvas();

    if( size == 0) {
      AssignImage(0, 0, dib, null, null);
    } else {

      if( stream.Position == 0L) {

        LoadImageFromStream(stream, (uint)size);
      } else {
        // For example, with stream position 100 and size 200, bytes 100 to 299 are copied and the
        // copy starts at position 0.
        Elrevia.Vcl.TMemoryStream memory = new Elrevia.Vcl.TMemoryStream();

        memory.SetSize((long)size);
        memory.CopyFrom(stream, size);
        memory.Position = 0L;
        LoadImageFromStream(memory, (uint)size);
      }
    };
  }

  /// <summary>
  /// Decodes the image and keeps its GDI handles, its RawFormat and a copy of its original bytes.
  /// The managed Bitmap is disposed once the handles have been extracted.
  /// </summary>
  internal void LoadImageFromStream(Elrevia.Vcl.TStream stream, uint size) {
    uint handle = default(uint);
    uint palette = default(uint);
    tagDIBSECTION dib = new tagDIBSECTION();
    System.Drawing.Bitmap bitmap = System.Drawing.Image.FromStream((System.IO.Stream) stream) as System.Drawing.Bitmap;

    ExtractBitmapHandles(bitmap, ref handle, ref palette, ref dib);

    System.Drawing.Imaging.ImageFormat format = ((System.Drawing.Image) bitmap).RawFormat;

    ((System.Drawing.Image) bitmap).Dispose();

    Elrevia.Vcl.TMemoryStream saved = new Elrevia.Vcl.TMemoryStream();

    // Rewinds to Size minus size, the start of the image bytes given LoadData's layout, and copies
    // them; the copy goes to AssignImage with the handles.
    stream.Position = stream.Size - (long)size;
    saved.SetSize((long)size);
    saved.CopyFrom(stream, (long)size);

    AssignImage(handle, palette, dib, format, saved);
    // Changed fires here; HandleNeeded suppresses it while it reloads from the saved bytes.
    Changed(this);
  }

  /// <summary>
  /// Installs an external bitmap handle. Its DIBSECTION is read with GetObject, and a zero handle
  /// keeps an all-empty dib.
  /// </summary>
  internal void SetHandle(uint value) {
    tagDIBSECTION dib = new tagDIBSECTION();

    TBitmapImage image = ImageData;

    uint current = image.BitmapHandle;

    if( current != value) {

      FlushCanvas();

      if( value != 0) {

        object boxed = (object) dib;

        Elrevia.Vcl.Units.Win32Native.GetObject(value, System.Runtime.InteropServices.Marshal.SizeOf(boxed.GetType()), out dib);
      };

      uint palette;

      // When this instance alone owns the image, its palette moves to the new image and is cleared
      // in the old one. When the image is shared, the palette is copied, except for the default
      // palette.
      if( image.RefCount == 1) {
        palette = image.Palette;
        image.Palette = 0;
      } else {

        if( (int)image.Palette == Elrevia.Vcl.Units.Graphics.DefaultPaletteHandle.Handle) {
          palette = (uint)Elrevia.Vcl.Units.Graphics.DefaultPaletteHandle.Handle;
        } else {
          palette = Elrevia.Vcl.Units.Graphics.CopyPalette(image.Palette);
        }
      };

      try {
        AssignImage(value, palette, dib, null, null);
      } catch(System.Exception exception) {

        object wrapped = ExceptionObject(exception);
        Elrevia.Delphi.Units.System.LastException2 = wrapped;

        Elrevia.Vcl.Units.Graphics.DeletePaletteHandle(palette);

        throw;
      };

      Changed(this);
    }
  }

  /// <summary>
  /// The saved bytes are in the old format, so they are freed and SaveStream becomes null; the next
  /// save re-encodes from the DIB in the new format.
  /// </summary>
  internal void SetImageFormat(System.Drawing.Imaging.ImageFormat value) {
    TBitmapImage image = ImageData;

    System.Drawing.Imaging.ImageFormat newFormat = value;
    System.Drawing.Imaging.ImageFormat oldFormat = image.Format;

    if( !object.Equals((object) newFormat, (object) oldFormat)) {
      image.Format = value;

      object saved = ImageData.SaveStream;

      Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref saved);

      TBitmapImage target = ImageData;
      target.SaveStream = saved as Elrevia.Vcl.TMemoryStream;
    }
  }

  /// <summary>
  /// A caller-supplied mask is marked pending and changed, so MaskHandleNeeded keeps it until the
  /// next Changed call.
  /// </summary>
  internal void SetMaskHandle(uint value) {
    TBitmapImage image = ImageData;

    if( image.MaskHandle != value) {
      image.MaskHandle = value;

      MaskPending = true;

      MaskChanged = true;
    };
  }

  /// <summary>
  /// clDefault switches to automatic mode and any other color to fixed mode. A shared image is
  /// first copied into a fresh DIB section before Changed fires.
  /// </summary>
  internal void SetTransparentColor(Elrevia.Vcl.TColor value) {

    if( value != TransparentColorValue) {

      if( value == Elrevia.Vcl.TColor.clDefault) {
        TransparencyMode = Elrevia.Vcl.TTransparentMode.tmAuto;
      } else {
        TransparencyMode = Elrevia.Vcl.TTransparentMode.tmFixed;
      };

      TransparentColorValue = value;

      if( ImageData.RefCount > 1) {
        TBitmapImage image = ImageData;
        HandleNeeded();
        CreateDibSection(image.BitmapHandle, image.Palette, image.Dib);
      };

      Changed(this);
    }
  }

  /// <summary>
  /// Switching to fixed mode freezes the color currently in effect, as computed by
  /// GetTransparentColor. Switching to automatic mode resets the color to clDefault.
  /// </summary>
  internal void SetTransparentMode(Elrevia.Vcl.TTransparentMode value) {

    if( value != TransparencyMode) {

      if( value == Elrevia.Vcl.TTransparentMode.tmAuto) {
        SetTransparentColor(Elrevia.Vcl.TColor.clDefault);
      } else {
        SetTransparentColor(GetTransparentColor());
      }
    }
  }

  /// <summary>
  /// stored_TransparentColor uses this, so the color counts as stored only in fixed mode.
  /// </summary>
  internal bool IsTransparencyFixed() {
    bool result =  TransparencyMode == Elrevia.Vcl.TTransparentMode.tmFixed;
    return result;
  }

  /// <summary>
  /// With withSize, a 4-byte length prefix comes before the data, the layout ReadData expects: 1000
  /// saved bytes are written as the length 1000 followed by those bytes. Without saved bytes the
  /// DIB is encoded in Format, or Bmp when Format is null. If no DIB handle exists after EnsureDib,
  /// nothing is written, not even the prefix.
  /// </summary>
  internal void SaveImage(Elrevia.Vcl.TStream stream, bool withSize) {
    System.Drawing.Bitmap bitmap;
    System.Drawing.Imaging.ImageFormat format;
    uint size;

    if( ImageData.SaveStream != null) {
      size = (uint)ImageData.SaveStream.Size;

      if( withSize == true) {
        stream.WriteBuffer(size, 4);
      };

      stream.Write(ImageData.SaveStream.Memory, (int)ImageData.SaveStream.Size);
    } else {
      EnsureDib();

      if( ImageData.DibHandle != 0) {
        bitmap = System.Drawing.Image.FromHbitmap((System.IntPtr)(int) ImageData.DibHandle);

        if( ImageData.Format == null) {
          format = System.Drawing.Imaging.ImageFormat.Bmp;
        } else {
          format = ImageData.Format;
        };

        if( withSize == true) {
          // The encoded image goes to a memory stream first, because the length prefix must be
          // known before the data is written.
          Elrevia.Vcl.TMemoryStream memory = new Elrevia.Vcl.TMemoryStream();
          ((System.Drawing.Image) bitmap).Save((System.IO.Stream)(Elrevia.Vcl.TStream) memory, format);
          size = (uint)memory.Size;
          stream.WriteBuffer(size, 4);
          stream.Write(memory.Memory, (int)memory.Size);
        } else {
          ((System.Drawing.Image) bitmap).Save((System.IO.Stream) stream, format);
        }
      }
    }
  }

  /// <summary>
  /// Clearing MaskChanged makes the next mask request rebuild the mask from the changed image.
  /// </summary>
  protected internal override void Changed(System.Object Sender) {
    MaskChanged = false;
    base.Changed(Sender);
  }

  /// <summary>
  /// A bitmap holding only saved bytes, such as one left by Dormant, counts as non-empty.
  /// </summary>
  protected internal override bool GetEmpty() {
    bool result;
    int empty;

    TBitmapImage image = ImageData;

    if( image.BitmapHandle != 0 || image.DibHandle != 0 || image.SaveStream != null) {
      empty = 0;
    } else {
      empty = 1;
    };

    result = empty != 0;

    return result;
  }

  protected internal override int GetHeight() {
    int result;

    // A top-down DIB stores a negative height, so the absolute value is reported.
    result = System.Math.Abs(ImageData.Dib.dsBm.bmHeight);

    return result;
  }

  protected internal override uint GetPalette() {
    uint result;

    PaletteNeeded();
    result = ImageData.Palette;
    return result;
  }

  protected internal override int GetWidth() {
    int result;

    result = ImageData.Dib.dsBm.bmWidth;

    return result;
  }

  /// <summary>
  /// A bitmap with no handles but with saved bytes is reloaded from those bytes. The OnChange
  /// handler is removed for the reload and restored in the finally, so the lazy reload does not
  /// notify listeners.
  /// </summary>
  protected internal void HandleNeeded() {

    if( ImageData.BitmapHandle == 0 && ImageData.DibHandle == 0 && ImageData.SaveStream != null) {
      ImageData.SaveStream.Position = 0L;
      Elrevia.Vcl.TNotifyEvent savedHandler = onChangeHandler;
      try {
        onChangeHandler = null;
        LoadFromStream(ImageData.SaveStream);
      } finally {
        onChangeHandler = savedHandler;
      }
    };

    TBitmapImage image = ImageData;

    // When only a DIB exists, its handle also serves as the bitmap handle.
    if( image.BitmapHandle == 0) {
      image.BitmapHandle = image.DibHandle;
    }
  }

  /// <summary>
  /// Before deleting the old mask, its device contexts are released. The new mask is built from the
  /// current bitmap, palette and effective transparent color, and both flags are then set so later
  /// calls reuse it.
  /// </summary>
  protected internal void MaskHandleNeeded() {

    if( !MaskPending || !MaskChanged) {
      TBitmapImage oldImage = ImageData;

      uint oldMask = oldImage.MaskHandle;

      if( oldMask != 0) {
        Elrevia.Vcl.Units.Graphics.ReleaseBitmapContexts(oldMask);
        Elrevia.Vcl.Units.Win32Native.DeleteObject(oldMask);
        oldImage.MaskHandle = 0;
      };

      FlushCanvas();

      HandleNeeded();

      TBitmapImage image = ImageData;

      uint handle = image.BitmapHandle;
      uint palette = image.Palette;

      image.MaskHandle = Elrevia.Vcl.Units.Graphics.CreateMonoMask(handle, palette, (uint)(int) GetTransparentColor());

      MaskPending = true;
      MaskChanged = true;
    }
  }

  protected internal override void ReadData(Elrevia.Vcl.TStream Stream) {
    int size = default(int);

    // Reads the 4-byte length written by WriteData, then loads that many bytes.
    Stream.Read(ref size, 4);

    LoadData(Stream, size);
  }

  /// <summary>
  /// Both the BITMAP and the header heights are changed in a normalised copy, and CreateDibSection
  /// then copies the pixels into a bitmap of the new size, e.g. 100x50 becomes 100x80. SetWidth
  /// works the same way.
  /// </summary>
  protected internal override void SetHeight(int Value) {
    tagDIBSECTION dib = new tagDIBSECTION();

    TBitmapImage image = ImageData;

    if( image.Dib.dsBm.bmHeight != Value) {
      HandleNeeded();
      dib = image.Dib;
      dib.Normalize();
      dib.dsBm.bmHeight = Value;
      dib.dsBmih.biHeight = Value;

      CreateDibSection(image.BitmapHandle, image.Palette, dib);
      Changed(this);
    }
  }

  /// <summary>
  /// Clearing the palette of an unshared image only deletes the palette handle. Any other change
  /// copies the bitmap under the new palette, and that copy is deleted if AssignImage fails. In
  /// both cases the color table is then applied and PaletteModified is set.
  /// </summary>
  protected internal override void SetPalette(uint Value) {
    tagDIBSECTION dib = new tagDIBSECTION();
    uint oldPalette = ImageData.Palette;

    if( oldPalette != Value) {

      TBitmapImage image = ImageData;

      if( Value == 0 && image.RefCount == 1) {
        Elrevia.Vcl.Units.Graphics.DeletePaletteHandle(image.Palette);
        image.Palette = 0;
      } else {
        FlushCanvas();
        HandleNeeded();

        dib = image.Dib;
        dib.Normalize();
        uint handle = image.BitmapHandle;
        uint palette = image.Palette;

        uint newHandle = Elrevia.Vcl.Units.Graphics.CopyBitmap(handle, palette, Value, ref dib, null);

        try {
          AssignImage(newHandle, Value, dib, null, null);
        } catch(System.Exception exception) {

          object wrapped = ExceptionObject(exception);
          Elrevia.Delphi.Units.System.LastException2 = wrapped;

          Elrevia.Vcl.Units.Win32Native.DeleteObject(newHandle);

          throw;
        }
      };

      uint dibHandle = ImageData.DibHandle;
      tagDIBSECTION currentDib = ImageData.Dib;

      Elrevia.Vcl.Units.Graphics.ApplyBitmapColorTable(dibHandle, Value, currentDib);

      PaletteModified = true;

      Changed(this);
    }
  }

  protected internal override void SetWidth(int Value) {
    tagDIBSECTION dib = new tagDIBSECTION();
    TBitmapImage image = ImageData;

    if( image.Dib.dsBm.bmWidth != Value) {
      HandleNeeded();
      dib = image.Dib;
      dib.Normalize();
      dib.dsBm.bmWidth = Value;
      dib.dsBmih.biWidth = Value;

      CreateDibSection(image.BitmapHandle, image.Palette, dib);
      Changed(this);
    }
  }

  protected internal override void WriteData(Elrevia.Vcl.TStream Stream) {
    SaveImage(Stream, true);
  }

  /// <summary>
  /// The new image gets its first reference here, and each later sharer adds one through Assign.
  /// The DDBsOnly global forces the device-dependent handle type.
  /// </summary>
  public TBitmap() : base()  {
    TransparentColorValue = Elrevia.Vcl.TColor.clDefault;
    ImageData = new TBitmapImage();
    ImageData.Reference();
    if( Elrevia.Vcl.Units.Graphics.DDBsOnly == true) {
      HandleType = Elrevia.Vcl.TBitmapHandleType.bmDDB;
    }
  }

  /// <summary>
  /// Releases only this instance's reference, so other TBitmaps sharing the image keep it; the flag
  /// stops a repeated Dispose from releasing it twice.
  /// </summary>
  public virtual void Dispose() {

    if( Disposed_ == false) {
      FlushCanvas();
      ImageData.Release();
      CanvasHolder.Free();
      Disposed_ = true;
    }
  }

  /// <summary>
  /// Another TBitmap is shared rather than copied, and null empties the image. A
  /// System.Drawing.Bitmap has its handles extracted, and any other source goes to the base class.
  /// </summary>
  public override void Assign(System.MarshalByRefObject Source) {
    uint handle = default(uint);
    uint palette = default(uint);
    tagDIBSECTION dib = new tagDIBSECTION();

    if( Source == null || (Source is Elrevia.Vcl.TBitmap)) {
      FlushCanvas();
      System.Threading.Monitor.Enter(Elrevia.Vcl.Units.Graphics.SyncRoot);

      try {
        if( Source != null) {
          (Source as TBitmap).ImageData.Reference();
          ImageData.Release();
          ImageData = (Source as TBitmap).ImageData;
          isTransparent = (Source as TBitmap).isTransparent;

          TransparentColorValue = (Source as TBitmap).TransparentColorValue;
          TransparencyMode = (Source as TBitmap).TransparencyMode;
        } else {
          AssignImage(0, 0, dib, null, null);
        }
      } finally {
        System.Threading.Monitor.Exit(Elrevia.Vcl.Units.Graphics.SyncRoot);
      };

      PaletteModified = Palette != 0;

      Changed(this);
    } else {

      if( Source is System.Drawing.Bitmap == true) {
        FlushCanvas();

        System.Drawing.Bitmap bitmap = Source as System.Drawing.Bitmap;
        ExtractBitmapHandles(bitmap, ref handle, ref palette, ref dib);
        AssignImage(handle, palette, dib, ((System.Drawing.Image) (Source as System.Drawing.Bitmap)).RawFormat, null);

        PaletteModified = Palette != 0;

        Changed(this);
      } else {
        base.Assign(Source);
      }
    }
  }

  /// <summary>
  /// Encodes the image into a memory stream and frees the canvas. The image is then replaced by
  /// that stream with no handles, and the dib keeps the dimensions but no pixel pointer.
  /// HandleNeeded rebuilds the handles on the next use.
  /// </summary>
  public void Dormant() {
    tagDIBSECTION dib = new tagDIBSECTION();

    Elrevia.Vcl.TMemoryStream stream = new Elrevia.Vcl.TMemoryStream();

    SaveToStream(stream);
    stream.Size = stream.Size;
    dib = ImageData.Dib;
    dib.Normalize();
    dib.dsBm.bmBits = System.IntPtr.Zero;

    FlushCanvas();

    object canvas = (object) CanvasHolder;

    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref canvas);
    CanvasHolder = canvas as Elrevia.Vcl.TCanvas;

    AssignImage(0, 0, dib, ImageData.Format, stream);
  }

  /// <summary>
  /// A shared image is first copied into a private DIB section, skipping the palette when
  /// SkipPalette is set. For a sole owner, a separate DIB is deleted while the bitmap handle is
  /// kept; when both handles are the same, nothing is freed.
  /// </summary>
  public void FreeImage() {
    TBitmapImage image = ImageData;

    if( image.RefCount > 1) {
      HandleNeeded();

      uint palette;
      if( image.SkipPalette == true) {
        palette = 0;
      } else {
        palette = image.Palette;
      };
      CreateDibSection(image.BitmapHandle, palette, image.Dib);
    } else {

      if( image.BitmapHandle != 0 && image.BitmapHandle != image.DibHandle) {

        if( image.DibHandle != 0) {

          // DeleteObject returns zero on failure, and the last Win32 error is then raised.
          if( Elrevia.Vcl.Units.Win32Native.DeleteObject(image.DibHandle) == 0) {
            Elrevia.Vcl.Units.Graphics.ThrowLastWin32Error();
          }
        };

        image.DibHandle = 0;
        image.Dib.dsBm.bmBits = System.IntPtr.Zero;
      }
    }
  }

  /// <summary>
  /// Does not call HandleNeeded, so a dormant bitmap reports false.
  /// </summary>
  public bool HandleAllocated() {
    bool result;

    if( ImageData == null || ImageData.BitmapHandle == 0) {
      result = false;
    } else {
      result = true;
    };

    return result;
  }

  /// <summary>
  /// No saved bytes are kept, so later saves re-encode in the bitmap's RawFormat.
  /// </summary>
  public void LoadFromBitmap(System.Drawing.Bitmap Bitmap) {
    tagDIBSECTION dib = new tagDIBSECTION();

    uint handle = default(uint);
    uint palette = default(uint);

    ExtractBitmapHandles(Bitmap, ref handle, ref palette, ref dib);

    System.Drawing.Imaging.ImageFormat format = ((System.Drawing.Image) Bitmap).RawFormat;

    Elrevia.Vcl.TMemoryStream stream = null;

    AssignImage(handle, palette, dib, format, stream);
    Changed(this);
  }

  /// <summary>
  /// Only one fixed format number with non-zero data is accepted, and any other input raises an
  /// invalid-graphic error. The caller's handle is copied through CreateDibSection and is not taken
  /// over.
  /// </summary>
  public override void LoadFromClipboardFormat(ushort AFormat, int AData, uint APalette) {
    tagDIBSECTION dib = new tagDIBSECTION();

    if( AFormat == 2 && AData != 0) {

      FlushCanvas();

      Elrevia.Vcl.Units.Win32Native.GetObject((uint)AData, System.Runtime.InteropServices.Marshal.SizeOf(((object) dib).GetType()), out dib);

      if( dib.dsBm.bmBits == System.IntPtr.Zero) {
        dib.dsBmih.biSize = 0;
      };

      CreateDibSection((uint)AData, APalette, dib);

      PaletteModified = Palette > 0;
    } else {
      Elrevia.Vcl.Units.Graphics.ThrowInvalidGraphic(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Elrevia.Vcl.Units.Consts), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("$H2CF911FB", 794739457))));
    };

    Changed(this);
  }

  /// <summary>
  /// A missing or non-bitmap resource reaches LoadFromBitmap as null. A null Culture lets
  /// ResourceManager use the current UI culture.
  /// </summary>
  public void LoadFromResourceName(string ResName, string BaseName, System.Reflection.Assembly ResourceAssembly, [Optional, DefaultParameterValue(null)] System.Globalization.CultureInfo Culture) {
    System.Resources.ResourceManager manager = new System.Resources.ResourceManager(BaseName, ResourceAssembly);

    object resource = manager.GetObject(ResName, Culture);

    LoadFromBitmap(resource as System.Drawing.Bitmap);
  }

  public void LoadFromResourceName(string ResName, string BaseName, System.Reflection.Assembly ResourceAssembly, System.Type ResourceSet, [Optional, DefaultParameterValue(null)] System.Globalization.CultureInfo Culture) {
    System.Resources.ResourceManager manager = new System.Resources.ResourceManager(BaseName, ResourceAssembly, ResourceSet);

    LoadFromBitmap(manager.GetObject(ResName, Culture) as System.Drawing.Bitmap);
  }

  public void LoadFromResourceName(string ResName, System.Type AType, [Optional, DefaultParameterValue(null)] System.Globalization.CultureInfo Culture) {
    System.Resources.ResourceManager manager = new System.Resources.ResourceManager(AType);
    LoadFromBitmap(manager.GetObject(ResName, Culture) as System.Drawing.Bitmap);
  }

  /// <summary>
  /// The handle returned by LoadImage is installed directly, with no palette. LoadFromResourceID
  /// does the same for a numeric resource ID.
  /// </summary>
  public void LoadFromResourceName(int Instance, string ResName) {
    tagDIBSECTION dib = new tagDIBSECTION();

    uint handle;
    handle = (uint)Elrevia.Vcl.Units.Win32Native.LoadImage(Instance, ResName, 0, 0, 0, 8256);

    Elrevia.Vcl.Units.Win32Native.GetObject(handle, System.Runtime.InteropServices.Marshal.SizeOf(((object) dib).GetType()), out dib);

    AssignImage(handle, 0, dib, null, null);
    Changed(this);
  }

  public void LoadFromResourceID(int Instance, int ResID) {
    tagDIBSECTION dib = new tagDIBSECTION();

    uint handle;
    handle = (uint)Elrevia.Vcl.Units.Win32Native.LoadImage(Instance, ResID, 0, 0, 0, 8256);

    Elrevia.Vcl.Units.Win32Native.GetObject(handle, System.Runtime.InteropServices.Marshal.SizeOf(((object) dib).GetType()), out dib);

    AssignImage(handle, 0, dib, null, null);
    Changed(this);
  }

  /// <summary>
  /// Loads from the current position to the end, e.g. Size 1200 and Position 200 give 1000 bytes.
  /// </summary>
  public override void LoadFromStream(Elrevia.Vcl.TStream Stream) {
    LoadData(Stream, (int)(Stream.Size - Stream.Position));
  }

  /// <summary>
  /// Replaces the image itself with a monochrome mask built for the given color. The palette is
  /// reused when it is the default one and copied otherwise.
  /// </summary>
  public void Mask(Elrevia.Vcl.TColor TransparentColor) {
    tagDIBSECTION dib = new tagDIBSECTION();

    int mask = 0;
    int palette = 0;

    try {
      FlushCanvas();

      HandleNeeded();

      TBitmapImage image = ImageData;

      mask = (int)Elrevia.Vcl.Units.Graphics.CreateMonoMask(image.BitmapHandle, ImageData.Palette, (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(TransparentColor));

      Elrevia.Vcl.Units.Win32Native.GetObject((uint)mask, System.Runtime.InteropServices.Marshal.SizeOf(((object) dib).GetType()), out dib);

      if( (int)ImageData.Palette == Elrevia.Vcl.Units.Graphics.DefaultPaletteHandle.Handle) {
        palette = (int)ImageData.Palette;
      } else {
        palette = (int)Elrevia.Vcl.Units.Graphics.CopyPalette(ImageData.Palette);
      };

      AssignImage((uint)mask, (uint)palette, dib, null, null);
    } catch(System.Exception exception) {

      object wrapped = ExceptionObject(exception);
      Elrevia.Delphi.Units.System.LastException2 = wrapped;

      Elrevia.Vcl.Units.Graphics.DeletePaletteHandle((uint)palette);

      if( mask != 0) {
        Elrevia.Vcl.Units.Win32Native.DeleteObject((uint)mask);
      };

      throw;
    };

    Changed(this);
  }

  /// <summary>
  /// The caller takes ownership of the returned handle. If that handle is also the DIB, the DIB
  /// fields are cleared too, so the image no longer refers to it.
  /// </summary>
  public uint ReleaseHandle() {
    uint result;

    HandleNeeded();

    PrepareForChange(this);

    TBitmapImage image = ImageData;

    result = image.BitmapHandle;

    if( image.BitmapHandle == image.DibHandle) {
      image.DibHandle = 0;
      image.Dib.dsBm.bmBits = System.IntPtr.Zero;
    };

    image.BitmapHandle = 0;

    return result;
  }

  /// <summary>
  /// Builds the mask if needed, then forgets it, so the caller owns the returned handle.
  /// </summary>
  public uint ReleaseMaskHandle() {
    uint result;

    result = GetMaskHandle();

    ImageData.MaskHandle = 0;

    return result;
  }

  /// <summary>
  /// Makes sure handles exist, then hands over the palette, leaving the image with none.
  /// </summary>
  public uint ReleasePalette() {
    uint result;

    HandleNeeded();

    PrepareForChange(this);

    result = ImageData.Palette;

    ImageData.Palette = 0;

    return result;
  }

  /// <summary>
  /// Makes a new bitmap copy and a palette copy for the caller, who owns both. If copying the
  /// palette fails, the bitmap copy is deleted before the rethrow.
  /// </summary>
  public override void SaveToClipboardFormat(ref ushort AFormat, ref int AData, ref uint APalette) {
    tagDIBSECTION dib = new tagDIBSECTION();

    AFormat = 2;

    HandleNeeded();

    TBitmapImage image = ImageData;

    dib = image.Dib;
    dib.Normalize();

    dib.dsBmih.biSize = 0;

    dib.dsBm.bmBits = System.IntPtr.Zero;

    uint handle = image.BitmapHandle;
    uint palette = image.Palette;
    uint newPalette = image.Palette;
    Elrevia.Vcl.TCanvas canvas = CanvasHolder;

    AData = (int)Elrevia.Vcl.Units.Graphics.CopyBitmap(handle, palette, newPalette, ref dib, canvas);

    try {
      APalette = Elrevia.Vcl.Units.Graphics.CopyPalette(ImageData.Palette);
    } catch(System.Exception exception) {

      object wrapped = ExceptionObject(exception);
      Elrevia.Delphi.Units.System.LastException2 = wrapped;

      Elrevia.Vcl.Units.Win32Native.DeleteObject((uint)AData);

      throw;
    }
  }

  public override void SaveToStream(Elrevia.Vcl.TStream Stream) {
    SaveImage(Stream, false);
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public Elrevia.Vcl.TCanvas Canvas {
    get {
      Elrevia.Vcl.TCanvas result;

      result = GetCanvas();

      return result;
    }
  }

  /// <summary>
  /// Reading may reload from saved bytes and calls PrepareForChange. Writing installs the given
  /// handle through SetHandle.
  /// </summary>
  [System.ComponentModel.BrowsableAttribute(false)]
  public uint Handle {
    get {
      uint result;

      result = GetBitmapHandle();

      return result;
    }
    set {
      SetHandle(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public Elrevia.Vcl.TBitmapHandleType HandleType {
    get {
      Elrevia.Vcl.TBitmapHandleType result;

      result = GetHandleType();

      return result;
    }
    set {
      SetHandleType(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public bool IgnorePalette {
    get {
      bool result;

      result = PaletteIgnored;

      return result;
    }
    set {
      PaletteIgnored = value;
    }
  }

  /// <summary>
  /// Setting a different format discards the saved original bytes.
  /// </summary>
  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Drawing.Imaging.ImageFormat ImageFormat {
    get {
      System.Drawing.Imaging.ImageFormat result;

      result = GetImageFormat();

      return result;
    }
    set {
      SetImageFormat(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public uint MaskHandle {
    get {
      uint result;

      result = GetMaskHandle();

      return result;
    }
    set {
      SetMaskHandle(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public bool Monochrome {
    get {
      bool result;

      result = GetMonochrome();

      return result;
    }
    set {
      SetMonochrome(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public TPixelFormat PixelFormat {
    get {
      TPixelFormat result;

      result = GetPixelFormat();

      return result;
    }
    set {
      SetPixelFormat(value);
    }
  }

  /// <summary>
  /// Published as the ScanLine indexer, and each access goes through GetScanLine, which runs
  /// PrepareForChange and checks the row.
  /// </summary>
  [System.Runtime.CompilerServices.IndexerName("ScanLine")]
  [System.ComponentModel.BrowsableAttribute(false)]
  public System.IntPtr this[int Row] {
    get {
      System.IntPtr result;

      result = GetScanLine(Row);

      return result;
    }
  }


  /// <summary>
  /// In automatic mode this returns the computed color, not clDefault, and the result carries the
  /// extra bit.
  /// </summary>
  public Elrevia.Vcl.TColor get_TransparentColor() {
    Elrevia.Vcl.TColor result;

    result = GetTransparentColor();

    return result;
  }

  public void set_TransparentColor(Elrevia.Vcl.TColor Value) {
    SetTransparentColor(Value);
  }

  public bool stored_TransparentColor() {
    bool result;

    result = IsTransparencyFixed();

    return result;
  }

  /// <summary>
  /// Setting the mode goes through SetTransparentMode, which also updates the stored color.
  /// </summary>
  [System.ComponentModel.BrowsableAttribute(false)]
  public Elrevia.Vcl.TTransparentMode TransparentMode {
    get {
      Elrevia.Vcl.TTransparentMode result;

      result = TransparencyMode;

      return result;
    }
    set {
      SetTransparentMode(value);
    }
  }
}

} /* Elrevia.Vcl */
