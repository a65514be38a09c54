/*
 * Provides small modal editor dialogs built on a shared base, plus an entity picker and a property
 * grid with clipboard commands. EditorDialog supplies OK and Cancel with their dialog results,
 * binds them to Enter and Escape, and offers the helpers LayoutButtons and AddLabel. Each subclass
 * adds its controls by coordinates and calls LayoutButtons last to size the form. It exposes its
 * values as properties that callers read after ShowDialog returns. HtmlEntityTable reports a
 * clicked entity through EntityChanged instead of closing.
 */
using System;
using System.Drawing;
using System.Web;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio.HTMLEditorMozilla
{
	/// <summary>Base of the editor's small OK/Cancel dialogs.</summary>
	public class EditorDialog : Form
	{
		protected readonly Button buttonOK = new Button();
		protected readonly Button buttonCancel = new Button();

		public EditorDialog()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			buttonOK.Text = "OK";
			// A button with a DialogResult closes the modal form with that result when clicked.
			buttonOK.DialogResult = DialogResult.OK;
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
		}

		/// <summary>Places OK and Cancel at the bottom right and sizes the form.</summary>
		protected void LayoutButtons(int width, int top)
		{
			// With width 370 and top 100, Cancel goes at x 280 and OK at x 190, and the client
			// area becomes 370 by 135.
			buttonCancel.SetBounds(width - 90, top, 80, 25);
			buttonOK.SetBounds(width - 180, top, 80, 25);
			ClientSize = new Size(width, top + 35);
		}

		protected Label AddLabel(string text, int x, int y)
		{
			Label l = new Label();
			l.Text = text;
			l.AutoSize = true;
			// The 3-pixel drop lines the label text up with a 20-pixel control placed at the same
			// y.
			l.Location = new Point(x, y + 3);
			Controls.Add(l);
			return l;
		}
	}

	public class SearchReplace : EditorDialog
	{
		readonly TextBox textSearch = new TextBox();
		readonly TextBox textReplace = new TextBox();
		/// <summary>
		/// Public, unlike the other controls of this class, so a caller can set the replace mode
		/// before showing the dialog.
		/// </summary>
		public readonly CheckBox checkBoxReplaceWith = new CheckBox();
		readonly CheckBox checkMatchCase = new CheckBox();
		readonly CheckBox checkSearchUp = new CheckBox();

		public SearchReplace()
		{
			Text = "Find and Replace";
			AddLabel("Find what:", 10, 12);
			textSearch.SetBounds(110, 12, 250, 20);
			checkBoxReplaceWith.Text = "Replace with:";
			checkBoxReplaceWith.SetBounds(10, 40, 100, 20);
			// Keeps the replace box enabled only while Replace with is checked. The box starts
			// disabled to match the unchecked check box.
			checkBoxReplaceWith.CheckedChanged += delegate { textReplace.Enabled = checkBoxReplaceWith.Checked; };
			textReplace.SetBounds(110, 40, 250, 20);
			textReplace.Enabled = false;
			checkMatchCase.Text = "Match case";
			checkMatchCase.SetBounds(110, 68, 120, 20);
			checkSearchUp.Text = "Search up";
			checkSearchUp.SetBounds(240, 68, 120, 20);
			Controls.AddRange(new Control[] { textSearch, checkBoxReplaceWith, textReplace, checkMatchCase, checkSearchUp });
			LayoutButtons(370, 100);
		}

		public bool ShouldReplace { get { return checkBoxReplaceWith.Checked; } }
		public string SearchString { get { return textSearch.Text; } }
		public string ReplaceString { get { return textReplace.Text; } }
		public bool MatchCase { get { return checkMatchCase.Checked; } }
		public bool SearchUpwards { get { return checkSearchUp.Checked; } }
	}

	/// <summary>Edits a piece of markup or code as text.</summary>
	public class EditTag : EditorDialog
	{
		readonly TextBox textHtml = new TextBox();

		public EditTag()
		{
			Text = "Edit Tag";
			FormBorderStyle = FormBorderStyle.Sizable;
			textHtml.Multiline = true;
			textHtml.AcceptsReturn = true;
			textHtml.AcceptsTab = true;
			textHtml.ScrollBars = ScrollBars.Both;
			textHtml.Font = new Font("Courier New", 10F);
			textHtml.SetBounds(10, 10, 460, 220);
			textHtml.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Controls.Add(textHtml);
			LayoutButtons(480, 240);
			// Cleared after the base class set it, so Enter in the text box always adds a line
			// instead of pressing OK.
			AcceptButton = null;
			// Anchored bottom-right, the buttons follow a resized window while the text box
			// stretches with it.
			buttonOK.Anchor = buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		}

		public string HtmlText
		{
			get { return textHtml.Text; }
			set { textHtml.Text = value; }
		}
	}

	public class NewTable : EditorDialog
	{
		public readonly NumericUpDown Rows = new NumericUpDown();
		public readonly NumericUpDown Cols = new NumericUpDown();
		public readonly NumericUpDown Border = new NumericUpDown();
		public readonly NumericUpDown TableWidth = new NumericUpDown();

		public NewTable()
		{
			Text = "New Table";
			Add("Rows:", Rows, 0, 1, 100, 2);
			Add("Columns:", Cols, 1, 1, 100, 2);
			Add("Border (px):", Border, 2, 0, 20, 1);
			Add("Width (px):", TableWidth, 3, 1, 2000, 400);
			LayoutButtons(260, 130);
		}

		/// <summary>
		/// Row n goes at y 10 + 28n, so Width (row 3) sits at y 94, above the buttons at 130.
		/// </summary>
		void Add(string label, NumericUpDown box, int row, int min, int max, int value)
		{
			AddLabel(label, 10, 10 + row * 28);
			// Minimum and Maximum come before Value because a Value outside the current range
			// throws. For example, 400 would fail against the default maximum of 100.
			box.Minimum = min;
			box.Maximum = max;
			box.Value = value;
			box.SetBounds(120, 10 + row * 28, 120, 20);
			Controls.Add(box);
		}
	}

	public class EntityEventArgs : EventArgs
	{
		readonly string _entity;

		public EntityEventArgs(string entity)
		{
			_entity = entity;
		}

		public string Entity
		{
			get { return _entity; }
		}
	}

	public delegate void EntityChangedHandler(object sender, EntityEventArgs e);

	/// <summary>A tool window of HTML character entities; a click reports the entity.</summary>
	public class HtmlEntityTable : Form
	{
		static readonly string[] Entities = {
			"&nbsp;", "&amp;", "&lt;", "&gt;", "&quot;", "&copy;", "&reg;", "&trade;", "&euro;", "&pound;",
			"&yen;", "&cent;", "&sect;", "&para;", "&deg;", "&plusmn;", "&times;", "&divide;", "&frac14;", "&frac12;",
			"&frac34;", "&laquo;", "&raquo;", "&ndash;", "&mdash;", "&hellip;", "&bull;", "&middot;", "&iexcl;", "&iquest;",
			"&aacute;", "&eacute;", "&iacute;", "&oacute;", "&uacute;", "&ntilde;", "&ccedil;", "&auml;", "&ouml;", "&uuml;",
			"&szlig;", "&agrave;", "&egrave;", "&acirc;", "&ecirc;", "&ocirc;", "&micro;", "&alpha;", "&beta;", "&pi;" };

		public event EntityChangedHandler EntityChanged;

		public HtmlEntityTable()
		{
			Text = "HTML Entities";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			// Fifty entities go in 10 columns of 30-pixel buttons. Entity 23 lands in column 3,
			// row 2, at (95, 65), and the form becomes 310 by 160.
			const int size = 30, columns = 10;
			for (int i = 0; i < Entities.Length; i++)
			{
				Button b = new Button();
				// The caption shows the decoded character, while Tag keeps the entity text that a
				// click reports.
				b.Text = HttpUtility.HtmlDecode(Entities[i]);
				b.Tag = Entities[i];
				b.SetBounds(5 + (i % columns) * size, 5 + (i / columns) * size, size, size);
				b.Click += new EventHandler(entity_Click);
				Controls.Add(b);
			}
			ClientSize = new Size(10 + columns * size, 10 + ((Entities.Length + columns - 1) / columns) * size);
		}

		public bool AlwaysOnTop
		{
			get { return TopMost; }
			set { TopMost = value; }
		}

		void entity_Click(object sender, EventArgs e)
		{
			// With no subscriber, the click does nothing.
			if (EntityChanged != null)
				EntityChanged(this, new EntityEventArgs((string)((Button)sender).Tag));
		}
	}

	/// <summary>The property grid of the selected element, with clipboard commands for its edit box.</summary>
	public class CustomPropertyGrid : PropertyGrid
	{
		/// <summary>
		/// Searches depth-first and returns the first focused TextBoxBase, or null when none has
		/// focus.
		/// </summary>
		TextBoxBase FocusedTextBox(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is TextBoxBase && c.Focused)
					return (TextBoxBase)c;
				TextBoxBase t = FocusedTextBox(c);
				if (t != null)
					return t;
			}
			return null;
		}

		/// <summary>
		/// Each clipboard command does nothing when no edit box in the grid has focus.
		/// </summary>
		public void Cut()
		{
			TextBoxBase t = FocusedTextBox(this);
			if (t != null) t.Cut();
		}

		public void Copy()
		{
			TextBoxBase t = FocusedTextBox(this);
			if (t != null) t.Copy();
		}

		public void Paste()
		{
			TextBoxBase t = FocusedTextBox(this);
			if (t != null) t.Paste();
		}
	}
}
