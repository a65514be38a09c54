/*
 * Base WAP control that sets a default 24 by 24 size and an empty title, and hands CSS class and
 * style rendering to the object returned by BaseWAPControlImplementation. On input, the control
 * reports its component name as its only input name and matches incoming names against that name
 * without regard to case. It exposes Submit as a TSubmitProc delegate, so an override in a derived
 * control receives the submitted value. SetValue passes a value on only when the parent needs
 * update notification. The nested factory builds instances with or without an owner.
 */
namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.ControlWAP")]
	[ToolPalette("IntraWeb Wap Controls")]
	[System.ComponentModel.ToolboxItemFilterAttribute("AppFormWAP")]
	
	public class CustomControlWAP : BaseWAPControl, IIWXHTMLMPComponent
	{
		
		internal string title;
		
		internal ControlEncode controlEncode;
		
		protected internal ControlEncode ControlEncode
		{
			get
			{
				return controlEncode;
			}
			
			set
			{
				controlEncode = value;
			}
			
		}
		
		
		/// <summary>
		/// Runs the inherited setup first and then replaces the size; CustomLabelWAP calls this
		/// before setting its own size.
		/// </summary>
		protected internal override void InitControl()
		{
			base.InitControl();
			Width = 24;
			Height = 24;
			title = "";
		}
		
		protected internal void SetValue([System.Runtime.InteropServices.In] string AValue)
		{
			// When the parent needs no notification, the value is dropped, because this method
			// stores nothing itself.
			if (Torrerix.Intraweb.Units.BaseInterfaces.RequiresUpdateNotification(Parent))
			{
				Torrerix.Intraweb.Units.BaseInterfaces.UpdateNotifiedInterface(Parent).NotifyUpdate(this, AValue);
			}
		}
		
		protected internal void SetFileValue(THTTPFile AFile)
		{
		}
		
		protected internal virtual void Submit([System.Runtime.InteropServices.In] string AValue)
		{
		}
		
		protected internal TSubmitProc getSubmitProc()
		{
			TSubmitProc result = default(TSubmitProc);
			// The delegate is bound to the virtual Submit, so invoking it runs the override of the
			// runtime type rather than this empty body.
			result = new TSubmitProc(Submit);
			return result;
		}
		
		protected internal void GetInputControlNames(Elrevia.Vcl.TStringList ANames)
		{
			// Clearing first leaves the list with exactly one entry, the component name, whatever
			// it held before.
			ANames.Clear();
			ANames.Add(get_ComponentName());
		}
		
		protected internal bool IsForThisControl(string AName)
		{
			bool result = default(bool);
			// WideCompareText returns 0 for text that is equal when case is ignored, so "label1"
			// matches a control named "LABEL1".
			if (Elrevia.Vcl.Units.SysUtils.WideCompareText(AName, get_ComponentName()) == (int) 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		
		protected internal BaseWAPControlImplementation WAPControlImplementation()
		{
			BaseWAPControlImplementation result = default(BaseWAPControlImplementation);
			result = BaseWAPControlImplementation;
			return result;
		}
		
		public virtual string RenderCSSClass(BaseWAPComponentContext AComponentContext)
		{
			string result = default(string);
			result = WAPControlImplementation().RenderCSSClass(AComponentContext);
			return result;
		}
		
		public virtual string RenderStyle(BaseWAPComponentContext AComponentContext)
		{
			string result = default(string);
			result = WAPControlImplementation().RenderStyle(AComponentContext);
			return result;
		}
		
		public override WAPTag RenderWAP(BaseWAPComponentContext AContext)
		{
			WAPTag result = default(WAPTag);
			// The base control renders no tag; CustomLabelWAP overrides this method.
			result = null;
			return result;
		}
		
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.BrowsableAttribute(false)]
		public string Title
		{
			get
			{
				string c = default(string);
				c = title;
				return c;
			}
			
			set
			{
				title = value;
			}
			
		}
		
		
		[System.ComponentModel.DefaultValueAttribute(- 1)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public int TabOrder
		{
			get
			{
				int c = default(int);
				c = base.TabOrder;
				return c;
			}
			
			set
			{
				base.TabOrder = value;
			}
			
		}
		
		/// <summary>
		/// Forces the class constructor of the ControlWAP unit type to run before this class is
		/// first used.
		/// </summary>
		static CustomControlWAP()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ControlWAP).TypeHandle);
		}
		
		public CustomControlWAP()
		{
		}
		
		public CustomControlWAP(TPlatformComponent AOwner) : base(AOwner)
		{
		}
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class CustomControlWAPFactory : BaseWAPControl.WAPControlClassInfo
		{
			public static CustomControlWAP.CustomControlWAPFactory Instance26;
			
			static CustomControlWAPFactory()
			{
				Instance26 = new CustomControlWAP.CustomControlWAPFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomControlWAP).TypeHandle);
			}
			
			public CustomControlWAPFactory()
			{
				// Records the produced type and links to the base class descriptor, so the
				// factories form a chain that parallels the class hierarchy.
				FInstanceTypeHandle = typeof(CustomControlWAP).TypeHandle; FClassParent = BaseWAPControl.WAPControlClassInfo.Descriptor;
			}
			
			public override object CreateInstance()
			{
				object result = default(object);
				result = new CustomControlWAP();
				return result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object result = default(object);
				result = new CustomControlWAP(AOwner);
				return result;
			}
			
		}
		
	}
}
