using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Web;
using System.Web.Hosting;
using Elrevia.Vcl;
using Torrerix.Intraweb;
using Xunit;

namespace Backend.Tests.Framework.Server
{
	/// <summary>
	/// 001's server jobs that run, called as IWServer calls them on a request (behind the licence
	/// check and the server controller). The jobs that end on a hidden string, on the licence or on a
	/// Windows-only call are listed in README.md at the repository root (../../../../README.md,
	/// "The framework (001) and its example") and have no test here.
	/// </summary>
	public class FrameworkServerTests
	{
		/// <summary>A request for APage and its response, as the ASP.NET host hands them to the server.</summary>
		static TDotNETResponse NewResponse(string APage, out TDotNETRequest ARequest)
		{
			HttpContext LContext = new HttpContext(new SimpleWorkerRequest("/", Path.GetTempPath(), APage, "", new StringWriter()));
			ARequest = new TDotNETRequest(LContext);
			return new TDotNETResponse(ARequest);
		}

		/// <summary>Accepting a connection gives the address and port the client connects from.</summary>
		[Fact]
		public void Accept_GivesThePeerAddressAndPort()
		{
			Socket LListener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			Socket LClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			LListener.Bind(new IPEndPoint(IPAddress.Loopback, 0));
			LListener.Listen(1);
			LClient.Connect(LListener.LocalEndPoint);
			string LIP = "";
			int LPort = 0;

			Socket LAccepted = new TInStackDotNet().Accept(LListener, ref LIP, ref LPort, TIdIPVersion.Id_IPv4);

			Assert.Equal("127.0.0.1", LIP);
			Assert.Equal(((IPEndPoint)LClient.LocalEndPoint).Port, LPort);
			LAccepted.Close();
			LClient.Close();
			LListener.Close();
		}

		/// <summary>The stand-alone server counts the bytes it sends on past two gigabytes.</summary>
		[Fact]
		public void StandAloneServer_CountsBytesPastTwoGigabytes()
		{
			StandAloneServer LServer = new StandAloneServer();

			LServer.LogBytes(int.MaxValue);
			LServer.LogBytes(1);

			Assert.Equal(2147483648L, LServer.TotalBytes);
		}

		[Fact]
		public void ServeFile_AnswersAnExistingFileWithItsBytesAndMimeType()
		{
			string LFile = Path.Combine(Path.GetTempPath(), "framework-served.txt");
			File.WriteAllText(LFile, "hello");
			TDotNETRequest LRequest;
			TDotNETResponse LResponse = NewResponse("files/framework-served.txt", out LRequest);

			IWServer.ServeFile(IWServer.IWServerFactory.Shared, LRequest, LResponse, LFile);

			Assert.Equal(200, LResponse.StatusCode);
			Assert.Equal("text/plain", LResponse.ContentType);
			Assert.Equal(5, LResponse.ContentStream.Size);
			LResponse.ContentStream.Free();
		}

		[Fact]
		public void ServeFile_AnswersAMissingFileWith404()
		{
			TDotNETRequest LRequest;
			TDotNETResponse LResponse = NewResponse("files/framework-missing.txt", out LRequest);

			IWServer.ServeFile(IWServer.IWServerFactory.Shared, LRequest, LResponse, Path.Combine(Path.GetTempPath(), "framework-missing.txt"));

			Assert.Equal(404, LResponse.StatusCode);
			Assert.Null(LResponse.ContentStream);
		}
	}
}
