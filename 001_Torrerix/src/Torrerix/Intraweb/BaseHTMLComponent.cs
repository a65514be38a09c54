/*
 * Adds HTML rendering to BaseComponent: InitControl installs a BaseHTMLComponentImplementation,
 * and tag building, the HTML name and the OnHTMLTag handler are all delegated to it through
 * BaseHTMLComponentImplementation(). On the render path, RenderMarkupLanguageTag narrows the
 * context to BaseHTMLComponentContext and calls the virtual RenderHTML that subclasses override.
 * The nested factory continues the class-reference chain, with BaseComponentFactory as its parent.
 * Several BaseComponent members are declared again here with the same forwarding bodies, so that
 * the re-listed IIWBaseComponent interface maps to them.
 */
namespace Torrerix.Intraweb {
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Versioning;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Torrerix.Intraweb.Units;
	
	[TUnitName("Torrerix.Intraweb.BaseHTMLComponentUnit")]
	public abstract partial class BaseHTMLComponent : BaseComponent, IIWBaseHTMLComponent, IIWBaseComponent {

		/// <summary>
		/// Abstract level of the factory chain; both CreateInstance overloads throw
		/// MemberAccessException.
		/// </summary>
		[ComVisibleAttribute(false)]
		[CLSCompliant(false)]
		public class BaseHTMLComponentFactory : BaseComponent.BaseComponentFactory {
			
			public static BaseHTMLComponent.BaseHTMLComponentFactory HTMLComponentFactory;
			
			public BaseHTMLComponentFactory() {
				this.FInstanceTypeHandle = typeof(BaseHTMLComponent).TypeHandle;
				// Reading ComponentFactory triggers BaseComponentFactory's static constructor
				// first, so the parent factory exists before it is linked here.
				this.FClassParent = BaseComponent.BaseComponentFactory.ComponentFactory;
			}
			
			static BaseHTMLComponentFactory() {
				BaseHTMLComponent.BaseHTMLComponentFactory.HTMLComponentFactory = new BaseHTMLComponent.BaseHTMLComponentFactory();
				RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLComponent).TypeHandle);
			}
			
			public override object CreateInstance() {
				
				throw new MemberAccessException("Cannot create an instance of the abstract class BaseHTMLComponent.");
			}
			
