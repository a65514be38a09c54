/*
 * A toolbox edit box that republishes the inherited password prompt, maximum length, text and font
 * properties as browsable. It adds a Clear method and a nested factory that creates it with or
 * without an owner.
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

[TUnitName("Torrerix.Intraweb.CompEdit32")]
[ToolboxBitmap(typeof(Torrerix.Intraweb.Edit32),"Edit32.bmp")]
[ToolboxItem(true)]
public class Edit32 : CustomEdit32 {
	[BrowsableAttribute(true)]
	public bool PasswordPrompt{
		get {
			return base.PasswordPrompt;
		}
		[param: In]
		set {
			base.PasswordPrompt = value;
		}
	}
	[BrowsableAttribute(true)]
	public int MaxLength{
		get {
			return base.MaxLength;
		}
		set {
			base.MaxLength = value;
		}
	}
	[BrowsableAttribute(true)]
	public string Text{
		get {
			return base.Text;
		}
		set {
			// Clear also assigns through this property, so every text change reaches the same base
			// setter.
			base.Text = value;
		}
	}
	[BrowsableAttribute(true)]
	public WebFont WebFont{
		get {
			return base.WebFont;
		}
		set {
			base.WebFont = value;
		}
	}
	public Edit32() {
	}
	public Edit32(TPlatformComponent AOwner) : base(AOwner) {
	}
	public void Clear() {
		// Assigning through the Text property, rather than a field, keeps any behaviour of the
		// base setter.
		this.Text = String.Intern("");
	}

	[ComVisible(false), CLSCompliant(false)]
	public class Edit32ClassFactory : CustomEdit32.CustomEditFactory {
		/// <summary>
		/// One shared factory; FClassParent links it to the CustomEdit32 factory's Instance48.
		/// </summary>
		public static Edit32ClassFactory Instance76 = new Edit32ClassFactory();
		public Edit32ClassFactory() {
			FInstanceTypeHandle = typeof(Edit32).TypeHandle;
			FClassParent = CustomEdit32.CustomEditFactory.Instance48;
		}
		public override object CreateInstance() {
			return new Edit32();
		}
		public override object CreateInstance(TPlatformComponent AOwner) {
			return new Edit32(AOwner);
		}
	}
}

}
