/*
 * A modal dialog for browsing a project's folders and picking one or several documents from them.
 * All navigation runs through ShowFolder, which rebuilds the list from the context's subfolders
 * and filtered documents, and records the folder being left on a stack that the Back button pops.
 * The static PickFile and PickFiles methods build the form, show it modally and, after OK, read
 * the selected document rows back from the list items' Tag values. On Load, the form picks a
 * starting folder, sets Name view and shows that folder. The folder-tree popup sends folder
 * choices back through its FolderSelected event.
 */
namespace Torrerix.IntraWeb.Studio
{
    using Torrerix.IntraWeb.Studio.Backend;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public partial class DocumentBrowserForm : Form
    {
        /// <summary>
        /// Supplies folders, documents and document items to this dialog, and is also handed to the
        /// sort comparer and the folder popup.
        /// </summary>
        private Context _context;
        /// <summary>
        /// Holds the folders visited before the current one. Up, double-click and popup choices
        /// push onto it; Back and view-mode refreshes do not.
        /// </summary>
        private Stack<int> _folderHistory = new Stack<int>();
        /// <summary>
        /// Used by Load only when no default document is given.
        /// </summary>
        private int? _defualtFolderID;
        /// <summary>
        /// Names a document to preselect when its folder is listed. It is cleared after the first
        /// match, so later refreshes of the same folder do not select it again.
        /// </summary>
        private int? _defaultDocumentID;
        private DocumentFilter _filter;
        /// <summary>
        /// Null until the first ShowFolder call. This lets the SetViewMode call in Load skip a
        /// rebuild.
        /// </summary>
        private int? _currentFolderID;
        /// <summary>
        /// Read by both Fill methods to decide whether an item's text shows the name or the title.
        /// </summary>
        private ViewMode _viewMode;
        /// <summary>
        /// Created once per dialog and shown or hidden by OpenFolderTree.
        /// </summary>
        private FolderBrowserForm folderBrowserForm;

        public DocumentBrowserForm(Context context, DocumentFilter? filter, int? defaultFolderID,
            int? defaultDocumentID, bool isMultiSelect)
        {
            InitializeComponent();

            _context = context;
            _defaultDocumentID = defaultDocumentID;
            _defualtFolderID = defaultFolderID;
            // A null filter lists every document.
            _filter = filter == null ? DocumentFilter.All : filter.Value;
            this.listViewDocs.MultiSelect = isMultiSelect;

            // Starts sorted on column 0, ascending. Column clicks later replace this comparer.
            this.listViewDocs.ListViewItemSorter = new DocComparer(_context, 0, true);
            // Uses the main form's image list, so the ImageIndex values set in
            // FillListViewItemWithDoc point into it.
            this.listViewDocs.SmallImageList = MainFormPlus.GetFormMain().imgListView;

            folderBrowserForm = new FolderBrowserForm(_context);
            // A folder chosen in the popup is navigated to and recorded in history, just like a
            // double-click.
            folderBrowserForm.FolderSelected += new FolderSelectedHandler(folderBrowserForm_FolderSelected);
        }

        private void folderBrowserForm_FolderSelected(object sender, int folderID)
        {
            ShowFolder(folderID, true);
        }

        /// <summary>
        /// Subfolders are added first, then documents that pass the filter, and Sort then reorders
        /// them with the current comparer. The history push happens before _currentFolderID is
        /// updated, so the value pushed is the folder being left. Example: showing folder 5, then
        /// ShowFolder(8, true) leaves the stack as [5] and current as 8. Back then calls
        /// ShowFolder(5, false), so 8 is not pushed.
        /// </summary>
        private void ShowFolder(int folderID, bool shouldSaveHistory)
        {
            ProjectDS.FolderRow folder = _context.GetFolderByID(folderID);

            // A folder with no parent is shown under the project's name.
            if (folder.IsParentFolderIDNull())
            {
                this.labelFolder.Text = _context.CurrentProject.Name;
            }
            else
            {
                this.labelFolder.Text = folder.Name;
            }
            // Up is disabled at that folder, which matches the check in buttonUp_Click.
            buttonUp.Enabled = !folder.IsParentFolderIDNull();

            this.listViewDocs.Items.Clear();
            this.listViewDocs.BeginUpdate();

            try
            {
                foreach (ProjectDS.FolderRow childFolder in _context.GetSubfolders(folder.ID))
                {
                    ListViewItem itemF = new ListViewItem();
                    FillListViewItemWithFolder(itemF, childFolder);
                    listViewDocs.Items.Add(itemF);
                }

                foreach (ProjectDS.DocumentRow doc in _context.GetDocumentsInFolder(folder.ID))
                {
                    if (doc == null)
                        continue;

                    DocumentType type = Context.DocumentTypeFromInt(doc.DocumentTypeID);

                    bool include = false;
                    switch (this._filter)
                    {
                        case DocumentFilter.All:
                            include = true;
                            break;
                        case DocumentFilter.Template:
                            include = type == DocumentType.Template;
                            break;
                        case DocumentFilter.Variable:
                            include = type == DocumentType.Variable;
                            break;
                        // Matches StaticAsset documents whose lower-cased name ends in one of
                        // these extensions. For example, "Logo.PNG" matches, but an Asset named
                        // "logo.png" does not.
                        case DocumentFilter.Image:
                            string lowerName = doc.Name.ToLower();
                            include = type == DocumentType.StaticAsset &&
                                (lowerName.EndsWith(".png") ||
                                lowerName.EndsWith(".gif") ||
                                lowerName.EndsWith(".jpg") ||
                                lowerName.EndsWith(".jpeg") ||
                                lowerName.EndsWith(".bmp") ||
                                lowerName.EndsWith(".xbmp"));
                            break;
                        // Accepts every type except Template and Variable, including Condition.
                        case DocumentFilter.File:
                            include = type != DocumentType.Template &&
                                type != DocumentType.Variable;
                            break;
                    }

                    if (include)
                    {
                        ListViewItem itemDoc = new ListViewItem();
                        FillListViewItemWithDoc(itemDoc, doc);
                        listViewDocs.Items.Add(itemDoc);

                        // A default document that the filter excludes is never added, so it is
                        // never selected and the field keeps its value.
                        if (_defaultDocumentID.HasValue)
                        {
                            if (doc.ID == _defaultDocumentID.GetValueOrDefault() &&
                                _defaultDocumentID.HasValue)
                            {
                                itemDoc.Selected = true;
                                _defaultDocumentID = null;
                            }
                        }
                    }
                }
                this.listViewDocs.Sort();

            }
            finally
            {
                listViewDocs.EndUpdate();
            }
            // The first call from Load has no current folder, so it pushes nothing.
            if (shouldSaveHistory)
            {
                if (_currentFolderID.HasValue)
                {
                    _folderHistory.Push(_currentFolderID.Value);
                }
            }

            buttonBack.Enabled = _folderHistory.Count > 0;
            _currentFolderID = folderID;
        }

        private void DocumentBrowserForm_Load(object sender, EventArgs e)
        {
            int startingFolderId;
            if (_defaultDocumentID.HasValue)
            {
                // A default document takes precedence over the default folder, so the dialog opens
                // where that document can be preselected.
                startingFolderId = _context.GetDocumentByID(_defaultDocumentID.Value).FolderID;
            }
            else
            {
                if (_defualtFolderID.HasValue)
                {
                    startingFolderId = _defualtFolderID.Value;
                }
                else
                {
                    startingFolderId = _context.GetRootFolder().ID;
                }
            }

            // This runs before any folder is shown, so SetViewMode only sets the View and the list
            // is built once, by the next line.
            SetViewMode(ViewMode.Name);

            ShowFolder(startingFolderId, false);
            this.listViewDocs.Select();
        }

        /// <summary>
        /// In Title mode, the text is the folder's title, falling back to its name when the title
        /// is null or empty. The other modes show the name. Subitems are added in column order,
        /// Title then an empty Size. Tag keeps the row so handlers can tell folders from documents.
        /// </summary>
        internal void FillListViewItemWithFolder(ListViewItem item, ProjectDS.FolderRow folder)
        {
            item.SubItems.Clear();
            if (_viewMode == ViewMode.Title)
            {
                if (folder.IsTitleNull() || folder.Title == string.Empty)
                {
                    item.Text = folder.Name;
                }
                else
                {
                    item.Text = folder.Title;
                }
            }
            else
            {
                item.Text = folder.Name;
            }
            item.Tag = folder;
            item.SubItems.Add(folder.IsTitleNull() ? string.Empty : folder.Title);
            item.ImageIndex = FileIcons.ImageIndex_Folder;
            item.SubItems.Add(string.Empty);
        }

        /// <summary>
        /// In Title mode, the item text comes from doc.DocumentItemRow. The Title and Size columns
        /// come instead from the default item returned by the context.
        /// </summary>
        internal void FillListViewItemWithDoc(ListViewItem item, ProjectDS.DocumentRow doc)
        {
            item.SubItems.Clear();
            if (_viewMode == ViewMode.Title)
            {
                if (doc.DocumentItemRow.IsTitleNull() || doc.DocumentItemRow.Title == string.Empty)
                {
                    item.Text = doc.Name;
                }
                else
                {
                    item.Text = doc.DocumentItemRow.Title;
                }
            }
            else
            {
                item.Text = doc.Name;
            }

            ProjectDS.DocumentItemRow itemRow = _context.GetDefaultDocumentItem(doc.ID);
            DocumentType type = Context.DocumentTypeFromInt(doc.DocumentTypeID);

            item.Tag = doc;
            item.SubItems.Add(itemRow.IsTitleNull() ? string.Empty : itemRow.Title);

            // Types not listed here keep the item's default ImageIndex.
            switch (type)
            {
                case DocumentType.Asset:
                    item.ImageIndex = 2;
                    break;
                case DocumentType.StaticFile:
                    item.ImageIndex = 3;
                    break;
                case DocumentType.DynamicFile:
                    item.ImageIndex = 2;
                    break;
                case DocumentType.Template:
                    item.ImageIndex = FileIcons.ImageIndex_Template;
                    break;
                case DocumentType.Variable:
                    item.ImageIndex = FileIcons.ImageIndex_Variable;
                    break;
                case DocumentType.Condition:
                    item.ImageIndex = FileIcons.ImageIndex_TextVariable;
                    break;
                case DocumentType.StaticAsset:
                case DocumentType.WebResource:                    
                    // Path.GetExtension includes the dot, for example ".png" for "a.png", and
                    // FileIcons.GetIconId chooses the icon from it.
                    string ext = Path.GetExtension(doc.Name);
                    item.ImageIndex = FileIcons.GetIconId(ext);
                    break;
            }            

            item.SubItems.Add(MainFormPlus.SizeToString(itemRow.Size));
        }

        /// <summary>
        /// Returns null on Cancel. After OK, it also returns null if the first selected item is a
        /// folder or nothing is selected.
        /// </summary>
        public static ProjectDS.DocumentRow PickFile(Form parentForm, Context context, DocumentFilter? filter,
            int? defaultFolderID, int? defaultDocumentID)
        {
            DocumentBrowserForm form = new DocumentBrowserForm(context, filter, defaultFolderID, defaultDocumentID, false);

            if (form.ShowDialog(parentForm) == DialogResult.OK)
            {
                return form.GetSelectedDoc();
            }
            return null;
        }

        /// <summary>
        /// Returns null on Cancel. After OK, selected folders are dropped, so the array can be
        /// empty.
        /// </summary>
        public static ProjectDS.DocumentRow[] PickFiles(Form parentForm, Context context, DocumentFilter? filter,
            int? defaultFolderID, int? defaultDocumentID)
        {
            DocumentBrowserForm form = new DocumentBrowserForm(context, filter, defaultFolderID, defaultDocumentID, true);

            if (form.ShowDialog(parentForm) == DialogResult.OK)
            {
                return form.GetSelectedDocs();
            }
            return null;
        }

        /// <summary>
        /// Acts only when exactly one item is selected. A folder is opened with history recorded. A
        /// document sets DialogResult, which closes the modal dialog so the Pick methods can read
        /// the selection.
        /// </summary>
        private void listViewDocs_DoubleClick(object sender, EventArgs e)
        {
            if (this.listViewDocs.SelectedItems.Count == 1)
            {
                ListViewItem item = listViewDocs.SelectedItems[0];
                if (item.Tag is ProjectDS.FolderRow)
                {
                    ProjectDS.FolderRow folder = item.Tag as ProjectDS.FolderRow;
                    ShowFolder(folder.ID, true);
                }
                else if (item.Tag is ProjectDS.DocumentRow)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Moves to the parent of the current folder and records the move in history.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            if (_currentFolderID.HasValue)
            {
                ProjectDS.FolderRow folder = _context.GetFolderByID(_currentFolderID.Value);
                if (!folder.IsParentFolderIDNull())
                {
                    ShowFolder(folder.ParentFolderID, true);
                }
            }
        }

        /// <summary>
        /// The popped folder is shown without being pushed again, so repeated Back clicks walk
        /// further back through history.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (_folderHistory.Count > 0)
            {
                ShowFolder(_folderHistory.Pop(), false);
            }
        }

        private void viewTitleMenuItem_Click(object sender, EventArgs e)
        {
            SetViewMode(ViewMode.Title);
        }

        private void viewNameMenuItem_Click(object sender, EventArgs e)
        {
            SetViewMode(ViewMode.Name);
        }

        private void viewDetailsMenuItem_Click(object sender, EventArgs e)
        {
            SetViewMode(ViewMode.Details);
        }

        /// <summary>
        /// Name and Title both use List view and differ only in item text, while Details shows the
        /// columns. The current folder is rebuilt without history so the Fill methods regenerate
        /// the text.
        /// </summary>
        private void SetViewMode(ViewMode viewMode)
        {
            _viewMode = viewMode;
            switch (viewMode)
            {
                case ViewMode.Name:
                    listViewDocs.View = View.List;
                    break;
                case ViewMode.Title:
                    listViewDocs.View = View.List;
                    break;
                case ViewMode.Details:
                    listViewDocs.View = View.Details;
                    break;
            }

            if (_currentFolderID.HasValue)
            {
                ShowFolder(_currentFolderID.Value, false);
            }
        }		

        private void buttonView_Click(object sender, EventArgs e)
        {
            // Opens the menu just below the button, offset 3 pixels right and 20 down.
            contextMenuView.Show(buttonView, 3, 20);
        }

        private void folderMenuItem_Click(object sender, EventArgs e)
        {
            // Expects the menu item's Tag to hold an int folder ID.
            int folderID = (int)(sender as ToolStripMenuItem).Tag;
            ShowFolder(folderID, true);
        }

        private void textFolder_MouseDown(object sender, MouseEventArgs e)
        {
            OpenFolderTree();
        }

        private void textFolder_MouseClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Looks only at the first selected item.
        /// </summary>
        private ProjectDS.DocumentRow GetSelectedDoc()
        {
            if (listViewDocs.SelectedItems.Count == 0)
            {
                return null;
            }

            object tag = listViewDocs.SelectedItems[0].Tag;
            return tag as ProjectDS.DocumentRow;
        }

        private ProjectDS.DocumentRow[] GetSelectedDocs()
        {
            List<ProjectDS.DocumentRow> items = new List<ProjectDS.DocumentRow>();
            foreach (ListViewItem item in listViewDocs.SelectedItems)
            {
                ProjectDS.DocumentRow doc = item.Tag as ProjectDS.DocumentRow;
                if (doc != null)
                    items.Add(doc);
            }
            return items.ToArray();
        }

        /// <summary>
        /// Clicking the column that is already sorted reverses its direction, and clicking any
        /// other column sorts it ascending. Example: sorted on column 0 ascending, clicking Name
        /// gives descending, then clicking Size gives column 2 ascending.
        /// </summary>
        private void listViewDocs_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            bool asc = true;
            if (this.listViewDocs.ListViewItemSorter is DocComparer &&
                ((DocComparer)this.listViewDocs.ListViewItemSorter).Column == e.Column)
            {
                asc = !((DocComparer)this.listViewDocs.ListViewItemSorter).SortAsc;
            }

            this.listViewDocs.ListViewItemSorter = new DocComparer(_context, e.Column, asc);
            this.listViewDocs.Sort();
        }

        private void labelFolder_Click(object sender, EventArgs e)
        {
            OpenFolderTree();
        }

        /// <summary>
        /// Works as a toggle, so calling it while the popup is visible hides it. Otherwise the
        /// popup is placed in screen coordinates just under textFolder, as wide as textFolder and
        /// 110 pixels shorter than the dialog. It is owned by this form and opened on the current
        /// folder.
        /// </summary>
        private void OpenFolderTree()
        {
            if (folderBrowserForm.Visible)
            {
                folderBrowserForm.Hide();
                return;
            }

            folderBrowserForm.StartPosition = FormStartPosition.Manual;            
            Point p = new Point(textFolder.Left, textFolder.Top + textFolder.Height);

            folderBrowserForm.Location = this.PointToScreen(p);
            folderBrowserForm.Width = textFolder.Width;
            folderBrowserForm.Height = this.Height - 110;

            folderBrowserForm.Show(this, _currentFolderID);
        }

        private void pictureBoxFolder_MouseDown(object sender, MouseEventArgs e)
        {
            OpenFolderTree();
        }

        private void pictureBoxDropDown_MouseDown(object sender, MouseEventArgs e)
        {
            OpenFolderTree();
        }
    }
}
