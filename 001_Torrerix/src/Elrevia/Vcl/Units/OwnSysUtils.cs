namespace Elrevia.Vcl.Units
{
	using System;
	using System.Globalization;

	public sealed partial class SysUtils
	{
		/// <summary>
		/// The culture a stored locale name stands for, or null when the name is no culture.
		/// </summary>
		internal static CultureInfo CultureFromName(string AName)
		{
			try
			{
				return new CultureInfo(AName);
			}
			catch (ArgumentException)
			{
				return null;
			}
		}
	}
}
