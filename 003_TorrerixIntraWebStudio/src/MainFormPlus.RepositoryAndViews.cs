using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using DevComponents.DotNetBar;
using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio.Backend;
using Torrerix.IntraWeb.Studio.DBCheck;

namespace Torrerix.IntraWeb.Studio
{
    public partial class MainFormPlus : System.Windows.Forms.Form
    {
        /// <summary>The connect string of the repository that is open.</summary>
        private string _connectString;

        /// <summary>
        /// A personal repository is an embedded Firebird database file; {0} is its path.
        /// </summary>
        private const string PersonalConnectString = "ServerType=1;ClientLibrary=libfbclient.so.2;Database={0};User=SYSDBA;Password=masterkey;Pooling=false";

        /// <summary>
        /// The account GetConnection seeds in a stand-alone repository.
        /// </summary>
        private const string StandAloneUser = "Admin";

        internal const int ColumnName = 0;
        internal const int ColumnTitle = 1;
        internal const int ColumnType = 2;
        internal const int ColumnSize = 3;
        internal const int ColumnModified = 4;
        internal const int ColumnLockedBy = 5;

        private static MainFormPlus _instance;
        private Context _context;
        /// <summary>
        /// DataProviders of the built-in editor windows that are open.
        /// </summary>
        internal ArrayList FEditors;
        /// <summary>
        /// IDs of the document items locked for an external editor.
        /// </summary>
        private ArrayList FExternalEditors;
        private bool FFlatLayout = false;
        private string fFilterName = "";
        private bool _hasUserSortedDocumentsByColumnClick;

        public MainFormPlus()
        {
            InitializeComponent();

            _instance = this;
            _context = new Context();
            TempDir = Path.Combine(Path.GetTempPath(), "IWS" + Process.GetCurrentProcess().Id) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(TempDir);
            FEditors = new ArrayList();
            FExternalEditors = new ArrayList();
            FileIcons.SetSmallImageList(imgListView);

            _context.CurrentProjectChanged += new EventHandler(Context_CurrentProjectChanged);
            _context.ProjectContentChanged += new EventHandler(Context_ProjectContentChanged);
            _context.CurrentFolderChanged += new EventHandler(Context_CurrentFolderChanged);
            _context.DocumentSelectionChanged += new EventHandler(Context_DocumentSelectionChanged);

            Application.Idle += new EventHandler(appIdle1_Idle);
            this.FormClosed += delegate { Application.Idle -= new EventHandler(appIdle1_Idle); };

            if (Settings.MainFormWidth > 0)
                this.Size = new System.Drawing.Size(Settings.MainFormWidth, Settings.MainFormHeight);
            if (Settings.MainFormMaximized)
                this.WindowState = FormWindowState.Maximized;
            lvFiles.View = (View)Enum.Parse(typeof(View), Settings.FilesView);
        }

        public static MainFormPlus GetFormMain()
        {
            return _instance;
        }

