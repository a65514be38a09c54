/*
 * Shows every language of the repository in a checked list, each tick starting from the row's
 * IsEnabled flag. Add and Edit open the detail dialog and save the result at once with
 * SetLanguage, then rebuild the list while keeping the user's ticks by language ID. OK copies the
 * ticks into the Language rows of _updateDS and sends that data set. LoadLanguages replaces
 * _updateDS, so the rows held by list items always belong to the latest load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.Base;
using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// The languages of the repository, checked where the current project uses them. Add and Edit
	/// go through LanguageDetailForm; the checks are sent with UpdateProjectContentProperties.
	/// </summary>
	public class ProjectLanguagesForm : FormTemplateDialog
	{
		private CheckedListBox listLanguages;
		private Button buttonAdd;
		private Button buttonEdit;
		private Button buttonOK;
		private Button buttonCancel;
		/// <summary>
		/// Holds the Language rows behind the list items. It is replaced on each load and is the
		/// data set that OK sends.
		/// </summary>
		private ProjectDS _updateDS;
		private Context mContext;

		public ProjectLanguagesForm(Context context)
		{
			InitializeComponent();
			mContext = context;
			LoadLanguages();
		}

		public static void Show(Form AParent, Context context)
		{
			ProjectLanguagesForm dlg = new ProjectLanguagesForm(context);
			dlg.ShowDialog(AParent);
		}

		private void InitializeComponent()
		{
			this.listLanguages = new CheckedListBox();
			this.buttonAdd = new Button();
			this.buttonEdit = new Button();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			// 
			// listLanguages
			// 
			this.listLanguages.CheckOnClick = true;
			this.listLanguages.Location = new Point(6, 8);
			this.listLanguages.Name = "listLanguages";
			this.listLanguages.Size = new Size(264, 274);
			this.listLanguages.TabIndex = 0;
			this.listLanguages.DoubleClick += new EventHandler(this.buttonEdit_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new Point(278, 8);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new Size(75, 23);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "Add...";
			this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Location = new Point(278, 40);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new Size(75, 23);
			this.buttonEdit.TabIndex = 2;
			this.buttonEdit.Text = "Edit...";
			this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new Point(278, 227);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(75, 23);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(278, 259);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			// 
			// ProjectLanguagesForm
			// 
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(358, 290);
			this.Controls.AddRange(new Control[] { this.listLanguages, this.buttonAdd, this.buttonEdit, this.buttonOK, this.buttonCancel });
			this.Name = "ProjectLanguagesForm";
			this.Text = "Web Site Languages";
			this.ResumeLayout(false);
		}

		private void LoadLanguages()
		{
			_updateDS = mContext.GetDataSetForUpdate();
			listLanguages.Items.Clear();
			// The empty filter takes all rows, sorted by Name. The second argument sets each
			// item's first tick from IsEnabled.
			foreach (ProjectDS.LanguageRow row in _updateDS.Language.Select("", "Name"))
				listLanguages.Items.Add(new LanguageItem(row), row.IsEnabled);
		}

		private class LanguageItem
		{
			public ProjectDS.LanguageRow Row;

			public LanguageItem(ProjectDS.LanguageRow row)
			{
				Row = row;
			}

			public override string ToString()
			{
				return Row.Name + " (" + Row.ISOCode + ")";
			}
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			LanguageInfo lang = LanguageDetailForm.Add();
			if (lang != null)
				SaveLanguage(lang);
		}

		/// <summary>
		/// The list's double click also runs this handler. With no item selected it does nothing.
		/// </summary>
		private void buttonEdit_Click(object sender, EventArgs e)
		{
			LanguageItem item = listLanguages.SelectedItem as LanguageItem;
			if (item == null)
				return;
			try
			{
				// The dialog edits a LanguageInfo fetched by the row ID, not the row itself. A
				// null result from Edit saves nothing.
				LanguageInfo lang = (LanguageInfo)mContext.Commands.ExecAsyncCommand("GetLanguage", item.Row.ID);
				lang = LanguageDetailForm.Edit(lang);
				if (lang != null)
					SaveLanguage(lang);
			}
			catch (CoreException ex)
			{
				MainFormPlus.HandleException(ex);
			}
		}

		private void SaveLanguage(LanguageInfo lang)
		{
			try
			{
				mContext.Commands.ExecAsyncCommand("SetLanguage", lang);
			}
			catch (CoreException ex)
			{
				MainFormPlus.HandleException(ex);
			}
			// Ticks not yet saved stay as the user left them.
			Dictionary<int, bool> ticks = new Dictionary<int, bool>();
			// Ticks are keyed by ID because LoadLanguages builds new items. For example, with
			// ticks {3: true, 5: false}, languages 3 and 5 get these ticks back, while a newly
			// added language 7 keeps the tick from its IsEnabled.
			for (int i = 0; i < listLanguages.Items.Count; i++)
				ticks[((LanguageItem)listLanguages.Items[i]).Row.ID] = listLanguages.GetItemChecked(i);
			// The reload runs even when SetLanguage failed.
			LoadLanguages();
			for (int i = 0; i < listLanguages.Items.Count; i++)
				if (ticks.ContainsKey(((LanguageItem)listLanguages.Items[i]).Row.ID))
					listLanguages.SetItemChecked(i, ticks[((LanguageItem)listLanguages.Items[i]).Row.ID]);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < listLanguages.Items.Count; i++)
			{
				ProjectDS.LanguageRow row = ((LanguageItem)listLanguages.Items[i]).Row;
				bool enabled = listLanguages.GetItemChecked(i);
				// Only rows whose tick changed are written.
				if (row.IsEnabled != enabled)
					row.IsEnabled = enabled;
			}
			try
			{
				mContext.Commands.ExecAsyncCommand("UpdateProjectContentProperties", _updateDS);
			}
			catch (CoreException ex)
			{
				MainFormPlus.HandleException(ex);
				// The list is rebuilt from a fresh data set, which drops the user's ticks. The
				// dialog stays open because DialogResult is not set.
				LoadLanguages();
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
