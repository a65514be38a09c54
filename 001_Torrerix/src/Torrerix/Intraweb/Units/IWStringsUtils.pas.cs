/*
 * String and string-list helpers that work with 1-based positions from Pos, where 0 means not
 * found, and pass positions and counts to the eat and eaw routines. Some methods edit a TStrings
 * in place: ParseCommaString splits quoted comma text into it, InvParseCommaString joins it back,
 * and the two Remove methods drop blank lines. The FilterChars family keeps only the characters
 * that occur in a filter string. The only shared state is the lazily built TextFilterChars cache.
 */
namespace Torrerix.Intraweb.Units
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl;

    public sealed partial class SWStrings
    {
        /// <summary>
        /// Cache of the 96 characters with codes 32 to 127, filled by the first FilterCharsText
        /// call and reused by every later call.
        /// </summary>
        internal static string TextFilterChars;

        /// <summary>
        /// Runs the class constructors of the three units these helpers call before Initialize
        /// runs, so their static setup comes first.
        /// </summary>
        static SWStrings()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            Initialize();
        }

        public static string ElimNullChars([System.Runtime.InteropServices.InAttribute()] string AData)
        {
            int I;
            string Result = AData;
            while (true)
            {
                I = Elrevia.Delphi.Units.System.Pos(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 692346333)), Result);
                if (I == 0)
                {
                    break;
                }
                Elrevia.Delphi.Units.System.eaw(ref Result, I, 1);
            }
            return Result;

        }

        public static string LastChar([System.Runtime.InteropServices.InAttribute()] string AValue)
        {
            string Result;
            // For a null or empty AValue the position passed is 0.
            Result = Elrevia.Delphi.Units.System.eat(AValue, AValue?.Length ?? 0, 1);
            return Result;

        }

        public static string InvParseCommaString(TStrings slst)
        {
            string LResult = "";
            // An empty list gives LCnt of -1, so the loop body never runs.
            int LCnt = checked(slst.Count - 1);
            for (int LPos = 0; LPos <= LCnt; LPos++)
            {
                LResult = string.Concat(LResult, slst.get_Strings(LPos)
                        , string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1761512119)));
            }
            // The count is one less than the joined length, which leaves out the separator
            // appended after the last item. With an empty list, the count passed here is -1.
            LResult = Elrevia.Delphi.Units.System.eat(LResult, 1, checked((LResult?.Length ?? 0) - 1));
            return LResult;
        }

        public static void ParseCommaString(TStrings slst, [System.Runtime.InteropServices.InAttribute()] string strIn)
        {
            int LCount, LEndPos, LStartPos;
            // Counts the quote characters seen in the current field. A comma splits the field
            // unless exactly one quote has been seen, so in a,"b,c",d the comma inside the quotes
            // is kept and the field "b,c" is produced. After a closing quote the count is 2, so
            // the next comma splits again.
            int lInQuoteCount = 0;
            LCount = 1;
            int LLength = strIn != null ? strIn.Length : 0;
            slst.Clear();
            while (LCount <= LLength)
            {
                LStartPos = LCount;
                // LEndPos and LCount advance together, so when the inner loop stops, LEndPos is
                // the index of the comma or LLength+1.
                LEndPos = LStartPos;
                while (LCount <= LLength)
                {
                    if (strIn[checked(LCount - 1)] == '"')
                    {
                        lInQuoteCount = checked(lInQuoteCount + 1);
                    }
                    if (strIn[checked(LCount - 1)] == ',' && lInQuoteCount != 1)
                    {
                        break;
                    }
                    LEndPos = checked(LEndPos + 1);
                    LCount = checked(LCount + 1);
                }
                // The field runs from LStartPos for LEndPos-LStartPos characters, which excludes
                // the comma. It is trimmed, and it is added only when eah against the empty string
                // is nonzero.
                string LOut = Elrevia.Vcl.Units.SysUtils.Trim(Elrevia.Delphi.Units.System.eat(strIn, LStartPos, checked(LEndPos - LStartPos)));
                if (Elrevia.Delphi.Units.System.eah(LOut, "") != 0)
                {
                    slst.Add(LOut);
                }
                // Moving to LEndPos+1 steps past the comma. The quote count is reset so each field
                // starts unquoted.
                LCount = checked(LEndPos + 1);
                lInQuoteCount = 0;
            }
        }

        public static string Pluck([System.Runtime.InteropServices.InAttribute()] string psSearchIn, string psStart, string psEnd, [System.Runtime.InteropServices.InAttribute()] bool pbIgnoreCase)
        {
            int LpntStart, LpntEnd;
            string LResult;
            string LSearchIn;
            if (pbIgnoreCase)
            {
                LSearchIn = Elrevia.Delphi.Units.System.eah(psSearchIn, null) != 0 ? psSearchIn.ToUpper() : "";
                psStart = Elrevia.Delphi.Units.System.eah(psStart, null) != 0 ? psStart.ToUpper() : "";
                psEnd = Elrevia.Delphi.Units.System.eah(psEnd, null) != 0 ? psEnd.ToUpper() : "";
            }
            else
            {
                LSearchIn = psSearchIn;
            }
            LResult = "";
            LpntStart = Elrevia.Delphi.Units.System.Pos(psStart, LSearchIn);
            // psEnd is searched for in the text after the start marker, and adding LpntStart
            // converts that relative position back toward the full string.
            LpntEnd = checked(Elrevia.Delphi.Units.System.Pos(psEnd, Elrevia.Delphi.Units.System.eat(LSearchIn, checked(LpntStart + (psStart?.Length ?? 0)), int.MaxValue)) + LpntStart);
            // Text is taken only when this sum is positive. Otherwise the result stays empty.
            if (checked(LpntStart + LpntEnd) > 0)
            {
                LResult = Elrevia.Delphi.Units.System.eat(psSearchIn, checked(LpntStart + (psStart?.Length ?? 0)), checked(checked(LpntEnd - LpntStart) - 1));
            }
            return LResult;
        }

        public static string AddBackSlash([System.Runtime.InteropServices.InAttribute()] string S)
        {
            string LResult = S;
            string LLast = Elrevia.Delphi.Units.System.eat(LResult, LResult?.Length ?? 0, 1);
            // The constant is appended only when eah against the last character is nonzero, and
            // the last character is taken at position Length, which is 0 for an empty S.
            if (Elrevia.Delphi.Units.System.eah(LLast, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1096894222))) != 0)
            {
                LResult = LResult + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2006457));
            }
            return LResult;
        }

        public static string Fetch(ref string s1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValue(" ")] string asDelim, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValue(true)] bool ADelete, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValue(true)] bool ACaseSensitive)
        {
            int iPos;
            string Result;
            string sDelimiter, sSearchIn;
            if (ACaseSensitive)
            {
                sDelimiter = asDelim;
                sSearchIn = s1;
            }
            else
            {
                sDelimiter = Elrevia.Delphi.Units.System.eah(asDelim, null) != 0 ? asDelim.ToUpper() : "";
                sSearchIn = Elrevia.Delphi.Units.System.eah(s1, null) != 0 ? s1.ToUpper() : "";
            }
            // When ACaseSensitive is false, both the delimiter and the text are upper-cased for
            // this search, but the text that is returned or cut still comes from the original s1.
            iPos = Elrevia.Delphi.Units.System.Pos(sDelimiter, sSearchIn);
            if (iPos == 0)
            {
                // When there is no delimiter, the whole input is the token. With ADelete set, s1
                // is emptied, so repeated calls drain it.
                Result = s1;
                if (ADelete)
                {
                    s1 = "";
                }
            }
            else
            {
                Result = Elrevia.Delphi.Units.System.eat(s1, 1, checked(iPos - 1));
                if (ADelete)
                {
                    Elrevia.Delphi.Units.System.eaw(ref s1, 1, checked(checked(iPos + (sDelimiter?.Length ?? 0)) - 1));
                }
            }
            return Result;
        }

        public static string TrimWhiteSpace([System.Runtime.InteropServices.InAttribute()] string psString)
        {
            string result = psString;
            // Every character with code 32 or below counts as white space, which includes the
            // control characters as well as the space.
            while ((result?.Length ?? 0) > 0 && result[0] <= ' ')
            {
                Elrevia.Delphi.Units.System.eaw(ref result, 1, 1);
            }
            while ((result?.Length ?? 0) > 0 && result[checked(result.Length - 1)] <= ' ')
            {
                result = result.Substring(0, checked(result.Length - 1));
            }
            return result;
        }

        public static string FilterCharsAlphaNumeric([System.Runtime.InteropServices.InAttribute()] string AInput)
        {
            string Result;
            Result = FilterChars(AInput, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 887431009))
                    );
            return Result;

        }

        public static string FilterChars([System.Runtime.InteropServices.InAttribute()] string AInput, [System.Runtime.InteropServices.InAttribute()] string AFilter)
        {
            string Result = AInput;
            // The loop walks from the last index down to 1, so each index I-1 read from Result
            // stays within the part that eaw calls at higher positions have not reached.
            for (int I = AInput?.Length ?? 0; I >= 1; I--)
            {
                if (Elrevia.Delphi.Units.System.Pos(Elrevia.Delphi.Units.System.ebf(Result[checked(I - 1)]), AFilter) == 0)
                {
                    Elrevia.Delphi.Units.System.eaw(ref Result, I, 1);
                }
            }
            return Result;
        }

        public static string FilterCharsText([System.Runtime.InteropServices.InAttribute()] string AInput)
        {
            if ((TextFilterChars?.Length ?? 0) == 0)
            {
                if (TextFilterChars == null)
                {
                    TextFilterChars = string.Empty;
                }
                if (96 > TextFilterChars.Length)
                {
                    TextFilterChars = TextFilterChars.PadRight(96);
                }
                else
                {
                    TextFilterChars = TextFilterChars.Substring(0, 96);
                }
                // 127-32+1 gives 96 codes, and c-32 maps them to offsets 0 through 95 in the
                // padded string.
                for (int c = 32; c <= 127; c++)
                {
                    Elrevia.Delphi.Units.System.eay(ref TextFilterChars, checked(c - 32), (char)c);
                }
            }
            string LChars = FilterChars(AInput, TextFilterChars);
            return LChars;
        }

        public static void RemoveTrailingEmptyLines(TStrings AStrings)
        {
            // The Count>0 test is checked first, so an empty list stops the loop before any line
            // is read. Lines are trimmed before comparison, so lines that hold only spaces also
            // count as empty.
            while (AStrings.Count > 0
                && Elrevia.Delphi.Units.System.eah(Elrevia.Vcl.Units.SysUtils.Trim(AStrings.get_Strings(
                  checked(AStrings.Count - 1))), "") == 0)
            {
                AStrings.Delete(checked(AStrings.Count - 1));
            }
        }

        /// <summary>
        /// Removes all blank lines from the list.
        /// </summary>
        /// <param name="AStrings">The list to clean.</param>
        public static void RemoveEmptyLines(TStrings AStrings)
        {
            string LTrimLines, LEmpty;
            // Walking backward keeps the indexes still to be visited valid after each Delete.
            for (int LCount = checked(AStrings.Count - 1); LCount >= 0; LCount--)
            {
                LTrimLines = Elrevia.Vcl.Units.SysUtils.Trim(AStrings.get_Strings(LCount));
                LEmpty = "";
                if (Elrevia.Delphi.Units.System.eah(LTrimLines, LEmpty) == 0)
                {
                    AStrings.Delete(LCount);
                }
            }
        }

        /// <summary>
        /// Called by the static constructor after the unit constructors have run. It has no body.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
