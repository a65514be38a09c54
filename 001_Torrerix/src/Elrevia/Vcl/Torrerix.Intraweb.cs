/*
 * Adapts component objects to the .NET component model and enumerates string lists and owned
 * collections. TComponentSite answers ISite and IContainer calls from its stored component, owner,
 * name and design-mode flag, and passes Add and Remove to TComponentHelper with its own component
 * as the container side. The two enumerators keep a position that starts at zero, and MoveNext
 * must be called before Current because Current reads the entry one below that position. Each type
 * has a nested class-reference type whose static constructor builds a single shared instance and
 * whose CreateInstance calls the matching constructor. Every static constructor here forces
 * another type's initializer to run first.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using Torrerix.Intraweb.Units;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Torrerix.Intraweb;

namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Classes")]
	public partial class TComponentSite : System.IDisposable, System.ComponentModel.ISite, System.IServiceProvider, System.ComponentModel.IContainer
	{
		/// <summary>
		/// The container is borrowed from the owner's site. It is returned only when an owner
		/// exists and its site also implements IContainer; a site that is only an ISite, or a
		/// missing owner, yields null rather than a failed cast.
		/// </summary>
		System.ComponentModel.IContainer System.ComponentModel.ISite.Container
		{
			get
			{
				System.ComponentModel.IContainer ret;
				if (ownerComponent != null && ownerComponent.Site is System.ComponentModel.IContainer) ret = (System.ComponentModel.IContainer)ownerComponent.Site;
				else ret = null;
				return ret;
			}
		}
		
		
		protected internal void Dispose()
		{
			
		}
		
		/// <summary>
		/// Each explicit interface member forwards to the protected internal method of the same
		/// name, so callers inside the assembly and callers through the interface run the same
		/// logic.
		/// </summary>
		void System.IDisposable.Dispose()
		{
			Dispose();
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		protected internal System.ComponentModel.IComponent get_Component()
		{
			System.ComponentModel.IComponent ret = component;
			return ret;
		}
		
		System.ComponentModel.IComponent System.ComponentModel.ISite.Component
		{
			get { return get_Component(); }
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		protected internal bool get_DesignMode()
		{
			bool ret = designMode;
			return ret;
		}
		
		bool System.ComponentModel.ISite.DesignMode
		{
			get { return get_DesignMode(); }
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		protected internal string get_Name()
		{
			string ret = name;
			return ret;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		protected internal void set_Name(string Value)
		{
			name = Value;
		}
		
		string System.ComponentModel.ISite.Name
		{
			get { return get_Name(); }
			set { set_Name(value); }
		}
		
		/// <summary>
		/// Every request yields null whatever serviceType is, so code that asks this site for a
		/// service must cope with finding no provider.
		/// </summary>
		protected internal object GetService(System.Type serviceType)
		{
			object ret = null;
			return ret;
		}
		
		object System.IServiceProvider.GetService(System.Type serviceType)
		{
			return GetService(serviceType);
		}
		
		/// <summary>
		/// The argument is inserted with this site's own component as the other side of the pair,
		/// so that component acts as the container. Both values go through an as-cast to Component,
		/// so an IComponent that does not derive from System.ComponentModel.Component reaches the
		/// helper as null.
		/// </summary>
		protected internal void Add(System.ComponentModel.IComponent Component)
		{
			TComponentHelper.InsertComponent(component as System.ComponentModel.Component, Component as System.ComponentModel.Component);
		}
		
		void System.ComponentModel.IContainer.Add(System.ComponentModel.IComponent Component)
		{
			Add(Component);
		}
		
		/// <summary>
		/// The name is set on the component through its resolved IComponentBase helper before
		/// insertion, so it is already in place when the single-argument Add calls InsertComponent.
		/// </summary>
		protected internal void Add(System.ComponentModel.IComponent Component, string Name)
		{
			System.ComponentModel.Component c = Component as System.ComponentModel.Component;
			(Elrevia.Delphi.Units.System.ResolveHelper(c, typeof(TComponentHelper)) as IComponentBase).set_Name(Name);
			this.Add(Component);
		}
		
		void System.ComponentModel.IContainer.Add(System.ComponentModel.IComponent Component, string Name)
		{
			Add(Component, Name);
		}
		
		/// <summary>
		/// Mirror of Add: the argument is removed from this site's component, and the same as-casts
		/// apply, so an argument that is not a Component arrives as null.
		/// </summary>
		protected internal void Remove(System.ComponentModel.IComponent Component)
		{
			TComponentHelper.RemoveComponent(component as System.ComponentModel.Component, Component as System.ComponentModel.Component);
		}
		
		void System.ComponentModel.IContainer.Remove(System.ComponentModel.IComponent Component)
		{
			Remove(Component);
		}
		
		System.ComponentModel.ComponentCollection System.ComponentModel.IContainer.Components
		{
			get
			{
				// A fresh array is built on each read, so the returned collection is a snapshot
				// and components added or removed later do not appear in it. With an empty list,
				// last is -1 and the loop does not run, which gives an empty collection. The
				// explicit cast throws InvalidCastException if an entry is not an IComponent.
				System.ComponentModel.IComponent[] items = new System.ComponentModel.IComponent[components.Count];
				int last = components.Count - 1;
				for (int i = 0; i <= last; i++)
				{
					items[i] = (System.ComponentModel.IComponent)components[i];
				}
				System.ComponentModel.ComponentCollection ret = new System.ComponentModel.ComponentCollection(items);
				return ret;
			}
		}
		
		/// <summary>
		/// Free and the class-level members below delegate to TObjectHelper; the static ones take
		/// the class reference as Self instead of an instance.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static string ClassName(TComponentSite.ComponentSiteMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static bool ClassNameIs(TComponentSite.ComponentSiteMetaclass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		[Elrevia.Delphi.TMethod(4u)]
		public static Elrevia.Delphi.ClassReference ClassParent(TComponentSite.ComponentSiteMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static System.Type ClassInfo(TComponentSite.ComponentSiteMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static bool InheritsFrom(TComponentSite.ComponentSiteMetaclass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TComponentSite.ComponentSiteMetaclass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static string MethodName(TComponentSite.ComponentSiteMetaclass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// RunClassConstructor makes the Classes unit's type initializer run whenever
		/// TComponentSite is initialized, so that unit is always initialized first.
		/// </summary>
		static TComponentSite()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliant(false)]
		public partial class ComponentSiteMetaclass : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Ties this class reference to TComponentSite through its type handle.
			/// </summary>
			public ComponentSiteMetaclass()
			{
				FInstanceTypeHandle = typeof(TComponentSite).TypeHandle;
			}
			/// <summary>
			/// The shared instance is created first, and then TComponentSite's initializer is
			/// forced, so touching the class reference also initializes TComponentSite and, through
			/// it, the Classes unit.
			/// </summary>
			static ComponentSiteMetaclass()
			{
				instance = new TComponentSite.ComponentSiteMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TComponentSite).TypeHandle);
			}
			/// <summary>
			/// Virtual, so a derived class reference may override it; this one passes the instance
			/// and the owner straight to the TComponentSite constructor.
			/// </summary>
			public virtual object CreateInstance(System.ComponentModel.Component AInstance, System.ComponentModel.Component AOwner)
			{
				object ret = new TComponentSite(AInstance, AOwner);
				return ret;
			}
		}
	}
}

namespace Torrerix.Intraweb
{
	internal partial class StringListEnumerator : System.Collections.IEnumerator
	{
		/// <summary>
		/// The position is one-based after the step. With Count 2, successive calls give 1 true, 2
		/// true, 3 false, and with an empty list the first call already returns false. The checked
		/// addition throws OverflowException at int.MaxValue instead of wrapping to a negative
		/// position.
		/// </summary>
		protected internal bool MoveNext()
		{
			position = checked(position + 1);
			return position <= ((Elrevia.Vcl.TStrings)stringList).Count;
		}
		
		bool System.Collections.IEnumerator.MoveNext()
		{
			return MoveNext();
		}
		
		/// <summary>
		/// Converts the one-based position back to a zero-based index, so after the first MoveNext
		/// it reads entry 0. Unlike OwnedCollectionEnumerator, it returns the result of Clone on
		/// the entry rather than the stored entry.
		/// </summary>
		protected internal object get_Current()
		{
			object ret = stringList[checked(position - 1)].Clone();
			return ret;
		}
		
		object System.Collections.IEnumerator.Current
		{
			get { return get_Current(); }
		}
		
		/// <summary>
		/// Setting the position back to zero puts the enumerator before the first entry, so the
		/// next MoveNext and Current pair reads entry 0 again.
		/// </summary>
		protected internal void Reset()
		{
			position = 0;
		}
		
		void System.Collections.IEnumerator.Reset()
		{
			Reset();
		}

		/// <summary>
		/// The list is held by reference, so MoveNext checks the list's current Count on each step,
		/// and changes to the list during enumeration affect what is read.
		/// </summary>
		public StringListEnumerator(TDotNetStringList AStringList)
			: base()
		{
			stringList = AStringList;
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliant(false)]
		protected internal partial class StringListEnumeratorClass : Elrevia.Delphi.ClassReference
		{
			public StringListEnumeratorClass()
			{
				FInstanceTypeHandle = typeof(StringListEnumerator).TypeHandle;
			}
			/// <summary>
			/// Builds the shared class reference, then runs the enumerator's initializer, which in
			/// turn initializes the NetClasses unit.
			/// </summary>
			static StringListEnumeratorClass()
			{
				instance = new Torrerix.Intraweb.StringListEnumerator.StringListEnumeratorClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StringListEnumerator).TypeHandle);
			}
			/// <summary>
			/// Virtual like the other CreateInstance methods; this one passes the string list to
			/// the enumerator constructor.
			/// </summary>
			public virtual object CreateInstance(TDotNetStringList AStringList)
			{
				object ret = new Torrerix.Intraweb.StringListEnumerator(AStringList);
				return ret;
			}
		}
		
		/// <summary>
		/// The object-style members delegate to TObjectHelper, just as they do in TComponentSite.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static string ClassName(Torrerix.Intraweb.StringListEnumerator.StringListEnumeratorClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static bool ClassNameIs(Torrerix.Intraweb.StringListEnumerator.StringListEnumeratorClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		[Elrevia.Delphi.TMethod(4u)]
		public static Elrevia.Delphi.ClassReference ClassParent(Torrerix.Intraweb.StringListEnumerator.StringListEnumeratorClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static System.Type ClassInfo(Torrerix.Intraweb.StringListEnumerator.StringListEnumeratorClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static bool InheritsFrom(Torrerix.Intraweb.StringListEnumerator.StringListEnumeratorClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(Torrerix.Intraweb.StringListEnumerator.StringListEnumeratorClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static string MethodName(Torrerix.Intraweb.StringListEnumerator.StringListEnumeratorClass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the NetClasses unit's type initializer to run when this enumerator type is
		/// initialized.
		/// </summary>
		static StringListEnumerator()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.NetClasses).TypeHandle);
		}
	}
}

namespace Torrerix.Intraweb
{
	internal partial class OwnedCollectionEnumerator : System.Collections.IEnumerator
	{
		/// <summary>
		/// Uses the same one-based stepping as StringListEnumerator, measured against the
		/// collection's Count at each call: with Count 1, the calls give 1 true, then 2 false.
		/// </summary>
		protected internal bool MoveNext()
		{
			position = checked(position + 1);
			return position <= ((Elrevia.Vcl.TCollection)collection).Count;
		}
		
		bool System.Collections.IEnumerator.MoveNext()
		{
			return MoveNext();
		}
		
		protected internal object get_Current()
		{
			// Each Current call returns the stored item itself. Changes made through it reach the
			// collection, and two reads at one position give the same object.
			return collection[checked(position - 1)];
		}
		
		object System.Collections.IEnumerator.Current
		{
			get { return get_Current(); }
		}
		
		/// <summary>
		/// Zero is the position before the first item, so the next MoveNext makes Current read
		/// index 0.
		/// </summary>
		protected internal void Reset()
		{
			position = 0;
		}
		
		void System.Collections.IEnumerator.Reset()
		{
			Reset();
		}
		
		/// <summary>
		/// The collection is kept by reference, so items added or removed during enumeration change
		/// the Count that MoveNext compares against.
		/// </summary>
		public OwnedCollectionEnumerator(OwnedCollection ACollection)
			: base()
		{
			collection = ACollection;
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliant(false)]
		protected internal partial class OwnedCollectionEnumeratorClass : Elrevia.Delphi.ClassReference
		{
			public OwnedCollectionEnumeratorClass()
			{
				FInstanceTypeHandle = typeof(OwnedCollectionEnumerator).TypeHandle;
			}
			/// <summary>
			/// Creates the shared class reference, then runs the enumerator's initializer, which
			/// pulls in ScriptEventsUnit.
			/// </summary>
			static OwnedCollectionEnumeratorClass()
			{
				instance = new Torrerix.Intraweb.OwnedCollectionEnumerator.OwnedCollectionEnumeratorClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OwnedCollectionEnumerator).TypeHandle);
			}
			/// <summary>
			/// Virtual like the other CreateInstance methods; it passes the collection to the
			/// enumerator constructor.
			/// </summary>
			public virtual object CreateInstance(OwnedCollection ACollection)
			{
				object ret = new Torrerix.Intraweb.OwnedCollectionEnumerator(ACollection);
				return ret;
			}
		}

		/// <summary>
		/// As in the other types, these members delegate to TObjectHelper, and the static ones take
		/// the class reference as Self.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static string ClassName(Torrerix.Intraweb.OwnedCollectionEnumerator.OwnedCollectionEnumeratorClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static bool ClassNameIs(Torrerix.Intraweb.OwnedCollectionEnumerator.OwnedCollectionEnumeratorClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		[Elrevia.Delphi.TMethod(4u)]
		public static Elrevia.Delphi.ClassReference ClassParent(Torrerix.Intraweb.OwnedCollectionEnumerator.OwnedCollectionEnumeratorClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static System.Type ClassInfo(Torrerix.Intraweb.OwnedCollectionEnumerator.OwnedCollectionEnumeratorClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static bool InheritsFrom(Torrerix.Intraweb.OwnedCollectionEnumerator.OwnedCollectionEnumeratorClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(Torrerix.Intraweb.OwnedCollectionEnumerator.OwnedCollectionEnumeratorClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static string MethodName(Torrerix.Intraweb.OwnedCollectionEnumerator.OwnedCollectionEnumeratorClass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Initializing this enumerator forces the ScriptEventsUnit type initializer, a different
		/// unit from the one that StringListEnumerator initializes.
		/// </summary>
		static OwnedCollectionEnumerator()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ScriptEventsUnit).TypeHandle);
		}
	}
}
