/*
 * Shows the current project's templates after a leading "(none)" entry and preselects the caller's
 * current template. Each entry is a TemplateItem whose ToString gives the displayed text.
 * TemplateID reads the ID of the selected entry, so null means either "(none)" or no selection.
 * FillTemplates is static and takes any IList, so it can fill lists other than this form's.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Picks one of the project's templates, or none. TemplateID holds the choice after OK; null
	/// means "no template".
	/// </summary>
	public class ExternalTemplatePicker : Torrerix.Base.FormTemplateDialog
	{
		/// <summary>
		/// One entry of a template list; ID null stands for "no template".
		/// </summary>
		internal class TemplateItem
		{
			public int? ID;
			public string Text;

			public TemplateItem(int? id, string text)
			{
				ID = id;
				Text = text;
			}

			public override string ToString()
			{
				return Text;
			}
		}

		private Label label1;
		private ListBox listTemplates;
		private Button butnOK;
		private Button butnCancel;
		private Context _context;

		public ExternalTemplatePicker(Context context, int? actualTemplate)
		{
			InitializeComponent();
			_context = context;

			FillTemplates(listTemplates.Items, _context, true);
			// This is a nullable int comparison, so a null actualTemplate matches the "(none)"
			// entry; if nothing matches, the first entry is selected.
			foreach (TemplateItem item in listTemplates.Items)
				if (item.ID == actualTemplate)
					listTemplates.SelectedItem = item;
			if (listTemplates.SelectedIndex < 0)
				listTemplates.SelectedIndex = 0;
		}

		public int? TemplateID
		{
			get
			{
				TemplateItem item = listTemplates.SelectedItem as TemplateItem;
				return item == null ? null : item.ID;
			}
		}

		/// <summary>
		/// Adds the project's templates, named by their URL in the project, optionally after a
		/// "(none)" entry.
		/// </summary>
		internal static void FillTemplates(System.Collections.IList items, Context context, bool withNone)
		{
			if (withNone)
				items.Add(new TemplateItem(null, "(none)"));
			foreach (ProjectDS.TemplateRow t in context.ProjectDS.Template)
			{
				ProjectDS.DocumentRow doc = t.DocumentRow;
				// Skips templates with no document or folder, and templates of other projects.
				// CurrentProject must be set, or reading its ID here throws
				// NullReferenceException.
				if (doc == null || doc.FolderRow == null || doc.FolderRow.ProjectID != context.CurrentProject.ID)
					continue;
				string name = doc.IsLocalURLNull() ? doc.Name : doc.LocalURL;
				items.Add(new TemplateItem(t.ID, name));
			}
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.listTemplates = new ListBox();
			this.butnOK = new Button();
			this.butnCancel = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new Size(280, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Template of the selected documents:";
			// 
			// listTemplates
			// 
			this.listTemplates.Location = new Point(8, 28);
			this.listTemplates.Name = "listTemplates";
			this.listTemplates.Size = new Size(280, 186);
			this.listTemplates.TabIndex = 1;
			this.listTemplates.DoubleClick += new EventHandler(this.listTemplates_DoubleClick);
			// 
			// butnOK
			// 
			this.butnOK.DialogResult = DialogResult.OK;
			this.butnOK.Location = new Point(132, 222);
			this.butnOK.Name = "butnOK";
			this.butnOK.Size = new Size(75, 23);
			this.butnOK.TabIndex = 2;
			this.butnOK.Text = "&OK";
			// 
			// butnCancel
			// 
			this.butnCancel.DialogResult = DialogResult.Cancel;
			this.butnCancel.Location = new Point(213, 222);
			this.butnCancel.Name = "butnCancel";
			this.butnCancel.Size = new Size(75, 23);
			this.butnCancel.TabIndex = 3;
			this.butnCancel.Text = "&Cancel";
			// 
			// ExternalTemplatePicker
			// 
			this.AcceptButton = this.butnOK;
			this.CancelButton = this.butnCancel;
			this.ClientSize = new Size(296, 253);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listTemplates);
			this.Controls.Add(this.butnOK);
			this.Controls.Add(this.butnCancel);
			this.Name = "ExternalTemplatePicker";
			this.Text = "Set Template";
			this.ResumeLayout(false);
		}

		private void listTemplates_DoubleClick(object sender, EventArgs e)
		{
			if (listTemplates.SelectedItem != null)
				this.DialogResult = DialogResult.OK;
		}
	}
}
