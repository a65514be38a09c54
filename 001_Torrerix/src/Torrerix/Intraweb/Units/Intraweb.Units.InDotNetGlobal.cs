/*
 * Parses Internet date strings and converts them to local time. ExtractToken and ExtractField
 * split a string at a delimiter and consume the part they return. ParseInternetDate uses them,
 * with the upper-case month and weekday tables, to read an optional weekday, then day and month in
 * either order, then year and time. On return the remaining text, such as a zone offset, is left
 * in the ref string. GMTToLocalDateTime parses that remainder with ParseZoneOffset, removes the
 * offset and adds the fixed bias from GetTimeZoneBias.
 */
namespace Torrerix.Intraweb.Units;

public sealed class InDotNetGlobal
{
    #region Constants
    /// <summary>
    /// These constants equal the DefaultParameterValue defaults declared on ExtractToken and
    /// ExtractField.
    /// </summary>
    public const char IdFetchDelimDefault = ' ';

    public const bool IdFetchDeleteDefault = true;

    public const bool IdFetchCaseSensitiveDefault = true;
    #endregion

    #region Variables
    public static string[] wdays;
    public static string[] monthnames;
    /// <summary>
    /// FindMonthIndex and FindWeekdayIndex search these arrays for an exact upper-case match and
    /// return the array position plus one. They must be assigned before those methods run, because
    /// Array.IndexOf throws on a null array.
    /// </summary>
    internal static string[] UpperMonthNames;
    internal static string[] UpperWeekdayNames;
    #endregion

