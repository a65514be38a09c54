/*
 * Four options numbered 0 to 3, plain values rather than bit flags.
 */
namespace Torrerix.Intraweb
{
	public enum ItemTerminationOptions : byte
	{
		itoStopped = 0,
		itoReqCleanup = 1,
		itoDataOwner = 2,
		itoTag = 3
	}
}
