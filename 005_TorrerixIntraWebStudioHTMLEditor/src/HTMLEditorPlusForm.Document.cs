/*
 * Hosts a document editor form with a Mozilla-based design view, a syntax-highlighted source view,
 * an optional title and summary editor, a property grid and a ribbon. All loading, saving, import,
 * configuration and error reporting go through the shared _dataProvider. Markup enters the design
 * view through LoadHTML, which runs an HTMLPreProcessor. The same preprocessor instance is later
 * handed to HTMLPostProcessor when design HTML is copied to the source tab or saved. Switching
 * tabs moves the text between the views, importing local images on the way out of design mode.
 * _isDocumentDirty is raised by edits in either view and cleared by a save, and it decides whether
 * closing prompts the user.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Web;
using System.IO;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using DevComponents.DotNetBar;

using Torrerix.Base;
using Torrerix.Base.Jobs;
using Torrerix.Base.HTMLParser;
using Torrerix.IntraWeb.Studio.HTMLEditorMozilla.ToolboxItems;

using IHTMLElement = mshtml.IHTMLElement;
using IHTMLElementCollection = mshtml.IHTMLElementCollection;
using ComboItem = DevComponents.Editors.ComboItem;

namespace Torrerix.IntraWeb.Studio.HTMLEditorMozilla
{

	public partial class HTMLEditorPlusForm : System.Windows.Forms.Form, IToolboxUser
	{
		/// <summary>
		/// Service container passed to toolbox items in ToolPicked; the constructor registers the
		/// data provider and this form in it, so items can resolve both while creating components.
		/// </summary>
		private DesignerHost _designerHost = new DesignerHost();

		/// <summary>
		/// InitializeComponent must run first because the editors, property grid and combos are
		/// parented into panels it creates. The wait cursor set below is reset near the end of the
		/// constructor.
		/// </summary>
		public HTMLEditorPlusForm(DataProviderBase AProvider, string AFile, string ASource, string ARoot)
			: base()
		{
			_dataProvider = AProvider;

			_root = ARoot;
			Cursor.Current = Cursors.WaitCursor;

			_isDocumentDirty = false;

			_file = AFile;

			InitializeComponent();			


			htmlEditor = new MozillaEditor();
			htmlEditor.Location = new Point(50, 50);
			htmlEditor.Size = new Size(300,300);
			htmlEditor.Parent = panelMozilla;
			htmlEditor.Dock = DockStyle.Fill;
			htmlEditor.UINeedsUpdate +=new EventHandler(htmlEditor_UINeedsUpdate);
			htmlEditor.DirtyChanged +=new EventHandler(htmlEditor_DirtyChanged);
			htmlEditor.SelectionChanged +=new EventHandler(htmlEditor_SelectionChanged);
			htmlEditor.ContextMenuInvoked +=new EventHandler(htmlEditor_ContextMenuInvoked);
			htmlEditor.BitmapImported +=new ImportEventHandler(htmlEditor_BitmapImported);

			// The flag is read once. mozSummary is only created when it is true, and code here
			// checks the same flag before touching mozSummary.
			_shouldShowSummaryPage = _dataProvider.ShouldShowSummaryPage();

			if (_shouldShowSummaryPage) 
			{
				mozSummary = new MozillaEditor();
				mozSummary.Dock = DockStyle.Fill;
				mozSummary.Parent = panelMozSummary;
				
				mozSummary.ContextMenuInvoked +=new EventHandler(mozSummary_ContextMenuInvoked);
			}

			string documentLanguage = _dataProvider.GetDocumentLanguage();
			if (Utils.isRTLLanguage(documentLanguage)) 
			{
				textTitle.RightToLeft = RightToLeft.Yes;
			}

			_propertyGrid = new CustomPropertyGrid();
			this._propertyGrid.Cursor = System.Windows.Forms.Cursors.HSplit;
			this._propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this._propertyGrid.Name = "propertyGrid";
			this._propertyGrid.TabIndex = 35;
			this._propertyGrid.ToolbarVisible = false;
			this._propertyGrid.Dock = DockStyle.Fill;
			this._propertyGrid.Parent = this.panelPropertyGrid;



			this.Closing +=new CancelEventHandler(HTMLEditorPlusForm_Closing);

			// Each item's Tag holds the block tag name that updateFormattingControlsStaus compares
			// with htmlEditor.GetParagraphState(); "Body Text" uses an empty tag so an empty
			// paragraph state selects it.
			ComboItem ci;

			ci = new ComboItem();
			ci.Text = "Body Text";
			ci.Tag = "";
			comboHeading.Items.Add(ci);

			ci = new ComboItem();
			ci.Text = "Paragraph";
			ci.Tag = "p";
			comboHeading.Items.Add(ci);
			
			ci = new ComboItem();
			ci.Text = "Heading 1";
			ci.Tag = "h1";
			comboHeading.Items.Add(ci);

			ci = new ComboItem();
			ci.Text = "Heading 2";
			ci.Tag = "h2";
			comboHeading.Items.Add(ci);

			ci = new ComboItem();
			ci.Text = "Heading 3";
			ci.Tag = "h3";
			comboHeading.Items.Add(ci);

			ci = new ComboItem();
			ci.Text = "Heading 4";
			ci.Tag = "h4";
			comboHeading.Items.Add(ci);

			ci = new ComboItem();
			ci.Text = "Heading 5";
			ci.Tag = "h5";
			comboHeading.Items.Add(ci);

			ci = new ComboItem();
			ci.Text = "Heading 6";
			ci.Tag = "h6";
			comboHeading.Items.Add(ci);

			ci = new ComboItem();
			ci.Text = "Address";
			ci.Tag = "address";
			comboHeading.Items.Add(ci);

			ci = new ComboItem();
			ci.Text = "Preformat";
			ci.Tag = "pre";
			comboHeading.Items.Add(ci);

			
			// updateFormattingControlsStaus assigns the string from htmlEditor.GetFontSize() as
			// SelectedItem, so only these exact values show a selection.
			comboFontSize.Items.Add("x-small");
			comboFontSize.Items.Add("small");
			comboFontSize.Items.Add("medium");
			comboFontSize.Items.Add("large");
			comboFontSize.Items.Add("x-large");
			comboFontSize.Items.Add("xx-large");
			
			// These strings are matched against the img align attribute in
			// UpdateImageControlsStatus.
			comboImageAlign.Items.Add("top");
			comboImageAlign.Items.Add("middle");
			comboImageAlign.Items.Add("bottom");
			comboImageAlign.Items.Add("left");
			comboImageAlign.Items.Add("right");

			this.Text = _dataProvider.GetCaption();


			
			if (_shouldShowSummaryPage)
			{
				panelSummary.Visible = true;
				panelSummary.Visible = true;
				panelSummary.Expanded = _dataProvider.SummaryPageExpanded();
				textTitle.Text = _dataProvider.GetTitle();
			}
			else
			{
				panelSummary.Visible = false;
				panelTitle.Visible = false;
			}
			barInsertVariables.Visible = _dataProvider.ShouldShowVars();

			labelStatusDocumentReady.Text = "Not Ready";

			Cursor.Current = Cursors.Default;

            SetMenuItems();
			QWhale.Syntax.Lexer lex = new QWhale.Syntax.Lexer();

			// The base directory is given a trailing backslash so appending "html.xml" names the
			// lexer scheme file inside the application folder.
			string basePath = AppDomain.CurrentDomain.BaseDirectory;
			if (!basePath.EndsWith("\\"))
			{
				basePath = basePath+"\\";
			}

			((QWhale.Editor.IWordBreak)textEditor.Lines).DelimiterString = ((QWhale.Editor.IWordBreak)textEditor.Lines).DelimiterString + "<>";

			lex.LoadScheme(basePath + "html.xml");
			textEditor.Source.Lexer = lex;
			textEditor.WordWrap = true;
			textEditor.Margin.Visible = false;
			// tabControl1_SelectedTabChanged returns early while this is null and uses it to know
			// which view the user just left.
			_lastTabItem = tabControl1.SelectedTab;
			this.ActiveControl = htmlEditor;

			// The provider is notified before toolbox items are assigned to buttons and before
			// services are added to the designer host.
			_dataProvider.EditorOpening(this);
			RegisterTools();


			_designerHost.AddService(typeof(DataProviderBase), _dataProvider);
			_designerHost.AddService(typeof(HTMLEditorPlusForm), this);


		}

		/// <summary>
		/// The cursor's screen position is converted to summary-editor client coordinates so the
		/// menu opens where the user clicked.
		/// </summary>
		private void mozSummary_ContextMenuInvoked(object sender, System.EventArgs e)
		{
			try
			{
				Point ptAbs = System.Windows.Forms.Cursor.Position;
				Point ptClient = mozSummary.PointToClient(ptAbs);    
				this.contextMenuSummary.Show(mozSummary, ptClient);
			}catch(Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		/// <summary>
		/// The provider turns the imported bitmap into markup, which goes through PreProcessIWSTags
		/// before insertion, the same way ToolPicked treats tool markup.
		/// </summary>
		private void htmlEditor_BitmapImported(object sender, string path)
		{
			try
			{
				string esc = _dataProvider.ImportBitmap(path);
				esc = PreProcessor.PreProcessIWSTags(esc);
				htmlEditor.InsertHTML(esc);
			} catch(Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}


		/// <summary>
		/// _suppresTextEditorChangedEvent is raised while a tab switch writes generated text into
		/// textEditor, so that programmatic text does not mark the document dirty.
		/// </summary>
		private void textEditor_TextChanged(object sender, System.EventArgs e)
		{
			if (!_suppresTextEditorChangedEvent) 
			{
				_isDocumentDirty = true;
				_isTextEditorDirty = true;
				DoDirtyChanged();
			}
		}

		/// <summary>
		/// This can only set the document flag, never clear it. Clearing happens on save.
		/// </summary>
		private void htmlEditor_DirtyChanged(object sender, EventArgs e)
		{
			if (!_isDocumentDirty)
				_isDocumentDirty = htmlEditor.IsDirty;
			DoDirtyChanged();
		}

		private void DoDirtyChanged()
		{
			// Refreshes the status label from the document flag only; callers update the flag
			// first.
			labelStatusDocumentReady.Text = _isDocumentDirty ? "Not Saved" : "Unchanged";
		}

		private void htmlEditor_UINeedsUpdate(object sender, EventArgs e)
		{
			try
			{
				UpdateToolbarStatus();
			}catch(Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		/// <summary>
		/// Trimmed so that leading or trailing whitespace alone does not count as a changed summary
		/// when the form closes.
		/// </summary>
		string GetSummaryFromMoz()
		{
			string ret = mozSummary.GetSourceAsPlainText();
			return ret.Trim();
		}

		/// <summary>
		/// The summary is HTML-encoded before loading, so markup characters display as text, e.g.
		/// "a&lt;b" is loaded as "a&amp;lt;b".
		/// </summary>
		void SetSummaryToMoz(string summary)
		{
			string escaped = HttpUtility.HtmlEncode(summary);
			mozSummary.SetHTMLSource(escaped);
		}

		/// <summary>
		/// A DialogResult preset by the caller steers the flow: Yes saves without asking, No
		/// discards. Otherwise the user is prompted only when the document is dirty. Example: clean
		/// document and DialogResult None becomes No, so DialogResult is set to Cancel and the form
		/// closes without saving.
		/// </summary>
		private void HTMLEditorPlusForm_Closing(object sender, CancelEventArgs e)
		{
			bool Close = true;
			try 
			{
				
				DialogResult result = this.DialogResult;

				if (_shouldShowSummaryPage)
				{
					// Title and summary edits raise no dirty events, so they are compared against
					// the provider's stored values here.
					if ((_dataProvider.GetTitle() != textTitle.Text) || 
						(_dataProvider.GetSummary() != GetSummaryFromMoz()))
						_isDocumentDirty = true;
				};

				//if not dirty no need to show save prompt
				if (!_isDocumentDirty && (result != DialogResult.Yes))
					result = DialogResult.No;
				
				if (result != DialogResult.Yes && result != DialogResult.No) 
				{
					result = MessageBox.Show(this, "Do you want to save your changes?", 
						this.Text, 
						MessageBoxButtons.YesNoCancel );
				}
				switch (result) 
				{
					// If Save throws, Close becomes false. The finally block then cancels the
					// close and resets DialogResult to None, even though it is set to OK just
					// after.
					case DialogResult.Yes:
						try
						{
							this.Enabled = false;
							this.Cursor = Cursors.WaitCursor;
							// DoEvents lets the disabled state and wait cursor paint before the
							// save blocks the UI thread.
							System.Windows.Forms.Application.DoEvents();
							try
							{
								string str;

								// The saved text comes from whichever view is visible. In design
								// view, local images are imported first and the HTML is
								// post-processed with the preprocessor from the last load.
								if (tabControl1.SelectedTab == tabItemSource) 
								{
									str = textEditor.Text;
								}
								else 
								{
									handleImagePasting();
									str = HTMLPostProcessor.PostProcess(_htmlPreProcessor, htmlEditor.GetHTMLSource(), _dataProvider);
								}

									if (_shouldShowSummaryPage) 
									{
										_dataProvider.Save(str, textTitle.Text, GetSummaryFromMoz(), true);
									}
									else
									{
										_dataProvider.Save(str, null, null, true);
									}
									_isDocumentDirty = false;
							}
							finally
							{
								this.Enabled = true;
								this.Cursor = Cursors.Default;
								System.Windows.Forms.Application.DoEvents();
							}
						} 
						catch (Exception ex)
						{
							this.Enabled = true;
							_dataProvider.HandleException(ex);
							Close = false;
						}
						this.DialogResult = DialogResult.OK;
						break;
					case DialogResult.No:
						this.DialogResult = DialogResult.Cancel;
						break;
					case DialogResult.Cancel:
						Close = false;
						break;
				}
			}catch(Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
			finally
			{
				// Window geometry, maximized state and the inline spell-check setting are stored
				// through SetConfig only when the form really closes, followed by EditorClosing.
				if (Close)
				{
					System.Collections.Hashtable config = new System.Collections.Hashtable();

					config.Add("Top", this.Top.ToString());
					config.Add("Left", this.Left.ToString());
					config.Add("Width", this.Width.ToString());
					config.Add("Height", this.Height.ToString());

					if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
						config.Add("Maximized", Boolean.TrueString);
					else
						config.Add("Maximized", Boolean.FalseString);

					config.Add("BackgroundSpellingCheckerEnabled", this.InlineSpellChecking.ToString());
					
					_dataProvider.SetConfig(config);

					_dataProvider.EditorClosing();
				}
				else
				{
					// Resetting DialogResult keeps the form open without it later reporting a
					// stale result.
					DialogResult = System.Windows.Forms.DialogResult.None;
					e.Cancel = true;
				}
			}

		}

		/// <summary>
		/// Each ribbon button's Tag holds a ToolboxItem; item_Click reads the Tag back and passes
		/// it to ToolPicked.
		/// </summary>
		void RegisterTools()
		{
			itemHyperlink.Tag = new HyperlinkToolboxItem();
			itemImage.Tag = new ImageToolboxItem();
			itemBookmark.Tag = new BookmarkToolboxItem();

			IWSNavigationTagsProvider nav = new IWSNavigationTagsProvider();
			itemNavFirst.Tag = nav.tiFirst;
			itemNavLast.Tag = nav.tiLast;
			itemNavPrev.Tag = nav.tiPrevious;
			itemNavNext.Tag = nav.tiNext;

			IWSCoreTagsProvider core = new IWSCoreTagsProvider();
			itemVariable.Tag = core.Variable; 
			itemIterator.Tag = core.Iterator;
			itemAdvancedIterator.Tag = core.AdvancedIterator;
			itemBreadcrumb.Tag = core.Breadcrumb;

		}

		/// <summary>
		/// Exceptions raised while disposing components or the base form are swallowed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}catch
			{
			}
		}
		
		/// <summary>
		/// The on/off state lives in itemSpellCheckNow.Checked. The setter maps bare language codes
		/// to region dictionaries, e.g. "EN" lowercases to "en" and becomes "en-US", while any
		/// other code such as "fr" is passed on lowercased. Checked is set before enabling, so it
		/// stays set even if enabling throws and the error is ignored.
		/// </summary>
		bool InlineSpellChecking
		{
			get
			{
				return itemSpellCheckNow.Checked;
			}
			set
			{
				try
				{
					itemSpellCheckNow.Checked = value;
					if (value)
					{
						string dict = _dataProvider.GetDocumentLanguage().ToLower();

						if (dict == "en")
							dict = "en-US";
						else if (dict == "de")
							dict = "de-DE";
						else if (dict == "es")
							dict = "es-ES";

						htmlEditor.EnableSpellChecker(dict);
						htmlEditor.inlineSpellCheckDocument();

						if (_shouldShowSummaryPage)
						{
							mozSummary.EnableSpellChecker(dict);
							mozSummary.inlineSpellCheckDocument();
						}
					}
					else
					{
						htmlEditor.DisableSpellChecker();

						if (_shouldShowSummaryPage)
						{
							mozSummary.DisableSpellChecker();
						}
					}
				}catch(Exception)
				{
					//ignore...
				}
			}
		}

		/// <summary>
		/// Collects the non-empty name attributes of the design document's anchors. If reading
		/// fails, the provider handles the exception and the names gathered so far are returned.
		/// </summary>
		internal object[] GetBookmarks()
		{
			ArrayList ret = new ArrayList();
			try 
			{
				IHTMLElementCollection anchors = htmlEditor.HTMLDocument.anchors;
				if(anchors != null)
				{
					foreach (IHTMLElement anchor in anchors)
					{
						string name = anchor.getAttribute("name", 0) as string;
						if (name != null && name.Length > 0)
						{
							ret.Add(name);
						}
					}
				}
			}catch (Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
			return ret.ToArray();
		}

		/// <summary>
		/// The property grid follows the element that contains the current selection.
		/// </summary>
		private void htmlEditor_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				IHTMLElement element = htmlEditor.GetSelectionContainer();
				this.SetPropertyGrid(element);
			}
			catch (Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		/// <summary>
		/// Called on every UINeedsUpdate event. Besides syncing buttons and combos, it brings the
		/// image ribbon tab forward whenever an img element is selected.
		/// </summary>
		private void UpdateToolbarStatus()
		{
			try 
			{
				buttonFontBold.Checked = htmlEditor.IsBold();
				buttonFontItalic.Checked = htmlEditor.IsItalic();
				buttonFontUnderline.Checked = htmlEditor.IsUnderline();

				UpdateTableItems();	
				updateFormattingControlsStaus();
				UpdateImageControlsStatus();
				

				if (GetSelectedImage() != null)
				{
					tabImage.Select();
				}
			}catch(Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		/// <summary>
		/// Walks from the selection container up through parent elements until a table is found,
		/// returning null when no ancestor is a table. The tag name is lowercased so its case does
		/// not matter.
		/// </summary>
		private IHTMLElement GetTableElement()
		{
			IHTMLElement elem = htmlEditor.GetSelectionContainer();

			while (elem != null)
			{
				string tag = elem.tagName.ToLower();

				if (tag == "table")
					break;

				elem = elem.parentElement;
			}

			return elem;

		}

		/// <summary>
		/// Only direct children of the enclosing table are searched, and the first caption found is
		/// returned.
		/// </summary>
		private IHTMLElement GetTableCaptionElement()
		{
			IHTMLElement table = GetTableElement();

			if (table != null)
			{
				foreach (IHTMLElement element in (table.children as IHTMLElementCollection))
				{
                    if (element.tagName.ToLower() == "caption")
                    {
						return element;
					}
				}
			}

			return null;
		}

		private void UpdateTableItems()
		{
			try 
			{
				string caption = "";
				IHTMLElement elem = GetTableCaptionElement();

				if (elem != null)
					caption = elem.innerText;

				// An empty caption box means the selection is outside a table or the table has no
				// caption.
				itemTableCaption.TextBox.Text = caption;
			}catch (Exception ex)
			{
				_dataProvider.HandleException(ex);
			}

		}
		
		/// <summary>
		/// Returns null unless the selected element itself is an img.
		/// </summary>
		private IHTMLElement GetSelectedImage()
		{
			IHTMLElement elem = htmlEditor.GetSelectedElement();
			if (elem != null && elem.tagName.ToLower() != "img")
				elem = null;

			return elem;
		}

		private void UpdateImageControlsStatus()
		{
			string align = null;
			string border = string.Empty;
			
			IHTMLElement elem = GetSelectedImage();

			if (elem != null)
			{
				align = elem.getAttribute("align", 0) as string;
				border = elem.getAttribute("border", 0) as string;
			}

			// With no image selected, align is null, which clears the combo selection, and the
			// border box is emptied.
			comboImageAlign.SelectedItem = align;
			textImageBorder.TextBox.Text = border;
			// Enabling is based only on whether the clipboard currently holds an image.
			buttonPasteImage.Enabled = Clipboard.ContainsImage();
		}

		/// <summary>
		/// _suppresUpdatingFormattingControls is held true while the combos are set from editor
		/// state, and reset in finally even if a read throws.
		/// </summary>
		private void updateFormattingControlsStaus()
		{
			_suppresUpdatingFormattingControls = true;

			try
			{

				string heading = htmlEditor.GetParagraphState();
				// If no heading item matches, the previous heading selection stays, whereas an
				// unmatched font name clears comboFontName to index -1.
				foreach (ComboItem item in comboHeading.Items)
				{
					if ((string)item.Tag == heading) 
					{
						comboHeading.SelectedItem = item;
						break;
					}
				}

				comboFontSize.SelectedItem = htmlEditor.GetFontSize();

				string fname = htmlEditor.GetFontFace();
				bool foundIt = false;
				foreach (ComboItem item in comboFontName.Items)
				{
					if (item.FontName == fname)
					{
						comboFontName.SelectedItem = item;
						foundIt = true;
						break;
					}
				}
				if (!foundIt)
					comboFontName.SelectedIndex = -1;

				// The style rule list is rebuilt from the editor on every update before the
				// current class is selected.
				comboStyleRule.Items.Clear();
				comboStyleRule.Items.AddRange(htmlEditor.GetAvailableStyleRuels());
				comboStyleRule.SelectedItem = htmlEditor.GetStyleClass();

			}catch(Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
			finally
			{
				_suppresUpdatingFormattingControls = false;
			}
		}
		
		/// <summary>
		/// Opens the editor non-modally and always returns null.
		/// </summary>
		public static string Show(DataProviderBase AProvider, string AFile, string ASource, System.Windows.Forms.Form AParent, string ARoot)
		{
			HTMLEditorPlusForm htmlForm = new HTMLEditorPlusForm(AProvider, AFile, ASource, ARoot);
			htmlForm.Show();

			return null;
		}

		/// <summary>
		/// Registers the editor COM library from the application folder via regsvr32 in silent
		/// mode; the path is quoted so spaces survive.
		/// </summary>
		private void RegisterComServer()
		{
			try
			{
				string basePath = AppDomain.CurrentDomain.BaseDirectory;
				string asm = System.IO.Path.Combine(basePath, "TorrerixMozillaEditor.dll");
				string arguments = "/s \"" + asm + "\"";
				Utils.Execute("regsvr32.exe", arguments);
			}
			catch(Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		/// <summary>
		/// The search resumes after the inserted text, so a replacement containing the search
		/// string is not matched again. Example: "aXbx", "x" to "yy" gives "ayybx" then "ayybyy",
		/// and the next search starts at the end and finds nothing. The length check ends the loop
		/// when a replacement left nothing after the match.
		/// </summary>
		private string ReplaceCaseInsensitive(string AText, string AFrom, string ATo)
		{
			int i = AText.ToUpper().IndexOf(AFrom.ToUpper());

			while (i >= 0) 
			{
				AText = AText.Substring(0, i) + ATo + AText.Substring(i + AFrom.Length);
				
				if (i >= AText.Length)
					i = -1;
				else
					i = AText.ToUpper().IndexOf(AFrom.ToUpper(), i + ATo.Length);
			}

			return AText;
		}

		private void LoadHTML(string htmlSource, string filePath)
		{
			this.Enabled = false;
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				_htmlPreProcessor = new HTMLPreProcessor();
				if (filePath == "")
				{
					string esc = _htmlPreProcessor.PreProcess(htmlSource);
					htmlEditor.SetHTMLSource(esc);
				}
				else
				{
					string basePath = "file:///"+filePath.Replace("\\", "/");
					htmlEditor.SetBaseURI(basePath);

					Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
					StreamReader reader = new StreamReader(stream);

					string fileData = reader.ReadToEnd();
					fileData = _htmlPreProcessor.PreProcess(fileData);

					// Right-to-left processing is applied only to markup loaded from a file.
					if (Torrerix.Base.Utils.isRTLLanguage(_dataProvider.GetDocumentLanguage()))
					{
						HTMLi18nProcessor i18nProc = new HTMLi18nProcessor();
						fileData = i18nProc.Process(fileData, "rtl");
					}
				    
					reader.Close();
					stream.Close();

					try 
					{
						htmlEditor.SetHTMLSource(fileData);
					}catch (Exception) 
					{
						/*& we simply ignore html issues at this phase since
							the user should be allowed to switch to source view and repair code there
						*/
					}
				}
			}catch (Exception ex)
			{
				// Errors in the string case are rethrown so the tab switch can keep the user in
				// source view. Errors in the file case are reported through the provider.
				if (filePath == "")
					throw;
				_dataProvider.HandleException(ex);
			}
			finally
			{
				this.Enabled = true;
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Applies the enabled state to an item and, recursively, to all of its nested sub-items.
		/// </summary>
		private static void SetItemTreeEnabled(BaseItem item, bool on)
		{
			item.Enabled = on;

			foreach (BaseItem subItem in item.SubItems)
			{
				SetItemTreeEnabled(subItem, on);
			}
		}
		
		

		/// <summary>
		/// Only the design and source tabs change ribbon state; for any other tab the controls keep
		/// their current state.
		/// </summary>
		private void SetMenuItems()
		{
			if (tabControl1.SelectedTab == tabItemDesign) 
			{
				ribbonControl1.Visible = true;
				tabInsert.Enabled = true;
				tabTable.Enabled = true;
				tabTools.Enabled = true;
				barParagraph.Enabled = true;
				barFont.Enabled = true;
				tabWrite.Checked = true;
				tabWrite.Enabled = true;
				buttonFormat.Enabled = false;
				rbbnVariables.Enabled = true;
				tabImage.Enabled = true;
				
			} 
			else if (tabControl1.SelectedTab == tabItemSource)
			{
				ribbonControl1.Visible = true;
				tabInsert.Enabled = false;
				tabTable.Enabled = false;
				tabTools.Enabled = false;
				tabWrite.Checked = true;
				tabWrite.Enabled = true;
				barParagraph.Enabled = false;
				barFont.Enabled = false;
				buttonFormat.Enabled = true;
				rbbnVariables.Enabled = false;
				tabImage.Enabled = false;
			}
		}

		private void textBox1_TextChanged(object sender, EventArgs e)
		{

		}



		private void ribbonBar6_Click(object sender, EventArgs e)
		{

		}

		private void itemSpellCheckNow_Click(object sender, EventArgs e)
		{
			this.InlineSpellChecking = !this.InlineSpellChecking;
		}

		private void itemBackgroundCheckOn_Click(object sender, EventArgs e)
		{
			this.InlineSpellChecking = true;
		}

		private void itemBackgroundCheckOff_Click(object sender, EventArgs e)
		{
			this.InlineSpellChecking = false;
		}

		/// <summary>
		/// Uses the same source selection as the close path but passes false as the last Save
		/// argument. On success, both the document flag and the design editor's own dirty flag are
		/// cleared. Only CoreException is handled here.
		/// </summary>
		private void itemSave_Click(object sender, EventArgs e)
		{
			try
			{
				//zero we disable everything just to make sure
				this.Enabled = false;
				//first we set a wait cursor
				this.Cursor = Cursors.WaitCursor;
				//lets force a "refresh because we disabled everything...
				System.Windows.Forms.Application.DoEvents();
				try
				{

					//Then we gest the HTML source from the preview/edit mode where it exists
					string str;
					if (tabControl1.SelectedTab == tabItemSource) 
					{
						str = textEditor.Text;
					}
					else 
					{
						handleImagePasting();
						str = HTMLPostProcessor.PostProcess(_htmlPreProcessor, htmlEditor.GetHTMLSource(), _dataProvider);
					}

						if (_shouldShowSummaryPage) 
						{
							_dataProvider.Save(str, textTitle.Text, GetSummaryFromMoz(), false);
						}
						else
						{
							_dataProvider.Save(str, null, null, false);
						}
						_isDocumentDirty = false;
						htmlEditor.ClearDirty();
				}
				finally
				{
					//and finally we set every thing back
					this.Enabled = true;
					this.Cursor = Cursors.Default;
				}
			}
			catch (CoreException ex)
			{
				_dataProvider.HandleException(ex);
			}
		}
		
		private void itemPrint_Click(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Leaving design view imports local images and writes post-processed HTML into the source
		/// editor with its change event suppressed. Leaving source view reloads the designer only
		/// if the text was edited. If that reload throws, the source tab is reselected and a
		/// message explains why.
		/// </summary>
		private void tabControl1_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
		{
			try
			{
				if (_lastTabItem == null)
					return;
				if (_lastTabItem == tabControl1.SelectedTab)
					return;

				SetMenuItems();

				if (_lastTabItem == tabItemDesign) 
				{
					//If the user switched form the design tab
					//we get the HTML source and clean it up
					handleImagePasting();
					string str = htmlEditor.GetHTMLSource();
					_suppresTextEditorChangedEvent = true;
					try
					{
						textEditor.Text = HTMLPostProcessor.PostProcess(_htmlPreProcessor, str, _dataProvider);
						_isTextEditorDirty = false;
					}
					finally
					{
						_suppresTextEditorChangedEvent = false;
					}
					// The design editor's own flag can only add to the document flag.
					_isDocumentDirty = _isDocumentDirty || htmlEditor.IsDirty;
				}
				else if (_lastTabItem == tabItemSource)
				{
					//If the user switched form the source tab
					//we get the HTML source from the preview/edit
					//mode where it exists
					if (_isTextEditorDirty)
					{
						try 
						{
							LoadHTML(textEditor.Text, "");
						}catch(Exception) 
						{
							tabControl1.SelectedTab = tabItemSource;
							MessageBox.Show(this, "Can't switch to designer view because the HTML is invalid.");
						}
					}
					htmlEditor.FocusContent();
				}
				_lastTabItem = tabControl1.SelectedTab;
			}catch(Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		

		/// <summary>
		/// Parses the design HTML and, for each img, looks at its first src attribute. If the value
		/// with %20 decoded to spaces names an existing file, or starts with "../", the original
		/// value goes to ImportFile and the escaped result replaces src. Failed imports leave src
		/// unchanged. Only when a src changed is the document reserialized, reloaded and marked
		/// dirty.
		/// </summary>
		private void handleImagePasting() 
		{
			bool htmlChanged = false;
			string str = htmlEditor.GetHTMLSource();
			
			HTMLParser parser = new HTMLParser(str);
			
			HTMLDocument doc = parser.ParseToDOM();
			HTMLNodeList nl = doc.GetElementsByTagName("img");
			for(int i = 0; i < nl.GetLength();i++) 
			{
				HTMLElement el = nl.Item(i) as HTMLElement;

				HTMLTag t = el.getStartTag();
				foreach (HTMLAttr attr in t.attributes)
				{
					if ((attr.qName.ToLower()) == "src") 
					{
						string val = attr.GetValue();
						string path = val.Replace("%20", " ");
						if (File.Exists(path) || path.StartsWith("../")) 
						{
							try 
							{
								string pathRetVal = _dataProvider.ImportFile(val);
								attr.SetValue(TextUtils.EscapeIWSIdentifier(pathRetVal));
								htmlChanged = true;
							}catch(Exception) 
							{
							}
						}
						break;
					}
				}
			}
			if (htmlChanged) 
			{
				string content = doc.GetOuterHTML();
				htmlEditor.SetHTMLSource(content);
				htmlEditor.SetDirty();
			}
		}

		/// <summary>
		/// Ribbon tool buttons share this handler; the tool comes from the Tag set in
		/// RegisterTools.
		/// </summary>
		private void item_Click(object sender, EventArgs e)
		{
			try
			{
				ButtonItem item = (ButtonItem)sender;
				ToolboxItem toolItem = item.Tag as ToolboxItem;
				this.ToolPicked(toolItem);
			}catch(Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		/// <summary>
		/// Every tool is reported as supported.
		/// </summary>
		public bool GetToolSupported(ToolboxItem tool)
		{
			return true;
		}

		/// <summary>
		/// Only HTMLToolboxItem tools act. Component creation against the designer host may fail
		/// silently, and the tool's markup, if not null, is preprocessed and inserted at the
		/// cursor.
		/// </summary>
		public void ToolPicked(ToolboxItem tool)
		{
			if (tool is HTMLToolboxItem) 
			{
				try
				{
					tool.CreateComponents(_designerHost);
				}catch (Exception)
				{
					
				}


				string etool = (tool as HTMLToolboxItem).GetToolHtml();
				if (etool != null) 
				{
					etool = PreProcessor.PreProcessIWSTags(etool);
					htmlEditor.InsertHTML(etool);
				}
			}
		}
	}
}
