/*
 * Lists the publishing locations of the current project and lets the user create, edit, delete,
 * test or make one the default. Each action runs a wizard, IISProbe or a command with the selected
 * location's ID, then LoadLocations rebuilds the list from context.ProjectDS. Each list item keeps
 * its location ID in Tag, and SelectedID reads it back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.Base;
using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio.Backend;
using Torrerix.IntraWeb.Studio.Wizards;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// The publishing locations of the current project: create, edit and test them through the
	/// wizard and IISProbe, choose the default one, delete one.
	/// </summary>
	public class PublishingLocationsForm : FormTemplateDialog
	{
		private ListView listLocations;
		private ColumnHeader columnName;
		private ColumnHeader columnURL;
		private ColumnHeader columnType;
		private Button buttonNew;
		private Button buttonEdit;
		private Button buttonDelete;
		private Button buttonDefault;
		private Button buttonTest;
		private Button buttonClose;
		private Context mContext;

		public PublishingLocationsForm(Context context)
		{
			InitializeComponent();
			mContext = context;
			LoadLocations();
		}

		public static void Show(Form AParent, Context context)
		{
			PublishingLocationsForm dlg = new PublishingLocationsForm(context);
			dlg.ShowDialog(AParent);
		}

		/// <summary>
		/// Every button goes in the right-hand column at x 400. A null click handler adds nothing,
		/// which is how Close gets no handler.
		/// </summary>
		private static Button MakeButton(string text, int top, EventHandler click)
		{
			Button b = new Button();
			b.Location = new Point(400, top);
			b.Size = new Size(85, 23);
			b.Text = text;
			b.Click += click;
			return b;
		}

		private void InitializeComponent()
		{
			this.listLocations = new ListView();
			this.columnName = new ColumnHeader();
			this.columnURL = new ColumnHeader();
			this.columnType = new ColumnHeader();
			this.SuspendLayout();
			// 
			// listLocations
			// 
			this.listLocations.Columns.AddRange(new ColumnHeader[] { this.columnName, this.columnURL, this.columnType });
			this.listLocations.FullRowSelect = true;
			this.listLocations.HideSelection = false;
			this.listLocations.Location = new Point(8, 8);
			this.listLocations.MultiSelect = false;
			this.listLocations.Name = "listLocations";
			this.listLocations.Size = new Size(384, 240);
			this.listLocations.TabIndex = 0;
			this.listLocations.View = View.Details;
			this.listLocations.DoubleClick += new EventHandler(this.buttonEdit_Click);
			this.columnName.Text = "Name";
			this.columnName.Width = 120;
			this.columnURL.Text = "URL";
			this.columnURL.Width = 180;
			this.columnType.Text = "Type";
			this.columnType.Width = 70;

			this.buttonNew = MakeButton("&New...", 8, new EventHandler(this.buttonNew_Click));
			this.buttonEdit = MakeButton("&Edit...", 40, new EventHandler(this.buttonEdit_Click));
			this.buttonDelete = MakeButton("&Delete", 72, new EventHandler(this.buttonDelete_Click));
			this.buttonDefault = MakeButton("Set De&fault", 104, new EventHandler(this.buttonDefault_Click));
			this.buttonTest = MakeButton("&Test", 136, new EventHandler(this.buttonTest_Click));
			this.buttonClose = MakeButton("Close", 225, null);
			this.buttonClose.DialogResult = DialogResult.OK;
			// 
			// PublishingLocationsForm
			// 
			this.CancelButton = this.buttonClose;
			this.ClientSize = new Size(493, 256);
			this.Controls.AddRange(new Control[] { this.listLocations, this.buttonNew, this.buttonEdit, this.buttonDelete,
				this.buttonDefault, this.buttonTest, this.buttonClose });
			this.Name = "PublishingLocationsForm";
			this.Text = "Publishing Locations";
			this.ResumeLayout(false);
		}

		private void LoadLocations()
		{
			listLocations.Items.Clear();
			// With no current project, the list stays empty.
			if (mContext.CurrentProject == null)
				return;
			foreach (ProjectDS.PublishingLocationRow loc in mContext.ProjectDS.PublishingLocation.Select("ProjectID=" + mContext.CurrentProject.ID, "Name"))
			{
				// The default location is marked by a suffix on its name.
				ListViewItem item = new ListViewItem(loc.Name + (loc.IsDefault ? " (default)" : ""));
				item.SubItems.Add(loc.IsRootURLNull() ? "" : loc.RootURL);
				item.SubItems.Add(loc.IsFTP ? "FTP" : "File Copy");
				item.Tag = loc.ID;
				listLocations.Items.Add(item);
			}
		}

		private int SelectedID
		{
			// Returns -1 when nothing is selected. MultiSelect is off, so at most one item can be
			// selected.
			get { return listLocations.SelectedItems.Count == 0 ? -1 : (int)listLocations.SelectedItems[0].Tag; }
		}

		private void buttonNew_Click(object sender, EventArgs e)
		{
			PublishingLocationWizard.CreateNew(this, mContext);
			LoadLocations();
		}

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			if (SelectedID == -1)
				return;
			PublishingLocationWizard.Edit(this, mContext, SelectedID);
			LoadLocations();
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			int id = SelectedID;
			if (id == -1)
				return;
			// Anything but Yes cancels the delete.
			if (MessageBox.Show(this, "Are you sure you want to delete this publishing location?", "Delete Publishing Location", MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;
			try
			{
				mContext.Commands.ExecAsyncCommand("DeletePublishingLocation", id);
			}
			catch (CoreException ex)
			{
				MainFormPlus.HandleException(ex);
			}
			// The reload runs even after a failed command, so the list is rebuilt either way.
			LoadLocations();
		}

		private void buttonDefault_Click(object sender, EventArgs e)
		{
			int id = SelectedID;
			if (id == -1)
				return;
			try
			{
				mContext.Commands.ExecAsyncCommand("SetPublishingLocationDefault", id);
			}
			catch (CoreException ex)
			{
				MainFormPlus.HandleException(ex);
			}
			LoadLocations();
		}

		private void buttonTest_Click(object sender, EventArgs e)
		{
			int id = SelectedID;
			if (id == -1)
				return;
			bool allowEdit;
			// The wizard opens only when the test fails and PerformTest sets allowEdit.
			if (!IISProbe.PerformTest(this, mContext, id, out allowEdit) && allowEdit)
				PublishingLocationWizard.Edit(this, mContext, id);
			LoadLocations();
		}
	}
}
