namespace Torrerix.Intraweb.Units
{
	using System.Windows.Forms;
	using Elrevia.Delphi.Runtime;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl;
	using Elrevia.Vcl.SysUtils;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Types;
	
	
	public sealed class InCoder
	{
		public static void Initialize()
		{
		}
	}
}
