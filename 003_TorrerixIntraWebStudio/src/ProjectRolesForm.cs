/*
 * Shows a modal dialog that lists the current project's roles and lets the user add, rename or
 * delete them through the backend. Every action sends a request through the context's backend and
 * merges the returned delta into the context with ApplyDeltaDataSet. It then reloads the form's
 * own dataset, so the list shows the change. The list is bound through bindingSource to the Role
 * table, shows Name sorted by Name, and uses ID as the selected value. When a call fails, its
 * status message is shown and no reload happens.
 */
using System;
using Torrerix.IntraWeb.Studio.Backend;
using System.Windows.Forms;
using Torrerix.Base;
using Torrerix.Base.Jobs;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace Torrerix.IntraWeb.Studio
{
    public class ProjectRolesForm : FormTemplateDialog
    {
        private IContainer components;
        private Button buttonAdd;
        private Button buttonDelete;
        private Button buttonEdit;
        private ListBox listBox1;
        private Button buttonClose;
        private BindingSource bindingSource;
        private ProjectDS projectDS;
        /// <summary>
        /// Supplies the backend, the current project and the shared project data; it is assigned
        /// after InitializeComponent and is first used when the form loads.
        /// </summary>
        Context mContext;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.buttonAdd = new Button();
            this.buttonDelete = new Button();
            this.buttonEdit = new Button();
            this.listBox1 = new ListBox();
            this.bindingSource = new BindingSource(this.components);
            this.projectDS = new ProjectDS();
            this.buttonClose = new Button();
            ((ISupportInitialize)(this.bindingSource)).BeginInit();
            ((ISupportInitialize)(this.projectDS)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonAdd.Location = new Point(278, 8);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(75, 23);
            this.buttonAdd.TabIndex = 21;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonDelete.Location = new Point(278, 72);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new Size(75, 23);
            this.buttonDelete.TabIndex = 20;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonEdit.Location = new Point(278, 40);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new Size(75, 23);
            this.buttonEdit.TabIndex = 19;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
            // 
            // listBox1
            // 
            this.listBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listBox1.BorderStyle = BorderStyle.FixedSingle;
            this.listBox1.DataSource = this.bindingSource;
            this.listBox1.DisplayMember = "Name";
            this.listBox1.Location = new Point(6, 8);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(264, 301);
            this.listBox1.TabIndex = 18;
            this.listBox1.ValueMember = "ID";
            // 
            // bindingSource
            // 
            this.bindingSource.AllowNew = false;
            this.bindingSource.DataMember = "Role";
            this.bindingSource.DataSource = this.projectDS;
            this.bindingSource.Filter = "";
            // 
            // projectDS
            // 
            this.projectDS.DataSetName = "ProjectDS";
            this.projectDS.Locale = new CultureInfo("bg-BG");
            this.projectDS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.DialogResult = DialogResult.OK;
            this.buttonClose.Location = new Point(278, 286);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 17;
            this.buttonClose.Text = "Close";
            // 
            // ProjectRolesForm
            // 
            this.ClientSize = new Size(358, 317);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.buttonClose);
            this.MaximizeBox = false;
            this.Name = "ProjectRolesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Web Site Roles";
            this.Load += new EventHandler(this.ProjectRolesForm_Load);
            ((ISupportInitialize)(this.bindingSource)).EndInit();
            ((ISupportInitialize)(this.projectDS)).EndInit();
            this.bindingSource.Sort = "Name";
            this.ResumeLayout(false);
        }
        
        public ProjectRolesForm(Context context)
        {
            InitializeComponent();
            mContext = context;
        }

        /// <summary>
        /// Blocks until the dialog closes; the Close button ends it with DialogResult.OK.
        /// </summary>
        public static void Show(Form AParent, Context context)
        {
            ProjectRolesForm dlg = new ProjectRolesForm(context);
            dlg.ShowDialog(AParent);
        }


        private void buttonAdd_Click(object sender, EventArgs e)
        {
            string name = InputBox.ShowInputBox(this, "New Role", "Please insert the name of your new role:");
            // A null or empty name skips the backend call entirely.
            if (!string.IsNullOrEmpty(name))
            {
                ProjectDS delta;
                Status status = mContext._backend.CreateNewRole(mContext.CurrentProject.ID, name, out delta);
                if (status.IsOK)
                {
                    mContext.ApplyDeltaDataSet(delta);
                    LoadRoles();                    
                }
                else
                    MessageBox.Show(status.Message);
            }
        }

        private void LoadRoles()
        {
            // Refills the form's projectDS from the context, which refreshes the bound list.
            mContext.GetDataSetForUpdate(projectDS);
        }

        private void ProjectRolesForm_Load(object sender, EventArgs e)
        {
            LoadRoles();            
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedValue != null)
            {
                // SelectedValue holds the role ID because ValueMember is "ID"; the cast expects an
                // int.
                int id = (int)listBox1.SelectedValue;
                ProjectDS.RoleRow row = projectDS.Role.FindByID(id);
                string name = InputBox.ShowInputBox(this, "Edit Role", "Please insert the name of your role:", row.Name);
                if (!string.IsNullOrEmpty(name))
                {
                    // The new name is written into the bound row first, so the whole projectDS
                    // sent to UpdateProjectContentProperties carries the renamed row.
                    row.Name = name;
                    ProjectDS delta;
                    Status status = mContext._backend.UpdateProjectContentProperties(projectDS, mContext._currentProjectID, out delta);
                    if (status.IsOK)
                    {
                        mContext.ApplyDeltaDataSet(delta);
                        LoadRoles();
                    }
                    else
                        MessageBox.Show(status.Message);
                }
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedValue != null)
            {
                int id = (int)listBox1.SelectedValue;
                projectDS.Role.FindByID(id);
                if (MessageBox.Show("Are you sure you want to delete this Role?", "Delete Role", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    ProjectDS delta;
                    // The role stays in the list until the delta is applied and LoadRoles
                    // refreshes the dataset.
                    Status status = mContext._backend.DeleteRole(mContext._currentProjectID, id, out delta);
                    if (status.IsOK)
                    {
                        mContext.ApplyDeltaDataSet(delta);
                        LoadRoles();
                    }
                    else
                        MessageBox.Show(status.Message);
                }
            }
        }
    }
}
