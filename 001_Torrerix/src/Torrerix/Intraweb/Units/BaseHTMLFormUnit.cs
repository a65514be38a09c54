/*
 * Holds an empty initialization hook and a private nested class with one BaseHTMLForm field.
 */
namespace Torrerix.Intraweb.Units
{
	public sealed class BaseHTMLFormUnit
	{
		public static void InitBaseHTMLForm()
		{
			return;
		}
		private class BaseHTMLFormUnitFields
		{
			private BaseHTMLForm form;
		}
	}
}
