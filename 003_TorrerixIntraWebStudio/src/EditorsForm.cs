/*
 * Edits the mapping from file extension to external editor program stored in Settings.
 * GetExtensions splits the semicolon-separated "Editors" value. LoadEditors shows one row for each
 * extension for which Settings.GetDocumentEditor returns a program. Add, Edit and Remove all go
 * through SetEditor, which updates both the list and the per-extension value, saves, and rebuilds
 * the view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// External editors per file extension. Each is kept in Settings under "Editor" + extension,
	/// where the external-edit job reads it (Settings.GetDocumentEditor); the list of extensions
	/// that have one is kept under "Editors".
	/// </summary>
	public class EditorsForm : Torrerix.Base.FormTemplateDialog
	{
		private ListView listEditors;
		private ColumnHeader columnExtension;
		private ColumnHeader columnProgram;
		private Button butnAdd;
		private Button butnEdit;
		private Button butnRemove;
		private Button butnClose;

		public EditorsForm()
		{
			InitializeComponent();
			LoadEditors();
		}

		private void InitializeComponent()
		{
			this.listEditors = new ListView();
			this.columnExtension = new ColumnHeader();
			this.columnProgram = new ColumnHeader();
			this.butnAdd = new Button();
			this.butnEdit = new Button();
			this.butnRemove = new Button();
			this.butnClose = new Button();
			this.SuspendLayout();
			// 
			// listEditors
			// 
			this.listEditors.Columns.AddRange(new ColumnHeader[] { this.columnExtension, this.columnProgram });
			this.listEditors.FullRowSelect = true;
			this.listEditors.HideSelection = false;
			this.listEditors.Location = new Point(8, 8);
			this.listEditors.MultiSelect = false;
			this.listEditors.Name = "listEditors";
			this.listEditors.Size = new Size(360, 200);
			this.listEditors.TabIndex = 0;
			this.listEditors.View = View.Details;
			this.listEditors.DoubleClick += new EventHandler(this.butnEdit_Click);
			this.columnExtension.Text = "Extension";
			this.columnExtension.Width = 80;
			this.columnProgram.Text = "Program";
			this.columnProgram.Width = 270;
			// 
			// butnAdd
			// 
			this.butnAdd.Location = new Point(376, 8);
			this.butnAdd.Name = "butnAdd";
			this.butnAdd.Size = new Size(75, 23);
			this.butnAdd.TabIndex = 1;
			this.butnAdd.Text = "&Add...";
			this.butnAdd.Click += new EventHandler(this.butnAdd_Click);
			// 
			// butnEdit
			// 
			this.butnEdit.Location = new Point(376, 40);
			this.butnEdit.Name = "butnEdit";
			this.butnEdit.Size = new Size(75, 23);
			this.butnEdit.TabIndex = 2;
			this.butnEdit.Text = "&Edit...";
			this.butnEdit.Click += new EventHandler(this.butnEdit_Click);
			// 
			// butnRemove
			// 
			this.butnRemove.Location = new Point(376, 72);
			this.butnRemove.Name = "butnRemove";
			this.butnRemove.Size = new Size(75, 23);
			this.butnRemove.TabIndex = 3;
			this.butnRemove.Text = "&Remove";
			this.butnRemove.Click += new EventHandler(this.butnRemove_Click);
			// 
			// butnClose
			// 
			this.butnClose.DialogResult = DialogResult.OK;
			this.butnClose.Location = new Point(376, 185);
			this.butnClose.Name = "butnClose";
			this.butnClose.Size = new Size(75, 23);
			this.butnClose.TabIndex = 4;
			this.butnClose.Text = "Close";
			// 
			// EditorsForm
			// 
			this.AcceptButton = this.butnClose;
			this.CancelButton = this.butnClose;
			this.ClientSize = new Size(459, 216);
			this.Controls.Add(this.listEditors);
			this.Controls.Add(this.butnAdd);
			this.Controls.Add(this.butnEdit);
			this.Controls.Add(this.butnRemove);
			this.Controls.Add(this.butnClose);
			this.Name = "EditorsForm";
			this.Text = "External Editors";
			this.ResumeLayout(false);
		}

		private static List<string> GetExtensions()
		{
			List<string> ret = new List<string>();
			// Empty pieces are skipped, so an empty setting or doubled separators give no blank
			// extensions: ".css;;.js" yields .css and .js.
			foreach (string ext in Settings.GetValue("Editors", "").Split(';'))
				if (ext != "")
					ret.Add(ext);
			return ret;
		}

		private void LoadEditors()
		{
			listEditors.Items.Clear();
			foreach (string ext in GetExtensions())
			{
				string editor = Settings.GetDocumentEditor(ext);
				if (editor == null)
					continue;
				ListViewItem item = new ListViewItem(ext);
				item.SubItems.Add(editor);
				listEditors.Items.Add(item);
			}
		}

		private void SetEditor(string ext, string program)
		{
			List<string> exts = GetExtensions();
			// Removing first and then adding at the end keeps each extension once. Re-editing .css
			// moves it to the end of the list instead of duplicating it; with a null program it
			// stays removed.
			exts.Remove(ext);
			if (program != null)
				exts.Add(ext);
			Settings.SetValue("Editors", string.Join(";", exts.ToArray()));
			Settings.SetValue("Editor" + ext, program);
			Settings.Save();
			LoadEditors();
		}

		private string PickProgram(string current)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = "Select the editor program";
			dlg.FileName = current;
			if (dlg.ShowDialog(this) == DialogResult.OK)
				return dlg.FileName;
			return null;
		}

		private void butnAdd_Click(object sender, EventArgs e)
		{
			string ext = Torrerix.Base.InputBox.ShowInputBox(this, "New Editor", "File extension (for example .css):");
			if (string.IsNullOrEmpty(ext))
				return;
			// Normalised so that " CSS" and ".css" both become ".css" and map to the same setting.
			ext = ext.Trim().ToLower();
			if (!ext.StartsWith("."))
				ext = "." + ext;
			string program = PickProgram("");
			if (program != null)
				SetEditor(ext, program);
		}

		private void butnEdit_Click(object sender, EventArgs e)
		{
			if (listEditors.SelectedItems.Count == 0)
				return;
			ListViewItem item = listEditors.SelectedItems[0];
			string program = PickProgram(item.SubItems[1].Text);
			if (program != null)
				SetEditor(item.Text, program);
		}

		private void butnRemove_Click(object sender, EventArgs e)
		{
			if (listEditors.SelectedItems.Count == 0)
				return;
			SetEditor(listEditors.SelectedItems[0].Text, null);
		}
	}
}
