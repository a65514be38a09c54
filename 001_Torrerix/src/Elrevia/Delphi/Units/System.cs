/*
 * A static runtime-support library: number parsing and formatting, maths wrappers, random numbers,
 * resource-string lookup, text-file open and close calls that report through an error code,
 * length-prefixed and plain byte strings, bitset arithmetic on byte arrays, and a per-type
 * registry of class delegators. The static constructor runs before any member is used and calls
 * InitializeGlobals, which sets AnsiEncoding; every byte/string conversion in the class depends on
 * that field. Errors from file calls go to the thread-static InOutResult, which SetInOutRes writes
 * and IOResult reads and clears, instead of being thrown. Two byte-string layouts appear: "short"
 * arrays, where byte 0 holds the length and the text starts at index 1, and plain arrays that hold
 * only text. Most text positions are 1-based.
 */
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Security;
using Elrevia.Delphi;

namespace Elrevia.Delphi.Units
{
	public sealed partial class System
	{
		public const bool False = false;
		public const bool True = true;
		public const Int32 MaxInt = Int32.MaxValue;
		public const Int32 MaxLongint = Int32.MaxValue;
		public const double CompilerVersion = (double)17;
		public const double RTLVersion = (double)17;
		/// <summary>
		/// Each resource-key constant is a lookup key, not message text; LoadResStringFor or
		/// LoadResString resolves it against the assembly's resources, as RaiseAssertionFailed does
		/// with SAssertionFailed.
		/// </summary>
		[TResourceKeyString()] public const string SMethodMultiError = "Elrevia.Delphi.System:SMethodMultiError";
		[TResourceKeyString()] public const string SMethodInvokeError = "Elrevia.Delphi.System:SMethodInvokeError";
		[TResourceKeyString()] public const string SMethodTypeMismatchError = "Elrevia.Delphi.System:SMethodTypeMismatchError";

		/// <summary>
		/// Set to Encoding.Default in InitializeGlobals. Encoding.Default is the ANSI code page on
		/// .NET Framework and UTF-8 on .NET Core and later, so one char can become several bytes.
		/// Assigning another encoding changes how every byte string in this class is encoded and
		/// decoded.
		/// </summary>
		public static Encoding AnsiEncoding;

		#region Constants
		// File mode
		public const ushort fmClosed = 0xD7B0;
		/// <summary>
		/// The values fmClosed through fmInOut must stay consecutive and in this order, because
		/// OpenTextFile, CloseTextFile and Erase test Text.Mode with range comparisons, not
		/// equality.
		/// </summary>
		public const ushort fmInput = 0xD7B1;
		public const ushort fmOutput = 0xD7B2;
		public const ushort fmInOut = 0xD7B3;

		// Text file flags
		public const byte tfCRLF = 1;
		#endregion

		#region DateUtil
		[TResourceKeyString()] public const string SCurrencyOutOfRangeError = "Elrevia.Delphi.System:SCurrencyOutOfRangeError";
		[TResourceKeyString()] public const string SDateOutOfRangeError = "Elrevia.Delphi.System:SDateOutOfRangeError";
		[TResourceKeyString()] public const string SDateToStringError = "Elrevia.Delphi.System:SDateToStringError";
		[TResourceKeyString()] public const string SStringToDateError = "Elrevia.Delphi.System:SStringToDateError";
		[TResourceKeyString()] public const string SObjectToDateError = "Elrevia.Delphi.System:SObjectToDateError";
		[TResourceKeyString()] public const string SDateEncodeError = "Elrevia.Delphi.System:SDateEncodeError";
		[TResourceKeyString()] public const string STimeEncodeError = "Elrevia.Delphi.System:STimeEncodeError";
		[TResourceKeyString()] public const string SDateTimeEncodeError = "Elrevia.Delphi.System:SDateTimeEncodeError";

		/// <summary>
		/// Row 0 holds the days of each month in a common year and row 1 in a leap year. Index it
		/// with a 0/1 leap flag, then with month - 1. The static constructor fills it.
		/// </summary>
		public static readonly ushort[][] MonthDays;

		public const byte HoursPerDay = 24;
		public const byte MinsPerHour = 60;
		public const byte SecsPerMin = 60;
		public const ushort MSecsPerSec = 1000;
		/// <summary>
		/// Derived chain: 24 * 60 = 1440 minutes, then 1440 * 60 = 86400 seconds, then 86400 * 1000
		/// = 86,400,000 milliseconds per day; the uint casts keep the last two products unsigned.
		/// </summary>
		public const ushort MinsPerDay = HoursPerDay * MinsPerHour;
		public const uint SecsPerDay = (uint)MinsPerDay * SecsPerMin;
		public const uint MSecsPerDay = (uint)SecsPerDay * MSecsPerSec;
		public const uint DateDelta = 693594;

		public const double MinDateTimeAsDouble = -657434.0;
		public const double MaxDateTimeAsDouble = 2958465.99999;
		#endregion

		#region Math Unit
		[TResourceKeyString()] public const string SDivByZero = "Elrevia.Delphi.System:SDivByZero";
		[TResourceKeyString()] public const string SRangeError = "Elrevia.Delphi.System:SRangeError";
		[TResourceKeyString()] public const string SIntOverflow = "Elrevia.Delphi.System:SIntOverflow";
		[TResourceKeyString()] public const string SInvalidOp = "Elrevia.Delphi.System:SInvalidOp";
		[TResourceKeyString()] public const string SZeroDivide = "Elrevia.Delphi.System:SZeroDivide";
		[TResourceKeyString()] public const string SOverflow = "Elrevia.Delphi.System:SOverflow";
		[TResourceKeyString()] public const string SUnderflow = "Elrevia.Delphi.System:SUnderflow";
		#endregion

		#region SysUtils Unit
		[TResourceKeyString()] public const string SInvalidFormatString = "Elrevia.Delphi.System:SInvalidFormatString";
		[TResourceKeyString()] public const string SInvalidCastString = "Elrevia.Delphi.System:SInvalidCastString";
		#endregion

		#region System Unit
		/// <summary>
		/// Zero means "no fixed seed". InitRandom compares this with LastRandSeed, so a new nonzero
		/// value assigned here takes effect on the next Random call and restarts a repeatable
		/// sequence.
		/// </summary>
		public static int RandSeed;

		[TResourceKeyString()] public const string SInvalidCast = "Elrevia.Delphi.System:SInvalidCast";

		/// <summary>
		/// Fixed CR LF whatever the host platform's newline is.
		/// </summary>
		public const string sLineBreak = "\r\n";

		[TResourceKeyString()] public const string sFileNotOpenForInput = "Elrevia.Delphi.System:sFileNotOpenForInput";
		[TResourceKeyString()] public const string sFileNotOpenForOutput = "Elrevia.Delphi.System:sFileNotOpenForOutput";
		[TResourceKeyString()] public const string sRuntimeError = "Elrevia.Delphi.System:sRuntimeError";
		[TResourceKeyString()] public const string sRuntimeErrorCode = "Elrevia.Delphi.System:sRuntimeErrorCode";
		[TResourceKeyString()] public const string SFileNotFound = "Elrevia.Delphi.System:SFileNotFound";
		[TResourceKeyString()] public const string SInvalidFilename = "Elrevia.Delphi.System:SInvalidFilename";
		[TResourceKeyString()] public const string STooManyOpenFiles = "Elrevia.Delphi.System:STooManyOpenFiles";
		[TResourceKeyString()] public const string SAccessDenied = "Elrevia.Delphi.System:SAccessDenied";
		[TResourceKeyString()] public const string SEndOfFile = "Elrevia.Delphi.System:SEndOfFile";
		[TResourceKeyString()] public const string SDiskFull = "Elrevia.Delphi.System:SDiskFull";
		[TResourceKeyString()] public const string SInvalidInput = "Elrevia.Delphi.System:SInvalidInput";
		public const bool SimpleFinalizer = false;

		/// <summary>
		/// Replaced with a new RuntimeHost each time InitializeGlobals runs.
		/// </summary>
		public static object ServiceObject;
		/// <summary>
		/// ExceptObject returns this slot. The catch paths in this class store the caught exception
		/// here and then reset it to null, and each thread has its own slot.
		/// </summary>
		[ThreadStatic()] public static Object LastException2; // thread sensitive
		public static Boolean IsConsole;

		/// <summary>
		/// VCLInitLocaleOverride, when assigned, is called once, before the resource-manager table
		/// is first created.
		/// </summary>
		public static TVCLFreeNotify VCLFreeNotify;
		public static TVCLGetClassName VCLGetClassName;
		public static TVCLInitLocaleOverride VCLInitLocaleOverride;

		public static bool TraditionalClassNames;

		#region Class Delegator
		[TResourceKeyString()] public const string SClassDelegatorNotFound = "Elrevia.Delphi.System:SClassDelegatorNotFound";
		[TResourceKeyString()] public const string SClassDelegatorMetaNil = "Elrevia.Delphi.System:SClassDelegatorMetaNil";
		[TResourceKeyString()] public const string SClassDelegatorMetaMismatch = "Elrevia.Delphi.System:SClassDelegatorMetaMismatch";

		public static IProxySystemSupport ProxySystemSupport;
		#endregion
		#endregion

		#region flags
		/// <summary>
		/// Maps an Assembly to its cached ResourceManager. It stays null until the first resource
		/// lookup, and the null test also gates the one call to the locale override.
		/// </summary>
		internal static Hashtable ResourceManagers;
		[TResourceKeyString()] public const string SAssertionFailed = "Elrevia.Delphi.System:SAssertionFailed";
		/// <summary>
		/// Holds whichever thread triggered the static constructor, which is the first thread to
		/// touch this class and not necessarily the process's first thread.
		/// </summary>
		internal static Thread MainThreadRef;
		/// <summary>
		/// Starts at -1 so it can never equal a valid RandSeed of 0; Randomize puts it back to -1
		/// to force a rebuild.
		/// </summary>
		internal static int LastRandSeed;
		internal static global::System.Random RandomGenerator;
		/// <summary>
		/// Thread-static, so each thread keeps its own last I/O error code.
		/// </summary>
		[ThreadStatic()] internal static int InOutResult;
		/// <summary>
		/// Keyed by RuntimeTypeHandle and created lazily by EnsureClassDelegators.
		/// RegisterClassDelegator and RemoveClassDelegator expect it to exist already.
		/// </summary>
		internal static Hashtable ClassDelegators;
		internal static Hashtable HelperCache;
		/// <summary>
		/// A multicast delegate. AddFinalizeHandler puts each new handler at the front of the
		/// invocation list.
		/// </summary>
		internal static _FinalizeHandler FinalizeHandlers;
		#endregion

		#region Procedures
		static System()
		{
			// Static Init Code
			MonthDays = new ushort[][] {
										   new ushort[12]{31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31},
										   new ushort[12]{31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31}};
			RandSeed = 0;
			TraditionalClassNames = false;

			// variables init
			ProxySystemSupport = null;
			// With RandSeed 0 and LastRandSeed -1, the first Random call sees a mismatch and
			// creates the generator.
			LastRandSeed = -1;

			// Must run here, because AnsiEncoding stays null until then and every BytesOf,
			// StringOf and StringToBytes call would fail.
			InitializeGlobals();
		}

		/// <summary>
		/// Looks a key up in the resources of the assembly that called this method. The first call
		/// through either lookup method runs the locale override and then creates the cache table.
		/// Each assembly gets one ResourceManager, built with a base name from StringDecryptor and
		/// reused for later calls. GetString returns null when the key is absent.
		/// </summary>
		public static String LoadResString(String ID)
		{
			Assembly asm;
			ResourceManager LMgr;
			if (ResourceManagers == null) // haven't defined Hashtable yet
			{
				if (VCLInitLocaleOverride != null) // first, override with property setting
					VCLInitLocaleOverride();
				// delayed define since above code could call SysUtils and its events
				ResourceManagers = new Hashtable();
			}
			asm = Assembly.GetCallingAssembly();
			// The Hashtable indexer yields null for a missing key, so the "as" cast is null and a
			// manager is built below.
			LMgr = ResourceManagers[asm] as ResourceManager;
			if (LMgr == null)
			{
				LMgr = new ResourceManager(string.Intern(StringDecryptor.DecryptString("", 1245188022)), asm);
				ResourceManagers[asm] = LMgr;
			}
			return LMgr.GetString(ID);
		}

