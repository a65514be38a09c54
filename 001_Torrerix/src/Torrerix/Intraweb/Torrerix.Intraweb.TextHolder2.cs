/*
 * Internal struct wrapping one string field named Text, shaped like StringHolder.
 */
namespace Torrerix.Intraweb
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct TextHolder2
	{
		public string Text;
	}
}
