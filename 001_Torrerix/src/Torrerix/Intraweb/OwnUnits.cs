using System;
using System.Net.Sockets;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Torrerix.Intraweb
{
	/// <summary>
	/// Text encoding of the InGlobal byte/string conversions.
	/// </summary>
	public enum TIdEncoding : byte
	{
		enDefault,
		enANSI,
		enUTF8
	}
}

namespace Torrerix.Intraweb.Units
{
	// Unit classes: the types of each unit force the unit's class constructor before first use.
	public sealed class NetClasses { }
	public sealed class InResourceStrings { }
	public sealed class InResourceStringsProtocols { }
	public sealed class InSync { }
	public sealed class InCustomTransparentProxy { }
	public sealed class InContext { }
	public sealed class HashTable { }
	public sealed class InYarn { }
	public sealed class InThreadSafe { }
	public sealed class InTCPConnection { }
	public sealed class InSchedulerOfThread { }
	public sealed class InScheduler { }
	public sealed class InIOHandler { }
	public sealed class InHeaderList { }
	public sealed class Init { }

	public sealed class InResourceStringsCore
	{
		public static string RSErrThreadTerminateAndWaitFor;
	}

	public sealed class TypesUnit
	{
		/// <summary>Every browser that gets HTML 4 pages (all but the HTML 3.2 / WAP ones and brNone).</summary>
		public const Browsers IWAllHTML4Browsers = Browsers.brUnknown | Browsers.brIE | Browsers.brNetscape7 | Browsers.brOpera | Browsers.brSafari | Browsers.brIE4 | Browsers.brNetscape6 | Browsers.brNetscape4 | Browsers.brOther;
	}

	/// <summary>
	/// Script fragments the regions write into the page's init procedure. Like the resource
	/// strings, their texts are not part of this tree; they stay unset.
	/// </summary>
	public sealed class WebUnit
	{
		public const string sLineBreak = "\r\n";
		public static string IW_itsizer;
		public static string IW_DisplayNormal;
		public static string IW_ControlNumber;
		public static string IW_FromCustomCtrl;
		public static string IW_OnMouseOverExHint;
		public static string IW_Unicode_CR;
	}

	public sealed class InThread
	{
		/// <summary>Number of TInThread objects alive.</summary>
		public static TInThreadSafeInteger GThreadCount = new TInThreadSafeInteger();
	}

	public sealed class InStack
	{
		public static TInStack GStack = new TInStackDotNet();
		public static TIdSocketList.TIdSocketListMetaclass GSocketListClass = TIdSocketListDotNet.TIdSocketListDotNetMetaclass.Instance213;
	}

	public sealed class InStackDotNet
	{
		/// <summary>Address family per TIdIPVersion.</summary>
		public static readonly AddressFamily[] BIPVersion = new AddressFamily[] { AddressFamily.InterNetwork, AddressFamily.InterNetworkV6 };

		/// <summary>A socket failure becomes EIdSocketError with its error code; any other exception is passed on.</summary>
		public static Exception Error(Exception AException)
		{
			SocketException E = AException as SocketException;
			if (E != null)
			{
				return new EIdSocketError(E.ErrorCode, E.Message, default(ContextMode));
			}
			return AException;
		}
	}

	public sealed class InGlobal
	{
		static Encoding GetEncoding(TIdEncoding AEncoding)
		{
			if (AEncoding == TIdEncoding.enUTF8)
			{
				return Encoding.UTF8;
			}
			return Elrevia.Delphi.Units.System.AnsiEncoding;
		}

		public static int Min(int AValueOne, int AValueTwo)
		{
			return Math.Min(AValueOne, AValueTwo);
		}

		public static byte[] ToBytes(int AValue)
		{
			return BitConverter.GetBytes(AValue);
		}

		public static byte[] ToBytes(string AValue, TIdEncoding AEncoding)
		{
			return GetEncoding(AEncoding).GetBytes(AValue ?? "");
		}

		public static int BytesToInteger(byte[] AValue)
		{
			return BitConverter.ToInt32(AValue, 0);
		}

		public static string BytesToString(byte[] AValue, TIdEncoding AEncoding)
		{
			return AValue == null ? "" : GetEncoding(AEncoding).GetString(AValue);
		}

		/// <summary>"a.b.c.d" as the number a*2^24 + b*2^16 + c*2^8 + d; 0 for anything else.</summary>
		public static uint IPv4ToDWord(string AIPAddress)
		{
			string[] LParts = (AIPAddress ?? "").Trim().Split('.');
			uint Result = 0;
			if (LParts.Length != 4)
			{
				return 0;
			}
			foreach (string LPart in LParts)
			{
				byte b;
				if (!byte.TryParse(LPart, out b))
				{
					return 0;
				}
				Result = (Result << 8) | b;
			}
			return Result;
		}

		public static void WriteStringToStream(TStream AStream, string AStr)
		{
			byte[] LBytes = ToBytes(AStr, TIdEncoding.enANSI);
			AStream.Write(LBytes, 0, LBytes.Length);
		}
	}

	public sealed class InGlobalProtocols
	{
		/// <summary>Milliseconds from a fixed clock, for measuring spans.</summary>
		public static long GetClockValue()
		{
			return global::System.Diagnostics.Stopwatch.GetTimestamp() * 1000 / global::System.Diagnostics.Stopwatch.Frequency;
		}

		/// <summary>An HTTP date (GMT) in local time; -1 when it does not parse.</summary>
		public static TDateTime GMTToLocalDateTime(string S)
		{
			DateTime LValue;
			if (DateTime.TryParse(S, global::System.Globalization.CultureInfo.InvariantCulture, global::System.Globalization.DateTimeStyles.AdjustToUniversal | global::System.Globalization.DateTimeStyles.AssumeUniversal, out LValue))
			{
				return new TDateTime(DateTime.SpecifyKind(LValue, DateTimeKind.Utc).ToLocalTime().ToOADate());
			}
			return new TDateTime(-1.0);
		}
	}

	public sealed class InCoderMIME
	{
		public static string GBase64CodeTable = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
		public static byte[] GBase64DecodeTable = MakeDecodeTable(GBase64CodeTable);

		static byte[] MakeDecodeTable(string ACodingTable)
		{
			byte[] Result = new byte[256];
			for (int i = 0; i < ACodingTable.Length; i++)
			{
				Result[ACodingTable[i]] = (byte)i;
			}
			return Result;
		}
	}
}