		/// <summary>
		/// Same lookup as LoadResString, except the assembly comes from AType rather than from the
		/// caller. Passing typeof(System), as this class does, always reads this assembly's
		/// resources. A SecurityException from the locale override is absorbed so that the table
		/// still gets created.
		/// </summary>
		public static String LoadResStringFor(Type AType, String ID)
		{
			Assembly asm;
			ResourceManager LMgr;
			if (ResourceManagers == null) // haven't defined Hashtable yet
			{
				if (VCLInitLocaleOverride != null) // first, override with property setting
				{
					try
					{
						VCLInitLocaleOverride();
					}
					catch (SecurityException ES)
					{
						// ExceptObject on this thread therefore reports null afterwards, not the
						// absorbed exception.
						LastException2 = ES;
						LastException2 = null; // exception squash - shouldn't happen
					}
				}

				// delayed define since above code could call SysUtils and its events
				ResourceManagers = new Hashtable();
			}

			// AType must be non-null; its Assembly selects both the cache slot and the resources
			// searched.
			asm = AType.Assembly;
			LMgr = ResourceManagers[asm] as ResourceManager;
			if (LMgr == null)
			{
				LMgr = new ResourceManager(string.Intern(StringDecryptor.DecryptString("", 1445810171)), asm);
				ResourceManagers[asm] = LMgr;
			}
			return LMgr.GetString(ID);
		}

		/// <summary>
		/// Always throws; the void signature lets call sites use it as a statement.
		/// </summary>
		public static void ConvertError([In] String ACaption)
		{
			throw new EConvertError(ACaption);
		}

		public static void InvalidCastError([In] String ACaption)
		{
			throw new InvalidCastException(ACaption);
		}

		public static void OverflowError([In] String ACaption)
		{
			throw new OverflowException(ACaption);
		}

		/// <summary>
		/// Returns this thread's LastException2. The catch blocks in this class reset it to null
		/// once they have handled an exception.
		/// </summary>
		public static object ExceptObject()
		{
			return LastException2;
		}

		/// <summary>
		/// The localized template receives Message, Filename and LineNumber as format arguments 0,
		/// 1 and 2. The same three values are copied onto the exception so handlers need not parse
		/// the text.
		/// </summary>
		public static void RaiseAssertionFailed([In] String Message, [In] String Filename, Int32 LineNumber)
		{
			EAssertionFailed E;
			E = new EAssertionFailed(String.Format(LoadResStringFor(typeof(System), SAssertionFailed), Message, Filename, LineNumber));
			E.ShortMessage = Message;
			E.Filename = Filename;
			E.LineNumber = LineNumber;
			throw E;
		}

		public static Thread MainThread()
		{
			return MainThreadRef;
		}
		#endregion

		#region Functions
		/// <summary>
		/// Rebuilds the generator only when RandSeed differs from the seed last used. RandSeed 0
		/// gives an unseeded System.Random; any other value gives new Random(RandSeed). Example:
		/// RandSeed = 42 with LastRandSeed = -1 builds Random(42) and records 42, and later calls
		/// reuse it. Writing 42 again does not restart the sequence, because nothing changed.
		/// </summary>
		internal static void InitRandom()
		{
			if (LastRandSeed != RandSeed)
			{
				if (RandSeed == 0)
					RandomGenerator = new global::System.Random();
				else
					RandomGenerator = new global::System.Random(RandSeed);
				LastRandSeed = RandSeed;
			}
		}

		public static void Randomize()
		{
			// Clearing LastRandSeed forces a rebuild even when RandSeed is already 0.
			LastRandSeed = -1;
			RandSeed = 0; // signals that we want a random sequence
		}

		/// <summary>
		/// Returns 0 through ARange - 1; ARange 0 yields 0 and a negative range makes System.Random
		/// throw ArgumentOutOfRangeException.
		/// </summary>
		public static Int32 Random([In] Int32 ARange)
		{
			InitRandom();
			return RandomGenerator.Next(ARange);
		}

		[return: Extended()]
		public static double Random()
		{
			InitRandom();
			return RandomGenerator.NextDouble();
		}

		/// <summary>
		/// Int removes the fraction first, so Convert.ToInt64 only sees whole numbers: -2.7 becomes
		/// -2. Values outside the long range and NaN raise OverflowException.
		/// </summary>
		public static Int64 TruncToInt64([In] double AValue)
		{
			return Convert.ToInt64(Int(AValue));
		}

		/// <summary>
		/// Truncates toward zero: 2.7 takes Floor and gives 2, -2.7 takes Ceiling and gives -2.
		/// Zero and NaN take the Ceiling branch and come back unchanged.
		/// </summary>
		public static double Int([In] double AValue)
		{
			if (AValue > 0)
				return Math.Floor(AValue);
			else
				return Math.Ceiling(AValue);
		}

		/// <summary>
		/// Keeps the sign of the input: -2.7 - (-2) = -0.7. For infinity, inf - inf is NaN, so
		/// infinite and NaN inputs both raise OverflowException.
		/// </summary>
		public static double Frac([In] double AValue)
		{
			double V;
			V = AValue - Int(AValue);
			if (Double.IsInfinity(V) || Double.IsNaN(V))
				throw new OverflowException();
			return V;
		}

		public static double Exp([In] double AValue)
		{
			return Math.Exp(AValue);
		}

		/// <summary>
		/// Math.Log does not throw: 0 gives negative infinity and negative input gives NaN.
		/// </summary>
		public static double Ln([In] double AValue)
		{
			return Math.Log(AValue);
		}

		public static double Sqrt([In] double AValue)
		{
			return Math.Sqrt(AValue);
		}

		public static double Sin([In] double AValue)
		{
			return Math.Sin(AValue);
		}

		public static double Cos([In] double AValue)
		{
			return Math.Cos(AValue);
		}

		public static double ArcTan([In] double AValue)
		{
			return Math.Atan(AValue);
		}

		/// <summary>
		/// Char.ToUpper without a culture argument follows the current culture.
		/// </summary>
		public static char UpCase(char Ch)
		{
			return Char.ToUpper(Ch);
		}

		/// <summary>
		/// Only bytes 'a'..'z' change, by subtracting 0x20 ('a' 0x61 becomes 'A' 0x41). Bytes above
		/// 0x7F pass through untouched.
		/// </summary>
		public static AnsiChar UpCase(AnsiChar Ch)
		{
			AnsiChar RetVal = Ch;
			if ((byte)Ch >= 'a' && (byte)Ch <= 'z') RetVal = (AnsiChar)(byte)((byte)RetVal - 0x20);
			return RetVal;
		}

		#region StrUtils Unit
		/// <summary>
		/// Parses an optional run of spaces, an optional sign, then decimal digits or hex digits
		/// introduced by '$', 'x', 'X' or "0x". Code is 0 on success; otherwise it is the 1-based
		/// position where parsing stopped, which is Length + 1 when input ran out. Examples: "123"
		/// gives 123 with Code 0, "12a" gives 12 with Code 3, "" gives Code 1, "-$10" gives Code 2.
		/// Hex digits wrap into MinVal..MaxVal and stop after DigitCount digits; decimal digits
		/// stop on overflow.
		/// </summary>
		internal static long ParseSignedInt([In] String S, ref int Code, [In] long MinVal, [In] long MaxVal, int DigitCount)
		{
			long Result = 0;
			long Next;
			int Dig;
			int I = 1;
			int HexStart;
			int MaxI = ((S != null) ? S.Length : 0);
			bool Negate;
			bool Empty;
			bool Hex;
			char C;

			// Null and empty strings both end here with Code 1.
			if (MaxI <= 0)
			{
				Code = I;
				return Result;
			}

			// Skip leading blanks
			while (I <= MaxI && S[I - 1] == ' ')
				++I;
			if (I > MaxI)
			{
				Code = I;
				return Result;
			}

			// Check for sign
			Negate = false;
			if (S[I - 1] == '-')
			{
				Negate = true;
				++I;
			}
			else if (S[I - 1] == '+')
				++I;
			Empty = true;
			if (I > MaxI)
			{
				Code = I;
				return Result;
			}

			// Check for '$', 'x' or '0x'; hex values can't be negative
			C = S[I - 1];
			// "0x" is only taken as a prefix when another character follows the '0'; a lone "0"
			// stays decimal.
			Hex = C == '$' || C == 'X' || C == 'x' || (C == '0' && I < MaxI && (S[I] == 'X' || S[I] == 'x'));
			if (Hex && Negate)
			{
				Code = I;
				return Result;
			}
			if (Hex)
				I += (C == '0') ? 2 : 1;
			if (I > MaxI)
			{
				Code = I;
				return Result;
			}

			if (Hex)
			{
				// HexStart marks the first digit so that the DigitCount limit counts digits only,
				// not the prefix.
				HexStart = I;
				while (I <= MaxI)
				{
					C = S[I - 1];
					if (C >= '0' && C <= '9')
						Dig = C - '0';
					else if (C >= 'A' && C <= 'F')
						Dig = C - ('A' - 10);
					else if (C >= 'a' && C <= 'f')
						Dig = C - ('a' - 10);
					else
						break;

					// Accumulate digit value and wrap it into range
					Result = (Result << 4) + Dig;
					// Folds the value back into range as two's complement of the target width.
					// Example for ParseShortInt("$FF"): after 'F','F' Result is 255 > 127, so it
					// becomes -128 - (127 - 255) - 1 = -1. The two-digit limit then ends the loop
					// with Code 0. A third hex digit would be reported in Code.
					if (Result > MaxVal)
						Result = MinVal - (MaxVal - Result) - 1;
					if (Result < MinVal)
						Result = MaxVal - (MinVal - Result) + 1;
					++I;
					if (I - HexStart >= DigitCount)
						break;
					Empty = false;
				}
			}
			else
			{
				while (I <= MaxI)
				{
					Dig = S[I - 1] - '0';
					if ((uint)Dig >= 10)
						break;

					// Accumulate digit, and check for overflow
					if (Negate)
					{
						// Negative numbers accumulate downward, so MinVal itself (such as -128) is
						// reachable without passing through +128. Next moving the wrong way means
						// the long itself overflowed.
						Next = Result * 10 - Dig;
						if (Next > Result)
							break;
					}
					else
					{
						Next = Result * 10 + Dig;
						if (Next < Result)
							break;
					}
					Result = Next;
					// A decimal value past the range is wrapped once and the loop stops, so Code
					// stays nonzero.
					if (Result > MaxVal)
					{
						Result = MinVal - (MaxVal - Result) - 1;
						break;
					}
					if (Result < MinVal)
					{
						Result = MaxVal - (MinVal - Result) + 1;
						break;
					}
					++I;
					Empty = false;
				}
				// When the wrap above flipped the sign relative to Negate, the reported position
				// moves back one character.
				if (Result != 0 && Negate != (Result < 0))
					--I;
			}

			// Success needs both conditions: every character consumed and at least one digit read.
			// A string that is only a prefix or only a sign was already rejected above.
			if (I > MaxI && !Empty)
				Code = 0;
			else
				Code = I;
			return Result;
		}

