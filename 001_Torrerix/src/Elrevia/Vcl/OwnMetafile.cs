/*
 * Turns metafile handles and stream bytes into the image TMetafile keeps, and back. SetHandle is
 * the single entry for a new handle: it checks that the handle is an enhanced metafile, resets the
 * image and takes the size from the header frame. ReadEMFStream, ReadWMFStream and
 * LoadFromClipboardFormat each build a handle, pass it to SetHandle and then set enhanced.
 * WriteWMFStream reverses ReadWMFStream, writing the same placeable header fields in the same
 * order ahead of the WMF bits.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// The rest of TMetafile: taking a handle, and reading and writing the enhanced (EMF) and the
  /// placeable Windows (WMF) stream forms.
  /// </summary>
  public partial class TMetafile
  {
    // The key a placeable WMF stream starts with.
    internal const uint WMFKey = 0x9AC6CDD7u;

    internal void SetHandle(int Value)
    {
      tagENHMETAHEADER Header = default(tagENHMETAHEADER);
      // A zero handle skips the check and leaves the image empty; any other handle must yield an
      // enhanced metafile header, or InvalidGraphic is raised.
      if (Value != 0 && Win32Native.GetEnhMetaFileHeader((uint)Value, (uint)Marshal.SizeOf(typeof(tagENHMETAHEADER)), out Header) == 0)
        Elrevia.Vcl.Units.Graphics.InvalidGraphic(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Consts), "SInvalidMetafile"));
      ResetImage();
      Image.bpb = Value;
      Image.bpf = 0;
      Image.b4f0aa9cd4fc5efb = 0;
      if (Value != 0)
      {
        // rclFrame is in hundredths of a millimetre, so a frame from 0 to 2540 gives 2540, one
        // inch.
        Image.bpc = Header.rclFrame.Right - Header.rclFrame.Left;
        Image.bpd = Header.rclFrame.Bottom - Header.rclFrame.Top;
      }
      PaletteModified = Palette != 0;
      Changed(this);
    } // SetHandle

    protected internal void ReadEMFStream(TStream Stream)
    {
      // Everything from the current position to the end of the stream is taken as the EMF bits.
      int Length = (int)(Stream.Size - Stream.Position);
      byte[] Buffer = new byte[Length >= 0 ? Length : 0];
      Stream.ReadBuffer(Buffer, Length);
      uint NewHandle = Win32Native.SetEnhMetaFileBits((uint)Length, Buffer);
      if (NewHandle == 0u)
        Elrevia.Vcl.Units.Graphics.InvalidGraphic(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Consts), "SInvalidMetafile"));
      SetHandle((int)NewHandle);
      enhanced = true;
    } // ReadEMFStream

    protected internal void ReadWMFStream(TStream Stream, int Length)
    {
      PlaceableMetaHeader Header = default(PlaceableMetaHeader);
      short Left = 0, Top = 0, Right = 0, Bottom = 0;
      Stream.Read(ref Header.Key);
      Stream.Read(ref Header.Handle);
      Stream.Read(ref Left);
      Stream.Read(ref Top);
      Stream.Read(ref Right);
      Stream.Read(ref Bottom);
      Stream.Read(ref Header.Inch);
      Stream.Read(ref Header.Reserved);
      Stream.Read(ref Header.CheckSum);
      Header.Box.Left = Left;
      Header.Box.Top = Top;
      Header.Box.Right = Right;
      Header.Box.Bottom = Bottom;
      // The key, the checksum over the header and a non-zero Inch must all hold; Inch is also the
      // divisor used for the extents below.
      if (Header.Key != WMFKey || Elrevia.Vcl.Units.Graphics.ComputeBoxChecksum(ref Header) != Header.CheckSum || Header.Inch == 0)
        Elrevia.Vcl.Units.Graphics.InvalidGraphic(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Consts), "SInvalidMetafile"));
      // Length counts the 22 header bytes just read; what follows them is the WMF bits.
      int BitsLength = Length - 22;
      byte[] Bits = new byte[BitsLength >= 0 ? BitsLength : 0];
      Stream.ReadBuffer(Bits, BitsLength);
      tagMETAFILEPICT Picture = default(tagMETAFILEPICT);
      Picture.mm = 8; // MM_ANISOTROPIC
      // Extents are in hundredths of a millimetre: a box 1440 units wide at Inch 1440 gives
      // 1440*2540/1440 = 2540.
      Picture.xExt = (Header.Box.Right - Header.Box.Left) * 2540 / Header.Inch;
      Picture.yExt = (Header.Box.Bottom - Header.Box.Top) * 2540 / Header.Inch;
      uint NewHandle = Win32Native.SetWinMetaFileBits((uint)BitsLength, Bits, 0u, ref Picture);
      if (NewHandle == 0u)
        Elrevia.Vcl.Units.Graphics.InvalidGraphic(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Consts), "SInvalidMetafile"));
      SetHandle((int)NewHandle);
      // bpe keeps Inch so that WriteWMFStream writes back the same units per inch.
      Image.bpe = Header.Inch;
      enhanced = false;
    } // ReadWMFStream

    protected internal void WriteWMFStream(TStream Stream)
    {
      if (Image == null || Image.bpb == 0)
        return;
      // Without a stored Inch, 96 is used: an MMWidth of 2540 at 96 gives Box.Right 96.
      ushort Inch = Image.bpe != 0 ? (ushort)Image.bpe : (ushort)96;
      PlaceableMetaHeader Header = default(PlaceableMetaHeader);
      Header.Key = WMFKey;
      Header.Inch = Inch;
      Header.Box.Right = MMWidth * Inch / 2540;
      Header.Box.Bottom = MMHeight * Inch / 2540;
      Header.CheckSum = Elrevia.Vcl.Units.Graphics.ComputeBoxChecksum(ref Header);
      uint DC = Win32Native.GetDC(0u);
      try
      {
        // The first call, with no buffer, only asks for the size, and the second fills the buffer;
        // mapping mode 8 matches ReadWMFStream, with the screen DC as reference.
        uint Length = Win32Native.GetWinMetaFileBits((uint)Image.bpb, 0u, null, 8, DC);
        byte[] Bits = new byte[Length];
        Win32Native.GetWinMetaFileBits((uint)Image.bpb, Length, Bits, 8, DC);
        Stream.Write(Header.Key);
        Stream.Write(Header.Handle);
        Stream.Write((short)Header.Box.Left);
        Stream.Write((short)Header.Box.Top);
        Stream.Write((short)Header.Box.Right);
        Stream.Write((short)Header.Box.Bottom);
        Stream.Write(Header.Inch);
        Stream.Write(Header.Reserved);
        Stream.Write(Header.CheckSum);
        Stream.WriteBuffer(Bits, (int)Length);
      }
      finally
      {
        // The screen DC is released even if writing to the stream throws.
        Win32Native.ReleaseDC(0u, DC);
      }
    } // WriteWMFStream

    public override void LoadFromClipboardFormat(ushort AFormat, int AData, [HPALETTE] uint APalette)
    {
      // Only an enhanced-metafile handle is accepted; a copy is taken so that the clipboard keeps
      // its own handle.
      if (AFormat != 14 || AData == 0) // CF_ENHMETAFILE
        Elrevia.Vcl.Units.Graphics.InvalidGraphic(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Consts), "SUnknownClipboardFormat"));
      SetHandle((int)Win32Native.CopyEnhMetaFile((uint)AData, IntPtr.Zero));
      enhanced = true;
    } // LoadFromClipboardFormat
  }
}
