/*
 * Provides shared static helpers: a pluggable warning hook, writing text to streams, base-36
 * conversion of integers, character-by-character pattern replacement in plain and AnsiString text,
 * and path tests. The static constructor runs the class constructors of the library types these
 * helpers call, then calls InitializeUnits, so first use of any member brings those types up in a
 * fixed order. GWarningProc is the mutable shared state the helpers consult: Warning forwards to
 * it and does nothing while it is null. The three replace routines share one scanning algorithm
 * and differ only in how two characters are compared.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using Torrerix.Intraweb.DB;
using Elrevia.Delphi;
namespace Torrerix.Intraweb.Units
{
    public sealed partial class Utils
    {

        public static int FCount;
        /// <summary>
        /// Delegate that Warning forwards messages to; the static constructor sets it to null, so
        /// warnings are dropped until a caller assigns one.
        /// </summary>
        public static TWarningProc GWarningProc;
        public static string DebugEOL;

        public const string GVersion = "7.2.99";
        public const string GBuildDate = "20050124";

        public const char PathDelimiter = '\\';

        public static bool UnitsInitialized;

        static Utils()
        {
            GWarningProc = null;
            UnitsInitialized = false;

            // Forces each listed type's static constructor to run now and in this sequence, rather
            // than on first touch, so their state exists before InitializeUnits and before any
            // helper below runs.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Win32Native).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(TypesUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ResourceStrings).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SWSystem).TypeHandle);
            Utils.InitializeUnits();
        }

        public static void Warning([In] string AMsg)
        {
            // Checking for null first lets callers issue warnings unconditionally; with no handler
            // installed the message is simply discarded.
            if (GWarningProc != null)
            {
                GWarningProc(AMsg);
            }
        }

        public static string BoolToChar([In] bool AValue)
        {
            string result;
            // SWSystem.iif chooses between two interned constant strings by AValue; as ordinary
            // method arguments, both are computed before the call whatever AValue is.
            result = SWSystem.iif(AValue, string.Intern(StringDecryptor.DecryptString("", 1309869732)), string.Intern(StringDecryptor.DecryptString("", 280726707)));
            return result;
        }

        public static void StreamWrite(

            TStream AStream,

            [In]
            string AData)
        {
            // Null or empty data is skipped entirely, so WriteBuffer is never called for it.
            if (AData != null && AData.Length > 0)
            {
                AStream.WriteBuffer(Elrevia.Delphi.Units.System.BytesOf(AData), AData.Length);
            }
        }

        public static void StreamWriteLn(
            TStream AStream,
            [In,
            DefaultParameterValue("")]
            string AData)
        {
            // A constant suffix is appended before delegating to StreamWrite, so an omitted AData
            // still goes through the same write path.
            StreamWrite(AStream, AData + string.Intern(StringDecryptor.DecryptString("", 1092190079)));
        }

        public static AnsiString ToBase36(long AValue, [DefaultParameterValue(1)] int ADigits)
        {
            AnsiString result = default(AnsiString);
            result.Data = null;

            // Each pass uses the remainder modulo 36 as a zero-based index into the digit table
            // and divides AValue by 36; ean receives the new digit ahead of the bytes built so
            // far. For 75 the first pass takes index 3 and leaves 2, the second takes index 2 and
            // leaves 0. Zero or a negative value skips the loop.
            while (AValue > 0L)
            {
                // The +1 here and the -1 in the index cancel, so the remainder itself, 0 to 35,
                // selects the table character.
                int digit = checked((int)(AValue % 36L + 1L));
                string digits = string.Intern(StringDecryptor.DecryptString("", 1345325793));
                result.Data = Elrevia.Delphi.Units.System.ean(Elrevia.Delphi.Units.System.ebe(digits[digit - 1]), result.Data);
                AValue = AValue / 36L;
            }
            // Pads with byte 48, ASCII '0', passed ahead of the existing bytes until the length
            // reaches ADigits; with the default of 1, an input of zero yields a single such byte.
            while ((result.Data == null ? 0 : result.Data.Length) < ADigits)
            {
                result.Data = Elrevia.Delphi.Units.System.ean(new byte[] { 48 }, result.Data);
            }
            return result;
        }

        public static long FromBase36(string AValue)
        {
            long result = 0L;
            // When eah reports 0 against null, AValue becomes an empty string, so ToLower is not
            // reached and the loop below runs zero times, giving 0.
            if (Elrevia.Delphi.Units.System.eah(AValue, null) == 0)
            {
                AValue = "";
            }
            else
            {
                AValue = AValue.ToLower();
            }
            int count = AValue == null ? 0 : AValue.Length;
            for (int i = 1; i <= count; i++)
            {
                result = checked(result * 36L);
                // Pos gives the 1-based position of the character in the digit string, so
                // subtracting 1 yields its digit value; a character absent from it gives Pos 0 and
                // adds -1. Both steps are checked, so a value too large for a long throws
                // OverflowException.
                result = checked(result + (Elrevia.Delphi.Units.System.Pos(Elrevia.Delphi.Units.System.ebf(AValue[i - 1]), string.Intern(StringDecryptor.DecryptString("", 94476645))) - 1));
            }
            return result;
        }

        public static string IWStringReplace(string source, string oldPattern, string newPattern)
        {
            string @out = default(string);

            // matched counts how many leading pattern characters the latest source characters have
            // matched; those characters stay pending until the match completes, emitting
            // newPattern, or fails.
            int matched = 0;
            int n = source == null ? 0 : source.Length;
            int p = oldPattern == null ? 0 : oldPattern.Length;
            for (int i = 0; i < n; i++)
            {
                string current = Elrevia.Delphi.Units.System.eat(source, i + 1, 1);
                if (Elrevia.Delphi.Units.System.eah(current, Elrevia.Delphi.Units.System.eat(oldPattern, matched + 1, 1)) == 0)
                {
                    matched = matched + 1;
                    if (matched == p)
                    {
                        matched = 0;
                        @out += newPattern;
                    }
                }
                else if (matched <= 0)
                {
                    @out += current;
                }
                else
                {
                    // After a partial match, the pending characters plus the current one are
                    // copied out in one piece from i - matched + 1, and scanning resumes with an
                    // empty match at the next character; the current character is not retried as a
                    // pattern start.
                    @out = string.Concat(@out, Elrevia.Delphi.Units.System.eat(source, i - matched + 1, matched + 1));
                    matched = 0;
                }
            }
            // A partial match still pending at the end of source is flushed unchanged.
            if (matched > 0)
            {
                @out = string.Concat(@out, Elrevia.Delphi.Units.System.eat(source, n - matched + 1, matched));
            }
            // The result starts as null, so an empty or null source returns null rather than an
            // empty string.
            return @out;
        }

        public static AnsiString IWTextReplace(AnsiString source, AnsiString oldPattern, AnsiString newPattern)
        {
            AnsiString result = default(AnsiString);

            int matched = 0;
            // Here p is the source length and n the pattern length, the reverse of the names in
            // the string overload.
            int p = source.Data == null ? 0 : source.Data.Length;
            int n = oldPattern.Data == null ? 0 : oldPattern.Data.Length;
            for (int i = 0; i < p; i++)
            {
                AnsiString current = default(AnsiString);
                AnsiString expected = default(AnsiString);
                current.Data = Elrevia.Delphi.Units.System.eas(source.Data, i + 1, 1);
                expected.Data = Elrevia.Delphi.Units.System.eas(oldPattern.Data, matched + 1, 1);
                // WideCompareText ignores case, so with pattern "ab" and new pattern "Z", source
                // "xABy" becomes "xZy": x is copied, A and B raise matched to 2 and emit Z, y is
                // copied.
                if (Elrevia.Vcl.Units.SysUtils.WideCompareText(Elrevia.Delphi.Units.System.ebj(current.Data), Elrevia.Delphi.Units.System.ebj(expected.Data)) == 0)
                {
                    matched = matched + 1;
                    if (matched == n)
                    {
                        matched = 0;
                        result.Data = Elrevia.Delphi.Units.System.ean(result.Data, newPattern.Data);
                    }
                }
                else if (matched <= 0)
                {
                    result.Data = Elrevia.Delphi.Units.System.ean(result.Data, current.Data);
                }
                else
                {
                    result.Data = Elrevia.Delphi.Units.System.ean(result.Data, Elrevia.Delphi.Units.System.eas(source.Data, i - matched + 1, matched + 1));
                    matched = 0;
                }
            }
            if (matched > 0)
            {
                result.Data = Elrevia.Delphi.Units.System.ean(result.Data, Elrevia.Delphi.Units.System.eas(source.Data, p - matched + 1, matched));
            }
            return result;
        }

        public static string IWTextReplace(string source, string oldPattern, string newPattern)
        {
            string result = default(string);

            int matched = 0;
            int p = source == null ? 0 : source.Length;
            int n = oldPattern == null ? 0 : oldPattern.Length;
            for (int i = 0; i < p; i++)
            {
                string current = Elrevia.Delphi.Units.System.eat(source, i + 1, 1);
                string expected = Elrevia.Delphi.Units.System.eat(oldPattern, matched + 1, 1);
                // Same algorithm as the AnsiString overload, with CompareText doing the
                // case-insensitive test on one-character strings.
                if (Elrevia.Vcl.Units.SysUtils.CompareText(current, expected) == 0)
                {
                    matched = matched + 1;
                    if (matched == n)
                    {
                        matched = 0;
                        result += newPattern;
                    }
                }
                else if (matched <= 0)
                {
                    result = string.Concat(result, current);
                }
                else
                {
                    result = string.Concat(result, Elrevia.Delphi.Units.System.eat(source, i - matched + 1, matched + 1));
                    matched = 0;
                }
            }
            if (matched > 0)
            {
                result = string.Concat(result, Elrevia.Delphi.Units.System.eat(source, p - matched + 1, matched));
            }
            // Null for a null or empty source, as in IWStringReplace.
            return result;
        }

        public static string IncludeURLPathDelimiter(string AURLPath)
        {
            string result = AURLPath;
            int length = AURLPath == null ? 0 : AURLPath.Length;
            // The character at position length is compared with one constant; only when eah
            // returns nonzero is a second constant appended, otherwise the input comes back
            // unchanged.
            if (Elrevia.Delphi.Units.System.eah(Elrevia.Delphi.Units.System.eat(AURLPath, length, 1), string.Intern(StringDecryptor.DecryptString("", 491892978))) != 0)
            {
                result = result + string.Intern(StringDecryptor.DecryptString("", 916752314));
            }
            return result;
        }

        public static bool IsAbsolutePath(ref string APath)
        {
            string driveDir = default(string);
            bool result;

            // A leading path delimiter counts as absolute at once; otherwise a path with no drive
            // part is treated as relative.
            if (Elrevia.Vcl.Units.SysUtils.IsPathDelimiter(APath, 1))
            {
                result = true;
            }
            else if (string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.ExtractFileDrive(APath)))
            {
                result = false;
            }
            else
            {
                string drive = Elrevia.Vcl.Units.SysUtils.ExtractFileDrive(APath);
                // With a drive part, the path is absolute only if the character right after the
                // drive in the directory part is a delimiter.
                result = Elrevia.Vcl.Units.SysUtils.IsPathDelimiter(Elrevia.Vcl.Units.SysUtils.ExtractFileDir(APath), (drive == null ? 0 : drive.Length) + 1);
            }
            // Absolute paths and driveless relative paths return without touching APath; only a
            // path with a drive but no delimiter after it continues.
            if (result || string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.ExtractFileDrive(APath)))
            {
                return result;
            }

            string fileDrive = Elrevia.Vcl.Units.SysUtils.ExtractFileDrive(APath);
            string upperDrive = string.IsNullOrEmpty(fileDrive) ? "" : fileDrive.ToUpper();
            // Subtracting 64 from the uppercased drive letter maps 'A' to 1 and 'C' to 3; dyu
            // receives that number and fills driveDir by ref. The byte cast is checked, so a drive
            // character below 64 throws.
            Elrevia.Delphi.Units.System.dyu(checked((byte)(upperDrive[0] - 64)), ref driveDir);
            // APath is rewritten through ref to driveDir, a constant, then everything after the
            // drive, so for "C:foo" the caller gets driveDir, the constant and "foo", and the
            // method reports true.
            APath = string.Concat(driveDir, string.Intern(StringDecryptor.DecryptString("", 1563581971)), Elrevia.Delphi.Units.System.eat(APath, (fileDrive == null ? 0 : fileDrive.Length) + 1, APath == null ? 0 : APath.Length));
            return true;
        }

        /// <summary>
        /// Its body is empty, so the static constructor's call to it adds nothing beyond the forced
        /// class constructors.
        /// </summary>
        public static void InitializeUnits()
        {
        }

    }
}
