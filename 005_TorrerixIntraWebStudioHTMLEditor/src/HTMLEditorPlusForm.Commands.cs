#pragma warning disable 1591

namespace Torrerix.IntraWeb.Studio.HTMLEditorMozilla
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Web;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Data;
    using System.Windows.Forms;
    using QWhale.Editor;
    using QWhale.Syntax;
    using DevComponents.DotNetBar;
    using DevComponents.Editors;
    using mshtml;
    using MOZILLACONTROLLib;

    public partial class HTMLEditorPlusForm : System.Windows.Forms.Form, System.Drawing.Design.IToolboxUser
    {

        #region Event Handlers

        private void actionInsertHyperlink_Execute(object sender, System.EventArgs e)
        {

            try
            {
                string target = string.Empty;
                string href = string.Empty;
                string displaytext = string.Empty;
                string selectedhtml = string.Empty;
                // With no anchor at the selection, a new link is inserted from the selected text.
                // Otherwise the existing anchor is edited in place.
                mshtml.IHTMLElement anchor = htmlEditor.GetAnchor();
                selectedhtml = htmlEditor.GetSelectionHTML();

                if (anchor == null)
                {
                    displaytext = htmlEditor.GetSelectionAsText();
                }
                else
                {
                    target = (string)anchor.getAttribute("target", 0);
                    // The _iws_href attribute takes precedence. The plain href is used only when
                    // it is missing or empty, and null becomes empty so the Replace calls below
                    // have a string.
                    href = (string)anchor.getAttribute("_iws_href", 0);
                    if ((href == null) || (href == string.Empty))
                        href = (string)anchor.getAttribute("href", 0) ?? string.Empty;
                    displaytext = anchor.innerText;
                }

                // Undoes three percent escapes so the dialog shows placeholders in braces. The
                // braces are replaced before %25, so "page%7Bid%7D" becomes "page{id}" and "%257B"
                // becomes "%7B", not "{".
                href = href.Replace("%7B", "{").Replace("%7D", "}").Replace("%25", "%");

                if (_dataProvider.ShowHyperlinkDialog(selectedhtml, displaytext, target, href, _dataProvider.DocItemParentFolderID, GetBookmarks()))
                {
                    string hrefPlusDisplayText = string.Empty;
                    // If a provider getter throws, the values not yet read keep what they held
                    // before the dialog, and hrefPlusDisplayText stays empty.
                    try
                    {
                        href = _dataProvider.GetHyperlinkUrl();
                        hrefPlusDisplayText = _dataProvider.GetHyperlinkDisplayText();
                        target = _dataProvider.GetHyperlinkTarget();
                    }
                    catch (System.Exception)
                    {
                    }

                    if (anchor == null)
                    {
                        // An unchanged display text is passed as null rather than repeated, and an
                        // empty target is passed as null.
                        if (hrefPlusDisplayText == displaytext) hrefPlusDisplayText = null;
                        htmlEditor.InsertHyperlink2(href, hrefPlusDisplayText, target == string.Empty ? null : target, "_iws_href", href);
                    }
                    else
                    {
                        anchor.setAttribute("_iws_href", href, 0);
                        // The anchor text is replaced only by a non-empty, changed value, so an
                        // empty result keeps the current text.
                        if ((hrefPlusDisplayText.Length > 0) && (hrefPlusDisplayText != displaytext))
                        {
                            anchor.innerText = hrefPlusDisplayText;
                        }
                        // An empty target removes the attribute instead of writing an empty one.
                        if (target == string.Empty)
                        {
                            anchor.removeAttribute("target", 0);
                        }
                        else
                        {
                            anchor.setAttribute("target", target, 0);
                        }
                        // The edits above go straight to the element rather than through editor
                        // commands, so the editor is told about the change here.
                        htmlEditor.SignalDOMChanged();
                    }
                }

            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void buttonFontBold_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.ToggleBold();
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void buttonFontItalic_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.ToggleItalic();
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void buttonFontUnderline_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.ToggleUnderline();
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void comboFontName_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // While the flag is set, combo changes are not applied to the document.
                if (_suppresUpdatingFormattingControls) return;

                ComboItem item = comboFontName.SelectedItem as ComboItem;
                if (item != null)
                {
                    htmlEditor.SetFontFace(item.FontName);
                }
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void buttonAlignLeft_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.SetAlignLeft();
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void buttonAlignCenter_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.SetAlignCenter();
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void buttonAlignRight_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.SetAlignRight();
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void buttonAlignJustify_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.SetAlignFull();
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemOutdent_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.Outdent();
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemIdent_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.Indent();
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemOrderedList_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.SetOrderedList();
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemUnorderedList_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.SetUnorderedList();
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void buttonFontStrike_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.ToggleStrikethrough();
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void buttonPaste_Click(object sender, System.EventArgs e)
        {
            try
            {
                // In the design tab the command goes to whichever box has focus, checked in this
                // order: summary (only when shown), title, property grid, and otherwise the
                // designer.
                if (tabControl1.SelectedTab == tabItemDesign)
                {
                    if (_shouldShowSummaryPage && mozSummary.ContainsFocus) mozSummary.Paste();
                    else if (textTitle.ContainsFocus) textTitle.Paste();
                    else if (_propertyGrid.ContainsFocus) _propertyGrid.Paste();
                    else htmlEditor.Paste();
                }
                else if (tabControl1.SelectedTab == tabItemSource)
                {
                    textEditor.Selection.Paste();
                }
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void buttonCut_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (tabControl1.SelectedTab == tabItemDesign)
                {
                    if (_shouldShowSummaryPage && mozSummary.ContainsFocus) mozSummary.Cut();
                    else if (textTitle.ContainsFocus) textTitle.Cut();
                    else if (_propertyGrid.ContainsFocus) _propertyGrid.Cut();
                    else htmlEditor.Cut();
                }
                else if (tabControl1.SelectedTab == tabItemSource)
                {
                    textEditor.Selection.Cut();
                }
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void buttonCopy_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (tabControl1.SelectedTab == tabItemDesign)
                {
                    if (_shouldShowSummaryPage && mozSummary.ContainsFocus) mozSummary.Copy();
                    else if (textTitle.ContainsFocus) textTitle.Copy();
                    else if (_propertyGrid.ContainsFocus) _propertyGrid.Copy();
                    else htmlEditor.Copy();
                }
                else if (tabControl1.SelectedTab == tabItemSource)
                {
                    textEditor.Selection.Copy();
                }

            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void buttonTextColor_Click(object sender, System.EventArgs e)
        {
            try
            {
                Color color = htmlEditor.GetFontColor();
                colorDialog.Color = color;
                if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    htmlEditor.SetFontColor(colorDialog.Color);
                }
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void buttonBackground_Click(object sender, System.EventArgs e)
        {
            try
            {
                Color color = htmlEditor.GetBackgroundColor();
                colorDialog.Color = color;
                if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    htmlEditor.SetBackgroundColor(colorDialog.Color);
                }

            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void buttonFind_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (tabControl1.SelectedTab == tabItemSource)
                {
                    textEditor.SearchDialog.Execute(textEditor, false, false);
                }
                else
                {
                    // A new dialog each time, kept in the field so Find Next repeats its last
                    // search even if the dialog was cancelled.
                    _searchReplaceDialog = new SearchReplace();
                    if (_searchReplaceDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (_searchReplaceDialog.ShouldReplace)
                        {
                            // ReplaceAll returns the number of replacements, shown to the user.
                            MessageBox.Show(htmlEditor.ReplaceAll(_searchReplaceDialog.SearchString, _searchReplaceDialog.ReplaceString, _searchReplaceDialog.MatchCase, _searchReplaceDialog.SearchUpwards).ToString() + " strings found and replaced");
                        }
                        else
                        {
                            bool found = htmlEditor.FindNext(_searchReplaceDialog.SearchString, _searchReplaceDialog.MatchCase, _searchReplaceDialog.SearchUpwards);
                            if (!found)
                            {
                                MessageBox.Show("String '" + _searchReplaceDialog.SearchString + "' not found");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void buttonReplace_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (tabControl1.SelectedTab == tabItemSource)
                {
                    // The source tab uses the text editor's own dialog. This call differs from the
                    // one in Find only in the last argument.
                    textEditor.SearchDialog.Execute(textEditor, false, true);
                }
                else
                {
                    _searchReplaceDialog = new SearchReplace();
                    // Same dialog as Find with replacing preset; unticking it turns the action
                    // into a find.
                    _searchReplaceDialog.checkBoxReplaceWith.Checked = true;
                    if (_searchReplaceDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (_searchReplaceDialog.ShouldReplace)
                        {
                            MessageBox.Show(htmlEditor.ReplaceAll(_searchReplaceDialog.SearchString, _searchReplaceDialog.ReplaceString, _searchReplaceDialog.MatchCase, _searchReplaceDialog.SearchUpwards).ToString() + " strings found and replaced");
                        }
                        else
                        {
                            bool found = htmlEditor.FindNext(_searchReplaceDialog.SearchString, _searchReplaceDialog.MatchCase, _searchReplaceDialog.SearchUpwards);
                            if (!found)
                            {
                                MessageBox.Show("String '" + _searchReplaceDialog.SearchString + "' not found");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void comboTags_ExpandChange(object sender, System.EventArgs e)
        {
            try
            {
                ComboItem item = comboTags.SelectedItem as ComboItem;
                if (item != null)
                {
                    string text = item.Text;

                }
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemScript_Click(object sender, System.EventArgs e)
        {
            try
            {
                EditTag dlg = new EditTag();
                dlg.HtmlText = string.Empty;
                dlg.Text = "Edit JavaScript Code";
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string html = dlg.HtmlText;
                    // The typed code is wrapped in a script element as is; empty input inserts an
                    // empty element.
                    string fullhtml = "<script type=\"text/javascript\">" + html + "</script>";
                    htmlEditor.InsertHTML(fullhtml);
                }
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemEntity_Click(object sender, System.EventArgs e)
        {
            try
            {
                HtmlEntityTable dlg = new HtmlEntityTable();
                // Closing the window clears the menu check, so the next click opens a new window.
                dlg.Closed += new EventHandler(HtmlEntityDialog_Closed);
                itemEntity.Checked = !itemEntity.Checked;
                if (itemEntity.Checked)
                {
                    dlg.EntityChanged += new EntityChangedHandler(ent_EntityChanged);
                    dlg.AlwaysOnTop = true;
                    dlg.Show();
                }
                else
                {
                    dlg.Close();
                }
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void HtmlEntityDialog_Closed(object sender, EventArgs e)
        {
            itemEntity.Checked = false;
        }

        private void ent_EntityChanged(object sender, EntityEventArgs e)
        {
            try
            {
                // The entity text, such as "&copy;", is inserted as markup, not the decoded
                // character.
                htmlEditor.InsertHTML(e.Entity);
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }
        private void itemTextBox_Click(object sender, System.EventArgs e)
        {
        }

        private void itemTextArea_Click(object sender, System.EventArgs e)
        {
        }

        private void itemSelectBox_Click(object sender, System.EventArgs e)
        {
        }

        private void itemInputButton_Click(object sender, System.EventArgs e)
        {
        }

        private void itemRadioButton_Click(object sender, System.EventArgs e)
        {
        }

        private void itemCheckbox_Click(object sender, System.EventArgs e)
        {
        }

        private void itemPasswordField_Click(object sender, System.EventArgs e)
        {
        }

        private void itemHiddenField_Click(object sender, System.EventArgs e)
        {
        }

        private void insertFileUpload_Click(object sender, System.EventArgs e)
        {
        }

        private void itemContextCopy_Click(object sender, System.EventArgs e)
        {
            // Context menu items go through the toolbar handlers, so the same focus routing
            // applies.
            buttonCopy_Click(sender, e);
        }

        private void itemContextCut_Click(object sender, System.EventArgs e)
        {
            buttonCut_Click(sender, e);
        }

        private void itemContextPaste_Click(object sender, System.EventArgs e)
        {
            buttonPaste_Click(sender, e);

        }

        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                bool isHtmlMode = tabControl1.SelectedTab == tabItemSource;
                string spellingError = htmlEditor.GetMisspelledWordAtSelection();
                // Null means no misspelled word at the selection. Old suggestions are cleared so
                // none remain from an earlier word.
                if (spellingError == null)
                {
                    itemContextSuggestion.Enabled = false;
                    itemContextSuggestion.Text = "(No Suggestions)";
                    itemContextSuggestion.DropDownItems.Clear();
                    itemContextAddToDictionaryItem.Enabled = false;
                }
                else
                {
                    // In the source tab the spelling items stay disabled even when a word is
                    // misspelled.
                    itemContextAddToDictionaryItem.Enabled = !isHtmlMode;
                    string[] suggestions = htmlEditor.GetSpellingSuggestions(spellingError);
                    if (suggestions.Length > 0)
                    {
                        itemContextSuggestion.Enabled = !isHtmlMode;
                        itemContextSuggestion.Text = "Suggestions";
                        itemContextSuggestion.DropDownItems.Clear();
                        foreach (string s in suggestions)
                        {
                            ToolStripMenuItem newItem = new ToolStripMenuItem(s);
                            newItem.Click += new EventHandler(SpellingSuggestionMenuItem_Click);
                            // Each suggestion is inserted at the top, which reverses the order:
                            // suggestions a, b, c appear as c, b, a.
                            itemContextSuggestion.DropDownItems.Insert(0, newItem);
                        }
                    }
                    else
                    {
                        itemContextSuggestion.Enabled = false;
                        itemContextSuggestion.Text = "(No Suggestions)";

                    }
                }
                itemContextHyperlink.Enabled = !isHtmlMode;
                itemContextPasteAsText.Enabled = !isHtmlMode;
                itemContextRemoveHyperlink.Enabled = htmlEditor.CanRemoveHyperlink() && !isHtmlMode;

            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }

        }

        private void SpellingSuggestionMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The menu item's text is the replacement word.
                string s = (sender as ToolStripMenuItem).Text;
                htmlEditor.ReplaceMisseplledWordAtSelection(s);
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }

        }

        private void pasteAsText(object sender, System.EventArgs e)
        {
            try
            {
                // The clipboard is replaced by its plain text before pasting, so formatting is
                // dropped. Afterwards the clipboard holds only that text.
                IDataObject dataObj = Clipboard.GetDataObject();
                string text = dataObj.GetData("Text") as string;
                // Null when the clipboard has no text, in which case nothing is pasted.
                if (text != null)
                {
                    text = string.Copy(text);
                    DataObject dataObjToPaste = new DataObject(text);
                    Clipboard.SetDataObject(dataObjToPaste);
                    htmlEditor.Paste();
                }
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemContextHyperlink_Click(object sender, System.EventArgs e)
        {
            actionInsertHyperlink_Execute(sender, e);
        }

        private void itemHighlight_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The check mark follows the tag display: each click flips both together.
                if (itemHighlight.Checked)
                {
                    itemHighlight.Checked = false;
                    htmlEditor.ShowAllTags(false);
                }
                else
                {
                    itemHighlight.Checked = true;
                    htmlEditor.ShowAllTags(true);

                }
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemTableCreate_Click(object sender, System.EventArgs e)
        {
            try
            {

                NewTable dlg = new NewTable();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The dialog limits these to whole numbers: 1 to 100 rows and columns, border
                    // 0 to 20, width 1 to 2000, so the casts keep the value. The defaults give a
                    // table with border="1px", width="400px" and 2 rows of 2 cells.
                    int rows = (int)dlg.Rows.Value;
                    int columns = (int)dlg.Cols.Value;
                    int border = (int)dlg.Border.Value;
                    int width = (int)dlg.TableWidth.Value;

                    StringBuilder sb = new StringBuilder();
                    sb.Append("<table border=\"" + border + "px" + "\"" + " width=\"" + width + "px" + "\"" + ">");
                    int i;
                    int j;
                    for (i = 0; i < rows; i++)
                    {
                        sb.Append("<tr>");
                        for (j = 0; j < columns; j++)
                        {
                            // Every cell gets a non-breaking space.
                            sb.Append("<td>&nbsp;</td>");
                        }
                        sb.Append("</tr>");
                    }
                    sb.Append("</table>");

                    htmlEditor.InsertHTML(sb.ToString());

                }
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemTableNewRow_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.InsertTableRow(1, true);
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemTableNewColumn_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.InsertTableColumn(1, true);
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemTableDeleteRow_Click(object sender, System.EventArgs e)
        {

            try
            {
                htmlEditor.DeleteTableRow(1);
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemTableDeleteColumn_Click(object sender, System.EventArgs e)
        {

            try
            {
                htmlEditor.DeleteTableColumn(1);
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemContextHyperlink_Click_1(object sender, System.EventArgs e)
        {
            try
            {
                actionInsertHyperlink_Execute(sender, e);
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemContextRemoveHyperlink_Click_1(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.RemoveHyperlink();

            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void HTMLEditorPlusForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                tabTools.Checked = true;
                tabTable.Checked = true;
                tabInsert.Checked = true;
                tabWrite.Checked = true;

                // The summary editor is initialized before its content is set, and it is activated
                // only after the designer is initialized.
                if (_shouldShowSummaryPage)
                {
                    mozSummary.Init();
                    SetSummaryToMoz(_dataProvider.GetSummary());
                }

                htmlEditor.Init();

                if (_shouldShowSummaryPage)
                {

                    mozSummary.Activate();
                }
                htmlEditor.Activate();


                barSpellChecker.Visible = true;

                System.Collections.IDictionary config = _dataProvider.GetConfig();
                if (config != null)
                {
                    // Each geometry key is optional. A value that int.Parse or bool.Parse cannot
                    // read throws and ends in the fallback below.
                    if (config["Top"] != null)
                        this.Top = int.Parse(config["Top"].ToString());
                    if (config["Left"] != null)
                        this.Left = int.Parse(config["Left"].ToString());
                    if (config["Width"] != null)
                        this.Width = int.Parse(config["Width"].ToString());
                    if (config["Height"] != null)
                        this.Height = int.Parse(config["Height"].ToString());
                    // Maximizing after the size is set keeps the saved width and height as the
                    // restore bounds.
                    if ((config["Maximized"] != null) && bool.Parse(config["Maximized"].ToString()))
                        WindowState = FormWindowState.Maximized;
                }

                LoadHTML(string.Empty, _file);

                if (config != null && config["BackgroundSpellingCheckerEnabled"] != null)

                    InlineSpellChecking = bool.Parse(config["BackgroundSpellingCheckerEnabled"].ToString());

                labelStatusDocumentReady.Text = "Ready";

                // Subscribed only after a successful load. The fallback path sets the source text
                // without this handler attached.
                textEditor.TextChanged += new EventHandler(textEditor_TextChanged);
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
                _lastTabItem = null;
                tabControl1.SelectedTab = tabItemSource;
                SetMenuItems();
                // Fallback when loading fails: the file is read straight from disk into the source
                // tab. FileShare.ReadWrite lets it open even while another handle has it open for
                // writing.
                System.IO.Stream stm = new System.IO.FileStream(_file, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                System.IO.StreamReader reader = new System.IO.StreamReader(stm);
                textEditor.Text = HTMLPostProcessor.PostProcess(_htmlPreProcessor, reader.ReadToEnd(), _dataProvider);
                reader.Close();
                stm.Close();
                this.Enabled = true;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private void itemTableMergeSelected_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.JointTableCells(true);
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemTableCaption_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                string caption = itemTableCaption.TextBox.Text;
                // The caption is applied only on Enter; other keys just edit the box.
                if (e.KeyChar == '\r')
                {
                    htmlEditor.SetTableCaption(caption);
                }
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemInsertCell_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.InsertTableCell(1, true);
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemDeleteCell_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.DeleteTableCell(1);
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemTableSplitH_Click(object sender, System.EventArgs e)
        {
            try
            {
                htmlEditor.SplitTableCell();
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemPasteAsText_Click(object sender, System.EventArgs e)
        {
            pasteAsText(sender, e);
        }

        private void itemContextPasteAsText_Click(object sender, System.EventArgs e)
        {
            pasteAsText(sender, e);
        }

        private void dotNetBarManager1_ContainerLoadControl(object sender, System.EventArgs e)
        {
            DockContainerItem item = (DockContainerItem)sender;
            if (item != null)
            {
                if (item.Name == "itemRightContainer")
                {
                }
            }
        }

        public void SetPropertyGrid(mshtml.IHTMLElement element)
        {
            try
            {
                if (element != null)
                {
                    string tagName = element.tagName.ToLower();
                    // tagName is lowered, so the match ignores case. iws_custom elements are
                    // mapped by iwstype: it_begin, it and var get wrapper objects; it_end clears
                    // the grid; any other value shows the raw element.
                    if (tagName == "iws_custom")
                    {
                        string iwsType = element.getAttribute("iwstype", 0) as string;
                        if (iwsType == "it_begin")
                        {
                            _propertyGrid.SelectedObject = new IWSIterator(element);
                        }
                        else if (iwsType == "it_end")
                        {
                            _propertyGrid.SelectedObject = null;
                        }
                        else if (iwsType == "it")
                        {
                            _propertyGrid.SelectedObject = new IWSIterator2(element);
                        }
                        else if (iwsType == "var")
                        {
                            _propertyGrid.SelectedObject = new IWSVariable(element);
                        }
                        else
                        {
                            _propertyGrid.SelectedObject = element;
                        }
                    }
                    else
                    {
                        _propertyGrid.SelectedObject = element;
                    }
                }
                else
                {
                    // A null element clears the grid.
                    _propertyGrid.SelectedObject = element;
                }
            }
            catch
            {
            }
        }

        private void itemLTR_Click(object sender, System.EventArgs e)
        {
            ExecCommandLTR();
        }

        private void itemRTL_Click(object sender, System.EventArgs e)
        {
            ExecCommandRTL();
        }

        private void ExecCommandLTR()
        {
            SetTextDirection(true);
        }

        private void ExecCommandRTL()
        {
            SetTextDirection(false);
        }

        private void SetTextDirection(bool isLTR)
        {
        }

        private void tabInsert_Click(object sender, EventArgs e)
        {

        }

        private void itemFindNext_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Find Next does nothing until Find or Replace has opened the dialog once.
                if (_searchReplaceDialog != null)
                {
                    bool found = htmlEditor.FindNext(_searchReplaceDialog.SearchString, _searchReplaceDialog.MatchCase, _searchReplaceDialog.SearchUpwards);
                    if (!found)
                    {
                        MessageBox.Show("String '" + _searchReplaceDialog.SearchString + "' not found");

                    }
                }
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }
        private void panelSummary_Click(object sender, System.EventArgs e)
        {
        }

        private void panelSummary_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ExpandablePanel panel = panelSummary as ExpandablePanel;
            // Any mouse press on the panel flips its expanded state.
            panel.Expanded = !panel.Expanded;
        }

        private void comboStyleRule_ExpandChange(object sender, System.EventArgs e)
        {
            bool expanded = this.comboStyleRule.Expanded;
        }

        private void itemContextAddToDictionaryItem_Click(object sender, System.EventArgs e)
        {

            try
            {
                string spellingError = htmlEditor.GetMisspelledWordAtSelection();
                htmlEditor.AddWordToDictionary(spellingError);
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }

        }
        private void comboFontName_Click(object sender, EventArgs e)
        {
            // A click re-runs the change handler, so choosing the current font again still applies
            // it.
            comboFontName_TextChanged(sender, e);
        }

        private void HTMLEditorPlusForm_Activated(object sender, EventArgs e)
        {
            try
            {
                // Only editors that held focus when the form was deactivated are reactivated.
                if (_shouldShowSummaryPage)
                {
                    if (_shouldRestoreFocusOnSummaryEditor)
                    {
                        mozSummary.Activate();
                    }
                }

                if (_shouldRestoreFocusOnHTMLDesigner)
                {
                    htmlEditor.Activate();
                }
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void HTMLEditorPlusForm_Deactivate(object sender, EventArgs e)
        {
            try
            {
                // Focus is recorded before Deactivate is called, so the flag reflects where focus
                // was when the form lost activation. Activated restores only the editors recorded
                // here.
                _shouldRestoreFocusOnHTMLDesigner = this.htmlEditor.ContainsFocus;
                if (htmlEditor.ContainsFocus) htmlEditor.Deactivate();

                if (_shouldShowSummaryPage)
                {
                    _shouldRestoreFocusOnSummaryEditor = mozSummary.ContainsFocus;
                    if (mozSummary.ContainsFocus) mozSummary.Deactivate();
                }
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }


        private void comboStyleRule_Click(object sender, System.EventArgs e)
        {
            // The flag check runs before the try block, so a blocked click does nothing at all.
            if (_suppresUpdatingFormattingControls) return;

            try
            {
                htmlEditor.SetStyleClass(comboStyleRule.SelectedItem as string);
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void comboHeading_Click(object sender, System.EventArgs e)
        {
            if (_suppresUpdatingFormattingControls) return;

            try
            {
                ComboItem item = comboHeading.SelectedItem as ComboItem;

                // The combo item's Tag holds the paragraph state passed to the editor.
                string state = item.Tag as string;
                htmlEditor.SetParagraphState(state);
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        bool IsIterator(IHTMLElement element)
        {
            if (element != null)
            {
                try
                {
                    // Any non-empty iwstype counts, so it_end and var elements are included. On an
                    // error the exception is reported and false is returned.
                    string itrname = (string)element.getAttribute("iwstype", 0);
                    return (itrname != null && itrname != string.Empty);
                }
                catch (Exception ex)
                {
                    _dataProvider.HandleException(ex);
                }
            }
            return false;
        }

        private void htmlEditor_ContextMenuInvoked(object sender, System.EventArgs e)
        {
            try
            {
                IHTMLElement element = htmlEditor.GetSelectedElement();
                // No context menu is shown on elements that carry an iwstype.
                if (IsIterator(element))
                    return;

                Point p = Cursor.Position;
                // Cursor.Position is in screen coordinates. Show expects coordinates relative to
                // htmlEditor.
                Point np = htmlEditor.PointToClient(p);
                contextMenu.Show(htmlEditor, np);
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }
        private void comboFontSize_Click(object sender, System.EventArgs e)
        {
            if (_suppresUpdatingFormattingControls) return;

            try
            {
                string fs = comboFontSize.SelectedItem as string;
                htmlEditor.SetFontSize(fs);
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void heading1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                htmlEditor.SetParagraphState("h1");
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void heading2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                htmlEditor.SetParagraphState("h2");
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void paragraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                htmlEditor.SetParagraphState("p");
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void heading6ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                htmlEditor.SetParagraphState("h6");
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void heading5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                htmlEditor.SetParagraphState("h5");
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void heading4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                htmlEditor.SetParagraphState("h4");
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void heading3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                htmlEditor.SetParagraphState("h3");
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        private void itemView_Click(object sender, EventArgs e)
        {
            try
            {
                _dataProvider.ViewDocument();
            }
            catch (Exception ex)
            {
                _dataProvider.HandleException(ex);
            }
        }

        #endregion
    }
}
#pragma warning restore 1591
