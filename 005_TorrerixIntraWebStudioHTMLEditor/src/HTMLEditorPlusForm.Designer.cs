namespace Torrerix.IntraWeb.Studio.HTMLEditorMozilla {
    using System;
    using System.Drawing;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.IO;
    using System.Media;
    using QWhale.Syntax;
    using QWhale.Editor;
    using DevComponents.DotNetBar;
    using System.Drawing.Design;
    using System.Xml.Xsl;

    public partial class HTMLEditorPlusForm : System.Windows.Forms.Form,  IToolboxUser {
        private Torrerix.IntraWeb.Studio.HTMLEditorMozilla.TagButtons.GlobalAttributesButtons GlobalArttributesControl;
        private Torrerix.IntraWeb.Studio.HTMLEditorMozilla.TagButtons.LanguagesButtons LanguagesArttributesControl;
        private ButtonItem itemAbbr;
        private ButtonItem itemAcronym;
        private ButtonItem itemJS;
        private TextBoxItem textBoxItem3;
        private HTMLEditorPlus2 editor;
        private System.Windows.Forms.ToolStripSeparator itemContextCutDelimiter;
        private System.Windows.Forms.ToolStripSeparator itemContextHyperlinkDelimiter;
        private ButtonItem itemLocale;
        private QWhale.Editor.SyntaxEdit codeEditorSummary;
        private ExpandablePanel panelProperties;
        private ButtonItem buttonInsertAbbr;

        #region UI setup

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new BlankResources(typeof(HTMLEditorPlusForm));
            this.tabEditor = new DevComponents.DotNetBar.TabItem(this.components);
            this.source = new QWhale.Editor.SyntaxEdit(this.components);
            this.labelPosition = new DevComponents.DotNetBar.LabelItem();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.labelStatusDocumentReady = new DevComponents.DotNetBar.LabelItem();
            this.ribbonControl1 = new DevComponents.DotNetBar.RibbonControl();
            this.invalid = new DevComponents.DotNetBar.RibbonPanel();
            this.barParagraph = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer6 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer7 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonAlignLeft = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAlignCenter = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAlignRight = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAlignJustify = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer8 = new DevComponents.DotNetBar.ItemContainer();
            this.itemOrderedList = new DevComponents.DotNetBar.ButtonItem();
            this.itemUnorderedList = new DevComponents.DotNetBar.ButtonItem();
            this.itemIdent = new DevComponents.DotNetBar.ButtonItem();
            this.itemOutdent = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer4 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem6 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonBackground = new DevComponents.DotNetBar.ButtonItem();
            this.barFont = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.comboFontName = new DevComponents.DotNetBar.ComboBoxItem();
            this.comboFontSize = new DevComponents.DotNetBar.ComboBoxItem();
            this.comboHeading = new DevComponents.DotNetBar.ComboBoxItem();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonFontBold = new DevComponents.DotNetBar.ButtonItem();
            this.buttonFontItalic = new DevComponents.DotNetBar.ButtonItem();
            this.buttonFontUnderline = new DevComponents.DotNetBar.ButtonItem();
            this.buttonFontStrike = new DevComponents.DotNetBar.ButtonItem();
            this.buttonTextColor = new DevComponents.DotNetBar.ButtonItem();
            this.comboStyleRule = new DevComponents.DotNetBar.ComboBoxItem();
            this.buttonRemoveStyles = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar4 = new DevComponents.DotNetBar.RibbonBar();
            this.buttonFind = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonReplace = new DevComponents.DotNetBar.ButtonItem();
            this.itemFindNext = new DevComponents.DotNetBar.ButtonItem();
            this.buttonFormat = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar1 = new DevComponents.DotNetBar.RibbonBar();
            this.buttonPaste = new DevComponents.DotNetBar.ButtonItem();
            this.itemPasteAsText = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonCut = new DevComponents.DotNetBar.ButtonItem();
            this.buttonCopy = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanel3 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar12 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer23 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer24 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem4 = new DevComponents.DotNetBar.LabelItem();
            this.comboTags = new DevComponents.DotNetBar.ComboBoxItem();
            this.comboItem9 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem8 = new DevComponents.Editors.ComboItem();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.comboItem10 = new DevComponents.Editors.ComboItem();
            this.comboItem11 = new DevComponents.Editors.ComboItem();
            this.itemContainer25 = new DevComponents.DotNetBar.ItemContainer();
            this.itemEntity = new DevComponents.DotNetBar.ButtonItem();
            this.itemScript = new DevComponents.DotNetBar.ButtonItem();
            this.itemEuro = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar10 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer16 = new DevComponents.DotNetBar.ItemContainer();
            this.itemFormTag = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer17 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer18 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem36 = new DevComponents.DotNetBar.ButtonItem();
            this.textBoxItem4 = new DevComponents.DotNetBar.TextBoxItem();
            this.itemContainer19 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem26 = new DevComponents.DotNetBar.ButtonItem();
            this.itemTextBox = new DevComponents.DotNetBar.ButtonItem();
            this.itemTextArea = new DevComponents.DotNetBar.ButtonItem();
            this.itemSelectBox = new DevComponents.DotNetBar.ButtonItem();
            this.itemInputButton = new DevComponents.DotNetBar.ButtonItem();
            this.itemRadioButton = new DevComponents.DotNetBar.ButtonItem();
            this.itemCheckbox = new DevComponents.DotNetBar.ButtonItem();
            this.itemPasswordField = new DevComponents.DotNetBar.ButtonItem();
            this.itemHiddenField = new DevComponents.DotNetBar.ButtonItem();
            this.insertFileUpload = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar9 = new DevComponents.DotNetBar.RibbonBar();
            this.itemHyperlink = new DevComponents.DotNetBar.ButtonItem();
            this.itemBookmark = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanel2 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar3 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer9 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer28 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.comboImageAlign = new DevComponents.DotNetBar.ComboBoxItem();
            this.itemContainer29 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem8 = new DevComponents.DotNetBar.LabelItem();
            this.textImageBorder = new DevComponents.DotNetBar.TextBoxItem();
            this.ribbonBar2 = new DevComponents.DotNetBar.RibbonBar();
            this.itemImage = new DevComponents.DotNetBar.ButtonItem();
            this.buttonInsertImageFromFile = new DevComponents.DotNetBar.ButtonItem();
            this.buttonPasteImage = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanel4 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar8 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer13 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer14 = new DevComponents.DotNetBar.ItemContainer();
            this.itemInsertCell = new DevComponents.DotNetBar.ButtonItem();
            this.itemDeleteCell = new DevComponents.DotNetBar.ButtonItem();
            this.itemTableMergeSelected = new DevComponents.DotNetBar.ButtonItem();
            this.itemTableSplitH = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar6 = new DevComponents.DotNetBar.RibbonBar();
            this.itemTableCreate = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer10 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer11 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem3 = new DevComponents.DotNetBar.LabelItem();
            this.itemTableCaption = new DevComponents.DotNetBar.TextBoxItem();
            this.itemContainer12 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem5 = new DevComponents.DotNetBar.LabelItem();
            this.itemTableNewRow = new DevComponents.DotNetBar.ButtonItem();
            this.itemTableNewColumn = new DevComponents.DotNetBar.ButtonItem();
            this.itemTableDeleteRow = new DevComponents.DotNetBar.ButtonItem();
            this.itemTableDeleteColumn = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.barInsertVariables = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer20 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer21 = new DevComponents.DotNetBar.ItemContainer();
            this.itemVariable = new DevComponents.DotNetBar.ButtonItem();
            this.itemIterator = new DevComponents.DotNetBar.ButtonItem();
            this.itemAdvancedIterator = new DevComponents.DotNetBar.ButtonItem();
            this.itemBreadcrumb = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer22 = new DevComponents.DotNetBar.ItemContainer();
            this.itemNavFirst = new DevComponents.DotNetBar.ButtonItem();
            this.itemNavPrev = new DevComponents.DotNetBar.ButtonItem();
            this.itemNavNext = new DevComponents.DotNetBar.ButtonItem();
            this.itemNavLast = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanel5 = new DevComponents.DotNetBar.RibbonPanel();
            this.barSpellChecker = new DevComponents.DotNetBar.RibbonBar();
            this.itemSpellCheckNow = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar13 = new DevComponents.DotNetBar.RibbonBar();
            this.itemHighlight = new DevComponents.DotNetBar.ButtonItem();
            this.itemSaveCommon = new DevComponents.DotNetBar.ButtonItem();
            this.itemView = new DevComponents.DotNetBar.ButtonItem();
            this.tabWrite = new DevComponents.DotNetBar.RibbonTabItem();
            this.tabInsert = new DevComponents.DotNetBar.RibbonTabItem();
            this.tabImage = new DevComponents.DotNetBar.RibbonTabItem();
            this.rbbnVariables = new DevComponents.DotNetBar.RibbonTabItem();
            this.tabTable = new DevComponents.DotNetBar.RibbonTabItem();
            this.tabTools = new DevComponents.DotNetBar.RibbonTabItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.textBoxItem2 = new DevComponents.DotNetBar.TextBoxItem();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabPanelDesign = new DevComponents.DotNetBar.TabControlPanel();
            this.panelMozilla = new System.Windows.Forms.Panel();
            this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.panelPropertyGrid = new System.Windows.Forms.Panel();
            this.panelSummary = new DevComponents.DotNetBar.ExpandablePanel();
            this.panelTitle = new DevComponents.DotNetBar.PanelEx();
            this.label1 = new System.Windows.Forms.Label();
            this.textTitle = new System.Windows.Forms.TextBox();
            this.panelMozSummary = new System.Windows.Forms.Panel();
            this.tabItemDesign = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabPanelSource = new DevComponents.DotNetBar.TabControlPanel();
            this.textEditor = new QWhale.Editor.SyntaxEdit(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemContextSuggestion = new System.Windows.Forms.ToolStripMenuItem();
            this.itemContextAddToDictionaryItem = new System.Windows.Forms.ToolStripMenuItem();
            this.itemContextSuggestionSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.itemContextCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.itemContextCut = new System.Windows.Forms.ToolStripMenuItem();
            this.itemContextPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.itemContextPasteAsText = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.itemContextHyperlink = new System.Windows.Forms.ToolStripMenuItem();
            this.itemContextRemoveHyperlink = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabItemSource = new DevComponents.DotNetBar.TabItem(this.components);
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.shortcutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.heading1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.heading2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.heading3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.heading4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.heading5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.heading6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.paragraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonItem50 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem61 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem62 = new DevComponents.DotNetBar.ButtonItem();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.ribbonBar14 = new DevComponents.DotNetBar.RibbonBar();
            this.buttonItem12 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem13 = new DevComponents.DotNetBar.ButtonItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.contextMenuSummary = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemContextSummarySuggestion = new System.Windows.Forms.ToolStripMenuItem();
            this.itemContextSummaryAddToDictionary = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.ribbonControl1.SuspendLayout();
            this.invalid.SuspendLayout();
            this.ribbonPanel3.SuspendLayout();
            this.ribbonPanel2.SuspendLayout();
            this.ribbonPanel4.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.ribbonPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPanelDesign.SuspendLayout();
            this.panelSummary.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.tabPanelSource.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.contextMenuSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabEditor
            // 
            this.tabEditor.Name = "tabEditor";
            this.tabEditor.Text = "Editor";
            // 
            // source
            // 
            this.source.BackColor = System.Drawing.SystemColors.Window;
            this.source.Braces.ClosingBraces = new char[] {
        ')',
        ']',
        '}'};
            this.source.Braces.OpenBraces = new char[] {
        '(',
        '[',
        '{'};
            this.source.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.source.Dock = System.Windows.Forms.DockStyle.Fill;
            this.source.Font = new System.Drawing.Font("Courier New", 10F);
            this.source.Gutter.LineNumbersAlignment = System.Drawing.StringAlignment.Far;
            this.source.Gutter.Options = QWhale.Editor.GutterOptions.PaintLineNumbers | QWhale.Editor.GutterOptions.PaintLinesOnGutter | QWhale.Editor.GutterOptions.PaintBookMarks | QWhale.Editor.GutterOptions.PaintLineModificators;
            this.source.HyperText.HighlightUrls = true;
            this.source.Location = new System.Drawing.Point(1, 1);
            this.source.Name = "source";
            this.source.Outlining.AllowOutlining = true;
            this.source.Pages.DefaultPage.Footer.Font = new System.Drawing.Font("Courier New", 10F);
            this.source.Pages.DefaultPage.Header.Font = new System.Drawing.Font("Courier New", 10F);
            this.source.Size = new System.Drawing.Size(772, 442);
            this.source.TabIndex = 1;
            this.source.Text = "";
            // 
            // labelPosition
            // 
            this.labelPosition.BorderType = DevComponents.DotNetBar.eBorderType.None;
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.PaddingLeft = 2;
            this.labelPosition.PaddingRight = 2;
            this.labelPosition.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.labelPosition.Width = 100;
            // 
            // bar1
            // 
            this.bar1.AccessibleDescription = "DotNetBar Bar (bar1)";
            this.bar1.AccessibleName = "DotNetBar Bar";
            this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelStatusDocumentReady,
            this.labelPosition});
            this.bar1.ItemSpacing = 2;
            this.bar1.Location = new System.Drawing.Point(0, 580);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(850, 17);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 13;
            this.bar1.TabStop = false;
            this.bar1.Text = "barStatus";
            // 
            // labelStatusDocumentReady
            // 
            this.labelStatusDocumentReady.BorderType = DevComponents.DotNetBar.eBorderType.None;
            this.labelStatusDocumentReady.Name = "labelStatusDocumentReady";
            this.labelStatusDocumentReady.PaddingLeft = 2;
            this.labelStatusDocumentReady.PaddingRight = 2;
            this.labelStatusDocumentReady.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.labelStatusDocumentReady.Stretch = true;
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.Controls.Add(this.invalid);
            this.ribbonControl1.Controls.Add(this.ribbonPanel3);
            this.ribbonControl1.Controls.Add(this.ribbonPanel2);
            this.ribbonControl1.Controls.Add(this.ribbonPanel4);
            this.ribbonControl1.Controls.Add(this.ribbonPanel1);
            this.ribbonControl1.Controls.Add(this.ribbonPanel5);
            this.ribbonControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonControl1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemSaveCommon,
            this.itemView,
            this.tabWrite,
            this.tabInsert,
            this.tabImage,
            this.rbbnVariables,
            this.tabTable,
            this.tabTools});
            this.ribbonControl1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.ribbonControl1.Size = new System.Drawing.Size(850, 102);
            this.ribbonControl1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonControl1.TabGroupHeight = 14;
            this.ribbonControl1.TabIndex = 12;
            // 
            // invalid
            // 
            this.invalid.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.invalid.Controls.Add(this.barParagraph);
            this.invalid.Controls.Add(this.barFont);
            this.invalid.Controls.Add(this.ribbonBar4);
            this.invalid.Controls.Add(this.ribbonBar1);
            this.invalid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.invalid.Location = new System.Drawing.Point(0, 25);
            this.invalid.Name = "invalid";
            this.invalid.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.invalid.Size = new System.Drawing.Size(850, 75);
            this.invalid.TabIndex = 2;
            // 
            // barParagraph
            // 
            this.barParagraph.AutoOverflowEnabled = true;
            this.barParagraph.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer6,
            this.itemContainer4});
            this.barParagraph.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.barParagraph.Location = new System.Drawing.Point(95, 0);
            this.barParagraph.Name = "barParagraph";
            this.barParagraph.ShowShortcutKeysInToolTips = true;
            this.barParagraph.Size = new System.Drawing.Size(202, 73);
            this.barParagraph.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barParagraph.TabIndex = 5;
            this.barParagraph.Text = "&Paragraph";
            // 
            // itemContainer6
            // 
            this.itemContainer6.ItemSpacing = 3;
            this.itemContainer6.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer6.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer6.Name = "itemContainer6";
            this.itemContainer6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer7,
            this.itemContainer8});
            // 
            // itemContainer7
            // 
            this.itemContainer7.BeginGroup = true;
            this.itemContainer7.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer7.Name = "itemContainer7";
            this.itemContainer7.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAlignLeft,
            this.buttonAlignCenter,
            this.buttonAlignRight,
            this.buttonAlignJustify});
            // 
            // buttonAlignLeft
            // 
            this.buttonAlignLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonAlignLeft.Image")));
            this.buttonAlignLeft.Name = "buttonAlignLeft";
            this.buttonAlignLeft.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlL);
            this.buttonAlignLeft.Text = "Align &Left";
            this.buttonAlignLeft.Click += new System.EventHandler(this.buttonAlignLeft_Click);
            // 
            // buttonAlignCenter
            // 
            this.buttonAlignCenter.Image = ((System.Drawing.Image)(resources.GetObject("buttonAlignCenter.Image")));
            this.buttonAlignCenter.Name = "buttonAlignCenter";
            this.buttonAlignCenter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlE);
            this.buttonAlignCenter.Text = "Align &Center";
            this.buttonAlignCenter.Click += new System.EventHandler(this.buttonAlignCenter_Click);
            // 
            // buttonAlignRight
            // 
            this.buttonAlignRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonAlignRight.Image")));
            this.buttonAlignRight.Name = "buttonAlignRight";
            this.buttonAlignRight.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlR);
            this.buttonAlignRight.Text = "Align &Right";
            this.buttonAlignRight.Click += new System.EventHandler(this.buttonAlignRight_Click);
            // 
            // buttonAlignJustify
            // 
            this.buttonAlignJustify.Image = ((System.Drawing.Image)(resources.GetObject("buttonAlignJustify.Image")));
            this.buttonAlignJustify.Name = "buttonAlignJustify";
            this.buttonAlignJustify.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlJ);
            this.buttonAlignJustify.Text = "&Justify";
            this.buttonAlignJustify.Click += new System.EventHandler(this.buttonAlignJustify_Click);
            // 
            // itemContainer8
            // 
            this.itemContainer8.BeginGroup = true;
            this.itemContainer8.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer8.Name = "itemContainer8";
            this.itemContainer8.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemOrderedList,
            this.itemUnorderedList,
            this.itemIdent,
            this.itemOutdent});
            // 
            // itemOrderedList
            // 
            this.itemOrderedList.Image = ((System.Drawing.Image)(resources.GetObject("itemOrderedList.Image")));
            this.itemOrderedList.Name = "itemOrderedList";
            this.itemOrderedList.Text = "&Numbered Bullets";
            this.itemOrderedList.Click += new System.EventHandler(this.itemOrderedList_Click);
            // 
            // itemUnorderedList
            // 
            this.itemUnorderedList.Image = ((System.Drawing.Image)(resources.GetObject("itemUnorderedList.Image")));
            this.itemUnorderedList.Name = "itemUnorderedList";
            this.itemUnorderedList.Text = "&Bullets";
            this.itemUnorderedList.Click += new System.EventHandler(this.itemUnorderedList_Click);
            // 
            // itemIdent
            // 
            this.itemIdent.Image = ((System.Drawing.Image)(resources.GetObject("itemIdent.Image")));
            this.itemIdent.Name = "itemIdent";
            this.itemIdent.Text = "&Indent";
            this.itemIdent.Click += new System.EventHandler(this.itemIdent_Click);
            // 
            // itemOutdent
            // 
            this.itemOutdent.Image = ((System.Drawing.Image)(resources.GetObject("itemOutdent.Image")));
            this.itemOutdent.Name = "itemOutdent";
            this.itemOutdent.Text = "&Outdent";
            this.itemOutdent.Click += new System.EventHandler(this.itemOutdent_Click);
            // 
            // itemContainer4
            // 
            this.itemContainer4.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer4.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer4.Name = "itemContainer4";
            this.itemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem6,
            this.buttonBackground});
            // 
            // buttonItem6
            // 
            this.buttonItem6.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem6.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem6.Image")));
            this.buttonItem6.Name = "buttonItem6";
            this.buttonItem6.Text = "&Borders";
            this.buttonItem6.Visible = false;
            // 
            // buttonBackground
            // 
            this.buttonBackground.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonBackground.Image = ((System.Drawing.Image)(resources.GetObject("buttonBackground.Image")));
            this.buttonBackground.Name = "buttonBackground";
            this.buttonBackground.Text = "&Background";
            this.buttonBackground.Click += new System.EventHandler(this.buttonBackground_Click);
            // 
            // barFont
            // 
            this.barFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.barFont.AutoOverflowEnabled = true;
            this.barFont.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer2,
            this.itemContainer3,
            this.buttonItem1});
            this.barFont.ItemSpacing = 5;
            this.barFont.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.barFont.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.barFont.Location = new System.Drawing.Point(299, 0);
            this.barFont.Name = "barFont";
            this.barFont.ShowShortcutKeysInToolTips = true;
            this.barFont.Size = new System.Drawing.Size(301, 72);
            this.barFont.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barFont.TabIndex = 2;
            this.barFont.Text = "F&ont";
            // 
            // itemContainer2
            // 
            this.itemContainer2.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.comboFontName,
            this.comboFontSize,
            this.comboHeading});
            // 
            // comboFontName
            // 
            this.comboFontName.ComboWidth = 200;
            this.comboFontName.FontCombo = true;
            this.comboFontName.ItemHeight = 12;
            this.comboFontName.Name = "comboFontName";
            this.comboFontName.Stretch = true;
            this.comboFontName.Text = "comboBoxItem3";
            this.comboFontName.Click += new System.EventHandler(this.comboFontName_Click);
            this.comboFontName.TextChanged += new System.EventHandler(this.comboFontName_TextChanged);
            // 
            // comboFontSize
            // 
            this.comboFontSize.ComboWidth = 60;
            this.comboFontSize.ItemHeight = 12;
            this.comboFontSize.Name = "comboFontSize";
            this.comboFontSize.Text = "Si&ze";
            this.comboFontSize.Click += new System.EventHandler(this.comboFontSize_Click);
            // 
            // comboHeading
            // 
            this.comboHeading.ComboWidth = 90;
            this.comboHeading.ItemHeight = 12;
            this.comboHeading.Name = "comboHeading";
            this.comboHeading.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF1);
            this.superTooltip1.SetSuperTooltip(this.comboHeading, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "Heading size", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.comboHeading.Click += new System.EventHandler(this.comboHeading_Click);
            // 
            // itemContainer3
            // 
            this.itemContainer3.BeginGroup = true;
            this.itemContainer3.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonFontBold,
            this.buttonFontItalic,
            this.buttonFontUnderline,
            this.buttonFontStrike,
            this.buttonTextColor,
            this.comboStyleRule,
            this.buttonRemoveStyles});
            // 
            // buttonFontBold
            // 
            this.buttonFontBold.Image = ((System.Drawing.Image)(resources.GetObject("buttonFontBold.Image")));
            this.buttonFontBold.Name = "buttonFontBold";
            this.buttonFontBold.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlB);
            this.buttonFontBold.Text = "&Bold";
            this.buttonFontBold.Click += new System.EventHandler(this.buttonFontBold_Click);
            // 
            // buttonFontItalic
            // 
            this.buttonFontItalic.Image = ((System.Drawing.Image)(resources.GetObject("buttonFontItalic.Image")));
            this.buttonFontItalic.Name = "buttonFontItalic";
            this.buttonFontItalic.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlI);
            this.buttonFontItalic.Text = "&Italic";
            this.buttonFontItalic.Click += new System.EventHandler(this.buttonFontItalic_Click);
            // 
            // buttonFontUnderline
            // 
            this.buttonFontUnderline.Image = ((System.Drawing.Image)(resources.GetObject("buttonFontUnderline.Image")));
            this.buttonFontUnderline.Name = "buttonFontUnderline";
            this.buttonFontUnderline.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlU);
            this.buttonFontUnderline.Text = "&Underline";
            this.buttonFontUnderline.Click += new System.EventHandler(this.buttonFontUnderline_Click);
            // 
            // buttonFontStrike
            // 
            this.buttonFontStrike.Image = ((System.Drawing.Image)(resources.GetObject("buttonFontStrike.Image")));
            this.buttonFontStrike.Name = "buttonFontStrike";
            this.buttonFontStrike.Text = "&Strike";
            this.buttonFontStrike.Click += new System.EventHandler(this.buttonFontStrike_Click);
            // 
            // buttonTextColor
            // 
            this.buttonTextColor.Image = ((System.Drawing.Image)(resources.GetObject("buttonTextColor.Image")));
            this.buttonTextColor.Name = "buttonTextColor";
            this.buttonTextColor.Text = "Text &Color";
            this.buttonTextColor.Click += new System.EventHandler(this.buttonTextColor_Click);
            // 
            // comboStyleRule
            // 
            this.comboStyleRule.ComboWidth = 130;
            this.comboStyleRule.ItemHeight = 12;
            this.comboStyleRule.Name = "comboStyleRule";
            this.comboStyleRule.Stretch = true;
            this.superTooltip1.SetSuperTooltip(this.comboStyleRule, new DevComponents.DotNetBar.SuperTooltipInfo("CSS class", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Blue));
            this.comboStyleRule.ExpandChange += new System.EventHandler(this.comboStyleRule_ExpandChange);
            this.comboStyleRule.Click += new System.EventHandler(this.comboStyleRule_Click);
            // 
            // buttonRemoveStyles
            // 
            this.buttonRemoveStyles.Name = "buttonRemoveStyles";
            this.superTooltip1.SetSuperTooltip(this.buttonRemoveStyles, new DevComponents.DotNetBar.SuperTooltipInfo("Remove all text styles from current selection", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Blue));
            this.buttonRemoveStyles.Text = "Remove Styles";
            this.buttonRemoveStyles.Click += new System.EventHandler(this.buttonRemoveStyles_Click);
            // 
            // buttonItem1
            // 
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Text = "buttonItem1";
            // 
            // ribbonBar4
            // 
            this.ribbonBar4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ribbonBar4.AutoOverflowEnabled = true;
            this.ribbonBar4.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonFind,
            this.itemContainer5,
            this.buttonFormat});
            this.ribbonBar4.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar4.Location = new System.Drawing.Point(606, 0);
            this.ribbonBar4.Name = "ribbonBar4";
            this.ribbonBar4.ShowShortcutKeysInToolTips = true;
            this.ribbonBar4.Size = new System.Drawing.Size(216, 72);
            this.ribbonBar4.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar4.TabIndex = 4;
            this.ribbonBar4.Text = "&Text";
            // 
            // buttonFind
            // 
            this.buttonFind.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonFind.Image = ((System.Drawing.Image)(resources.GetObject("buttonFind.Image")));
            this.buttonFind.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF);
            this.buttonFind.Text = "&Find";
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            // 
            // itemContainer5
            // 
            this.itemContainer5.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer5.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonReplace,
            this.itemFindNext});
            // 
            // buttonReplace
            // 
            this.buttonReplace.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonReplace.Image = ((System.Drawing.Image)(resources.GetObject("buttonReplace.Image")));
            this.buttonReplace.Name = "buttonReplace";
            this.buttonReplace.Text = "&Replace";
            this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
            // 
            // itemFindNext
            // 
            this.itemFindNext.Name = "itemFindNext";
            this.itemFindNext.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F3);
            this.itemFindNext.Text = "Find Next";
            this.itemFindNext.Click += new System.EventHandler(this.itemFindNext_Click);
            // 
            // buttonFormat
            // 
            this.buttonFormat.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonFormat.Image = global::Torrerix.IntraWeb.Studio.HTMLEditorMozilla.Properties.Resources.Notepage1;
            this.buttonFormat.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.buttonFormat.Name = "buttonFormat";
            this.superTooltip1.SetSuperTooltip(this.buttonFormat, new DevComponents.DotNetBar.SuperTooltipInfo("Format HTML Code", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Blue));
            this.buttonFormat.Text = "Fo&rmat";
            this.buttonFormat.Click += new System.EventHandler(this.buttonFormat_Click);
            // 
            // ribbonBar1
            // 
            this.ribbonBar1.AutoOverflowEnabled = true;
            this.ribbonBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonPaste,
            this.itemContainer1});
            this.ribbonBar1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar1.Location = new System.Drawing.Point(3, 0);
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.ShowShortcutKeysInToolTips = true;
            this.ribbonBar1.Size = new System.Drawing.Size(90, 73);
            this.ribbonBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar1.TabIndex = 1;
            this.ribbonBar1.Text = "&Clipboard";
            // 
            // buttonPaste
            // 
            this.buttonPaste.Image = ((System.Drawing.Image)(resources.GetObject("buttonPaste.Image")));
            this.buttonPaste.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonPaste.Name = "buttonPaste";
            this.buttonPaste.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemPasteAsText});
            this.buttonPaste.Text = "&Paste";
            this.buttonPaste.Tooltip = "Paste";
            this.buttonPaste.Click += new System.EventHandler(this.buttonPaste_Click);
            // 
            // itemPasteAsText
            // 
            this.itemPasteAsText.Name = "itemPasteAsText";
            this.itemPasteAsText.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftV);
            this.itemPasteAsText.Text = "Paste As Text";
            this.itemPasteAsText.Click += new System.EventHandler(this.itemPasteAsText_Click);
            // 
            // itemContainer1
            // 
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonCut,
            this.buttonCopy});
            // 
            // buttonCut
            // 
            this.buttonCut.Image = ((System.Drawing.Image)(resources.GetObject("buttonCut.Image")));
            this.buttonCut.Name = "buttonCut";
            this.buttonCut.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.buttonCut.Text = "Cu&t";
            this.buttonCut.Tooltip = "Cut";
            this.buttonCut.Click += new System.EventHandler(this.buttonCut_Click);
            // 
            // buttonCopy
            // 
            this.buttonCopy.Image = ((System.Drawing.Image)(resources.GetObject("buttonCopy.Image")));
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.buttonCopy.Text = "&Copy";
            this.buttonCopy.Tooltip = "Copy";
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // ribbonPanel3
            // 
            this.ribbonPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel3.Controls.Add(this.ribbonBar12);
            this.ribbonPanel3.Controls.Add(this.ribbonBar10);
            this.ribbonPanel3.Controls.Add(this.ribbonBar9);
            this.ribbonPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel3.Location = new System.Drawing.Point(0, 25);
            this.ribbonPanel3.Name = "ribbonPanel3";
            this.ribbonPanel3.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel3.Size = new System.Drawing.Size(850, 75);
            this.ribbonPanel3.TabIndex = 4;
            this.ribbonPanel3.Visible = false;
            // 
            // ribbonBar12
            // 
            this.ribbonBar12.AutoOverflowEnabled = true;
            this.ribbonBar12.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer23});
            this.ribbonBar12.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar12.Location = new System.Drawing.Point(640, 0);
            this.ribbonBar12.Name = "ribbonBar12";
            this.ribbonBar12.Size = new System.Drawing.Size(198, 73);
            this.ribbonBar12.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar12.TabIndex = 3;
            this.ribbonBar12.Text = "Other";
            // 
            // itemContainer23
            // 
            this.itemContainer23.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer23.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer23.Name = "itemContainer23";
            this.itemContainer23.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer24,
            this.itemContainer25});
            // 
            // itemContainer24
            // 
            this.itemContainer24.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer24.Name = "itemContainer24";
            this.itemContainer24.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem4,
            this.comboTags});
            // 
            // labelItem4
            // 
            this.labelItem4.BorderType = DevComponents.DotNetBar.eBorderType.None;
            this.labelItem4.Name = "labelItem4";
            this.labelItem4.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(51)))), ((int)(((byte)(66)))));
            this.labelItem4.Text = "Tags";
            // 
            // comboTags
            // 
            this.comboTags.ComboWidth = 100;
            this.comboTags.ItemHeight = 12;
            this.comboTags.Items.AddRange(new object[] {
            this.comboItem9,
            this.comboItem3,
            this.comboItem2,
            this.comboItem4,
            this.comboItem5,
            this.comboItem6,
            this.comboItem1,
            this.comboItem8,
            this.comboItem7,
            this.comboItem10,
            this.comboItem11});
            this.comboTags.Name = "comboTags";
            this.comboTags.Text = "comboBoxItem1";
            this.comboTags.ExpandChange += new System.EventHandler(this.comboTags_ExpandChange);
            // 
            // comboItem9
            // 
            this.comboItem9.Text = "<BDO>";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "<ACRONYM>";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "<ADDRESS>";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "<DEL>";
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "<INS>";
            // 
            // comboItem6
            // 
            this.comboItem6.Text = "<KBD>";
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "<PRE>";
            // 
            // comboItem8
            // 
            this.comboItem8.Text = "<TT>";
            // 
            // comboItem7
            // 
            this.comboItem7.Text = "<VAR>";
            // 
            // comboItem10
            // 
            this.comboItem10.Text = "<SPAN>";
            // 
            // comboItem11
            // 
            this.comboItem11.Text = "<DIV>";
            // 
            // itemContainer25
            // 
            this.itemContainer25.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer25.Name = "itemContainer25";
            this.itemContainer25.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemEntity,
            this.itemScript,
            this.itemEuro});
            // 
            // itemEntity
            // 
            this.itemEntity.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.itemEntity.Image = ((System.Drawing.Image)(resources.GetObject("itemEntity.Image")));
            this.itemEntity.Name = "itemEntity";
            this.superTooltip1.SetSuperTooltip(this.itemEntity, new DevComponents.DotNetBar.SuperTooltipInfo("Entity", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemEntity.Text = "Entity";
            this.itemEntity.Click += new System.EventHandler(this.itemEntity_Click);
            // 
            // itemScript
            // 
            this.itemScript.Name = "itemScript";
            this.itemScript.Text = "Script";
            this.itemScript.Click += new System.EventHandler(this.itemScript_Click);
            // 
            // itemEuro
            // 
            this.itemEuro.FontBold = true;
            this.itemEuro.Name = "itemEuro";
            this.itemEuro.Text = "€";
            this.itemEuro.Click += new System.EventHandler(this.itemEuro_Click);
            // 
            // ribbonBar10
            // 
            this.ribbonBar10.AutoOverflowEnabled = true;
            this.ribbonBar10.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer16,
            this.itemContainer17});
            this.ribbonBar10.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar10.Location = new System.Drawing.Point(150, 0);
            this.ribbonBar10.Name = "ribbonBar10";
            this.ribbonBar10.Size = new System.Drawing.Size(135, 73);
            this.ribbonBar10.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar10.TabIndex = 1;
            this.ribbonBar10.Text = "Forms";
            // 
            // itemContainer16
            // 
            this.itemContainer16.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer16.Name = "itemContainer16";
            this.itemContainer16.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemFormTag});
            // 
            // itemFormTag
            // 
            this.itemFormTag.Image = ((System.Drawing.Image)(resources.GetObject("itemFormTag.Image")));
            this.itemFormTag.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.itemFormTag.Name = "itemFormTag";
            this.itemFormTag.Text = "New";
            // 
            // itemContainer17
            // 
            this.itemContainer17.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer17.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer17.Name = "itemContainer17";
            this.itemContainer17.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer18,
            this.itemContainer19});
            // 
            // itemContainer18
            // 
            this.itemContainer18.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer18.Name = "itemContainer18";
            this.itemContainer18.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem36});
            // 
            // buttonItem36
            // 
            this.buttonItem36.Name = "buttonItem36";
            this.buttonItem36.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.textBoxItem4});
            this.buttonItem36.Text = "Form Action";
            // 
            // textBoxItem4
            // 
            this.textBoxItem4.AlwaysShowCaption = false;
            this.textBoxItem4.ControlText = "";
            this.textBoxItem4.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.textBoxItem4.Name = "textBoxItem4";
            this.textBoxItem4.RecentlyUsed = false;
            this.textBoxItem4.SelectedText = "";
            this.textBoxItem4.SelectionLength = 0;
            this.textBoxItem4.SelectionStart = 0;
            this.textBoxItem4.TextBoxWidth = 64;
            // 
            // itemContainer19
            // 
            this.itemContainer19.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer19.Name = "itemContainer19";
            this.itemContainer19.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem26});
            // 
            // buttonItem26
            // 
            this.buttonItem26.Name = "buttonItem26";
            this.buttonItem26.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemTextBox,
            this.itemTextArea,
            this.itemSelectBox,
            this.itemInputButton,
            this.itemRadioButton,
            this.itemCheckbox,
            this.itemPasswordField,
            this.itemHiddenField,
            this.insertFileUpload});
            this.buttonItem26.Text = "Controls  ";
            // 
            // itemTextBox
            // 
            this.itemTextBox.Name = "itemTextBox";
            this.itemTextBox.Text = "Text Box";
            this.itemTextBox.Click += new System.EventHandler(this.itemTextBox_Click);
            // 
            // itemTextArea
            // 
            this.itemTextArea.Name = "itemTextArea";
            this.itemTextArea.Text = "Text Area";
            this.itemTextArea.Click += new System.EventHandler(this.itemTextArea_Click);
            // 
            // itemSelectBox
            // 
            this.itemSelectBox.Name = "itemSelectBox";
            this.itemSelectBox.Text = "Select Box";
            this.itemSelectBox.Click += new System.EventHandler(this.itemSelectBox_Click);
            // 
            // itemInputButton
            // 
            this.itemInputButton.Name = "itemInputButton";
            this.itemInputButton.Text = "Input Button";
            this.itemInputButton.Click += new System.EventHandler(this.itemInputButton_Click);
            // 
            // itemRadioButton
            // 
            this.itemRadioButton.Name = "itemRadioButton";
            this.itemRadioButton.Text = "Radio Button";
            this.itemRadioButton.Click += new System.EventHandler(this.itemRadioButton_Click);
            // 
            // itemCheckbox
            // 
            this.itemCheckbox.Name = "itemCheckbox";
            this.itemCheckbox.Text = "Checkbox";
            this.itemCheckbox.Click += new System.EventHandler(this.itemCheckbox_Click);
            // 
            // itemPasswordField
            // 
            this.itemPasswordField.Name = "itemPasswordField";
            this.itemPasswordField.Text = "Password Field";
            this.itemPasswordField.Click += new System.EventHandler(this.itemPasswordField_Click);
            // 
            // itemHiddenField
            // 
            this.itemHiddenField.Name = "itemHiddenField";
            this.itemHiddenField.Text = "Hidden Field";
            this.itemHiddenField.Click += new System.EventHandler(this.itemHiddenField_Click);
            // 
            // insertFileUpload
            // 
            this.insertFileUpload.Name = "insertFileUpload";
            this.insertFileUpload.Text = "File Upload";
            this.insertFileUpload.Click += new System.EventHandler(this.insertFileUpload_Click);
            // 
            // ribbonBar9
            // 
            this.ribbonBar9.AutoOverflowEnabled = true;
            this.ribbonBar9.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemHyperlink,
            this.itemBookmark});
            this.ribbonBar9.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar9.Location = new System.Drawing.Point(0, 0);
            this.ribbonBar9.Name = "ribbonBar9";
            this.ribbonBar9.Size = new System.Drawing.Size(147, 73);
            this.ribbonBar9.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar9.TabIndex = 0;
            this.ribbonBar9.Text = "Elements";
            // 
            // itemHyperlink
            // 
            this.itemHyperlink.Image = ((System.Drawing.Image)(resources.GetObject("itemHyperlink.Image")));
            this.itemHyperlink.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.itemHyperlink.Name = "itemHyperlink";
            this.itemHyperlink.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlK);
            this.itemHyperlink.Text = "Link";
            this.itemHyperlink.Click += new System.EventHandler(this.actionInsertHyperlink_Execute);
            // 
            // itemBookmark
            // 
            this.itemBookmark.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.itemBookmark.Image = ((System.Drawing.Image)(resources.GetObject("itemBookmark.Image")));
            this.itemBookmark.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.itemBookmark.Name = "itemBookmark";
            this.itemBookmark.Text = "Bookmark";
            this.itemBookmark.Click += new System.EventHandler(this.item_Click);
            // 
            // ribbonPanel2
            // 
            this.ribbonPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel2.Controls.Add(this.ribbonBar3);
            this.ribbonPanel2.Controls.Add(this.ribbonBar2);
            this.ribbonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel2.Location = new System.Drawing.Point(0, 25);
            this.ribbonPanel2.Name = "ribbonPanel2";
            this.ribbonPanel2.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel2.Size = new System.Drawing.Size(850, 75);
            this.ribbonPanel2.TabIndex = 8;
            this.ribbonPanel2.Visible = false;
            // 
            // ribbonBar3
            // 
            this.ribbonBar3.AutoOverflowEnabled = true;
            this.ribbonBar3.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer9});
            this.ribbonBar3.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar3.Location = new System.Drawing.Point(222, 0);
            this.ribbonBar3.Name = "ribbonBar3";
            this.ribbonBar3.Size = new System.Drawing.Size(248, 72);
            this.ribbonBar3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar3.TabIndex = 1;
            this.ribbonBar3.Text = "Properties";
            // 
            // itemContainer9
            // 
            this.itemContainer9.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer9.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer9.Name = "itemContainer9";
            this.itemContainer9.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer28,
            this.itemContainer29});
            // 
            // itemContainer28
            // 
            this.itemContainer28.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer28.Name = "itemContainer28";
            this.itemContainer28.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.comboImageAlign});
            // 
            // labelItem1
            // 
            this.labelItem1.BorderType = DevComponents.DotNetBar.eBorderType.None;
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "Align:  ";
            // 
            // comboImageAlign
            // 
            this.comboImageAlign.ItemHeight = 12;
            this.comboImageAlign.Name = "comboImageAlign";
            this.comboImageAlign.Text = "comboBoxItem1";
            this.comboImageAlign.Click += new System.EventHandler(this.comboImageAlign_Click);
            // 
            // itemContainer29
            // 
            this.itemContainer29.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer29.Name = "itemContainer29";
            this.itemContainer29.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem8,
            this.textImageBorder});
            // 
            // labelItem8
            // 
            this.labelItem8.BorderType = DevComponents.DotNetBar.eBorderType.None;
            this.labelItem8.Name = "labelItem8";
            this.labelItem8.Text = "Border:";
            // 
            // textImageBorder
            // 
            this.textImageBorder.AlwaysShowCaption = false;
            this.textImageBorder.ControlText = "";
            this.textImageBorder.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.textImageBorder.Name = "textImageBorder";
            this.textImageBorder.RecentlyUsed = false;
            this.textImageBorder.SelectedText = "";
            this.textImageBorder.SelectionLength = 0;
            this.textImageBorder.SelectionStart = 0;
            this.textImageBorder.Text = "textBoxItem5";
            this.textImageBorder.TextBoxWidth = 64;
            this.textImageBorder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textImageBorder_KeyPress);
            // 
            // ribbonBar2
            // 
            this.ribbonBar2.AutoOverflowEnabled = true;
            this.ribbonBar2.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemImage,
            this.buttonInsertImageFromFile,
            this.buttonPasteImage});
            this.ribbonBar2.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar2.Location = new System.Drawing.Point(3, 0);
            this.ribbonBar2.Name = "ribbonBar2";
            this.ribbonBar2.Size = new System.Drawing.Size(219, 72);
            this.ribbonBar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar2.TabIndex = 0;
            this.ribbonBar2.Text = "New";
            // 
            // itemImage
            // 
            this.itemImage.Image = global::Torrerix.IntraWeb.Studio.HTMLEditorMozilla.Properties.Resources.Photo;
            this.itemImage.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.itemImage.Name = "itemImage";
            this.itemImage.Text = "Insert from Website";
            this.itemImage.Click += new System.EventHandler(this.item_Click);
            // 
            // buttonInsertImageFromFile
            // 
            this.buttonInsertImageFromFile.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonInsertImageFromFile.Image = global::Torrerix.IntraWeb.Studio.HTMLEditorMozilla.Properties.Resources.Photo;
            this.buttonInsertImageFromFile.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.buttonInsertImageFromFile.Name = "buttonInsertImageFromFile";
            this.buttonInsertImageFromFile.Text = "Insert from File";
            this.buttonInsertImageFromFile.Click += new System.EventHandler(this.buttonInsertImageFromFile_Click);
            // 
            // buttonPasteImage
            // 
            this.buttonPasteImage.Image = global::Torrerix.IntraWeb.Studio.HTMLEditorMozilla.Properties.Resources.Paste;
            this.buttonPasteImage.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.buttonPasteImage.Name = "buttonPasteImage";
            this.buttonPasteImage.Text = "Paste";
            this.buttonPasteImage.Click += new System.EventHandler(this.buttonPasteImage_Click);
            // 
            // ribbonPanel4
            // 
            this.ribbonPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel4.Controls.Add(this.ribbonBar8);
            this.ribbonPanel4.Controls.Add(this.ribbonBar6);
            this.ribbonPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel4.Location = new System.Drawing.Point(0, 25);
            this.ribbonPanel4.Name = "ribbonPanel4";
            this.ribbonPanel4.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel4.Size = new System.Drawing.Size(850, 75);
            this.ribbonPanel4.TabIndex = 5;
            this.ribbonPanel4.Visible = false;
            // 
            // ribbonBar8
            // 
            this.ribbonBar8.AutoOverflowEnabled = true;
            this.ribbonBar8.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer13});
            this.ribbonBar8.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar8.Location = new System.Drawing.Point(270, 3);
            this.ribbonBar8.Name = "ribbonBar8";
            this.ribbonBar8.Size = new System.Drawing.Size(177, 73);
            this.ribbonBar8.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar8.TabIndex = 1;
            this.ribbonBar8.Text = "Cells";
            // 
            // itemContainer13
            // 
            this.itemContainer13.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer13.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer13.Name = "itemContainer13";
            this.itemContainer13.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer14});
            // 
            // itemContainer14
            // 
            this.itemContainer14.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer14.Name = "itemContainer14";
            this.itemContainer14.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemInsertCell,
            this.itemDeleteCell,
            this.itemTableMergeSelected,
            this.itemTableSplitH});
            // 
            // itemInsertCell
            // 
            this.itemInsertCell.Image = ((System.Drawing.Image)(resources.GetObject("itemInsertCell.Image")));
            this.itemInsertCell.Name = "itemInsertCell";
            this.superTooltip1.SetSuperTooltip(this.itemInsertCell, new DevComponents.DotNetBar.SuperTooltipInfo("Insert Cell", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemInsertCell.Text = "buttonItem59";
            this.itemInsertCell.Click += new System.EventHandler(this.itemInsertCell_Click);
            // 
            // itemDeleteCell
            // 
            this.itemDeleteCell.Image = ((System.Drawing.Image)(resources.GetObject("itemDeleteCell.Image")));
            this.itemDeleteCell.Name = "itemDeleteCell";
            this.superTooltip1.SetSuperTooltip(this.itemDeleteCell, new DevComponents.DotNetBar.SuperTooltipInfo("Delete Cell", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemDeleteCell.Text = "buttonItem60";
            this.itemDeleteCell.Click += new System.EventHandler(this.itemDeleteCell_Click);
            // 
            // itemTableMergeSelected
            // 
            this.itemTableMergeSelected.Image = ((System.Drawing.Image)(resources.GetObject("itemTableMergeSelected.Image")));
            this.itemTableMergeSelected.Name = "itemTableMergeSelected";
            this.superTooltip1.SetSuperTooltip(this.itemTableMergeSelected, new DevComponents.DotNetBar.SuperTooltipInfo("Merge selected cells ", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemTableMergeSelected.Text = "buttonItem20";
            this.itemTableMergeSelected.Click += new System.EventHandler(this.itemTableMergeSelected_Click);
            // 
            // itemTableSplitH
            // 
            this.itemTableSplitH.Image = ((System.Drawing.Image)(resources.GetObject("itemTableSplitH.Image")));
            this.itemTableSplitH.Name = "itemTableSplitH";
            this.superTooltip1.SetSuperTooltip(this.itemTableSplitH, new DevComponents.DotNetBar.SuperTooltipInfo("Split Horizontally", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemTableSplitH.Text = "buttonItem57";
            this.itemTableSplitH.Click += new System.EventHandler(this.itemTableSplitH_Click);
            // 
            // ribbonBar6
            // 
            this.ribbonBar6.AutoOverflowEnabled = true;
            this.ribbonBar6.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemTableCreate,
            this.itemContainer10});
            this.ribbonBar6.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar6.Location = new System.Drawing.Point(0, 0);
            this.ribbonBar6.Name = "ribbonBar6";
            this.ribbonBar6.Size = new System.Drawing.Size(264, 73);
            this.ribbonBar6.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar6.TabIndex = 0;
            this.ribbonBar6.Text = "Table";
            this.ribbonBar6.Click += new System.EventHandler(this.ribbonBar6_Click);
            // 
            // itemTableCreate
            // 
            this.itemTableCreate.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.itemTableCreate.Image = ((System.Drawing.Image)(resources.GetObject("itemTableCreate.Image")));
            this.itemTableCreate.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.itemTableCreate.Name = "itemTableCreate";
            this.superTooltip1.SetSuperTooltip(this.itemTableCreate, new DevComponents.DotNetBar.SuperTooltipInfo("Create Table", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemTableCreate.Text = "Create";
            this.itemTableCreate.Click += new System.EventHandler(this.itemTableCreate_Click);
            // 
            // itemContainer10
            // 
            this.itemContainer10.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer10.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer10.Name = "itemContainer10";
            this.itemContainer10.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer11,
            this.itemContainer12});
            // 
            // itemContainer11
            // 
            this.itemContainer11.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer11.Name = "itemContainer11";
            this.itemContainer11.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem3,
            this.itemTableCaption});
            // 
            // labelItem3
            // 
            this.labelItem3.BorderType = DevComponents.DotNetBar.eBorderType.None;
            this.labelItem3.Name = "labelItem3";
            this.labelItem3.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(51)))), ((int)(((byte)(66)))));
            this.labelItem3.Text = "Caption";
            // 
            // itemTableCaption
            // 
            this.itemTableCaption.AlwaysShowCaption = false;
            this.itemTableCaption.ControlText = "";
            this.itemTableCaption.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.itemTableCaption.Name = "itemTableCaption";
            this.itemTableCaption.RecentlyUsed = false;
            this.itemTableCaption.SelectedText = "";
            this.itemTableCaption.SelectionLength = 0;
            this.itemTableCaption.SelectionStart = 0;
            this.itemTableCaption.TextBoxWidth = 160;
            this.itemTableCaption.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.itemTableCaption_KeyPress);
            // 
            // itemContainer12
            // 
            this.itemContainer12.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer12.Name = "itemContainer12";
            this.itemContainer12.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem5,
            this.itemTableNewRow,
            this.itemTableNewColumn,
            this.itemTableDeleteRow,
            this.itemTableDeleteColumn});
            // 
            // labelItem5
            // 
            this.labelItem5.BorderType = DevComponents.DotNetBar.eBorderType.None;
            this.labelItem5.Name = "labelItem5";
            this.labelItem5.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(51)))), ((int)(((byte)(66)))));
            this.labelItem5.Text = "Rows and Columns";
            // 
            // itemTableNewRow
            // 
            this.itemTableNewRow.Image = ((System.Drawing.Image)(resources.GetObject("itemTableNewRow.Image")));
            this.itemTableNewRow.Name = "itemTableNewRow";
            this.superTooltip1.SetSuperTooltip(this.itemTableNewRow, new DevComponents.DotNetBar.SuperTooltipInfo("New Row", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemTableNewRow.Text = "buttonItem11";
            this.itemTableNewRow.Click += new System.EventHandler(this.itemTableNewRow_Click);
            // 
            // itemTableNewColumn
            // 
            this.itemTableNewColumn.Image = ((System.Drawing.Image)(resources.GetObject("itemTableNewColumn.Image")));
            this.itemTableNewColumn.Name = "itemTableNewColumn";
            this.superTooltip1.SetSuperTooltip(this.itemTableNewColumn, new DevComponents.DotNetBar.SuperTooltipInfo("New Column", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemTableNewColumn.Text = "buttonItem12";
            this.itemTableNewColumn.Click += new System.EventHandler(this.itemTableNewColumn_Click);
            // 
            // itemTableDeleteRow
            // 
            this.itemTableDeleteRow.Image = ((System.Drawing.Image)(resources.GetObject("itemTableDeleteRow.Image")));
            this.itemTableDeleteRow.Name = "itemTableDeleteRow";
            this.superTooltip1.SetSuperTooltip(this.itemTableDeleteRow, new DevComponents.DotNetBar.SuperTooltipInfo("Delete Row", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemTableDeleteRow.Text = "buttonItem18";
            this.itemTableDeleteRow.Click += new System.EventHandler(this.itemTableDeleteRow_Click);
            // 
            // itemTableDeleteColumn
            // 
            this.itemTableDeleteColumn.Image = ((System.Drawing.Image)(resources.GetObject("itemTableDeleteColumn.Image")));
            this.itemTableDeleteColumn.Name = "itemTableDeleteColumn";
            this.superTooltip1.SetSuperTooltip(this.itemTableDeleteColumn, new DevComponents.DotNetBar.SuperTooltipInfo("Delete Column", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemTableDeleteColumn.Text = "buttonItem19";
            this.itemTableDeleteColumn.Click += new System.EventHandler(this.itemTableDeleteColumn_Click);
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel1.Controls.Add(this.barInsertVariables);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 25);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel1.Size = new System.Drawing.Size(850, 75);
            this.ribbonPanel1.TabIndex = 7;
            this.ribbonPanel1.Visible = false;
            // 
            // barInsertVariables
            // 
            this.barInsertVariables.AutoOverflowEnabled = true;
            this.barInsertVariables.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer20});
            this.barInsertVariables.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.barInsertVariables.Location = new System.Drawing.Point(3, 0);
            this.barInsertVariables.Name = "barInsertVariables";
            this.barInsertVariables.Size = new System.Drawing.Size(346, 73);
            this.barInsertVariables.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barInsertVariables.TabIndex = 2;
            this.barInsertVariables.Text = "Variables";
            // 
            // itemContainer20
            // 
            this.itemContainer20.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer20.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer20.Name = "itemContainer20";
            this.itemContainer20.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer21,
            this.itemContainer22});
            // 
            // itemContainer21
            // 
            this.itemContainer21.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer21.Name = "itemContainer21";
            this.itemContainer21.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemVariable,
            this.itemIterator,
            this.itemAdvancedIterator,
            this.itemBreadcrumb});
            // 
            // itemVariable
            // 
            this.itemVariable.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.itemVariable.Image = ((System.Drawing.Image)(resources.GetObject("itemVariable.Image")));
            this.itemVariable.Name = "itemVariable";
            this.superTooltip1.SetSuperTooltip(this.itemVariable, new DevComponents.DotNetBar.SuperTooltipInfo("Variable", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemVariable.Text = "Variable";
            this.itemVariable.Click += new System.EventHandler(this.item_Click);
            // 
            // itemIterator
            // 
            this.itemIterator.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.itemIterator.Image = ((System.Drawing.Image)(resources.GetObject("itemIterator.Image")));
            this.itemIterator.Name = "itemIterator";
            this.superTooltip1.SetSuperTooltip(this.itemIterator, new DevComponents.DotNetBar.SuperTooltipInfo("Iterator", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemIterator.Text = "Iterator";
            this.itemIterator.Click += new System.EventHandler(this.item_Click);
            // 
            // itemAdvancedIterator
            // 
            this.itemAdvancedIterator.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.itemAdvancedIterator.Image = ((System.Drawing.Image)(resources.GetObject("itemAdvancedIterator.Image")));
            this.itemAdvancedIterator.Name = "itemAdvancedIterator";
            this.superTooltip1.SetSuperTooltip(this.itemAdvancedIterator, new DevComponents.DotNetBar.SuperTooltipInfo("Advanced Iterator", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemAdvancedIterator.Text = "Advanced Iterator";
            this.itemAdvancedIterator.Click += new System.EventHandler(this.item_Click);
            // 
            // itemBreadcrumb
            // 
            this.itemBreadcrumb.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.itemBreadcrumb.Image = ((System.Drawing.Image)(resources.GetObject("itemBreadcrumb.Image")));
            this.itemBreadcrumb.Name = "itemBreadcrumb";
            this.superTooltip1.SetSuperTooltip(this.itemBreadcrumb, new DevComponents.DotNetBar.SuperTooltipInfo("Breadcrumb", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemBreadcrumb.Text = "Breadcrumb";
            this.itemBreadcrumb.Click += new System.EventHandler(this.item_Click);
            // 
            // itemContainer22
            // 
            this.itemContainer22.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer22.Name = "itemContainer22";
            this.itemContainer22.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemNavFirst,
            this.itemNavPrev,
            this.itemNavNext,
            this.itemNavLast});
            // 
            // itemNavFirst
            // 
            this.itemNavFirst.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.itemNavFirst.Image = ((System.Drawing.Image)(resources.GetObject("itemNavFirst.Image")));
            this.itemNavFirst.Name = "itemNavFirst";
            this.superTooltip1.SetSuperTooltip(this.itemNavFirst, new DevComponents.DotNetBar.SuperTooltipInfo("First", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemNavFirst.Text = "First";
            this.itemNavFirst.Click += new System.EventHandler(this.item_Click);
            // 
            // itemNavPrev
            // 
            this.itemNavPrev.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.itemNavPrev.Image = ((System.Drawing.Image)(resources.GetObject("itemNavPrev.Image")));
            this.itemNavPrev.Name = "itemNavPrev";
            this.superTooltip1.SetSuperTooltip(this.itemNavPrev, new DevComponents.DotNetBar.SuperTooltipInfo("Previous", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemNavPrev.Text = "Previous";
            this.itemNavPrev.Click += new System.EventHandler(this.item_Click);
            // 
            // itemNavNext
            // 
            this.itemNavNext.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.itemNavNext.Image = ((System.Drawing.Image)(resources.GetObject("itemNavNext.Image")));
            this.itemNavNext.Name = "itemNavNext";
            this.superTooltip1.SetSuperTooltip(this.itemNavNext, new DevComponents.DotNetBar.SuperTooltipInfo("Next", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemNavNext.Text = "Next";
            this.itemNavNext.Click += new System.EventHandler(this.item_Click);
            // 
            // itemNavLast
            // 
            this.itemNavLast.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.itemNavLast.Image = ((System.Drawing.Image)(resources.GetObject("itemNavLast.Image")));
            this.itemNavLast.Name = "itemNavLast";
            this.superTooltip1.SetSuperTooltip(this.itemNavLast, new DevComponents.DotNetBar.SuperTooltipInfo("Last", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemNavLast.Text = "Last";
            this.itemNavLast.Click += new System.EventHandler(this.item_Click);
            // 
            // ribbonPanel5
            // 
            this.ribbonPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel5.Controls.Add(this.barSpellChecker);
            this.ribbonPanel5.Controls.Add(this.ribbonBar13);
            this.ribbonPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel5.Location = new System.Drawing.Point(0, 25);
            this.ribbonPanel5.Name = "ribbonPanel5";
            this.ribbonPanel5.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel5.Size = new System.Drawing.Size(850, 75);
            this.ribbonPanel5.TabIndex = 6;
            this.ribbonPanel5.Visible = false;
            // 
            // barSpellChecker
            // 
            this.barSpellChecker.AutoOverflowEnabled = false;
            this.barSpellChecker.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemSpellCheckNow});
            this.barSpellChecker.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.barSpellChecker.Location = new System.Drawing.Point(381, 0);
            this.barSpellChecker.Name = "barSpellChecker";
            this.barSpellChecker.Size = new System.Drawing.Size(89, 74);
            this.barSpellChecker.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barSpellChecker.TabIndex = 4;
            this.barSpellChecker.Text = "Spelling";
            // 
            // itemSpellCheckNow
            // 
            this.itemSpellCheckNow.Image = ((System.Drawing.Image)(resources.GetObject("itemSpellCheckNow.Image")));
            this.itemSpellCheckNow.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.itemSpellCheckNow.Name = "itemSpellCheckNow";
            this.itemSpellCheckNow.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF7);
            this.itemSpellCheckNow.Text = "Spell Checker";
            this.itemSpellCheckNow.Click += new System.EventHandler(this.itemSpellCheckNow_Click);
            // 
            // ribbonBar13
            // 
            this.ribbonBar13.AutoOverflowEnabled = true;
            this.ribbonBar13.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemHighlight});
            this.ribbonBar13.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar13.Location = new System.Drawing.Point(95, 0);
            this.ribbonBar13.Name = "ribbonBar13";
            this.ribbonBar13.Size = new System.Drawing.Size(94, 73);
            this.ribbonBar13.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar13.TabIndex = 0;
            this.ribbonBar13.Text = "Tags";
            // 
            // itemHighlight
            // 
            this.itemHighlight.Image = ((System.Drawing.Image)(resources.GetObject("itemHighlight.Image")));
            this.itemHighlight.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.itemHighlight.Name = "itemHighlight";
            this.itemHighlight.Text = "Highlight";
            this.itemHighlight.Click += new System.EventHandler(this.itemHighlight_Click);
            // 
            // itemSaveCommon
            // 
            this.itemSaveCommon.Image = ((System.Drawing.Image)(resources.GetObject("itemSaveCommon.Image")));
            this.itemSaveCommon.Name = "itemSaveCommon";
            this.itemSaveCommon.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlS);
            this.superTooltip1.SetSuperTooltip(this.itemSaveCommon, new DevComponents.DotNetBar.SuperTooltipInfo("Save", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.itemSaveCommon.Text = "buttonItem1";
            this.itemSaveCommon.Click += new System.EventHandler(this.itemSave_Click);
            // 
            // itemView
            // 
            this.itemView.Image = ((System.Drawing.Image)(resources.GetObject("itemView.Image")));
            this.itemView.Name = "itemView";
            this.superTooltip1.SetSuperTooltip(this.itemView, new DevComponents.DotNetBar.SuperTooltipInfo("View document at default publishing location.", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Blue));
            this.itemView.Text = "View";
            this.itemView.Click += new System.EventHandler(this.itemView_Click);
            // 
            // tabWrite
            // 
            this.tabWrite.Checked = true;
            this.tabWrite.Name = "tabWrite";
            this.tabWrite.Panel = this.invalid;
            this.tabWrite.Text = "Home";
            // 
            // tabInsert
            // 
            this.tabInsert.Name = "tabInsert";
            this.tabInsert.Panel = this.ribbonPanel3;
            this.tabInsert.Text = "Insert";
            this.tabInsert.Click += new System.EventHandler(this.tabInsert_Click);
            // 
            // tabImage
            // 
            this.tabImage.Name = "tabImage";
            this.tabImage.Panel = this.ribbonPanel2;
            this.tabImage.Text = "Image";
            // 
            // rbbnVariables
            // 
            this.rbbnVariables.Name = "rbbnVariables";
            this.rbbnVariables.Panel = this.ribbonPanel1;
            this.rbbnVariables.Text = "Variables";
            // 
            // tabTable
            // 
            this.tabTable.Name = "tabTable";
            this.tabTable.Panel = this.ribbonPanel4;
            this.tabTable.Text = "Table";
            // 
            // tabTools
            // 
            this.tabTools.Name = "tabTools";
            this.tabTools.Panel = this.ribbonPanel5;
            this.tabTools.Text = "Tools";
            // 
            // labelItem2
            // 
            this.labelItem2.BorderType = DevComponents.DotNetBar.eBorderType.None;
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(51)))), ((int)(((byte)(66)))));
            this.labelItem2.Text = "Caption";
            // 
            // textBoxItem2
            // 
            this.textBoxItem2.AlwaysShowCaption = false;
            this.textBoxItem2.ControlText = "";
            this.textBoxItem2.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.textBoxItem2.Name = "textBoxItem2";
            this.textBoxItem2.RecentlyUsed = false;
            this.textBoxItem2.SelectedText = "";
            this.textBoxItem2.SelectionLength = 0;
            this.textBoxItem2.SelectionStart = 0;
            this.textBoxItem2.TextBoxWidth = 120;
            // 
            // tabControl1
            // 
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.Controls.Add(this.tabPanelDesign);
            this.tabControl1.Controls.Add(this.tabPanelSource);
            this.tabControl1.Controls.Add(this.menuStrip);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 102);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(850, 478);
            this.tabControl1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.tabControl1.TabIndex = 20;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItemDesign);
            this.tabControl1.Tabs.Add(this.tabItemSource);
            this.tabControl1.ThemeAware = true;
            this.tabControl1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabControl1_SelectedTabChanged);
            // 
            // tabPanelDesign
            // 
            // 
            // 
            // 
            this.tabPanelDesign.ColorScheme.DockSiteBackColorGradientAngle = 0;
            this.tabPanelDesign.ColorScheme.ItemDesignTimeBorder = System.Drawing.Color.Black;
            this.tabPanelDesign.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tabPanelDesign.Controls.Add(this.panelMozilla);
            this.tabPanelDesign.Controls.Add(this.expandableSplitter1);
            this.tabPanelDesign.Controls.Add(this.panelPropertyGrid);
            this.tabPanelDesign.Controls.Add(this.panelSummary);
            this.tabPanelDesign.Controls.Add(this.panelTitle);
            this.tabPanelDesign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanelDesign.Location = new System.Drawing.Point(0, 0);
            this.tabPanelDesign.Name = "tabPanelDesign";
            this.tabPanelDesign.Padding = new System.Windows.Forms.Padding(1);
            this.tabPanelDesign.Size = new System.Drawing.Size(850, 451);
            // 
            // 
            // 
            this.tabPanelDesign.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.tabPanelDesign.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabPanelDesign.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.tabPanelDesign.Style.GradientAngle = -90;
            this.tabPanelDesign.TabIndex = 1;
            this.tabPanelDesign.TabItem = this.tabItemDesign;
            this.tabPanelDesign.ThemeAware = true;
            // 
            // panelMozilla
            // 
            this.panelMozilla.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMozilla.Location = new System.Drawing.Point(1, 151);
            this.panelMozilla.Name = "panelMozilla";
            this.panelMozilla.Size = new System.Drawing.Size(642, 299);
            this.panelMozilla.TabIndex = 6;
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(249)))));
            this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.expandableSplitter1.ExpandableControl = this.panelPropertyGrid;
            this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.ExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripDarkColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(142)))), ((int)(((byte)(75)))));
            this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(139)))));
            this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.Location = new System.Drawing.Point(643, 151);
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Size = new System.Drawing.Size(6, 299);
            this.expandableSplitter1.TabIndex = 0;
            this.expandableSplitter1.TabStop = false;
            // 
            // panelPropertyGrid
            // 
            this.panelPropertyGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelPropertyGrid.Location = new System.Drawing.Point(649, 151);
            this.panelPropertyGrid.Name = "panelPropertyGrid";
            this.panelPropertyGrid.Size = new System.Drawing.Size(200, 299);
            this.panelPropertyGrid.TabIndex = 2;
            // 
            // panelSummary
            // 
            this.panelSummary.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelSummary.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelSummary.Controls.Add(this.panelMozSummary);
            this.panelSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSummary.Location = new System.Drawing.Point(1, 32);
            this.panelSummary.Name = "panelSummary";
            this.panelSummary.Size = new System.Drawing.Size(848, 119);
            this.panelSummary.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelSummary.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelSummary.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.panelSummary.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelSummary.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelSummary.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelSummary.Style.GradientAngle = 90;
            this.panelSummary.TabIndex = 0;
            this.panelSummary.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.panelSummary.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelSummary.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelSummary.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelSummary.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelSummary.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelSummary.TitleStyle.GradientAngle = 90;
            this.panelSummary.TitleText = "Summary";
            this.panelSummary.Click += new System.EventHandler(this.panelSummary_Click);
            this.panelSummary.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelSummary_MouseDown);
            // 
            // panelTitle
            // 
            this.panelTitle.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelTitle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelTitle.Controls.Add(this.label1);
            this.panelTitle.Controls.Add(this.textTitle);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(1, 1);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(848, 31);
            this.panelTitle.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelTitle.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelTitle.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelTitle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelTitle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelTitle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelTitle.Style.GradientAngle = 90;
            this.panelTitle.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Title:";
            // 
            // textTitle
            // 
            this.textTitle.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.textTitle.Location = new System.Drawing.Point(39, 5);
            this.textTitle.Name = "textTitle";
            this.textTitle.Size = new System.Drawing.Size(798, 20);
            this.textTitle.TabIndex = 3;
            // 
            // panelMozSummary
            // 
            this.panelMozSummary.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
            this.panelMozSummary.Location = new System.Drawing.Point(9, 33);
            this.panelMozSummary.Name = "panelMozSummary";
            this.panelMozSummary.Size = new System.Drawing.Size(828, 80);
            this.panelMozSummary.TabIndex = 1;
            // 
            // tabItemDesign
            // 
            this.tabItemDesign.AttachedControl = this.tabPanelDesign;
            this.tabItemDesign.Name = "tabItemDesign";
            this.tabItemDesign.Text = "Editor";
            // 
            // tabPanelSource
            // 
            this.tabPanelSource.Controls.Add(this.textEditor);
            this.tabPanelSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanelSource.Location = new System.Drawing.Point(0, 0);
            this.tabPanelSource.Name = "tabPanelSource";
            this.tabPanelSource.Padding = new System.Windows.Forms.Padding(1);
            this.tabPanelSource.Size = new System.Drawing.Size(850, 451);
            // 
            // 
            // 
            this.tabPanelSource.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.tabPanelSource.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabPanelSource.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.tabPanelSource.Style.GradientAngle = -90;
            this.tabPanelSource.TabIndex = 2;
            this.tabPanelSource.TabItem = this.tabItemSource;
            this.tabPanelSource.ThemeAware = true;
            // 
            // textEditor
            // 
            this.textEditor.BackColor = System.Drawing.SystemColors.Window;
            this.textEditor.Braces.ClosingBraces = new char[] {
        ')',
        ']',
        '}'};
            this.textEditor.Braces.OpenBraces = new char[] {
        '(',
        '[',
        '{'};
            this.textEditor.ContextMenuStrip = this.contextMenu;
            this.textEditor.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditor.Font = new System.Drawing.Font("Courier New", 10F);
            this.textEditor.Gutter.LineNumbersAlignment = System.Drawing.StringAlignment.Far;
            this.textEditor.Gutter.Options = QWhale.Editor.GutterOptions.PaintLineNumbers | QWhale.Editor.GutterOptions.PaintLinesOnGutter | QWhale.Editor.GutterOptions.PaintBookMarks | QWhale.Editor.GutterOptions.PaintLineModificators;
            this.textEditor.HyperText.HighlightUrls = true;
            this.textEditor.Location = new System.Drawing.Point(1, 1);
            this.textEditor.Name = "textEditor";
            this.textEditor.Outlining.AllowOutlining = true;
            this.textEditor.Pages.DefaultPage.Footer.Font = new System.Drawing.Font("Courier New", 10F);
            this.textEditor.Pages.DefaultPage.Header.Font = new System.Drawing.Font("Courier New", 10F);
            this.textEditor.Size = new System.Drawing.Size(848, 449);
            this.textEditor.TabIndex = 1;
            this.textEditor.Text = "";
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemContextSuggestion,
            this.itemContextAddToDictionaryItem,
            this.itemContextSuggestionSeparator,
            this.itemContextCopy,
            this.itemContextCut,
            this.itemContextPaste,
            this.itemContextPasteAsText,
            this.toolStripMenuItem1,
            this.itemContextHyperlink,
            this.itemContextRemoveHyperlink,
            this.toolStripMenuItem2,
            this.selectAllToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(172, 220);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // itemContextSuggestion
            // 
            this.itemContextSuggestion.Name = "itemContextSuggestion";
            this.itemContextSuggestion.Size = new System.Drawing.Size(171, 22);
            this.itemContextSuggestion.Text = "(No Suggestions)";
            // 
            // itemContextAddToDictionaryItem
            // 
            this.itemContextAddToDictionaryItem.Name = "itemContextAddToDictionaryItem";
            this.itemContextAddToDictionaryItem.Size = new System.Drawing.Size(171, 22);
            this.itemContextAddToDictionaryItem.Text = "Add to Dictionary";
            this.itemContextAddToDictionaryItem.Click += new System.EventHandler(this.itemContextAddToDictionaryItem_Click);
            // 
            // itemContextSuggestionSeparator
            // 
            this.itemContextSuggestionSeparator.Name = "itemContextSuggestionSeparator";
            this.itemContextSuggestionSeparator.Size = new System.Drawing.Size(168, 6);
            // 
            // itemContextCopy
            // 
            this.itemContextCopy.Name = "itemContextCopy";
            this.itemContextCopy.Size = new System.Drawing.Size(171, 22);
            this.itemContextCopy.Text = "&Copy";
            this.itemContextCopy.Click += new System.EventHandler(this.itemContextCopy_Click);
            // 
            // itemContextCut
            // 
            this.itemContextCut.Name = "itemContextCut";
            this.itemContextCut.Size = new System.Drawing.Size(171, 22);
            this.itemContextCut.Text = "Cu&t";
            this.itemContextCut.Click += new System.EventHandler(this.itemContextCut_Click);
            // 
            // itemContextPaste
            // 
            this.itemContextPaste.Name = "itemContextPaste";
            this.itemContextPaste.Size = new System.Drawing.Size(171, 22);
            this.itemContextPaste.Text = "&Paste";
            this.itemContextPaste.Click += new System.EventHandler(this.itemContextPaste_Click);
            // 
            // itemContextPasteAsText
            // 
            this.itemContextPasteAsText.Name = "itemContextPasteAsText";
            this.itemContextPasteAsText.Size = new System.Drawing.Size(171, 22);
            this.itemContextPasteAsText.Text = "Paste As &Text";
            this.itemContextPasteAsText.Click += new System.EventHandler(this.itemContextPasteAsText_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(168, 6);
            // 
            // itemContextHyperlink
            // 
            this.itemContextHyperlink.Name = "itemContextHyperlink";
            this.itemContextHyperlink.Size = new System.Drawing.Size(171, 22);
            this.itemContextHyperlink.Text = "&Hyperlink";
            this.itemContextHyperlink.Click += new System.EventHandler(this.itemContextHyperlink_Click_1);
            // 
            // itemContextRemoveHyperlink
            // 
            this.itemContextRemoveHyperlink.Name = "itemContextRemoveHyperlink";
            this.itemContextRemoveHyperlink.Size = new System.Drawing.Size(171, 22);
            this.itemContextRemoveHyperlink.Text = "Remove Hyperlink";
            this.itemContextRemoveHyperlink.Click += new System.EventHandler(this.itemContextRemoveHyperlink_Click_1);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(168, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.itemSelectAll_Click);
            // 
            // tabItemSource
            // 
            this.tabItemSource.AttachedControl = this.tabPanelSource;
            this.tabItemSource.Name = "tabItemSource";
            this.tabItemSource.Text = "Source";
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.shortcutsToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(850, 24);
            this.menuStrip.TabIndex = 4;
            this.menuStrip.Text = "menuStrip1";
            this.menuStrip.Visible = false;
            // 
            // shortcutsToolStripMenuItem
            // 
            this.shortcutsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.heading1ToolStripMenuItem,
            this.heading2ToolStripMenuItem,
            this.heading3ToolStripMenuItem,
            this.heading4ToolStripMenuItem,
            this.heading5ToolStripMenuItem,
            this.heading6ToolStripMenuItem,
            this.paragraphToolStripMenuItem});
            this.shortcutsToolStripMenuItem.Name = "shortcutsToolStripMenuItem";
            this.shortcutsToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.shortcutsToolStripMenuItem.Text = "Shortcuts";
            // 
            // heading1ToolStripMenuItem
            // 
            this.heading1ToolStripMenuItem.Name = "heading1ToolStripMenuItem";
            this.heading1ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D1)));
            this.heading1ToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.heading1ToolStripMenuItem.Text = "Heading 1";
            this.heading1ToolStripMenuItem.Click += new System.EventHandler(this.heading1ToolStripMenuItem_Click);
            // 
            // heading2ToolStripMenuItem
            // 
            this.heading2ToolStripMenuItem.Name = "heading2ToolStripMenuItem";
            this.heading2ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D2)));
            this.heading2ToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.heading2ToolStripMenuItem.Text = "Heading 2";
            this.heading2ToolStripMenuItem.Click += new System.EventHandler(this.heading2ToolStripMenuItem_Click);
            // 
            // heading3ToolStripMenuItem
            // 
            this.heading3ToolStripMenuItem.Name = "heading3ToolStripMenuItem";
            this.heading3ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D3)));
            this.heading3ToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.heading3ToolStripMenuItem.Text = "Heading 3";
            this.heading3ToolStripMenuItem.Click += new System.EventHandler(this.heading3ToolStripMenuItem_Click);
            // 
            // heading4ToolStripMenuItem
            // 
            this.heading4ToolStripMenuItem.Name = "heading4ToolStripMenuItem";
            this.heading4ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D4)));
            this.heading4ToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.heading4ToolStripMenuItem.Text = "Heading 4";
            this.heading4ToolStripMenuItem.Click += new System.EventHandler(this.heading4ToolStripMenuItem_Click);
            // 
            // heading5ToolStripMenuItem
            // 
            this.heading5ToolStripMenuItem.Name = "heading5ToolStripMenuItem";
            this.heading5ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D5)));
            this.heading5ToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.heading5ToolStripMenuItem.Text = "Heading 5";
            this.heading5ToolStripMenuItem.Click += new System.EventHandler(this.heading5ToolStripMenuItem_Click);
            // 
            // heading6ToolStripMenuItem
            // 
            this.heading6ToolStripMenuItem.Name = "heading6ToolStripMenuItem";
            this.heading6ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D6)));
            this.heading6ToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.heading6ToolStripMenuItem.Text = "Heading 6";
            this.heading6ToolStripMenuItem.Click += new System.EventHandler(this.heading6ToolStripMenuItem_Click);
            // 
            // paragraphToolStripMenuItem
            // 
            this.paragraphToolStripMenuItem.Name = "paragraphToolStripMenuItem";
            this.paragraphToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D0)));
            this.paragraphToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.paragraphToolStripMenuItem.Text = "Paragraph";
            this.paragraphToolStripMenuItem.Click += new System.EventHandler(this.paragraphToolStripMenuItem_Click);
            // 
            // buttonItem50
            // 
            this.buttonItem50.Name = "buttonItem50";
            this.buttonItem50.Text = "On";
            // 
            // buttonItem61
            // 
            this.buttonItem61.Name = "buttonItem61";
            this.buttonItem61.Text = "On";
            // 
            // buttonItem62
            // 
            this.buttonItem62.Name = "buttonItem62";
            this.buttonItem62.Text = "On";
            // 
            // colorDialog
            // 
            this.colorDialog.AnyColor = true;
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.superTooltip1.MinimumTooltipSize = new System.Drawing.Size(150, 50);
            // 
            // ribbonBar14
            // 
            this.ribbonBar14.AutoOverflowEnabled = true;
            this.ribbonBar14.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem12,
            this.buttonItem13});
            this.ribbonBar14.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar14.Location = new System.Drawing.Point(399, 24);
            this.ribbonBar14.Name = "ribbonBar14";
            this.ribbonBar14.Size = new System.Drawing.Size(99, 73);
            this.ribbonBar14.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar14.TabIndex = 0;
            this.ribbonBar14.Text = "Meta Tags";
            this.ribbonBar14.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.ribbonBar14.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(217)))), ((int)(((byte)(240)))));
            this.ribbonBar14.TitleStyle.BackColorGradientAngle = 90;
            this.ribbonBar14.TitleStyle.PaddingBottom = 1;
            this.ribbonBar14.TitleStyle.PaddingTop = 1;
            this.ribbonBar14.TitleStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.ribbonBar14.TitleStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.ribbonBar14.TitleStyleMouseOver.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.ribbonBar14.TitleStyleMouseOver.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(237)))), ((int)(((byte)(255)))));
            this.ribbonBar14.TitleStyleMouseOver.BackColorGradientAngle = 90;
            this.ribbonBar14.TitleStyleMouseOver.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.ribbonBar14.TitleStyleMouseOver.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            // 
            // buttonItem12
            // 
            this.buttonItem12.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem12.Image")));
            this.buttonItem12.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.buttonItem12.Name = "buttonItem12";
            this.buttonItem12.Text = "Highlight";
            this.buttonItem12.Click += new System.EventHandler(this.itemHighlight_Click);
            // 
            // buttonItem13
            // 
            this.buttonItem13.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem13.Image")));
            this.buttonItem13.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.buttonItem13.Name = "buttonItem13";
            this.buttonItem13.Text = "Edit";
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // contextMenuSummary
            // 
            this.contextMenuSummary.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemContextSummarySuggestion,
            this.itemContextSummaryAddToDictionary});
            this.contextMenuSummary.Name = "contextMenuSummary";
            this.contextMenuSummary.Size = new System.Drawing.Size(169, 48);
            this.contextMenuSummary.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuSummary_Opening);
            // 
            // itemContextSummarySuggestion
            // 
            this.itemContextSummarySuggestion.Name = "itemContextSummarySuggestion";
            this.itemContextSummarySuggestion.Size = new System.Drawing.Size(168, 22);
            this.itemContextSummarySuggestion.Text = "(No Suggestion)";
            // 
            // itemContextSummaryAddToDictionary
            // 
            this.itemContextSummaryAddToDictionary.Name = "itemContextSummaryAddToDictionary";
            this.itemContextSummaryAddToDictionary.Size = new System.Drawing.Size(168, 22);
            this.itemContextSummaryAddToDictionary.Text = "Add to Dictionary";
            this.itemContextSummaryAddToDictionary.Click += new System.EventHandler(this.itemContextSummaryAddToDictionary_Click);
            // 
            // HTMLEditorPlusForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 597);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.ribbonBar14);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "HTMLEditorPlusForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HTML Editor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.HTMLEditorPlusForm_Deactivate);
            this.Activated += new System.EventHandler(this.HTMLEditorPlusForm_Activated);
            this.Load += new System.EventHandler(this.HTMLEditorPlusForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ribbonControl1.ResumeLayout(false);
            this.ribbonControl1.PerformLayout();
            this.invalid.ResumeLayout(false);
            this.ribbonPanel3.ResumeLayout(false);
            this.ribbonPanel2.ResumeLayout(false);
            this.ribbonPanel4.ResumeLayout(false);
            this.ribbonPanel1.ResumeLayout(false);
            this.ribbonPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControl1.PerformLayout();
            this.tabPanelDesign.ResumeLayout(false);
            this.panelSummary.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.tabPanelSource.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.contextMenuSummary.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion
        #endregion
    }
}
