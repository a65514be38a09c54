/*
 * Pairs an empty public initializer with a private holder of two static fields; with no static
 * constructor, calling the initializer does nothing.
 */
namespace Torrerix.Intraweb.Units {
	/// <summary>
	///  TemplateProcessorWAPUnit
	/// </summary>
	public sealed class TemplateProcessorWAPUnit {
		/// <summary>
		///  InitializeTemplateProcessorWap
		/// </summary>
		public static void InitializeTemplateProcessorWap() {
		}

		private static class TemplateProcessorHolder {
			private static TemplateFilesWAP FTemplateFilesWAP;
			private static TemplateProcessorWAP FTemplateProcessorWAP;
		}
	}
}
