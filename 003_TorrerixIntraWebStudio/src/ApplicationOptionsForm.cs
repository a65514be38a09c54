/*
 * Lets the user edit two application settings. The constructor copies the stored e-mail address
 * and spelling-check flag into the controls, and the OK handler writes them back and saves them;
 * Cancel leaves Settings as they were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// The program's own options, kept in Settings: the e-mail used for error reports and the
	/// page editor's background spelling check.
	/// </summary>
	public class ApplicationOptionsForm : Torrerix.Base.FormTemplateDialog
	{
		private Label label1;
		private TextBox textEMail;
		private CheckBox checkSpelling;
		private Button butnOK;
		private Button butnCancel;

		public ApplicationOptionsForm()
		{
			InitializeComponent();
			textEMail.Text = Settings.EMail;
			checkSpelling.Checked = Settings.HTMLEditorBackgroundSpellingCheckerEnabled;
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.textEMail = new TextBox();
			this.checkSpelling = new CheckBox();
			this.butnOK = new Button();
			this.butnCancel = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new Point(8, 11);
			this.label1.Name = "label1";
			this.label1.Size = new Size(136, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "&E-mail for error reports:";
			// 
			// textEMail
			// 
			this.textEMail.Location = new Point(148, 8);
			this.textEMail.Name = "textEMail";
			this.textEMail.Size = new Size(200, 20);
			this.textEMail.TabIndex = 1;
			// 
			// checkSpelling
			// 
			this.checkSpelling.Location = new Point(8, 36);
			this.checkSpelling.Name = "checkSpelling";
			this.checkSpelling.Size = new Size(340, 20);
			this.checkSpelling.TabIndex = 2;
			this.checkSpelling.Text = "Check &spelling while typing in the page editor";
			// 
			// butnOK
			// 
			this.butnOK.DialogResult = DialogResult.OK;
			this.butnOK.Location = new Point(192, 68);
			this.butnOK.Name = "butnOK";
			this.butnOK.Size = new Size(75, 23);
			this.butnOK.TabIndex = 3;
			this.butnOK.Text = "&OK";
			this.butnOK.Click += new EventHandler(this.butnOK_Click);
			// 
			// butnCancel
			// 
			this.butnCancel.DialogResult = DialogResult.Cancel;
			this.butnCancel.Location = new Point(273, 68);
			this.butnCancel.Name = "butnCancel";
			this.butnCancel.Size = new Size(75, 23);
			this.butnCancel.TabIndex = 4;
			this.butnCancel.Text = "&Cancel";
			// 
			// ApplicationOptionsForm
			// 
			this.AcceptButton = this.butnOK;
			this.CancelButton = this.butnCancel;
			this.ClientSize = new Size(356, 99);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textEMail);
			this.Controls.Add(this.checkSpelling);
			this.Controls.Add(this.butnOK);
			this.Controls.Add(this.butnCancel);
			this.Name = "ApplicationOptionsForm";
			this.Text = "Options";
			this.ResumeLayout(false);
		}

		private void butnOK_Click(object sender, EventArgs e)
		{
			// Trimmed so spaces typed around the address are not stored with it.
			Settings.EMail = textEMail.Text.Trim();
			Settings.HTMLEditorBackgroundSpellingCheckerEnabled = checkSpelling.Checked;
			Settings.Save();
		}
	}
}
