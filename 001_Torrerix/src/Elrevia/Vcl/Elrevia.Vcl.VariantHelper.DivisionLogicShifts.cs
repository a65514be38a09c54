/*
 * Implements the Variant division, integer division, modulus, logical not/and/or/xor and
 * left/right shift operators for VariantHelper. Each operator first calls FindSimpleType, which
 * folds the operand kinds into one TSimpleType and hands back a data int per operand, then
 * switches on that kind to a helper for that numeric width. Object operands first try
 * FindBinaryMethodInvoke (FindClassInvoke for Not) with a list of method names, and use an Int64,
 * double or decimal helper only when no such method produced a result. Null operands follow the
 * shared NullStrictOperations flag, and Error operands report VarInvalidOpError with the data
 * ints. Empty gives a divide-by-zero error for the three division operators and plain Unassigned
 * for the bitwise ones.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	public partial class VariantHelper : TClassHelperBase
	{
		/// <summary>
		/// Real division. Every integer kind goes to an AsDouble helper. Boolean, Date, Double and
		/// String go to DivideDoubleFinite and Decimal stays decimal, so the result kind depends on
		/// the pair's kind, not on the operator.
		/// </summary>
		[SpecialName]
		[TMethod(32u)]
		[return: Variant]
		public static Object op_Division([In][Variant] Object ALeft, [In][Variant] Object ARight)
		{
			// Starts as null and is only replaced inside a matching case, so a kind not listed in
			// the switch returns null.
			Object Result = null;
			int ASimpleData1 = 0;
			int ASimpleData2 = 0;
			TSimpleType ALeftSimpleType;
			// The kind is computed from both operands, not from ALeft alone. The two out ints are
			// passed on unchanged to the error report in the stErr case.
			ALeftSimpleType = VariantHelper.FindSimpleType(ALeft,
				ARight, out ASimpleData1, out ASimpleData2);
			switch (ALeftSimpleType)
			{
				case TSimpleType.stI64:
				{
					Result = DivideInt64AsDouble(ALeft, ARight);
				}
				break;
				case TSimpleType.stU64:
				{
					Result = DivideUInt64AsDouble(ALeft, ARight);
				}
				break;
				case TSimpleType.stObj:
				{
					// One method name is tried on the operand pair. If FindBinaryMethodInvoke
					// reports no match, the pair is divided as doubles like the plain numeric
					// kinds.
					string[] AMethodNames = new String[]{string.Intern(StringDecryptor.DecryptString("", 997039394))};
					if (!FindBinaryMethodInvoke(ALeft, ARight, AMethodNames, out Result))
					{
						Result = DivideDoubleFinite(ALeft, ARight);
					}
				}
				break;
				// Boolean is grouped with the floating kinds here, unlike in op_IntDivide and
				// op_Modulus, where it goes through the Int32 helpers.
				case TSimpleType.stBoo:
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
				{
					Result = DivideDoubleFinite(ALeft, ARight);
				}
				break;
				case TSimpleType.stDec:
				{
					Result = DivideDecimal(ALeft, ARight);
				}
				break;
				// An Empty pair is treated as division by zero, not as an empty result. Unassigned
				// covers the path where the error call returns.
				case TSimpleType.stEmp:
				{
					VariantHelper.VarDivideByZeroError();
					Result = Unassigned();
				}
				break;
				case TSimpleType.stNul:
				{
					// With NullStrictOperations set, a Null operand is an error. Otherwise Null
					// spreads to the result.
					if (NullStrictOperations)
					{
						VariantHelper.VarInvalidNullOpError(string.Intern(StringDecryptor.DecryptString("", 116094943)));
						Result = Unassigned();
					}
					else
					{
						Result = Null();
					}
				}
				break;
				case TSimpleType.stErr:
				{
					// Both per-operand data values from FindSimpleType go into the error report.
					VariantHelper.VarInvalidOpError(string.Intern(StringDecryptor.DecryptString("", 410916541)),
						ASimpleData1, ASimpleData2);
					Result = Unassigned();
				}
				break;
				case TSimpleType.stI32:
				{
					Result = DivideInt32AsDouble(ALeft, ARight);
				}
				break;
				case TSimpleType.stU32:
				{
					Result = DivideUInt32AsDouble(ALeft, ARight);
				}
				break;
			}
			return Result;
		}

		/// <summary>
		/// Integer division. Unlike op_Division, the integer kinds keep their own widths: Boolean
		/// and Int32 go to DivideInt32, while the unsigned and 64-bit kinds each have their own
		/// helper. Date, Double and String use DivideDoubleChecked, and Decimal is divided then
		/// truncated.
		/// </summary>
		[SpecialName]
		[TMethod(32u)]
		[return: Variant]
		public static Object op_IntDivide([In][Variant] Object ALeft, [In][Variant] Object ARight)
		{
			Object Result = null;
			int ASimpleData1 = 0;
			int ASimpleData2 = 0;
			TSimpleType ALeftSimpleType;
			ALeftSimpleType = VariantHelper.FindSimpleType(ALeft,
				ARight, out ASimpleData1, out ASimpleData2);
			switch (ALeftSimpleType)
			{
				case TSimpleType.stU64:
				{
					Result = DivideUInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stObj:
				{
					string[] AMethodNames = new string[] {
						string.Intern(StringDecryptor.DecryptString("", 189233559))
					};
					// When no object method handles the pair, the fallback performs a full
					// op_Division and then truncates it. The object pair therefore goes through
					// op_Division's dispatch again, including its own method lookup.
					if (!FindBinaryMethodInvoke(ALeft, ARight, AMethodNames, out Result))
					{
						Result = op_Trunc(VariantHelper.op_Division(ALeft, ARight));
					}
				}
				break;
				case TSimpleType.stDec:
				{
					Result = DivideDecimalTruncated(ALeft, ARight);
				}
				break;
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
				{
					Result = DivideDoubleChecked(ALeft, ARight);
				}
				break;
				// Boolean joins Int32, so a Boolean pair is divided as 32-bit integers.
				case TSimpleType.stBoo:
				case TSimpleType.stI32:
				{
					Result = DivideInt32(ALeft, ARight);
				}
				break;
				case TSimpleType.stErr:
				{
					VariantHelper.VarInvalidOpError(string.Intern(StringDecryptor.DecryptString("", 149475533)), ASimpleData1, ASimpleData2);
					Result = Unassigned();
				}
				break;
				// Empty is a divide-by-zero error here, as in op_Division.
				case TSimpleType.stEmp:
				{
					VariantHelper.VarDivideByZeroError();
					Result = Unassigned();
				}
				break;
				case TSimpleType.stNul:
				{
					if (NullStrictOperations)
					{
						VariantHelper.VarInvalidNullOpError(string.Intern(StringDecryptor.DecryptString("", 856130076)));
						Result = Unassigned();
					}
					else
					{
						Result = Null();
					}
				}
				break;
				case TSimpleType.stU32:
				{
					Result = DivideUInt32(ALeft, ARight);
				}
				break;
				case TSimpleType.stI64:
				{
					Result = DivideInt64(ALeft, ARight);
				}
				break;
			}
			return Result;
		}

		/// <summary>
		/// Remainder. The branches mirror op_IntDivide: Int32/Boolean, UInt32, Int64 and UInt64
		/// each have their own helper, and Date, Double and String use RemainderDouble.
		/// </summary>
		[SpecialName]
		[TMethod(32u)]
		[return: Variant]
		public static Object op_Modulus([In][Variant] Object ALeft, [In][Variant] Object ARight)
		{
			Object Result = null;
			int ASimpleData1 = 0;
			int ASimpleData2 = 0;
			TSimpleType ALeftSimpleType;
			ALeftSimpleType = VariantHelper.FindSimpleType(ALeft,
				ARight, out ASimpleData1, out ASimpleData2);
			switch (ALeftSimpleType)
			{
				case TSimpleType.stI64:
				{
					Result = RemainderInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
				{
					Result = RemainderDouble(ALeft, ARight);
				}
				break;
				case TSimpleType.stObj:
				{
					string[] AMethodNames = new string[] { string.Intern(StringDecryptor.DecryptString("", 1470850535)) };
					// The object fallback uses RemainderDecimal, the same helper as the stDec
					// case, rather than the double or Int64 path.
					if (!FindBinaryMethodInvoke(ALeft,
							ARight, AMethodNames, out Result))
					{
						Result = RemainderDecimal(ALeft, ARight);
					}
				}
				break;
				case TSimpleType.stU64:
				{
					Result = RemainderUInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stDec:
				{
					Result = RemainderDecimal(ALeft, ARight);
				}
				break;
				case TSimpleType.stErr:
				{
					VariantHelper.VarInvalidOpError(
						string.Intern(StringDecryptor.DecryptString("", 965524676)),
						ASimpleData1,
						ASimpleData2);
					Result = Unassigned();
				}
				break;
				case TSimpleType.stBoo:
				case TSimpleType.stI32:
				{
					Result = RemainderInt32(ALeft, ARight);
				}
				break;
				// Empty is again a divide-by-zero error rather than a silent Unassigned.
				case TSimpleType.stEmp:
				{
					VariantHelper.VarDivideByZeroError();
					Result = Unassigned();
				}
				break;
				case TSimpleType.stNul:
				{
					if (VariantHelper.NullStrictOperations)
					{
						VariantHelper.VarInvalidNullOpError(
							string.Intern(StringDecryptor.DecryptString("", 348396881)));
						Result = Unassigned();
					}
					else
					{
						Result = Null();
					}
				}
				break;
				case TSimpleType.stU32:
				{
					Result = RemainderUInt32(ALeft, ARight);
				}
				break;
			}
			return Result;
		}

		/// <summary>
		/// Unary not. The single-operand FindSimpleType overload returns one data int, which is
		/// used both for the error report and by the two ComplementByVarType helpers.
		/// </summary>
		[SpecialName]
		[TMethod(32u)]
		[return: Variant]
		public static Object op_LogicalNot([In][Variant] Object AValue)
		{
			Object Result = null;
			int ASimpleData = 0;
			TSimpleType AValueSimpleType = VariantHelper.FindSimpleType(AValue, out ASimpleData);
			switch (AValueSimpleType)
			{
				case TSimpleType.stErr:
				{
					VarInvalidOpError(string.Intern(
								StringDecryptor.DecryptString("", 1522911793)), ASimpleData);
					Result = Unassigned();
				}
				break;
				case TSimpleType.stEmp:
				{
					// Not of Empty is not Empty: it returns the byte 255, that is, all eight bits
					// set.
					Result = op_Implicit((byte)255);
				}
				break;
				case TSimpleType.stNul:
				{
					if (NullStrictOperations)
					{
						VarInvalidNullOpError(
							string.Intern(StringDecryptor.DecryptString("", 1475367984)));
						Result = Unassigned();
					}
					else
					{
						Result = Null();
					}
				}
				break;
				case TSimpleType.stBoo:
				{
					// Only the Boolean kind gets a logical negation. Every numeric kind gets a
					// bitwise complement.
					Result = NotBoolean(AValue);
				}
				break;
				case TSimpleType.stI32:
				{
					// Int32 and UInt32 pass the data int, so the helper can choose the complement
					// width from it instead of assuming 32 bits.
					Result = ComplementByVarType(AValue, ASimpleData);
				}
				break;
				case TSimpleType.stU32:
				{
					Result = ComplementByVarTypeExtended(AValue, ASimpleData);
				}
				break;
				case TSimpleType.stI64:
				{
					Result = ComplementInt64(AValue);
				}
				break;
				case TSimpleType.stU64:
				{
					Result = ComplementUInt64(AValue);
				}
				break;
				// Decimal, Date, Double and String are complemented as Int64, the same as the
				// object fallback below.
				case TSimpleType.stDec:
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
				{
					Result = ComplementInt64(AValue);
				}
				break;
				case TSimpleType.stObj:
				{
					// Two names are tried, and the value itself is passed as the single argument.
					// FindClassInvoke failing falls back to the Int64 complement.
					string[] AMethodNames = new String[]{string.Intern(StringDecryptor.DecryptString("", 1636305918)),
											string.Intern(StringDecryptor.DecryptString("", 1049306813))};
					Object[] AArgs = new Object[]{AValue};
					if (!FindClassInvoke(AValue, AMethodNames, AArgs, out Result))
					{
						Result = ComplementInt64(AValue);
					}
				}
				break;
			}
			return Result;
		}

		/// <summary>
		/// Bitwise or logical AND. Boolean pairs use AndBoolean, and each integer width has its own
		/// helper. Decimal, String, Date and Double are combined as Int64.
		/// </summary>
		[SpecialName]
		[TMethod(32u)]
		[return: Variant]
		public static Object op_LogicalAnd([In][Variant] Object ALeft,
											[In][Variant] Object ARight)
		{
			Object Result = null;
			int ALeftSimpleData = 0;
			int ARightSimpleData = 0;
			TSimpleType ALeftSimpleType;
			ALeftSimpleType = VariantHelper.FindSimpleType(ALeft,
				ARight, out ALeftSimpleData, out ARightSimpleData);
			switch (ALeftSimpleType)
			{
				case TSimpleType.stBoo:
				{
					Result = AndBoolean(ALeft, ARight);
				}
				break;
				case TSimpleType.stI32:
				{
					Result = AndInt32(ALeft, ARight);
				}
				break;
				case TSimpleType.stObj:
				{
					string[] AMethodNames = {
									string.Intern(StringDecryptor.DecryptString("", 1583252350)),
									string.Intern(StringDecryptor.DecryptString("", 1076292392))};
					// Two method names are tried on the operand pair. Without a match the pair is
					// ANDed as Int64.
					if (!FindBinaryMethodInvoke(ALeft,
							ARight, AMethodNames,
							out Result))
					{
						Result = AndInt64(ALeft, ARight);
					}
				}
				break;
				case TSimpleType.stU32:
				{
					Result = AndUInt32(ALeft, ARight);
				}
				break;
				case TSimpleType.stI64:
				{
					Result = AndInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stU64:
				{
					Result = AndUInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stNul:
				{
					if (NullStrictOperations)
					{
						VarInvalidNullOpError(
							string.Intern(StringDecryptor.DecryptString("", 1393425222)));
						Result = Unassigned();
					}
					else if (ALeftSimpleData != 1)
					{
						// Left data not 1: a false ALeft is returned as is, whatever the right
						// side holds. A true ALeft gives Null only when the right data is 1, and
						// otherwise gives ALeft.
						if (ToBoolean(ALeft) && ARightSimpleData == 1)
						{
							Result = Null();
						}
						else
						{
							Result = ALeft;
						}
					}
					else if (ARightSimpleData == 1 || ToBoolean(ARight))
					{
						Result = Null();
					}
					else
					{
						Result = ARight;
					}
				}
				break;
				case TSimpleType.stDec:
				case TSimpleType.stStr:
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				{
					Result = AndInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stErr:
				{
					VariantHelper.VarInvalidOpError(string.Intern(StringDecryptor.DecryptString("", 1983591190)),
						ALeftSimpleData, ARightSimpleData);
					Result = Unassigned();
				}
				break;
				// Empty with AND yields Unassigned with no error raised.
				case TSimpleType.stEmp:
				{
					Result = Unassigned();
				}
				break;
			}
			return Result;
		}

		/// <summary>
		/// Bitwise or logical OR, with the same dispatch as op_LogicalAnd. Decimal, String, Date
		/// and Double and the object fallback all use OrInt64.
		/// </summary>
		[SpecialName]
		[TMethod(32u)]
		[return: Variant]
		public static Object op_LogicalOr([In][Variant] Object ALeft, [In][Variant] Object ARight)
		{
			Object Result = null;
			int ALeftSimpleData = 0;
			int ARightSimpleData = 0;
			TSimpleType ALeftSimpleType;
			ALeftSimpleType = VariantHelper.FindSimpleType(ALeft,
				ARight, out ALeftSimpleData, out ARightSimpleData);
			switch (ALeftSimpleType)
			{
				case TSimpleType.stU64:
				{
					Result = OrUInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stDec:
				case TSimpleType.stStr:
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				{
					Result = OrInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stObj:
				{
					string[] AMethodNames = new string[] {
						string.Intern(StringDecryptor.DecryptString("", 752497624)),
						string.Intern(StringDecryptor.DecryptString("", 1833727741))
					};
					if (!FindBinaryMethodInvoke(ALeft,
							ARight, AMethodNames, out Result))
					{
						Result = OrInt64(ALeft, ARight);
					}
				}
				break;
				case TSimpleType.stU32:
				{
					Result = OrUInt32(ALeft, ARight);
				}
				break;
				case TSimpleType.stBoo:
				{
					Result = OrBoolean(ALeft, ARight);
				}
				break;
				case TSimpleType.stI32:
				{
					Result = OrInt32(ALeft, ARight);
				}
				break;
				case TSimpleType.stI64:
				{
					Result = OrInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stEmp:
				{
					Result = Unassigned();
				}
				break;
				case TSimpleType.stNul:
				{
					if (NullStrictOperations)
					{
						VarInvalidNullOpError(
							string.Intern(StringDecryptor.DecryptString("", 1406893991)));
						Result = Unassigned();
					}
					else if (ALeftSimpleData != 1)
					{
						// Left data not 1: ALeft is returned when it is true or when the right
						// data is not 1. For example, a true ALeft with a Null right side still
						// returns ALeft. Only a false ALeft with right data 1 gives Null.
						if (ToBoolean(ALeft) || ARightSimpleData != 1)
						{
							Result = ALeft;
						}
						else
						{
							Result = Null();
						}
					}
					else if (ARightSimpleData == 1 || !ToBoolean(ARight))
					{
						Result = Null();
					}
					else
					{
						Result = ARight;
					}
				}
				break;
				case TSimpleType.stErr:
				{
					VariantHelper.VarInvalidOpError(string.Intern(StringDecryptor.DecryptString("", 631463501)), ALeftSimpleData,
						ARightSimpleData);
					Result = Unassigned();
				}
				break;
			}
			return Result;
		}

		/// <summary>
		/// Exclusive or. Boolean uses XorBoolean and each integer width has a helper. Decimal,
		/// String, Date, Double and the object fallback use XorInt64.
		/// </summary>
		[SpecialName]
		[TMethod(32u)]
		[return: Variant]
		public static Object op_ExclusiveOr([In][Variant] Object ALeft,
											[In][Variant] Object ARight)
		{
			Object Result = null;
			int ALeftSimpleData = 0;
			int ARightSimpleData = 0;
			TSimpleType ALeftSimpleType;
			ALeftSimpleType = VariantHelper.FindSimpleType(ALeft,
				ARight, out ALeftSimpleData, out ARightSimpleData);
			switch (ALeftSimpleType)
			{
				case TSimpleType.stU32:
				{
					Result = XorUInt32(ALeft, ARight);
				}
				break;
				case TSimpleType.stDec:
				case TSimpleType.stStr:
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				{
					Result = XorInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stObj:
				{
					string[] AMethodNames = new string[] {
						string.Intern(StringDecryptor.DecryptString("", 1765088402))
					};
					if (!FindBinaryMethodInvoke(ALeft,
							ARight, AMethodNames, out Result))
					{
						Result = XorInt64(ALeft, ARight);
					}
				}
				break;
				case TSimpleType.stI64:
				{
					Result = XorInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stU64:
				{
					Result = XorUInt64(ALeft, ARight);
				}
				break;
				// Unlike AND and OR, a non-strict Null always yields Null here, with no look at
				// the data ints.
				case TSimpleType.stNul:
				{
					if (NullStrictOperations)
					{
						VarInvalidNullOpError(
							string.Intern(StringDecryptor.DecryptString("", 1128684563)));
						Result = Unassigned();
					}
					else
					{
						Result = Null();
					}
				}
				break;
				case TSimpleType.stErr:
				{
					VariantHelper.VarInvalidOpError(
							string.Intern(StringDecryptor.DecryptString("", 930603559)),
							ALeftSimpleData, ARightSimpleData);
					Result = Unassigned();
				}
				break;
				// Empty yields Unassigned without an error.
				case TSimpleType.stEmp:
				{
					Result = Unassigned();
				}
				break;
				case TSimpleType.stBoo:
				{
					Result = XorBoolean(ALeft, ARight);
				}
				break;
				case TSimpleType.stI32:
				{
					Result = XorInt32(ALeft, ARight);
				}
				break;
			}
			return Result;
		}

		/// <summary>
		/// Left shift. Boolean and Int32 go to ShiftLeftInt32, and UInt32, Int64 and UInt64 each
		/// have their own helper. Decimal, String, Date, Double and unmatched objects are shifted
		/// as Int64.
		/// </summary>
		[SpecialName]
		[TMethod(32u)]
		[return: Variant]
		public static Object op_LeftShift([In][Variant] Object ALeft,
											[In][Variant] Object ARight)
		{
			Object Result = null;
			int ASimpleData1 = 0;
			int ASimpleData2 = 0;
			TSimpleType ALeftSimpleType = VariantHelper.FindSimpleType(ALeft,
				ARight, out ASimpleData1, out ASimpleData2);
			switch (ALeftSimpleType)
			{
				case TSimpleType.stI64:
				{
					Result = ShiftLeftInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stObj:
				{
					string[] AMethodNames = new string[] {
						string.Intern(StringDecryptor.DecryptString("", 1060511383)),
						string.Intern(StringDecryptor.DecryptString("", 585467252))
					};
					// Two candidate method names are tried before the Int64 fallback.
					if (!FindBinaryMethodInvoke(ALeft,
							ARight, AMethodNames, out Result))
					{
						Result = ShiftLeftInt64(ALeft, ARight);
					}
				}
				break;
				case TSimpleType.stU64:
				{
					Result = ShiftLeftUInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stDec:
				case TSimpleType.stStr:
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				{
					Result = ShiftLeftInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stErr:
				{
					VariantHelper.VarInvalidOpError(
							string.Intern(StringDecryptor.DecryptString("", 2049241170)),
							ASimpleData1, ASimpleData2);
					Result = Unassigned();
				}
				break;
				case TSimpleType.stBoo:
				case TSimpleType.stI32:
				{
					Result = ShiftLeftInt32(ALeft, ARight);
				}
				break;
				// Empty shifts to Unassigned with no error.
				case TSimpleType.stEmp:
				{
					Result = Unassigned();
				}
				break;
				case TSimpleType.stNul:
				{
					if (NullStrictOperations)
					{
						VariantHelper.VarInvalidNullOpError(
							string.Intern(StringDecryptor.DecryptString("", 1932414396)));
						Result = Unassigned();
					}
					else
					{
						Result = Null();
					}
				}
				break;
				case TSimpleType.stU32:
				{
					Result = ShiftLeftUInt32(ALeft, ARight);
				}
				break;
			}
			return Result;
		}

		/// <summary>
		/// Right shift, with the same dispatch as op_LeftShift: Boolean and Int32 use
		/// ShiftRightInt32, the other integer kinds have their own helpers, and the floating,
		/// decimal, string and object fallback use ShiftRightInt64.
		/// </summary>
		[SpecialName]
		[TMethod(32u)]
		[return: Variant]
		public static Object op_RightShift([In][Variant] Object ALeft,
											[In][Variant] Object ARight)
		{
			Object Result = null;
			int ASimpleData1 = 0;
			int ASimpleData2 = 0;
			TSimpleType ALeftSimpleType = VariantHelper.FindSimpleType(ALeft,
				ARight, out ASimpleData1, out ASimpleData2);
			switch (ALeftSimpleType)
			{
				case TSimpleType.stObj:
				{
					string[] AMethodNames = new string[] {
						string.Intern(StringDecryptor.DecryptString("", 572362564)),
						string.Intern(StringDecryptor.DecryptString("", 1973854499))};
					// If neither named method matches the operand pair, the shift is done on Int64
					// values.
					if (!FindBinaryMethodInvoke(ALeft, ARight, AMethodNames, out Result))
					{
						Result = ShiftRightInt64(ALeft, ARight);
					}
				}
				break;
				case TSimpleType.stI64:
				{
					Result = ShiftRightInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stU64:
				{
					Result = ShiftRightUInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stDec:
				case TSimpleType.stStr:
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				{
					Result = ShiftRightInt64(ALeft, ARight);
				}
				break;
				case TSimpleType.stNul:
				{
					if (NullStrictOperations)
					{
						VarInvalidNullOpError(string.Intern(StringDecryptor.DecryptString("", 1297674107)));
						Result = Unassigned();
					}
					else
					{
						Result = Null();
					}
				}
				break;
				case TSimpleType.stErr:
				{
					VariantHelper.VarInvalidOpError(string.Intern(StringDecryptor.DecryptString("", 1179499570)),
						ASimpleData1, ASimpleData2);
					Result = Unassigned();
				}
				break;
				case TSimpleType.stEmp:
				{
					Result = Unassigned();
				}
				break;
				// Boolean is shifted as a 32-bit integer, so its value is treated as a number
				// rather than a truth value.
				case TSimpleType.stBoo:
				case TSimpleType.stI32:
				{
					Result = ShiftRightInt32(ALeft, ARight);
				}
				break;
				case TSimpleType.stU32:
				{
					Result = ShiftRightUInt32(ALeft, ARight);
				}
				break;
			}
			return Result;
		}
	}
}
