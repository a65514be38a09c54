/*
 * Registers the splitter script /js/IWSplitter.js with IWServer under the internal name
 * IW_JS_IWSPLITTER whenever RegisterSplitterScript is called.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.XPath;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	public sealed class RegionUnit
	{
		public static void RegisterSplitterScript()
		{
			IWServer.AddInternalFile("IW_JS_IWSPLITTER", "/js/IWSplitter.js");
		}
		
	}
}
