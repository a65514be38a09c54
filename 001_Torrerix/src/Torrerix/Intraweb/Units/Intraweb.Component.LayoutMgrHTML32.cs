using Elrevia.Delphi;
using Elrevia.Vcl;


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
