/*
 * Gives the class TSafePlace the TObject-style members: Free, ClassType, ClassName and the others
 * all forward to Elrevia.Delphi.TObjectHelper, passing either the instance or a class reference.
 * Its only data is the public FCacheDir string, which nothing here reads or writes. ObjectClassRef
 * is its class reference, and its shared Instance can build new TSafePlace objects through
 * CreateInstance.
 */
using System.Resources;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.ServerControllerBaseUnit")]
	public class TSafePlace
	{
		/// <summary>
		/// Public and not set by the constructor, so it stays null until a caller assigns it.
		/// </summary>
		public string FCacheDir;
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}


		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(TSafePlace.ObjectClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(TSafePlace.ObjectClassRef Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TSafePlace.ObjectClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(TSafePlace.ObjectClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(TSafePlace.ObjectClassRef Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TSafePlace.ObjectClassRef Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(TSafePlace.ObjectClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		/// <summary>
		/// FieldAddress and Dispatch act on this instance and also forward to TObjectHelper.
		/// </summary>
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}


		static TSafePlace()
		{
			// Runs the class constructor of Torrerix.Intraweb.Units.ServerControllerBaseUnit
			// first, which matches the unit name given in this class's attribute.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ServerControllerBaseUnit).TypeHandle);
		}


		public TSafePlace()
		{
		}

		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class ObjectClassRef : Elrevia.Delphi.ClassReference
		{
			public static TSafePlace.ObjectClassRef Instance = new TSafePlace.ObjectClassRef();
			public ObjectClassRef()
			{
				FInstanceTypeHandle = typeof(TSafePlace).TypeHandle;
			}
			static ObjectClassRef()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSafePlace).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				object _temp_value_5 = new TSafePlace();
				return _temp_value_5;
			}
		}
	}
}
