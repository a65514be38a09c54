/*
 * Wraps an enhanced-metafile handle as a TGraphic, keeping the handle and its size fields in a
 * TMetafileImage that Assign can share between several TMetafile instances. Getters create an
 * empty image on demand, and setters call MakeImageUnique before changing anything so that other
 * holders of the same image are not affected. Width and height are worked out from the stored size
 * in hundredths of a millimetre, using either the Inch value, the metafile header's
 * device-to-millimetre ratio, or plain stored pixel values when there is no handle. ReadData and
 * WriteData frame the metafile bytes with a 4-byte length prefix, while LoadFromStream and
 * SaveToStream use the raw bytes.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;

using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using Elrevia.Delphi;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
  #region Type Declarations

  /// <summary>
	/// Metafile
	/// </summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
	public partial class TMetafile : TGraphic, IDisposable
	{
    #region Type Declarations

    /// <summary>
    /// Registers TMetafile with the graphic class system; CreateGraphic is how that system builds
    /// an empty metafile without knowing the concrete type.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetafileFactory : TGraphic.GraphicClass
    {
      /// <summary>
      /// Single factory instance, created once by the static constructor below.
      /// </summary>
      public static MetafileFactory Instance218;

      /// <summary>
      /// Records the TMetafile type handle and links this factory under the TGraphic factory as its
      /// parent.
      /// </summary>
      public MetafileFactory ()
        : base ()	// constructor
      {
        base.FInstanceTypeHandle = typeof(TMetafile).TypeHandle; // FInstanceTypeHandle
        FClassParent = TGraphic.GraphicClass.Instance;	// FClassParent
      }	// ClassInfo.Create

      /// <summary>
      /// Creates the shared factory and forces TMetafile's own static constructor to run, so the
      /// Graphics unit is set up before any metafile is created.
      /// </summary>
      static MetafileFactory()	// class constructor
      {
        Instance218 = new TMetafile.MetafileFactory();	// Instance218
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMetafile).TypeHandle);	// FClassInfo
      }	// ClassInfo.InitClassInfo

      public override object CreateGraphic()
      {
        var Result = new TMetafile(); // Result
        return Result;
      } // NewInstance
    }
	  
    #endregion

    #region Vars

    /// <summary>
    /// Possibly shared with other TMetafile instances through Assign; null means empty, and each
    /// assignment is paired with Reference/Release.
    /// </summary>
    internal TMetafileImage Image;
    internal bool enhanced;
    
    /// <summary>
    /// Guards Dispose so the image is released only once.
    /// </summary>
    protected internal bool Disposed_ = false;
    
    #endregion

    #region Methods

    /// <summary>
    /// Returns an empty string when there is no image, no handle, or the metafile has no
    /// description text.
    /// </summary>
    internal string GetCreator()
    {
      string Result = "";
      if (Image != null && Image.bpb != 0)
      {
        // A first call with a zero size and a null buffer only returns the needed length; the
        // second call fills a buffer of that size.
        int Length = (int)Win32Native.GetEnhMetaFileDescription((uint)Image.bpb, 0u, (StringBuilder)null);
        if (Length > 0)
        {
          StringBuilder Buffer = new StringBuilder(Length);
          Win32Native.GetEnhMetaFileDescription((uint)Image.bpb, (uint)Length, Buffer);
          Result = Buffer.ToString();
        }
      }
      return Result;
    } // GetCreator

    /// <summary>
    /// Reads the raw description bytes and returns only the text between the first marker and the
    /// next marker found after it, or "" if either is missing.
    /// </summary>
    internal string GetDescription()
    {
      string Result = "";
      if (Image != null && Image.bpb != 0)
      {
        int Length = (int)Win32Native.GetEnhMetaFileDescription((uint)Image.bpb, 0u, (StringBuilder)null);
        if (Length > 0)
        {
          // The length counts characters, so the byte buffer is scaled by the platform character
          // size, e.g. 40 characters at 2 bytes each give 80 bytes.
          int BufSize = Length * Marshal.SystemDefaultCharSize;
          byte[] Buffer = new byte[BufSize >= 0 ? BufSize : 0];
          Win32Native.GetEnhMetaFileDescription((uint)Image.bpb, (uint)Length, Buffer);
          string Text = Elrevia.Delphi.Units.System.PlatformStringOf(Buffer);
          int First = Elrevia.Delphi.Units.System.Pos(string.Intern(StringDecryptor.DecryptString("", 1252749690)), Text);
          if (First > 0)
          {
            // Pos and PosEx are 1-based. If the first marker is at 5 and the next at 12, Last is
            // 11, and SubString takes 6 characters starting at 6, which are positions 6 to 11.
            int Last = StrUtils.PosEx(string.Intern(StringDecryptor.DecryptString("", 832087630)), Text, First + 1) - 1;
            if (Last > 0)
              Result = Elrevia.Delphi.Units.System.SubString(Text, First + 1, Last - First);
          }
        }
      }
      return Result;
    } // GetDescription

    internal int GetHandle()
    {
      int Result;
      if (Image != null) Result = Image.bpb;
      else Result = 0;
      return Result;
    } // GetHandle

    internal ushort GetInch()
    {
      ushort Result = 0;
      if (Image != null) Result = Image.bpe;
      return Result;
    } // GetInch

    internal int GetMMHeight()
    {
      if (Image == null) ResetImage();
      int Result = Image.bpd;
      return Result;
    } // GetMMHeight

    internal int GetMMWidth()
    {
      if (Image == null) ResetImage();
      int Result = Image.bpc;
      return Result;
    } // GetMMWidth

    /// <summary>
    /// Drops this instance's hold on its current image and switches it to a new empty
    /// TMetafileImage.
    /// </summary>
    internal void ResetImage()
    {
      Image.Release();
      Image = new TMetafileImage();
      Image.Reference();
    } // ResetImage

    internal void SetInch(ushort Value)
    {
      if (Image == null) ResetImage();
      if (Image.bpe != Value)
      {
        MakeImageUnique();
        Image.bpe = Value;
        Changed(this);
      }
    } // SetInch

    internal void SetMMHeight(int Value)
    {
      if (Image == null) ResetImage();
      // Writing a millimetre height clears the stored pixel height that GetHeight uses when there
      // is no handle.
      Image.b4f0aa9cd4fc5efb = 0;
      if (Image.bpd != Value)
      {
        MakeImageUnique();
        Image.bpd = Value;
        Changed(this);
      }
    } // SetMMHeight

    internal void SetMMWidth(int Value)
    {
      if (Image == null) ResetImage();
      // Same as SetMMHeight: the stored pixel width is cleared once a millimetre width is set.
      Image.bpf = 0;
      if (Image.bpc != Value)
      {
        MakeImageUnique();
        Image.bpc = Value;
        Changed(this);
      }
    } // SetMMWidth

    /// <summary>
    /// Copy-on-write step: when the image is held by more than one owner (boq above 1), this
    /// instance gets its own copy before any change, and the other holders keep the original.
    /// </summary>
    internal void MakeImageUnique()
    {
      if (Image == null) ResetImage();
      else if (Image.boq > 1)
      {
        TMetafileImage NewImage = new TMetafileImage();
        // The handle is duplicated with CopyEnhMetaFile rather than shared, so each image can free
        // its own handle.
        if (Image.bpb != 0)
          NewImage.bpb = (int)Win32Native.CopyEnhMetaFile((uint)Image.bpb, IntPtr.Zero);
        NewImage.bpd = Image.bpd;
        NewImage.bpc = Image.bpc;
        NewImage.bpe = Image.bpe;
        NewImage.bpf = Image.bpf;
        NewImage.b4f0aa9cd4fc5efb = Image.b4f0aa9cd4fc5efb;
        Image.Release();
        Image = NewImage;
        Image.Reference();
      }
    } // MakeImageUnique

    protected internal override bool GetEmpty()
    {
      bool Result = Image == null;
      return Result;
    } // GetEmpty

    /// <summary>
    /// Three cases in order: a nonzero Inch scales the millimetre height by screen DPI; with no
    /// handle the stored pixel height is returned as is; otherwise the metafile header's
    /// device-to-millimetre ratio is used.
    /// </summary>
    protected internal override unsafe int GetHeight()
    {
      int Result;
      if (Image == null) ResetImage();
      TMetafileImage Img = Image;
      if (Img.bpe != 0)
        Result = Win32Native.MulDiv(Img.bpd, Elrevia.Vcl.Units.Graphics.LogPixelsY, 2540);
      else if (Img.bpb == 0)
        Result = Img.b4f0aa9cd4fc5efb;
      else
      {
        tagENHMETAHEADER Header;
        Win32Native.GetEnhMetaFileHeader((uint)Img.bpb, (uint)sizeof(tagENHMETAHEADER), out Header);
        // Example: a device 1080 pixels and 300 mm tall with bpd 2540 gives 2540 * 1080 / 30000 =
        // 91.44, which MulDiv rounds to 91.
        Result = Win32Native.MulDiv(Img.bpd, Header.szlDevice.cy, Header.szlMillimeters.cy * 100);
      }
      return Result;
    } // GetHeight

    /// <summary>
    /// Builds a palette from the metafile's palette entries on first use and caches it in the
    /// image, so later calls return the same palette handle; returns 0 when there is no handle or
    /// the metafile has no palette entries.
    /// </summary>
    [return: HPALETTE]
    protected internal override uint GetPalette()
    {
      TMaxLogPalette LogPal = default(TMaxLogPalette);
      LogPal.__Initialize__();
      uint Result = 0;
      if (Image != null && Image.bpb != 0)
      {
        if (Image.a3591d29b87cfdd2 == 0)
        {
          int Count = (int)Win32Native.GetEnhMetaFilePaletteEntries((uint)Image.bpb, 0u, IntPtr.Zero);
          if (Count == 0) return Result;
          if (Count > 256) Count = Count & 255;
          Elrevia.Vcl.Units.Graphics.DeletePaletteHandle(Image.a3591d29b87cfdd2);
          // 0x300 is the LOGPALETTE version number that CreatePalette expects.
          LogPal.palVersion = 0x300;
          LogPal.palNumEntries = (ushort)Count;
          Win32Native.GetEnhMetaFilePaletteEntries((uint)Image.bpb, (uint)Count, LogPal.palPalEntry);
          Image.a3591d29b87cfdd2 = Win32Native.CreatePalette(ref LogPal);
        }
        Result = Image.a3591d29b87cfdd2;
      }
      return Result;
    } // GetPalette

    protected internal override unsafe int GetWidth()
    {
      int Result;
      if (Image == null) ResetImage();
      TMetafileImage Img = Image;
      if (Img.bpe != 0)
        Result = Win32Native.MulDiv(Img.bpc, Elrevia.Vcl.Units.Graphics.LogPixelsY, 2540);
      else if (Img.bpb == 0)
        Result = Img.bpf;
      else
      {
        tagENHMETAHEADER Header;
        Win32Native.GetEnhMetaFileHeader((uint)Img.bpb, (uint)sizeof(tagENHMETAHEADER), out Header);
        Result = Win32Native.MulDiv(Img.bpc, Header.szlDevice.cx, Header.szlMillimeters.cx * 100);
      }
      return Result;
    } // GetWidth

    /// <summary>
    /// Selects and realizes the metafile's palette, if it has one, for the duration of playback,
    /// then puts the canvas's previous palette back.
    /// </summary>
    protected internal override void Draw(TCanvas ACanvas, [In] TRect Rect)
    {
      if (Image == null) return;
      uint MetaPal = Palette;
      uint OldPal = 0;
      if (MetaPal != 0)
      {
        OldPal = Win32Native.SelectPalette(ACanvas.Handle, MetaPal, (LongBool)(-1));
        Win32Native.RealizePalette(ACanvas.Handle);
      }
      TRect R = Rect;
      // The right and bottom edges are pulled in by one before playback, e.g. a rect of 0,0,100,50
      // is played into 0,0,99,49.
      R.Right = R.Right - 1;
      R.Bottom = R.Bottom - 1;
      Win32Native.PlayEnhMetaFile(ACanvas.Handle, (uint)Image.bpb, ref R);
      if (MetaPal != 0)
        Win32Native.SelectPalette(ACanvas.Handle, OldPal, (LongBool)(-1));
    } // Draw

    /// <summary>
    /// Expects the layout WriteData produces: a 4-byte length that includes the prefix itself,
    /// followed by the metafile bytes. A stored length of 4 or less leaves the graphic empty.
    /// </summary>
    protected internal override void ReadData(TStream Stream)
    {
      int STempBufSize = default(int);
      int NumRead = Stream.Read(ref STempBufSize, 4);
      if (STempBufSize > 4)
      {
        if (TestEMF(Stream)) ReadEMFStream(Stream);
        else ReadWMFStream(Stream, STempBufSize - 4);
      }
      else Assign(null);
      PaletteModified = Palette != 0;
      Changed(this);
    } // ReadData

    /// <summary>
    /// Inverse of GetHeight: pixels are turned back into hundredths of a millimetre and stored
    /// through MMHeight, so the change also goes through its copy-on-write and change notice, e.g.
    /// 96 pixels at 96 DPI give 2540.
    /// </summary>
    protected internal override unsafe void SetHeight(int Value)
    {
      if (Image == null) ResetImage();
      TMetafileImage Img = Image;
      if (Img.bpe != 0)
        MMHeight = Win32Native.MulDiv(Value, 2540, Elrevia.Vcl.Units.Graphics.LogPixelsY);
      else if (Img.bpb == 0)
        Img.b4f0aa9cd4fc5efb = Value;
      else
      {
        tagENHMETAHEADER Header;
        Win32Native.GetEnhMetaFileHeader((uint)Img.bpb, (uint)sizeof(tagENHMETAHEADER), out Header);
        MMHeight = Win32Native.MulDiv(Value, Header.szlMillimeters.cy * 100, Header.szlDevice.cy);
      }
    } // SetHeight

    protected internal override void SetTransparent(bool Value)
    {
    } // SetTransparent

    /// <summary>
    /// Mirrors SetHeight using the horizontal header fields and MMWidth.
    /// </summary>
    protected internal override unsafe void SetWidth(int Value)
    {
      if (Image == null) ResetImage();
      TMetafileImage Img = Image;
      if (Img.bpe != 0)
        MMWidth = Win32Native.MulDiv(Value, 2540, Elrevia.Vcl.Units.Graphics.LogPixelsY);
      else if (Img.bpb == 0)
        Img.bpf = Value;
      else
      {
        tagENHMETAHEADER Header;
        Win32Native.GetEnhMetaFileHeader((uint)Img.bpb, (uint)sizeof(tagENHMETAHEADER), out Header);
        MMWidth = Win32Native.MulDiv(Value, Header.szlMillimeters.cx * 100, Header.szlDevice.cx);
      }
    } // SetWidth

    /// <summary>
    /// Peeks at the next header-sized block and checks it for the enhanced-metafile header record
    /// type and signature. Returns false when fewer bytes remain than a header needs.
    /// </summary>
    protected internal unsafe bool TestEMF(TStream Stream)
    {
      bool Result;
      tagENHMETAHEADER Header = default(tagENHMETAHEADER);
      int Size = (int)(Stream.Size - Stream.Position);
      int HeaderSize = sizeof(tagENHMETAHEADER);
      if (Size > HeaderSize)
      {
        byte[] Buffer = new byte[HeaderSize];
        Stream.Read(ref Buffer, HeaderSize);
        // Seeks back over the bytes just read so the caller can read the full stream from the same
        // position.
        Stream.Seek(-HeaderSize, TSeekOrigin.soCurrent);
        Header = (tagENHMETAHEADER)WinUtils.BytesToStructure(Buffer, typeof(tagENHMETAHEADER));
      }
      Result = Size > HeaderSize && Header.iType == 1 && Header.dSignature == 0x464D4520u;
      return Result;
    } // TestEMF

    /// <summary>
    /// Writes a zero placeholder, writes the metafile, then goes back and overwrites the
    /// placeholder with the byte count measured from the placeholder's start.
    /// </summary>
    protected internal override void WriteData(TStream Stream)
    {
      if (Image != null)
      {
        int Length = 0;
        Stream.Write(Length, 4);
        int Start = (int)(Stream.Position - 4L);
        if (Enhanced) WriteEMFStream(Stream);
        else WriteWMFStream(Stream);
        Stream.Seek(Start, TSeekOrigin.soBeginning);
        // The length is taken from the stream size, so it includes the 4 prefix bytes; ReadData
        // subtracts them again.
        Length = (int)(Stream.Size - Start);
        Stream.Write(Length, 4);
        // Moves back to the end so later writes follow the metafile instead of overwriting it.
        Stream.Seek(0L, TSeekOrigin.soEnd);
      }
    } // WriteData

    protected internal void WriteEMFStream(TStream Stream)
    {
      if (Image != null)
      {
        // Two-call pattern again: a zero size returns the byte count, and nothing is written when
        // that count is 0.
        int Length = (int)Win32Native.GetEnhMetaFileBits((uint)Image.bpb, 0u, IntPtr.Zero);
        if (Length == 0) return;
        byte[] Buffer = new byte[Length >= 0 ? Length : 0];
        Win32Native.GetEnhMetaFileBits((uint)Image.bpb, (uint)Length, Buffer);
        Stream.WriteBuffer(Buffer, Length);
      }
    } // WriteEMFStream
    
    #endregion

    #region Properties

    [Browsable(false)]
    public string CreatedBy
    {
      get
      {
        string Result = GetCreator();
        return Result;
      }
    } // CreatedBy

    [Browsable(false)]
    public string Description
    {
      get
      {
        string Result = GetDescription();
        return Result;
      }
    } // Description

    [Browsable(false)]
    public bool Enhanced
    {
      get
      {
        bool Result = enhanced;
        return Result;
      }

      set
      {
        enhanced = value;
      }
    } // Enhanced

    [Browsable(false)]
    public int Handle
    {
      get
      {
        int Result = GetHandle();
        return Result;
      }

      set
      {
        SetHandle(value);
      }
    } // Handle

    [Browsable(false)]
    public int MMWidth
    {
      get
      {
        int Result = GetMMWidth();
        return Result;
      }

      set
      {
        SetMMWidth(value);
      }
    } // MMWidth

    [Browsable(false)]
    public int MMHeight
    {
      get
      {
        int Result = GetMMHeight();
        return Result;
      }

      set
      {
        SetMMHeight(value);
      }
    } // MMHeight

    [Browsable(false)]
    public ushort Inch
    {
      get
      {
        ushort Result = GetInch();
        return Result;
      }

      set
      {
        SetInch(value);
      }
    } // Inch
    #endregion

    #region Methods

    /// <summary>
    /// A new metafile starts empty and enhanced, with a fresh image from Assign(null).
    /// </summary>
    public TMetafile()
: base () // constructor
    {
      enhanced = true;
      isTransparent = true;    	// FIsTransparent
      Assign(null);
    } // Create

    /// <summary>
    /// Releases this instance's hold on the image; other TMetafile objects sharing it are not
    /// touched here.
    /// </summary>
    public virtual void Dispose()
    {      
      if (!Disposed_)
      {
        Image.Release();
        Disposed_ = true;
      }
    } // Destroy


    public void Clear()
    {
      ResetImage();
    } // Clear

    public bool HandleAllocated()
    {
      bool Result = Image != null && Image.bpb != 0;
      return Result;
    } // HandleAllocated

    /// <summary>
    /// Unlike ReadData there is no length prefix: EMF data is detected from the header, and
    /// anything else is read as WMF up to the end of the stream.
    /// </summary>
    public override void LoadFromStream(TStream Stream)
    {
      if (TestEMF(Stream))
      {
        ReadEMFStream(Stream);
      }
      else ReadWMFStream(Stream, (int)(Stream.Size - Stream.Position));
      PaletteModified = Palette > 0;
      Changed(this);
    } // LoadFromStream

    /// <summary>
    /// Turns Enhanced off only for one matching lowercased file extension, and the finally block
    /// restores the old value even if saving throws.
    /// </summary>
    public override void SaveToFile([In] string Filename)
    {
      bool OldEnhanced = Enhanced;
      try
      {
        string SFileExt = System.IO.Path.GetExtension(Filename);
        // A null extension is treated as an empty string before lowercasing.
        string SLowerExt = Elrevia.Delphi.Units.System.CompareStrings(SFileExt, null) == 0 ? "" : SFileExt.ToLower();
        if (Elrevia.Delphi.Units.System.CompareStrings(SLowerExt, String.Intern(StringDecryptor.DecryptString("", 164647986))) == 0)
        {
          Enhanced = false;
        }
        base.SaveToFile(Filename);
      }
      finally
      {
        Enhanced = OldEnhanced;
      }
    } // SaveToFile

    public override void SaveToStream(TStream Stream)
    {
      if (Image != null)
      {
        if (Enhanced) WriteEMFStream(Stream);
        else WriteWMFStream(Stream);
      }
    } // SaveToStream

    /// <summary>
    /// Hands out a copy of the handle, so whoever receives AData owns a copy separate from the
    /// handle this image keeps; without an image the arguments are left unchanged.
    /// </summary>
    public override void SaveToClipboardFormat(ref ushort AFormat, ref int AData, [HPALETTE] ref uint APalette)
    {
      if (Image != null)
      {
        AFormat = 14; // CF_ENHMETAFILE
        APalette = 0;
        int Nm = Image.bpb;
        AData = (int)Win32Native.CopyEnhMetaFile((uint)Nm, IntPtr.Zero);
      }
    } // SaveToClipboardFormat

    /// <summary>
    /// Assigning another metafile shares its image (no copy) and takes a reference on it; null
    /// resets to an empty enhanced image; any other source goes to the base class.
    /// </summary>
    public override void Assign(MarshalByRefObject Source)
    {
      uint OldPalette = 0;
      if (Source == null || Source is TMetafile)
      {
        if (this.Image != null)
        {
          OldPalette = Image.a3591d29b87cfdd2; // OldPalette
          Image.Release();
        }
        if (Source != null)
        {
          Image = (Source as TMetafile).Image;
          enhanced = (Source as TMetafile).Enhanced;
        }
        else
        {
          Image = new TMetafileImage();
          enhanced = true;
        }
        Image.Reference();
        // PaletteModified is set only when the palette handle changed and the new one is nonzero.
        PaletteModified = OldPalette != Palette && Palette != 0;
        Changed(this);
      }
      else base.Assign(Source);
    } // Assign

    /// <summary>
    /// After the copy-on-write step the handle is detached from this instance's image, so the
    /// caller takes over freeing it, and other instances that shared the image keep theirs.
    /// </summary>
    public int ReleaseHandle()
    {
      int Result = default(int);
      MakeImageUnique();
      Result = Image.bpb;
      Image.bpb = 0;
      return Result;
    } // ReleaseHandle	
    #endregion

    /// <summary>
    /// Forces the Graphics unit's static setup to run before TMetafile is used.
    /// </summary>
    static TMetafile()	// class constructor
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);	// FClassInfo
    }	// InitClassInfo
  }
	#endregion
}