		/// <summary>
		/// The unsigned counterpart of ParseSignedInt: it accepts '+' but not '-', and a '-' is
		/// reported as the first bad character (for "-1", Code is 1 and the result is 0). Parsing
		/// stops as soon as Result exceeds MaxVal. For example, ParseByte("300") stores 300 and
		/// stops with Code 3, and the caller's byte cast then gives 44, so check Code before
		/// trusting the value.
		/// </summary>
		internal static ulong ParseUnsignedInt([In] String S, ref int Code, [In] ulong MaxVal)
		{
			ulong Result = 0;
			ulong Next;
			int Dig;
			int I = 1;
			int MaxI = ((S != null) ? S.Length : 0);
			bool Empty;
			bool Hex;
			char C;

			if (MaxI <= 0)
			{
				Code = I;
				return Result;
			}

			// Skip leading blanks
			while (I <= MaxI && S[I - 1] == ' ')
				++I;
			if (I > MaxI)
			{
				Code = I;
				return Result;
			}

			if (S[I - 1] == '+')
				++I;
			Empty = true;
			if (I > MaxI)
			{
				Code = I;
				return Result;
			}

			// Check for '$', 'x' or '0x'
			C = S[I - 1];
			Hex = C == '$' || C == 'X' || C == 'x' || (C == '0' && I < MaxI && (S[I] == 'X' || S[I] == 'x'));
			if (Hex)
				I += (C == '0') ? 2 : 1;
			if (I > MaxI)
			{
				Code = I;
				return Result;
			}

			if (Hex)
			{
				while (I <= MaxI)
				{
					C = S[I - 1];
					if (C >= '0' && C <= '9')
						Dig = C - '0';
					else if (C >= 'A' && C <= 'F')
						Dig = C - ('A' - 10);
					else if (C >= 'a' && C <= 'f')
						Dig = C - ('a' - 10);
					else
						break;

					// Accumulate digit value, and check for overflow
					Next = (Result << 4) + (ulong)Dig;
					if (Next < Result)
						break;
					Result = Next;
					if (Result > MaxVal)
						break;
					++I;
					Empty = false;
				}
			}
			else
			{
				while (I <= MaxI)
				{
					Dig = S[I - 1] - '0';
					if ((uint)Dig >= 10)
						break;

					// Accumulate digit, and check for overflow
					Next = Result * 10 + (ulong)Dig;
					if (Next < Result)
						break;
					Result = Next;
					if (Result > MaxVal)
						break;
					++I;
					Empty = false;
				}
			}

			if (I > MaxI && !Empty)
				Code = 0;
			else
				Code = I;
			return Result;
		}

		/// <summary>
		/// Reads the digits after a '.', with State.Index entering on the '.'. The digits are
		/// gathered as a whole number in LDouble, then divided by 10 to the number of digits read
		/// and added to LResult. Example "3.25": LResult is 3, the digits give 25, Index moves from
		/// 3 to 5, and 3 + 25 / 10^2 = 3.25. Returns true only when a non-digit stopped the scan,
		/// so the caller can test it for an exponent; Code then holds its position.
		/// </summary>
		internal static bool ReadDigits([In] ref ParseState State, [In] ref int Code)
		{
			double V;
			Code = 0;
			State.Index = State.Index + 1;
			// A trailing '.' such as "3." is accepted as 3 with Code 0.
			if (State.Index > State.Len)
				return false;
			State.Offset = State.Index;
			State.LDouble = 0;
			while (State.Index <= State.Len)
			{
				if ((uint)(State.Content[State.Index - 1] - '0') >= 10)
				{
					Code = State.Index;
					break;
				}
				State.Digit = State.Content[State.Index - 1] - '0';
				V = State.LDouble * 10 + State.Digit;
				if (Double.IsInfinity(V) || Double.IsNaN(V))
					throw new OverflowException();
				State.LDouble = V;
				State.Index = State.Index + 1;
			}
			V = State.LResult + State.LDouble / Math.Pow(10, State.Index - State.Offset);
			if (Double.IsInfinity(V) || Double.IsNaN(V))
				throw new OverflowException();
			State.LResult = V;
			return State.Index <= State.Len;
		}

		/// <summary>
		/// Entered on the 'E' or 'e'. Reads an optional sign and the exponent digits, then
		/// multiplies LResult by 10 to that power. "1e" and "1e+" end with Code just past the
		/// string. A non-digit after the exponent sets Code to its position, but LResult has still
		/// been scaled by the digits read before it.
		/// </summary>
		internal static void ReadExponent([In] ref ParseState State, [In] ref int Code)
		{
			bool Negate;
			double V;
			char C;
			Code = 0;
			Negate = false;
			State.Index = State.Index + 1;
			if (State.Index > State.Len)
			{
				Code = State.Index;
				return;
			}
			C = State.Content[State.Index - 1];
			if (C == '+' || C == '-')
			{
				Negate = C == '-';
				State.Index = State.Index + 1;
				if (State.Index > State.Len)
				{
					Code = State.Index;
					return;
				}
			}
			State.LDouble = 0;
			while (State.Index <= State.Len)
			{
				if ((uint)(State.Content[State.Index - 1] - '0') >= 10)
				{
					Code = State.Index;
					break;
				}
				State.Digit = State.Content[State.Index - 1] - '0';
				V = State.LDouble * 10 + State.Digit;
				if (Double.IsInfinity(V) || Double.IsNaN(V))
					throw new OverflowException();
				State.LDouble = V;
				State.Index = State.Index + 1;
			}
			if (Negate)
			{
				V = -State.LDouble;
				if (Double.IsInfinity(V) || Double.IsNaN(V))
					throw new OverflowException();
				State.LDouble = V;
			}
			// A result that reaches infinity, as with "1e400", raises OverflowException. An
			// exponent that underflows simply yields 0.
			V = State.LResult * Math.Pow(10, State.LDouble);
			if (Double.IsInfinity(V) || Double.IsNaN(V))
				throw new OverflowException();
			State.LResult = V;
		}

		/// <summary>
		/// Parses decimal text with '.' as the separator whatever the culture, an optional sign,
		/// fraction and exponent; there is no hex form. Code works as in ParseSignedInt. Example
		/// ".5": the integer loop stops at once on '.', then ReadDigits resets Code to 0 and
		/// returns 0.5.
		/// </summary>
		internal static double ParseFloat([In] String S, ref int Code)
		{
			ParseState State = default(ParseState);
			double result = 0;
			double V;
			bool Negate;
			char C;
			State.Content = S;
			State.Index = 1;
			Code = 0;
			Negate = false;
			try
			{
				// validate string array
				if (State.Content == null)
					State.Len = 0;
				else
					State.Len = State.Content.Length;
				// Null or empty input returns 0 with Code 1.
				if (State.Len <= 0)
				{
					Code = 1;
					LastException2 = null;
				}
				else
				{
					// skip leading blanks
					while (State.Index <= State.Len && State.Content[State.Index - 1] == ' ')
						State.Index = State.Index + 1;
					if (State.Index > State.Len)
					{
						Code = State.Index;
						LastException2 = null;
					}
					else
					{
						C = State.Content[State.Index - 1];
						if (C == '+' || C == '-')
						{
							Negate = C == '-';
							State.Index = State.Index + 1;
						}
						if (State.Index > State.Len)
						{
							Code = State.Index;
							LastException2 = null;
						}
						else
						{
							// integer part
							while (State.Index <= State.Len)
							{
								if ((uint)(State.Content[State.Index - 1] - '0') >= 10)
								{
									// Provisional error position. ReadDigits and ReadExponent both
									// reset Code to 0 before deciding for themselves, so a valid
									// fraction or exponent clears it.
									Code = State.Index;
									break;
								}
								State.Digit = State.Content[State.Index - 1] - '0';
								V = State.LResult * 10 + State.Digit;
								if (Double.IsInfinity(V) || Double.IsNaN(V))
									throw new OverflowException();
								State.LResult = V;
								State.Index = State.Index + 1;
							}
							if (State.Index > State.Len)
								LastException2 = null;
							else
							{
								// check for 'E' or 'e' and exponent, or for fraction
								C = State.Content[State.Index - 1];
								if (C == 'E' || C == 'e')
									ReadExponent(ref State, ref Code);
								else if (C == '.' && ReadDigits(ref State, ref Code))
								{
									C = State.Content[State.Index - 1];
									if (C == 'E' || C == 'e')
										ReadExponent(ref State, ref Code);
								}
							}
						}
					}
				}
			}
			finally
			{
				// Set function result
				if (Negate)
				{
					// The sign is applied in finally, after the whole magnitude has been
					// accumulated as a positive value.
					V = -State.LResult;
					if (Double.IsInfinity(V) || Double.IsNaN(V))
						throw new OverflowException();
					result = V;
				}
				else
				{
					result = State.LResult;
				}
			}
			return result;
		}

		public static sbyte ParseShortInt([In] String s, ref Int32 code)
		{
			// Each DigitCount is twice the byte width of the target (2, 4, 8, 16), so a hex
			// literal can hold at most the type's width in digits.
			return (sbyte)ParseSignedInt(s, ref code, SByte.MinValue, SByte.MaxValue, 2);
		}

		public static byte ParseByte([In] String s, ref Int32 code)
		{
			return (byte)ParseUnsignedInt(s, ref code, 255);
		}

		public static short ParseSmallInt([In] String s, ref Int32 code)
		{
			return (short)ParseSignedInt(s, ref code, Int16.MinValue, Int16.MaxValue, 4);
		}

		public static ushort ParseWord([In] String s, ref int code)
		{
			return (ushort)ParseUnsignedInt(s, ref code, UInt16.MaxValue);
		}

		public static int ParseInt32([In] String s, ref Int32 code)
		{
			return (int)ParseSignedInt(s, ref code, Int32.MinValue, Int32.MaxValue, 8);
		}

		public static uint ParseUInt32([In] String s, ref int code)
		{
			return (uint)ParseUnsignedInt(s, ref code, UInt32.MaxValue);
		}

		public static long ParseInt64([In] String s, ref int code)
		{
			return ParseSignedInt(s, ref code, Int64.MinValue, Int64.MaxValue, 16);
		}

		public static ulong ParseUInt64([In] String s, ref int code)
		{
			return ParseUnsignedInt(s, ref code, UInt64.MaxValue);
		}

		public static Double ParseDouble([In] String s, ref int code)
		{
			return ParseFloat(s, ref code);
		}
		#endregion

		#region Lldr Unit
		/// <summary>
		/// Right-aligns s inside StrLen columns ("42" with 5 gives "   42"). CompareStrings treats
		/// null and "" alike, so both are returned unchanged. PadLeft never shortens a longer
		/// string.
		/// </summary>
		internal static String PadToWidth(String s, Int32 StrLen)
		{
			if ((StrLen > 0) && (CompareStrings(s, null) != 0))
				return s.PadLeft(StrLen);
			else return s;
		}

		/// <summary>
		/// A negative Decimals selects a fixed custom format: optional leading digits, one required
		/// integer digit and a long run of required fractional zeros, applied with the invariant
		/// culture. Otherwise a composite format string is assembled from StringDecryptor fragments
		/// with Width and Decimals spliced in. Either result is then padded to Width.
		/// </summary>
		public static String FloatToStrDecimals(double Val, int Width, int Decimals)
		{
			string cs;
			string ct;
			string fmt;
			string result;
			if (Decimals < 0)
			{
				cs = string.Intern("#############0.");
				ct = string.Intern("0000");
				// The '0' arguments are char literals, so the string overload of StringOfChar is
				// chosen here, not the AnsiString one.
				fmt = string.Concat(cs, StringOfChar('0', 14), ct, StringOfChar('0', 4));
				result = PadToWidth(Val.ToString(fmt, CultureInfo.InvariantCulture), Width);
			}
			else
			{
				fmt = string.Concat(new string[] {
					string.Intern(StringDecryptor.DecryptString("", 784824650)),
					Width.ToString(),
					string.Intern(StringDecryptor.DecryptString("", 520174871)),
					Decimals.ToString(),
					string.Intern(StringDecryptor.DecryptString("", 1189371017)) });
				result = PadToWidth(String.Format(CultureInfo.InvariantCulture, fmt, Val), Width);
			}
			return result;
		}

