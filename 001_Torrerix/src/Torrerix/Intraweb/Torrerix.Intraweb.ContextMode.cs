/*
 * Enumeration with a single member, Default, equal to zero.
 */
namespace Torrerix.Intraweb
{
	public enum ContextMode : byte
	{
		Default = 0
	}
}
