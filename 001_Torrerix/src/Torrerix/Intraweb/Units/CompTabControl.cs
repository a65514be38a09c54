/*
 * Supplies a comparison of tab pages by TabOrder, suitable as a sort callback, and registers two
 * internal files with IWServer.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	public sealed class CompTabControl
	{
		internal static bool tabSortingEnabled;
		internal static int tabSortingVersion;
		/// <summary>
		/// Both items must be TabPage, or the casts throw InvalidCastException. Only -1, 0 or 1 is
		/// returned: TabOrder 3 against 1 gives 1, and equal orders give 0.
		/// </summary>
		public static int TabOrderCompare(object Item1, object Item2)
		{
			int Result;
			int Order1 = ((TabPage)Item1).TabOrder;
			int Order2 = ((TabPage)Item2).TabOrder;
			if (Order1 != Order2) {
				if (Order1 > Order2) {
					Result = 1;
				} else {
					Result = -1;
				}
			} else {
				Result = 0;
			}
			return Result;
		}
		
		public static void RegisterInternalFiles()
		{
			IWServer.AddInternalFile(Elrevia.Delphi.StringDecryptor.DecryptString("", 766944253), Elrevia.Delphi.StringDecryptor.DecryptString("", 834024531));
			IWServer.AddInternalFile(Elrevia.Delphi.StringDecryptor.DecryptString("", 1673361047), Elrevia.Delphi.StringDecryptor.DecryptString("", 1387678324));
		}
		
		
	}
}
