/*
 * Collects a license text in a multiline box, optionally filled from a chosen file, and sends it
 * with the SetLicense command; the RegistrationInfo that comes back decides the outcome. Register
 * has no DialogResult of its own, so the dialog stays open after an empty entry, a CoreException
 * or a rejected license. It closes with OK only after the thank-you message.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Torrerix.Base;
using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Takes a license text (typed, pasted or loaded from a file) and hands it to the back end,
	/// which checks it. The dialog closes only when the back end accepts the license.
	/// </summary>
	public class RegistrationForm : Torrerix.Base.FormTemplateDialog
	{
		private Label label1;
		private TextBox textLicense;
		private Button butnLoad;
		private Button butnOK;
		private Button butnCancel;
		private Context _context;

		public RegistrationForm(Context context)
		{
			InitializeComponent();
			_context = context;
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.textLicense = new TextBox();
			this.butnLoad = new Button();
			this.butnOK = new Button();
			this.butnCancel = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new Size(400, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Paste your license below or load it from a file:";
			// 
			// textLicense
			// 
			this.textLicense.AcceptsReturn = true;
			this.textLicense.Location = new Point(8, 28);
			this.textLicense.Multiline = true;
			this.textLicense.Name = "textLicense";
			this.textLicense.ScrollBars = ScrollBars.Vertical;
			this.textLicense.Size = new Size(400, 180);
			this.textLicense.TabIndex = 1;
			// 
			// butnLoad
			// 
			this.butnLoad.Location = new Point(8, 216);
			this.butnLoad.Name = "butnLoad";
			this.butnLoad.Size = new Size(100, 23);
			this.butnLoad.TabIndex = 2;
			this.butnLoad.Text = "&Load from file...";
			this.butnLoad.Click += new EventHandler(this.butnLoad_Click);
			// 
			// butnOK
			// 
			this.butnOK.Location = new Point(252, 216);
			this.butnOK.Name = "butnOK";
			this.butnOK.Size = new Size(75, 23);
			this.butnOK.TabIndex = 3;
			this.butnOK.Text = "&Register";
			this.butnOK.Click += new EventHandler(this.butnOK_Click);
			// 
			// butnCancel
			// 
			this.butnCancel.DialogResult = DialogResult.Cancel;
			this.butnCancel.Location = new Point(333, 216);
			this.butnCancel.Name = "butnCancel";
			this.butnCancel.Size = new Size(75, 23);
			this.butnCancel.TabIndex = 4;
			this.butnCancel.Text = "&Cancel";
			// 
			// RegistrationForm
			// 
			this.CancelButton = this.butnCancel;
			this.ClientSize = new Size(416, 247);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textLicense);
			this.Controls.Add(this.butnLoad);
			this.Controls.Add(this.butnOK);
			this.Controls.Add(this.butnCancel);
			this.Name = "RegistrationForm";
			this.Text = "Register IntraWeb Studio";
			this.ResumeLayout(false);
		}

		private void butnLoad_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "License files (*.xml)|*.xml|All files (*.*)|*.*";
			// Any file the user picks replaces the whole content of the text box; nothing is sent
			// until Register is pressed.
			if (dlg.ShowDialog(this) == DialogResult.OK)
				textLicense.Text = File.ReadAllText(dlg.FileName);
		}

		private void butnOK_Click(object sender, EventArgs e)
		{
			// Text made only of whitespace counts as empty and never reaches the back end.
			if (textLicense.Text.Trim() == "")
			{
				MessageBox.Show(this, "Please enter your license.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			RegistrationInfo reg;
			try
			{
				reg = (RegistrationInfo)_context.Commands.ExecAsyncCommand("SetLicense", textLicense.Text);
			}
			catch (CoreException ex)
			{
				MainFormPlus.HandleException(ex);
				return;
			}

			// The back end reports a license it cannot verify as the "Invalid" edition.
			if (reg == null || reg.Edition == "Invalid")
			{
				string msg = "The license could not be verified.";
				// The back end's own message, when there is one, goes on a second line under the
				// generic text.
				if (reg != null && !string.IsNullOrEmpty(reg.LicenseMessage))
					msg += "\r\n" + reg.LicenseMessage;
				MessageBox.Show(this, msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			MessageBox.Show(this, "Thank you for registering IntraWeb Studio " + reg.Edition + ".", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			this.DialogResult = DialogResult.OK;
		}
	}
}
