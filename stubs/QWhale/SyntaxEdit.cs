// Stand-in for the QWhale syntax editor (QWhale.Editor.SyntaxEdit): a plain multi-line WinForms TextBox
// with the members the HTML editor (005) calls. No syntax colouring; the option objects only hold values.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QWhale.Common;
using QWhale.Menus;
using QWhale.Syntax;

namespace QWhale.Editor
{
    [Flags]
    public enum GutterOptions { None = 0, PaintLineNumbers = 1, PaintLinesOnGutter = 2, PaintBookMarks = 4, PaintLineModificators = 8 }

    public interface IWordBreak
    {
        string DelimiterString { get; set; }
    }

    public class SyntaxEdit : Control
    {
        private readonly TextBox _box = new TextBox();

        public SyntaxEdit()
        {
            _box.Multiline = true;
            _box.AcceptsReturn = true;
            _box.AcceptsTab = true;
            _box.HideSelection = false;
            _box.WordWrap = false;
            _box.ScrollBars = ScrollBars.Both;
            _box.Dock = DockStyle.Fill;
            _box.TextChanged += (s, e) => OnTextChanged(e);
            Controls.Add(_box);
            Lines = new EditLines(_box);
            Selection = new EditSelection(_box);
            SearchDialog = new SearchDialog();
        }

        public SyntaxEdit(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        internal TextBox TextBox { get { return _box; } }

        public override string Text
        {
            get { return _box.Text; }
            set { _box.Text = value; }
        }

        public bool WordWrap
        {
            get { return _box.WordWrap; }
            set { _box.WordWrap = value; _box.ScrollBars = value ? ScrollBars.Vertical : ScrollBars.Both; }
        }

        public EditLines Lines { get; private set; }
        public EditSelection Selection { get; private set; }
        public SearchDialog SearchDialog { get; set; }
        public TextSource Source { get; } = new TextSource();
        public GutterSettings Gutter { get; } = new GutterSettings();
        public BraceSettings Braces { get; } = new BraceSettings();
        public OutlineSettings Outlining { get; } = new OutlineSettings();
        public HyperTextSettings HyperText { get; } = new HyperTextSettings();
        public PageSettings Pages { get; } = new PageSettings();
        public new MarginSettings Margin { get; } = new MarginSettings();

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            _box.ContextMenuStrip = ContextMenuStrip;
            base.OnContextMenuStripChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            _box.Focus();
        }
    }

    /// <summary>The editor's text seen line by line; also holds the word delimiters.</summary>
    public class EditLines : IWordBreak
    {
        private readonly TextBox _box;
        internal EditLines(TextBox box) { _box = box; }
        public string DelimiterString { get; set; } = " \t.,;:!?\"'()[]{}=+-*/\\&|%";
        public int Count { get { return _box.Lines.Length; } }
        public string this[int index] { get { return _box.Lines[index]; } }
    }

    public class EditSelection
    {
        private readonly TextBox _box;
        internal EditSelection(TextBox box) { _box = box; }
        public string SelectedText { get { return _box.SelectedText; } set { _box.SelectedText = value; } }
        public void Cut() { _box.Cut(); }
        public void Copy() { _box.Copy(); }
        public void Paste() { _box.Paste(); }
        public void SelectAll() { _box.SelectAll(); }
    }

    public class TextSource
    {
        public Lexer Lexer { get; set; }
    }

    public class GutterSettings
    {
        public StringAlignment LineNumbersAlignment { get; set; }
        public GutterOptions Options { get; set; }
    }

    public class BraceSettings
    {
        public char[] OpenBraces { get; set; }
        public char[] ClosingBraces { get; set; }
    }

    public class OutlineSettings
    {
        public bool AllowOutlining { get; set; }
    }

    public class HyperTextSettings
    {
        public bool HighlightUrls { get; set; }
    }

    public class MarginSettings
    {
        public bool Visible { get; set; } = true;
    }
}
