using System;
using System.Windows.Forms;

namespace Torrerix.Base
{
	/// <summary>
	/// Base form of the program's dialogs: a fixed frame centred on its owner, without
	/// minimize/maximize boxes or a taskbar entry.
	/// </summary>
	public class FormTemplateDialog : Form
	{
		public FormTemplateDialog()
		{
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}
	}
}
