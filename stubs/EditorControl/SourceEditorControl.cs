// Stand-in for the native browser-based editing control (the TorrerixMozillaEditor COM renderer behind
// MOZILLACONTROLLib.ITorrerixEditor), which cannot be created on Mono. It edits the HTML source text
// itself in a multi-line text box: the caret and selection are positions in the markup, formatting and
// table commands are edits of the markup around the selection, and the DOM elements it hands out are
// views on the tags of that text (mshtml stand-in interfaces).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using MOZILLACONTROLLib;
using mshtml;

namespace EditorControl
{
    public class SourceEditorControl : TextBox, ITorrerixEditor, IHTMLDocument2
    {
        static readonly Regex TagRx = new Regex(@"<(/?)([a-zA-Z][\w:\-]*)([^>]*)>", RegexOptions.Compiled);
        static readonly Regex AttrRx = new Regex(@"([\w:\-]+)(\s*=\s*(""([^""]*)""|'([^']*)'|([^\s>""']+)))?", RegexOptions.Compiled);
        static readonly string[] VoidTags = { "area", "base", "br", "col", "embed", "hr", "img", "input", "link", "meta", "param", "source", "wbr" };
        static readonly string[] BlockTags = { "p", "h1", "h2", "h3", "h4", "h5", "h6", "address", "pre" };

        bool _dirty;
        bool _settingSource;
        string _baseUri;
        List<string> _cssRules;
        int _cssIndex;

        public SourceEditorControl()
        {
            Multiline = true;
            AcceptsReturn = true;
            AcceptsTab = true;
            WordWrap = true;
            HideSelection = false;
            ScrollBars = ScrollBars.Vertical;
            AllowDrop = true;
            Font = new System.Drawing.Font("Courier New", 10F);
            // The host shows its own context menu.
            ContextMenu = new ContextMenu();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!_settingSource)
                _dirty = true;
            base.OnTextChanged(e);
        }

        #region markup helpers

        /// <summary>An element of the source text: its open tag starts at Start.</summary>
        internal class Element : IHTMLElement
        {
            readonly SourceEditorControl _owner;
            internal readonly int Start;
            internal Element(SourceEditorControl owner, int start) { _owner = owner; Start = start; }

            Match Open { get { return TagRx.Match(_owner.Text, Start); } }
            internal string Name { get { return Open.Groups[2].Value.ToLower(); } }
            internal int OpenEnd { get { Match m = Open; return m.Index + m.Length; } }
            internal bool IsVoid { get { return Array.IndexOf(VoidTags, Name) >= 0 || Open.Groups[3].Value.EndsWith("/"); } }
            /// <summary>Index of the matching close tag, or -1.</summary>
            internal int CloseStart
            {
                get
                {
                    if (IsVoid) return -1;
                    int depth = 0;
                    for (Match m = TagRx.Match(_owner.Text, OpenEnd); m.Success; m = m.NextMatch())
                    {
                        if (m.Groups[2].Value.ToLower() != Name) continue;
                        if (m.Groups[1].Value == "/") { if (depth == 0) return m.Index; depth--; }
                        else if (!m.Groups[3].Value.EndsWith("/")) depth++;
                    }
                    return -1;
                }
            }
            internal int End
            {
                get { int c = CloseStart; return c < 0 ? OpenEnd : _owner.Text.IndexOf('>', c) + 1; }
            }
            internal string InnerHTML
            {
                get { int c = CloseStart; return c < 0 ? "" : _owner.Text.Substring(OpenEnd, c - OpenEnd); }
            }

