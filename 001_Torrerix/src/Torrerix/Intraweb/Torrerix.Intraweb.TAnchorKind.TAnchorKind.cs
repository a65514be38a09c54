/*
 * Five anchor kinds 0 to 4; TAnchors names this as its element type.
 */
namespace Torrerix.Intraweb
{
	public enum TAnchorKind : byte
	{
		akNone = 0,
		akLeft = 1,
		akTop = 2,
		akRight = 3,
		akBottom = 4
	}
}
