// Stand-in for the QWhale find/replace dialog (SyntaxEdit.SearchDialog.Execute): a small WinForms form that
// finds and replaces text in the editor's text box.
using System;
using System.Drawing;
using System.Windows.Forms;
using QWhale.Editor;

namespace QWhale.Menus
{
    public class SearchDialog
    {
        public DialogResult Execute(SyntaxEdit edit, bool modal, bool replace)
        {
            TextBox box = edit.TextBox;
            Form f = new Form { Text = replace ? "Replace" : "Find", FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, ClientSize = new Size(360, replace ? 100 : 70),
                StartPosition = FormStartPosition.CenterParent };
            TextBox find = new TextBox { Location = new Point(90, 10), Width = 170, Text = box.SelectedText };
            TextBox repl = new TextBox { Location = new Point(90, 38), Width = 170, Visible = replace };
            CheckBox matchCase = new CheckBox { Text = "Match case", Location = new Point(10, replace ? 68 : 40), AutoSize = true };
            Button next = new Button { Text = "Find Next", Location = new Point(270, 8), Width = 80 };
            Button one = new Button { Text = "Replace", Location = new Point(270, 36), Width = 80, Visible = replace };
            Button all = new Button { Text = "Replace All", Location = new Point(270, 64), Width = 80, Visible = replace };
            f.Controls.AddRange(new Control[] { new Label { Text = "Find what:", Location = new Point(10, 13), AutoSize = true },
                new Label { Text = "Replace with:", Location = new Point(10, 41), AutoSize = true, Visible = replace },
                find, repl, matchCase, next, one, all });
            f.AcceptButton = next;
            Func<bool> findNext = () =>
            {
                StringComparison cmp = matchCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                if (find.Text.Length == 0) return false;
                int at = box.Text.IndexOf(find.Text, box.SelectionStart + box.SelectionLength, cmp);
                if (at < 0) at = box.Text.IndexOf(find.Text, 0, cmp);
                if (at < 0) { MessageBox.Show(f, "'" + find.Text + "' not found"); return false; }
                box.Select(at, find.Text.Length);
                box.ScrollToCaret();
                return true;
            };
            next.Click += (s, e) => findNext();
            one.Click += (s, e) =>
            {
                if (box.SelectionLength > 0 && string.Compare(box.SelectedText, find.Text, !matchCase.Checked) == 0)
                    box.SelectedText = repl.Text;
                findNext();
            };
            all.Click += (s, e) =>
            {
                if (find.Text.Length == 0) return;
                StringComparison cmp = matchCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                string text = box.Text;
                int count = 0, at = 0;
                while ((at = text.IndexOf(find.Text, at, cmp)) >= 0)
                {
                    text = text.Substring(0, at) + repl.Text + text.Substring(at + find.Text.Length);
                    at += repl.Text.Length;
                    count++;
                }
                box.Text = text;
                MessageBox.Show(f, count + " occurrence(s) replaced");
            };
            if (modal) return f.ShowDialog(edit.FindForm());
            f.Show(edit.FindForm());
            return DialogResult.None;
        }
    }
}
