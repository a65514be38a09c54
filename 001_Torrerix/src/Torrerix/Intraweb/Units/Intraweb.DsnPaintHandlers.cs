/*
 * Binds a fixed list of string keys to paint handler objects by calling
 * BaseControlUnit.IWRegisterPaintHandler 65 times in a row. Each key is computed on the spot with
 * StringDecryptor.DecryptString and then interned. Each handler is a shared static member read
 * from a factory, class-info or class type, so one handler object can serve several keys. The
 * handlers come in families by namespace: plain ones, ones whose namespace ends in 32, and ones
 * ending in WAP. Registration follows that order, with a few plain handlers reused inside the 32
 * block.
 */
namespace Torrerix.Intraweb.Units
{
	using System.Windows.Forms;
	using Elrevia.Delphi;
	
	
	/// <summary>
	/// Holds only the static registration routine and keeps no state, so whatever the routine sets
	/// up is kept by IWRegisterPaintHandler's side, not here.
	/// </summary>
	public sealed class DsnPaintHandlers
	{
		/// <summary>
		/// Runs every registration with no guard or flag, so a second call repeats all 65 calls,
		/// and what happens to a repeated key is decided inside IWRegisterPaintHandler. Each
		/// handler is read from a static member when its line runs, so that handler type's static
		/// initialization has finished no later than that line.
		/// </summary>
		public static void RegisterPaintHandlers()
		{
			// Every line builds its key the same way: DecryptString gets an empty string and an
			// integer, and the integer is the only argument that changes from line to line.
			// string.Intern then returns the pool's shared instance, so a key equal to a string
			// interned elsewhere is the very same reference.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1055913285)), Torrerix.Intraweb.PaintHandlerTabControl.PaintHandlerTabControlFactory.Instance137);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1194269324)), Torrerix.Intraweb.PaintHandlerTabPage.PaintHandlerTabPageFactory.Instance138);
			// This key and the next seven all map to PaintHandlerComponentClass.Instance114, and
			// one more key in the 32 block does too. That single component handler object
			// therefore serves nine keys, and any change to it affects all of them.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1281988887)), Torrerix.Intraweb.PaintHandlerComponent.PaintHandlerComponentClass.Instance114);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2038625623)), Torrerix.Intraweb.PaintHandlerComponent.PaintHandlerComponentClass.Instance114);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2031973776)), Torrerix.Intraweb.PaintHandlerComponent.PaintHandlerComponentClass.Instance114);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1633391940)), Torrerix.Intraweb.PaintHandlerComponent.PaintHandlerComponentClass.Instance114);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 964936461)), Torrerix.Intraweb.PaintHandlerComponent.PaintHandlerComponentClass.Instance114);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1260647153)), Torrerix.Intraweb.PaintHandlerComponent.PaintHandlerComponentClass.Instance114);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 780352058)), Torrerix.Intraweb.PaintHandlerComponent.PaintHandlerComponentClass.Instance114);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 490329134)), Torrerix.Intraweb.PaintHandlerComponent.PaintHandlerComponentClass.Instance114);
			// The radio group handler Instance132 is bound to just this one key.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2078648248)), Torrerix.Intraweb.PaintHandlerRadioGroup.PaintHandlerRadioGroupFactory.Instance132);
			// This key and the next share the rectangle handler Instance134. The 32 block later
			// binds a separate key to PaintHandlerRectangle32Class.Instance, a different type.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1283566087)), Torrerix.Intraweb.PaintHandlerRectangle.PaintHandlerRectangleFactory.Instance134);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1741254388)), Torrerix.Intraweb.PaintHandlerRectangle.PaintHandlerRectangleFactory.Instance134);
			// The plain label handler registered here is bound again to a second key at the start
			// of the 32 block, so both keys reach one object.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1971126566)), Torrerix.Intraweb.PaintHandlerLabel.PaintHandlerLabelClass.Instance);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1194259631)), Torrerix.Intraweb.PaintHandlerButton.PaintHandlerButtonClass.Instance);
			// Two consecutive keys share EditHandlerFactory.Instance, so edits to that handler
			// change how both are painted.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 259810934)), Torrerix.Intraweb.PaintHandlerEdit.EditHandlerFactory.Instance);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 713257867)), Torrerix.Intraweb.PaintHandlerEdit.EditHandlerFactory.Instance);
			// The memo handler takes one key here, and its 32 counterpart
			// MemoPaintHandlerFactory.Instance129 takes another further down.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1747186733)), Torrerix.Intraweb.PaintHandlerMemo.MemoHandlerFactory.Instance);
			// This key and the next share LinkHandlerFactory.Instance.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 225455669)), Torrerix.Intraweb.PaintHandlerLink.LinkHandlerFactory.Instance);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1934327928)), Torrerix.Intraweb.PaintHandlerLink.LinkHandlerFactory.Instance);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 940383705)), Torrerix.Intraweb.PaintHandlerText.TextPaintHandlerFactory.Instance139);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2047393836)), Torrerix.Intraweb.PaintHandlerList.ListPaintHandlerFactory.Instance124);
			// The HRule handler Instance117 registered here is passed once more in the 32 block,
			// so both keys reach one object.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 713024257)), Torrerix.Intraweb.PaintHandlerHRule.HRulePaintHandlerFactory.Instance117);
			// This key and the next share the plain image handler Instance118.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1880050411)), Torrerix.Intraweb.PaintHandlerImage.ImagePaintHandlerFactory.Instance118);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1355074888)), Torrerix.Intraweb.PaintHandlerImage.ImagePaintHandlerFactory.Instance118);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 639787504)), Torrerix.Intraweb.PaintHandlerRadioButton.PaintHandlerRadioButtonMetaclass.Instance130);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1018250873)), Torrerix.Intraweb.PaintHandlerFile.PaintHandlerFileFactory.Instance116);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 136536844)), Torrerix.Intraweb.PaintHandlerComboBox.PaintHandlerComboBoxFactory.Instance);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 750079310)), Torrerix.Intraweb.PaintHandlerListBox.PaintHandlerListBoxFactory.Instance126);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1987255174)), Torrerix.Intraweb.PaintHandlerCheckBox.PaintHandlerCheckBoxFactory.Instance111);
			// Unlike its neighbours, this handler is read from a member named
			// ProgressBarPaintPrototype rather than an Instance member, but it is passed to
			// IWRegisterPaintHandler in the same way.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1883910544)), Torrerix.Intraweb.PaintHandlerProgressBar.PaintHandlerProgressBarFactory.ProgressBarPaintPrototype);
			// Although it sits with the 32 registrations, this key is bound to the plain
			// PaintHandlerLabelClass.Instance already used above, not to the PaintHandlerLabel32
			// handler on the next line.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 368672442)), Torrerix.Intraweb.PaintHandlerLabel.PaintHandlerLabelClass.Instance);
			// From here through the second Region32 line, most handlers come from namespaces
			// ending in 32. The exceptions are the plain label, HRule, component and region
			// handlers reused among them.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 75876748)), Torrerix.Intraweb.PaintHandlerLabel32.PaintHandlerLabel32Factory.Label32PaintPrototype);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2106719507)), Torrerix.Intraweb.PaintHandlerButton32.PaintHandlerButtonFactory.Instance109);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 565584151)), Torrerix.Intraweb.PaintHandlerEdit32.PaintHandlerEditFactory.Instance115);
			// This line reuses the plain HRule handler Instance117, so this key and the earlier
			// rule key share one object.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 818518091)), Torrerix.Intraweb.PaintHandlerHRule.HRulePaintHandlerFactory.Instance117);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2132035574)), Torrerix.Intraweb.PaintHandlerList32.PaintHandlerListFactory.Instance125);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1252522338)), Torrerix.Intraweb.PaintHandlerComboBox32.PaintHandlerComboBoxFactory.Instance112);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 836885290)), Torrerix.Intraweb.PaintHandlerListBox32.ListBoxPaintHandlerInfo.Instance127);
			// This key and the next share the 32 image handler Instance119.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1639808659)), Torrerix.Intraweb.PaintHandlerImage32.ImagePaintHandlerFactory.Instance119);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1680873951)), Torrerix.Intraweb.PaintHandlerImage32.ImagePaintHandlerFactory.Instance119);
			// This is the ninth and last key bound to the plain component handler Instance114.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1121699013)), Torrerix.Intraweb.PaintHandlerComponent.PaintHandlerComponentClass.Instance114);
			// LinkPaintHandlerFactory.Instance122 is bound here and again a few lines below, so
			// two keys in the 32 block share it.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1297971547)), Torrerix.Intraweb.PaintHandlerLink32.LinkPaintHandlerFactory.Instance122);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1369214736)), Torrerix.Intraweb.PaintHandlerMemo32.MemoPaintHandlerFactory.Instance129);
			// The text and radio button 32 handlers are read from members named ...Registration on
			// class-info types, rather than from Instance members.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 13772551)), Torrerix.Intraweb.PaintHandlerText32.PaintHandlerTextClassInfo.PaintHandlerTextRegistration);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 655736259)), Torrerix.Intraweb.PaintHandlerRadioButton32.PaintHandlerRadioButtonClassInfo.PaintHandlerRadioButtonRegistration);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1897683095)), Torrerix.Intraweb.PaintHandlerRectangle32.PaintHandlerRectangle32Class.Instance);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1024408701)), Torrerix.Intraweb.PaintHandlerCheckBox32.PaintHandlerCheckBox32Class.Instance);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1926966973)), Torrerix.Intraweb.PaintHandlerLink32.LinkPaintHandlerFactory.Instance122);
			// The next four lines alternate between the plain region handler Instance135 and the
			// Region32 handler Instance136. Each of the two handlers therefore ends up with two
			// keys.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 453551929)), Torrerix.Intraweb.PaintHandlerRegion.PaintHandlerRegionFactory.Instance135);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 372577819)), Torrerix.Intraweb.PaintHandlerRegion32.PaintHandlerRegion32Factory.Instance136);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1726836322)), Torrerix.Intraweb.PaintHandlerRegion.PaintHandlerRegionFactory.Instance135);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 749682692)), Torrerix.Intraweb.PaintHandlerRegion32.PaintHandlerRegion32Factory.Instance136);
			// The WAP block starts here and runs to the end, with each handler taken from a
			// namespace ending in WAP.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1258235857)), Torrerix.Intraweb.PaintHandlerLabelWAP.PaintHandlerLabelWAPFactory.Instance121);
			// The edit and check box WAP handlers are read from members named Descriptor on
			// class-info types.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1268118014)), Torrerix.Intraweb.PaintHandlerEditWAP.PaintHandlerEditClassInfo.Descriptor);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2048050857)), Torrerix.Intraweb.PaintHandlerCheckBoxWAP.PaintHandlerCheckBoxClassInfo.Descriptor);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1208986263)), Torrerix.Intraweb.PaintHandlerRadioButtonWAP.PaintHandlerRadioButtonWAPFactory.Instance131);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 344545823)), Torrerix.Intraweb.PaintHandlerButtonWAP.ButtonPaintHandlerFactory.Instance110);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1606962824)), Torrerix.Intraweb.PaintHandlerListBoxWAP.ListBoxPaintHandlerFactory.Instance128);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1804778987)), Torrerix.Intraweb.PaintHandlerComboBoxWAP.ComboBoxPaintHandlerFactory.Instance113);
			// Three consecutive keys share PaintHandlerLinkWAPFactory.Instance123, the most any
			// WAP handler receives.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 932017363)), Torrerix.Intraweb.PaintHandlerLinkWAP.PaintHandlerLinkWAPFactory.Instance123);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1964283217)), Torrerix.Intraweb.PaintHandlerLinkWAP.PaintHandlerLinkWAPFactory.Instance123);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 877639139)), Torrerix.Intraweb.PaintHandlerLinkWAP.PaintHandlerLinkWAPFactory.Instance123);
			// This key and the last one share the WAP image handler Instance120, which closes the
			// list.
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 185712585)), Torrerix.Intraweb.PaintHandlerImageWAP.PaintHandlerImageWAPFactory.Instance120);
			BaseControlUnit.IWRegisterPaintHandler(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 666707648)), Torrerix.Intraweb.PaintHandlerImageWAP.PaintHandlerImageWAPFactory.Instance120);
		}
	}
}
