/*
 * Registers the chart client script by adding an internal file entry that pairs a key with its
 * path under /js.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;


using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	public sealed class CompDynamicChart
	{
		public static void RegisterChartScript()
		{
			IWServer.AddInternalFile("IW_JS_IWCHART", "/js/IWChart.js");
		}
	}
}
