/*
 * Enumeration whose three members all equal zero, so they are interchangeable.
 */
namespace Torrerix.Intraweb
{
	public enum ScopeMode : byte
	{
		Default = 0,
		smDefault = Default,
		strtSpan = Default
	}
}
