/*
 * Reads a process environment variable by name and returns its value, which is null when the
 * variable is not defined; the class also carries an empty hook.
 */
using System;
using System.Windows.Forms;

using Elrevia.Delphi;
using Elrevia.Vcl;


using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	public sealed class StandAloneServerUnit
	{
		internal static System.String GetEnvironmentValue(System.String name)
		{
			System.String Result;
			String l_strValue;
			l_strValue = Environment.GetEnvironmentVariable(name);
			Result = l_strValue;
			return Result;
		}
		public static void ReservedServerHook()
		{
		}
	}
}
