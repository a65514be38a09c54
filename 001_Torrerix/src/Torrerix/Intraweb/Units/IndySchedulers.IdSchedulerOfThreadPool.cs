/*
 * Forces a fixed list of runtime, threading, scheduler, context and global types to run their
 * static constructors, in the listed order, the first time this class is used, and then calls an
 * empty hook. The class has no other members, so that ordered initialization is its only effect.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;


using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	public sealed class InSchedulerOfThreadPool
	{
		static InSchedulerOfThreadPool()
		{
			// RunClassConstructor skips a type whose static constructor has already run, so the
			// list guarantees only that each type is initialized before the hook call.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InThread).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InYarn).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InScheduler).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InSchedulerOfThread).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InContext).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InThreadSafe).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InGlobal).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			ReservedSchedulerHook();
		}
		public static void ReservedSchedulerHook()
		{
		}
	}
}
