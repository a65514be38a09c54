/*
 * Manages the web sites held in the loaded project data. The list box holds ProjectRow objects
 * sorted by name and shows their Name, and each button acts on the selected row through an
 * asynchronous command on the shared Context. Open closes the dialog with OK only if
 * SetCurrentProject raised no CoreException. New and Delete empty the list first and refill it
 * from ProjectDS afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Project manager: lists the web sites the user can reach, opens one as the current project,
	/// creates a new one through the wizard, or deletes one.
	/// </summary>
	public class EditProjectsForm : Torrerix.Base.FormTemplateDialog
	{
		private ListBox listProjects;
		private Button butnOpen;
		private Button butnNew;
		private Button butnDelete;
		private Button butnClose;
		private Context _context;

		public EditProjectsForm(Context context)
		{
			InitializeComponent();
			_context = context;
			LoadProjects();
		}

		private void InitializeComponent()
		{
			this.listProjects = new ListBox();
			this.butnOpen = new Button();
			this.butnNew = new Button();
			this.butnDelete = new Button();
			this.butnClose = new Button();
			this.SuspendLayout();
			// 
			// listProjects
			// 
			this.listProjects.DisplayMember = "Name";
			this.listProjects.Location = new Point(8, 8);
			this.listProjects.Name = "listProjects";
			this.listProjects.Size = new Size(264, 238);
			this.listProjects.TabIndex = 0;
			this.listProjects.DoubleClick += new EventHandler(this.butnOpen_Click);
			// 
			// butnOpen
			// 
			this.butnOpen.Location = new Point(280, 8);
			this.butnOpen.Name = "butnOpen";
			this.butnOpen.Size = new Size(75, 23);
			this.butnOpen.TabIndex = 1;
			this.butnOpen.Text = "&Open";
			this.butnOpen.Click += new EventHandler(this.butnOpen_Click);
			// 
			// butnNew
			// 
			this.butnNew.Location = new Point(280, 40);
			this.butnNew.Name = "butnNew";
			this.butnNew.Size = new Size(75, 23);
			this.butnNew.TabIndex = 2;
			this.butnNew.Text = "&New...";
			this.butnNew.Click += new EventHandler(this.butnNew_Click);
			// 
			// butnDelete
			// 
			this.butnDelete.Location = new Point(280, 72);
			this.butnDelete.Name = "butnDelete";
			this.butnDelete.Size = new Size(75, 23);
			this.butnDelete.TabIndex = 3;
			this.butnDelete.Text = "&Delete";
			this.butnDelete.Click += new EventHandler(this.butnDelete_Click);
			// 
			// butnClose
			// 
			this.butnClose.DialogResult = DialogResult.OK;
			this.butnClose.Location = new Point(280, 223);
			this.butnClose.Name = "butnClose";
			this.butnClose.Size = new Size(75, 23);
			this.butnClose.TabIndex = 4;
			this.butnClose.Text = "Close";
			// 
			// EditProjectsForm
			// 
			this.CancelButton = this.butnClose;
			this.ClientSize = new Size(363, 254);
			this.Controls.AddRange(new Control[] { this.listProjects, this.butnOpen, this.butnNew, this.butnDelete, this.butnClose });
			this.Name = "EditProjectsForm";
			this.Text = "Web Sites";
			this.ResumeLayout(false);
		}

		private void LoadProjects()
		{
			listProjects.Items.Clear();
			// Select with an empty filter returns every Project row, ordered by the Name column.
			listProjects.Items.AddRange(_context.ProjectDS.Project.Select("", "Name"));
			if (_context.CurrentProject != null)
				listProjects.SelectedItem = _context.CurrentProject;
		}

		private ProjectDS.ProjectRow SelectedProject
		{
			get { return listProjects.SelectedItem as ProjectDS.ProjectRow; }
		}

		private void butnOpen_Click(object sender, EventArgs e)
		{
			ProjectDS.ProjectRow project = SelectedProject;
			if (project == null)
				return;
			try
			{
				_context.Commands.ExecAsyncCommand("SetCurrentProject", project.ID);
			}
			catch (CoreException ex)
			{
				MainFormPlus.HandleException(ex);
				return;
			}
			this.DialogResult = DialogResult.OK;
		}

		private void butnNew_Click(object sender, EventArgs e)
		{
			listProjects.Items.Clear();
			Wizards.NewProject.ShowWizard(_context);
			LoadProjects();
		}

		private void butnDelete_Click(object sender, EventArgs e)
		{
			ProjectDS.ProjectRow project = SelectedProject;
			if (project == null)
				return;
			// The open project can't be deleted; the ID comparison is reached only when a project
			// is open.
			if (_context.CurrentProject != null && project.ID == _context.CurrentProject.ID)
			{
				MessageBox.Show(this, "The web site that is open can't be deleted. Open another web site first.", "Delete Web Site", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (MessageBox.Show(this, "Are you sure you want to delete the web site '" + project.Name + "' and all its content?",
				"Delete Web Site", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				return;
			listProjects.Items.Clear();
			try
			{
				_context.Commands.ExecAsyncCommand("DeleteProject", project.ID);
			}
			catch (CoreException ex)
			{
				MainFormPlus.HandleException(ex);
			}
			// Runs after a failed delete as well, so the list is refilled in either case.
			LoadProjects();
		}
	}
}
