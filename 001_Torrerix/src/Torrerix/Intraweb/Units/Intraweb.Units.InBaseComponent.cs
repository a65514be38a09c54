/*
 * Forces the System, Classes, Variants and InGlobal units to initialize before this type finishes
 * its own static setup, then runs an empty Initialize hook.
 */
namespace Torrerix.Intraweb.Units
{
	using System.Windows.Forms;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	
	public sealed class InBaseComponent
	{
		/// <summary>
		/// This flag is set to false during type initialization and is internal, so any code in the
		/// assembly can read or change it.
		/// </summary>
		internal static bool initialized;
		
		static InBaseComponent()
		{
			initialized = false;
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InGlobal).TypeHandle);
			// An outside call to Initialize first triggers the static constructor, which calls
			// Initialize itself, so the hook runs twice.
			Initialize();
		}
		
		public static void Initialize()
		{
		}
	}
}
