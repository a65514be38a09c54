/*
 * Flags set over TNavigateBtn in which each member's bit doubles the previous one, from nbNone at
 * 1 to nbRefresh at 1024; 0 is the empty set, distinct from nbNone. Example: first plus last is 2
 * + 16 = 18.
 */
using System;
using Elrevia.Delphi;
using System.Drawing.Design;

namespace Torrerix.Intraweb
{
	[System.ComponentModel.EditorAttribute("Torrerix.Intraweb.Design.SetEditor, Torrerix.Intraweb.Design", typeof(UITypeEditor))]
	[TSetElementType(typeof(TNavigateBtn))]
	[System.SerializableAttribute()]
	[System.FlagsAttribute()]
	public enum TButtonSet : ushort
	{
		nbNone = 1,
		nbFirst = 2,
		nbPrior = 4,
		nbNext = 8,
		nbLast = 16,
		nbInsert = 32,
		nbDelete = 64,
		nbEdit = 128,
		nbPost = 256,
		nbCancel = 512,
		nbRefresh = 1024
	}
}