		public static string IntToStrWidth(Int32 Val, Int32 Width)
		{
			var s = Convert.ToString(Val);
			return PadToWidth(s, Width);
		}

		public static string UInt64ToStrWidth(UInt64 Val, Int32 Width)
		{
			string s = Convert.ToString(Val);
			return PadToWidth(s, Width);
		}

		public static string Int64ToStrWidth(Int64 Val, Int32 Width)
		{
			var s = Convert.ToString(Val);
			return PadToWidth(s, Width);
		}

		public static String FloatToStrDefault(double Val)
		{
			// Width 23 with Decimals -1 selects the fixed-format branch above.
			return FloatToStrDecimals(Val, 23, -1);
		}

		public static string IntToStrPlain(int Val)
		{
			// Width 0 makes PadToWidth return the text unchanged.
			return IntToStrWidth(Val, 0);
		}

		public static string UInt64ToStrPlain(UInt64 Val)
		{
			return UInt64ToStrWidth(Val, 0);
		}

		public static String Int64ToStrPlain(Int64 Val)
		{
			return Int64ToStrWidth(Val, 0);
		}
		#endregion

		#region AnsiString Unit
		/// <summary>
		/// Returns a fresh copy, so the caller may change it without touching Val.Data. Null data
		/// gives an empty array, never null.
		/// </summary>
		public static byte[] BytesOf([In] AnsiString Val)
		{
			byte[] result;

			if (Val.Data != null)
			{
				result = new byte[Val.Data.Length];
				Array.Copy(Val.Data, 0, result, 0, Val.Data.Length);
			}
			else
				result = new byte[0];
			return result;
		}

		/// <summary>
		/// Goes through AnsiEncoding, so characters the encoding cannot represent follow its
		/// fallback and the byte count may differ from Val.Length.
		/// </summary>
		public static byte[] BytesOf([In] String Val)
		{
			if (Val != null)
				return AnsiEncoding.GetBytes(Val);
			return new byte[0];
		}

		public static byte[] BytesOf([In] char Val)
		{
			return BytesOf(CharToString(Val));
		}

		/// <summary>
		/// The raw byte value, with no encoding involved.
		/// </summary>
		public static byte[] BytesOf([In] AnsiChar Val)
		{
			byte[] result = new byte[1];
			result[0] = (byte)Val;
			return result;
		}

		/// <summary>
		/// Null gives "" here, whereas AnsiBytesToString returns null for null input.
		/// </summary>
		public static String StringOf([In] params byte[] Bytes)
		{
			if (Bytes != null)
				return AnsiEncoding.GetString(Bytes, 0, Bytes.Length);
			return "";
		}

		/// <summary>
		/// Uses AnsiEncoding only when the platform's default char size is 1 byte; otherwise it
		/// emits UTF-16 little-endian, two bytes per UTF-16 unit.
		/// </summary>
		public static byte[] PlatformBytesOf([In] String Value)
		{
			byte[] result;

			if (Value != null)
			{
				if (Marshal.SystemDefaultCharSize == (Int32)1)
				{
					result = AnsiEncoding.GetBytes(Value);
				}
				else
				{
					result = Encoding.Unicode.GetBytes(Value);
				}
			}
			else
				result = new byte[0];
			return result;
		}

		public static String PlatformStringOf([In] byte[] Value)
		{
			String result;

			if (Value != null)
			{
				if (Marshal.SystemDefaultCharSize == (Int32)1)
				{
					result = AnsiEncoding.GetString(Value);
				}
				else
				{
					result = Encoding.Unicode.GetString(Value);
				}
			}
			else
				result = "";
			return result;
		}

		public static String WideStringOf([In] byte[] Value)
		{
			String result;

			if (Value != null)
				result = Encoding.Unicode.GetString(Value);
			else
				result = "";
			return result;
		}

		public static byte[] WideBytesOf([In] String Value)
		{
			if (Value != null)
				return Encoding.Unicode.GetBytes(Value);
			return new byte[0];
		}

		/// <summary>
		/// Packs a double into 10 little-endian bytes laid out as 80-bit extended precision: a
		/// 64-bit mantissa with an explicit leading 1 bit, a 15-bit exponent biased by 16383, then
		/// the sign. Example 1.0: the exponent field 1023 becomes 16383 (0x3FFF), the mantissa
		/// becomes 0x8000000000000000, and the bytes are 00 00 00 00 00 00 00 80 FF 3F.
		/// </summary>
		public static byte[] DoubleToExtendedAsBytes([In] double Value)
		{
			byte[] result = new byte[10];
			long Bits;
			long Mant;
			int Exp;
			int Sign;

			// 0.0 and -0.0 both compare equal to 0 and give ten zero bytes.
			if (Value == 0)
				return result;

			Bits = BitConverter.DoubleToInt64Bits(Value);
			Sign = (int)((ulong)Bits >> 63);
			Exp = (int)(((ulong)Bits >> 52) & 0x7FF) - 1023 + 16383;
			// Shifting left by 11 drops the sign and exponent and moves the 52 fraction bits to
			// the top below bit 63, which byte 7 then forces to 1.
			Mant = Bits << 11;

			result[0] = (byte)(Mant & 0xFF);
			result[1] = (byte)((ulong)Mant >> 8 & 0xFF);
			result[2] = (byte)((ulong)Mant >> 16 & 0xFF);
			result[3] = (byte)((ulong)Mant >> 24 & 0xFF);
			result[4] = (byte)((ulong)Mant >> 32 & 0xFF);
			result[5] = (byte)((ulong)Mant >> 40 & 0xFF);
			result[6] = (byte)((ulong)Mant >> 48 & 0xFF);
			result[7] = (byte)((ulong)Mant >> 56 | 0x80);
			result[8] = (byte)(Exp & 0xFF);
			result[9] = (byte)((Exp >> 8) | (Sign << 7));
			return result;
		}

		/// <summary>
		/// Reverses DoubleToExtendedAsBytes and needs at least 10 bytes. The explicit leading bit
		/// is masked off, and the lowest 11 mantissa bits are dropped by truncation, without
		/// rounding. Tracing 00..00 80 FF 3F gives mantissa 0 and exponent 0x3FFF - 16383 = 0,
		/// which is 1.0.
		/// </summary>
		public static double ExtendedAsBytesToDouble([In] params byte[] Bytes)
		{
			long Mant;
			int Exp;
			int Sign;

			Mant = (long)Bytes[0] | (long)Bytes[1] << 8 | (long)Bytes[2] << 16 | (long)Bytes[3] << 24
				| (long)Bytes[4] << 32 | (long)Bytes[5] << 40 | (long)Bytes[6] << 48 | (long)(Bytes[7] & 0x7F) << 56;
			Mant = (long)((ulong)Mant >> 11);
			Exp = Bytes[8] | Bytes[9] << 8;
			if (Mant == 0 && Exp == 0)
				return 0;
			Sign = Exp >> 15;
			Exp = (Exp & 0x7FFF) - 16383;
			return BitConverter.Int64BitsToDouble((long)Sign << 63 | (long)(Exp + 1023) << 52 | Mant);
		}

		public static String CmdLine()
		{
			return Environment.CommandLine;
		}

		public static int ParamCount()
		{
			string[] Args = Environment.GetCommandLineArgs();
			// GetCommandLineArgs puts the program itself at index 0, so it is not counted.
			return ((Args != null) ? Args.Length : 0) - 1;
		}

		/// <summary>
		/// Index 0 gives the entry assembly's path, or the main module's file name when there is no
		/// entry assembly. Indexes past the last argument give "". Index is expected to be
		/// non-negative.
		/// </summary>
		public static String ParamStr(int Index)
		{
			string[] commandLineArgs;
			int num;

			if (Index == 0)
			{
				Assembly asm = Assembly.GetEntryAssembly();
				if (asm != null)
					return asm.Location;
				return Process.GetCurrentProcess().MainModule.FileName;
			}

			commandLineArgs = Environment.GetCommandLineArgs();
			num = (commandLineArgs != null) ? commandLineArgs.Length : 0;
			if (Index <= num - 1)
				return commandLineArgs[Index];
			return "";
		}

		/// <summary>
		/// Mode must be one of the four fm values; any other value returns 102 without touching the
		/// file. An already open file is closed first, so the call also serves as a reopen. A
		/// default factory is created on first use. Every nonzero result is stored for IOResult
		/// instead of being thrown.
		/// </summary>
		internal static int OpenTextFile(Text t, ushort Flags)
		{
			int result;

			if (t.Mode >= fmClosed && t.Mode <= fmInOut)
			{
				if (t.Mode != fmClosed)
					CloseTextFile(t);
				if (t.Factory == null)
					t.Factory = new DefaultTextDeviceFactory();
				result = t.Factory.Open(t, Flags);
			}
			else
				result = 102;

			if (result != 0)
				SetInOutRes(result);
			return result;
		}

		public static void OpenInOut(Text t)
		{
			OpenTextFile(t, fmInOut);
		}

		/// <summary>
		/// Creates the Text if needed, marks it closed and records the name; no file is touched
		/// until one of the open calls.
		/// </summary>
		public static void AssignTextFile(ref Text t, [In] String Filename)
		{
			if (t == null)
				t = new Text();
			t.Mode = fmClosed;
			t.Filename = Filename;
		}

		/// <summary>
		/// Only Modes from fmInput to fmInOut count as open. A closed or unknown Mode records 103.
		/// Factory is non-null here for files opened through OpenTextFile.
		/// </summary>
		public static void CloseTextFile(Text t)
		{
			int Res;

			if (t.Mode < fmInput || t.Mode > fmInOut)
			{
				SetInOutRes(103);
				return;
			}
			Res = t.Factory.Close(t);
			if (Res != 0)
				SetInOutRes(Res);
		}

		/// <summary>
		/// Allowed only while Mode is fmClosed or fmInput, otherwise it records 102. Any exception
		/// from the delete is recorded as code 5 instead of propagating.
		/// </summary>
		public static void Erase(ref Text t)
		{
			if (t.Mode < fmClosed || t.Mode > fmInput)
			{
				SetInOutRes(102);
			}
			else
			{
				try
				{
					FileInfo fi = new FileInfo(t.Filename);
					fi.Delete();
				}
				catch (Exception ex)
				{
					// A non-Exception object thrown by other code arrives wrapped in
					// RuntimeWrappedException; the inner object is stored instead.
					LastException2 = (ex is RuntimeWrappedException) ? ((RuntimeWrappedException)ex).WrappedException : ex;
					SetInOutRes(5);
					LastException2 = null;
				}
			}
		}

		public static void ResetTextFile(Text t)
		{
			OpenTextFile(t, fmInput);
		}

		public static void RewriteTextFile(Text t)
		{
			OpenTextFile(t, fmOutput);
		}

		public static void SetInOutRes(Int32 NewValue)
		{
			InOutResult = NewValue;
		}

		public static Text Output()
		{
			return TextOutput.Output;
		}

		public static Text Input()
		{
			return TextInput.Input;
		}

		public static Text ErrOutput()
		{
			return TextErrOutput.ErrOutput;
		}

		/// <summary>
		/// Array.Clone makes a shallow copy: elements that are references are shared with Src. Null
		/// gives null.
		/// </summary>
		public static Array CloneArray(Array Src)
		{
			Array result = null;
			if (Src != null)
			{
				result = Src.Clone() as Array;
			}
			return result;
		}

		/// <summary>
		/// Index is 0-based and clamped into the array. Example: with length 5, Index -2 and Count
		/// 4 become Index 0 and Count 2; Index 4 with Count 10 becomes Count 1. Returns null rather
		/// than an empty array when nothing remains, and the new array has the element type named
		/// by ElemTypeHandle.
		/// </summary>
		public static Array CopyArrayRange(Array Src, RuntimeTypeHandle ElemTypeHandle, Int32 Index, Int32 Count)
		{
			Array result = null;
			int iniLength;

			if (Src == null || Count <= 0)
				return result;
			if (Index < 0)
			{
				Count += Index;
				Index = 0;
			}
			iniLength = Src.Length;
			if (Index > iniLength)
				Index = iniLength;
			if (Count > iniLength - Index)
				Count = iniLength - Index;
			if (Count <= 0)
				return result;

			result = Array.CreateInstance(Type.GetTypeFromHandle(ElemTypeHandle), Count);
			Array.Copy(Src, Index, result, 0, Count);
			return result;
		}

