// Stand-in for the Delphi for .NET runtime's Variants unit: the parts of VariantHelper (a partial class of 001)
// that 001's variant code calls but no file of 001 holds -- the conversions of a variant (object) to the
// simple types (ToInt32, ToDouble, ToString, ...), CopyAsSystemType, the comparison helpers called under
// their runtime names (vbEqualString, VariantInt32Equal, bgw, ...) which forward to the readable ones in
// 001's VariantHelper.TypedShiftsComparisons.cs, VariantRelationTable, and the EVariant* exception classes. Compiled into 001.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    public partial class VariantHelper
    {
        // Converts with the string reader for text, the boolean ordinal for booleans and Convert for the
        // rest; a failure is reported as a variant type-cast error towards ANewType (as ToInt16 does).
        private static T ConvertVariant<T>(object AObject, int ANewType, Func<string, T> AFromString, Func<bool, T> AFromBoolean, Func<object, T> AFromOther)
        {
            T Result = default(T);
            try
            {
                if (AObject == null)
                    Result = default(T);
                else if (AObject is DBNull)
                {
                    if (NullStrictConvert)
                        VarTypeNullCastError(ANewType);
                }
                else if (AObject is string)
                    Result = AFromString((string)AObject);
                else if (AObject is bool)
                    Result = AFromBoolean((bool)AObject);
                else if (AObject is IConvertible)
                    Result = AFromOther(AObject);
                else
                    VarTypeCastError(VarTypeOfObject(AObject), ANewType);
            }
            catch (Exception E)
            {
                if (E is EVariantError)
                    throw;
                UnhandledConversionException(E, VarTypeOfObject(AObject), ANewType);
            }
            return Result;
        }

        public static int ToInt32([In] object AObject)
        {
            return ConvertVariant<int>(AObject, Variants.varInteger, ToInteger, B => BooleanAsInteger(B), O => Convert.ToInt32(O));
        }

        public static uint ToUInt32([In] object AObject)
        {
            return ConvertVariant<uint>(AObject, Variants.varLongWord, ToLongWord, B => unchecked((uint)BooleanAsInteger(B)), O => Convert.ToUInt32(O));
        }

        public static long ToInt64([In] object AObject)
        {
            return ConvertVariant<long>(AObject, Variants.varInt64, ToInt642, B => BooleanAsInteger(B), O => Convert.ToInt64(O));
        }

        public static ulong ToUInt64([In] object AObject)
        {
            return ConvertVariant<ulong>(AObject, Variants.varUInt64, ToUInt642, B => unchecked((ulong)BooleanAsInteger(B)), O => Convert.ToUInt64(O));
        }

        public static double ToDouble([In] object AObject)
        {
            return ConvertVariant<double>(AObject, Variants.varDouble, ToDouble2, B => BooleanAsInteger(B), O => Convert.ToDouble(O));
        }

        public static decimal ToDecimal([In] object AObject)
        {
            return ConvertVariant<decimal>(AObject, Variants.varDecimal, ToDecimal2, B => BooleanAsInteger(B), O => Convert.ToDecimal(O));
        }

        public static Currency ToCurrency([In] object AObject)
        {
            return ConvertVariant<Currency>(AObject, Variants.varCurrency, ToCurrency, B => (Currency)BooleanAsInteger(B), O => O is Currency ? (Currency)O : (Currency)Convert.ToDecimal(O));
        }

        public static bool ToBoolean([In] object AObject)
        {
            return ConvertVariant<bool>(AObject, Variants.varBoolean, ToBoolean, B => B, O => Convert.ToBoolean(O));
        }

        public static char ToChar([In] object AObject)
        {
            return ConvertVariant<char>(AObject, Variants.varChar, S => S.Length > 0 ? S[0] : '\0', B => (char)BooleanAsInteger(B), O => Convert.ToChar(O));
        }

        public static TDateTime ToTDateTime([In] object AObject)
        {
            return ConvertVariant<TDateTime>(AObject, Variants.varDate, S => TDateTime.Parse(S), B => (TDateTime)BooleanAsInteger(B),
                O => O is TDateTime ? (TDateTime)O : O is DateTime ? (TDateTime)(DateTime)O : (TDateTime)Convert.ToDouble(O));
        }

        // Empty gives '', Null gives NullAsStringValue, booleans follow BooleanToStringRule.
        public static string ToString([In] object AObject)
        {
            string Result;
            if (AObject == null)
                Result = "";
            else if (AObject is DBNull)
                Result = NullAsStringValue;
            else if (AObject is bool)
            {
                Result = SysUtils.BoolToStr((bool)AObject, true);
                if (BooleanToStringRule == TBooleanToStringRule.bsrLower)
                    Result = Result.ToLower();
                else if (BooleanToStringRule == TBooleanToStringRule.bsrUpper)
                    Result = Result.ToUpper();
            }
            else
                Result = Convert.ToString(AObject);
            return Result;
        }

        // variant -> Boolean (the runtime's op_Implicit overload by return type)
        public static bool op_Implicit([In] object AValue)
        {
            return ToBoolean(AValue);
        }

        public static void VarInvalidInvokeError([In] string AMethod, [In] int ASourceType)
        {
            VarInvalidInvokeError(AMethod, ASourceType, Variants.varEmpty);
        }

        // A copy of AValue as an instance of AType (the value itself when it already is one).
        [return: Variant]
        public static object CopyAsSystemType([In] object AValue, [In] Type AType, [In] bool AStrict)
        {
            object Result;
            if (AValue == null || AType == null || AType == typeof(object) || AType.IsInstanceOfType(AValue))
                Result = AValue;
            else if (AType == typeof(string))
                Result = ToString(AValue);
            else if (AType == typeof(int))
                Result = ToInt32(AValue);
            else if (AType == typeof(uint))
                Result = ToUInt32(AValue);
            else if (AType == typeof(long))
                Result = ToInt64(AValue);
            else if (AType == typeof(ulong))
                Result = ToUInt64(AValue);
            else if (AType == typeof(double))
                Result = ToDouble(AValue);
            else if (AType == typeof(decimal))
                Result = ToDecimal(AValue);
            else if (AType == typeof(bool))
                Result = ToBoolean(AValue);
            else if (AType == typeof(char))
                Result = ToChar(AValue);
            else if (AType == typeof(Currency))
                Result = ToCurrency(AValue);
            else if (AType == typeof(TDateTime))
                Result = ToTDateTime(AValue);
            else if (AType == typeof(DateTime))
                Result = ToDateTime(AValue);
            else if (AValue is IConvertible)
            {
                try
                {
                    Result = Convert.ChangeType(AValue, AType);
                }
                catch (Exception E)
                {
                    if (AStrict)
                        UnhandledConversionException(E, VarTypeOfObject(AValue), VarTypeOfObject(null));
                    Result = AValue;
                }
            }
            else
            {
                if (AStrict)
                    VarTypeCastError(VarTypeOfObject(AValue));
                Result = AValue;
            }
            return Result;
        }

        // The comparison helpers under the names the operators call them by.
        private static bool vbEqualString(object ALeft, object ARight) { return StringEquals(ALeft, ARight); }
        private static bool vbNotEqualString(object ALeft, object ARight) { return StringNotEquals(ALeft, ARight); }
        private static bool vbLessString(object ALeft, object ARight) { return StringLessThan(ALeft, ARight); }
        private static bool vbLessOrEqualString(object ALeft, object ARight) { return StringLessOrEqual(ALeft, ARight); }
        private static bool vbGreaterString(object ALeft, object ARight) { return StringGreaterThan(ALeft, ARight); }
        private static bool VariantInt32Equal(object ALeft, object ARight) { return Int32Equals(ALeft, ARight); }
        private static bool VariantInt32NotEqual(object ALeft, object ARight) { return Int32NotEquals(ALeft, ARight); }
        private static bool VariantInt32LessThan(object ALeft, object ARight) { return Int32LessThan(ALeft, ARight); }
        private static bool VariantInt32LessThanOrEqual(object ALeft, object ARight) { return Int32LessOrEqual(ALeft, ARight); }
        private static bool VariantInt32GreaterThan(object ALeft, object ARight) { return Int32GreaterThan(ALeft, ARight); }
        private static bool VariantUInt32Equal(object ALeft, object ARight) { return UInt32Equals(ALeft, ARight); }
        private static bool VariantUInt32NotEqual(object ALeft, object ARight) { return UInt32NotEquals(ALeft, ARight); }
        private static bool VariantUInt32LessThan(object ALeft, object ARight) { return UInt32LessThan(ALeft, ARight); }
        private static bool VariantUInt32LessThanOrEqual(object ALeft, object ARight) { return UInt32LessOrEqual(ALeft, ARight); }
        private static bool VariantUInt32GreaterThan(object ALeft, object ARight) { return UInt32GreaterThan(ALeft, ARight); }
        private static bool VariantInt64Equal(object ALeft, object ARight) { return Int64Equals(ALeft, ARight); }
        private static bool VariantInt64NotEqual(object ALeft, object ARight) { return Int64NotEquals(ALeft, ARight); }
        private static bool VariantInt64LessThan(object ALeft, object ARight) { return Int64LessThan(ALeft, ARight); }
        private static bool VariantInt64LessThanOrEqual(object ALeft, object ARight) { return Int64LessOrEqual(ALeft, ARight); }
        private static bool VariantInt64GreaterThan(object ALeft, object ARight) { return Int64GreaterThan(ALeft, ARight); }
        private static bool VariantUInt64Equal(object ALeft, object ARight) { return UInt64Equals(ALeft, ARight); }
        private static bool VariantUInt64NotEqual(object ALeft, object ARight) { return UInt64NotEquals(ALeft, ARight); }
        private static bool VariantUInt64LessThan(object ALeft, object ARight) { return UInt64LessThan(ALeft, ARight); }
        private static bool VariantUInt64LessThanOrEqual(object ALeft, object ARight) { return UInt64LessOrEqual(ALeft, ARight); }
        private static bool VariantUInt64GreaterThan(object ALeft, object ARight) { return UInt64GreaterThan(ALeft, ARight); }
        private static bool VariantDecimalEqual(object ALeft, object ARight) { return DecimalEquals(ALeft, ARight); }
        private static bool VariantDecimalNotEqual(object ALeft, object ARight) { return DecimalNotEquals(ALeft, ARight); }
        private static bool VariantDecimalLessThan(object ALeft, object ARight) { return DecimalLessThan(ALeft, ARight); }
        private static bool VariantDecimalLessThanOrEqual(object ALeft, object ARight) { return DecimalLessOrEqual(ALeft, ARight); }
        private static bool VariantDecimalGreaterThan(object ALeft, object ARight) { return DecimalGreaterThan(ALeft, ARight); }
        // >= of op_GreaterThanOrEqual, per simple type
        private static bool bgw(object ALeft, object ARight) { return StringGreaterOrEqual(ALeft, ARight); }
        private static bool bgx(object ALeft, object ARight) { return UInt64GreaterOrEqual(ALeft, ARight); }
        private static bool bgy(object ALeft, object ARight) { return Int32GreaterOrEqual(ALeft, ARight); }
        private static bool bgz(object ALeft, object ARight) { return UInt32GreaterOrEqual(ALeft, ARight); }
        private static bool f912e9d2831e88f4(object ALeft, object ARight) { return Int64GreaterOrEqual(ALeft, ARight); }
        private static bool a307b83e8bdf0d8a(object ALeft, object ARight) { return DecimalGreaterOrEqual(ALeft, ARight); }
    }

    // CompareValue of an Empty/Null left side: Relations[right side is the same kind ? 1 : 0].
    public static class VariantRelationTable
    {
        public static readonly TVariantRelationship[] Relations = { TVariantRelationship.vrNotEqual, TVariantRelationship.vrEqual };
    }

    // EVariantError.CreateFmt(Kind, Format, Args): the error class is the one that declares the Kind enum.
    public class EVariantError : Exception
    {
        public EVariantError(string Msg) : base(Msg) { }

        public static EVariantError CreateFmt(Enum AKind, string Msg, object[] Args)
        {
            string Text = SysUtils.Format(Msg, Args);
            Type ErrorClass = AKind.GetType().DeclaringType;
            if (ErrorClass == null || !typeof(EVariantError).IsAssignableFrom(ErrorClass))
                return new EVariantError(Text);
            return (EVariantError)Activator.CreateInstance(ErrorClass, Text);
        }
    }

    public class EVariantInvalidOpError : EVariantError
    {
        public enum OpErrorKind { Generic }
        public EVariantInvalidOpError(string Msg) : base(Msg) { }
    }

    public class EVariantTypeCastError : EVariantError
    {
        public enum TypeCastErrorKind { TypeCast }
        public EVariantTypeCastError(string Msg) : base(Msg) { }
    }

    public class EVariantTypeNullCastError : EVariantTypeCastError
    {
        public enum TypeNullCastErrorKind { TypeNullCast }
        public EVariantTypeNullCastError(string Msg) : base(Msg) { }
    }

    public class EVariantTypeCastOverflowError : EVariantError
    {
        public enum OverflowErrorKind { Overflow }
        public EVariantTypeCastOverflowError(string Msg) : base(Msg) { }
    }

    public class EVariantInvalidNullOpError : EVariantInvalidOpError
    {
        public enum NullOpErrorKind { InvalidNull }
        public EVariantInvalidNullOpError(string Msg) : base(Msg) { }
    }

    public class EVariantInvalidInvokeError : EVariantError
    {
        public enum InvokeErrorKind { Invalid }
        public EVariantInvalidInvokeError(string Msg) : base(Msg) { }
    }

    public class EVariantInvalidVarTypeError : EVariantError
    {
        public enum VarTypeErrorKind { InvalidVarType }
        public EVariantInvalidVarTypeError(string Msg) : base(Msg) { }
    }

    public class EVariantArrayInvalidDim : EVariantError
    {
        public enum ArrayDimErrorCode { InvalidDim }
        public EVariantArrayInvalidDim(string Msg) : base(Msg) { }
    }

    public class EVariantInvalidArgError : EVariantError
    {
        public EVariantInvalidArgError(string Msg) : base(Msg) { }
    }

    public class EVariantIsEmptyError : EVariantError
    {
        public EVariantIsEmptyError(string Msg) : base(Msg) { }
    }

    public class EVariantNotAnArrayError : EVariantError
    {
        public EVariantNotAnArrayError(string Msg) : base(Msg) { }
    }

    public class EVariantIsAnArrayError : EVariantError
    {
        public EVariantIsAnArrayError(string Msg) : base(Msg) { }
    }

    public class EVariantArrayCreateError : EVariantError
    {
        public EVariantArrayCreateError(string Msg) : base(Msg) { }
    }

    public class EVariantTooManyCustomTypes : EVariantError
    {
        public EVariantTooManyCustomTypes(string Msg) : base(Msg) { }
    }
}
