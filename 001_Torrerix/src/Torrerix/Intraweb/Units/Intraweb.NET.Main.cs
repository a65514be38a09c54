/*
 * Declares two classes with empty hooks. On first use, the second forces the runtime and Utils
 * static constructors to run, in that order, before it calls its hook.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;


using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	public sealed class NETMain
	{
		public static void ReservedMainHook()
		{
		}
	}

	public sealed class NETMainAbout
	{
		static NETMainAbout()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Utils).TypeHandle);
			ReservedAboutHook();
		}
		public static void ReservedAboutHook()
		{
		}
	}
}
