/*
 * Defines a page region meant to sit inside a TabControl; on its canvas it paints a filled
 * rectangle, and when rendered it emits the CSS class "TabPage" and an inline style built from its
 * size, position and WebColor. Whenever its parent changes, it unregisters from the old TabControl
 * and registers with the new one, which is how the control's Pages list is kept. Changing Title
 * invalidates both the page and its parent. A nested factory, whose single static instance is made
 * in its class constructor, builds pages with or without an owner.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ms = System.Web;
using ds = System.Drawing.Design;
using md = System.ComponentModel.Design;
using cp = System.ComponentModel;
using pb = Elrevia.Vcl;
using va = Elrevia.Vcl.Units;
using a2 = Elrevia.Delphi.Units;
using a7 = Torrerix.Intraweb.Units;
using a8 = Elrevia.Delphi;

namespace Torrerix.Intraweb
{
	[System.ComponentModel.DesignerAttribute("Torrerix.Intraweb.Design.TabPageDesigner, Torrerix.Intraweb.Design", typeof(System.ComponentModel.Design.IDesigner))]
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CompTabControl")]
	public class TabPage : CustomRegion
	{
		/// <summary>
		/// Backing store for Title; InitControl sets it to "Page" and SetTitle is the only other
		/// writer shown.
		/// </summary>
		protected internal string FTitle;
		
		protected internal override void IWPaint()
		{
			// The brush colour depends on the converted WebColor: if it equals the first constant
			// the page is painted white, if it is any value other than -1 that colour is used, and
			// if it is -1 the brush is left as it was.
			if ((int)a7.ColorUnit.toTColor(WebColor)==536870911) {
				Canvas.Brush.Color = va.Clr.clWhite;
			} else if ((int)a7.ColorUnit.toTColor(WebColor)!=-1) {
				Canvas.Brush.Color = a7.ColorUnit.toTColor(WebColor);
			}
			
			pb.TRect rect = va.Types.Rect(0, 0, Width, Height);
			
			Canvas.FillRect(rect);
		}
		
		
		protected internal override string RenderCSSClass(BaseHTMLComponentContext AComponentContext)
		{
			string result = default(string);
			
			result = "TabPage";
			
			return result;
		}
		
		protected internal override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
		{
			HTMLTag result = default(HTMLTag);
			
			result = base.RenderHTML(AContext);
			
			return result;
		}
		
		/// <summary>
		/// Builds the style from the HTML width and height and the plain Left and Top values.
		/// Example: width 200, height 100, left 10, top 20 give "WIDTH: 200; HEIGHT: 100; LEFT: 10;
		/// TOP: 20; BACKGROUND-COLOR:" followed by the RGB string of WebColor and a closing ";".
		/// </summary>
		protected internal override string RenderStyle(BaseHTMLComponentContext AComponentContext)
		{
			string result = default(string);
			
			int w;
			
			int h;
			
			int t;
			
			int l;
			
			string styles;
			
			w = get_HTMLWidth();
			
			string widthText = Convert.ToString(w);
			
			h = get_HTMLHeight();
			
			string heightText = Convert.ToString(h);
			
			l = Left;
			
			string leftText = Convert.ToString(l);
			
			t = Top;
			
			string topText = Convert.ToString(t);
			
			styles = "WIDTH: " + widthText + "; " + "HEIGHT: " + heightText + "; " + "LEFT: " + leftText + "; " + "TOP: " + topText + "; BACKGROUND-COLOR:" + a7.ColorUnit.ColorToRGBString(WebColor) + ";";
			
			result = styles;
			
			return result;
		}
		
		/// <summary>
		/// Runs the base first, then keeps the page lists in step: the page is removed from the old
		/// parent and appended to the new one. The as-casts with ?. skip any parent that is not a
		/// TabControl, so a page under another container is in no list. The order of Pages
		/// therefore follows the order in which pages were parented.
		/// </summary>
		protected internal override void ParentChanging(TPlatformComponent AOldParent, TPlatformComponent AParent)
		{
			base.ParentChanging(AOldParent, AParent);
			
			if (AOldParent!=null) {
				(AOldParent as TabControl)?.pageRemoved(this);
			}
			
			if (AParent!=null) {
				(AParent as TabControl)?.pageAdded(this);
			}
		}
		
		
		
		protected internal override void RenderScripts(BaseHTMLComponentContext AComponentContext)
		{
			
			base.RenderScripts(AComponentContext);
		}
		
		protected internal override void InitControl()
		{
			base.InitControl();
			
			// The defaults are no clipping, title "Page", no border or frame, and a white
			// WebColor, which is also what RenderStyle later writes as the background colour.
			ClipRegion = false;
			
			FTitle = "Page";
			
			BorderOptions.Style = ContainerBorderStyle.cbsNone;
			BorderOptions.NumericWidth = 0;
			set_UseFrame(false);
			
			WebColor = a7.ColorUnit.fromTColor(va.Clr.clWhite);
			
		}
		
		protected internal override void InitDesignTime()
		{
			base.InitDesignTime();
			
			ClipRegion = false;
		}
		
		protected internal void SetTitle(string AValue)
		{
			// Only a real change repaints; assigning the same title again does nothing.
			if (FTitle!=AValue) {
				FTitle = AValue;
				
				Invalidate();
			}
		}
		
		public override void Invalidate()
		{
			// Invalidating the parent as well makes the containing control redraw, not only this
			// page; a page with no parent just invalidates itself.
			if (Parent!=null) {
				Parent.Invalidate();
			}
			
			base.Invalidate();
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public string Title
		{
			get {
				string result = default(string);
				
				result = FTitle;
				
				return result;
			}
			set {
				
				SetTitle(value);
			}
		}
		
		static TabPage()
		{
			// Forces the class constructor of a7.CompTabControl to run before TabPage is first
			// used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(a7.CompTabControl).TypeHandle);
		}
		
		public TabPage() : base()
		{
		}
		
		public TabPage(TPlatformComponent AOwner) : base(AOwner)
		{
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class TabPageFactory : CustomRegion.CustomRegionTypeInfo
		{
			
			public static TabPageFactory Instance158;
			
			public TabPageFactory()
			{
				FInstanceTypeHandle = typeof(TabPage).TypeHandle;
				FClassParent = CustomRegion.CustomRegionTypeInfo.DefaultInstance;
			}
			
			/// <summary>
			/// Creates the shared factory instance first, then makes sure TabPage's own static
			/// constructor has run.
			/// </summary>
			static TabPageFactory()
			{
				Instance158 = new TabPageFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TabPage).TypeHandle);
			}
			
			public override System.Object CreateInstance()
			{
				System.Object result = default(System.Object);
				
				result = new TabPage();
				
				return result;
			}
			
			public override System.Object CreateInstance(TPlatformComponent AOwner)
			{
				System.Object result = default(System.Object);
				
				result = new TabPage(AOwner);
				
				return result;
			}
		}
	}
}
