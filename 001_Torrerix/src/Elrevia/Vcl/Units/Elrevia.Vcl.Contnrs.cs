/*
 * Runs the class constructors of six units in a fixed order and then the empty Initialize. AddItem
 * is a callback that puts one item and its data into a TCustomBucketList passed in through the
 * untyped info argument.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl.Units {
	public sealed class Contnrs {
		/// <summary>
		/// Each RunClassConstructor call finishes that type's static initialization before the next
		/// line runs, so the listed order is the order of initialization.
		/// </summary>
		static Contnrs() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			Initialize();
		}
		
		/// <summary>
		/// Always sets continueIteration to true, so an iteration that drives this callback goes on
		/// through every entry. If info is null or is not a TCustomBucketList, the as-cast yields
		/// null and the Add call throws NullReferenceException.
		/// </summary>
		internal static void AddItem(object info, object item, object data, out bool continueIteration) {
			continueIteration = true;
			(info as TCustomBucketList).Add(item, data);
		}
		
		public static void Initialize() {
		}
	}
}
