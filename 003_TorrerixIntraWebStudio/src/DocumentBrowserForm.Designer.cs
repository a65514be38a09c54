namespace Torrerix.IntraWeb.Studio
{
    partial class DocumentBrowserForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentBrowserForm));
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.listViewDocs = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnTitle = new System.Windows.Forms.ColumnHeader();
            this.columnSize = new System.Windows.Forms.ColumnHeader();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonView = new System.Windows.Forms.Button();
            this.contextMenuView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewTitleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewNameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewDetailsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textFolder = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxFolder = new System.Windows.Forms.PictureBox();
            this.labelFolder = new System.Windows.Forms.Label();
            this.pictureBoxDropDown = new System.Windows.Forms.PictureBox();
            this.contextMenuView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDropDown)).BeginInit();
            this.SuspendLayout();
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "comboItem1";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "comboItem2";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "comboItem3";
            // 
            // listViewDocs
            // 
            this.listViewDocs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewDocs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnTitle,
            this.columnSize});
            this.listViewDocs.HideSelection = false;
            this.listViewDocs.Location = new System.Drawing.Point(10, 43);
            this.listViewDocs.Name = "listViewDocs";
            this.listViewDocs.Size = new System.Drawing.Size(464, 234);
            this.listViewDocs.TabIndex = 4;
            this.listViewDocs.UseCompatibleStateImageBehavior = false;
            this.listViewDocs.View = System.Windows.Forms.View.Details;
            this.listViewDocs.DoubleClick += new System.EventHandler(this.listViewDocs_DoubleClick);
            this.listViewDocs.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewDocs_ColumnClick);
            // 
            // columnName
            // 
            this.columnName.Text = "Name";
            this.columnName.Width = 200;
            // 
            // columnTitle
            // 
            this.columnTitle.Text = "Title";
            this.columnTitle.Width = 150;
            // 
            // columnSize
            // 
            this.columnSize.Text = "Size";
            this.columnSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnSize.Width = 100;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(401, 283);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(320, 283);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.FlatAppearance.BorderSize = 0;
            this.buttonBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBack.Image = ((System.Drawing.Image)(resources.GetObject("buttonBack.Image")));
            this.buttonBack.Location = new System.Drawing.Point(399, 11);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(20, 20);
            this.buttonBack.TabIndex = 7;
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUp.FlatAppearance.BorderSize = 0;
            this.buttonUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonUp.Image")));
            this.buttonUp.Location = new System.Drawing.Point(420, 10);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(20, 20);
            this.buttonUp.TabIndex = 8;
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonView
            // 
            this.buttonView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonView.FlatAppearance.BorderSize = 0;
            this.buttonView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonView.Image = global::Torrerix.IntraWeb.Studio.Properties.Resources.DetailsWithArrow;
            this.buttonView.Location = new System.Drawing.Point(442, 10);
            this.buttonView.Name = "buttonView";
            this.buttonView.Size = new System.Drawing.Size(29, 20);
            this.buttonView.TabIndex = 9;
            this.buttonView.UseVisualStyleBackColor = true;
            this.buttonView.Click += new System.EventHandler(this.buttonView_Click);
            // 
            // contextMenuView
            // 
            this.contextMenuView.AutoSize = false;
            this.contextMenuView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewTitleMenuItem,
            this.viewNameMenuItem,
            this.viewDetailsMenuItem});
            this.contextMenuView.Name = "contextMenuView";
            this.contextMenuView.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuView.ShowImageMargin = false;
            this.contextMenuView.Size = new System.Drawing.Size(60, 75);
            // 
            // viewTitleMenuItem
            // 
            this.viewTitleMenuItem.Name = "viewTitleMenuItem";
            this.viewTitleMenuItem.Size = new System.Drawing.Size(92, 22);
            this.viewTitleMenuItem.Text = "Title";
            this.viewTitleMenuItem.Click += new System.EventHandler(this.viewTitleMenuItem_Click);
            // 
            // viewNameMenuItem
            // 
            this.viewNameMenuItem.Name = "viewNameMenuItem";
            this.viewNameMenuItem.Size = new System.Drawing.Size(92, 22);
            this.viewNameMenuItem.Text = "Name";
            this.viewNameMenuItem.Click += new System.EventHandler(this.viewNameMenuItem_Click);
            // 
            // viewDetailsMenuItem
            // 
            this.viewDetailsMenuItem.Name = "viewDetailsMenuItem";
            this.viewDetailsMenuItem.Size = new System.Drawing.Size(92, 22);
            this.viewDetailsMenuItem.Text = "Details";
            this.viewDetailsMenuItem.Click += new System.EventHandler(this.viewDetailsMenuItem_Click);
            // 
            // textFolder
            // 
            this.textFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textFolder.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textFolder.Location = new System.Drawing.Point(92, 12);
            this.textFolder.Margin = new System.Windows.Forms.Padding(30, 3, 3, 3);
            this.textFolder.Name = "textFolder";
            this.textFolder.ReadOnly = true;
            this.textFolder.Size = new System.Drawing.Size(304, 20);
            this.textFolder.TabIndex = 11;
            this.textFolder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textFolder_MouseDown);
            this.textFolder.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textFolder_MouseClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Current Folder:";
            // 
            // pictureBoxFolder
            // 
            this.pictureBoxFolder.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pictureBoxFolder.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFolder.Image")));
            this.pictureBoxFolder.Location = new System.Drawing.Point(96, 14);
            this.pictureBoxFolder.Name = "pictureBoxFolder";
            this.pictureBoxFolder.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxFolder.TabIndex = 13;
            this.pictureBoxFolder.TabStop = false;
            this.pictureBoxFolder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxFolder_MouseDown);
            // 
            // labelFolder
            // 
            this.labelFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFolder.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.labelFolder.Location = new System.Drawing.Point(113, 15);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new System.Drawing.Size(260, 13);
            this.labelFolder.TabIndex = 14;
            this.labelFolder.Text = "label2";
            this.labelFolder.Click += new System.EventHandler(this.labelFolder_Click);
            // 
            // pictureBoxDropDown
            // 
            this.pictureBoxDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxDropDown.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDropDown.Image")));
            this.pictureBoxDropDown.Location = new System.Drawing.Point(378, 13);
            this.pictureBoxDropDown.Name = "pictureBoxDropDown";
            this.pictureBoxDropDown.Size = new System.Drawing.Size(17, 17);
            this.pictureBoxDropDown.TabIndex = 16;
            this.pictureBoxDropDown.TabStop = false;
            this.pictureBoxDropDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDropDown_MouseDown);
            // 
            // DocumentBrowserForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(488, 318);
            this.Controls.Add(this.pictureBoxDropDown);
            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.pictureBoxFolder);
            this.Controls.Add(this.textFolder);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.listViewDocs);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonView);
            this.Controls.Add(this.buttonUp);
            this.MinimumSize = new System.Drawing.Size(496, 352);
            this.Name = "DocumentBrowserForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select a Document";
            this.Load += new System.EventHandler(this.DocumentBrowserForm_Load);
            this.contextMenuView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDropDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private System.Windows.Forms.ListView listViewDocs;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnTitle;
        private System.Windows.Forms.ColumnHeader columnSize;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.Button buttonView;
        private System.Windows.Forms.ContextMenuStrip contextMenuView;
        private System.Windows.Forms.ToolStripMenuItem viewTitleMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewNameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewDetailsMenuItem;
        private System.Windows.Forms.TextBox textFolder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBoxFolder;
        private System.Windows.Forms.Label labelFolder;
        private System.Windows.Forms.PictureBox pictureBoxDropDown;
    }
}
