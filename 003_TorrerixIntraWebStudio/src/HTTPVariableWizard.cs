/*
 * Builds a variable name from one of two sources, chosen by radio button. One source is a list of
 * names from the variables the document can reach plus the system variables; the other is a prefix
 * from the combo box joined to a typed name. Using either source's control checks its radio
 * button, and Value reads whichever source is checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Picks a variable for a page: one of the variables and templates the document can reach,
	/// a system variable, or a request-time variable (HTTP., COOKIE., SERVER.) that the published
	/// page resolves. Value holds the variable name without the {% %} brackets.
	/// </summary>
	public class HTTPVariableWizard : Torrerix.Base.FormTemplateDialog
	{
		private RadioButton radioPage;
		private ListBox listVariables;
		private RadioButton radioRequest;
		private ComboBox comboKind;
		private TextBox textName;
		private Button butnOK;
		private Button butnCancel;

		public HTTPVariableWizard(Context context, int documentID)
		{
			InitializeComponent();

			// Each name is added once, even when several documents or system variables share it.
			foreach (ProjectDS.DocumentRow doc in context.GetAccessibleDocumentVariables(documentID))
				if (!listVariables.Items.Contains(doc.Name))
					listVariables.Items.Add(doc.Name);
			foreach (ProjectDS.SystemVariableRow v in context.ProjectDS.SystemVariable)
				if (!v.IsNameNull() && !listVariables.Items.Contains(v.Name))
					listVariables.Items.Add(v.Name);

			comboKind.Items.AddRange(new object[] { "HTTP.", "COOKIE.", "SERVER." });
			comboKind.SelectedIndex = 0;
			// Request mode is preselected when no variable names were found.
			radioPage.Checked = listVariables.Items.Count > 0;
			radioRequest.Checked = !radioPage.Checked;
		}

		public string Value
		{
			get
			{
				if (radioPage.Checked)
					return listVariables.SelectedItem as string;
				if (textName.Text.Trim() == "")
					return null;
				// For example, "SERVER." with " remote_addr " gives "SERVER.REMOTE_ADDR"; an empty
				// name gives null.
				return comboKind.Text + textName.Text.Trim().ToUpper();
			}
		}

		private void InitializeComponent()
		{
			this.radioPage = new RadioButton();
			this.listVariables = new ListBox();
			this.radioRequest = new RadioButton();
			this.comboKind = new ComboBox();
			this.textName = new TextBox();
			this.butnOK = new Button();
			this.butnCancel = new Button();
			this.SuspendLayout();
			this.radioPage.SetBounds(8, 8, 300, 20);
			this.radioPage.Text = "&Variable of the web site:";
			this.listVariables.SetBounds(24, 30, 284, 134);
			this.listVariables.DoubleClick += new EventHandler(this.listVariables_DoubleClick);
			this.listVariables.SelectedIndexChanged += new EventHandler(this.listVariables_SelectedIndexChanged);
			this.radioRequest.SetBounds(8, 172, 300, 20);
			this.radioRequest.Text = "&Request variable of the published page:";
			this.comboKind.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboKind.SetBounds(24, 196, 90, 21);
			this.textName.SetBounds(120, 196, 188, 20);
			this.textName.TextChanged += new EventHandler(this.textName_TextChanged);
			this.butnOK.DialogResult = DialogResult.OK;
			this.butnOK.SetBounds(152, 228, 75, 23);
			this.butnOK.Text = "&OK";
			this.butnCancel.DialogResult = DialogResult.Cancel;
			this.butnCancel.SetBounds(233, 228, 75, 23);
			this.butnCancel.Text = "&Cancel";
			// 
			// HTTPVariableWizard
			// 
			this.AcceptButton = this.butnOK;
			this.CancelButton = this.butnCancel;
			this.ClientSize = new Size(316, 259);
			this.Controls.AddRange(new Control[] { this.radioPage, this.listVariables, this.radioRequest, this.comboKind, this.textName, this.butnOK, this.butnCancel });
			this.Name = "HTTPVariableWizard";
			this.Text = "Insert Variable";
			this.ResumeLayout(false);
		}

		private void listVariables_SelectedIndexChanged(object sender, EventArgs e)
		{
			radioPage.Checked = true;
		}

		private void listVariables_DoubleClick(object sender, EventArgs e)
		{
			if (listVariables.SelectedItem != null)
				this.DialogResult = DialogResult.OK;
		}

		private void textName_TextChanged(object sender, EventArgs e)
		{
			radioRequest.Checked = true;
		}
	}
}
