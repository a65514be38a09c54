/*
 * Supplies an empty Initialize hook, and InCoder3to4 forces this type's initialization first.
 */
namespace Torrerix.Intraweb.Units
{
	using System.Windows.Forms;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	
	public sealed class InCoder
	{
		public static void Initialize()
		{
		}
	}
}
