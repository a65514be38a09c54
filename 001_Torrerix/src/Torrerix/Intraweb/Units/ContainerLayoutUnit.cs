namespace Torrerix.Intraweb.Units
{
	public sealed class ContainerLayoutUnit
	{
		/// <summary>
		/// Has no effect, so calling it repeatedly changes nothing.
		/// </summary>
		public static void InitContainerLayout()
		{
			return;
		}
		private class ContainerLayoutUnitFields
		{
			private LayoutType layoutType;
			private ContainerLayout layout;
		}
	}
}
