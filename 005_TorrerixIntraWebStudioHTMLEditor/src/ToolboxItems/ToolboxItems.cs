/*
 * Supplies toolbox entries that insert HTML: a fixed set of form-control snippets exposed through
 * IToolboxItemProvider, plus an image entry whose markup is built only when the item is used. The
 * image entry gets a data provider from the designer host, lets it show an image dialog, and turns
 * the chosen URLs into img tags.
 */
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
namespace Torrerix.IntraWeb.Studio.HTMLEditorMozilla.ToolboxItems 
{
	internal class ImageToolboxItem : HTMLToolboxItem{
		internal ImageToolboxItem() : base("Image", ToolboxResources.Picture, null){
			Bitmap.MakeTransparent();
		}
		protected override System.ComponentModel.IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost host){
			Torrerix.Base.DataProviderBase data = host.GetService(typeof(Torrerix.Base.DataProviderBase)) as Torrerix.Base.DataProviderBase;
			// Reset first so markup from an earlier use is not carried over; if the dialog returns
			// false, html stays empty.
			this.html = "";
			if(data.ShowImageDialog("")){
				string[] files = data.GetImageUrls();
				foreach(string s in files){
					// Each URL becomes one borderless img tag, appended in order, so two URLs give
					// two adjacent tags.
					html+="<img src=\"" + s + "\" border=\"0\">";
				}
			}
			// No components are created; the result is left in the html field.
			return null;
		}
		protected override System.ComponentModel.IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost host, System.Collections.IDictionary defaultValues){
			// Default values are ignored, so both overloads share one path.
			return this.CreateComponentsCore(host);
		}
	}
	internal class HTMLFormToolsProvider : System.Drawing.Design.IToolboxItemProvider{
		ToolboxItemCollection tools;
		internal HTMLFormToolsProvider(){
			tools = new ToolboxItemCollection(new ToolboxItem[] {
				new HTMLToolboxItem("Text Box", ToolboxResources.TextBox, "<input type=text>"),
				new HTMLToolboxItem("Text Area", ToolboxResources.RichTextBox, "<textarea rols=2 cols=5></textarea>"),
				new HTMLToolboxItem("Select Box", ToolboxResources.ListBox, "<SELECT size=2><OPTION></OPTION></SELECT>"),
				new HTMLToolboxItem("Input Button", ToolboxResources.Button, "<input type=button>"),
				new HTMLToolboxItem("Radio Button", ToolboxResources.RadioButton, "<input type=radio>"),
				new HTMLToolboxItem("Checkbox", ToolboxResources.Checkbox, "<input type=checkbox>"),
				new HTMLToolboxItem("Password", ToolboxResources.MaskedTextBox, "<input type=password>"),
				new HTMLToolboxItem("Hidden Field", ToolboxResources.Hiddenfield, "<input type=hidden>"),
				new HTMLToolboxItem("File Upload", ToolboxResources.Fileupload, "<input type=file>"),
				new HTMLToolboxItem("Form", ToolboxResources.Form, "<form></form>")
			});
			// Each item's bitmap is made transparent after construction, as the image item does in
			// its constructor.
			foreach(ToolboxItem t in this.tools)
				t.Bitmap.MakeTransparent();
		}
		/// <summary>
		/// Explicit implementation, so Items is reachable only through the interface; it returns
		/// the same collection every time.
		/// </summary>
		ToolboxItemCollection System.Drawing.Design.IToolboxItemProvider.Items{
			get{
				return tools;
			}
		}
	}
}
