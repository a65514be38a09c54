/*
 * Runs a dialog that builds or edits one hyperlink target, chosen on one of six tab pages: a
 * project document, a free URL, a bookmark, an RSS feed folder, a system variable or a project
 * language. Fill parses an existing url and target to pick the tab and preset its controls. The
 * Url, InNewWindow and DisplayAs properties then read the result back from whichever tab is
 * selected. Tab is the shared key: it maps each page to a fixed number from 0 to 5, and Url and
 * InNewWindow branch on it. NameValue pairs a visible label with a placeholder string for the
 * system variable list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.Base;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
	public class HyperlinkWizard : Torrerix.Base.FormTemplateDialog
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCncl;
		private System.Windows.Forms.CheckBox checkboxOpenInNewWindowDocument;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox textDocument;
		private System.Windows.Forms.TextBox textURL;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageFile;
		private System.Windows.Forms.TabPage tabPageURL;
		private System.Windows.Forms.TabPage tabPageBookmark;
		private System.Windows.Forms.CheckBox checkBoxOpenInNewWindowURL;
		private System.Windows.Forms.TabPage tpSystem;
		private System.Windows.Forms.ComboBox comboSystemVariable;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage tpRSS;
		private System.Windows.Forms.ComboBox comboRSSFeed;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textDisplayAs;
		private System.Windows.Forms.ComboBox comboBookmark;
		private System.Windows.Forms.TabPage tabLanguages;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboLanguages;

		/// <summary>
		/// Consulted in the constructor only for HasRSSFeed, which decides whether the RSS system
		/// variable is offered.
		/// </summary>
		private DataProviderBase dataProvider;

		private Context _context;
		private int _documentID;

		/// <summary>
		/// The Url getter fills an empty DisplayAs automatically only when this equals the empty
		/// string; a null value skips that step.
		/// </summary>
		public string HTML;

        /// <summary>
        /// Passed to the document browser as its starting folder; null leaves that choice to the
        /// browser.
        /// </summary>
        private int? _defaultFolderID = null;
        public int? DefaultFolderID
        {
            get { return _defaultFolderID; }
            set { _defaultFolderID = value; }
        }
      
		public HyperlinkWizard(Context context, int documentID, DataProviderBase dataProvider)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_context = context ;
			_documentID = documentID;
			// Re-adding the pages puts them in the order File, URL, Bookmark, RSS, System,
			// Languages, unlike the designer order, so SelectedIndex equals the Tab number that
			// InNewWindow relies on for pages 0 and 1.
			tabControl1.TabPages.Clear();
			tabControl1.TabPages.Add(tabPageFile);
			tabControl1.TabPages.Add(tabPageURL);
			tabControl1.TabPages.Add(tabPageBookmark);
			tabControl1.TabPages.Add(tpRSS);
			tabControl1.TabPages.Add(tpSystem);
			tabControl1.TabPages.Add(tabLanguages);

			this.dataProvider = dataProvider;

			if (dataProvider.HasRSSFeed)
				comboSystemVariable.Items.Add(new NameValue("RSS Feed", "{%URL.RSS%}"));

			comboSystemVariable.Items.Add(new NameValue("Previous", "{%URL.PREVIOUS%}"));
			comboSystemVariable.Items.Add(new NameValue("Next", "{%URL.NEXT%}"));
			comboSystemVariable.Items.Add(new NameValue("Current document in iterator", "{%URL%}"));
			comboSystemVariable.Items.Add(new NameValue("First Page", "{%Pages.First%}"));
			comboSystemVariable.Items.Add(new NameValue("Previous Page", "{%Pages.Previous%}"));
			comboSystemVariable.Items.Add(new NameValue("Current Page", "{%Pages.Current%}"));
			comboSystemVariable.Items.Add(new NameValue("Next Page", "{%Pages.Next%}"));
			comboSystemVariable.Items.Add(new NameValue("Last Page", "{%Pages.Last%}"));

			// Binding a DataSource fills Items with the enabled LanguageRow objects, which Fill
			// later scans to match a language identifier.
			comboLanguages.DataSource = _context.ProjectDS.Language.Select("IsEnabled=true");
			comboLanguages.DisplayMember = "Name";
			comboLanguages.ValueMember = "IWSIdentifier";

			// Items become the current project's RSS-enabled FolderRow objects, listed by
			// LocalURL.
			comboRSSFeed.DataSource = _context.GetFoldersRowsWithRSSEnabled(_context.CurrentProject.ID);
			comboRSSFeed.DisplayMember = "LocalURL";
			comboRSSFeed.ValueMember = "RSSFeedIWSIdentifer";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HyperlinkWizard));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCncl = new System.Windows.Forms.Button();
			this.checkboxOpenInNewWindowDocument = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.textDocument = new System.Windows.Forms.TextBox();
			this.textURL = new System.Windows.Forms.TextBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageFile = new System.Windows.Forms.TabPage();
			this.tabPageURL = new System.Windows.Forms.TabPage();
			this.checkBoxOpenInNewWindowURL = new System.Windows.Forms.CheckBox();
			this.tpRSS = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.comboRSSFeed = new System.Windows.Forms.ComboBox();
			this.tpSystem = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.comboSystemVariable = new System.Windows.Forms.ComboBox();
			this.tabPageBookmark = new System.Windows.Forms.TabPage();
			this.comboBookmark = new System.Windows.Forms.ComboBox();
			this.tabLanguages = new System.Windows.Forms.TabPage();
			this.label4 = new System.Windows.Forms.Label();
			this.comboLanguages = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textDisplayAs = new System.Windows.Forms.TextBox();
			this.tabControl1.SuspendLayout();
			this.tabPageFile.SuspendLayout();
			this.tabPageURL.SuspendLayout();
			this.tpRSS.SuspendLayout();
			this.tpSystem.SuspendLayout();
			this.tabPageBookmark.SuspendLayout();
			this.tabLanguages.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonOK.Location = new System.Drawing.Point(212, 150);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 9;
			this.buttonOK.Text = "&OK";
			// 
			// buttonCncl
			// 
			this.buttonCncl.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCncl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonCncl.Location = new System.Drawing.Point(293, 150);
			this.buttonCncl.Name = "buttonCncl";
			this.buttonCncl.Size = new System.Drawing.Size(75, 23);
			this.buttonCncl.TabIndex = 10;
			this.buttonCncl.Text = "&Cancel";
			// 
			// checkboxOpenInNewWindowDocument
			// 
			this.checkboxOpenInNewWindowDocument.Location = new System.Drawing.Point(6, 42);
			this.checkboxOpenInNewWindowDocument.Name = "checkboxOpenInNewWindowDocument";
			this.checkboxOpenInNewWindowDocument.Size = new System.Drawing.Size(144, 24);
			this.checkboxOpenInNewWindowDocument.TabIndex = 17;
			this.checkboxOpenInNewWindowDocument.Text = "Open in a &new window";
			// 
			// button1
			// 
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button1.Location = new System.Drawing.Point(232, 16);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 16;
			this.button1.Text = "  Browse";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// textDocument
			// 
			this.textDocument.Location = new System.Drawing.Point(6, 16);
			this.textDocument.Name = "textDocument";
			this.textDocument.ReadOnly = true;
			this.textDocument.Size = new System.Drawing.Size(216, 20);
			this.textDocument.TabIndex = 15;
			// 
			// textURL
			// 
			this.textURL.Location = new System.Drawing.Point(6, 16);
			this.textURL.Name = "textURL";
			this.textURL.Size = new System.Drawing.Size(342, 20);
			this.textURL.TabIndex = 14;
			this.textURL.Text = "http://";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageFile);
			this.tabControl1.Controls.Add(this.tabPageURL);
			this.tabControl1.Controls.Add(this.tpRSS);
			this.tabControl1.Controls.Add(this.tpSystem);
			this.tabControl1.Controls.Add(this.tabPageBookmark);
			this.tabControl1.Controls.Add(this.tabLanguages);
			this.tabControl1.HotTrack = true;
			this.tabControl1.ItemSize = new System.Drawing.Size(105, 21);
			this.tabControl1.Location = new System.Drawing.Point(6, 40);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(362, 104);
			this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
			this.tabControl1.TabIndex = 2;
			// 
			// tabPageFile
			// 
			this.tabPageFile.Controls.Add(this.textDocument);
			this.tabPageFile.Controls.Add(this.button1);
			this.tabPageFile.Controls.Add(this.checkboxOpenInNewWindowDocument);
			this.tabPageFile.Location = new System.Drawing.Point(4, 25);
			this.tabPageFile.Name = "tabPageFile";
			this.tabPageFile.Size = new System.Drawing.Size(354, 75);
			this.tabPageFile.TabIndex = 0;
			this.tabPageFile.Text = "Document";
			this.tabPageFile.ToolTipText = "Link to a document in the current project";
			this.tabPageFile.UseVisualStyleBackColor = true;
			// 
			// tabPageURL
			// 
			this.tabPageURL.Controls.Add(this.checkBoxOpenInNewWindowURL);
			this.tabPageURL.Controls.Add(this.textURL);
			this.tabPageURL.Location = new System.Drawing.Point(4, 25);
			this.tabPageURL.Name = "tabPageURL";
			this.tabPageURL.Size = new System.Drawing.Size(354, 75);
			this.tabPageURL.TabIndex = 1;
			this.tabPageURL.Text = "URL";
			this.tabPageURL.ToolTipText = "Link to an external URL";
			this.tabPageURL.UseVisualStyleBackColor = true;
			// 
			// checkBoxOpenInNewWindowURL
			// 
			this.checkBoxOpenInNewWindowURL.Location = new System.Drawing.Point(6, 42);
			this.checkBoxOpenInNewWindowURL.Name = "checkBoxOpenInNewWindowURL";
			this.checkBoxOpenInNewWindowURL.Size = new System.Drawing.Size(144, 24);
			this.checkBoxOpenInNewWindowURL.TabIndex = 18;
			this.checkBoxOpenInNewWindowURL.Text = "Open in a &new window";
			// 
			// tpRSS
			// 
			this.tpRSS.Controls.Add(this.label2);
			this.tpRSS.Controls.Add(this.comboRSSFeed);
			this.tpRSS.Location = new System.Drawing.Point(4, 25);
			this.tpRSS.Name = "tpRSS";
			this.tpRSS.Size = new System.Drawing.Size(354, 75);
			this.tpRSS.TabIndex = 4;
			this.tpRSS.Text = "RSS Feeds";
			this.tpRSS.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(152, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "RSS Feed:";
			// 
			// comboRSSFeed
			// 
			this.comboRSSFeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboRSSFeed.Location = new System.Drawing.Point(6, 32);
			this.comboRSSFeed.Name = "comboRSSFeed";
			this.comboRSSFeed.Size = new System.Drawing.Size(342, 21);
			this.comboRSSFeed.TabIndex = 0;
			// 
			// tpSystem
			// 
			this.tpSystem.Controls.Add(this.label1);
			this.tpSystem.Controls.Add(this.comboSystemVariable);
			this.tpSystem.Location = new System.Drawing.Point(4, 25);
			this.tpSystem.Name = "tpSystem";
			this.tpSystem.Size = new System.Drawing.Size(354, 75);
			this.tpSystem.TabIndex = 3;
			this.tpSystem.Text = "System";
			this.tpSystem.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(296, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "System variable:";
			// 
			// comboSystemVariable
			// 
			this.comboSystemVariable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSystemVariable.Location = new System.Drawing.Point(6, 32);
			this.comboSystemVariable.Name = "comboSystemVariable";
			this.comboSystemVariable.Size = new System.Drawing.Size(342, 21);
			this.comboSystemVariable.TabIndex = 0;
			// 
			// tabPageBookmark
			// 
			this.tabPageBookmark.Controls.Add(this.comboBookmark);
			this.tabPageBookmark.Location = new System.Drawing.Point(4, 25);
			this.tabPageBookmark.Name = "tabPageBookmark";
			this.tabPageBookmark.Size = new System.Drawing.Size(354, 75);
			this.tabPageBookmark.TabIndex = 2;
			this.tabPageBookmark.Text = "Bookmark";
			this.tabPageBookmark.ToolTipText = "Link to a Bookmark in the current document";
			this.tabPageBookmark.UseVisualStyleBackColor = true;
			// 
			// comboBookmark
			// 
			this.comboBookmark.Location = new System.Drawing.Point(6, 32);
			this.comboBookmark.Name = "comboBookmark";
			this.comboBookmark.Size = new System.Drawing.Size(342, 21);
			this.comboBookmark.TabIndex = 0;
			// 
			// tabLanguages
			// 
			this.tabLanguages.Controls.Add(this.label4);
			this.tabLanguages.Controls.Add(this.comboLanguages);
			this.tabLanguages.Location = new System.Drawing.Point(4, 25);
			this.tabLanguages.Name = "tabLanguages";
			this.tabLanguages.Padding = new System.Windows.Forms.Padding(3);
			this.tabLanguages.Size = new System.Drawing.Size(354, 75);
			this.tabLanguages.TabIndex = 5;
			this.tabLanguages.Text = "Languages";
			this.tabLanguages.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(99, 13);
			this.label4.TabIndex = 1;
			this.label4.Text = "Project Languages:";
			// 
			// comboLanguages
			// 
			this.comboLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLanguages.Location = new System.Drawing.Point(6, 32);
			this.comboLanguages.Name = "comboLanguages";
			this.comboLanguages.Size = new System.Drawing.Size(342, 21);
			this.comboLanguages.TabIndex = 0;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 15);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Display as:";
			// 
			// textDisplayAs
			// 
			this.textDisplayAs.Location = new System.Drawing.Point(67, 12);
			this.textDisplayAs.Name = "textDisplayAs";
			this.textDisplayAs.Size = new System.Drawing.Size(261, 20);
			this.textDisplayAs.TabIndex = 1;
			// 
			// HyperlinkWizard
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCncl;
			this.ClientSize = new System.Drawing.Size(373, 185);
			this.Controls.Add(this.textDisplayAs);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.buttonCncl);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HyperlinkWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Make a Hyperlink";
			this.tabControl1.ResumeLayout(false);
			this.tabPageFile.ResumeLayout(false);
			this.tabPageFile.PerformLayout();
			this.tabPageURL.ResumeLayout(false);
			this.tabPageURL.PerformLayout();
			this.tpRSS.ResumeLayout(false);
			this.tpSystem.ResumeLayout(false);
			this.tabPageBookmark.ResumeLayout(false);
			this.tabLanguages.ResumeLayout(false);
			this.tabLanguages.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Resolves the current text back to a document so the browser can open with it
			// preselected; an unknown or empty path leaves docID null.
			ProjectDS.DocumentRow row = _context.GetDocumentByRelativeURL(textDocument.Text);
			int? docID = null;
			if (row != null)
				docID = row.ID;

            ProjectDS.DocumentRow newRow = Torrerix.IntraWeb.Studio.DocumentBrowserForm.PickFile(this, _context, DocumentFilter.File, _defaultFolderID, docID);
			// A null pick clears the field rather than keeping the old document.
			if (newRow == null)
			{
				textDocument.Text = "";
				return;
			}

			textDocument.Text = newRow.LocalURL;
		}

		/// <summary>
		/// Chooses the tab from the shape of url and presets its controls; target "_Blank", matched
		/// exactly, ticks the new-window box. Document and URL tabs are preselected before any
		/// parsing so the Url setter writes to the right control.
		/// </summary>
		public void Fill(string url, string target)
		{
			if (url == "")
			{
				Tab = 0;

				// copy from the clipboard
				System.Windows.Forms.IDataObject o = Clipboard.GetDataObject();
				if (o != null && o.GetDataPresent(DataFormats.Text))
				{
					string s = (String)o.GetData(DataFormats.Text);
					s = s.Trim();
					string s2 = s.ToLower();
					if (s2.StartsWith("http://") ||
						s2.StartsWith("mailto:") ||
						s2.StartsWith("ftp://"))
					{
						Tab = 1;
						this.Url = s;
						InNewWindow = true;
						checkBoxOpenInNewWindowURL.Checked = true;
					}
				}
			}
			else
			{
                // A leading '#' is a bookmark in the current document.
                if (url.StartsWith("#"))
                {
                    Tab = 2;
                    comboBookmark.Text = url.TrimStart('#');
                }
                else if (url.StartsWith("{%URL.DOC.") && url.EndsWith("%}"))
                {
                    try
                    {
                        Tab = 0;
                        // Substring(10) drops the ten characters "{%URL.DOC." and the next line
                        // drops the trailing "%}", so "{%URL.DOC.42%}" yields "42".
                        string s = url.Substring(10);
                        s = s.Substring(0, s.Length - 2);
                        // A non-numeric id throws here and the catch below shows the raw url on
                        // the URL tab instead.
                        int I = int.Parse(s);
                        ProjectDS.DocumentRow row = _context.GetDocumentByID(I);
                        // An unknown id leaves the Document tab selected with its field unchanged.
                        if (row != null)
                        {
                            Url = row.LocalURL;
                            checkboxOpenInNewWindowDocument.Checked = (target == "_Blank");
                        }
                    }
                    catch
                    {
                        Tab = 1;
                        Url = url;
                        checkBoxOpenInNewWindowURL.Checked = (target == "_Blank");
                    }
                }
                else
                {
                    // Matching runs languages, then system variables, then RSS feeds, and the
                    // first equal identifier wins; anything unmatched falls through to the URL
                    // tab.
                    foreach (ProjectDS.LanguageRow item in comboLanguages.Items)
                        if (url == item.IWSIdentifier)
                        {
                            Tab = 5;
                            comboLanguages.SelectedItem = item;
                            this.InNewWindow = (target == "_Blank");
                            return;
                        }

                    foreach (NameValue item in comboSystemVariable.Items)
                        if (url == item.Value)
                        {
                            Tab = 4;
                            comboSystemVariable.SelectedItem = item;
                            this.InNewWindow = (target == "_Blank");
                            return;
                        }

                    foreach (ProjectDS.FolderRow item in comboRSSFeed.Items)
                        if (url == item.RSSFeedIWSIdentifer)
                        {
                            Tab = 3;
                            comboRSSFeed.SelectedItem = item;
                            this.InNewWindow = (target == "_Blank");
                            return;
                        }


                    Tab = 1;
                    this.Url = url;
                    this.InNewWindow = (target == "_Blank");
                }
			}
		}

		/// <summary>
		/// Only the Document and URL pages have a new-window box; on any other page the getter
		/// returns false and the setter does nothing.
		/// </summary>
		public bool InNewWindow
		{
			get
			{
				switch (tabControl1.SelectedIndex)
				{
					case 0 : return checkboxOpenInNewWindowDocument.Checked;
					case 1 : return checkBoxOpenInNewWindowURL.Checked;
				}
				return false;
			}
			set
			{
				switch (tabControl1.SelectedIndex)
				{
					case 0 : 
						checkboxOpenInNewWindowDocument.Checked = value;
						break;
					case 1 : 
						checkBoxOpenInNewWindowURL.Checked = value;
						break;
				}
			}
		}

		public string DisplayAs
		{
			get
			{
				return textDisplayAs.Text;
			}
			set
			{
				textDisplayAs.Text = value;
			}
		}

		/// <summary>
		/// The page-to-number mapping is fixed by reference, so it holds whatever order the pages
		/// sit in; -1 means no page is selected, and the setter ignores numbers outside 0 to 5.
		/// </summary>
		public int Tab
		{
			get
			{
				if (tabControl1.SelectedTab == tabPageFile) return 0;
				if (tabControl1.SelectedTab == tabPageURL) return 1;
				if (tabControl1.SelectedTab == tabPageBookmark) return 2;
				if (tabControl1.SelectedTab == tpRSS) return 3;
				if (tabControl1.SelectedTab == tpSystem) return 4;
				if (tabControl1.SelectedTab == tabLanguages) return 5;
				return -1;
			}
			set
			{
				switch (value)
				{
					case 0:
						tabControl1.SelectedTab = tabPageFile;
						break;
					case 1:
						tabControl1.SelectedTab = tabPageURL;
						break;
					case 2:
						tabControl1.SelectedTab = tabPageBookmark;
						break;
					case 3:
						tabControl1.SelectedTab = tpRSS;
						break;
					case 4:
						tabControl1.SelectedTab = tpSystem;
						break;
					case 5:
						tabControl1.SelectedTab = tabLanguages;
						break;
				}
			}
		}

		/// <summary>
		/// Builds the link text for the selected tab; any exception, such as no selected item in a
		/// combo, is swallowed and the result is "".
		/// </summary>
		public string Url
		{
			get
			{
				try
				{
					switch (Tab)
					{
						case 0 : 
							// The document field holds a LocalURL; the link itself uses the
							// document's IWSIdentifier, and an unresolved path gives "".
							ProjectDS.DocumentRow row = _context.GetDocumentByRelativeURL(textDocument.Text);
							// Reading Url can change DisplayAs: for a new link with blank display
							// text it copies the default document item's title, or an empty string
							// when that title is null.
							if (HTML == string.Empty && 
								row != null &&
								textDisplayAs.Text.Trim() == string.Empty)
							{
                                ProjectDS.DocumentItemRow rowItem = _context.GetDefaultDocumentItem(row.ID);
                                textDisplayAs.Text = rowItem.IsTitleNull() ? string.Empty : rowItem.Title;
							}
							
							return row == null ? "" : row.IWSIdentifier;
						case 1 : 
							// if they are empty, fill with URL
							// this is only valid for new hyperlinks
							if (HTML == string.Empty && textDisplayAs.Text.Trim() == string.Empty)
							{
								
								textDisplayAs.Text = textURL.Text;
							}

							return textURL.Text;
						case 2 : 
							return "#" + comboBookmark.Text;
						case 3 : 
							// Uses the folder's numeric ID, so ID 7 gives "{%URL.RSS.7%}".
							return "{%URL.RSS." + (comboRSSFeed.SelectedItem as ProjectDS.FolderRow).ID + "%}";
						case 4 : 
							return ((NameValue)comboSystemVariable.SelectedItem).Value;
						case 5 : 
							return (comboLanguages.SelectedItem as ProjectDS.LanguageRow).IWSIdentifier;
					}
				}
				catch
				{
				}
				return "";
			}
			// Only the Document, URL and Bookmark tabs accept text; for the others the value is
			// ignored, and Fill selects their combo items directly.
			set
			{
				switch (Tab)
				{
					case 0 : 
						textDocument.Text = value;
						break;
					case 1 : 
						textURL.Text = value;
						break;
					case 2 : 
						comboBookmark.Text = value.TrimStart('#');
						break;
				}
			}
		}

		/// <summary>
		/// Appends to the bookmark list on each assignment, so setting it twice keeps both sets.
		/// </summary>
		internal object[] Bookmarks
		{
			set
			{
				comboBookmark.Items.AddRange(value);
			}
		}


	}

	public class NameValue
	{
		public string Name;
		public string Value;
		public NameValue(string AName, string AValue)
		{
			Name = AName;
			Value = AValue;
		}

		/// <summary>
		/// Combo boxes show ToString, so the list displays Name while Url returns Value.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}
}
