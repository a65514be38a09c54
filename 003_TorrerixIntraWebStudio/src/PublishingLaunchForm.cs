/*
 * Lets the user pick a publishing location of the current project and which content to publish,
 * then hands both to PublishingProgressForm. Deploy fills the location combo, selects the default
 * location or else the first one, and enables the Selected choice only when documents are
 * selected. It then shows the dialog and maps the checked radio button to a PublishingScope.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.Base;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// The advanced publish choices: which location and which documents. The run itself is shown
	/// by PublishingProgressForm.
	/// </summary>
	public class PublishingLaunchForm : FormTemplateDialog
	{
		private Label label1;
		private ComboBox comboLocation;
		private GroupBox groupScope;
		private RadioButton radioModified;
		private RadioButton radioDocuments;
		private RadioButton radioFiles;
		private RadioButton radioSelected;
		private Button buttonPublish;
		private Button buttonCancel;

		public PublishingLaunchForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.comboLocation = new ComboBox();
			this.groupScope = new GroupBox();
			this.radioModified = new RadioButton();
			this.radioDocuments = new RadioButton();
			this.radioFiles = new RadioButton();
			this.radioSelected = new RadioButton();
			this.buttonPublish = new Button();
			this.buttonCancel = new Button();
			this.groupScope.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new Point(8, 11);
			this.label1.Size = new Size(110, 16);
			this.label1.Text = "Publishing &location:";
			// 
			// comboLocation
			// 
			this.comboLocation.DisplayMember = "Name";
			this.comboLocation.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboLocation.Location = new Point(120, 8);
			this.comboLocation.Name = "comboLocation";
			this.comboLocation.Size = new Size(212, 21);
			this.comboLocation.TabIndex = 1;
			// 
			// groupScope
			// 
			this.groupScope.Controls.AddRange(new Control[] { this.radioModified, this.radioDocuments, this.radioFiles, this.radioSelected });
			this.groupScope.Location = new Point(8, 38);
			this.groupScope.Name = "groupScope";
			this.groupScope.Size = new Size(324, 116);
			this.groupScope.TabIndex = 2;
			this.groupScope.TabStop = false;
			this.groupScope.Text = "Publish";
			this.radioModified.SetBounds(10, 18, 300, 20);
			this.radioModified.Checked = true;
			this.radioModified.Text = "&Modified documents and files";
			this.radioDocuments.SetBounds(10, 42, 300, 20);
			this.radioDocuments.Text = "All &documents";
			this.radioFiles.SetBounds(10, 66, 300, 20);
			this.radioFiles.Text = "All &files";
			this.radioSelected.SetBounds(10, 90, 300, 20);
			this.radioSelected.Text = "&Selected documents only";
			// 
			// buttonPublish
			// 
			this.buttonPublish.DialogResult = DialogResult.OK;
			this.buttonPublish.Location = new Point(176, 162);
			this.buttonPublish.Name = "buttonPublish";
			this.buttonPublish.Size = new Size(75, 23);
			this.buttonPublish.TabIndex = 3;
			this.buttonPublish.Text = "&Publish";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(257, 162);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "&Cancel";
			// 
			// PublishingLaunchForm
			// 
			this.AcceptButton = this.buttonPublish;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(340, 193);
			this.Controls.AddRange(new Control[] { this.label1, this.comboLocation, this.groupScope, this.buttonPublish, this.buttonCancel });
			this.Name = "PublishingLaunchForm";
			this.Text = "Publish";
			this.groupScope.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public static void Deploy(Form parentForm, Context context)
		{
			PublishingLaunchForm form = new PublishingLaunchForm();

			// If several rows have IsDefault set, the last one in Name order stays selected.
			foreach (ProjectDS.PublishingLocationRow loc in context.ProjectDS.PublishingLocation.Select("ProjectID=" + context.CurrentProject.ID, "Name"))
			{
				form.comboLocation.Items.Add(loc);
				if (loc.IsDefault)
					form.comboLocation.SelectedItem = loc;
			}
			if (form.comboLocation.SelectedIndex < 0 && form.comboLocation.Items.Count > 0)
				form.comboLocation.SelectedIndex = 0;

			int[] ids = context.GetSelectedDocumentIDs();
			form.radioSelected.Enabled = ids.Length > 0;

			// Nothing is published when the dialog is cancelled or the project has no locations.
			if (form.ShowDialog(parentForm) != DialogResult.OK || form.comboLocation.SelectedItem == null)
				return;

			// The Modified choice falls through to All, the starting value.
			PublishingScope scope = PublishingScope.All;
			if (form.radioDocuments.Checked)
				scope = PublishingScope.Documents;
			else if (form.radioFiles.Checked)
				scope = PublishingScope.Files;
			else if (form.radioSelected.Checked)
				scope = PublishingScope.Selected;

			ProjectDS.PublishingLocationRow location = (ProjectDS.PublishingLocationRow)form.comboLocation.SelectedItem;
			// Document IDs are passed only for the Selected scope; every other scope gets null.
			PublishingProgressForm.Deploy(parentForm, context, location.ID, scope, scope == PublishingScope.Selected ? ids : null);
		}
	}
}
