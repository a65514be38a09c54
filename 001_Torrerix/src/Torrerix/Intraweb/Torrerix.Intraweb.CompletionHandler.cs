/*
 * Internal callback type with no parameters and no return value.
 */
namespace Torrerix.Intraweb
{
	internal delegate void CompletionHandler();
}
