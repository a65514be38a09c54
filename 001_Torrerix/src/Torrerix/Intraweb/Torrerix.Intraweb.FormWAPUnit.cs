/*
 * Serves a mobile page form that renders as WML or XHTML-MP, chosen from the client's output tag
 * type. ExecuteForm handles a request: it works out which component submitted, moves hidden-field
 * values aside, joins repeated parameters, pushes values into input controls, then runs the submit
 * handler or the default action. GenerateForm builds a fresh page context and container context,
 * renders the components, adds form attributes and hidden inputs, and lets the layout manager
 * write to the stream. The page context lives in WapPageContext; ExecuteForm and GenerateForm
 * create it when it is null, and GenerateForm frees it when it finishes.
 */
#pragma warning disable 1591

namespace Torrerix.Intraweb
{

using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Torrerix.Intraweb;
using Torrerix.Intraweb.Units;

[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.FormWAPUnit")]
public partial class FormWAP : BaseWAPForm, Torrerix.Intraweb.IIWWapForm, Torrerix.Intraweb.IIWWapContainer, Torrerix.Intraweb.IIWBaseContainer
{
	/// <summary>
	/// Holds a PageContextWML or a PageContextXHTMLMP, picked by the output tag type. It is created
	/// lazily in three places, freed at the end of every GenerateForm and freed again in Dispose,
	/// so code must not hold on to it across renders.
	/// </summary>
	internal PageContextWAP WapPageContext;
	/// <summary>
	/// InitControl sets this to true. When it is false, only the XHTML-MP branch of GenerateForm
	/// reacts, by adding one extra attribute to the body tag.
	/// </summary>
	protected internal bool FLeftToRight;
	/// <summary>
	/// InitControl creates this instance and the form owns it; the StyleSheet setter copies into it
	/// rather than replacing it, and Dispose frees it.
	/// </summary>
	protected internal FileReference FStyleSheet;
	/// <summary>
	/// Holds a single handler, not a multicast chain, because the event's add accessor overwrites
	/// it.
	/// </summary>
	protected internal Elrevia.Vcl.TNotifyEvent FOnDefaultAction;
	/// <summary>
	/// Used only for WML output, and only when a default action handler is set and the name is not
	/// blank after trimming.
	/// </summary>
	protected internal string FDefaultActionName;
	
	#region FormWAP support

	/// <summary>
	/// Forces the unit class's static constructor to run before the form is first used, so
	/// unit-level setup is in place.
	/// </summary>
	static FormWAP()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.FormWAPUnit).TypeHandle);
	}

	public FormWAP()
	{
	}

	public FormWAP(TPlatformComponent AOwner) : base(AOwner)
	{
	}

	#endregion

	#region Non Published Interface Support

	[CLSCompliant(false)]
	[ComVisible(false)]
	public class FormWAPFactory : BaseWAPForm.BaseWAPFormFactory
	{
		/// <summary>
		/// Singleton factory created by the static constructor; InstanceTypeHandle and the parent
		/// link below let it build this type from a factory chain.
		/// </summary>
		public static FormWAP.FormWAPFactory Instance12;
		
		#region Constructors

		static FormWAPFactory()
		{
			Instance12 = new FormWAP.FormWAPFactory();
			// Also triggers FormWAP's static constructor, which in turn triggers the unit's, so a
			// factory lookup alone is enough to set up the class.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FormWAP).TypeHandle);
		}

		public  FormWAPFactory()
		{
			FInstanceTypeHandle = typeof(FormWAP).TypeHandle;
			// Links this factory to the base form factory, so the factory hierarchy mirrors the
			// class hierarchy.
			FClassParent = BaseWAPForm.BaseWAPFormFactory.Instance11;
		}

		#endregion

		#region "cxx: public override object CreateInstance()"

		public override object CreateInstance()
		{
			return (object) new FormWAP();
		}

		public override object CreateInstance(TPlatformComponent AOwner)
		{
			return (object) new FormWAP(AOwner);
		}

		#endregion

	}

	#endregion

	#region "cxx: internal void AssignStyleSheet(typedconst stdcall Torrerix.Intraweb.FileReference AValue)"

	internal void AssignStyleSheet(FileReference AValue)
	{
		// Copies AValue's contents into the existing FStyleSheet, so InitControl must already have
		// created it.
		FStyleSheet.Assign(AValue);
	}

	#endregion

	#region "cxx: protected internal override stdcall Torrerix.Intraweb.ContainerContext InitContainerContext(publicrest typedconst stdcall Torrerix.Intraweb.IWApplication AWebApplication)"

	/// <summary>
	/// Prefers a user-assigned layout manager, but only if it accepts this form as its container
	/// and reports itself able. Otherwise it falls back to a WML or XHTML-MP form layout that
	/// matches the client's output type.
	/// </summary>
	protected internal override ContainerContext InitContainerContext(IWApplication AWebApplication)
	{
		ContainerContext Result;
		Result = new ContainerContext(AWebApplication);
		BaseContainerLayout layout = get_LayoutMgr();
		if (layout != null)
		{
			layout.SetContainer(this);
			// SetContainer has to run before Able, since the manager may judge its fitness from
			// the container it was given.
			if (!layout.Able())
				layout = null;
		}
		if (layout == null)
		{
			if (AWebApplication.WAPClient.OutputTagType == WAPOutputTagType.wotWMLRawXML)
				layout = new WMLFormLayout(this);
			else
				layout = new XHTMLMPFormLayout(this);
		}
		// Runs for both the user layout and the fallback, so the manager in the result is always
		// bound to this form.
		layout.SetContainer(this);
		Result.LayoutManager = layout;
		return Result;
	}

	#endregion

	#region "cxx: protected internal override stdcall void InitControl()"

	protected internal override void InitControl()
	{
		base.InitControl();
		FStyleSheet = new FileReference();
		FLeftToRight = true;
	}

	#endregion

	#region "cxx: protected internal override stdcall void RenderComponents(publicrest typedconst stdcall Torrerix.Intraweb.ContainerContext AContainerContext, typedconst stdcall Torrerix.Intraweb.BasePageContext APageContext)"

	protected internal override void RenderComponents(ContainerContext AContainerContext, BasePageContext APageContext)
	{
		// Passes the form's own WAP page context to the layout's ProcessControls, not the
		// APageContext parameter.
		base.RenderComponents(AContainerContext, APageContext);
		(AContainerContext.LayoutManager as WapContainerLayout).ProcessControls(AContainerContext, PageContext);
	}

	#endregion

	#region "cxx: protected internal override stdcall void InitDesignTime()"

	protected internal override void InitDesignTime()
	{
		base.InitDesignTime();
		// At design time there is no live web application, so the page context is created only
		// when not in design mode.
		if (!IsDesignMode)
			if (WebApplication.WAPClient.OutputTagType == WAPOutputTagType.wotWMLRawXML)
				WapPageContext = new PageContextWML(WebApplication);
			else
				WapPageContext = new PageContextXHTMLMP(WebApplication);
	}

	#endregion

	#region "cxx: protected internal typedvar stdcall Torrerix.Intraweb.PageContextWAP! PageContext { typedconst read; }"

	protected internal PageContextWAP PageContext
	{
		get
		{
			return WapPageContext;
		}
	}

	#endregion

	#region "cxx: protected override void Dispose([public=0, private=1] public auxtype* stdcall ADispose)"

	/// <summary>
	/// FreeAndNil takes an object by reference, so each field goes through a local object variable
	/// and is read back with a cast, which leaves the field null.
	/// </summary>
	protected override void Dispose(bool ADispose)
	{
		object aux;
		aux = WapPageContext;
		Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref aux);
		WapPageContext = aux as PageContextWAP;
		aux = FStyleSheet;
		Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref aux);
		FStyleSheet = aux as FileReference;
		base.Dispose(ADispose);
	}

	#endregion

	#region "cxx: public override stdcall void ExecuteForm()"

	/// <summary>
	/// Parameter order matters. The submitter is decided before hidden fields are pulled out and
	/// duplicates are joined, and control values are set only after the merged Params are built.
	/// Only then does the submit or default action run.
	/// </summary>
	public override void ExecuteForm()
	{
		TPlatformComponent[] Components = null;
		IIWBaseWAPComponent vComp = null;
		string s;
		string t;
		base.ExecuteForm();
		if (WapPageContext == null)
		{
			if (WebApplication.WAPClient.OutputTagType == WAPOutputTagType.wotWMLRawXML)
				WapPageContext = new PageContextWML(WebApplication);
			else
				WapPageContext = new PageContextXHTMLMP(WebApplication);
		}
		// For WML with a default action handler and a non-blank action name, both parameters on
		// the page context's DoTag are set to that name.
		if (WebApplication.WAPClient.OutputTagType == WAPOutputTagType.wotWMLRawXML)
			if (FOnDefaultAction != null)
				if (!string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(FDefaultActionName)))
				{
					(WapPageContext as PageContextWML).DoTag.Params[string.Intern("OnEvent")] = FDefaultActionName;
					(WapPageContext as PageContextWML).DoTag.Params[string.Intern(StringDecryptor.DecryptString("", 1240526190))] = FDefaultActionName;
				}
		string sPathInfo = WebApplication.Request.PathInfo;
		if (sPathInfo == null)
			sPathInfo = "";
		// Keeps the last four characters of the path, so "/app/DEF" gives "/DEF". A path shorter
		// than four characters, such as "/DE", is kept whole and cannot match.
		string sPathEnd = sPathInfo.Length >= 4 ? sPathInfo.Substring(sPathInfo.Length - 4) : sPathInfo;
		// A path ending in /DEF with a non-empty query string takes the first query field as the
		// submitter name. Otherwise the DEF_ITEM parameter supplies it.
		if (sPathEnd == System.String.Intern("/DEF") && !string.IsNullOrEmpty(WebApplication.Request.Query))
			s = WebApplication.Request.QueryFields.get_Strings(0);
		else
			s = Params.get_Values(System.String.Intern("DEF_ITEM"));
		// _QUERY is blanked so the second pass does not hand it to any control.
		Params.set_Values(System.String.Intern("_QUERY"), "");
		// The event instance is kept in t for the submit procedure, then blanked so no control
		// receives it as a value.
		t = Params.get_Values(System.String.Intern("IWEVENTINSTANCE"));
		Params.set_Values(System.String.Intern("IWEVENTINSTANCE"), "");
		try
		{
			// First pass: for each parameter with a non-empty value, the first located component
			// that supports submit replaces s. The break leaves only the inner loop, so a later
			// parameter can still override an earlier one, and the last match wins.
			int paramCount = Params.Count;
			for (int I = 0; I <= paramCount - 1; I++)
			{
				if (string.IsNullOrEmpty(Params.get_Values(Params[I])))
					continue;
				Components = Torrerix.Intraweb.Units.BaseFormUnit.LocateComponent(Params[I], this, 0);
				int componentCount = Components != null ? Components.Length : 0;
				for (int J = 0; J <= componentCount - 1; J++)
				{
					vComp = Torrerix.Intraweb.Units.BaseWAPInterfaces.BaseWAPComponentInterface(Components[J]);
					if (vComp != null && vComp.SupportsSubmit())
					{
						s = vComp.ComponentName;
						break;
					}
				}
			}
		}
		finally
		{
			vComp = null;
		}
		// Values posted for hidden fields are moved into HiddenFields and blanked in Params, so
		// they are kept for re-rendering rather than sent to controls.
		int hiddenCount = HiddenFields.Count;
		for (int J = 0; J <= hiddenCount - 1; J++)
		{
			if (string.IsNullOrEmpty(Params.get_Values(HiddenFields[J])))
				continue;
			HiddenFields.set_Values(HiddenFields[J], Params.get_Values(HiddenFields[J]));
			Params.set_Values(HiddenFields[J], "");
		}
		// Rebuilds Params so repeated names become one entry with the values joined by "^" in
		// order. For example, entries A=1 and A=2 become A=1^2. An entry whose stored value is
		// still empty is simply overwritten.
		TDotNetStringList TempParams = new TDotNetStringList();
		try
		{
			TempParams.Assign(Params);
			Params.Clear();
			while (TempParams.Count > 0)
			{
				if (string.IsNullOrEmpty(Params.get_Values(TempParams[0])))
					Params.set_Values(TempParams[0], TempParams.get_Values(TempParams[0]));
				else
					Params.set_Values(TempParams[0], Params.get_Values(TempParams[0]) + System.String.Intern("^") + TempParams.get_Values(TempParams[0]));
				TempParams.Delete(0);
			}
		}
		finally
		{
			TempParams.Free();
		}
		try
		{
			// Second pass: every located component that supports input gets the merged value,
			// including empty ones, which clears the control.
			int paramCount = Params.Count;
			for (int I = 0; I <= paramCount - 1; I++)
			{
				Components = Torrerix.Intraweb.Units.BaseFormUnit.LocateComponent(Params[I], this, 0);
				int componentCount = Components != null ? Components.Length : 0;
				for (int J = 0; J <= componentCount - 1; J++)
				{
					vComp = Torrerix.Intraweb.Units.BaseWAPInterfaces.BaseWAPComponentInterface(Components[J]);
					string pValue;
					pValue = Params.get_Values(Params[I]);
					if (vComp != null && vComp.SupportsInput())
						((IIWInputControl)vComp).SetValue(pValue);
				}
			}
		}
		finally
		{
			vComp = null;
		}
		// With no submitter, the default action runs only when the container context exists and
		// holds components. EAbort is recorded then cleared, which silently cancels the action.
		// Any other exception is recorded in LastException and rethrown.
		if (string.IsNullOrEmpty(s))
		{
			try
			{
				if (base.ContainerContext != null && base.ContainerContext.ComponentsCount > 0)
					DoDefaultAction();
			}
			catch (Elrevia.Vcl.EAbort E)
			{
				Elrevia.Delphi.Units.System.LastException = E;
				Elrevia.Delphi.Units.System.LastException = null;
			}
			catch (System.Exception E)
			{
				Elrevia.Delphi.Units.System.LastException =
					E is System.Runtime.CompilerServices.RuntimeWrappedException ?
					((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException :
					E;
				throw;
			}
		}
		else
		{
			// Looks the submitter up by name in the container context first, then falls back to
			// LocateComponent and uses its first match.
			IIWBaseWAPComponent submitComp = Torrerix.Intraweb.Units.WapInterfaces.WAPControlInterface(base.ContainerContext.get_Components(s));
			if (submitComp == null)
			{
				Components = Torrerix.Intraweb.Units.BaseFormUnit.LocateComponent(s, this, 0);
				if (Components != null && Components.Length > 0)
					submitComp = Torrerix.Intraweb.Units.BaseWAPInterfaces.BaseWAPComponentInterface(Components[0]);
			}
			// A name that resolves to nothing, or to a component that cannot submit, fails the
			// request with a formatted resource message.
			if (submitComp == null)
				throw new System.Exception(Torrerix.Intraweb.Units.ResourceStrings.RSNoSubmitComponent);
			if (!submitComp.SupportsSubmit())
				throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(Torrerix.Intraweb.Units.ResourceStrings.RSNoSubmitHandler, new object[] {submitComp.ComponentName}));
			try
			{
				// The submit interface is taken from the component's interface instance, and the
				// component reference is dropped before the call. The submit procedure then
				// receives the saved event instance t.
				IIWSubmitControl submitter = Torrerix.Intraweb.Units.BaseInterfaces.SubmitInterface(submitComp.InterfaceInstance());
				submitComp = null;
				TSubmitProc submitProc = submitter.getSubmitProc();
				submitProc(t);
			}
			catch (Elrevia.Vcl.EAbort E)
			{
				Elrevia.Delphi.Units.System.LastException = E;
				Elrevia.Delphi.Units.System.LastException = null;
			}
			catch (System.Exception E)
			{
				Elrevia.Delphi.Units.System.LastException =
					E is System.Runtime.CompilerServices.RuntimeWrappedException ?
					((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException :
					E;
				throw;
			}
		}
	}

	#endregion

	#region "cxx: public override stdcall void GenerateForm([public=0, private=1] public typedvar stdcall Torrerix.Intraweb.RenderStream! AStream)"

	/// <summary>
	/// Any exception still reaches the finally block, so DoAfterRender always runs and the page
	/// context is always freed.
	/// </summary>
	public override void GenerateForm(RenderStream AStream)
	{
		string sPreHead = "";
		string sHead;
		base.GenerateForm(AStream);
		try
		{
			DoRender();
			if (WapPageContext == null)
				if (WebApplication.WAPClient.OutputTagType == WAPOutputTagType.wotWMLRawXML)
					WapPageContext = new PageContextWML(WebApplication);
				else
					WapPageContext = new PageContextXHTMLMP(WebApplication);
			if (WebApplication.WAPClient.OutputTagType == WAPOutputTagType.wotWMLRawXML)
			{
				(WapPageContext as PageContextWML).RenderFormTag = FOnDefaultAction != null;
				if (get_OnDefaultAction() != null && !string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(FDefaultActionName)))
					(WapPageContext as PageContextWML).DoTag.Params[string.Intern(StringDecryptor.DecryptString("", 1261401129))] = FDefaultActionName;
			}
			PageContext.Title = Title;
			PageContext.URLBase = WebApplication.AppURLBase;
			// The container context is rebuilt on each render through the container interface, so
			// the choice of layout manager is made fresh every time.
			base.ContainerContext = Torrerix.Intraweb.Units.BaseInterfaces.BaseContainerInterface(this).InitContainerContext(PageContext.WebApplication);
			RenderComponents(base.ContainerContext, PageContext);
			// On WML, form attributes and hidden fields are added only when a default action
			// handler exists; without one the page has no form content here.
			if (WapPageContext.OutputTagType == WAPOutputTagType.wotWMLRawXML)
			{
				if (FOnDefaultAction != null)
				{
					WAPTag formTag = (PageContext as PageContextWML).FormTag;
					formTag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 315842763)), FormAction);
					formTag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 239465299)), string.Intern(StringDecryptor.DecryptString("", 788547397)));
					WAPTag tag = new WAPTag(string.Intern(StringDecryptor.DecryptString("", 1828439750)), CloseTag.ctSelfClose, null, default(ScopeMode));
					tag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 961798360)), string.Intern(StringDecryptor.DecryptString("", 1970928728)));
					// An empty Name is replaced with a fixed value on the form itself, so the
					// change outlasts this render.
					if (string.IsNullOrEmpty(Name))
						Name = string.Intern(StringDecryptor.DecryptString("", 650613816));
					tag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 1721583255)), Name);
					formTag.Contents.AddTagAsObject(tag, false);
					tag = new WAPTag(string.Intern(StringDecryptor.DecryptString("", 834719129)), CloseTag.ctSelfClose, null, default(ScopeMode));
					tag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 869253787)), string.Intern(StringDecryptor.DecryptString("", 1406813015)));
					// The form's full type name is sent as a field value, paired with the form
					// name in the field before it.
					tag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 1091423616)), GetType().FullName);
					formTag.Contents.AddTagAsObject(tag, false);
					// Each hidden field becomes a self-closing tag with its name and a value
					// escaped through TextToWML.
					int hiddenCount = HiddenFields.Count;
					for (int I = 0; I <= hiddenCount - 1; I++)
					{
						tag = new WAPTag(string.Intern(StringDecryptor.DecryptString("", 623004157)), CloseTag.ctSelfClose, null, default(ScopeMode));
						tag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 734953094)), HiddenFields[I]);
						tag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 1789309629)), BaseWAPControl.TextToWML(BaseWAPControl.WAPControlClassInfo.Descriptor, HiddenFields.get_Values(HiddenFields[I]), true, false));
						formTag.Contents.AddTagAsObject(tag, false);
					}
				}
			}
			else
			{
				// XHTML-MP always gets form attributes, one hidden input per hidden field and two
				// extra inputs carrying Name and the full type name. Unlike the WML branch, this
				// does not depend on a default action handler.
				WAPTag bodyTag = PageContext.BodyTag;
				if (!FLeftToRight)
					bodyTag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 318371532)), string.Intern(StringDecryptor.DecryptString("", 1278360563)));
				WAPTag formTag = PageContext.FormTag;
				formTag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 1851768994)), FormAction);
				formTag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 191425753)), string.Intern(StringDecryptor.DecryptString("", 1347343084)));
				int hiddenCount = HiddenFields.Count;
				for (int I = 0; I <= hiddenCount - 1; I++)
				{
					MarkupLanguageTag inputTag = formTag.Contents.AddTag(string.Intern(StringDecryptor.DecryptString("", 1074996903)), false);
					inputTag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 473639748)), string.Intern(StringDecryptor.DecryptString("", 300191423)));
					inputTag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 67008710)), HiddenFields[I]);
					inputTag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 388774038)), BaseWAPControl.TextToWML(BaseWAPControl.WAPControlClassInfo.Descriptor, HiddenFields.get_Values(HiddenFields[I]), true, false));
				}
				MarkupLanguageTag tag = formTag.Contents.AddTag(string.Intern(StringDecryptor.DecryptString("", 817080237)), false);
				tag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 1887170527)), string.Intern(StringDecryptor.DecryptString("", 834468318)));
				tag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 974929306)), string.Intern(StringDecryptor.DecryptString("", 1164728983)));
				tag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 496648701)), Name);
				tag = formTag.Contents.AddTag(string.Intern(StringDecryptor.DecryptString("", 161333663)), false);
				tag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 1450300295)), string.Intern(StringDecryptor.DecryptString("", 1386175761)));
				tag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 1982300848)), string.Intern(StringDecryptor.DecryptString("", 1214981030)));
				tag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 407000814)), GetType().FullName);
			}
			// Only XHTML-MP adds head content. The style sheet location is resolved against the
			// server's files URL, and an empty result adds no pre-head markup.
			if (WebApplication.WAPClient.OutputTagType == WAPOutputTagType.wotXHTMLMP)
			{
				string sStyleSheet = StyleSheet.Location(Torrerix.Intraweb.Units.Global.GServerController.FilesURL);
				if (!string.IsNullOrEmpty(sStyleSheet))
					sPreHead = string.Intern(StringDecryptor.DecryptString("", 2067667092)) + sStyleSheet + string.Intern(StringDecryptor.DecryptString("", 131009357));
				sHead = ExtraHeader.Text + string.Intern(StringDecryptor.DecryptString("", 1037627336));
			}
			else
			{
				sPreHead = "";
				sHead = "";
			}
			// The head strings must be set on the layout before Process, since Process writes the
			// page to AStream.
			WapContainerLayout layout = base.ContainerContext.LayoutManager as WapContainerLayout;
			layout.PreHeadContent = sPreHead;
			layout.HeadContent = sHead;
			layout.Process(AStream, base.ContainerContext, PageContext);
		}
		finally
		{
			// Freeing the page context here means the next ExecuteForm or GenerateForm builds a
			// new one from the current client type.
			DoAfterRender();
			object __o = WapPageContext;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __o);
			WapPageContext = __o as PageContextWAP;
		}
	}

	#endregion

	#region "cxx: public void set_LayoutMgr([public=0, private=1] typedconst stdcall Torrerix.Intraweb.WapContainerLayout? Value)"

	/// <summary>
	/// Detaches the old manager before attaching the new one, so a manager is never left pointing
	/// at this form after being replaced. A null Value just detaches.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public void set_LayoutMgr(WapContainerLayout Value)
	{
		if (FLayoutMgr != null)
			FLayoutMgr.SetContainer(null);
		FLayoutMgr = Value;
		if (FLayoutMgr != null)
			FLayoutMgr.SetContainer(this);
	}

	#endregion

	#region "cxx: public typedvar stdcall Torrerix.Intraweb.WapContainerLayout? get_LayoutMgr()"

	[System.Runtime.CompilerServices.SpecialName]
	public WapContainerLayout get_LayoutMgr()
	{
		// A manager that is not a WapContainerLayout comes back as null, and InitContainerContext
		// then uses its default layouts.
		return FLayoutMgr as WapContainerLayout;
	}

	#endregion

	#region "cxx: public typedvar stdcall Elrevia.Vcl.TNotifyEvent get_OnDefaultAction() [synchronized]"

	/// <summary>
	/// Synchronized methods lock on the form instance, so handler reads and writes are serialized
	/// against each other.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.TNotifyEvent get_OnDefaultAction()
	{
		return FOnDefaultAction;
	}

	#endregion

	#region "cxx: public void set_OnDefaultAction(private stdcall typedconst stdcall Elrevia.Vcl.TNotifyEvent Value) [synchronized]"

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnDefaultAction(Elrevia.Vcl.TNotifyEvent Value)
	{
		FOnDefaultAction = Value;
	}

	#endregion

	#region "cxx: public event private Elrevia.Vcl.TNotifyEvent OnDefaultAction()"

	/// <summary>
	/// Add replaces any existing handler instead of combining. Remove clears it only if the same
	/// delegate is passed: after adding h1 then h2, removing h1 does nothing.
	/// </summary>
	public event Elrevia.Vcl.TNotifyEvent OnDefaultAction
   {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add {set_OnDefaultAction(value);}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { if (ReferenceEquals(get_OnDefaultAction(), value)) set_OnDefaultAction(null);}
   }

  #endregion

	#region "cxx: published property Torrerix.Intraweb.FormWAP! .LeftToRight"

	/// <summary>
	/// Read only by the XHTML-MP branch of GenerateForm.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
  public bool LeftToRight
	{
		get
		{
			return FLeftToRight;
		}
		set
		{
			FLeftToRight = value;
		}
	}

	#endregion

	#region "cxx: published property Torrerix.Intraweb.FormWAP! .StyleSheet"

	/// <summary>
	/// Content serialization persists the sheet's properties, not a reference; assigning copies
	/// into the owned instance.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
	public FileReference StyleSheet
	{
		get
		{
			return FStyleSheet;
		}
		set
		{
			AssignStyleSheet(value);
		}
	}

	#endregion

	#region "cxx: published property Torrerix.Intraweb.FormWAP! .DefaultActionName"

	/// <summary>
	/// Has an effect only with WML output and a default action handler; blank or whitespace names
	/// are ignored.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public string DefaultActionName
	{
		get
		{
			return FDefaultActionName;
		}
		set
		{
			FDefaultActionName = value;
		}
	}

	#endregion

	#region "cxx: protected internal void DoDefaultAction()"

	/// <summary>
	/// Called from ExecuteForm when no submitter was found; with no handler it does nothing.
	/// </summary>
	protected internal void DoDefaultAction()
	{
		if (get_OnDefaultAction() != null)
			get_OnDefaultAction()(this);
	}

	#endregion

	#region "cxx: protected internal typedconst stdcall System.String ContainerName()"

	/// <summary>
	/// This and the members below re-expose base behaviour under new or overriding signatures. The
	/// explicit IIWBaseContainer implementations route interface calls to them.
	/// </summary>
	protected internal new string ContainerName()
	{
		return base.ContainerName();
	}

	string IIWBaseContainer.ContainerName()
	{
		return ContainerName();
	}

	#endregion

	#region "cxx: protected internal override typedconst stdcall System.String ContainerPrefix()"

	protected internal override string ContainerPrefix()
	{
		return base.ContainerPrefix();
	}

	#endregion

	#region "cxx: protected internal override void DoRender()"

	protected internal override void DoRender()
	{
		base.DoRender();
	}

	#endregion

	#region "cxx: protected internal typedconst stdcall Elrevia.Delphi.System.TPlatformComponent InterfaceInstance()"

	protected internal new TPlatformComponent InterfaceInstance()
	{
		return base.InterfaceInstance();
	}

	TPlatformComponent IIWBaseContainer.InterfaceInstance()
	{
		return InterfaceInstance();
	}

	#endregion

	#region "cxx: protected internal void IWAddComponent(typedconst stdcall Elrevia.Delphi.System.TPlatformComponent AComponent)"

	protected internal new void IWAddComponent(TPlatformComponent AComponent)
	{
		base.IWAddComponent(AComponent);
	}

	void IIWBaseContainer.IWAddComponent(TPlatformComponent AComponent)
	{
		IWAddComponent(AComponent);
	}

	#endregion

	#region "cxx: protected internal void IWRemoveComponent(typedconst stdcall Elrevia.Delphi.System.TPlatformComponent AComponent)"

	protected internal new void IWRemoveComponent(TPlatformComponent AComponent)
	{
		base.IWRemoveComponent(AComponent);
	}

	void IIWBaseContainer.IWRemoveComponent(TPlatformComponent AComponent)
	{
		IWRemoveComponent(AComponent);
	}

	#endregion

	#region "cxx: protected internal typedconst stdcall System.Int32 IWFindComponent([public=0, private=1] typedconst stdcall Elrevia.Delphi.System.TPlatformComponent? AComponent)"

	protected internal new int IWFindComponent(TPlatformComponent AComponent)
	{
		return base.IWFindComponent(AComponent);
	}

	int IIWBaseContainer.IWFindComponent(TPlatformComponent AComponent)
	{
		return IWFindComponent(AComponent);
	}

	#endregion

	#region "cxx: protected internal typedconst stdcall Elrevia.Delphi.System.TPlatformComponent FindComponentByName([public=0, private=1] typedconst stdcall System.String? AControl)"

	protected internal new TPlatformComponent FindComponentByName(string AControl)
	{
		return base.FindComponentByName(AControl);
	}

	TPlatformComponent IIWBaseContainer.FindComponentByName(string AControl)
	{
		return FindComponentByName(AControl);
	}

	#endregion

	#region "cxx: public typedvar stdcall Elrevia.Delphi.System.TPlatformComponent get_Component([public=0, private=1] publicrest typedconst stdcall System.Int32 AIndex)"

	/// <summary>
	/// These accessors forward straight to the base component list and container context, so the
	/// form and its base always share one state.
	/// </summary>
	public new TPlatformComponent get_Component(int AIndex)
	{
		return base.get_Component(AIndex);
	}

	#endregion

	#region "cxx: public publicrest typedconst stdcall System.Int32 get_IWComponentsCount()"

	public new int get_IWComponentsCount()
	{
		return base.IWComponentsCount;
	}

	#endregion

	#region "cxx: public typedvar stdcall Torrerix.Intraweb.ContainerContext get_ContainerContext()"

	public new ContainerContext get_ContainerContext()
	{
		return base.ContainerContext;
	}

	#endregion

	#region "cxx: public void set_ContainerContext(publicrest typedconst stdcall Torrerix.Intraweb.ContainerContext AContainerContext)"

	public new void set_ContainerContext(ContainerContext AContainerContext)
	{
		base.ContainerContext = AContainerContext;
	}

	#endregion

	#region "cxx: protected internal override stdcall System.Boolean CheckComponentForRender([public=0, private=1] typedconst stdcall Elrevia.Delphi.System.TPlatformComponent! AComponent)"

	/// <summary>
	/// Adds no rules of its own to which components render.
	/// </summary>
	protected internal override bool CheckComponentForRender(TPlatformComponent AComponent)
	{
		return base.CheckComponentForRender(AComponent);
	}

	#endregion

}

} // Namespace
#pragma warning restore 1591
