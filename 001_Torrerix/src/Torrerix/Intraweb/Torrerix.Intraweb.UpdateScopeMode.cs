/*
 * Enumeration with a single member, Default, equal to zero.
 */
namespace Torrerix.Intraweb
{
	public enum UpdateScopeMode : byte
	{
		Default = 0
	}
}
