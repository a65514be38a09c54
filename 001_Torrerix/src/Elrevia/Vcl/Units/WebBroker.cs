using System.Security;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Windows.Forms;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Units
{
	public sealed class WebBroker
	{
		public static TWebApplication Application;
		public static THandleShutdownException HandleShutdownException;

		/// <summary>
		/// This method is used to access the global variable Application.
		/// Application is a global instance of TWebApplication. Use this to create the web application.
		/// See TWebApplication.
		/// </summary>
		///
		internal static TWebRequestHandler GetRequestHandler()
		{
			TWebRequestHandler result = WebBroker.Application;
			return result;
		}
		public static void Initialize()
		{
		}
	}
}
