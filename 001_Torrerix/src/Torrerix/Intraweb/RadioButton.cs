/*
 * A radio button component shown in the toolbox that adds no behaviour of its own. It re-declares
 * Editable, Checked, Group, Value and FriendlyName from CustomRadioButton with new so that they
 * become browsable, and Checked also becomes bindable. Each accessor passes straight through to
 * the base member.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using Elrevia.Delphi;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.CompRadioButton")]
	[ToolboxBitmap(typeof(RadioButton), "RadioButton.bmp")]
	[ToolboxItem(true)]
	public class RadioButton: CustomRadioButton
	{
		/// <summary>
		/// Class reference with two factory overloads, one with an owner and one without. It names
		/// Instance60 as its parent class reference.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class RadioButtonMetaclass: CustomRadioButtonFactory
		{
			public static RadioButtonMetaclass Instance141;
			public RadioButtonMetaclass() {
				FInstanceTypeHandle = typeof(RadioButton).TypeHandle;
				FClassParent = Instance60;
			}
			static RadioButtonMetaclass() {
				Instance141 = new RadioButtonMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RadioButton).TypeHandle);
			}
			public override Object CreateInstance() {
				Object Result = new RadioButton();
				return Result;
			}
			public override Object CreateInstance(TPlatformComponent AOwner) {
				Object Result = new RadioButton(AOwner);
				return Result;
			}
		}
		[Browsable(true)]
		public new Boolean Editable {
			get { return base.Editable; }
			set { base.Editable = value; }
		}
		[Bindable(true)][Browsable(true)]
		public new Boolean Checked {
			get { return base.Checked; }
			set { base.Checked = value; }
		}
		[Browsable(true)]
		public new String Group {
			get { return base.Group; }
			set { base.Group = value; }
		}
		[Browsable(true)]
		public new String Value {
			get { return base.Value; }
			set { base.Value = value; }
		}
		[Browsable(true)]
		public new String FriendlyName {
			get { return base.FriendlyName; }
			set { base.FriendlyName = value; }
		}
		/// <summary>
		/// Runs the CompRadioButton unit's static initialization before the component is first
		/// used.
		/// </summary>
		static RadioButton()
		{
			 System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompRadioButton).TypeHandle);
		}
		public RadioButton(): base()
		{
		}
		public RadioButton(TPlatformComponent AOwner): base(AOwner)
		{
		}
	}
}
