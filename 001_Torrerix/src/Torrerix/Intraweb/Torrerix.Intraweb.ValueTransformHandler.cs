/*
 * Callback type that maps one string to another string.
 */
namespace Torrerix.Intraweb
{
	public delegate string ValueTransformHandler(string AValue);
}