		/// <summary>
		/// An empty array gives -1.
		/// </summary>
		public static Int32 ArrayHigh(Array A)
		{
			return A.Length - 1;
		}

		public static Int32 ArrayLength(Array A)
		{
			return A.Length;
		}

		/// <summary>
		/// Returns the 1-based position of the first occurrence, or 0 when absent or when either
		/// side is empty. LastStart keeps a candidate match from running past the end. Example:
		/// "lo" in "hello" fails at 3 (second byte 'l' versus 'o') and matches at 4.
		/// </summary>
		public static Int32 Pos([In] AnsiString substr, [In] AnsiString str)
		{
			int SubLen = (substr.Data != null) ? substr.Data.Length : 0;
			int StrLen = (str.Data != null) ? str.Data.Length : 0;
			int LastStart;
			int I;
			int J;
			AnsiChar First;

			if (StrLen == 0 || SubLen == 0)
				return 0;
			First = (AnsiChar)substr.Data[0];
			LastStart = StrLen - SubLen + 1;
			for (I = 1; I <= LastStart; ++I)
			{
				if (str.Data[I - 1] == (byte)First)
				{
					for (J = 1; J <= SubLen; ++J)
					{
						if (str.Data[I + J - 2] != substr.Data[J - 1])
							break;
						if (J == SubLen)
							return I;
					}
				}
			}
			return 0;
		}

		public static Int32 Pos([In] String substr, [In] String str)
		{
			int MaxLen;

			if (str == null)
			{
				MaxLen = 0;
			}
			else
			{
				MaxLen = str.Length;
			}

			if (MaxLen == 0)
				return 0;
			if (substr == null || substr.Length == 0)
				return 0;
			// String.IndexOf(string) compares using the current culture. Its -1 for "not found"
			// becomes 0 here.
			return str.IndexOf(substr) + 1;
		}
		#endregion

		#region UniAlloc Unit
		public static void ChDir([In] String S)
		{
			// Changes the process-wide current directory. The failures here throw rather than
			// going to InOutResult.
			Directory.SetCurrentDirectory(S);
		}

		/// <summary>
		/// The drive number D does not affect the result; all three GetDir variants return the
		/// process's current directory.
		/// </summary>
		public static void GetDirAnsi(byte D, ref AnsiString S)
		{
			string cs = null;
			GetDirString(D, ref cs);
			S.Data = StringToBytes(cs);
		}

		public static void GetDirShort(byte D, ref ShortString S)
		{
			string tmp = null;
			byte[] tmp3;
			GetDirString(D, ref tmp);
			// A 256-byte buffer holds a length byte plus up to 255 text bytes, so longer paths are
			// cut to 255 bytes.
			tmp3 = new byte[0x100];
			AssignStringBytes(ref tmp3, 0xFF, tmp);
			AssignAnsiString(ref S.Data, tmp3);
		}

		public static void GetDirString(byte D, ref String S)
		{
			S = Directory.GetCurrentDirectory();
		}

		/// <summary>
		/// Reads and clears this thread's code, so a second call returns 0 unless another error was
		/// recorded in between.
		/// </summary>
		public static int IOResult()
		{
			int result = InOutResult;
			InOutResult = 0;
			return result;
		}

		public static void MkDir([In] String S)
		{
			Directory.CreateDirectory(S);
		}

		public static void RmDir([In] String S)
		{
			// Directory.Delete without the recursive flag throws when the directory is not empty.
			Directory.Delete(S);
		}
		#endregion

		#region Undocumented
		/// <summary>
		/// Count &lt;= 0 yields an empty buffer, and ConcatBytesParams turns that into null Data.
		/// </summary>
		public static AnsiString StringOfChar(AnsiChar ch, Int32 Count)
		{
			AnsiString result = new AnsiString();
			byte[] bytes;
			int I;

			bytes = new byte[(Count < 0) ? 0 : Count];
			for (I = 0; I < Count; ++I)
				bytes[I] = (byte)ch;
			result.Data = ConcatBytesParams(bytes);
			return result;
		}

		public static String StringOfChar(char ch, Int32 Count)
		{
			// A negative Count makes the string constructor throw ArgumentOutOfRangeException,
			// unlike the AnsiChar overload.
			return new string(ch, Count);
		}

		public static int GetLastError()
		{
			// Reflects only calls made through P/Invoke with SetLastError enabled.
			return Marshal.GetLastWin32Error();
		}

		/// <summary>
		/// When Instance already implements HelperType's first interface, it is returned as is;
		/// otherwise a new helper wraps it. HelperType must implement at least one interface.
		/// </summary>
		public static Object ResolveHelper(Object Instance, Type HelperType)
		{
			Type[] fs;
			// a C# (interface) style class helper is used as is
			fs = HelperType.GetInterfaces();
			if (fs[0].IsInstanceOfType(Instance))
				return Instance;
			return CreateClassHelper(Instance, HelperType);
		}

		/// <summary>
		/// HelperType needs a public parameterless constructor and must derive from
		/// TClassHelperBase; the wrapped object goes into FInstance.
		/// </summary>
		public static Object CreateClassHelper(Object Instance, Type HelperType)
		{
			object tmpCreateResult;
			object[] tmpCtorParams = new object[0];

			tmpCreateResult = Activator.CreateInstance(HelperType, tmpCtorParams);
			(tmpCreateResult as TClassHelperBase).FInstance = Instance;
			return tmpCreateResult;
		}

		internal static void EnsureClassDelegators()
		{
			if (ClassDelegators == null)
				ClassDelegators = new Hashtable();
		}

		/// <summary>
		/// Returns the cached delegator for a type, building it on first request. A type that
		/// itself derives from ClassReference is searched directly; otherwise a nested type whose
		/// name is a StringDecryptor prefix plus the type name is looked up. A named static field
		/// of that type supplies the instance. Without such a nested type, the base type's
		/// delegator class is instantiated and retargeted with SetInstanceType. When no delegator
		/// class applies, a plain ClassReference is used. Each result is cached.
		/// </summary>
		public static ClassReference GetClassDelegator(RuntimeTypeHandle ATypeHandle)
		{
			ClassReference result;
			Type AType;
			Type type;

			EnsureClassDelegators();
			result = ClassDelegators[ATypeHandle] as ClassReference;
			if (result != null)
				return result;

			AType = Type.GetTypeFromHandle(ATypeHandle);
			type = AType;
			if (!type.IsSubclassOf(typeof(ClassReference)))
				type = type.GetNestedType(string.Concat(string.Intern(StringDecryptor.DecryptString("", 1050000263)), type.Name), BindingFlags.Public | BindingFlags.NonPublic);
			if (type != null)
			{
				FieldInfo pi;
				pi = type.GetField(string.Intern(StringDecryptor.DecryptString("", 424965279)));
				result = pi.GetValue(null) as ClassReference;
			}
			else
			{
				// no dedicated generated class delegator found, try to use the
				// base class delegator
				type = AType.BaseType;
				if (type != null)
				{
					// Recursion climbs the base chain and caches every ancestor on the way; at
					// System.Object BaseType is null, which ends it.
					type = GetClassDelegator(type.TypeHandle).GetType();
					if (type.IsSubclassOf(typeof(ClassReference)))
					{
						ConstructorInfo ctor;
						ctor = type.GetConstructor(Type.EmptyTypes);
						if (ctor != null)
						{
							result = ctor.Invoke(null) as ClassReference;
							result.SetInstanceType(ATypeHandle);
						}
					}
				}
				if (result == null)
					result = new ClassReference(ATypeHandle);
			}
			ClassDelegators.Add(ATypeHandle, result);
			return result;
		}

		/// <summary>
		/// Null gives null, and a ClassReference is its own delegator; any other object is looked
		/// up by its runtime type.
		/// </summary>
		public static ClassReference GetDelegatorOf(object Obj)
		{
			if (Obj == null)
				return null;
			if (Obj is ClassReference)
				return Obj as ClassReference;
			return GetClassDelegator(Type.GetTypeHandle(Obj));
		}

		/// <summary>
		/// ClassDelegators must already exist, and an entry must exist for AType afterwards,
		/// because the last line dereferences it. An existing entry is kept rather than replaced,
		/// but it still has SetDelegator(AType) called on it.
		/// </summary>
		internal static void RegisterClassDelegator(Type AType, object Delegator)
		{
			if (ClassDelegators[AType.TypeHandle] == null && Delegator != null)
				ClassDelegators.Add(AType.TypeHandle, Delegator);
			(ClassDelegators[AType.TypeHandle] as ClassReference).SetDelegator(AType);
		}

		/// <summary>
		/// The entry stays in the table with its delegator set to null. An unknown type throws
		/// EClassDelegatorError, and the call does nothing when the table was never created.
		/// </summary>
		public static void RemoveClassDelegator(Type AType)
		{
			if (ClassDelegators != null)
			{
				if (!ClassDelegators.ContainsKey(AType.TypeHandle))
				{
					var tmpResourceStr = LoadResStringFor(typeof(System), SClassDelegatorNotFound);
					throw new EClassDelegatorError(tmpResourceStr);
				}

				(ClassDelegators[AType.TypeHandle] as ClassReference).SetDelegator(null);
			}
		}

		internal static Int32 ReadFirstFieldInt(Object c)
		{
			// Takes the first public instance field returned by reflection; the unbox throws
			// InvalidCastException unless that field holds an Int32.
			FieldInfo field = c.GetType().GetFields()[0];
			return (int)field.GetValue(c);
		}

		/// <summary>
		/// Returns the exception rather than throwing it, so the caller decides where it is raised.
		/// </summary>
		public static Object CreateInvalidCast(Object Obj, Type CastType)
		{
			return new InvalidCastException(LoadResStringFor(typeof(System), SInvalidCast));
		}

		public static Object CreateRangeError()
		{
			return new ERangeError(LoadResStringFor(typeof(System), SRangeError));
		}

		public static void HaltWithCode(Int32 Code)
		{
			// Ends the process with Code as the exit status; FinalizeHandlers are not invoked by
			// this path.
			Environment.Exit(Code);
		}

		public static void HaltProgram()
		{
			HaltWithCode(0);
		}

		/// <summary>
		/// Negative sizes are clamped to an empty array.
		/// </summary>
		public static byte[] AllocBytes(Int32 Size)
		{
			Int32 A = Size;
			if (Size < 0)
				A = 0;
			byte[] result = new byte[A];

			return result;
		}

		/// <summary>
		/// A set of Size bytes holds elements 0 through 8*Size - 1, with element n stored as bit n
		/// % 8 of byte n / 8. Example: Elem 10 with Size 2 gives byte 1 = 0x04. An element out of
		/// range gives an empty set.
		/// </summary>
		public static byte[] NewBitSet(Int32 Elem, Int32 Size)
		{
			byte[] result = AllocBytes(Size);
			if (Elem >= 0 && Elem < (Size << 3))
				result[Elem / 8] = (byte)(1 << (Elem % 8));
			return result;
		}

