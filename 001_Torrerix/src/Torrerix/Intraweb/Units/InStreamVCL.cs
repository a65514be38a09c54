/*
 * Forces the runtime unit, then InStreamVCLDotNET, then the classes unit to initialize on first
 * use, and calls InitializeVcl, which does nothing.
 */
namespace Torrerix.Intraweb.Units {
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Torrerix.Intraweb;
	using Torrerix.Intraweb.DB;
	public sealed class InStreamVCL {
		static InStreamVCL() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InStreamVCLDotNET).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			InitializeVcl();
		}
		
		public static void InitializeVcl() {
		}
	}
}