            public string tagName { get { return Name.ToUpper(); } }
            public string innerText
            {
                get { return HttpUtility.HtmlDecode(TagRx.Replace(InnerHTML, "")); }
                set
                {
                    int c = CloseStart;
                    if (c >= 0) _owner.ReplaceRange(OpenEnd, c - OpenEnd, HttpUtility.HtmlEncode(value));
                }
            }
            public IHTMLElement parentElement
            {
                get { List<Element> s = _owner.StackAt(Start); return s.Count > 0 ? s[s.Count - 1] : null; }
            }
            public object children { get { return new ElementCollection(_owner.ChildrenOf(this)); } }
            public object getAttribute(string strAttributeName, int lFlags)
            {
                foreach (Match a in AttrRx.Matches(Open.Groups[3].Value))
                    if (string.Compare(a.Groups[1].Value, strAttributeName, true) == 0)
                        return HttpUtility.HtmlDecode(a.Groups[4].Success ? a.Groups[4].Value : a.Groups[5].Success ? a.Groups[5].Value : a.Groups[6].Value);
                return null;
            }
            public void setAttribute(string strAttributeName, object AttributeValue, int lFlags)
            {
                removeAttribute(strAttributeName, lFlags);
                Match m = Open;
                int at = m.Index + 1 + m.Groups[2].Length;
                _owner.ReplaceRange(at, 0, " " + strAttributeName + "=\"" + HttpUtility.HtmlAttributeEncode(Convert.ToString(AttributeValue)) + "\"");
            }
            public bool removeAttribute(string strAttributeName, int lFlags)
            {
                Match m = Open;
                foreach (Match a in AttrRx.Matches(m.Groups[3].Value))
                    if (string.Compare(a.Groups[1].Value, strAttributeName, true) == 0)
                    {
                        int at = m.Groups[3].Index + a.Index;
                        int len = a.Length;
                        while (at > 0 && char.IsWhiteSpace(_owner.Text[at - 1])) { at--; len++; }
                        _owner.ReplaceRange(at, len, "");
                        return true;
                    }
                return false;
            }
            public override string ToString() { return "<" + Name + ">"; }
        }

        internal class ElementCollection : IHTMLElementCollection
        {
            readonly List<Element> _items;
            internal ElementCollection(List<Element> items) { _items = items; }
            public int length { get { return _items.Count; } }
            public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        }

        /// <summary>The elements open at a position of the text, outermost first.</summary>
        internal List<Element> StackAt(int pos)
        {
            List<Element> stack = new List<Element>();
            string text = Text;
            for (Match m = TagRx.Match(text); m.Success && m.Index < pos; m = m.NextMatch())
            {
                string name = m.Groups[2].Value.ToLower();
                if (m.Groups[1].Value == "/")
                {
                    for (int i = stack.Count - 1; i >= 0; i--)
                        if (stack[i].Name == name) { stack.RemoveRange(i, stack.Count - i); break; }
                }
                else if (m.Index + m.Length <= pos && Array.IndexOf(VoidTags, name) < 0 && !m.Groups[3].Value.EndsWith("/"))
                    stack.Add(new Element(this, m.Index));
            }
            return stack;
        }

        internal List<Element> ChildrenOf(Element parent)
        {
            List<Element> ret = new List<Element>();
            int end = parent.CloseStart;
            int pos = parent.OpenEnd;
            while (end >= 0 && pos < end)
            {
                Match m = TagRx.Match(Text, pos);
                if (!m.Success || m.Index >= end) break;
                if (m.Groups[1].Value == "/") { pos = m.Index + m.Length; continue; }
                Element e = new Element(this, m.Index);
                ret.Add(e);
                pos = Math.Max(e.End, m.Index + m.Length);
            }
            return ret;
        }

        Element Enclosing(params string[] names)
        {
            List<Element> stack = StackAt(SelectionStart);
            for (int i = stack.Count - 1; i >= 0; i--)
                if (Array.IndexOf(names, stack[i].Name) >= 0)
                    return stack[i];
            return null;
        }

        bool InTag(params string[] names) { return Enclosing(names) != null; }

        internal void ReplaceRange(int start, int length, string with)
        {
            int caret = SelectionStart;
            Text = Text.Substring(0, start) + with + Text.Substring(start + length);
            if (caret > start) caret = Math.Max(start, caret + with.Length - length);
            SelectionStart = Math.Min(caret, Text.Length);
            SelectionLength = 0;
            _dirty = true;
        }

        void ReplaceSelection(string with, bool select)
        {
            int start = SelectionStart;
            ReplaceRange(start, SelectionLength, with);
            SelectionStart = start;
            SelectionLength = select ? with.Length : 0;
            if (!select) SelectionStart = start + with.Length;
        }

