/*
 * Internal struct wrapping one TInHTTPRequestInfo value in the field LRequestInfo.
 */
namespace Torrerix.Intraweb
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct RequestState
	{
		public TInHTTPRequestInfo LRequestInfo;
	}
}
