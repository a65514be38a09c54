/*
 * Holds a %-style formatter, FormatBuf, plus Wide* names that forward to Format, FmtStr and
 * FormatBuf. It also parses strings into double, float and Currency, and places a positive
 * currency symbol. FormatBuf walks the format string and copies literal characters to the buffer.
 * It turns each % specifier (optional index, '-' flag, width, precision, type letter) into a .NET
 * composite format item that StringBuilder.AppendFormat renders with the current argument. The
 * parsing overloads follow the formatting ones: the plain and TFormatSettings versions clone the
 * current culture's NumberFormatInfo, copy in the decimal and thousand separators, and hand the
 * copy to the IFormatProvider version, which calls TryParse. StrTo* methods raise a convert error
 * on failure, and StrTo*Def methods return the caller's default.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units;

public sealed partial class SysUtils
{
    /// <summary>
    /// pos is 1-based into Format, which is why every read uses pos - 1. A null Format counts as
    /// empty. argIndex selects the argument for the next '*' or item, and each of those advances
    /// it. The return value is the buffer's total length, which includes any text it held before
    /// the call.
    /// </summary>
    public static uint FormatBuf(ref StringBuilder Buffer, [In] string Format, uint FmtLen, [In] object[] Args, IFormatProvider Provider)
    {
        uint pos = 1u;
        uint argIndex = 0u;
        uint length;
        if (Format != null)
        {
            length = (uint) Format.Length;
        }
        else
        {
            length = 0u;
        }

        StringBuilder spec = new StringBuilder();
        while (pos <= length)
        {
            // Characters other than '%' are copied to the buffer unchanged.
            if (Format[(int) pos - 1] != '%')
            {
                Buffer.Append(Format[(int) pos - 1]);
                pos += 1u;
                continue;
            }

            // A '%' as the very last character is dropped and ends the loop.
            pos += 1u;
            if (pos > length)
            {
                break;
            }

            // "%%" emits a single '%'.
            if (Format[(int) pos - 1] == '%')
            {
                Buffer.Append(Format[(int) pos - 1]);
                pos += 1u;
                continue;
            }

            // spec is reset for each specifier and starts from the same fixed prefix before the
            // flag and width are added.
            spec.Length = 0;
            spec.Append(string.Intern(StringDecryptor.DecryptString("", 1342236654)));
            // An optional '-' comes next, then either '*', which takes the width from the next
            // argument, or a run of digits. The digit loop stops one short of the end, so a digit
            // in the last position is not consumed.
            if (Format[(int) pos - 1] == '-')
            {
                spec.Append('-');
                pos += 1u;
            }

            if (Format[(int) pos - 1] == '*')
            {
                spec.Append(Args[(int) argIndex]);
                argIndex += 1u;
                pos += 1u;
            }
            else
            {
                while (pos < length && char.IsDigit(Format[(int) pos - 1]))
                {
                    spec.Append(Format[(int) pos - 1]);
                    pos += 1u;
                }
            }

            if (pos > length)
            {
                RaiseFormatError();
            }

            // A ':' turns whatever spec gained beyond its first three characters into an explicit
            // argument index and cuts it off. If nothing was collected, the index resets to 0. The
            // '-' flag and width are then read again after the ':'.
            if (Format[(int) pos - 1] == ':')
            {
                pos += 1u;
                if (spec.Length > 3)
                {
                    argIndex = (uint) int.Parse(spec.ToString(3, spec.Length - 3));
                    spec.Length = 3;
                }
                else
                {
                    argIndex = 0u;
                }

                if (Format[(int) pos - 1] == '-')
                {
                    spec.Append('-');
                    pos += 1u;
                }

                if (Format[(int) pos - 1] == '*')
                {
                    spec.Append(Args[(int) argIndex]);
                    argIndex += 1u;
                    pos += 1u;
                }
                else
                {
                    while (pos < length && char.IsDigit(Format[(int) pos - 1]))
                    {
                        spec.Append(Format[(int) pos - 1]);
                        pos += 1u;
                    }
                }
            }

            if (spec.Length == 3)
            {
                spec.Length = 2;
            }

            if (pos > length)
            {
                RaiseFormatError();
            }

            // For a '*' precision this holds the precision itself, otherwise the start of its digits.
            uint precisionValue;
            int precision;
            // After a '.', '*' takes the precision from the next argument, and precision -1 marks
            // that precisionValue holds the number itself. Otherwise precisionValue is the 0-based
            // start of the digits and precision is their count. For example, in "%.3f" the digits
            // start at index 2 and precision is 1.
            if (Format[(int) pos - 1] == '.')
            {
                pos += 1u;
                if (Format[(int) pos - 1] == '*')
                {
                    precisionValue = (uint) (int) Args[(int) argIndex];
                    precision = -1;
                    argIndex += 1u;
                    pos += 1u;
                }
                else
                {
                    precisionValue = pos - 1u;
                    while (pos < length && char.IsDigit(Format[(int) pos - 1]))
                    {
                        pos += 1u;
                    }

                    precision = (int) (pos - precisionValue - 1u);
                }
            }
            else
            {
                precisionValue = 0u;
                precision = 0;
            }

            spec.Append(':');
            // Maps the type letter to a .NET standard format letter: p becomes x (hex), m becomes
            // c (currency), and d and u become d. e, f, g, n and x pass through unchanged. s adds
            // no letter, so the argument's default text is used. Any other letter raises a format
            // error.
            switch (Format[(int) pos - 1])
            {
                case 'P':
                case 'p':
                    spec.Append('x');
                    break;
                case 'M':
                case 'm':
                    spec.Append('c');
                    break;
                case 'D':
                case 'U':
                case 'd':
                case 'u':
                    spec.Append('d');
                    break;
                case 'E':
                case 'F':
                case 'G':
                case 'N':
                case 'X':
                case 'e':
                case 'f':
                case 'g':
                case 'n':
                case 'x':
                    spec.Append(Format[(int) pos - 1]);
                    break;
                case 'S':
                case 's':
                    break;
                default:
                    RaiseFormatError();
                    break;
            }

            // The precision is appended after the letter as the standard-format digit count, so
            // "%.3f" ends its item with ":f3}".
            if (precision > 0)
            {
                spec.Append(Format, (int) precisionValue, precision);
            }
            else if (precision < 0)
            {
                spec.Append(precisionValue);
            }

            spec.Append('}');
            // The item is rendered against a one-element array holding Args[argIndex], using the
            // caller's provider. A specifier with no matching argument makes that index throw
            // IndexOutOfRangeException.
            Buffer.AppendFormat(Provider, spec.ToString(), new object[]
            {
                Args[(int) argIndex]
            });
            argIndex += 1u;
            // This step moves pos past the type letter.
            pos += 1u;
        }

        return (uint) Buffer.Length;
    }

    /// <summary>
    /// WideFormat, WideFmtStr and WideFormatBuf only forward their arguments unchanged to Format,
    /// FmtStr and FormatBuf.
    /// </summary>
    public static string WideFormat([In] string AFormat, [In] params object[] Args)
    {
        string result = Format(AFormat, Args);
        return result;
    }
    
    public static string WideFormat([In] string AFormat, [In] object[] Args, [In] TFormatSettings FormatSettings)
    {
        string result = Format(AFormat, Args, FormatSettings);
        return result;
    }

    public static string WideFormat([In] string AFormat, [In] object[] Args, IFormatProvider Provider)
    {
        string result = Format(AFormat, Args, Provider);
        return result;
    }

    public static void WideFmtStr(ref string AResult, [In] string AFormat, [In] params object[] Args)
    {
        FmtStr(ref AResult, AFormat, Args);
    }

    public static void WideFmtStr(ref string AResult, [In] string AFormat, [In] object[] Args, [In] TFormatSettings FormatSettings)
    {
        FmtStr(ref AResult, AFormat, Args, FormatSettings);
    }

    public static void WideFmtStr(ref string AResult, [In] string AFormat, [In] object[] Args, IFormatProvider Provider)
    {
        FmtStr(ref AResult, AFormat, Args, Provider);
    }

    public static uint WideFormatBuf(ref StringBuilder ABuffer, [In] string AFormat, uint AFmtLen, [In] params object[] Args)
    {
        uint result = FormatBuf(ref ABuffer, AFormat, AFmtLen, Args);
        return result;
    }

    public static uint WideFormatBuf(ref StringBuilder ABuffer, [In] string AFormat, uint AFmtLen, [In] object[] Args, [In] TFormatSettings FormatSettings)
    {
        uint result = FormatBuf(ref ABuffer, AFormat, AFmtLen, Args, FormatSettings);
        return result;
    }

    public static uint WideFormatBuf(ref StringBuilder ABuffer, [In] string AFormat, uint AFmtLen, [In] object[] Args, IFormatProvider Provider)
    {
        uint result = FormatBuf(ref ABuffer, AFormat, AFmtLen, Args, Provider);
        return result;
    }

    /// <summary>
    /// On a parse failure this raises a convert error, passing the raw string as the single format
    /// argument, with a message looked up in SysConst through dxj.
    /// </summary>
    [return: Extended()]
    public static double StrToFloat([In] string S)
    {
        double result2;
        if (!TryStrToFloat(S, out double result))
        {
            object[] args = new object[1];
            args[0] = S;
            ThrowConvertError(Elrevia.Delphi.Units.System.dxj(typeof(SysConst), string.Intern(StringDecryptor.DecryptString("", 2104770716))), args);
        }

        result2 = result;
        return result2;
    }

    [return: Extended()]
    public static double StrToFloat([In] string S, [In] TFormatSettings FormatSettings)
    {
        double result2;
        if (!TryStrToFloat(S, out double result, FormatSettings))
        {
            object[] args = new object[1];
            args[0] = S;
            ThrowConvertError(Elrevia.Delphi.Units.System.dxj(typeof(SysConst), string.Intern(StringDecryptor.DecryptString("", 1694429389))), args);
        }

        result2 = result;
        return result2;
    }

    [return: Extended()]
    public static double StrToFloat([In] string S, IFormatProvider Provider)
    {
        double result2;
        if (!TryStrToFloat(S, out double result, Provider))
        {
            object[] args = new object[1];
            args[0] = S;
            ThrowConvertError(Elrevia.Delphi.Units.System.dxj(typeof(SysConst), string.Intern(StringDecryptor.DecryptString("", 1203217361))), args);
        }

        result2 = result;
        return result2;
    }
    
    /// <summary>
    /// Any parse failure, including a null or empty S, returns Default instead of throwing.
    /// </summary>
    [return: Extended()]
    public static double StrToFloatDef([In] string S, [In, Extended()] double Default)
    {
        double result;
        if (TryStrToFloat(S, out double result2))
        {
            result = result2;
        }
        else
        {
            result = Default;
        }

        return result;
    }
    
    [return: Extended()]
    public static double StrToFloatDef([In] string S, [In, Extended()] double Default, [In] TFormatSettings FormatSettings)
    {
        double result;
        if (TryStrToFloat(S, out double result2, FormatSettings))
        {
            result = result2;
        }
        else
        {
            result = Default;
        }

        return result;
    }
    
    [return: Extended()]
    public static double StrToFloatDef([In] string S, [In, Extended()] double Default, IFormatProvider Provider)
    {
        double result;
        if (TryStrToFloat(S, out double result2, Provider))
        {
            result = result2;
        }
        else
        {
            result = Default;
        }

        return result;
    }

    /// <summary>
    /// Only the separators come from the globals. The currency symbol, signs and other fields stay
    /// those of the current thread culture.
    /// </summary>
    public static bool TryStrToFloat([In] string S, out double Value)
    {
        NumberFormatInfo numberFormatInfo = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone() as NumberFormatInfo;
        numberFormatInfo.CurrencyDecimalSeparator = DecimalSeparator;
        numberFormatInfo.CurrencyGroupSeparator = ThousandSeparator;
        numberFormatInfo.NumberDecimalSeparator = DecimalSeparator;
        numberFormatInfo.NumberGroupSeparator = ThousandSeparator;

        IFormatProvider provider = numberFormatInfo;
        bool result = TryStrToFloat(S, out Value, provider);
        return result;
    }
    
    public static bool TryStrToFloat([In] string S, out double Value, [In] TFormatSettings FormatSettings)
    {
        NumberFormatInfo numberFormatInfo = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone() as NumberFormatInfo;
        numberFormatInfo.CurrencyDecimalSeparator = FormatSettings.DecimalSeparator;
        numberFormatInfo.CurrencyGroupSeparator = FormatSettings.ThousandSeparator;
        numberFormatInfo.NumberDecimalSeparator = FormatSettings.DecimalSeparator;
        numberFormatInfo.NumberGroupSeparator = FormatSettings.ThousandSeparator;

        bool result = TryStrToFloat(S, out Value, (IFormatProvider) numberFormatInfo);
        return result;
    }
    
    /// <summary>
    /// NumberStyles.Float allows leading and trailing white space, a leading sign, a decimal point
    /// and an exponent, but not thousand separators. So "1,234.5" fails when ',' is the group
    /// separator.
    /// </summary>
    public static bool TryStrToFloat([In] string S, out double Value, IFormatProvider Provider)
    {
        bool result = double.TryParse(S, NumberStyles.Float | NumberStyles.AllowExponent, Provider, out Value);
        return result;
    }
    
    /// <summary>
    /// The double result is narrowed to float. A value beyond float's range becomes infinity on the
    /// cast and is rejected, as is NaN, so the method returns false and 0. For example, "1e39"
    /// parses as a double but fails here.
    /// </summary>
    public static bool TryStrToFloat([In] string S, out float Value)
    {
        bool result = TryStrToFloat(S, out double Value2);
        if (result)
        {
            float value = (float) Value2;
            result = !float.IsInfinity(value) && !float.IsNaN(value);
            Value = result ? value : 0f;
        }
        else
        {
            Value = 0f;
        }

        return result;
    }
    
    /// <summary>
    /// Same narrowing as the overload above, but the double is parsed with the given record's
    /// separators.
    /// </summary>
    public static bool TryStrToFloat([In] string S, out float Value, [In] TFormatSettings FormatSettings)
    {
        bool result2;
        if (TryStrToFloat(S, out double Value2, FormatSettings))
        {
            float value = (float) Value2;
            result2 = !float.IsInfinity(value) && !float.IsNaN(value);
            Value = result2 ? value : 0f;
        }
        else
        {
            Value = 0f;
            result2 = false;
        }

        return result2;
    }

    public static bool TryStrToFloat([In] string S, out float Value, IFormatProvider Provider)
    {
        bool result = TryStrToFloat(S, out double Value2, Provider);
        if (result)
        {
            float value = (float) Value2;
            result = !float.IsInfinity(value) && !float.IsNaN(value);
            Value = result ? value : 0f;
        }
        else
        {
            Value = 0f;
        }

        return result;
    }
    
    public static Elrevia.Delphi.Currency StrToCurr([In] string S)
    {
        if (!TryStrToCurr(S, out Elrevia.Delphi.Currency result2))
        {
            object[] args = new object[1];
            args[0] = S;
            ThrowConvertError(Elrevia.Delphi.Units.System.dxj(typeof(SysConst), string.Intern(StringDecryptor.DecryptString("", 378216396))), args);
        }

        return result2;
    }

    public static Elrevia.Delphi.Currency StrToCurr([In] string S, [In] TFormatSettings FormatSettings)
    {
        if (!TryStrToCurr(S, out Elrevia.Delphi.Currency result, FormatSettings))
        {
            object[] args = new object[1];
            args[0] = S;
            ThrowConvertError(Elrevia.Delphi.Units.System.dxj(typeof(SysConst), string.Intern(StringDecryptor.DecryptString("", 1944074204))), args);
        }

        return result;
    }

    public static Elrevia.Delphi.Currency StrToCurr([In] string S, IFormatProvider Provider)
    {
        if (!TryStrToCurr(S, out Elrevia.Delphi.Currency result, Provider))
        {
            object[] args = new object[1];
            args[0] = S;
            ThrowConvertError(Elrevia.Delphi.Units.System.dxj(typeof(SysConst), string.Intern(StringDecryptor.DecryptString("", 72846248))), args);
        }

        return result;
    }

    /// <summary>
    /// A failed parse returns Default, while a successful one returns the parsed amount even if it
    /// equals Default.
    /// </summary>
    public static Elrevia.Delphi.Currency StrToCurrDef([In] string S, [In] Elrevia.Delphi.Currency Default)
    {
        Elrevia.Delphi.Currency result;
        if (!TryStrToCurr(S, out Elrevia.Delphi.Currency result2))
        {
            result = Default;
        }
        else
        {
            result = result2;
        }

        return result;
    }

    public static Elrevia.Delphi.Currency StrToCurrDef([In] string S, [In] Elrevia.Delphi.Currency Default, [In] TFormatSettings FormatSettings)
    {
        Elrevia.Delphi.Currency result;
        if (!TryStrToCurr(S, out Elrevia.Delphi.Currency result2, FormatSettings))
        {
            result = Default;
        }
        else
        {
            result = result2;
        }

        return result;
    }
    
    public static Elrevia.Delphi.Currency StrToCurrDef([In] string S, [In] Elrevia.Delphi.Currency Default, IFormatProvider Provider)
    {
        Elrevia.Delphi.Currency result;
        if (!TryStrToCurr(S, out Elrevia.Delphi.Currency result2, Provider))
        {
            result = Default;
        }
        else
        {
            result = result2;
        }

        return result;
    }

    /// <summary>
    /// As with the float parsers, only the separators are taken from the unit's globals before
    /// delegating.
    /// </summary>
    public static bool TryStrToCurr([In] string S, out Elrevia.Delphi.Currency Value)
    {
        NumberFormatInfo numberFormatInfo = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone() as NumberFormatInfo;
        numberFormatInfo.CurrencyDecimalSeparator = DecimalSeparator;
        numberFormatInfo.CurrencyGroupSeparator = ThousandSeparator;
        numberFormatInfo.NumberDecimalSeparator = DecimalSeparator;
        numberFormatInfo.NumberGroupSeparator = ThousandSeparator;

        bool result = TryStrToCurr(S, out Value, (IFormatProvider) numberFormatInfo);
        return result;
    }

    public static bool TryStrToCurr([In] string S, out Elrevia.Delphi.Currency Value, [In] TFormatSettings FormatSettings)
    {
        NumberFormatInfo numberFormat = Thread.CurrentThread.CurrentCulture.NumberFormat;
        NumberFormatInfo numberFormatInfo = numberFormat.Clone() as NumberFormatInfo;
        numberFormatInfo.CurrencyDecimalSeparator = FormatSettings.DecimalSeparator;
        numberFormatInfo.CurrencyGroupSeparator = FormatSettings.ThousandSeparator;
        numberFormatInfo.NumberDecimalSeparator = FormatSettings.DecimalSeparator;
        numberFormatInfo.NumberGroupSeparator = FormatSettings.ThousandSeparator;

        bool result = TryStrToCurr(S, out Value, (IFormatProvider) numberFormatInfo);
        return result;
    }

    public static bool TryStrToCurr([In] string S, out Elrevia.Delphi.Currency Value, IFormatProvider Provider)
    {
        // Accepted input and range handling are those of Currency.TryParse, with the same style
        // flags as the float parsers.
        bool result = Elrevia.Delphi.Currency.TryParse(S, NumberStyles.Float | NumberStyles.AllowExponent, Provider, out Value);
        return result;
    }
    
    /// <summary>
    /// This is the positive counterpart of AddNegCurrencySymbol, covering patterns 0 to 3. Even
    /// patterns pass (CurrSymbol, Value) and odd patterns pass (Value, CurrSymbol) to Format with a
    /// per-pattern template. Any other pattern gives null.
    /// </summary>
    public static string AddCurrencySymbol([In] string Value, [In] string CurrSymbol, byte CurrFormat)
    {
        string result;
        switch (CurrFormat)
        {
            case 0:
                result = Format(string.Intern(StringDecryptor.DecryptString("", 153099946)), new object[2]
                {
                    CurrSymbol,
                    Value
                });
                break;
            case 1:
                result = Format(string.Intern(StringDecryptor.DecryptString("", 944718102)), new object[2]
                {
                    Value,
                    CurrSymbol
                });
                break;
            case 2:
                result = Format(string.Intern(StringDecryptor.DecryptString("", 2012706622)), new object[2]
                {
                    CurrSymbol,
                    Value
                });
                break;
            case 3:
                result = Format(string.Intern(StringDecryptor.DecryptString("", 1091942255)), new object[2]
                {
                    Value,
                    CurrSymbol
                });
                break;
            default:
                result = null;
                break;
        }

        return result;
    }

    /// <summary>
    /// Uses the provider's CurrencyPositivePattern cast to byte, so a provider pattern above 3
    /// gives null. Without a provider, or when the provider returns no NumberFormatInfo, the global
    /// CurrencyString and CurrencyFormat are used.
    /// </summary>
    public static string AddCurrencySymbol([In] string Value, IFormatProvider Provider)
    {
        string result;
        if (Provider != null)
        {
            if (Provider.GetFormat(typeof(NumberFormatInfo)) is NumberFormatInfo numberFormatInfo)
            {
                result = AddCurrencySymbol(Value, numberFormatInfo.CurrencySymbol, (byte) numberFormatInfo.CurrencyPositivePattern);
            }
            else
            {
                result = AddCurrencySymbol(Value, CurrencyString, CurrencyFormat);
            }
        }
        else
        {
            result = AddCurrencySymbol(Value, CurrencyString, CurrencyFormat);
        }

        return result;
    }
}
