/*
 * Converts between .NET date/time format strings and the format strings held in this class's
 * date/time settings, formats date values, range-checks floating-point date values, turns OS error
 * codes and exceptions into messages, and measures multibyte ANSI strings. The three
 * DateTimeToString overloads end in the provider overload, which rewrites the format through
 * ConvertDelphiDateTimeFormat before calling ToString. The byte and character length helpers rely
 * on the shared LeadBytes bit set and on SysLocale.FarEast. On other locales each byte counts as
 * one character.
 */
namespace Elrevia.Vcl.Units {
    public sealed partial class SysUtils {
        /// <summary>
        /// Standard .NET formats of one letter are mapped to the matching setting: T, t, d and D
        /// give one setting, f, F, U and g join two with a space, and G passes through as is. M, R,
        /// u, s and Y recurse on the current culture's pattern so that its longer form takes the
        /// branch for custom formats. Any other single letter gives an empty result. Custom formats
        /// of two or more characters are scanned with a 1-based index i, so the character at i is
        /// Format[i - 1].
        /// </summary>
        public static string ConvertClrDateTimeFormat([System.Runtime.InteropServices.In] string Format) {
            int i, iFmtLen;
            System.Text.StringBuilder builder;
            System.Globalization.DateTimeFormatInfo DateTimeFormat;
            string s;
            char Char;
            // A null format is treated like an empty one and yields an empty string.
            if (Format == null) {
                iFmtLen = 0;
            } else {
                iFmtLen = Format.Length;
            }
            if (iFmtLen == 0) {
                s = "";
            } else if (iFmtLen == 1) {
                DateTimeFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;
                switch (Format[0]) {
                    case 'M':
                    case 'm':
                        s = ConvertClrDateTimeFormat(DateTimeFormat.MonthDayPattern);
                        break;
                    case 'R':
                    case 'r':
                        s = ConvertClrDateTimeFormat(DateTimeFormat.RFC1123Pattern);
                        break;
                    case 'T':
                        s = LongTimeFormat;
                        break;
                    case 'u':
                        s = ConvertClrDateTimeFormat(DateTimeFormat.UniversalSortableDateTimePattern);
                        break;
                    case 's':
                        s = ConvertClrDateTimeFormat(DateTimeFormat.SortableDateTimePattern);
                        break;
                    case 't':
                        s = ShortTimeFormat;
                        break;
                    case 'Y':
                    case 'y':
                        s = ConvertClrDateTimeFormat(DateTimeFormat.YearMonthPattern);
                        break;
                    case 'd':
                        s = ShortDateFormat;
                        break;
                    case 'D':
                        s = LongDateFormat;
                        break;
                    case 'f':
                        s = LongDateFormat + string.Intern(" ") + ShortTimeFormat;
                        break;
                    case 'F':
                    case 'U':
                        s = LongDateFormat + string.Intern(" ") + LongTimeFormat;
                        break;
                    case 'g':
                        s = ShortDateFormat + string.Intern(" ") + ShortTimeFormat;
                        break;
                    case 'G':
                        s = "G";
                        break;
                    default:
                        s = "";
                        break;
                }
            } else {
                builder = new System.Text.StringBuilder(iFmtLen);
                i = 1;
                while (i <= iFmtLen) {
                    Char = Format[i - 1];
                    switch (Char) {
                        // The '%' prefix and 'z' specifiers emit nothing and are dropped.
                        case '%':
                        case 'z':
                            ++i;
                            break;
                        // A quoted run is copied through with its quote characters rebuilt,
                        // stopping at the closing quote. An unterminated run simply ends at the
                        // end of the format.
                        case '\'':
                            i = AppendAndAdvance(builder, i, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2146312887)));
                            while ((i <= iFmtLen) && (Format[i - 1] != '\'')) {
                                i = AppendAndAdvance(builder, i, Elrevia.Delphi.Units.System.CharToString(Format[i - 1]));
                            }
                            if (i <= iFmtLen) {
                                i = AppendAndAdvance(builder, i, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 484989779)));
                            }
                            break;
                        case '\\':
                            // A backslash as the last character has no character to escape, so a
                            // fixed string is emitted instead. Otherwise the following character
                            // is passed through QuotedStr, and i skips both the backslash and that
                            // character.
                            if (i >= iFmtLen) {
                                i = AppendAndAdvance(builder, i, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1864320133)));
                            } else {
                                builder.Append(QuotedStr(Elrevia.Delphi.Units.System.CharToString(Format[i]), '\''));
                                i += 2;
                            }
                            break;
                        // Any run of 'f' collapses to one appended string: "ffff" appends once and
                        // moves i forward by four.
                        case 'f':
                            builder.Append(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1119151546)));
                            while ((i <= iFmtLen) && (Format[i - 1] == 'f')) {
                                ++i;
                            }
                            break;
                        // Each 'm' is emitted on its own, so "mm" appends the same string twice.
                        case 'm':
                            i = AppendAndAdvance(builder, i, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1323439406)));
                            break;
                        case 't':
                            // "tt" is consumed as a pair with one string, while a lone 't' gets a
                            // different string.
                            if ((i < iFmtLen) && (Format[i] == 't')) {
                                builder.Append(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1574654931)));
                                i += 2;
                            } else {
                                i = AppendAndAdvance(builder, i, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 783439612)));
                            }
                            break;
                        case 'y':
                            // A 'y' that is last, or is followed by another 'y', starts a run in
                            // which each 'y' appends the same string. A lone 'y' followed by
                            // anything else gets a different string.
                            if ((i >= iFmtLen) || (Format[i] == 'y')) {
                                while ((i <= iFmtLen) && (Format[i - 1] == 'y')) {
                                    i = AppendAndAdvance(builder, i, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1107346021)));
                                }
                            } else {
                                i = AppendAndAdvance(builder, i, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1380176)));
                            }
                            break;
                        default:
                            i = AppendAndAdvance(builder, i, Elrevia.Delphi.Units.System.CharToString(Char));
                            break;
                    }
                }
                s = builder.ToString();
            }
            return s;
        }
        /// <summary>
        /// Builds a provider from the class-wide settings fields and hands off to the
        /// IFormatProvider overload.
        /// </summary>
        public static void DateTimeToString(ref string Result, [System.Runtime.InteropServices.In] string Format, Elrevia.Delphi.TDateTime ADateTime) {
            System.Globalization.DateTimeFormatInfo DateTimeFormat;
            string[] ShortMonths = new string[13];
            string[] LongMonths = new string[13];
            // Clone gives a writable copy, so the culture's own, possibly read-only,
            // DateTimeFormatInfo is never changed.
            DateTimeFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.Clone() as System.Globalization.DateTimeFormatInfo;
            DateTimeFormat.DateSeparator = DateSeparator;
            DateTimeFormat.ShortDatePattern = ConvertDelphiDateTimeFormat(ShortDateFormat);
            DateTimeFormat.LongDatePattern = ConvertDelphiDateTimeFormat(LongDateFormat);
            DateTimeFormat.TimeSeparator = TimeSeparator;
            DateTimeFormat.AMDesignator = TimeAMString;
            DateTimeFormat.PMDesignator = TimePMString;
            DateTimeFormat.ShortTimePattern = ConvertDelphiDateTimeFormat(ShortTimeFormat);
            DateTimeFormat.LongTimePattern = ConvertDelphiDateTimeFormat(LongTimeFormat);
            // DateTimeFormatInfo requires month-name arrays of exactly 13 entries. Only 12 names
            // are copied, which leaves the 13th entry null.
            System.Array.Copy(ShortMonthNames, ShortMonths, 12);
            System.Array.Copy(LongMonthNames, LongMonths, 12);
            DateTimeFormat.AbbreviatedMonthNames = ShortMonths;
            DateTimeFormat.MonthNames = LongMonths;
            DateTimeFormat.AbbreviatedDayNames = ShortDayNames;
            DateTimeFormat.DayNames = LongDayNames;
            DateTimeToString(ref Result, Format, ADateTime, (System.IFormatProvider)DateTimeFormat);
        }
        /// <summary>
        /// Same steps as the overload above, but every value comes from the passed FormatSettings
        /// instead of the class fields.
        /// </summary>
        public static void DateTimeToString(ref string Result, [System.Runtime.InteropServices.In] string Format, Elrevia.Delphi.TDateTime ADateTime, [System.Runtime.InteropServices.In] Elrevia.Vcl.Units.TFormatSettings FormatSettings) {
            System.Globalization.DateTimeFormatInfo DateTimeFormat;
            string[] ShortMonths = new string[13];
            string[] LongMonths = new string[13];
            DateTimeFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.Clone() as System.Globalization.DateTimeFormatInfo;
            DateTimeFormat.DateSeparator = FormatSettings.DateSeparator;
            DateTimeFormat.ShortDatePattern = ConvertDelphiDateTimeFormat(FormatSettings.ShortDateFormat);
            DateTimeFormat.LongDatePattern = ConvertDelphiDateTimeFormat(FormatSettings.LongDateFormat);
            DateTimeFormat.TimeSeparator = FormatSettings.TimeSeparator;
            DateTimeFormat.AMDesignator = FormatSettings.TimeAMString;
            DateTimeFormat.PMDesignator = FormatSettings.TimePMString;
            DateTimeFormat.ShortTimePattern = ConvertDelphiDateTimeFormat(FormatSettings.ShortTimeFormat);
            DateTimeFormat.LongTimePattern = ConvertDelphiDateTimeFormat(FormatSettings.LongTimeFormat);
            System.Array.Copy(FormatSettings.ShortMonthNames, ShortMonths, 12);
            System.Array.Copy(FormatSettings.LongMonthNames, LongMonths, 12);
            DateTimeFormat.AbbreviatedMonthNames = ShortMonths;
            DateTimeFormat.MonthNames = LongMonths;
            DateTimeFormat.AbbreviatedDayNames = FormatSettings.ShortDayNames;
            DateTimeFormat.DayNames = FormatSettings.LongDayNames;
            DateTimeToString(ref Result, Format, ADateTime, (System.IFormatProvider)DateTimeFormat);
        }
        /// <summary>
        /// The format is converted first, so callers pass the settings-style format and never a
        /// .NET one.
        /// </summary>
        public static void DateTimeToString(ref string Result, [System.Runtime.InteropServices.In] string Format, Elrevia.Delphi.TDateTime ADateTime, System.IFormatProvider Provider) {
            Result = ADateTime.ToString(ConvertDelphiDateTimeFormat(Format), Provider);
        }
        public static Elrevia.Delphi.TDateTime MinDateTime() {
            Elrevia.Delphi.TDateTime result;
            result = Elrevia.Delphi.TDateTime.MinValue();
            return result;
        }
        public static Elrevia.Delphi.TDateTime MaxDateTime() {
            Elrevia.Delphi.TDateTime result;
            result = Elrevia.Delphi.TDateTime.MaxValue();
            return result;
        }
        /// <summary>
        /// Accepts values from -657434 up to, but not including, Int(2958465.99999) + 1 = 2958466.
        /// For example, 2958465.5 passes and 2958466.0 fails. On failure AResult keeps its default
        /// value.
        /// </summary>
        public static bool TryFloatToDateTime([System.Runtime.InteropServices.In] [Elrevia.Delphi.Extended] double Value, out Elrevia.Delphi.TDateTime AResult) {
            bool result;
            AResult = default(Elrevia.Delphi.TDateTime);
            if (Value < -657434) {
                result = false;
            } else {
                if (Value >= Elrevia.Delphi.Units.System.Int(2958465.99999) + 1) {
                    result = false;
                } else {
                    AResult = Value;
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Wraps TryFloatToDateTime, and on failure raises a conversion error with Value as the
        /// format argument.
        /// </summary>
        public static Elrevia.Delphi.TDateTime FloatToDateTime([System.Runtime.InteropServices.In] [Elrevia.Delphi.Extended] double Value) {
            Elrevia.Delphi.TDateTime result;
            if (!TryFloatToDateTime(Value, out result)) {
                ThrowConvertError(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(SysConst), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 489699397))), new object[] { Value });
            }
            return result;
        }
        public static void Sleep(uint milliseconds) {
            // uint.MaxValue casts to -1, which Thread.Sleep treats as an infinite wait.
            System.Threading.Thread.Sleep((int)milliseconds);
        }
        /// <summary>
        /// Returns the system text for ErrorCode with trailing whitespace, control characters and
        /// periods trimmed. For example, "Access is denied.\r\n" becomes "Access is denied". If
        /// FormatMessage returns 0, the result is empty.
        /// </summary>
        public static string SysErrorMessage(int ErrorCode) {
            int num;
            System.Text.StringBuilder Buffer;
            uint FormatFlags;
            Buffer = new System.Text.StringBuilder(256);
            // FORMAT_MESSAGE_IGNORE_INSERTS | FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_ARGUMENT_ARRAY
            FormatFlags = 0x3200;
            // Language id 0 lets the system pick the language, and 256 matches the buffer's
            // capacity. The returned value is the number of characters written.
            num = (int)Win32Native.FormatMessage(FormatFlags, System.IntPtr.Zero, (uint)ErrorCode, 0u, Buffer, 256u, System.IntPtr.Zero);
            while ((num > 0) && ((Buffer[num - 1] < 33) || (Buffer[num - 1] == '.'))) {
                num--;
            }
            Buffer.Length = num;
            return Buffer.ToString();
        }
        public static void RaiseLastOSError() {
            RaiseLastOSError(Elrevia.Delphi.Units.System.GetLastError());
        }
        /// <summary>
        /// Always throws. A non-zero code gets a message built from the code and SysErrorMessage,
        /// while zero gets a separate fixed resource message. ErrorCode holds the code in both
        /// cases.
        /// </summary>
        public static void RaiseLastOSError(int LastError) {
            EOSError E;
            if (LastError != 0)
                E = EOSError.CreateFmt(EOSError.fb.coq, Elrevia.Delphi.Units.System.LoadResStringFor(typeof(SysConst), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1267286658))), new object[] { LastError, SysErrorMessage(LastError) }) as EOSError;
            else
                E = new EOSError(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(SysConst), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 628899))));
            E.ErrorCode = (uint)LastError;
            throw E;
        }
        public static void RaiseLastWin32Error() {
            RaiseLastOSError();
        }
        /// <summary>
        /// Returns RetVal unchanged when it is non-zero. Zero raises an error for the thread's last
        /// OS error.
        /// </summary>
        public static Elrevia.Delphi.LongBool Win32Check(Elrevia.Delphi.LongBool RetVal) {
            Elrevia.Delphi.LongBool result;
            if (RetVal == 0) {
                RaiseLastWin32Error();
            }
            result = RetVal;
            return result;
        }
        /// <summary>
        /// For an Exception, its message is joined with the message of its innermost exception and
        /// then with its stack trace. Any other object is formatted through its ToString.
        /// </summary>
        public static string ExceptionErrorMessage(object AExceptObject) {
            string result;
            System.Exception LException;
            System.Exception LBaseException;
            string LMessage;
            if (AExceptObject is System.Exception) {
                LException = AExceptObject as System.Exception;
                LMessage = LException.Message;
                LBaseException = LException.GetBaseException();
                // With the default GetBaseException, the innermost exception returns itself, so
                // this loop runs at most once and exceptions in between contribute no text.
                while (!object.Equals(LBaseException, LException)) {
                    // The non-empty check guards the index into the last character. A trailing '.'
                    // becomes ':' so that the joined message reads as a lead-in.
                    if (Elrevia.Delphi.Units.System.CompareStrings(LMessage, "") != 0) {
                        if (LMessage[LMessage.Length - 1] == '.')
                            Elrevia.Delphi.Units.System.SetStringChar(ref LMessage, LMessage.Length - 1, ':');
                    }
                    LMessage = Format(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1012021389)), new object[] { LMessage, LBaseException.Message });
                    LException = LBaseException;
                    LBaseException = LException.GetBaseException();
                }
                LMessage = Format(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(SysConst), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 149234668))), new object[] { LMessage, LException.StackTrace });
            }
            else
                LMessage = Format(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(SysConst), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1946125474))), new object[] { AExceptObject.ToString() });
            result = LMessage;
            return result;
        }
        /// <summary>
        /// Console programs write the message as a line. Other programs show it in a task-modal
        /// stop message box. ExceptAddr does not affect the output.
        /// </summary>
        public static void ShowException(object AExceptObject, System.IntPtr ExceptAddr) {
            string LMessage;
            LMessage = ExceptionErrorMessage(AExceptObject);
            if (Elrevia.Delphi.Units.System.IsConsole) {
                Elrevia.Delphi.TextOutput.Output.WriteWideString(LMessage, 0).WriteLn();
                Elrevia.Delphi.Units.System.dyl();
            }
            else {
                // MB_TASKMODAL | MB_ICONSTOP
                Win32Native.MessageBox(0u, LMessage, Elrevia.Delphi.Units.System.LoadResStringFor(typeof(SysConst), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1072340965))), 0x2010u);
            }
        }
        /// <summary>
        /// Index is 1-based. LeadBytes is a 32-byte bit set, one bit for each byte value. An empty
        /// string always gives a single byte.
        /// </summary>
        internal static Elrevia.Vcl.TMbcsByteType FarEastByteType([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString S, int Index) {
            int I;
            Elrevia.Vcl.TMbcsByteType result;
            result = Elrevia.Vcl.TMbcsByteType.mbSingleByte;
            if (Elrevia.Delphi.Units.System.CompareStrings(Elrevia.Delphi.Units.System.AnsiBytesToString(S.Data), "") == 0) {
                return result;
            }
            if (Index == 1) {
                if (Elrevia.Delphi.Units.System.IsBitSet(LeadBytes, S.Data[0], 32))
                    result = Elrevia.Vcl.TMbcsByteType.mbLeadByte;
            } else {
                I = Index - 1;
                while ((I >= 1) && Elrevia.Delphi.Units.System.IsBitSet(LeadBytes, S.Data[I - 1], 32)) {
                    --I;
                }
                if ((Index - I) % 2 == 0) {
                    result = Elrevia.Vcl.TMbcsByteType.mbTrailByte;
                } else if (Elrevia.Delphi.Units.System.IsBitSet(LeadBytes, S.Data[Index - 1], 32)) {
                    result = Elrevia.Vcl.TMbcsByteType.mbLeadByte;
                }
            }
            return result;
        }
        /// <summary>
        /// Outside FarEast locales every byte is reported as a single byte without being inspected.
        /// </summary>
        public static Elrevia.Vcl.TMbcsByteType ByteType([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString S, int Index) {
            Elrevia.Vcl.TMbcsByteType result;
            result = Elrevia.Vcl.TMbcsByteType.mbSingleByte;
            if (SysLocale.FarEast) {
                result = FarEastByteType(S, Index);
            }
            return result;
        }
        /// <summary>
        /// A UTF-16 string has no multibyte lead or trail bytes, so this overload always returns a
        /// single byte.
        /// </summary>
        public static Elrevia.Vcl.TMbcsByteType ByteType([System.Runtime.InteropServices.In] string S, int Index) {
            Elrevia.Vcl.TMbcsByteType result;
            result = Elrevia.Vcl.TMbcsByteType.mbSingleByte;
            return result;
        }
        /// <summary>
        /// MaxLen is first capped at the byte count so that ByteToCharIndex never looks past the
        /// data.
        /// </summary>
        public static int ByteToCharLen([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString S, int MaxLen) {
            int result;
            int DataLen = S.Data != null ? S.Data.Length : 0;
            if (DataLen < MaxLen)
                MaxLen = DataLen;
            result = ByteToCharIndex(S, MaxLen);
            return result;
        }
        /// <summary>
        /// A UTF-16 string has one character for each element, so the result is the smaller of its
        /// length and MaxLen. A null string counts as 0.
        /// </summary>
        public static int ByteToCharLen([System.Runtime.InteropServices.In] string S, int MaxLen) {
            int result;
            result = S != null ? S.Length : 0;
            if (result > MaxLen) {
                result = MaxLen;
            }
            return result;
        }
        internal static void ScanMbcsPosition([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString S, int MaxChars, ref int CharCount, ref int ByteIndex) {
            int Len;
            int Chars;
            int I;
            Len = S.Data != null ? S.Data.Length : 0;
            Chars = 1;
            I = 1;
            while ((I < Len) && (Chars < MaxChars)) {
                Chars++;
                // A lead byte starts a multibyte character, so the index jumps to the position
                // returned by NextCharIndex instead of stepping by one byte.
                if (Elrevia.Delphi.Units.System.IsBitSet(LeadBytes, S.Data[I - 1], 32))
                    I = NextCharIndex(S, I);
                else
                    I = I + 1;
            }
            // If the last counted character starts with a lead byte, ByteIndex is moved to its
            // final byte so the character is not cut in half.
            if ((Chars == MaxChars) && (I < Len) && Elrevia.Delphi.Units.System.IsBitSet(LeadBytes, S.Data[I - 1], 32))
                I = NextCharIndex(S, I) - 1;
            CharCount = Chars;
            ByteIndex = I;
        }
        /// <summary>
        /// A MaxLen of zero or less gives 0. MaxLen is capped at the byte count because a string
        /// cannot hold more characters than bytes.
        /// </summary>
        public static int CharToByteLen([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString S, int MaxLen) {
            int Len;
            int Count;
            int DataLen;
            Len = 0;
            Count = 0;
            if (MaxLen > 0) {
                DataLen = S.Data != null ? S.Data.Length : 0;
                if (MaxLen > DataLen)
                    MaxLen = DataLen;
                if (SysLocale.FarEast) {
                    ScanMbcsPosition(S, MaxLen, ref Count, ref Len);
                    // ScanMbcsPosition starts counting at byte 1 even for empty data. For example,
                    // empty data with MaxLen capped to 0 returns 1, which this clamp brings back
                    // to 0.
                    DataLen = S.Data != null ? S.Data.Length : 0;
                    if (Len > DataLen)
                        Len = DataLen;
                }
                else
                    Len = MaxLen;
            }
            return Len;
        }
        /// <summary>
        /// UTF-16 uses two bytes for each character: "abc" with MaxLen 2 gives 2 &lt;&lt; 1 = 4.
        /// </summary>
        public static int CharToByteLen([System.Runtime.InteropServices.In] string S, int MaxLen) {
            int Len = S != null ? S.Length : 0;
            if (Len > MaxLen) {
                return MaxLen << 1;
            }
            return Len << 1;
        }
    }
}
