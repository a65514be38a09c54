using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Torrerix.Base
{
	public class Utils
	{
		private Utils()
		{
		}

		/// <summary>
		/// Escapes a value for use as one part of a URI, such as the user name or password in
		/// ftp://user:password@host/.
		/// </summary>
		public static string EscapeForUri(string value)
		{
			return Uri.EscapeDataString(value);
		}

		/// <summary>
		/// Encodes a relative URL path as UTF-8 percent escapes. Letters, digits, "/" and the
		/// marks "-_.~!*'()" stay as they are, so "../my docs/a.html" becomes
		/// "../my%20docs/a.html".
		/// </summary>
		public static string URLEncode(string url)
		{
			StringBuilder sb = new StringBuilder();
			foreach (byte b in Encoding.UTF8.GetBytes(url))
			{
				char c = (char)b;
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || "/-_.~!*'()".IndexOf(c) >= 0)
				{
					sb.Append(c);
				}
				else
				{
					sb.Append('%').Append(b.ToString("X2"));
				}
			}
			return sb.ToString();
		}

		public static bool EqualsIgnoreCase(string a, string b)
		{
			return String.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// True for the ISO 639 codes of languages written right to left. Only the part before a
		/// "-" or "_" counts, so "ar-SA" and "AR" both give true.
		/// </summary>
		public static bool isRTLLanguage(string isoCode)
		{
			if (isoCode == null)
			{
				return false;
			}
			string code = isoCode.Split('-', '_')[0].Trim().ToLower();
			return Array.IndexOf(new string[] { "ar", "he", "iw", "fa", "ur", "yi", "ji", "ps", "sd", "dv", "ug", "ckb" }, code) >= 0;
		}

		/// <summary>
		/// Reads the stream from its current position to the end as text. A byte order mark
		/// decides the encoding; without one UTF-8 is used.
		/// </summary>
		public static string ReadupUTF8Stream(Stream stream)
		{
			StreamReader reader = new StreamReader(stream, Encoding.UTF8, true);
			return reader.ReadToEnd();
		}

		/// <summary>
		/// Reads the stream from its current position to the end.
		/// </summary>
		public static byte[] ReadupStream(Stream stream)
		{
			MemoryStream ms = new MemoryStream();
			byte[] buffer = new byte[8192];
			int count;
			while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
			{
				ms.Write(buffer, 0, count);
			}
			return ms.ToArray();
		}

		/// <summary>
		/// Runs a program, waits for it to end and gives its exit code.
		/// </summary>
		public static int Execute(string fileName, string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
			info.UseShellExecute = false;
			info.CreateNoWindow = true;
			using (Process process = Process.Start(info))
			{
				process.WaitForExit();
				return process.ExitCode;
			}
		}
	}
}
