/*
 * Abstract root of the component hierarchy: when InitControl runs, it registers the component with
 * the active form's container. It forwards submit, input, free-notifier and extra-tag-parameter
 * calls to the BaseComponentImplementation object held in FBaseComponentImplementation. The nested
 * factory acts as a class reference: each level's static constructor builds one shared factory
 * instance, and its FClassParent points at the parent level's factory, forming a chain up to
 * TPlatformComponentClass.Instance. Subclasses must supply ComponentContextClass and assign
 * FBaseComponentImplementation before the delegating members are used. Dispose notifies registered
 * objects first and only then frees that implementation.
 */
namespace Torrerix.Intraweb {
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Versioning;
	using System.ComponentModel;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using Torrerix.Intraweb.Units;
	
	[TUnitName("Torrerix.Intraweb.BaseComponentUnit")]
	public abstract partial class BaseComponent : TPlatformComponent, IIWBaseComponent {

		/// <summary>
		/// Class-reference object for BaseComponent; because the class is abstract, both
		/// CreateInstance overloads throw MemberAccessException instead of building an object.
		/// </summary>
		[ComVisibleAttribute(false)]
		[CLSCompliant(false)]
		public class BaseComponentFactory : TPlatformComponent.TPlatformComponentClass {
			
			public static BaseComponent.BaseComponentFactory ComponentFactory;
			
			public BaseComponentFactory() {
				this.FInstanceTypeHandle = typeof(BaseComponent).TypeHandle;
				this.FClassParent = TPlatformComponent.TPlatformComponentClass.Instance;
			}
			
			/// <summary>
			/// Runs once before ComponentFactory is first used: it creates the shared instance and
			/// then forces BaseComponent's own static constructor, so its unit is initialized as
			/// well.
			/// </summary>
			static BaseComponentFactory() {
				BaseComponent.BaseComponentFactory.ComponentFactory = new BaseComponent.BaseComponentFactory();
				RuntimeHelpers.RunClassConstructor(typeof(BaseComponent).TypeHandle);
			}
			
			public override object CreateInstance() {
				
				throw new MemberAccessException("Cannot create an instance of the abstract class BaseComponent.");
			}
			
			public override object CreateInstance(TPlatformComponent AOwner) {
				
				throw new MemberAccessException("Cannot create an instance of the abstract class BaseComponent.");
			}
		}

		protected override void Dispose(bool ADispose) {
			base.Dispose(ADispose);
		}
		
		/// <summary>
		/// Registers this component with the active form only when that form supports
		/// IIWBaseContainer; otherwise the component is not added to any container here.
		/// </summary>
		protected internal override void InitControl() {
			
			BaseForm ActiveForm = Torrerix.Intraweb.Units.BaseFormUnit.ActiveBaseForm;
			if (Torrerix.Intraweb.Units.BaseInterfaces.SupportsInterface(ActiveForm, typeof(IIWBaseContainer).TypeHandle)) {
				Torrerix.Intraweb.Units.BaseInterfaces.BaseContainerInterface(Torrerix.Intraweb.Units.BaseFormUnit.ActiveBaseForm).IWAddComponent(this);
			}
		}
		
		/// <summary>
		/// Each concrete subclass returns the context metaclass it works with;
		/// ClientSideDatasetBase, for example, returns Component40Context's factory.
		/// </summary>
		[return: TAliasType(typeof(BaseComponentContext.ComponentContextMeta))]
		protected internal abstract BaseComponentContext.ComponentContextMeta ComponentContextClass();
		
		/// <summary>
		/// Assigned by subclasses (BaseHTMLComponent does it in InitControl); every delegating
		/// member below dereferences it, so calls made before it is assigned throw
		/// NullReferenceException.
		/// </summary>
		protected internal BaseComponentImplementation FBaseComponentImplementation;
		
		/// <summary>
		/// The default renders nothing and returns null; BaseHTMLComponent overrides it to call
		/// RenderHTML.
		/// </summary>
		protected internal virtual MarkupLanguageTag RenderMarkupLanguageTag(BaseComponentContext AContext) {
			
			MarkupLanguageTag Result = default(MarkupLanguageTag);
			
			Result = null;
			
			return Result;
		}
		
