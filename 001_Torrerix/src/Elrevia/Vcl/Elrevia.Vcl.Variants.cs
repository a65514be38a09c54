/*
 * Static helpers for variant-style values. FindBinaryMethodInvoke looks up a two-argument method
 * by name through reflection, first directly and then through a cast search, and invokes it. A
 * family of error routines always throw typed variant exceptions, with messages built from
 * SysConst resources. The conversion routines narrow values to small integer, float, date,
 * byte-array and DBNull results; failures go to UnhandledConversionException with a target type
 * code, and the result is zero if that returns. The static constructor sets the null, boolean and
 * cache defaults that these routines read.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl;

public partial class VariantHelper : TClassHelperBase
{
    // class function FindBinaryMethodInvoke(const ALeft, ARight: TObject; const ANames: array of String; out AResult: TObject): Boolean; overload;
    public static bool FindBinaryMethodInvoke([In] object ALeft, [In] object ARight, [In] string[] ANames, out object AResult)
    {
        // Result stays false and AResult stays null on every path except a successful invoke.
        bool Result = false;
        MethodInfo Method = null;
        object Converted;
        AResult = null;

        // Args holds the operands in left, right order; depending on the cast path, one slot may
        // later be replaced by a converted value.
        object[] Args = new object[2];
        Args[0] = ALeft;
        Args[1] = ARight;
        object Target = ALeft;

        Type[] Types = new Type[2];
        // GetMethod with this Types array matches only public methods whose parameter list is
        // exactly (left type, right type).
        Types[0] = SafeGetType(Args[0]);
        Types[1] = SafeGetType(Args[1]);

        // A null ANames gives zero iterations, so the lookup goes straight to the cast search
        // below.
        int Count = ANames != null ? ANames.Length : 0;
        for (int I = 0; I < Count; I++)
        {
            // For each name, the left operand's type is searched before the right's, and the first
            // hit ends the loop. Earlier names therefore win: with names {"A","B"}, a method "A"
            // on the right type beats a method "B" on the left type.
            Method = SafeGetType(ALeft).GetMethod(ANames[I], Types);
            if (Method != null)
                break;
            // A match on the right operand's type switches Target to ARight; the argument order
            // itself stays left, right.
            Method = SafeGetType(ARight).GetMethod(ANames[I], Types);
            if (Method != null)
            {
                Target = ARight;
                break;
            }
        }

        if (Method == null)
        {
            // FindBinaryMethodCast is tried with true first, and with false only if that finds
            // nothing. On the true path Converted replaces the right argument. On the false path
            // it replaces the left argument and ARight becomes the target.
            Method = FindBinaryMethodCast(ALeft, ARight, true, ANames, out Converted);
            if (Method != null)
            {
                Args[1] = Converted;
            }
            else
            {
                Method = FindBinaryMethodCast(ALeft, ARight, false, ANames, out Converted);
                if (Method != null)
                {
                    Target = ARight;
                    Args[0] = Converted;
                }
            }
        }

        if (Method != null)
        {
            try
            {
                // Method.Invoke wraps exceptions from the called method in
                // TargetInvocationException. Any exception goes to UnhandledInvokeException; if
                // that returns, Result stays false and AResult stays null.
                AResult = Method.Invoke(Target, Args);
                Result = true;
            }
            catch (Exception E)
            {
                UnhandledInvokeException(E, Method.Name, ALeft, ARight);
            }
        }
        return Result;
    }

    // class function FindBinaryMethodInvoke(const ALeft, ARight: TObject; const ANames: array of String; out AResult: Boolean): Boolean; overload;
    public static bool FindBinaryMethodInvoke([In] object ALeft, [In] object ARight, [In] string[] ANames, out bool AResult)
    {
        object Value;
        // AResult is false both on failure and when the method yields false, so callers must check
        // the return value to tell the two apart.
        bool Result = FindBinaryMethodInvoke(ALeft, ARight, ANames, out Value);
        AResult = false;
        if (Result)
            AResult = ToBoolean(Value);
        return Result;
    }

    // class procedure VarInvalidOpError;
    public static void VarInvalidOpError()
    {
        // Each error routine below throws and never returns, so callers can use a call to one as
        // the end of a path. The message comes from a named SysConst resource through dxj, and any
        // object array fills the format arguments.
        throw new EVariantInvalidOpError(Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarInvalidOp"));
    }

    // class procedure VarInvalidOpError(const ASourceType: Integer);
    public static void VarInvalidOpError([In] int ASourceType)
    {
        // The source type code is turned into text by VarTypeAsText before formatting.
        throw EVariantError.CreateFmt(EVariantInvalidOpError.OpErrorKind.Generic, Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarInvalidTypeOp"), new object[1]
        {
            VarTypeAsText(ASourceType)
    });
    }

    // class procedure VarInvalidOpError(const AOperation: String; const ASourceType: Integer);
    public static void VarInvalidOpError([In] string AOperation, [In] int ASourceType)
    {
        throw EVariantError.CreateFmt(EVariantInvalidOpError.OpErrorKind.Generic, Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarInvalidOpArg"), new object[2]
        {
            AOperation,
            VarTypeAsText(ASourceType)
    });
    }

    // class procedure VarInvalidOpError(const AOperation: String; const ASourceType, ADestType: Integer);
    public static void VarInvalidOpError([In] string AOperation, [In] int ASourceType, [In] int ADestType)
    {
        throw EVariantError.CreateFmt(EVariantInvalidOpError.OpErrorKind.Generic, Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarInvalidTypeCastOp"), new object[3]
        {
            AOperation,
            VarTypeAsText(ASourceType),
            VarTypeAsText(ADestType)
    });
    }

    // class procedure VarInvalidNullOpError(const AOperation: String);
    public static void VarInvalidNullOpError([In] string AOperation)
    {
        // The operation name goes into the message as given; no type text is added.
        throw EVariantError.CreateFmt(EVariantInvalidNullOpError.NullOpErrorKind.InvalidNull, Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarInvalidNullOp"), new object[1]
        {
            AOperation
    });
    }

    // class procedure VarInvalidInvokeError(const AMethod: String; const ASourceType, ADestType: Integer);
    public static void VarInvalidInvokeError([In] string AMethod, [In] int ASourceType, [In] int ADestType)
    {
        throw EVariantError.CreateFmt(EVariantInvalidInvokeError.InvokeErrorKind.Invalid, Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarInvalidInvoke"), new object[3]
        {
            AMethod,
            VarTypeAsText(ASourceType),
            VarTypeAsText(ADestType)
    });
    }

    // class procedure VarInvalidArgError;
    public static void VarInvalidArgError()
    {
        throw new EVariantInvalidArgError(Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarInvalidArg"));
    }

    // class procedure VarInvalidVarTypeError(const ASourceType: Integer);
    public static void VarInvalidVarTypeError([In] int ASourceType)
    {
        // Unlike its neighbours, this routine passes the raw integer code to the format, not its
        // text from VarTypeAsText.
        throw EVariantError.CreateFmt(EVariantInvalidVarTypeError.VarTypeErrorKind.InvalidVarType, Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarInvalidTypeVar"), new object[1]
        {
            ASourceType
    });
    }

    // class procedure VarTypeCastError;
    public static void VarTypeCastError()
    {
        throw new EVariantTypeCastError(Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarNotImplemented"));
    }

    // class procedure VarTypeCastError(const ASourceType: Integer);
    public static void VarTypeCastError([In] int ASourceType)
    {
        throw EVariantError.CreateFmt(EVariantTypeCastError.TypeCastErrorKind.TypeCast, Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarNotImplTypeCast"), new object[1]
        {
            VarTypeAsText(ASourceType)
    });
    }

    // class procedure VarTypeCastError(const ASourceType, ADestType: Integer);
    public static void VarTypeCastError([In] int ASourceType, [In] int ADestType)
    {
        throw EVariantError.CreateFmt(EVariantTypeCastError.TypeCastErrorKind.TypeCast, Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarCast"), new object[2]
        {
            VarTypeAsText(ASourceType),
            VarTypeAsText(ADestType)
    });
    }

    // class procedure VarTypeNullCastError(const ASourceType: Integer);
    public static void VarTypeNullCastError([In] int ASourceType)
    {
        // The second format argument is always VarTypeAsText(1), whatever the source type.
        throw EVariantError.CreateFmt(EVariantTypeNullCastError.TypeNullCastErrorKind.TypeNullCast, Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarNullCast"), new object[2]
        {
            VarTypeAsText(ASourceType),
            VarTypeAsText(1)
    });
    }

    // class procedure VarTypeCastOverflowError(const ASourceType: Integer);
    public static void VarTypeCastOverflowError([In] int ASourceType)
    {
        throw EVariantError.CreateFmt(EVariantTypeCastOverflowError.OverflowErrorKind.Overflow, Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarOverflowTypeCast"), new object[1]
        {
            VarTypeAsText(ASourceType)
    });
    }

    // class procedure VarTypeCastOverflowError(const ASourceType, ADestType: Integer);
    public static void VarTypeCastOverflowError([In] int ASourceType, [In] int ADestType)
    {
        // This is the two-type variant; it uses a separate resource from the one-type overload
        // above.
        throw EVariantError.CreateFmt(EVariantTypeCastOverflowError.OverflowErrorKind.Overflow, Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarOverflowTypeCast2"), new object[2]
        {
            VarTypeAsText(ASourceType),
            VarTypeAsText(ADestType)
    });
    }

    // class procedure VarIsEmptyError;
    public static void VarIsEmptyError()
    {
        throw new EVariantIsEmptyError(Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarIsEmpty"));
    }

    // class procedure VarNotAnArrayError;
    public static void VarNotAnArrayError()
    {
        throw new EVariantNotAnArrayError(Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarIsEmpty"));
    }

    // class procedure VarIsAnArrayError;
    public static void VarIsAnArrayError()
    {
        throw new EVariantIsAnArrayError(Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarIsArray"));
    }

    // class procedure VarArrayCreateIllegalBoundsError;
    public static void VarArrayCreateIllegalBoundsError()
    {
        throw new EVariantArrayCreateError(Elrevia.Delphi.Units.System.dxj(typeof(SysConst), "SVarArrayCreateError"));
    }

    // class function BooleanAsInteger(const Value: Boolean): Integer;
    public static int BooleanAsInteger([In] bool Value)
    {
        // True maps to BooleanTrueAsOrdinalValue, which the static constructor sets to -1, so true
        // gives -1 unless that field is changed. False always gives 0.
        int Result;
        if (Value)
            Result = BooleanTrueAsOrdinalValue;
        else
            Result = 0;
        return Result;
    }

    // class function ToDBNull(const AObject: TObject): DBNull;
    public static DBNull ToDBNull([In] object AObject)
    {
        DBNull Result;
        // Both branches return Null() cast to DBNull. The only difference is that a non-DBNull
        // input raises VarTypeNullCastError(5) while NullStrictConvert is true, which is the
        // default. With that flag off, any input, null included, yields the null value.
        if (AObject is DBNull)
        {
            Result = (DBNull)Null();
        }
        else
        {
            Result = (DBNull)Null();
            if (NullStrictConvert)
                VarTypeNullCastError(5);
        }
        return Result;
    }

    // class function ToInt16(const AObject: TObject): Int16;
    public static short ToInt16([In] object AObject)
    {
        short Result;
        try
        {
            // The value is widened through ToInt32 and then narrowed with a checked cast. For
            // example, 40000 throws OverflowException, which goes to the handler with code 2; if
            // the handler returns, the result is 0.
            Result = checked((short)ToInt32(AObject));
        }
        catch (Exception E)
        {
            UnhandledConversionException(E, VarTypeOfObject(AObject), 2);
            Result = 0;
        }
        return Result;
    }

    // class function ToSingle(const AObject: TObject): Single;
    public static float ToSingle([In] object AObject)
    {
        float Result;
        try
        {
            // The narrowing from double to float is unchecked, so out-of-range values become
            // infinities. For example, 1e39 becomes +Infinity, and NaN stays NaN; both are turned
            // into an OverflowException and reported with code 4.
            float Value = (float)ToDouble(AObject);
            if (float.IsNaN(Value) || float.IsInfinity(Value))
                throw new OverflowException();
            Result = Value;
        }
        catch (Exception E)
        {
            UnhandledConversionException(E, VarTypeOfObject(AObject), 4);
            Result = 0f;
        }
        return Result;
    }

    // class function ToDateTime(const AObject: TObject): TDateTime;
    public static DateTime ToDateTime([In] object AObject)
    {
        DateTime Result;
        // A boxed DateTime is returned as is; any other value goes through ToTDateTime and an
        // explicit cast.
        if (AObject is DateTime)
            Result = (DateTime)AObject;
        else
            Result = (DateTime)ToTDateTime(AObject);
        return Result;
    }

    // class function ToSByte(const AObject: TObject): shortint;
    public static sbyte ToSByte([In] object AObject)
    {
        sbyte Result;
        try
        {
            // The range is -128 to 127, so -129 or 128 fails the checked cast and is reported with
            // code 16.
            Result = checked((sbyte)ToInt32(AObject));
        }
        catch (Exception E)
        {
            UnhandledConversionException(E, VarTypeOfObject(AObject), 16);
            Result = 0;
        }
        return Result;
    }

    // class function ToByte(const AObject: TObject): Byte;
    public static byte ToByte([In] object AObject)
    {
        byte Result;
        try
        {
            // Goes through ToUInt32 rather than ToInt32; 256 fails the checked cast and is
            // reported with code 17.
            Result = checked((byte)ToUInt32(AObject));
        }
        catch (Exception E)
        {
            UnhandledConversionException(E, VarTypeOfObject(AObject), 17);
            Result = 0;
        }
        return Result;
    }

    // class function ToUInt16(const AObject: TObject): Word;
    public static ushort ToUInt16([In] object AObject)
    {
        ushort Result;
        try
        {
            // Goes through ToUInt32 as well; 65536 overflows the checked cast and is reported with
            // code 18.
            Result = checked((ushort)ToUInt32(AObject));
        }
        catch (Exception E)
        {
            UnhandledConversionException(E, VarTypeOfObject(AObject), 18);
            Result = 0;
        }
        return Result;
    }

    // class function ToBytes(const AObject: TObject): TBytes;
    public static byte[] ToBytes([In] object AObject)
    {
        byte[] Result = null;
        // Only type code 8209 is accepted, and the object is then read with as, which gives null
        // if it is not a byte[]. Any other code throws from VarTypeCastError, so this method
        // returns only on the accepted path.
        if (VarTypeOfObject(AObject) == 8209)
            Result = AObject as byte[];
        else
            VarTypeCastError(VarTypeOfObject(AObject), 8209);
        return Result;
    }

    // initialization with
    static VariantHelper()
    {
        // Forces the Variants unit's static constructor to run before the defaults below are
        // assigned, so its initialization completes first.
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        NullStrictOperations = false;
        // The loose compare rules and the non-strict operations flag are only stored here; the
        // code that reads them is elsewhere.
        NullEqualityRule = TNullCompareRule.ncrLoose;
        NullMagnitudeRule = TNullCompareRule.ncrLoose;
        NullAsStringValue = "";
        // Makes ToDBNull throw for any input that is not DBNull.
        NullStrictConvert = true;
        BooleanToStringRule = TBooleanToStringRule.bsrAsIs;
        // Supplies the value that BooleanAsInteger returns for true.
        BooleanTrueAsOrdinalValue = -1;
        CustomTypeCount = -1;
        // The lock object is created once, when the type is initialized.
        CacheLock = new TMultiReadExclusiveWriteSynchronizer();
    }
}
