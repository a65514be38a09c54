using System;
using System.Text;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units
{
    /// <summary>Provides utility methods for dialog boxes, date and time, file and directory names, error handling, and more.


    /// </summary>
    public sealed partial class SysUtils
    {
        /// <summary>Converts a string to a date, without raising an exception for an error.


        /// </summary>
        public static bool TryStrToDate([In] String S, out TDateTime Value) // overload 1
        {
            Int32 Pos = 1;
            Value = default(TDateTime);
            return ScanDate(S, ref Pos, ref Value) && Pos > (S != null ? S.Length : 0);
        }

        /// <summary>Converts a string to a date, without raising an exception for an error.


        /// </summary>
        public static bool TryStrToDate([In] String S, out TDateTime Value, [In] TFormatSettings FormatSettings) // overload 2
        {
            Int32 Pos = 1;
            Value = default(TDateTime);
            return ScanDate(S, ref Pos, ref Value, FormatSettings) && Pos > (S != null ? S.Length : 0);
        }

        /// <summary>Converts a string to a date, without raising an exception for an error.


        /// </summary>
        public static bool TryStrToDate([In] String S, out TDateTime Value, IFormatProvider Provider) // overload 3
        {
            Boolean Result = false;
            Value = default(TDateTime);
            try {
                Value = Elrevia.Delphi.TDateTime.Parse(S, Provider);
                Result = true;
            }
            catch (Exception E1) {
                Object RE = (E1 is RuntimeWrappedException) ? ((RuntimeWrappedException) E1).WrappedException : E1;
                Elrevia.Delphi.Units.System.LastException = RE;
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return Result;
        }

        /// <summary>Converts a string to a time value.


        /// </summary>
        public static TDateTime StrToTime([In] String S) // overload 1
        {
            TDateTime Result;
            if (!TryStrToTime(S, out Result))
                ThrowConvertError(Elrevia.Vcl.Units.SysConst.SInvalidTimeFormat, new[] { (Object) S });
            return Result;
        }

        /// <summary>Converts a string to a time value.


        /// </summary>
        public static TDateTime StrToTime([In] String S, [In] TFormatSettings FormatSettings) // overload 2
        {
            TDateTime Result;
            if (!TryStrToTime(S, out Result, FormatSettings))
                ThrowConvertError(Elrevia.Vcl.Units.SysConst.SInvalidTimeFormat, new[] { (Object) S });
            return Result;
        }

        /// <summary>Converts a string to a time value.


        /// </summary>
        public static TDateTime StrToTime([In] String S, IFormatProvider Provider) // overload 3
        {
            TDateTime Result;
            if (!TryStrToTime(S, out Result, Provider))
                ThrowConvertError(Elrevia.Vcl.Units.SysConst.SInvalidTimeFormat, new[] { (Object) S });
            return Result;
        }

        /// <summary>Converts a string to a time value; if the string is not a valid time, returns a specified value.


        /// </summary>
        public static TDateTime StrToTimeDef([In] String S, [In] TDateTime Default) // overload 1
        {
            TDateTime Result;
            if (!TryStrToTime(S, out Result))
                Result = Default;
            return Result;
        }

        /// <summary>Converts a string to a time value; if the string is not a valid time, returns a specified value.


        /// </summary>
        public static TDateTime StrToTimeDef([In] String S, [In] TDateTime Default, [In] TFormatSettings FormatSettings) // overload 2
        {
            TDateTime Result;
            if (!TryStrToTime(S, out Result, FormatSettings))
                Result = Default;
            return Result;
        }

        /// <summary>Converts a string to a time value; if the string is not a valid time, returns a specified value.


        /// </summary>
        public static TDateTime StrToTimeDef([In] String S, [In] TDateTime Default, IFormatProvider Provider) // overload 3
        {
            TDateTime Result;
            if (!TryStrToTime(S, out Result, Provider))
                Result = Default;
            return Result;
        }

        /// <summary>Converts a string to a time, without raising an exception for an error.


        /// </summary>
        public static bool TryStrToTime([In] String S, out TDateTime Value) // overload 1
        {
            Int32 Pos = 1;
            Value = default(TDateTime);
            return ScanTime(S, ref Pos, ref Value) && Pos > (S != null ? S.Length : 0);
        }

        /// <summary>Converts a string to a time, without raising an exception for an error.


        /// </summary>
        public static bool TryStrToTime([In] String S, out TDateTime Value, [In] TFormatSettings FormatSettings) // overload 2
        {
            Int32 Pos = 1;
            Value = default(TDateTime);
            return ScanTime(S, ref Pos, ref Value, FormatSettings) && Pos > (S != null ? S.Length : 0);
        }

        /// <summary>Converts a string to a time, without raising an exception for an error.


        /// </summary>
        public static bool TryStrToTime([In] String S, out TDateTime Value, IFormatProvider Provider) // overload 3
        {
            Boolean Result = false;
            Value = default(TDateTime);
            try {
                Value = Elrevia.Delphi.TDateTime.Parse(S, Provider, System.Globalization.DateTimeStyles.NoCurrentDateDefault);
                Result = true;
            }
            catch (Exception E1) {
                Object RE = (E1 is RuntimeWrappedException) ? ((RuntimeWrappedException) E1).WrappedException : E1;
                Elrevia.Delphi.Units.System.LastException = RE;
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return Result;
        }

        /// <summary>Converts a string to a date and time value.


        /// </summary>
        public static TDateTime StrToDateTime([In] String S) // overload 1
        {
            TDateTime Result;
            if (!TryStrToDateTime(S, out Result))
                ThrowConvertError(Elrevia.Vcl.Units.SysConst.SInvalidDateTime, new[] { (Object) S });
            return Result;
        }

        /// <summary>Converts a string to a date and time value.


        /// </summary>
        public static TDateTime StrToDateTime([In] String S, [In] TFormatSettings FormatSettings) // overload 2
        {
            TDateTime Result;
            if (!TryStrToDateTime(S, out Result, FormatSettings))
                ThrowConvertError(Elrevia.Vcl.Units.SysConst.SInvalidDateTime, new[] { (Object) S });
            return Result;
        }

        /// <summary>Converts a string to a date and time value.


        /// </summary>
        public static TDateTime StrToDateTime([In] String S, IFormatProvider Provider) // overload 3
        {
            TDateTime Result;
            if (!TryStrToDateTime(S, out Result, Provider))
                ThrowConvertError(Elrevia.Vcl.Units.SysConst.SInvalidDateTime, new[] { (Object) S });
            return Result;
        }

        /// <summary>Converts a string to a date and time value; if the string is not a valid time-date, returns a specified value.


        /// </summary>
        public static TDateTime StrToDateTimeDef([In] String S, [In] TDateTime Default) // overload 1
        {
            TDateTime Result;
            if (!TryStrToDateTime(S, out Result))
                Result = Default;
            return Result;
        }

        /// <summary>Converts a string to a date and time value; if the string is not a valid time-date, returns a specified value.


        /// </summary>
        public static TDateTime StrToDateTimeDef([In] String S, [In] TDateTime Default, [In] TFormatSettings FormatSettings) // overload 2
        {
            TDateTime Result;
            if (!TryStrToDateTime(S, out Result, FormatSettings))
                Result = Default;
            return Result;
        }

        /// <summary>Converts a string to a date and time value; if the string is not a valid time-date, returns a specified value.


        /// </summary>
        public static TDateTime StrToDateTimeDef([In] String S, [In] TDateTime Default, IFormatProvider Provider) // overload 3
        {
            TDateTime Result;
            if (!TryStrToDateTime(S, out Result, Provider))
                Result = Default;
            return Result;
        }

        /// <summary>Converts a string to a date and time value, without raising an exception for an error.


        /// </summary>
        public static bool TryStrToDateTime([In] String S, out TDateTime Value) // overload 1
        {
            Int32 Pos = 1;
            TDateTime D = default(TDateTime);
            TDateTime T = (TDateTime) 0;
            if (!ScanDate(S, ref Pos, ref D) || !(Pos > (S != null ? S.Length : 0) || ScanTime(S, ref Pos, ref T)))
                return TryStrToTime(S, out Value);
            if (D >= (TDateTime) 0)
                Value = (TDateTime) (D + T);
            else
                Value = (TDateTime) (D - T);
            return true;
        }

        /// <summary>Converts a string to a date and time value, without raising an exception for an error.


        /// </summary>
        public static bool TryStrToDateTime([In] String S, out TDateTime Value, [In] TFormatSettings FormatSettings) // overload 2
        {
            TDateTime D = default(TDateTime);
            Int32 Pos = 1;
            TDateTime T = (TDateTime) 0;
            if (!ScanDate(S, ref Pos, ref D, FormatSettings) || !(Pos > (S != null ? S.Length : 0) || ScanTime(S, ref Pos, ref T, FormatSettings)))
                return TryStrToTime(S, out Value, FormatSettings);
            if (D >= (TDateTime) 0)
                Value = (TDateTime) (D + T);
            else
                Value = (TDateTime) (D - T);
            return true;
        }

        /// <summary>Converts a string to a date and time value, without raising an exception for an error.


        /// </summary>
        public static bool TryStrToDateTime([In] String S, out TDateTime Value, IFormatProvider Provider) // overload 3
        {
            Boolean Result = false;
            Value = default(TDateTime);
            try {
                Value = Elrevia.Delphi.TDateTime.Parse(S, Provider, System.Globalization.DateTimeStyles.NoCurrentDateDefault);
                Result = true;
            }
            catch (Exception E1) {
                Object RE = (E1 is RuntimeWrappedException) ? ((RuntimeWrappedException) E1).WrappedException : E1;
                Elrevia.Delphi.Units.System.LastException = RE;
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return Result;
        }

        internal static Int32 AppendAndAdvance(StringBuilder b, Int32 Pos, [In] String Code)
        {
            b.Append(Code);
            return Pos + 1;
        }

        /// <summary>Converts a new standard string date format to delphi style date format.
        /// </summary>
        public static String ConvertDelphiDateTimeFormat([In] String Format)
        {
            Int32 l = (Format != null ? Format.Length : 0);
            if (l == 0)
                return "";
            else if (l == 1) {
                Char ch = Format[0];
                if (ch == 'c' || ch == 'C')
                    return "G";
            }
            var pct = System.Threading.Thread.CurrentThread.CurrentCulture;
            var df = pct.DateTimeFormat;
            StringBuilder sb1 = new StringBuilder(l);
            Int32 Pos = 1;
            Int32 NPos = -1;
            Int32 mPos = -1;
            while (Pos <= l) {
                Char c = Format[Pos - 1];
                switch (c) {
                    case '"':
                    case '\'':
                        {
                            Pos = AppendAndAdvance(sb1, Pos, c.ToString());
                            Int32 Len = 0;
                            while (Pos + Len <= l && Format[Pos + Len - 1] != c)
                                Len++;
                            sb1.Append(Format, Pos - 1, Len);
                            Pos = Pos + Len;
                            if (Pos <= l)
                                Pos = AppendAndAdvance(sb1, Pos, c.ToString());
                        }
                        break;
                    case 'N':
                    case 'n':
                        Pos = AppendAndAdvance(sb1, Pos, StringDecryptor.DecryptString("", 70417271));
                        break;
                    case 'M':
                    case 'm':
                        Pos = AppendAndAdvance(sb1, Pos, StringDecryptor.DecryptString("", 1122345848));
                        break;
                    case 'Y':
                    case 'y':
                        Pos = AppendAndAdvance(sb1, Pos, StringDecryptor.DecryptString("", 1478466361));
                        break;
                    case 'S':
                    case 's':
                        Pos = AppendAndAdvance(sb1, Pos, StringDecryptor.DecryptString("", 710398383));
                        break;
                    case '\\':
                        Pos = AppendAndAdvance(sb1, Pos, StringDecryptor.DecryptString("", 1946570633));
                        break;
                    case 'E':
                    case 'e':
                    case 'G':
                    case 'g':
                        Pos = AppendAndAdvance(sb1, Pos, StringDecryptor.DecryptString("", 126871247));
                        if (Pos <= l && Elrevia.Delphi.Units.System.UpCase(c) == Elrevia.Delphi.Units.System.UpCase(Format[Pos - 1]))
                            Pos++;
                        break;
                    case 'Z':
                    case 'z':
                        sb1.Append(StringDecryptor.DecryptString("", 1676850858));
                        while (Pos <= l && (Format[Pos - 1] == 'z' || Format[Pos - 1] == 'Z'))
                            Pos++;
                        break;
                    case 'H':
                    case 'h':
                        NPos = sb1.Length;
                        Pos = AppendAndAdvance(sb1, Pos, StringDecryptor.DecryptString("", 133037082));
                        if (Pos <= l && (Format[Pos - 1] == 'h' || Format[Pos - 1] == 'H')) {
                            mPos = sb1.Length;
                            Pos = AppendAndAdvance(sb1, Pos, StringDecryptor.DecryptString("", 1329174941));
                        }
                        break;
                    case 'C':
                    case 'c':
                        sb1.Append(df.ShortDatePattern);
                        Pos = AppendAndAdvance(sb1, Pos, StringDecryptor.DecryptString("", 1292735925));
                        sb1.Append(df.LongTimePattern);
                        break;
                    case 'T':
                    case 't':
                        if (Pos < l && (Format[Pos] == 't' || Format[Pos] == 'T')) {
                            sb1.Append(df.LongTimePattern);
                            Pos = Pos + 2;
                        }
                        else {
                            sb1.Append(df.ShortTimePattern);
                            Pos++;
                        }
                        break;
                    case 'D':
                    case 'd':
                        {
                            Int32 K = 0;
                            while (Pos + K <= l && (Format[Pos + K - 1] == 'd' || Format[Pos + K - 1] == 'D'))
                                K++;
                            switch (K) {
                                case 5: sb1.Append(df.ShortDatePattern);
                                    break;
                                case 6: sb1.Append(df.LongDatePattern);
                                    break;
                                default: sb1.Append(new String('d', K));
                                    break;
                            }
                            Pos = Pos + K;
                        }
                        break;
                    case 'A':
                    case 'a':
                        {
                            if (String.Compare(Format, Pos - 1, "AM/PM", 0, 5, true) == 0) {
                                sb1.Append(StringDecryptor.DecryptString("", 1573559568));
                                Pos = Pos + 5;
                            }
                            else if (String.Compare(Format, Pos - 1, StringDecryptor.DecryptString("", 241872712), 0, 4, true) == 0) {
                                sb1.Append("tt");
                                Pos = Pos + 4;
                            }
                            else if (String.Compare(Format, Pos - 1, "A/P", 0, 3, true) == 0) {
                                sb1.Append(StringDecryptor.DecryptString("", 375914834));
                                Pos = Pos + 3;
                            }
                            else
                                Pos = AppendAndAdvance(sb1, Pos, c.ToString());
                            if (NPos != -1) {
                                sb1[NPos] = 'h';
                                if (mPos != -1)
                                    sb1[mPos] = 'h';
                                NPos = -1;
                                mPos = -1;
                            }
                        }
                        break;
                    default:
                        Pos = AppendAndAdvance(sb1, Pos, c.ToString());
                        break;
                }
            }
            return sb1.ToString();
        }
    }

}