        /// <summary>
        /// Wraps the selection in open/close and selects the wrapped content; when the selection
        /// already is the whole content of such an element (or that element itself), unwraps it.
        /// </summary>
        void Wrap(string open, string close)
        {
            string sel = SelectedText;
            string tag = TagRx.Match(open).Groups[2].Value.ToLower();
            Element e = Enclosing(tag);
            Match first = TagRx.Match(sel);
            if (e != null && SelectionLength > 0 && e.OpenEnd == SelectionStart && e.CloseStart == SelectionStart + SelectionLength)
            {
                int start = e.Start;
                Unwrap(e);
                Select(start, sel.Length);
            }
            else if (first.Success && first.Index == 0 && first.Groups[2].Value.ToLower() == tag && sel.EndsWith(close, StringComparison.OrdinalIgnoreCase))
                ReplaceSelection(sel.Substring(first.Length, sel.Length - first.Length - close.Length), true);
            else
            {
                int start = SelectionStart;
                ReplaceSelection(open + sel + close, false);
                Select(start + open.Length, sel.Length);
            }
        }

        void Unwrap(Element e)
        {
            if (e == null) return;
            int c = e.CloseStart;
            if (c >= 0) ReplaceRange(c, Text.IndexOf('>', c) + 1 - c, "");
            ReplaceRange(e.Start, e.OpenEnd - e.Start, "");
        }

        /// <summary>Removes the tags of the given names from the selection.</summary>
        void StripTags(params string[] names)
        {
            string sel = SelectedText;
            string stripped = TagRx.Replace(sel, m => Array.IndexOf(names, m.Groups[2].Value.ToLower()) >= 0 ? "" : m.Value);
            ReplaceSelection(stripped, true);
        }

        static string Attr(string name, string value)
        {
            return " " + name + "=\"" + HttpUtility.HtmlAttributeEncode(value) + "\"";
        }

        string InnermostAttribute(string attribute, params string[] names)
        {
            List<Element> stack = StackAt(SelectionStart);
            for (int i = stack.Count - 1; i >= 0; i--)
            {
                if (names.Length > 0 && Array.IndexOf(names, stack[i].Name) < 0) continue;
                string v = stack[i].getAttribute(attribute, 0) as string;
                if (v != null) return v;
            }
            return "";
        }

        #endregion

        #region ITorrerixEditor

        public string GetSource() { return Text; }

        public void SetSource(string source)
        {
            _settingSource = true;
            try { Text = source == null ? "" : source.Replace("\r\n", "\n").Replace("\n", "\r\n"); }
            finally { _settingSource = false; }
            _dirty = false;
        }

        public void DoCommand(string cmdName)
        {
            switch (cmdName)
            {
                case "cmd_bold": Wrap("<b>", "</b>"); break;
                case "cmd_italic": Wrap("<i>", "</i>"); break;
                case "cmd_underline": Wrap("<u>", "</u>"); break;
                case "cmd_strikethrough": Wrap("<strike>", "</strike>"); break;
                case "cmd_ol": Wrap("<ol><li>", "</li></ol>"); break;
                case "cmd_ul": Wrap("<ul><li>", "</li></ul>"); break;
                case "cmd_indent": Wrap("<blockquote>", "</blockquote>"); break;
                case "cmd_outdent": Unwrap(Enclosing("blockquote")); break;
                case "cmd_copy": Copy(); break;
                case "cmd_cut": Cut(); break;
                case "cmd_paste": Paste(); break;
                case "cmd_selectAll": SelectAll(); break;
                // TextBox.Undo is the single-level undo of a Windows edit box, so only the last
                // change can be taken back, whereas the Mozilla editor keeps an undo history of
                // many steps.
                case "cmd_undo": Undo(); break;
                case "cmd_removeStyles": StripTags("b", "strong", "i", "em", "u", "strike", "s", "font", "span"); break;
                case "cmd_removeLinks": RemoveHyperlink(); break;
            }
        }

