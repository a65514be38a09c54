/*
 * Exposes Delphi-style variant routines as static methods, mostly by passing straight through to
 * VariantHelper for type queries, conversion, range checks, arrays, error values and custom-type
 * registration. The type-code constants are the values VarType returns. The classification
 * predicates fetch that code once and test it against fixed ranges of those constants. Apart from
 * a few predicates and loops that do their own checks, the methods add no logic of their own and
 * keep no state between calls, so their behaviour on null, empty or mismatched input is whatever
 * VariantHelper does.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	
	/// <summary>
	/// All members are static, so callers use the class name and never need an instance.
	/// </summary>
	public sealed class Variants
	{
		/// <summary>
		/// Read-only lookup tables shared at assembly scope through internal access. Nothing in
		/// this class writes or reads them.
		/// </summary>
		internal static readonly int[] VarTypeSizes;
		internal static readonly TSimpleType[] SimpleTypes;
		internal static readonly TSimpleType[,] SimpleTypeGrid;
		internal static readonly Type[] SystemTypes;
		internal static readonly String[] TypeNames;

		/// <summary>
		/// Variant type codes. The codes 9, 13 and 15 are unused. The predicates below test
		/// contiguous runs of these numbers, so renumbering a constant changes which types they
		/// accept.
		/// </summary>
		public const byte varEmpty = 0;
		public const byte varNull = 1;
		public const byte varSmallInt = 2;
		public const byte varInteger = 3;
		public const byte varSingle = 4;
		public const byte varDouble = 5;
		public const byte varCurrency = 6;
		public const byte varDate = 7;
		public const byte varString = 8;
		public const byte varError = 10;
		public const byte varBoolean = 11;
		public const byte varObject = 12;
		public const byte varDecimal = 14;
		public const byte varShortInt = 16;
		public const byte varByte = 17;
		public const byte varWord = 18;
		public const byte varLongWord = 19;
		public const byte varInt64 = 20;
		public const byte varUInt64 = 21;
		public const byte varChar = 22;
		public const byte varDateTime = 23;
		/// <summary>
		/// Bounds of the simple type codes: 0 through 23 inclusive.
		/// </summary>
		public const byte varFirst = 0;
		public const byte varLast = 23;
		/// <summary>
		/// varArray is the single bit 8192 and varTypeMask keeps the low 12 bits. For example, 8192
		/// | 3 = 8195, and 8195 &amp; 4095 gives back 3 (varInteger).
		/// </summary>
		public const UInt16 varArray = 8192;
		public const UInt16 varTypeMask = 4095;
		/// <summary>
		/// Lies outside the 0..23 code range, so it can never equal a valid simple type code.
		/// </summary>
		public const sbyte varUndefined = -1;
		/// <summary>
		/// These two are aliases that share values with varString (8) and varObject (12). Because
		/// the values are equal, a switch cannot list an alias and its twin as separate cases.
		/// </summary>
		public const byte varOleStr = 8;
		public const byte varVariant = 12;

		public static Int32 VarType([In][Variant] object AValue)
		{
			Int32 RetVal;
			RetVal = VariantHelper.VarType(AValue);
			return RetVal;
		}

		/// <summary>
		/// Uses exact integer equality, so a code carrying extra bits such as the varArray flag
		/// only matches an argument with the same bits.
		/// </summary>
		public static bool VarIsType([In][Variant] object AValue, [In] Int32 AVarType)
		{
			bool RetVal;
			RetVal = Variants.VarType(AValue) == AVarType;
			return RetVal;
		}

		/// <summary>
		/// VarType is computed once before the loop. A null or empty AVarTypes gives an upper bound
		/// of -1, so the loop never runs and the result is false. The loop stops at the first
		/// match. For example, an integer value with types (5, 3) matches on the second element.
		/// </summary>
		public static bool VarIsType([In][Variant] object AValue, [In] params Int32[] AVarTypes)
		{
			bool RetVal;
			Int32 i;
			Int32 c;
			Int32 LTypes;
			RetVal = false;
			LTypes = Variants.VarType(AValue);
			c = 0;
			for (i = c; i <= ((AVarTypes != null ? AVarTypes.Length : 0) - 1); i = i + 1)
			{
				if (AVarTypes[i] == LTypes)
				{
					RetVal = true;
					break;
				}
			}
			return RetVal;
		}

		public static string VarTypeAsText([In][Variant] object AValue)
		{
			string RetVal;
			RetVal = VariantHelper.VarTypeAsText(AValue);
			return RetVal;
		}

		public static string VarTypeAsText([In] Int32 AVarType)
		{
			string RetVal;
			RetVal = VariantHelper.VarTypeAsText(AVarType);
			return RetVal;
		}

		public static bool VarIsEmpty([In][Variant] object AValue)
		{
			bool RetVal;
			RetVal = VariantHelper.IsEmpty(AValue);
			return RetVal;
		}

		/// <summary>
		/// Raises the helper's empty-variant error only when the value is empty. Otherwise it
		/// returns with no effect.
		/// </summary>
		public static void VarCheckEmpty([In][Variant] object AValue)
		{
			if (VariantHelper.IsEmpty(AValue))
			{
				VariantHelper.VarIsEmptyError();
			}
			return;
		}

		public static bool VarIsNull([In][Variant] object AValue)
		{
			bool RetVal;
			RetVal = VariantHelper.IsNull(AValue);
			return RetVal;
		}

		public static bool VarIsClear([In][Variant] object AValue)
		{
			bool RetVal;
			RetVal = VariantHelper.IsClear(AValue);
			return RetVal;
		}

		/// <summary>
		/// Accepts codes 2-3, 11 and 16-21: SmallInt, Integer, Boolean, ShortInt, Byte, Word,
		/// LongWord, Int64 and UInt64. varChar (22) and the float codes are excluded. For example,
		/// varWord (18) gives true and varDate (7) gives false.
		/// </summary>
		public static bool VarIsOrdinal([In][Variant] object AValue)
		{
			bool RetVal;
			Int32 LType;
			LType = Variants.VarType(AValue);
			RetVal = ((LType >= Variants.varSmallInt) && (LType <= Variants.varInteger))
				|| (LType == Variants.varBoolean)
				|| ((LType >= Variants.varShortInt) && (LType <= Variants.varUInt64));
			return RetVal;
		}

		/// <summary>
		/// Accepts codes 4-6 and 14. Currency and Decimal count as floats, while varDate (7) falls
		/// just outside the range.
		/// </summary>
		public static bool VarIsFloat([In][Variant] object AValue)
		{
			bool RetVal;
			Int32 LType;
			LType = Variants.VarType(AValue);
			RetVal = ((LType >= Variants.varSingle) && (LType <= Variants.varCurrency))
				|| (LType == Variants.varDecimal);
			return RetVal;
		}

		/// <summary>
		/// The union of the ordinal and float sets: codes 2-6, 11, 14 and 16-21. Boolean counts as
		/// numeric here, while Date, String and Char do not.
		/// </summary>
		public static bool VarIsNumeric([In][Variant] object AValue)
		{
			bool RetVal;
			Int32 LType;
			LType = Variants.VarType(AValue);
			RetVal = ((LType >= Variants.varSmallInt) && (LType <= Variants.varCurrency))
				|| (LType == Variants.varBoolean)
				|| (LType == Variants.varDecimal)
				|| ((LType >= Variants.varShortInt) && (LType <= Variants.varUInt64));
			return RetVal;
		}

		/// <summary>
		/// Only codes 8 and 22 count as strings. varOleStr is not listed separately because it has
		/// the same value as varString.
		/// </summary>
		public static bool VarIsStr([In][Variant] object AValue)
		{
			switch (Variants.VarType(AValue))
			{
				case Variants.varString:
				case Variants.varChar:
					return true;
			}
			return false;
		}

		[return: Variant]
		public static object VarAsType([In][Variant] object AValue, [In] Int32 AVarType)
		{
			object RetVal;
			RetVal = VariantHelper.CopyAsVarType(AValue, AVarType);
			return RetVal;
		}

		[return: Variant]
		public static object VarAsType([In][Variant] object AValue, [In] Type ASystemType)
		{
			object RetVal;
			RetVal = VariantHelper.CopyAsSystemType(AValue, ASystemType, true);
			return RetVal;
		}

		/// <summary>
		/// A null value becomes the helper's NullAsStringValue. VarToStrDef below lets the caller
		/// choose that text instead.
		/// </summary>
		public static string VarToStr([In][Variant] object AValue)
		{
			string RetVal;
			RetVal = VariantHelper.ToStr(AValue, VariantHelper.NullAsStringValue);
			return RetVal;
		}

		public static string VarToStrDef([In][Variant] object AValue, [In] string ANullString)
		{
			string RetVal;
			RetVal = VariantHelper.ToStr(AValue, ANullString);
			return RetVal;
		}

		/// <summary>
		/// Routes to the same ToStr call as VarToStr, because a .NET string already holds UTF-16
		/// text, so the wide variants return the same results.
		/// </summary>
		public static string VarToWideStr([In][Variant] object AValue)
		{
			string RetVal;
			RetVal = VariantHelper.ToStr(AValue, VariantHelper.NullAsStringValue);
			return RetVal;
		}

		public static string VarToWideStrDef([In][Variant] object AValue, [In] string ANullString)
		{
			string RetVal;
			RetVal = VariantHelper.ToStr(AValue, ANullString);
			return RetVal;
		}

		/// <summary>
		/// Both the check and the clamp below are done by the helper. These wrappers only forward
		/// the three values in order: value, minimum, maximum.
		/// </summary>
		public static bool VarInRange([In][Variant] object AValue, [In][Variant] object AMin, [In][Variant] object AMax)
		{
			bool RetVal;
			RetVal = VariantHelper.InRange(AValue, AMin, AMax);
			return RetVal;
		}

		[return: Variant]
		public static object VarEnsureRange([In][Variant] object AValue, [In][Variant] object AMin, [In][Variant] object AMax)
		{
			object RetVal;
			RetVal = VariantHelper.EnsureRange(AValue, AMin, AMax);
			return RetVal;
		}

		public static bool VarSameValue([In][Variant] object ALeft, [In][Variant] object ARight)
		{
			bool RetVal;
			RetVal = VariantHelper.SameValue(ALeft, ARight);
			return RetVal;
		}

		public static TVariantRelationship VarCompareValue([In][Variant] object ALeft, [In][Variant] object ARight)
		{
			TVariantRelationship RetVal;
			RetVal = VariantHelper.CompareValue(ALeft, ARight);
			return RetVal;
		}

		public static bool VarIsArray([In][Variant] object AValue)
		{
			bool RetVal;
			RetVal = VariantHelper.IsArray(AValue);
			return RetVal;
		}

		public static Int32 VarArrayElementsType([In][Variant] object AValue)
		{
			Int32 RetVal;
			RetVal = VariantHelper.ArrayElementsType(AValue);
			return RetVal;
		}

		/// <summary>
		/// Uses the out overload of ArrayElementsType, so a value whose element type the helper
		/// cannot report yields false instead of being compared.
		/// </summary>
		public static bool VarArrayElementsIsType([In][Variant] object AValue, Int32 AVarType)
		{
			bool getVarArrayElementsIsType_result;
			Int32 LType;
			if (VariantHelper.ArrayElementsType(AValue, out LType) == false)
				getVarArrayElementsIsType_result = false;
			else
				getVarArrayElementsIsType_result = LType == AVarType;
			return getVarArrayElementsIsType_result;
		}

		/// <summary>
		/// Compares each requested code against the single result of ArrayElementsType, stopping at
		/// the first match. A null or empty list gives false.
		/// </summary>
		public static bool VarArrayElementsIsType([In][Variant] object AValue, [In] params Int32[] AVarTypes)
		{
			bool RetVal;
			Int32 i;
			Int32 c;
			Int32 LType;
			RetVal = false;
			LType = VarArrayElementsType(AValue);
			c = 0;
			for (i = c; i <= ((AVarTypes != null ? AVarTypes.Length : 0) - 1); i = i + 1)
			{
				if (AVarTypes[i] == LType)
				{
					RetVal = true;
					break;
				}
			}
			return RetVal;
		}

		[return: Variant]
		public static object VarArrayCreate([In] Int32[] ABounds, Int32 AVarType)
		{
			object RetVal;
			RetVal = VariantHelper.ArrayCreate(ABounds, AVarType);
			return RetVal;
		}

		[return: Variant]
		public static object VarArrayCreate([In] Int32[] ABounds, Type ASystemType)
		{
			object RetVal;
			RetVal = VariantHelper.ArrayCreate(ABounds, ASystemType);
			return RetVal;
		}

		[return: Variant]
		public static object VarArrayOf([In] params object[] AValues)
		{
			object RetVal;
			RetVal = VariantHelper.ArrayOf(AValues);
			return RetVal;
		}

		public static Int32 VarArrayDimCount([In][Variant] object AValue)
		{
			Int32 RetVal;
			RetVal = VariantHelper.ArrayDimCount(AValue);
			return RetVal;
		}

		/// <summary>
		/// ADim selects which dimension's bound is read. Its numbering is defined by the helper.
		/// </summary>
		public static Int32 VarArrayLowBound([In][Variant] object AValue, Int32 ADim)
		{
			Int32 RetVal;
			RetVal = VariantHelper.ArrayLowBound(AValue, ADim);
			return RetVal;
		}

		public static Int32 VarArrayHighBound([In][Variant] object AValue, Int32 ADim)
		{
			Int32 RetVal;
			RetVal = VariantHelper.ArrayHighBound(AValue, ADim);
			return RetVal;
		}

		[return: Variant]
		public static object VarArrayGet([In][Variant] object AValue, [In] params Int32[] AIndices)
		{
			object RetVal;
			RetVal = VariantHelper.ArrayGetElement(AValue, AIndices);
			return RetVal;
		}

		public static void VarArrayPut([Variant] ref object AValue, [In][Variant] object AData, [In] params Int32[] AIndices)
		{
			VariantHelper.ArrayPutElement(AValue, AData, AIndices);
			return;
		}

		/// <summary>
		/// Three overloads share the same check. They differ only in whether they also hand back
		/// the error code or the Exception through an out parameter.
		/// </summary>
		public static bool VarIsError([In][Variant] object AValue)
		{
			bool RetVal;
			RetVal = VariantHelper.IsError(AValue);
			return RetVal;
		}

		public static bool VarIsError([In][Variant] object AValue, out Int32 AResult)
		{
			bool RetVal;
			RetVal = VariantHelper.IsError(AValue, out AResult);
			return RetVal;
		}

		public static bool VarIsError([In][Variant] object AValue, out Exception AException)
		{
			bool RetVal;
			RetVal = VariantHelper.IsError(AValue, out AException);
			return RetVal;
		}

		[return: Variant]
		public static object VarFromErrorCode([In] Int32 AResult)
		{
			object RetVal;
			RetVal = VariantHelper.FromErrorCode(AResult);
			return RetVal;
		}

		[return: Variant]
		public static object VarFromException([In] Exception AException)
		{
			object RetVal;
			RetVal = VariantHelper.FromException(AException);
			return RetVal;
		}

		public static Exception VarToException([In][Variant] object AValue)
		{
			Exception RetVal;
			RetVal = VariantHelper.ToException(AValue);
			return RetVal;
		}

		[return: Variant]
		public static object VarAsError([In] Int32 AResult)
		{
			object RetVal;
			RetVal = Variants.VarFromErrorCode(AResult);
			return RetVal;
		}

		[return: Variant]
		public static object Unassigned()
		{
			object RetVal;
			RetVal = VariantHelper.Unassigned();
			return RetVal;
		}

		[return: Variant]
		public static object Null()
		{
			object RetVal;
			RetVal = VariantHelper.Null();
			return RetVal;
		}

		public static void VarClear([Variant] ref object AValue)
		{
			VariantHelper.Clear(ref AValue);
			return;
		}

		[return: Variant]
		public static object VarCopy([In][Variant] object AValue)
		{
			object RetVal;
			RetVal = VariantHelper.Copy(AValue);
			return RetVal;
		}

		/// <summary>
		/// Destination is overwritten with the converted copy. This is the same conversion
		/// VarAsType performs, exposed through a ref parameter.
		/// </summary>
		public static void VarCast([Variant] ref object Destination, [In][Variant] object Source, [In] Int32 AVarType)
		{
			Destination = VariantHelper.CopyAsVarType(Source, AVarType);
			return;
		}

		public static Int32 RegisterCustomVariantType([In][TAliasType(typeof(ClassReference))] ClassReference AClass)
		{
			Int32 RetVal;
			RetVal = VariantHelper.RegisterCustomVariantType(TObjectHelper.ClassInfo(AClass));
			return RetVal;
		}

		public static Int32 RegisterCustomVariantType([In] Type ASystemType)
		{
			Int32 RetVal;
			RetVal = VariantHelper.RegisterCustomVariantType(ASystemType);
			return RetVal;
		}

		/// <summary>
		/// Returns whether the name was found and passes the matching custom variant back through
		/// ACustomVariant.
		/// </summary>
		public static bool FindCustomVariantType([In] string AClassName, [Variant] out object ACustomVariant)
		{
			bool RetVal;
			RetVal = VariantHelper.FindCustomVariantType(AClassName, out ACustomVariant);
			return RetVal;
		}

		/// <summary>
		/// Returns immediately, so calling it has no effect.
		/// </summary>
		public static void Initialize()
		{
			return;
		}

	}
}
