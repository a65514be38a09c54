using System;
using System.Windows.Forms;

namespace Torrerix.Base.Wizard
{
	/// <summary>
	/// Dialog around a Wizard control. Finish runs DoFinish and closes the dialog with OK; Cancel
	/// closes it with Cancel.
	/// </summary>
	public class BaseWizard : Form
	{
		private Wizard _wizard;

		public BaseWizard()
		{
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// Gives the dialog its title and binds it to the wizard, which then fills the dialog.
		/// </summary>
		public void Init(string title, Wizard wizard)
		{
			this.Text = title;
			_wizard = wizard;
			_wizard.Dock = DockStyle.Fill;
			_wizard.Finish += new EventHandler(wizard_Finish);
			_wizard.Cancel += new EventHandler(wizard_Cancel);
		}

		/// <summary>
		/// Called when Finish is pressed, before the dialog closes.
		/// </summary>
		public virtual void DoFinish()
		{
		}

		public void ShowValidationError(string message)
		{
			MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void wizard_Finish(object sender, EventArgs e)
		{
			DoFinish();
			this.DialogResult = DialogResult.OK;
		}

		private void wizard_Cancel(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
	}
}
