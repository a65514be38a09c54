/*
 * Scans the byte buffer from bufferPos one token at a time, stores the token's start in tokenPos
 * and its kind in tokenChar, and moves bufferPos past it. Quoted and #-coded string parts are
 * decoded back into the buffer over the token's own bytes, while a StringBuilder keeps the full
 * characters for wide strings. CheckToken and ErrorStr report mismatches through onError or an
 * EReadError.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Elrevia.Vcl
{
	/// <summary>
	/// The tokenizer of TParser. Token kinds: 0 end of input, 1 symbol, 2 string (decoded in place
	/// in the buffer, up to wideTokenEnd), 3 integer, 4 float, 5 wide string (in wideStringValue);
	/// any other character is its own token.
	/// </summary>
	public partial class TParser
	{
		private static bool IsIdentStart(byte c)
		{
			return (c >= 65 && c < 91) || (c >= 97 && c < 123) || c == 95;
		}
		
		private static bool IsDigit(byte c)
		{
			return c >= 48 && c < 58;
		}
		
		private static bool IsHexDigit(byte c)
		{
			return IsDigit(c) || (c >= 65 && c < 71) || (c >= 97 && c < 103);
		}
		
		public char NextToken()
		{
			SkipBlanks();
			int p = bufferPos;
			tokenPos = p;
			floatType = '\0';
			byte c = buffer[p];
			char result;
			if (IsIdentStart(c))
			{
				do
					++p;
				while (IsIdentStart(buffer[p]) || IsDigit(buffer[p]));
				result = '\u0001';
			}
			else if (c == 35 || c == 39)
			{
				// w writes the decoded string over the source from the token start; each decoded
				// character uses at least one source byte, so w never passes p.
				int w = p;
				bool wide = false;
				StringBuilder text = new StringBuilder();
				while (true)
				{
					if (buffer[p] == 35)
					{
						++p;
						int code = 0;
						if (buffer[p] == 36)
						{
							++p;
							while (IsHexDigit(buffer[p]))
							{
								// Example: #$41 and #65 both give code 65.
								code = code * 16 + Convert.ToInt32(((char)buffer[p]).ToString(), 16);
								++p;
							}
						}
						else
						{
							while (IsDigit(buffer[p]))
							{
								code = code * 10 + (buffer[p] - 48);
								++p;
							}
						}
						// A code above 255 does not fit the byte written to the buffer, so the
						// token becomes a wide string taken from text.
						if (code > 255)
							wide = true;
						text.Append((char)code);
						buffer[w] = (byte)code;
						++w;
					}
					else if (buffer[p] == 39)
					{
						++p;
						while (true)
						{
							byte b = buffer[p];
							// A quoted part must close before the end of input or a line break.
							if (b == 0 || b == 10 || b == 13)
								Error(Elrevia.Delphi.Units.System.Resource(typeof(Elrevia.Vcl.Units.RTLConsts), "srParserStringExpected"));
							if (b == 39)
							{
								++p;
								// Two quotes in a row stand for one quote character; a single
								// quote ends this part, and any following # or quoted parts join
								// the same string.
								if (buffer[p] != 39)
									break;
							}
							text.Append((char)buffer[p]);
							buffer[w] = buffer[p];
							++w;
							++p;
						}
					}
					else
						break;
				}
				wideTokenEnd = w;
				if (wide)
				{
					wideStringValue = text.ToString();
					result = '\u0005';
				}
				else
					result = '\u0002';
			}
			else if (c == 36)
			{
				do
					++p;
				while (IsHexDigit(buffer[p]));
				result = '\u0003';
			}
			else if (c == 45 || IsDigit(c))
			{
				++p;
				while (IsDigit(buffer[p]))
					++p;
				result = '\u0003';
				// The number becomes a float once a dot, an exponent letter or a sign follows the
				// leading digits, as in 12.5e3.
				while (IsDigit(buffer[p]) || buffer[p] == 46 || buffer[p] == 101 || buffer[p] == 69 || buffer[p] == 43 || buffer[p] == 45)
				{
					++p;
					result = '\u0004';
				}
				byte suffix = buffer[p];
				// A c, d or s suffix, in either case, also makes the number a float and is kept in
				// floatType.
				if (suffix == 99 || suffix == 67 || suffix == 100 || suffix == 68 || suffix == 115 || suffix == 83)
				{
					result = '\u0004';
					floatType = (char)suffix;
					++p;
				}
			}
			else
			{
				result = (char)c;
				// The 0 at the end of input is not passed, so further calls keep returning token
				// 0.
				if (c != 0)
					++p;
			}
			bufferPos = p;
			tokenChar = result;
			return result;
		}
		
		public void CheckToken(char T)
		{
			if (Token != T)
				ErrorFmt(Elrevia.Delphi.Units.System.Resource(typeof(Elrevia.Vcl.Units.RTLConsts), "srParserTokenExpected"), new object[] { T });
		}
		
		public void ErrorStr([In] string Message)
		{
			bool handled = false;
			// A handler that sets handled to true stops the EReadError.
			if (onError != null)
				onError(this, Message, ref handled);
			if (!handled)
				throw new EReadError(Message);
		}
	}
}
