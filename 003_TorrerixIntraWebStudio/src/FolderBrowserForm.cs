/*
 * Provides a borderless popup for choosing a folder of the current project. Show rebuilds the
 * whole tree on every call, starting from the root folder labelled with the project name; each
 * node's Tag holds its folder ID as an int. Picking a node by click or Enter hides the form and
 * raises FolderSelected with that ID. Escape or loss of activation only hides the form, so the
 * same instance can be shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
    /// <summary>
    /// Receives the ID of the folder the user picked.
    /// </summary>
    public delegate void FolderSelectedHandler(object sender, int folderID);

    /// <summary>
    /// Borderless drop-down with the folder tree of the current project. Clicking a folder raises
    /// FolderSelected and hides the form again.
    /// </summary>
    public class FolderBrowserForm : Form
    {
        private TreeView treeFolders;
        private Context _context;

        public event FolderSelectedHandler FolderSelected;

        public FolderBrowserForm(Context context)
        {
            InitializeComponent();
            _context = context;
        }

        private void InitializeComponent()
        {
            this.treeFolders = new TreeView();
            this.SuspendLayout();
            // 
            // treeFolders
            // 
            this.treeFolders.Dock = DockStyle.Fill;
            this.treeFolders.HideSelection = false;
            this.treeFolders.Name = "treeFolders";
            this.treeFolders.TabIndex = 0;
            this.treeFolders.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeFolders_NodeMouseClick);
            this.treeFolders.KeyDown += new KeyEventHandler(this.treeFolders_KeyDown);
            // 
            // FolderBrowserForm
            // 
            this.ClientSize = new Size(240, 300);
            this.Controls.Add(this.treeFolders);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FolderBrowserForm";
            this.ShowInTaskbar = false;
            this.Deactivate += new EventHandler(this.FolderBrowserForm_Deactivate);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Fills the tree from the project's root folder and selects currentFolderID when given.
        /// </summary>
        public void Show(IWin32Window owner, int? currentFolderID)
        {
            // BeginUpdate and EndUpdate inside try/finally stop the tree from redrawing while it
            // is rebuilt, and redrawing resumes even if loading throws.
            treeFolders.BeginUpdate();
            try
            {
                treeFolders.Nodes.Clear();
                ProjectDS.FolderRow root = _context.GetRootFolder();
                TreeNode rootNode = new TreeNode(_context.CurrentProject.Name);
                rootNode.Tag = root.ID;
                treeFolders.Nodes.Add(rootNode);
                AddSubfolders(rootNode, root.ID);
                rootNode.Expand();

                // If the ID is not in the tree, no node is selected.
                if (currentFolderID.HasValue)
                {
                    TreeNode node = FindNode(treeFolders.Nodes, currentFolderID.Value);
                    if (node != null)
                    {
                        treeFolders.SelectedNode = node;
                        node.EnsureVisible();
                    }
                }
            }
            finally
            {
                treeFolders.EndUpdate();
            }

            base.Show(owner);
        }

        /// <summary>
        /// Recurses depth-first, adding one level of nodes per call, so the tree is built to the
        /// full depth of the folder hierarchy.
        /// </summary>
        private void AddSubfolders(TreeNode parentNode, int folderID)
        {
            foreach (ProjectDS.FolderRow folder in _context.GetSubfolders(folderID))
            {
                TreeNode node = new TreeNode(folder.Name);
                node.Tag = folder.ID;
                parentNode.Nodes.Add(node);
                AddSubfolders(node, folder.ID);
            }
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, int folderID)
        {
            foreach (TreeNode node in nodes)
            {
                // Every Tag is set to an int folder ID when the tree is built, and this cast
                // depends on that.
                if ((int)node.Tag == folderID)
                    return node;
                TreeNode found = FindNode(node.Nodes, folderID);
                if (found != null)
                    return found;
            }
            return null;
        }

        private void SelectFolder(TreeNode node)
        {
            if (node == null)
                return;
            // The form is hidden before the event is raised, so the handler runs with the popup
            // already out of the way.
            this.Hide();
            if (FolderSelected != null)
                FolderSelected(this, (int)node.Tag);
        }

        private void treeFolders_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            SelectFolder(e.Node);
        }

        private void treeFolders_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                SelectFolder(treeFolders.SelectedNode);
            else if (e.KeyCode == Keys.Escape)
                this.Hide();
        }

        private void FolderBrowserForm_Deactivate(object sender, EventArgs e)
        {
            this.Hide();
        }
    }
}
