/*
 * Converts between strings and integers, booleans and formatted text, checks identifier syntax and
 * replaces substrings. The parsing methods share one pattern: a Val routine reports an error
 * position, the strict variants throw a conversion error, the Def variants fall back to a default
 * and the Try variants return a flag. The boolean methods build the TrueBoolStrs and FalseBoolStrs
 * tables on first use and match text against them. The Format, FmtStr and FormatBuf layers forward
 * to one another, ending in a FormatBuf overload that takes a provider built from the current
 * culture with the separator and currency settings replaced.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Threading;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
    public sealed partial class SysUtils
    {
        /// <summary>
        /// Checks ASCII-only identifier syntax: the first character must be a letter or underscore,
        /// and each later one a letter, digit or underscore, or a dot when AllowDots is set. Null
        /// and empty give false. Dots are accepted at any later position, so with AllowDots "a.b"
        /// and "a.." both pass, while ".a" and "1a" fail because the first character is checked
        /// separately.
        /// </summary>
        public static bool IsValidIdent([In()] string Ident, [DefaultParameterValueAttribute(false)] bool AllowDots)
        {
            int I = 0;
            int Len = (Ident != null ? Ident.Length : 0);
            if (Len == 0)
                return false;
            char C = Ident[0];
            if (!((C >= 'A') && (C <= 'Z')) && !((C >= 'a') && (C <= 'z')) && (C != '_'))
                return false;
            for (I = 2; I <= Len; I++)
            {
                C = Ident[I - 1];
                if (((C >= 'A') && (C <= 'Z')) || ((C >= 'a') && (C <= 'z')) || ((C >= '0') && (C <= '9')) || (C == '_'))
                    continue;
                if (AllowDots && (C == '.'))
                    continue;
                return false;
            }
            return true;
        }
        public static string IntToStr(int Value)
        {
            string Result = null;
            Result = Convert.ToString(Value);
            return Result;
        }
        public static string IntToStr(long Value)
        {
            string Result = null;
            Result = Convert.ToString(Value);
            return Result;
        }
        public static string UIntToStr(uint Value)
        {
            string Result = null;
            Result = Convert.ToString(Value);
            return Result;
        }
        public static string UIntToStr(ulong Value)
        {
            string Result = null;
            Result = Convert.ToString(Value);
            return Result;
        }
        /// <summary>
        /// Passes Digits before Value, so the interned format string must consume the width
        /// argument first and the number second.
        /// </summary>
        public static string IntToHex(int Value, int Digits)
        {
            string Result = null;
            string Fmt = string.Intern(StringDecryptor.DecryptString("", 1871725526));
            object[] Args = { Digits, Value };
            FmtStr(ref Result, Fmt, Args);
            return Result;
        }
        public static string IntToHex(long Value, int Digits)
        {
            string Fmt = string.Intern(StringDecryptor.DecryptString("", 1298012203));
            string Result = null;
            object[] Args = { Digits, Value };
            FmtStr(ref Result, Fmt, Args);
            return Result;
        }
        /// <summary>
        /// ValInt leaves E at 0 on success and sets it nonzero on bad input; a nonzero E raises a
        /// conversion error with S as the message argument.
        /// </summary>
        public static int StrToInt([In()] string S)
        {
            int Result = 0;
            int E = 0;
            Result = Elrevia.Delphi.Units.System.ValInt(S, ref E);
            if (E != 0)
            {
                ThrowConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst), string.Intern(StringDecryptor.DecryptString("", 2135969482))), new object[] { S });
            }
            return Result;
        }
        /// <summary>
        /// Any input that TryStrToInt rejects, including null or empty if ValInt rejects them,
        /// yields Default instead of an exception.
        /// </summary>
        public static int StrToIntDef([In()] string S, int Default)
        {
            int Result = 0;
            if (!TryStrToInt(S, out Result))
                Result = Default;
            return Result;
        }
        /// <summary>
        /// Value receives whatever ValInt returned even when the result is false, so callers should
        /// read it only after checking the flag.
        /// </summary>
        public static bool TryStrToInt([In()] string S, out int Value)
        {
            bool Result = false;
            int E = 0;
            Value = Elrevia.Delphi.Units.System.ValInt(S, ref E);
            Result = E == 0;
            return Result;
        }
        /// <summary>
        /// Same error-position check as StrToInt, applied to the unsigned 32-bit parse.
        /// </summary>
        public static uint StrToLongWord([In()] string S)
        {
            uint Result = 0;
            int E = 0;
            Result = Elrevia.Delphi.Units.System.ValLongWord(S, ref E);
            if (E != 0)
            {
                ThrowConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst), string.Intern(StringDecryptor.DecryptString("", 527977388))), new object[] { S });
            }
            return Result;
        }
        public static uint StrToLongWordDef([In()] string S, uint Default)
        {
            uint Result = 0;
            if (!TryStrToLongWord(S, out Result))
                Result = Default;
            return Result;
        }
        public static bool TryStrToLongWord([In()] string S, out uint Value)
        {
            bool Result = false;
            int E = 0;
            Value = Elrevia.Delphi.Units.System.ValLongWord(S, ref E);
            Result = E == 0;
            return Result;
        }
        /// <summary>
        /// Same error-position check as StrToInt, applied to the 64-bit parse.
        /// </summary>
        public static long StrToInt64([In()] string S)
        {
            long Result = 0L;
            int E = 0;
            Result = Elrevia.Delphi.Units.System.ValInt64(S, ref E);
            if (E != 0)
            {
                ThrowConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst), string.Intern(StringDecryptor.DecryptString("", 1113073762))), new object[] { S });
            }
            return Result;
        }
        public static long StrToInt64Def([In()] string S, [In()] long Default)
        {
            long Result = 0L;
            if (!TryStrToInt64(S, out Result))
                Result = Default;
            return Result;
        }
        public static bool TryStrToInt64([In()] string S, out long Value)
        {
            bool Result = false;
            int E = 0;
            Value = Elrevia.Delphi.Units.System.ValInt64(S, ref E);
            Result = E == 0;
            return Result;
        }
        /// <summary>
        /// Same error-position check as StrToInt, applied to the unsigned 64-bit parse.
        /// </summary>
        public static ulong StrToUInt64([In()] string S)
        {
            ulong Result = 0;
            int E = 0;
            Result = Elrevia.Delphi.Units.System.ValUInt64(S, ref E);
            if (E != 0)
            {
                ThrowConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst), string.Intern(StringDecryptor.DecryptString("", 1913269028))), new object[] { S });
            }
            return Result;
        }
        public static ulong StrToUInt64Def([In()] string S, [In()] ulong Default)
        {
            ulong Result = 0;
            if (!TryStrToUInt64(S, out Result))
                Result = Default;
            return Result;
        }
        public static bool TryStrToUInt64([In()] string S, out ulong Value)
        {
            bool Result = false;
            int E = 0;
            Value = Elrevia.Delphi.Units.System.ValUInt64(S, ref E);
            Result = E == 0;
            return Result;
        }
        /// <summary>
        /// Builds the result in a StringBuilder. Matches are found in SearchStr, which is an
        /// uppercased copy when rfIgnoreCase is set, while the output text always comes from
        /// NewStr, the original S. Without rfReplaceAll only the first match is replaced.
        /// </summary>
        public static string StringReplace([In()] string S, [In()] string OldPattern, [In()] string NewPattern, TReplaceFlags Flags)
        {
            string Result = null;
            int I = 0;
            string SearchStr = null;
            string Patt = null;
            string NewStr = null;
            // Only the search copies are uppercased, so replacements keep the original casing of
            // the surrounding text.
            if ((Flags & TReplaceFlags.rfIgnoreCase) != 0)
            {
                SearchStr = ((Elrevia.Delphi.Units.System.StringCompare(S, null) != 0) ? S.ToUpper() : "");
                Patt = ((Elrevia.Delphi.Units.System.StringCompare(OldPattern, null) != 0) ? OldPattern.ToUpper() : "");
            }
            else
            {
                SearchStr = S;
                Patt = OldPattern;
            }
            NewStr = S;
            StringBuilder buffer = new StringBuilder();
            // An empty S never enters the loop and gives an empty result.
            while (Elrevia.Delphi.Units.System.StringCompare(SearchStr, "") != 0)
            {
                // Pos is 1-based and returns 0 when there is no match; in that case the rest of
                // the original text is appended unchanged.
                I = Elrevia.Delphi.Units.System.Pos(Patt, SearchStr);
                if (I == 0)
                {
                    buffer.Append(NewStr);
                    break;
                }
                buffer.Append(NewStr, 0, I - 1);
                buffer.Append(NewPattern);
                // NewStr advances by the original pattern's length and SearchStr advances by
                // Patt's length, keeping the two strings aligned so that positions found in one
                // index the other.
                NewStr = Elrevia.Delphi.Units.System.Copy(NewStr, I + (OldPattern != null ? OldPattern.Length : 0), int.MaxValue);
                if ((Flags & TReplaceFlags.rfReplaceAll) == 0)
                {
                    buffer.Append(NewStr);
                    break;
                }
                // When the last match ends the text, SearchStr becomes empty and the loop exits
                // with nothing left to append.
                SearchStr = Elrevia.Delphi.Units.System.Copy(SearchStr, I + (Patt != null ? Patt.Length : 0), int.MaxValue);
            }
            Result = buffer.ToString();
            return Result;
        }
        /// <summary>
        /// Lazily fills each table only when it is null or empty, so entries set earlier by other
        /// code are kept. Each filled table holds two entries: a full string at index 0 and a
        /// one-character string, taken from the first character of another string, at index 1.
        /// TryStrToBool and BoolToStr call this before each use.
        /// </summary>
        internal static void InitBoolStrings()
        {
            if ((TrueBoolStrs != null ? TrueBoolStrs.Length : 0) == 0)
            {
                string[] OldStrs = TrueBoolStrs;
                string[] NewStrs = new string[2];
                int Count = (OldStrs != null ? OldStrs.Length : 0);
                if (Count > 2)
                    Count = 2;
                if (Count > 0)
                    Array.Copy(OldStrs, NewStrs, Count);
                TrueBoolStrs = NewStrs;
                TrueBoolStrs[0] = string.Intern(StringDecryptor.DecryptString("", 464579770));
                TrueBoolStrs[1] = Elrevia.Delphi.Units.System.CharToString(string.Intern(StringDecryptor.DecryptString("", 158130758))[0]);
            }
            if ((FalseBoolStrs != null ? FalseBoolStrs.Length : 0) == 0)
            {
                string[] OldStrs = FalseBoolStrs;
                string[] NewStrs = new string[2];
                int Count = (OldStrs != null ? OldStrs.Length : 0);
                if (Count > 2)
                    Count = 2;
                if (Count > 0)
                    Array.Copy(OldStrs, NewStrs, Count);
                FalseBoolStrs = NewStrs;
                FalseBoolStrs[0] = string.Intern(StringDecryptor.DecryptString("", 313654581));
                FalseBoolStrs[1] = Elrevia.Delphi.Units.System.CharToString(string.Intern(StringDecryptor.DecryptString("", 32409477))[0]);
            }
        }
        /// <summary>
        /// Uses the same rules as TryStrToBool and throws a conversion error naming S when the text
        /// matches nothing.
        /// </summary>
        public static bool StrToBool([In()] string S, [DefaultParameterValueAttribute(false)] bool StrOnlyTest)
        {
            bool TestValue = false;
            if (!TryStrToBool(S, out TestValue, StrOnlyTest))
            {
                ThrowConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst), string.Intern(StringDecryptor.DecryptString("", 1295872769))), new object[] { S });
            }
            return TestValue;
        }
        public static bool StrToBoolDef([In()] string S, [In()] bool Default, [DefaultParameterValueAttribute(false)] bool StrOnlyTest)
        {
            bool Result = false;
            if (!TryStrToBool(S, out Result, StrOnlyTest))
                Result = Default;
            return Result;
        }
        /// <summary>
        /// Scans List in order and stops at the first item that WideCompareText reports as equal to
        /// Block.Text. A null or empty List leaves H below I, so the loop ends at once and the
        /// method returns false.
        /// </summary>
        internal static bool EqualsAnyText([In()] ref StringHolder Block, [In()] params string[] List)
        {
            bool Result = false;
            int R = 0;
            int I = 0;
            int H = 0;
            if (List != null)
            {
                H = List.Length - 1;
            }
            else
            {
                H = -1;
            }
            I = 0;
            while (true)
            {
                if (H < I)
                    break;
                string Item = List[I];
                R = WideCompareText(Block.Text, Item);
                if (R == 0)
                {
                    Result = true;
                    break;
                }
                I = I + 1;
            }
            return Result;
        }
        /// <summary>
        /// The while (true) loop runs once and uses break as an early exit. Unless StrOnlyTest is
        /// set, a numeric parse is tried first: "2.5" gives true, and "0" gives false with a result
        /// of true. Text is then matched against the true strings and after that the false strings.
        /// If nothing matches, the method returns false and Value is false.
        /// </summary>
        public static bool TryStrToBool([In()] string S, out bool Value, [DefaultParameterValueAttribute(false)] bool StrOnlyTest)
        {
            bool Result = false;
            StringHolder TestS = new StringHolder();
            TestS.Text = S;
            Value = false;
            while (true)
            {
                // With StrOnlyTest set, numeric text such as "0" succeeds only if it appears in
                // one of the string tables.
                if (!StrOnlyTest)
                {
                    double Temp = 0;
                    Result = TryStrToFloat(TestS.Text, out Temp);
                    if (Result)
                    {
                        Value = (Temp != 0) ? true : false;
                        break;
                    }
                }
                InitBoolStrings();
                Result = SysUtils.EqualsAnyText(ref TestS, TrueBoolStrs);
                if (Result)
                {
                    Value = true;
                    break;
                }
                Result = SysUtils.EqualsAnyText(ref TestS, FalseBoolStrs);
                if (Result)
                {
                    Value = false;
                    break;
                }
                break;
            }
            return Result;
        }
        /// <summary>
        /// With UseBoolStrs, the first entry of the lazily built table is returned. Otherwise
        /// BoolIndexStrings is indexed 0 for false and 1 for true.
        /// </summary>
        public static string BoolToStr(bool B, [DefaultParameterValueAttribute(false)] bool UseBoolStrs)
        {
            string Result = null;
            if (UseBoolStrs)
            {
                InitBoolStrings();
                if (B)
                {
                    Result = TrueBoolStrs[0];
                }
                else
                {
                    Result = FalseBoolStrs[0];
                }
            }
            else
            {
                Result = BoolIndexStrings[B ? 1 : 0];
            }
            return Result;
        }
        public static string Format([In()] string Format, [In()] params object[] Args)
        {
            string Result = null;
            FmtStr(ref Result, Format, Args);
            return Result;
        }
        public static string Format([In()] string Format, [In()] object[] Args, [In()] TFormatSettings FormatSettings)
        {
            string Result = null;
            FmtStr(ref Result, Format, Args, FormatSettings);
            return Result;
        }
        public static string Format([In()] string Format, [In()] object[] Args, IFormatProvider Provider)
        {
            string Result = null;
            FmtStr(ref Result, Format, Args, Provider);
            return Result;
        }
        /// <summary>
        /// Sizes the buffer at twice the format length as a starting capacity, so a null format
        /// starts at 0. It passes the format length as FmtLen and returns the buffer's text through
        /// Result.
        /// </summary>
        public static void FmtStr(ref string Result, [In()] string Format, [In()] params object[] Args)
        {
            StringBuilder Buffer = null;
            int FmtLen = (Format != null ? Format.Length : 0);
            Buffer = new StringBuilder(FmtLen * 2);
            FormatBuf(ref Buffer, Format, (uint)((Format != null ? Format.Length : 0)), Args);
            Result = Buffer.ToString();
        }
        public static void FmtStr(ref string Result, [In()] string Format, [In()] object[] Args, [In()] TFormatSettings FormatSettings)
        {
            StringBuilder Buffer = null;
            Buffer = new StringBuilder(((((Format != null ? Format.Length : 0)) << 1)));
            FormatBuf(ref Buffer, Format, (uint)((Format != null) ? Format.Length : 0), Args, FormatSettings);
            Result = Buffer.ToString();
        }
        public static void FmtStr(ref string Result, [In()] string Format, [In()] object[] Args, IFormatProvider Provider)
        {
            StringBuilder Buffer = null;
            Buffer = new StringBuilder((((Format?.Length ?? 0)) << 1));
            FormatBuf(ref Buffer, Format, (uint)((Format != null ? Format.Length : 0)), Args, Provider);
            Result = Buffer.ToString();
        }
        /// <summary>
        /// Clones the current thread culture's NumberFormat so that the changes below affect only
        /// this call, then replaces its separators and currency settings with the unit-level
        /// DecimalSeparator, ThousandSeparator, CurrencyString, CurrencyFormat and NegCurrFormat
        /// values.
        /// </summary>
        public static uint FormatBuf(ref StringBuilder Buffer, [In()] string Format, uint FmtLen, [In()] params object[] Args)
        {
            NumberFormatInfo Info = ((NumberFormatInfo)Thread.CurrentThread.CurrentCulture.NumberFormat.Clone());
            Info.CurrencyDecimalSeparator = DecimalSeparator;
            Info.CurrencyGroupSeparator = ThousandSeparator;
            Info.NumberDecimalSeparator = DecimalSeparator;
            Info.NumberGroupSeparator = ThousandSeparator;
            Info.CurrencySymbol = CurrencyString;
            // NumberFormatInfo accepts only 0 to 3 for CurrencyPositivePattern and 0 to 15 for
            // CurrencyNegativePattern, so a CurrencyFormat or NegCurrFormat outside those ranges
            // throws ArgumentOutOfRangeException here.
            Info.CurrencyPositivePattern = CurrencyFormat;
            Info.CurrencyNegativePattern = NegCurrFormat;
            return FormatBuf(ref Buffer, Format, FmtLen, Args, (IFormatProvider)Info);
        }
        /// <summary>
        /// Does the same as the global-settings overload but reads each value from FormatSettings.
        /// This lets callers format with their own settings without touching the shared values.
        /// </summary>
        public static uint FormatBuf(ref StringBuilder Buffer, [In()] string Format, uint FmtLen, [In()] object[] Args, [In()] TFormatSettings FormatSettings)
        {
            NumberFormatInfo Info = ((NumberFormatInfo)Thread.CurrentThread.CurrentCulture.NumberFormat.Clone());
            Info.CurrencyDecimalSeparator = FormatSettings.DecimalSeparator;
            Info.CurrencyGroupSeparator = FormatSettings.ThousandSeparator;
            Info.NumberDecimalSeparator = FormatSettings.DecimalSeparator;
            Info.NumberGroupSeparator = FormatSettings.ThousandSeparator;
            Info.CurrencySymbol = FormatSettings.CurrencyString;
            Info.CurrencyPositivePattern = FormatSettings.CurrencyFormat;
            Info.CurrencyNegativePattern = FormatSettings.NegCurrFormat;
            return FormatBuf(ref Buffer, Format, FmtLen, Args, (IFormatProvider)Info);
        }
        /// <summary>
        /// Throws a FormatException whose message is loaded from the resource strings of
        /// Elrevia.Delphi.Units.System.
        /// </summary>
        internal static void RaiseFormatError()
        {
            throw new System.FormatException(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Delphi.Units.System), string.Intern(StringDecryptor.DecryptString("", 1806928178))));
        }
    }
}
