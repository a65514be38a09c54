/*
 * Enumeration with a single member, Default, equal to zero.
 */
namespace Torrerix.Intraweb
{
	public enum PageRenderMode : byte
	{
		Default = 0
	}
}
