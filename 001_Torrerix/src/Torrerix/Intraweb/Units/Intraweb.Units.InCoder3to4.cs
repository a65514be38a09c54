/*
 * Makes nine dependency types run their static initializers in a fixed order before this type's
 * Initialize hook runs. They range from the System and SysUtils units to the coder, stream,
 * exception and resource-string types. The hook itself does nothing.
 */
namespace Torrerix.Intraweb.Units
{
	using System.Windows.Forms;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	
	public sealed class InCoder3to4
	{
		/// <summary>
		/// RunClassConstructor runs each type initializer at most once, so a type that is already
		/// initialized costs nothing here. If a listed type's initializer reaches back into
		/// InCoder3to4 on the same thread, it sees this type's statics before they are fully set
		/// up.
		/// </summary>
		static InCoder3to4()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InCoder).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InGlobal).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InStreamRandomAccess).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InException).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InResourceStrings).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InStream).TypeHandle);
			// Initialize is called last so it can rely on every listed type being initialized. An
			// outside call to Initialize triggers this constructor first, so the hook runs twice.
			Initialize();
		}
		
		public static void Initialize()
		{
		}
	}
}
