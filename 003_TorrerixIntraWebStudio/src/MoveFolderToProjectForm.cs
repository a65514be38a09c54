/*
 * Lets the user pick another web site and runs the MoveSelectedFolderToProject command with that
 * site's ID. The constructor fills the list from the context, and the click handler reads the
 * chosen ProjectRow back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Moves the selected folder into another web site, through
	/// Commands.MoveSelectedFolderToProject.
	/// </summary>
	public class MoveFolderToProjectForm : Torrerix.Base.FormTemplateDialog
	{
		private Label label1;
		private ListBox listProjects;
		private Button butnOK;
		private Button butnCancel;
		private Context _context;

		public MoveFolderToProjectForm(Context context)
		{
			InitializeComponent();
			_context = context;

			ProjectDS.FolderRow folder = _context.GetSelectedFolder();
			if (folder != null)
				label1.Text = "Move the folder '" + folder.Name + "' to the web site:";
			// An empty filter returns every project sorted by Name; the current project is
			// skipped, and with no current project every site is listed.
			foreach (ProjectDS.ProjectRow project in _context.ProjectDS.Project.Select("", "Name"))
				if (_context.CurrentProject == null || project.ID != _context.CurrentProject.ID)
					listProjects.Items.Add(project);
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.listProjects = new ListBox();
			this.butnOK = new Button();
			this.butnCancel = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new Size(264, 16);
			this.label1.Text = "Move the folder to the web site:";
			// 
			// listProjects
			// 
			this.listProjects.DisplayMember = "Name";
			this.listProjects.Location = new Point(8, 28);
			this.listProjects.Name = "listProjects";
			this.listProjects.Size = new Size(264, 160);
			this.listProjects.TabIndex = 1;
			// 
			// butnOK
			// 
			this.butnOK.Location = new Point(116, 196);
			this.butnOK.Name = "butnOK";
			this.butnOK.Size = new Size(75, 23);
			this.butnOK.TabIndex = 2;
			this.butnOK.Text = "&Move";
			this.butnOK.Click += new EventHandler(this.butnOK_Click);
			// 
			// butnCancel
			// 
			this.butnCancel.DialogResult = DialogResult.Cancel;
			this.butnCancel.Location = new Point(197, 196);
			this.butnCancel.Name = "butnCancel";
			this.butnCancel.Size = new Size(75, 23);
			this.butnCancel.TabIndex = 3;
			this.butnCancel.Text = "&Cancel";
			// 
			// MoveFolderToProjectForm
			// 
			this.AcceptButton = this.butnOK;
			this.CancelButton = this.butnCancel;
			this.ClientSize = new Size(280, 227);
			this.Controls.AddRange(new Control[] { this.label1, this.listProjects, this.butnOK, this.butnCancel });
			this.Name = "MoveFolderToProjectForm";
			this.Text = "Move Folder to Web Site";
			this.ResumeLayout(false);
		}

		private void butnOK_Click(object sender, EventArgs e)
		{
			ProjectDS.ProjectRow project = listProjects.SelectedItem as ProjectDS.ProjectRow;
			// With nothing selected the click does nothing and the dialog stays open.
			if (project == null)
				return;
			try
			{
				_context.Commands.ExecAsyncCommand("MoveSelectedFolderToProject", project.ID);
			}
			catch (CoreException ex)
			{
				// The error is reported and DialogResult stays unset, so the dialog remains open.
				MainFormPlus.HandleException(ex);
				return;
			}
			// Setting DialogResult closes the dialog when it is shown modally.
			this.DialogResult = DialogResult.OK;
		}
	}
}
