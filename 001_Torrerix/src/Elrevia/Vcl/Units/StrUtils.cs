/*
 * Provides Delphi-style string helpers over .NET strings: substring tests that try an exact pass
 * and then an uppercase retry, replace, match and index helpers over value lists, positional
 * slicing, a buffer search with direction, case and whole-word options, and Soundex phonetic codes
 * with integer packings. Each AnsiString overload passes its Data fields through System.ebj and
 * calls the matching string routine. Where a string comes back, it stores System.ebi of it in a
 * new AnsiString. The static constructor fills the Soundex table and the resemblance hooks before
 * any member is used. SearchBuf's string overload, PosEx and FindDelimiter take and return 1-based
 * positions, while the char-array SearchBuf works 0-based.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl.Units
{
	public sealed class StrUtils
	{
		private struct Defaults
		{
			internal TStringSeachOption SearchOption;

			internal TStringSearchOptions SearchOptions;

			internal TSoundexLength SoundexLength;

			internal TSoundexIntLength SoundexIntLength;

			internal TCompareTextProc CompareTextProc;

			internal char[] Chars;
		}

		static StrUtils()
		{
			// Both hooks start as SoundexProc, so ResemblesText and AnsiResemblesText compare
			// four-character Soundex codes until a caller assigns another delegate.
			ResemblesProc = SoundexProc;
			AnsiResemblesProc = SoundexProc;
			// The table is indexed by character code minus 65, from 'A' up to 'z', which is why it
			// holds 26 + 6 + 26 = 58 entries and why SoundexCodeOf bounds-checks 65 to 122 first.
			SoundexCodes = new sbyte[]
			{
				// 'A'..'Z'
				0, 1, 2, 3, 0, 1, 2, -1, 0, 2,
				2, 4, 5, 5, 0, 1, 2, 6, 2, 3,
				0, 1, -1, 2, 0, 2,
				// '['..'`'
				0, 0, 0, 0, 0, 0,
				// 'a'..'z'
				0, 1, 2, 3, 0, 1, 2, -1, 0, 2,
				2, 4, 5, 5, 0, 1, 2, 6, 2, 3,
				0, 1, -1, 2, 0, 2
			};
			// These force the System and SysUtils class constructors to run before InitializeUnits
			// is called.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			InitializeUnits();
		}
		/// <summary>
		/// The hook is public and writable, so callers may replace the resemblance test; setting it
		/// to null makes ResemblesText return false.
		/// </summary>
		public static TCompareTextProc ResemblesProc;
		public static TCompareTextProc AnsiResemblesProc;
		internal static readonly sbyte[] SoundexCodes;
		public static bool ResemblesText(string AText, string AOther)
		{
			bool result = false;
			if (ResemblesProc != null)
			{
				result = ResemblesProc(AText, AOther);
			}
			return result;
		}
		/// <summary>
		/// Tries an exact Pos search first and only uppercases both strings when it fails; a
		/// positive Pos result counts as found.
		/// </summary>
		public static bool ContainsText(string AText, string ASubText)
		{
			bool num = global::Elrevia.Delphi.Units.System.Pos(ASubText, AText) > 0;
			if (!num)
			{
				num = global::Elrevia.Delphi.Units.System.Pos(SysUtils.UpperCase(ASubText), SysUtils.UpperCase(AText)) > 0;
			}
			return num;
		}
		public static bool ContainsStr(string AText, string ASubText)
		{
			return global::Elrevia.Delphi.Units.System.Pos(ASubText, AText) > 0;
		}
		/// <summary>
		/// Same two-pass pattern as ContainsText, built on StartsStr: exact first, then both sides
		/// uppercased.
		/// </summary>
		public static bool StartsText(string ASubText, string AText)
		{
			bool num = StartsStr(ASubText, AText);
			if (!num)
			{
				num = StartsStr(SysUtils.UpperCase(ASubText), SysUtils.UpperCase(AText));
			}
			return num;
		}
		/// <summary>
		/// Gives false whenever System.eah(AText, null) returns 0, before AText.StartsWith is
		/// reached; otherwise the .NET StartsWith overload decides.
		/// </summary>
		public static bool StartsStr(string ASubText, string AText)
		{
			return global::Elrevia.Delphi.Units.System.eah(AText, null) != 0 && AText.StartsWith(ASubText);
		}
		public static bool EndsText(string ASubText, string AText)
		{
			bool num = EndsStr(ASubText, AText);
			if (!num)
			{
				num = EndsStr(SysUtils.UpperCase(ASubText), SysUtils.UpperCase(AText));
			}
			return num;
		}
		public static bool EndsStr(string ASubText, string AText)
		{
			return global::Elrevia.Delphi.Units.System.eah(AText, null) != 0 && AText.EndsWith(ASubText);
		}
		/// <summary>
		/// Passes rfReplaceAll with rfIgnoreCase to SysUtils.StringReplace; ReplaceStr below
		/// differs only by leaving out rfIgnoreCase.
		/// </summary>
		public static string ReplaceText(string AText, string AFromText, string AToText)
		{
			string result = SysUtils.StringReplace(AText, AFromText, AToText, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			return result;
		}
		public static string ReplaceStr(string AText, string AFromText, string AToText)
		{
			string result = SysUtils.StringReplace(AText, AFromText, AToText, TReplaceFlags.rfReplaceAll);
			return result;
		}
		/// <summary>
		/// True when IndexText finds any value, so its null, empty and ordering rules apply here
		/// too.
		/// </summary>
		public static bool MatchText(string AText, params string[] AValues)
		{
			return IndexText(AText, AValues) != -1;
		}
		public static bool MatchStr(string AText, params string[] AValues)
		{
			return IndexStr(AText, AValues) != -1;
		}
		/// <summary>
		/// Scans AValues in order and returns the index of the first SameText hit, so with
		/// duplicates the earliest wins; a null or empty array, or no hit, gives -1.
		/// </summary>
		public static int IndexText(string AText, params string[] AValues)
		{
			int num = -1;
			int num2 = (AValues != null) ? AValues.Length : 0;
			for (int i = 0; i < num2; i++)
			{
				if (SysUtils.SameText(AText, AValues[i]))
				{
					num = i;
					break;
				}
			}
			return num;
		}
		/// <summary>
		/// Same scan as IndexText, but each value is tested with SameStr instead of SameText.
		/// </summary>
		public static int IndexStr(string AText, params string[] AValues)
		{
			int num = -1;
			int num2 = (AValues != null) ? AValues.Length : 0;
			for (int i = 0; i < num2; i++)
			{
				if (SysUtils.SameStr(AText, AValues[i]))
				{
					num = i;
					break;
				}
			}
			return num;
		}
		public static bool AnsiResemblesText([In] Elrevia.Delphi.AnsiString AText, [In] Elrevia.Delphi.AnsiString AOther)
		{
			bool result = AnsiResemblesText(global::Elrevia.Delphi.Units.System.ebj(AText.Data), global::Elrevia.Delphi.Units.System.ebj(AOther.Data));
			return result;
		}
		public static bool AnsiResemblesText(string AText, string AOther)
		{
			bool result = false;
			if (AnsiResemblesProc != null)
			{
				result = AnsiResemblesProc(AText, AOther);
			}
			return result;
		}
		public static bool AnsiContainsText([In] Elrevia.Delphi.AnsiString AText, [In] Elrevia.Delphi.AnsiString ASubText)
		{
			bool result = ContainsText(global::Elrevia.Delphi.Units.System.ebj(AText.Data), global::Elrevia.Delphi.Units.System.ebj(ASubText.Data));
			return result;
		}
		public static bool AnsiContainsText(string AText, string ASubText)
		{
			bool result = ContainsText(AText, ASubText);
			return result;
		}
		public static bool AnsiStartsText([In] Elrevia.Delphi.AnsiString ASubText, [In] Elrevia.Delphi.AnsiString AText)
		{
			bool result = StartsText(global::Elrevia.Delphi.Units.System.ebj(ASubText.Data), global::Elrevia.Delphi.Units.System.ebj(AText.Data));
			return result;
		}
		public static bool AnsiStartsText(string ASubText, string AText)
		{
			bool result = StartsText(ASubText, AText);
			return result;
		}
		public static bool AnsiEndsText([In] Elrevia.Delphi.AnsiString ASubText, [In] Elrevia.Delphi.AnsiString AText)
		{
			bool result = EndsText(global::Elrevia.Delphi.Units.System.ebj(ASubText.Data), global::Elrevia.Delphi.Units.System.ebj(AText.Data));
			return result;
		}
		public static bool AnsiEndsText(string ASubText, string AText)
		{
			bool result = EndsText(ASubText, AText);
			return result;
		}
		/// <summary>
		/// Converts all three inputs with System.ebj, replaces with ReplaceStr, and stores
		/// System.ebi of the result in Data of a fresh AnsiString.
		/// </summary>
		public static Elrevia.Delphi.AnsiString AnsiReplaceStr([In] Elrevia.Delphi.AnsiString AText, [In] Elrevia.Delphi.AnsiString AFromText, [In] Elrevia.Delphi.AnsiString AToText)
		{
			Elrevia.Delphi.AnsiString result = default(Elrevia.Delphi.AnsiString);
			result.Data = global::Elrevia.Delphi.Units.System.ebi(ReplaceStr(global::Elrevia.Delphi.Units.System.ebj(AText.Data), global::Elrevia.Delphi.Units.System.ebj(AFromText.Data), global::Elrevia.Delphi.Units.System.ebj(AToText.Data)));
			return result;
		}
		public static string AnsiReplaceStr(string AText, string AFromText, string AToText)
		{
			string result = ReplaceStr(AText, AFromText, AToText);
			return result;
		}
		public static Elrevia.Delphi.AnsiString AnsiReplaceText([In] Elrevia.Delphi.AnsiString AText, [In] Elrevia.Delphi.AnsiString AFromText, [In] Elrevia.Delphi.AnsiString AToText)
		{
			Elrevia.Delphi.AnsiString result = default(Elrevia.Delphi.AnsiString);
			result.Data = global::Elrevia.Delphi.Units.System.ebi(ReplaceText(global::Elrevia.Delphi.Units.System.ebj(AText.Data), global::Elrevia.Delphi.Units.System.ebj(AFromText.Data), global::Elrevia.Delphi.Units.System.ebj(AToText.Data)));
			return result;
		}
		public static string AnsiReplaceText(string AText, string AFromText, string AToText)
		{
			string result = ReplaceText(AText, AFromText, AToText);
			return result;
		}
		/// <summary>
		/// Only AText is converted; AValues are already strings and go straight to MatchText.
		/// </summary>
		public static bool AnsiMatchText([In] Elrevia.Delphi.AnsiString AText, [In] params string[] AValues)
		{
			bool result = MatchText(global::Elrevia.Delphi.Units.System.ebj(AText.Data), AValues);
			return result;
		}
		public static bool AnsiMatchText(string AText, params string[] AValues)
		{
			bool result = MatchText(AText, AValues);
			return result;
		}
		public static int AnsiIndexText([In] Elrevia.Delphi.AnsiString AText, [In] params string[] AValues)
		{
			int result = IndexText(global::Elrevia.Delphi.Units.System.ebj(AText.Data), AValues);
			return result;
		}
		public static int AnsiIndexText(string AText, params string[] AValues)
		{
			int result = IndexText(AText, AValues);
			return result;
		}
		public static bool AnsiContainsStr([In] Elrevia.Delphi.AnsiString AText, [In] Elrevia.Delphi.AnsiString ASubText)
		{
			bool result = ContainsStr(global::Elrevia.Delphi.Units.System.ebj(AText.Data), global::Elrevia.Delphi.Units.System.ebj(ASubText.Data));
			return result;
		}
		public static bool AnsiContainsStr(string AText, string ASubText)
		{
			bool result = ContainsStr(AText, ASubText);
			return result;
		}
		public static bool AnsiStartsStr([In] Elrevia.Delphi.AnsiString ASubText, [In] Elrevia.Delphi.AnsiString AText)
		{
			bool result = StartsStr(global::Elrevia.Delphi.Units.System.ebj(ASubText.Data), global::Elrevia.Delphi.Units.System.ebj(AText.Data));
			return result;
		}
		public static bool AnsiStartsStr(string ASubText, string AText)
		{
			bool result = StartsStr(ASubText, AText);
			return result;
		}
		public static bool AnsiEndsStr([In] Elrevia.Delphi.AnsiString ASubText, [In] Elrevia.Delphi.AnsiString AText)
		{
			bool result = EndsStr(global::Elrevia.Delphi.Units.System.ebj(ASubText.Data), global::Elrevia.Delphi.Units.System.ebj(AText.Data));
			return result;
		}
		public static bool AnsiEndsStr(string ASubText, string AText)
		{
			bool result = EndsStr(ASubText, AText);
			return result;
		}
		public static bool AnsiMatchStr([In] Elrevia.Delphi.AnsiString AText, [In] params string[] AValues)
		{
			bool result = MatchStr(global::Elrevia.Delphi.Units.System.ebj(AText.Data), AValues);
			return result;
		}
		public static bool AnsiMatchStr(string AText, params string[] AValues)
		{
			bool result = MatchStr(AText, AValues);
			return result;
		}
		public static int AnsiIndexStr([In] Elrevia.Delphi.AnsiString AText, [In] params string[] AValues)
		{
			int result = IndexStr(global::Elrevia.Delphi.Units.System.ebj(AText.Data), AValues);
			return result;
		}
		public static int AnsiIndexStr(string AText, params string[] AValues)
		{
			int result = IndexStr(AText, AValues);
			return result;
		}
		/// <summary>
		/// Appends AText ACount times, with capacity sized to length times count up front; a zero
		/// or negative count gives an empty string. Example: ("ab", 3) gives "ababab".
		/// </summary>
		public static string DupeString(string AText, int ACount)
		{
			int length = (AText != null) ? AText.Length : 0;
			StringBuilder stringBuilder = new StringBuilder((ACount > 0) ? length * ACount : 0);
			while (ACount > 0)
			{
				stringBuilder.Append(AText);
				ACount--;
			}
			return stringBuilder.ToString();
		}
		/// <summary>
		/// Walks num from the length down to 1, appending AText[num - 1], so "abc" yields "cba";
		/// null gives an empty string. Reversal is per UTF-16 char.
		/// </summary>
		public static string ReverseString(string AText)
		{
			StringBuilder stringBuilder = new StringBuilder(((AText != null) ? AText.Length : 0));
			int num = ((AText != null) ? AText.Length : 0);
			while (num >= 1)
			{
				stringBuilder.Append(AText[num - 1]);
				num--;
			}
			return stringBuilder.ToString();
		}
		public static string AnsiReverseString(string AText)
		{
			string result = ReverseString(AText);
			return result;
		}
		/// <summary>
		/// Concatenates System.eat(AText, 1, AStart - 1), ASubText and System.eat(AText, AStart +
		/// ALength, int.MaxValue). Example: AStart 3 and ALength 2 lead to the calls (1, 2) and (5,
		/// int.MaxValue). The two unsigned values are summed as uint before the cast.
		/// </summary>
		public static string StuffString(string AText, uint AStart, uint ALength, string ASubText)
		{
			string text = AText;
			int num = 1;
			uint num2 = AStart;
			string text2 = AText;
			uint num3 = AStart + (uint)ALength;
			string result = global::Elrevia.Delphi.Units.System.eat(text, num, (int)num2 - 1) + ASubText + global::Elrevia.Delphi.Units.System.eat(text2, (int)num3, int.MaxValue);
			return result;
		}
		/// <summary>
		/// The result of System.Random, given the array length, is used directly as the index into
		/// AValues.
		/// </summary>
		public static string RandomFrom(params string[] AValues)
		{
			string[] text = AValues;
			int num;
			int num2;
			if (AValues != null)
			{
				num2 = AValues.Length;
			}
			else
			{
				num2 = 0;
			}
			num = global::Elrevia.Delphi.Units.System.Random(num2 - 1 + 1);
			string result = text[num];
			return result;
		}
		public static string IfThen(bool AValue, string ATrue, [DefaultParameterValue("")] string AFalse)
		{
			string result;
			if (AValue)
			{
				result = ATrue;
			}
			else
			{
				result = AFalse;
			}
			return result;
		}
		/// <summary>
		/// Passes start 1 and ACount to System.eat.
		/// </summary>
		public static string LeftStr(string AText, int ACount)
		{
			string result = global::Elrevia.Delphi.Units.System.eat(AText, 1, ACount);
			return result;
		}
		/// <summary>
		/// Computes the start as length + 1 - ACount, so for a 10-character text and ACount 3 the
		/// call is System.eat(AText, 8, 3); a null AText counts as length 0.
		/// </summary>
		public static string RightStr(string AText, int ACount)
		{
			string result = global::Elrevia.Delphi.Units.System.eat(AText, ((AText != null) ? AText.Length : 0) + 1 - ACount, ACount);
			return result;
		}
		public static string MidStr(string AText, int AStart, int ACount)
		{
			string result = global::Elrevia.Delphi.Units.System.eat(AText, AStart, ACount);
			return result;
		}
		/// <summary>
		/// The B variants take the same arguments as LeftStr, RightStr and MidStr and call
		/// System.eat the same way, so byte counts are handled as char counts.
		/// </summary>
		public static string LeftBStr(string AText, int AByteCount)
		{
			string result = global::Elrevia.Delphi.Units.System.eat(AText, 1, AByteCount);
			return result;
		}
		public static string RightBStr(string AText, int AByteCount)
		{
			string result = global::Elrevia.Delphi.Units.System.eat(AText, ((AText != null) ? AText.Length : 0) + 1 - AByteCount, AByteCount);
			return result;
		}
		public static string MidBStr(string AText, int AByteStart, int AByteCount)
		{
			string result = global::Elrevia.Delphi.Units.System.eat(AText, AByteStart, AByteCount);
			return result;
		}
		public static string AnsiLeftStr(string AText, int ACount)
		{
			string result = LeftStr(AText, ACount);
			return result;
		}
		public static string AnsiRightStr(string AText, int ACount)
		{
			string result = RightStr(AText, ACount);
			return result;
		}
		public static string AnsiMidStr(string AText, int AStart, int ACount)
		{
			string result = MidStr(AText, AStart, ACount);
			return result;
		}
		/// <summary>
		/// Returns true for any char that is not an ASCII digit or letter, such as a space,
		/// punctuation or an accented letter. SearchBuf and AdvanceSearchCursor treat these chars
		/// as the separators between words.
		/// </summary>
		internal static bool IsWordChar(char value)
		{
			bool isAlphaNumeric = (value >= '0' && value <= '9') || (value >= 'A' && value <= 'Z') || (value >= 'a' && value <= 'z');
			return !isAlphaNumeric;
		}
		/// <summary>
		/// Bridges 1-based positions to the 0-based char-array overload: SelStart is lowered by one
		/// before the call and a found index is raised by one after, while -1 for no match passes
		/// through. Example: SelStart 1 becomes 0, and a match at array index 4 is returned as 5.
		/// </summary>
		public static int SearchBuf(string Buf, int SelStart, int SelLength, string SearchString, [DefaultParameterValue(TStringSearchOptions.soDown)] TStringSearchOptions Options)
		{
			char[] Buf2 = CharArrayOf(Buf);
			int bufLen;
			if (Buf == null)
			{
				bufLen = 0;
			}
			else
			{
				bufLen = Buf.Length;
			}
			int num = SearchBuf(Buf2, bufLen, SelStart - 1, SelLength, SearchString, Options);
			if (num >= 0)
			{
				num++;
			}
			return num;
		}
		/// <summary>
		/// Uppercases each buffer char unless soMatchCase is set; SearchBuf uppercases SearchString
		/// once under the same condition, so both sides compare in one case.
		/// </summary>
		internal static char ApplyCaseOption(char value, TStringSearchOptions options)
		{
			char result;
			if ((options & TStringSearchOptions.soMatchCase) == 0)
			{
				result = global::Elrevia.Delphi.Units.System.UpCase(value);
			}
			else
			{
				result = value;
			}
			return result;
		}
		/// <summary>
		/// Moves position by direction, spending one of count per step, to the next word start.
		/// Forward, the first loop skips the rest of the current alphanumeric run and the second
		/// skips separators, stopping on a word's first char. Backward, the loops skip separators
		/// and then the word, stopping one before the word. The final step moves back onto its
		/// first char and returns the spent count.
		/// </summary>
		internal static bool AdvanceSearchCursor(char[] chars, ref int position, ref int count, ref sbyte direction)
		{
			while (count > 0 && ((direction == 1) ^ IsWordChar(chars[position])))
			{
				position += direction;
				count--;
			}
			while (count > 0 && ((direction == -1) ^ IsWordChar(chars[position])))
			{
				position += direction;
				count--;
			}
			// The result records whether positions remained before the backward correction below.
			bool result = count > 0;
			if (direction == -1)
			{
				position -= direction;
				count++;
			}
			return result;
		}
		/// <summary>
		/// Returns the 0-based index of the match, or -1. searchCount is the number of start
		/// positions still to try, and each pass of the outer loop tests one start and moves result
		/// by direction.
		/// </summary>
		public static int SearchBuf(char[] Buf, int BufLen, int SelStart, int SelLength, string SearchString, [DefaultParameterValue(TStringSearchOptions.soDown)] TStringSearchOptions Options)
		{
			int result = -1;
			if (BufLen <= 0)
			{
				return result;
			}
			sbyte direction;
			int searchCount;
			// Going down, the search starts just after the selection, and searchCount is how many
			// starts leave room for the whole string. Example: BufLen 10, SelStart 2, SelLength 3
			// and a 2-char string give start 5 and searchCount 4, trying 5 to 8.
			if ((Options & TStringSearchOptions.soDown) != 0)
			{
				direction = 1;
				SelStart += SelLength;
				searchCount = BufLen - SelStart - ((SearchString != null) ? SearchString.Length : 0) + 1;
				if (searchCount < 0 || SelStart + searchCount > BufLen)
				{
					return result;
				}
			}
			else
			{
				// Going up, the first start is SelStart minus the string length so a match cannot
				// run past SelStart, and every position down to 0 is tried. Example: SelStart 6
				// and a 2-char string try 4, 3, 2, 1 and 0.
				direction = -1;
				SelStart -= ((SearchString != null) ? SearchString.Length : 0);
				searchCount = SelStart + 1;
			}
			// Rejects a start outside the buffer, which also covers an upward search whose string
			// is longer than the text before SelStart.
			if (SelStart < 0 || SelStart >= BufLen)
			{
				return result;
			}
			result = SelStart;
			if ((Options & TStringSearchOptions.soMatchCase) == 0)
			{
				SearchString = SysUtils.UpperCase(SearchString);
			}
			while (searchCount > 0)
			{
				// The first candidate is tested where it stands. In whole-word mode, later
				// candidates are first moved to the next word start, and the search ends when no
				// positions remain.
				if ((Options & TStringSearchOptions.soWholeWord) != 0 && result != SelStart)
				{
					if (!AdvanceSearchCursor(Buf, ref result, ref searchCount, ref direction))
					{
						break;
					}
				}
				int matched = 0;
				// Compares char by char until a mismatch; matched counts the equal chars so far.
				while (ApplyCaseOption(Buf[result + matched], Options) == SearchString[matched])
				{
					matched++;
					if (matched >= ((SearchString != null) ? SearchString.Length : 0))
					{
						// A whole-word match also needs the character after it to be a
						// non-alphanumeric one, unless no positions remain or the buffer ends there.
						if ((Options & TStringSearchOptions.soWholeWord) == 0 || searchCount == 0 || result + matched >= BufLen || IsWordChar(Buf[result + matched]))
						{
							return result;
						}
						break;
					}
				}
				// No full match at this start, so one step is taken in the search direction and
				// one position is spent.
				result += direction;
				searchCount--;
			}
			return -1;
		}
		/// <summary>
		/// Searches from Offset - 1 with String.IndexOf and adds one, so the result is 1-based and
		/// 0 means not found. An Offset below 1 or past the end also gives 0. Example: PosEx("b",
		/// "abcb", 3) searches from index 2, finds 3 and returns 4.
		/// </summary>
		public static int PosEx(string SubStr, string S, [DefaultParameterValue(1)] int Offset)
		{
			int result = 0;
			if (Offset > 0 && global::Elrevia.Delphi.Units.System.eah(S, null) != 0)
			{
				int length = (S != null) ? S.Length : 0;
				if (Offset <= length)
				{
					result = S.IndexOf(SubStr, Offset - 1) + 1;
				}
			}
			return result;
		}
		/// <summary>
		/// Reads the table at value - 65 for codes 65 to 122; any other char, including digits,
		/// spaces and non-ASCII letters, gets 0 and so acts like a vowel in Soundex.
		/// </summary>
		internal static int SoundexCodeOf(int value)
		{
			int result = 0;
			if (value >= 65 && value <= 122)
			{
				sbyte[] c = SoundexCodes;
				sbyte b = c[value - 65];
				long num = b;
				result = (int)num;
			}
			return result;
		}
		/// <summary>
		/// Keeps the first char uppercased, then appends the digit of each later char whose code is
		/// positive and differs from lastCode, stopping once the result reaches ALength chars. Code
		/// 0 resets lastCode, so a repeated digit after it is written again. Code -1 leaves
		/// lastCode alone, so equal digits on both sides collapse into one. When System.eah(AText,
		/// "") is 0, the empty starting value is returned.
		/// </summary>
		public static string Soundex(string AText, [DefaultParameterValue(TSoundexLength.seFourCharMaxLength)] TSoundexLength ALength)
		{
			string text = "";
			if (global::Elrevia.Delphi.Units.System.eah(AText, "") != 0)
			{
				text = global::Elrevia.Delphi.Units.System.ebf(global::Elrevia.Delphi.Units.System.UpCase(AText[0]));
				// The first char's own code seeds lastCode, so a second letter with the same digit
				// is not written.
				int lastCode = SoundexCodeOf(AText[0]);
				int length = (AText != null) ? AText.Length : 0;
				for (int i = 2; i <= length; i++)
				{
					int code = SoundexCodeOf(AText[i - 1]);
					if (code > 0 && code != lastCode)
					{
						text += SysUtils.IntToStr(code);
						if (text.Length == (int)ALength)
						{
							break;
						}
					}
					if (code != -1)
					{
						lastCode = code;
					}
				}
				if (text.Length < (int)ALength)
				{
					// A code shorter than ALength is padded with ALength copies of a fixed string
					// and then cut back to ALength chars.
					text = global::Elrevia.Delphi.Units.System.eat(text + DupeString(string.Intern(global::Elrevia.Delphi.StringDecryptor.DecryptString("ᥚ", 1265703210)), (int)ALength), 1, (int)ALength);
				}
			}
			return text;
		}
		/// <summary>
		/// Packs the code into one int. The letter's offset from 'A' comes first, then the first
		/// digit with weight 26, then each later digit with weight 7. The length goes in the lowest
		/// base-9 place, so DecodeSoundexInt knows how many digits to read. Example: "R163" with
		/// length 4 gives ((17*26+1)*7+6)*7+3 = 21752, then 21752*9+4 = 195772.
		/// </summary>
		public static int SoundexInt(string AText, [DefaultParameterValue(TSoundexIntLength.seDefault)] TSoundexIntLength ALength)
		{
			string text = AText;
			byte b = (byte)ALength;
			string text2 = Soundex(text, (TSoundexLength)b);
			int num = text2[0] - 'A';
			if (b > 1)
			{
				num = num * 26 + SysUtils.StrToInt(global::Elrevia.Delphi.Units.System.ebf(text2[1]));
				for (int i = 3; i <= b; i++)
				{
					num = num * 7 + SysUtils.StrToInt(global::Elrevia.Delphi.Units.System.ebf(text2[i - 1]));
				}
			}
			num = num * 9 + b;
			return num;
		}
		/// <summary>
		/// Reverses SoundexInt: the remainder by 9 is the length, later digits come off in base 7
		/// from the last one, then the first digit by 26, leaving the letter offset. Example:
		/// 195772 gives length 4, digits 3 and 6, then 1, and offset 17, so "R163".
		/// </summary>
		public static string DecodeSoundexInt(int AValue)
		{
			string text = "";
			int length = AValue % 9;
			AValue /= 9;
			for (int i = length; i >= 3; i--)
			{
				text = SysUtils.IntToStr(AValue % 7) + text;
				AValue /= 7;
			}
			if (length > 1)
			{
				text = SysUtils.IntToStr(AValue % 26) + text;
				AValue /= 26;
			}
			return global::Elrevia.Delphi.Units.System.ebf((char)(AValue + 65)) + text;
		}
		/// <summary>
		/// Uses the same packing as SoundexInt for a four-char code but without the length place,
		/// so the value fits a ushort; "R163" gives 21752.
		/// </summary>
		public static ushort SoundexWord(string AText)
		{
			string text = Soundex(AText, TSoundexLength.seFourCharMaxLength);
			ushort num = (ushort)(text[0] - 'A');
			num = (ushort)(num * 26 + SysUtils.StrToInt(global::Elrevia.Delphi.Units.System.ebf(text[1])));
			num = (ushort)(num * 7 + SysUtils.StrToInt(global::Elrevia.Delphi.Units.System.ebf(text[2])));
			num = (ushort)(num * 7 + SysUtils.StrToInt(global::Elrevia.Delphi.Units.System.ebf(text[3])));
			return num;
		}
		/// <summary>
		/// Takes off the two base-7 digits, then the base-26 digit, then the letter offset; 21752
		/// gives 3, 6, 1 and 17, so "R163".
		/// </summary>
		public static string DecodeSoundexWord(ushort AValue)
		{
			checked
			{
				string text = SysUtils.IntToStr(AValue % 7);
				text = SysUtils.IntToStr(AValue / 7 % 7) + text;
				AValue = (ushort)(AValue / 7 / 7);
				text = SysUtils.IntToStr(unchecked((int)AValue) % 26) + text;
				AValue = (ushort)(AValue / 26);
				return global::Elrevia.Delphi.Units.System.ebf(unchecked((char)(AValue + 65))) + text;
			}
		}
		/// <summary>
		/// The texts are compared only through their Soundex codes of the given length, so
		/// differently spelled words with the same code count as similar when System.eah of the
		/// codes returns 0.
		/// </summary>
		public static bool SoundexSimilar(string AText, string AOther, [DefaultParameterValue(TSoundexLength.seFourCharMaxLength)] TSoundexLength ALength)
		{
			bool result = global::Elrevia.Delphi.Units.System.eah(Soundex(AText, ALength), Soundex(AOther, ALength)) == 0;
			return result;
		}
		/// <summary>
		/// Orders the two texts by their Soundex codes with AnsiCompareStr rather than by their own
		/// characters.
		/// </summary>
		public static int SoundexCompare(string AText, string AOther, [DefaultParameterValue(TSoundexLength.seFourCharMaxLength)] TSoundexLength ALength)
		{
			int result = SysUtils.AnsiCompareStr(Soundex(AText, ALength), Soundex(AOther, ALength));
			return result;
		}
		/// <summary>
		/// The length is fixed at four chars so the method has the two-argument shape assigned to
		/// ResemblesProc and AnsiResemblesProc.
		/// </summary>
		public static bool SoundexProc(string AText, string AOther)
		{
			bool result = SoundexSimilar(AText, AOther, TSoundexLength.seFourCharMaxLength);
			return result;
		}
		/// <summary>
		/// A zero result from System.eah(AText, null) gives a new empty array; otherwise
		/// ToCharArray copies the chars.
		/// </summary>
		public static char[] CharArrayOf(string AText)
		{
			char[] result;
			if (global::Elrevia.Delphi.Units.System.eah(AText, null) == 0)
			{
				result = new char[0];
			}
			else
			{
				result = AText.ToCharArray();
			}
			return result;
		}
		public static int FindDelimiter(string Delimiters, string S)
		{
			int result = FindDelimiter(Delimiters, S, 1);
			return result;
		}
		/// <summary>
		/// Offsets below 1 are raised to 1. The result is the 1-based position of the first char of
		/// S, from Offset on, that occurs in Delimiters, or 0 when none does or when System.eah(S,
		/// null) is 0. Example: Delimiters ",;" and S "a;b,c" give 2.
		/// </summary>
		public static int FindDelimiter(string Delimiters, string S, int Offset)
		{
			checked
			{
				int result;
				if (global::Elrevia.Delphi.Units.System.eah(S, null) == 0)
				{
					result = 0;
				}
				else
				{
					if (Offset < 1)
					{
						Offset = 1;
					}
					result = S.IndexOfAny(CharArrayOf(Delimiters), Offset - 1) + 1;
				}
				return result;
			}
		}
		/// <summary>
		/// Called at the end of the static constructor, after the System and SysUtils class
		/// constructors have run.
		/// </summary>
		public static void InitializeUnits()
		{
		}
	}
}
