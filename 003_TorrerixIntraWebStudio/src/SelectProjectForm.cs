/*
 * Decides how the current project is chosen from the ProjectDS rows sorted by name. With none the
 * new project wizard starts, one is taken directly, and several are shown in this list dialog. The
 * resulting row is passed by ID to the SetCurrentProject command; cancelling the dialog leaves the
 * current project unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
    /// <summary>
    /// Lets the user pick one of the projects the logged-in user can access and makes it the
    /// current project.
    /// </summary>
    public class SelectProjectForm : Form
    {
        private ListBox listProjects;
        private Button buttonOK;
        private Button buttonCancel;

        private void InitializeComponent()
        {
            this.listProjects = new ListBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // listProjects
            // 
            this.listProjects.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listProjects.DisplayMember = "Name";
            this.listProjects.Location = new Point(8, 8);
            this.listProjects.Name = "listProjects";
            this.listProjects.Size = new Size(264, 212);
            this.listProjects.TabIndex = 0;
            this.listProjects.DoubleClick += new EventHandler(this.listProjects_DoubleClick);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(116, 228);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(197, 228);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // 
            // SelectProjectForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(280, 259);
            this.Controls.Add(this.listProjects);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectProjectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Open Web Site";
            this.ResumeLayout(false);
        }

        public SelectProjectForm()
        {
            InitializeComponent();
        }

        private void listProjects_DoubleClick(object sender, EventArgs e)
        {
            // A double-click closes with OK only when a row is selected.
            if (listProjects.SelectedItem != null)
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// With no project in the repository the new project wizard is offered; with exactly one it
        /// is opened without asking.
        /// </summary>
        public static void SelectProject(Context context)
        {
            ProjectDS.ProjectRow[] projects = (ProjectDS.ProjectRow[])context.ProjectDS.Project.Select("", "Name");

            if (projects.Length == 0)
            {
                Wizards.NewProject.ShowWizard(context);
                return;
            }

            ProjectDS.ProjectRow project = projects[0];

            if (projects.Length > 1)
            {
                SelectProjectForm frm = new SelectProjectForm();
                frm.listProjects.Items.AddRange(projects);
                // The current project is preselected when it is among the listed rows; otherwise
                // the ListBox leaves nothing selected and the null check after ShowDialog stops
                // the switch.
                frm.listProjects.SelectedItem = context.CurrentProject != null ? context.CurrentProject : projects[0];

                if (frm.ShowDialog(MainFormPlus.GetFormMain()) != DialogResult.OK || frm.listProjects.SelectedItem == null)
                    return;

                project = (ProjectDS.ProjectRow)frm.listProjects.SelectedItem;
            }

            context.Commands.ExecAsyncCommand("SetCurrentProject", project.ID);
        }
    }
}
