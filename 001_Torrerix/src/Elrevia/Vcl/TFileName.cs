/*
 * Declares a distinct type whose implementation type is plain string, reported by GetImplType.
 */
namespace Elrevia.Vcl
{
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using System;
	using Elrevia.Delphi.Units;

	[TAlias(typeof(string))]
	public class TFileName : TUniqueTypeModifier
	{
		public static new Type GetImplType()
		{
			Type Result = typeof(string);
			return Result;
		}
	}
}
