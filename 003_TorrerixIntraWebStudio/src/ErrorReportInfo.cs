/*
 * Collects an optional sender address and a free-text description for an error report. Email can
 * be preset and read back, while Description can only be read; Send closes the dialog with OK and
 * Cancel closes it with Cancel.
 */
using System;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Asks for the sender's address and a description before an error report is sent.
	/// </summary>
	public class ErrorReportInfo : Form
	{
		private Label labelEmail;
		private TextBox textEmail;
		private Label labelDescription;
		private TextBox textDescription;
		private Button buttonOK;
		private Button buttonCancel;

		public ErrorReportInfo()
		{
			InitializeComponent();
		}

		public string Email
		{
			get { return textEmail.Text; }
			set { textEmail.Text = value; }
		}

		public string Description
		{
			get { return textDescription.Text; }
		}

		private void InitializeComponent()
		{
			this.labelEmail = new Label();
			this.textEmail = new TextBox();
			this.labelDescription = new Label();
			this.textDescription = new TextBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.labelEmail.Location = new System.Drawing.Point(12, 12);
			this.labelEmail.Size = new System.Drawing.Size(360, 16);
			this.labelEmail.Text = "Your e-mail address (optional):";
			this.textEmail.Location = new System.Drawing.Point(12, 30);
			this.textEmail.Size = new System.Drawing.Size(360, 20);
			this.textEmail.TabIndex = 0;
			this.labelDescription.Location = new System.Drawing.Point(12, 60);
			this.labelDescription.Size = new System.Drawing.Size(360, 16);
			this.labelDescription.Text = "What were you doing when the error occurred?";
			this.textDescription.Location = new System.Drawing.Point(12, 78);
			this.textDescription.Multiline = true;
			this.textDescription.AcceptsReturn = true;
			this.textDescription.ScrollBars = ScrollBars.Vertical;
			this.textDescription.Size = new System.Drawing.Size(360, 120);
			this.textDescription.TabIndex = 1;
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(216, 210);
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "&Send";
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(297, 210);
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(384, 245);
			this.Controls.AddRange(new Control[] { labelEmail, textEmail, labelDescription, textDescription, buttonOK, buttonCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Error report";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