        public void DoCommandWithParam(string cmdName, string state_attribute)
        {
            switch (cmdName)
            {
                case "cmd_align": Wrap("<div" + Attr("align", state_attribute) + ">", "</div>"); break;
                case "cmd_paragraphState":
                    if (string.IsNullOrEmpty(state_attribute)) Unwrap(Enclosing(BlockTags));
                    else Wrap("<" + state_attribute + ">", "</" + state_attribute + ">");
                    break;
                case "cmd_fontFace": Wrap("<font" + Attr("face", state_attribute) + ">", "</font>"); break;
                case "cmd_fontColor": Wrap("<font" + Attr("color", state_attribute) + ">", "</font>"); break;
                case "cmd_backgroundColor": Wrap("<span" + Attr("style", "background-color: " + state_attribute) + ">", "</span>"); break;
                default: DoCommand(cmdName); break;
            }
        }

        public bool GetCommandStateWithBoolParam(string cmdName, string paramName)
        {
            switch (cmdName)
            {
                case "cmd_bold": return InTag("b", "strong");
                case "cmd_italic": return InTag("i", "em");
                case "cmd_underline": return InTag("u");
                case "cmd_strikethrough": return InTag("strike", "s");
                case "cmd_ol": return InTag("ol");
                case "cmd_ul": return InTag("ul");
            }
            return false;
        }

        public string GetCommandStateWithStringParam(string cmdName, string paramName)
        {
            switch (cmdName)
            {
                case "cmd_paragraphState": { Element e = Enclosing(BlockTags); return e == null ? "" : e.Name; }
                case "cmd_align": return InnermostAttribute("align");
                case "cmd_fontFace": return InnermostAttribute("face", "font");
                case "cmd_fontColor": return InnermostAttribute("color", "font");
                case "cmd_backgroundColor":
                    {
                        Match m = Regex.Match(InnermostAttribute("style", "span"), @"background-color:\s*([^;]+)");
                        return m.Success ? m.Groups[1].Value.Trim() : "";
                    }
            }
            return "";
        }

        public void InsertHTML(string html) { ReplaceSelection(html, false); }

        public void SetUpEditor() { }

        public bool IsCommandEnabled(string cmdName)
        {
            switch (cmdName)
            {
                case "cmd_paste": return Clipboard.ContainsText();
                case "cmd_removeLinks": return InTag("a") || SelectedText.IndexOf("<a", StringComparison.OrdinalIgnoreCase) >= 0;
            }
            return true;
        }

        public bool IsDirty() { return _dirty; }
        public void ClearDirty() { _dirty = false; }
        public void SetDirty() { _dirty = true; }
        public void SetDesignMode() { ReadOnly = false; }

        public object GetSelectedElement(string tagName)
        {
            if (string.IsNullOrEmpty(tagName))
            {
                // Only a selection that is exactly one element selects it.
                Match m = TagRx.Match(Text, SelectionStart);
                if (SelectionLength == 0 || !m.Success || m.Index != SelectionStart || m.Groups[1].Value == "/") return null;
                Element e = new Element(this, m.Index);
                return e.End == SelectionStart + SelectionLength ? e : null;
            }
            return Enclosing(tagName.ToLower());
        }

        public object GetSelectionContainer()
        {
            object sel = GetSelectedElement("");
            if (sel != null) return sel;
            List<Element> stack = StackAt(SelectionStart);
            return stack.Count > 0 ? stack[stack.Count - 1] : null;
        }

        public object InsertHyperlink(string href, string Text)
        {
            int start = SelectionStart;
            InsertHyperlink2(href, Text, null, null, null);
            return new Element(this, start);
        }

        /// <summary>
        /// Mozilla's setInlineProperty only ever applies the property, but this goes through Wrap,
        /// so a selection that is already exactly the content of such an element is unwrapped
        /// instead.
        /// </summary>
        public void SetTextProperty(string Property, string attribute, string Value)
        {
            Wrap("<" + Property + (string.IsNullOrEmpty(attribute) ? "" : Attr(attribute, Value)) + ">", "</" + Property + ">");
        }

