/*
 * Callback type with no parameters and no return value.
 */
namespace Torrerix.Intraweb
{
	public delegate void ActionHandler();
}