    #region Methods
    /// <summary>
    /// Returns the text before the first occurrence of ADelim, or the whole string when the
    /// delimiter is absent. With ADoDelete, AStr is replaced by the text after the delimiter, or by
    /// an empty string when the delimiter is absent. Example: "ab;cd" split at ";" finds position
    /// 3, returns "ab" and leaves "cd".
    /// </summary>
    internal static string ExtractToken
    (
        ref string AStr, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue(" ")] string ADelim,
        [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue(true)] bool ADoDelete
    )
    {
        int position;
        // When ADelim differs from this interned literal, both strings are upper-cased so the
        // search ignores case. Null strings are first mapped to an empty string so that ToUpper is
        // never called on null.
        if (Elrevia.Delphi.Units.System.CompareStrings(ADelim, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1093522297))) != 0)
        {
            string delimiter = Elrevia.Delphi.Units.System.CompareStrings(ADelim, null) != 0 ? ADelim.ToUpper() : "";
            string text = Elrevia.Delphi.Units.System.CompareStrings(AStr, null) != 0 ? AStr.ToUpper() : "";
            position = Elrevia.Delphi.Units.System.Pos(delimiter, text);
        }
        else
        {
            position = Elrevia.Delphi.Units.System.Pos(ADelim, AStr);
        }

        string result;
        // Position is 1-based, and 0 means the delimiter was not found.
        if (position == 0)
        {
            result = AStr;
            if (ADoDelete)
            {
                AStr = "";
            }
        }
        else
        {
            result = Elrevia.Delphi.Units.System.Copy(AStr, 1, checked(position - 1));
            if (ADoDelete)
            {
                int delimiterLength = ADelim == null ? 0 : ADelim.Length;
                // The remainder starts just past the whole delimiter, so a multi-character
                // delimiter is removed completely.
                AStr = Elrevia.Delphi.Units.System.Copy(AStr, checked(position + delimiterLength), int.MaxValue);
            }
        }

        return result;
    }

    /// <summary>
    /// Passing ACaseSensitive as false hands the work to ExtractToken. Otherwise the same split is
    /// done with an exact Pos search on the unchanged strings.
    /// </summary>
    internal static string ExtractField
    (
        ref string AStr, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue(" ")] string ADelim,
        [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue(true)] bool ADelete,
        [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue(true)] bool ACaseSensitive
    )
    {
        if (!ACaseSensitive)
        {
            return ExtractToken(ref AStr, ADelim, ADelete);
        }

        int position = Elrevia.Delphi.Units.System.Pos(ADelim, AStr);

        string result;
        if (position == 0)
        {
            result = AStr;
            if (ADelete)
            {
                AStr = "";
            }
        }
        else
        {
            result = Elrevia.Delphi.Units.System.Copy(AStr, 1, checked(position - 1));
            if (ADelete)
            {
                int delimiterLength = ADelim == null ? 0 : ADelim.Length;
                AStr = Elrevia.Delphi.Units.System.Copy(AStr, checked(position + delimiterLength), int.MaxValue);
            }
        }

        return result;
    }

    internal static byte FindMonthIndex([System.Runtime.InteropServices.In] string name)
    {
        string upperName;
        if (Elrevia.Delphi.Units.System.CompareStrings(name, null) != 0)
        {
            upperName = name.ToUpper();
        }
        else
        {
            upperName = "";
        }

        // IndexOf returns -1 for no match, so the result is 0 for an unknown or null name and
        // 1-based otherwise.
        return (byte)(System.Array.IndexOf(UpperMonthNames, upperName) + 1);
    }

    internal static byte FindWeekdayIndex([System.Runtime.InteropServices.In] string name)
    {
        string upperName;
        if (Elrevia.Delphi.Units.System.CompareStrings(name, null) != 0)
        {
            upperName = name.ToUpper();
        }
        else
        {
            upperName = "";
        }

        return (byte)(System.Array.IndexOf(UpperWeekdayNames, upperName) + 1);
    }

    internal static void ParseDay([System.Runtime.InteropServices.In] ref string value, [System.Runtime.InteropServices.In] ref DateTokens tokens)
    {
        // A day field that is not numeric becomes 1, and leading whitespace is trimmed so the next
        // field starts cleanly.
        tokens.Day = (ushort)Elrevia.Vcl.Units.SysUtils.StrToIntDef(ExtractField(ref value, tokens.ADelim, true, true), 1);
        value = Elrevia.Vcl.Units.SysUtils.TrimLeft(value);
    }

    internal static void ParseMonth([System.Runtime.InteropServices.In] ref string value, [System.Runtime.InteropServices.In] ref DateTokens tokens)
    {
        // An unknown month name gives 0. If EncodeDate then throws, ParseInternetDate catches it
        // and returns 0.
        tokens.Month = FindMonthIndex(ExtractField(ref value, tokens.ADelim, true, true));
        value = Elrevia.Vcl.Units.SysUtils.TrimLeft(value);
    }

    /// <summary>
    /// Reads a date and optional time from value and consumes what it reads, leaving the rest, such
    /// as a zone, in value. Empty input, or any exception while parsing, gives 0; after an
    /// exception value may be partly consumed.
    /// </summary>
    internal static Elrevia.Delphi.TDateTime ParseInternetDate(ref string value)
    {
        DateTokens tokens = default;
        Elrevia.Delphi.TDateTime result = 0;
        value = Elrevia.Vcl.Units.SysUtils.Trim(value);
        if ((value?.Length ?? 0) != 0)
        {
            try
            {
                // A leading weekday name is skipped, up to the delimiter, before the date fields
                // are read.
                if (FindWeekdayIndex(Elrevia.Delphi.Units.System.Copy(value, 1, 3)) > 0)
                {
                    ExtractField(ref value, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1085499703)), true, true);
                    value = Elrevia.Vcl.Units.SysUtils.TrimLeft(value);
                }

                bool useFirstDelimiter;
                // The delimiter for the day and month fields is chosen by comparing where two
                // literals first occur in value.
                if (Elrevia.Delphi.Units.System.Pos(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1053463454)), value) > 1)
                {
                    useFirstDelimiter = Elrevia.Delphi.Units.System.Pos(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 843496107)), value) < Elrevia.Delphi.Units.System.Pos(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 740905219)), value);
                }
                else
                {
                    useFirstDelimiter = false;
                }

                if (useFirstDelimiter)
                {
                    tokens.ADelim = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1119014307));
                }
                else
                {
                    tokens.ADelim = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1144620286));
                }

                // This peek passes false for deletion, so value is not changed. A first field that
                // is not a month name means day comes before month; otherwise the month is read
                // first.
                if (FindMonthIndex(ExtractField(ref value, tokens.ADelim, false, true)) <= 0)
                {
                    ParseDay(ref value, ref tokens);
                    ParseMonth(ref value, ref tokens);
                }
                else
                {
                    ParseMonth(ref value, ref tokens);
                    ParseDay(ref value, ref tokens);
                }

                string token = ExtractField(ref value, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 433519400)), true, true);
                ushort year = (ushort)Elrevia.Vcl.Units.SysUtils.StrToIntDef(token, 1900);
                // A value of 1900 is taken to mean the token was not a number. In that case the
                // rest of value is read as the year, and the token is put back as value so a time
                // that came before the year is still parsed below.
                if (year == 1900)
                {
                    year = (ushort)Elrevia.Vcl.Units.SysUtils.StrToIntDef(value, 1900);
                    value = token;
                }

                // Two-digit years pivot at 80: "05" gives 2005, and "94" gives 1994.
                if (year < 80)
                {
                    year = checked((ushort)(year + 2000));
                }
                else if (year < 100)
                {
                    year = checked((ushort)(year + 1900));
                }

                result = Elrevia.Vcl.Units.SysUtils.EncodeDate(year, tokens.Month, tokens.Day);

                // The time is read only when this marker occurs in value. Hours, minutes and
                // seconds missing from the time part default to 0, and the time fraction is added
                // to the date.
                if (Elrevia.Delphi.Units.System.Pos(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 231546389)), value) > 0)
                {
                    string timePart = ExtractField(ref value, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 420819284)), true, true);
                    ushort hour = (ushort)Elrevia.Vcl.Units.SysUtils.StrToIntDef(ExtractField(ref timePart, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 951040846)), true, true), 0);
                    ushort minute = (ushort)Elrevia.Vcl.Units.SysUtils.StrToIntDef(ExtractField(ref timePart, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2144804024)), true, true), 0);
                    ushort second = (ushort)Elrevia.Vcl.Units.SysUtils.StrToIntDef(ExtractField(ref timePart, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1645125061)), true, true), 0);
                    result = (Elrevia.Delphi.TDateTime)(result + Elrevia.Vcl.Units.SysUtils.EncodeTime(hour, minute, second, 0));
                }

                value = Elrevia.Vcl.Units.SysUtils.TrimLeft(value);
            }
            catch (System.Exception ex)
            {
                // LastException is set and then cleared, so the failure only shows as a result of
                // 0.
                object exceptionObject = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.LastException = exceptionObject;
                result = 0;
                Elrevia.Delphi.Units.System.LastException = null;
            }
        }

        return result;
    }

    /// <summary>
    /// Reads a numeric offset from the first five characters of the trimmed zone, as a sign, two
    /// hour digits and two minute digits. Example: "+0130" gives 1 hour 30 minutes, and "-0500"
    /// gives minus 5 hours. Zone names with no sign, such as "GMT", give 0, and non-numeric digits
    /// make StrToInt throw, which is caught and also gives 0.
    /// </summary>
    internal static Elrevia.Delphi.TDateTime ParseZoneOffset(string zone)
    {
        Elrevia.Delphi.TDateTime result = 0;
        string offset = Elrevia.Delphi.Units.System.Copy(Elrevia.Vcl.Units.SysUtils.Trim(zone), 1, 5);
        int length = offset == null ? 0 : offset.Length;
        if (length > 0 && (offset[0] == '+' || offset[0] == '-'))
        {
            try
            {
                ushort hours = (ushort)Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Delphi.Units.System.Copy(offset, 2, 2));
                ushort minutes = (ushort)Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Delphi.Units.System.Copy(offset, 4, 2));
                result = Elrevia.Vcl.Units.SysUtils.EncodeTime(hours, minutes, 0, 0);
                if (offset[0] == '-')
                {
                    result = -result;
                }
            }
            catch (System.Exception ex)
            {
                object exceptionObject = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.LastException = exceptionObject;
                result = 0;
                Elrevia.Delphi.Units.System.LastException = null;
            }
        }

        return result;
    }

    internal static Elrevia.Delphi.TDateTime GetTimeZoneBias()
    {
        // With bias fixed at 120 minutes, hours is 2 and minutes is 0. Because the bias is
        // positive, the result is minus two hours, expressed as a day fraction.
        int bias = 120;
        ushort hours = (ushort)(System.Math.Abs(bias) / 60);
        ushort minutes = (ushort)(System.Math.Abs(bias) % 60);
        Elrevia.Delphi.TDateTime result = Elrevia.Vcl.Units.SysUtils.EncodeTime(hours, minutes, 0, 0);
        if (bias > 0)
        {
            result = 0 - result;
        }

        return result;
    }

    /// <summary>
    /// After ParseInternetDate, S holds only the unparsed tail, and at least five characters are
    /// needed to read an offset. Example: "... 10:00:00 +0100" gives 10:00 minus one hour, then the
    /// bias of minus two hours, giving 07:00.
    /// </summary>
    public static Elrevia.Delphi.TDateTime GMTToLocalDateTime(string S)
    {
        Elrevia.Delphi.TDateTime result = ParseInternetDate(ref S);
        Elrevia.Delphi.TDateTime offset;
        if ((S?.Length ?? 0) >= 5)
        {
            offset = ParseZoneOffset(S);
        }
        else
        {
            offset = 0;
        }

        // Adding the absolute value of a negative offset is the same as subtracting it, so both
        // branches remove the offset from the parsed time.
        if ((double)offset < 0)
        {
            result = result + System.Math.Abs((double)offset);
        }
        else
        {
            result = (Elrevia.Delphi.TDateTime)(result - offset);
        }

        result = (Elrevia.Delphi.TDateTime)(result + GetTimeZoneBias());
        return result;
    }

    /// <summary>
    /// The zone text left in Value is ignored, so the date and time are returned as written, or 0
    /// when parsing fails.
    /// </summary>
    public static Elrevia.Delphi.TDateTime StrInternetToDateTime(string Value)
    {
        Elrevia.Delphi.TDateTime c = ParseInternetDate(ref Value);
        return c;
    }

    public static void Initialize()
    {
    }
    #endregion
}
