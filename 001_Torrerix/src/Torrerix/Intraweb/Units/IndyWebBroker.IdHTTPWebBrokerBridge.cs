/*
 * Declares an empty class whose only member is a parameterless static hook that does nothing.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;


using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	public sealed class InHTTPWebBrokerBridge
	{
		public static void ReservedBridgeHook()
		{
		}
	}
}
