/*
 * Forces the runtime, global, VCL base, classes, exception, resource string and stream units to
 * initialize in that order on first use, then calls the empty InitializeDotNet.
 */
namespace Torrerix.Intraweb.Units {
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Torrerix.Intraweb;
	using Torrerix.Intraweb.DB;
	public sealed class InStreamVCLDotNET {
		static InStreamVCLDotNET() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InGlobal).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InStreamVCLBase).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InException).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InResourceStrings).TypeHandle);
			// InStream lists InStreamVCL, which lists this type, so this entry closes a cycle;
			// whichever of the three is touched first decides which of them finishes initializing
			// last.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InStream).TypeHandle);
			InitializeDotNet();
		}
		
		public static void InitializeDotNet() {
		}
	}
}
