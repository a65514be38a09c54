/*
 * Provides variant helpers on top of plain .NET objects: type codes, type names, empty/null
 * checks, copying, comparison, range checks, array creation and the raising of variant errors. A
 * value's type code comes from its runtime type, with null giving 0. Codes 0 to 23 map through the
 * fixed TypeNames and SystemTypes tables, a set varArray bit marks an array of the element code,
 * and codes from 256 up name types kept in the CustomVariantTypes list. That list and
 * CustomTypeCount are shared state, written only under CacheLock's write lock and read under its
 * read lock.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	public partial class VariantHelper : TClassHelperBase
	{
		[Elrevia.Delphi.TMethod(38)]
		public static void VarArrayInvalidDimError(int Dim)
		{
			// The error code, resource message and one-element argument array are passed together
			// to CreateFmt, so the offending dimension is formatted into the message.
			EVariantArrayInvalidDim.ArrayDimErrorCode f = EVariantArrayInvalidDim.ArrayDimErrorCode.InvalidDim;
			String n = Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst), "SInvalidVarArrayDims");
			object[] c = new object[]{Dim};
			throw EVariantError.CreateFmt(f, n, c);
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static void VarTooManyCustomTypesError()
		{
			throw new EVariantTooManyCustomTypes(Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst), "SVarTooManyCustomTypes"));
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static void VarDivideByZeroError()
		{
			throw new DivideByZeroException(Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst), "SDivByZero"));
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static void UnhandledConversionException(Exception E, [In] int OldType, [In] int NewType)
		{
			// The exception is first offered to HandleExceptionTranslation, and the type-cast
			// error is raised only when that call returns true.
			if (HandleExceptionTranslation(E, OldType, NewType))
			{
				VarTypeCastError(OldType, NewType);
			}
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static void UnhandledOperationException(Exception E, [In] String AOperation, [In, Variant] object ALeft, [In, Variant] object ARight)
		{
			// The binary overload passes both operand type codes to the translation check and then
			// to the error, so the message can show both sides.
			if (HandleExceptionTranslation(E, VariantHelper.VarType(ALeft), VariantHelper.VarType(ARight)))
			{
				VarInvalidOpError(AOperation, VariantHelper.VarType(ALeft), VariantHelper.VarType(ARight));
			}
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static void UnhandledOperationException(Exception E, [In] String AOperation, [In, Variant] object AValue)
		{
			if (HandleExceptionTranslation(E, VariantHelper.VarType(AValue)))
			{
				VarInvalidOpError(AOperation, VariantHelper.VarType(AValue));
			}
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static void UnhandledInvokeException(Exception E, [In] String AMethod, [In, Variant] object ALeft, [In, Variant] object ARight)
		{
			if (HandleExceptionTranslation(E, VariantHelper.VarType(ALeft), VariantHelper.VarType(ARight)))
			{
				VarInvalidInvokeError(AMethod, VariantHelper.VarType(ALeft), VariantHelper.VarType(ARight));
			}
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static void UnhandledInvokeException(Exception E, [In] String AMethod, [In, Variant] object AValue)
		{
			if (HandleExceptionTranslation(E, VariantHelper.VarType(AValue)))
			{
				VarInvalidInvokeError(AMethod, VariantHelper.VarType(AValue));
			}
		}
		
		/// <summary>
		/// Returns the custom type code for ASystemType, which is its list index plus 256, adding
		/// the type first if it is not yet in the list; returns -1 when the write lock is not
		/// granted.
		/// </summary>
		[Elrevia.Delphi.TMethod(38)]
		public static int RegisterCustomVariantType([In] Type ASystemType)
		{
			int c,
				f, n;
			
			if (VariantHelper.CacheLock.BeginWrite())
			{
				try
				{
					// Scans indexes 0 through CustomTypeCount inclusive, so a type that is already
					// registered gets its existing code back instead of a second slot.
					for (f = VariantHelper.CustomTypeCount, c = 0; c <= f; c ++)
					{
						if (VariantHelper.CustomVariantTypes[c].Equals(ASystemType))
						{
							n = checked(c + 256);
							Elrevia.Delphi.Units.System.LastException = null;
							return n;
						}
					}
					
					// The new type goes one slot past the current count; slot 3839 is the highest
					// allowed, so the highest custom code is 3839 + 256 = 4095.
					n = checked(VariantHelper.CustomTypeCount + 1);
					if (n > 3839)
					{
						VariantHelper.VarTooManyCustomTypesError();
					}
					
					// A null list counts as length 0, so the first registration always allocates.
					if (n >= (VariantHelper.CustomVariantTypes != null ? VariantHelper.CustomVariantTypes.Length : 0))
					{
						Type[] s,
							t;
						int p, x;
						
						s = VariantHelper.CustomVariantTypes;
						// Capacity rounds up to the next multiple of 15 above n: for n = 15 it is
						// (15 / 15 + 1) * 15 = 30, and for n = 14 it is 15.
						p = checked((n / 15 + 1) * 15);
						t = new Type[p];
						if (s != null)
						{
							x = s.Length;
							if (x > p)
							{
								x = p;
							}
							
							if (x > 0)
							{
								System.Array.Copy(s, t, x);
							}
						}
						
						VariantHelper.CustomVariantTypes = t;
					}
					
					// The type is stored and the count moved only after the array is large enough,
					// and all of it runs while the write lock is held.
					VariantHelper.CustomVariantTypes[n] = ASystemType;
					VariantHelper.CustomTypeCount = n;
					n = checked(n + 256);
				}
				finally
				{
					// Releasing in finally keeps the lock balanced even when the too-many-types
					// error is raised inside the try.
					VariantHelper.CacheLock.EndWrite();
				}
			}
			else
			{
				n = -1;
			}
			
			return n;
		}
		
		/// <summary>
		/// Matches AClassName against each registered type's class name and, on the first match,
		/// builds an instance with that type's parameterless constructor.
		/// </summary>
		[Elrevia.Delphi.TMethod(38)]
		public static bool FindCustomVariantType([In] String AClassName, [Variant] out object ACustomVariant)
		{
			int c, f;
			ConstructorInfo n;
			bool p;
			
			ACustomVariant = VariantHelper.Unassigned();
			
			VariantHelper.CacheLock.BeginRead();
			
			try
			{
				for (f = VariantHelper.CustomTypeCount, c = 0; c <= f; c ++)
				{
					if (Elrevia.Delphi.Units.System.CompareStrings(Elrevia.Delphi.TObjectHelper.ClassName(
								Elrevia.Delphi.Units.System.GetMetaFromHandle(VariantHelper.CustomVariantTypes[c].TypeHandle)), AClassName) == 0)
					{
						n = VariantHelper.CustomVariantTypes[c].GetConstructor(new Type[0]);
						if (n != null)
						{
							ACustomVariant = n.Invoke(new object[0]);
						}
						
						// The loop stops at the first name match even when that type has no
						// parameterless constructor, so later entries with the same name are never
						// tried.
						break;
					}
				}
			}
			finally
			{
				VariantHelper.CacheLock.EndRead();
			}
			
			// The result is whether ACustomVariant ends up non-null after the search.
			p = ACustomVariant != null;
			return p;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static int VarType([In, Variant] object AValue)
		{
			int c = VariantHelper.VarTypeOfObject(AValue);
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static int VarTypeOfObject([In] object AObject)
		{
			int c;
			
			if (AObject == null)
			{
				c = 0;
			}
			else
			{
				c = VariantHelper.VarType(AObject.GetType());
			}
			
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static string VarTypeAsText([In, Variant] object AValue)
		{
			int c = VariantHelper.VarType(AValue);
			String f;
			object[] n;
			String p;
			
			// Clearing the varArray bit with XOR leaves the element code, whose text is formatted
			// into the array description.
			if ((c & Elrevia.Vcl.Units.Variants.varArray) != 0)
			{
				p = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 910906081));
				n = new object[]{null};
				n[0] = VariantHelper.VarTypeAsText(c ^ Elrevia.Vcl.Units.Variants.varArray);
				f = Elrevia.Vcl.Units.SysUtils.Format(p, n);
			}
			else if (c == 12)
			{
				// Code 12 takes the class name of the value itself rather than a fixed table
				// entry.
				f = Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(AValue));
			}
			else
			{
				f = VariantHelper.VarTypeAsText(c);
			}
			
			return f;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static string VarTypeAsText([In] int AVarType)
		{
			String f = default(String);
			Type c;
			
			if ((AVarType & Elrevia.Vcl.Units.Variants.varArray) == 0)
			{
				// Codes 0 to 23 are read straight from TypeNames; any other code without the array
				// bit is resolved as a custom type and named by its class.
				if (AVarType >= 0 && AVarType <= 23)
				{
					f = Elrevia.Vcl.Units.Variants.TypeNames[AVarType];
				}
				else
				{
					c = VariantHelper.VarTypeToSystemType(AVarType);
					if (c != null)
					{
						f = Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetMetaFromHandle(c.TypeHandle));
					}
					else
					{
						VariantHelper.VarInvalidVarTypeError(AVarType);
					}
				}
			}
			else
			{
				f = Elrevia.Vcl.Units.SysUtils.Format(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 814876219)),
					new object[]{VariantHelper.VarTypeAsText(AVarType ^ Elrevia.Vcl.Units.Variants.varArray)});
			}
			
			return f;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static Type VarTypeToSystemType([In] int AVarType)
		{
			Type c = default(Type);
			
			// The fixed table is checked before the array bit, so an array code is never used as a
			// table index.
			if (AVarType >= 0 && AVarType <= 23)
			{
				c = Elrevia.Vcl.Units.Variants.SystemTypes[AVarType];
			}
			else if ((AVarType & Elrevia.Vcl.Units.Variants.varArray) != 0)
			{
				VariantHelper.VarIsAnArrayError();
			}
			else
			{
				int f;
				VariantHelper.CacheLock.BeginRead();
				
				try
				{
					// Custom codes are offset by 256, so code 260 reads list index 4; an index
					// below 0 or above CustomTypeCount is reported as an invalid type.
					f = checked(AVarType - 256);
					if (f < 0 || f > VariantHelper.CustomTypeCount)
					{
						VariantHelper.VarInvalidVarTypeError(AVarType);
					}
					
					// The list is read while the read lock is held, so a registration that grows
					// the array cannot swap it out during this lookup.
					c = VariantHelper.CustomVariantTypes[f];
				}
				finally
				{
					VariantHelper.CacheLock.EndRead();
				}
			}
			
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		[return: Variant]
		public static object Unassigned()
		{
			object c = VariantHelper.op_Implicit((byte[]) null);
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		[return: Variant]
		public static object Null()
		{
			object c = Convert.DBNull;
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static bool IsEmpty([In, Variant] object AValue)
		{
			// Only a null reference counts as empty; DBNull is handled separately by IsNull.
			bool c = AValue == null;
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static bool IsNull([In, Variant] object AValue)
		{
			bool c = AValue is DBNull;
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static bool IsClear([In, Variant] object AValue)
		{
			bool c;
			TSimpleType n;
			int f;
			
			// An empty value is clear; an object value is asked through FindObjectInvoke, using
			// two method names and no arguments, with the reply taken as the result; an object on
			// which no such call is found, and any other kind of value, is not clear.
			n = VariantHelper.FindSimpleType(AValue, out f);
			switch (n) {
				case TSimpleType.stEmp:
				c = true;
				break;
				case TSimpleType.stObj:
				object p;
				String[] s;
				string[] t;
				object[] x;
				p = AValue;
				s = new String[2];
				s[0] = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1450905459));
				s[1] = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1579471747));
				t = s;
				x = new object[]{};
				if (VariantHelper.FindObjectInvoke(p, t, x, out c) == false)
				{
					c = false;
				}
				
				break;
				default:
				c = false;
				break;
			}
			
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static void Clear([Variant] /*in, out*/ ref object AValue)
		{
			AValue = VariantHelper.Unassigned();
		}
		
		[Elrevia.Delphi.TMethod(38)]
		[return: Variant]
		public static object Copy([In, Variant] object AValue)
		{
			object c;
			
			if (AValue == null)
			{
				c = VariantHelper.Unassigned();
			}
			else if (AValue is ValueType)
			{
				c = AValue;
			}
			else if (AValue is ICloneable)
			{
				c = ((ICloneable) AValue).Clone();
			}
			else
			{
				VariantHelper.VarInvalidOpError(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 795303890)), VariantHelper.VarType(AValue));
				c = VariantHelper.Unassigned();
			}
			
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		[return: Variant]
		public static object CopyAsVarType([In, Variant] object AValue, [In] int AVarType)
		{
			// The target code is resolved to a system type first, so array codes and unknown
			// custom codes are rejected before any conversion is tried.
			object c = VariantHelper.CopyAsSystemType(AValue, VariantHelper.VarTypeToSystemType(AVarType), true);
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static string ToStr([In, Variant] object AValue, [In, DefaultParameterValue("")] string ANullString)
		{
			string c;
			int f;
			TSimpleType n;
			
			c = "";
			n = VariantHelper.FindSimpleType(AValue, out f);
			switch (n) {
				// Both empty and null values give the caller's ANullString, which defaults to an
				// empty string; every other value goes through ToString.
				case TSimpleType.stEmp:
				case TSimpleType.stNul:
				c = ANullString;
				break;
				default:
				c = VariantHelper.ToString(AValue);
				break;
			}
			
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static bool InRange([In, Variant] object AValue, [In, Variant] object AMin, [In, Variant] object AMax)
		{
			int f;
			
			// Both bounds are inclusive: with AMin 1 and AMax 5, the values 1 and 5 both give
			// true.
			if (VariantHelper.op_GreaterThanOrEqual(AValue, AMin) && VariantHelper.op_LessThanOrEqual(AValue, AMax))
			{
				f = 1;
			}
			else
			{
				f = 0;
			}
			
			bool c = f != 0;
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		[return: Variant]
		public static object EnsureRange([In, Variant] object AValue, [In, Variant] object AMin, [In, Variant] object AMax)
		{
			object c;
			
			// The lower bound is tested first, so when AMin exceeds AMax a value below AMin still
			// returns AMin.
			if (VariantHelper.op_LessThan(AValue, AMin))
			{
				c = AMin;
			}
			else
			{
				bool p;
				p = VariantHelper.op_GreaterThan(AValue, AMax);
				if (p)
				{
					c = AMax;
				}
				else
				{
					c = AValue;
				}
			}
			
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static bool SameValue([In, Variant] object ALeft, [In, Variant] object ARight)
		{
			bool n;
			int c, f;
			c = VariantHelper.VarType(ALeft);
			f = VariantHelper.VarType(ARight);
			// Empty equals only empty and null equals only null; when neither side is empty or
			// null, the equality operator decides.
			switch (c) {
				case Elrevia.Vcl.Units.Variants.varEmpty:
				n = f == Elrevia.Vcl.Units.Variants.varEmpty;
				break;
				case Elrevia.Vcl.Units.Variants.varNull:
				n = f == Elrevia.Vcl.Units.Variants.varNull;
				break;
				default:
				if (f == Elrevia.Vcl.Units.Variants.varEmpty || f == Elrevia.Vcl.Units.Variants.varNull)
				{
					n = false;
				}
				else
				{
					n = VariantHelper.op_Equality(ALeft, ARight);
				}
				
				break;
			}
			
			return n;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static TVariantRelationship CompareValue([In, Variant] object ALeft, [In, Variant] object ARight)
		{
			TVariantRelationship n;
			int c, f;
			c = VariantHelper.VarType(ALeft);
			f = VariantHelper.VarType(ARight);
			switch (c) {
				case Elrevia.Vcl.Units.Variants.varEmpty:
				// Relations is indexed 1 when both sides have the same empty or null code and 0
				// otherwise.
				n = VariantRelationTable.Relations[f == Elrevia.Vcl.Units.Variants.varEmpty ? 1 : 0];
				break;
				case Elrevia.Vcl.Units.Variants.varNull:
				n = VariantRelationTable.Relations[f == Elrevia.Vcl.Units.Variants.varNull ? 1 : 0];
				break;
				default:
				if (f == Elrevia.Vcl.Units.Variants.varEmpty || f == Elrevia.Vcl.Units.Variants.varNull)
				{
					n = TVariantRelationship.vrNotEqual;
				}
				else if (VariantHelper.op_Equality(ALeft, ARight))
				{
					n = TVariantRelationship.vrEqual;
				}
				else if (VariantHelper.op_LessThan(ALeft, ARight))
				{
					n = TVariantRelationship.vrLessThan;
				}
				else if (VariantHelper.op_GreaterThan(ALeft, ARight))
				{
					n = TVariantRelationship.vrGreaterThan;
				}
				else
				{
					n = TVariantRelationship.vrNotEqual;
				}
				
				break;
			}
			
			return n;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static bool IsArray([In, Variant] object AValue)
		{
			bool c = (VariantHelper.VarType(AValue) & Elrevia.Vcl.Units.Variants.varArray) != 0;
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static bool ArrayElementsType([In, Variant] object AValue, out int AVarType)
		{
			bool c;
			int f, n;
			
			f = VariantHelper.VarType(AValue);
			// The out value is the code with the array bit cleared, or 0 when the value is not an
			// array.
			n = f & Elrevia.Vcl.Units.Variants.varArray;
			if (n != 0) {
				AVarType = f ^ Elrevia.Vcl.Units.Variants.varArray;
			} else {
				AVarType = 0;
			}
			c = n != 0;
			
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		public static int ArrayElementsType([In, Variant] object AValue)
		{
			int c;
			
			// The single-argument overload turns a non-array value into an error instead of
			// returning a flag.
			if (VariantHelper.ArrayElementsType(AValue, out c) == false)
			{
				VariantHelper.VarNotAnArrayError();
			}
			
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		[return: Variant]
		public static object ArrayCreate([In] int[] ABounds, int AVarType)
		{
			object c = VariantHelper.ArrayCreate(ABounds, VariantHelper.VarTypeToSystemType(AVarType));
			return c;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		[return: Variant]
		public static object ArrayCreate([In] int[] ABounds, Type ASystemType)
		{
			object n;
			int c, f;
			int[] p, t;
			
			f = ABounds != null ? ABounds.Length : 0;
			// An odd number of bounds is rejected: three bounds give (3 - 1) & 1 = 0, while four
			// give 3 & 1 = 1 and pass.
			if ((checked(f - 1) & 1) == 0)
			{
				VariantHelper.VarArrayCreateIllegalBoundsError();
			}
			
			f = f / 2;
			p = new int[f];
			t = new int[f];
			
			for (c = 0; c < f; c ++)
			{
				// Bounds come in low/high pairs: {1, 3, 0, 1} gives lower bounds {1, 0} and
				// lengths {3, 2}, since the high bound is inclusive.
				p[c] = ABounds[c * 2];
				t[c] = checked(ABounds[c * 2 + 1] - p[c] + 1);
			}
			
			n = System.Array.CreateInstance(ASystemType, t, p);
			return n;
		}
		
		[Elrevia.Delphi.TMethod(38)]
		[return: Variant]
		public static object ArrayOf([In] params object[] AValues)
		{
			object n;
			int c, f;
			object[] p;
			
			// A null argument list gives an empty object array, and the elements are copied by
			// reference into a new array.
			f = AValues != null ? AValues.Length : 0;
			p = new object[f];
			
			for (c = 0; c < f; c ++)
			{
				p[c] = AValues[c];
			}
			
			n = p;
			return n;
		}
	}
}
