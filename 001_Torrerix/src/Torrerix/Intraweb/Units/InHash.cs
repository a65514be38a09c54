/*
 * Holds no hashing logic of its own. Its static constructor forces the runtime, classes, global,
 * protocol, SysUtils and stream units to initialize in the listed order before this type is used,
 * and then calls InitializeHashes, which has an empty body.
 */
namespace Torrerix.Intraweb.Units {
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Torrerix.Intraweb;
	using Torrerix.Intraweb.DB;
	public sealed class InHash {
		static InHash() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InGlobal).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InGlobalProtocols).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InStreamVCL).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InStreamVCLBase).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InStreamVCLDotNET).TypeHandle);
			// Runs only after every unit listed above has initialized.
			InitializeHashes();
		}
		
		public static void InitializeHashes() {
		}
	}
}
