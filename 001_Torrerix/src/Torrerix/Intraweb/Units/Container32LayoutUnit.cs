namespace Torrerix.Intraweb.Units
{
	public sealed class Container32LayoutUnit
	{
		/// <summary>
		/// Has no effect, so calling it repeatedly changes nothing.
		/// </summary>
		public static void InitContainer32Layout()
		{
			return;
		}
		private class Container32LayoutUnitFields
		{
			private Container32Layout layout;
		}
	}
}
