/*
 * On first use of the class, runs the static constructors of three other types in a fixed order
 * and then calls its own initializer, whose body is empty; it also holds a namespace string.
 */
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb.Units {
	/// <summary>
	///  TemplateFilesWapConverterUnit
	/// </summary>
	public sealed partial class TemplateFilesWapConverterUnit {
		/// <summary>
		/// Internal and not readonly, and its initializer runs before the static constructor body
		/// below.
		/// </summary>
		internal static string TemplateNamespace = "Torrerix.Intraweb.TemplateFilesWAP";
		static TemplateFilesWapConverterUnit() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CommonConverter).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(TemplateProcessorWAPUnit).TypeHandle);
			InitializeTemplateFilesWapConverter();
		}

		/// <summary>
		///  InitializeTemplateFilesWapConverter
		/// </summary>
		public static void InitializeTemplateFilesWapConverter() {
		}

		/// <summary>
		///  TemplateFilesWapConverter
		/// </summary>
		private static class TemplateConverterHolder {
			private static TemplateFilesWapConverter FTemplateFilesWapConverter;
		}
	}
}
