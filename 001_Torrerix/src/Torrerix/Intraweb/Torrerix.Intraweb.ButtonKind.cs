/*
 * Same names and values as ButtonType, but a separate type.
 */
namespace Torrerix.Intraweb
{
	public enum ButtonKind : byte
	{
		btSubmit = 0,
		btButton = 1,
		btReset = 2
	}
}
