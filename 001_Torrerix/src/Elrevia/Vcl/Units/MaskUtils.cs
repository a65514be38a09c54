/*
 * Parses and applies edit masks: a mask string whose characters mark required or optional input
 * positions, fixed literals, case and direction directives and, in its last four characters,
 * ';'-separated fields that give a save flag and a blank character. MaskGetCharType classifies one
 * 1-based mask position, and every other method builds on it for directives, field parsing and
 * offset conversion. FormatMaskText picks a formatting path from the save flag: MaskDoFormatText
 * inserts literals into raw input, while PadInputLiterals takes text that already holds literals
 * and pads or trims each run between them to the mask's width. The shared settings are three
 * mutable static characters set in the static constructor.
 */
using System.Data.SqlTypes;
using System.Resources;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.CompilerServices;
namespace Elrevia.Vcl.Units
{
    public sealed class MaskUtils
    {
        /// <summary>
        /// MaskGetCharType reports '!', '&gt;', '&lt;' and an unescaped '\' as mcDirective. These
        /// characters take up no position in the displayed text.
        /// </summary>
        public const char mDirReverse = '!';
        public const char mDirUpperCase = '>';
        public const char mDirLowerCase = '<';
        public const char mDirLiteral = '\\';
        /// <summary>
        /// The uppercase letters and '0' are required positions (mcMask). Their lowercase forms,
        /// '9' and '#' are optional positions (mcMaskOpt).
        /// </summary>
        public const char mMskAlpha = 'L';
        public const char mMskAlphaOpt = 'l';
        public const char mMskAlphaNum = 'A';
        public const char mMskAlphaNumOpt = 'a';
        public const char mMskAscii = 'C';
        public const char mMskAsciiOpt = 'c';
        public const char mMskNumeric = '0';
        public const char mMskNumericOpt = '9';
        public const char mMskNumSymOpt = '#';
        /// <summary>
        /// ':' and '/' are mcIntlLiteral and are shown as the first character of
        /// SysUtils.TimeSeparator or SysUtils.DateSeparator.
        /// </summary>
        public const char mMskTimeSeparator = ':';
        public const char mMskDateSeparator = '/';
        public static char DefaultBlank;
        /// <summary>
        /// Recognized as a field separator only within the mask's last four positions.
        /// </summary>
        public static char MaskFieldSeparator;
        /// <summary>
        /// If the character right after the first of two trailing separators equals this,
        /// MaskGetMaskSave returns false.
        /// </summary>
        public static char MaskNoSave;
        /// <summary>
        /// Forces the Delphi System and SysUtils static constructors to run, so the separators that
        /// MaskIntlLiteralToChar reads are set up before any mask call.
        /// </summary>
        static MaskUtils()
        {
            MaskUtils.DefaultBlank = '_';
            MaskUtils.MaskFieldSeparator = ';';
            MaskUtils.MaskNoSave = '0';
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            Initialize();
        }
        /// <summary>
        /// Classifies the character at 1-based MaskOffset. The branch order matters: escaping is
        /// checked before field parsing, which is checked before the character's own meaning.
        /// </summary>
        public static TMaskCharType MaskGetCharType([In] string EditMask, int MaskOffset)
        {
            // A character that matches none of the branches below, such as a space or '-', stays
            // mcLiteral.
            TMaskCharType result = TMaskCharType.mcLiteral;
            char maskChar = '\0';
            int maskLength = EditMask == null ? 0 : EditMask.Length;
            if (MaskOffset <= maskLength)
                maskChar = EditMask[MaskOffset - 1];
            if (MaskOffset > maskLength)
                result = TMaskCharType.mcNone;
            else if (MaskOffset > 1 && EditMask[MaskOffset - 2] == mDirLiteral
                && !(MaskOffset > 2 && EditMask[MaskOffset - 3] == mDirLiteral))
                result = TMaskCharType.mcLiteral;
            else if (maskChar == MaskFieldSeparator && maskLength >= 4 && MaskOffset > maskLength - 4)
                result = TMaskCharType.mcFieldSeparator;
            else if (maskLength >= 4 && MaskOffset > maskLength - 4 && MaskOffset > 1
                && EditMask[MaskOffset - 2] == MaskFieldSeparator
                && !(MaskOffset > 2 && EditMask[MaskOffset - 3] == mDirLiteral))
                result = TMaskCharType.mcField;
            else if (maskChar == mMskDateSeparator || maskChar == mMskTimeSeparator)
                result = TMaskCharType.mcIntlLiteral;
            else if (maskChar == mDirReverse || maskChar == mDirLowerCase || maskChar == mDirUpperCase || maskChar == mDirLiteral)
                result = TMaskCharType.mcDirective;
            else if (maskChar == mMskNumSymOpt || maskChar == mMskNumericOpt || maskChar == mMskAlphaNumOpt || maskChar == mMskAsciiOpt || maskChar == mMskAlphaOpt)
                result = TMaskCharType.mcMaskOpt;
            else if (maskChar == mMskNumeric || maskChar == mMskAlphaNum || maskChar == mMskAscii || maskChar == mMskAlpha)
                result = TMaskCharType.mcMask;
            return result;
        }
        /// <summary>
        /// '!' anywhere in the mask sets reverse direction. Case directives count only when they
        /// lie before MaskOffset, and a later one overrides an earlier one.
        /// </summary>
        public static TMaskDirectives MaskGetCurrentDirectives([In] string EditMask, int MaskOffset)
        {
            TMaskDirectives result = default(TMaskDirectives);
            int maskLength = EditMask == null ? 0 : EditMask.Length;
            for (int i = 1; i <= maskLength; i++)
            {
                char maskChar = EditMask[i - 1];
                if (maskChar == mDirReverse)
                {
                    result |= TMaskDirectives.mdReverseDir;
                }
                else if (maskChar == mDirUpperCase && i < MaskOffset)
                {
                    result &= ~TMaskDirectives.mdLowerCase;
                    // A '>' right after '<' clears lowercase without setting uppercase, so "<>"
                    // turns case conversion off.
                    if (!(i > 1 && EditMask[i - 2] == mDirLowerCase))
                        result |= TMaskDirectives.mdUpperCase;
                }
                else if (maskChar == mDirLowerCase && i < MaskOffset)
                {
                    result &= ~TMaskDirectives.mdUpperCase;
                    result |= TMaskDirectives.mdLowerCase;
                }
            }
            // Also flags the target position itself when it holds an escaped or plain literal
            // character.
            if (MaskGetCharType(EditMask, MaskOffset) == TMaskCharType.mcLiteral)
                result |= TMaskDirectives.mdLiteralChar;
            return result;
        }
        /// <summary>
        /// Only '/' and ':' are translated. Any other character is returned unchanged.
        /// </summary>
        public static char MaskIntlLiteralToChar(char IChar)
        {
            char result;
            switch (IChar)
            {
                case '/':
                    result = SysUtils.DateSeparator[0];
                    break;
                case ':':
                    result = SysUtils.TimeSeparator[0];
                    break;
                default:
                    result = IChar;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Builds display text from raw input that has no literals. Each literal in the mask is
        /// inserted, each mask position uses up one input character or adds Blank, and directives
        /// and field characters are skipped.
        /// </summary>
        public static string MaskDoFormatText([In] string EditMask, [In] string Value, char Blank)
        {
            string result = Value;
            TMaskDirectives directives = MaskGetCurrentDirectives(EditMask, 1);
            int maskLength = EditMask == null ? 0 : EditMask.Length;
            int offset;
            int maskOffset;
            TMaskCharType charType;
            // The direction comes from a '!' anywhere in the mask, because the directives are read
            // at offset 1.
            if ((directives & TMaskDirectives.mdReverseDir) == 0)
            {
                offset = 1;
                // With mask "00/00;0;_" and Value "1224": positions 1 and 2 move offset to 3, the
                // '/' is inserted there to give "12/24", and positions 4 and 5 use up the rest.
                for (maskOffset = 1; maskOffset <= maskLength; maskOffset++)
                {
                    charType = MaskGetCharType(EditMask, maskOffset);
                    if (charType == TMaskCharType.mcLiteral || charType == TMaskCharType.mcIntlLiteral)
                    {
                        result = Elrevia.Delphi.Units.System.SubString(result, 1, offset - 1)
                            + Elrevia.Delphi.Units.System.CharToString(MaskIntlLiteralToChar(EditMask[maskOffset - 1]))
                            + Elrevia.Delphi.Units.System.SubString(result, offset, (result == null ? 0 : result.Length) - offset + 1);
                        offset++;
                    }
                    else if (charType == TMaskCharType.mcMask || charType == TMaskCharType.mcMaskOpt)
                    {
                        // Input shorter than the mask is padded on the right with Blank.
                        if (offset > (result == null ? 0 : result.Length))
                            result = result + Elrevia.Delphi.Units.System.CharToString(Blank);
                        offset++;
                    }
                }
            }
            else
            {
                // Walks the mask from right to left, with offset pointing at the last input
                // character not yet matched. This right-aligns the input.
                offset = result == null ? 0 : result.Length;
                for (int i = 0; i <= maskLength - 1; i++)
                {
                    maskOffset = maskLength - i;
                    charType = MaskGetCharType(EditMask, maskOffset);
                    if (charType == TMaskCharType.mcLiteral || charType == TMaskCharType.mcIntlLiteral)
                    {
                        // The literal goes after position offset, before the suffix already
                        // processed. offset stays the same because the literal sits to the right
                        // of the unmatched characters.
                        result = Elrevia.Delphi.Units.System.SubString(result, 1, offset)
                            + Elrevia.Delphi.Units.System.CharToString(MaskIntlLiteralToChar(EditMask[maskOffset - 1]))
                            + Elrevia.Delphi.Units.System.SubString(result, offset + 1, (result == null ? 0 : result.Length) - offset);
                    }
                    else if (charType == TMaskCharType.mcMask || charType == TMaskCharType.mcMaskOpt)
                    {
                        // Once the input runs out, Blank is prepended. For example, "!000" with
                        // "5" gives "  5" when Blank is a space.
                        if (offset < 1)
                            result = Elrevia.Delphi.Units.System.CharToString(Blank) + result;
                        else
                            offset--;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Scans the last five positions from the end for up to two field separators. It uses the
        /// leftmost one found, or the only one, and checks the character after it. Returns true
        /// when the mask is shorter than 4 or has no separator.
        /// </summary>
        public static bool MaskGetMaskSave([In] string EditMask)
        {
            bool result = true;
            int maskLength = EditMask == null ? 0 : EditMask.Length;
            if (maskLength >= 4)
            {
                int firstSeparator = -1;
                int secondSeparator = -1;
                int i = maskLength;
                do
                {
                    if (MaskGetCharType(EditMask, i) == TMaskCharType.mcFieldSeparator)
                    {
                        if (firstSeparator < 0)
                            firstSeparator = i;
                        else
                            secondSeparator = i;
                    }
                    i--;
                } while (i > 0 && i >= maskLength - 4 && secondSeparator < 0);
                if (secondSeparator < 0)
                    secondSeparator = firstSeparator;
                if (secondSeparator > 0 && secondSeparator != maskLength)
                    result = !(EditMask[secondSeparator] == MaskNoSave);
            }
            return result;
        }
        /// <summary>
        /// A custom blank is the last character only when the second-to-last position is a
        /// separator and another separator lies one or two positions before it. For "00/00;0;_"
        /// positions 8 and 6 qualify, so the result is '_'.
        /// </summary>
        public static char MaskGetMaskBlank([In] string EditMask)
        {
            char result = MaskUtils.DefaultBlank;
            int maskLength = EditMask == null ? 0 : EditMask.Length;
            if (maskLength >= 4)
            {
                if (MaskGetCharType(EditMask, maskLength - 1) == TMaskCharType.mcFieldSeparator)
                {
                    if (MaskGetCharType(EditMask, maskLength - 2) == TMaskCharType.mcFieldSeparator
                        || MaskGetCharType(EditMask, maskLength - 3) == TMaskCharType.mcFieldSeparator)
                        result = EditMask[maskLength - 1];
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the 1-based position of the leftmost separator among the last four positions, or
        /// -1. For "00/00;0;_" the result is 6.
        /// </summary>
        public static int MaskGetFldSeparator([In] string EditMask)
        {
            int result = -1;
            int maskLength = EditMask == null ? 0 : EditMask.Length;
            if (maskLength >= 4)
            {
                for (int i = maskLength - 3; i <= maskLength; i++)
                {
                    if (MaskGetCharType(EditMask, i) == TMaskCharType.mcFieldSeparator)
                    {
                        result = i;
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Concatenates the raw mask characters at positions 1 to MaskOffset that take up a display
        /// position. Directives, separators and field characters are dropped. '/' and ':' are not
        /// translated here.
        /// </summary>
        internal static string GetVisibleMaskText([In] string EditMask, int MaskOffset)
        {
            string result = "";
            TMaskCharType charType;
            for (int i = 1; i <= MaskOffset; i++)
            {
                charType = MaskGetCharType(EditMask, i);
                if (charType != TMaskCharType.mcDirective && charType != TMaskCharType.mcFieldSeparator && charType != TMaskCharType.mcField)
                    result = result + Elrevia.Delphi.Units.System.CharToString(EditMask[i - 1]);
            }
            return result;
        }
        /// <summary>
        /// Gives the count of display positions up to and including MaskOffset. In "00/00;0;_",
        /// mask offset 9 gives 5.
        /// </summary>
        public static int MaskOffsetToOffset([In] string EditMask, int MaskOffset)
        {
            string text = GetVisibleMaskText(EditMask, MaskOffset);
            return text == null ? 0 : text.Length;
        }
        /// <summary>
        /// Gives the same result as MaskOffsetToOffset.
        /// </summary>
        public static int MaskOffsetToWideOffset([In] string EditMask, int MaskOffset)
        {
            string text = GetVisibleMaskText(EditMask, MaskOffset);
            return text == null ? 0 : text.Length;
        }
        /// <summary>
        /// Maps a 0-based display offset to a 1-based mask position by counting non-directive
        /// positions until the (Offset+1)-th one. Returns -1 past the end of the display text.
        /// </summary>
        public static int OffsetToMaskOffset([In] string EditMask, int Offset)
        {
            int result;
            int maskLength = EditMask == null ? 0 : EditMask.Length;
            int maxChars = MaskOffsetToOffset(EditMask, maskLength);
            if (Offset > maxChars)
                return -1;
            result = 0;
            int count = Offset;
            // Field characters and separators count here too. For "00/00;0;_", Offset 2 gives 3
            // (the '/') and Offset 5 gives 6. If the loop never breaks, the result is maskLength.
            for (int i = 1; i <= maskLength; i++)
            {
                result++;
                if (MaskGetCharType(EditMask, i) != TMaskCharType.mcDirective)
                {
                    count--;
                    if (count < 0)
                        break;
                }
            }
            return result;
        }
        /// <summary>
        /// Offset is a 0-based display position. The result is false when it lies past the display
        /// text.
        /// </summary>
        public static bool IsLiteralChar([In] string EditMask, int Offset)
        {
            bool result = false;
            int maskOffset = OffsetToMaskOffset(EditMask, Offset);
            if (maskOffset >= 0)
            {
                TMaskCharType charType = MaskGetCharType(EditMask, maskOffset);
                result = charType == TMaskCharType.mcLiteral || charType == TMaskCharType.mcIntlLiteral;
            }
            return result;
        }
        /// <summary>
        /// Makes the 1-based subfield [StartField, StopField) of Value exactly FieldLength
        /// characters long and keeps the text on both sides of it.
        /// </summary>
        internal static string InsertMaskText([In] string EditMask, [In] string Value, int StartField, int StopField, int FieldLength, char Blank)
        {
            string result;
            TMaskDirectives directives;
            int valueLength = Value == null ? 0 : Value.Length;
            if (StopField - StartField < FieldLength)
            {
                directives = MaskGetCurrentDirectives(EditMask, 1);
                int position = StopField - 1;
                // Normal direction pads after the subfield, which left-aligns it. Reverse
                // direction pads before it, which right-aligns it.
                if ((directives & TMaskDirectives.mdReverseDir) != 0)
                    position = StartField - 1;
                result = Elrevia.Delphi.Units.System.SubString(Value, 1, position);
                for (int i = 1; i <= FieldLength - (StopField - StartField); i++)
                    result = result + Elrevia.Delphi.Units.System.CharToString(Blank);
                result = result + Elrevia.Delphi.Units.System.SubString(Value, position + 1, valueLength);
            }
            else if (StopField - StartField > FieldLength)
            {
                directives = MaskGetCurrentDirectives(EditMask, 1);
                // A subfield that is too long keeps its last FieldLength characters in reverse
                // mode and its first FieldLength otherwise. With StartField 1, StopField 4, Value
                // "123/" and FieldLength 2, the result is "23/" in reverse mode and "12/"
                // otherwise.
                if ((directives & TMaskDirectives.mdReverseDir) != 0)
                    result = Elrevia.Delphi.Units.System.SubString(Value, 1, StartField - 1)
                        + Elrevia.Delphi.Units.System.SubString(Value, StopField - FieldLength, valueLength);
                else
                    result = Elrevia.Delphi.Units.System.SubString(Value, 1, StartField + FieldLength - 1)
                        + Elrevia.Delphi.Units.System.SubString(Value, StopField, valueLength);
            }
            else
                result = Value;
            return result;
        }
        /// <summary>
        /// Takes text that already contains literals and aligns each run between literals to the
        /// width the mask gives it. Spaces at input positions then become Blank.
        /// </summary>
        public static string PadInputLiterals([In] string EditMask, [In] string Value, char Blank)
        {
            int lastLiteral = 0;
            string result = Value;
            int maskLength = EditMask == null ? 0 : EditMask.Length;
            TMaskCharType charType;
            for (int maskOffset = 1; maskOffset <= maskLength; maskOffset++)
            {
                charType = MaskGetCharType(EditMask, maskOffset);
                if (charType == TMaskCharType.mcLiteral || charType == TMaskCharType.mcIntlLiteral)
                {
                    // offset is the literal's 1-based display position, so the run before it must
                    // be offset - (lastLiteral + 1) characters long.
                    int offset = MaskOffsetToOffset(EditMask, maskOffset);
                    int endSubField = (result == null ? 0 : result.Length) + 1;
                    int resultLength = result == null ? 0 : result.Length;
                    // Looks for this literal's display character after the previous literal. The
                    // text before it is the subfield. If it is not found, that display character
                    // is appended and the subfield runs to the end.
                    for (int j = lastLiteral + 1; j <= resultLength; j++)
                    {
                        if (result[j - 1] == MaskIntlLiteralToChar(EditMask[maskOffset - 1]))
                        {
                            endSubField = j;
                            break;
                        }
                    }
                    // If the literal is missing from the text, it is appended, so the whole
                    // remaining text becomes the run.
                    if (endSubField > (result == null ? 0 : result.Length))
                        result = result + Elrevia.Delphi.Units.System.CharToString(MaskIntlLiteralToChar(EditMask[maskOffset - 1]));
                    result = InsertMaskText(EditMask, result, lastLiteral + 1, endSubField, offset - (lastLiteral + 1), Blank);
                    // After InsertMaskText the literal sits exactly at display position offset.
                    // For "00/00" and "1/5" with Blank '_', this gives "1_/5" and lastLiteral 3.
                    lastLiteral = offset;
                }
            }
            int maxChars = MaskOffsetToOffset(EditMask, maskLength);
            if ((result == null ? 0 : result.Length) != maxChars)
                result = InsertMaskText(EditMask, result, lastLiteral + 1, (result == null ? 0 : result.Length) + 1, maxChars - lastLiteral, Blank);
            int finalLength = result == null ? 0 : result.Length;
            for (int i = 1; i <= finalLength; i++)
            {
                // i - 1 converts the 1-based string index into the 0-based display offset that
                // IsLiteralChar expects. When Blank is a space, this loop changes nothing.
                if (result[i - 1] == ' ' && !IsLiteralChar(EditMask, i - 1))
                    Elrevia.Delphi.Units.System.SetStringChar(ref result, i - 1, Blank);
            }
            return result;
        }
        /// <summary>
        /// With the save flag set (the default), Value is treated as already holding literals and
        /// is realigned. Otherwise literals are inserted into the raw value. Both paths use a space
        /// as the blank.
        /// </summary>
        public static string FormatMaskText([In] string EditMask, [In] string Value)
        {
            string result;
            if (MaskGetMaskSave(EditMask))
            {
                result = PadInputLiterals(EditMask, Value, ' ');
            }
            else
            {
                result = MaskDoFormatText(EditMask, Value, ' ');
            }
            return result;
        }
        /// <summary>
        /// Called by the static constructor after the defaults are set and the other units'
        /// constructors have run.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
