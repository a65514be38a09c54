using System;
using System.Windows.Forms;

using Elrevia.Delphi;
using Elrevia.Vcl;

using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Languages;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Graphics;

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
