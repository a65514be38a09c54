/*
 * Flags set whose element type is TAnchorKind; each flag is 1 shifted left by the matching kind's
 * value, so akNone (0) is 1 and akRight (3) is 8. A value of 0 is the empty set, distinct from
 * akNone, and 10 means left plus right.
 */
using System;
using Elrevia.Delphi;
using System.Drawing.Design;

namespace Torrerix.Intraweb
{
	[System.ComponentModel.EditorAttribute("Torrerix.Intraweb.Design.SetEditor, Torrerix.Intraweb.Design", typeof(UITypeEditor))]
	[TSetElementType(typeof(TAnchorKind))]
	[System.SerializableAttribute()]
	[System.FlagsAttribute()]
	public enum TAnchors : byte
	{
		akNone = 1,
		akLeft = 2,
		akTop = 4,
		akRight = 8,
		akBottom = 16
	}
}
