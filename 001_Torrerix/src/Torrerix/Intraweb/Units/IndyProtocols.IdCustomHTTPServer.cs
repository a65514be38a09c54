/*
 * Holds HTTP server constants, among them status 200, content type text/html, a session cookie
 * name and a limit of 1024 header lines. It also has two helpers that share no state: one turns
 * the span between two TDateTime values into whole milliseconds, and the other builds a string of
 * characters picked with a cryptographic random generator.
 */
using System;
using System.Net.Sockets;

using Elrevia.Delphi;
using Elrevia.Vcl;


using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	public sealed class InCustomHTTPServer
	{
		public const System.Boolean Id_TId_HTTPServer_KeepAlive = false;
		public const System.Boolean Id_TId_HTTPServer_ParseParams = true;
		public const System.Boolean Id_TId_HTTPServer_SessionState = false;
		public const System.Byte Id_TId_HTTPSessionTimeOut = 0;
		public const System.Boolean Id_TId_HTTPAutoStartSession = false;
		public const System.UInt16 Id_TId_HTTPMaximumHeaderLineCount = 1024;
		public const System.Byte GResponseNo = 200;
		public const System.SByte GFContentLength = -1;
		public const System.String GServerSoftware = "Indy/DevSnapshot";
		public const System.String GContentType = "text/html";
		public const System.String GSessionInCookie = "InHTTPSESSIONID";
		public static System.String[] HTTPRequestStrings;

		internal static System.Int32 MillisecondsBetween([System.Runtime.InteropServices.In] TDateTime startTime, [System.Runtime.InteropServices.In] TDateTime endTime)
		{
			// TDateTime counts days, so the difference times 86,400,000 gives milliseconds,
			// truncated toward zero; for example, 1.5 seconds is 1.5/86400 days and yields 1500.
			// Spans beyond the Int32 range, about 24.8 days, do not fit the cast.
			Int32 Result = (Int32) Elrevia.Delphi.Units.System.TruncToInt64((System.Double) ((endTime - startTime) * 86400000.0));
			return Result;
		}
		internal static System.String GenerateRandomString(System.UInt32 length)
		{
			System.String Result = null;
			Int32 l_i = 0;
			UInt32 l_LocGuidChrLength = 0;
			System.Byte[] l_bytes = new System.Byte[4];
			System.Security.Cryptography.RandomNumberGenerator l_rng = System.Security.Cryptography.RandomNumberGenerator.Create();

			l_LocGuidChrLength = 61;

			for (l_i = 1; l_i <= length; l_i++)
			{
				l_rng.GetBytes(l_bytes);
				// Each character uses four fresh random bytes read as a UInt32, and the remainder
				// mod 61 gives an index from 0 to 60 into the lookup string; with length 0 the
				// loop is skipped and null is returned.
				Result = Result + Elrevia.Delphi.Units.System.CharToString(System.String.Intern(StringDecryptor.DecryptString("", 1081878776))[Convert.ToInt32(BitConverter.ToUInt32(l_bytes, 0) % l_LocGuidChrLength)]);
			}
			return Result;
		}

		public static void ReservedCustomServerHook()
		{
		}
	}
}
