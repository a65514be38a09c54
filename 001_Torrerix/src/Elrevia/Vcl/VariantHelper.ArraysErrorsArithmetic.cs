/*
 * Array access, error values and unary and binary arithmetic for values held as plain objects. The
 * array members first test IsArray, then use System.Array for any rank and fall back to IList for
 * a single index; get_Items and set_Items forward to ArrayGetElement and ArrayPutElement. Error
 * values are Exception instances stored directly in the object, so IsError is a type test and
 * FromErrorCode builds one from an HRESULT. Each arithmetic operator asks FindSimpleType for the
 * category of its operand or operands, then switches to a per-type helper, a null or empty rule, a
 * date path, or a named method looked up on object operands. op_Increment and op_Decrement reuse
 * op_Addition and op_Subtraction with a one-valued sbyte.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public partial class VariantHelper : TClassHelperBase
    {
        /// <summary>
        /// Returns the rank of a System.Array, 1 for any other IList, and 0 when IsArray rejects
        /// the value; an array-like value that is neither calls VarInvalidArgError and, if that
        /// call returns, still yields 0.
        /// </summary>
        [TMethod(38u)]
        public static int ArrayDimCount([In, Variant] object AValue)
        {
            var result = 0;

            if (IsArray(AValue))
            {
                // Array is tested before IList because System.Array also implements IList, so a
                // two-dimensional array would otherwise report rank 1.
                if (AValue is Array)
                {
                    result = (AValue as Array).Rank;
                }
                else if (AValue is IList)
                {
                    result = 1;
                }
                else
                {
                    // A value IsArray accepts that is neither an Array nor an IList is reported as
                    // an invalid argument.
                    VarInvalidArgError();
                }
            }

            return result;
        }

        /// <summary>
        /// ADim is one-based for the caller and is turned into the zero-based dimension index that
        /// GetLowerBound expects, so ADim 1 asks for dimension 0. Only System.Array is handled
        /// here; a list-backed value goes to VarInvalidArgError and a non-array to
        /// VarNotAnArrayError.
        /// </summary>
        [TMethod(38u)]
        public static int ArrayLowBound([In, Variant] object AValue, int ADim)
        {
            var result = 0;

            if (IsArray(AValue))
            {
                if (AValue is Array)
                {
                    // checked makes ADim equal to int.MinValue raise OverflowException instead of
                    // wrapping; ADim 0 or above the rank makes GetLowerBound throw
                    // IndexOutOfRangeException.
                    result = (AValue as Array).GetLowerBound(checked(ADim - 1));
                }
                else
                {
                    VarInvalidArgError();
                }
            }
            else
            {
                VarNotAnArrayError();
            }

            return result;
        }

        /// <summary>
        /// Mirrors ArrayLowBound with GetUpperBound. The default -1 matches what GetUpperBound
        /// itself returns for a zero-length one-dimensional array, and is returned unchanged only
        /// if an error call returns.
        /// </summary>
        [TMethod(38u)]
        public static int ArrayHighBound([In, Variant] object AValue, int ADim)
        {
            var result = -1;

            if (IsArray(AValue))
            {
                if (AValue is Array)
                {
                    result = (AValue as Array).GetUpperBound(checked(ADim - 1));
                }
                else
                {
                    VarInvalidArgError();
                }
            }
            else
            {
                VarNotAnArrayError();
            }

            return result;
        }

        /// <summary>
        /// Reads one element: a System.Array takes all indices through GetValue, whose index count
        /// must equal its rank, while an IList is read only when exactly one index is given. A null
        /// AIndices counts as zero indices, so it never reaches the IList branch.
        /// </summary>
        [TMethod(38u)]
        [return: Variant]
        public static object ArrayGetElement([In, Variant] object AValue, [In] params int[] AIndices)
        {
            // The result remains Unassigned() when one of the error calls below returns instead of
            // raising.
            var result = Unassigned();

            if (IsArray(AValue))
            {
                if (AValue is Array)
                {
                    result = (AValue as Array).GetValue(AIndices);
                }
                else if ((AIndices != null ? AIndices.Length : 0) == 1 && AValue is IList)
                {
                    var list = (IList)AValue;

                    result = list[AIndices[0]];
                }
                else
                {
                    VarInvalidArgError();
                }
            }
            else
            {
                VarNotAnArrayError();
            }

            return result;
        }

        /// <summary>
        /// Writes AData at AIndices. For a System.Array the data is first converted by
        /// CopyAsSystemType to the element type taken from SafeGetType(AValue).GetElementType(), so
        /// a value of another type can be stored; an IList gets AData unconverted and only with
        /// exactly one index.
        /// </summary>
        [TMethod(38u)]
        public static void ArrayPutElement([In, Variant] object AValue, [In, Variant] object AData, [In] params int[] AIndices)
        {
            var value_is_typed_array = IsArray(AValue);

            if (!value_is_typed_array)
            {
                VarNotAnArrayError();
            }
            else if (AValue is Array)
            {
                var array = AValue as Array;

                // The conversion is evaluated as an argument before SetValue runs, so a conversion
                // failure surfaces before any index check; SetValue then needs as many indices as
                // the array's rank.
                array.SetValue(CopyAsSystemType(AData, SafeGetType(AValue).GetElementType(), true), AIndices);
            }
            else if ((AIndices != null ? AIndices.Length : 0) == 1 && AValue is IList)
            {
                var list = (IList)AValue;
                var index = AIndices[0];

                // No conversion here: the list's own indexer decides whether AData is accepted.
                list[index] = AData;
            }
            else
            {
                VarInvalidArgError();
            }
        }

        /// <summary>
        /// Indexer getter for the Self value; it adds no checks of its own and relies on
        /// ArrayGetElement for all validation.
        /// </summary>
        [SpecialName]
        [TMethod(32u)]
        [return: Variant]
        public static object get_Items([Variant] object Self, params int[] AIndices)
        {
            var result = ArrayGetElement(Self, AIndices);
            return result;
        }

        /// <summary>
        /// Indexer setter; ArrayPutElement takes the data before the indices, so this call reorders
        /// AValue and AIndices when forwarding.
        /// </summary>
        [SpecialName]
        [TMethod(32u)]
        public static void set_Items([Variant] object Self, int[] AIndices, [In, Variant] object AValue)
        {
            ArrayPutElement(Self, AValue, AIndices);
        }

        /// <summary>
        /// An error value is any Exception instance held in the object; null is not an error
        /// because the is test is false for null.
        /// </summary>
        [TMethod(38u)]
        public static bool IsError([In, Variant] object AValue)
        {
            var result = AValue is Exception;
            return result;
        }

        /// <summary>
        /// Reports the HRESULT of an error value through ExceptionHelper.HResult; AResult is 0 for
        /// anything that is not an Exception.
        /// </summary>
        [TMethod(38u)]
        public static bool IsError([In, Variant] object AValue, out int AResult)
        {
            var result = IsError(AValue);

            AResult = 0;

            if (result)
            {
                AResult = ExceptionHelper.HResult(AValue as Exception);
            }

            return result;
        }

        /// <summary>
        /// Same test, handing back the exception itself; AException is null whenever the result is
        /// false, which ToException relies on.
        /// </summary>
        [TMethod(38u)]
        public static bool IsError([In, Variant] object AValue, out Exception AException)
        {
            var result = IsError(AValue);

            AException = null;

            if (result)
            {
                AException = AValue as Exception;
            }

            return result;
        }

        /// <summary>
        /// Turns an HRESULT into an error value by letting Marshal.ThrowExceptionForHR raise the
        /// matching exception and catching it. ThrowExceptionForHR does nothing for a success code,
        /// zero or positive, so then nothing is caught and the result stays Unassigned().
        /// </summary>
        [TMethod(38u)]
        [return: Variant]
        public static object FromErrorCode([In] int AResult)
        {
            var result = Unassigned();

            try
            {
                Marshal.ThrowExceptionForHR(AResult);
            }
            catch (Exception E)
            {
                // LastException is set only for the span of the handler and cleared before
                // leaving, the same pattern the date branches of op_Addition and op_Subtraction
                // use.
                Elrevia.Delphi.Units.System.LastException = E;
                var e = E;

                result = e;
                Elrevia.Delphi.Units.System.LastException = null;
            }

            return result;
        }

        /// <summary>
        /// An exception is already an error value, so it is returned as the object itself; a null
        /// exception gives null, which IsError does not count as an error.
        /// </summary>
        [TMethod(38u)]
        [return: Variant]
        public static object FromException([In] Exception AException)
        {
            object result = AException;
            return result;
        }

        /// <summary>
        /// Inverse of FromException: a non-error value goes to VarTypeCastError with its VarType
        /// and the value 10, and null is returned if that call returns.
        /// </summary>
        [TMethod(38u)]
        public static Exception ToException([In, Variant] object AValue)
        {
            Exception result;

            if (!IsError(AValue, out result))
            {
                VarTypeCastError(VarType(AValue), 10);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Adds a one-valued sbyte through op_Addition, so every rule of that operator, including
        /// its null, empty and date handling, applies unchanged.
        /// </summary>
        [SpecialName]
        [TMethod(32u)]
        [return: Variant]
        public static object op_Increment([In, Variant] object AValue)
        {
            var result = op_Addition(AValue, op_Implicit((sbyte)1));

            return result;
        }

        /// <summary>
        /// Subtracts a one-valued sbyte through op_Subtraction, sharing all of its type rules.
        /// </summary>
        [SpecialName]
        [TMethod(32u)]
        [return: Variant]
        public static object op_Decrement([In, Variant] object AValue)
        {
            var result = op_Subtraction(AValue, op_Implicit((sbyte)1));
            return result;
        }

        /// <summary>
        /// Truncates toward zero. Integer, boolean and empty values are already whole and returned
        /// as is; a decimal goes through decimal.Truncate, so 2.7m gives 2m and -2.7m gives -2m;
        /// dates, doubles and strings are converted to double and passed to dxm; objects try a
        /// named method on their class before an invalid invoke is reported.
        /// </summary>
        [SpecialName]
        [TMethod(32u)]
        [return: Variant]
        public static object op_Trunc([In, Variant] object AValue)
        {
            object result = null;
            int lVarType;

            switch (FindSimpleType(AValue, out lVarType))
            {
                case TSimpleType.stErr:
                    // The operand's category has no truncation; the error call receives the
                    // operator name and the var type found.
                    VarInvalidOpError(string.Intern(StringDecryptor.DecryptString("", 1506675006)), lVarType);
                    result = Unassigned();
                    break;
                case TSimpleType.stEmp:
                case TSimpleType.stBoo:
                case TSimpleType.stI32:
                case TSimpleType.stU32:
                case TSimpleType.stI64:
                case TSimpleType.stU64:
                    result = AValue;
                    break;
                case TSimpleType.stNul:
                    // With NullStrictOperations set a null operand is an error; otherwise the null
                    // passes through unchanged.
                    if (NullStrictOperations)
                    {
                        VarInvalidNullOpError(string.Intern(StringDecryptor.DecryptString("", 1661348689)));
                        result = Unassigned();
                        break;
                    }

                    result = AValue;
                    break;
                case TSimpleType.stDec:
                    result = op_Implicit(decimal.Truncate(ToDecimal(AValue)));
                    break;
                case TSimpleType.stDtm:
                case TSimpleType.stDbl:
                case TSimpleType.stStr:
                    result = op_Implicit(Elrevia.Delphi.Units.System.dxm(ToDouble(AValue)));
                    break;
                case TSimpleType.stObj:
                    // FindClassInvoke looks up the listed method name and, when it succeeds,
                    // leaves that method's return value in result; only a failed lookup reaches
                    // the error below.
                    if (FindClassInvoke(AValue, new[] { string.Intern(StringDecryptor.DecryptString("", 1042085412)) }, new object[] { AValue }, out result))
                    {
                        break;
                    }

                    VarInvalidInvokeError(string.Intern(StringDecryptor.DecryptString("", 886006751)), VarType(AValue));
                    result = Unassigned();

                    break;
            }

            return result;
        }

        /// <summary>
        /// Same dispatch as op_Trunc, with rounding in place of truncation for decimals, dates,
        /// doubles and strings.
        /// </summary>
        [SpecialName]
        [TMethod(32u)]
        [return: Variant]
        public static object op_Round([In, Variant] object AValue)
        {
            object result = null;
            int lVarType;

            switch (FindSimpleType(AValue, out lVarType))
            {
                case TSimpleType.stErr:
                    VarInvalidOpError(string.Intern(StringDecryptor.DecryptString("", 472102709)), lVarType);
                    result = Unassigned();
                    break;
                case TSimpleType.stEmp:
                case TSimpleType.stBoo:
                case TSimpleType.stI32:
                case TSimpleType.stU32:
                case TSimpleType.stI64:
                case TSimpleType.stU64:
                    result = AValue;
                    break;
                case TSimpleType.stNul:
                    if (NullStrictOperations)
                    {
                        VarInvalidNullOpError(string.Intern(StringDecryptor.DecryptString("", 1781650055)));
                        result = Unassigned();
                        break;
                    }

                    result = AValue;
                    break;
                case TSimpleType.stDec:
                    // decimal.Round with 0 decimals rounds halves to even, so 2.5m gives 2m and
                    // 3.5m gives 4m.
                    result = op_Implicit(decimal.Round(ToDecimal(AValue), 0));
                    break;
                case TSimpleType.stDtm:
                case TSimpleType.stDbl:
                case TSimpleType.stStr:
                    // Math.Round(double) also rounds halves to even, so 2.5 gives 2; the checked
                    // cast raises OverflowException for NaN, infinity or any result outside the
                    // long range.
                    result = op_Implicit(checked((long)System.Math.Round(ToDouble(AValue))));
                    break;
                case TSimpleType.stObj:
                    if (FindClassInvoke(AValue, new[] { string.Intern(StringDecryptor.DecryptString("", 1662253515)) }, new object[] { AValue }, out result))
                    {
                        break;
                    }

                    VarInvalidInvokeError(string.Intern(StringDecryptor.DecryptString("", 617559540)), VarType(AValue));
                    result = Unassigned();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Negates by category, widening where the negated value may not fit: an unsigned 32-bit
        /// value becomes a long and an unsigned 64-bit value goes to NegateInteger. An empty
        /// operand gives byte 0, and strings, as well as objects without a matching class method,
        /// go to NegateOrBoolean.
        /// </summary>
        [SpecialName]
        [TMethod(32u)]
        [return: Variant]
        public static object op_UnaryNegation([In, Variant] object AValue)
        {
            object result = null;
            int lVarType;

            switch (FindSimpleType(AValue, out lVarType))
            {
                case TSimpleType.stErr:
                    var lOperatorName = string.Intern(StringDecryptor.DecryptString("", 1463127589));
                    VarInvalidOpError(lOperatorName, lVarType);
                    result = Unassigned();
                    break;
                case TSimpleType.stEmp:
                    result = op_Implicit((byte)0);
                    break;
                case TSimpleType.stNul:
                    if (NullStrictOperations)
                    {
                        VarInvalidNullOpError(string.Intern(StringDecryptor.DecryptString("", 2001760961)));
                        result = Unassigned();
                        break;
                    }

                    result = Null();
                    break;
                case TSimpleType.stBoo:
                    result = op_Implicit((byte)checked(0 - BooleanAsInteger(ToBoolean(AValue))));
                    break;
                case TSimpleType.stI32:
                    // checked makes int.MinValue raise OverflowException, since its negation does
                    // not fit in an int.
                    result = op_Implicit(checked(-ToInt32(AValue)));
                    break;
                case TSimpleType.stU32:
                    // The uint is widened to long before negation, so 4294967295 gives
                    // -4294967295; the checked negation cannot overflow for any uint.
                    result = op_Implicit(checked(-unchecked((long)ToUInt32(AValue))));
                    break;
                case TSimpleType.stI64:
                    // Subtracting from 0L under checked raises OverflowException for
                    // long.MinValue.
                    result = op_Implicit(checked(0L - ToInt64(AValue)));
                    break;
                case TSimpleType.stU64:
                    // A ulong cannot be negated in its own type, so it is handed to NegateInteger
                    // in its op_Implicit form.
                    result = NegateInteger(op_Implicit(ToUInt64(AValue)));
                    break;
                case TSimpleType.stDec:
                    result = op_Implicit(-ToDecimal(AValue));
                    break;
                case TSimpleType.stDtm:
                case TSimpleType.stDbl:
                    var lNegated = -ToDouble(AValue);

                    // A NaN or infinite result raises OverflowException instead of being stored;
                    // negation never creates these, so this rejects operands that already were NaN
                    // or infinite.
                    if (double.IsNaN(lNegated) || double.IsInfinity(lNegated))
                    {
                        throw new OverflowException();
                    }

                    result = op_Implicit(lNegated);
                    break;
                case TSimpleType.stStr:
                    result = NegateOrBoolean(AValue);
                    break;
                case TSimpleType.stObj:
                    if (FindClassInvoke(AValue, new[] { string.Intern(StringDecryptor.DecryptString("", 2134880984)) }, new object[] { AValue }, out result))
                    {
                        break;
                    }

                    // When no class method is found, the object is handled the same way as a
                    // string operand.
                    result = NegateOrBoolean(AValue);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns each boolean, integer, decimal, date, double and string operand unchanged; only
        /// empty (byte 0), null (Null(), or an error under NullStrictOperations), the error
        /// category and objects with a matching class method get other treatment.
        /// </summary>
        [SpecialName]
        [TMethod(32u)]
        [return: Variant]
        public static object op_UnaryPlus([In, Variant] object AValue)
        {
            object result = null;
            int lVarType;

            switch (FindSimpleType(AValue, out lVarType))
            {
                case TSimpleType.stErr:
                    {
                        var lOperatorName = string.Intern(StringDecryptor.DecryptString("", 1815625070));

                        VarInvalidOpError(lOperatorName, lVarType);

                        result = Unassigned();
                        break;
                    }
                case TSimpleType.stEmp:
                    result = op_Implicit((byte)0);
                    break;
                case TSimpleType.stNul:
                    if (NullStrictOperations)
                    {
                        VarInvalidNullOpError(string.Intern(StringDecryptor.DecryptString("", 1657712682)));
                        result = Unassigned();
                        break;
                    }

                    result = Null();
                    break;
                case TSimpleType.stBoo:
                case TSimpleType.stI32:
                case TSimpleType.stU32:
                case TSimpleType.stI64:
                case TSimpleType.stU64:
                case TSimpleType.stDec:
                case TSimpleType.stDtm:
                case TSimpleType.stDbl:
                case TSimpleType.stStr:
                    result = AValue;
                    break;
                case TSimpleType.stObj:
                    // An object without such a method is returned as it is rather than reported.
                    if (!FindClassInvoke(AValue, new[] { string.Intern(StringDecryptor.DecryptString("", 1387935192)) }, new object[] { AValue }, out result))
                    {
                        result = AValue;
                    }

                    break;
            }

            return result;
        }

        /// <summary>
        /// Dispatches on the combined category of both operands from FindSimpleType. Booleans and
        /// doubles go to AddDoubleOrConcatenate, integers and decimals to the matching per-type
        /// helpers, dates add ARight as a number of days, and strings use Concatenate only when
        /// both var types are 8 or 22.
        /// </summary>
        [SpecialName]
        [TMethod(32u)]
        [return: Variant]
        public static object op_Addition([In, Variant] object ALeft, [In, Variant] object ARight)
        {
            object result = null;
            int lLeftVarType;
            int lRightVarType;

            switch (FindSimpleType(ALeft, ARight, out lLeftVarType, out lRightVarType))
            {
                case TSimpleType.stErr:
                    var lOperatorName = string.Intern(StringDecryptor.DecryptString("", 889125584));

                    VarInvalidOpError(lOperatorName, lLeftVarType, lRightVarType);
                    result = Unassigned();
                    break;
                case TSimpleType.stEmp:
                    result = Unassigned();
                    break;
                case TSimpleType.stNul:
                    if (NullStrictOperations)
                    {
                        VarInvalidNullOpError(string.Intern(StringDecryptor.DecryptString("", 1125975332)));
                        result = Unassigned();
                        break;
                    }

                    result = Null();
                    break;
                case TSimpleType.stBoo:
                case TSimpleType.stDbl:
                    result = AddDoubleOrConcatenate(ALeft, ARight);
                    break;
                case TSimpleType.stI32:
                    result = AddInt32(ALeft, ARight);
                    break;
                case TSimpleType.stU32:
                    result = AddUInt32(ALeft, ARight);
                    break;
                case TSimpleType.stI64:
                    result = AddInt64(ALeft, ARight);
                    break;
                case TSimpleType.stU64:
                    result = AddUInt64(ALeft, ARight);
                    break;
                case TSimpleType.stDec:
                    result = AddDecimal(ALeft, ARight);
                    break;
                case TSimpleType.stDtm:
                    // If the date conversion or AddDays fails, for instance when the sum leaves
                    // the DateTime range, the exception is caught and the pair goes to
                    // AddDoubleOrConcatenate instead.
                    try
                    {
                        var d = ToDateTime(ALeft);

                        result = op_Implicit(d.AddDays(ToDouble(ARight)));
                    }
                    catch (Exception E)
                    {
                        // A RuntimeWrappedException is unwrapped so LastException holds the thrown
                        // object itself while the fallback runs; it is cleared right after.
                        Elrevia.Delphi.Units.System.LastException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;

                        result = AddDoubleOrConcatenate(ALeft, ARight);
                        Elrevia.Delphi.Units.System.LastException = null;
                    }

                    break;
                case TSimpleType.stStr:
                    // Any other mix in the string category, such as a string with a number, goes
                    // to AddDoubleOrConcatenate instead of Concatenate.
                    if ((lLeftVarType == 8 || lLeftVarType == 22) && (lRightVarType == 8 || lRightVarType == 22))
                    {
                        result = Concatenate(ALeft, ARight);
                        break;
                    }

                    result = AddDoubleOrConcatenate(ALeft, ARight);
                    break;
                case TSimpleType.stObj:
                    // FindBinaryMethodInvoke tries a named method taking both operands; when none
                    // is found the pair falls back to AddDoubleOrConcatenate.
                    if (FindBinaryMethodInvoke(ALeft, ARight, new[] { string.Intern(StringDecryptor.DecryptString("", 799741372)) }, out result))
                    {
                        break;
                    }

                    result = AddDoubleOrConcatenate(ALeft, ARight);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Follows op_Addition, except that strings are never concatenated and go with booleans and
        /// doubles to SubtractDouble, and dates have two rules chosen by the right operand's var
        /// type.
        /// </summary>
        [SpecialName]
        [TMethod(32u)]
        [return: Variant]
        public static object op_Subtraction([In, Variant] object ALeft, [In, Variant] object ARight)
        {
            object result = null;
            int lLeftVarType;
            int lRightVarType;

            switch (FindSimpleType(ALeft, ARight, out lLeftVarType, out lRightVarType))
            {
                case TSimpleType.stErr:
                    {
                        var lOperatorName = string.Intern(StringDecryptor.DecryptString("", 1624534607));

                        VarInvalidOpError(lOperatorName, lLeftVarType, lRightVarType);

                        result = Unassigned();
                        break;
                    }
                case TSimpleType.stEmp:
                    result = Unassigned();
                    break;
                case TSimpleType.stNul:
                    if (NullStrictOperations)
                    {
                        VarInvalidNullOpError(string.Intern(StringDecryptor.DecryptString("", 281797640)));
                        result = Unassigned();
                        break;
                    }

                    result = Null();
                    break;
                case TSimpleType.stBoo:
                case TSimpleType.stDbl:
                case TSimpleType.stStr:
                    result = SubtractDouble(ALeft, ARight);
                    break;
                case TSimpleType.stI32:
                    result = SubtractInt32(ALeft, ARight);
                    break;
                case TSimpleType.stU32:
                    result = SubtractUInt32(ALeft, ARight);
                    break;
                case TSimpleType.stI64:
                    result = SubtractInt64(ALeft, ARight);
                    break;
                case TSimpleType.stU64:
                    result = SubtractUInt64(ALeft, ARight);
                    break;
                case TSimpleType.stDec:
                    result = SubtractDecimal(ALeft, ARight);
                    break;
                case TSimpleType.stDtm:
                    // When the right var type is 23 both sides are converted to DateTime and the
                    // result is their difference in days as a double, for example 1.5 for a gap of
                    // 36 hours.
                    if (lRightVarType == 23)
                    {
                        var lTS = ToDateTime(ALeft) - ToDateTime(ARight);
                        result = op_Implicit(lTS.TotalDays);
                        break;
                    }

                    // Otherwise ARight is a day count that is negated and added; a NaN or infinite
                    // count raises OverflowException inside the try so that, like an out-of-range
                    // AddDays, it falls back to SubtractDouble.
                    try
                    {
                        var lLeft = ToDateTime(ALeft);
                        var lNegate = -ToDouble(ARight);

                        if (double.IsNaN(lNegate) || double.IsInfinity(lNegate))
                        {
                            throw new OverflowException();
                        }

                        result = op_Implicit(lLeft.AddDays(lNegate));
                    }
                    catch (Exception E)
                    {
                        Elrevia.Delphi.Units.System.LastException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;

                        result = SubtractDouble(ALeft, ARight);
                        Elrevia.Delphi.Units.System.LastException = null;
                    }

                    break;
                case TSimpleType.stObj:
                    if (FindBinaryMethodInvoke(ALeft, ARight, new[] { string.Intern(StringDecryptor.DecryptString("", 242513655)) }, out result))
                    {
                        break;
                    }

                    result = SubtractDouble(ALeft, ARight);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Uses the same categories with the cases in another order and no date arithmetic: dates,
        /// booleans and strings are multiplied as doubles, and an object without a matching method
        /// also falls back to MultiplyDouble.
        /// </summary>
        [SpecialName]
        [TMethod(32u)]
        [return: Variant]
        public static object op_Multiply([In, Variant] object ALeft, [In, Variant] object ARight)
        {
            object result = null;
            int lLeftVarType;
            int lRightVarType;

            switch (FindSimpleType(ALeft, ARight, out lLeftVarType, out lRightVarType))
            {
                case TSimpleType.stI64:
                    result = MultiplyInt64(ALeft, ARight);
                    break;
                case TSimpleType.stU64:
                    result = MultiplyUInt64(ALeft, ARight);
                    break;
                case TSimpleType.stObj:
                    if (FindBinaryMethodInvoke(ALeft, ARight, new[] { string.Intern(StringDecryptor.DecryptString("", 1763287967)) }, out result))
                    {
                        break;
                    }

                    result = MultiplyDouble(ALeft, ARight);
                    break;
                case TSimpleType.stDec:
                    result = MultiplyDecimal(ALeft, ARight);
                    break;
                case TSimpleType.stBoo:
                case TSimpleType.stDtm:
                case TSimpleType.stDbl:
                case TSimpleType.stStr:
                    result = MultiplyDouble(ALeft, ARight);
                    break;
                case TSimpleType.stEmp:
                    result = Unassigned();
                    break;
                case TSimpleType.stNul:
                    if (NullStrictOperations)
                    {
                        VarInvalidNullOpError(string.Intern(StringDecryptor.DecryptString("", 1050252748)));
                        result = Unassigned();
                        break;
                    }

                    result = Null();
                    break;
                // The error category reports both var types, as in op_Addition and op_Subtraction.
                case TSimpleType.stErr:
                    VarInvalidOpError(string.Intern(StringDecryptor.DecryptString("", 1691306870)), lLeftVarType, lRightVarType);
                    result = Unassigned();
                    break;
                case TSimpleType.stI32:
                    result = MultiplyInt32(ALeft, ARight);
                    break;
                case TSimpleType.stU32:
                    result = MultiplyUInt32(ALeft, ARight);
                    break;
            }

            return result;
        }
    }
}
