/*
 * Implements a list of interface references shared across threads. Every member that touches the
 * items takes the TThreadList lock, works on the inner TList, and releases the lock in a finally
 * block. The protected Get, Put, count and capacity methods do the work, and the interface
 * members, properties, First, Last and the enumerator route through them. Lock and Unlock let a
 * caller hold the lock across several calls. TInterfaceListEnumerator walks the list by index,
 * reading Count and each item under separate locks.
 */
using System.Collections;
using Elrevia.Delphi;
using System;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Classes")]
	public class TInterfaceList : IInterfaceList
	{
		/// <summary>
		/// Owns the lock and the inner TList and is created in the constructor. Only Clear checks
		/// it for null before use.
		/// </summary>
		internal TThreadList ThreadList;
		[return: IInterface]
		protected internal object Get([System.Runtime.InteropServices.InAttribute]int Index)
		{
			TList c;
			c = ThreadList.LockList();
			try
			{
				// Valid indexes are 0 to Count-1. For Count 3, an Index of 3 or -1 goes to
				// TList.Error with the bad index, and the item is read only when the check passes.
				if (((Index < 0) || (Index >= c.Count)))
				{
					TList.Error((Elrevia.Delphi.Units.System.dyy(c) as TList.ListErrorClass),Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts),string.Intern(StringDecryptor.DecryptString("623A2D683F793F33743B7639", 1943927985))),Index);
				}
				// The item is read while the lock is still held, and the finally block releases
				// the lock after the return value is taken.
				return c.List[Index];
			}
			finally
			{
				ThreadList.UnlockList();
			}
		}
		/// <summary>
		/// The explicit IInterfaceList members forward to the protected methods, so the locking and
		/// range checks stay in one place.
		/// </summary>
		object IInterfaceList.Get([System.Runtime.InteropServices.InAttribute]int Index)
		{
			object rtl__responsevar;
			rtl__responsevar = Get(Index);
			return rtl__responsevar;
		}
		protected internal int GetCapacity()
		{
			TList c;
			c = ThreadList.LockList();
			try
			{
				return c.Capacity;
			}
			finally
			{
				ThreadList.UnlockList();
			}
		}
		int IInterfaceList.GetCapacity()
		{
			int rtl__responsevar;
			rtl__responsevar = GetCapacity();
			return rtl__responsevar;
		}
		protected internal int GetCount()
		{
			TList c;
			c = ThreadList.LockList();
			try
			{
				return c.Count;
			}
			finally
			{
				ThreadList.UnlockList();
			}
		}
		int IInterfaceList.GetCount()
		{
			int rtl__responsevar;
			rtl__responsevar = GetCount();
			return rtl__responsevar;
		}
		protected internal void Put([System.Runtime.InteropServices.InAttribute]int Index, [System.Runtime.InteropServices.InAttribute][IInterface]object Item)
		{
			TList c;
			c = ThreadList.LockList();
			try
			{
				// Put accepts only existing slots, 0 to Count-1. It replaces an item and never
				// grows the list, so new items need Add or Insert.
				if (((Index < 0) || (Index >= c.Count)))
				{
					TList.Error((Elrevia.Delphi.Units.System.dyy(c) as TList.ListErrorClass),Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts),string.Intern(StringDecryptor.DecryptString("643B217A1C7B35301022302C2C7A31", 1312509943))),Index);
				}
				c.List[Index] = Item;
			}
			finally
			{
				ThreadList.UnlockList();
			}
		}
		void IInterfaceList.Put([System.Runtime.InteropServices.InAttribute]int Index, object Item)
		{
			Put(Index,Item);
		}
		protected internal void SetCapacity([System.Runtime.InteropServices.InAttribute]int NewCapacity)
		{
			TList c;
			c = ThreadList.LockList();
			try
			{
				// The new capacity is passed straight to the inner TList under the lock, with no
				// range check here.
				c.Capacity = NewCapacity;
			}
			finally
			{
				ThreadList.UnlockList();
			}
		}
		void IInterfaceList.SetCapacity([System.Runtime.InteropServices.InAttribute]int NewCapacity)
		{
			SetCapacity(NewCapacity);
		}
		protected internal void SetCount([System.Runtime.InteropServices.InAttribute]int NewCount)
		{
			TList c;
			c = ThreadList.LockList();
			try
			{
				// The new count is passed straight to the inner TList under the lock, with no
				// range check here.
				c.Count = NewCount;
			}
			finally
			{
				ThreadList.UnlockList();
			}
		}
		void IInterfaceList.SetCount([System.Runtime.InteropServices.InAttribute]int NewCount)
		{
			SetCount(NewCount);
		}
		public TInterfaceList() : base()
		{
			// The lock object must exist before any other member runs, because every member except
			// Clear uses ThreadList without a null check.
			ThreadList = new TThreadList();
		}
		public void Clear()
		{
			if ((ThreadList != null))
			{
				TList c;
				int f;
				c = ThreadList.LockList();
				try
				{
					// Each slot is set to null before the inner list is cleared, so the list drops
					// its references one by one. On an empty list the loop body never runs.
					for (f = 0;f <= (c.Count - 1);f++)
					{
						c.List[f] = null;
					}
					c.Clear();
				}
				finally
				{
					ThreadList.UnlockList();
				}
			}
		}
		public void Delete([System.Runtime.InteropServices.InAttribute]int Index)
		{
			TList c;
			c = ThreadList.LockList();
			try
			{
				// Put both checks Index and nulls the slot, so an out-of-range Index fails there
				// before c.Delete runs.
				Put(Index,null);
				c.Delete(Index);
			}
			finally
			{
				ThreadList.UnlockList();
			}
		}
		public void Exchange([System.Runtime.InteropServices.InAttribute]int Index1, [System.Runtime.InteropServices.InAttribute]int Index2)
		{
			TList c;
			c = ThreadList.LockList();
			try
			{
				// There is no range check here; Index1 and Index2 are handled entirely by the
				// inner TList.Exchange.
				c.Exchange(Index1,Index2);
			}
			finally
			{
				ThreadList.UnlockList();
			}
		}
		public TInterfaceList Expand()
		{
			TList c;
			c = ThreadList.LockList();
			try
			{
				c.Expand();
				// Returns the same list object so calls can be chained.
				return this;
			}
			finally
			{
				ThreadList.UnlockList();
			}
		}
		[return: IInterface]
		public object First()
		{
			object c;
			// On an empty list Get(0) fails its range check, because 0 is not below a Count of 0.
			c = Get(0);
			return c;
		}
		public TInterfaceListEnumerator GetEnumerator()
		{
			TInterfaceListEnumerator c;
			// Each call makes a new enumerator positioned before the first item, which lets
			// foreach work over this list.
			c = new TInterfaceListEnumerator(this);
			return c;
		}
		public int IndexOf([System.Runtime.InteropServices.InAttribute][IInterface]object Item)
		{
			TList c;
			c = ThreadList.LockList();
			try
			{
				// The search is done by the inner TList.IndexOf while the lock is held.
				return c.IndexOf(Item);
			}
			finally
			{
				ThreadList.UnlockList();
			}
		}
		public int Add([System.Runtime.InteropServices.InAttribute][IInterface]object Item)
		{
			TList c;
			int f;
			c = ThreadList.LockList();
			try
			{
				// Reserves a slot holding null, then stores Item at the index TList.Add reported,
				// all under one lock. That index is returned after the lock is released.
				f = c.Add(null);
				c.List[f] = Item;
			}
			finally
			{
				ThreadList.UnlockList();
			}
			return f;
		}
		public void Insert([System.Runtime.InteropServices.InAttribute]int Index, [System.Runtime.InteropServices.InAttribute][IInterface]object Item)
		{
			TList c;
			c = ThreadList.LockList();
			try
			{
				// Opens a null slot at Index and then fills it under the same lock, so Item ends
				// up at Index.
				c.Insert(Index,null);
				c.List[Index] = Item;
			}
			finally
			{
				ThreadList.UnlockList();
			}
		}
		[return: IInterface]
		public object Last()
		{
			TList c;
			c = ThreadList.LockList();
			try
			{
				// Count is read under the lock taken here. On an empty list this calls Get(-1),
				// which fails the range check.
				return Get((c.Count - 1));
			}
			finally
			{
				ThreadList.UnlockList();
			}
		}
		public int Remove([System.Runtime.InteropServices.InAttribute][IInterface]object Item)
		{
			int c;
			TList f;
			// Starts at -1 so the method reports -1 when Item is not found.
			c=-1;
			f = ThreadList.LockList();
			try
			{
				c = f.IndexOf(Item);
				// When Item is found, its slot is set to null before the entry is deleted. The
				// found index is returned, for example 1 for the second item.
				if (c > -1)
				{
					IList n;
					n = f.List;
					n[c] = null;
					f.Delete(c);
				}
			}
			finally
			{
				ThreadList.UnlockList();
			}
			return c;
		}
		public void Lock()
		{
			// Takes the lock without releasing it. Each Lock must be matched by an Unlock, because
			// only Unlock releases this lock.
			ThreadList.LockList();
		}
		public void Unlock()
		{
			ThreadList.UnlockList();
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public int Capacity
		{
			get
			{
				int rtl__responsevar;
				rtl__responsevar = GetCapacity();
				return rtl__responsevar;
			}
			set
			{
				SetCapacity(value);
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public int Count
		{
			get
			{
				int rtl__responsevar;
				rtl__responsevar = GetCount();
				return rtl__responsevar;
			}
			set
			{
				SetCount(value);
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.Runtime.CompilerServices.IndexerNameAttribute("Items")]
		public object this[[System.Runtime.InteropServices.InAttribute]int Index]
		{
			[return: IInterface]
			get
			{
				object rtl__responsevar;
				rtl__responsevar = Get(Index);
				return rtl__responsevar;
			}
			[param: System.Runtime.InteropServices.InAttribute][param: IInterface]
			set
			{
				Put(Index,value);
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static string ClassName(InterfaceListMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(InterfaceListMeta Self, [System.Runtime.InteropServices.InAttribute]string Name)
		{
			return TObjectHelper.ClassNameIs(Self,Name);
		}
		[TMethod(4u)][return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(InterfaceListMeta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static System.Type ClassInfo(InterfaceListMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(InterfaceListMeta Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self,AClass);
		}
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(InterfaceListMeta Self, [System.Runtime.InteropServices.InAttribute]string AName)
		{
			return TObjectHelper.MethodAddress(Self,AName);
		}
		[TMethod(4u)]
		public static string MethodName(InterfaceListMeta Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self,ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.InAttribute]string AName)
		{
			return TObjectHelper.FieldAddress(this,AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this,ref Message);
		}
		static TInterfaceList()
		{
			// Runs the Classes unit's class constructor before TInterfaceList is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
		[System.Runtime.InteropServices.ComVisibleAttribute(false)][System.CLSCompliantAttribute(false)]
		public class InterfaceListMeta : ClassReference
		{
			public static InterfaceListMeta Instance;
			public InterfaceListMeta() : base()
			{
				FInstanceTypeHandle = typeof(TInterfaceList).TypeHandle;
			}
			static InterfaceListMeta()
			{
				// Instance is assigned before TInterfaceList's type initializer runs, so it is
				// already set during that initialization.
				Instance = new InterfaceListMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInterfaceList).TypeHandle);
			}
			/// <summary>
			/// Lets code that holds only the class reference create an empty list.
			/// </summary>
			public virtual object CreateInstance()
			{
				object rtl__responsevar;
				rtl__responsevar = new Elrevia.Vcl.TInterfaceList();
				return rtl__responsevar;
			}
		}
	}
	[TUnitName("Elrevia.Vcl.Classes")]
	public class TInterfaceListEnumerator
	{
		/// <summary>
		/// Index of the current item. A value of -1 means MoveNext has not yet moved onto an item.
		/// </summary>
		internal int position;
		internal TInterfaceList list;
		public TInterfaceListEnumerator([System.Runtime.InteropServices.InAttribute]TInterfaceList AInterfaceList) : base()
		{
			position=-1;
			list = AInterfaceList;
		}
		[return: IInterface]
		public object GetCurrent()
		{
			object c;
			// Reads through the list's indexer, so the value is fetched under the list lock. A
			// position outside 0 to Count-1, such as -1 before the first MoveNext, fails Get's
			// range check.
			c = list[position];
			return c;
		}
		public bool MoveNext()
		{
			bool c;
			// Advances only while another item remains: with Count 3, the position goes 0, 1, 2,
			// and the fourth call returns false without moving. Count is read fresh under its own
			// lock on each call, so items added or removed between calls change where iteration
			// stops.
			c = (position < (list.Count - 1));
			if (c)
			{
				position++;
			}
			return c;
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public object Current
		{
			[return: IInterface]
			get
			{
				object rtl__responsevar;
				rtl__responsevar = GetCurrent();
				return rtl__responsevar;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static string ClassName(InterfaceListEnumeratorMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(InterfaceListEnumeratorMeta Self, [System.Runtime.InteropServices.InAttribute]string Name)
		{
			return TObjectHelper.ClassNameIs(Self,Name);
		}
		[TMethod(4u)][return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(InterfaceListEnumeratorMeta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static System.Type ClassInfo(InterfaceListEnumeratorMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(InterfaceListEnumeratorMeta Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self,AClass);
		}
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(InterfaceListEnumeratorMeta Self, [System.Runtime.InteropServices.InAttribute]string AName)
		{
			return TObjectHelper.MethodAddress(Self,AName);
		}
		[TMethod(4u)]
		public static string MethodName(InterfaceListEnumeratorMeta Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self,ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.InAttribute]string AName)
		{
			return TObjectHelper.FieldAddress(this,AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this,ref Message);
		}
		static TInterfaceListEnumerator()
		{
			// Runs the Classes unit's class constructor before the enumerator type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
		[System.Runtime.InteropServices.ComVisibleAttribute(false)][System.CLSCompliantAttribute(false)]
		public class InterfaceListEnumeratorMeta : ClassReference
		{
			public static InterfaceListEnumeratorMeta Instance;
			public InterfaceListEnumeratorMeta() : base()
			{
				FInstanceTypeHandle = typeof(TInterfaceListEnumerator).TypeHandle;
			}
			static InterfaceListEnumeratorMeta()
			{
				// Instance is set before the enumerator's type initializer runs, as in the list's
				// class reference.
				Instance = new InterfaceListEnumeratorMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInterfaceListEnumerator).TypeHandle);
			}
			/// <summary>
			/// Creates an enumerator over the given list, matching the public constructor.
			/// </summary>
			public virtual object CreateInstance(TInterfaceList AInterfaceList)
			{
				object rtl__responsevar;
				rtl__responsevar = new Elrevia.Vcl.TInterfaceListEnumerator(AInterfaceList);
				return rtl__responsevar;
			}
		}
	}
}
