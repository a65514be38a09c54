/*
 * Provides a single static hook method with an empty body, so calling it has no effect.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;


using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	public sealed class ClientSideDatasetBaseUnit
	{
		public static void ReservedDatasetHook()
		{
		}
	}
}
