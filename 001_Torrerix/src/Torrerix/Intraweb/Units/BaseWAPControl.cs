/*
 * Declares two unit classes, each pairing a public static initializer with an empty body and a
 * private nested holder of static fields. Neither class has a static constructor, so calling
 * either initializer does no setup.
 */
namespace Torrerix.Intraweb.Units {
	/// <summary>
	///  BaseWAPControlUnit
	/// </summary>
	public sealed class BaseWAPControlUnit {
		/// <summary>
		///  InitializeBaseWapControlUnit
		/// </summary>
		public static void InitializeBaseWapControlUnit() {
		}

		/// <summary>
		/// A nested type is initialized separately from its outer class, so first use of
		/// BaseWAPControlUnit runs nothing in this holder.
		/// </summary>
		private static class BaseControlHolder {
			private static ButtonKind FButtonKind;
			private static WapControlStateAdapter FStateAdapter;
			private static BaseWAPControlImplementation FBaseWAPControlImplementation;
			private static BaseWAPControlImplementation FBaseWAPControlCollection;
			private static BaseWAPControl FBaseWAPControl;
		}
	}


	/// <summary>
	///  BaseWAPComponentUnit
	/// </summary>
	public sealed class BaseWAPComponentUnit {
		/// <summary>
		///  InitializeBaseWapComponentUnit
		/// </summary>
		public static void InitializeBaseWapComponentUnit() {
		}

		private static class BaseComponentHolder {
			private static BaseWAPComponentImplementation FBaseWAPComponentImplementation;
			private static BaseWAPComponent FBaseWAPComponent;
			private static BaseWAPComponentImplementation FBaseWAPComponentCollection;
		}
	}
}
