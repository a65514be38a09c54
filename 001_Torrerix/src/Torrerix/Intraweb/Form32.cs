/*
 * Turns an incoming form post into component state and one submit or default action, and renders
 * the form as an HTML page. ExecuteForm finds the submit component's name, moves posted values
 * into hidden fields, merges repeated parameters, pushes values into input components, and then
 * calls either that component's submit procedure or the OnDefaultAction handler. GenerateForm
 * builds a container context through InitContainerContext, lets the layout render the components,
 * and adds head content, body and form attributes, and hidden inputs. The pageContext field is
 * created on demand in InitControl, ExecuteForm and GenerateForm, and is freed after each render
 * and in Dispose.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.Form32Unit")]
	public partial class Form32 : BaseHTMLForm, IIWHTML32Container, IIWHTML32Form, IIWBaseContainer
	{
		#region Fields
		/// <summary>
		/// Holds the page context for one request; GenerateForm frees it in its finally block, so
		/// each later render or execute creates a new one.
		/// </summary>
		internal PageContext32 pageContext;
		/// <summary>
		/// Set to true in InitControl; when false, GenerateForm adds an extra attribute to the body
		/// tag.
		/// </summary>
		protected internal bool FLeftToRight;
		/// <summary>
		/// Set to true in InitControl and exposed through BrowserSecurityCheck.
		/// </summary>
		protected internal bool FBrowserSecurityCheck;
		/// <summary>
		/// Holds at most one handler, because the event's add accessor replaces the stored delegate
		/// rather than combining it.
		/// </summary>
		protected internal Elrevia.Vcl.TNotifyEvent FOnDefaultAction;
		#endregion

		#region Constructors
		static Form32()
		{
			// Runs the unit's class constructor before anything on Form32 is used, so its static
			// setup is in place first.
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Form32Unit).TypeHandle);
		}

		public Form32()
		{
		}

		public Form32(TPlatformComponent AOwner)
			: base(AOwner)
		{
		}
		#endregion

		#region Methods
		protected internal void DoDefaultAction()
		{
			// Calls the handler with the form as sender, and does nothing when no handler is set.
			if (get_OnDefaultAction() != null) get_OnDefaultAction()(this);
		}
		#endregion

		#region Form32ClassDescriptor

		[CLSCompliant(false), ComVisible(false)]
		public class Form32ClassDescriptor
			: BaseHTMLForm.BaseHTMLFormClass
		{
			/// <summary>
			/// Shared descriptor instance, built when the descriptor class is first used.
			/// </summary>
			public static Form32ClassDescriptor ClassInstance2 = new Form32.Form32ClassDescriptor();

			static Form32ClassDescriptor()
			{
				// Runs Form32's static constructor, so the unit setup also happens before the
				// descriptor creates any form.
				RuntimeHelpers.RunClassConstructor(typeof(Form32).TypeHandle);
			}

			public Form32ClassDescriptor()
				: base()
			{
				this.FInstanceTypeHandle = typeof(Form32).TypeHandle;
                // Links this descriptor to the base form's descriptor as its parent class.
                this.FClassParent = BaseHTMLForm.BaseHTMLFormClass.ClassInstance;
			} // Form32ClassDescriptor

			override public object CreateInstance()
			{
                // Factory used through the descriptor when no owner is given.
                object Result = new Form32();
				return Result;
			} // CreateInstance

			override public object CreateInstance(TPlatformComponent AOwner)
			{
                object Result = new Form32(AOwner);
				return Result;
			} // CreateInstance

		} // Form32ClassDescriptor

		#endregion

		#region Properties
		protected internal PageContext32 PageContext
		{
			get { return pageContext; }
		}

		public Container32Layout LayoutMgr
		{
			// Returns null when no layout is set or the stored one is not a Container32Layout.
			get { return FLayoutMgr as Container32Layout; }
			set
			{
				// Detaches the old manager before replacing it, so it no longer points at this
				// form; the new one is then attached to this form.
				if (FLayoutMgr != null) FLayoutMgr.SetContainer(null);
				FLayoutMgr = value;
				if (FLayoutMgr != null) FLayoutMgr.SetContainer(this);
			}
		}

		public bool BrowserSecurityCheck
		{
			get { return FBrowserSecurityCheck; }
			set { FBrowserSecurityCheck = value; }
		}

		[Browsable(true)]
		public bool LeftToRight
		{
			get { return FLeftToRight; }
			set { FLeftToRight = value; }
		}

		/// <summary>
		/// Synchronized locks on the form instance, so this getter and the setter are serialized
		/// with the event accessors.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TNotifyEvent get_OnDefaultAction()
		{
			return FOnDefaultAction;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDefaultAction(Elrevia.Vcl.TNotifyEvent Value)
		{
			FOnDefaultAction = Value;
		}

		public event Elrevia.Vcl.TNotifyEvent OnDefaultAction
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnDefaultAction(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Clears the handler only when the exact same delegate is removed; removing any
				// other delegate is ignored.
				if (ReferenceEquals(get_OnDefaultAction(), value)) set_OnDefaultAction(null);
			}
		}
		#endregion

		#region Overridden Methods
		protected internal override void InitControl()
		{
			base.InitControl();
			// Creates the page context first, so ExecuteForm and GenerateForm find it unless it
			// was freed after a render.
			pageContext = new PageContext32(WebApplication);
			FBrowserSecurityCheck = true;
			FLeftToRight = true;
		} // InitControl

		protected internal override Torrerix.Intraweb.ContainerContext InitContainerContext(Torrerix.Intraweb.IWApplication AWebApplication)
		{
			ContainerContext Result;
			BaseContainerLayout vMgr;
			Result = new ContainerContext(AWebApplication);
			vMgr = LayoutMgr;
			// With no layout set, a vertical flow manager is used.
			if (vMgr == null) vMgr = new VertFlowLayoutMgr(this);
			else
			{
				vMgr.SetContainer(this);
				// A configured manager is attached first so Able can be checked against this
				// container, and is replaced by a vertical flow manager when it reports it cannot
				// handle it.
				if (!vMgr.Able()) vMgr = new VertFlowLayoutMgr(this);
			}
			// Attaches whichever manager was chosen; the fallback is attached here too.
			vMgr.SetContainer(this);
			Result.LayoutManager = vMgr;
			return Result;
		} // InitContainerContext

		protected override void Dispose(bool ADispose)
		{
			// FreeAndNil works on an object reference, so the field goes through a local, and the
			// cast back stores the cleared reference in pageContext.
			object context = pageContext;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref context);
			pageContext = context as PageContext32;
			base.Dispose(ADispose);
		} // Dispose

		protected internal override void RenderComponents(ContainerContext AContainerContext, BasePageContext APageContext)
		{
			base.RenderComponents(AContainerContext, APageContext);
			// The cast yields null when the context's manager is not a Container32Layout.
			Container32Layout layout = AContainerContext.LayoutManager as Container32Layout;
			layout.ProcessControls(AContainerContext, PageContext);
		} // RenderComponents

		public override void ExecuteForm()
		{
			TPlatformComponent[] components = null;
			IIWBaseHTMLComponent component;
			IIWBaseHTMLComponent control;
			string submitName;
			string submitValue;
			string paramName;
			string value;
			bool hasSuffix;
			int lastIndex;
			int count;
			int i, j;

			base.ExecuteForm();
			// A render frees pageContext, so a post that follows one needs a new context.
			if (pageContext == null) pageContext = new PageContext32(WebApplication);

			string pathInfo = WebApplication.Request.PathInfo;
			// A null PathInfo counts as length 0 when working out where the last characters start.
			string extension = Elrevia.Delphi.Units.System.eat(pathInfo, (pathInfo != null ? pathInfo.Length : 0) - 3, 4);
			if (Elrevia.Delphi.Units.System.eah(extension, StringDecryptor.DecryptString("", 178181348)) == 0
				&& Elrevia.Delphi.Units.System.eah(WebApplication.Request.Query, "") != 0)
			{
				// When the path and query checks pass, the first query field is taken as the
				// submit name and the parameter scan is skipped.
				submitName = WebApplication.Request.QueryFields.get_Strings(0);
			}
			else
			{
				submitName = "";
				// Looks at every parameter with a non-empty value; the break only leaves the inner
				// loop, so the last parameter that maps to a submit-capable component sets
				// submitName.
				lastIndex = ((Elrevia.Vcl.TStrings)Params).Count - 1;
				for (i = 0; i <= lastIndex; i++)
				{
					if (Elrevia.Delphi.Units.System.eah(Params.get_Values(Params[i]), "") == 0) continue;
					paramName = Params[i];
					if (Elrevia.Delphi.Units.System.Pos(StringDecryptor.DecryptString("", 623886072), paramName) > 0)
					{
						// Names that contain the marker are replaced by what Fetch returns, so
						// they can be matched against component names.
						paramName = Torrerix.Intraweb.Units.SWStrings.Fetch(ref paramName, StringDecryptor.DecryptString("", 328445038), false, true);
					}
					components = Torrerix.Intraweb.Units.BaseFormUnit.LocateComponent(paramName, this, 0);
					count = components != null ? components.Length : 0;
					for (j = 0; j < count; j++)
					{
						component = Torrerix.Intraweb.Units.BaseHTMLInterfaces.BaseHTMLComponentInterface(components[j]);
						if (component != null && component.SupportsSubmit())
						{
							submitName = component.HTMLName;
							break;
						}
					}
				}
			}

			// The submit value is read before the parameter list is rebuilt below.
			submitValue = Params.get_Values(StringDecryptor.DecryptString("", 634200505));
			Params.set_Values(StringDecryptor.DecryptString("", 641456376), "");

			lastIndex = ((Elrevia.Vcl.TStrings)HiddenFields).Count - 1;
			for (i = 0; i <= lastIndex; i++)
			{
				// Hidden fields that were posted take the posted value, and their parameter entry
				// is cleared so the input loop below does not apply it to a component.
				if (Elrevia.Delphi.Units.System.eah(Params.get_Values(HiddenFields[i]), "") != 0)
				{
					HiddenFields.set_Values(HiddenFields[i], Params.get_Values(HiddenFields[i]));
					Params.set_Values(HiddenFields[i], "");
				}
			}

			TDotNetStringList oldParams = new TDotNetStringList();
			try
			{
				// Rebuilds Params from a copy so repeated names end up as one entry; for example
				// "A=1" then "A=2" gives a single A entry holding 1, the separator, then 2.
				oldParams.Assign(Params);
				Params.Clear();
				while (((Elrevia.Vcl.TStrings)oldParams).Count > 0)
				{
					// A name that is not in the new list yet is added as a whole line; later lines
					// with that name append their value to it.
					if (Elrevia.Delphi.Units.System.eah(Params.get_Values(oldParams[0]), "") == 0)
					{
						((Elrevia.Vcl.TStringList)Params).Add(oldParams.get_Strings(0));
					}
					else
					{
						Params.set_Values(oldParams[0], string.Concat(Params.get_Values(oldParams[0]), StringDecryptor.DecryptString("", 1652513729), oldParams.get_Values(oldParams[0])));
					}
					((Elrevia.Vcl.TStringList)oldParams).Delete(0);
				}
			}
			finally
			{
				// The copy is freed even if the merge throws.
				oldParams.Free();
			}

			lastIndex = ((Elrevia.Vcl.TStrings)Params).Count - 1;
			for (i = 0; i <= lastIndex; i++)
			{
				paramName = Params[i];
				if (Elrevia.Delphi.Units.System.Pos(StringDecryptor.DecryptString("", 2030896043), paramName) > 0)
				{
					paramName = Torrerix.Intraweb.Units.SWStrings.Fetch(ref paramName, StringDecryptor.DecryptString("", 297714858), false, true);
					// For names with the marker, the part Fetch returns becomes the value given to
					// the component, in place of the parameter's own value.
					hasSuffix = true;
				}
				else
				{
					hasSuffix = false;
				}
				components = Torrerix.Intraweb.Units.BaseFormUnit.LocateComponent(paramName, this, 0);
				count = components != null ? components.Length : 0;
				for (j = 0; j < count; j++)
				{
					component = Torrerix.Intraweb.Units.BaseHTMLInterfaces.BaseHTMLComponentInterface(components[j]);
					if (hasSuffix) value = paramName;
					else value = Params.get_Values(Params[i]);
					// Only components that support input get a value; each component found for the
					// name gets the same value.
					if (component != null && component.SupportsInput())
					{
						((IIWInputControl)component).SetValue(value);
					}
				}
			}

			if (Elrevia.Delphi.Units.System.eah(submitName, "") == 0)
			{
				try
				{
					// Without a submit name, the default action runs only if the container holds
					// at least one component; an EAbort raised by the handler ends processing
					// without an error.
					if (base.ContainerContext != null && base.ContainerContext.ComponentsCount > 0)
					{
						DoDefaultAction();
					}
				}
				catch (Elrevia.Vcl.EAbort)
				{
				}
				return;
			}

			// Looks the name up in the container context first, then falls back to the first
			// component LocateComponent finds.
			control = Torrerix.Intraweb.Units.HTML32Interfaces.HTML32ControlInterface(base.ContainerContext.get_Components(submitName));
			if (control == null)
			{
				components = Torrerix.Intraweb.Units.BaseFormUnit.LocateComponent(submitName, this, 0);
				if (components != null && components.Length > 0)
				{
					control = Torrerix.Intraweb.Units.BaseHTMLInterfaces.BaseHTMLComponentInterface(components[0]);
				}
			}
			if (control == null)
			{
				// A submit name that matches no component raises an exception with the resource
				// message.
				throw new Exception(Torrerix.Intraweb.Units.ResourceStrings.RSNoSubmitComponent);
			}
			if (!control.SupportsSubmit())
			{
				// The message is formatted with the control's HTML name.
				throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(Torrerix.Intraweb.Units.ResourceStrings.RSNoSubmitHandler, new object[] { control.HTMLName }));
			}
			try
			{
				IIWSubmitControl submitControl = Torrerix.Intraweb.Units.BaseInterfaces.SubmitInterface(control.InterfaceInstance());
				TSubmitProc submitProc = submitControl.getSubmitProc();
				// The submit procedure gets the value read before the parameter merge; an EAbort
				// raised inside it is swallowed.
				submitProc.Invoke(submitValue);
			}
			catch (Elrevia.Vcl.EAbort)
			{
			}
		} // ExecuteForm

		public override void GenerateForm(RenderStream AStream)
		{
			string headContent = null;
			string serial;
			HTMLTag bodyTag;
			HTMLTag formTag;
			HTMLTag tag;
			Container32Layout layout;

			base.GenerateForm(AStream);
			try
			{
				// DoRender runs before the page context and container context are set up for this
				// render.
				DoRender();
				if (pageContext == null) pageContext = new PageContext32(WebApplication);
				PageContext.Title = Title;
				PageContext.URLBase = WebApplication.AppURLBase;
				// Goes through the container interface, which reaches this class's
				// InitContainerContext and so picks the layout manager used below.
				base.ContainerContext = Torrerix.Intraweb.Units.BaseInterfaces.BaseContainerInterface(this).InitContainerContext(PageContext.WebApplication);
				RenderComponents(base.ContainerContext, PageContext);

				// Evaluation licenses use a fixed serial text; other licenses use the numeric
				// serial.
				if (Torrerix.Intraweb.Units.Klooch.GLicense.LicenseVal == TLicenseType.ltEval)
				{
					serial = StringDecryptor.DecryptString("", 275793033);
				}
				else
				{
					serial = Convert.ToString(Torrerix.Intraweb.Units.Klooch.GLicense.SerialNoVal);
				}
				if (Torrerix.Intraweb.Units.Global.GServerController.LicenseTracking)
				{
					// headContent starts as null, and string.Concat treats null as empty, so each
					// optional part below can be appended whether or not this one ran.
					headContent = string.Concat("<meta name=\"GENERATOR\" content=\"IW7.2.99 Serial ", serial, StringDecryptor.DecryptString("", 1821078599));
				}
				if (((Elrevia.Vcl.TStrings)Torrerix.Intraweb.Units.Global.GServerController.HTMLHeaders).Count > 0)
				{
					headContent = string.Concat(headContent, Torrerix.Intraweb.Units.Global.GServerController.HTMLHeaders.Text);
				}
				if (!Torrerix.Intraweb.Units.Global.GServerController.EnableImageToolbar)
				{
					headContent = string.Concat(headContent, StringDecryptor.DecryptString("", 1758154790), StringDecryptor.DecryptString("", 216393062));
				}
				if (Torrerix.Intraweb.Units.Global.GServerController.SessionTrackingMethod != SessionTrackingMethod.tmURL)
				{
					headContent = string.Concat(headContent, StringDecryptor.DecryptString("", 1477215226), StringDecryptor.DecryptString("", 1223846848));
				}

				bodyTag = PageContext.BodyTag;
				// The extra body attribute is added only when LeftToRight is false.
				if (!FLeftToRight)
				{
					bodyTag.AddStringParam(StringDecryptor.DecryptString("", 1591827671), StringDecryptor.DecryptString("", 104810975));
				}
				// The colors are written as RGB strings from the form's color properties.
				bodyTag.AddStringParam(StringDecryptor.DecryptString("", 1978493499), Torrerix.Intraweb.Units.ColorUnit.ColorToRGBString(BGColor));
				bodyTag.AddStringParam(StringDecryptor.DecryptString("", 346676553), Torrerix.Intraweb.Units.ColorUnit.ColorToRGBString(TextColor));
				bodyTag.AddStringParam(StringDecryptor.DecryptString("", 686772115), Torrerix.Intraweb.Units.ColorUnit.ColorToRGBString(LinkColor));
				bodyTag.AddStringParam(StringDecryptor.DecryptString("", 1482903974), Torrerix.Intraweb.Units.ColorUnit.ColorToRGBString(VLinkColor));

				formTag = PageContext.FormTag;
				formTag.AddStringParam(StringDecryptor.DecryptString("", 1305911638), FormAction);
				formTag.AddStringParam(StringDecryptor.DecryptString("", 781848958), StringDecryptor.DecryptString("", 1213153361));

				// Writes one input tag per hidden field, holding the field name and its value
				// passed through TextToHTMLStringLiteral.
				int lastIndex = ((Elrevia.Vcl.TStrings)HiddenFields).Count - 1;
				for (int i = 0; i <= lastIndex; i++)
				{
					tag = formTag.Contents.AddTag(StringDecryptor.DecryptString("", 989082930), false);
					tag.AddStringParam(StringDecryptor.DecryptString("", 1146805532), StringDecryptor.DecryptString("", 1349812384));
					tag.AddStringParam(StringDecryptor.DecryptString("", 624856171), HiddenFields[i]);
					tag.AddIntegerParam(StringDecryptor.DecryptString("", 482129960), -1);
					tag.AddStringParam(StringDecryptor.DecryptString("", 1148330606), BaseForm.TextToHTMLStringLiteral(Elrevia.Delphi.Units.System.dyy(this) as Form32.Form32ClassDescriptor, HiddenFields.get_Values(HiddenFields[i])));
				}

				tag = formTag.Contents.AddTag(StringDecryptor.DecryptString("", 1230466021), false);
				tag.AddStringParam(StringDecryptor.DecryptString("", 932128126), StringDecryptor.DecryptString("", 86027330));
				tag.AddStringParam(StringDecryptor.DecryptString("", 1495319097), StringDecryptor.DecryptString("", 1607441896));
				// Posts the form's Name with the page.
				tag.AddStringParam(StringDecryptor.DecryptString("", 189063839), Name);

				tag = formTag.Contents.AddTag(StringDecryptor.DecryptString("", 299719761), false);
				tag.AddStringParam(StringDecryptor.DecryptString("", 1328724265), StringDecryptor.DecryptString("", 563268396));
				tag.AddStringParam(StringDecryptor.DecryptString("", 11540151), StringDecryptor.DecryptString("", 571628463));
				// Posts the form's full type name with the page.
				tag.AddStringParam(StringDecryptor.DecryptString("", 478232383), GetType().FullName);

				// Only hidden-field session tracking puts the application ID into the form.
				if (Torrerix.Intraweb.Units.Global.GServerController.SessionTrackingMethod == SessionTrackingMethod.tmHidden)
				{
					tag = formTag.Contents.AddTag(StringDecryptor.DecryptString("", 1859397390), false);
					tag.AddStringParam(StringDecryptor.DecryptString("", 727139537), StringDecryptor.DecryptString("", 561968103));
					tag.AddStringParam(StringDecryptor.DecryptString("", 1147050392), StringDecryptor.DecryptString("", 414435624));
					tag.AddStringParam(StringDecryptor.DecryptString("", 1353214693), WebApplication.AppID);
				}

				SessionTrackingMethod trackingMethod = Torrerix.Intraweb.Units.Global.GServerController.SessionTrackingMethod;
				// Hidden-field or cookie tracking also posts the current TrackID.
				if (trackingMethod == SessionTrackingMethod.tmHidden || trackingMethod == SessionTrackingMethod.tmCookie)
				{
					tag = formTag.Contents.AddTag(StringDecryptor.DecryptString("", 936992369), false);
					tag.AddStringParam(StringDecryptor.DecryptString("", 2008173012), StringDecryptor.DecryptString("", 223180603));
					tag.AddStringParam(StringDecryptor.DecryptString("", 1190697316), StringDecryptor.DecryptString("", 750804002));
					tag.AddIntegerParam(StringDecryptor.DecryptString("", 1113373745), (int)WebApplication.TrackID);
				}

				layout = base.ContainerContext.LayoutManager as Container32Layout;
				// Head content is the generated head text, then ExtraHeader, then the page
				// context's extra header, with fixed strings between the parts.
				layout.HeadContent = string.Concat(new string[] {
					headContent,
					StringDecryptor.DecryptString("", 126843591),
					ExtraHeader.Text,
					StringDecryptor.DecryptString("", 1888730449),
					PageContext.ExtraHeader.Text });
				layout.Process(AStream, base.ContainerContext, PageContext);
				// Detaches the layout after processing so it does not stay tied to this form.
				layout.SetContainer(null);
			}
			finally
			{
				// DoAfterRender runs and the page context is freed even if rendering throws.
				DoAfterRender();
				object context = pageContext;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref context);
				pageContext = context as PageContext32;
			}
		} // GenerateForm

		protected internal override string ContainerPrefix()
		{
			// Adds nothing to the base class behavior.
			return base.ContainerPrefix();
		} // ContainerPrefix

		protected internal override void DoRender()
		{
			base.DoRender();
		} // DoRender

		protected internal override bool CheckComponentForRender(TPlatformComponent AComponent)
		{
			return base.CheckComponentForRender(AComponent);
		} // CheckComponentForRender
		#endregion

		#region IIWBaseContainer
		/// <summary>
		/// Each IIWBaseContainer member is implemented explicitly and forwards to a protected
		/// internal wrapper, which calls the base form's version.
		/// </summary>
		protected internal string ContainerName()
		{
			return base.ContainerName();
		}

		string IIWBaseContainer.ContainerName()
		{
			return this.ContainerName();
		}

		protected internal TPlatformComponent InterfaceInstance()
		{
			return base.InterfaceInstance();
		}

		TPlatformComponent IIWBaseContainer.InterfaceInstance()
		{
			return this.InterfaceInstance();
		}

		protected internal void IWAddComponent(TPlatformComponent AComponent)
		{
			base.IWAddComponent(AComponent);
		}

		void IIWBaseContainer.IWAddComponent(TPlatformComponent AComponent)
		{
			this.IWAddComponent(AComponent);
		}

		protected internal void IWRemoveComponent(TPlatformComponent AComponent)
		{
			base.IWRemoveComponent(AComponent);
		}

		void IIWBaseContainer.IWRemoveComponent(TPlatformComponent AComponent)
		{
			this.IWRemoveComponent(AComponent);
		}

		protected internal int IWFindComponent(TPlatformComponent AComponent)
		{
			return base.IWFindComponent(AComponent);
		}

		int IIWBaseContainer.IWFindComponent(TPlatformComponent AComponent)
		{
			return this.IWFindComponent(AComponent);
		}

		protected internal TPlatformComponent FindComponentByName(string AControl)
		{
			return base.FindComponentByName(AControl);
		}

		TPlatformComponent IIWBaseContainer.FindComponentByName(string AControl)
		{
			return this.FindComponentByName(AControl);
		}

		/// <summary>
		/// Public accessors pass straight through to the base form's component list and container
		/// context.
		/// </summary>
		public TPlatformComponent get_Component(int AIndex)
		{
			return base.get_Component(AIndex);
		}

		public int get_IWComponentsCount()
		{
			return base.IWComponentsCount;
		}

		public ContainerContext get_ContainerContext()
		{
			return base.ContainerContext;
		}

		public void set_ContainerContext([In] ContainerContext AContainerContext)
		{
			base.ContainerContext = AContainerContext;
		}
		#endregion
	}

}
