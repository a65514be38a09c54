using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Torrerix.IntraWeb.Studio.IssueReporterWS
{
	/// <summary>
	/// Client of the IssueReporter web service (IssueReporter.asmx), as the proxy generator writes
	/// it: the caller sets Url, then calls ReportIssue.
	/// </summary>
	[WebServiceBinding(Name = "IssueReporterSoap", Namespace = "http://tempuri.org/")]
	[DesignerCategory("code")]
	public class IssueReporter : SoapHttpClientProtocol
	{
		[SoapDocumentMethod("http://tempuri.org/ReportIssue", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void ReportIssue(string from, string subject, string message)
		{
			this.Invoke("ReportIssue", new object[] { from, subject, message });
		}
	}
}
