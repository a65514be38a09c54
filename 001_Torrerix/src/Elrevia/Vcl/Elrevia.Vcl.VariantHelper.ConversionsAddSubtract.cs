/*
 * Implements the variant greater-or-equal operator, boxing conversions from many primitive and
 * library types into a variant object and back out through To* helpers, indexed item access on the
 * wrapped instance, and private negate, add, subtract and multiply helpers. The comparison
 * classifies both operands with FindSimpleType and hands each category to its own comparer,
 * falling back to another comparer when a conversion throws. The arithmetic helpers form widening
 * chains: each tries a narrow type with overflow checking and on any exception retries one level
 * wider (Int32 to Int64 to Decimal to Double; UInt32 to UInt64 to Decimal). The last step either
 * reports the failure through UnhandledOperationException or, for addition, may concatenate. While
 * a fallback runs, the caught exception is parked in Units.System.LastException, which is reset to
 * null once the fallback returns.
 */
namespace Elrevia.Vcl
{
    public partial class VariantHelper : global::Elrevia.Delphi.TClassHelperBase
    {
        /// <summary>
        /// Computes left &gt;= right for two variants. FindSimpleType chooses one category for the
        /// pair and also fills typeCode and nHint, which the null, empty and error branches read.
        /// Numeric and string categories go to dedicated comparers. Date and boolean categories
        /// convert first and drop to a comparer if conversion throws. Objects try several
        /// strategies in turn before reporting an unhandled operation.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static bool op_GreaterThanOrEqual([global::System.Runtime.InteropServices.In] [Variant] object ALeft, [global::System.Runtime.InteropServices.In] [Variant] object ARight)
        {
            // Starts as false, so a category with no case below returns false.
            bool result = false;
            int typeCode;
            int nHint;
            TVariantRelationship relationship;
            switch (FindSimpleType(ALeft, ARight, out typeCode, out nHint))
            {
                case TSimpleType.stU64:
                    // The pair was classified as unsigned 64-bit, so bgx does the whole
                    // comparison.
                    result = bgx(ALeft, ARight);
                    break;

                case TSimpleType.stDtm:
                    // Both sides are converted to DateTime and compared directly. If either
                    // conversion throws, the pair is compared with bgw, the same comparer the
                    // double and string cases use.
                    try
                    {
                        result = ToDateTime(ALeft) >= ToDateTime(ARight);
                    }
                    catch (global::System.Exception E)
                    {
                        // A RuntimeWrappedException is unwrapped so that LastException holds the
                        // object that was actually thrown, not the runtime's wrapper. The same
                        // unwrapping appears in the other catch blocks that fall back to another
                        // method.
                        global::Elrevia.Delphi.Units.System.LastException = E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                        result = bgw(ALeft, ARight);
                        // Reset once the fallback has produced a result, so LastException carries
                        // a value only while the fallback runs.
                        global::Elrevia.Delphi.Units.System.LastException = null;
                    }
                    break;

                case TSimpleType.stDbl:
                // Double and string pairs share bgw, so the comparison rule for these categories
                // lives in that one method.
                case TSimpleType.stStr:
                    result = bgw(ALeft, ARight);
                    break;

                case TSimpleType.stDec:
                    result = a307b83e8bdf0d8a(ALeft, ARight);
                    break;

                case TSimpleType.stObj:
                    // Object operands are tried in a fixed order. First a unified relationship.
                    // Then a binary method found by the name op_GreaterThanOrEqual. Then bgw.
                    // Last, the composition of greater-than and equality. Each later step runs
                    // only if the earlier one did not settle the result.
                    if (FindUnifiedCompare(ALeft, ARight, out relationship))
                    {
                        // Only an equal or greater-than relationship gives true; a less-than
                        // relationship or any other value gives false.
                        result = relationship == TVariantRelationship.vrEqual || relationship == TVariantRelationship.vrGreaterThan;
                    }
                    else if (!FindBinaryMethodInvoke(ALeft, ARight, new string[] { string.Intern("op_GreaterThanOrEqual") }, out result))
                    {
                        try
                        {
                            result = bgw(ALeft, ARight);
                        }
                        catch (global::System.Exception E)
                        {
                            global::Elrevia.Delphi.Units.System.LastException = E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                            try
                            {
                                // Built from op_GreaterThan and op_Equality. Because of the
                                // short-circuit OR, equality is evaluated only when greater-than
                                // is false, and an exception from either lands in the inner catch.
                                result = op_GreaterThan(ALeft, ARight) || op_Equality(ALeft, ARight);
                            }
                            catch (global::System.Exception E2)
                            {
                                // Unlike the outer catch, E2 is stored as caught, with no
                                // unwrapping.
                                global::Elrevia.Delphi.Units.System.LastException = E2;
                                // Reports the failure with an interned key and both operands. If
                                // the call returns instead of throwing, the comparison yields
                                // false.
                                UnhandledOperationException(E2, string.Intern("48BB6A4404054F1281880E899B967E31"), ALeft, ARight);
                                result = false;
                                global::Elrevia.Delphi.Units.System.LastException = null;
                            }
                            global::Elrevia.Delphi.Units.System.LastException = null;
                        }
                    }
                    break;

                // The null category depends on NullEqualityRule. With ncrError,
                // VarInvalidNullOpError is raised. With ncrLoose, the result is true only when
                // nHint is 1. Under any other rule the result stays false.
                case TSimpleType.stNul:
                    result = false;
                    if (NullEqualityRule == TNullCompareRule.ncrError)
                        VarInvalidNullOpError(string.Intern("A89E8EB569764E5C95A76CD32CFC9390"));
                    else if (NullEqualityRule == TNullCompareRule.ncrLoose)
                        result = nHint == 1;
                    break;

                case TSimpleType.stBoo:
                    try
                    {
                        // Each boolean is mapped to 1 or 0 before comparing. true >= false gives 1
                        // >= 0, which is true. false >= true gives 0 >= 1, which is false. Equal
                        // booleans give true.
                        result = (ToBoolean(ALeft) ? 1 : 0) >= (ToBoolean(ARight) ? 1 : 0);
                    }
                    catch (global::System.Exception E)
                    {
                        global::Elrevia.Delphi.Units.System.LastException = E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                        // If either side cannot be made boolean, the pair is compared with bgy,
                        // the comparer also used for the 32-bit integer category.
                        result = bgy(ALeft, ARight);
                        global::Elrevia.Delphi.Units.System.LastException = null;
                    }
                    break;

                case TSimpleType.stErr:
                    // An invalid pairing is reported with the typeCode and nHint from
                    // classification. The result is false if the error call returns.
                    VarInvalidOpError(string.Intern("657FDE32004A40E5B5B9E54306C0CD89"), typeCode, nHint);
                    result = false;
                    break;

                case TSimpleType.stEmp:
                    // For the empty category the outcome depends only on the hint: true exactly
                    // when nHint is 0.
                    result = nHint == 0;
                    break;

                case TSimpleType.stI32:
                    result = bgy(ALeft, ARight);
                    break;

                case TSimpleType.stU32:
                    result = bgz(ALeft, ARight);
                    break;

                case TSimpleType.stI64:
                    // Signed 64-bit pairs go to f912e9d2831e88f4, and decimal pairs above go to
                    // a307b83e8bdf0d8a.
                    result = f912e9d2831e88f4(ALeft, ARight);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Each op_Implicit overload into a variant casts its argument to object. Value types are
        /// boxed with their own static type kept, so a short stays a boxed Int16 and is never
        /// widened to int.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] global::System.DBNull AValue)
        {
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] short AValue)
        {
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] int AValue)
        {
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] float AValue)
        {
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] double AValue)
        {
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] global::System.DateTime AValue)
        {
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] string AValue)
        {
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] bool AValue)
        {
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] decimal AValue)
        {
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] sbyte AValue)
        {
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] byte AValue)
        {
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] ushort AValue)
        {
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] uint AValue)
        {
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] long AValue)
        {
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] ulong AValue)
        {
            object result;
            // The ulong is boxed as UInt64, so a value above long.MaxValue keeps its full
            // magnitude inside the variant.
            result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] char AValue)
        {
            // The char is boxed as a Char, not as a one-character string.
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] global::Elrevia.Delphi.Currency AValue)
        {
            // The library Currency value is boxed as that struct type, not converted to decimal or
            // double.
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] global::Elrevia.Delphi.TDateTime AValue)
        {
            object result = (object)AValue;
            return result;
        }

        /// <summary>
        /// A value marked Extended is stored as a boxed double, so the resulting variant cannot be
        /// told apart from one made by the double overload.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object ImplicitFromExtended([global::System.Runtime.InteropServices.In] [global::Elrevia.Delphi.Extended] double AValue)
        {
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] byte[] AValue)
        {
            // The array reference itself is stored, so later writes to the array are seen through
            // the variant.
            object result = (object)AValue;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: Variant]
        public static object op_Implicit([global::System.Runtime.InteropServices.In] global::Elrevia.Delphi.AnsiString AValue)
        {
            object result;
            // The AnsiString's Data is passed through ebj, and the result goes to whichever
            // op_Implicit overload matches ebj's return type.
            result = op_Implicit(global::Elrevia.Delphi.Units.System.ebj(AValue.Data));
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.DBNull ImplicitToDBNull([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            // Each conversion out of a variant calls the To* helper for the target type. Range
            // checks and failure behaviour are whatever that helper does.
            global::System.DBNull result = ToDBNull(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static short ImplicitToInt16([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            short result = ToInt16(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static int ImplicitToInt32([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            int result = ToInt32(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static float ImplicitToSingle([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            float result = ToSingle(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static double ImplicitToDouble([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            double result = ToDouble(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.DateTime ImplicitToDateTime([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            global::System.DateTime result = ToDateTime(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static string ImplicitToString([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            string result = ToString(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static bool ImplicitToBoolean([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            bool result = ToBoolean(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static decimal ImplicitToDecimal([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            decimal result = ToDecimal(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static sbyte ImplicitToSByte([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            sbyte result = ToSByte(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static byte ImplicitToByte([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            byte result = ToByte(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static ushort ImplicitToUInt16([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            ushort result = ToUInt16(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static uint ImplicitToUInt32([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            uint result = ToUInt32(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static long ImplicitToInt64([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            long result = ToInt64(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static ulong ImplicitToUInt64([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            ulong result = ToUInt64(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static char ImplicitToChar([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            char result = ToChar(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::Elrevia.Delphi.Currency ImplicitToCurrency([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            global::Elrevia.Delphi.Currency result = ToCurrency(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::Elrevia.Delphi.TDateTime ImplicitToTDateTime([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            global::Elrevia.Delphi.TDateTime result = ToTDateTime(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        [return: global::Elrevia.Delphi.Extended]
        public static double ImplicitToExtended([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            double result;
            result = ToDouble(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static byte[] ImplicitToBytes([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            byte[] result = ToBytes(AValue);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::Elrevia.Delphi.AnsiString ImplicitToAnsiString([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            global::Elrevia.Delphi.AnsiString result = default(global::Elrevia.Delphi.AnsiString);
            // The variant is first turned into a string by ToString, and ebi then produces the
            // bytes stored in the AnsiString's Data.
            result.Data = global::Elrevia.Delphi.Units.System.ebi(ToString(AValue));
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::Elrevia.Delphi.WordBool ImplicitToWordBool([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            global::Elrevia.Delphi.WordBool result;
            // The boolean is mapped to 0 or 1 and negated, so true becomes (short)-1 and false
            // becomes 0 before the cast to WordBool.
            result = (global::Elrevia.Delphi.WordBool)(short)(-(ToBoolean(AValue) ? 1 : 0));
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::Elrevia.Delphi.LongBool ImplicitToLongBool([global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            global::Elrevia.Delphi.LongBool result;
            // As for WordBool, but at int width: true becomes -1 and false becomes 0.
            result = (global::Elrevia.Delphi.LongBool)(-(ToBoolean(AValue) ? 1 : 0));
            return result;
        }

        [global::Elrevia.Delphi.TMethodAttribute(129u)]
        public void SetItem(int[] AIndices, [global::System.Runtime.InteropServices.In] [Variant] object AValue)
        {
            // Writes the element at the given indices of the wrapped FInstance through set_Items.
            // The number of indices must match what set_Items accepts for that instance.
            set_Items(FInstance, AIndices, AValue);
        }

        [global::Elrevia.Delphi.TMethodAttribute(129u)]
        [return: Variant]
        public object GetItem(params int[] AIndices)
        {
            // Reads through get_Items on FInstance. The params array lets callers pass indices as
            // separate arguments.
            object result = get_Items(FInstance, AIndices);
            return result;
        }

        [return: Variant]
        private static object ConvertToType2([global::System.Runtime.InteropServices.In] [Variant] object value, [global::System.Runtime.InteropServices.In] global::System.Type targetType)
        {
            object result;
            // A string value is rejected. VarTypeCastError receives the value's VarType and the
            // target type's VarType, and the result is Unassigned if that call returns.
            if (value is string)
            {
                VarTypeCastError(VarType(value), VarType(targetType));
                result = Unassigned();
            }
            else
            {
                // Any other value is copied as a string first and then from that string to the
                // target type, so the value reaches the target through its string form.
                result = CopyAsSystemType(value, typeof(string), false);
                result = CopyAsSystemType(result, targetType, false);
            }
            return result;
        }

        [return: Variant]
        private static object NegateOrBoolean([global::System.Runtime.InteropServices.In] [Variant] object value)
        {
            double dVal = default(double);
            object result;
            try
            {
                // The negated value is assigned inside the condition. A NaN or infinite result
                // throws OverflowException through the throw expression, so only a finite double
                // is ever boxed, and a non-finite one drops to the boolean fallback.
                result = op_Implicit(!double.IsNaN(dVal = -ToDouble(value)) && !double.IsInfinity(dVal)
                                                        ? dVal
                                                        : throw new global::System.OverflowException());
            }
            catch (global::System.Exception E)
            {
                global::Elrevia.Delphi.Units.System.LastException = E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                try
                {
                    // The fallback treats the value as a boolean. It negates BooleanAsInteger with
                    // overflow checking, then narrows the result to byte before boxing.
                    result = op_Implicit((byte)checked(-BooleanAsInteger(ToBoolean(value))));
                }
                catch (global::System.Exception E2)
                {
                    global::Elrevia.Delphi.Units.System.LastException = E2;
                    // When both the double and the boolean routes fail, the second exception is
                    // reported with the value and the result is Unassigned.
                    UnhandledOperationException(E2, string.Intern("57C283E0F7D34E59AD876DA734B23C42"), value);
                    result = Unassigned();
                    global::Elrevia.Delphi.Units.System.LastException = null;
                }
                global::Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }

        [return: Variant]
        private static object NegateInteger([global::System.Runtime.InteropServices.In] [Variant] object value)
        {
            double dVal = default(double);
            object result;
            // A value above long.MaxValue cannot pass through ToInt64, so it is negated as a
            // double instead. For example, 2^63 becomes -9.223372036854776E18 as a double.
            if (op_GreaterThan(value, op_Implicit(long.MaxValue)))
                result = op_Implicit(!double.IsNaN(dVal = -ToDouble(value)) && !double.IsInfinity(dVal)
                                                        ? dVal
                                                        : throw new global::System.OverflowException());
            else
                result = op_Implicit(checked(-ToInt64(value)));
            return result;
        }

        [return: Variant]
        private static object Concatenate([global::System.Runtime.InteropServices.In] [Variant] object left, [global::System.Runtime.InteropServices.In] [Variant] object right)
        {
            object result;
            try
            {
                // Both operands are converted with ToString and joined left then right, so the
                // result is always a boxed string when no exception occurs.
                result = op_Implicit(string.Concat(ToString(left), ToString(right)));
            }
            catch (global::System.Exception E)
            {
                global::Elrevia.Delphi.Units.System.LastException = E;
                // A failed string conversion is reported with both operands and yields Unassigned.
                UnhandledOperationException(E, string.Intern("AF84DB6610F44067830FCFB2C91D0A1A"), left, right);
                result = Unassigned();
                global::Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }

        [return: Variant]
        private static object AddDoubleOrConcatenate([global::System.Runtime.InteropServices.In] [Variant] object left, [global::System.Runtime.InteropServices.In] [Variant] object right)
        {
            double v = default(double);
            object result;
            try
            {
                // This is the final numeric attempt in the addition chain. A non-finite sum is
                // turned into OverflowException so that it lands in the catch below.
                result = op_Implicit(!double.IsNaN(v = ToDouble(left) + ToDouble(right)) && !double.IsInfinity(v)
                                                        ? v
                                                        : throw new global::System.OverflowException());
            }
            catch (global::System.Exception E)
            {
                global::Elrevia.Delphi.Units.System.LastException = E;
                int leftType = VarType(left);
                int rightType;
                // After a failed double addition, the pair is concatenated when either side's
                // VarType is 8 or 22. Because of the short-circuit OR, VarType(right) is evaluated
                // only when the left type matches neither value. If rightType is never assigned,
                // it is also never read.
                if (leftType == 8 || leftType == 22 || (rightType = VarType(right)) == 8 || rightType == 22)
                    result = Concatenate(left, right);
                else
                {
                    // If neither side has one of those types, the failure is reported and the sum
                    // is Unassigned.
                    UnhandledOperationException(E, string.Intern("F060D5DA208F45A7B130073A83CA602E"), left, right);
                    result = Unassigned();
                }
                global::Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }

        [return: Variant]
        private static object AddDecimal([global::System.Runtime.InteropServices.In] [Variant] object left, [global::System.Runtime.InteropServices.In] [Variant] object right)
        {
            object result;
            try
            {
                // C# decimal addition always checks for overflow. A result beyond decimal's range,
                // or a failed conversion, falls through to the double-or-concatenate step.
                result = op_Implicit(ToDecimal(left) + ToDecimal(right));
            }
            catch (global::System.Exception E)
            {
                global::Elrevia.Delphi.Units.System.LastException = E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                result = AddDoubleOrConcatenate(left, right);
                global::Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }

        [return: Variant]
        private static object AddInt64([global::System.Runtime.InteropServices.In] [Variant] object left, [global::System.Runtime.InteropServices.In] [Variant] object right)
        {
            object result;
            try
            {
                // Checked addition: long.MaxValue + 1 throws, and AddDecimal then returns
                // 9223372036854775808 as a boxed decimal.
                result = op_Implicit(checked(ToInt64(left) + ToInt64(right)));
            }
            catch (global::System.Exception E)
            {
                global::Elrevia.Delphi.Units.System.LastException = E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                result = AddDecimal(left, right);
                global::Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }

        [return: Variant]
        private static object AddUInt64([global::System.Runtime.InteropServices.In] [Variant] object left, [global::System.Runtime.InteropServices.In] [Variant] object right)
        {
            object result;
            try
            {
                // Any exception, including a checked overflow such as ulong.MaxValue + 1, moves
                // the sum to AddDecimal, which can hold it exactly.
                result = op_Implicit(checked(ToUInt64(left) + ToUInt64(right)));
            }
            catch (global::System.Exception E)
            {
                global::Elrevia.Delphi.Units.System.LastException = E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                result = AddDecimal(left, right);
                global::Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }

        [return: Variant]
        private static object AddInt32([global::System.Runtime.InteropServices.In] [Variant] object left, [global::System.Runtime.InteropServices.In] [Variant] object right)
        {
            object result;
            try
            {
                // Checked addition: int.MaxValue + 1 throws, and AddInt64 then returns 2147483648
                // as a boxed long. The result is widened only as far as the sum needs.
                result = op_Implicit(checked(ToInt32(left) + ToInt32(right)));
            }
            catch (global::System.Exception E)
            {
                global::Elrevia.Delphi.Units.System.LastException = E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                result = AddInt64(left, right);
                global::Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }

        [return: Variant]
        private static object AddUInt32([global::System.Runtime.InteropServices.In] [Variant] object left, [global::System.Runtime.InteropServices.In] [Variant] object right)
        {
            object result;
            try
            {
                // On failure the unsigned chain continues at 64 bits and then at decimal, skipping
                // the signed long step.
                result = op_Implicit(checked(ToUInt32(left) + ToUInt32(right)));
            }
            catch (global::System.Exception E)
            {
                global::Elrevia.Delphi.Units.System.LastException = E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                result = AddUInt64(left, right);
                global::Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }

        [return: Variant]
        private static object SubtractDouble([global::System.Runtime.InteropServices.In] [Variant] object left, [global::System.Runtime.InteropServices.In] [Variant] object right)
        {
            double v = default(double);
            object result;
            try
            {
                // Last step of the subtraction chain. Unlike addition there is no concatenation
                // fallback, so any failure is reported and the result is Unassigned.
                result = op_Implicit(!double.IsNaN(v = ToDouble(left) - ToDouble(right)) && !double.IsInfinity(v)
                                                        ? v
                                                        : throw new global::System.OverflowException());
            }
            catch (global::System.Exception E)
            {
                global::Elrevia.Delphi.Units.System.LastException = E;
                UnhandledOperationException(E, string.Intern("AAF7785B863448C3988B3F32260D8F7B"), left, right);
                result = Unassigned();
                global::Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }

        [return: Variant]
        private static object SubtractDecimal([global::System.Runtime.InteropServices.In] [Variant] object left, [global::System.Runtime.InteropServices.In] [Variant] object right)
        {
            object result;
            try
            {
                // Decimal subtraction is always overflow-checked. On failure the pair is retried
                // as doubles.
                result = op_Implicit(ToDecimal(left) - ToDecimal(right));
            }
            catch (global::System.Exception E)
            {
                global::Elrevia.Delphi.Units.System.LastException = E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                result = SubtractDouble(left, right);
                global::Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }

        [return: Variant]
        private static object SubtractInt64([global::System.Runtime.InteropServices.In] [Variant] object left, [global::System.Runtime.InteropServices.In] [Variant] object right)
        {
            object result;
            try
            {
                // Checked subtraction: long.MinValue - 1 throws and is retried by SubtractDecimal,
                // giving -9223372036854775809 as a decimal.
                result = op_Implicit(checked(ToInt64(left) - ToInt64(right)));
            }
            catch (global::System.Exception E)
            {
                global::Elrevia.Delphi.Units.System.LastException = E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                result = SubtractDecimal(left, right);
                global::Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }

        [return: Variant]
        private static object SubtractUInt64([global::System.Runtime.InteropServices.In] [Variant] object left, [global::System.Runtime.InteropServices.In] [Variant] object right)
        {
            object result;
            try
            {
                // Unsigned subtraction that would go below zero overflows under checked
                // arithmetic. For example, 1 - 2 throws, and SubtractDecimal then returns -1, a
                // signed decimal.
                result = op_Implicit(checked(ToUInt64(left) - ToUInt64(right)));
            }
            catch (global::System.Exception E)
            {
                global::Elrevia.Delphi.Units.System.LastException = E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                result = SubtractDecimal(left, right);
                global::Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }

        [return: Variant]
        private static object SubtractInt32([global::System.Runtime.InteropServices.In] [Variant] object left, [global::System.Runtime.InteropServices.In] [Variant] object right)
        {
            object result;
            try
            {
                // A difference outside the int range, such as int.MinValue - 1, is retried at 64
                // bits.
                result = op_Implicit(checked(ToInt32(left) - ToInt32(right)));
            }
            catch (global::System.Exception E)
            {
                global::Elrevia.Delphi.Units.System.LastException = E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                result = SubtractInt64(left, right);
                global::Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }

        [return: Variant]
        private static object SubtractUInt32([global::System.Runtime.InteropServices.In] [Variant] object left, [global::System.Runtime.InteropServices.In] [Variant] object right)
        {
            object result;
            try
            {
                // For example, 3u - 5u throws here. The SubtractUInt64 retry throws as well, and
                // SubtractDecimal finally yields -2.
                result = op_Implicit(checked(ToUInt32(left) - ToUInt32(right)));
            }
            catch (global::System.Exception E)
            {
                global::Elrevia.Delphi.Units.System.LastException = E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                result = SubtractUInt64(left, right);
                global::Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }

        [return: Variant]
        private static object MultiplyDouble([global::System.Runtime.InteropServices.In] [Variant] object left, [global::System.Runtime.InteropServices.In] [Variant] object right)
        {
            double v = default(double);
            object result;
            try
            {
                // Only the double form of multiplication is shown. A NaN or infinite product is
                // turned into OverflowException and reported, and the result is then Unassigned.
                result = op_Implicit(!double.IsNaN(v = ToDouble(left) * ToDouble(right)) && !double.IsInfinity(v)
                                                        ? v
                                                        : throw new global::System.OverflowException());
            }
            catch (global::System.Exception E)
            {
                global::Elrevia.Delphi.Units.System.LastException = E;
                UnhandledOperationException(E, string.Intern("45D315B5F3BE47A0882657F9589D4AA0"), left, right);
                result = Unassigned();
                global::Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
    }
}
