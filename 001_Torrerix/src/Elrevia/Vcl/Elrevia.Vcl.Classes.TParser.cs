/*
 * Tokenizes text read from a stream, using a 4096-byte window that FillBuffer refills and that a
 * zero sentinel byte ends. SkipBlanks consumes whitespace, counts newlines and refills the window
 * when it reaches the sentinel. The constructor loads the first token, and the Token* methods then
 * read the current token's bytes between tokenPos and bufferPos, or wideTokenEnd for kind 2
 * tokens. Dispose seeks the stream back so that its position sits at the current token's start.
 * Errors go through ErrorStr, and the nested ParserClassInfo works as a metaclass factory.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Classes")]
	public partial class TParser : System.IDisposable
	{
		/// <summary>
		/// Source of further bytes; FillBuffer reads from it and Dispose seeks it back.
		/// </summary>
		internal Elrevia.Vcl.TStream stream;
		/// <summary>
		/// Count of bytes dropped from the front of the window, so sourceOffset + tokenPos gives an
		/// absolute stream offset.
		/// </summary>
		internal int sourceOffset;
		internal byte[] buffer;
		internal int bufferEnd;
		internal int bufferSize;
		/// <summary>
		/// Scan position; after a token is read it marks the token's end.
		/// </summary>
		internal int bufferPos;
		/// <summary>
		/// Index holding the zero sentinel that stops scanning; lastByte keeps the real byte it
		/// replaced.
		/// </summary>
		internal int writePos;
		internal int tokenPos;
		internal int wideTokenEnd;
		/// <summary>
		/// One-based; SkipBlanks increments it on each line feed byte (10).
		/// </summary>
		internal int lineNumber;
		internal byte lastByte;
		internal char tokenChar;
		internal char floatType;
		internal string wideStringValue;
		internal Elrevia.Vcl.TParserErrorEvent onError;
		protected internal bool Disposed_;
		
		/// <summary>
		/// Keeps the unread bytes, moves them to the front and appends new stream data, then places
		/// the sentinel so the window never ends in the middle of a line.
		/// </summary>
		internal void FillBuffer()
		{
			sourceOffset += bufferPos;
			// Puts back the byte the old sentinel replaced before the tail is moved.
			buffer[writePos] = lastByte;
			// Unread bytes from bufferPos to bufferEnd move to index 0; for example bufferPos 4000
			// and bufferEnd 4096 move 96 bytes and leave room to read up to 4000 more.
			int count = bufferEnd - bufferPos;
			if (count != 0)
				System.Array.Copy(buffer, bufferPos, buffer, 0, count);
			bufferEnd = count;
			bufferEnd = bufferEnd + stream.Read(ref buffer, bufferEnd, bufferSize - bufferEnd);
			bufferPos = 0;
			writePos = bufferEnd;
			// A full window may end partway through a line, so the sentinel moves back to the
			// start of the last line; a line that fills the whole window gives 0 and raises an
			// error.
			if (writePos == bufferSize)
			{
				writePos = Elrevia.Vcl.Units.Classes.LineStart(buffer, writePos - 2);
				if (writePos == 0)
					Error(Elrevia.Delphi.Units.System.Resource(typeof(Elrevia.Vcl.Units.RTLConsts), "srParserStringExpected"));
			}
			// Saves the real byte and writes the sentinel, which SkipBlanks treats as the point
			// where it must refill.
			lastByte = buffer[writePos];
			buffer[writePos] = 0;
		}
		
		/// <summary>
		/// Stops on the first byte of 33 or above without consuming it, or when a refill brings in
		/// no new data at end of input.
		/// </summary>
		internal void SkipBlanks()
		{
			while (true)
			{
				byte c = buffer[bufferPos];
				if (c == 0)
				{
					FillBuffer();
					// A sentinel that is still at bufferPos after a refill means the stream had
					// nothing left.
					if (buffer[bufferPos] == 0)
						return;
					continue;
				}
				if (c == 10)
					++lineNumber;
				else if (c >= 33)
					return;
				bufferPos = bufferPos + 1;
			}
		}
		
		/// <summary>
		/// Zero-based column of the current token, measured from the start of its line in the
		/// window.
		/// </summary>
		protected internal int GetLinePos()
		{
			int result = tokenPos - Elrevia.Vcl.Units.Classes.LineStart(buffer, tokenPos);
			return result;
		}
		
		public TParser(Elrevia.Vcl.TStream Stream, [DefaultParameterValue(null)] Elrevia.Vcl.TParserErrorEvent AOnError)
		{
			stream = Stream;
			buffer = new byte[4096];
			// A window that starts with only the sentinel makes the first SkipBlanks call
			// FillBuffer at once.
			buffer[0] = 0;
			bufferEnd = 0;
			bufferSize = 4096;
			bufferPos = 0;
			writePos = 0;
			tokenPos = 0;
			lineNumber = 1;
			onError = AOnError;
			// Reads the first token, so Token is valid as soon as the parser exists.
			NextToken();
		}
		
		/// <summary>
		/// Runs once; tokenPos - bufferEnd is zero or negative, so the stream moves back over bytes
		/// read ahead, e.g. tokenPos 100 with bufferEnd 4096 seeks -3996.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (buffer != null && buffer.Length > 0)
					stream.Seek(tokenPos - bufferEnd, TSeekOrigin.soCurrent);
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Raises a formatted error that includes S unless the current token is that symbol.
		/// </summary>
		public void CheckTokenSymbol([In] string S)
		{
			if (!TokenSymbolIs(S))
				ErrorFmt(Elrevia.Delphi.Units.System.Resource(typeof(Elrevia.Vcl.Units.RTLConsts), StringDecryptor.DecryptString("", 845176338)), new object[] { S });
		}
		
		public void Error([In] string Ident)
		{
			ErrorStr(Ident);
		}
		
		/// <summary>
		/// Formats Ident with Args, then reports the result like Error.
		/// </summary>
		public void ErrorFmt([In] string Ident, [In] params object[] Args)
		{
			ErrorStr(Elrevia.Vcl.Units.SysUtils.Format(Ident, Args));
		}
		
		/// <summary>
		/// Copies hex text up to a closing brace (byte 125) into Stream as binary, then moves to
		/// the token after the brace.
		/// </summary>
		public void HexToBinary(Elrevia.Vcl.TStream Stream)
		{
			byte[] binaryBuffer = new byte[256];
			SkipBlanks();
			while (buffer[bufferPos] != 125)
			{
				// Count is the number of bytes decoded, at most IntPtr.Size per call; bufferPos
				// then moves two hex characters per byte.
				int count = Elrevia.Vcl.Units.Classes.HexToBin(buffer, bufferPos, binaryBuffer, 0, IntPtr.Size);
				if (count == 0)
				{
					Error(Elrevia.Delphi.Units.System.Resource(typeof(Elrevia.Vcl.Units.RTLConsts), StringDecryptor.DecryptString("", 880253102)));
					return;
				}
				Stream.Write(binaryBuffer, count);
				// SkipBlanks between chunks allows whitespace inside the data and refills the
				// window as needed.
				bufferPos = bufferPos + (count << 1);
				SkipBlanks();
			}
			NextToken();
		}
		
		public int SourcePos()
		{
			int result = sourceOffset + tokenPos;
			return result;
		}
		
		/// <summary>
		/// Extends a symbol token across dotted parts such as "Form1.Button1", moving bufferPos to
		/// the end so TokenString returns the whole path.
		/// </summary>
		public string TokenComponentIdent()
		{
			string result;
			CheckToken('\u0001');
			int i = bufferPos;
			while (buffer[i] == 46)
			{
				++i;
				byte c = buffer[i];
				// After each dot, a part must start with an ASCII letter or underscore; letters,
				// digits and underscores then follow.
				if (!((c >= 65 && c < 91) || (c >= 97 && c < 123) || c == 95))
					Error(Elrevia.Delphi.Units.System.Resource(typeof(Elrevia.Vcl.Units.RTLConsts), StringDecryptor.DecryptString("", 2022363468)));
				do
				{
					++i;
					c = buffer[i];
				}
				while ((c >= 48 && c < 58) || (c >= 65 && c < 91) || (c >= 97 && c < 123) || c == 95);
			}
			bufferPos = i;
			result = TokenString();
			return result;
		}
		
		/// <summary>
		/// A nonzero floatType means the token ends in a type suffix character, so bufferPos is
		/// moved back by one around the conversion to leave that suffix out of the text.
		/// </summary>
		[return: Extended]
		public double TokenFloat()
		{
			if (floatType != 0)
				--bufferPos;
			double result = Elrevia.Vcl.Units.SysUtils.StrToFloat(TokenString());
			if (floatType != 0)
				bufferPos = bufferPos + 1;
			return result;
		}
		
		/// <summary>
		/// Converts the raw token text to a 64-bit integer.
		/// </summary>
		public long TokenInt()
		{
			long result = Elrevia.Vcl.Units.SysUtils.StrToInt64(TokenString());
			return result;
		}
		
		/// <summary>
		/// Decodes the token bytes with the ANSI encoding; kind 2 tokens end at wideTokenEnd and
		/// all others end at bufferPos.
		/// </summary>
		public string TokenString()
		{
			string result;
			int pos;
			if (tokenChar != 2)
			{
				pos = bufferPos - tokenPos;
			}
			else
				pos = wideTokenEnd - tokenPos;
			Encoding anansiEncoding = Elrevia.Delphi.Units.System.AnsiEncoding;
			string result2 = anansiEncoding.GetString(buffer, tokenPos, pos);
			result = result2;
			return result;
		}
		
		/// <summary>
		/// Kind 2 tokens come from the window bytes; every other kind returns wideStringValue.
		/// </summary>
		public string TokenWideString()
		{
			string result;
			if (tokenChar == 2)
			{
				result = TokenString();
			}
			else
				result = wideStringValue;
			return result;
		}
		
		/// <summary>
		/// True only for a symbol token (kind 1) whose text equals S, ignoring case under the
		/// invariant locale.
		/// </summary>
		public bool TokenSymbolIs([In] string S)
		{
			bool result;
			if (Token == '\u0001' && Elrevia.Vcl.Units.SysUtils.SameText(S, TokenString(), TLocaleOptions.loInvariantLocale))
			{
				result = true;
			}
			else
				result = false;
			return result;
		}
		
		#pragma warning disable 219

		[Browsable(false)]
		public char FloatType
		{
			get
			{
				return floatType;
			}
		}
		/// <summary>
		/// Line number counted from one by SkipBlanks.
		/// </summary>
		[Browsable(false)]
		public int SourceLine
		{
			get
			{
				return lineNumber;
			}
		}
		[Browsable(false)]
		public int LinePos
		{
			get
			{
				int result = GetLinePos();
				return result;
			}
		}
		/// <summary>
		/// Kind code of the current token; 1 means symbol and 2 is read through wideTokenEnd.
		/// </summary>
		[Browsable(false)]
		public char Token
		{
			get
			{
				return tokenChar;
			}
		}
		/// <summary>
		/// Synchronized accessors lock the instance so the single handler slot is read and written
		/// atomically.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TParserErrorEvent get_OnError()
		{
			Elrevia.Vcl.TParserErrorEvent result = onError;
			return result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnError(Elrevia.Vcl.TParserErrorEvent Value)
		{
			this.onError = Value;
		}

		/// <summary>
		/// Holds one handler only: adding replaces the current handler, and removing clears the
		/// slot only when the given delegate is the one stored.
		/// </summary>
		[Browsable(false)]
		public event Elrevia.Vcl.TParserErrorEvent OnError
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnError(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.ReferenceEquals(get_OnError(), value))
					set_OnError(null);
			}
		}
		
		#pragma warning restore 219

		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethodAttribute(4u)]
		public static string ClassName(ParserClassInfo Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(ParserClassInfo Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethodAttribute(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ParserClassInfo Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethodAttribute(4u)]
		public static Type ClassInfo(ParserClassInfo Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(ParserClassInfo Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(ParserClassInfo Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(ParserClassInfo Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Makes the Classes unit's static constructor run before the parser type is used.
		/// </summary>
		static TParser()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
		
		#pragma warning disable 219

		/// <summary>
		/// Metaclass for TParser; Instance is a shared object and CreateParser builds parsers
		/// through a virtual call.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ParserClassInfo : ClassReference
		{
			public static ParserClassInfo Instance = new ParserClassInfo();

			public ParserClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TParser).TypeHandle;
			}
			
			static ParserClassInfo()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TParser).TypeHandle);
			}
			
			/// <summary>
			/// Same arguments as the TParser constructor, so the returned parser already holds its
			/// first token.
			/// </summary>
			public virtual object CreateParser(Elrevia.Vcl.TStream Stream, [DefaultParameterValue(null)] Elrevia.Vcl.TParserErrorEvent AOnError)
			{
				object result = new Elrevia.Vcl.TParser(Stream, AOnError);
				return result;
			}
		}
		
		#pragma warning restore 219
	}
}
