/*
 * Exposes only InitializeBase, an empty method, and holds no static state.
 */
namespace Torrerix.Intraweb.Units {
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Torrerix.Intraweb;
	using Torrerix.Intraweb.DB;
	public sealed class InStreamVCLBase {
		public static void InitializeBase() {
		}
	}
}
