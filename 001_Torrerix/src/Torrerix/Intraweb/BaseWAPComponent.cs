/*
 * Supplies the base for components that render themselves as WAP markup tags. The nested factory
 * registers the type and builds instances through either constructor. InitControl installs a
 * BaseWAPComponentImplementation. MakeWAPTag, DoWAPTag and the OnWAPTag accessors all reach that
 * object through BaseWAPComponentImplementation(), so InitControl must run before any of them.
 * Generic rendering through RenderMarkupLanguageTag is routed to RenderWAP, which returns no tag
 * here and is meant to be overridden. Each explicit interface member forwards to a protected
 * internal method, and most of those forward to the base class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl;
using ResourceStrings = Torrerix.Intraweb.Units.ResourceStrings;

namespace Torrerix.Intraweb
{
	/// <summary>
	///Summary description for BaseWAPComponent.
	///</summary>
	[TUnitName("Torrerix.Intraweb.BaseWAPComponentUnit")]
	public partial class BaseWAPComponent : BaseComponent, IIWBaseWAPComponent, IIWBaseComponent
	{
		/// <summary>
		/// Describes BaseWAPComponent to the class-registration scheme: FInstanceTypeHandle names
		/// the concrete type, and FClassParent links to the base component's factory, forming a
		/// parent chain.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class BaseWAPComponentClass : BaseComponent.BaseComponentFactory
		{
			/// <summary>
			/// Single shared factory instance, assigned by the static constructor below.
			/// </summary>
			public static BaseWAPComponent.BaseWAPComponentClass Registration;
			
			public BaseWAPComponentClass()
			{
				FInstanceTypeHandle = typeof(BaseWAPComponent).TypeHandle;
				FClassParent = BaseComponent.BaseComponentFactory.ComponentFactory;
			}
			
			/// <summary>
			/// Creates Registration first, then forces BaseWAPComponent's static constructor to
			/// run, which in turn runs the unit type's class constructor, so touching the factory
			/// initializes the whole chain.
			/// </summary>
			static BaseWAPComponentClass()
			{
				BaseWAPComponent.BaseWAPComponentClass.Registration = new BaseWAPComponent.BaseWAPComponentClass();
				RuntimeHelpers.RunClassConstructor(typeof(BaseWAPComponent).TypeHandle);
			}
			
			/// <summary>
			/// The two CreateInstance overloads mirror the parameterless and owner constructors one
			/// to one.
			/// </summary>
			public override System.Object CreateInstance()
			{
				return new BaseWAPComponent();
			}
			
			public override System.Object CreateInstance(TPlatformComponent AOwner)
			{
				return new BaseWAPComponent(AOwner);
			}
		} /* class BaseWAPComponentClass */
		
		static BaseWAPComponent()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseWAPComponentUnit).TypeHandle);
		}
		
		protected internal override void InitDesignTime()
		{
			base.InitDesignTime();
		}
		
		/// <summary>
		/// Base initialization runs first, then the WAP implementation object is attached; until
		/// this runs, the implementation-backed members below have nothing to reach.
		/// </summary>
		protected internal override void InitControl()
		{
			base.InitControl();
			FBaseComponentImplementation = new BaseWAPComponentImplementation(this);
		}
		
		/// <summary>
		/// Returning null means "no tag"; subclasses override this to build their own WAP output.
		/// </summary>
		protected internal virtual WAPTag RenderWAP(BaseWAPComponentContext AContext)
		{
			return null;
		}
		
		WAPTag IIWBaseWAPComponent.RenderWAP(BaseWAPComponentContext AContext)
		{
			return this.RenderWAP(AContext);
		}
		
		protected internal void MakeWAPTag(WAPTag ATag, RenderStream ABuffer)
		{
			this.BaseWAPComponentImplementation().MakeWAPTag(ATag, ABuffer);
		}
		
		void IIWBaseWAPComponent.MakeWAPTag(WAPTag ATag, RenderStream ABuffer)
		{
			this.MakeWAPTag(ATag, ABuffer);
		}
		
		protected internal void DoWAPTag(WAPTag ATag)
		{
			this.BaseWAPComponentImplementation().DoWAPTag(ATag);
		}
		
		void IIWBaseWAPComponent.DoWAPTag(WAPTag ATag)
		{
			this.DoWAPTag(ATag);
		}
		
		/// <summary>
		/// Uses "as", so it yields null when the stored implementation is some other type;
		/// MakeWAPTag, DoWAPTag and the OnWAPTag accessors call into the result without checking.
		/// </summary>
		protected internal BaseWAPComponentImplementation BaseWAPComponentImplementation()
		{
			return FBaseComponentImplementation as BaseWAPComponentImplementation;
		}
		
		/// <summary>
		/// The context is cast with "as", so a context that is not a BaseWAPComponentContext
		/// arrives at RenderWAP as null.
		/// </summary>
		protected internal override MarkupLanguageTag RenderMarkupLanguageTag(BaseComponentContext AContext)
		{
			return RenderWAP(AContext as BaseWAPComponentContext);
		}
		
		public TIWOnWAPTag get_OnWAPTag()
		{
			return BaseWAPComponentImplementation().onWapTagHandler;
		}
		
		public void set_OnWAPTag(TIWOnWAPTag AValue)
		{
			BaseWAPComponentImplementation().setOnWapTag(AValue);
		}
		
		/// <summary>
		/// Holds a single handler: add replaces any existing handler instead of combining, and
		/// remove clears it only when the given delegate equals the current one.
		/// </summary>
		public event TIWOnWAPTag OnWAPTag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnWAPTag(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnWAPTag() == value) set_OnWAPTag(null); }
		}
		
		
		public BaseWAPComponent() 
		{
		}
		
		public BaseWAPComponent(TPlatformComponent AOwner) : 
			base(AOwner)
		{
		}
		
		/// <summary>
		/// These pass-throughs give the explicit interface implementations below access to the base
		/// members.
		/// </summary>
		protected internal TPlatformComponent InterfaceInstance()
		{
			return base.InterfaceInstance();
		}
		
		TPlatformComponent IIWBaseComponent.InterfaceInstance()
		{
			return this.InterfaceInstance();
		}
		
		/// <summary>
		/// Virtual accessors over the base ExtraTagParams property, so subclasses can intercept
		/// reads and writes.
		/// </summary>
		public virtual TDotNetStringList get_ExtraTagParams()
		{
			return base.ExtraTagParams;
		}
		
		public virtual void set_ExtraTagParams([In] TDotNetStringList Value)
		{
			base.ExtraTagParams = Value;
		}
		
		protected internal bool SupportsSubmit()
		{
			return base.SupportsSubmit();
		}
		
		bool IIWBaseComponent.SupportsSubmit()
		{
			return this.SupportsSubmit();
		}
		
		protected internal bool SupportsInput()
		{
			return base.SupportsInput();
		}
		
		bool IIWBaseComponent.SupportsInput()
		{
			return this.SupportsInput();
		}
		
		protected internal void AddFreeNotifier(object AObject)
		{
			base.AddFreeNotifier(AObject);
		}
		
		void IIWBaseComponent.AddFreeNotifier(object AObject)
		{
			this.AddFreeNotifier(AObject);
		}
		
		protected internal void RemoveFreeNotifier(object AObject)
		{
			base.RemoveFreeNotifier(AObject);
		}
		
		void IIWBaseComponent.RemoveFreeNotifier(object AObject)
		{
			this.RemoveFreeNotifier(AObject);
		}
		
		protected internal override string get_ComponentName()
		{
			return base.get_ComponentName();
		}
	} /* class BaseWAPComponent */
} /* namespace Torrerix.Intraweb */
