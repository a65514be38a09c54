/*
 * Callback type taking no arguments and returning a string.
 */
namespace Torrerix.Intraweb
{
	public delegate string TGetAppPath();
}
