/*
 * Enumeration whose two members, Default and cbStandardIndent, are both zero.
 */
namespace Torrerix.Intraweb
{
	public enum LifetimeMode : byte
	{
		Default = 0,
		cbStandardIndent = 0
	}
}
