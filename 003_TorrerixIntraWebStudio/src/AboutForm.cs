/*
 * A dialog that shows the program version and, when a back end is present, the registration
 * details that the context returns. The text is filled in on Load, not in the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.Base;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Shows the program version and the registration the back end reports.
	/// </summary>
	public class AboutForm : Torrerix.Base.FormTemplateDialog
	{
		private Label labelProduct;
		private Label labelVersion;
		private TextBox textRegistration;
		private Button butnOK;
		private Context _context;

		/// <summary>
		/// The context may be null, and the dialog then reports that no repository is open.
		/// </summary>
		public AboutForm(Context context)
		{
			InitializeComponent();
			_context = context;
		}

		private void InitializeComponent()
		{
			this.labelProduct = new Label();
			this.labelVersion = new Label();
			this.textRegistration = new TextBox();
			this.butnOK = new Button();
			this.SuspendLayout();
			// 
			// labelProduct
			// 
			this.labelProduct.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
			this.labelProduct.Location = new Point(12, 12);
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.Size = new Size(336, 24);
			this.labelProduct.TabIndex = 0;
			this.labelProduct.Text = "IntraWeb Studio";
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new Point(12, 40);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new Size(336, 16);
			this.labelVersion.TabIndex = 1;
			// 
			// textRegistration
			// 
			this.textRegistration.Location = new Point(12, 64);
			this.textRegistration.Multiline = true;
			this.textRegistration.Name = "textRegistration";
			this.textRegistration.ReadOnly = true;
			this.textRegistration.ScrollBars = ScrollBars.Vertical;
			this.textRegistration.Size = new Size(336, 120);
			this.textRegistration.TabIndex = 2;
			// 
			// butnOK
			// 
			this.butnOK.DialogResult = DialogResult.OK;
			this.butnOK.Location = new Point(273, 192);
			this.butnOK.Name = "butnOK";
			this.butnOK.Size = new Size(75, 23);
			this.butnOK.TabIndex = 3;
			this.butnOK.Text = "&OK";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.butnOK;
			this.CancelButton = this.butnOK;
			this.ClientSize = new Size(360, 225);
			this.Controls.Add(this.labelProduct);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.textRegistration);
			this.Controls.Add(this.butnOK);
			this.Name = "AboutForm";
			this.Text = "About IntraWeb Studio";
			this.Load += new EventHandler(this.AboutForm_Load);
			this.ResumeLayout(false);
		}

		private void AboutForm_Load(object sender, EventArgs e)
		{
			labelVersion.Text = "Version " + Application.ProductVersion;
			this.ActiveControl = butnOK;

			// The registration comes from the back end, so it can only be shown once a repository
			// is open.
			RegistrationInfo reg = null;
			try
			{
				// Both null checks matter: without a back end, GetRegistrationInfo is not called.
				if (_context != null && _context._backend != null)
					reg = _context.GetRegistrationInfo();
			}
			catch (Exception ex)
			{
				// A failure replaces the registration text with the error message instead of
				// closing the dialog.
				textRegistration.Text = ex.Message;
				return;
			}

			if (reg == null)
			{
				textRegistration.Text = "No repository is open.";
				return;
			}

			// Lines end in CRLF, which the multiline TextBox needs to break lines. Empty fields
			// are left out.
			string s = "Edition: " + reg.Edition + "\r\n";
			if (!string.IsNullOrEmpty(reg.Name_Company))
				s += "Company: " + reg.Name_Company + "\r\n";
			if (!string.IsNullOrEmpty(reg.Name_Developer))
				s += "Registered to: " + reg.Name_Developer + "\r\n";
			if (!string.IsNullOrEmpty(reg.SerialNo))
				s += "Serial number: " + reg.SerialNo + "\r\n";
			// A negative day count is not shown.
			if (reg.DaysUntilExpired >= 0)
				s += "Days until expiry: " + reg.DaysUntilExpired + "\r\n";
			if (!string.IsNullOrEmpty(reg.LicenseMessage))
				s += reg.LicenseMessage + "\r\n";
			textRegistration.Text = s;
		}
	}
}
