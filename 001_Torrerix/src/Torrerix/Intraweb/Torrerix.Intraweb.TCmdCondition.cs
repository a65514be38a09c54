/*
 * Sixteen sequential command conditions numbered 0 to 15, with cmdUnknown as the zero default.
 */
namespace Torrerix.Intraweb
{
	public enum TCmdCondition : byte
	{
		cmdUnknown = 0,
		cmdReentry = 1,
		cmdStart = 2,
		cmdStop = 3,
		cmdExec = 4,
		cmdFiles = 5,
		cmdFilesNC = 6,
		cmdUpdate = 7,
		cmdCache = 8,
		cmdGfx = 9,
		cmdJs = 10,
		cmdFavIcon = 11,
		cmdResize = 12,
		cmdCall = 13,
		cmdUpload = 14,
		cmdCSS = 15
	}
}
