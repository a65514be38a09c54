/*
 * Internal struct wrapping a single string field named Text.
 */
namespace Torrerix.Intraweb
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct StringHolder
	{
		public string Text;
	}
}
