/*
 * Callback taking a byte array by ref, so it may replace it, and a size.
 */
namespace Torrerix.Intraweb
{
	internal delegate void BufferFillHandler(ref byte[] ABuffer, int ASize);
}
