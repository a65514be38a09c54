/*
 * Adds a one-time, per-process initialization step to a component built on the Elrevia component
 * model. Each constructor first sets up the component through TPersistentHelper or
 * TComponentHelper and then calls InitComponent. InitComponent reads and sets a static flag on
 * Intraweb.Units.InBaseComponent, so its reflection scan runs once. Most other members pass this
 * instance to TComponentHelper, TPersistentHelper or TObjectHelper, and explicit interface members
 * forward to protected virtual ones. The nested InitializerClassRef is a class reference that can
 * create instances through either constructor.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InBaseComponent")]
	public class TIdInitializerComponent : System.ComponentModel.Component, IComponentBase, IDesignPersistent
	{
		/// <summary>
		/// Runs the one-time setup. The first call in the process sets the shared flag, scans the
		/// types of the executing assembly, and forces the static constructor of each type whose
		/// simple name is exactly TIdInitializerComponent. Later calls return at once. Because the
		/// constructors call this virtual method, an override in a subclass runs before that
		/// subclass's own constructor body, so it must not rely on fields that body assigns.
		/// </summary>
		protected internal virtual void InitComponent()
		{
			if (!Intraweb.Units.InBaseComponent.initialized)
			{
				// The flag is set before the scan starts. If a static constructor reached by the
				// scan creates another instance, the nested InitComponent call sees true and does
				// not start a second scan.
				Intraweb.Units.InBaseComponent.initialized = true;
				Type[] types = System.Reflection.Assembly.GetExecutingAssembly()
					.GetTypes();
				// A null array is treated as zero types, so the loop body is skipped.
				for (int i = 0; i < (types != null ? types.Length : 0); i++)
				{
					// The match uses Type.Name, the simple name without namespace, compared
					// ordinally and case-sensitively. A type with this name in any namespace of
					// the assembly matches, this class included, but a name that differs only in
					// case does not.
					if (String.Compare(types[ i ].Name, "TIdInitializerComponent", StringComparison.Ordinal) == 0)
					{
						// The runtime runs a static constructor at most once. For a type whose
						// static constructor has already run, such as this class once an instance
						// exists, the call has no further effect.
						RuntimeHelpers.RunClassConstructor(types[ i ].TypeHandle);
					}
				}
			}
		} // InitComponent
		
		
		/// <summary>
		/// Forces the static constructor of Intraweb.Units.InBaseComponent, so that type is
		/// initialized before InitComponent reads its initialized flag.
		/// </summary>
		static TIdInitializerComponent()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Intraweb.Units.InBaseComponent).TypeHandle);
		}
		
		
		/// <summary>
		/// Creates a component with no owner. TPersistentHelper.Create runs first and InitComponent
		/// second, and that order is kept in both constructors.
		/// </summary>
		public TIdInitializerComponent() : 
				base()
		{
			TPersistentHelper.Create(this);
			this.InitComponent();
		} // Create
		
		
		/// <summary>
		/// Registers AOwner as owner through TComponentHelper.Create, then runs the same one-time
		/// setup as the parameterless constructor.
		/// </summary>
		public TIdInitializerComponent(System.ComponentModel.Component AOwner) : 
				base()
		{
			TComponentHelper.Create(this, AOwner);
			this.InitComponent();
		} // Create
		
		
		[return: Elrevia.Vcl.TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		} // GetName
		
		/// <summary>
		/// Name is read-only on the class itself. It is changed through SetName or through
		/// IComponentBase.SetName and IComponentBase.set_Name, and both interface members end in
		/// the same virtual SetName.
		/// </summary>
		[Elrevia.Vcl.TComponentName]
		[System.ComponentModel.BrowsableAttribute(false)]
		public string Name
		{
			get {return GetName();}
		} // Name
		
		
		/// <summary>
		/// Renaming goes through TComponentHelper.SetName. An override here is also used by both
		/// IComponentBase rename entry points below.
		/// </summary>
		protected internal virtual void SetName([In] [Elrevia.Vcl.TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		} // SetName
		void IComponentBase.SetName(string NewName)
		{
			SetName(NewName);
		} // SetName
		void IComponentBase.set_Name([In] [Elrevia.Vcl.TComponentName] string NewName)
		{
			SetName(NewName);
		}
		
		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		} // stored_Name
		
		[return: Elrevia.Vcl.Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		} // GetTag
		
		/// <summary>
		/// Tag is read and written through TComponentHelper as an object marked Variant, and unlike
		/// Name it is shown in the property browser.
		/// </summary>
		[Elrevia.Vcl.Variant]
		[System.ComponentModel.BrowsableAttribute(true)]
		public object Tag
		{
			get {return GetTag();}
			set {SetTag(value);}
		} // Tag
		
		
		protected internal void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		} // SetTag
		
		
		/// <summary>
		/// ChangeName is not virtual and has no interface counterpart, so it always calls
		/// TComponentHelper.ChangeName directly, unlike SetName.
		/// </summary>
		protected internal void ChangeName([In] [Elrevia.Vcl.TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		} // ChangeName
		
		
		/// <summary>
		/// Virtual members such as this one are paired with an explicit interface member that calls
		/// them. A subclass changes streaming, child enumeration, ownership or notification
		/// behaviour by overriding the virtual method, and callers that go through the interface
		/// get the override too.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		} // DefineProperties
		void IDesignPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		} // DefineProperties
		
		
		protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		} // GetChildren
		void IComponentBase.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			this.GetChildren(Proc, Root);
		} // GetChildren
		
		
		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		} // GetChildOwner
		System.ComponentModel.Component IComponentBase.GetChildOwner()
		{
			return GetChildOwner();
		} // GetChildOwner
		
		
		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		} // GetChildParent
		System.ComponentModel.Component IComponentBase.GetChildParent()
		{
			return GetChildParent();
		} // GetChildParent
		
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		} // GetOwner
		System.MarshalByRefObject IDesignPersistent.GetOwner()
		{
			return GetOwner();
		} // GetOwner
		
		
		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		} // GetSiteObject
		
		
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		} // HandleDisposed
		
		
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		} // Loaded
		void IComponentBase.Loaded()
		{
			this.Loaded();
		} // Loaded
		
		
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		} // Notification
		void IComponentBase.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		} // Notification
		
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		} // PaletteCreated
		void IComponentBase.PaletteCreated()
		{
			this.PaletteCreated();
		} // PaletteCreated
		
		
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		} // ReadState
		void IComponentBase.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		} // ReadState
		
		
		/// <summary>
		/// SetAncestor, SetDesigning, SetInline and SetDesignInstance are non-virtual and have no
		/// interface counterpart, so subclasses cannot change what they pass to TComponentHelper.
		/// </summary>
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		} // SetAncestor
		
		
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		} // SetDesigning
		
		
		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		} // SetInline
		
		
		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		} // SetDesignInstance
		
		
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		} // SetChildOrder
		void IComponentBase.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		} // SetChildOrder
		
		
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		} // Updating
		void IComponentBase.Updating()
		{
			this.Updating();
		} // Updating
		
		
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		} // Updated
		void IComponentBase.Updated()
		{
			this.Updated();
		} // Updated
		
		
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		} // ValidateRename
		void IComponentBase.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		} // ValidateRename
		
		
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		} // ValidateContainer
		void IComponentBase.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			this.ValidateContainer(AComponent);
		} // ValidateContainer
		
		
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		} // ValidateInsert
		void IComponentBase.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			this.ValidateInsert(AComponent);
		} // ValidateInsert
		
		
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		} // WriteState
		void IComponentBase.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		} // WriteState
		
		
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		} // DestroyComponents
		
		
		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		} // Destroying
		
		
		/// <summary>
		/// ExecuteAction and UpdateAction are virtual. A subclass can handle an action itself and
		/// return its own result, or call base to get the helper's result.
		/// </summary>
		public virtual bool ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		} // ExecuteAction
		
		
		public System.ComponentModel.Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		} // FindComponent
		
		
		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		} // FreeNotification
		
		
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		} // RemoveFreeNotification
		
		
		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		} // GetEnumerator
		
		
		public virtual System.ComponentModel.Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		} // GetParentComponent
		
		
		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		} // GetNamePath
		
		
		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		} // HasParent
		
		
		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		} // InsertComponent
		
		
		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		} // RemoveComponent
		
		
		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		} // SetParentComponent
		
		
		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		} // SetSubComponent
		
		
		public virtual bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		} // UpdateAction
		
		
		public bool IsImplementorOf([In] [Elrevia.Delphi.IInterface] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		} // IsImplementorOf
		
		
		public bool ReferenceInterface([In] [Elrevia.Delphi.IInterface] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		} // ReferenceInterface
		
		
		/// <summary>
		/// These static members act on any Component, not just this class, by passing the given
		/// instance straight to TComponentHelper.
		/// </summary>
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		} // ChangeComponentName
		
		
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		} // SetComponentParent
		
		
		/// <summary>
		/// AssignTo, which is protected and also reached through IDesignPersistent, and the public
		/// Assign are separate virtual methods. Each forwards to its own TPersistentHelper call.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		} // AssignTo
		void IDesignPersistent.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		} // AssignTo
		
		
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		} // Assign
		
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		} // GetRootDesigner
		
		
		public void Free()
		{
			TObjectHelper.Free(this);
		} // Free
		
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		} // ClassType
		
		
		/// <summary>
		/// The class-level methods are static and take the class reference as Self, so they can be
		/// called without an instance. Each one forwards to the matching TObjectHelper call.
		/// </summary>
		[TMethod(TMethodImplementationFlags.@override)]
		public static string ClassName(InitializerClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		} // ClassName
		
		
		[TMethod(TMethodImplementationFlags.@override)]
		public static bool ClassNameIs(InitializerClassRef Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		} // ClassNameIs
		
		
		[TMethod(TMethodImplementationFlags.@override)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(InitializerClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		} // ClassParent
		
		
		[TMethod(TMethodImplementationFlags.@override)]
		public static System.Type ClassInfo(InitializerClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		} // ClassInfo
		
		
		[TMethod(TMethodImplementationFlags.@override)]
		public static bool InheritsFrom(InitializerClassRef Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		} // InheritsFrom
		
		
		[TMethod(TMethodImplementationFlags.@override)]
		public static System.Reflection.MemberInfo MethodAddress(InitializerClassRef Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		} // MethodAddress
		
		
		[TMethod(TMethodImplementationFlags.@override)]
		public static string MethodName(InitializerClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		} // MethodName
		
		
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		/// <summary>
		/// Message is passed by reference, so the helper can replace the caller's message object.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		// Class
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class InitializerClassRef: Elrevia.Delphi.ClassReference
		{
			
			/// <summary>
			/// Stores the type handle of TIdInitializerComponent in FInstanceTypeHandle, which ties
			/// this class reference to the outer type.
			/// </summary>
			public InitializerClassRef() : 
					base()
			{
				FInstanceTypeHandle = typeof(TIdInitializerComponent).TypeHandle;
			} // Create
			
			
			/// <summary>
			/// Builds the shared reference first and then forces the outer class's static
			/// constructor, which in turn initializes Intraweb.Units.InBaseComponent. Touching
			/// SharedClassRef therefore initializes all three types.
			/// </summary>
			static InitializerClassRef()
			{
				SharedClassRef = new InitializerClassRef();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdInitializerComponent).TypeHandle);
			} // initialization
			
			
			/// <summary>
			/// The two CreateInstance overloads map one-to-one onto the two public constructors, so
			/// either path still runs InitComponent.
			/// </summary>
			public virtual object CreateInstance()
			{
				return new TIdInitializerComponent();
			} // CreateInstance
			
			
			public virtual object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TIdInitializerComponent(AOwner);
			} // CreateInstance
			
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				Elrevia.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			} // UpdateRegistry
			
			
			/// <summary>
			/// Public, writable static field assigned by the static constructor. Reassigning it
			/// changes the reference that every later reader gets.
			/// </summary>
			public static InitializerClassRef SharedClassRef;
			
		} // InitializerClassRef
		
	} // TIdInitializerComponent
}
