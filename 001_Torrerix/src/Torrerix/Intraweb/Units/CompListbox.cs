/*
 * Registers a fixed block of text under the name CompListbox.alx by passing both to
 * IWServer.AddInternalFile. It also declares a private nested holder of static fields typed as the
 * list and combo box classes. CompListbox is sealed and keeps no instance state, and its only
 * public member is the static RegisterInternalFile method.
 */
using System;
using System.Security.Permissions;
using Torrerix.Intraweb;

namespace Torrerix.Intraweb.Units
{
	public sealed class CompListbox
	{

		/// <summary>
		/// Each call passes the same name and the same text to IWServer.AddInternalFile, so what a
		/// repeated call does depends on that method.
		/// </summary>
		public static void RegisterInternalFile()
		{
			// This is a verbatim string, so its tabs, line breaks and blank lines reach the
			// registered text exactly as they are written in this source file, including its
			// line-ending style. Re-indenting or reformatting the literal changes the registered
			// content, and the header inside the text warns that this matters in code lines.
			// Entries refer to each other by their +name values, so renaming one entry means
			// updating every place that refers to it.
			IWServer.AddInternalFile("CompListbox.alx",@"**************************************************************
	Be careful with CR+LF and TABs in the values you pass.
	They are important in code lines.
	The dfm decompiler will lower case all controls and
	properties. If you do not enter the parentheses
	correctly you will receive internal errors.
	IMPORTANTE: Don't use Chinese ch chr utf8
*************************************************************
!
Type
	opencurly
TIWPM
closecurly
 use


Object
	opencurly
InfoRoot1
closecurly
TIWCustomListCompClass.Create InfoRoot1
	opencurly closecurly
	+name(ewj)


Object
	opencurly
InfoRoot1
closecurly
TIWCustomComboBoxStyleClass.Create InfoRoot1
	opencurly
	field(BackgroundColor)(=clWhite)
	field(BorderBottomColor)(=clWhite)
	field(BorderBottomStyle)(=cbsSolid)
	field(BorderBottomWidth)(=1)
	field(BorderLeftColor)(=clWhite)
	field(BorderLeftStyle)(=cbsSolid)
	field(BorderLeftWidth)(=1)
	field(BorderRightColor)(=clWhite)
	field(BorderRightStyle)(=cbsSolid)
	field(BorderRightWidth)(=1)
	field(BorderTopColor)(=clWhite)
	field(BorderTopStyle)(=cbsSolid)
	field(BorderTopWidth)(=1)
	+name(b7305384d9985d78)
	closecurly


Object
	opencurly
InfoRoot1
closecurly
TIWCustomComboBoxClass.Create InfoRoot1
	opencurly
	include_open
	use
		- a5b22faddf60ce46
	include_close

	field(ClassID)(=#8613d736c3c0345f)
	field(ComboBoxStyle)(=cbsCheckBox)
	field(DblClickNotify)(=True)
	field(Style)(=csDropDown)
	+name(ewk)
	closecurly


Object
	opencurly
InfoRoot1
closecurly
TIWComboBoxClass.Create InfoRoot1
	opencurly
	field(DropdownCount)(=5)
	field(GridStyle)(=xgsPanel)
	field(LayoutMgr)(=f765ba33bb33b6bd)
	+name(a5b22faddf60ce46)
	closecurly


Object
	opencurly
InfoRoot1
closecurly
TIWCustomListboxClass.Create InfoRoot1
	opencurly
	field(DblClickNotify)(=True)
	field(LayoutMgr)(=f765ba33bb33b6bd)
	field(ListStyle)(=lbsCheckbox)
	field(Options)(=[])
	field(RowCount)(=5)
	field(WidthOptions)(=[])
	+name(f765ba33bb33b6bd)
	closecurly


Object
	opencurly
InfoRoot1
closecurly
TIWListboxClass.Create InfoRoot1
	opencurly
	with
		property(DropdownCount)(=5)
		property(Style)(=csDropDown)
		property(WidthOptions)(=[])
			- a5b22faddf60ce46
	closeblock

	field(BackgroundColor)(=clWhite)
	field(BorderBottomColor)(=clWhite)
	field(BorderBottomStyle)(=cbsSolid)
	field(BorderBottomWidth)(=1)
	field(BorderLeftColor)(=clWhite)
	field(BorderLeftStyle)(=cbsSolid)
	field(BorderLeftWidth)(=1)
	field(BorderRightColor)(=clWhite)
	field(BorderRightStyle)(=cbsSolid)
	field(BorderRightWidth)(=1)
	field(BorderTopColor)(=clWhite)
	field(BorderTopStyle)(=cbsSolid)
	field(BorderTopWidth)(=1)
	field(ListStyle)(=lbsCheckbox)
	field(Options)(=[])
	field(RowCount)(=5)
	+name(ewl)
	closecurly
");
		}
		/// <summary>
		/// Being a static class nested privately in CompListbox, it cannot be instantiated and is
		/// reachable only from inside CompListbox.
		/// </summary>
		private static class ComboBoxTypes
		{
			/// <summary>
			/// Each field is static and has no initializer, so it holds null until code inside
			/// ComboBoxTypes assigns it.
			/// </summary>
			private static CustomListCombo customListCombo;
			private static CustomComboBoxStyle customComboBoxStyle;
			private static CustomComboBox customComboBox;
			private static ComboBox comboBox;
			private static CustomListbox customListbox;
			private static Listbox listbox;
		}
	}
}
