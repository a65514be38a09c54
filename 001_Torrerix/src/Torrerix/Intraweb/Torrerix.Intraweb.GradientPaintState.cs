/*
 * Internal struct bundling a canvas with a top and a bottom colour.
 */
using Elrevia.Vcl;
using System.Drawing.Imaging;

namespace Torrerix.Intraweb
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct GradientPaintState
	{
		public TCanvas Canvas;

		public TColor TopColor;

		public TColor BottomColor;
	}
}
