/*
 * RegisterServerProcs stores two callbacks in Global. One constructs an HTTPServerModule with a
 * null owner; the other frees GHTTPServer when it is set and writes the result back.
 */
using System.Windows.Forms;

using Elrevia.Delphi;
using Elrevia.Vcl;


using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	public sealed class HTTPServer
	{
		public static TInServerIOHandler.vm GIOHandlerClass = null;
		public static HTTPServerModule GHTTPServer = null;

		internal static void CreateServerModule()
		{
			// The new instance is not stored here, and FreeServerModule acts only on GHTTPServer.
			new HTTPServerModule(null);
		}
		internal static void FreeServerModule()
		{
			if (GHTTPServer != null)
			{
				object l_server = GHTTPServer;
				SysUtils.FreeAndNil(ref l_server);
				GHTTPServer = l_server as HTTPServerModule;
			}
		}
		public static void RegisterServerProcs()
		{
			Global.GHTTPServerInitProc = new TIWHTTPServerInitProc(CreateServerModule);
			Global.GHTTPServerDestroyProc = new TIWHTTPServerInitProc(FreeServerModule);
		}
	}
}