        /// <summary>
        /// Mozilla's getInlineProperty reports separately whether the first part, any part and all
        /// parts of the selection carry the property; here only the elements open at the selection
        /// start are checked, and all three outputs get the same answer.
        /// </summary>
        public void GetTextProperty(string Property, string attribute, string Value, out bool first, out bool any, out bool all)
        {
            bool found = false;
            foreach (Element e in StackAt(SelectionStart))
            {
                if (e.Name != Property.ToLower()) continue;
                string v = string.IsNullOrEmpty(attribute) ? "" : e.getAttribute(attribute, 0) as string;
                if (v != null && (string.IsNullOrEmpty(Value) || v.IndexOf(Value, StringComparison.OrdinalIgnoreCase) >= 0))
                    found = true;
            }
            first = any = all = found;
        }

        public void RemoveTextProperty(string Property, string attribute)
        {
            if (SelectionLength > 0) StripTags(Property.ToLower());
            else Unwrap(Enclosing(Property.ToLower()));
        }

        public bool IsInTableCell() { return InTag("td", "th"); }

        Element Cell { get { return Enclosing("td", "th"); } }

        static string EmptyCell { get { return "<td>&nbsp;</td>"; } }

        static string Repeat(string s, int n)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < n; i++) sb.Append(s);
            return sb.ToString();
        }

        List<Element> Rows(Element table)
        {
            List<Element> rows = new List<Element>();
            foreach (Element c in ChildrenOf(table))
            {
                if (c.Name == "tr") rows.Add(c);
                else if (c.Name == "tbody" || c.Name == "thead" || c.Name == "tfoot") rows.AddRange(Rows(c));
            }
            return rows;
        }

        List<Element> Cells(Element row)
        {
            return ChildrenOf(row).FindAll(c => c.Name == "td" || c.Name == "th");
        }

        public void InsertTableRow(int num, bool after)
        {
            Element row = Enclosing("tr");
            if (row == null) return;
            string html = "<tr>" + Repeat(EmptyCell, Math.Max(1, Cells(row).Count)) + "</tr>";
            ReplaceRange(after ? row.End : row.Start, 0, Repeat(html, num));
        }

        /// <summary>
        /// Cells are counted by their place in each row, so colspan and rowspan are not taken into
        /// account, unlike Mozilla's table editor, which works from the table's cell map; the same
        /// holds for DeleteTableColumn.
        /// </summary>
        public void InsertTableColumn(int num, bool after)
        {
            Element cell = Cell, table = Enclosing("table");
            if (cell == null || table == null) return;
            int index = Cells(cell.parentElement as Element).FindIndex(c => c.Start == cell.Start);
            List<Element> rows = Rows(table);
            for (int r = rows.Count - 1; r >= 0; r--)
            {
                List<Element> cells = Cells(rows[r]);
                if (cells.Count == 0) continue;
                Element at = cells[Math.Min(index, cells.Count - 1)];
                ReplaceRange(after ? at.End : at.Start, 0, Repeat(EmptyCell, num));
            }
        }

        public void InsertTableCell(int num, bool after)
        {
            Element cell = Cell;
            if (cell != null) ReplaceRange(after ? cell.End : cell.Start, 0, Repeat(EmptyCell, num));
        }

        public void DeleteTableCell(int num)
        {
            Element cell = Cell;
            if (cell == null) return;
            List<Element> cells = Cells(cell.parentElement as Element);
            int i = cells.FindIndex(c => c.Start == cell.Start);
            Element last = cells[Math.Min(cells.Count - 1, i + num - 1)];
            ReplaceRange(cell.Start, last.End - cell.Start, "");
        }

        public void DeleteTableColumn(int num)
        {
            Element cell = Cell, table = Enclosing("table");
            if (cell == null || table == null) return;
            int index = Cells(cell.parentElement as Element).FindIndex(c => c.Start == cell.Start);
            List<Element> rows = Rows(table);
            for (int r = rows.Count - 1; r >= 0; r--)
            {
                List<Element> cells = Cells(rows[r]);
                if (index >= cells.Count) continue;
                Element last = cells[Math.Min(cells.Count - 1, index + num - 1)];
                ReplaceRange(cells[index].Start, last.End - cells[index].Start, "");
            }
        }

        public void DeleteTableRow(int num)
        {
            Element row = Enclosing("tr"), table = Enclosing("table");
            if (row == null || table == null) return;
            List<Element> rows = Rows(table);
            int i = rows.FindIndex(r => r.Start == row.Start);
            Element last = rows[Math.Min(rows.Count - 1, i + num - 1)];
            ReplaceRange(row.Start, last.End - row.Start, "");
        }

        /// <summary>Joins the current cell with the next one of its row.</summary>
        public void JoinTableCells(bool mergeNonContiguousContents)
        {
            // mergeNonContiguousContents is not used, and only the caret's cell and the next cell
            // of its row are joined, whereas Mozilla's table editor also merges a selected block
            // of several cells.
            Element cell = Cell;
            if (cell == null) return;
            List<Element> cells = Cells(cell.parentElement as Element);
            int i = cells.FindIndex(c => c.Start == cell.Start);
            if (i + 1 >= cells.Count) return;
            Element next = cells[i + 1];
            int span = ColSpan(cell) + ColSpan(next);
            string html = "<" + cell.Name + Attr("colspan", span.ToString()) + ">" + cell.InnerHTML + " " + next.InnerHTML + "</" + cell.Name + ">";
            ReplaceRange(cell.Start, next.End - cell.Start, html);
        }

        static int ColSpan(Element cell)
        {
            int span;
            return int.TryParse(cell.getAttribute("colspan", 0) as string, out span) && span > 1 ? span : 1;
        }

        public void SplitTableCell()
        {
            Element cell = Cell;
            if (cell == null || ColSpan(cell) < 2) return;
            int span = ColSpan(cell) - 1;
            ReplaceRange(cell.End, 0, EmptyCell);
            if (span > 1) cell.setAttribute("colspan", span.ToString(), 0);
            else cell.removeAttribute("colspan", 0);
        }

        public void SetTableCaption(string caption)
        {
            Element table = Enclosing("table");
            if (table == null) return;
            Element existing = ChildrenOf(table).Find(c => c.Name == "caption");
            if (existing != null)
            {
                if (caption == "") ReplaceRange(existing.Start, existing.End - existing.Start, "");
                else existing.innerText = caption;
            }
            else if (caption != "")
                ReplaceRange(table.OpenEnd, 0, "<caption>" + HttpUtility.HtmlEncode(caption) + "</caption>");
        }

        /// <summary>The markup is always shown, so there is nothing to switch.</summary>
        public void ShowAllTags(bool on) { }

        // The stand-in has no spelling dictionary: it finds no misspelled words.
        public string GetMisspelledWordAtSelection() { return null; }
        public void ReplaceMisseplledWordAtSelection(string newWord) { ReplaceSelection(newWord, false); }
        public void InitInlineSpellChecker(string dictName) { }
        public void EnableRealTimeSpellChecking(bool on) { }
        public string GetSpellingSuggestion(string misspelledWord, int index) { return null; }
        public void InlineSpellCheckDocument() { }
        public void AddWordToDictionary(string word) { }

        /// <summary>
        /// The search runs over the markup, so it also finds text inside tag names and attributes
        /// and matches entities as they are written, whereas a browser editor searches the
        /// displayed text.
        /// </summary>
        public bool FindNext(string searchString, bool matchCase, bool wrapFind, bool findBackwards)
        {
            StringComparison cmp = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int i;
            if (findBackwards)
            {
                i = SelectionStart > 0 ? Text.LastIndexOf(searchString, SelectionStart - 1, cmp) : -1;
                if (i < 0 && wrapFind) i = Text.LastIndexOf(searchString, cmp);
            }
            else
            {
                i = Text.IndexOf(searchString, SelectionStart + SelectionLength, cmp);
                if (i < 0 && wrapFind) i = Text.IndexOf(searchString, cmp);
            }
            if (i < 0) return false;
            Select(i, searchString.Length);
            ScrollToCaret();
            return true;
        }

        /// <summary>
        /// findBackwards has no effect, and the replacement runs over the whole markup, including
        /// tags and attributes, rather than only over the displayed text as a browser editor does.
        /// </summary>
        public int ReplaceAll(string searchString, string replaceString, bool caseSensitive, bool findBackwards)
        {
            Regex rx = new Regex(Regex.Escape(searchString), caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
            int count = rx.Matches(Text).Count;
            if (count > 0)
            {
                Text = rx.Replace(Text, replaceString.Replace("$", "$$"));
                _dirty = true;
            }
            return count;
        }

        public void RemoveHyperlink()
        {
            if (SelectionLength > 0 && SelectedText.IndexOf("<a", StringComparison.OrdinalIgnoreCase) >= 0) StripTags("a");
            else Unwrap(Enclosing("a"));
        }

        public string GetSelectionAsText() { return HttpUtility.HtmlDecode(TagRx.Replace(SelectedText, "")); }

        public void SetFocus() { Focus(); }

        /// <summary>
        /// The base URI is only stored; nothing is loaded or resolved against it, while a browser
        /// resolves the relative links and image sources of the page against its base URI.
        /// </summary>
        public void SetBaseURI(string uriBSTR) { _baseUri = uriBSTR; }

        /// <summary>Option bit 1 gives the selection only, as the browser's document encoder does.</summary>
        public string GetSourceAdvanced(int options) { return (options & 1) != 0 ? SelectedText : Text; }

        /// <summary>The class rules of the document's style blocks.</summary>
        public string GetFirstCSSRule()
        {
            _cssRules = new List<string>();
            foreach (Match style in Regex.Matches(Text, @"<style[^>]*>(.*?)</style>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                foreach (Match rule in Regex.Matches(Regex.Replace(style.Groups[1].Value, @"\{[^}]*\}", " "), @"\.([A-Za-z_][\w\-]*)"))
                    if (!_cssRules.Contains(rule.Groups[1].Value)) _cssRules.Add(rule.Groups[1].Value);
            _cssIndex = 0;
            return GetNextCSSRule();
        }

        public string GetNextCSSRule()
        {
            return _cssRules != null && _cssIndex < _cssRules.Count ? _cssRules[_cssIndex++] : null;
        }

        public void SetStyleClass(string className)
        {
            if (!string.IsNullOrEmpty(className)) Wrap("<span" + Attr("class", className) + ">", "</span>");
        }

        public void InsertHyperlink2(string href, string Text, string target, string extraAttrName, string extraAttrValue)
        {
            string sel = SelectedText;
            string text = !string.IsNullOrEmpty(Text) ? HttpUtility.HtmlEncode(Text) : sel != "" ? sel : HttpUtility.HtmlEncode(href);
            string html = "<a" + Attr("href", href)
                + (string.IsNullOrEmpty(target) ? "" : Attr("target", target))
                + (string.IsNullOrEmpty(extraAttrName) ? "" : Attr(extraAttrName, extraAttrValue)) + ">" + text + "</a>";
            ReplaceSelection(html, false);
        }

        public void Test() { }

        /// <summary>
        /// Tags are removed with nothing in their place, so a br or a block boundary gives no line
        /// break unless one is written in the source, whereas a browser's plain-text output breaks
        /// the line there.
        /// </summary>
        public string GetSourceAsPlainText()
        {
            string body = Regex.Replace(Text, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return HttpUtility.HtmlDecode(TagRx.Replace(body, ""));
        }

        #endregion

        #region IHTMLDocument2

        public IHTMLElementCollection anchors
        {
            get
            {
                List<Element> ret = new List<Element>();
                for (Match m = TagRx.Match(Text); m.Success; m = m.NextMatch())
                    if (m.Groups[1].Value == "" && m.Groups[2].Value.ToLower() == "a")
                    {
                        Element e = new Element(this, m.Index);
                        if (e.getAttribute("name", 0) != null) ret.Add(e);
                    }
                return new ElementCollection(ret);
            }
        }

        #endregion
    }
}
