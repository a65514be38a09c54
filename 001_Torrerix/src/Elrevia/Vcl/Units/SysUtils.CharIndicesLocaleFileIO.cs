/*
 * Converts between byte and character positions in ANSI strings, copies culture formatting data
 * into Delphi-style settings, and wraps FileStream access in Delphi-style open, read and write
 * calls. The multibyte helpers act only when SysLocale.FarEast is set, and test bytes against the
 * shared LeadBytes set. LoadCodePageInfo fills that set from the default locale's code page, so
 * those helpers only recognise lead bytes after it has run. The string overloads treat every
 * character as one position. Each typed FileRead and FileWrite overload checks that Count equals
 * the size of its type, then calls the byte-array overload, which reports errors as -1.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
  public sealed partial class SysUtils
  {
    /// <summary>
    /// Counts characters up to and including byte Index, with both positions 1-based. An Index
    /// outside 1..length gives 0, and without FarEast it gives Index unchanged. Example with bytes
    /// [lead, trail, 'a'], taking CharNextA to step two bytes over the pair: for Index 3, the lead
    /// byte moves the scan from 1 to 3 (count 1), then 'a' moves it to 4 (count 2), so the result
    /// is 2. For Index 2 the scan stops after the pair and the result is 1.
    /// </summary>
    public static int ByteToCharIndex([System.Runtime.InteropServices.In] AnsiString S, int Index)
    {
      int num1 = 0;
      if (Index > 0 && Index <= (S.Data != null ? S.Data.Length : 0))
      {
        num1 = Index;
        if (SysUtils.SysLocale.FarEast)
        {
          int num2 = 1;
          num1 = 0;
          while (num2 <= Index)
          {
            // A lead byte jumps past its whole character through NextCharIndex, so trailing bytes
            // are never counted as characters.
            if (Elrevia.Delphi.Units.System.IsBitSet(SysUtils.LeadBytes, S.Data[num2 - 1], 32))
              num2 = SysUtils.NextCharIndex(S, num2);
            else
              ++num2;
            ++num1;
          }
        }
      }
      return num1;
    }

    public static int ByteToCharIndex([System.Runtime.InteropServices.In] string S, int Index)
    {
      return Index;
    }

    /// <summary>
    /// Maps character number Index to the 1-based byte position where that character starts. Index
    /// 1, or any valid Index when FarEast is off, maps to itself. An Index outside 1..length gives
    /// 0.
    /// </summary>
    public static int CharToByteIndex([System.Runtime.InteropServices.In] AnsiString S, int Index)
    {
      int num1 = 0;
      int num2 = 0;
      if (Index > 0 && Index <= (S.Data != null ? S.Data.Length : 0))
      {
        if (Index > 1 && SysUtils.SysLocale.FarEast)
        {
          // ScanMbcsPosition is given the preceding character number, Index-1. If it reaches fewer
          // characters than that, or a byte position at or past the end, no byte is left for
          // character Index and the result is 0. Otherwise the next byte is the start.
          SysUtils.ScanMbcsPosition(S, Index - 1, ref num1, ref num2);
          if (num1 < Index - 1 || num2 >= (S.Data != null ? S.Data.Length : 0))
            num2 = 0;
          else
            ++num2;
        }
        else
          num2 = Index;
      }
      return num2;
    }

    public static int CharToByteIndex([System.Runtime.InteropServices.In] string S, int Index)
    {
      return Index;
    }

    /// <summary>
    /// Measures, in bytes, the character that starts at 1-based byte Index. It makes a
    /// null-terminated unmanaged ANSI copy of S and takes the pointer distance CharNextA moves from
    /// that byte. At the terminating null CharNextA does not advance, so the result there is 0.
    /// </summary>
    internal static int CharWidthAt([System.Runtime.InteropServices.In] AnsiString S, int Index)
    {
      int length;
      IntPtr hglobalAnsi = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.AnsiBytesToString(S.Data));
      try
      {
        IntPtr position = new IntPtr(hglobalAnsi.ToInt64() + Index - 1);
        length = (int) (Win32Native.CharNextA(position).ToInt64() - position.ToInt64());
      }
      finally
      {
        // Frees the copy even when CharNextA throws, so each call releases its allocation.
        System.Runtime.InteropServices.Marshal.FreeHGlobal(hglobalAnsi);
      }
      return length;
    }

    /// <summary>
    /// A single-byte character, or any byte when FarEast is off, has length 1. Only a lead byte
    /// triggers the unmanaged width lookup. Index must lie within S.Data, because the array is read
    /// before any check.
    /// </summary>
    public static int CharLength([System.Runtime.InteropServices.In] AnsiString S, int Index)
    {
      int num = 1;
      if (SysUtils.SysLocale.FarEast && Elrevia.Delphi.Units.System.IsBitSet(SysUtils.LeadBytes, S.Data[Index - 1], 32))
        num = SysUtils.CharWidthAt(S, Index);
      return num;
    }

    public static int CharLength([System.Runtime.InteropServices.In] string S, int Index)
    {
      return 2;
    }

    /// <summary>
    /// Gives the 1-based byte index of the following character: one past Index for a single byte,
    /// or past the full multibyte width for a lead byte. Like CharLength, it reads S.Data[Index -
    /// 1] without a range check.
    /// </summary>
    public static int NextCharIndex([System.Runtime.InteropServices.In] AnsiString S, int Index)
    {
      int index = Index + 1;
      if (SysUtils.SysLocale.FarEast && Elrevia.Delphi.Units.System.IsBitSet(SysUtils.LeadBytes, S.Data[Index - 1], 32))
        index = Index + SysUtils.CharWidthAt(S, Index);
      return index;
    }

    public static int NextCharIndex([System.Runtime.InteropServices.In] string S, int Index)
    {
      return Index + 1;
    }

    /// <summary>
    /// Asks Windows for the locale value named by the constant and parses it as an integer. An
    /// empty or non-numeric answer falls back to the system ANSI code page from GetACP.
    /// </summary>
    internal static int GetCodePageFromLcid(uint Lcid)
    {
      System.Text.StringBuilder lpLCData = new System.Text.StringBuilder(7);
      Win32Native.GetLocaleInfo(Lcid, 4100U, lpLCData, lpLCData.Capacity);
      return SysUtils.StrToIntDef(lpLCData.ToString(), (int) Win32Native.GetACP());
    }

    /// <summary>
    /// Reads the CPINFO for the default locale's code page, then adds every byte in each lead-byte
    /// range to LeadBytes. LeadBytes is only added to here, never cleared.
    /// </summary>
    internal static void LoadCodePageInfo([System.Runtime.InteropServices.In] ref CodePageHolder Info)
    {
      int defaultLcid = SysUtils.SysLocale.DefaultLCID;
      Win32Native.GetCPInfo((uint) SysUtils.GetCodePageFromLcid((uint) defaultLcid), out Info.AnsiCPInfo);
      int index1 = 0;
      // LeadByte holds pairs of first and last bytes. Reading stops at a pair of zeros, or after
      // six pairs when index1 reaches 12. A pair 10,12 adds 10, 11 and 12.
      while (index1 < 12 && (Info.AnsiCPInfo.LeadByte[index1] | Info.AnsiCPInfo.LeadByte[index1 + 1]) != 0)
      {
        byte leadByte1 = Info.AnsiCPInfo.LeadByte[index1 + 1];
        byte leadByte2 = Info.AnsiCPInfo.LeadByte[index1];
        for (int index2 = leadByte2; index2 <= leadByte1; ++index2)
          Elrevia.Delphi.Units.System.IncludeElem(ref SysUtils.LeadBytes, index2, 32);
        index1 += 2;
      }
    }

    /// <summary>
    /// Copies the current thread culture into the global format variables. ConvertClrDateTimeFormat
    /// converts the CLR date and time patterns into this library's own format-string form.
    /// </summary>
    public static void GetFormatSettings()
    {
      SysUtils.gcp();
      System.Globalization.CultureInfo currentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
      System.Globalization.NumberFormatInfo numberFormat = currentCulture.NumberFormat;
      SysUtils.CurrencyString = numberFormat.CurrencySymbol;
      // The CLR pattern numbers are cast to byte and stored as they come.
      SysUtils.CurrencyFormat = (byte) numberFormat.CurrencyPositivePattern;
      SysUtils.NegCurrFormat = (byte) numberFormat.CurrencyNegativePattern;
      SysUtils.ThousandSeparator = numberFormat.NumberGroupSeparator;
      SysUtils.DecimalSeparator = numberFormat.NumberDecimalSeparator;
      SysUtils.CurrencyDecimals = (byte) numberFormat.CurrencyDecimalDigits;
      System.Globalization.DateTimeFormatInfo dateTimeFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;
      SysUtils.DateSeparator = dateTimeFormat.DateSeparator;
      SysUtils.ShortDateFormat = SysUtils.ConvertClrDateTimeFormat(dateTimeFormat.ShortDatePattern);
      SysUtils.LongDateFormat = SysUtils.ConvertClrDateTimeFormat(dateTimeFormat.LongDatePattern);
      SysUtils.TimeSeparator = dateTimeFormat.TimeSeparator;
      SysUtils.TimeAMString = dateTimeFormat.AMDesignator;
      SysUtils.TimePMString = dateTimeFormat.PMDesignator;
      SysUtils.ShortTimeFormat = SysUtils.ConvertClrDateTimeFormat(dateTimeFormat.ShortTimePattern);
      SysUtils.LongTimeFormat = SysUtils.ConvertClrDateTimeFormat(dateTimeFormat.LongTimePattern);
      // CLR month-name arrays have a thirteenth slot, which this loop skips. The target arrays
      // need at least 12 entries.
      for (int index = 0; index < 12; ++index)
        SysUtils.ShortMonthNames[index] = dateTimeFormat.AbbreviatedMonthNames[index];
      for (int index = 0; index < 12; ++index)
        SysUtils.LongMonthNames[index] = dateTimeFormat.MonthNames[index];
      // Day names follow CLR order, starting with Sunday at index 0. The target arrays need at
      // least 7 entries.
      for (int index = 0; index < 7; ++index)
        SysUtils.ShortDayNames[index] = dateTimeFormat.AbbreviatedDayNames[index];
      for (int index = 0; index < 7; ++index)
        SysUtils.LongDayNames[index] = dateTimeFormat.DayNames[index];
      SysUtils.ListSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
    }

    /// <summary>
    /// Does the same copy as GetFormatSettings, but into the caller's record and for a given LCID.
    /// The month and day arrays inside FormatSettings must already be allocated, because this only
    /// writes elements.
    /// </summary>
    public static void GetLocaleFormatSettings(int LCID, ref TFormatSettings FormatSettings)
    {
      // When Windows rejects LCID, the current thread culture's LCID is used instead. The
      // CultureInfo constructor can still throw for an identifier the CLR does not support.
      int lcid = Win32Native.IsValidLocale((uint) LCID, 1U) != 0 ? LCID : System.Threading.Thread.CurrentThread.CurrentCulture.LCID;
      System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo(lcid);
      FormatSettings.CurrencyString = cultureInfo.NumberFormat.CurrencySymbol;
      FormatSettings.CurrencyFormat = (byte) cultureInfo.NumberFormat.CurrencyPositivePattern;
      FormatSettings.NegCurrFormat = (byte) cultureInfo.NumberFormat.CurrencyNegativePattern;
      FormatSettings.ThousandSeparator = cultureInfo.NumberFormat.NumberGroupSeparator;
      FormatSettings.DecimalSeparator = cultureInfo.NumberFormat.NumberDecimalSeparator;
      FormatSettings.CurrencyDecimals = (byte) cultureInfo.NumberFormat.CurrencyDecimalDigits;
      FormatSettings.DateSeparator = cultureInfo.DateTimeFormat.DateSeparator;
      FormatSettings.ShortDateFormat = SysUtils.ConvertClrDateTimeFormat(cultureInfo.DateTimeFormat.ShortDatePattern);
      FormatSettings.LongDateFormat = SysUtils.ConvertClrDateTimeFormat(cultureInfo.DateTimeFormat.LongDatePattern);
      FormatSettings.TimeSeparator = cultureInfo.DateTimeFormat.TimeSeparator;
      FormatSettings.TimeAMString = cultureInfo.DateTimeFormat.AMDesignator;
      FormatSettings.TimePMString = cultureInfo.DateTimeFormat.PMDesignator;
      FormatSettings.ShortTimeFormat = SysUtils.ConvertClrDateTimeFormat(cultureInfo.DateTimeFormat.ShortTimePattern);
      FormatSettings.LongTimeFormat = SysUtils.ConvertClrDateTimeFormat(cultureInfo.DateTimeFormat.LongTimePattern);
      for (int index = 0; index < 12; ++index)
        FormatSettings.ShortMonthNames[index] = cultureInfo.DateTimeFormat.AbbreviatedMonthNames[index];
      for (int index = 0; index < 12; ++index)
        FormatSettings.LongMonthNames[index] = cultureInfo.DateTimeFormat.MonthNames[index];
      for (int index = 0; index < 7; ++index)
        FormatSettings.ShortDayNames[index] = cultureInfo.DateTimeFormat.AbbreviatedDayNames[index];
      for (int index = 0; index < 7; ++index)
        FormatSettings.LongDayNames[index] = cultureInfo.DateTimeFormat.DayNames[index];
      FormatSettings.ListSeparator = cultureInfo.TextInfo.ListSeparator;
    }

    /// <summary>
    /// Opens an existing file, using the low two bits of Mode as the index into FileAccessModes and
    /// bits 4-7 as the index into FileShareModes. For example, Mode 34 selects access index 2 and
    /// share index 2. An access value of 3 returns null without opening anything. File.Open throws
    /// when the file is missing.
    /// </summary>
    public static System.IO.FileStream FileOpen([System.Runtime.InteropServices.In] string FileName, uint Mode)
    {
      System.IO.FileStream fileStream = (System.IO.FileStream) null;
      if ((Mode & 3U) <= 2U && (Mode & 240U) >> 4 <= 64U)
        fileStream = System.IO.File.Open(FileName, System.IO.FileMode.Open, SysUtils.FileAccessModes[(int) Mode & 3], SysUtils.FileShareModes[((int) Mode & 240) >> 4]);
      return fileStream;
    }

    public static System.IO.FileStream FileCreate([System.Runtime.InteropServices.In] string FileName)
    {
      return System.IO.File.Open(FileName, System.IO.FileMode.Create);
    }

    public static System.IO.FileStream FileCreate([System.Runtime.InteropServices.In] string FileName, int Rights)
    {
      return System.IO.File.Open(FileName, System.IO.FileMode.Create);
    }

    /// <summary>
    /// Reads into Buffer from offset 0. Count is first clamped to the buffer's length, which also
    /// keeps the int cast in range. A null handle, a null buffer or a zero count gives -1.
    /// Otherwise the result is the number of bytes Read returned, which is 0 at end of file and can
    /// be fewer than Count.
    /// </summary>
    public static int FileRead(System.IO.FileStream Handle, ref byte[] Buffer, uint Count)
    {
      int num;
      if (Count > (uint) (Buffer != null ? Buffer.Length : 0))
        Count = (uint) (Buffer != null ? Buffer.Length : 0);
      if (Handle == null || Count <= 0U)
        num = -1;
      else
        num = Handle.Read(Buffer, 0, (int) Count);
      return num;
    }

    /// <summary>
    /// Each typed overload accepts only a Count equal to its type's byte size, here 1. Any other
    /// Count returns -1 and leaves Buffer unchanged. The bytes are decoded with BitConverter in
    /// machine byte order.
    /// </summary>
    public static int FileRead(System.IO.FileStream Handle, ref bool Buffer, uint Count)
    {
      int num;
      if ((int) Count != 1)
      {
        num = -1;
      }
      else
      {
        byte[] Buffer1 = new byte[(int) Count];
        num = SysUtils.FileRead(Handle, ref Buffer1, Count);
        Buffer = BitConverter.ToBoolean(Buffer1, 0);
      }
      return num;
    }

    /// <summary>
    /// A char occupies 2 bytes, as UTF-16.
    /// </summary>
    public static int FileRead(System.IO.FileStream Handle, ref char Buffer, uint Count)
    {
      int num;
      if ((int) Count != 2)
      {
        num = -1;
      }
      else
      {
        byte[] Buffer1 = new byte[(int) Count];
        num = SysUtils.FileRead(Handle, ref Buffer1, Count);
        Buffer = BitConverter.ToChar(Buffer1, 0);
      }
      return num;
    }

    public static int FileRead(System.IO.FileStream Handle, ref double Buffer, uint Count)
    {
      int num;
      if ((int) Count != 8)
      {
        num = -1;
      }
      else
      {
        byte[] Buffer1 = new byte[(int) Count];
        num = SysUtils.FileRead(Handle, ref Buffer1, Count);
        Buffer = BitConverter.ToDouble(Buffer1, 0);
      }
      return num;
    }

    public static int FileRead(System.IO.FileStream Handle, ref float Buffer, uint Count)
    {
      int num;
      if ((int) Count != 4)
      {
        num = -1;
      }
      else
      {
        byte[] Buffer1 = new byte[(int) Count];
        num = SysUtils.FileRead(Handle, ref Buffer1, Count);
        Buffer = BitConverter.ToSingle(Buffer1, 0);
      }
      return num;
    }

    public static int FileRead(System.IO.FileStream Handle, ref int Buffer, uint Count)
    {
      int num;
      if ((int) Count != 4)
      {
        num = -1;
      }
      else
      {
        byte[] Buffer1 = new byte[(int) Count];
        num = SysUtils.FileRead(Handle, ref Buffer1, Count);
        Buffer = BitConverter.ToInt32(Buffer1, 0);
      }
      return num;
    }

    public static int FileRead(System.IO.FileStream Handle, ref uint Buffer, uint Count)
    {
      int num;
      if ((int) Count != 4)
      {
        num = -1;
      }
      else
      {
        byte[] Buffer1 = new byte[(int) Count];
        num = SysUtils.FileRead(Handle, ref Buffer1, Count);
        Buffer = BitConverter.ToUInt32(Buffer1, 0);
      }
      return num;
    }

    public static int FileRead(System.IO.FileStream Handle, ref short Buffer, uint Count)
    {
      int num;
      if ((int) Count != 2)
      {
        num = -1;
      }
      else
      {
        byte[] Buffer1 = new byte[(int) Count];
        num = SysUtils.FileRead(Handle, ref Buffer1, Count);
        Buffer = BitConverter.ToInt16(Buffer1, 0);
      }
      return num;
    }

    public static int FileRead(System.IO.FileStream Handle, ref ushort Buffer, uint Count)
    {
      int num;
      if ((int) Count != 2)
      {
        num = -1;
      }
      else
      {
        byte[] Buffer1 = new byte[(int) Count];
        num = SysUtils.FileRead(Handle, ref Buffer1, Count);
        Buffer = BitConverter.ToUInt16(Buffer1, 0);
      }
      return num;
    }

    public static int FileRead(System.IO.FileStream Handle, ref long Buffer, uint Count)
    {
      int num;
      if ((int) Count != 8)
      {
        num = -1;
      }
      else
      {
        byte[] Buffer1 = new byte[(int) Count];
        num = SysUtils.FileRead(Handle, ref Buffer1, Count);
        Buffer = BitConverter.ToInt64(Buffer1, 0);
      }
      return num;
    }

    /// <summary>
    /// Reads up to Count bytes and decodes them as UTF-16 when IsWide is set, or through StringOf
    /// otherwise. A Count above int.MaxValue becomes an empty buffer, so the inner read clamps to
    /// 0, returns -1 and Buffer becomes an empty string.
    /// </summary>
    public static int FileRead(System.IO.FileStream Handle, ref string Buffer, uint Count, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool IsWide)
    {
      uint count = Count;
      if ((int) Count < 0)
        count = 0U;
      byte[] Buffer1 = new byte[(int) count];
      int num = SysUtils.FileRead(Handle, ref Buffer1, Count);
      if (IsWide)
        Buffer = System.Text.Encoding.Unicode.GetString(Buffer1);
      else
        Buffer = Elrevia.Delphi.Units.System.StringOf(Buffer1);
      return num;
    }

    /// <summary>
    /// Clamps Count to the buffer's length and returns -1 for a null handle, a null buffer or a
    /// zero count. The result is the distance the stream position moved during the write, not
    /// simply Count.
    /// </summary>
    public static int FileWrite(System.IO.FileStream Handle, [System.Runtime.InteropServices.In] byte[] Buffer, uint Count)
    {
      if (Count > (uint) (Buffer != null ? Buffer.Length : 0))
        Count = (uint) (Buffer != null ? Buffer.Length : 0);
      int num;
      if (Handle == null || Count <= 0U)
      {
        num = -1;
      }
      else
      {
        long position = Handle.Position;
        Handle.Write(Buffer, 0, (int) Count);
        num = (int) (Handle.Position - position);
      }
      return num;
    }

    /// <summary>
    /// Each typed writer requires Count to match the byte size of its type, the same number of
    /// bytes BitConverter.GetBytes produces. Otherwise it returns -1 without writing anything.
    /// </summary>
    public static int FileWrite(System.IO.FileStream Handle, [System.Runtime.InteropServices.In] bool Buffer, uint Count)
    {
      int num;
      if ((int) Count != 1)
        num = -1;
      else
        num = SysUtils.FileWrite(Handle, BitConverter.GetBytes(Buffer), Count);
      return num;
    }

    /// <summary>
    /// BitConverter writes a char as 2 bytes, in machine byte order.
    /// </summary>
    public static int FileWrite(System.IO.FileStream Handle, [System.Runtime.InteropServices.In] char Buffer, uint Count)
    {
      int num;
      if ((int) Count != 2)
        num = -1;
      else
        num = SysUtils.FileWrite(Handle, BitConverter.GetBytes(Buffer), Count);
      return num;
    }

    /// <summary>
    /// A double needs a Count of 8, the length of its IEEE 754 byte form.
    /// </summary>
    public static int FileWrite(System.IO.FileStream Handle, [System.Runtime.InteropServices.In] double Buffer, uint Count)
    {
      int num;
      if ((int) Count != 8)
        num = -1;
      else
        num = SysUtils.FileWrite(Handle, BitConverter.GetBytes(Buffer), Count);
      return num;
    }

    public static int FileWrite(System.IO.FileStream Handle, [System.Runtime.InteropServices.In] float Buffer, uint Count)
    {
      int num;
      if ((int) Count != 4)
        num = -1;
      else
        num = SysUtils.FileWrite(Handle, BitConverter.GetBytes(Buffer), Count);
      return num;
    }

    public static int FileWrite(System.IO.FileStream Handle, [System.Runtime.InteropServices.In] int Buffer, uint Count)
    {
      int num;
      if ((int) Count != 4)
        num = -1;
      else
        num = SysUtils.FileWrite(Handle, BitConverter.GetBytes(Buffer), Count);
      return num;
    }

    public static int FileWrite(System.IO.FileStream Handle, [System.Runtime.InteropServices.In] uint Buffer, uint Count)
    {
      int num;
      if ((int) Count != 4)
        num = -1;
      else
        num = SysUtils.FileWrite(Handle, BitConverter.GetBytes(Buffer), Count);
      return num;
    }

    /// <summary>
    /// A short needs a Count of 2.
    /// </summary>
    public static int FileWrite(System.IO.FileStream Handle, [System.Runtime.InteropServices.In] short Buffer, uint Count)
    {
      int num;
      if ((int) Count != 2)
        num = -1;
      else
        num = SysUtils.FileWrite(Handle, BitConverter.GetBytes(Buffer), Count);
      return num;
    }
  }
}
