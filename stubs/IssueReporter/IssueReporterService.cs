// Stand-in for the vendor's IssueReporter web service (IssueReporter.asmx), which can't be had:
// a small local SOAP service on 127.0.0.1 that answers the one call the program makes,
// ReportIssue(from, subject, message), and appends each report it receives to a file.
// Usage: mono IssueReporterService.exe [port] [report file]   (defaults: 8731, issue-reports.txt)
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace IssueReporterService
{
	public static class Program
	{
		const string Ns = "http://tempuri.org/";

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8731;
			string file = args.Length > 1 ? args[1] : "issue-reports.txt";
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("IssueReporter stand-in on http://127.0.0.1:" + port + "/IssueReporter.asmx, reports to " + Path.GetFullPath(file));
			while (true)
			{
				HttpListenerContext ctx = listener.GetContext();
				try { Handle(ctx, file); }
				catch (Exception e) { Reply(ctx, 500, Fault(e.Message)); }
			}
		}

		static void Handle(HttpListenerContext ctx, string file)
		{
			XmlDocument doc = new XmlDocument();
			using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
				doc.LoadXml(r.ReadToEnd());
			XmlNamespaceManager nm = new XmlNamespaceManager(doc.NameTable);
			nm.AddNamespace("t", Ns);
			// Dispatch takes the first ReportIssue element in the tempuri namespace anywhere in
			// the body; the request's path, method and SOAPAction header go unchecked, where an
			// ASMX service routes on SOAPAction by default.
			XmlNode call = doc.SelectSingleNode("//t:ReportIssue", nm);
			if (call == null)
				throw new InvalidOperationException("Unknown operation");
			string report = "From: " + Field(call, nm, "from") + "\nSubject: " + Field(call, nm, "subject")
				+ "\n\n" + Field(call, nm, "message") + "\n=====\n";
			lock (typeof(Program))
				File.AppendAllText(file, report, Encoding.UTF8);
			Reply(ctx, 200, "<ReportIssueResponse xmlns=\"" + Ns + "\" />");
		}

		static string Field(XmlNode call, XmlNamespaceManager nm, string name)
		{
			XmlNode n = call.SelectSingleNode("t:" + name, nm);
			return n == null ? "" : n.InnerText;
		}

		static string Fault(string message)
		{
			return "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + System.Security.SecurityElement.Escape(message) + "</faultstring></soap:Fault>";
		}

		static void Reply(HttpListenerContext ctx, int status, string body)
		{
			byte[] data = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
				+ body + "</soap:Body></soap:Envelope>");
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = "text/xml; charset=utf-8";
			ctx.Response.OutputStream.Write(data, 0, data.Length);
			ctx.Response.Close();
		}
	}
}
