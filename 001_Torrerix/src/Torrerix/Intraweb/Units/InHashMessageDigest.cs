/*
 * Holds static padding and word buffers and a 32-bit left-rotation helper.
 */
namespace Torrerix.Intraweb.Units {
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Torrerix.Intraweb;
	using Torrerix.Intraweb.DB;
	public sealed class InHashMessageDigest {
		internal static byte[] padding;
		
		internal static uint[] stateWords;
		
		internal static uint[] workWords;
		
		internal static uint RotateLeft(uint value, byte bits) {
			// Bits shifted out at the top come back at the bottom; for example, 0x80000001 rotated
			// by 3 gives 0x0000000C.
			uint result = value << bits | value >> 32 - bits;
			return result;
		}
		
		public static void Reset() {
		}
	}
}
