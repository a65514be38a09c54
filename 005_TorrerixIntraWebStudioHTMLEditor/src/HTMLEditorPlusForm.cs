/*
 * Holds the state of a partial Windows Forms window that also implements IToolboxUser, so across
 * its partial declarations the class must supply GetToolSupported and ToolPicked. The fields are
 * of four kinds: DevComponents ribbon, tab and status items; two QWhale SyntaxEdit controls; two
 * MozillaEditor controls, each with its own Panel and context menu; and boolean flags and object
 * references. Because the class is partial, every field declared here is visible to all of its
 * other declarations. Only the two focus-restore flags have initializers; the other fields start
 * at their language defaults.
 */
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using Torrerix.Base;
using QWhale.Syntax;
using QWhale.Editor;
using QWhale.Common;
using System.Drawing.Design;
using DevComponents.Editors;
using QWhale.Menus;

namespace Torrerix.IntraWeb.Studio.HTMLEditorMozilla
{  
  public partial class HTMLEditorPlusForm : Form, IToolboxUser
  {
    #region Private fields
    /// <summary>
    /// A string field with no initializer, so it reads null until something assigns it.
    /// </summary>
    private string _root;
    /// <summary>
    /// A DataProviderBase from Torrerix.Base; it stays null until it is assigned.
    /// </summary>
    private DataProviderBase _dataProvider;
    /// <summary>
    /// IContainer comes from System.ComponentModel, imported at the top.
    /// </summary>
    private IContainer components;
    /// <summary>
    /// Starts false. It is a separate flag from _isTextEditorDirty, so setting one does not change
    /// the other.
    /// </summary>
    private bool _isDocumentDirty;
    private DevComponents.DotNetBar.TabItem tabEditor;
    /// <summary>
    /// One of two QWhale.Editor.SyntaxEdit fields. The other is textEditor; they are distinct
    /// fields, so code that changes one has no effect on the other through these declarations.
    /// </summary>
    private QWhale.Editor.SyntaxEdit source;
    private bool _isTextEditorDirty;
    /// <summary>
    /// The only field here that is internal rather than private, so other types in the same
    /// assembly can reach this label directly.
    /// </summary>
    internal DevComponents.DotNetBar.LabelItem labelPosition;
    private DevComponents.DotNetBar.Bar bar1;
    private DevComponents.DotNetBar.LabelItem labelStatusDocumentReady;
    /// <summary>
    /// A boolean that starts false and has no initializer.
    /// </summary>
    private bool _suppresTextEditorChangedEvent;
    private DevComponents.DotNetBar.RibbonControl ribbonControl1;
    /// <summary>
    /// The name is used as declared; the field is an ordinary DevComponents RibbonPanel like
    /// ribbonPanel1 to ribbonPanel5.
    /// </summary>
    private DevComponents.DotNetBar.RibbonPanel invalid;
    private DevComponents.DotNetBar.RibbonBar barParagraph;
    private DevComponents.DotNetBar.ItemContainer itemContainer6;
    private DevComponents.DotNetBar.ItemContainer itemContainer7;
    private DevComponents.DotNetBar.ButtonItem buttonAlignLeft;
    private DevComponents.DotNetBar.ButtonItem buttonAlignCenter;
    private DevComponents.DotNetBar.ButtonItem buttonAlignRight;
    private DevComponents.DotNetBar.ButtonItem buttonAlignJustify;
    private DevComponents.DotNetBar.ItemContainer itemContainer8;
    private DevComponents.DotNetBar.ButtonItem itemOrderedList;
    private DevComponents.DotNetBar.ButtonItem itemUnorderedList;
    private DevComponents.DotNetBar.ButtonItem itemIdent;
    private DevComponents.DotNetBar.ButtonItem itemOutdent;
    private DevComponents.DotNetBar.ItemContainer itemContainer4;
    private DevComponents.DotNetBar.ButtonItem buttonItem6;
    private DevComponents.DotNetBar.ButtonItem buttonBackground;
    private DevComponents.DotNetBar.RibbonBar ribbonBar4;
    private DevComponents.DotNetBar.ButtonItem buttonFind;
    private DevComponents.DotNetBar.ItemContainer itemContainer5;
    private DevComponents.DotNetBar.ButtonItem buttonReplace;
    private DevComponents.DotNetBar.RibbonBar barFont;
    private DevComponents.DotNetBar.ItemContainer itemContainer2;
    /// <summary>
    /// One of four DotNetBar ComboBoxItem fields, along with comboTags, comboHeading,
    /// comboFontName, comboStyleRule and comboImageAlign.
    /// </summary>
    private DevComponents.DotNetBar.ComboBoxItem comboFontSize;
    private DevComponents.DotNetBar.ItemContainer itemContainer3;
    private DevComponents.DotNetBar.ButtonItem buttonFontBold;
    private DevComponents.DotNetBar.ButtonItem buttonFontItalic;
    private DevComponents.DotNetBar.ButtonItem buttonFontUnderline;
    private DevComponents.DotNetBar.ButtonItem buttonFontStrike;
    private DevComponents.DotNetBar.ButtonItem buttonTextColor;
    private DevComponents.DotNetBar.RibbonBar ribbonBar1;
    private DevComponents.DotNetBar.ButtonItem buttonPaste;
    private DevComponents.DotNetBar.ItemContainer itemContainer1;
    private DevComponents.DotNetBar.ButtonItem buttonCut;
    private DevComponents.DotNetBar.ButtonItem buttonCopy;
    private DevComponents.DotNetBar.RibbonPanel ribbonPanel3;
    private DevComponents.DotNetBar.RibbonPanel ribbonPanel4;
    private DevComponents.DotNetBar.RibbonBar ribbonBar6;
    private DevComponents.DotNetBar.RibbonPanel ribbonPanel5;
    private DevComponents.DotNetBar.RibbonTabItem tabWrite;
    private DevComponents.DotNetBar.RibbonTabItem tabInsert;
    private DevComponents.DotNetBar.RibbonTabItem tabTable;
    private DevComponents.DotNetBar.RibbonTabItem tabTools;
    private DevComponents.DotNetBar.ButtonItem itemTableCreate;
    private DevComponents.DotNetBar.LabelItem labelItem2;
    private DevComponents.DotNetBar.TextBoxItem textBoxItem2;
    private DevComponents.DotNetBar.ItemContainer itemContainer10;
    private DevComponents.DotNetBar.ItemContainer itemContainer11;
    private DevComponents.DotNetBar.LabelItem labelItem3;
    private DevComponents.DotNetBar.TextBoxItem itemTableCaption;
    private DevComponents.DotNetBar.RibbonBar ribbonBar8;
    private DevComponents.DotNetBar.ItemContainer itemContainer12;
    private DevComponents.DotNetBar.ButtonItem itemTableNewRow;
    private DevComponents.DotNetBar.ButtonItem itemTableNewColumn;
    private DevComponents.DotNetBar.ButtonItem itemTableDeleteRow;
    private DevComponents.DotNetBar.ButtonItem itemTableDeleteColumn;
    private DevComponents.DotNetBar.ItemContainer itemContainer13;
    private DevComponents.DotNetBar.ItemContainer itemContainer14;
    private DevComponents.DotNetBar.ButtonItem itemTableMergeSelected;
    private DevComponents.DotNetBar.RibbonBar ribbonBar9;
    /// <summary>
    /// A second suppression flag, independent of _suppresTextEditorChangedEvent; both start false.
    /// </summary>
    private bool _suppresUpdatingFormattingControls;
    /// <summary>
    /// A SearchReplace reference that stays null until it is assigned.
    /// </summary>
    private SearchReplace _searchReplaceDialog;
    private DevComponents.DotNetBar.ButtonItem itemHyperlink;
    private DevComponents.DotNetBar.ButtonItem itemBookmark;
    private DevComponents.DotNetBar.RibbonBar ribbonBar10;
    private DevComponents.DotNetBar.ItemContainer itemContainer16;
    private DevComponents.DotNetBar.ButtonItem itemFormTag;
    private DevComponents.DotNetBar.ItemContainer itemContainer17;
    private DevComponents.DotNetBar.ItemContainer itemContainer18;
    private DevComponents.DotNetBar.ButtonItem buttonItem26;
    private DevComponents.DotNetBar.ButtonItem itemTextBox;
    private DevComponents.DotNetBar.ButtonItem itemTextArea;
    private DevComponents.DotNetBar.ButtonItem itemSelectBox;
    private DevComponents.DotNetBar.ButtonItem itemInputButton;
    private DevComponents.DotNetBar.ButtonItem itemRadioButton;
    private DevComponents.DotNetBar.ButtonItem itemCheckbox;
    private DevComponents.DotNetBar.ButtonItem itemPasswordField;
    private DevComponents.DotNetBar.ButtonItem itemHiddenField;
    private DevComponents.DotNetBar.ButtonItem insertFileUpload;
    private DevComponents.DotNetBar.ItemContainer itemContainer19;
    private DevComponents.DotNetBar.ButtonItem buttonItem36;
    private DevComponents.DotNetBar.TextBoxItem textBoxItem4;
    private DevComponents.DotNetBar.RibbonBar barInsertVariables;
    private DevComponents.DotNetBar.ItemContainer itemContainer20;
    private DevComponents.DotNetBar.ItemContainer itemContainer21;
    private DevComponents.DotNetBar.ItemContainer itemContainer22;
    private DevComponents.DotNetBar.ButtonItem itemVariable;
    private DevComponents.DotNetBar.ButtonItem itemIterator;
    private DevComponents.DotNetBar.ButtonItem itemAdvancedIterator;
    private DevComponents.DotNetBar.ButtonItem itemBreadcrumb;
    private DevComponents.DotNetBar.ButtonItem itemNavFirst;
    private DevComponents.DotNetBar.ButtonItem itemNavPrev;
    private DevComponents.DotNetBar.ButtonItem itemNavNext;
    private DevComponents.DotNetBar.ButtonItem itemNavLast;
    private DevComponents.DotNetBar.RibbonBar ribbonBar12;
    private DevComponents.DotNetBar.ItemContainer itemContainer23;
    private DevComponents.DotNetBar.ItemContainer itemContainer24;
    private DevComponents.DotNetBar.LabelItem labelItem4;
    private DevComponents.DotNetBar.ComboBoxItem comboTags;
    /// <summary>
    /// The ComboItem fields use the DevComponents.Editors type, which is imported separately from
    /// DevComponents.DotNetBar.
    /// </summary>
    private DevComponents.Editors.ComboItem comboItem9;
    private DevComponents.Editors.ComboItem comboItem3;
    private DevComponents.Editors.ComboItem comboItem2;
    private DevComponents.Editors.ComboItem comboItem4;
    private DevComponents.Editors.ComboItem comboItem5;
    private DevComponents.Editors.ComboItem comboItem6;
    private DevComponents.Editors.ComboItem comboItem1;
    private DevComponents.Editors.ComboItem comboItem8;
    private DevComponents.Editors.ComboItem comboItem7;
    private DevComponents.DotNetBar.ItemContainer itemContainer25;
    private DevComponents.DotNetBar.ButtonItem itemScript;
    private DevComponents.DotNetBar.ButtonItem itemEntity;
    private DevComponents.DotNetBar.LabelItem labelItem5;
    private DevComponents.DotNetBar.TabControl tabControl1;
    private DevComponents.DotNetBar.TabControlPanel tabPanelDesign;
    private DevComponents.DotNetBar.ExpandablePanel panelSummary;
    private DevComponents.DotNetBar.TabItem tabItemDesign;
    private DevComponents.DotNetBar.TabControlPanel tabPanelSource;
    /// <summary>
    /// The second SyntaxEdit field, distinct from source.
    /// </summary>
    private QWhale.Editor.SyntaxEdit textEditor;
    private DevComponents.DotNetBar.TabItem tabItemSource;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textTitle;
    private DevComponents.DotNetBar.RibbonBar ribbonBar13;
    private DevComponents.DotNetBar.ButtonItem itemHighlight;
    private DevComponents.DotNetBar.ButtonItem itemTableSplitH;
    private DevComponents.DotNetBar.ButtonItem itemInsertCell;
    private DevComponents.DotNetBar.ButtonItem itemDeleteCell;
    private DevComponents.DotNetBar.ButtonItem buttonItem50;
    private DevComponents.DotNetBar.ButtonItem buttonItem61;
    private DevComponents.DotNetBar.ButtonItem buttonItem62;
    /// <summary>
    /// A standard Windows Forms ColorDialog; its result is available only after ShowDialog returns.
    /// </summary>
    private System.Windows.Forms.ColorDialog colorDialog;
    /// <summary>
    /// The context menu for the main editing area. contextMenuSummary is a separate
    /// ContextMenuStrip with its own suggestion and add-to-dictionary items.
    /// </summary>
    private System.Windows.Forms.ContextMenuStrip contextMenu;
    private System.Windows.Forms.ToolStripMenuItem itemContextCopy;
    private System.Windows.Forms.ToolStripMenuItem itemContextCut;
    private System.Windows.Forms.ToolStripMenuItem itemContextPaste;
    private System.Windows.Forms.ToolStripSeparator itemContextSuggestionSeparator;
    private System.Windows.Forms.ToolStripMenuItem itemContextSuggestion;
    private System.Windows.Forms.ToolStripMenuItem itemContextPasteAsText;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem itemContextHyperlink;
    private System.Windows.Forms.ToolStripMenuItem itemContextRemoveHyperlink;
    private DevComponents.DotNetBar.ButtonItem itemSaveCommon;
    private DevComponents.DotNetBar.ButtonItem itemPasteAsText;
    /// <summary>
    /// A plain Panel that is held apart from _propertyGrid, which has its own field.
    /// </summary>
    private System.Windows.Forms.Panel panelPropertyGrid;
    private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
    private DevComponents.DotNetBar.PanelEx panelTitle;
    private DevComponents.DotNetBar.SuperTooltip superTooltip1;
    private DevComponents.DotNetBar.ButtonItem itemFindNext;
    private DevComponents.Editors.ComboItem comboItem10;
    private DevComponents.Editors.ComboItem comboItem11;
    private DevComponents.DotNetBar.ButtonItem buttonItem1;
    private DevComponents.DotNetBar.ComboBoxItem comboHeading;
    private System.Windows.Forms.ToolStripMenuItem itemContextAddToDictionaryItem;
    /// <summary>
    /// A string that starts null, like _root.
    /// </summary>
    private string _file;
    /// <summary>
    /// Starts false because it has no initializer.
    /// </summary>
    private bool _shouldShowSummaryPage;
    /// <summary>
    /// The CustomPropertyGrid instance, kept separately from the panel it could be placed in.
    /// </summary>
    private CustomPropertyGrid _propertyGrid;
    /// <summary>
    /// One of two Panels for the Mozilla editors; panelMozSummary is the other one.
    /// </summary>
    private System.Windows.Forms.Panel panelMozilla;
    private DevComponents.DotNetBar.RibbonBar ribbonBar14;
    private DevComponents.DotNetBar.ButtonItem buttonItem12;
    private DevComponents.DotNetBar.ButtonItem buttonItem13;
    /// <summary>
    /// One of two MozillaEditor fields; mozSummary is the other. Each has its own field, panel and
    /// context menu, so the two are separate instances.
    /// </summary>
    private MozillaEditor htmlEditor;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    /// <summary>
    /// A MenuStrip whose items are the shortcut entries for headings 1 to 6 and paragraph declared
    /// just below.
    /// </summary>
    private System.Windows.Forms.MenuStrip menuStrip;
    private System.Windows.Forms.ToolStripMenuItem shortcutsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem heading1ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem heading2ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem heading3ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem heading4ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem heading5ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem heading6ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem paragraphToolStripMenuItem;
    private DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
    private DevComponents.DotNetBar.RibbonTabItem rbbnVariables;
    /// <summary>
    /// The second MozillaEditor, kept apart from htmlEditor.
    /// </summary>
    private MozillaEditor mozSummary;
    private DevComponents.DotNetBar.ButtonItem itemView;
    private DevComponents.DotNetBar.RibbonBar barSpellChecker;
    private DevComponents.DotNetBar.ButtonItem itemSpellCheckNow;
    private DevComponents.DotNetBar.ButtonItem itemEuro;
    private DevComponents.DotNetBar.ComboBoxItem comboFontName;
    private DevComponents.DotNetBar.ComboBoxItem comboStyleRule;
    private DevComponents.DotNetBar.ButtonItem buttonFormat;
    private DevComponents.DotNetBar.ButtonItem buttonRemoveStyles;
    private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
    private DevComponents.DotNetBar.RibbonPanel ribbonPanel2;
    private DevComponents.DotNetBar.RibbonTabItem tabImage;
    private DevComponents.DotNetBar.RibbonBar ribbonBar2;
    private DevComponents.DotNetBar.ButtonItem itemImage;
    private DevComponents.DotNetBar.RibbonBar ribbonBar3;
    private DevComponents.DotNetBar.ItemContainer itemContainer9;
    private DevComponents.DotNetBar.ButtonItem buttonPasteImage;
    private DevComponents.DotNetBar.ItemContainer itemContainer28;
    private DevComponents.DotNetBar.LabelItem labelItem1;
    private DevComponents.DotNetBar.ComboBoxItem comboImageAlign;
    private DevComponents.DotNetBar.ItemContainer itemContainer29;
    private DevComponents.DotNetBar.LabelItem labelItem8;
    private DevComponents.DotNetBar.TextBoxItem textImageBorder;
    private DevComponents.DotNetBar.ButtonItem buttonInsertImageFromFile;
    /// <summary>
    /// A standard OpenFileDialog; its FileName is meaningful only after ShowDialog returns OK.
    /// </summary>
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    /// <summary>
    /// The unqualified TabItem resolves through the DevComponents.DotNetBar using directive to the
    /// same type as tabItemDesign and tabItemSource. It stays null until it is assigned.
    /// </summary>
    private TabItem _lastTabItem;
    private System.Windows.Forms.Panel panelMozSummary;
    /// <summary>
    /// The HTMLPreProcessor reference, null until it is assigned.
    /// </summary>
    private HTMLPreProcessor _htmlPreProcessor;
    /// <summary>
    /// A second ContextMenuStrip, separate from contextMenu, with its own suggestion and
    /// add-to-dictionary items.
    /// </summary>
    private System.Windows.Forms.ContextMenuStrip contextMenuSummary;
    private System.Windows.Forms.ToolStripMenuItem itemContextSummarySuggestion;
    private System.Windows.Forms.ToolStripMenuItem itemContextSummaryAddToDictionary;
    /// <summary>
    /// This flag and the next one are the only fields with explicit initializers. Both start false,
    /// which is the same as the default for a bool.
    /// </summary>
    private bool _shouldRestoreFocusOnHTMLDesigner = false;
    private bool _shouldRestoreFocusOnSummaryEditor = false;
    #endregion
  }
}
