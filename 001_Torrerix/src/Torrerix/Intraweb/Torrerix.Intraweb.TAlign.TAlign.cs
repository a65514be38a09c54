/*
 * Six alignment values numbered 0 to 5, plain values rather than flags.
 */
namespace Torrerix.Intraweb
{
	public enum TAlign : byte
	{
		alNone = 0,
		alTop = 1,
		alBottom = 2,
		alLeft = 3,
		alRight = 4,
		alClient = 5
	}
}
