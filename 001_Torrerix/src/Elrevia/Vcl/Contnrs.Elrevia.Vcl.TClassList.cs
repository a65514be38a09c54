/*
 * Keeps a list of class references on top of TList. Each member narrows an untyped base operation
 * to ClassReference: values are stored as given, and values read back from the base list are
 * passed through dyy before being returned. The typed Items indexer hides the base indexer and
 * routes through GetItems and SetItems. A nested metaclass creates empty lists.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.Contnrs")]public class TClassList : TList
	{
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		protected internal ClassReference GetItems(int Index)
		{
			// The base indexer yields an untyped item, which goes through dyy before it is
			// returned. Any range check on Index is done by the base indexer.
			ClassReference Result = Elrevia.Delphi.Units.System.dyy(base[Index]);
			return Result;
		}
		
		protected internal void SetItems(int Index, [TAliasTypeAttribute(typeof(ClassReference))] ClassReference AClass)
		{
			base[Index] = AClass;
		}
		
		/// <summary>
		/// Returns the position the base list gives the new entry.
		/// </summary>
		public int Add([TAliasTypeAttribute(typeof(ClassReference))] ClassReference AClass)
		{
			int Result = base.Add(AClass);
			return Result;
		}
		
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference Extract([TAliasTypeAttribute(typeof(ClassReference))] ClassReference Item)
		{
			// Returns the base Extract result after it goes through dyy, so the typed caller gets
			// a ClassReference back.
			ClassReference Result = Elrevia.Delphi.Units.System.dyy(base.Extract(Item));
			return Result;
		}
		
		public int Remove([TAliasTypeAttribute(typeof(ClassReference))] ClassReference AClass)
		{
			int Result = base.Remove(AClass);
			return Result;
		}
		
		public int IndexOf([TAliasTypeAttribute(typeof(ClassReference))] ClassReference AClass)
		{
			int Result = base.IndexOf(AClass);
			return Result;
		}
		
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference First()
		{
			// First and Last read from the base list and pass the item through dyy, as GetItems
			// does.
			ClassReference Result = Elrevia.Delphi.Units.System.dyy(base.First());
			return Result;
		}
		
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference Last()
		{
			ClassReference Result = Elrevia.Delphi.Units.System.dyy(base.Last());
			return Result;
		}
		
		public void Insert(int Index, [TAliasTypeAttribute(typeof(ClassReference))] ClassReference AClass)
		{
			base.Insert(Index, AClass);
		}
		
		/// <summary>
		/// Hides the base indexer with a typed one named Items, so list[i] yields a ClassReference.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[BrowsableAttribute(false)]
		public new ClassReference this[int Index]
		{
			[return: TAliasTypeAttribute(typeof(ClassReference))]
			get	{ ClassReference Result = GetItems(Index); return Result; }
			[param: TAliasTypeAttribute(typeof(ClassReference))]
			set	{ SetItems(Index, value); }
		}

		/// <summary>
		/// Runs Units.Contnrs' class constructor before any member of this type is used.
		/// </summary>
		static TClassList() { RuntimeHelpers.RunClassConstructor(typeof(Units.Contnrs).TypeHandle); }
		public TClassList() : base() {}
		[CLSCompliantAttribute(false)][ComVisibleAttribute(false)]
		public new class ClassListMetaclass : TList.ListErrorClass
		{
			public static TClassList.ClassListMetaclass Instance = new TClassList.ClassListMetaclass();
			static ClassListMetaclass() { RuntimeHelpers.RunClassConstructor(typeof(TClassList).TypeHandle); }
			/// <summary>
			/// Records the instance type and the parent class reference that class-ancestry queries
			/// on this metaclass report.
			/// </summary>
			public ClassListMetaclass() { FInstanceTypeHandle = typeof(TClassList).TypeHandle; FClassParent = TList.ListErrorClass.Ascending; }
			public override object NewInstance()
			{
				object Result = new TClassList();
				return Result;
			}
		}
	}
}
