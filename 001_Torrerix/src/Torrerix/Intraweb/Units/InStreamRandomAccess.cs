/*
 * Ensures that the runtime unit and InStream, together with InStream's own chain of units,
 * initialize before this type, then calls the empty InitializeRandomAccess.
 */
namespace Torrerix.Intraweb.Units {
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Torrerix.Intraweb;
	using Torrerix.Intraweb.DB;
	public sealed class InStreamRandomAccess {
		static InStreamRandomAccess() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InStream).TypeHandle);
			InitializeRandomAccess();
		}
		
		public static void InitializeRandomAccess() {
		}
	}
}
