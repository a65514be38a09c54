using System.Web.UI;
using System.Web.UI.WebControls;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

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
