/*
 * Enumeration whose four members all share the value zero.
 */
namespace Torrerix.Intraweb
{
	public enum BindingMode : byte
	{
		Default = 0,
		cbStandardIndent = 0,
		None = Default,
		prGenericHTMLProperties = Default
	}
}
