/*
 * Six sequential values numbered 0 to 5, with itUnknown as zero.
 */
namespace Torrerix.Intraweb
{
	public enum TElreviaIDEType : byte
	{
		itUnknown = 0,
		itDelphi9Personal = 1,
		itDelphi9Professional = 2,
		itDelphi9Enterprise = 3,
		itDelphi9Architect = 4,
		itDelphi9ArchitectTrial = 5
	}
}
