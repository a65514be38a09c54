using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Torrerix.IntraWeb.Design;
using Torrerix.IntraWeb.Resources.German.IW410;
using Torrerix.IntraWeb.Resources.German.IW500;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Units.Controls;
using Elrevia.Vcl.Units.Forms;
using Elrevia.Vcl.Units.StdCtrls;
using Elrevia.Vcl.Units.Types;
using Elrevia.Vcl.Units.Win.MSXMLIntf_TLB;

namespace Torrerix.Intraweb.Units
{
	public sealed class LayoutMgrFormUnit
	{
		public static void InitializeLayoutMgr()
		{
		}
		
	}
}
