using System.Web.UI;
using System.Web.UI.WebControls;
using Torrerix.IntraWeb.Design;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Units.Controls;
using Elrevia.Vcl.Units.StdCtrls;
using Elrevia.Vcl.Units.Types;
using HTMLLib;

namespace Torrerix.Intraweb.Units
{
	public sealed class GridCommon
	{
		
		
		public static string[] IWGridAlignments;
		
		public static void InitializeGridCommon()
		{
		}
		
	}
}
