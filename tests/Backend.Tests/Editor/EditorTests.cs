using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing.Design;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio;
using Torrerix.IntraWeb.Studio.Backend;
using Torrerix.IntraWeb.Studio.HTMLEditorMozilla;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The page editor's rules between the stored page and the edited page, run as the editor form
    /// joins them: HTMLPreProcessor -> MozillaEditor (over the EditorControl stand-in) ->
    /// HTMLPostProcessor.
    /// </summary>
    public class EditorTests
    {
        /// <summary>WinForms on Mono needs an X display.</summary>
        public EditorTests()
        {
            // xUnit makes a new instance of the class for each test, so this runs before every
            // test.
            Studio.EnsureDisplay();
        }

        /// <summary>What LoadHTML does: a fresh pre-processor, its output put in the editor.</summary>
        static MozillaEditor Open(string page, out HTMLPreProcessor pre)
        {
            pre = new HTMLPreProcessor();
            MozillaEditor ed = new MozillaEditor();
            ed.Init();
            // PreProcess turns the stored {%...%} tags into the elements the designer shows.
            ed.SetHTMLSource(pre.PreProcess(page));
            return ed;
        }

        /// <summary>What the editor stores on save.</summary>
        static string Save(MozillaEditor ed, HTMLPreProcessor pre)
        {
            // PostProcess gets the pre-processor that loaded the page and turns the editor's
            // elements back into stored tags.
            return HTMLPostProcessor.PostProcess(pre, ed.GetHTMLSource(), null);
        }

        /// <summary>The stand-in's text box, to place the caret as a click would.</summary>
        static TextBox Box(MozillaEditor ed)
        {
            // The cast fails if the first control is not a TextBox.
            return (TextBox)ed.Controls[0];
        }

        static int Count(string s, string what)
        {
            // Regex.Escape makes characters such as "{" or "%" count as literal text. Matches do
            // not overlap, so Count("<tr><tr>", "<tr>") is 2.
            return Regex.Matches(s, Regex.Escape(what)).Count;
        }

        /// <summary>
        /// Each case gives the stored page and what the editor shows; null means the page is shown
        /// unchanged. A variable becomes an iws_custom element with its name as text. An iterator
        /// with content becomes it_begin and it_end elements around that content. One whose body is
        /// only a line break becomes a single "it" element. A tag in an href is also copied into
        /// _iws_href.
        /// </summary>
        [Theory]
        [InlineData("<p>Hello {%TITLE%}!</p>",
                    "<p>Hello <iws_custom iwstype=\"var\" name=\"TITLE\">TITLE</iws_custom>!</p>")]
        [InlineData("<ul>{%ITERATOR TYPE=\"FILES\" NAME=\"ITEM\" BASEDIR=\"news\"%}<li>{%ITEM.NAME%}</li>{%/ITERATOR%}</ul>",
                    "<ul><iws_custom iwstype=\"it_begin\" type=\"FILES\" name=\"ITEM\" basedir=\"news\">ITERATOR</iws_custom><li>"
                    + "<iws_custom iwstype=\"var\" name=\"ITEM.NAME\">ITEM.NAME</iws_custom></li><iws_custom iwstype=\"it_end\">/ITERATOR</iws_custom></ul>")]
        [InlineData("<div>{%ITERATOR TYPE=\"TOC\" DISPLAY=\"BULLETS\"%}\r\n{%/ITERATOR%}</div>",
                    "<div><iws_custom iwstype=\"it\" type=\"TOC\" display=\"BULLETS\">ITERATOR</iws_custom></div>")]
        [InlineData("<a href=\"{%ITEM.URL%}\" class=x>{%ITEM.NAME%}</a>",
                    "<a href=\"{%ITEM.URL%}\" _iws_href=\"{%ITEM.URL%}\" class=x><iws_custom iwstype=\"var\" name=\"ITEM.NAME\">ITEM.NAME</iws_custom></a>")]
        // escaped tags, tags in attributes and in raw-text elements stay as written
        [InlineData("<html><head><title>{%TITLE%}</title><script>var t = '{%TITLE%}';</script></head>"
                    + "<body><img src=\"{%URL.DOC.3%}\"><p>{%%TITLE%%} and 50%</p></body></html>", null)]
        public void StoredPageComesBackFromTheEditorUnchanged(string page, string edited)
        {
            HTMLPreProcessor pre;
            MozillaEditor ed = Open(page, out pre);
            // The editor shows the expected markup.
            Assert.Equal(edited ?? page, ed.GetHTMLSource());
            // Loading a page does not count as an edit.
            Assert.False(ed.IsDirty);
            // Both sides drop "\r\n", because the editor does not keep the line break inside the
            // third case's empty iterator.
            Assert.Equal(page.Replace("\r\n", ""), Save(ed, pre).Replace("\r\n", ""));
        }

        [Fact]
        public void DesignerChangesComeBackAsTags()
        {
            // The page holds a document type line and a tag inside an href, the two things the
            // next lines change as a browser designer would.
            string page = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\">\r\n<html><body><a href=\"{%ITEM.URL%}\">x</a>"
                + "<p>By {%TITLE%}</p>{%ITERATOR TYPE=\"FILES\" NAME=\"ITEM\"%}{%/ITERATOR%}</body></html>";
            HTMLPreProcessor pre;
            MozillaEditor ed = Open(page, out pre);
            // A browser designer drops the document type line and escapes the href.
            string shown = ed.GetHTMLSource();
            // The cut starts at "<html>", and braces and percent signs become %7B, %25 and %7D.
            shown = shown.Substring(shown.IndexOf("<html>")).Replace("<a href=\"{%ITEM.URL%}\"", "<a href=\"%7B%25ITEM.URL%25%7D\"");
            ed.SetHTMLSource(shown);

            // Property-grid edits of the selected variable and iterator.
            TextBox box = Box(ed);
            int v = box.Text.IndexOf("<iws_custom iwstype=\"var\"");
            // "</iws_custom>" is 13 characters long, so the selection runs from the start tag
            // through the closing tag. For example, a start at 10 and a close at 40 give a length
            // of 43.
            box.Select(v, box.Text.IndexOf("</iws_custom>", v) + 13 - v);
            // Renaming through IWSVariable is what turns {%TITLE%} into {%AUTHOR%} in the saved
            // page.
            new IWSVariable(ed.GetSelectedElement()).Name = "AUTHOR";
            // The iterator has no content, so it is the single "it" element.
            int it = box.Text.IndexOf("<iws_custom iwstype=\"it\"");
            box.Select(it, box.Text.IndexOf("</iws_custom>", it) + 13 - it);
            IWSIterator2 iterator = new IWSIterator2(ed.GetSelectedElement());
            iterator.Type = "SUBDIRS";
            iterator.Display = "NUMBERS";

            string saved = Save(ed, pre);
            // The saved page gets back the document type line and the unescaped href.
            Assert.True(saved.StartsWith("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\">\r\n<html><body><a href=\"{%ITEM.URL%}\">x</a><p>By {%AUTHOR%}</p>"), saved);
            // The order in which the iterator's attributes are written is not fixed. The pattern
            // therefore captures each attribute, and the next assertion sorts them before
            // comparing. NAME is kept, and TYPE and DISPLAY show the new values.
            Match m = Regex.Match(saved, "<p>By \\{%AUTHOR%\\}</p>\\{%ITERATOR( [A-Z]+=\"[A-Z]+\")+%\\}\\{%/ITERATOR%\\}</body></html>$");
            Assert.True(m.Success, saved);
            Assert.Equal(new[] { " DISPLAY=\"NUMBERS\"", " NAME=\"ITEM\"", " TYPE=\"SUBDIRS\"" },
                         m.Groups[1].Captures.Cast<Capture>().Select(c => c.Value).OrderBy(c => c));
        }

        [Fact]
        public void ToolboxItemsInsertTheTagsTheRendererReads()
        {
            HTMLPreProcessor pre;
            MozillaEditor ed = Open("", out pre);
            DesignerHost host = new DesignerHost();
            StringBuilder inserted = new StringBuilder();
            Assembly editor = typeof(MozillaEditor).Assembly;
            foreach (string provider in new[] { "IWSNavigationTagsProvider", "IWSCoreTagsProvider", "HTMLFormToolsProvider" })
            {
                // With throwOnError set to true, a provider that is missing under this name fails
                // the test rather than being skipped. CreateInstance with true can use a
                // non-public constructor.
                Type t = editor.GetType("Torrerix.IntraWeb.Studio.HTMLEditorMozilla.ToolboxItems." + provider, true);
                IToolboxItemProvider tools = (IToolboxItemProvider)Activator.CreateInstance(t, true);
                foreach (ToolboxItem tool in tools.Items)
                {
                    // Only HTMLToolboxItem items are inserted directly.
                    if (tool.GetType().Name != "HTMLToolboxItem")
                        continue; // the items that open a dialog first
                    // As HTMLEditorPlusForm.ToolPicked does.
                    tool.CreateComponents(host);
                    // GetToolHtml is non-public, so it is read through reflection.
                    string html = (string)tool.GetType().GetMethod("GetToolHtml", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tool, null);
                    // The tags are converted to designer elements before insertion, as Open does
                    // for a loaded page.
                    ed.InsertHTML(PreProcessor.PreProcessIWSTags(html));
                    inserted.Append(html);
                }
            }
            string saved = Save(ed, pre);
            // The saved page is exactly the raw HTML of each item, in the order inserted.
            Assert.Equal(inserted.ToString(), saved);
            foreach (string tag in new[] { "\"{%PAGES.FIRST%}\"", "\"{%PAGES.PREVIOUS%}\"", "\"{%PAGES.NEXT%}\"", "\"{%PAGES.LAST%}\"", "{%BREADCRUMB%}",
                                           "{%ITERATOR TYPE=\"FILES\" NAME=\"ITEM\"%}", "{%ITEM.DISPLAY_URL%}", "{%ITEM.DISPLAY_NAME%}", "{%/ITERATOR%}", "<input type=text>", "<form></form>" })
                Assert.Contains(tag, saved);
            // In the designer the tags outside markup are elements, none is left as text.
            Assert.DoesNotMatch(">[^<]*\\{%", ed.GetHTMLSource());
        }

        [Fact]
        public void TableAndHyperlinkInsertion()
        {
            HTMLPreProcessor pre;
            MozillaEditor ed = Open("<p>Intro</p>", out pre);
            int dirtyChanged = 0;
            ed.DirtyChanged += delegate { dirtyChanged++; };
            TextBox box = Box(ed);

            // itemTableCreate_Click with 2 rows, 2 columns, border 1, width 400.
            box.Select(box.TextLength, 0);
            // A 2-row, 2-column table. Inserting it marks the editor dirty and raises
            // DirtyChanged.
            ed.InsertHTML("<table border=\"1px\" width=\"400px\"><tr><td>&nbsp;</td><td>&nbsp;</td></tr><tr><td>&nbsp;</td><td>&nbsp;</td></tr></table>");
            Assert.True(ed.IsDirty);
            Assert.True(dirtyChanged > 0);
            // Caret in the first cell: new row, new column, caption.
            box.Select(box.Text.IndexOf("<td>") + 4, 0);
            // Four characters past "<td>" puts the caret inside the first cell. A row and a column
            // added to 2 by 2 give 3 rows of 3 cells, the 9 counted below.
            ed.InsertTableRow(1, true);
            ed.InsertTableColumn(1, true);
            ed.SetTableCaption("Prices");
            string table = ed.GetHTMLSource();
            Assert.Equal(3, Count(table, "<tr>"));
            Assert.Equal(9, Count(table, "<td>&nbsp;</td>"));
            // The caption becomes the table's first child. The new column shows in the first row
            // as its third cell.
            Assert.Contains("<table border=\"1px\" width=\"400px\"><caption>Prices</caption><tr><td>&nbsp;</td><td>&nbsp;</td><td>&nbsp;</td></tr>", table);

            // actionInsertHyperlink_Execute on a selected word: no anchor yet, the link keeps its tag in _iws_href.
            box.Select(box.Text.IndexOf("Intro"), 5);
            // A plain selected word lies in no anchor, so the command makes a new link.
            Assert.Null(ed.GetAnchor());
            Assert.Equal("Intro", ed.GetSelectionAsText());
            // Both href and _iws_href get the tag. The saved page shows only href and target.
            ed.InsertHyperlink2("{%URL.DOC.12%}", null, "_blank", "_iws_href", "{%URL.DOC.12%}");
            Assert.StartsWith("<p><a href=\"{%URL.DOC.12%}\" target=\"_blank\">Intro</a></p><table", Save(ed, pre));

            // The same action with the caret in the link changes the anchor's _iws_href.
            box.Select(box.Text.IndexOf("Intro"), 0);
            mshtml.IHTMLElement anchor = ed.GetAnchor();
            // With the caret inside the link, GetAnchor returns the link made above.
            Assert.Equal("{%URL.DOC.12%}", anchor.getAttribute("_iws_href", 0));
            anchor.setAttribute("_iws_href", "{%URL.DOC.14%}", 0);
            // Only _iws_href changed, yet the saved href shows DOC.14, so on save the href is
            // written from _iws_href.
            Assert.StartsWith("<p><a href=\"{%URL.DOC.14%}\" target=\"_blank\">Intro</a></p><table", Save(ed, pre));
        }

        /// <summary>The editor form as MainFormPlus.EditHTMLFile opens it over a new page.</summary>
        [Fact]
        public void SourceEditSeenInTheDesignTabIsSavedOnClose()
        {
            Studio.Within(60, () =>
            {
                using (Repo r = new Repo(logOn: false))
                {
                    Context c;
                    using (MainFormPlus f = Studio.Start(r, out c))
                    {
                        // The command's result is an object and holds the new document's ID.
                        int doc = (int)c.Commands.ExecAsyncCommand("CreateNewDocument", c.GetRootFolder().ID, c.CurrentProject.ID, "page", DocumentType.Regular, "", -1);
                        int item = c.GetDefaultDocumentItem(doc).ID;
                        // The item is locked first, because content can only be set on a locked
                        // item.
                        c.Commands.ExecAsyncCommand("LockDocumentItem", item);
                        // Studio.Call calls the main form's EditHTMLFile, which opens the editor
                        // form.
                        Studio.Call(f, "EditHTMLFile", item);
                        // Single also asserts that exactly one editor form is open.
                        HTMLEditorPlusForm ed = Application.OpenForms.OfType<HTMLEditorPlusForm>().Single();
                        DevComponents.DotNetBar.TabControl tabs = Studio.Field<DevComponents.DotNetBar.TabControl>(ed, "tabControl1");
                        DevComponents.DotNetBar.TabItem source = Studio.Field<DevComponents.DotNetBar.TabItem>(ed, "tabItemSource");

                        // An edit in the source tab, a look at it in the design tab, back to the source tab.
                        tabs.SelectedTab = source;
                        // The text goes straight into the source editor control, as typing would.
                        Studio.Field<Control>(ed, "textEditor").Text = "<p>Edited</p>";
                        // Changing to the design tab and back passes the edit through the designer
                        // before closing.
                        tabs.SelectedTab = Studio.Field<DevComponents.DotNetBar.TabItem>(ed, "tabItemDesign");
                        tabs.SelectedTab = source;

                        // Closing asks to save; Yes.
                        bool asked = false;
                        // Close shows its save question and waits for an answer. The timer's ticks
                        // run while that question is open. The first open form that is neither the
                        // main form nor the editor form is taken to be the question and answered
                        // Yes.
                        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                        timer.Tick += delegate
                        {
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o != f && o != ed);
                            if (box == null) return;
                            timer.Stop();
                            asked = true;
                            box.DialogResult = DialogResult.Yes;
                        };
                        timer.Start();
                        ed.Close();
                        // The timer is disposed after Close returns.
                        timer.Dispose();

                        // Asserting that the question appeared checks that the edit counted as
                        // unsaved.
                        Assert.True(asked);
                        // Reading the item back from the repository shows the edit was saved, not
                        // just kept in the form.
                        string saved = Encoding.UTF8.GetString((byte[])c.Commands.ExecAsyncCommand("GetDocumentItemContent", item, ContentRenderType.Raw));
                        Assert.Contains("<p>Edited</p>", saved);
                    }
                }
            });
        }
    }
}
