/*
 * Holds an empty initialization hook for the base HTML control unit, plus a private nested class
 * that declares typed fields.
 */
namespace Torrerix.Intraweb.Units
{
	public sealed class BaseHTMLControlUnit
	{
		public static void InitBaseHTMLControl()
		{
			return;
		}
		private class BaseHTMLControlUnitFields
		{
			private ButtonType buttonType;
			private RadioGroupLayout radioGroupLayout;
			private BaseHTMLControlImplementation firstImplementation;
			private BaseHTMLControlImplementation secondImplementation;
			private BaseHTMLControl control;
		}
	}
}
