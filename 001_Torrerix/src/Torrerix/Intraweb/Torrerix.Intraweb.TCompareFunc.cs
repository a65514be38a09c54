/*
 * Callback comparing two strings and returning an int.
 */
namespace Torrerix.Intraweb
{
	public delegate int TCompareFunc(string Val1, string Val2);
}
