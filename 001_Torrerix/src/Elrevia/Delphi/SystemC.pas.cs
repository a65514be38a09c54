/*
 * Implements a fixed-point money value held as a 64-bit integer count of ten-thousandths, so
 * 1.2345 is stored as 12345. Conversions in from double, decimal, strings, bytes and arbitrary
 * objects reduce to that scaled integer, mostly via decimal.ToOACurrency, and conversions out
 * divide by the scale again. Arithmetic operators work on the raw integers in checked arithmetic,
 * so overflow throws rather than wraps, and comparisons compare the raw integers directly.
 * Conversions that catch an exception store it in Units.System.LastException while they handle the
 * failure and clear it afterwards. The IConvertible members let Convert and similar APIs turn a
 * value into primitive types, with range checks on the narrower integers.
 */
using Elrevia.Delphi.Units;
using System;
using System.Data;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace Elrevia.Delphi
{
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public partial struct Currency  : IFormattable, IComparable, IConvertible
    {
        /// <summary>
        /// Raw value scaled by FScale: the amount times 10000, so -2.5 is held as -25000. Every
        /// operator and conversion reads or writes only this field.
        /// </summary>
        private long FValue;
        /// <summary>
        /// Together with FMaxValue, the raw extremes returned by MinValue and MaxValue; as amounts
        /// they are -922337203685477.5808 and 922337203685477.5807.
        /// </summary>
        private static long FMinValue;
        private static long FMaxValue;
        /// <summary>
        /// Raw units per whole unit, giving four fractional decimal digits; the multiplications and
        /// divisions by it throughout are what convert between amounts and raw values.
        /// </summary>
        private static long FScale;
        static Currency()
        {
            // Forces the Units.System type initializer to run before the static fields below are
            // set and before any method here calls into that class.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            FMinValue = long.MinValue;
            FMaxValue = long.MaxValue;
            FScale = 10000L;
        }
        
        public Currency([In] double Value)
        {
            // Assigned before the try because a struct constructor must set every field on all
            // paths, including the one through the catch block.
            this.FValue = 0L;
            try 
            {
                // Scales in double arithmetic and hands the product to dxm, whose result becomes
                // the raw value; for 1.5 the product passed is 15000.0.
                this.FValue = Elrevia.Delphi.Units.System.dxm(Value * (double) FScale);
            }
            catch (Exception E)
            {
                // A RuntimeWrappedException wraps a thrown object that is not an Exception, so the
                // wrapped object is unpacked before it is stored.
                object LastError = E is RuntimeWrappedException ? ((RuntimeWrappedException) E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = LastError;
                Elrevia.Delphi.Units.System.OverflowError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Delphi.Units.System), string.Intern("Floating point value, too large to be converted to Currency")));
                // LastException is set only around the OverflowError call and reset afterwards.
                Elrevia.Delphi.Units.System.LastException = null;
            }
        }
        
        public Currency([In] decimal Value)
        {
            // decimal.ToOACurrency scales by 10000 and throws OverflowException when the result
            // does not fit the 64-bit field.
            this.FValue = decimal.ToOACurrency(Value);
        }
        
        public override string ToString()
        {
            string result = this.ToString(this.GeneralFormatString(), null);
            return result;
        }
        
        /// <summary>
        /// Zero formats as "0"; any other value gets digit grouping and up to four decimals without
        /// trailing zeros, so 1234.5 with an invariant provider gives "1,234.5".
        /// </summary>
        public string GeneralFormatString()
        {
            string result;
            if (this.FValue == 0L)
            {
                result = string.Intern("0.####");
            }
            else
            {
                result = string.Intern("#,##0.####");
            }
            return result;
        }
        
        public static Currency Parse([In] string AValue)
        {
            Currency result = default(Currency);
            // Parses as decimal with the current culture and default styles; a malformed string
            // throws FormatException and an out-of-range value throws OverflowException.
            result.FValue = decimal.ToOACurrency(decimal.Parse(AValue));
            return result;
        }
        
        public static Currency Parse([In] string AValue, IFormatProvider AProvider)
        {
            Currency result = default(Currency);
            result.FValue = decimal.ToOACurrency(decimal.Parse(AValue, AProvider));
            return result;
        }
        
        public static Currency Parse([In] string AValue, NumberStyles AStyle)
        {
            Currency result = default(Currency);
            result.FValue = decimal.ToOACurrency(decimal.Parse(AValue, AStyle));
            return result;
        }
        
        public static Currency Parse([In] string AValue, NumberStyles AStyle, IFormatProvider AProvider)
        {
            Currency result = default(Currency);
            result.FValue = decimal.ToOACurrency(decimal.Parse(AValue, AStyle, AProvider));
            return result;
        }
        
        public static bool TryParse([In] string AValue, NumberStyles AStyle, IFormatProvider AProvider, out Currency AResult)
        {
            bool result;
            // AResult starts at zero, so it is zero whenever false is returned.
            AResult = default(Currency);
            try 
            {
                AResult.FValue = decimal.ToOACurrency(decimal.Parse(AValue, AStyle, AProvider));
                result = true;
            }
            catch (Exception E)
            {
                object LastError = E is RuntimeWrappedException ? ((RuntimeWrappedException) E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = LastError;
                result = false;
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        public static Currency MinValue()
        {
            Currency result;
            result.FValue = FMinValue;
            return result;
        }
        
        public static Currency MaxValue()
        {
            Currency result;
            result.FValue = FMaxValue;
            return result;
        }
        
        /// <summary>
        /// Treats the argument as an already scaled raw value, so FromOACurrency(15000) is 1.5;
        /// ToOACurrency below is its exact inverse.
        /// </summary>
        public static Currency FromOACurrency([In] long Value)
        {
            Currency result;
            result.FValue = Value;
            return result;
        }
        
        public long ToOACurrency()
        {
            long result = this.FValue;
            return result;
        }
        
        /// <summary>
        /// Reads the first eight bytes in the machine's byte order, the layout ToBytes produces;
        /// later bytes are ignored and shorter arrays throw from BitConverter.
        /// </summary>
        public static Currency FromBytes([In] byte[] AValue)
        {
            Currency result;
            result.FValue = System.BitConverter.ToInt64(AValue, 0);
            return result;
        }
        
        public static byte[] ToBytes([In] Currency Value)
        {
            byte[] result = System.BitConverter.GetBytes(Value.FValue);
            return result;
        }
        
        /// <summary>
        /// Checks the argument's runtime type in a fixed order: null gives zero, Currency copies
        /// the raw field, decimal is scaled, bool maps to -1 or 0, and anything else is turned into
        /// a string and parsed, falling back to Convert.ToDecimal if parsing throws.
        /// </summary>
        public static Currency FromObject(object AObject)
        {
            Currency result = default(Currency);
            if (AObject == null)
            {
                result.FValue = 0L;
            }
            else if (AObject is Currency)
            {
                result.FValue = ((Currency) AObject).FValue;
            }
            else if (AObject is decimal)
            {
                result.FValue = decimal.ToOACurrency((decimal) AObject);
            }
            else if (AObject is bool)
            {
                if ((bool) AObject)
                {
                    // True becomes -1.0000, raw -10000, the negated scale.
                    result.FValue = checked(0L - FScale);
                }
                else
                {
                    result.FValue = 0L;
                }
            }
            else
            {
                try 
                {
                    // Convert.ToString and Parse both use the current culture, so a double 2.5
                    // goes through "2.5" to raw 25000.
                    result = Parse(System.Convert.ToString(AObject));
                }
                catch (Exception E)
                {
                    object LastError = E is RuntimeWrappedException ? ((RuntimeWrappedException) E).WrappedException : E;
                    Elrevia.Delphi.Units.System.LastException = LastError;
                    // Fallback for objects whose string form does not parse; an exception thrown
                    // here propagates before the reset on the next line runs.
                    result.FValue = decimal.ToOACurrency(System.Convert.ToDecimal(AObject));
                    Elrevia.Delphi.Units.System.LastException = null;
                }
            }
            
            return result;
        }
        
        [SpecialName()]
        public static long op_Trunc([In] Currency Value)
        {
            // Integer division truncates toward zero, so -1.5 (raw -15000) gives -1.
            long result = Value.FValue / FScale;
            return result;
        }
        
        [SpecialName()]
        public static long op_Round([In] Currency Value)
        {
            // Math.Round defaults to rounding halves to even, so 2.5 gives 2 and 3.5 gives 4.
            long result = checked((long) System.Math.Round((double) Value.FValue / (double) FScale));
            return result;
        }
        
        public static Currency operator -([In] Currency Value)
        {
            Currency result;
            // Checked because negating long.MinValue, the raw MinValue, cannot be represented; it
            // throws OverflowException instead.
            result.FValue = checked(0L - Value.FValue);
            return result;
        }
        
        public static Currency operator +([In] Currency Value)
        {
            Currency result;
            result.FValue = Value.FValue;
            return result;
        }
        
        public static Currency operator ++([In] Currency Value)
        {
            Currency result;
            // Adds one whole unit, that is FScale raw units, not a single raw unit.
            result.FValue = checked(Value.FValue + FScale);
            return result;
        }
        
        public static Currency operator --([In] Currency Value)
        {
            Currency result;
            result.FValue = checked(Value.FValue - FScale);
            return result;
        }
        
        public static Currency operator +([In] Currency Left, [In] Currency Right)
        {
            Currency result;
            // Raw values share the same scale, so they add directly; checked so overflow throws.
            result.FValue = checked(Left.FValue + Right.FValue);
            return result;
        }
        
        public static Currency operator -([In] Currency Left, [In] Currency Right)
        {
            Currency result;
            result.FValue = checked(Left.FValue - Right.FValue);
            return result;
        }
        
        public static Currency operator *([In] Currency Left, [In] Currency Right)
        {
            Currency result;
            // The raw product carries the scale twice, so it is divided once by FScale; decimal
            // holds products far beyond the long range, and the cast to long truncates any
            // fraction. For 1.5 * 2: 15000 * 20000 = 300000000, / 10000 = 30000, which is 3.0.
            result.FValue = checked((long) ((decimal) Left.FValue * Right.FValue / FScale));
            return result;
        }
        
        public static double operator /([In] Currency Left, [In] Currency Right)
        {
            // The scales cancel, so the raw ratio is the quotient: 3.0 / 1.5 gives 30000 / 15000 =
            // 2.0. A zero divisor yields NaN or an infinity, which is turned into
            // OverflowException.
            double result = (double) Left.FValue / (double) Right.FValue;
            if (double.IsNaN(result) || double.IsInfinity(result))
            {
                throw new OverflowException();
            }
            return result;
        }
        
        public static double operator %([In] Currency Left, [In] Currency Right)
        {
            // Takes the remainder of the raw values and unscales it: 7.5 % 2 is 75000 % 20000 =
            // 15000, giving 1.5. A zero right operand throws DivideByZeroException from the long
            // remainder.
            double result = (double) (Left.FValue % Right.FValue) / (double) FScale;
            return result;
        }
        
        public static bool operator ==([In] Currency Left, [In] Currency Right)
        {
            bool equiv = Left.FValue == Right.FValue;
            return equiv;
        }
        
        public static bool operator !=([In] Currency Left, [In] Currency Right)
        {
            bool neq = !(Left.FValue == Right.FValue);
            return neq;
        }
        
        public static bool operator <([In] Currency Left, [In] Currency Right)
        {
            bool lt = Left.FValue < Right.FValue;
            return lt;
        }
        
        public static bool operator <=([In] Currency Left, [In] Currency Right)
        {
            bool le = Left.FValue <= Right.FValue;
            return le;
        }
        
        public static bool operator >([In] Currency Left, [In] Currency Right)
        {
            bool gt = Left.FValue > Right.FValue;
            return gt;
        }
        
        public static bool operator >=([In] Currency Left, [In] Currency Right)
        {
            bool ge = Left.FValue >= Right.FValue;
            return ge;
        }
        
        public static implicit operator Currency([In] int Value)
        {
            Currency result;
            // The int is widened to long before multiplying, so only the long overload below can
            // overflow, for magnitudes above about 9.2e14.
            result.FValue = checked(Value * FScale);
            return result;
        }
        
        public static implicit operator Currency([In] long Value)
        {
            Currency result;
            result.FValue = checked(Value * FScale);
            return result;
        }
        
        public static implicit operator Currency([In] double Value)
        {
            Currency result = default(Currency);
            try 
            {
                // Unlike the double constructor, this scales through decimal, so NaN, infinities
                // and values beyond the decimal range throw in the cast and reach the catch block
                // before dxm is called.
                result.FValue = Elrevia.Delphi.Units.System.dxm((double) ((decimal) Value * FScale));
            }
            catch (Exception E)
            {
                object LastError = E is RuntimeWrappedException ? ((RuntimeWrappedException) E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = LastError;
                Elrevia.Delphi.Units.System.OverflowError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Delphi.Units.System), string.Intern("Floating point value, too large to be converted to Currency")));
                Elrevia.Delphi.Units.System.LastException = null;
            }
            
            return result;
        }
        
        public static implicit operator double([In] Currency Value)
        {
            // Plain division; raw values above 2^53 cannot all be held exactly in a double, so
            // very large amounts lose their last digits.
            double result = (double) Value.FValue / (double) FScale;
            return result;
        }
        
        public static implicit operator Currency([In] decimal Value)
        {
            Currency result;
            result.FValue = decimal.ToOACurrency(Value);
            return result;
        }
        
        public static implicit operator decimal([In] Currency Value)
        {
            // decimal.FromOACurrency divides by 10000 exactly, so this direction keeps every
            // digit.
            decimal result = decimal.FromOACurrency(Value.FValue);
            return result;
        }
        
        public string ToString(string AFormat, IFormatProvider AProvider)
        {
            // Formats through decimal, so standard and custom decimal format strings and the
            // provider's separators apply; a null provider means the current culture.
            string result = decimal.FromOACurrency(this.FValue).ToString(AFormat, AProvider);
            return result;
        }
        
        public TypeCode GetTypeCode()
        {
            // Reported as Object because there is no TypeCode for this type, so Convert dispatches
            // to the IConvertible members below.
            TypeCode result = TypeCode.Object;
            return result;
        }
        
        public short ToInt16(IFormatProvider AProvider)
        {
            // Truncates to whole units first. Adding 32768 maps the valid range -32768..32767 onto
            // 0..65535, and the ulong cast turns any negative sum into a huge number, so one
            // unsigned comparison checks both bounds: 40000 gives 72768 and -40000 gives a
            // negative sum, and both throw.
            long n = this.FValue / FScale;
            if (((ulong) (n + 32768L)) > 65535uL)
            {
                throw (Exception) Elrevia.Delphi.Units.System.dza();
            }
            return (short) n;
        }
        
        public int ToInt32(IFormatProvider AProvider)
        {
            // Same single-comparison bounds check as ToInt16, shifted by 2^31 for the int range.
            long n = this.FValue / FScale;
            if (((ulong) (n + 2147483648L)) > 4294967295uL)
            {
                throw (Exception) Elrevia.Delphi.Units.System.dza();
            }
            return (int) n;
        }
        
        public float ToSingle(IFormatProvider AProvider)
        {
            float result = (float) ((double) this.FValue / (double) FScale);
            return result;
        }
        
        public double ToDouble(IFormatProvider AProvider)
        {
            double result = (double) this.FValue / (double) FScale;
            return result;
        }
        
        public DateTime ToDateTime(IFormatProvider AProvider)
        {
            // The amount in units is read as an OLE Automation date counted in days, with the
            // fraction as time of day; out-of-range values throw ArgumentException from
            // DateTime.FromOADate.
            DateTime result = DateTime.FromOADate(this.ToDouble(AProvider));
            return result;
        }
        
        public bool ToBoolean(IFormatProvider AProvider)
        {
            // Any nonzero raw value, even 0.0001, is true.
            bool result = !(this.FValue == 0L);
            return result;
        }
        
        public decimal ToDecimal(IFormatProvider AProvider)
        {
            decimal result = decimal.FromOACurrency(this.FValue);
            return result;
        }
        
        public sbyte ToSByte(IFormatProvider AProvider)
        {
            long n = this.FValue / FScale;
            // Adding 128 maps -128..127 onto 0..255 for one unsigned comparison.
            if (((ulong) (n + 128L)) > 255uL)
            {
                throw (Exception) Elrevia.Delphi.Units.System.dza();
            }
            return (sbyte) n;
        }
        
        public byte ToByte(IFormatProvider AProvider)
        {
            long n = this.FValue / FScale;
            // Casting to ulong makes every negative count huge, so this one test rejects negatives
            // as well as values above 255; the UInt16 and UInt32 checks below work the same way.
            if (((ulong) n) > 255uL)
            {
                throw (Exception) Elrevia.Delphi.Units.System.dza();
            }
            return (byte) n;
        }
        
        public ushort ToUInt16(IFormatProvider AProvider)
        {
            long n = this.FValue / FScale;
            if (((ulong) n) > 65535uL)
            {
                throw (Exception) Elrevia.Delphi.Units.System.dza();
            }
            return (ushort) n;
        }
        
        public uint ToUInt32(IFormatProvider AProvider)
        {
            long n = this.FValue / FScale;
            if (((ulong) n) > 4294967295uL)
            {
                throw (Exception) Elrevia.Delphi.Units.System.dza();
            }
            return (uint) n;
        }
        
        public long ToInt64(IFormatProvider AProvider)
        {
            // No range check is needed because any long divided by 10000 fits in a long.
            long result = this.FValue / FScale;
            return result;
        }
        
        public ulong ToUInt64(IFormatProvider AProvider)
        {
            long n = this.FValue / FScale;
            // Rejects exactly the negative counts, since every nonnegative long is at most
            // long.MaxValue.
            if (((ulong) n) > 9223372036854775807uL)
            {
                throw (Exception) Elrevia.Delphi.Units.System.dza();
            }
            return (ulong) n;
        }
        
        public string ToString(IFormatProvider AProvider)
        {
            string result = this.ToString(this.GeneralFormatString(), AProvider);
            return result;
        }
        
        public char ToChar(IFormatProvider AProvider)
        {
            // First character of the general-format string, so 12.5 gives '1' and a negative value
            // gives the first character of the provider's negative sign.
            char result = this.ToString(AProvider)[0];
            return result;
        }
        
        public object ToType(System.Type AType, IFormatProvider AProvider)
        {
            object result;
            if (object.Equals(AType, typeof(Currency)))
            {
                // A boxed copy of this value is returned unchanged when Currency itself is
                // requested.
                result = this;
            }
            else
            {
                TypeCode code = System.Type.GetTypeCode(AType);
                // Type.GetTypeCode returns Empty for a null type, which yields null here.
                if (code == TypeCode.Empty)
                {
                    result = null;
                }
                else
                {
                    // Every other target is reached through the amount as a double, so
                    // Convert.ChangeType applies its own rounding and range rules; converting to
                    // int rounds rather than truncating as ToInt32 above does.
                    object value = (double) this.FValue / (double) FScale;
                    result = System.Convert.ChangeType(value, AType, AProvider);
                }
                
            }
            
            return result;
        }
    }
}
