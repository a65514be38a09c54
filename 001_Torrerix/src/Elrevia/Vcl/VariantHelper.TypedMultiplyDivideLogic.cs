/*
 * Carries out Variant multiplication, real division, integer division, remainder, complement, And,
 * Or, Xor and left shift by first trying a narrow typed operation and, when it throws, retrying
 * the same operands through a wider or different conversion. Each method converts its operands
 * with a To... helper, wraps the result with op_Implicit, and calls the next method of its chain
 * from its catch block; for example, MultiplyInt32 goes on to Int64, then decimal, then
 * MultiplyDouble. The last method of a chain passes the exception and the operands to
 * UnhandledOperationException and returns Unassigned(). While a fallback runs, the caught
 * exception is held in the shared LastException, which is reset to null when the fallback returns.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Provides methods that simulate the behavior of a Variant in VB: arithmetic with types exceeding the supported
    /// range of a given Variant yield the next more specific Variant type.
    /// </summary>
    public partial class VariantHelper : TClassHelperBase
    {
        /// <summary>
        /// Multiplies both operands as decimal. Decimal arithmetic always throws OverflowException
        /// when the product leaves decimal range, and the catch then hands the operands to
        /// MultiplyDouble. This is the step reached after the Int64 or UInt64 multiply fails.
        /// </summary>
        [return: Variant]
        private static object MultiplyDecimal([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                // Example: 2^32 * 2^32 = 18446744073709551616 fits in decimal, so the Int64 chain
                // ends here for that product.
                result = op_Implicit(ToDecimal(L) * ToDecimal(R));
            }
            catch (Exception E)
            {
                // A RuntimeWrappedException carries a thrown object that does not derive from
                // Exception; unwrapping it stores the object actually thrown rather than the
                // wrapper.
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                // LastException holds the failure only while the fallback runs. A nested fallback
                // overwrites it with its own exception and sets it to null before returning.
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = MultiplyDouble(L, R);
                // Reset after the fallback returns, so LastException is null once this method
                // returns normally.
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Signed 64-bit multiply whose failures continue in decimal.
        /// </summary>
        [return: Variant]
        private static object MultiplyInt64([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                // checked makes a product outside Int64 throw OverflowException instead of
                // wrapping around, which is what triggers the decimal retry.
                result = op_Implicit(checked(ToInt64(L) * ToInt64(R)));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                // The original operands, not any partial result, are passed on.
                result = MultiplyDecimal(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Unsigned 64-bit multiply. Any exception, from the conversions or from the checked
        /// product, sends both operands to MultiplyDecimal rather than to a signed step.
        /// </summary>
        [return: Variant]
        private static object MultiplyUInt64([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                // A product above 18446744073709551615 throws here instead of wrapping around.
                result = op_Implicit(checked(ToUInt64(L) * ToUInt64(R)));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = MultiplyDecimal(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Entry of the signed multiply chain. Example: 65536 * 65536 = 4294967296 overflows Int32
        /// under checked, so MultiplyInt64 recomputes it and returns an Int64 Variant. Products
        /// that fit stay Int32.
        /// </summary>
        [return: Variant]
        private static object MultiplyInt32([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(checked(ToInt32(L) * ToInt32(R)));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = MultiplyInt64(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Entry of the unsigned multiply chain. Example: 65536 * 65536 overflows uint, so
        /// MultiplyUInt64 returns 4294967296 as UInt64. From there the chain continues with decimal
        /// and double and never passes through the signed Int64 step.
        /// </summary>
        [return: Variant]
        private static object MultiplyUInt32([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(checked(ToUInt32(L) * ToUInt32(R)));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = MultiplyUInt64(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Last step of the real-division chains. A zero divisor is reported through
        /// VarDivideByZeroError before dividing, and a NaN or infinite quotient is turned into
        /// OverflowException, so this method does not return a non-finite double. Any exception is
        /// handed with both operands to UnhandledOperationException.
        /// </summary>
        [return: Variant]
        private static object DivideDoubleFinite([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                // The divisor is converted first so that the zero check happens before L is
                // touched.
                double r = ToDouble(R);
                // r is a double compared with the float literal 0f, which is widened; both 0.0 and
                // -0.0 match.
                if (r == 0f)
                {
                    VarDivideByZeroError();
                }
                // Example: 1e308 / 1e-10 is infinite in double and is rejected by the next check.
                double val = ToDouble(L) / r;
                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    // Caught just below, so a non-finite quotient ends in the same report as a
                    // failed conversion.
                    throw new OverflowException();
                }
                result = op_Implicit(val);
            }
            catch (Exception E)
            {
                Elrevia.Delphi.Units.System.LastException = E;
                System.Exception E2 = E;
                // The interned string returned by StringDecryptor is the label passed to the
                // report along with both operands.
                UnhandledOperationException(E2, string.Intern(StringDecryptor.DecryptString("", 270662824)), L, R);
                // After the report, callers receive Unassigned() rather than a number.
                result = Unassigned();
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Real division in decimal. A zero divisor raises DivideByZeroException and a quotient
        /// beyond decimal range raises OverflowException. Both send the operands on to
        /// DivideDoubleFinite, where the zero divisor is reported.
        /// </summary>
        [return: Variant]
        private static object DivideDecimal([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToDecimal(L) / ToDecimal(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = DivideDoubleFinite(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Real division of Int64 operands, done in double, so 7 / 2 yields 3.5, not 3.
        /// </summary>
        [return: Variant]
        private static object DivideInt64AsDouble([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                // Operands above 2^53 in magnitude are rounded to the nearest double before
                // dividing.
                double val = (double)ToInt64(L) / (double)ToInt64(R);
                // A zero divisor gives infinity, or NaN for 0 / 0, instead of an exception. This
                // check is what moves those cases on to DivideDecimal.
                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    throw new OverflowException();
                }
                result = op_Implicit(val);
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = DivideDecimal(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Unsigned 64-bit real division in double. Any exception, including the non-finite check,
        /// goes to DivideDecimal.
        /// </summary>
        [return: Variant]
        private static object DivideUInt64AsDouble([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                double val = (double)ToUInt64(L) / (double)ToUInt64(R);
                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    throw new OverflowException();
                }
                result = op_Implicit(val);
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = DivideDecimal(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Entry of the signed real-division chain: Int32, then Int64, decimal and double. Trace
        /// for 1 / 0: here 1.0 / 0.0 is infinity and throws; DivideInt64AsDouble does the same;
        /// DivideDecimal throws DivideByZeroException; DivideDoubleFinite then calls
        /// VarDivideByZeroError.
        /// </summary>
        [return: Variant]
        private static object DivideInt32AsDouble([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                double val = (double)ToInt32(L) / (double)ToInt32(R);
                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    throw new OverflowException();
                }
                result = op_Implicit(val);
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = DivideInt64AsDouble(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Entry of the unsigned real-division chain. Failures go to DivideUInt64AsDouble and then
        /// to the shared decimal and double steps.
        /// </summary>
        [return: Variant]
        private static object DivideUInt32AsDouble([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                double val = (double)ToUInt32(L) / (double)ToUInt32(R);
                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    throw new OverflowException();
                }
                result = op_Implicit(val);
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = DivideUInt64AsDouble(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Last step of the integer-division chains. It checks for a zero divisor, divides in
        /// double and passes the quotient through Trunc. Exceptions from the conversions,
        /// VarDivideByZeroError or Trunc are reported through UnhandledOperationException, and the
        /// result is Unassigned().
        /// </summary>
        [return: Variant]
        private static object DivideDoubleChecked([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                double r = ToDouble(R);
                if (r == 0f)
                {
                    VarDivideByZeroError();
                }
                // Example: 7.5 / 2 = 3.75 before Trunc is applied.
                result = op_Implicit(Elrevia.Delphi.Units.System.Trunc(ToDouble(L) / r));
            }
            catch (Exception E)
            {
                Elrevia.Delphi.Units.System.LastException = E;
                System.Exception E2 = E;
                UnhandledOperationException(E2, string.Intern(StringDecryptor.DecryptString("", 247718010)), L, R);
                result = Unassigned();
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Integer division in decimal, used after the Int64 or UInt64 step fails. A zero divisor
        /// throws DivideByZeroException here as well and continues to DivideDoubleChecked, where it
        /// is reported.
        /// </summary>
        [return: Variant]
        private static object DivideDecimalTruncated([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                // decimal.Truncate drops the fraction toward zero, so -7 / 2 = -3.5 becomes -3,
                // matching what the integer steps give.
                result = op_Implicit(decimal.Truncate(ToDecimal(L) / ToDecimal(R)));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = DivideDoubleChecked(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Signed 64-bit integer division whose failures continue in decimal.
        /// </summary>
        [return: Variant]
        private static object DivideInt64([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                // C# integer division truncates toward zero and throws DivideByZeroException for a
                // zero divisor. long.MinValue / -1 raises an ArithmeticException because 2^63 does
                // not fit; decimal can hold 9223372036854775808.
                result = op_Implicit(ToInt64(L) / ToInt64(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = DivideDecimalTruncated(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Unsigned 64-bit integer division. An unsigned quotient is never larger than its
        /// dividend, so only a zero divisor or a failing conversion or wrap reaches the catch.
        /// </summary>
        [return: Variant]
        private static object DivideUInt64([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToUInt64(L) / ToUInt64(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = DivideDecimalTruncated(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Entry of the signed integer-division chain. int.MinValue / -1 = 2147483648 does not fit
        /// Int32, so DivideInt64 computes it and returns it as Int64. 7 / 2 stays an Int32 3.
        /// </summary>
        [return: Variant]
        private static object DivideInt32([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToInt32(L) / ToInt32(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = DivideInt64(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Entry of the unsigned integer-division chain. Failures continue at DivideUInt64, then
        /// DivideDecimalTruncated and DivideDoubleChecked.
        /// </summary>
        [return: Variant]
        private static object DivideUInt32([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToUInt32(L) / ToUInt32(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = DivideUInt64(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Last step of the remainder chains. It checks for a zero divisor and then applies the
        /// double remainder. Failures are reported through UnhandledOperationException, and
        /// Unassigned() is returned.
        /// </summary>
        [return: Variant]
        private static object RemainderDouble([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                double r = ToDouble(R);
                if (r == 0f)
                {
                    VarDivideByZeroError();
                }
                // The double % keeps the sign of the dividend: -7.5 % 2 = -1.5.
                result = op_Implicit(ToDouble(L) % r);
            }
            catch (Exception E)
            {
                Elrevia.Delphi.Units.System.LastException = E;
                System.Exception E2 = E;
                UnhandledOperationException(E2, string.Intern(StringDecryptor.DecryptString("", 1685919786)), L, R);
                result = Unassigned();
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Remainder in decimal. A zero divisor throws DivideByZeroException, which sends the
        /// operands to RemainderDouble, where VarDivideByZeroError handles the zero.
        /// </summary>
        [return: Variant]
        private static object RemainderDecimal([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToDecimal(L) % ToDecimal(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = RemainderDouble(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Signed 64-bit remainder, whose failures continue at RemainderDecimal.
        /// </summary>
        [return: Variant]
        private static object RemainderInt64([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                // The result takes the sign of the dividend: -7 % 3 = -1 and 7 % -3 = 1.
                result = op_Implicit(ToInt64(L) % ToInt64(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = RemainderDecimal(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Unsigned 64-bit remainder. A zero divisor or a failed conversion moves on to
        /// RemainderDecimal.
        /// </summary>
        [return: Variant]
        private static object RemainderUInt64([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToUInt64(L) % ToUInt64(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = RemainderDecimal(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Entry of the signed remainder chain: Int32, then Int64, decimal and double. Trace for 5
        /// % 0: each integer step and the decimal step throw DivideByZeroException, so the zero
        /// divisor is finally reported in RemainderDouble.
        /// </summary>
        [return: Variant]
        private static object RemainderInt32([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToInt32(L) % ToInt32(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = RemainderInt64(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Entry of the unsigned remainder chain, falling back to RemainderUInt64 and then the
        /// shared decimal and double steps.
        /// </summary>
        [return: Variant]
        private static object RemainderUInt32([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToUInt32(L) % ToUInt32(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = RemainderUInt64(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Last step of the complement chains. The operand is treated as a Boolean and negated. A
        /// failure is reported with the single operand, and Unassigned() is returned.
        /// </summary>
        [return: Variant]
        private static object NotBoolean([In] [Variant] object V)
        {
            object result;
            try
            {
                result = op_Implicit(!ToBoolean(V));
            }
            catch (Exception E)
            {
                Elrevia.Delphi.Units.System.LastException = E;
                System.Exception E2 = E;
                UnhandledOperationException(E2, string.Intern(StringDecryptor.DecryptString("", 393162112)), V);
                result = Unassigned();
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Bitwise complement in Int64. If the conversion or wrapping throws, the catch tries a
        /// logical Not through NotBoolean.
        /// </summary>
        [return: Variant]
        private static object ComplementInt64([In] [Variant] object V)
        {
            object result;
            try
            {
                // Example: ~5 = -6, and ~0 = -1.
                result = op_Implicit(~ToInt64(V));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = NotBoolean(V);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Complements V at the width chosen by varType and returns a value of that width. varType
        /// values without a case, and any exception inside a case, go to ComplementInt64.
        /// </summary>
        [return: Variant]
        private static object ComplementByVarType([In] [Variant] object V, int varType)
        {
            object result;
            try
            {
                switch (varType)
                {
                    case 2:
                    {
                        short v = ToInt16(V);
                        // ~ on a short yields an int, so the cast back keeps the result 16-bit: ~0
                        // gives -1 as short.
                        result = op_Implicit((short)~v);
                        break;
                    }
                    case 3:
                    {
                        // 32-bit case: ~7 = -8 stays an Int32.
                        result = op_Implicit(~ToInt32(V));
                        break;
                    }
                    case 16:
                    {
                        // 8-bit signed case, narrowed the same way: ~5 is -6 as sbyte.
                        result = op_Implicit((sbyte)~ToSByte(V));
                        break;
                    }
                    default:
                    {
                        // Any other varType is complemented in 64 bits.
                        result = ComplementInt64(V);
                        break;
                    }
                }
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = ComplementInt64(V);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Unsigned 64-bit complement, e.g. ~0 = 18446744073709551615. On failure it falls to the
        /// signed ComplementInt64 and then to NotBoolean.
        /// </summary>
        [return: Variant]
        private static object ComplementUInt64([In] [Variant] object V)
        {
            object result;
            try
            {
                result = op_Implicit(~ToUInt64(V));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = ComplementInt64(V);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }

        /// <summary>
        /// Unsigned counterpart of ComplementByVarType. Cases 17, 18 and 19 complement as byte,
        /// ushort and uint. Other values, and any exception in a case, go to ComplementUInt64.
        /// </summary>
        [return: Variant]
        private static object ComplementByVarTypeExtended([In] [Variant] object V, int varType)
        {
            object result;
            try
            {
                switch (varType)
                {
                    case 17:
                    {
                        // The byte is widened to uint, complemented and cut back to 8 bits: 15
                        // (0x0F) gives 0xFFFFFFF0, which is kept as 240.
                        result = op_Implicit((byte)~(uint)ToByte(V));
                        break;
                    }
                    case 18:
                    {
                        // Same for 16 bits: 1 becomes 65534.
                        result = op_Implicit((ushort)~(uint)ToUInt16(V));
                        break;
                    }
                    case 19:
                    {
                        uint v = ToUInt32(V);
                        // The uint complement needs no cast: ~0 = 4294967295.
                        result = op_Implicit(~v);
                        break;
                    }
                    default:
                    {
                        result = ComplementUInt64(V);
                        break;
                    }
                }
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = ComplementUInt64(V);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Logical And, the last step of the And chains. Failures are reported through
        /// UnhandledOperationException, and Unassigned() is returned.
        /// </summary>
        [return: Variant]
        private static object AndBoolean([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                // && skips ToBoolean(R) when L converts to false, so R is not converted, and
                // cannot raise an exception, in that case.
                result = op_Implicit(ToBoolean(L) && ToBoolean(R));
            }
            catch (Exception E)
            {
                Elrevia.Delphi.Units.System.LastException = E;
                System.Exception E2 = E;
                UnhandledOperationException(E2, string.Intern(StringDecryptor.DecryptString("", 522026029)), L, R);
                result = Unassigned();
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Bitwise And in Int64. If anything throws, the operands are tried as Booleans.
        /// </summary>
        [return: Variant]
        private static object AndInt64([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToInt64(L) & ToInt64(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = AndBoolean(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Signed 32-bit And, e.g. 12 &amp; 10 = 8. Failures continue at AndInt64.
        /// </summary>
        [return: Variant]
        private static object AndInt32([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToInt32(L) & ToInt32(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = AndInt64(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Unsigned 64-bit And. On failure the chain continues with the signed steps: AndInt32,
        /// then AndInt64, then AndBoolean.
        /// </summary>
        [return: Variant]
        private static object AndUInt64([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToUInt64(L) & ToUInt64(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = AndInt32(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Entry of the unsigned And chain: UInt32, UInt64, Int32, Int64, then Boolean.
        /// </summary>
        [return: Variant]
        private static object AndUInt32([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToUInt32(L) & ToUInt32(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = AndUInt64(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Logical Or, the last step of the Or chains. Failures are reported through
        /// UnhandledOperationException, and Unassigned() is returned.
        /// </summary>
        [return: Variant]
        private static object OrBoolean([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                // || skips ToBoolean(R) when L converts to true, so R is only converted when L is
                // false.
                result = op_Implicit(ToBoolean(L) || ToBoolean(R));
            }
            catch (Exception E)
            {
                Elrevia.Delphi.Units.System.LastException = E;
                System.Exception E2 = E;
                UnhandledOperationException(E2, string.Intern(StringDecryptor.DecryptString("", 1899116353)), L, R);
                result = Unassigned();
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Bitwise Or in Int64. If anything throws, the operands are tried as Booleans.
        /// </summary>
        [return: Variant]
        private static object OrInt64([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToInt64(L) | ToInt64(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = OrBoolean(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Signed 32-bit Or, e.g. 12 | 10 = 14. Failures continue at OrInt64.
        /// </summary>
        [return: Variant]
        private static object OrInt32([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToInt32(L) | ToInt32(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = OrInt64(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Unsigned 64-bit Or. On failure the chain continues with OrInt32, OrInt64 and OrBoolean.
        /// </summary>
        [return: Variant]
        private static object OrUInt64([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToUInt64(L) | ToUInt64(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = OrInt32(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Entry of the unsigned Or chain: UInt32, UInt64, Int32, Int64, then Boolean.
        /// </summary>
        [return: Variant]
        private static object OrUInt32([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToUInt32(L) | ToUInt32(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = OrUInt64(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Logical Xor, the last step of the Xor chains. Failures are reported through
        /// UnhandledOperationException, and Unassigned() is returned.
        /// </summary>
        [return: Variant]
        private static object XorBoolean([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                // ^ on bool does not short-circuit, so both operands are always converted.
                result = op_Implicit(ToBoolean(L) ^ ToBoolean(R));
            }
            catch (Exception E)
            {
                Elrevia.Delphi.Units.System.LastException = E;
                System.Exception E2 = E;
                UnhandledOperationException(E2, string.Intern(StringDecryptor.DecryptString("", 456806348)), L, R);
                result = Unassigned();
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Bitwise Xor in Int64. If anything throws, the operands are tried as Booleans.
        /// </summary>
        [return: Variant]
        private static object XorInt64([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToInt64(L) ^ ToInt64(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = XorBoolean(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Signed 32-bit Xor, e.g. 12 ^ 10 = 6. Failures continue at XorInt64.
        /// </summary>
        [return: Variant]
        private static object XorInt32([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToInt32(L) ^ ToInt32(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = XorInt64(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Unsigned 64-bit Xor. On failure the chain continues with XorInt32, XorInt64 and
        /// XorBoolean.
        /// </summary>
        [return: Variant]
        private static object XorUInt64([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToUInt64(L) ^ ToUInt64(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = XorInt32(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Entry of the unsigned Xor chain: UInt32, UInt64, Int32, Int64, then Boolean.
        /// </summary>
        [return: Variant]
        private static object XorUInt32([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                result = op_Implicit(ToUInt32(L) ^ ToUInt32(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = XorUInt64(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Last step of the shift chain. It shifts the Int64 value of L left by ToInt32(R).
        /// Failures are reported through UnhandledOperationException, and Unassigned() is returned.
        /// </summary>
        [return: Variant]
        private static object ShiftLeftInt64([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                // For a long, C# uses only the low six bits of the count, so a count of 65 shifts
                // by 1. Bits shifted out are dropped without an exception.
                result = op_Implicit(ToInt64(L) << ToInt32(R));
            }
            catch (Exception E)
            {
                Elrevia.Delphi.Units.System.LastException = E;
                System.Exception E2 = E;
                UnhandledOperationException(E2, string.Intern(StringDecryptor.DecryptString("", 1483535320)), L, R);
                result = Unassigned();
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Entry of the shift chain, which retries in Int64 when something throws.
        /// </summary>
        [return: Variant]
        private static object ShiftLeftInt32([In] [Variant] object L, [In] [Variant] object R)
        {
            object result;
            try
            {
                // For an int, C# uses only the low five bits of the count, so 1 << 33 is 2. The
                // shift itself does not throw, so the fallback to ShiftLeftInt64 runs only when a
                // conversion or op_Implicit throws.
                result = op_Implicit(ToInt32(L) << ToInt32(R));
            }
            catch (Exception E)
            {
                System.Object Thrown = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = Thrown;
                result = ShiftLeftInt64(L, R);
                Elrevia.Delphi.Units.System.LastException = null;
            }
            return result;
        }
    }
}
