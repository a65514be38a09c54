using System;

namespace Torrerix.Base
{
	public class TextUtils
	{
		private TextUtils()
		{
		}

		/// <summary>
		/// Makes a document identifier fit to stand as a URL in an attribute: characters that are
		/// not safe in a URL, such as spaces, become percent escapes ("my image.png" gives
		/// "my%20image.png").
		/// </summary>
		public static string EscapeIWSIdentifier(string identifier)
		{
			return Utils.URLEncode(identifier);
		}
	}
}
