/*
 * Holds an empty initialization hook and a private nested class with one HTMLContainer field.
 */
using Elrevia.Vcl.Units;
namespace Torrerix.Intraweb.Units
{
	public sealed class HTMLContainerUnit
	{
		public static void InitHTMLContainer()
		{
			return;
		}
		private class ContainerUnitFields
		{
			private HTMLContainer container;
		}
	}
}
