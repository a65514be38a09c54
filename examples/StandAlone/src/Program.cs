using System;
using System.Configuration;
using Torrerix.Intraweb;
using Torrerix.Intraweb.Units;

namespace StandAlone
{
	/// <summary>The one form the example serves.</summary>
	public class MainForm : AppForm
	{
	}

	/// <summary>The application's server controller: the port comes from App.config.</summary>
	public class ServerController : ServerControllerBase
	{
		public ServerController() : base(null)
		{
			Port = Convert.ToInt32(ConfigurationManager.AppSettings["Port"]);
		}
	}

	/// <summary>The host's part: register the controller, the main form and the server, then start it.</summary>
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			ServerControllerBase.SetServerControllerClass(typeof(ServerController));
			AppForm.SetAsMainForm(typeof(MainForm));
			HTTPServer.RegisterServerProcs();
			// The application-mode hook the server calls on start: this application adds nothing to it.
			Global.GAppModeInit = delegate { };
			StandAloneServer LServer = new StandAloneServer(null, (s, m) => Console.WriteLine(m), null, null);
			Console.WriteLine(LServer.StartURL(false, false, ""));
			Console.ReadLine();
			LServer.Dispose();
		}
	}
}
