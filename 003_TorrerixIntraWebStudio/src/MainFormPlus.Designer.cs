namespace Torrerix.IntraWeb.Studio
{
    partial class MainFormPlus
    {
        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.ImageList imgListView;
        private DevComponents.DotNetBar.RibbonControl ribbonControl1;
        private DevComponents.DotNetBar.RibbonTabItem rbbntabProject;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanelProject;
        private DevComponents.DotNetBar.RibbonBar ribbonBarRepository;
        private DevComponents.DotNetBar.ButtonItem butnOpenRepo;
        private DevComponents.DotNetBar.ButtonItem butnFixRepo;
        private DevComponents.DotNetBar.ButtonItem itemExit;
        private DevComponents.DotNetBar.RibbonBar ribbonBar2;
        private DevComponents.DotNetBar.ButtonItem itemNewProject;
        private DevComponents.DotNetBar.ButtonItem itemOpenProject;
        private DevComponents.DotNetBar.ButtonItem itemProjectProperties;
        private DevComponents.DotNetBar.ButtonItem butnProjectManager;
        private DevComponents.DotNetBar.ButtonItem itemLanguages;
        private DevComponents.DotNetBar.ButtonItem buttonRoles;
        private DevComponents.DotNetBar.RibbonTabItem rbbntabFolder;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanelFolder;
        private DevComponents.DotNetBar.RibbonBar ribbonBarFolder;
        private DevComponents.DotNetBar.ButtonItem itemNewFolder2;
        private DevComponents.DotNetBar.ButtonItem itemDeleteFolder2;
        private DevComponents.DotNetBar.ButtonItem buttonFolderProperties;
        private DevComponents.DotNetBar.ButtonItem itemReorder;
        private DevComponents.DotNetBar.ButtonItem itemRefreshFolders2;
        private DevComponents.DotNetBar.ButtonItem itemMoveToDifferentProject2;
        private DevComponents.DotNetBar.ButtonItem itemViewFolder;
        private DevComponents.DotNetBar.RibbonTabItem rbbntabDocument;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanelDocument;
        private DevComponents.DotNetBar.RibbonBar ribbonBarDocument;
        private DevComponents.DotNetBar.ButtonItem itemNewItem2;
        private DevComponents.DotNetBar.ButtonItem itemInsertFromFile2;
        private DevComponents.DotNetBar.ButtonItem itemEdit2;
        private DevComponents.DotNetBar.ButtonItem itemDelete2;
        private DevComponents.DotNetBar.ButtonItem itemProperties2;
        private DevComponents.DotNetBar.ButtonItem itemCopyDocument2;
        private DevComponents.DotNetBar.ButtonItem itemCopyIWSIdentifier2;
        private DevComponents.DotNetBar.ButtonItem itemRefreshDocuments2;
        private DevComponents.DotNetBar.ButtonItem itemDisplayHiddenDocs;
        private DevComponents.DotNetBar.ButtonItem buttonViewDoc;
        private DevComponents.DotNetBar.RibbonBar ribbonBarFilter;
        private DevComponents.DotNetBar.TextBoxItem textFilterName;
        private DevComponents.DotNetBar.ButtonItem butnFilterApply;
        private DevComponents.DotNetBar.ButtonItem butnFilterClear;
        private DevComponents.DotNetBar.RibbonTabItem rbbntabPublish;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanelPublish;
        private DevComponents.DotNetBar.RibbonBar ribbonBarPublish;
        private DevComponents.DotNetBar.ButtonItem itemPublish;
        private DevComponents.DotNetBar.ButtonItem itemPublishSelected;
        private DevComponents.DotNetBar.ButtonItem itemPublishAllDocuments;
        private DevComponents.DotNetBar.ButtonItem itemPublishAllFiles;
        private DevComponents.DotNetBar.ButtonItem itemPublishingAdvanced;
        private DevComponents.DotNetBar.ButtonItem itemPublishingLocations;
        private DevComponents.DotNetBar.ButtonItem itemRelink;
        private DevComponents.DotNetBar.ButtonItem itemView2;
        private DevComponents.DotNetBar.RibbonTabItem rbbntabTools;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanelTools;
        private DevComponents.DotNetBar.RibbonBar ribbonBarTools;
        private DevComponents.DotNetBar.ButtonItem itemUserSettings;
        private DevComponents.DotNetBar.ButtonItem butnUserManager;
        private DevComponents.DotNetBar.ButtonItem itemOptions;
        private DevComponents.DotNetBar.ButtonItem butnExternalEditors;
        private DevComponents.DotNetBar.ButtonItem itemReplaceTemplate;
        private DevComponents.DotNetBar.RibbonTabItem rbbntabHelp;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanelHelp;
        private DevComponents.DotNetBar.RibbonBar ribbonBarHelp;
        private DevComponents.DotNetBar.ButtonItem itemHelpContents;
        private DevComponents.DotNetBar.ButtonItem itemTipOfTheDay;
        private DevComponents.DotNetBar.ButtonItem itemStudioHome;
        private DevComponents.DotNetBar.ButtonItem itemRegister;
        private DevComponents.DotNetBar.ButtonItem itemCheckForUpdates;
        private DevComponents.DotNetBar.ButtonItem itemAbout;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        private DevComponents.DotNetBar.ButtonItem contextMenuDocument;
        private DevComponents.DotNetBar.ButtonItem itemNewItem;
        private DevComponents.DotNetBar.ButtonItem itemInsertFromFile;
        private DevComponents.DotNetBar.ButtonItem itemEdit;
        private DevComponents.DotNetBar.ButtonItem itemEditExternal;
        private DevComponents.DotNetBar.ButtonItem itemShellEdit;
        private DevComponents.DotNetBar.ButtonItem itemCheckIn;
        private DevComponents.DotNetBar.ButtonItem itemUnlock;
        private DevComponents.DotNetBar.ButtonItem itemForceUnlock;
        private DevComponents.DotNetBar.ButtonItem itemDelete;
        private DevComponents.DotNetBar.ButtonItem itemRename;
        private DevComponents.DotNetBar.ButtonItem itemSetTemplate;
        private DevComponents.DotNetBar.ButtonItem itemType;
        private DevComponents.DotNetBar.ButtonItem itemTypeHTML;
        private DevComponents.DotNetBar.ButtonItem itemTypeTemplate;
        private DevComponents.DotNetBar.ButtonItem itemTypeVariable;
        private DevComponents.DotNetBar.ButtonItem itemTypeTextVariable;
        private DevComponents.DotNetBar.ButtonItem itemTypeBinary;
        private DevComponents.DotNetBar.ButtonItem itemTypeManagedDocument;
        private DevComponents.DotNetBar.ButtonItem itemTypeOther;
        private DevComponents.DotNetBar.ButtonItem itemCopyDocument;
        private DevComponents.DotNetBar.ButtonItem itemCopyIWSIdentifier;
        private DevComponents.DotNetBar.ButtonItem itemMarkForPublishing;
        private DevComponents.DotNetBar.ButtonItem itemViewDocContext;
        private DevComponents.DotNetBar.ButtonItem itemView;
        private DevComponents.DotNetBar.ButtonItem itemViewDetails;
        private DevComponents.DotNetBar.ButtonItem itemViewList;
        private DevComponents.DotNetBar.ButtonItem itemViewSmallIcons;
        private DevComponents.DotNetBar.ButtonItem itemViewLargeIcons;
        private DevComponents.DotNetBar.ButtonItem itemRefreshDocuments;
        private DevComponents.DotNetBar.ButtonItem itemProperties;
        private DevComponents.DotNetBar.ButtonItem contextMenuFolder;
        private DevComponents.DotNetBar.ButtonItem itemNewFolder;
        private DevComponents.DotNetBar.ButtonItem itemDeleteFolder;
        private DevComponents.DotNetBar.ButtonItem itemRenameFolder;
        private DevComponents.DotNetBar.ButtonItem itemRefreshFolders;
        private DevComponents.DotNetBar.ButtonItem itemMarkFolderModified;
        private DevComponents.DotNetBar.ButtonItem itemMoveToDifferentProject;
        private DevComponents.DotNetBar.ButtonItem itemOpenProjectInBrowser;
        private DevComponents.DotNetBar.ButtonItem itemViewFolder2;
        private DevComponents.DotNetBar.ButtonItem itemApplySkin;
        private DevComponents.DotNetBar.ButtonItem itemExportSkin;
        private DevComponents.DotNetBar.ButtonItem itemImportSkin;
        private DevComponents.DotNetBar.ButtonItem itemSkinProperties;
        private DevComponents.DotNetBar.ButtonItem itemFolderProperties;
        private DevComponents.DotNetBar.ButtonItem contextMenuLanguage;
        private DevComponents.DotNetBar.ButtonItem itemAddLanguage;
        private DevComponents.DotNetBar.ButtonItem itemRemoveLanguage;
        private DevComponents.DotNetBar.ButtonItem itemSetAsDefault;
        private DevComponents.DotNetBar.ButtonItem itemMarkCurrent;
        private DevComponents.DotNetBar.ButtonItem itemMarkOutOfDate;
        private DevComponents.DotNetBar.ButtonItem itemLanguageProperties;
        private System.Windows.Forms.TreeView tvFolders;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ListView lvFiles;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnTitle;
        private System.Windows.Forms.ColumnHeader columnType;
        private System.Windows.Forms.ColumnHeader columnSize;
        private System.Windows.Forms.ColumnHeader columnModified;
        private System.Windows.Forms.ColumnHeader columnLockedBy;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.ListView lvLanguages;
        private System.Windows.Forms.ColumnHeader columnLanguage;
        private System.Windows.Forms.ColumnHeader columnLanguageTitle;
        private System.Windows.Forms.ColumnHeader columnLanguageSize;
        private System.Windows.Forms.ColumnHeader columnLanguageModified;
        private System.Windows.Forms.ColumnHeader columnLanguageLockedBy;
        private System.Windows.Forms.Panel panelBlogs;
        private DevComponents.DotNetBar.Bar barBlogs;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imgListView = new System.Windows.Forms.ImageList(this.components);
            this.ribbonControl1 = new DevComponents.DotNetBar.RibbonControl();
            this.rbbntabProject = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonPanelProject = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBarRepository = new DevComponents.DotNetBar.RibbonBar();
            this.butnOpenRepo = new DevComponents.DotNetBar.ButtonItem();
            this.butnFixRepo = new DevComponents.DotNetBar.ButtonItem();
            this.itemExit = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar2 = new DevComponents.DotNetBar.RibbonBar();
            this.itemNewProject = new DevComponents.DotNetBar.ButtonItem();
            this.itemOpenProject = new DevComponents.DotNetBar.ButtonItem();
            this.itemProjectProperties = new DevComponents.DotNetBar.ButtonItem();
            this.butnProjectManager = new DevComponents.DotNetBar.ButtonItem();
            this.itemLanguages = new DevComponents.DotNetBar.ButtonItem();
            this.buttonRoles = new DevComponents.DotNetBar.ButtonItem();
            this.rbbntabFolder = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonPanelFolder = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBarFolder = new DevComponents.DotNetBar.RibbonBar();
            this.itemNewFolder2 = new DevComponents.DotNetBar.ButtonItem();
            this.itemDeleteFolder2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonFolderProperties = new DevComponents.DotNetBar.ButtonItem();
            this.itemReorder = new DevComponents.DotNetBar.ButtonItem();
            this.itemRefreshFolders2 = new DevComponents.DotNetBar.ButtonItem();
            this.itemMoveToDifferentProject2 = new DevComponents.DotNetBar.ButtonItem();
            this.itemViewFolder = new DevComponents.DotNetBar.ButtonItem();
            this.rbbntabDocument = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonPanelDocument = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBarDocument = new DevComponents.DotNetBar.RibbonBar();
            this.itemNewItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.itemInsertFromFile2 = new DevComponents.DotNetBar.ButtonItem();
            this.itemEdit2 = new DevComponents.DotNetBar.ButtonItem();
            this.itemDelete2 = new DevComponents.DotNetBar.ButtonItem();
            this.itemProperties2 = new DevComponents.DotNetBar.ButtonItem();
            this.itemCopyDocument2 = new DevComponents.DotNetBar.ButtonItem();
            this.itemCopyIWSIdentifier2 = new DevComponents.DotNetBar.ButtonItem();
            this.itemRefreshDocuments2 = new DevComponents.DotNetBar.ButtonItem();
            this.itemDisplayHiddenDocs = new DevComponents.DotNetBar.ButtonItem();
            this.buttonViewDoc = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBarFilter = new DevComponents.DotNetBar.RibbonBar();
            this.textFilterName = new DevComponents.DotNetBar.TextBoxItem();
            this.butnFilterApply = new DevComponents.DotNetBar.ButtonItem();
            this.butnFilterClear = new DevComponents.DotNetBar.ButtonItem();
            this.rbbntabPublish = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonPanelPublish = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBarPublish = new DevComponents.DotNetBar.RibbonBar();
            this.itemPublish = new DevComponents.DotNetBar.ButtonItem();
            this.itemPublishSelected = new DevComponents.DotNetBar.ButtonItem();
            this.itemPublishAllDocuments = new DevComponents.DotNetBar.ButtonItem();
            this.itemPublishAllFiles = new DevComponents.DotNetBar.ButtonItem();
            this.itemPublishingAdvanced = new DevComponents.DotNetBar.ButtonItem();
            this.itemPublishingLocations = new DevComponents.DotNetBar.ButtonItem();
            this.itemRelink = new DevComponents.DotNetBar.ButtonItem();
            this.itemView2 = new DevComponents.DotNetBar.ButtonItem();
            this.rbbntabTools = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonPanelTools = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBarTools = new DevComponents.DotNetBar.RibbonBar();
            this.itemUserSettings = new DevComponents.DotNetBar.ButtonItem();
            this.butnUserManager = new DevComponents.DotNetBar.ButtonItem();
            this.itemOptions = new DevComponents.DotNetBar.ButtonItem();
            this.butnExternalEditors = new DevComponents.DotNetBar.ButtonItem();
            this.itemReplaceTemplate = new DevComponents.DotNetBar.ButtonItem();
            this.rbbntabHelp = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonPanelHelp = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBarHelp = new DevComponents.DotNetBar.RibbonBar();
            this.itemHelpContents = new DevComponents.DotNetBar.ButtonItem();
            this.itemTipOfTheDay = new DevComponents.DotNetBar.ButtonItem();
            this.itemStudioHome = new DevComponents.DotNetBar.ButtonItem();
            this.itemRegister = new DevComponents.DotNetBar.ButtonItem();
            this.itemCheckForUpdates = new DevComponents.DotNetBar.ButtonItem();
            this.itemAbout = new DevComponents.DotNetBar.ButtonItem();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.contextMenuDocument = new DevComponents.DotNetBar.ButtonItem();
            this.itemNewItem = new DevComponents.DotNetBar.ButtonItem();
            this.itemInsertFromFile = new DevComponents.DotNetBar.ButtonItem();
            this.itemEdit = new DevComponents.DotNetBar.ButtonItem();
            this.itemEditExternal = new DevComponents.DotNetBar.ButtonItem();
            this.itemShellEdit = new DevComponents.DotNetBar.ButtonItem();
            this.itemCheckIn = new DevComponents.DotNetBar.ButtonItem();
            this.itemUnlock = new DevComponents.DotNetBar.ButtonItem();
            this.itemForceUnlock = new DevComponents.DotNetBar.ButtonItem();
            this.itemDelete = new DevComponents.DotNetBar.ButtonItem();
            this.itemRename = new DevComponents.DotNetBar.ButtonItem();
            this.itemSetTemplate = new DevComponents.DotNetBar.ButtonItem();
            this.itemType = new DevComponents.DotNetBar.ButtonItem();
            this.itemTypeHTML = new DevComponents.DotNetBar.ButtonItem();
            this.itemTypeTemplate = new DevComponents.DotNetBar.ButtonItem();
            this.itemTypeVariable = new DevComponents.DotNetBar.ButtonItem();
            this.itemTypeTextVariable = new DevComponents.DotNetBar.ButtonItem();
            this.itemTypeBinary = new DevComponents.DotNetBar.ButtonItem();
            this.itemTypeManagedDocument = new DevComponents.DotNetBar.ButtonItem();
            this.itemTypeOther = new DevComponents.DotNetBar.ButtonItem();
            this.itemCopyDocument = new DevComponents.DotNetBar.ButtonItem();
            this.itemCopyIWSIdentifier = new DevComponents.DotNetBar.ButtonItem();
            this.itemMarkForPublishing = new DevComponents.DotNetBar.ButtonItem();
            this.itemViewDocContext = new DevComponents.DotNetBar.ButtonItem();
            this.itemView = new DevComponents.DotNetBar.ButtonItem();
            this.itemViewDetails = new DevComponents.DotNetBar.ButtonItem();
            this.itemViewList = new DevComponents.DotNetBar.ButtonItem();
            this.itemViewSmallIcons = new DevComponents.DotNetBar.ButtonItem();
            this.itemViewLargeIcons = new DevComponents.DotNetBar.ButtonItem();
            this.itemRefreshDocuments = new DevComponents.DotNetBar.ButtonItem();
            this.itemProperties = new DevComponents.DotNetBar.ButtonItem();
            this.contextMenuFolder = new DevComponents.DotNetBar.ButtonItem();
            this.itemNewFolder = new DevComponents.DotNetBar.ButtonItem();
            this.itemDeleteFolder = new DevComponents.DotNetBar.ButtonItem();
            this.itemRenameFolder = new DevComponents.DotNetBar.ButtonItem();
            this.itemRefreshFolders = new DevComponents.DotNetBar.ButtonItem();
            this.itemMarkFolderModified = new DevComponents.DotNetBar.ButtonItem();
            this.itemMoveToDifferentProject = new DevComponents.DotNetBar.ButtonItem();
            this.itemOpenProjectInBrowser = new DevComponents.DotNetBar.ButtonItem();
            this.itemViewFolder2 = new DevComponents.DotNetBar.ButtonItem();
            this.itemApplySkin = new DevComponents.DotNetBar.ButtonItem();
            this.itemExportSkin = new DevComponents.DotNetBar.ButtonItem();
            this.itemImportSkin = new DevComponents.DotNetBar.ButtonItem();
            this.itemSkinProperties = new DevComponents.DotNetBar.ButtonItem();
            this.itemFolderProperties = new DevComponents.DotNetBar.ButtonItem();
            this.contextMenuLanguage = new DevComponents.DotNetBar.ButtonItem();
            this.itemAddLanguage = new DevComponents.DotNetBar.ButtonItem();
            this.itemRemoveLanguage = new DevComponents.DotNetBar.ButtonItem();
            this.itemSetAsDefault = new DevComponents.DotNetBar.ButtonItem();
            this.itemMarkCurrent = new DevComponents.DotNetBar.ButtonItem();
            this.itemMarkOutOfDate = new DevComponents.DotNetBar.ButtonItem();
            this.itemLanguageProperties = new DevComponents.DotNetBar.ButtonItem();
            this.tvFolders = new System.Windows.Forms.TreeView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lvFiles = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnTitle = new System.Windows.Forms.ColumnHeader();
            this.columnType = new System.Windows.Forms.ColumnHeader();
            this.columnSize = new System.Windows.Forms.ColumnHeader();
            this.columnModified = new System.Windows.Forms.ColumnHeader();
            this.columnLockedBy = new System.Windows.Forms.ColumnHeader();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.lvLanguages = new System.Windows.Forms.ListView();
            this.columnLanguage = new System.Windows.Forms.ColumnHeader();
            this.columnLanguageTitle = new System.Windows.Forms.ColumnHeader();
            this.columnLanguageSize = new System.Windows.Forms.ColumnHeader();
            this.columnLanguageModified = new System.Windows.Forms.ColumnHeader();
            this.columnLanguageLockedBy = new System.Windows.Forms.ColumnHeader();
            this.panelBlogs = new System.Windows.Forms.Panel();
            this.barBlogs = new DevComponents.DotNetBar.Bar();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.ribbonControl1.SuspendLayout();
            this.ribbonPanelProject.SuspendLayout();
            this.ribbonPanelFolder.SuspendLayout();
            this.ribbonPanelDocument.SuspendLayout();
            this.ribbonPanelPublish.SuspendLayout();
            this.ribbonPanelTools.SuspendLayout();
            this.ribbonPanelHelp.SuspendLayout();
            this.panelBlogs.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgListView
            // 
            this.imgListView.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgListView.ImageSize = new System.Drawing.Size(16, 16);
            // One placeholder per FileIcons.ImageIndex_* slot (0 to 9).
            for (int i = 0; i < 10; i++)
                this.imgListView.Images.Add(global::Torrerix.IntraWeb.Studio.Properties.Resources.FileTypeImage);
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.Controls.Add(this.ribbonPanelProject);
            this.ribbonControl1.Controls.Add(this.ribbonPanelFolder);
            this.ribbonControl1.Controls.Add(this.ribbonPanelDocument);
            this.ribbonControl1.Controls.Add(this.ribbonPanelPublish);
            this.ribbonControl1.Controls.Add(this.ribbonPanelTools);
            this.ribbonControl1.Controls.Add(this.ribbonPanelHelp);
            this.ribbonControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonControl1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.rbbntabProject, this.rbbntabFolder, this.rbbntabDocument, this.rbbntabPublish, this.rbbntabTools, this.rbbntabHelp});
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Size = new System.Drawing.Size(1000, 102);
            this.ribbonControl1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonControl1.TabIndex = 0;
            // 
            // rbbntabProject
            // 
            this.rbbntabProject.Name = "rbbntabProject";
            this.rbbntabProject.Panel = this.ribbonPanelProject;
            this.rbbntabProject.Text = "Project";
            // 
            // ribbonPanelProject
            // 
            this.ribbonPanelProject.Controls.Add(this.ribbonBar2);
            this.ribbonPanelProject.Controls.Add(this.ribbonBarRepository);
            this.ribbonPanelProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanelProject.Name = "ribbonPanelProject";
            this.ribbonPanelProject.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanelProject.Visible = false;
            // 
            // ribbonBarRepository
            // 
            this.ribbonBarRepository.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBarRepository.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.butnOpenRepo, this.butnFixRepo, this.itemExit});
            this.ribbonBarRepository.Name = "ribbonBarRepository";
            this.ribbonBarRepository.Size = new System.Drawing.Size(260, 74);
            this.ribbonBarRepository.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarRepository.Text = "Repository";
            this.butnOpenRepo.Name = "butnOpenRepo";
            this.butnOpenRepo.Text = "Open Repository";
            this.butnOpenRepo.Click += new System.EventHandler(this.butnOpenRepo_Click);
            this.butnFixRepo.Name = "butnFixRepo";
            this.butnFixRepo.Text = "Fix Repository";
            this.butnFixRepo.Click += new System.EventHandler(this.butnFixRepo_Click);
            this.itemExit.Name = "itemExit";
            this.itemExit.Text = "Exit";
            this.itemExit.Click += new System.EventHandler(this.itemExit_Click);
            // 
            // ribbonBar2
            // 
            this.ribbonBar2.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemNewProject, this.itemOpenProject, this.itemProjectProperties, this.butnProjectManager, this.itemLanguages, this.buttonRoles});
            this.ribbonBar2.Name = "ribbonBar2";
            this.ribbonBar2.Size = new System.Drawing.Size(420, 74);
            this.ribbonBar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar2.Text = "Web Site";
            this.ribbonBar2.Click += new System.EventHandler(this.ribbonBar2_Click);
            this.itemNewProject.Name = "itemNewProject";
            this.itemNewProject.Text = "New";
            this.itemNewProject.Click += new System.EventHandler(this.itemNewProject_Click);
            this.itemOpenProject.Name = "itemOpenProject";
            this.itemOpenProject.Text = "Open";
            this.itemOpenProject.Click += new System.EventHandler(this.itemOpenProject_Click);
            this.itemProjectProperties.Name = "itemProjectProperties";
            this.itemProjectProperties.Text = "Properties";
            this.itemProjectProperties.Click += new System.EventHandler(this.itemProjectProperties_Click);
            this.butnProjectManager.Name = "butnProjectManager";
            this.butnProjectManager.Text = "Manager";
            this.butnProjectManager.Click += new System.EventHandler(this.butnProjectManager_Click);
            this.itemLanguages.Name = "itemLanguages";
            this.itemLanguages.Text = "Languages";
            this.itemLanguages.Click += new System.EventHandler(this.itemLanguages_Click);
            this.buttonRoles.Name = "buttonRoles";
            this.buttonRoles.Text = "Roles";
            this.buttonRoles.Click += new System.EventHandler(this.buttonRoles_Click);
            // 
            // rbbntabFolder
            // 
            this.rbbntabFolder.Name = "rbbntabFolder";
            this.rbbntabFolder.Panel = this.ribbonPanelFolder;
            this.rbbntabFolder.Text = "Folder";
            this.rbbntabFolder.Click += new System.EventHandler(this.rbbntabFolder_Click);
            // 
            // ribbonPanelFolder
            // 
            this.ribbonPanelFolder.Controls.Add(this.ribbonBarFolder);
            this.ribbonPanelFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanelFolder.Name = "ribbonPanelFolder";
            this.ribbonPanelFolder.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanelFolder.Visible = false;
            // 
            // ribbonBarFolder
            // 
            this.ribbonBarFolder.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBarFolder.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemNewFolder2, this.itemDeleteFolder2, this.buttonFolderProperties, this.itemReorder, this.itemRefreshFolders2, this.itemMoveToDifferentProject2, this.itemViewFolder});
            this.ribbonBarFolder.Name = "ribbonBarFolder";
            this.ribbonBarFolder.Size = new System.Drawing.Size(560, 74);
            this.ribbonBarFolder.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarFolder.Text = "Folder";
            this.itemNewFolder2.Name = "itemNewFolder2";
            this.itemNewFolder2.Text = "New Folder";
            this.itemNewFolder2.Click += new System.EventHandler(this.itemNewFolder_Click);
            this.itemDeleteFolder2.Name = "itemDeleteFolder2";
            this.itemDeleteFolder2.Text = "Delete";
            this.itemDeleteFolder2.Click += new System.EventHandler(this.itemDeleteFolder_Click);
            this.buttonFolderProperties.Name = "buttonFolderProperties";
            this.buttonFolderProperties.Text = "Properties";
            this.buttonFolderProperties.Click += new System.EventHandler(this.buttonFolderProperties_Click);
            this.itemReorder.Name = "itemReorder";
            this.itemReorder.Text = "Reorder";
            this.itemReorder.Click += new System.EventHandler(this.itemReorder_Click);
            this.itemRefreshFolders2.Name = "itemRefreshFolders2";
            this.itemRefreshFolders2.Text = "Refresh";
            this.itemRefreshFolders2.Click += new System.EventHandler(this.itemRefreshFolders_Click);
            this.itemMoveToDifferentProject2.Name = "itemMoveToDifferentProject2";
            this.itemMoveToDifferentProject2.Text = "Move to Web Site";
            this.itemMoveToDifferentProject2.Click += new System.EventHandler(this.itemMoveToDifferentProject_Click);
            this.itemViewFolder.Name = "itemViewFolder";
            this.itemViewFolder.Text = "View";
            this.itemViewFolder.Click += new System.EventHandler(this.itemViewFolder_Click);
            // 
            // rbbntabDocument
            // 
            this.rbbntabDocument.Name = "rbbntabDocument";
            this.rbbntabDocument.Panel = this.ribbonPanelDocument;
            this.rbbntabDocument.Text = "Document";
            // 
            // ribbonPanelDocument
            // 
            this.ribbonPanelDocument.Controls.Add(this.ribbonBarFilter);
            this.ribbonPanelDocument.Controls.Add(this.ribbonBarDocument);
            this.ribbonPanelDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanelDocument.Name = "ribbonPanelDocument";
            this.ribbonPanelDocument.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanelDocument.Visible = false;
            // 
            // ribbonBarDocument
            // 
            this.ribbonBarDocument.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBarDocument.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemNewItem2, this.itemInsertFromFile2, this.itemEdit2, this.itemDelete2, this.itemProperties2, this.itemCopyDocument2, this.itemCopyIWSIdentifier2, this.itemRefreshDocuments2, this.itemDisplayHiddenDocs, this.buttonViewDoc});
            this.ribbonBarDocument.Name = "ribbonBarDocument";
            this.ribbonBarDocument.Size = new System.Drawing.Size(560, 74);
            this.ribbonBarDocument.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarDocument.Text = "Document";
            this.itemNewItem2.Name = "itemNewItem2";
            this.itemNewItem2.Text = "New";
            this.itemNewItem2.Click += new System.EventHandler(this.itemNewItem_Click);
            this.itemInsertFromFile2.Name = "itemInsertFromFile2";
            this.itemInsertFromFile2.Text = "Insert from File";
            this.itemInsertFromFile2.Click += new System.EventHandler(this.itemInsertFromFile_Click);
            this.itemEdit2.Name = "itemEdit2";
            this.itemEdit2.Text = "Edit";
            this.itemEdit2.Click += new System.EventHandler(this.itemEdit_Click);
            this.itemDelete2.Name = "itemDelete2";
            this.itemDelete2.Text = "Delete";
            this.itemDelete2.Click += new System.EventHandler(this.itemDelete_Click);
            this.itemProperties2.Name = "itemProperties2";
            this.itemProperties2.Text = "Properties";
            this.itemProperties2.Click += new System.EventHandler(this.itemProperties_Click);
            this.itemCopyDocument2.Name = "itemCopyDocument2";
            this.itemCopyDocument2.Text = "Copy";
            this.itemCopyDocument2.Click += new System.EventHandler(this.itemCopyDocument_Click);
            this.itemCopyIWSIdentifier2.Name = "itemCopyIWSIdentifier2";
            this.itemCopyIWSIdentifier2.Text = "Copy Identifier";
            this.itemCopyIWSIdentifier2.Click += new System.EventHandler(this.itemCopyIWSIdentifier_Click);
            this.itemRefreshDocuments2.Name = "itemRefreshDocuments2";
            this.itemRefreshDocuments2.Text = "Refresh";
            this.itemRefreshDocuments2.Click += new System.EventHandler(this.itemRefreshDocuments_Click);
            this.itemDisplayHiddenDocs.Name = "itemDisplayHiddenDocs";
            this.itemDisplayHiddenDocs.Text = "Show Hidden";
            this.itemDisplayHiddenDocs.Click += new System.EventHandler(this.itemDisplayHiddenDocs_Click);
            this.buttonViewDoc.Name = "buttonViewDoc";
            this.buttonViewDoc.Text = "View";
            this.buttonViewDoc.Click += new System.EventHandler(this.buttonView_Click);
            // 
            // ribbonBarFilter
            // 
            this.ribbonBarFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBarFilter.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.textFilterName, this.butnFilterApply, this.butnFilterClear});
            this.ribbonBarFilter.Name = "ribbonBarFilter";
            this.ribbonBarFilter.Size = new System.Drawing.Size(300, 74);
            this.ribbonBarFilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarFilter.Text = "Filter";
            this.textFilterName.Name = "textFilterName";
            this.textFilterName.Text = "Name:";
            this.textFilterName.TextBoxWidth = 140;
            this.textFilterName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textFilterName_KeyPress);
            this.butnFilterApply.Name = "butnFilterApply";
            this.butnFilterApply.Text = "Apply";
            this.butnFilterApply.Click += new System.EventHandler(this.butnFilterApply_Click);
            this.butnFilterClear.Name = "butnFilterClear";
            this.butnFilterClear.Text = "Clear";
            this.butnFilterClear.Click += new System.EventHandler(this.buttonItem25_Click);
            // 
            // rbbntabPublish
            // 
            this.rbbntabPublish.Name = "rbbntabPublish";
            this.rbbntabPublish.Panel = this.ribbonPanelPublish;
            this.rbbntabPublish.Text = "Publish";
            // 
            // ribbonPanelPublish
            // 
            this.ribbonPanelPublish.Controls.Add(this.ribbonBarPublish);
            this.ribbonPanelPublish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanelPublish.Name = "ribbonPanelPublish";
            this.ribbonPanelPublish.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanelPublish.Visible = false;
            // 
            // ribbonBarPublish
            // 
            this.ribbonBarPublish.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBarPublish.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemPublish, this.itemPublishSelected, this.itemPublishAllDocuments, this.itemPublishAllFiles, this.itemPublishingAdvanced, this.itemPublishingLocations, this.itemRelink, this.itemView2});
            this.ribbonBarPublish.Name = "ribbonBarPublish";
            this.ribbonBarPublish.Size = new System.Drawing.Size(600, 74);
            this.ribbonBarPublish.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarPublish.Text = "Publish";
            this.itemPublish.Name = "itemPublish";
            this.itemPublish.Text = "Publish";
            this.itemPublish.Click += new System.EventHandler(this.itemPublish_Click);
            this.itemPublishSelected.Name = "itemPublishSelected";
            this.itemPublishSelected.Text = "Publish Selected";
            this.itemPublishSelected.Click += new System.EventHandler(this.itemPublishSelected_Click);
            this.itemPublishAllDocuments.Name = "itemPublishAllDocuments";
            this.itemPublishAllDocuments.Text = "All Documents";
            this.itemPublishAllDocuments.Click += new System.EventHandler(this.itemPublishAllDocuments_Click);
            this.itemPublishAllFiles.Name = "itemPublishAllFiles";
            this.itemPublishAllFiles.Text = "All Files";
            this.itemPublishAllFiles.Click += new System.EventHandler(this.itemPublishAllFiles_Click);
            this.itemPublishingAdvanced.Name = "itemPublishingAdvanced";
            this.itemPublishingAdvanced.Text = "Advanced";
            this.itemPublishingAdvanced.Click += new System.EventHandler(this.itemPublishingAdvanced_Click);
            this.itemPublishingLocations.Name = "itemPublishingLocations";
            this.itemPublishingLocations.Text = "Locations";
            this.itemPublishingLocations.Click += new System.EventHandler(this.itemPublishingLocations_Click);
            this.itemRelink.Name = "itemRelink";
            this.itemRelink.Text = "Relink";
            this.itemRelink.Click += new System.EventHandler(this.itemRelink_Click);
            this.itemView2.Name = "itemView2";
            this.itemView2.Text = "View Document";
            this.itemView2.Click += new System.EventHandler(this.itemView2_Click);
            // 
            // rbbntabTools
            // 
            this.rbbntabTools.Name = "rbbntabTools";
            this.rbbntabTools.Panel = this.ribbonPanelTools;
            this.rbbntabTools.Text = "Tools";
            // 
            // ribbonPanelTools
            // 
            this.ribbonPanelTools.Controls.Add(this.ribbonBarTools);
            this.ribbonPanelTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanelTools.Name = "ribbonPanelTools";
            this.ribbonPanelTools.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanelTools.Visible = false;
            // 
            // ribbonBarTools
            // 
            this.ribbonBarTools.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBarTools.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemUserSettings, this.butnUserManager, this.itemOptions, this.butnExternalEditors, this.itemReplaceTemplate});
            this.ribbonBarTools.Name = "ribbonBarTools";
            this.ribbonBarTools.Size = new System.Drawing.Size(460, 74);
            this.ribbonBarTools.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarTools.Text = "Tools";
            this.itemUserSettings.Name = "itemUserSettings";
            this.itemUserSettings.Text = "User Settings";
            this.itemUserSettings.Click += new System.EventHandler(this.itemUserSettings_Click);
            this.butnUserManager.Name = "butnUserManager";
            this.butnUserManager.Text = "Users";
            this.butnUserManager.Click += new System.EventHandler(this.butnUserManager_Click);
            this.itemOptions.Name = "itemOptions";
            this.itemOptions.Text = "Options";
            this.itemOptions.Click += new System.EventHandler(this.itemOptions_Click);
            this.butnExternalEditors.Name = "butnExternalEditors";
            this.butnExternalEditors.Text = "External Editors";
            this.butnExternalEditors.Click += new System.EventHandler(this.butnExternalEditors_Click);
            this.itemReplaceTemplate.Name = "itemReplaceTemplate";
            this.itemReplaceTemplate.Text = "Replace Template";
            this.itemReplaceTemplate.Click += new System.EventHandler(this.itemReplaceTemplate_Click);
            // 
            // rbbntabHelp
            // 
            this.rbbntabHelp.Name = "rbbntabHelp";
            this.rbbntabHelp.Panel = this.ribbonPanelHelp;
            this.rbbntabHelp.Text = "Help";
            // 
            // ribbonPanelHelp
            // 
            this.ribbonPanelHelp.Controls.Add(this.ribbonBarHelp);
            this.ribbonPanelHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanelHelp.Name = "ribbonPanelHelp";
            this.ribbonPanelHelp.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanelHelp.Visible = false;
            // 
            // ribbonBarHelp
            // 
            this.ribbonBarHelp.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBarHelp.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemHelpContents, this.itemTipOfTheDay, this.itemStudioHome, this.itemRegister, this.itemCheckForUpdates, this.itemAbout});
            this.ribbonBarHelp.Name = "ribbonBarHelp";
            this.ribbonBarHelp.Size = new System.Drawing.Size(460, 74);
            this.ribbonBarHelp.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarHelp.Text = "Help";
            this.itemHelpContents.Name = "itemHelpContents";
            this.itemHelpContents.Text = "Contents";
            this.itemHelpContents.Click += new System.EventHandler(this.itemHelpContents_Click);
            this.itemTipOfTheDay.Name = "itemTipOfTheDay";
            this.itemTipOfTheDay.Text = "Tip of the Day";
            this.itemTipOfTheDay.Click += new System.EventHandler(this.itemTipOfTheDay_Click);
            this.itemStudioHome.Name = "itemStudioHome";
            this.itemStudioHome.Text = "Studio Home";
            this.itemStudioHome.Click += new System.EventHandler(this.itemStudioHome_Click);
            this.itemRegister.Name = "itemRegister";
            this.itemRegister.Text = "Register";
            this.itemRegister.Click += new System.EventHandler(this.itemRegister_Click);
            this.itemCheckForUpdates.Name = "itemCheckForUpdates";
            this.itemCheckForUpdates.Text = "Check for Updates";
            this.itemCheckForUpdates.Click += new System.EventHandler(this.itemCheckForUpdates_Click);
            this.itemAbout.Name = "itemAbout";
            this.itemAbout.Text = "About";
            this.itemAbout.Click += new System.EventHandler(this.itemAbout_Click);
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.contextMenuDocument, this.contextMenuFolder, this.contextMenuLanguage});
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.SetContextMenuEx(this.lvFiles, this.contextMenuDocument);
            this.contextMenuBar1.SetContextMenuEx(this.tvFolders, this.contextMenuFolder);
            this.contextMenuBar1.SetContextMenuEx(this.lvLanguages, this.contextMenuLanguage);
            this.contextMenuBar1.ItemClick += new System.EventHandler(this.contextMenuBar1_ItemClick);
            this.contextMenuBar1.PopupOpen += new DevComponents.DotNetBar.PopupOpenEventHandler(this.contextMenuBar1_PopupOpen);
            // 
            // contextMenuDocument
            // 
            this.contextMenuDocument.Name = "contextMenuDocument";
            this.contextMenuDocument.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemNewItem, this.itemInsertFromFile, this.itemEdit, this.itemEditExternal, this.itemShellEdit, this.itemCheckIn, this.itemUnlock, this.itemForceUnlock, this.itemDelete, this.itemRename, this.itemSetTemplate, this.itemType, this.itemCopyDocument, this.itemCopyIWSIdentifier, this.itemMarkForPublishing, this.itemViewDocContext, this.itemView, this.itemRefreshDocuments, this.itemProperties});
            this.itemNewItem.Name = "itemNewItem";
            this.itemNewItem.Text = "New Document...";
            this.itemInsertFromFile.Name = "itemInsertFromFile";
            this.itemInsertFromFile.Text = "Insert from File...";
            this.itemEdit.BeginGroup = true;
            this.itemEdit.Name = "itemEdit";
            this.itemEdit.Text = "Edit";
            this.itemEditExternal.Name = "itemEditExternal";
            this.itemEditExternal.Text = "Edit with External Editor";
            this.itemShellEdit.Name = "itemShellEdit";
            this.itemShellEdit.Text = "Edit with Shell Editor";
            this.itemCheckIn.Name = "itemCheckIn";
            this.itemCheckIn.Text = "Check In";
            this.itemUnlock.Name = "itemUnlock";
            this.itemUnlock.Text = "Unlock";
            this.itemForceUnlock.Name = "itemForceUnlock";
            this.itemForceUnlock.Text = "Force Unlock";
            this.itemDelete.BeginGroup = true;
            this.itemDelete.Name = "itemDelete";
            this.itemDelete.Text = "Delete";
            this.itemRename.Name = "itemRename";
            this.itemRename.Text = "Rename";
            this.itemSetTemplate.Name = "itemSetTemplate";
            this.itemSetTemplate.Text = "Set Template...";
            this.itemType.Name = "itemType";
            this.itemType.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemTypeHTML, this.itemTypeTemplate, this.itemTypeVariable, this.itemTypeTextVariable, this.itemTypeBinary, this.itemTypeManagedDocument, this.itemTypeOther});
            this.itemType.Text = "Type";
            this.itemTypeHTML.Name = "itemTypeHTML";
            this.itemTypeHTML.Text = "HTML Page";
            this.itemTypeTemplate.Name = "itemTypeTemplate";
            this.itemTypeTemplate.Text = "Template";
            this.itemTypeVariable.Name = "itemTypeVariable";
            this.itemTypeVariable.Text = "Variable";
            this.itemTypeTextVariable.Name = "itemTypeTextVariable";
            this.itemTypeTextVariable.Text = "Text Variable";
            this.itemTypeBinary.Name = "itemTypeBinary";
            this.itemTypeBinary.Text = "Binary";
            this.itemTypeManagedDocument.Name = "itemTypeManagedDocument";
            this.itemTypeManagedDocument.Text = "Managed Document";
            this.itemTypeOther.Name = "itemTypeOther";
            this.itemTypeOther.Text = "Other";
            this.itemCopyDocument.BeginGroup = true;
            this.itemCopyDocument.Name = "itemCopyDocument";
            this.itemCopyDocument.Text = "Copy";
            this.itemCopyIWSIdentifier.Name = "itemCopyIWSIdentifier";
            this.itemCopyIWSIdentifier.Text = "Copy IWS Identifier";
            this.itemMarkForPublishing.Name = "itemMarkForPublishing";
            this.itemMarkForPublishing.Text = "Mark for Publishing";
            this.itemViewDocContext.Name = "itemViewDocContext";
            this.itemViewDocContext.Text = "View at Publishing Location";
            this.itemViewDocContext.Click += new System.EventHandler(this.itemView2_Click);
            this.itemView.BeginGroup = true;
            this.itemView.Name = "itemView";
            this.itemView.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemViewDetails, this.itemViewList, this.itemViewSmallIcons, this.itemViewLargeIcons});
            this.itemView.Text = "View";
            this.itemViewDetails.Name = "itemViewDetails";
            this.itemViewDetails.Text = "Details";
            this.itemViewList.Name = "itemViewList";
            this.itemViewList.Text = "List";
            this.itemViewSmallIcons.Name = "itemViewSmallIcons";
            this.itemViewSmallIcons.Text = "Small Icons";
            this.itemViewLargeIcons.Name = "itemViewLargeIcons";
            this.itemViewLargeIcons.Text = "Large Icons";
            this.itemRefreshDocuments.Name = "itemRefreshDocuments";
            this.itemRefreshDocuments.Text = "Refresh";
            this.itemProperties.BeginGroup = true;
            this.itemProperties.Name = "itemProperties";
            this.itemProperties.Text = "Properties";
            // 
            // contextMenuFolder
            // 
            this.contextMenuFolder.Name = "contextMenuFolder";
            this.contextMenuFolder.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemNewFolder, this.itemDeleteFolder, this.itemRenameFolder, this.itemRefreshFolders, this.itemMarkFolderModified, this.itemMoveToDifferentProject, this.itemOpenProjectInBrowser, this.itemViewFolder2, this.itemApplySkin, this.itemExportSkin, this.itemImportSkin, this.itemSkinProperties, this.itemFolderProperties});
            this.itemNewFolder.Name = "itemNewFolder";
            this.itemNewFolder.Text = "New Folder...";
            this.itemDeleteFolder.Name = "itemDeleteFolder";
            this.itemDeleteFolder.Text = "Delete";
            this.itemRenameFolder.Name = "itemRenameFolder";
            this.itemRenameFolder.Text = "Rename";
            this.itemRefreshFolders.Name = "itemRefreshFolders";
            this.itemRefreshFolders.Text = "Refresh";
            this.itemMarkFolderModified.BeginGroup = true;
            this.itemMarkFolderModified.Name = "itemMarkFolderModified";
            this.itemMarkFolderModified.Text = "Mark for Publishing";
            this.itemMoveToDifferentProject.Name = "itemMoveToDifferentProject";
            this.itemMoveToDifferentProject.Text = "Move to Web Site...";
            this.itemOpenProjectInBrowser.BeginGroup = true;
            this.itemOpenProjectInBrowser.Name = "itemOpenProjectInBrowser";
            this.itemOpenProjectInBrowser.Text = "Open Web Site in Browser";
            this.itemViewFolder2.Name = "itemViewFolder2";
            this.itemViewFolder2.Text = "View at Publishing Location";
            this.itemViewFolder2.Click += new System.EventHandler(this.itemViewFolder2_Click);
            this.itemApplySkin.BeginGroup = true;
            this.itemApplySkin.Name = "itemApplySkin";
            this.itemApplySkin.Text = "Apply Skin";
            this.itemExportSkin.Name = "itemExportSkin";
            this.itemExportSkin.Text = "Export Skin...";
            this.itemImportSkin.Name = "itemImportSkin";
            this.itemImportSkin.Text = "Import Skin...";
            this.itemSkinProperties.Name = "itemSkinProperties";
            this.itemSkinProperties.Text = "Skin Properties";
            this.itemFolderProperties.BeginGroup = true;
            this.itemFolderProperties.Name = "itemFolderProperties";
            this.itemFolderProperties.Text = "Properties";
            // 
            // contextMenuLanguage
            // 
            this.contextMenuLanguage.Name = "contextMenuLanguage";
            this.contextMenuLanguage.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemAddLanguage, this.itemRemoveLanguage, this.itemSetAsDefault, this.itemMarkCurrent, this.itemMarkOutOfDate, this.itemLanguageProperties});
            this.itemAddLanguage.Name = "itemAddLanguage";
            this.itemAddLanguage.Text = "Add Language";
            this.itemRemoveLanguage.Name = "itemRemoveLanguage";
            this.itemRemoveLanguage.Text = "Remove";
            this.itemSetAsDefault.Name = "itemSetAsDefault";
            this.itemSetAsDefault.Text = "Set as Default";
            this.itemMarkCurrent.BeginGroup = true;
            this.itemMarkCurrent.Name = "itemMarkCurrent";
            this.itemMarkCurrent.Text = "Mark Current";
            this.itemMarkOutOfDate.Name = "itemMarkOutOfDate";
            this.itemMarkOutOfDate.Text = "Mark Out of Date";
            this.itemLanguageProperties.BeginGroup = true;
            this.itemLanguageProperties.Name = "itemLanguageProperties";
            this.itemLanguageProperties.Text = "Properties";
            // 
            // tvFolders
            // 
            this.tvFolders.AllowDrop = true;
            this.tvFolders.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvFolders.HideSelection = false;
            this.tvFolders.ImageList = this.imgListView;
            this.tvFolders.LabelEdit = true;
            this.tvFolders.Name = "tvFolders";
            this.tvFolders.Size = new System.Drawing.Size(230, 400);
            this.tvFolders.TabIndex = 1;
            this.tvFolders.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvFolders_AfterLabelEdit);
            this.tvFolders.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvFolders_BeforeLabelEdit);
            this.tvFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFolders_AfterSelect);
            this.tvFolders.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvFolders_DragDrop);
            this.tvFolders.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvFolders_DragEnter);
            this.tvFolders.DragOver += new System.Windows.Forms.DragEventHandler(this.tvFolders_DragOver);
            this.tvFolders.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvFolders_ItemDrag);
            this.tvFolders.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvFolders_KeyDown);
            this.tvFolders.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvFolders_MouseDown);
            // 
            // splitter1
            // 
            this.splitter1.Name = "splitter1";
            this.splitter1.Width = 4;
            // 
            // lvFiles
            // 
            this.lvFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName, this.columnTitle, this.columnType, this.columnSize, this.columnModified, this.columnLockedBy});
            this.lvFiles.AllowDrop = true;
            this.lvFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFiles.FullRowSelect = true;
            this.lvFiles.HideSelection = false;
            this.lvFiles.LabelEdit = true;
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.SmallImageList = this.imgListView;
            this.lvFiles.TabIndex = 3;
            this.lvFiles.View = System.Windows.Forms.View.Details;
            this.lvFiles.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvFiles_AfterLabelEdit);
            this.lvFiles.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvFiles_BeforeLabelEdit);
            this.lvFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvFiles_ColumnClick);
            this.lvFiles.SelectedIndexChanged += new System.EventHandler(this.lvFiles_SelectedIndexChanged);
            this.lvFiles.DoubleClick += new System.EventHandler(this.lvFiles_DoubleClick);
            this.lvFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvFiles_DragDrop);
            this.lvFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvFiles_DragEnter);
            this.lvFiles.Enter += new System.EventHandler(this.lvFiles_Enter);
            this.lvFiles.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvFiles_ItemDrag);
            this.lvFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvFiles_KeyDown);
            this.lvFiles.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvFiles_KeyPress);
            this.columnName.Text = "Name";
            this.columnName.Width = 200;
            this.columnTitle.Text = "Title";
            this.columnTitle.Width = 200;
            this.columnType.Text = "Type";
            this.columnType.Width = 120;
            this.columnSize.Text = "Size";
            this.columnSize.Width = 70;
            this.columnSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnModified.Text = "Modified";
            this.columnModified.Width = 130;
            this.columnLockedBy.Text = "Locked By";
            this.columnLockedBy.Width = 100;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Name = "splitter2";
            this.splitter2.Height = 4;
            this.splitter2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter2_SplitterMoved);
            // 
            // lvLanguages
            // 
            this.lvLanguages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnLanguage, this.columnLanguageTitle, this.columnLanguageSize, this.columnLanguageModified, this.columnLanguageLockedBy});
            this.lvLanguages.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lvLanguages.FullRowSelect = true;
            this.lvLanguages.HideSelection = false;
            this.lvLanguages.Name = "lvLanguages";
            this.lvLanguages.Size = new System.Drawing.Size(766, 130);
            this.lvLanguages.TabIndex = 4;
            this.lvLanguages.View = System.Windows.Forms.View.Details;
            this.lvLanguages.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvLanguages_ColumnClick);
            this.lvLanguages.SelectedIndexChanged += new System.EventHandler(this.lvLanguages_SelectedIndexChanged);
            this.lvLanguages.DoubleClick += new System.EventHandler(this.lvLanguages_DoubleClick);
            this.columnLanguage.Text = "Language";
            this.columnLanguage.Width = 150;
            this.columnLanguageTitle.Text = "Title";
            this.columnLanguageTitle.Width = 200;
            this.columnLanguageSize.Text = "Size";
            this.columnLanguageSize.Width = 70;
            this.columnLanguageSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnLanguageModified.Text = "Modified";
            this.columnLanguageModified.Width = 130;
            this.columnLanguageLockedBy.Text = "Locked By";
            this.columnLanguageLockedBy.Width = 100;
            // 
            // panelBlogs
            // 
            this.panelBlogs.Controls.Add(this.barBlogs);
            this.panelBlogs.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelBlogs.Name = "panelBlogs";
            this.panelBlogs.Size = new System.Drawing.Size(160, 400);
            this.panelBlogs.Visible = false;
            // 
            // barBlogs
            // 
            this.barBlogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.barBlogs.Name = "barBlogs";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Multiselect = true;
            // 
            // MainFormPlus
            // 
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.lvFiles);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.lvLanguages);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tvFolders);
            this.Controls.Add(this.panelBlogs);
            this.Controls.Add(this.contextMenuBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Icon = global::Torrerix.IntraWeb.Studio.Properties.Resources.MainIcon;
            this.Name = "MainFormPlus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IntraWeb Studio";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.Closed += new System.EventHandler(this.FormMain_Closed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.SizeChanged += new System.EventHandler(this.FormMain_SizeChanged);
            this.ribbonControl1.ResumeLayout(false);
            this.ribbonPanelProject.ResumeLayout(false);
            this.ribbonPanelFolder.ResumeLayout(false);
            this.ribbonPanelDocument.ResumeLayout(false);
            this.ribbonPanelPublish.ResumeLayout(false);
            this.ribbonPanelTools.ResumeLayout(false);
            this.ribbonPanelHelp.ResumeLayout(false);
            this.panelBlogs.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