		/// <summary>
		/// Sets every bit from aLo to aHi after clamping both ends into the set. Example: 3..10 in
		/// 2 bytes gives LoMask 0xF8 on byte 0 and HiMask 0x07 on byte 1. When both ends fall in
		/// one byte, both masks apply to it: 2..4 gives 0xFC &amp; 0x1F = 0x1C.
		/// </summary>
		public static byte[] NewBitSetRange(Int32 aLo, Int32 aHi, Int32 aSize)
		{
			byte[] a = AllocBytes(aSize);
			byte LoMask;
			byte HiMask;
			int LoByte;
			int HiByte;
			int I;

			if (aHi >= (aSize << 3))
				aHi = (aSize << 3) - 1;
			if (aLo < 0)
				aLo = 0;
			if (aLo > aHi)
				return a;

			LoMask = (byte)(0xFF << (aLo % 8));
			LoByte = aLo / 8;
			HiMask = (byte)(0xFF >> (7 - aHi % 8));
			HiByte = aHi / 8;
			for (I = LoByte; I <= HiByte; ++I)
				a[I] = 0xFF;
			a[LoByte] &= LoMask;
			a[HiByte] &= HiMask;
			return a;
		}

		/// <summary>
		/// The same range as a ulong mask, so aSize should not exceed 8 bytes. Example: 3..10 gives
		/// 0xFFF..F8 &amp; (ulong.MaxValue &gt;&gt; 53 = 0x7FF) = 0x7F8.
		/// </summary>
		public static ulong BitMaskRange(Int32 aLo, Int32 aHi, Int32 aSize)
		{
			if (aHi >= (aSize << 3))
				aHi = (aSize << 3) - 1;
			if (aLo < 0)
				aLo = 0;
			if (aLo > aHi)
				return 0;
			return (ulong)(-1L << aLo) & (ulong.MaxValue >> (63 - aHi));
		}

		public static byte[] CopyBitRange([In] byte[] Src, Int32 dHi, Int32 dLo, Int32 sHi, Int32 sLo)
		{
			byte[] result;
			int I;

			if (Src == null)
				return Src;
			result = AllocBytes(dHi - dLo);
			for (I = 0; I <= sHi - sLo - 1; ++I)
				result[I + sLo - dLo] = Src[I];
			return result;
		}

		public static byte[] UInt64ToBits(ulong Src, Int32 dHi, Int32 dLo, Int32 sHi, Int32 sLo)
		{
			byte[] result = AllocBytes(dHi - dLo);
			int I;

			for (I = 0; I <= sHi - sLo - 1; ++I)
				result[I + sLo - dLo] = (byte)(Src >> (I << 3));
			return result;
		}

		public static ulong BitsToUInt64([In] byte[] Src, Int32 dHi, Int32 dLo, Int32 sHi, Int32 sLo)
		{
			ulong result = 0;
			int I;

			if (Src != null)
			{
				// Assembles dHi - dLo bytes little-endian, reading each from Src at I + dLo - sLo.
				for (I = 0; I <= dHi - dLo - 1; ++I)
					result = result | (ulong)Src[I + dLo - sLo] << (I << 3);
			}
			return result;
		}

		/// <summary>
		/// Keeps the low sHi - sLo bytes, shifts them by the byte distance between sLo and dLo, and
		/// trims to dHi - dLo bytes. Example: sLo 2, sHi 4, dLo 0, dHi 4 keeps 16 bits, shifts them
		/// left 16, and masks to 32 bits.
		/// </summary>
		public static ulong ExtractUInt64Bits(ulong Src, Int32 dHi, Int32 dLo, Int32 sHi, Int32 sLo)
		{
			ulong result;

			result = Src & (ulong)~(-1L << ((sHi - sLo) << 3));
			if (sLo >= dLo)
				result = result << ((sLo - dLo) << 3);
			else
				result = result >> ((dLo - sLo) << 3);
			return result & (ulong)~(-1L << ((dHi - dLo) << 3));
		}

		/// <summary>
		/// Copies exactly Size bytes, so Src must hold at least Size bytes. Null gives null.
		/// </summary>
		public static byte[] CopySet([In] byte[] Src, Int32 Size)
		{
			byte[] result;
			int I;

			if (Src == null)
				return Src;
			result = AllocBytes(Size);
			for (I = 0; I <= Size - 1; ++I)
				result[I] = Src[I];
			return result;
		}

		/// <summary>
		/// A null set counts as empty. With one side null, the sets are equal when the other has no
		/// bits set; with both null, the result is true.
		/// </summary>
		public static Boolean BytesEqual([In] byte[] L, [In] byte[] R, Int32 Size)
		{
			int I;

			if (L != null && R != null)
			{
				for (I = 0; I <= Size - 1; ++I)
				{
					if (L[I] != R[I])
						return false;
				}
			}
			else
				return IsSubset(L ?? R, null, Size);
			return true;
		}

		/// <summary>
		/// True when every bit of L is also set in R. Example: L 0x05, R 0x07 gives 0x05 &amp;
		/// ~0x07 = 0. A null L is empty and always a subset; a null R allows only an all-zero L.
		/// </summary>
		public static Boolean IsSubset([In] byte[] L, [In] byte[] R, Int32 Size)
		{
			int I;

			if (L == null)
				return true;
			if (R == null)
			{
				for (I = 0; I <= Size - 1; ++I)
				{
					if (L[I] != 0)
						return false;
				}
				return true;
			}
			for (I = 0; I <= Size - 1; ++I)
			{
				if ((L[I] & ~R[I]) != 0)
					return false;
			}
			return true;
		}

		public static Boolean IsBitSet([In] byte[] Src, Int32 Elem, Int32 Size)
		{
			bool result = false;

			if (Src != null && Elem >= 0 && Elem < (Size << 3))
				result = (Src[Elem / 8] & (1 << (Elem % 8))) != 0;
			return result;
		}

		/// <summary>
		/// Dest receives a copy, so later changes to either array do not affect the other.
		/// </summary>
		public static void AssignSet(ref byte[] Dest, [In] byte[] Src, Int32 Size)
		{
			Dest = CopySet(Src, Size);
		}

		/// <summary>
		/// A null Src leaves Dest as it is; a null Dest becomes a zeroed array of Size bytes.
		/// </summary>
		public static void IntersectSet(ref byte[] Dest, [In] byte[] Src, Int32 Size)
		{
			int I;

			if (Src == null)
				return;
			if (Dest == null)
			{
				Dest = AllocBytes(Size);
				return;
			}
			for (I = 0; I <= Size - 1; ++I)
				Dest[I] = (byte)(Dest[I] & Src[I]);
		}

		public static void UnionSet(ref byte[] Dest, [In] byte[] Src, Int32 Size)
		{
			int I;

			if (Src == null)
				return;
			// A null Dest starts out empty, so the OR leaves it equal to Src.
			if (Dest == null)
				Dest = AllocBytes(Size);
			for (I = 0; I <= Size - 1; ++I)
				Dest[I] = (byte)(Dest[I] | Src[I]);
		}

		public static void SubtractSet(ref byte[] Dest, [In] byte[] Src, Int32 Size)
		{
			int I;

			if (Src == null)
				return;
			// A null Dest becomes a zeroed array of Size bytes without running the loop.
			if (Dest == null)
			{
				Dest = AllocBytes(Size);
				return;
			}
			for (I = 0; I <= Size - 1; ++I)
				Dest[I] = (byte)(Dest[I] & ~Src[I]);
		}

		public static void IncludeElem(ref byte[] Dest, Int32 Elem, Int32 Size)
		{
			// Dest is allocated even when Elem is out of range.
			if (Dest == null)
				Dest = AllocBytes(Size);
			if (Elem >= 0 && Elem < (Size << 3))
				Dest[Elem / 8] = (byte)(Dest[Elem / 8] | (1 << (Elem % 8)));
		}

		public static void ExcludeElem(ref byte[] Dest, Int32 Elem, Int32 Size)
		{
			if (Dest != null && Elem >= 0 && Elem < (Size << 3))
				Dest[Elem / 8] = (byte)(Dest[Elem / 8] & ~(1 << (Elem % 8)));
		}
		#endregion

		#region Byte strings
		internal static byte[] NewByteArray(int Size)
		{
			int A = Size;
			if (Size < 0)
				A = 0;
			return new byte[A];
		}

		/// <summary>
		/// Reads the length byte of a short string; null counts as length 0.
		/// </summary>
		public static int FirstByte([In] byte[] Dest)
		{
			int result = 0;
			if (Dest != null)
				result = Dest[0];
			return result;
		}

		public static int ByteLength([In] byte[] Dest)
		{
			return (Dest != null) ? Dest.Length : 0;
		}

		public static int StringLength([In] string Dest)
		{
			return (Dest != null) ? Dest.Length : 0;
		}

		/// <summary>
		/// Only byte 0 changes, so Len above 255 wraps in the byte cast. A null Dest stays null.
		/// </summary>
		public static void SetShortLength(ref byte[] Dest, int Len)
		{
			if (Dest != null)
				Dest[0] = (byte)Len;
		}

		/// <summary>
		/// Always a fresh zeroed array; the old contents are not kept.
		/// </summary>
		public static void SetByteLength(ref byte[] Dest, int Len)
		{
			Dest = new byte[(Len < 0) ? 0 : Len];
		}

		public static void AssignBytes(ref byte[] Dest, byte[] Src)
		{
			// Shares the reference without copying.
			Dest = Src;
		}

		public static void ClearBytes(ref byte[] Dest)
		{
			Dest = null;
		}

		internal static void ClearString(ref string Dest)
		{
			Dest = null;
		}

		/// <summary>
		/// Compares at most Size bytes as unsigned values and returns -1, 0 or 1. Example: "abc"
		/// against "ab" is 0 with Size 2 and 1 with Size 3. A null array compares as empty.
		/// </summary>
		public static int CompareBytesSized([In] byte[] L, [In] byte[] R, Int32 Size)
		{
			int LLen = ByteLength(L);
			int RLen = ByteLength(R);
			int I = 0;

			while (I < LLen && I < RLen && I < Size)
			{
				if (L[I] != R[I])
					return (L[I] > R[I]) ? 1 : -1;
				++I;
			}
			if (I < LLen && I < Size)
				return 1;
			if (I >= RLen || I >= Size)
				return 0;
			return -1;
		}

		/// <summary>
		/// Compares two short strings by their length bytes and the text at indexes 1 onward; a
		/// shorter text that is a prefix of the other sorts first.
		/// </summary>
		public static int CompareShortBytes([In] byte[] L, [In] byte[] R)
		{
			int LLen = FirstByte(L);
			int RLen = FirstByte(R);
			int I = 1;

			while (I <= LLen && I <= RLen)
			{
				if (L[I] != R[I])
					return (L[I] > R[I]) ? 1 : -1;
				++I;
			}
			if (I <= LLen)
				return 1;
			if (I <= RLen)
				return -1;
			return 0;
		}

		public static int CompareAnsiBytes([In] byte[] L, [In] byte[] R)
		{
			int LLen = ByteLength(L);
			int RLen = ByteLength(R);
			int I = 0;

			while (I < LLen && I < RLen)
			{
				if (L[I] != R[I])
					return (L[I] > R[I]) ? 1 : -1;
				++I;
			}
			if (I < LLen)
				return 1;
			if (I < RLen)
				return -1;
			return 0;
		}

		/// <summary>
		/// Ordinal comparison by char code, with null and "" equal. Example: "ab" against "abc" is
		/// -1.
		/// </summary>
		public static int CompareStrings([In] string L, [In] string R)
		{
			int LLen = StringLength(L);
			int RLen = StringLength(R);
			int I = 1;

			while (I <= LLen && I <= RLen)
			{
				if (L[I - 1] != R[I - 1])
					return (L[I - 1] > R[I - 1]) ? 1 : -1;
				++I;
			}
			if (I <= LLen)
				return 1;
			if (I <= RLen)
				return -1;
			return 0;
		}

