/*
 * Four arrow directions numbered 0 to 3, with adUp as the default.
 */
namespace Torrerix.Intraweb
{
	public enum TArrowDirection : byte
	{
		adUp = 0,
		adDown = 1,
		adLeft = 2,
		adRight = 3
	}
}