		/// <summary>
		/// The explicit interface members in this class only forward to the protected internal
		/// methods of the same name, so changing those methods also changes what interface callers
		/// get.
		/// </summary>
		MarkupLanguageTag IIWBaseComponent.RenderMarkupLanguageTag(BaseComponentContext AContext) {
			return this.RenderMarkupLanguageTag(AContext);
		}
		
		public BaseComponent() {
		}
		
		public BaseComponent(TPlatformComponent AOwner) : 
				base(AOwner) {
		}
		
		/// <summary>
		/// Forces BaseComponentUnit's class constructor to run before this class is first used.
		/// </summary>
		static BaseComponent() {
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseComponentUnit).TypeHandle);
		}

		/// <summary>
		/// Re-exposes the inherited Name unchanged so that it is browsable in the designer.
		/// </summary>
		[BrowsableAttribute(true)]
		public string Name {
			get {
				string Result = default(string);
				Result = base.Name;
				return Result;
			}
			set {
				base.Name = value;
			}
		}
		
		/// <summary>
		/// An empty name gives an empty result; any other name is upper-cased with the current
		/// culture, so "btnOk" becomes "BTNOK".
		/// </summary>
		protected internal virtual string get_ComponentName() {
			
			string Result = default(string);
			
			string AName;
			string UpperName;
			AName = this.Name;
			if (SysUtils.AnsiSameText(AName, "")) {
				UpperName = "";
			} else {
				UpperName = AName.ToUpper();
			}
			Result = UpperName;
			return Result;
		}
		
		protected internal bool SupportsSubmit() {
			
			bool Result = default(bool);
			
			Result = this.FBaseComponentImplementation.SupportsSubmit();
			
			return Result;
		}
		
		bool IIWBaseComponent.SupportsSubmit() {
			return this.SupportsSubmit();
		}
		
		protected internal bool SupportsInput() {
			
			bool Result = default(bool);
			
			Result = this.FBaseComponentImplementation.SupportsInput();
			
			return Result;
		}
		
		bool IIWBaseComponent.SupportsInput() {
			return this.SupportsInput();
		}
		
		protected internal TPlatformComponent InterfaceInstance() {
			
			TPlatformComponent Result = default(TPlatformComponent);
			
			Result = this;
			
			return Result;
		}
		
		TPlatformComponent IIWBaseComponent.InterfaceInstance() {
			return this.InterfaceInstance();
		}
		
		protected internal void AddFreeNotifier(object AObject) {
			
			this.FBaseComponentImplementation.AddFreeNotifier(AObject);
		}
		
		void IIWBaseComponent.AddFreeNotifier(object AObject) {
			this.AddFreeNotifier(AObject);
		}
		
		protected internal void RemoveFreeNotifier(object AObject) {
			
			this.FBaseComponentImplementation.RemoveFreeNotifier(AObject);
		}
		
		void IIWBaseComponent.RemoveFreeNotifier(object AObject) {
			this.RemoveFreeNotifier(AObject);
		}
		
		/// <summary>
		/// The order matters: registered objects are told first, while the implementation still
		/// exists. FreeAndNil then frees it and sets the local to null, and the as cast copies that
		/// null back into the field. Disposed_ makes a second call do nothing.
		/// </summary>
		public override void Dispose() {
			
			Object Implementation;
			if (!this.Disposed_) {
				this.FBaseComponentImplementation.DoFreeNotification();
				this.Dispose(true);
				Implementation = this.FBaseComponentImplementation;
				SysUtils.FreeAndNil(ref Implementation);
				this.FBaseComponentImplementation = Implementation as BaseComponentImplementation;
				base.Dispose();
				this.Disposed_ = true;
			}
		}
		
		/// <summary>
		/// The getter reads the implementation's extraTagParams field, while the setter assigns
		/// through its ExtraTagParams member.
		/// </summary>
		public virtual TDotNetStringList ExtraTagParams {
			get {
				TDotNetStringList Result = default(TDotNetStringList);
				
				Result = this.FBaseComponentImplementation.extraTagParams;
				
				return Result;
			}
			set {
				this.FBaseComponentImplementation.ExtraTagParams = value;
			}
		}
	}
}
