/*
 * Shows the current user's name, username, e-mail and password in a dialog. After OK it copies the
 * edited values into that user's row in a data set from GetDataSetForUpdate and sends it with
 * UpdateProjectContentProperties. The username is shown read-only and never written back, and OK
 * is refused while the two password boxes differ.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.Base;
using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// The logged-in user's own settings: name, e-mail and password. The change goes to the back
	/// end through UpdateProjectContentProperties on the User row.
	/// </summary>
	public class UserSettingsForm : Torrerix.Base.FormTemplateDialog
	{
		private Label label1;
		private TextBox textName;
		private Label label2;
		private TextBox textUsername;
		private Label label3;
		private TextBox textEMail;
		private Label label4;
		private TextBox textPassword;
		private Label label5;
		private TextBox textConfirm;
		private Button butnOK;
		private Button butnCancel;

		public UserSettingsForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lays out one row: the label in the left column from x 8 and the box from x 116, with the
		/// label 3 pixels lower so its text lines up with the box's text.
		/// </summary>
		private static void Place(Label label, TextBox box, int top, string text)
		{
			label.Location = new Point(8, top + 3);
			label.Size = new Size(104, 16);
			label.Text = text;
			box.Location = new Point(116, top);
			box.Size = new Size(200, 20);
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.textName = new TextBox();
			this.label2 = new Label();
			this.textUsername = new TextBox();
			this.label3 = new Label();
			this.textEMail = new TextBox();
			this.label4 = new Label();
			this.textPassword = new TextBox();
			this.label5 = new Label();
			this.textConfirm = new TextBox();
			this.butnOK = new Button();
			this.butnCancel = new Button();
			this.SuspendLayout();

			Place(this.label1, this.textName, 8, "&Name:");
			Place(this.label2, this.textUsername, 34, "&Username:");
			this.textUsername.ReadOnly = true;
			Place(this.label3, this.textEMail, 60, "&E-mail:");
			Place(this.label4, this.textPassword, 86, "&Password:");
			this.textPassword.UseSystemPasswordChar = true;
			Place(this.label5, this.textConfirm, 112, "&Confirm password:");
			this.textConfirm.UseSystemPasswordChar = true;
			// 
			// butnOK
			// 
			this.butnOK.Location = new Point(160, 144);
			this.butnOK.Name = "butnOK";
			this.butnOK.Size = new Size(75, 23);
			this.butnOK.Text = "&OK";
			this.butnOK.Click += new EventHandler(this.butnOK_Click);
			// 
			// butnCancel
			// 
			this.butnCancel.DialogResult = DialogResult.Cancel;
			this.butnCancel.Location = new Point(241, 144);
			this.butnCancel.Name = "butnCancel";
			this.butnCancel.Size = new Size(75, 23);
			this.butnCancel.Text = "&Cancel";
			// 
			// UserSettingsForm
			// 
			this.AcceptButton = this.butnOK;
			this.CancelButton = this.butnCancel;
			this.ClientSize = new Size(324, 175);
			this.Controls.AddRange(new Control[] { this.label1, this.textName, this.label2, this.textUsername,
				this.label3, this.textEMail, this.label4, this.textPassword, this.label5, this.textConfirm,
				this.butnOK, this.butnCancel });
			this.Name = "UserSettingsForm";
			this.Text = "User Settings";
			this.ResumeLayout(false);
		}

		private void butnOK_Click(object sender, EventArgs e)
		{
			// The comparison is exact, so the unchanged placeholder in both boxes passes.
			if (textPassword.Text != textConfirm.Text)
			{
				MessageBox.Show(this, "The passwords do not match.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The password boxes start with the placeholder the back end sends in place of the real
		/// password; leaving it unchanged keeps the stored password.
		/// </summary>
		public static void EditSelf(Context context)
		{
			ProjectDS.UserRow user = context.CurrentUser;
			if (user == null)
				throw CoreException.Error("No user is logged in.");

			UserSettingsForm form = new UserSettingsForm();
			form.textName.Text = user.IsNameNull() ? "" : user.Name;
			form.textUsername.Text = user.IsUsernameNull() ? "" : user.Username;
			form.textEMail.Text = user.IsEmailNull() ? "" : user.Email;
			form.textPassword.Text = user.IsPasswordNull() ? "" : user.Password;
			form.textConfirm.Text = form.textPassword.Text;
			// The stand-alone start always logs in with its fixed account, so its password stays.
			form.textPassword.Enabled = form.textConfirm.Enabled = !LicenseManager.Configuration.StandAlone;

			if (form.ShowDialog(MainFormPlus.GetFormMain()) == DialogResult.OK)
			{
				// Changes go into the update copy's row, looked up by ID, rather than into
				// context.CurrentUser.
				ProjectDS ds = context.GetDataSetForUpdate();
				ProjectDS.UserRow row = ds.User.FindByID(user.ID);
				row.Name = form.textName.Text;
				row.Email = form.textEMail.Text;
				// Disabled password boxes still hold the loaded text, so in the stand-alone case
				// the same value is written back.
				row.Password = form.textPassword.Text;
				try
				{
					context.Commands.ExecAsyncCommand("UpdateProjectContentProperties", ds);
				}
				catch (CoreException ex)
				{
					MainFormPlus.HandleException(ex);
				}
			}
		}
	}
}
