/*
 * Converts a file-name mask into a regular-expression string and matches names against masks.
 * ConvertMaskToRegex moves through the mask from delimiter to delimiter. It passes literal runs
 * through Regex.Escape and replaces each '*', '?' and bracketed set with fixed fragments. When a
 * set breaks off too early, RaiseIfAtEnd or RaiseMaskError throws EMaskException. MatchesMask
 * hands the work to TMask.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl.Units {
	public sealed class Masks {
		static Masks() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StrUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
			Initialize();
		}
		
		/// <summary>
		/// The format string comes from System.dxj, called with RTLConsts and a fixed key. The mask
		/// is the only format argument, and this method never returns normally.
		/// </summary>
		internal static void RaiseMaskError(string mask) {
			string format = Elrevia.Delphi.Units.System.dxj(typeof(RTLConsts), string.Intern(StringDecryptor.DecryptString("", 329664723)));
			object[] args = new object[1];
			args[0] = (object) mask;
			throw new EMaskException(SysUtils.Format(format, args));
		}
		
		/// <summary>
		/// Throws when position is the mask's last index, so the caller can safely read position +
		/// 1 afterwards. For "a[" (length 2), the '[' at index 1 equals 2 - 1, so the call raises.
		/// </summary>
		internal static void RaiseIfAtEnd(int position, int length, string mask) {
			if (position == length - 1) {
				Masks.RaiseMaskError(mask);
			}
		}

		internal static string ConvertMaskToRegex(string mask) {
			int delimiterPos, index, length;
			string result = "";
			index = 0;
			// A null or empty mask gives a length of 0, which skips the loop and returns an empty
			// string.
			length = mask == null ? 0 : mask.Length;
			while (index < length) {
				// FindDelimiter receives index + 1 and its result is reduced by 1, so it counts
				// positions one above the zero-based index. A result below index ends the scan,
				// and the remaining tail is handled after the loop.
				delimiterPos = StrUtils.FindDelimiter(string.Intern("*?["), mask, index + 1) - 1;
				if (delimiterPos < index) {
					break;
				}
				if (delimiterPos > index) {
					result = result + System.Text.RegularExpressions.Regex.Escape(Elrevia.Delphi.Units.System.eat(mask, index + 1, delimiterPos - index));
				}
				char current = mask[delimiterPos];
				if (current == '*') {
					result += string.Intern(StringDecryptor.DecryptString("", 2005900824));
				} else if (current == '?') {
					result = result + string.Intern(StringDecryptor.DecryptString("[", 953272129));
				} else if (current == '[') {
					RaiseIfAtEnd(delimiterPos, length, mask);
					// A '!' directly after '[' selects a different opening fragment and is skipped
					// over, and it too must not be the last character.
					if (mask[delimiterPos + 1] != '!') {
						result += string.Intern(StringDecryptor.DecryptString("", 1420152467));
					} else {
						result += string.Intern(StringDecryptor.DecryptString("", 331276556));
						delimiterPos++;
						RaiseIfAtEnd(delimiterPos, length, mask);
					}
					index = delimiterPos + 1;
					// On the first test mask[delimiterPos] is '[' or '!', so the body runs at
					// least once. It repeats until the delimiter found is ']', and a negative
					// search result raises the mask error.
					while (mask[delimiterPos] != ']') {
						delimiterPos = StrUtils.FindDelimiter(string.Intern(StringDecryptor.DecryptString("[", 157336045)), mask, index + 1) - 1;
						if (delimiterPos < 0) {
							RaiseMaskError(mask);
						}
						result = result + System.Text.RegularExpressions.Regex.Escape(Elrevia.Delphi.Units.System.eat(mask, index + 1, delimiterPos - index));
						// A '-' must have a character after it, and index moves past the '-' so
						// the next escaped run starts just after it.
						if (mask[delimiterPos] == '-') {
							RaiseIfAtEnd(delimiterPos, length, mask);
							result += string.Intern(StringDecryptor.DecryptString("", 1634223712));
							index = delimiterPos + 1;
						}
					}
					result += string.Intern(StringDecryptor.DecryptString("", 1487616439));
				}
				// For "a*b", the first pass finds '*' at index 1, escapes the single character
				// before it and sets index to 2. The next search finds no delimiter, so the
				// trailing "b" is escaped after the loop.
				index = delimiterPos + 1;
			}
			if (index < length) {
				result = result + System.Text.RegularExpressions.Regex.Escape(Elrevia.Delphi.Units.System.eat(mask, index + 1, length - index));
			}
			return result;
		}
		
		/// <summary>
		/// Builds a new TMask from Mask on every call and returns its Matches result for Filename.
		/// </summary>
		public static bool MatchesMask([System.Runtime.InteropServices.In] string Filename, [System.Runtime.InteropServices.In] string Mask) {
			TMask mask = new TMask(Mask);
			bool matches = mask.Matches(Filename);
			return matches;
		}
		
		public static void Initialize() {
		}
	}
}
