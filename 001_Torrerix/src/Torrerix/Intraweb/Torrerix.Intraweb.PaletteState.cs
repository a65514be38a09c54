/*
 * Internal struct pairing a ColorPalette with an integer entry count kept beside it.
 */
using Elrevia.Vcl;
using System.Drawing.Imaging;

namespace Torrerix.Intraweb
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct PaletteState
	{
		public int LEntriesInPalette;

		public ColorPalette LPalette;
	}
}
