/*
 * Internal struct holding two TDateTime values, LNow and LTime, side by side.
 */
namespace Torrerix.Intraweb
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct DateTimeSnapshot
	{
		public Elrevia.Delphi.TDateTime LNow;

		public Elrevia.Delphi.TDateTime LTime;
	}
}