			public override object CreateInstance(TPlatformComponent AOwner) {
				
				throw new MemberAccessException("Cannot create an instance of the abstract class BaseHTMLComponent.");
			}
		}

		/// <summary>
		/// Read by NeedsFormTag; as a bool field it starts out false.
		/// </summary>
		internal bool formTagRequired;
		
		protected internal override void InitDesignTime() {
			
			base.InitDesignTime();
		}
		
		/// <summary>
		/// The base registration with the active form runs first, and this class assigns
		/// FBaseComponentImplementation only after that step. Everything that delegates through
		/// BaseHTMLComponentImplementation() needs InitControl to have run.
		/// </summary>
		protected internal override void InitControl() {
			
			base.InitControl();
			this.FBaseComponentImplementation = new BaseHTMLComponentImplementation(this);
		}
		
		protected internal void MakeHTMLTag(HTMLTag ATag, RenderStream ABuffer) {
			this.BaseHTMLComponentImplementation().MakeHTMLTag(ATag, ABuffer);
		}
		
		void IIWBaseHTMLComponent.MakeHTMLTag(HTMLTag ATag, RenderStream ABuffer) {
			this.MakeHTMLTag(ATag, ABuffer);
		}
		
		/// <summary>
		/// Convenience overload: renders into a temporary RenderStream and returns its extracted
		/// text. The stream is freed in finally, even when rendering throws.
		/// </summary>
		protected internal string MakeHTMLTag(HTMLTag ATag) {
			
			string Result = default(string);
			
			RenderStream Buffer = new RenderStream();
			try {
				this.MakeHTMLTag(ATag, Buffer);
				Result = Buffer.Extract();
			} finally {
				Buffer.Free();
			}
			
			return Result;
		}
		
		string IIWBaseHTMLComponent.MakeHTMLTag(HTMLTag ATag) {
			return this.MakeHTMLTag(ATag);
		}
		
		protected internal void DoHTMLTag(HTMLTag ATag) {
			this.BaseHTMLComponentImplementation().DoHTMLTag(ATag);
		}
		
		void IIWBaseHTMLComponent.DoHTMLTag(HTMLTag ATag) {
			this.DoHTMLTag(ATag);
		}
		
		/// <summary>
		/// The as cast yields null for a context that is not a BaseHTMLComponentContext, so
		/// RenderHTML then receives null instead of an exception being raised here.
		/// </summary>
		protected internal override MarkupLanguageTag RenderMarkupLanguageTag(BaseComponentContext AContext) {
			
			MarkupLanguageTag Result = default(MarkupLanguageTag);
			
			Result = this.RenderHTML(AContext as BaseHTMLComponentContext);
			
			return Result;
		}
		
		/// <summary>
		/// Returns null when the implementation is unassigned or of another type; the delegating
		/// members then throw NullReferenceException.
		/// </summary>
		protected internal BaseHTMLComponentImplementation BaseHTMLComponentImplementation() {
			
			BaseHTMLComponentImplementation Result = default(BaseHTMLComponentImplementation);
			
			Result = FBaseComponentImplementation as BaseHTMLComponentImplementation;
			
			return Result;
		}
		
		public virtual string HTMLName {
			get {
				string Result = default(string);
				
				Result = this.BaseHTMLComponentImplementation().getHTMLName();
				
				return Result;
			}
		}
		
		public bool NeedsFormTag() {
			
			bool Result = default(bool);
			
			Result = this.formTagRequired;
			
			return Result;
		}
		
		/// <summary>
		/// The default produces no tag; subclasses override this as their rendering entry point.
		/// </summary>
		public virtual HTMLTag RenderHTML(BaseHTMLComponentContext AContext) {
			
			HTMLTag Result = default(HTMLTag);
			
			Result = null;
			
			return Result;
		}
		
		public TIWOnHTMLTag get_OnHTMLTag() {
			
			TIWOnHTMLTag Result = default(TIWOnHTMLTag);
			
			Result = this.BaseHTMLComponentImplementation().onHTMLTag;
			
			return Result;
		}
		
		public void set_OnHTMLTag(TIWOnHTMLTag Value) {
			this.BaseHTMLComponentImplementation().setOnHTMLTag(Value);
		}
		
		/// <summary>
		/// Stores one handler in the implementation's slot. Add passes the new handler to
		/// set_OnHTMLTag. Remove clears the slot only if the stored delegate is the very same
		/// instance by reference, and otherwise does nothing. Both accessors lock on this
		/// component.
		/// </summary>
		public event TIWOnHTMLTag OnHTMLTag {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this.set_OnHTMLTag(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				if (Object.ReferenceEquals(this.get_OnHTMLTag(), value)) {
					this.set_OnHTMLTag(null);
				}
			}
		}
		
		public BaseHTMLComponent() {
		}
		
		public BaseHTMLComponent(TPlatformComponent AOwner) : 
				base(AOwner) {
		}
		
		static BaseHTMLComponent() {
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseHTMLComponentUnit).TypeHandle);
		}

		/// <summary>
		/// These redeclarations hide BaseComponent's members of the same name. Because the class
		/// lists IIWBaseComponent again, the explicit implementations in this class are the ones
		/// that interface calls reach for BaseHTMLComponent and its subclasses. Their bodies match
		/// the base ones.
		/// </summary>
		protected internal TPlatformComponent InterfaceInstance() {
			
			TPlatformComponent Result = default(TPlatformComponent);
			
			Result = this;
			
			return Result;
		}
		
		TPlatformComponent IIWBaseComponent.InterfaceInstance() {
			return this.InterfaceInstance();
		}

		/// <summary>
		/// Forwards to BaseComponent unchanged and stays virtual so that subclasses can override it
		/// further.
		/// </summary>
		public override TDotNetStringList ExtraTagParams {
			get {
				TDotNetStringList Result = default(TDotNetStringList);
				
				Result = base.ExtraTagParams;
				
				return Result;
			}
			set {
				base.ExtraTagParams = value;
			}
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
		/// Forwards to BaseComponent, so the result is still the upper-cased Name, or empty for an
		/// empty name.
		/// </summary>
		protected internal override string get_ComponentName() {
			
			string Result = default(string);
			
			Result = base.get_ComponentName();
			
			return Result;
		}
	}
}
