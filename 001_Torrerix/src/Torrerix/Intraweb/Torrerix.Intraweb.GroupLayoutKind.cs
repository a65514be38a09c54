/*
 * Vertical 0 and horizontal 1, matching RadioGroupLayout by name and value.
 */
namespace Torrerix.Intraweb
{
	public enum GroupLayoutKind : byte
	{
		glVertical = 0,
		glHorizontal = 1
	}
}
