/*
 * Defines exception types and a Text object that reads tokens from a TextReader and writes
 * width-padded values to a TextWriter. It also defines holder classes that bind shared Text
 * instances to the console's input, output and error streams. Every top-level class carries a
 * nested ClassReference factory whose static constructor sets Instance and then forces the outer
 * type's static constructor, which in turn forces Elrevia.Delphi.Units.System's, so that unit
 * initializes first. On a Text, Mode gates the calls: the checked readers require Mode to equal
 * 55217, while writes require Mode to share a bit with 55218; refused calls and bad tokens are
 * reported by passing 104, 105 or 106 to SetInOutRes. The numeric readers share one flow: SeekEof
 * skips blanks, one token is collected up to the next character at or below 32 or a length cap,
 * and then that token is converted.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Delphi
{
	/// <summary>
	/// Exception derived from NotFiniteNumberException; each constructor forwards its arguments
	/// unchanged, so a given offendingNumber is what the base class's OffendingNumber reports.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class EUnderflow : NotFiniteNumberException
	{
		/// <summary>
		/// Class-reference object for EUnderflow: FInstanceTypeHandle records the EUnderflow type,
		/// and each CreateInstance overload calls the constructor with the same parameters and
		/// returns the new exception as object, so code holding only the factory can build one.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class EUnderflowFactory : ClassReference
		{
			public static EUnderflow.EUnderflowFactory Instance;

			public EUnderflowFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(EUnderflow).TypeHandle;
			}

			/// <summary>
			/// Instance is assigned before EUnderflow's static constructor is forced, so it is
			/// already non-null while EUnderflow and, through it, Elrevia.Delphi.Units.System
			/// initialize.
			/// </summary>
			static EUnderflowFactory()
			{
				Instance = new EUnderflowFactory();
				RuntimeHelpers.RunClassConstructor(typeof(EUnderflow).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new EUnderflow();
			}

			public virtual object CreateInstance(double offendingNumber)
			{
				return new EUnderflow(offendingNumber);
			}

			public virtual object CreateInstance(string message)
			{
				return new EUnderflow(message);
			}

			public virtual object CreateInstance(string message, double offendingNumber)
			{
				return new EUnderflow(message, offendingNumber);
			}

			public virtual object CreateInstance(string message, double offendingNumber, Exception innerException)
			{
				return new EUnderflow(message, offendingNumber, innerException);
			}
		}

		/// <summary>
		/// Makes Elrevia.Delphi.Units.System's static constructor run before any EUnderflow member
		/// is first used; RunClassConstructor does nothing if it already ran.
		/// </summary>
		static EUnderflow()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		public EUnderflow()
		{
		}

		public EUnderflow(double offendingNumber)
			: base(offendingNumber)
		{
		}

		public EUnderflow(string message)
			: base(message)
		{
		}

		public EUnderflow(string message, double offendingNumber)
			: base(message, offendingNumber)
		{
		}

		public EUnderflow(string message, double offendingNumber, Exception innerException)
			: base(message, offendingNumber, innerException)
		{
		}
	}
	/// <summary>
	/// Exception carrying three public fields beside the message; its factory and constructors
	/// follow the same forwarding pattern as EUnderflow's.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class EAssertionFailed : Exception
	{
		/// <summary>
		/// No constructor sets ShortMessage, Filename or LineNumber, so they stay null, null and 0
		/// until a caller assigns them.
		/// </summary>
		public string ShortMessage;
		public string Filename;
		public int LineNumber;

		[StructLayout(LayoutKind.Auto)]
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class EAssertionFailedFactory : ClassReference
		{
			public static EAssertionFailed.EAssertionFailedFactory Instance;

			public EAssertionFailedFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(EAssertionFailed).TypeHandle;
			}

			/// <summary>
			/// Same order as the other factories: Instance first, then EAssertionFailed's static
			/// constructor, which forces Elrevia.Delphi.Units.System's.
			/// </summary>
			static EAssertionFailedFactory()
			{
				Instance = new EAssertionFailedFactory();
				RuntimeHelpers.RunClassConstructor(typeof(EAssertionFailed).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new EAssertionFailed();
			}

			public virtual object CreateInstance(string message)
			{
				return new EAssertionFailed(message);
			}

			public virtual object CreateInstance(string message, Exception innerException)
			{
				return new EAssertionFailed(message, innerException);
			}
		}

		static EAssertionFailed()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		public EAssertionFailed()
		{
		}

		public EAssertionFailed(string message)
			: base(message)
		{
		}

		public EAssertionFailed(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
	/// <summary>
	/// Value type holding a Stream and two 16-bit words; a copy shares the Stream reference but
	/// gets its own Mode and Flags.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	[ComVisible(false)]
	public struct TFileRec
	{
		// fields
		public System.IO.Stream Stream;
		public ushort Mode;
		public ushort Flags;

		/// <summary>
		/// Only forces Elrevia.Delphi.Units.System's static constructor; it sets no field.
		/// </summary>
		static TFileRec()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}
	}

	/// <summary>
	/// Wraps one TextReader and one TextWriter, either of which may be null. The Write methods
	/// return this so calls chain: Output.WriteWideString("a", 0).WriteInteger(5, 3) writes "a  5".
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class Text
	{
		// fields
		public ushort Mode;

		public ushort Flags;

		public ITextDeviceFactory Factory;

		public System.IO.TextReader Reader;

		public System.IO.TextWriter Writer;

		public string Filename;

		/// <summary>
		/// Shared by all Text instances; the static constructor sets it to tlbsCRLF.
		/// </summary>
		public static TTextLineBreakStyle DefaultTextLineBreakStyle;

		/// <summary>
		/// Does nothing when no Writer is attached, so it can be called on a Text that only has a
		/// Reader.
		/// </summary>
		public void Flush()
		{
			if (Writer != null)
			{
				Writer.Flush();
			}
		}

		/// <summary>
		/// End of input means Peek returns -1. With no Reader this reports false, so a Text without
		/// a Reader never reads as ended.
		/// </summary>
		public bool Eof()
		{
			if (Reader != null)
			{
				return Reader.Peek() == -1;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// True at end of stream or when the next character is '\n', '\r' or character 26. The
		/// character is only peeked, never consumed, and without a Reader the default false is
		/// returned.
		/// </summary>
		public bool Eoln()
		{
			var Result = default(bool);
			if (Reader != null)
			{
				var ch = Reader.Peek();
				if (ch == -1)
				{
					Result = true;
				}
				else
				{
					var Ch = (char)ch;
					switch (Ch)
					{
						case '\n':
						case '\r':
						case (char)26:
							Result = true;
							break;
						default:
							Result = false;
							break;
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Consumes characters at or below 32 until a visible character, character 26 or end of
		/// stream, leaving that stopping character unread; returns true only for character 26 or
		/// end. Reader must be non-null, since Peek is called on it without a check. Example: with
		/// input "  \t7", everything up to '7' is consumed and false is returned.
		/// </summary>
		public bool SeekEof()
		{
			var Result = default(bool);
			var ch = Reader.Peek();
			var ch1 = (char)ch;
			while (ch1 != 26 && ch1 <= 32 && ch != -1)
			{
				Reader.Read();
				ch = Reader.Peek();
				ch1 = (char)(ushort)ch;
			}
			if (ch1 == 26 || ch == -1)
			{
				Result = true;
			}
			else
			{
				Result = false;
			}
			return Result;
		}

		/// <summary>
		/// Like SeekEof but stops at a line break. It skips characters at or below 32 until '\n',
		/// '\r', character 26 or a visible character, none of which it consumes. With Mode other
		/// than 55217 it passes 104 to SetInOutRes and returns false.
		/// </summary>
		public bool SeekEoln()
		{
			var Result = default(bool);
			if (Mode != 55217)
			{
				Elrevia.Delphi.Units.System.SetInOutRes(104);
				return Result;
			}
			var ch = (char)Reader.Peek();
			while (ch <= 32)
			{
				if (ch == 10 || ch == 13 || ch == 26)
				{
					Result = true;
					break;
				}
				Reader.Read();
				ch = (char)Reader.Peek();
			}
			return Result || Reader.Peek() == -1;
		}

		public AnsiChar ReadAnsiChar()
		{
			var Result = default(AnsiChar);
			Result = (AnsiChar)(byte)ReadWideChar();
			return Result;
		}

		/// <summary>
		/// Consumes one character. At end of stream, or when Mode is not 55217 (which also passes
		/// 104 to SetInOutRes), character 26 is returned instead, so a returned 26 may also mean
		/// either of those cases.
		/// </summary>
		public char ReadWideChar()
		{
			var Result = default(char);
			if (Mode == 55217)
			{
				var ch = Reader.Read();
				if (ch != -1)
				{
					Result = (char)ch;
				}
				else
				{
					Result = (char)26;
				}
			}
			else
			{
				Elrevia.Delphi.Units.System.SetInOutRes(104);
				Result = (char)26;
			}
			return Result;
		}

		/// <summary>
		/// Reads one token delimited by characters at or below 32 and hands it to dxu; ReadInt64,
		/// ReadUInt64 and ReadFloat repeat this flow with dxw, dxx and double.TryParse. Example:
		/// with input "  42 x" the spaces are skipped, "42" becomes the token, and " x" stays
		/// unread.
		/// </summary>
		public int ReadInteger()
		{
			var Result = default(int);
			var Code = default(int);
			var N = default(int);
			// After SeekEof the next character is visible, character 26 or end of stream. Both
			// branches consume it into N: Read directly when SeekEof reported the end, and Peek
			// followed by Read otherwise.
			if (SeekEof())
			{
				N = Reader.Read();
			}
			else
			{
				N = Reader.Peek();
				Reader.Read();
			}
			// Casting -1 to ushort gives 65535, so -1 needs its own test. Either case returns 0
			// without touching the in/out result.
			if (((ushort)N) == 26 || N == -1)
			{
				return 0;
			}
			var S = new System.Text.StringBuilder(32);
			S.Append((char)N);
			var Temp = 1;
			// Appends until the next character is at or below 32 (end of stream's -1 counts) or 32
			// more characters have been added. A token therefore holds at most 33 characters, and
			// the rest of a longer one stays in the stream.
			do
			{
				if (Reader.Peek() <= 32)
				{
					break;
				}
				S.Append((char)Reader.Read());
				Temp += 1;
			}
			while (Temp <= 32);
			// Any nonzero Code that dxu leaves is reported by passing 106 to SetInOutRes; Result
			// is still whatever dxu returned.
			Result = Elrevia.Delphi.Units.System.dxu(S.ToString(), ref Code);
			if (Code != 0)
			{
				Elrevia.Delphi.Units.System.SetInOutRes(106);
			}
			return Result;
		}

		/// <summary>
		/// Same token flow and 33-character cap as ReadInteger, with dxw for conversion.
		/// </summary>
		public long ReadInt64()
		{
			var Result = default(long);
			var Code = default(int);
			var N = default(int);
			if (SeekEof())
			{
				N = Reader.Read();
			}
			else
			{
				N = Reader.Peek();
				Reader.Read();
			}
			if (((ushort)N) == 26 || N == -1)
			{
				return 0;
			}
			var S = new System.Text.StringBuilder(32);
			S.Append((char)N);
			var Temp = 1;
			do
			{
				if (Reader.Peek() <= 32)
				{
					break;
				}
				S.Append((char)Reader.Read());
				Temp += 1;
			}
			while (Temp <= 32);
			Result = Elrevia.Delphi.Units.System.dxw(S.ToString(), ref Code);
			if (Code != 0)
			{
				Elrevia.Delphi.Units.System.SetInOutRes(106);
			}
			return Result;
		}

		/// <summary>
		/// Same token flow and 33-character cap as ReadInteger, with dxx for conversion.
		/// </summary>
		public ulong ReadUInt64()
		{
			var Result = default(ulong);
			var Code = default(int);
			var N = default(int);
			if (SeekEof())
			{
				N = Reader.Read();
			}
			else
			{
				N = Reader.Peek();
				Reader.Read();
			}
			if (((ushort)N) == 26 || N == -1)
			{
				return 0;
			}
			var S = new System.Text.StringBuilder(32);
			S.Append((char)N);
			var Temp = 1;
			do
			{
				if (Reader.Peek() <= 32)
				{
					break;
				}
				S.Append((char)Reader.Read());
				Temp += 1;
			}
			while (Temp <= 32);
			Result = Elrevia.Delphi.Units.System.dxx(S.ToString(), ref Code);
			if (Code != 0)
			{
				Elrevia.Delphi.Units.System.SetInOutRes(106);
			}
			return Result;
		}

		/// <summary>
		/// Reads the rest of the line as ReadWideString does and stores ebi's result for it in
		/// Data.
		/// </summary>
		public AnsiString ReadAnsiString()
		{
			var Result = default(AnsiString);
			Result.Data = Elrevia.Delphi.Units.System.ebi(ReadWideString());
			return Result;
		}

		/// <summary>
		/// Returns the rest of the current line without its line break. The break is left unread,
		/// so a second call returns "" until ReadLn moves past it. With Mode other than 55217 it
		/// returns "" and passes 104 to SetInOutRes.
		/// </summary>
		public string ReadWideString()
		{
			var Result = default(string);
			var Count = default(int);
			var C = default(int);
			if (Mode != 55217)
			{
				Elrevia.Delphi.Units.System.SetInOutRes(104);
				Result = "";
			}
			else
			{
				// 256 is only the StringBuilder's starting capacity; lines of any length are
				// collected.
				Count = 256;
				var S = new System.Text.StringBuilder(Count);
				C = Reader.Peek();
				// The peeked character is tested before reading, so '\n' or '\r' stops the loop
				// unconsumed. End of stream is caught after Read returns -1.
				while (C != 10 && C != 13)
				{
					C = Reader.Read();
					if (C == -1)
					{
						break;
					}
					S.Append((char)C);
					C = Reader.Peek();
				}
				Result = S.ToString();
			}
			return Result;
		}

		/// <summary>
		/// Builds a 256-byte result from one line. The line's bytes go through eas with 1 and
		/// maxLen, then ebz with 255 into tmp, and eal copies tmp into Result.Data.
		/// </summary>
		public ShortString ReadShortString(int maxLen)
		{
			var Result = default(ShortString);
			Result.Data = new byte[256];
			var tmp = new byte[256];
			var up = Elrevia.Delphi.Units.System.eas(ReadAnsiString().Data, 1, maxLen);
			Elrevia.Delphi.Units.System.ebz(ref tmp, 255, up);
			Elrevia.Delphi.Units.System.eal(ref Result.Data, tmp);
			return Result;
		}

		/// <summary>
		/// Same token flow as ReadInteger, but the cap allows 64 added characters, so up to 65 in
		/// total, and conversion uses double.TryParse.
		/// </summary>
		public double ReadFloat()
		{
			var Result = default(double);
			var Success = default(bool);
			var N = default(int);
			if (SeekEof())
			{
				N = Reader.Read();
			}
			else
			{
				N = Reader.Peek();
				Reader.Read();
			}
			if (((ushort)N) == 26 || N == -1)
			{
				return 0.0;
			}
			var S = new System.Text.StringBuilder(64);
			S.Append((char)N);
			var Temp = 1;
			do
			{
				if (Reader.Peek() <= 32)
				{
					break;
				}
				S.Append((char)Reader.Read());
				Temp += 1;
			}
			while (Temp <= 64);
			// Invariant culture makes '.' the only decimal separator on any locale, and
			// NumberStyles.Float allows a sign and an exponent but no thousands separators. So
			// "3.5" and "1e3" parse, while "3,5" fails, sets 106 and returns 0.
			Success = double.TryParse(S.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out Result);
			if (!Success)
			{
				Elrevia.Delphi.Units.System.SetInOutRes(106);
			}
			return Result;
		}

		/// <summary>
		/// Discards the rest of the current line including its break, which is how a caller moves
		/// past the break that ReadWideString leaves unread.
		/// </summary>
		public void ReadLn()
		{
			if (Mode == 55217)
			{
				Reader.ReadLine();
			}
			else
			{
				Elrevia.Delphi.Units.System.SetInOutRes(104);
			}
		}

		public Text WriteAnsiChar(AnsiChar Ch, int Width)
		{
			var Result = default(Text);
			Result = WriteWideChar((char)(byte)Ch, Width);
			return Result;
		}

		/// <summary>
		/// Right-aligns the character in Width columns: Width 3 writes two spaces and then the
		/// character, while Width 0 or 1 writes the character alone.
		/// </summary>
		public Text WriteWideChar(char Ch, int Width)
		{
			// A bitwise test, not the equality test the readers use, so any Mode sharing a bit
			// with 55218 passes. Mode 0, as on a fresh Text, fails and passes 105 to SetInOutRes.
			if ((Mode & 55218) != 0)
			{
				if (Width > 1)
				{
					WriteSpaces(Width - 1);
				}
				Writer.Write(Ch);
			}
			else
			{
				Elrevia.Delphi.Units.System.SetInOutRes(105);
			}
			return this;
		}

		/// <summary>
		/// Writes the literal "True" or "False", padded like any other string.
		/// </summary>
		public Text WriteBoolean(bool Val, int Width)
		{
			if (Val)
			{
				return WriteWideString(string.Intern("True"), Width);
			}
			else
			{
				return WriteWideString(string.Intern("False"), Width);
			}
		}

		/// <summary>
		/// Converts with Convert.ToString and pads; a minus sign counts toward Width.
		/// </summary>
		public Text WriteInteger(int Val, int Width)
		{
			return WriteWideString(System.Convert.ToString(Val), Width);
		}

		/// <summary>
		/// Right-aligns S in Width columns. A value longer than Width is written whole, because
		/// WriteSpaces ignores a count at or below zero. Example: "42" with Width 5 writes three
		/// spaces, then "42". A null S counts as length 0.
		/// </summary>
		public Text WriteWideString([In]string S, int Width)
		{
			if ((Mode & 55218) != 0)
			{
				if (Width > 0)
				{
					WriteSpaces(Width - (S != null ? S.Length : 0));
				}
				Writer.Write(S);
			}
			else
			{
				Elrevia.Delphi.Units.System.SetInOutRes(105);
			}
			return this;
		}

		public Text WriteAnsiString([In]AnsiString S, int Width)
		{
			return WriteWideString(Elrevia.Delphi.Units.System.ebj(S.Data), Width);
		}

		public Text WriteShortString([In]ShortString s, int Width)
		{
			return WriteWideString(Elrevia.Delphi.Units.System.ebh(s.Data), Width);
		}

		/// <summary>
		/// With Prec above 0 it builds a composite format such as "{0,8:F2}" for Width 8 and Prec
		/// 2, so 3.14159 becomes "    3.14" in the current culture. The later Width padding then
		/// adds nothing, because the text already fills Width.
		/// </summary>
		public Text WriteFloat(double Val, int Width, int Prec)
		{
			if (Prec > 0)
			{
				var ch = new string[5];
				ch[0] = string.Intern("{0,");
				ch[1] = Width.ToString();
				ch[2] = string.Intern(":F");
				ch[3] = Prec.ToString();
				ch[4] = string.Intern("}");
				return WriteWideString(string.Format(string.Concat(ch), (object)Val), Width);
			}
			// With Prec at or below 0, the value is formatted with an "F" specifier assembled from
			// StringOfChar results and literal zeros, in the current culture, and then padded to
			// Width.
			var bc = Val.ToString(string.Concat(string.Intern("F"), Elrevia.Delphi.Units.System.StringOfChar('0', 14), string.Intern("0000"), Elrevia.Delphi.Units.System.StringOfChar('0', 4)));
			return WriteWideString(bc, Width);
		}

		public Text WriteInt64(long Val, int Width)
		{
			return WriteWideString(System.Convert.ToString(Val), Width);
		}

		public Text WriteUInt64(ulong Val, int Width)
		{
			return WriteWideString(System.Convert.ToString(Val), Width);
		}

		/// <summary>
		/// Writes the Writer's own line terminator and flushes at once, so each finished line is
		/// pushed on immediately. It is refused with 105 under the same Mode test as the other
		/// writes.
		/// </summary>
		public void WriteLn()
		{
			if ((Mode & 55218) != 0)
			{
				Writer.WriteLine();
				Writer.Flush();
			}
			else
			{
				Elrevia.Delphi.Units.System.SetInOutRes(105);
			}
		}

		/// <summary>
		/// A count at or below zero writes nothing; callers rely on this when the text already
		/// fills or exceeds the width.
		/// </summary>
		protected internal void WriteSpaces(int Count)
		{
			if (Count > 0)
			{
				Writer.Write(new string(' ', Count));
			}
		}

		/// <summary>
		/// Forces Elrevia.Delphi.Units.System's static constructor before setting the shared
		/// line-break style.
		/// </summary>
		static Text()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			DefaultTextLineBreakStyle = TTextLineBreakStyle.tlbsCRLF;
		}

		// explicit methods
		public void Free()
		{
			// The instance helpers pass this, and the static ones below pass the TextFactory given
			// as Self; each forwards straight to the matching TObjectHelper method.
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static string ClassName(TextFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static bool ClassNameIs(TextFactory Self, [In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TextFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static Type ClassInfo(TextFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static bool InheritsFrom(TextFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static MemberInfo MethodAddress(TextFactory Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static string MethodName(TextFactory Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Class-reference object for Text. Instance is set before Text's static constructor is
		/// forced, and FInstanceTypeHandle records the Text type.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TextFactory : ClassReference
		{
			public static Text.TextFactory Instance;

			// constructors
			public TextFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(Text).TypeHandle;
			}

			static TextFactory()
			{
				Instance = new Text.TextFactory();
				RuntimeHelpers.RunClassConstructor(typeof(Text).TypeHandle);
			}

			/// <summary>
			/// The new Text has Mode 0 and no Reader or Writer. ReadWideChar, ReadWideString,
			/// SeekEoln and ReadLn pass 104, and every write passes 105, until a caller fills those
			/// fields.
			/// </summary>
			public virtual object CreateInstance()
			{
				return new Text();
			}
		}

	}
	/// <summary>
	/// Holds the shared Text bound to standard output; the nested factory and helper methods follow
	/// Text's pattern, with TextOutputFactory as Self.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class TextOutput
	{
		// fields
		public static Text Output;

		// explicit methods
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static string ClassName(TextOutputFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static bool ClassNameIs(TextOutputFactory Self, [In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TextOutputFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static Type ClassInfo(TextOutputFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static bool InheritsFrom(TextOutputFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static MemberInfo MethodAddress(TextOutputFactory Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static string MethodName(TextOutputFactory Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		[StructLayout(LayoutKind.Auto)]
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TextOutputFactory : ClassReference
		{
			public static TextOutput.TextOutputFactory Instance;

			// constructors
			public TextOutputFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(TextOutput).TypeHandle;
			}

			static TextOutputFactory()
			{
				Instance = new TextOutput.TextOutputFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TextOutput).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new TextOutput();
			}
		}
		// constructors
		static TextOutput()
		{
			// Elrevia.Delphi.Units.System is initialized first, then Output gets Console.Out and
			// Mode 55218, which passes the write test. Since its Mode is not 55217, ReadWideChar,
			// ReadWideString, SeekEoln and ReadLn on it are refused with 104.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			Output = new Text();
			{
				// Text is a class, so VarResult and Output refer to the same object. The
				// assignments change Output itself, and the final reassignment leaves it
				// unchanged.
				Text VarResult = Output;
				VarResult.Writer = System.Console.Out;
				VarResult.Reader = null;
				VarResult.Mode = 55218;
				Output = VarResult;
			}
		}

	}
	/// <summary>
	/// Holds the shared Text bound to standard input, set up in its static constructor.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class TextInput
	{
		// fields
		public static Text Input;

		// explicit methods
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static string ClassName(TextInputFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static bool ClassNameIs(TextInputFactory Self, [In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TextInputFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static Type ClassInfo(TextInputFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static bool InheritsFrom(TextInputFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static MemberInfo MethodAddress(TextInputFactory Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static string MethodName(TextInputFactory Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		[StructLayout(LayoutKind.Auto)]
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TextInputFactory : ClassReference
		{
			public static TextInput.TextInputFactory Instance;

			// constructors
			public TextInputFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(TextInput).TypeHandle;
			}

			static TextInputFactory()
			{
				Instance = new TextInput.TextInputFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TextInput).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new TextInput();
			}
		}
		// constructors
		static TextInput()
		{
			// Initializes Elrevia.Delphi.Units.System first, then gives Input Console.In, no
			// Writer, and Mode 55217, the one value the Mode-checking readers accept.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			Input = new Text();
			{
				Text VarResult = Input;
				VarResult.Reader = System.Console.In;
				VarResult.Writer = null;
				VarResult.Mode = 55217;
				Input = VarResult;
			}
		}

	}
	/// <summary>
	/// Holds the shared Text bound to standard error.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class TextErrOutput
	{
		// fields
		public static Text ErrOutput;

		// explicit methods
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static string ClassName(TextErrOutputFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static bool ClassNameIs(TextErrOutputFactory Self, [In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TextErrOutputFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static Type ClassInfo(TextErrOutputFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static bool InheritsFrom(TextErrOutputFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static MemberInfo MethodAddress(TextErrOutputFactory Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(TMethodImplementationFlags.Final)]
		public static string MethodName(TextErrOutputFactory Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		[StructLayout(LayoutKind.Auto)]
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TextErrOutputFactory : ClassReference
		{
			public static TextErrOutput.TextErrOutputFactory Instance;

			// constructors
			public TextErrOutputFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(TextErrOutput).TypeHandle;
			}

			static TextErrOutputFactory()
			{
				Instance = new TextErrOutput.TextErrOutputFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TextErrOutput).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new TextErrOutput();
			}
		}
		// constructors
		static TextErrOutput()
		{
			// Same setup as TextOutput but with Console.Error, so error text has its own writer
			// and WriteLn flushes it separately from Output.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			ErrOutput = new Text();
			{
				Text VarResult = ErrOutput;
				VarResult.Writer = System.Console.Error;
				VarResult.Reader = null;
				VarResult.Mode = 55218;
				ErrOutput = VarResult;
			}
		}

	}
	/// <summary>
	/// Plain Exception subtype whose constructors forward message and inner exception unchanged;
	/// the factory mirrors them one-to-one.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class ERuntimeError : Exception
	{
		[StructLayout(LayoutKind.Auto)]
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ERuntimeErrorFactory : ClassReference
		{
			public static ERuntimeError.ERuntimeErrorFactory Instance;

			public ERuntimeErrorFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(ERuntimeError).TypeHandle;
			}

			static ERuntimeErrorFactory()
			{
				Instance = new ERuntimeErrorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(ERuntimeError).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new ERuntimeError();
			}

			public virtual object CreateInstance(string message)
			{
				return new ERuntimeError(message);
			}

			public virtual object CreateInstance(string message, Exception innerException)
			{
				return new ERuntimeError(message, innerException);
			}
		}

		/// <summary>
		/// Forces Elrevia.Delphi.Units.System's static constructor before any ERuntimeError member
		/// is first used.
		/// </summary>
		static ERuntimeError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		public ERuntimeError()
		{
		}

		public ERuntimeError(string message)
			: base(message)
		{
		}

		public ERuntimeError(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
