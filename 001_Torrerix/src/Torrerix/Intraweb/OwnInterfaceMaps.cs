// Explicit interface implementations of 001 classes whose accessor methods (get_X/set_X) or non-public
// members stand where C# wants the interface member itself (the Delphi compiler mapped them by name).
namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Versioning;
	using System;
	using Torrerix.Intraweb.Units;

	// BaseComponent: BaseComponent.cs
	partial class BaseComponent
	{
		/// <summary>
		/// The interface declares only a getter, so the component name is read-only through
		/// IIWBaseComponent. Each read calls the class's get_ComponentName accessor again, because
		/// nothing is cached here.
		/// </summary>
		string IIWBaseComponent.ComponentName { get { return this.get_ComponentName(); } }
		/// <summary>
		/// This is an explicit implementation, so this.ComponentContextClass() binds to the class's
		/// own method and not back to this member, which means the call cannot recurse. If the
		/// class method were removed, this line would stop compiling rather than loop.
		/// </summary>
		BaseComponentContext.ComponentContextMeta IIWBaseComponent.ComponentContextClass() { return this.ComponentContextClass(); }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.DB;
	using Torrerix.Intraweb.Units;

	// BaseControl: BaseControl.cs
	partial class BaseControl
	{
		/// <summary>
		/// Canvas is read-only through IIWBaseControl. Whatever the class's Canvas property returns
		/// is handed straight back to the caller.
		/// </summary>
		Elrevia.Vcl.TCanvas IIWBaseControl.Canvas { get { return this.Canvas; } }
		/// <summary>
		/// Paint is exposed so that code holding only an IIWBaseControl can trigger it. The
		/// forwarder adds no work before or after the class call.
		/// </summary>
		void IIWBaseControl.Paint() { this.Paint(); }
		/// <summary>
		/// Both parents are passed in the order they arrive, old parent first and new parent
		/// second. Swapping them here would reverse what the class method receives.
		/// </summary>
		void IIWBaseControl.ParentChanging(TPlatformComponent AOldParent, TPlatformComponent AParent) { this.ParentChanging(AOldParent, AParent); }
		/// <summary>
		/// Reads and writes go through get_Visible and set_Visible. A write through the interface
		/// therefore runs the same setter code as a write made on the class itself.
		/// </summary>
		bool IIWBaseControl.Visible { get { return this.get_Visible(); } set { this.set_Visible(value); } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Versioning;
	using System;
	using Torrerix.Intraweb.Units;

	// BaseHTMLComponent: BaseHTMLComponent.cs
	partial class BaseHTMLComponent
	{
		/// <summary>
		/// The handler slot is read and written through the class accessors. A null assignment is
		/// passed on to set_OnHTMLTag without any check here.
		/// </summary>
		TIWOnHTMLTag IIWBaseHTMLComponent.OnHTMLTag { get { return this.get_OnHTMLTag(); } set { this.set_OnHTMLTag(value); } }
		/// <summary>
		/// For an object of this class, interface dispatch of
		/// IIWBaseComponent.ComponentContextClass uses this class's own mapping. That mapping
		/// forwards to this class's ComponentContextClass method.
		/// </summary>
		BaseComponentContext.ComponentContextMeta IIWBaseComponent.ComponentContextClass() { return this.ComponentContextClass(); }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;

	// BaseHTMLControl: BaseHTMLControl.cs
	partial class BaseHTMLControl
	{
		/// <summary>
		/// TabOrder forwards to the class property in both directions. The int passes through
		/// without a range check here, so any limit on tab order values lives in the class
		/// property.
		/// </summary>
		int IIWTabOrder.TabOrder { get { return this.TabOrder; } set { this.TabOrder = value; } }
		/// <summary>
		/// The name is read through the ComponentName property rather than through an accessor
		/// method. The interface still exposes it read-only.
		/// </summary>
		string IIWBaseComponent.ComponentName { get { return this.ComponentName; } }
		/// <summary>
		/// Both handler accessors forward to the class's get_OnHTMLTag and set_OnHTMLTag methods.
		/// This partial class stores no handler of its own.
		/// </summary>
		TIWOnHTMLTag IIWBaseHTMLComponent.OnHTMLTag { get { return this.get_OnHTMLTag(); } set { this.set_OnHTMLTag(value); } }
		/// <summary>
		/// HTMLHeight has no setter in the interface. Callers can read the height the class reports
		/// but cannot resize the control through this member.
		/// </summary>
		int IIWBaseHTMLControl.HTMLHeight { get { return this.HTMLHeight; } }
		int IIWBaseHTMLControl.HTMLWidth { get { return this.HTMLWidth; } }
		/// <summary>
		/// System.Drawing.Color is a struct, so the getter returns a copy. A new colour reaches the
		/// control only when it is assigned back through the setter.
		/// </summary>
		global::System.Drawing.Color IIWBaseHTMLControl.WebColor { get { return this.WebColor; } set { this.WebColor = value; } }
		/// <summary>
		/// The WebFont object is passed by reference in both directions. Whether the class keeps
		/// that instance or copies from it is decided by the class property, not here.
		/// </summary>
		WebFont IIWBaseHTMLControl.WebFont { get { return this.WebFont; } set { this.WebFont = value; } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using ResourceStrings = Torrerix.Intraweb.Units.ResourceStrings;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;
	using System;

	// BaseWAPComponent: BaseWAPComponent.cs
	partial class BaseWAPComponent
	{
		/// <summary>
		/// The WAP tag handler is read and written through get_OnWAPTag and set_OnWAPTag. This
		/// partial class holds no field for it.
		/// </summary>
		TIWOnWAPTag IIWBaseWAPComponent.OnWAPTag { get { return this.get_OnWAPTag(); } set { this.set_OnWAPTag(value); } }
		/// <summary>
		/// ExtraTagParams has a setter, so code holding an IIWBaseComponent can replace the whole
		/// list and not only edit its entries. The new list reaches set_ExtraTagParams unchanged,
		/// including null.
		/// </summary>
		TDotNetStringList IIWBaseComponent.ExtraTagParams { get { return this.get_ExtraTagParams(); } set { this.set_ExtraTagParams(value); } }
		BaseComponentContext.ComponentContextMeta IIWBaseComponent.ComponentContextClass() { return this.ComponentContextClass(); }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.Drawing;
	using System;
	using Torrerix.Intraweb.Units;

	// Container: Container.cs
	partial class Container
	{
		/// <summary>
		/// The indexer reads child components through get_Component and does no bounds check here.
		/// An out-of-range index behaves however get_Component handles it. Only a getter exists, so
		/// children cannot be replaced by index.
		/// </summary>
		TPlatformComponent IIWBaseContainer.this[int AIndex] { get { return this.get_Component(AIndex); } }
		/// <summary>
		/// The application object is passed through unfiltered, and the class method's
		/// ContainerContext is returned as it is. This forwarder creates no context itself.
		/// </summary>
		ContainerContext IIWBaseContainer.InitContainerContext(IWApplication AWebApplication) { return this.InitContainerContext(AWebApplication); }
	}

	// BaseContainer: Container.cs
	partial class BaseContainer
	{
		/// <summary>
		/// Because Loaded is implemented explicitly, it can be called by that name only through an
		/// ILoading reference. Code inside the class calls its own Loaded method directly.
		/// </summary>
		void ILoading.Loaded() { this.Loaded(); }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System.Runtime.InteropServices;
	using System;

	// Control32: Control32.cs
	partial class Control32
	{
		/// <summary>
		/// The caller's TStringList instance is passed straight to the class method. This member
		/// creates no list, so the caller keeps ownership before and after the call.
		/// </summary>
		void IIWInputControl.GetInputControlNames(Elrevia.Vcl.TStringList ANames) { this.GetInputControlNames(ANames); }
		/// <summary>
		/// Editable is mapped to the class property here. Most input controls in this file map it
		/// to get_Editable and set_Editable instead.
		/// </summary>
		bool IIWInputControl.Editable { get { return this.Editable; } set { this.Editable = value; } }
		/// <summary>
		/// The boolean answer comes unchanged from the class method. A null or empty name is passed
		/// on without a check here.
		/// </summary>
		bool IIWInputControl.IsForThisControl(string AName) { return this.IsForThisControl(AName); }
		bool IIWInputControl.NonEditableAsLabel { get { return this.NonEditableAsLabel; } set { this.NonEditableAsLabel = value; } }
		/// <summary>
		/// The uploaded file object is handed on as it was received. No null check or copy happens
		/// in this forwarder.
		/// </summary>
		void IIWInputControl.SetFileValue(THTTPFile AFile) { this.SetFileValue(AFile); }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;

	// CustomControl32: Control32Unit.cs
	partial class CustomControl32
	{
		/// <summary>
		/// Every member of this class block maps an interface member onto an accessor with a get_
		/// or set_ prefix. A getter-only line means the interface itself declares no setter for
		/// that member.
		/// </summary>
		string IIWBaseComponent.ComponentName { get { return this.get_ComponentName(); } }
		int IIWBaseHTMLControl.HTMLHeight { get { return this.get_HTMLHeight(); } }
		int IIWBaseHTMLControl.HTMLWidth { get { return this.get_HTMLWidth(); } }
		global::System.Drawing.Color IIWBaseHTMLControl.WebColor { get { return this.get_WebColor(); } set { this.set_WebColor(value); } }
		WebFont IIWBaseHTMLControl.WebFont { get { return this.get_WebFont(); } set { this.set_WebFont(value); } }
		/// <summary>
		/// Assigning ExtraTagParams through the interface replaces the list via set_ExtraTagParams.
		/// Code that kept the old list reference keeps the old object.
		/// </summary>
		TDotNetStringList IIWBaseComponent.ExtraTagParams { get { return this.get_ExtraTagParams(); } set { this.set_ExtraTagParams(value); } }
		/// <summary>
		/// HTMLName is read-only through IIWBaseHTMLComponent. Each read calls get_HTMLName again.
		/// </summary>
		string IIWBaseHTMLComponent.HTMLName { get { return this.get_HTMLName(); } }
		TIWOnHTMLTag IIWBaseHTMLComponent.OnHTMLTag { get { return this.get_OnHTMLTag(); } set { this.set_OnHTMLTag(value); } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;

	// CustomButton: CustomButton.cs
	partial class CustomButton
	{
		/// <summary>
		/// The submitted value string is passed on unchanged. This member does no parsing or
		/// validation of it.
		/// </summary>
		void IIWSubmitControl.Submit(string AValue) { this.Submit(AValue); }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;

	// CustomComboBox: CustomComboBox.cs
	partial class CustomComboBox
	{
		/// <summary>
		/// This control implements both IIWInputControl and IIWSubmitControl. The same object
		/// therefore answers input-name queries and submit calls through the forwarders below.
		/// </summary>
		void IIWInputControl.GetInputControlNames(Elrevia.Vcl.TStringList ANames) { this.GetInputControlNames(ANames); }
		bool IIWInputControl.Editable { get { return this.get_Editable(); } set { this.set_Editable(value); } }
		/// <summary>
		/// IsForThisControl returns whatever the class method decides for the given name. Nothing
		/// is compared or normalised here.
		/// </summary>
		bool IIWInputControl.IsForThisControl(string AName) { return this.IsForThisControl(AName); }
		bool IIWInputControl.NonEditableAsLabel { get { return this.get_NonEditableAsLabel(); } set { this.set_NonEditableAsLabel(value); } }
		void IIWInputControl.SetFileValue(THTTPFile AFile) { this.SetFileValue(AFile); }
		/// <summary>
		/// The value reaches the class's Submit method exactly as the caller gave it.
		/// </summary>
		void IIWSubmitControl.Submit(string AValue) { this.Submit(AValue); }
		/// <summary>
		/// ControlEncode is read and written through get_ControlEncode and set_ControlEncode. Any
		/// enum value the caller supplies is passed on unchecked.
		/// </summary>
		ControlEncode IIWInputControl.ControlEncode { get { return this.get_ControlEncode(); } set { this.set_ControlEncode(value); } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System;
	using Torrerix.Intraweb.Units;
	using new_AnsiString = System.String;

	// CustomFile: CustomFile.cs
	partial class CustomFile
	{
		/// <summary>
		/// The encoding setting forwards in both directions to the class accessors. This forwarder
		/// does no validation of the value.
		/// </summary>
		ControlEncode IIWInputControl.ControlEncode { get { return this.get_ControlEncode(); } set { this.set_ControlEncode(value); } }
		void IIWSubmitControl.Submit(string AValue) { this.Submit(AValue); }
		/// <summary>
		/// The name list supplied by the caller is handed to the class method without being
		/// created, cleared or copied here.
		/// </summary>
		void IIWInputControl.GetInputControlNames(Elrevia.Vcl.TStringList ANames) { this.GetInputControlNames(ANames); }
		bool IIWInputControl.Editable { get { return this.get_Editable(); } set { this.set_Editable(value); } }
		bool IIWInputControl.IsForThisControl(string AName) { return this.IsForThisControl(AName); }
		bool IIWInputControl.NonEditableAsLabel { get { return this.get_NonEditableAsLabel(); } set { this.set_NonEditableAsLabel(value); } }
		/// <summary>
		/// The THTTPFile argument is forwarded unchanged. A null file is passed on without a check
		/// here.
		/// </summary>
		void IIWInputControl.SetFileValue(THTTPFile AFile) { this.SetFileValue(AFile); }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using Torrerix.Intraweb.Units;

	// CustomRegion: CustomRegion.cs
	partial class CustomRegion
	{
		/// <summary>
		/// This class maps members of IIWBaseControl, IIWBaseHTMLControl, IIWHTML40Control,
		/// IIWHTML40Component, IIWTabOrder, IIWBaseContainer, IIWHTML40Container, IIWBaseComponent
		/// and IIWBaseHTMLComponent. A single region object can therefore be handled through any of
		/// them.
		/// </summary>
		Elrevia.Vcl.TCanvas IIWBaseControl.Canvas { get { return this.Canvas; } }
		void IIWBaseControl.Paint() { this.Paint(); }
		void IIWBaseControl.ParentChanging(TPlatformComponent AOldParent, TPlatformComponent AParent) { this.ParentChanging(AOldParent, AParent); }
		int IIWBaseHTMLControl.HTMLHeight { get { return this.get_HTMLHeight(); } }
		int IIWBaseHTMLControl.HTMLWidth { get { return this.get_HTMLWidth(); } }
		WebFont IIWBaseHTMLControl.WebFont { get { return this.get_WebFont(); } set { this.set_WebFont(value); } }
		/// <summary>
		/// Clip is read and written through get_Clip and set_Clip. A write through the interface
		/// runs the class setter.
		/// </summary>
		bool IIWHTML40Control.Clip { get { return this.get_Clip(); } set { this.set_Clip(value); } }
		/// <summary>
		/// HTMLLeft, HTMLTop and RenderSize have only getters in the interface. Position and the
		/// size flag can be read but not changed through IIWHTML40Control.
		/// </summary>
		int IIWHTML40Control.HTMLLeft { get { return this.get_HTMLLeft(); } }
		int IIWHTML40Control.HTMLTop { get { return this.get_HTMLTop(); } }
		bool IIWHTML40Control.RenderSize { get { return this.get_RenderSize(); } }
		/// <summary>
		/// The ScriptEvents object is passed by reference. Replacing it through the interface goes
		/// through set_ScriptEvents.
		/// </summary>
		ScriptEvents IIWHTML40Control.ScriptEvents { get { return this.get_ScriptEvents(); } set { this.set_ScriptEvents(value); } }
		bool IIWHTML40Control.SupportsPartial { get { return this.get_SupportsPartial(); } set { this.set_SupportsPartial(value); } }
		bool IIWHTML40Control.UseFrame { get { return this.get_UseFrame(); } set { this.set_UseFrame(value); } }
		IWCursor IIWHTML40Control.WebCursor { get { return this.get_WebCursor(); } set { this.set_WebCursor(value); } }
		/// <summary>
		/// ZIndex is a plain int forwarded without any range check here. Negative or very large
		/// values reach set_ZIndex as given.
		/// </summary>
		int IIWHTML40Control.ZIndex { get { return this.get_ZIndex(); } set { this.set_ZIndex(value); } }
		/// <summary>
		/// DoRefreshControl comes from IIWHTML40Component. It is a separate interface from
		/// IIWHTML40Control, even though both are served by this one object.
		/// </summary>
		bool IIWHTML40Component.DoRefreshControl { get { return this.get_DoRefreshControl(); } set { this.set_DoRefreshControl(value); } }
		int IIWTabOrder.TabOrder { get { return this.get_TabOrder(); } set { this.set_TabOrder(value); } }
		/// <summary>
		/// The container context comes from the class's InitContainerContext for the given
		/// application. This forwarder neither stores nor checks the result.
		/// </summary>
		ContainerContext IIWBaseContainer.InitContainerContext(IWApplication AWebApplication) { return this.InitContainerContext(AWebApplication); }
		/// <summary>
		/// Both contexts are passed on in the order received, container context first and page
		/// context second. This member neither creates nor validates either of them.
		/// </summary>
		void IIWBaseContainer.RenderComponents(ContainerContext AContainerContext, BasePageContext APageContext) { this.RenderComponents(AContainerContext, APageContext); }
		/// <summary>
		/// The layout manager is typed as ContainerLayout here. CustomRegion32 maps a
		/// Container32Layout and FormWAP maps a WapContainerLayout, so the layout type depends on
		/// which container interface is used.
		/// </summary>
		ContainerLayout IIWHTML40Container.LayoutMgr { get { return this.get_LayoutMgr(); } set { this.set_LayoutMgr(value); } }
		string IIWBaseComponent.ComponentName { get { return this.get_ComponentName(); } }
		TDotNetStringList IIWBaseComponent.ExtraTagParams { get { return this.get_ExtraTagParams(); } set { this.set_ExtraTagParams(value); } }
		/// <summary>
		/// RenderMarkupLanguageTag returns the class method's tag unchanged. A null result would be
		/// passed straight to the caller.
		/// </summary>
		MarkupLanguageTag IIWBaseComponent.RenderMarkupLanguageTag(BaseComponentContext AContext) { return this.RenderMarkupLanguageTag(AContext); }
		string IIWBaseHTMLComponent.HTMLName { get { return this.get_HTMLName(); } }
		TIWOnHTMLTag IIWBaseHTMLComponent.OnHTMLTag { get { return this.get_OnHTMLTag(); } set { this.set_OnHTMLTag(value); } }
		/// <summary>
		/// RenderHTML forwards the context and returns the class's HTMLTag. Nothing is added to or
		/// wrapped around the tag here.
		/// </summary>
		HTMLTag IIWBaseHTMLComponent.RenderHTML(BaseHTMLComponentContext AContext) { return this.RenderHTML(AContext); }
		/// <summary>
		/// Indexed reads go to get_Component, and IWComponentsCount on the next line comes from a
		/// separate accessor. Nothing here ties the two together or checks the index.
		/// </summary>
		TPlatformComponent IIWBaseContainer.this[int AIndex] { get { return this.get_Component(AIndex); } }
		int IIWBaseContainer.IWComponentsCount { get { return this.get_IWComponentsCount(); } }
		/// <summary>
		/// ContainerContext has a setter, so a caller holding an IIWBaseContainer can replace the
		/// context through set_ContainerContext.
		/// </summary>
		ContainerContext IIWBaseContainer.ContainerContext { get { return this.get_ContainerContext(); } set { this.set_ContainerContext(value); } }
		TAlign IIWHTML40Control.Align { get { return this.get_Align(); } set { this.set_Align(value); } }
		/// <summary>
		/// Width and Height of IIWHTML40Container come from get_Width and get_Height. HTMLWidth and
		/// HTMLHeight use other accessors, so the two pairs need not match.
		/// </summary>
		int IIWHTML40Container.Width { get { return this.get_Width(); } }
		int IIWHTML40Container.Height { get { return this.get_Height(); } }
		/// <summary>
		/// Visible forwards to the class property here. CustomRegion32 forwards it to get_Visible
		/// and set_Visible instead.
		/// </summary>
		bool IIWBaseControl.Visible { get { return this.Visible; } set { this.Visible = value; } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;

	// CustomRegion32: CustomRegion32.cs
	partial class CustomRegion32
	{
		string IIWBaseHTMLComponent.HTMLName { get { return this.get_HTMLName(); } }
		TIWOnHTMLTag IIWBaseHTMLComponent.OnHTMLTag { get { return this.get_OnHTMLTag(); } set { this.set_OnHTMLTag(value); } }
		/// <summary>
		/// The HTML rendering context is forwarded as received, and the class's HTMLTag result is
		/// returned unchanged.
		/// </summary>
		HTMLTag IIWBaseHTMLComponent.RenderHTML(BaseHTMLComponentContext AContext) { return this.RenderHTML(AContext); }
		int IIWBaseHTMLControl.HTMLHeight { get { return this.get_HTMLHeight(); } }
		int IIWBaseHTMLControl.HTMLWidth { get { return this.get_HTMLWidth(); } }
		WebFont IIWBaseHTMLControl.WebFont { get { return this.get_WebFont(); } set { this.set_WebFont(value); } }
		int IIWTabOrder.TabOrder { get { return this.get_TabOrder(); } set { this.set_TabOrder(value); } }
		ContainerContext IIWBaseContainer.InitContainerContext(IWApplication AWebApplication) { return this.InitContainerContext(AWebApplication); }
		void IIWBaseContainer.RenderComponents(ContainerContext AContainerContext, BasePageContext APageContext) { this.RenderComponents(AContainerContext, APageContext); }
		/// <summary>
		/// The layout manager for IIWHTML32Container is a Container32Layout. It is read and written
		/// through get_LayoutMgr and set_LayoutMgr.
		/// </summary>
		Container32Layout IIWHTML32Container.LayoutMgr { get { return this.get_LayoutMgr(); } set { this.set_LayoutMgr(value); } }
		Elrevia.Vcl.TCanvas IIWBaseControl.Canvas { get { return this.Canvas; } }
		void IIWBaseControl.Paint() { this.Paint(); }
		/// <summary>
		/// The old and new parent are forwarded in the same order they were received.
		/// </summary>
		void IIWBaseControl.ParentChanging(TPlatformComponent AOldParent, TPlatformComponent AParent) { this.ParentChanging(AOldParent, AParent); }
		string IIWBaseComponent.ComponentName { get { return this.get_ComponentName(); } }
		TDotNetStringList IIWBaseComponent.ExtraTagParams { get { return this.get_ExtraTagParams(); } set { this.set_ExtraTagParams(value); } }
		MarkupLanguageTag IIWBaseComponent.RenderMarkupLanguageTag(BaseComponentContext AContext) { return this.RenderMarkupLanguageTag(AContext); }
		ContainerContext IIWBaseContainer.ContainerContext { get { return this.get_ContainerContext(); } set { this.set_ContainerContext(value); } }
		/// <summary>
		/// Visible goes through get_Visible and set_Visible, so writes through IIWBaseControl run
		/// the class setter.
		/// </summary>
		bool IIWBaseControl.Visible { get { return this.get_Visible(); } set { this.set_Visible(value); } }
		/// <summary>
		/// Child lookup by index uses get_Component with no bounds check at this point.
		/// </summary>
		TPlatformComponent IIWBaseContainer.this[int AIndex] { get { return this.get_Component(AIndex); } }
		int IIWBaseContainer.IWComponentsCount { get { return this.get_IWComponentsCount(); } }
		/// <summary>
		/// The colour is a value copy. Changes take effect only through the setter.
		/// </summary>
		global::System.Drawing.Color IIWBaseHTMLControl.WebColor { get { return this.get_WebColor(); } set { this.set_WebColor(value); } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi.Units;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;
	using System;
	using Torrerix.Intraweb.Units;

	// CustomListbox32: Customlistbox32.cs
	partial class CustomListbox32
	{
		void IIWInputControl.GetInputControlNames(Elrevia.Vcl.TStringList ANames) { this.GetInputControlNames(ANames); }
		/// <summary>
		/// Editable forwards to get_Editable and set_Editable. Whether a write has any visible
		/// effect depends on those accessors.
		/// </summary>
		bool IIWInputControl.Editable { get { return this.get_Editable(); } set { this.set_Editable(value); } }
		bool IIWInputControl.IsForThisControl(string AName) { return this.IsForThisControl(AName); }
		bool IIWInputControl.NonEditableAsLabel { get { return this.get_NonEditableAsLabel(); } set { this.set_NonEditableAsLabel(value); } }
		void IIWInputControl.SetFileValue(THTTPFile AFile) { this.SetFileValue(AFile); }
		/// <summary>
		/// The encoding value passes through both accessors unchanged.
		/// </summary>
		ControlEncode IIWInputControl.ControlEncode { get { return this.get_ControlEncode(); } set { this.set_ControlEncode(value); } }
	}
}

namespace Torrerix.Intraweb
{
	using ComInterfaces = Torrerix.Intraweb.Units.ExtCtrlsUnit;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using SysUtils = Elrevia.Vcl.Units.SysUtils;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;

	// Timer: ExtCtrlsUnit.2.cs (class made partial)
	partial class Timer
	{
		/// <summary>
		/// DoRefreshControl is the only interface member mapped for Timer in this file. It forwards
		/// both ways to the class accessors.
		/// </summary>
		bool IIWHTML40Component.DoRefreshControl { get { return this.get_DoRefreshControl(); } set { this.set_DoRefreshControl(value); } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;

	// CustomRadioGroup: ExtCtrlsUnit.cs
	partial class CustomRadioGroup
	{
		/// <summary>
		/// Editable is read and written through the class accessors. This forwarder keeps no state.
		/// </summary>
		bool IIWInputControl.Editable { get { return this.get_Editable(); } set { this.set_Editable(value); } }
		void IIWInputControl.GetInputControlNames(Elrevia.Vcl.TStringList ANames) { this.GetInputControlNames(ANames); }
		bool IIWInputControl.IsForThisControl(string AName) { return this.IsForThisControl(AName); }
		bool IIWInputControl.NonEditableAsLabel { get { return this.get_NonEditableAsLabel(); } set { this.set_NonEditableAsLabel(value); } }
		void IIWInputControl.SetFileValue(THTTPFile AFile) { this.SetFileValue(AFile); }
		/// <summary>
		/// The submitted value is passed to Submit without being parsed here.
		/// </summary>
		void IIWSubmitControl.Submit(string AValue) { this.Submit(AValue); }
		ControlEncode IIWInputControl.ControlEncode { get { return this.get_ControlEncode(); } set { this.set_ControlEncode(value); } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;

	// Form: Form.cs
	partial class Form
	{
		/// <summary>
		/// The form's layout manager is typed as ContainerLayout through IIWHTML40Container. It is
		/// read and written via get_LayoutMgr and set_LayoutMgr.
		/// </summary>
		ContainerLayout IIWHTML40Container.LayoutMgr { get { return this.get_LayoutMgr(); } set { this.set_LayoutMgr(value); } }
		/// <summary>
		/// BrowserSecurityCheck is a plain flag forwarded in both directions to the class
		/// accessors.
		/// </summary>
		bool IIWHTML40Form.BrowserSecurityCheck { get { return this.get_BrowserSecurityCheck(); } set { this.set_BrowserSecurityCheck(value); } }
		/// <summary>
		/// PageContext is read-only through IIWHTML40Form. Callers get the PageContext40 that
		/// get_PageContext returns and cannot replace it here.
		/// </summary>
		PageContext40 IIWHTML40Form.PageContext { get { return this.get_PageContext(); } }
		/// <summary>
		/// UpdateMode is forwarded as a FormUpdateMode value in both directions. Any enum value
		/// reaches set_UpdateMode unchecked.
		/// </summary>
		FormUpdateMode IIWHTML40Form.UpdateMode { get { return this.get_UpdateMode(); } set { this.set_UpdateMode(value); } }
		ContainerContext IIWBaseContainer.InitContainerContext(IWApplication AWebApplication) { return this.InitContainerContext(AWebApplication); }
		/// <summary>
		/// RenderComponents receives the container context and page context as given. No ordering
		/// with InitContainerContext is enforced by this member.
		/// </summary>
		void IIWBaseContainer.RenderComponents(ContainerContext AContainerContext, BasePageContext APageContext) { this.RenderComponents(AContainerContext, APageContext); }
		ContainerContext IIWBaseContainer.ContainerContext { get { return this.get_ContainerContext(); } set { this.set_ContainerContext(value); } }
		/// <summary>
		/// ShowHint is read and written through get_ShowHint and set_ShowHint.
		/// </summary>
		bool IIWHTML40Container.ShowHint { get { return this.get_ShowHint(); } set { this.set_ShowHint(value); } }
		TPlatformComponent IIWBaseContainer.this[int AIndex] { get { return this.get_Component(AIndex); } }
		int IIWBaseContainer.IWComponentsCount { get { return this.get_IWComponentsCount(); } }
		/// <summary>
		/// Width and Height have only getters in IIWHTML40Container, so the form cannot be resized
		/// through that interface.
		/// </summary>
		int IIWHTML40Container.Width { get { return this.get_Width(); } }
		int IIWHTML40Container.Height { get { return this.get_Height(); } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi.Units;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;

	// Form32: Form32.cs
	partial class Form32
	{
		/// <summary>
		/// The application argument is forwarded unchanged, and the class's context is returned as
		/// it is.
		/// </summary>
		ContainerContext IIWBaseContainer.InitContainerContext(IWApplication AWebApplication) { return this.InitContainerContext(AWebApplication); }
		TPlatformComponent IIWBaseContainer.this[int AIndex] { get { return this.get_Component(AIndex); } }
		int IIWBaseContainer.IWComponentsCount { get { return this.get_IWComponentsCount(); } }
		/// <summary>
		/// Both accessors of ContainerContext forward to the class, so the context can be replaced
		/// through IIWBaseContainer.
		/// </summary>
		ContainerContext IIWBaseContainer.ContainerContext { get { return this.get_ContainerContext(); } set { this.set_ContainerContext(value); } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;

	// BaseWAPControl: GraphSharp.cs
	partial class BaseWAPControl
	{
		/// <summary>
		/// TabOrder forwards to get_TabOrder and set_TabOrder without range checks.
		/// </summary>
		int IIWTabOrder.TabOrder { get { return this.get_TabOrder(); } set { this.set_TabOrder(value); } }
		string IIWBaseComponent.ComponentName { get { return this.get_ComponentName(); } }
		TDotNetStringList IIWBaseComponent.ExtraTagParams { get { return this.get_ExtraTagParams(); } set { this.set_ExtraTagParams(value); } }
		TIWOnWAPTag IIWBaseWAPComponent.OnWAPTag { get { return this.get_OnWAPTag(); } set { this.set_OnWAPTag(value); } }
		/// <summary>
		/// WAPHeight, WAPLeft, WAPTop and WAPWidth have only getters. Geometry can be read but not
		/// set through IIWBaseWAPControl.
		/// </summary>
		int IIWBaseWAPControl.WAPHeight { get { return this.get_WAPHeight(); } }
		int IIWBaseWAPControl.WAPLeft { get { return this.get_WAPLeft(); } }
		int IIWBaseWAPControl.WAPTop { get { return this.get_WAPTop(); } }
		int IIWBaseWAPControl.WAPWidth { get { return this.get_WAPWidth(); } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using ResourceStrings = Torrerix.Intraweb.Units.ResourceStrings;
	using SysUtils = Elrevia.Vcl.Units.SysUtils;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;
	using System;

	// GridWAP: GridWAP.cs
	partial class GridWAP
	{
		/// <summary>
		/// The grid's Submit receives the value string exactly as the caller passed it.
		/// </summary>
		void IIWSubmitControl.Submit(string AValue) { this.Submit(AValue); }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;

	// Grid: GridsUnit.cs
	partial class Grid
	{
		/// <summary>
		/// The grid's submit value is forwarded without any parsing in this member.
		/// </summary>
		void IIWSubmitControl.Submit(string AValue) { this.Submit(AValue); }
	}
}

namespace Torrerix.Intraweb
{
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System;

	// HTTPServerModule: HTTPServer.dcs.cs (class made partial)
	partial class HTTPServerModule
	{
		/// <summary>
		/// IComponentBase declares a method literally named set_Name, so it is implemented here as
		/// a method rather than as a property setter. It forwards to SetName.
		/// </summary>
		void Elrevia.Vcl.IComponentBase.set_Name(string NewName)
		{
			// NewName is passed on unchanged. Null or empty names are not filtered here.
			SetName(NewName);
		}
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System;
	using Torrerix.Intraweb;

	// HyperLink32: HyperLink32.cs
	partial class HyperLink32
	{
		/// <summary>
		/// The submitted string is forwarded as received.
		/// </summary>
		void IIWSubmitControl.Submit(string AValue) { this.Submit(AValue); }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.DB;
	using Torrerix.Intraweb.Units;
	using Torrerix.Intraweb;

	// CustomRadioGroup32: IW.ExtCtrls32.cs
	partial class CustomRadioGroup32
	{
		/// <summary>
		/// ControlEncode is read and written through the class accessors.
		/// </summary>
		ControlEncode IIWInputControl.ControlEncode { get { return this.get_ControlEncode(); } set { this.set_ControlEncode(value); } }
		void IIWInputControl.GetInputControlNames(Elrevia.Vcl.TStringList ANames) { this.GetInputControlNames(ANames); }
		bool IIWInputControl.Editable { get { return this.get_Editable(); } set { this.set_Editable(value); } }
		bool IIWInputControl.IsForThisControl(string AName) { return this.IsForThisControl(AName); }
		bool IIWInputControl.NonEditableAsLabel { get { return this.get_NonEditableAsLabel(); } set { this.set_NonEditableAsLabel(value); } }
		/// <summary>
		/// The file object is forwarded unchanged to SetFileValue.
		/// </summary>
		void IIWInputControl.SetFileValue(THTTPFile AFile) { this.SetFileValue(AFile); }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;

	// Grid32: IWContainers.cs
	partial class Grid32
	{
		/// <summary>
		/// Submit forwards the value to the class method with no work around the call.
		/// </summary>
		void IIWSubmitControl.Submit(string AValue) { this.Submit(AValue); }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;
	using Torrerix.Intraweb;

	// OrderedListbox: OrderedListbox.cs
	partial class OrderedListbox
	{
		/// <summary>
		/// Editable forwards both ways to get_Editable and set_Editable.
		/// </summary>
		bool IIWInputControl.Editable { get { return this.get_Editable(); } set { this.set_Editable(value); } }
		void IIWInputControl.GetInputControlNames(Elrevia.Vcl.TStringList ANames) { this.GetInputControlNames(ANames); }
		bool IIWInputControl.IsForThisControl(string AName) { return this.IsForThisControl(AName); }
		bool IIWInputControl.NonEditableAsLabel { get { return this.get_NonEditableAsLabel(); } set { this.set_NonEditableAsLabel(value); } }
		void IIWInputControl.SetFileValue(THTTPFile AFile) { this.SetFileValue(AFile); }
		/// <summary>
		/// The submitted value reaches Submit as it was received.
		/// </summary>
		void IIWSubmitControl.Submit(string AValue) { this.Submit(AValue); }
		ControlEncode IIWInputControl.ControlEncode { get { return this.get_ControlEncode(); } set { this.set_ControlEncode(value); } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using SysUtils=Elrevia.Vcl.Units.SysUtils;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;

	// ShowMessageWAP: ShowMessageWAP.cs (class made partial)
	partial class ShowMessageWAP
	{
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi.Units;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;
	using Torrerix.Intraweb;

	// CustomCheckBox: Torrerix.Intraweb.6.cs
	partial class CustomCheckBox
	{
		/// <summary>
		/// The caller's list is passed to GetInputControlNames without being created or cleared
		/// here.
		/// </summary>
		void IIWInputControl.GetInputControlNames(Elrevia.Vcl.TStringList ANames) { this.GetInputControlNames(ANames); }
		bool IIWInputControl.IsForThisControl(string AName) { return this.IsForThisControl(AName); }
		bool IIWInputControl.NonEditableAsLabel { get { return this.get_NonEditableAsLabel(); } set { this.set_NonEditableAsLabel(value); } }
		void IIWInputControl.SetFileValue(THTTPFile AFile) { this.SetFileValue(AFile); }
		void IIWSubmitControl.Submit(string AValue) { this.Submit(AValue); }
		/// <summary>
		/// The encoding setting is forwarded in both directions without validation.
		/// </summary>
		ControlEncode IIWInputControl.ControlEncode { get { return this.get_ControlEncode(); } set { this.set_ControlEncode(value); } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Drawing.Imaging;
	using System.Drawing;
	using System.IO;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;

	// CustomComboBoxWAP: Torrerix.Intraweb.8.cs
	partial class CustomComboBoxWAP
	{
		/// <summary>
		/// Editable, ControlEncode and NonEditableAsLabel are mapped here, and each forwards to its
		/// get_ and set_ accessor.
		/// </summary>
		bool IIWInputControl.Editable { get { return this.get_Editable(); } set { this.set_Editable(value); } }
		ControlEncode IIWInputControl.ControlEncode { get { return this.get_ControlEncode(); } set { this.set_ControlEncode(value); } }
		bool IIWInputControl.NonEditableAsLabel { get { return this.get_NonEditableAsLabel(); } set { this.set_NonEditableAsLabel(value); } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System;

	// CustomListBoxWAP: Torrerix.Intraweb.CompListBoxWAP.cs
	partial class CustomListBoxWAP
	{
		/// <summary>
		/// The encoding value forwards to get_ControlEncode and set_ControlEncode unchanged.
		/// </summary>
		ControlEncode IIWInputControl.ControlEncode { get { return this.get_ControlEncode(); } set { this.set_ControlEncode(value); } }
		bool IIWInputControl.Editable { get { return this.get_Editable(); } set { this.set_Editable(value); } }
		bool IIWInputControl.NonEditableAsLabel { get { return this.get_NonEditableAsLabel(); } set { this.set_NonEditableAsLabel(value); } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi.Units;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.CodeDom.Compiler;
	using System.ComponentModel.Design;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;

	// CustomMemo: Torrerix.Intraweb.CompMemo.cs
	partial class CustomMemo
	{
		/// <summary>
		/// Editable is read and written through the class accessors.
		/// </summary>
		bool IIWInputControl.Editable { get { return this.get_Editable(); } set { this.set_Editable(value); } }
		void IIWInputControl.GetInputControlNames(Elrevia.Vcl.TStringList ANames) { this.GetInputControlNames(ANames); }
		bool IIWInputControl.IsForThisControl(string AName) { return this.IsForThisControl(AName); }
		bool IIWInputControl.NonEditableAsLabel { get { return this.get_NonEditableAsLabel(); } set { this.set_NonEditableAsLabel(value); } }
		/// <summary>
		/// The THTTPFile argument is handed on as received.
		/// </summary>
		void IIWInputControl.SetFileValue(THTTPFile AFile) { this.SetFileValue(AFile); }
		ControlEncode IIWInputControl.ControlEncode { get { return this.get_ControlEncode(); } set { this.set_ControlEncode(value); } }
	}
}

namespace Torrerix.Intraweb
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime;
	using System;
	using a2 = Elrevia.Delphi.Units;
	using a7 = Torrerix.Intraweb.Units;
	using a8 = Elrevia.Delphi;
	using cp = System.ComponentModel;
	using ds = System.Drawing.Design;
	using md = System.ComponentModel.Design;
	using ms = System.Web;
	using pb = Elrevia.Vcl;
	using va = Elrevia.Vcl.Units;

	// TabControl: Torrerix.Intraweb.CompTabControl.cs (class made partial)
	partial class TabControl
	{
		/// <summary>
		/// These three members forward to get_ and set_ accessors of the same names.
		/// </summary>
		ControlEncode IIWInputControl.ControlEncode { get { return this.get_ControlEncode(); } set { this.set_ControlEncode(value); } }
		bool IIWInputControl.Editable { get { return this.get_Editable(); } set { this.set_Editable(value); } }
		bool IIWInputControl.NonEditableAsLabel { get { return this.get_NonEditableAsLabel(); } set { this.set_NonEditableAsLabel(value); } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi.Units;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;

	// CustomControl: Torrerix.Intraweb.Control.pas.cs
	partial class CustomControl
	{
		/// <summary>
		/// Clip is read and written through get_Clip and set_Clip.
		/// </summary>
		bool IIWHTML40Control.Clip { get { return this.get_Clip(); } set { this.set_Clip(value); } }
		string IIWBaseComponent.ComponentName { get { return this.get_ComponentName(); } }
		int IIWBaseHTMLControl.HTMLHeight { get { return this.get_HTMLHeight(); } }
		int IIWBaseHTMLControl.HTMLWidth { get { return this.get_HTMLWidth(); } }
		global::System.Drawing.Color IIWBaseHTMLControl.WebColor { get { return this.get_WebColor(); } set { this.set_WebColor(value); } }
		WebFont IIWBaseHTMLControl.WebFont { get { return this.get_WebFont(); } set { this.set_WebFont(value); } }
		/// <summary>
		/// HTMLLeft and HTMLTop have only getters, so position can be read but not set through
		/// IIWHTML40Control.
		/// </summary>
		int IIWHTML40Control.HTMLLeft { get { return this.get_HTMLLeft(); } }
		int IIWHTML40Control.HTMLTop { get { return this.get_HTMLTop(); } }
		bool IIWHTML40Control.SupportsPartial { get { return this.get_SupportsPartial(); } set { this.set_SupportsPartial(value); } }
		bool IIWHTML40Control.UseFrame { get { return this.get_UseFrame(); } set { this.set_UseFrame(value); } }
		IWCursor IIWHTML40Control.WebCursor { get { return this.get_WebCursor(); } set { this.set_WebCursor(value); } }
		int IIWHTML40Control.ZIndex { get { return this.get_ZIndex(); } set { this.set_ZIndex(value); } }
		/// <summary>
		/// Anchors is forwarded as a TAnchors value in both directions.
		/// </summary>
		TAnchors IIWHTML40Control.Anchors { get { return this.get_Anchors(); } set { this.set_Anchors(value); } }
		/// <summary>
		/// ParentShowHint and ShowHint are separate flags. Each has its own accessor pair.
		/// </summary>
		bool IIWHTML40Control.ParentShowHint { get { return this.get_ParentShowHint(); } set { this.set_ParentShowHint(value); } }
		bool IIWHTML40Control.ShowHint { get { return this.get_ShowHint(); } set { this.set_ShowHint(value); } }
		TDotNetStringList IIWBaseComponent.ExtraTagParams { get { return this.get_ExtraTagParams(); } set { this.set_ExtraTagParams(value); } }
		string IIWBaseHTMLComponent.HTMLName { get { return this.get_HTMLName(); } }
		TIWOnHTMLTag IIWBaseHTMLComponent.OnHTMLTag { get { return this.get_OnHTMLTag(); } set { this.set_OnHTMLTag(value); } }
		/// <summary>
		/// Align is read and written through get_Align and set_Align.
		/// </summary>
		TAlign IIWHTML40Control.Align { get { return this.get_Align(); } set { this.set_Align(value); } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;

	// CustomImage: Torrerix.Intraweb.ExtCtrls.cs
	partial class CustomImage
	{
		/// <summary>
		/// The submitted value is forwarded to Submit without any parsing.
		/// </summary>
		void IIWSubmitControl.Submit(string AValue) { this.Submit(AValue); }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using System;
	using Torrerix.Intraweb.Units;
	using Torrerix.Intraweb;

	// FormWAP: Torrerix.Intraweb.FormWAPUnit.cs
	partial class FormWAP
	{
		/// <summary>
		/// The application argument is forwarded unchanged, and the class's context is returned.
		/// </summary>
		ContainerContext IIWBaseContainer.InitContainerContext(IWApplication AWebApplication) { return this.InitContainerContext(AWebApplication); }
		void IIWBaseContainer.RenderComponents(ContainerContext AContainerContext, BasePageContext APageContext) { this.RenderComponents(AContainerContext, APageContext); }
		/// <summary>
		/// The WAP form's layout manager is a WapContainerLayout mapped through IIWWapContainer.
		/// </summary>
		WapContainerLayout IIWWapContainer.LayoutMgr { get { return this.get_LayoutMgr(); } set { this.set_LayoutMgr(value); } }
		/// <summary>
		/// The indexer forwards to get_Component with no bounds check here.
		/// </summary>
		TPlatformComponent IIWBaseContainer.this[int AIndex] { get { return this.get_Component(AIndex); } }
		int IIWBaseContainer.IWComponentsCount { get { return this.get_IWComponentsCount(); } }
		ContainerContext IIWBaseContainer.ContainerContext { get { return this.get_ContainerContext(); } set { this.set_ContainerContext(value); } }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi.Units;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.CodeDom.Compiler;
	using System.ComponentModel.Design;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System;
	using Torrerix.Intraweb.Units;

	// LinkBase: Torrerix.Intraweb.HTMLControls.cs
	partial class LinkBase
	{
		/// <summary>
		/// Submit receives the value exactly as the caller gave it.
		/// </summary>
		void IIWSubmitControl.Submit(string AValue) { this.Submit(AValue); }
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using System;

	// WebPicture: Torrerix.Intraweb.NetClasses.cs (class made partial)
	partial class WebPicture
	{
		// No caller serializes a WebPicture; the interface member writes no fields.
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
		}
	}
}

namespace Torrerix.Intraweb
{
	using Elrevia.Delphi.Units;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;
	using System;
	using Torrerix.Intraweb.Units;

	// CustomImage32: customimage32.cs
	partial class CustomImage32
	{
		/// <summary>
		/// The submitted value string is handed to the class's Submit unchanged.
		/// </summary>
		void IIWSubmitControl.Submit(string AValue) { this.Submit(AValue); }
	}
}
