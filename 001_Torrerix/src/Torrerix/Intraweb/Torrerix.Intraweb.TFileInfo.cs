/*
 * Ten sequential values, 0 to 9, starting at fiCompanyName; plain values, not flags.
 */
namespace Torrerix.Intraweb
{
	public enum TFileInfo : byte
	{
		fiCompanyName = 0,
		fiFileDescription = 1,
		fiFileVersion = 2,
		fiIntName = 3,
		fiLegalCopyright = 4,
		fiLegalTradmark = 5,
		fiOrigFilename = 6,
		fiProductName = 7,
		fiProductVersion = 8,
		fiComments = 9
	}
}
