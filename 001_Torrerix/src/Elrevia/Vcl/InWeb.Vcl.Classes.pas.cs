/*
 * Defines an exception type for list errors, a forward-only enumerator over a TList, an adapter
 * that exposes a TListSortCompare delegate as an IComparer, an alias wrapper for class references,
 * and a group that registers class references by name and alias. Every class here except
 * TPersistentClass has a nested ClassReference subclass whose static Instance and virtual Create
 * overloads build instances of the outer class. That subclass's static constructor forces the
 * outer class's static constructor, which forces the Units.Classes class constructor. Instance
 * helpers and the static class-information members forward to TObjectHelper; the static members
 * take the nested metaclass as Self. ClassGroup keeps its name table and alias table in step,
 * sharing one entry object per registered class, and UnregisterClass clears both tables.
 */
using	System;
using	System.ComponentModel;
using	System.Collections;
using	System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Its static factory methods take the nested metaclass as Self and pass it to ExceptionHelper
	/// along with the message, format arguments or help context. The exception the helper builds is
	/// returned to the caller.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public class EListError : System.Exception
	{
		/// <summary>
		/// Args is a params array, so format values can be listed inline after Msg.
		/// </summary>
		[TMethod(4)]
		public static System.Exception CreateFmt(EListErrorClass Self, [In] string Msg, [In] params object[] Args)
		{
			return ExceptionHelper.CreateFmt(Self,Msg,Args);
		}

		[TMethod(4)]
		public static System.Exception CreateHelp(EListErrorClass Self, [In] string Msg, int AHelpContext)
		{
			return ExceptionHelper.CreateHelp(Self,Msg,AHelpContext);
		}

		/// <summary>
		/// Unlike CreateFmt, Args here is a plain array, so callers must build the array themselves
		/// before the help context.
		/// </summary>
		[TMethod(4)]
		public static System.Exception CreateFmtHelp(EListErrorClass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
		{
			return ExceptionHelper.CreateFmtHelp(Self,Msg,Args,AHelpContext);
		}

		/// <summary>
		/// Reads the result through ExceptionHelper, passing this instance, instead of reading the
		/// base exception's value directly.
		/// </summary>
		public int HResult()
		{
			return ExceptionHelper.HResult(this);
		}
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// The class-information members are static and take the metaclass as Self, so they can be
		/// called without an exception instance.
		/// </summary>
		[TMethod(4)]
		public static string ClassName(EListErrorClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		[TMethod(4)]
		public static bool ClassNameIs(EListErrorClass Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self,Name);
		}
		[TMethod(4)]
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(EListErrorClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		[TMethod(4)]
		public static System.Type ClassInfo(EListErrorClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4)]
		public static bool InheritsFrom(EListErrorClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self,AClass);
		}
		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(EListErrorClass Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self,AName);
		}
		[TMethod(4)]
		public static string MethodName(EListErrorClass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self,ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the Units.Classes class constructor before any EListError member runs, so
		/// unit-level setup exists first.
		/// </summary>
		static EListError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
		}
		public EListError()
		{
		}

		public EListError(string message)
			: base(message)
		{
		}

		public EListError(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// FInstanceTypeHandle records which concrete type this metaclass stands for.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class EListErrorClass : ClassReference
		{
			public static EListErrorClass Instance;

			public EListErrorClass()
			{
				FInstanceTypeHandle = typeof(EListError).TypeHandle;
			}
			/// <summary>
			/// Instance is assigned before EListError's static constructor is forced, so code run
			/// by that constructor can already read Instance.
			/// </summary>
			static EListErrorClass()
			{
				Instance = new EListErrorClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EListError).TypeHandle);
			}

			/// <summary>
			/// The three Create overloads mirror the three constructors. Each returns object, so
			/// callers must cast the result to EListError.
			/// </summary>
			public virtual object Create()
			{
				object result = new EListError();
				return result;
			}

			public virtual object Create(string message)
			{
				object result = new EListError(message);
				return result;
			}

			public virtual object Create(string message, System.Exception innerException)
			{
				object result = new EListError(message, innerException);
				return result;
			}
		} /* class EListError.EListErrorClass */
	} /* class EListError */

	/// <summary>
	/// position starts at -1, so the first successful MoveNext lands on index 0.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public class TListEnumerator
	{
		internal int position;
		internal TList list;

		public TListEnumerator(TList AList)
		{
			this.position = -1;
			this.list = AList;
		}

		/// <summary>
		/// Valid only after MoveNext has returned true. Before that, position is -1 and the list is
		/// indexed with -1.
		/// </summary>
		public object GetCurrent()
		{
			object result = this.list[this.position];
			return result;
		}

		/// <summary>
		/// Count is re-read on every call. Example: with Count 3, position goes -1, 0, 1, 2, and
		/// the fourth call returns false with position left at 2. On an empty list, -1 &lt; -1 is
		/// false, so the first call returns false.
		/// </summary>
		public bool MoveNext()
		{
			bool result = this.position < (this.list.Count - 1);
			if (result)
			{
				this.position = this.position + 1;
			}
			return result;
		}

		/// <summary>
		/// Browsable(false) keeps Current out of designer property lists; it simply delegates to
		/// GetCurrent.
		/// </summary>
		[Browsable(false)]
		public object Current
		{
			get
			{
				object result = GetCurrent();
				return result;
			}
		}

		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		[TMethod(4)]
		public static string ClassName(TListEnumeratorClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		[TMethod(4)]
		public static bool ClassNameIs(TListEnumeratorClass Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self,Name);
		}
		[TMethod(4)]
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TListEnumeratorClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		[TMethod(4)]
		public static System.Type ClassInfo(TListEnumeratorClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4)]
		public static bool InheritsFrom(TListEnumeratorClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self,AClass);
		}
		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(TListEnumeratorClass Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self,AName);
		}
		[TMethod(4)]
		public static string MethodName(TListEnumeratorClass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self,ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Same ordering as EListError: Units.Classes is initialized before this type is used.
		/// </summary>
		static TListEnumerator()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class TListEnumeratorClass : ClassReference
		{
			public static TListEnumeratorClass Instance;

			public TListEnumeratorClass()
			{
				FInstanceTypeHandle = typeof(TListEnumerator).TypeHandle;
			}
			/// <summary>
			/// Instance exists before TListEnumerator's static constructor is forced.
			/// </summary>
			static TListEnumeratorClass()
			{
				Instance = new TListEnumeratorClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListEnumerator).TypeHandle);
			}

			public virtual object Create(TList AList)
			{
				object result = new TListEnumerator(AList);
				return result;
			}
		} /* class TListEnumerator.TListEnumeratorClass */
	} /* class TListEnumerator */

	/// <summary>
	/// Lets a TListSortCompare delegate be used where an IComparer is required. The delegate's sign
	/// convention is passed through unchanged.
	/// </summary>
	internal class SortComparerAdapter : IComparer
	{
		internal TListSortCompare compare;

		/// <summary>
		/// Both arguments are passed to the delegate in the same order. If compare is null, Invoke
		/// throws NullReferenceException.
		/// </summary>
		public int Compare(object O1, object O2)
		{
			int result = this.compare.Invoke(O1, O2);
			return result;
		}

		public SortComparerAdapter(TListSortCompare Compare)
		{
			this.compare = Compare;
		}

		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		[TMethod(4)]
		public static string ClassName(SortComparerAdapterClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		[TMethod(4)]
		public static bool ClassNameIs(SortComparerAdapterClass Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self,Name);
		}
		[TMethod(4)]
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(SortComparerAdapterClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		[TMethod(4)]
		public static System.Type ClassInfo(SortComparerAdapterClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4)]
		public static bool InheritsFrom(SortComparerAdapterClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self,AClass);
		}
		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(SortComparerAdapterClass Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self,AName);
		}
		[TMethod(4)]
		public static string MethodName(SortComparerAdapterClass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self,ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces Units.Classes initialization before the adapter is used.
		/// </summary>
		static SortComparerAdapter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		protected internal class SortComparerAdapterClass : ClassReference
		{
			public static SortComparerAdapterClass Instance;

			public SortComparerAdapterClass()
			{
				FInstanceTypeHandle = typeof(SortComparerAdapter).TypeHandle;
			}
			/// <summary>
			/// Instance is created first, then the adapter's static constructor is forced.
			/// </summary>
			static SortComparerAdapterClass()
			{
				Instance = new SortComparerAdapterClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SortComparerAdapter).TypeHandle);
			}

			public virtual object Create(TListSortCompare Compare)
			{
				object result = new SortComparerAdapter(Compare);
				return result;
			}
		} /* class SortComparerAdapter.SortComparerAdapterClass */
	} /* class SortComparerAdapter */

	/// <summary>
	/// The attributes tie this alias type to ClassReference and MarshalByRefObject. GetOriginalType
	/// returns typeof(ClassReference) whatever the instance.
	/// </summary>
	[TAlias(typeof(Elrevia.Delphi.ClassReference))]
	[TClassRef(typeof(System.MarshalByRefObject))]
	public class TPersistentClass : TAliasTypeBase
	{
		public TPersistentClass()
		{
		}


		public System.Type GetOriginalType()
		{
			System.Type result = typeof(Elrevia.Delphi.ClassReference);
			return result;
		}
	}

	/// <summary>
	/// The classes list holds the root classes the group accepts. A class belongs to the group when
	/// it inherits from any root.
	/// </summary>
	internal class ClassGroup
	{
		/// <summary>
		/// Keyed by class names and aliases with case-insensitive hashing and comparison. Each
		/// alias key maps to the same entry object as its class name.
		/// </summary>
		internal System.Collections.Hashtable classNameTable;
		/// <summary>
		/// Holds only alias keys, pointing at the same entry objects as classNameTable, so
		/// UnregisterClass can find a class's aliases by comparing entries.
		/// </summary>
		internal System.Collections.Hashtable aliasTable;
		internal TList classes;
		/// <summary>
		/// Only stored and returned through Active; nothing in this class reads it.
		/// </summary>
		internal bool isActive;

		/// <summary>
		/// Scans every root and keeps the most derived one that c inherits from. Example: with
		/// roots [TA, TB], where TB derives from TA, and c deriving from TB, result becomes TA and
		/// is then replaced by TB because TB inherits from TA. Returns null when no root matches.
		/// </summary>
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		internal Elrevia.Delphi.ClassReference FindNearestAncestor([TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference c)
		{
			Elrevia.Delphi.ClassReference result = null;
			int count = this.classes.Count;
			for (int i = 0; i <= count - 1; i++)
			{
				// Roots are passed through GetDelegatorOf before the inheritance checks, both here
				// and in InGroup.
				Elrevia.Delphi.ClassReference candidate = Elrevia.Delphi.Units.System.GetDelegatorOf(this.classes[i]);
				if (Elrevia.Delphi.TObjectHelper.InheritsFrom(c, candidate))
				{
					if ((result == null) || Elrevia.Delphi.TObjectHelper.InheritsFrom(candidate, result))
					{
						result = candidate;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The case-insensitive tables make "TFoo" and "tfoo" the same key. The roots list is
		/// seeded with AClass, so every group has at least one root when created.
		/// </summary>
		public ClassGroup([TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass)
		{
			this.classNameTable = new System.Collections.Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default);
			this.aliasTable = new System.Collections.Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default);
			this.classes = new TList();
			this.classes.Add(AClass);
		}

		/// <summary>
		/// Picks the group whose nearest ancestor of AClass is the more derived one. Either group
		/// may be null. Returns null when neither group holds an ancestor.
		/// </summary>
		[TMethod(4)]
		public static ClassGroup BestGroup(ClassGroupClass Self, ClassGroup Group1, ClassGroup Group2, [TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass)
		{
			Elrevia.Delphi.ClassReference c;
			Elrevia.Delphi.ClassReference f;
			if ((Group1 != null))
			{
				f = Group1.FindNearestAncestor(AClass);
			}
			else
			{
				f = null;
			}
			if ((Group2 != null))
			{
				c = Group2.FindNearestAncestor(AClass);
			}
			else
			{
				c = null;
			}
			if ((f != null))
			{
				// Group1 wins when only it has an ancestor, or when its ancestor inherits from
				// Group2's. Example: f = TB and c = TA, with TB deriving from TA, returns Group1;
				// f = TA and c = TB returns Group2.
				if (((c == null) || Elrevia.Delphi.TObjectHelper.InheritsFrom(f, c)))
				{
					return Group1;
				}
				return Group2;
			}
			if ((c != null))
			{
				return Group2;
			}
			return null;
		}

		/// <summary>
		/// Appends another root without checking for duplicates, so the same class can be added
		/// twice.
		/// </summary>
		public void AddClass([TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass)
		{
			this.classes.Add(AClass);
		}

		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference GetClass([In] string AClassName)
		{
			l n = this.classNameTable[AClassName] as l;
			if ((n == null))
			{
				return null;
			}
			Elrevia.Delphi.ClassReference c = n.GetClassRef();
			if ((c == null))
			{
				this.classNameTable.Remove(AClassName);
			}
			return c;
		}

		/// <summary>
		/// Values include alias keys, which share entries with class names, so a class with aliases
		/// is passed to Proc once per key. Hashtable order is unspecified. Proc must not change
		/// classNameTable during the loop, because changing a Hashtable while enumerating it makes
		/// MoveNext throw. Entries yielding null are skipped here but not removed.
		/// </summary>
		public void GetClasses(TGetClass Proc)
		{
			if ((this.classNameTable.Count > 0))
			{
				System.Collections.IEnumerator enumerator = this.classNameTable.Values.GetEnumerator();
				while (enumerator.MoveNext())
				{
					l n = enumerator.Current as l;
					Elrevia.Delphi.ClassReference c = n.GetClassRef();
					if ((c != null))
					{
						Proc.Invoke(c);
					}
				}
			}
		}
		/// <summary>
		/// Returns at the first root AClass inherits from. Unlike FindNearestAncestor, it does not
		/// look for the closest one.
		/// </summary>
		public bool InGroup([TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass)
		{
			int count = this.classes.Count;
			for (int i = 0; i <= count - 1; i++)
			{
				if ((Elrevia.Delphi.TObjectHelper.InheritsFrom(AClass, Elrevia.Delphi.Units.System.GetDelegatorOf(this.classes[i]))))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The key is the class name. An existing entry is updated in place, so aliases that share
		/// that entry also resolve to the new class.
		/// </summary>
		public void RegisterClass([TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass)
		{
			string n = Elrevia.Delphi.TObjectHelper.ClassName(AClass);
			l c = this.classNameTable[n] as l;
			if ((c != null))
			{
				c.SetClassRef(AClass);
			}
			else
			{
				this.classNameTable[n] = new l(AClass);
			}
		}

		/// <summary>
		/// Clears the entry first, so any table still holding it yields null. Then the name key and
		/// every alias whose value equals the entry are removed. Separately, AClass is removed from
		/// the roots even if it was never registered by name.
		/// </summary>
		public void UnregisterClass([TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass)
		{
			l f = this.classNameTable[Elrevia.Delphi.TObjectHelper.ClassName(AClass)] as l;
			if ((f != null))
			{
				Elrevia.Delphi.ClassReference noClass = null;
				f.SetClassRef(noClass);
				this.classNameTable.Remove(Elrevia.Delphi.TObjectHelper.ClassName(AClass));
				if ((this.aliasTable.Count > 0))
				{
					// Alias keys are copied to an array first, because removing from aliasTable
					// while enumerating its Keys would throw.
					string[] aliases = new string[this.aliasTable.Count];
					this.aliasTable.Keys.CopyTo(aliases, 0);
					for (int i = 0; i <= aliases.Length - 1; i++)
					{
						if (object.Equals(this.aliasTable[aliases[i]], f))
						{
							this.classNameTable.Remove(aliases[i]);
							this.aliasTable.Remove(aliases[i]);
						}
					}
				}
			}
			// IndexOf finds only the first occurrence, so a root added twice through AddClass
			// leaves one copy behind.
			int index = this.classes.IndexOf(AClass);
			if ((index != -1))
			{
				this.classes.Delete(index);
			}
		}

		/// <summary>
		/// RegisterClass runs first so the name entry exists. The alias is then written into both
		/// tables pointing at that entry, overwriting any existing key equal to Alias ignoring
		/// case, including another class's name.
		/// </summary>
		public void RegisterClassAlias([TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass, [In] string Alias)
		{
			this.RegisterClass(AClass);
			System.Collections.Hashtable f = this.classNameTable;
			string n = Elrevia.Delphi.TObjectHelper.ClassName(AClass);
			l c = f[n] as l;
			if ((c != null))
			{
				this.classNameTable[Alias] = c;
				this.aliasTable[Alias] = c;
			}
		}
		/// <summary>
		/// Checks by name only, so another class with the same name also counts. An entry that now
		/// yields null still counts, because only the key's presence is tested.
		/// </summary>
		public bool Registered([TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass)
		{
			bool result = this.classNameTable.Contains(Elrevia.Delphi.TObjectHelper.ClassName(AClass));
			return result;
		}

		[Browsable(false)]
		public bool Active
		{
			get
			{
				bool result = this.isActive;
				return result;
			}
			set
			{
				this.isActive = value;
			}
		}

		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		[TMethod(4)]
		public static string ClassName(ClassGroupClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		[TMethod(4)]
		public static bool ClassNameIs(ClassGroupClass Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self,Name);
		}
		[TMethod(4)]
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(ClassGroupClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		[TMethod(4)]
		public static System.Type ClassInfo(ClassGroupClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4)]
		public static bool InheritsFrom(ClassGroupClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self,AClass);
		}
		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(ClassGroupClass Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self,AName);
		}
		[TMethod(4)]
		public static string MethodName(ClassGroupClass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self,ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces Units.Classes initialization before ClassGroup is used.
		/// </summary>
		static ClassGroup()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		protected internal class ClassGroupClass : ClassReference
		{
			public static ClassGroupClass Instance;

			public ClassGroupClass()
			{
				FInstanceTypeHandle = typeof(ClassGroup).TypeHandle;
			}
			/// <summary>
			/// Instance is created before ClassGroup's static constructor is forced.
			/// </summary>
			static ClassGroupClass()
			{
				Instance = new ClassGroupClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ClassGroup).TypeHandle);
			}

			/// <summary>
			/// Builds a group whose first root is AClass. Callers cast the returned object to
			/// ClassGroup.
			/// </summary>
			public virtual object Create([TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass)
			{
				object result = new ClassGroup(AClass);
				return result;
			}
		} /* class ClassGroup.ClassGroupClass */
	} /* class ClassGroup */
}
