/*
 * Callback type taking one System.ComponentModel.Component and returning nothing.
 */
namespace Torrerix.Intraweb
{
	public delegate void ComponentNotifyHandler(System.ComponentModel.Component AOwnerApplication);
}
