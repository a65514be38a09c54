/*
 * Lists the available projects and lets the user pick one, returning its ID. On Load the form
 * fills projectDS through the Context. The binding source shows the Project table sorted by Name,
 * with ID as each item's value. OK is enabled only while an item is selected. Callers read
 * SelectedProjectID after OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Torrerix.Base;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
	public class ProjectListForm : FormTemplateDialog
	{
		private System.Windows.Forms.ListBox lboxProjects;
		private System.Windows.Forms.Button butnOk;
		private System.Windows.Forms.Button butnCancel;
		private IContainer components = null;
		private Backend.ProjectDS projectDS;
		private System.Windows.Forms.BindingSource sourceProject;

		private Context _context;
		#region public int SelectedProjectID
		public int SelectedProjectID
		{
			// Unboxes the selected ID, which throws when nothing is selected.
			get {return (int) lboxProjects.SelectedValue;}
		}
		#endregion public int SelectedProjectID

		public ProjectListForm(Context context)
		{
			InitializeComponent();

			_context = context;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code

		#region private void InitializeComponent()
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lboxProjects = new System.Windows.Forms.ListBox();
			this.sourceProject = new System.Windows.Forms.BindingSource(this.components);
			this.projectDS = new Torrerix.IntraWeb.Studio.Backend.ProjectDS();
			this.butnOk = new System.Windows.Forms.Button();
			this.butnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.sourceProject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectDS)).BeginInit();
			this.SuspendLayout();
			// 
			// lboxProjects
			// 
			this.lboxProjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lboxProjects.DataSource = this.sourceProject;
			this.lboxProjects.DisplayMember = "Name";
			this.lboxProjects.Location = new System.Drawing.Point(4, 4);
			this.lboxProjects.Name = "lboxProjects";
			this.lboxProjects.Size = new System.Drawing.Size(284, 145);
			this.lboxProjects.TabIndex = 0;
			this.lboxProjects.ValueMember = "ID";
			this.lboxProjects.SelectedValueChanged += new System.EventHandler(this.lboxProjects_SelectedValueChanged);
			// 
			// sourceProject
			// 
			this.sourceProject.AllowNew = false;
			this.sourceProject.DataMember = "Project";
			this.sourceProject.DataSource = this.projectDS;
			this.sourceProject.Sort = "Name";
			// 
			// projectDS
			// 
			this.projectDS.DataSetName = "ProjectDS";
			this.projectDS.Locale = new System.Globalization.CultureInfo("bg-BG");
			this.projectDS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// butnOk
			// 
			this.butnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.butnOk.Location = new System.Drawing.Point(126, 158);
			this.butnOk.Name = "butnOk";
			this.butnOk.Size = new System.Drawing.Size(75, 23);
			this.butnOk.TabIndex = 1;
			this.butnOk.Text = "&OK";
			// 
			// butnCancel
			// 
			this.butnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.butnCancel.Location = new System.Drawing.Point(212, 158);
			this.butnCancel.Name = "butnCancel";
			this.butnCancel.Size = new System.Drawing.Size(75, 23);
			this.butnCancel.TabIndex = 2;
			this.butnCancel.Text = "&Cancel";
			// 
			// ProjectListForm
			// 
			this.AcceptButton = this.butnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butnCancel;
			this.ClientSize = new System.Drawing.Size(292, 186);
			this.ControlBox = false;
			this.Controls.Add(this.butnCancel);
			this.Controls.Add(this.butnOk);
			this.Controls.Add(this.lboxProjects);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "ProjectListForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Available Web Sites";
			this.Load += new System.EventHandler(this.ProjectListForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.sourceProject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectDS)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion private void InitializeComponent()

		#region private void LoadProjects
		private void LoadProjects()
		{
			// Filling projectDS refreshes lboxProjects, because sourceProject is bound to that
			// dataset.
			_context.GetDataSetForUpdate(projectDS);
		}
		#endregion private void LoadProjects

		#region private void ProjectListForm_Load
		private void ProjectListForm_Load(object sender, EventArgs e)
		{
			LoadProjects();
		}
		#endregion private void ProjectListForm_Load

		#region private void lboxProjects_SelectedValueChanged
		private void lboxProjects_SelectedValueChanged(object sender, EventArgs e)
		{
			// Keeps OK disabled while nothing is selected, for example when the list is empty.
			butnOk.Enabled = (lboxProjects.SelectedValue != null);
		}
		#endregion private void lboxProjects_SelectedValueChanged
	}
}