		/// <summary>
		/// Appends Src's text after Dest's current text, capping the total at Size characters.
		/// Example: Dest "ab", Src "cde", Size 4 copies only "cd" and sets length 4. A null Dest
		/// gets Size + 1 bytes with length 0. An existing Dest must have room for Size + 1 bytes.
		/// </summary>
		public static void AssignShortSized(ref byte[] Dest, byte[] Src, int Size)
		{
			int SrcLen = FirstByte(Src);
			int DestLen;

			if (SrcLen <= 0)
				return;
			if (Dest == null)
				Dest = NewByteArray(Size + 1);
			DestLen = Dest[0];
			if (DestLen + SrcLen > Size)
				SrcLen = Size - DestLen;
			else
				Size = DestLen + SrcLen;
			if (SrcLen <= 0)
				return;
			Dest[0] = (byte)Size;
			Array.Copy(Src, 1, Dest, 1 + DestLen, SrcLen);
		}

		public static void AssignShortString(ref byte[] Dest, byte[] Src)
		{
			AssignShortSized(ref Dest, Src, 255);
		}

		/// <summary>
		/// Replaces Dest's text with at most Size bytes of Src's text; a Src of length 10 with Size
		/// 5 copies 5 bytes. An empty Src still sets an existing Dest's length to 0.
		/// </summary>
		public static void AssignAnsiSized(ref byte[] Dest, byte[] Src, int Size)
		{
			int Len = FirstByte(Src);

			if (Len > Size)
				Len = Size;
			if (Len > 0)
			{
				if (Dest == null)
					Dest = NewByteArray(Size + 1);
				Array.Copy(Src, 1, Dest, 1, Len);
			}
			SetShortLength(ref Dest, Len);
		}

		public static void AssignAnsiString(ref byte[] Dest, byte[] Src)
		{
			AssignAnsiSized(ref Dest, Src, 255);
		}

		public static void AssignAnsiLimited(ref byte[] Dest, byte[] Src, int Size)
		{
			AssignAnsiSized(ref Dest, Src, Size);
		}

		/// <summary>
		/// Two empty or null inputs give null, not an empty array.
		/// </summary>
		public static byte[] ConcatBytes([In] byte[] L, [In] byte[] R)
		{
			byte[] result = null;
			int LLen = ByteLength(L);
			int RLen = ByteLength(R);

			if (LLen + RLen > 0)
			{
				SetByteLength(ref result, LLen + RLen);
				if (LLen > 0)
					Array.Copy(L, 0, result, 0, LLen);
				if (RLen > 0)
					Array.Copy(R, 0, result, LLen, RLen);
			}
			return result;
		}

		public static string ConcatStrings([In] string L, [In] string R)
		{
			// C# concatenation treats null as "", so two nulls give "".
			return L + R;
		}

		/// <summary>
		/// The first pass sums the lengths so the result is allocated once; the second copies the
		/// parts in order, skipping null and empty entries.
		/// </summary>
		public static byte[] ConcatByteArrays(params byte[][] Strs)
		{
			byte[] result = null;
			int Count = (Strs != null) ? Strs.Length : 0;
			int Len = 0;
			int PartLen;
			int I;

			for (I = 0; I <= Count - 1; ++I)
				Len = Len + ByteLength(Strs[I]);
			if (Len > 0)
			{
				SetByteLength(ref result, Len);
				Len = 0;
				for (I = 0; I <= Count - 1; ++I)
				{
					PartLen = ByteLength(Strs[I]);
					if (PartLen > 0)
					{
						Array.Copy(Strs[I], 0, result, Len, PartLen);
						Len = Len + PartLen;
					}
				}
			}
			return result;
		}

		public static string ConcatStringArray(params string[] Strs)
		{
			return string.Concat(Strs);
		}

		/// <summary>
		/// Copies Count characters from 1-based Index1 of short string Src into short string Dest,
		/// whose capacity Size includes the length byte. Source index Index1 is used directly
		/// because byte 0 is the length. Example: "hello", Index1 2, Count 10, Size 4 copies "ell"
		/// with length 3.
		/// </summary>
		public static void CopyBytesRange(ref byte[] Dest, int Size, [In] byte[] Src, int Index1, int Count)
		{
			int Len = FirstByte(Src);

			if (Len <= 0)
				Count = 0;
			if (Index1 > 0)
			{
				if (Index1 > Len)
					Count = 0;
			}
			else
				Index1 = 1;
			if (Count > 0)
			{
				if (Count > Len - (Index1 - 1))
					Count = Len - (Index1 - 1);
			}
			else
				Count = 0;
			if (Count > Size - 1)
				Count = Size - 1;
			if (Count > 0)
			{
				if (Dest == null)
					Dest = NewByteArray(Size);
				Array.Copy(Src, Index1, Dest, 1, Count);
			}
			SetShortLength(ref Dest, Count);
		}

		/// <summary>
		/// 1-based Index1 into a plain array; values of 0 or less start at the first byte. Example:
		/// "hello", 2, 3 gives "ell". Anything past the end gives null.
		/// </summary>
		public static byte[] SubBytes([In] byte[] S, int Index1, int Count)
		{
			byte[] result = null;
			int Len;
			int Start;

			if (Count > 0)
			{
				Len = ByteLength(S);
				if (Len <= 0 || Index1 > Len)
					return result;
				Start = (Index1 > 0) ? Index1 - 1 : 0;
				if (Count > Len - Start)
					Count = Len - Start;
				if (Count > 0)
				{
					result = new byte[Count];
					Array.Copy(S, Start, result, 0, Count);
				}
			}
			return result;
		}

		/// <summary>
		/// Same clamping as SubBytes but returns "" instead of null.
		/// </summary>
		public static string SubString([In] string S, int Index1, int Count)
		{
			string result = "";
			int Len;
			int Start;

			if (Count > 0)
			{
				Len = StringLength(S);
				if (Len <= 0 || Index1 > Len)
					return result;
				Start = (Index1 > 0) ? Index1 - 1 : 0;
				if (Count > Len - Start)
					Count = Len - Start;
				if (Count > 0)
					result = S.Substring(Start, Count);
			}
			return result;
		}

		/// <summary>
		/// Removes Count characters at 1-based Index1 from a short string in place. The tail is
		/// shifted left and the length byte lowered, while the array keeps its size. Example:
		/// "hello", 2, 2 gives "hlo" with length 3.
		/// </summary>
		public static void DeleteByteRange(ref byte[] Dest, int Index1, int Count)
		{
			int Len;
			int Start;

			if (Count <= 0)
				return;
			Len = FirstByte(Dest);
			if (Len <= 0 || Index1 > Len)
				return;
			Start = (Index1 <= 0) ? 0 : Index1 - 1;
			if (Count > Len - Start)
				Count = Len - Start;
			if (Count <= 0)
				return;
			if (Start + Count < Len)
				Array.Copy(Dest, Start + Count + 1, Dest, Start + 1, Len - Count - Start);
			SetShortLength(ref Dest, Len - Count);
		}

		/// <summary>
		/// Builds a new plain array with Count bytes removed at 1-based Index1; "hello", 2, 2 gives
		/// "hlo".
		/// </summary>
		public static void InsertBytes(ref byte[] Dest, int Index1, int Count)
		{
			byte[] NewDest;
			int Len;
			int Start;

			if (Count <= 0)
				return;
			Len = ByteLength(Dest);
			if (Len <= 0 || Index1 > Len)
				return;
			Start = (Index1 <= 0) ? 0 : Index1 - 1;
			if (Count > Len - Start)
				Count = Len - Start;
			if (Count <= 0)
				return;
			NewDest = NewByteArray(Len - Count);
			if (Start > 0)
				Array.Copy(Dest, 0, NewDest, 0, Start);
			if (Start + Count < Len)
				Array.Copy(Dest, Start + Count, NewDest, Start, Len - Count - Start);
			Dest = NewDest;
		}

		public static void DeleteString(ref string Dest, int Index1, int Count)
		{
			int Len;
			int Start;

			if (Count <= 0)
				return;
			Len = StringLength(Dest);
			if (Len <= 0 || Index1 > Len)
				return;
			Start = (Index1 > 0) ? Index1 - 1 : 0;
			if (Count > Len - Start)
				Count = Len - Start;
			if (Count > 0)
				Dest = Dest.Remove(Start, Count);
		}

		/// <summary>
		/// Clones before writing, so other holders of the old array keep their contents. Index is a
		/// raw 0-based array index.
		/// </summary>
		public static void SetByteChar(ref byte[] Dest, int Index, AnsiChar Val)
		{
			if (Dest != null)
			{
				Dest = Dest.Clone() as byte[];
				Dest[Index] = (byte)Val;
			}
		}

		/// <summary>
		/// Index is 0-based, and Dest must be non-null with Index less than its length.
		/// </summary>
		public static void SetStringChar(ref string Dest, int Index, char Val)
		{
			Dest = string.Concat(Dest.Substring(0, Index), new string(Val, 1), Dest.Substring(Index + 1));
		}

		/// <summary>
		/// Inserts Src's text into short string Dest at 1-based Index1, with capacity Size counting
		/// the length byte. Src is trimmed to fit first, then Dest's tail. Example: "abc" with "XY"
		/// at 2 and Size 10 shifts "bc" right and gives "aXYbc".
		/// </summary>
		public static void InsertShortString(byte[] Src, ref byte[] Dest, int Size, int Index1)
		{
			int SrcLen = FirstByte(Src);
			int DestLen;
			int Start;

			if (SrcLen <= 0)
				return;
			DestLen = FirstByte(Dest);
			if (Index1 <= 1)
				Start = 0;
			else
			{
				Start = Index1 - 1;
				if (Start > DestLen)
					Start = DestLen;
			}
			if (Start + SrcLen + 1 > Size)
				SrcLen = Size - Start - 1;
			if (SrcLen + DestLen + 1 > Size)
				DestLen = Size - SrcLen - 1;
			if (Dest == null)
				Dest = NewByteArray(Size);
			SetShortLength(ref Dest, SrcLen + DestLen);
			if (Start < DestLen)
				Array.Copy(Dest, 1 + Start, Dest, 1 + Start + SrcLen, DestLen - Start);
			Array.Copy(Src, 1, Dest, 1 + Start, SrcLen);
		}

		/// <summary>
		/// Returns a new plain array made of Dest's prefix, then Src, then Dest's remaining tail.
		/// Example: "XY" into "abc" at 2 gives "aXYbc". An Index1 past the end appends.
		/// </summary>
		public static void InsertBytesAt(byte[] Src, ref byte[] Dest, int Index1)
		{
			byte[] OldDest;
			byte[] NewDest;
			int SrcLen = ByteLength(Src);
			int DestLen;
			int Start;
			int NewLen;
			int CopyLen;

			if (SrcLen <= 0)
				return;
			DestLen = ByteLength(Dest);
			if (Index1 <= 1)
				Start = 0;
			else
			{
				Start = Index1 - 1;
				if (Start > DestLen)
					Start = DestLen;
			}
			OldDest = Dest;
			NewLen = SrcLen + DestLen;
			NewDest = NewByteArray(NewLen);
			if (NewLen > 0 && OldDest != null)
			{
				CopyLen = OldDest.Length;
				if (CopyLen > NewLen)
					CopyLen = NewLen;
				if (CopyLen > 0)
					Array.Copy(OldDest, NewDest, CopyLen);
			}
			Dest = NewDest;
			if (Start > 0)
				Array.Copy(OldDest, 0, Dest, 0, Start);
			Array.Copy(Src, 0, Dest, Start, SrcLen);
			if (Start < DestLen)
				Array.Copy(OldDest, Start, Dest, Start + SrcLen, DestLen - Start);
		}

		/// <summary>
		/// Index1 of 1 or less prepends, and an Index1 past the end appends.
		/// </summary>
		public static void InsertString(string Src, ref string Dest, int Index1)
		{
			string Head = null;
			string Tail = null;
			int SrcLen = StringLength(Src);
			int DestLen;
			int Start;

			if (SrcLen <= 0)
				return;
			DestLen = StringLength(Dest);
			if (Index1 <= 1)
				Start = 0;
			else
			{
				Start = Index1 - 1;
				if (Start > DestLen)
					Start = DestLen;
				if (Start > 0)
					Head = Dest.Substring(0, Start);
			}
			if (Start < DestLen)
				Tail = Dest.Substring(Start);
			Dest = string.Concat(Head, Src, Tail);
		}
		#endregion

