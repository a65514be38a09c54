using Elrevia.Delphi;
using Elrevia.Vcl;

using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;

using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	public sealed class LayoutMgrHTML32Unit
	{
		public static void ReservedLayoutHook32()
		{
		}
	}
}
