/*
 * A toolbox checkbox component that republishes the inherited Checked property as browsable and
 * bindable, with a nested factory that creates it with or without an owner.
 */
using Elrevia.Delphi;

namespace Torrerix.Intraweb {
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Elrevia.Vcl;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;
using Torrerix.Intraweb;
using System.Security.Cryptography;
using System.Drawing;

[TUnitName("Torrerix.Intraweb.CompCheckbox32")]
[ToolboxBitmap(typeof(Torrerix.Intraweb.CheckBox32),"CheckBox32.bmp")]
[ToolboxItem(true)]
public class CheckBox32 : CustomCheckBox32 {
	[BrowsableAttribute(true)]
	[BindableAttribute(true)]
	public bool Checked{
		get {
			return base.Checked;
		}
		[param: In]
		set {
			base.Checked = value;
		}
	}
	public CheckBox32() {
	}
	public CheckBox32(TPlatformComponent AOwner) : base(AOwner) {
	}

	[ComVisible(false), CLSCompliant(false)]
	public class CheckBox32ClassFactory : CustomCheckBox32.CustomCheckBox32ClassFactory {
		/// <summary>
		/// The new modifier hides the base factory's Instance, which FClassParent then names as
		/// this factory's parent.
		/// </summary>
		public static new CheckBox32ClassFactory Instance = new CheckBox32ClassFactory();
		public CheckBox32ClassFactory() {
			FInstanceTypeHandle = typeof(CheckBox32).TypeHandle;
			FClassParent = CustomCheckBox32.CustomCheckBox32ClassFactory.Instance;
		}
		public override object CreateInstance() {
			return new CheckBox32();
		}
		public override object CreateInstance(TPlatformComponent AOwner) {
			return new CheckBox32(AOwner);
		}
	}
}

}