        /// <summary>
        /// The per-user folder that holds the personal repository, the settings and the licence.
        /// </summary>
        public static string GetDataDir()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "IntraWeb Studio");
        }

        public static string SizeToString(int ASize)
        {
            if (ASize < 1024)
                return ASize + " B";
            if (ASize < 1024 * 1024)
                return (ASize / 1024) + " KB";
            return (ASize / (1024.0 * 1024.0)).ToString("0.0") + " MB";
        }

        public static void DefaultExceptionHandler(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }

        internal static void HandleException(Exception E)
        {
            HandleException(_instance, E);
        }

        public void SetBusy()
        {
            Cursor = Cursors.WaitCursor;
        }

        public void SetIdle()
        {
            Cursor = Cursors.Default;
        }

        public static void ShowErrorDialog(string AMessage)
        {
            MessageBox.Show(_instance, AMessage, "IntraWeb Studio", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowWarningDialog(string AMessage)
        {
            MessageBox.Show(this, AMessage, "IntraWeb Studio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public bool ShowConfirmDialogYesNo(string AMessage)
        {
            return MessageBox.Show(this, AMessage, "IntraWeb Studio", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public static string GetVersion()
        {
            return typeof(MainFormPlus).Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// The text between the first &lt;ATag&gt; and the following &lt;/ATag&gt;, compared without
        /// regard to case; empty when either is missing.
        /// </summary>
        public static string GetInnerHTML(string AHTML, string ATag)
        {
            string lower = AHTML.ToLower();
            int start = lower.IndexOf("<" + ATag.ToLower() + ">");
            if (start < 0)
                return "";
            start += ATag.Length + 2;
            int end = lower.IndexOf("</" + ATag.ToLower() + ">", start);
            if (end < 0)
                return "";
            return AHTML.Substring(start, end - start).Trim();
        }

        private void SaveConfig()
        {
            Settings.MainFormMaximized = WindowState == FormWindowState.Maximized;
            if (WindowState == FormWindowState.Normal)
            {
                Settings.MainFormWidth = Width;
                Settings.MainFormHeight = Height;
            }
            Settings.FilesView = lvFiles.View.ToString();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            OpenRepository(Path.Combine(GetDataDir(), "Repository.fdb"));
        }

        /// <summary>
        /// The start path: opens (or creates) the personal repository file, logs in and lets the user
        /// pick the project to show.
        /// </summary>
        internal void OpenRepository(string AFileName)
        {
            SelectConnection(new PersonalConnection(AFileName), null, null, null);
            SelectProjectForm.SelectProject(_context);
        }

        /// <summary>
        /// Points the back end at the repository file of AConnection and logs in; null credentials
        /// mean the stand-alone account. A file that does not exist yet is created with its schema.
        /// </summary>
        public void SelectConnection(Connection AConnection, string AUserName, string APassword, IProgressMonitor AProgressMonitor)
        {
            string connectString = String.Format(PersonalConnectString, AConnection.Name);

            if (!File.Exists(AConnection.Name))
                CreateRepository(AConnection.Name, connectString);
            string userName = AUserName != null ? AUserName : StandAloneUser;
            string password = APassword != null ? APassword : StandAloneUser;

            // The open repository is let go only once the new file lets the user in. Every back end
            // shares one connect string, so a refusal puts back the one of the open repository.
            BackEnd check = new BackEnd(LicenseManager.Configuration);
            check.SetConnectString(connectString);
            int userID;
            Status status = check.LogOn(userName, password, out userID);
            if (!status.IsOK && _connectString != null)
                check.SetConnectString(_connectString);
            status.Check();

            _context.LogOff();
            FillFolderTree();

            _context.SetupBackend(connectString);
            _context.Commands.ExecAsyncCommand("Login", AProgressMonitor, userName, password);

            _connectString = connectString;
            this.Text = "IntraWeb Studio - " + AConnection.Name;
        }

        private static void CreateRepository(string AFileName, string AConnectString)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(AFileName)));
            FbConnection.CreateDatabase(AConnectString, 4096, true, false);

            FbConnection connection = new FbConnection(AConnectString);
            connection.Open();
            try
            {
                new DBChecker().Execute(connection);
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Context events may come from the job that runs a command; they are then handled on the
        /// form's own thread once the command is done.
        /// </summary>
        private bool HandledOnFormThread(EventHandler AHandler, object sender, EventArgs e)
        {
            if (!InvokeRequired)
                return false;
            BeginInvoke(AHandler, sender, e);
            return true;
        }

        private void Context_CurrentProjectChanged(object sender, EventArgs e)
        {
            if (HandledOnFormThread(new EventHandler(Context_CurrentProjectChanged), sender, e)) return;

            _hasUserSortedDocumentsByColumnClick = false;
            lvFiles.ListViewItemSorter = null;
            FillFolderTree();
            FillLanguageItems();
        }

        private void Context_ProjectContentChanged(object sender, EventArgs e)
        {
            if (HandledOnFormThread(new EventHandler(Context_ProjectContentChanged), sender, e)) return;

            FillFolderTree();
            FillLanguageItems();
        }

        private void Context_CurrentFolderChanged(object sender, EventArgs e)
        {
            if (HandledOnFormThread(new EventHandler(Context_CurrentFolderChanged), sender, e)) return;

            BindToFolder();
        }

        private void Context_DocumentSelectionChanged(object sender, EventArgs e)
        {
            if (HandledOnFormThread(new EventHandler(Context_DocumentSelectionChanged), sender, e)) return;

            BindLanguages();
        }

        /// <summary>
        /// Rebuilds the folder tree of the current project; the top node is the root folder, shown
        /// with the project's name. The selected folder stays selected when it still exists.
        /// </summary>
        private void FillFolderTree()
        {
            ProjectDS.FolderRow selected = _context.GetSelectedFolder();

            tvFolders.BeginUpdate();
            try
            {
                tvFolders.Nodes.Clear();

                if (_context.CurrentProject != null)
                {
                    ProjectDS.FolderRow root = _context.GetRootFolder();
                    TreeNode rootNode = AddFolderNode(tvFolders.Nodes, root);
                    rootNode.Text = _context.CurrentProject.Name;
                    rootNode.ImageIndex = rootNode.SelectedImageIndex = FileIcons.ImageIndex_Project;
                    rootNode.Expand();

                    TreeNode[] found = selected != null ? tvFolders.Nodes.Find(selected.ID.ToString(), true) : new TreeNode[0];
                    tvFolders.SelectedNode = found.Length > 0 ? found[0] : rootNode;
                }
            }
            finally
            {
                tvFolders.EndUpdate();
            }

            BindToFolder();
        }

        private TreeNode AddFolderNode(TreeNodeCollection ANodes, ProjectDS.FolderRow AFolder)
        {
            TreeNode node = ANodes.Add(AFolder.ID.ToString(), AFolder.Name);
            node.Tag = AFolder.ID;
            node.ImageIndex = node.SelectedImageIndex = AFolder.ShouldPublishRSSFeed ? FileIcons.ImageIndex_RSSFoldr : FileIcons.ImageIndex_Folder;

            List<ProjectDS.FolderRow> subfolders = new List<ProjectDS.FolderRow>(_context.GetSubfolders(AFolder.ID));
            if (AFolder.SubfoldersAreOrdered)
                subfolders.Sort(delegate(ProjectDS.FolderRow a, ProjectDS.FolderRow b) { return a.OrderNumber - b.OrderNumber; });
            else
                subfolders.Sort(delegate(ProjectDS.FolderRow a, ProjectDS.FolderRow b) { return String.Compare(a.Name, b.Name, true); });

            foreach (ProjectDS.FolderRow subfolder in subfolders)
                AddFolderNode(node.Nodes, subfolder);

            return node;
        }

        /// <summary>
        /// Lists the documents of the selected folder whose names contain the filter text. Until the
        /// user sorts by a column they come in the folder's order, or by name in unordered folders.
        /// </summary>
        private void BindToFolder()
        {
            ProjectDS.FolderRow folder = _context.GetSelectedFolder();
            List<int> selected = new List<int>(_context.GetSelectedDocumentIDs());

            lvFiles.BeginUpdate();
            try
            {
                lvFiles.Items.Clear();

                if (folder == null)
                    return;

                List<ProjectDS.DocumentRow> docs = new List<ProjectDS.DocumentRow>(_context.GetDocumentsInFolder(folder.ID));
                if (folder.DocumentsAreOrdered)
                    docs.Sort(delegate(ProjectDS.DocumentRow a, ProjectDS.DocumentRow b) { return a.OrderNumber - b.OrderNumber; });
                else
                    docs.Sort(delegate(ProjectDS.DocumentRow a, ProjectDS.DocumentRow b) { return String.Compare(a.Name, b.Name, true); });

                foreach (ProjectDS.DocumentRow doc in docs)
                {
                    if (doc.Name.ToLower().IndexOf(fFilterName.ToLower()) < 0)
                        continue;

                    ProjectDS.DocumentItemRow item = _context.GetDefaultDocumentItem(doc.ID);

                    ListViewItem lvi = new ListViewItem(doc.Name, GetImageIndex(doc));
                    lvi.Tag = doc.ID;
                    lvi.SubItems.Add(item.IsTitleNull() ? "" : item.Title);
                    lvi.SubItems.Add(doc.DocumentTypeName);
                    lvi.SubItems.Add(SizeToString(item.Size));
                    lvi.SubItems.Add(item.ModifiedDateTime.ToString());
                    lvi.SubItems.Add(item.IsLocked ? item.LockedByName : "");
                    lvFiles.Items.Add(lvi);
                    lvi.Selected = selected.Contains(doc.ID);
                }

                if (_hasUserSortedDocumentsByColumnClick)
                    lvFiles.Sort();
            }
            finally
            {
                lvFiles.EndUpdate();
                // Documents no longer listed (another folder or web site) are no longer selected,
                // and with none selected the language list is empty.
                if (selected.Count == 0 || lvFiles.SelectedItems.Count != selected.Count)
                    lvFiles_SelectedIndexChanged(lvFiles, EventArgs.Empty);
            }
        }

        private static int GetImageIndex(ProjectDS.DocumentRow ADoc)
        {
            DocumentType t = Context.DocumentTypeFromInt(ADoc.DocumentTypeID);

            if (t == DocumentType.Template) return FileIcons.ImageIndex_Template;
            if (t == DocumentType.Variable) return FileIcons.ImageIndex_Variable;
            if (t == DocumentType.TextVariable) return FileIcons.ImageIndex_TextVariable;
            if (t == DocumentType.IWForm) return FileIcons.ImageIndex_IWForm;
            return FileIcons.ImageIndex_HTML;
        }

        /// <summary>
        /// Lists the language items of the current document; each item's Tag holds the document
        /// item ID.
        /// </summary>
        private void BindLanguages()
        {
            ProjectDS.DocumentRow doc = _context.CurrentDocument;

            lvLanguages.BeginUpdate();
            try
            {
                lvLanguages.Items.Clear();

                if (doc == null)
                    return;

                foreach (ProjectDS.DocumentItemRow item in doc.GetDocumentItemRows())
                {
                    ListViewItem lvi = new ListViewItem(item.LanguageRow.Name);
                    lvi.Tag = item.ID;
                    lvi.SubItems.Add(item.IsTitleNull() ? "" : item.Title);
                    lvi.SubItems.Add(SizeToString(item.Size));
                    lvi.SubItems.Add(item.ModifiedDateTime.ToString());
                    lvi.SubItems.Add(item.IsLocked ? item.LockedByName : "");
                    if (item.IsDefault)
                        lvi.Font = new System.Drawing.Font(lvLanguages.Font, System.Drawing.FontStyle.Bold);
                    lvLanguages.Items.Add(lvi);
                }
            }
            finally
            {
                lvLanguages.EndUpdate();
            }
        }

        private void lvLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<int> newSel = new List<int>();

            foreach (ListViewItem lvi in lvLanguages.SelectedItems)
                newSel.Add((int)lvi.Tag);

            this._context.SetSelectedDocumentItems(newSel.ToArray());
        }

        private void SetFilesView(View AView)
        {
            lvFiles.View = AView;
        }

        /// <summary>
        /// True when AParent is an ancestor of ANode.
        /// </summary>
        private bool IsParentNode(TreeNode AParent, TreeNode ANode)
        {
            for (TreeNode n = ANode.Parent; n != null; n = n.Parent)
            {
                if (n == AParent)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Fills the Add Language sub-menu with the project's enabled languages; each sub-item's Tag
        /// holds the language ID.
        /// </summary>
        private void FillLanguageItems()
        {
            itemAddLanguage.SubItems.Clear();

            if (_context.CurrentProject == null)
                return;

            foreach (ProjectDS.LanguageRow lang in _context.ProjectDS.Language.Select("IsEnabled=true", "Name"))
            {
                ButtonItem mi = new ButtonItem();
                mi.Name = "itemAddLanguage" + lang.ID;
                mi.Text = lang.Name;
                mi.Tag = lang.ID;
                mi.Click += new EventHandler(itemAddLanguageSub_Click);
                itemAddLanguage.SubItems.Add(mi);
            }
        }

        private void itemAddLanguageSub_Click(object sender, EventArgs e)
        {
            ExecCommandNewLanguage((int)((ButtonItem)sender).Tag);
        }

        /// <summary>
        /// Adds the one language the current document has no item in yet; with several missing the
        /// user picks one from the sub-menu.
        /// </summary>
        private void ExecCommandNewLanguage()
        {
            checkProject();

            ProjectDS.DocumentRow doc = _context.CurrentDocument;
            if (doc == null)
                return;

            List<int> missing = new List<int>();
            foreach (ProjectDS.LanguageRow lang in _context.ProjectDS.Language.Select("IsEnabled=true"))
            {
                if (_context.GetDocumentItem(doc.ID, lang.ID) == null)
                    missing.Add(lang.ID);
            }

            if (missing.Count == 1)
                ExecCommandNewLanguage(missing[0]);
        }

        private void ExecCommandNewLanguage(int ALanguageID)
        {
            checkProject();

            ProjectDS.DocumentRow doc = _context.CurrentDocument;
            if (doc != null)
                _context.Commands.ExecAsyncCommand("CreateNewDocumentItem", doc.ID, ALanguageID);
        }
    }
}
