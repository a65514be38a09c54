/*
 * Internal struct holding a day and a month as ushort values plus a delimiter string.
 */
using Elrevia.Vcl;
using System.Drawing.Imaging;

namespace Torrerix.Intraweb
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct DateTokens
	{
		public ushort Day;

		public string ADelim;

		public ushort Month;
	}
}
