/*
 * Shared enumerations and component interfaces for Torrerix.Intraweb. The enums are byte or ushort
 * backed, and every one that is not a flag set starts at zero, so its first member is the default;
 * several give one value more than one name. Browsers and FontStyles are flag sets whose element
 * types, named by TSetElementType, are Browser and FontStyle, each flag being 1 shifted left by
 * the matching element's value. The interfaces form two trees, IIWBaseComponent under the HTML and
 * WAP component and control interfaces and IIWBaseContainer under the container and form
 * interfaces, while IIWBaseControl and several small interfaces stand alone.
 */
using System;
using System.Drawing.Design;
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
	
	#region AppType
	/// <summary>
	/// Five sequential values; atStandAlone, at 0, is the default.
	/// </summary>
	public enum AppType : byte
	{
		atStandAlone = 0,
		atISAPI = 1,
		atApache = 2,
		atDotNET = 3,
		atWebBroker = 4
	}
	#endregion
	
	#region AppletAlignment
	public enum AppletAlignment : byte
	{
		aaTop = 0,
		aaMiddle = 1,
		aaBottom = 2,
		aaLeft = 3,
		aaRight = 4
	}
	#endregion
	
	#region Browser
	/// <summary>
	/// Single values 0 to 14, plus two more names that reuse the earlier values 8 and 4; because
	/// aliases share a value, ToString on 8 or 4 may return either name, and a switch may list each
	/// value only once.
	/// </summary>
	public enum Browser : byte
	{
		brNone = 0,
		brUnknown = 1,
		brIE = 2,
		brNetscape7 = 3,
		brOpera = 4,
		brSafari = 5,
		brIE4 = 6,
		brNetscape6 = 7,
		brNetscape4 = 8,
		brOther = 9,
		brHTML32Test = 10,
		brWMLTest = 11,
		brXHTMLMPTest = 12,
		brWAP = 13,
		brAOL = 14,
		brNetscape = brNetscape4,
		brOpera5 = brOpera
	}
	#endregion
	
	#region Browsers
	/// <summary>
	/// Each flag is 1 shifted left by the same-named Browser value, so value 3 gives 8 and value 13
	/// gives 8192. The zero Browser member maps to bit 1, so 0 here is an empty set rather than
	/// that member; Browser value 14 has no flag, and the two Browser alias names have no flag
	/// names of their own.
	/// </summary>
	[System.ComponentModel.EditorAttribute("Torrerix.Intraweb.Design.SetEditor, Torrerix.Intraweb.Design", typeof(UITypeEditor))]
	[TSetElementType(typeof(Browser))]
	[System.SerializableAttribute()]
	[System.FlagsAttribute()]
	public enum Browsers : ushort
	{
		brNone = 1,
		brUnknown = 2,
		brIE = 4,
		brNetscape7 = 8,
		brOpera = 16,
		brSafari = 32,
		brIE4 = 64,
		brNetscape6 = 128,
		brNetscape4 = 256,
		brOther = 512,
		brHTML32Test = 1024,
		brWMLTest = 2048,
		brXHTMLMPTest = 4096,
		brWAP = 8192
	}
	#endregion
	
	#region ButtonType
	/// <summary>
	/// Same names and values as ButtonKind, yet a separate type, so moving a value between them
	/// needs a cast.
	/// </summary>
	public enum ButtonType : byte
	{
		btSubmit = 0,
		btButton = 1,
		btReset = 2
	}
	#endregion
	
	#region CalendarWeekStarts
	/// <summary>
	/// Monday is 0 and Sunday 6, unlike System.DayOfWeek where Sunday is 0 and Monday 1; (value +
	/// 1) % 7 converts, so wsSunday 6 gives 0 and wsMonday 0 gives 1.
	/// </summary>
	public enum CalendarWeekStarts : byte
	{
		wsMonday = 0,
		wsTuesday = 1,
		wsWednesday = 2,
		wsThursday = 3,
		wsFriday = 4,
		wsSaturday = 5,
		wsSunday = 6
	}
	#endregion
	
	#region ClientType
	public enum ClientType : byte
	{
		ctUnknown = 0,
		ctHTML40 = 1,
		ctHTML32 = 2,
		ctWAP = 3
	}
	#endregion
	
	#region CloseTag
	/// <summary>
	/// Only 0 to 3 are distinct: ctTrue, ctAlways, ctCloseRequired and ctWAPTag all equal cbTrue
	/// (2), and ctSelfClose and cbSelfClosing equal cbSimpleClose (3). Code cannot tell aliases
	/// apart at run time, ToString on 2 may return any of its five names, and a switch can list
	/// only one name per value.
	/// </summary>
	public enum CloseTag : byte
	{
		cbAuto = 0,
		cbFalse = 1,
		cbTrue = 2,
		cbSimpleClose = 3,
		ctTrue = cbTrue,
		ctSelfClose = cbSimpleClose,
		cbSelfClosing = cbSimpleClose,
		ctAlways = cbTrue,
		ctCloseRequired = cbTrue,
		ctWAPTag = cbTrue
	}
	#endregion
	
	#region ConnectionMode
	public enum ConnectionMode : byte
	{
		cmAny = 0,
		cmSecure = 1,
		cmNonSecure = 2
	}
	#endregion
	
	#region ContainerBorderStyle
	public enum ContainerBorderStyle : byte
	{
		cbsNone = 0,
		cbsHidden = 1,
		cbsDotted = 2,
		cbsDashed = 3,
		cbsSolid = 4,
		cbsDouble = 5,
		cbsGroove = 6,
		cbsRidge = 7,
		cbsInset = 8,
		cbsOutset = 9
	}
	#endregion
	
	#region ContainerBorderWidth
	/// <summary>
	/// cbwNone is another name for cbwThin (0) and cbwNormal for cbwMedium (1), so the default is
	/// thin and cbwNone is not a distinct value.
	/// </summary>
	public enum ContainerBorderWidth : byte
	{
		cbwThin = 0,
		cbwMedium = 1,
		cbwThick = 2,
		cbwNumeric = 3,
		cbwNone = cbwThin,
		cbwNormal = cbwMedium
	}
	#endregion
	
	#region ControlEncode
	/// <summary>
	/// ceHTMLEncode equals ceMPFormData (1), so a value of 1 cannot be told apart as one or the
	/// other at run time.
	/// </summary>
	public enum ControlEncode : byte
	{
		ceNone = 0,
		ceMPFormData = 1,
		ceHTMLEncode = ceMPFormData
	}
	#endregion
	
	#region CustomCheckBoxStyle
	/// <summary>
	/// cbsCheckBox is another name for stNormal (0), the default.
	/// </summary>
	public enum CustomCheckBoxStyle : byte
	{
		stNormal = 0,
		stCool = 1,
		cbsCheckBox = stNormal
	}
	#endregion
	
	#region CustomComboBoxStyle
	public enum CustomComboBoxStyle : byte
	{
		stNormal = 0,
		stEnhanced = 1
	}
	#endregion
	
	#region FileButtonPosition
	public enum FileButtonPosition : byte
	{
		ubpBelowEdit = 0,
		ubpNextToBrowse = 1
	}
	#endregion
	
	#region FlashAlign
	public enum FlashAlign : byte
	{
		faNone = 0,
		faLeft = 1,
		faTop = 2,
		faRight = 3,
		faBottom = 4
	}
	#endregion
	
	#region FlashQuality
	public enum FlashQuality : byte
	{
		fqLow = 0,
		fqAutoLow = 1,
		fqAutoHigh = 2,
		fqMedium = 3,
		fqHigh = 4,
		fqBest = 5
	}
	#endregion
	
	#region FlashSAlign
	/// <summary>
	/// Values 0 to 4 pair by value with those of the preceding alignment enum; the four corner
	/// positions, 5 to 8, have no counterpart there.
	/// </summary>
	public enum FlashSAlign : byte
	{
		fsNone = 0,
		fsLeft = 1,
		fsTop = 2,
		fsRight = 3,
		fsBottom = 4,
		fsTopLeft = 5,
		fsTopRight = 6,
		fsBottomLeft = 7,
		fsBottomRight = 8
	}
	#endregion
	
	#region FlashScale
	public enum FlashScale : byte
	{
		fsDefault = 0,
		fsShowAll = 1,
		fsNoBorder = 2,
		fsExactFit = 3
	}
	#endregion
	
	#region FontStyle
	/// <summary>
	/// Element type of FontStyles; here fsNone is an ordinary value 0 rather than an empty marker.
	/// </summary>
	public enum FontStyle : byte
	{
		fsNone = 0,
		fsBold = 1,
		fsItalic = 2,
		fsUnderline = 3,
		fsStrikeOut = 4
	}
	#endregion
	
	#region FontStyles
	/// <summary>
	/// Each flag is 1 shifted left by the same-named FontStyle value: bold (1) is 2 and italic (2)
	/// is 4, so bold plus italic is 6. fsNone is bit 1, so 0 is the empty set while fsNone is a set
	/// holding that member.
	/// </summary>
	[System.ComponentModel.EditorAttribute("Torrerix.Intraweb.Design.SetEditor, Torrerix.Intraweb.Design", typeof(UITypeEditor))]
	[TSetElementType(typeof(FontStyle))]
	[System.SerializableAttribute()]
	[System.FlagsAttribute()]
	public enum FontStyles : byte
	{
		fsNone = 1,
		fsBold = 2,
		fsItalic = 4,
		fsUnderline = 8,
		fsStrikeOut = 16
	}
	#endregion
	
	#region FormOutput
	public enum FormOutput : byte
	{
		foUnknown = 0,
		foHTML32 = 1,
		foHTML40 = 2,
		foWML = 3,
		foXHTMLMP = 4
	}
	#endregion
	
	#region FormType
	/// <summary>
	/// ftMDI is another name for ftApp (1), so both compare equal.
	/// </summary>
	public enum FormType : byte
	{
		ftUnknown = 0,
		ftApp = 1,
		ftPage = 2,
		ftMDI = ftApp
	}
	#endregion
	
	#region FormUpdateMode
	public enum FormUpdateMode : byte
	{
		umAll = 0,
		umPartial = 1
	}
	#endregion
	
	#region GridBorderStyle
	/// <summary>
	/// Eight sequential values 0 to 7, plain values rather than flags; tfDefault is 0.
	/// </summary>
	public enum GridBorderStyle : byte
	{
		tfDefault = 0,
		tfVoid = 1,
		tfAbove = 2,
		tfBelow = 3,
		tvHorizSides = 4,
		tfVertSides = 5,
		tfLeft = 6,
		tfRight = 7
	}
	#endregion
	
	#region GridLines
	/// <summary>
	/// tlAll is 0, so a default GridLines value means all lines.
	/// </summary>
	public enum GridLines : byte
	{
		tlAll = 0,
		tlNone = 1,
		tlRows = 2,
		tlCols = 3
	}
	#endregion
	
	#region GridVAlign
	/// <summary>
	/// vaCenter is another name for vaMiddle (0), which is also the default.
	/// </summary>
	public enum GridVAlign : byte
	{
		vaMiddle = 0,
		vaTop = 1,
		vaBottom = 2,
		vaBaseline = 3,
		vaCenter = vaMiddle
	}
	#endregion
	
	#region HRule23Align
	public enum HRule23Align : byte
	{
		haLeft = 0,
		haRight = 1,
		haCenter = 2
	}
	#endregion
	
	#region IIWBaseComponent
	/// <summary>
	/// Root of the component tree: IIWBaseHTMLComponent and IIWBaseWAPComponent extend it, so code
	/// holding either can call these members. The GuidAttribute fixes the interface's identity for
	/// COM interop, so changing the string changes that identity; the same holds for every
	/// interface below except ILoading.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("EE4CD538-27DB-471D-B0CF-0F22BE429461")]
	public interface IIWBaseComponent
	{
		/// <summary>
		/// IIWBaseContainer declares the same signature, so a class implementing both can satisfy
		/// both with one public method.
		/// </summary>
		TPlatformComponent InterfaceInstance();
		
		[System.ComponentModel.BrowsableAttribute(false)]
		TDotNetStringList ExtraTagParams
		{
			get;
			[param: System.Runtime.InteropServices.In]
			set;
		}
		
		bool SupportsSubmit();
		
		bool SupportsInput();
		
		MarkupLanguageTag RenderMarkupLanguageTag(BaseComponentContext AContext);
		
		/// <summary>
		/// The argument is typed object, so nothing at compile time ties a registered notifier to
		/// IIWFreeNotification.
		/// </summary>
		void AddFreeNotifier(object AObject);
		
		void RemoveFreeNotifier(object AObject);
		
		[return: TAliasType(typeof(BaseComponentContext.ComponentContextMeta))]
		BaseComponentContext.ComponentContextMeta ComponentContextClass();
		
		[System.ComponentModel.BrowsableAttribute(false)]
		string ComponentName
		{
			get;
		}
	}
	#endregion
	
	#region IIWBaseContainer
	/// <summary>
	/// Root of the container tree: IIWHTML32Container, IIWHTML40Container and IIWWapContainer
	/// extend it, and the two form interfaces extend those.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("62A6ED40-9246-48E7-86A3-A46752B0394B")]
	public interface IIWBaseContainer
	{
		string ContainerName();
		
		string ContainerPrefix();
		
		void DoRender();
		
		TPlatformComponent InterfaceInstance();
		
		void IWAddComponent(TPlatformComponent AComponent);
		
		void IWRemoveComponent(TPlatformComponent AComponent);
		
		int IWFindComponent(TPlatformComponent AComponent);
		
		TPlatformComponent FindComponentByName(string AControl);
		
		/// <summary>
		/// IndexerName gives the indexer the name Component instead of Item in compiled metadata,
		/// the name other .NET languages see; C# callers still write container[i].
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Component")]
		[System.ComponentModel.BrowsableAttribute(false)]
		TPlatformComponent this[int AIndex]
		{
			get;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		int IWComponentsCount
		{
			get;
		}
		
		ContainerContext InitContainerContext(IWApplication AWebApplication);
		
		void RenderComponents(ContainerContext AContainerContext, BasePageContext APageContext);
		
		[System.ComponentModel.BrowsableAttribute(false)]
		ContainerContext ContainerContext
		{
			get;
			[param: System.Runtime.InteropServices.In]
			set;
		}
		
		bool CheckComponentForRender(TPlatformComponent AComponent);
	}
	#endregion
	
	#region IIWBaseControl
	/// <summary>
	/// Extends no other interface, so a type offering painting, bounds and visibility must list it
	/// separately from the component interfaces.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("F3543315-E883-4648-8864-4F8825384D5E")]
	public interface IIWBaseControl
	{
		void ParentChanging(TPlatformComponent AOldParent, TPlatformComponent AParent);
		
		IIWBaseContainer ParentContainer();
		
		void Paint();
		
		void PaintTo(Elrevia.Vcl.TCanvas ACanvas);
		
		[System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.TCanvas Canvas
		{
			get;
		}
		
		void SetBounds(int ALeft, int ATop, int AWidth, int AHeight);
		
		[System.ComponentModel.BrowsableAttribute(false)]
		bool Visible
		{
			get;
			set;
		}
	}
	#endregion
	
	#region IIWBaseHTMLComponent
	/// <summary>
	/// MakeHTMLTag is overloaded, one form writing into a RenderStream and one returning a string,
	/// so an implementer must supply both.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("2BFCF866-AC0C-4A71-9B58-A816D42FFE44")]
	public interface IIWBaseHTMLComponent : IIWBaseComponent
	{
		[System.ComponentModel.BrowsableAttribute(false)]
		string HTMLName
		{
			get;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		TIWOnHTMLTag OnHTMLTag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set;
		}
		
		bool NeedsFormTag();
		
		HTMLTag RenderHTML(BaseHTMLComponentContext AContext);
		
		void MakeHTMLTag(HTMLTag ATag, RenderStream ABuffer);
		
		string MakeHTMLTag(HTMLTag ATag);
		
		void DoHTMLTag(HTMLTag ATag);
	}
	#endregion
	
	#region IIWBaseHTMLControl
	/// <summary>
	/// Listing IIWBaseComponent again adds nothing, since IIWBaseHTMLComponent already extends it;
	/// the same repeat appears on IIWBaseWAPControl, IIWHTML40Control and the two form interfaces.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("EE586FAD-A475-44A3-8AE4-3F55E583A661")]
	public interface IIWBaseHTMLControl : IIWBaseHTMLComponent, IIWBaseComponent
	{
		[System.ComponentModel.BrowsableAttribute(false)]
		WebFont WebFont
		{
			get;
			set;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		System.Drawing.Color WebColor
		{
			get;
			set;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		int HTMLWidth
		{
			get;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		int HTMLHeight
		{
			get;
		}
	}
	#endregion
	
	#region IIWBaseWAPComponent
	/// <summary>
	/// Mirrors IIWBaseHTMLComponent with RenderWAP, MakeWAPTag and DoWAPTag in place of the HTML
	/// methods, but has only the RenderStream form of MakeWAPTag.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("1EB85EE8-A451-4F44-9EB4-F357E9EBF55A")]
	public interface IIWBaseWAPComponent : IIWBaseComponent
	{
		[System.ComponentModel.BrowsableAttribute(false)]
		TIWOnWAPTag OnWAPTag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set;
		}
		
		WAPTag RenderWAP(BaseWAPComponentContext AContext);
		
		void MakeWAPTag(WAPTag ATag, RenderStream ABuffer);
		
		void DoWAPTag(WAPTag ATag);
	}
	#endregion
	
	#region IIWBaseWAPControl
	/// <summary>
	/// Position and size are read-only here; unlike IIWBaseControl there is no SetBounds.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("9E594CE8-42DD-456D-B176-E61E43B40E43")]
	public interface IIWBaseWAPControl : IIWBaseWAPComponent, IIWBaseComponent
	{
		[System.ComponentModel.BrowsableAttribute(false)]
		int WAPWidth
		{
			get;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		int WAPHeight
		{
			get;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		int WAPLeft
		{
			get;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		int WAPTop
		{
			get;
		}
	}
	#endregion
	
	#region IIWFreeNotification
	[System.Runtime.InteropServices.GuidAttribute("854EA058-B275-4B2D-8D5A-3E5D5650B5E2")]
	public interface IIWFreeNotification
	{
		void Freeing(object AObject);
	}
	#endregion
	
	#region IIWHTML32Container
	/// <summary>
	/// LayoutMgr is typed Container32Layout here, ContainerLayout on IIWHTML40Container and
	/// WapContainerLayout on IIWWapContainer, so a class implementing two of these must implement
	/// at least one LayoutMgr explicitly.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("DE5A97E6-06D6-4E99-9C0A-8A5FC8AF6B45")]
	public interface IIWHTML32Container : IIWBaseContainer
	{
		[System.ComponentModel.BrowsableAttribute(false)]
		Container32Layout LayoutMgr
		{
			get;
			set;
		}
	}
	#endregion
	
	#region IIWHTML32Form
	/// <summary>
	/// BrowserSecurityCheck has the same name and type on IIWHTML40Form, so one public property can
	/// satisfy both.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("C70A3709-3B06-4EF5-BF18-014E5B566111")]
	public interface IIWHTML32Form : IIWHTML32Container, IIWBaseContainer
	{
		[System.ComponentModel.BrowsableAttribute(false)]
		bool BrowserSecurityCheck
		{
			get;
			set;
		}
	}
	#endregion
	
	#region IIWHTML40Component
	/// <summary>
	/// Extends nothing; IIWXHTMLMPComponent declares RenderCSSClass and RenderStyle taking
	/// BaseWAPComponentContext instead, so a class can implement both as overloads without a clash.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("9A7ADABA-A576-4CA0-8CA1-612E8D322EC4")]
	public interface IIWHTML40Component
	{
		[System.ComponentModel.BrowsableAttribute(false)]
		bool DoRefreshControl
		{
			get;
			set;
		}
		
		string RenderCSSClass(BaseHTMLComponentContext AComponentContext);
		
		string RenderStyle(BaseHTMLComponentContext AComponentContext);
		
		void RenderScripts(BaseHTMLComponentContext AComponentContext);
		
		bool WantsSubmitValidation();
	}
	#endregion
	
	#region IIWHTML40Container
	/// <summary>
	/// ShowHint also appears on IIWHTML40Control with the same type; Width and Height are read-only
	/// here.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("54D229F9-0F29-47E4-B223-32A700C308C2")]
	public interface IIWHTML40Container : IIWBaseContainer
	{
		void SetActiveControl(IIWHTML40Control AControl);
		
		[System.ComponentModel.BrowsableAttribute(false)]
		ContainerLayout LayoutMgr
		{
			get;
			set;
		}
		
		string GenerateControlPositions();
		
		[System.ComponentModel.BrowsableAttribute(false)]
		bool ShowHint
		{
			get;
			set;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		int Width
		{
			get;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		int Height
		{
			get;
		}
	}
	#endregion
	
	#region IIWHTML40Control
	[System.Runtime.InteropServices.GuidAttribute("1352DD21-ECBF-4AEE-A43B-956BE743D26C")]
	public interface IIWHTML40Control : IIWBaseHTMLControl, IIWBaseComponent, IIWBaseHTMLComponent
	{
		[System.ComponentModel.BrowsableAttribute(false)]
		int HTMLLeft
		{
			get;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		int HTMLTop
		{
			get;
		}
		
		string HintEvents(HTMLTag ATag);
		
		void HookEvents(PageContext40 APageContext, ScriptEvents AScriptEvents);
		
		[System.ComponentModel.BrowsableAttribute(false)]
		bool RenderSize
		{
			get;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		int ZIndex
		{
			get;
			set;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		bool Clip
		{
			get;
			set;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		IWCursor WebCursor
		{
			get;
			set;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		bool UseFrame
		{
			get;
			set;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		bool SupportsPartial
		{
			get;
			set;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		ScriptEvents ScriptEvents
		{
			get;
			set;
		}
		
		/// <summary>
		/// TAnchors is a flags set, so edges combine: left plus top is 2 | 4 = 6; 0 is the empty
		/// set, distinct from akNone, which is 1.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		TAnchors Anchors
		{
			get;
			set;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		TAlign Align
		{
			get;
			set;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		bool ShowHint
		{
			get;
			set;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		bool ParentShowHint
		{
			get;
			set;
		}
	}
	#endregion
	
	#region IIWHTML40Form
	/// <summary>
	/// SetBounds has the same signature as on IIWBaseControl, so one method can serve a form that
	/// implements both.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("4B079370-D1B7-4D13-9501-AD0D1572BF4D")]
	public interface IIWHTML40Form : IIWHTML40Container, IIWBaseContainer
	{
		[System.ComponentModel.BrowsableAttribute(false)]
		FormUpdateMode UpdateMode
		{
			get;
			[param: System.Runtime.InteropServices.In]
			set;
		}
		
		void SetBounds(int ALeft, int ATop, int AWidth, int AHeight);
		
		[System.ComponentModel.BrowsableAttribute(false)]
		bool BrowserSecurityCheck
		{
			get;
			set;
		}
		
		void AddToInitProc([System.Runtime.InteropServices.In] string ACode);
		
		[System.ComponentModel.BrowsableAttribute(false)]
		PageContext40 PageContext
		{
			get;
		}
	}
	#endregion
	
	#region IIWInputControl
	[System.Runtime.InteropServices.GuidAttribute("73BDC717-0255-4469-89D3-662F836A8AA0")]
	public interface IIWInputControl
	{
		[System.ComponentModel.BrowsableAttribute(false)]
		ControlEncode ControlEncode
		{
			get;
			set;
		}
		
		void SetValue([System.Runtime.InteropServices.In] string AValue);
		
		void SetFileValue(THTTPFile AFile);
		
		[System.ComponentModel.BrowsableAttribute(false)]
		bool Editable
		{
			get;
			set;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		bool NonEditableAsLabel
		{
			get;
			set;
		}
		
		/// <summary>
		/// Fills a TStringList the caller supplies instead of returning a new one, so the caller
		/// creates and keeps the list.
		/// </summary>
		void GetInputControlNames(Elrevia.Vcl.TStringList ANames);
		
		bool IsForThisControl(string AName);
	}
	#endregion
	
	#region IIWMessageForm
	[System.Runtime.InteropServices.GuidAttribute("CA5F1404-2AF2-4E57-8119-058D53E2E8E2")]
	public interface IIWMessageForm
	{
		void InitializeAndShow(string AMsg, string ATemplate, ShowMessageType AType);
	}
	#endregion
	
	#region IIWSubmitControl
	[System.Runtime.InteropServices.GuidAttribute("93665CD9-F743-4965-BE3F-C6534913E7F7")]
	public interface IIWSubmitControl
	{
		void Submit([System.Runtime.InteropServices.In] string AValue);
		
		TSubmitProc getSubmitProc();
		
		string GetSubmitParam();
	}
	#endregion
	
	#region IIWTabOrder
	[System.Runtime.InteropServices.GuidAttribute("2DAF65B7-B5AE-4786-BAF8-42229FA4073B")]
	public interface IIWTabOrder
	{
		[System.ComponentModel.BrowsableAttribute(false)]
		int TabOrder
		{
			get;
			set;
		}
	}
	#endregion
	
	#region IIWUpdateNotified
	[System.Runtime.InteropServices.GuidAttribute("6F9A03D0-96B8-4F35-8592-A4A59DB5B133")]
	public interface IIWUpdateNotified
	{
		void NotifyUpdate(object AObject, string AValue);
	}
	#endregion
	
	#region IIWWapContainer
	[System.Runtime.InteropServices.GuidAttribute("9132DF8D-A74C-4ED3-8E0F-1CC3229AEC0B")]
	public interface IIWWapContainer : IIWBaseContainer
	{
		[System.ComponentModel.BrowsableAttribute(false)]
		WapContainerLayout LayoutMgr
		{
			get;
			[param: System.Runtime.InteropServices.In]
			set;
		}
	}
	#endregion
	
	#region IIWXHTMLMPComponent
	[System.Runtime.InteropServices.GuidAttribute("6F24E538-8123-451F-8211-889BAA6B855D")]
	public interface IIWXHTMLMPComponent
	{
		string RenderCSSClass(BaseWAPComponentContext AComponentContext);
		
		string RenderStyle(BaseWAPComponentContext AComponentContext);
	}
	#endregion
	
	#region ILoading
	/// <summary>
	/// The only interface here without a GuidAttribute, so its COM identity is generated from the
	/// type instead of being fixed.
	/// </summary>
	public interface ILoading
	{
		void StartLoading();
		
		void Loaded();
	}
	#endregion
	
	#region IWCursor
	/// <summary>
	/// Sixteen sequential values 0 to 15; crAuto, not crDefault, is the zero default.
	/// </summary>
	public enum IWCursor : byte
	{
		crAuto = 0,
		crCrossHair = 1,
		crDefault = 2,
		crPointer = 3,
		crMove = 4,
		crEResize = 5,
		crNEResize = 6,
		crNWResize = 7,
		crNResize = 8,
		crSEResize = 9,
		crSWResize = 10,
		crSResize = 11,
		crWResize = 12,
		crText = 13,
		crWait = 14,
		crHelp = 15
	}
	#endregion
	
	#region ImageOutput
	/// <summary>
	/// ioJPEG is 0 and so the default.
	/// </summary>
	public enum ImageOutput : byte
	{
		ioJPEG = 0,
		ioGIF = 1,
		ioText = 2
	}
	#endregion
	
	#region LayoutType
	public enum LayoutType : byte
	{
		ltGrid = 0,
		ltFlow = 1
	}
	#endregion
	
	#region ObjectParamValueType
	public enum ObjectParamValueType : byte
	{
		vtRef = 0,
		vtData = 1,
		vtObject = 2
	}
	#endregion
	
	#region Orientation
	public enum Orientation : byte
	{
		orHorizontal = 0,
		orVertical = 1
	}
	#endregion
	
	#region RadioGroupLayout
	/// <summary>
	/// Same names and values as GroupLayoutKind, but a separate type, so values need a cast between
	/// them.
	/// </summary>
	public enum RadioGroupLayout : byte
	{
		glVertical = 0,
		glHorizontal = 1
	}
	#endregion
	
	#region ServerType
	public enum ServerType : byte
	{
		stApplication = 0,
		stPage = 1
	}
	#endregion
	
	#region SessionTrackingMethod
	/// <summary>
	/// Three distinct values with aliases: tmHiddenFields equals tmHidden (2), stURLPath equals
	/// tmURL (0) and stCookie equals tmCookie (1), so the default is tmURL.
	/// </summary>
	public enum SessionTrackingMethod : byte
	{
		tmURL = 0,
		tmCookie = 1,
		tmHidden = 2,
		tmHiddenFields = tmHidden,
		stURLPath = tmURL,
		stCookie = tmCookie
	}
	#endregion
	
	#region ShowMessageType
	/// <summary>
	/// mtError is another name for smAlert (0), the default, so a test against mtError also matches
	/// smAlert.
	/// </summary>
	public enum ShowMessageType : byte
	{
		smAlert = 0,
		smNewWindow = 1,
		smSameWindow = 2,
		smSameWindowFrame = 3,
		mtError = smAlert
	}
	#endregion
	
	#region SplitterPosition
	public enum SplitterPosition : byte
	{
		spNone = 0,
		spLeft = 1,
		spTop = 2,
		spRight = 3,
		spBottom = 4
	}
	#endregion
}
