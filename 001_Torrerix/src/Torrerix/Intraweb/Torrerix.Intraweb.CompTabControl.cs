/*
 * A container that collects TabPage children in FPages, records which one is active, and takes
 * part in form posting through IIWInputControl. Pages are added and removed by
 * TabPage.ParentChanging calling pageAdded and pageRemoved. The control registers one input name,
 * its HTML name plus ".ActivePage"; for a matching post, SetValue notifies an interested parent,
 * reads the posted index and sets ActivePage from the chosen page. On its canvas it paints a
 * silver box with two lines of text, and most other members re-expose base properties and events
 * as browsable or with synchronized accessors.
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
	[System.ComponentModel.DesignerAttribute("Torrerix.Intraweb.Design.TabControlDesigner, Torrerix.Intraweb.Design", typeof(System.ComponentModel.Design.IDesigner))]
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CompTabControl")]
	[System.Drawing.ToolboxBitmapAttribute(typeof(TabControl), "TabControl.bmp")]
	[System.ComponentModel.ToolboxItemAttribute(true)]
	[ToolPalette("Intraweb Controls")]
	public partial class TabControl : CustomRegion, IIWInputControl
	{
		/// <summary>
		/// Created in InitControl and freed in Dispose; holds TabPage objects appended in the order
		/// they were parented to this control.
		/// </summary>
		protected internal Elrevia.Vcl.TList FPages;
		
		/// <summary>
		/// Starts at 0 in InitControl; changed only through SetActivePage, either by assigning
		/// ActivePage or from a posted value in SetValue.
		/// </summary>
		protected internal int FActivePage;
		
		protected internal override void IWPaint()
		{
			int i;
			
			// Fills the whole client area in silver, then writes two fixed lines of text in white
			// at (10,10) and (10,25).
			Canvas.Brush.Color = va.Clr.clSilver;
			
			i = 0;
			
			pb.TRect rect = va.Types.Rect(i, 0, Width, Height);
			
			Canvas.FillRect(rect);
			
			Canvas.Font.Color = va.Clr.clWhite;
			
			Canvas.TextOut(10, 10, "TabControl (C) 2001, Torrerix Software");
			
			Canvas.TextOut(10, 25, "TabPages will be placed here.");
		}
		
		
		protected internal override string RenderCSSClass(BaseHTMLComponentContext AComponentContext)
		{
			string result = default(string);
			
			result = "TabControl";
			
			return result;
		}
		
		protected internal void SetActivePage(int AIndex)
		{
			
			// Stores the value as given, with no check against the number of pages, then
			// invalidates so the change is redrawn.
			FActivePage = AIndex;
			
			Invalidate();
		}
		
		protected internal override void InitControl()
		{
			base.InitControl();
			
			// The list has to exist before any page is parented, because pageAdded writes into it.
			FPages = new Elrevia.Vcl.TList();
			
			ClipRegion = false;
			
			FActivePage = 0;
			
			BorderOptions.Style = ContainerBorderStyle.cbsNone;
			BorderOptions.NumericWidth = 0;
			set_UseFrame(false);
			
			WebColor = a7.ColorUnit.fromTColor(va.Clr.clSilver);
		}
		
		protected internal override void InitDesignTime()
		{
			base.InitDesignTime();
			
			ClipRegion = false;
		}
		
		protected internal void SetValue([System.Runtime.InteropServices.In] string AValue)
		{
			// The parent is told of the new value before it is applied, and only if it asks for
			// update notifications.
			if (a7.BaseInterfaces.RequiresUpdateNotification(Parent)) {
				a7.BaseInterfaces.UpdateNotifiedInterface(Parent).NotifyUpdate(this, AValue);
			}
			
			// Example: a posted "1" picks the second entry in Pages, and ActivePage becomes that
			// page's TabOrder rather than the number 1.
			int index = va.SysUtils.StrToInt(AValue);
			
			ActivePage = (Pages[index] as TabPage).TabOrder;
		}
		
		void IIWInputControl.SetValue(string AValue)
		
		{
			SetValue(AValue);
		}
		
		/// <summary>
		/// Posted files are ignored; this control takes only a text value.
		/// </summary>
		protected internal void SetFileValue(THTTPFile AFile)
		{
		}
		
		void IIWInputControl.SetFileValue(THTTPFile AFile)
		{
			SetFileValue(AFile);
		}
		
		/// <summary>
		/// The encoding is fixed at ceNone and the matching setter discards its argument; in the
		/// same way NonEditableAsLabel is always false and Editable always true.
		/// </summary>
		protected internal ControlEncode get_ControlEncode()
		{
			ControlEncode result = default(ControlEncode);
			
			result = ControlEncode.ceNone;
			
			return result;
		}
		
		protected internal void set_ControlEncode(ControlEncode AValue)
		{
		}
		
		protected internal bool get_NonEditableAsLabel()
		{
			bool result = default(bool);
			
			result = false;
			
			return result;
		}
		
		protected internal void set_NonEditableAsLabel(bool AValue)
		{
		}
		
		protected internal bool get_Editable()
		{
			bool result = default(bool);
			
			result = true;
			
			return result;
		}
		
		protected internal void set_Editable(bool aValue)
		{
		}
		
		protected internal void GetInputControlNames(Elrevia.Vcl.TStringList ANames)
		{
			// Adds exactly one name, which has to stay the same as the string built in
			// IsForThisControl, or the two would disagree about which field belongs to this
			// control.
			ANames.Add(get_HTMLName()+".ActivePage");
		}
		
		void IIWInputControl.GetInputControlNames(Elrevia.Vcl.TStringList ANames)
		{
			this.GetInputControlNames(ANames);
		}
		
		protected internal bool IsForThisControl(string AName)
		{
			bool result = default(bool);
			
			// Example: with HTML name TABS1 the expected field name is "TABS1.ActivePage"; a zero
			// result from WideCompareText counts as a match.
			string inputName = get_HTMLName() + ".ActivePage";
			
			result = va.SysUtils.WideCompareText(AName, inputName)==0;
			
			return result;
		}
		
		bool IIWInputControl.IsForThisControl(string AName)
		{
			return this.IsForThisControl(AName);
		}
		
		public override void Dispose()
		{
			// The Disposed_ flag makes a second call do nothing, so FPages is freed only once, and
			// always before base disposal runs.
			if (!Disposed_) {
				FPages.Free();
				
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Hidden from the designer; returns the same list object the control uses, so callers see
		/// every change made by pageAdded and pageRemoved.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public Elrevia.Vcl.TList Pages
		{
			get {
				Elrevia.Vcl.TList result = default(pb.TList);
				
				result = FPages;
				
				return result;
			}
		}
		
		/// <summary>
		/// Called from TabPage.ParentChanging; appends to the end of FPages, which is the order
		/// SetValue indexes into.
		/// </summary>
		public void pageAdded(TabPage APage)
		{
			
			FPages.Add(APage);
		}
		
		public void pageRemoved(TabPage APage)
		{
			
			FPages.Remove(APage);
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public int ActivePage
		{
			get {
				int result = default(int);
				
				result = FActivePage;
				
				return result;
			}
			set {
				
				SetActivePage(value);
			}
		}
		
		/// <summary>
		/// This and the following properties are redeclared to mark the inherited values browsable;
		/// each getter and setter goes straight to the base member.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TAlign Dock
		{
			get {
				TAlign result = default(TAlign);
				
				result = base.Dock;
				
				return result;
			}
			set {
				
				base.Dock = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public TAnchors Anchors
		{
			get {
				TAnchors result = default(TAnchors);
				
				result = base.Anchors;
				
				return result;
			}
			set {
				
				base.Anchors = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public ContainerBorderOptions BorderOptions
		{
			get {
				ContainerBorderOptions result = default(ContainerBorderOptions);
				
				result = base.BorderOptions;
				
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set {
				base.BorderOptions = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public int TabOrder
		{
			get {
				int result = default(int);
				
				result = base.TabOrder;
				
				return result;
			}
			set {
				
				base.TabOrder = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public System.Drawing.Color WebColor
		{
			get {
				System.Drawing.Color result = default(System.Drawing.Color);
				
				result = base.WebColor;
				
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set {
				base.WebColor = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentShowHint
		{
			get {
				bool result = default(bool);
				
				result = base.ParentShowHint;
				
				return result;
			}
			set {
				
				base.ParentShowHint = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ShowHint
		{
			get {
				bool result = default(bool);
				
				result = base.ShowHint;
				
				return result;
			}
			set {
				
				base.ShowHint = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public string Hint
		{
			get {
				string result = default(string);
				
				result = base.Hint;
				
				return result;
			}
			set {
				
				base.Hint = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public IWCursor WebCursor
		{
			get {
				IWCursor result = default(IWCursor);
				
				result = base.get_WebCursor();
				
				return result;
			}
			set {
				
				base.set_WebCursor(value);
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ClipRegion
		{
			get {
				bool result = default(bool);
				
				result = base.ClipRegion;
				
				return result;
			}
			set {
				
				base.ClipRegion = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public ContainerLayout LayoutMgr
		{
			get {
				ContainerLayout result = default(ContainerLayout);
				
				result = base.get_LayoutMgr();
				
				return result;
			}
			set {
				
				base.set_LayoutMgr(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public TDotNetStringList ExtraTagParams
		{
			get {
				TDotNetStringList result = default(TDotNetStringList);
				
				result = base.get_ExtraTagParams();
				
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set {
				base.set_ExtraTagParams(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public int ZIndex
		{
			get {
				int result = default(int);
				
				result = base.get_ZIndex();
				
				return result;
			}
			set {
				
				base.set_ZIndex(value);
			}
		}
		
		/// <summary>
		/// Synchronized takes a lock on this instance for the call, so these accessors and the
		/// event add and remove handlers below run one at a time on the same control.
		/// </summary>
		[MethodImpl (MethodImplOptions.Synchronized)]
		public new TIWOnHTMLTag get_OnHTMLTag()
		{
			TIWOnHTMLTag result = default(TIWOnHTMLTag);
			
			result = base.get_OnHTMLTag();
			
			return result;
		}
		
		
		[MethodImpl (MethodImplOptions.Synchronized)]
		public new void set_OnHTMLTag(TIWOnHTMLTag AValue)
		{
			base.set_OnHTMLTag(AValue);
		}
		
		public new event TIWOnHTMLTag OnHTMLTag {
			[MethodImpl (MethodImplOptions.Synchronized)]
			add {
				base.OnHTMLTag += value;
			}
			[MethodImpl (MethodImplOptions.Synchronized)]
			remove {
				base.OnHTMLTag -= value;
			}
		}
		
		[MethodImpl (MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TNotifyEvent get_OnCreate()
		{
			Elrevia.Vcl.TNotifyEvent result = default(Elrevia.Vcl.TNotifyEvent);
			
			result = base.get_OnCreate();
			
			return result;
		}
		
		
		[MethodImpl (MethodImplOptions.Synchronized)]
		public new void set_OnCreate(Elrevia.Vcl.TNotifyEvent Value)
		{
			
			base.set_OnCreate(Value);
		}
		
		public new event Elrevia.Vcl.TNotifyEvent OnCreate {
			[MethodImpl (MethodImplOptions.Synchronized)]
			add {
				base.OnCreate += value;
			}
			[MethodImpl (MethodImplOptions.Synchronized)]
			remove {
				base.OnCreate -= value;
			}
		}
		
		/// <summary>
		/// Forces the class constructor of a7.CompTabControl to run before TabControl is first
		/// used.
		/// </summary>
		static TabControl()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(a7.CompTabControl).TypeHandle);
		}
		
		public TabControl() : base()
		{
		}
		
		public TabControl(TPlatformComponent AOwner) : base(AOwner)
		{
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class TabControlFactory : CustomRegion.CustomRegionTypeInfo
		{
			
			public static TabControlFactory Instance157;
			
			public TabControlFactory()
			{
				FInstanceTypeHandle = typeof(TabControl).TypeHandle;
				FClassParent = CustomRegion.CustomRegionTypeInfo.DefaultInstance;
			}
			
			/// <summary>
			/// Creates the shared factory instance first, then forces TabControl's static
			/// constructor to run.
			/// </summary>
			static TabControlFactory()
			{
				Instance157 = new TabControlFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TabControl).TypeHandle);
			}
			
			/// <summary>
			/// Creates a control without an owner; the overload below passes the owner to the base
			/// constructor.
			/// </summary>
			public override System.Object CreateInstance()
			{
				System.Object result = default(System.Object);
				
				result = new TabControl();
				
				return result;
			}
			
			public override System.Object CreateInstance(TPlatformComponent AOwner)
			{
				System.Object result = default(System.Object);
				
				result = new TabControl(AOwner);
				
				return result;
			}
		}
	}
}