		#region Conversions
		public static byte[] AnsiCharToBytes(AnsiChar Val)
		{
			byte[] result = null;
			SetByteLength(ref result, 1);
			result[0] = (byte)Val;
			return result;
		}

		public static string AnsiCharToString(AnsiChar Val)
		{
			// Maps the byte straight to the char with the same code (0xE9 becomes U+00E9), without
			// consulting AnsiEncoding.
			return new string((char)(byte)Val, 1);
		}

		public static Byte[] CharToBytes(Char Val)
		{
			return AnsiEncoding.GetBytes(new string(Val, 1));
		}

		public static string CharToString(Char Val)
		{
			return new string(Val, 1);
		}

		/// <summary>
		/// Turns a short string into a plain array of just the text bytes; an empty or null source
		/// gives null.
		/// </summary>
		public static byte[] CloneBytes([In] byte[] Val)
		{
			byte[] result = null;
			int Len = FirstByte(Val);

			if (Len > 0)
			{
				result = new byte[Len];
				Array.Copy(Val, 1, result, 0, Len);
			}
			return result;
		}

		public static string BytesToString([In] byte[] Val)
		{
			string result = null;
			int Len = FirstByte(Val);

			if (Len > 0)
				result = AnsiEncoding.GetString(Val, 1, Len);
			return result;
		}

		public static byte[] StringToBytes([In] string Val)
		{
			byte[] result = null;
			if (Val != null)
				result = AnsiEncoding.GetBytes(Val);
			return result;
		}

		public static string AnsiBytesToString([In] byte[] Val)
		{
			string result = null;
			if (Val != null)
				result = AnsiEncoding.GetString(Val);
			return result;
		}

		/// <summary>
		/// Copies the bytes and turns an empty or null input into null; several methods rely on
		/// this to normalise empty results.
		/// </summary>
		public static byte[] ConcatBytesParams(params byte[] Val)
		{
			byte[] result = null;
			int Len = (Val != null) ? Val.Length : 0;

			if (Len > 0)
			{
				result = new byte[Len];
				Array.Copy(Val, result, Len);
			}
			return result;
		}

		public static string BytesParamsToString(params byte[] Val)
		{
			string result = null;
			if (Val != null)
				result = AnsiEncoding.GetString(Val);
			return result;
		}

		public static byte[] CharsToBytes(params char[] Val)
		{
			byte[] result = null;
			if (Val != null)
				result = AnsiEncoding.GetBytes(Val);
			return result;
		}

		public static string CharsToString(params char[] Val)
		{
			string result = null;
			if (Val != null)
				result = new string(Val);
			return result;
		}

		/// <summary>
		/// S is 0-based and N is clipped at the end: length 5, S 3, N 10 gives 2 bytes. S at or
		/// past the end gives null.
		/// </summary>
		public static byte[] CopyBytesFrom(byte[] A, int S, int N)
		{
			byte[] result = null;
			int Len = (A != null) ? A.Length : 0;

			if (Len <= 0)
				return result;
			if (S + N > Len)
				N = Len - S;
			if (S >= Len)
				return result;
			result = new byte[(N < 0) ? 0 : N];
			Array.Copy(A, (S > 0) ? S : 0, result, 0, N);
			return result;
		}

		public static string CopyStringFrom(byte[] A, int S, int N)
		{
			string result = null;
			int Len = (A != null) ? A.Length : 0;

			if (Len > 0)
			{
				if (S + N > Len)
					N = Len - S;
				if (S < Len)
					result = AnsiEncoding.GetString(A, S, N);
			}
			return result;
		}

		public static byte[] CopyCharsToBytes(char[] A, int S, int N)
		{
			byte[] result = null;
			int Len = (A != null) ? A.Length : 0;

			if (Len > 0)
			{
				if (S + N > Len)
					N = Len - S;
				if (S < Len)
					result = AnsiEncoding.GetBytes(A, S, N);
			}
			return result;
		}

		public static string CopyCharsToString(char[] A, int S, int N)
		{
			string result = null;
			int Len = (A != null) ? A.Length : 0;

			if (Len > 0)
			{
				if (S + N > Len)
					N = Len - S;
				if (S < Len)
					result = new string(A, S, N);
			}
			return result;
		}

		/// <summary>
		/// Counts the bytes before the first zero inside the window starting at S, or returns the
		/// window length when no zero occurs. Example: [65, 66, 0, 67] from 0 gives 2. Null or
		/// empty input gives 0.
		/// </summary>
		internal static int CountBytesUntilNul(byte[] A, int S, int N)
		{
			int result = (A != null) ? A.Length : 0;
			int I;

			if (result <= 0)
				return result;
			if (S + N > result)
				N = result - S;
			if (S > result)
				return 0;
			for (I = S; I <= S + N - 1; ++I)
			{
				if (A[I] == 0)
					return I - S;
			}
			return N;
		}

		internal static int CountCharsUntilNul(char[] A, int S, int N)
		{
			int result = (A != null) ? A.Length : 0;
			int I;

			if (result <= 0)
				return result;
			if (S + N > result)
				N = result - S;
			if (S > result)
				return 0;
			for (I = S; I <= S + N - 1; ++I)
			{
				if (A[I] == 0)
					return I - S;
			}
			return N;
		}

		public static byte[] CopyBytesUntilNul(byte[] A, int S, int N)
		{
			// Produces a copy of a zero-terminated run inside a buffer.
			return CopyBytesFrom(A, S, CountBytesUntilNul(A, S, N));
		}

		public static string CopyStringUntilNul(byte[] A, int S, int N)
		{
			return CopyStringFrom(A, S, CountBytesUntilNul(A, S, N));
		}

		public static byte[] CopyCharsToBytesNul(char[] A, int S, int N)
		{
			return CopyCharsToBytes(A, S, CountCharsUntilNul(A, S, N));
		}

		public static string CopyCharsToStringNul(char[] A, int S, int N)
		{
			return CopyCharsToString(A, S, CountCharsUntilNul(A, S, N));
		}

		/// <summary>
		/// Writes a plain byte array into short string Dest, truncated to MaxLen bytes. A null Dest
		/// is allocated with MaxLen + 1 bytes. An empty Src sets an existing Dest's length to 0 and
		/// leaves a null Dest null.
		/// </summary>
		internal static void AssignBytesInternal(ref byte[] Dest, int MaxLen, [In] byte[] Src)
		{
			int Len = (Src != null) ? Src.Length : 0;

			if (Len > MaxLen)
				Len = MaxLen;
			if (Len > 0)
			{
				if (Dest == null)
					Dest = NewByteArray(MaxLen + 1);
				Array.Copy(Src, 0, Dest, 1, Len);
			}
			SetShortLength(ref Dest, Len);
		}

		public static void AssignCharAsBytes(ref byte[] Dest, int MaxLen, char Src)
		{
			// One char can encode to several bytes, all subject to the MaxLen limit.
			AssignBytesInternal(ref Dest, MaxLen, AnsiEncoding.GetBytes(new string(Src, 1)));
		}

		public static void AssignBytesBuffer(ref byte[] Dest, int MaxLen, byte[] Src)
		{
			AssignBytesInternal(ref Dest, MaxLen, Src);
		}

		public static void AssignStringBytes(ref byte[] Dest, int MaxLen, string Src)
		{
			byte[] Bytes = null;
			if (Src != null)
				Bytes = AnsiEncoding.GetBytes(Src);
			AssignBytesInternal(ref Dest, MaxLen, Bytes);
		}

		public static void AssignParamsBytes(ref byte[] Dest, int MaxLen, params byte[] Src)
		{
			AssignBytesInternal(ref Dest, MaxLen, Src);
		}

		public static void AssignCharsBytes(ref byte[] Dest, int MaxLen, params char[] Src)
		{
			byte[] Bytes = null;
			if (Src != null)
				Bytes = AnsiEncoding.GetBytes(Src);
			AssignBytesInternal(ref Dest, MaxLen, Bytes);
		}

		public static void AssignBytesRange(ref byte[] Dest, int MaxLen, byte[] Src, int S, int N)
		{
			byte[] Bytes = null;
			if (Src != null)
			{
				Bytes = new byte[(N < 0) ? 0 : N];
				Array.Copy(Src, S, Bytes, 0, N);
			}
			AssignBytesInternal(ref Dest, MaxLen, Bytes);
		}

		public static void AssignCharsRange(ref byte[] Dest, int MaxLen, char[] Src, int S, int N)
		{
			byte[] Bytes = null;
			if (Src != null)
				Bytes = AnsiEncoding.GetBytes(Src, S, N);
			AssignBytesInternal(ref Dest, MaxLen, Bytes);
		}

		public static void AssignBytesCounted(ref byte[] Dest, int MaxLen, byte[] Src, int S, int N)
		{
			// Counts up to the first zero byte first, so only the text before it is assigned.
			AssignBytesRange(ref Dest, MaxLen, Src, S, CountBytesUntilNul(Src, S, N));
		}

		public static void AssignCharsCounted(ref byte[] Dest, int MaxLen, char[] Src, int S, int N)
		{
			AssignCharsRange(ref Dest, MaxLen, Src, S, CountCharsUntilNul(Src, S, N));
		}

		/// <summary>
		/// Converts the short string to text and passes it as argument {0} of AFormat. A null
		/// AFormat returns the text as it is.
		/// </summary>
		public static string FormatBytes(byte[] S, string AFormat, IFormatProvider AProvider)
		{
			string result = BytesToString(S);
			if (AFormat != null)
				result = string.Format(AProvider, AFormat, result);
			return result;
		}

		public static AnsiString UTF8Encode([In] string WS)
		{
			AnsiString result = new AnsiString();
			result.Data = null;
			// An empty string encodes to no bytes, which ConcatBytesParams turns into null Data.
			if (WS != null)
				result.Data = ConcatBytesParams(Encoding.UTF8.GetBytes(WS));
			return result;
		}

		public static string UTF8Decode([In] AnsiString S)
		{
			string result = null;
			if (S.Data != null)
				result = Encoding.UTF8.GetString(S.Data);
			return result;
		}

		public static AnsiString AnsiToUtf8([In] AnsiString S)
		{
			AnsiString result = new AnsiString();
			result.Data = null;
			// Decodes with AnsiEncoding and re-encodes as UTF-8.
			if (S.Data != null)
				result.Data = ConcatBytesParams(Encoding.UTF8.GetBytes(AnsiBytesToString(S.Data)));
			return result;
		}

		public static AnsiString Utf8ToAnsi([In] AnsiString S)
		{
			AnsiString result = new AnsiString();
			result.Data = null;
			// Characters that AnsiEncoding cannot represent follow its fallback when re-encoded.
			if (S.Data != null)
				result.Data = StringToBytes(Encoding.UTF8.GetString(S.Data));
			return result;
		}
		#endregion

		#region Initialization
		public static void AddFinalizeHandler(_FinalizeHandler Handler)
		{
			// The new handler goes in front of the existing list, so the combined delegate runs
			// handlers newest first.
			FinalizeHandlers = Delegate.Combine(Handler, FinalizeHandlers) as _FinalizeHandler;
		}

		public static bool IsLibrary()
		{
			// GetEntryAssembly is null when the process was not started from a managed executable,
			// for example when this code is hosted by unmanaged code.
			return Assembly.GetEntryAssembly() == null;
		}

		/// <summary>
		/// Called by the static constructor. Calling it again replaces ServiceObject, re-reads
		/// Encoding.Default and makes the calling thread the one MainThread reports.
		/// </summary>
		public static void InitializeGlobals()
		{
			ServiceObject = new RuntimeHost();
			AnsiEncoding = Encoding.Default;
			MainThreadRef = Thread.CurrentThread;
		}
		#endregion
		#endregion
	}
}
