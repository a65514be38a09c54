/*
 * Toolbox entries that insert page markup instead of creating components. Each item keeps its
 * markup in html, its CreateComponentsCore returns null, and GetToolHtml hands the markup out. The
 * dialog-driven items (hyperlink, bookmark, variable and iterator) fill html while
 * CreateComponentsCore runs, so GetToolHtml gives their markup only after that call. The fixed
 * items get their markup in the constructor. Two providers group the items for the toolbox, and
 * ToolboxResources supplies their pictures.
 */
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
namespace Torrerix.IntraWeb.Studio.HTMLEditorMozilla.ToolboxItems 
{
	/// <summary>
	/// Toolbox item that inserts markup instead of a component: the editor inserts what
	/// GetToolHtml returns after CreateComponents has run.
	/// </summary>
	internal class HTMLToolboxItem : ToolboxItem{
		/// <summary>
		/// Set once for the fixed items. The dialog-driven subclasses overwrite it on each use, so
		/// it holds the result of the latest run.
		/// </summary>
		protected string html;
		internal HTMLToolboxItem(string name, Bitmap bitmap, string html){
			this.DisplayName = name;
			this.Bitmap = bitmap;
			this.html = html;
		}
		/// <summary>
		/// May be null or empty after a cancelled or empty dialog.
		/// </summary>
		internal string GetToolHtml(){
			return html;
		}
		/// <summary>
		/// Returning null adds no component to the designer. Only the markup is used.
		/// </summary>
		protected override IComponent[] CreateComponentsCore(IDesignerHost host){
			return null;
		}
		/// <summary>
		/// Routes the overload with defaultValues to the one-argument overload, so subclasses need
		/// to override only that one.
		/// </summary>
		protected override IComponent[] CreateComponentsCore(IDesignerHost host, System.Collections.IDictionary defaultValues){
			return this.CreateComponentsCore(host);
		}
	}
	/// <summary>
	/// Asks for the link in the hyperlink dialog; html stays empty when it is cancelled.
	/// </summary>
	internal class HyperlinkToolboxItem : HTMLToolboxItem{
		internal HyperlinkToolboxItem() : base("Hyperlink", ToolboxResources.Hyperlink, null){
		}
		protected override IComponent[] CreateComponentsCore(IDesignerHost host){
			Torrerix.Base.DataProviderBase data = host.GetService(typeof(Torrerix.Base.DataProviderBase)) as Torrerix.Base.DataProviderBase;
			HTMLEditorPlusForm form = host.GetService(typeof(HTMLEditorPlusForm)) as HTMLEditorPlusForm;
			// Reset first, so a cancelled dialog leaves no markup from an earlier use.
			this.html = "";
			if(data.ShowHyperlinkDialog("", "", "", "", data.DocItemParentFolderID, form.GetBookmarks())){
				string url = data.GetHyperlinkUrl();
				string text = data.GetHyperlinkDisplayText();
				string target = data.GetHyperlinkTarget();
				// The target attribute is written only when it is non-empty. The link text is
				// HTML-encoded and falls back to the url when it is null or empty, so a url of
				// x.htm with no text shows x.htm as its text.
				html = "<a href=\"" + url + "\"" + (target == "" ? "" : " target=\"" + target + "\"") + ">"
					+ System.Web.HttpUtility.HtmlEncode(text == null || text == "" ? url : text) + "</a>";
			}
			return null;
		}
	}
	/// <summary>
	/// Asks for a bookmark name and inserts a named anchor.
	/// </summary>
	internal class BookmarkToolboxItem : HTMLToolboxItem{
		internal BookmarkToolboxItem() : base("Bookmark", ToolboxResources.Bookmark, null){
		}
		protected override IComponent[] CreateComponentsCore(IDesignerHost host){
			EditTag dlg = new EditTag();
			dlg.Text = "Bookmark Name";
			this.html = "";
			// A cancelled dialog, or a name made only of spaces, leaves html empty. Otherwise the
			// trimmed name is attribute-encoded into the anchor.
			if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK && dlg.HtmlText.Trim() != ""){
				html = "<a name=\"" + System.Web.HttpUtility.HtmlAttributeEncode(dlg.HtmlText.Trim()) + "\"></a>";
			}
			return null;
		}
	}
	/// <summary>
	/// The variable tag the provider's variable dialog returns, e.g. {%TITLE%}.
	/// </summary>
	internal class VariableToolboxItem : HTMLToolboxItem{
		internal VariableToolboxItem() : base("Variable", ToolboxResources.Variable, null){
		}
		protected override IComponent[] CreateComponentsCore(IDesignerHost host){
			Torrerix.Base.DataProviderBase data = host.GetService(typeof(Torrerix.Base.DataProviderBase)) as Torrerix.Base.DataProviderBase;
			string v = data.GetVariable();
			// Null or empty gives null. A value that already starts with {% is kept as it is, and
			// anything else is wrapped, so TITLE becomes {%TITLE%}.
			this.html = (v == null || v == "") ? null : v.StartsWith("{%") ? v : "{%" + v + "%}";
			return null;
		}
	}
	/// <summary>
	/// The iterator code the provider's iterator wizard returns.
	/// </summary>
	internal class IteratorToolboxItem : HTMLToolboxItem{
		internal IteratorToolboxItem() : base("Iterator", ToolboxResources.Iterator, null){
		}
		protected override IComponent[] CreateComponentsCore(IDesignerHost host){
			Torrerix.Base.DataProviderBase data = host.GetService(typeof(Torrerix.Base.DataProviderBase)) as Torrerix.Base.DataProviderBase;
			// The wizard's result is used unchanged, including null.
			this.html = data.ShowIteratorDialog();
			return null;
		}
	}
	/// <summary>
	/// The paging links of a paged iterator ({%PAGES.FIRST%}, ...).
	/// </summary>
	internal class IWSNavigationTagsProvider : System.Drawing.Design.IToolboxItemProvider{
		/// <summary>
		/// Built once in the constructor and handed out through the explicit
		/// IToolboxItemProvider.Items.
		/// </summary>
		ToolboxItemCollection tools;
		/// <summary>
		/// Each paging link's href is a PAGES tag. The pre-processor copies such an href into
		/// _iws_href while the page is in the designer.
		/// </summary>
		internal readonly HTMLToolboxItem tiFirst = new HTMLToolboxItem("First Page", ToolboxResources.NavFirst, "<a href=\"{%PAGES.FIRST%}\">First</a>");
		internal readonly HTMLToolboxItem tiPrevious = new HTMLToolboxItem("Previous Page", ToolboxResources.NavPrevious, "<a href=\"{%PAGES.PREVIOUS%}\">Previous</a>");
		internal readonly HTMLToolboxItem tiNext = new HTMLToolboxItem("Next Page", ToolboxResources.NavNext, "<a href=\"{%PAGES.NEXT%}\">Next</a>");
		internal readonly HTMLToolboxItem tiLast = new HTMLToolboxItem("Last Page", ToolboxResources.NavLast, "<a href=\"{%PAGES.LAST%}\">Last</a>");
		internal IWSNavigationTagsProvider(){
			tools = new ToolboxItemCollection(new ToolboxItem[] { tiFirst, tiPrevious, tiNext, tiLast });
		}
		ToolboxItemCollection System.Drawing.Design.IToolboxItemProvider.Items{
			get{
				return tools;
			}
		}
	}
	/// <summary>
	/// Variable, iterators and breadcrumb.
	/// </summary>
	internal class IWSCoreTagsProvider : System.Drawing.Design.IToolboxItemProvider{
		ToolboxItemCollection tools;
		internal readonly HTMLToolboxItem Variable = new VariableToolboxItem();
		internal readonly HTMLToolboxItem Iterator = new IteratorToolboxItem();
		/// <summary>
		/// A ready-made iterator over FILES with item prefix ITEM. It links each item's DISPLAY_URL
		/// with its DISPLAY_NAME as the text.
		/// </summary>
		internal readonly HTMLToolboxItem AdvancedIterator = new HTMLToolboxItem("Advanced Iterator", ToolboxResources.AdvancedIterator,
			"{%ITERATOR TYPE=\"FILES\" NAME=\"ITEM\"%}<a href=\"{%ITEM.DISPLAY_URL%}\">{%ITEM.DISPLAY_NAME%}</a><br>{%/ITERATOR%}");
		internal readonly HTMLToolboxItem Breadcrumb = new HTMLToolboxItem("Breadcrumb", ToolboxResources.Breadcrumb, "{%BREADCRUMB%}");
		internal IWSCoreTagsProvider(){
			tools = new ToolboxItemCollection(new ToolboxItem[] { Variable, Iterator, AdvancedIterator, Breadcrumb });
		}
		ToolboxItemCollection System.Drawing.Design.IToolboxItemProvider.Items{
			get{
				return tools;
			}
		}
	}
	/// <summary>
	/// The toolbox pictures: blank 16x16 placeholders.
	/// </summary>
	internal static class ToolboxResources{
		/// <summary>
		/// Creates a new magenta-filled 16x16 bitmap on each call, so no two items share a Bitmap
		/// instance.
		/// </summary>
		static Bitmap Blank{
			get{
				Bitmap b = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(b))
					g.Clear(Color.Magenta);
				return b;
			}
		}
		internal static Bitmap Picture { get { return Blank; } }
		internal static Bitmap TextBox { get { return Blank; } }
		internal static Bitmap RichTextBox { get { return Blank; } }
		internal static Bitmap ListBox { get { return Blank; } }
		internal static Bitmap Button { get { return Blank; } }
		internal static Bitmap RadioButton { get { return Blank; } }
		internal static Bitmap Checkbox { get { return Blank; } }
		internal static Bitmap MaskedTextBox { get { return Blank; } }
		internal static Bitmap Hiddenfield { get { return Blank; } }
		internal static Bitmap Fileupload { get { return Blank; } }
		internal static Bitmap Form { get { return Blank; } }
		internal static Bitmap Hyperlink { get { return Blank; } }
		internal static Bitmap Bookmark { get { return Blank; } }
		internal static Bitmap Variable { get { return Blank; } }
		internal static Bitmap Iterator { get { return Blank; } }
		internal static Bitmap AdvancedIterator { get { return Blank; } }
		internal static Bitmap Breadcrumb { get { return Blank; } }
		internal static Bitmap NavFirst { get { return Blank; } }
		internal static Bitmap NavPrevious { get { return Blank; } }
		internal static Bitmap NavNext { get { return Blank; } }
		internal static Bitmap NavLast { get { return Blank; } }
	}
}
