/*
 * Wraps the page designer in one UserControl. The constructor tries to host an ActiveX editing
 * control and falls back to a source-text editor; either one is reached only through the
 * ITorrerixEditor held in _editor. Public commands forward to that interface, and those that alter
 * the document then call SignalDOMChanged, which raises DirtyChanged and UINeedsUpdate. Key and
 * mouse release raise SelectionChanged and UINeedsUpdate. Init has to run before editing starts,
 * because it sets the editor up and switches it to design mode. Dropping a single image file
 * raises BitmapImported with that file's path.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MOZILLACONTROLLib;
using IHTMLElement = mshtml.IHTMLElement;
using IHTMLDocument2 = mshtml.IHTMLDocument2;

namespace Torrerix.IntraWeb.Studio.HTMLEditorMozilla
{
	/// <summary>
	/// Carries the full path of the dropped image file.
	/// </summary>
	public delegate void ImportEventHandler(object sender, string path);

	/// <summary>
	/// The design view: hosts the editing component through ITorrerixEditor and offers the editing
	/// commands the editor form uses. Where the browser control (a COM object) cannot be created,
	/// as always on Mono, the source-text editing control of EditorControl takes its place.
	/// </summary>
	public class MozillaEditor : UserControl
	{
		/// <summary>
		/// Class id from which MozillaAxHost creates the ActiveX control.
		/// </summary>
		const string MozillaBrowserClsid = "CD80DE42-A73B-400C-9654-89311B1A9B2E";
		/// <summary>
		/// Candidate sizes that GetFontSize tests in this order, smallest first. The first size
		/// that covers the whole selection wins.
		/// </summary>
		static readonly string[] FontSizes = { "x-small", "small", "medium", "large", "x-large", "xx-large" };

		/// <summary>
		/// Whichever editor the constructor picked. Every command goes through it.
		/// </summary>
		ITorrerixEditor _editor;
		/// <summary>
		/// The same editor seen as a Control. It is the source of every event the handlers below
		/// receive.
		/// </summary>
		Control _view;
		/// <summary>
		/// Set only when the ActiveX host was created successfully. HTMLDocument uses it to reach
		/// the browser's DOM.
		/// </summary>
		object _ocx;
		/// <summary>
		/// The dirty state last reported. SetHTMLSource resets it to false because loaded source is
		/// a clean starting point.
		/// </summary>
		bool _lastDirty;

		public event EventHandler UINeedsUpdate;
		public event EventHandler DirtyChanged;
		public event EventHandler SelectionChanged;
		public event EventHandler ContextMenuInvoked;
		public event ImportEventHandler BitmapImported;

		class MozillaAxHost : AxHost
		{
			public MozillaAxHost() : base(MozillaBrowserClsid) { }
		}

		public MozillaEditor()
		{
			// The ActiveX path is tried only when not running on Mono. On Mono, _editor stays null
			// here and the text editor is used.
			if (Type.GetType("Mono.Runtime") == null)
			{
				try
				{
					MozillaAxHost host = new MozillaAxHost();
					host.Dock = DockStyle.Fill;
					Controls.Add(host);
					host.CreateControl();
					_ocx = host.GetOcx();
					// The cast throws when the control does not implement ITorrerixEditor, which
					// sends control to the fallback as well.
					_editor = (ITorrerixEditor)_ocx;
					_view = host;
				}
				catch (Exception)
				{
					// Removes the partly built host so that the fallback editor is the only child
					// control.
					Controls.Clear();
					_ocx = null;
					_editor = null;
				}
			}
			if (_editor == null)
			{
				EditorControl.SourceEditorControl source = new EditorControl.SourceEditorControl();
				source.Dock = DockStyle.Fill;
				Controls.Add(source);
				_editor = source;
				_view = source;
			}
			// Wired after the choice is made, so both kinds of view feed the same handlers.
			_view.TextChanged += new EventHandler(view_TextChanged);
			_view.KeyUp += new KeyEventHandler(view_KeyUp);
			_view.MouseUp += new MouseEventHandler(view_MouseUp);
			_view.DragEnter += new DragEventHandler(view_DragEnter);
			_view.DragDrop += new DragEventHandler(view_DragDrop);
		}

		#region events

		void view_TextChanged(object sender, EventArgs e)
		{
			SignalDOMChanged();
		}

		void view_KeyUp(object sender, KeyEventArgs e)
		{
			OnSelectionChanged();
		}

		void view_MouseUp(object sender, MouseEventArgs e)
		{
			OnSelectionChanged();
			// The selection is updated first, so handlers of ContextMenuInvoked already see the
			// new selection.
			if (e.Button == MouseButtons.Right && ContextMenuInvoked != null)
				ContextMenuInvoked(this, EventArgs.Empty);
		}

		/// <summary>
		/// Accepts exactly one dropped file whose lower-cased extension is bmp, png, jpg, jpeg or
		/// gif. Two files, no file list, or a single .txt file all give null.
		/// </summary>
		static string DroppedBitmap(DragEventArgs e)
		{
			string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
			if (files == null || files.Length != 1)
				return null;
			string ext = Path.GetExtension(files[0]).ToLower();
			return (ext == ".bmp" || ext == ".png" || ext == ".jpg" || ext == ".jpeg" || ext == ".gif") ? files[0] : null;
		}

		void view_DragEnter(object sender, DragEventArgs e)
		{
			// Copy lets the drop proceed, while None refuses it. view_DragDrop checks the file
			// again anyway before raising BitmapImported.
			e.Effect = DroppedBitmap(e) != null ? DragDropEffects.Copy : DragDropEffects.None;
		}

		void view_DragDrop(object sender, DragEventArgs e)
		{
			string path = DroppedBitmap(e);
			if (path != null && BitmapImported != null)
				BitmapImported(this, path);
		}

		void OnSelectionChanged()
		{
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
			if (UINeedsUpdate != null)
				UINeedsUpdate(this, EventArgs.Empty);
		}

		/// <summary>Reports a change made to the document, by typing or through its elements.</summary>
		public void SignalDOMChanged()
		{
			// DirtyChanged fires when the dirty state flips, and also on every change while the
			// document stays dirty. It stays quiet only when the document was clean and is still
			// clean. For example, clean to dirty fires, dirty to dirty fires, and clean to clean
			// does not.
			bool dirty = IsDirty;
			if (dirty != _lastDirty || dirty)
			{
				_lastDirty = dirty;
				if (DirtyChanged != null)
					DirtyChanged(this, EventArgs.Empty);
			}
			if (UINeedsUpdate != null)
				UINeedsUpdate(this, EventArgs.Empty);
		}

		#endregion

		/// <summary>
		/// Sets the editor up and then switches it to design mode. It must run before any editing
		/// command.
		/// </summary>
		public void Init()
		{
			_editor.SetUpEditor();
			_editor.SetDesignMode();
		}

		public void Activate()
		{
			_editor.SetFocus();
		}

		/// <summary>Focus leaves the editing component with the form; nothing to hand back.</summary>
		public void Deactivate()
		{
		}

		public void FocusContent()
		{
			_editor.SetFocus();
		}

		public IHTMLDocument2 HTMLDocument
		{
			get
			{
				// The ActiveX control exposes its DOM through IWebBrowser.Document. Otherwise the
				// editor itself is tried as an IHTMLDocument2, and the result is null when neither
				// works.
				if (_ocx is IWebBrowser)
					return ((IWebBrowser)_ocx).Document as IHTMLDocument2;
				return _editor as IHTMLDocument2;
			}
		}

		#region source

		public string GetHTMLSource()
		{
			return _editor.GetSource();
		}

		public void SetHTMLSource(string source)
		{
			_editor.SetSource(source);
			// New source is a clean starting point, so the next SignalDOMChanged fires
			// DirtyChanged only once IsDirty turns true.
			_lastDirty = false;
		}

		public string GetSourceAsPlainText()
		{
			return _editor.GetSourceAsPlainText();
		}

		public string GetSelectionHTML()
		{
			// 1: the selection only
			return _editor.GetSourceAdvanced(1);
		}

		public string GetSelectionAsText()
		{
			return _editor.GetSelectionAsText();
		}

		public void SetBaseURI(string uri)
		{
			_editor.SetBaseURI(uri);
		}

		public void InsertHTML(string html)
		{
			_editor.InsertHTML(html);
			SignalDOMChanged();
		}

		public bool IsDirty
		{
			get { return _editor.IsDirty(); }
		}

		public void SetDirty()
		{
			_editor.SetDirty();
			SignalDOMChanged();
		}

		public void ClearDirty()
		{
			_editor.ClearDirty();
			SignalDOMChanged();
		}

		#endregion

		#region selection

		public IHTMLElement GetSelectedElement()
		{
			// An empty tag name asks for the selected element of any tag, while GetAnchor asks
			// only for an a element.
			return _editor.GetSelectedElement("") as IHTMLElement;
		}

		public IHTMLElement GetSelectionContainer()
		{
			return _editor.GetSelectionContainer() as IHTMLElement;
		}

		public IHTMLElement GetAnchor()
		{
			return _editor.GetSelectedElement("a") as IHTMLElement;
		}

		public void Cut()
		{
			Command("cmd_cut");
		}

		/// <summary>
		/// Copying leaves the document unchanged, so it bypasses Command and raises no change
		/// events.
		/// </summary>
		public void Copy()
		{
			_editor.DoCommand("cmd_copy");
		}

		public void Paste()
		{
			Command("cmd_paste");
		}

		public void SelectAll()
		{
			_editor.DoCommand("cmd_selectAll");
			// Selecting everything changes only the selection, so it raises the selection events
			// and not the dirty ones.
			OnSelectionChanged();
		}

		#endregion

		#region formatting

		/// <summary>
		/// Commands that change the document go through these two helpers, so the dirty and UI
		/// events follow each such edit.
		/// </summary>
		void Command(string name)
		{
			_editor.DoCommand(name);
			SignalDOMChanged();
		}

		void Command(string name, string param)
		{
			_editor.DoCommandWithParam(name, param);
			SignalDOMChanged();
		}

		public bool IsBold()
		{
			return _editor.GetCommandStateWithBoolParam("cmd_bold", "state_all");
		}

		public bool IsItalic()
		{
			return _editor.GetCommandStateWithBoolParam("cmd_italic", "state_all");
		}

		public bool IsUnderline()
		{
			return _editor.GetCommandStateWithBoolParam("cmd_underline", "state_all");
		}

		public void ToggleBold() { Command("cmd_bold"); }
		public void ToggleItalic() { Command("cmd_italic"); }
		public void ToggleUnderline() { Command("cmd_underline"); }
		public void ToggleStrikethrough() { Command("cmd_strikethrough"); }
		public void SetAlignLeft() { Command("cmd_align", "left"); }
		public void SetAlignCenter() { Command("cmd_align", "center"); }
		public void SetAlignRight() { Command("cmd_align", "right"); }
		public void SetAlignFull() { Command("cmd_align", "justify"); }
		public void Indent() { Command("cmd_indent"); }
		public void Outdent() { Command("cmd_outdent"); }
		public void SetOrderedList() { Command("cmd_ol"); }
		public void SetUnorderedList() { Command("cmd_ul"); }
		public void RemoveStyles() { Command("cmd_removeStyles"); }

		public string GetParagraphState()
		{
			return _editor.GetCommandStateWithStringParam("cmd_paragraphState", "state_attribute");
		}

		public void SetParagraphState(string state)
		{
			Command("cmd_paragraphState", state);
		}

		public string GetFontFace()
		{
			return _editor.GetCommandStateWithStringParam("cmd_fontFace", "state_attribute");
		}

		public void SetFontFace(string name)
		{
			Command("cmd_fontFace", name);
		}

		/// <summary>The CSS size name of the selection's font, or null.</summary>
		public string GetFontSize()
		{
			foreach (string size in FontSizes)
			{
				bool first, any, all;
				// Each size is tested as a span style. The loop returns the first size whose all
				// flag is set: a selection that is entirely large returns large after x-small,
				// small and medium fail. Mixed sizes, or a size not in the list, give null.
				_editor.GetTextProperty("span", "style", "font-size: " + size, out first, out any, out all);
				if (all)
					return size;
			}
			return null;
		}

		public void SetFontSize(string size)
		{
			// Null means no size was chosen, so nothing is applied and no change is signalled.
			if (size == null)
				return;
			_editor.SetTextProperty("span", "style", "font-size: " + size);
			SignalDOMChanged();
		}

		static Color ToColor(string value, Color none)
		{
			try
			{
				// An empty state or an unparsable value gives the fallback, so GetFontColor yields
				// black and GetBackgroundColor white instead of throwing.
				return string.IsNullOrEmpty(value) ? none : ColorTranslator.FromHtml(value);
			}
			catch (Exception)
			{
				return none;
			}
		}

		public Color GetFontColor()
		{
			return ToColor(_editor.GetCommandStateWithStringParam("cmd_fontColor", "state_attribute"), Color.Black);
		}

		public void SetFontColor(Color color)
		{
			// ToHtml gives a colour name for known colours and a #RRGGBB string for others.
			Command("cmd_fontColor", ColorTranslator.ToHtml(color));
		}

		public Color GetBackgroundColor()
		{
			return ToColor(_editor.GetCommandStateWithStringParam("cmd_backgroundColor", "state_attribute"), Color.White);
		}

		public void SetBackgroundColor(Color color)
		{
			Command("cmd_backgroundColor", ColorTranslator.ToHtml(color));
		}

		public object[] GetAvailableStyleRuels()
		{
			ArrayList ret = new ArrayList();
			// Walks the editor's rule cursor. GetFirstCSSRule starts it, and the first null or
			// empty rule ends the list.
			for (string rule = _editor.GetFirstCSSRule(); !string.IsNullOrEmpty(rule); rule = _editor.GetNextCSSRule())
				ret.Add(rule);
			return ret.ToArray();
		}

		public string GetStyleClass()
		{
			// Reads class from the element that contains the selection, not from the selected
			// element. The result is null when there is no container or no class.
			IHTMLElement element = GetSelectionContainer();
			return element == null ? null : element.getAttribute("class", 0) as string;
		}

		public void SetStyleClass(string className)
		{
			_editor.SetStyleClass(className);
			SignalDOMChanged();
		}

		public void ShowAllTags(bool on)
		{
			_editor.ShowAllTags(on);
		}

		#endregion

		#region hyperlinks

		public void InsertHyperlink2(string href, string text, string target, string extraAttrName, string extraAttrValue)
		{
			_editor.InsertHyperlink2(href, text, target, extraAttrName, extraAttrValue);
			SignalDOMChanged();
		}

		public bool CanRemoveHyperlink()
		{
			return _editor.IsCommandEnabled("cmd_removeLinks");
		}

		public void RemoveHyperlink()
		{
			_editor.RemoveHyperlink();
			SignalDOMChanged();
		}

		#endregion

		#region tables

		public void InsertTableRow(int num, bool after) { _editor.InsertTableRow(num, after); SignalDOMChanged(); }
		public void InsertTableColumn(int num, bool after) { _editor.InsertTableColumn(num, after); SignalDOMChanged(); }
		public void InsertTableCell(int num, bool after) { _editor.InsertTableCell(num, after); SignalDOMChanged(); }
		public void DeleteTableRow(int num) { _editor.DeleteTableRow(num); SignalDOMChanged(); }
		public void DeleteTableColumn(int num) { _editor.DeleteTableColumn(num); SignalDOMChanged(); }
		public void DeleteTableCell(int num) { _editor.DeleteTableCell(num); SignalDOMChanged(); }
		public void JointTableCells(bool mergeNonContiguousContents) { _editor.JoinTableCells(mergeNonContiguousContents); SignalDOMChanged(); }
		public void SplitTableCell() { _editor.SplitTableCell(); SignalDOMChanged(); }
		public void SetTableCaption(string caption) { _editor.SetTableCaption(caption); SignalDOMChanged(); }

		#endregion

		#region search

		public bool FindNext(string search, bool matchCase, bool backwards)
		{
			// The third flag is passed as true on every call, so only case matching and direction
			// are left to the caller.
			return _editor.FindNext(search, matchCase, true, backwards);
		}

		public int ReplaceAll(string search, string replace, bool matchCase, bool backwards)
		{
			int count = _editor.ReplaceAll(search, replace, matchCase, backwards);
			// A change is signalled even when the count is zero.
			SignalDOMChanged();
			return count;
		}

		#endregion

		#region spelling

		public void EnableSpellChecker(string dictionary)
		{
			// The checker is set up with the dictionary before real-time checking is turned on.
			_editor.InitInlineSpellChecker(dictionary);
			_editor.EnableRealTimeSpellChecking(true);
		}

		public void DisableSpellChecker()
		{
			_editor.EnableRealTimeSpellChecking(false);
		}

		public void inlineSpellCheckDocument()
		{
			_editor.InlineSpellCheckDocument();
		}

		public string GetMisspelledWordAtSelection()
		{
			return _editor.GetMisspelledWordAtSelection();
		}

		public string[] GetSpellingSuggestions(string word)
		{
			ArrayList ret = new ArrayList();
			// Asks for suggestions by index from 0 until the first null or empty one. With three
			// suggestions, the loop stops at index 3 and returns three strings.
			for (int i = 0; ; i++)
			{
				string s = _editor.GetSpellingSuggestion(word, i);
				if (string.IsNullOrEmpty(s))
					break;
				ret.Add(s);
			}
			return (string[])ret.ToArray(typeof(string));
		}

		public void ReplaceMisseplledWordAtSelection(string word)
		{
			_editor.ReplaceMisseplledWordAtSelection(word);
			SignalDOMChanged();
		}

		public void AddWordToDictionary(string word)
		{
			// Adding a word leaves the document unchanged, so no change is signalled.
			_editor.AddWordToDictionary(word);
		}

		#endregion
	}
}
