/*
 * Exposes an empty static reset method and keeps no state.
 */
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
    public sealed class InBuffer
    {
        public static void ResetInBuffer()
        {
        }
    }
}
