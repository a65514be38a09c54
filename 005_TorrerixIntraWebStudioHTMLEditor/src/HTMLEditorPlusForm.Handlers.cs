/*
 * Holds the editor form's handlers for source formatting, inserting images from a file or the
 * clipboard, setting image attributes, the summary box's spelling menu, the euro sign and Select
 * All. Each handler passes any exception to the data provider's HandleException instead of letting
 * it escape. FormatHTML is a pure text pass, which the Format button applies only on the Source
 * tab.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using IHTMLElement = mshtml.IHTMLElement;

namespace Torrerix.IntraWeb.Studio.HTMLEditorMozilla
{
	public partial class HTMLEditorPlusForm
	{
		static readonly string[] FormatBlockTags = { "html", "head", "body", "title", "meta", "link", "style", "script", "div", "p", "br", "hr",
			"h1", "h2", "h3", "h4", "h5", "h6", "table", "caption", "thead", "tbody", "tfoot", "tr", "td", "th", "ul", "ol", "li",
			"form", "select", "option", "textarea", "blockquote", "pre", "address", "iws_custom" };
		static readonly string[] FormatRawTags = { "pre", "script", "style", "textarea" };

		/// <summary>
		/// Puts each block tag of the source on a line of its own, indented by its depth; text and
		/// inline tags stay as they are, and the content of pre, script, style and textarea is not
		/// touched.
		/// </summary>
		private static string FormatHTML(string html)
		{
			StringBuilder sb = new StringBuilder();
			int depth = 0, pos = 0;
			string raw = null;
			// A match is either a comment, whose empty tag name keeps it inline, or a tag. For a
			// tag, group 1 holds the slash of a closing tag and group 2 the name.
			foreach (Match m in Regex.Matches(html, @"<!--.*?-->|<(/?)([a-zA-Z][\w:]*)[^>]*>", RegexOptions.Singleline))
			{
				string text = html.Substring(pos, m.Index - pos);
				pos = m.Index + m.Length;
				string name = m.Groups[2].Value.ToLower();
				bool closing = m.Groups[1].Value == "/";
				// Inside pre, script, style or textarea, everything is copied unchanged until that
				// element's own closing tag ends raw mode.
				if (raw != null)
				{
					sb.Append(text + m.Value);
					if (closing && name == raw)
						raw = null;
					continue;
				}
				// Text is trimmed and whitespace-only text is dropped, which removes the old line
				// breaks and indentation.
				if (text.Trim() != "")
					sb.Append(text.Trim());
				if (Array.IndexOf(FormatBlockTags, name) < 0)
				{
					sb.Append(m.Value);
					continue;
				}
				// A closing tag drops the depth before it is written, so it lines up with its
				// opener. Math.Max keeps a stray closer from pushing the depth below zero.
				if (closing)
					depth = Math.Max(0, depth - 1);
				// For <div><p>Hi</p></div> the result puts each of <div>, <p>Hi, </p> and </div>
				// on its own line, with the middle two indented by two spaces.
				if (sb.Length > 0)
					sb.Append("\r\n");
				sb.Append(new string(' ', depth * 2) + m.Value);
				// br, hr, meta, link and tags ending in /> have no content, so they leave the
				// depth unchanged.
				if (!closing && name != "br" && name != "hr" && name != "meta" && name != "link" && !m.Value.EndsWith("/>"))
					depth++;
				// The raw element's opening tag is still placed and indented as a block; only what
				// follows it is kept as is.
				if (!closing && Array.IndexOf(FormatRawTags, name) >= 0)
					raw = name;
			}
			// Text after the last tag is trimmed and appended.
			sb.Append(html.Substring(pos).Trim());
			return sb.ToString();
		}

		private void buttonFormat_Click(object sender, EventArgs e)
		{
			try
			{
				if (tabControl1.SelectedTab == tabItemSource)
				{
					textEditor.Text = FormatHTML(textEditor.Text);
				}
			}
			catch (Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		private void buttonInsertImageFromFile_Click(object sender, EventArgs e)
		{
			try
			{
				openFileDialog.FileName = "";
				openFileDialog.Filter = "Images|*.gif;*.jpg;*.jpeg;*.png;*.bmp|All files|*.*";
				if (openFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					// The imported file's markup goes through PreProcessIWSTags before it is
					// inserted.
					string esc = _dataProvider.ImportImageFile(openFileDialog.FileName);
					esc = PreProcessor.PreProcessIWSTags(esc);
					htmlEditor.InsertHTML(esc);
				}
			}
			catch (Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		/// <summary>The clipboard picture is written to a temporary bitmap file and imported like a dropped one.</summary>
		private void buttonPasteImage_Click(object sender, EventArgs e)
		{
			try
			{
				if (Clipboard.ContainsImage())
				{
					// A new GUID in N format gives a temporary name that does not collide with
					// earlier pastes.
					string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bmp");
					Clipboard.GetImage().Save(path, ImageFormat.Bmp);
					htmlEditor_BitmapImported(this, path);
				}
			}
			catch (Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		private void buttonRemoveStyles_Click(object sender, EventArgs e)
		{
			try
			{
				htmlEditor.RemoveStyles();
			}
			catch (Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		private void comboImageAlign_Click(object sender, EventArgs e)
		{
			// While this flag is set, a change of the combo writes nothing to the image.
			if (_suppresUpdatingFormattingControls) return;

			try
			{
				IHTMLElement image = GetSelectedImage();
				string align = comboImageAlign.SelectedItem as string;
				if (image != null && align != null)
				{
					image.setAttribute("align", align, 0);
					htmlEditor.SignalDOMChanged();
				}
			}
			catch (Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		private void textImageBorder_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				// Only Enter applies the border; other keys just edit the box.
				if (e.KeyChar == '\r')
				{
					IHTMLElement image = GetSelectedImage();
					if (image != null)
					{
						image.setAttribute("border", textImageBorder.TextBox.Text, 0);
						htmlEditor.SignalDOMChanged();
					}
				}
			}
			catch (Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		private void contextMenuSummary_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				string spellingError = mozSummary.GetMisspelledWordAtSelection();
				// The suggestion submenu is emptied on every opening so entries from an earlier
				// word do not pile up.
				itemContextSummarySuggestion.DropDownItems.Clear();
				if (spellingError == null)
				{
					itemContextSummarySuggestion.Enabled = false;
					itemContextSummarySuggestion.Text = "(No Suggestion)";
					itemContextSummaryAddToDictionary.Enabled = false;
				}
				else
				{
					itemContextSummaryAddToDictionary.Enabled = true;
					string[] suggestions = mozSummary.GetSpellingSuggestions(spellingError);
					itemContextSummarySuggestion.Enabled = suggestions.Length > 0;
					itemContextSummarySuggestion.Text = suggestions.Length > 0 ? "Suggestions" : "(No Suggestion)";
					foreach (string s in suggestions)
					{
						ToolStripMenuItem newItem = new ToolStripMenuItem(s);
						newItem.Click += new EventHandler(SummarySpellingSuggestionMenuItem_Click);
						// Inserting at 0 reverses the order, so suggestions a, b, c appear as c,
						// b, a.
						itemContextSummarySuggestion.DropDownItems.Insert(0, newItem);
					}
				}
			}
			catch (Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		private void SummarySpellingSuggestionMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				mozSummary.ReplaceMisseplledWordAtSelection((sender as ToolStripMenuItem).Text);
			}
			catch (Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		private void itemContextSummaryAddToDictionary_Click(object sender, EventArgs e)
		{
			try
			{
				// The word is looked up again at click time rather than kept from when the menu
				// opened.
				string spellingError = mozSummary.GetMisspelledWordAtSelection();
				mozSummary.AddWordToDictionary(spellingError);
			}
			catch (Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		private void itemEuro_Click(object sender, EventArgs e)
		{
			try
			{
				htmlEditor.InsertHTML("&euro;");
			}
			catch (Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}

		private void itemSelectAll_Click(object sender, EventArgs e)
		{
			try
			{
				if (tabControl1.SelectedTab == tabItemDesign)
				{
					// The summary box wins only when it is shown and focused, then the title box;
					// otherwise the editor's content is selected.
					if (_shouldShowSummaryPage && mozSummary.ContainsFocus) mozSummary.SelectAll();
					else if (textTitle.ContainsFocus) textTitle.SelectAll();
					else htmlEditor.SelectAll();
				}
				else if (tabControl1.SelectedTab == tabItemSource)
				{
					textEditor.Selection.SelectAll();
				}
			}
			catch (Exception ex)
			{
				_dataProvider.HandleException(ex);
			}
		}
	}
}
