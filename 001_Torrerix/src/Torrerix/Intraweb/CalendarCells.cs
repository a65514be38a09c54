/*
 * Defines a collection whose items come from a caller-supplied item class reference, with a typed
 * Add and an Owner accessor. The nested factory builds the collection for a given owner and item
 * class. Its static constructor first stores its singleton in Instance and then forces
 * CalendarCells' own static initialization, which in turn runs the ComInterfaces unit's class
 * constructor.
 */
namespace Torrerix.Intraweb
{
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

using ComInterfaces = Torrerix.Intraweb.Units.CompCalendar;

[TUnitName("Torrerix.Intraweb.CompCalendar")]
public class CalendarCells : TOwnedCollection
{

	#region "Constructor / Destructor"

	static CalendarCells()
	{
		// Forces the static initialization of the type aliased as ComInterfaces before any
		// CalendarCells member runs.
		RuntimeHelpers.RunClassConstructor(typeof(ComInterfaces).TypeHandle);
	}
	
	public CalendarCells(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.ItemClassRef))] TCollectionItem.ItemClassRef ItemClass)	: base(AOwner, ItemClass)
	{
	}
	#endregion

	#region "Nested Class CalendarCellsFactory"

	[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
	public class CalendarCellsFactory : Elrevia.Vcl.TOwnedCollection.TOwnedCollectionClassFactory
	{
		/// <summary>
		/// Hides the base factory's Instance; the static constructor below assigns it once.
		/// </summary>
		new public static CalendarCells.CalendarCellsFactory Instance;

		#region "Constructor / Destructor"

		public CalendarCellsFactory()
		{
			FInstanceTypeHandle = typeof(Torrerix.Intraweb.CalendarCells).TypeHandle;
			// Links this factory to the shared TOwnedCollection factory as its parent.
			FClassParent = Elrevia.Vcl.TOwnedCollection.TOwnedCollectionClassFactory.SharedFactory;
		}
		#endregion

		#region "Class Constructor"

		static CalendarCellsFactory()
		{
			CalendarCells.CalendarCellsFactory.Instance = new CalendarCells.CalendarCellsFactory();
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.CalendarCells).TypeHandle);
		}
		#endregion

		public override object CreateInstance(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.ItemClassRef))] TCollectionItem.ItemClassRef ItemClass)
		{
			object result;
			result = (object)( new CalendarCells(AOwner, ItemClass));
			return result;
		}
	}
	#endregion

	public CalendarCell Add()
	{
		CalendarCell result;
		// The cast uses 'as', so the result is null when the item class passed to the constructor
		// does not produce CalendarCell items.
		result = base.Add() as CalendarCell;
		return result;
	}
	
	public MarshalByRefObject Owner()
	{
		MarshalByRefObject result;
		// Delegates to GetOwner, so it returns whatever owner was passed to the constructor.
		result = base.GetOwner();
		return result;
	}
}
}
