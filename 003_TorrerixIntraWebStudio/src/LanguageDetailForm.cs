/*
 * Shows a small modal dialog for the English name, national name and ISO code of a language,
 * parented to the main form. Add and Edit each create the form, show it, and on OK copy the three
 * text boxes into a new LanguageInfo. Cancel returns null and nothing is copied.
 */
using System.Drawing;
using System.Windows.Forms;
using Torrerix.Base;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
	public class LanguageDetailForm : Torrerix.Base.FormTemplateDialog
	{
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox editISO;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox editForeign;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox editEnglish;
		private System.Windows.Forms.Button butnCancel;
		private System.Windows.Forms.Button butnOK;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LanguageDetailForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LanguageDetailForm));
			this.label3 = new System.Windows.Forms.Label();
			this.editISO = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.editForeign = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.editEnglish = new System.Windows.Forms.TextBox();
			this.butnCancel = new System.Windows.Forms.Button();
			this.butnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "&ISO Code:";
			// 
			// editISO
			// 
			this.editISO.Location = new System.Drawing.Point(104, 56);
			this.editISO.Name = "editISO";
			this.editISO.Size = new System.Drawing.Size(32, 20);
			this.editISO.TabIndex = 6;
			this.editISO.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "&Foreign Name:";
			// 
			// editForeign
			// 
			this.editForeign.Location = new System.Drawing.Point(104, 32);
			this.editForeign.Name = "editForeign";
			this.editForeign.Size = new System.Drawing.Size(152, 20);
			this.editForeign.TabIndex = 4;
			this.editForeign.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "&English Name:";
			// 
			// editEnglish
			// 
			this.editEnglish.Location = new System.Drawing.Point(104, 8);
			this.editEnglish.Name = "editEnglish";
			this.editEnglish.Size = new System.Drawing.Size(152, 20);
			this.editEnglish.TabIndex = 2;
			this.editEnglish.Text = "";
			// 
			// butnCancel
			// 
			this.butnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.butnCancel.Location = new System.Drawing.Point(184, 91);
			this.butnCancel.Name = "butnCancel";
			this.butnCancel.TabIndex = 8;
			this.butnCancel.Text = "&Cancel";
			// 
			// butnOK
			// 
			this.butnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.butnOK.Location = new System.Drawing.Point(96, 91);
			this.butnOK.Name = "butnOK";
			this.butnOK.TabIndex = 7;
			this.butnOK.Text = "&Ok";
			// 
			// LanguageDetailForm
			// 
			this.AcceptButton = this.butnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butnCancel;
			this.ClientSize = new System.Drawing.Size(264, 119);
			this.ControlBox = false;
			this.Controls.Add(this.butnCancel);
			this.Controls.Add(this.butnOK);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.editISO);
			this.Controls.Add(this.editForeign);
			this.Controls.Add(this.editEnglish);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "LanguageDetailForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Language Details";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The returned object gets ID -1, with the name and code fields taken from the text boxes
		/// as entered.
		/// </summary>
		public static LanguageInfo Add()
		{
			LanguageDetailForm form = new LanguageDetailForm();
			if (form.ShowDialog( MainFormPlus.GetFormMain() )	== DialogResult.OK )
			{
				LanguageInfo ALang = new LanguageInfo();
				ALang.ID = -1;
				ALang.EnglishName = form.editEnglish.Text;
				ALang.NationalName = form.editForeign.Text;
				ALang.ISOCode = form.editISO.Text;
				return ALang;
			}
			return null;
		}

		/// <summary>
		/// Pre-fills the boxes from ALang and returns a separate object carrying ALang's ID, so
		/// ALang itself is left unchanged whether the user confirms or cancels.
		/// </summary>
		public static LanguageInfo Edit(LanguageInfo ALang)
		{
			LanguageDetailForm form = new LanguageDetailForm();
			form.editEnglish.Text = ALang.EnglishName;
			form.editForeign.Text = ALang.NationalName;
			form.editISO.Text = ALang.ISOCode;
			if (form.ShowDialog( MainFormPlus.GetFormMain() )	== DialogResult.OK )
			{
				LanguageInfo LAlang = new LanguageInfo();
				LAlang.ID = ALang.ID;
				LAlang.EnglishName = form.editEnglish.Text;
				LAlang.NationalName = form.editForeign.Text;
				LAlang.ISOCode = form.editISO.Text;
				return LAlang;
			}
			return null;
		}
	}
}
