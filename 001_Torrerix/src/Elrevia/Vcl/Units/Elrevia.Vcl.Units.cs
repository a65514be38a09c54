/*
 * Static numeric routines in Delphi style: angle unit conversions, trigonometric and hyperbolic
 * functions with their inverses, tolerance-based comparison, clamping, random picks, descriptive
 * statistics, depreciation and time-value-of-money calculations. Natural logarithms, exponentials,
 * square roots, sine, cosine and random numbers come from the DelphiSystem helpers. Most other
 * arithmetic is wrapped in CheckFinite, so a NaN or infinite intermediate becomes an
 * OverflowException instead of flowing on. The financial routines share OnePlusPower and
 * GetAnnuityFactor for compound growth and annuity factors. InternalRateOfReturn and InterestRate
 * refine a logarithmic rate for at most 15 passes until IsBelowThreshold accepts the step.
 * Statistics build on Sum, SumsAndSquares and TotalVariance, and the class holds no mutable state.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;
using DelphiSystem = Elrevia.Delphi.Units.System;
using SystemMath = System.Math;

namespace Elrevia.Vcl.Units
{
    public sealed class Math
    {
        public static readonly float MinSingle;

        public static readonly float MaxSingle;

        public static readonly double MinDouble;

        public static readonly double MaxDouble;

        public static readonly double MinExtended;

        public static readonly double MaxExtended;

        public static readonly long MinComp;

        public static readonly long MaxComp;

        public const double NaN = Double.NaN;

        public const double Infinity = Double.PositiveInfinity;

        public const double NegInfinity = Double.NegativeInfinity;

        /// <summary>
        /// These match the -1, 0 and 1 that Math.Sign returns, which the Sign overloads cast
        /// straight into TValueSign.
        /// </summary>
        public const sbyte NegativeValue = -1;

        public const byte ZeroValue = 0;

        public const sbyte PositiveValue = 1;

        public const ushort FuzzFactor = 1000;

        /// <summary>
        /// Default tolerance for the double SameValue and IsZero when their Epsilon is 0. SameValue
        /// scales it by the smaller magnitude but never goes below it, while IsZero uses it as an
        /// absolute bound.
        /// </summary>
        public const double DoubleResolution = 1E-12;

        /// <summary>
        /// Single-precision counterpart used by float SameValue when Epsilon is 0. Float IsZero
        /// uses its own literal 0.0001f instead.
        /// </summary>
        public const double SingleResolution = 9.9999999999999995E-05;

        /// <summary>
        /// Absolute part of the convergence tolerance in IsBelowThreshold. ToleranceScale adds a
        /// part proportional to the magnitude of the reference value.
        /// </summary>
        internal static readonly double ToleranceBase;

        internal static readonly double ToleranceScale;

        /// <summary>
        /// Guards nearly every intermediate in this class. A NaN or an infinity, for example from
        /// 1/0 or an overflowing product, becomes OverflowException. Finite values pass through
        /// unchanged.
        /// </summary>
        private static double CheckFinite(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                throw new OverflowException();
            }
            return value;
        }

        /// <summary>
        /// Float overload used where a double is narrowed to float before a SameValue or IsZero
        /// test. A double too large for float becomes infinity in the cast, so it throws here as
        /// well.
        /// </summary>
        private static float CheckFinite(float value)
        {
            if (float.IsNaN(value) || float.IsInfinity(value))
            {
                throw new OverflowException();
            }
            return value;
        }

        /// <summary>
        /// Quotient and remainder come from unsigned 32-bit division and are then narrowed to
        /// ushort, so the quotient must fit in 16 bits to survive the cast. For example, 70000 and
        /// 7 give 10000 remainder 0. A zero Divisor throws DivideByZeroException from the integer
        /// division.
        /// </summary>
        public static void DivMod(uint Dividend, ushort Divisor, ref ushort Result, ref ushort Remainder)
        {
            Result = (ushort)(Dividend / (uint)Divisor);
            Remainder = (ushort)(Dividend % (uint)Divisor);
        }

        /// <summary>
        /// ADigit is the power of ten to round at: the value is divided by 10^ADigit, rounded to a
        /// whole number and scaled back. For example, 1234.567 with ADigit 2 gives factor 100,
        /// 12.34567 rounds to 12 and the result is 1200. With ADigit -2 the factor is 0.01, so
        /// 123456.7 rounds to 123457 and the result is 1234.57. Math.Round without a mode rounds
        /// exact halves to the even neighbour.
        /// </summary>
        public static double RoundTo([In] double AValue, [In] TRoundToRange ADigit)
        {
            double factor = IntPower(10d, (sbyte)ADigit);
            double scaled = AValue / factor;
            // The checked cast throws OverflowException when the scaled value does not fit in
            // long, NaN included.
            double rounded = CheckFinite((double)checked((long)SystemMath.Round(scaled)));
            return CheckFinite(rounded * factor);
        }

        /// <summary>
        /// Shifts by half a unit in the direction of AValue's sign, passes the result to
        /// DelphiSystem.dxm and scales back by 10^ADigit. With the default ADigit of -2 the factor
        /// is 0.01, so 2.345 becomes dxm(234.5 + 0.5) * 0.01.
        /// </summary>
        public static double SimpleRoundTo([In] double AValue, [In] [DefaultParameterValue((TRoundToRange)(-2))] TRoundToRange ADigit)
        {
            double factor = IntPower(10d, (sbyte)ADigit);
            if (AValue < 0d)
            {
                return CheckFinite(CheckFinite((double)DelphiSystem.dxm(AValue / factor - 0.5)) * factor);
            }
            return CheckFinite(CheckFinite((double)DelphiSystem.dxm(AValue / factor + 0.5)) * factor);
        }

        /// <summary>
        /// Always throws EInvalidArgument. Callers that must return a value still need a return
        /// statement after the call, because C# flow analysis treats it as an ordinary method.
        /// </summary>
        internal static void ThrowInvalidArgument([In] string message)
        {
            throw new EInvalidArgument(message);
        }

        /// <summary>
        /// The result is a plain multiplication: 180 * 0.017453292519943295 ≈ 3.14159. CheckFinite
        /// only fires for infinite or NaN input.
        /// </summary>
        [return: Extended]
        public static double DegToRad([In] [Extended] double Degrees)
        {
            return CheckFinite(Degrees * 0.017453292519943295);
        }

        /// <summary>
        /// Multiplies by the reciprocal of DegToRad's factor, so 1 radian gives about 57.2958.
        /// </summary>
        [return: Extended]
        public static double RadToDeg([In] [Extended] double Radians)
        {
            return CheckFinite(Radians * 57.29577951308232);
        }

        /// <summary>
        /// 100 grads times this factor gives about 1.5708 radians.
        /// </summary>
        [return: Extended]
        public static double GradToRad([In] [Extended] double Grads)
        {
            return CheckFinite(Grads * 0.015707963267948967);
        }

        [return: Extended]
        public static double RadToGrad([In] [Extended] double Radians)
        {
            return CheckFinite(Radians * 63.66197723675813);
        }

        /// <summary>
        /// One cycle gives 6.283185307179586 radians. RadToCycle divides by the same constant, so
        /// the two undo each other up to rounding.
        /// </summary>
        [return: Extended]
        public static double CycleToRad([In] [Extended] double Cycles)
        {
            return CheckFinite(Cycles * 6.283185307179586);
        }

        [return: Extended]
        public static double RadToCycle([In] [Extended] double Radians)
        {
            return CheckFinite(Radians / 6.283185307179586);
        }

        /// <summary>
        /// Converts in two checked steps through radians rather than with one combined factor. For
        /// example, 90 degrees becomes about 1.5708 radians and then 100 grads, carrying rounding
        /// from both multiplications.
        /// </summary>
        [return: Extended]
        public static double DegToGrad([In] [Extended] double Degrees)
        {
            return CheckFinite(CheckFinite(Degrees * 0.017453292519943295) * 63.66197723675813);
        }

        /// <summary>
        /// Same two-step route through radians, dividing at the end, so 360 degrees gives 1 cycle.
        /// </summary>
        [return: Extended]
        public static double DegToCycle([In] [Extended] double Degrees)
        {
            return CheckFinite(CheckFinite(Degrees * 0.017453292519943295) / 6.283185307179586);
        }

        /// <summary>
        /// Grads go to radians and then to degrees, so 100 grads gives about 90.
        /// </summary>
        [return: Extended]
        public static double GradToDeg([In] [Extended] double Grads)
        {
            return CheckFinite(CheckFinite(Grads * 0.015707963267948967) * 57.29577951308232);
        }

        /// <summary>
        /// 400 grads gives 2π radians in the first step, and dividing by the cycle constant gives
        /// 1.
        /// </summary>
        [return: Extended]
        public static double GradToCycle([In] [Extended] double Grads)
        {
            return CheckFinite(CheckFinite(Grads * 0.015707963267948967) / 6.283185307179586);
        }

        /// <summary>
        /// 0.25 cycle becomes about 1.5708 radians and then about 90 degrees.
        /// </summary>
        [return: Extended]
        public static double CycleToDeg([In] [Extended] double Cycles)
        {
            return CheckFinite(CheckFinite(Cycles * 6.283185307179586) * 57.29577951308232);
        }

        /// <summary>
        /// 0.5 cycle becomes about 3.1416 radians and then about 200 grads.
        /// </summary>
        [return: Extended]
        public static double CycleToGrad([In] [Extended] double Cycles)
        {
            return CheckFinite(CheckFinite(Cycles * 6.283185307179586) * 63.66197723675813);
        }

        /// <summary>
        /// Forms 1 + X directly before taking the logarithm. For X smaller than about 1e-16 the sum
        /// rounds to exactly 1, and X near -1 hands DelphiSystem.Ln a value near zero.
        /// </summary>
        [return: Extended]
        public static double LnXP1([In] [Extended] double X)
        {
            return DelphiSystem.Ln(CheckFinite(1d + X));
        }

        /// <summary>
        /// Binary exponentiation on |Exponent|. An odd count multiplies the result by the current
        /// factor and decrements, and an even count squares the factor and halves. For Base 3 and
        /// Exponent 5: remaining 5 gives result 3, 4 gives factor 9, 2 gives factor 81, and 1 gives
        /// result 243. Exponent 0 skips the loop and returns 1 for any Base.
        /// </summary>
        [return: Extended]
        public static double IntPower([In] [Extended] double Base, [In] int Exponent)
        {
            // Math.Abs(int.MinValue) throws OverflowException, so that exponent is rejected here.
            int remaining = SystemMath.Abs(Exponent);
            double result = 1d;
            double factor = Base;
            while (remaining > 0)
            {
                if ((remaining & 1) == 0)
                {
                    remaining >>= 1;
                    factor = CheckFinite(factor * factor);
                }
                else
                {
                    remaining--;
                    result = CheckFinite(result * factor);
                }
            }
            // Negative exponents invert at the end. Base 0 with a negative Exponent gives 1/0,
            // which CheckFinite turns into OverflowException.
            if (Exponent < 0)
            {
                result = CheckFinite(1d / result);
            }
            return result;
        }

        /// <summary>
        /// Computes (1 + rate)^periods through IntPower. The financial functions use it as the
        /// compound growth factor.
        /// </summary>
        [return: Extended]
        internal static double OnePlusPower([In] [Extended] double rate, int periods)
        {
            return IntPower(CheckFinite(1d + rate), periods);
        }

        /// <summary>
        /// Returns the future-value annuity factor ((1 + r)^n - 1) / r and writes (1 + r)^n into
        /// compound. For r 0.1 and n 2, compound is 1.21 and the factor is 0.21 / 0.1 = 2.1. For
        /// payments at the start of the period the factor is also multiplied by 1 + r, giving 2.31.
        /// </summary>
        [return: Extended]
        internal static double GetAnnuityFactor([In] [Extended] double rate, int periods, TPaymentTime paymentTime, [Extended] ref double compound)
        {
            double factor;
            // A zero rate would make the division below 0/0, so the limits are returned instead:
            // compound 1 and factor equal to periods. This early return skips the start-of-period
            // scaling, which would multiply by 1 anyway.
            if (rate == 0d)
            {
                compound = 1d;
                return periods;
            }
            // Rates under 6.1e-05 in magnitude get compound from exp(n·ln(1 + r)) and the factor
            // from the series n(1 + (n - 1)r/2), so a tiny difference is never divided by a tiny
            // rate. For example, r 0.00001 and n 10 give 10 * (1 + 9 * 0.000005) = 10.00045.
            if (!(CheckFinite(SystemMath.Abs(rate)) < 6.1e-05))
            {
                compound = OnePlusPower(rate, periods);
                factor = CheckFinite((compound - 1d) / rate);
            }
            else
            {
                compound = DelphiSystem.Exp(CheckFinite(periods * LnXP1(rate)));
                factor = CheckFinite(periods * (1d + (periods - 1) * rate / 2d));
            }
            if (paymentTime == TPaymentTime.ptStartOfPeriod)
            {
                factor = CheckFinite(factor * (1d + rate));
            }
            return factor;
        }

        /// <summary>
        /// Evaluates, in one backward Horner pass, the negative and positive flows as separate
        /// polynomials in factor, with flow i weighted by factor^i. dNeg and dPos follow the usual
        /// Horner derivative recurrence, using each polynomial's value from before its update, and
        /// the final multiplication by factor makes DNeg and DPos the derivatives with respect to
        /// ln(factor). For {-100, 110}: Neg -100, Pos 110·factor, DNeg 0, DPos 110·factor.
        /// </summary>
        internal static void EvaluateCashFlows([In] double[] cashFlows, [Extended] double factor, ref CashFlowTotals totals)
        {
            double neg = 0d;
            double pos = 0d;
            double dNeg = 0d;
            double dPos = 0d;
            // A null array gives last -1, so the loop is skipped and all four totals are zero.
            int last = (cashFlows != null ? cashFlows.Length : 0) - 1;
            for (int i = last; i >= 0; i--)
            {
                dNeg = CheckFinite(factor * dNeg + neg);
                neg = CheckFinite(neg * factor);
                dPos = CheckFinite(factor * dPos + pos);
                pos = CheckFinite(pos * factor);
                if (cashFlows[i] >= 0d)
                {
                    pos = CheckFinite(pos + cashFlows[i]);
                }
                else
                {
                    neg = CheckFinite(neg + cashFlows[i]);
                }
            }
            totals.Neg = neg;
            totals.Pos = pos;
            totals.DNeg = CheckFinite(dNeg * factor);
            totals.DPos = CheckFinite(dPos * factor);
        }

        /// <summary>
        /// Convergence test for the iterative solvers: |value| &lt; ToleranceBase +
        /// ToleranceScale·|reference|, which combines an absolute and a relative tolerance.
        /// </summary>
        internal static bool IsBelowThreshold([In] [Extended] double value, [In] [Extended] double reference)
        {
            return CheckFinite(SystemMath.Abs(value)) < CheckFinite(ToleranceBase + ToleranceScale * CheckFinite(SystemMath.Abs(reference)));
        }

        /// <summary>
        /// Uses atan2(sqrt(1 - X²), X). Its first argument is non-negative, so results lie in [0,
        /// π]. For example, X 0.5 gives atan2(0.866, 0.5) ≈ 1.0472. For |X| &gt; 1 the negative 1 -
        /// X² goes to DelphiSystem.Sqrt as it is.
        /// </summary>
        [return: Extended]
        public static double ArcCos([In] [Extended] double X)
        {
            return ArcTan2(DelphiSystem.Sqrt(CheckFinite(1d - X * X)), X);
        }

        /// <summary>
        /// atan2(X, sqrt(1 - X²)) has a non-negative second argument, so results lie in [-π/2,
        /// π/2]. X 1 gives atan2(1, 0), reaching π/2 without any division.
        /// </summary>
        [return: Extended]
        public static double ArcSin([In] [Extended] double X)
        {
            return ArcTan2(X, DelphiSystem.Sqrt(CheckFinite(1d - X * X)));
        }

        [return: Extended]
        public static double ArcTan2([In] [Extended] double Y, [In] [Extended] double X)
        {
            return SystemMath.Atan2(Y, X);
        }

        [return: Extended]
        public static double Tan([In] [Extended] double X)
        {
            return SystemMath.Tan(X);
        }

        /// <summary>
        /// At X 0 the tangent is 0, 1/0 is infinite, and CheckFinite throws OverflowException.
        /// </summary>
        [return: Extended]
        public static double Cotan([In] [Extended] double X)
        {
            return CheckFinite(1d / SystemMath.Tan(X));
        }

        /// <summary>
        /// A zero from DelphiSystem.Cos makes the quotient infinite, which CheckFinite rejects.
        /// Cosecant treats DelphiSystem.Sin the same way.
        /// </summary>
        [return: Extended]
        public static double Secant([In] [Extended] double X)
        {
            return CheckFinite(1d / DelphiSystem.Cos(X));
        }

        [return: Extended]
        public static double Cosecant([In] [Extended] double X)
        {
            return CheckFinite(1d / DelphiSystem.Sin(X));
        }

        /// <summary>
        /// Computes sqrt(x² + y²) as larger·sqrt(1 + (smaller/larger)²), so neither input is ever
        /// squared on its own. Values near the double maximum therefore do not overflow in the
        /// middle of the calculation. For X 3 and Y 4: ratio 0.75, 4·sqrt(1.5625) = 5.
        /// </summary>
        [return: Extended]
        public static double Hypot([In] [Extended] double X, [In] [Extended] double Y)
        {
            double smaller = CheckFinite(SystemMath.Abs(X));
            double larger = CheckFinite(SystemMath.Abs(Y));
            if (smaller > larger)
            {
                double swap = smaller;
                smaller = larger;
                larger = swap;
            }
            // This also covers X = Y = 0, where the ratio below would be 0/0.
            if (smaller == 0d)
            {
                return larger;
            }
            double ratio = smaller / larger;
            return CheckFinite(larger * DelphiSystem.Sqrt(CheckFinite(1d + ratio * ratio)));
        }

        /// <summary>
        /// Both outputs come from separate DelphiSystem calls, and neither is passed through
        /// CheckFinite.
        /// </summary>
        public static void SinCos([In] [Extended] double Theta, [Extended] ref double ASin, [Extended] ref double ACos)
        {
            ASin = DelphiSystem.Sin(Theta);
            ACos = DelphiSystem.Cos(Theta);
        }

        /// <summary>
        /// Splits X into Mantissa·2^Exponent. Exponent is the 11-bit biased field in bits 52–62,
        /// minus 1023, plus 1, so X 8 (field 1026) gives Exponent 4. The two long constants mask
        /// and set bits of X, and the halving that follows yields Mantissa.
        /// </summary>
        public static void Frexp([In] [Extended] double X, [Extended] ref double Mantissa, ref int Exponent)
        {
            long bits = BitConverter.DoubleToInt64Bits(X);
            Exponent = ((int)(bits >> 52) & 2047) - 1023 + 1;
            bits = bits & -9218868437227405313L | 4607182418800017408L;
            byte[] bytes = BitConverter.GetBytes(bits);
            Mantissa = CheckFinite(BitConverter.ToDouble(bytes, 0) / 2d);
        }

        /// <summary>
        /// Multiplies by 2^P from IntPower, so P 3 multiplies by 8 and P -1 halves. A P large
        /// enough to overflow 2^P on its own throws even when X would bring the product back into
        /// range.
        /// </summary>
        [return: Extended]
        public static double Ldexp([In] [Extended] double X, [In] int P)
        {
            return CheckFinite(X * IntPower(2d, P));
        }

        /// <summary>
        /// Convert.ToInt32 throws OverflowException outside the int range. Ceiling already yields a
        /// whole number, so Convert's own rounding changes nothing.
        /// </summary>
        public static int Ceil([In] [Extended] double X)
        {
            return Convert.ToInt32(SystemMath.Ceiling(X));
        }

        /// <summary>
        /// Rounds toward negative infinity, so -2.5 gives -3. Values outside the int range throw in
        /// Convert.ToInt32.
        /// </summary>
        public static int Floor([In] [Extended] double X)
        {
            return Convert.ToInt32(SystemMath.Floor(X));
        }

        [return: Extended]
        public static double Log10([In] [Extended] double X)
        {
            return SystemMath.Log10(X);
        }

        /// <summary>
        /// Computed as Math.Log(X, 2), so 8 gives 3 up to floating-point rounding.
        /// </summary>
        [return: Extended]
        public static double Log2([In] [Extended] double X)
        {
            return SystemMath.Log(X, 2d);
        }

        /// <summary>
        /// Base comes first here, but Math.Log takes it second, so the arguments are swapped when
        /// passed on.
        /// </summary>
        [return: Extended]
        public static double LogN([In] [Extended] double Base, [In] [Extended] double X)
        {
            return SystemMath.Log(X, Base);
        }

        /// <summary>
        /// Horner evaluation with Coefficients[0] as the constant term and the last element as the
        /// highest power. For X 2 and {1, 0, 3}: 3, then 3·2 + 0 = 6, then 6·2 + 1 = 13. At least
        /// one coefficient is needed, because Coefficients[count - 1] is read first.
        /// </summary>
        [return: Extended]
        public static double Poly([In] [Extended] double X, [In] params double[] Coefficients)
        {
            int count = Coefficients != null ? Coefficients.Length : 0;
            double result = Coefficients[count - 1];
            for (int i = count - 2; i >= 0; i--)
            {
                result = CheckFinite(result * X + Coefficients[i]);
            }
            return result;
        }

        /// <summary>
        /// The Math.Pow result is returned without CheckFinite, so NaN and infinities pass through
        /// to the caller. Cosh, Sinh and Tanh below behave the same way.
        /// </summary>
        [return: Extended]
        public static double Power([In] [Extended] double Base, [In] [Extended] double Exponent)
        {
            return SystemMath.Pow(Base, Exponent);
        }

        [return: Extended]
        public static double Cosh([In] [Extended] double X)
        {
            return SystemMath.Cosh(X);
        }

        [return: Extended]
        public static double Sinh([In] [Extended] double X)
        {
            return SystemMath.Sinh(X);
        }

        [return: Extended]
        public static double Tanh([In] [Extended] double X)
        {
            return SystemMath.Tanh(X);
        }

        /// <summary>
        /// Uses ln(X + sqrt((X - 1)/(X + 1))·(X + 1)), which equals ln(X + sqrt(X² - 1)) when X + 1
        /// is positive, without squaring X. X 1 gives ratio 0 and ln 1 = 0. X -1 divides by zero,
        /// and CheckFinite rejects the result.
        /// </summary>
        [return: Extended]
        public static double ArcCosh([In] [Extended] double X)
        {
            double ratio = CheckFinite((X - 1d) / (X + 1d));
            double sum = CheckFinite(X + DelphiSystem.Sqrt(ratio) * (X + 1d));
            return DelphiSystem.Ln(sum);
        }

        /// <summary>
        /// Uses ln(X + sqrt(X² + 1)), so X 0 gives ln 1 = 0. X² overflows for |X| above about
        /// 1.3e154, and CheckFinite then throws.
        /// </summary>
        [return: Extended]
        public static double ArcSinh([In] [Extended] double X)
        {
            return DelphiSystem.Ln(CheckFinite(X + DelphiSystem.Sqrt(CheckFinite(X * X + 1d))));
        }

        /// <summary>
        /// X is narrowed to float and compared with ±1 at SameValue's default single tolerance,
        /// about 1e-4 near magnitude 1. For example, 0.99995 returns positive infinity directly,
        /// and this is one of the few returns not passed through CheckFinite. Otherwise the result
        /// is 0.5·ln((1 + X)/(1 - X)), so X 0.5 gives 0.5·ln 3 ≈ 0.5493.
        /// </summary>
        [return: Extended]
        public static double ArcTanh([In] [Extended] double X)
        {
            if (SameValue(CheckFinite((float)X), 1f, 0f))
            {
                return double.PositiveInfinity;
            }
            if (SameValue(CheckFinite((float)X), -1f, 0f))
            {
                return double.NegativeInfinity;
            }
            double result = 0.5 * DelphiSystem.Ln(CheckFinite((1d + X) / (1d - X)));
            return CheckFinite(result);
        }

        /// <summary>
        /// Cot, Sec and Csc only delegate to Cotan, Secant and Cosecant, so they share the same
        /// zero handling.
        /// </summary>
        [return: Extended]
        public static double Cot([In] [Extended] double X)
        {
            return Cotan(X);
        }

        [return: Extended]
        public static double Sec([In] [Extended] double X)
        {
            return Secant(X);
        }

        [return: Extended]
        public static double Csc([In] [Extended] double X)
        {
            return Cosecant(X);
        }

        /// <summary>
        /// tanh(0) is 0, so X 0 makes 1/0, and CheckFinite throws.
        /// </summary>
        [return: Extended]
        public static double CotH([In] [Extended] double X)
        {
            return CheckFinite(1d / SystemMath.Tanh(X));
        }

        /// <summary>
        /// Math.Cosh overflows to infinity for |X| above about 710, which makes the quotient 0
        /// rather than throwing.
        /// </summary>
        [return: Extended]
        public static double SecH([In] [Extended] double X)
        {
            return CheckFinite(1d / SystemMath.Cosh(X));
        }

        /// <summary>
        /// sinh(0) is 0, so X 0 throws through CheckFinite, just as in CotH.
        /// </summary>
        [return: Extended]
        public static double CscH([In] [Extended] double X)
        {
            return CheckFinite(1d / SystemMath.Sinh(X));
        }

        /// <summary>
        /// X within 1e-4 of zero, tested after narrowing to float, returns 1.5707963267948966
        /// without dividing. Otherwise the result is DelphiSystem.ArcTan of 1/X.
        /// </summary>
        [return: Extended]
        public static double ArcCot([In] [Extended] double X)
        {
            if (IsZero(CheckFinite((float)X), 0f))
            {
                return 1.5707963267948966;
            }
            return DelphiSystem.ArcTan(CheckFinite(1d / X));
        }

        /// <summary>
        /// Near-zero X returns positive infinity. Otherwise the result is ArcCos(1/X), so X 2 gives
        /// ArcCos(0.5) ≈ 1.0472.
        /// </summary>
        [return: Extended]
        public static double ArcSec([In] [Extended] double X)
        {
            if (IsZero(CheckFinite((float)X), 0f))
            {
                return double.PositiveInfinity;
            }
            return ArcCos(CheckFinite(1d / X));
        }

        /// <summary>
        /// Same near-zero rule as ArcSec. X 2 gives ArcSin(0.5) ≈ 0.5236.
        /// </summary>
        [return: Extended]
        public static double ArcCsc([In] [Extended] double X)
        {
            if (IsZero(CheckFinite((float)X), 0f))
            {
                return double.PositiveInfinity;
            }
            return ArcSin(CheckFinite(1d / X));
        }

        /// <summary>
        /// ±1 within single tolerance map straight to ±infinity. Otherwise the result is 0.5·ln((X
        /// + 1)/(X - 1)), so X 3 gives ratio 2 and about 0.3466.
        /// </summary>
        [return: Extended]
        public static double ArcCotH([In] [Extended] double X)
        {
            if (SameValue(CheckFinite((float)X), 1f, 0f))
            {
                return double.PositiveInfinity;
            }
            if (SameValue(CheckFinite((float)X), -1f, 0f))
            {
                return double.NegativeInfinity;
            }
            double ratio = CheckFinite((X + 1d) / (X - 1d));
            return CheckFinite(0.5 * DelphiSystem.Ln(ratio));
        }

        /// <summary>
        /// Near-zero X returns positive infinity, and X near 1 returns 0 without evaluating
        /// anything. Otherwise the result is ln((1 + sqrt(1 - X²))/X), so X 0.6 gives (1 + 0.8)/0.6
        /// = 3 and ln 3 ≈ 1.0986.
        /// </summary>
        [return: Extended]
        public static double ArcSecH([In] [Extended] double X)
        {
            if (IsZero(CheckFinite((float)X), 0f))
            {
                return double.PositiveInfinity;
            }
            if (SameValue(CheckFinite((float)X), 1f, 0f))
            {
                return 0d;
            }
            double ratio = (DelphiSystem.Sqrt(CheckFinite(1d - X * X)) + 1d) / X;
            return DelphiSystem.Ln(CheckFinite(ratio));
        }

        /// <summary>
        /// Uses ln(sqrt(1 + 1/X²) + 1/X) with no zero check before the division. X 1 gives sqrt(2)
        /// + 1 ≈ 2.4142 and a result of about 0.8814.
        /// </summary>
        [return: Extended]
        public static double ArcCscH([In] [Extended] double X)
        {
            return DelphiSystem.Ln(CheckFinite(DelphiSystem.Sqrt(1d + 1d / (X * X)) + 1d / X));
        }

        public static bool IsNan([In] float AValue)
        {
            return float.IsNaN(AValue);
        }

        public static bool IsNan([In] double AValue)
        {
            return double.IsNaN(AValue);
        }

        /// <summary>
        /// True for both positive and negative infinity and false for NaN.
        /// </summary>
        public static bool IsInfinite([In] double AValue)
        {
            return double.IsInfinity(AValue);
        }

        /// <summary>
        /// Sum divided by the count. Null or empty Data gives 0/0, which is NaN, and CheckFinite
        /// turns that into OverflowException.
        /// </summary>
        [return: Extended]
        public static double Mean([In] params double[] Data)
        {
            double total = Sum(Data);
            int count = Data != null ? Data.Length : 0;
            return CheckFinite(total / count);
        }

        /// <summary>
        /// Linear scan from Data[0], so the array must be non-empty. A NaN at Data[0] stays the
        /// result, because every comparison with NaN is false.
        /// </summary>
        public static double MinValue([In] params double[] Data)
        {
            double result = Data[0];
            int last = (Data != null ? Data.Length : 0) - 1;
            for (int i = 1; i <= last; i++)
            {
                if (result > Data[i])
                {
                    result = Data[i];
                }
            }
            return result;
        }

        /// <summary>
        /// Same scan as MinValue over ints. A single-element array returns that element.
        /// </summary>
        public static int MinIntValue([In] params int[] Data)
        {
            int result = Data[0];
            int last = (Data != null ? Data.Length : 0) - 1;
            for (int i = 1; i <= last; i++)
            {
                if (result > Data[i])
                {
                    result = Data[i];
                }
            }
            return result;
        }

        public static int Min([In] int A, [In] int B)
        {
            return SystemMath.Min(A, B);
        }

        public static long Min([In] long A, [In] long B)
        {
            return SystemMath.Min(A, B);
        }

        /// <summary>
        /// Math.Min returns NaN when either argument is NaN, unlike the comparison scan in
        /// MinValue. The double overload and the float and double Max overloads behave the same
        /// way.
        /// </summary>
        public static float Min([In] float A, [In] float B)
        {
            return SystemMath.Min(A, B);
        }

        public static double Min([In] double A, [In] double B)
        {
            return SystemMath.Min(A, B);
        }

        /// <summary>
        /// Mirror of MinValue with the comparison reversed, with the same non-empty precondition.
        /// </summary>
        public static double MaxValue([In] params double[] Data)
        {
            double result = Data[0];
            int last = (Data != null ? Data.Length : 0) - 1;
            for (int i = 1; i <= last; i++)
            {
                if (result < Data[i])
                {
                    result = Data[i];
                }
            }
            return result;
        }

        public static int MaxIntValue([In] params int[] Data)
        {
            int result = Data[0];
            int last = (Data != null ? Data.Length : 0) - 1;
            for (int i = 1; i <= last; i++)
            {
                if (result < Data[i])
                {
                    result = Data[i];
                }
            }
            return result;
        }

        public static int Max([In] int A, [In] int B)
        {
            return SystemMath.Max(A, B);
        }

        public static long Max([In] long A, [In] long B)
        {
            return SystemMath.Max(A, B);
        }

        public static float Max([In] float A, [In] float B)
        {
            return SystemMath.Max(A, B);
        }

        public static double Max([In] double A, [In] double B)
        {
            return SystemMath.Max(A, B);
        }

        /// <summary>
        /// Math.Sign yields -1, 0 or 1, which is cast through sbyte into TValueSign. The double
        /// overload throws ArithmeticException for NaN.
        /// </summary>
        public static TValueSign Sign([In] int AValue)
        {
            return (TValueSign)(sbyte)SystemMath.Sign(AValue);
        }

        public static TValueSign Sign([In] long AValue)
        {
            return (TValueSign)(sbyte)SystemMath.Sign(AValue);
        }

        public static TValueSign Sign([In] double AValue)
        {
            return (TValueSign)(sbyte)SystemMath.Sign(AValue);
        }

        /// <summary>
        /// Equality within SameValue's tolerance is tested first, so 1.0 and 1.0 + 1e-13 compare
        /// equal with the default Epsilon. Otherwise A &lt; B maps to MinValue and anything else to
        /// MaxValue. NaN or infinite arguments throw OverflowException inside SameValue.
        /// </summary>
        public static TValueRelationship CompareValue([In] double A, [In] double B, [DefaultParameterValue(0d)] double Epsilon)
        {
            if (SameValue(A, B, Epsilon))
            {
                return (TValueRelationship)0;
            }
            if (A < B)
            {
                return TValueRelationship.MinValue;
            }
            return TValueRelationship.MaxValue;
        }

        /// <summary>
        /// Same order of tests at single precision. The default tolerance comes from
        /// SingleResolution, about 1e-4 near magnitude 1.
        /// </summary>
        public static TValueRelationship CompareValue([In] float A, [In] float B, [DefaultParameterValue(0f)] float Epsilon)
        {
            if (SameValue(A, B, Epsilon))
            {
                return (TValueRelationship)0;
            }
            if (A < B)
            {
                return TValueRelationship.MinValue;
            }
            return TValueRelationship.MaxValue;
        }

        /// <summary>
        /// Equality is checked first, so the A &gt;= B test only ever sees A &gt; B.
        /// </summary>
        public static TValueRelationship CompareValue([In] int A, [In] int B)
        {
            if (A == B)
            {
                return (TValueRelationship)0;
            }
            if (A >= B)
            {
                return (TValueRelationship)1;
            }
            return TValueRelationship.MinValue;
        }

        public static TValueRelationship CompareValue([In] long A, [In] long B)
        {
            if (A == B)
            {
                return (TValueRelationship)0;
            }
            if (A >= B)
            {
                return TValueRelationship.MaxValue;
            }
            return TValueRelationship.MinValue;
        }

        /// <summary>
        /// With Epsilon 0 the tolerance is relative to the smaller magnitude but never below
        /// DoubleResolution. For A 1000 and B 1000.0000000005, the smaller magnitude is 1000, the
        /// tolerance 1e-9, and the difference 5e-10, so they count as the same. Near zero the
        /// absolute floor of 1e-12 applies.
        /// </summary>
        public static bool SameValue([In] double A, [In] double B, [DefaultParameterValue(0d)] double Epsilon)
        {
            if (Epsilon == 0d)
            {
                double smaller = SystemMath.Min(CheckFinite(SystemMath.Abs(A)), CheckFinite(SystemMath.Abs(B)));
                Epsilon = SystemMath.Max(CheckFinite(smaller * DoubleResolution), DoubleResolution);
            }
            // Subtracting the smaller value from the larger keeps the difference non-negative, so
            // no Abs is needed. A difference that overflows, such as MaxValue - (-MaxValue),
            // throws.
            if (A > B)
            {
                return CheckFinite(A - B) <= Epsilon;
            }
            return CheckFinite(B - A) <= Epsilon;
        }

        /// <summary>
        /// The tolerance is computed in double and then narrowed to float. Near magnitude 1 it is
        /// about 1e-4, so 1f and 1.00005f count as the same.
        /// </summary>
        public static bool SameValue([In] float A, [In] float B, [DefaultParameterValue(0f)] float Epsilon)
        {
            if (Epsilon == 0f)
            {
                double smaller = SystemMath.Min(CheckFinite(SystemMath.Abs((double)A)), CheckFinite(SystemMath.Abs((double)B)));
                double tolerance = SystemMath.Max(CheckFinite(smaller * SingleResolution), SingleResolution);
                Epsilon = CheckFinite((float)tolerance);
            }
            if (A > B)
            {
                return CheckFinite(A - B) <= Epsilon;
            }
            return CheckFinite(B - A) <= Epsilon;
        }

        /// <summary>
        /// Absolute test only. With Epsilon 0 the bound is DoubleResolution, so 1e-13 counts as
        /// zero and 1e-11 does not.
        /// </summary>
        public static bool IsZero([In] double A, [DefaultParameterValue(0d)] double Epsilon)
        {
            if (Epsilon == 0d)
            {
                Epsilon = DoubleResolution;
            }
            return CheckFinite(SystemMath.Abs(A)) <= Epsilon;
        }

        /// <summary>
        /// The default bound is 0.0001f, and the comparison is made in double after widening A.
        /// ArcCot, ArcSec, ArcCsc and ArcSecH call it with Epsilon 0.
        /// </summary>
        public static bool IsZero([In] float A, [DefaultParameterValue(0f)] float Epsilon)
        {
            if (Epsilon == 0f)
            {
                Epsilon = 0.0001f;
            }
            return CheckFinite(SystemMath.Abs((double)A)) <= Epsilon;
        }

        /// <summary>
        /// The caller evaluates both branch values before the call, unlike a ?: expression written
        /// at the call site.
        /// </summary>
        public static int IfThen(bool AValue, [In] int ATrue, [In] [DefaultParameterValue(0)] int AFalse)
        {
            return AValue ? ATrue : AFalse;
        }

        public static long IfThen(bool AValue, [In] long ATrue, [In] [DefaultParameterValue(0L)] long AFalse)
        {
            return AValue ? ATrue : AFalse;
        }

        public static double IfThen(bool AValue, [In] double ATrue, [In] [DefaultParameterValue(0d)] double AFalse)
        {
            return AValue ? ATrue : AFalse;
        }

        /// <summary>
        /// Accepts the bounds in either order and draws from DelphiSystem.Random(n) offset by the
        /// lower bound. The bounds are widened to long so that high - low cannot overflow:
        /// int.MinValue to int.MaxValue gives span 4294967295.
        /// </summary>
        public static int RandomRange([In] int AFrom, [In] int ATo)
        {
            long low;
            long high;
            if (AFrom <= ATo)
            {
                low = AFrom;
                high = ATo;
            }
            else
            {
                low = ATo;
                high = AFrom;
            }
            long span = high - low;
            // A span below int.MaxValue fits the int argument of Random and is drawn in a single
            // call.
            if (span < 2147483647L)
            {
                return (int)(DelphiSystem.Random((int)span) + low);
            }
            // Wider spans are split into three parts. Random(3) picks a part, and a draw within it
            // is offset by 0, third or 2·third. The last part takes span - 2·third so the parts
            // cover the whole span. For span 4294967295, third is 1431655765 and the last part has
            // the same size.
            long third = span / 3L;
            int part;
            switch (DelphiSystem.Random(3))
            {
                case 0:
                    part = DelphiSystem.Random((int)third);
                    break;
                case 1:
                    part = (int)(DelphiSystem.Random((int)third) + third);
                    break;
                default:
                    part = (int)(DelphiSystem.Random((int)(span - third * 2L)) + third * 2L);
                    break;
            }
            // part widens to long for the addition with low, and the sum is then cast back to int.
            return (int)(part + low);
        }

        /// <summary>
        /// Indexes the array with DelphiSystem.Random(count), so the array must hold at least one
        /// element. The long and double overloads work the same way.
        /// </summary>
        public static int RandomFrom([In] params int[] AValues)
        {
            int count = AValues != null ? AValues.Length : 0;
            return AValues[DelphiSystem.Random(count)];
        }

        public static long RandomFrom([In] params long[] AValues)
        {
            int count = AValues != null ? AValues.Length : 0;
            return AValues[DelphiSystem.Random(count)];
        }

        public static double RandomFrom([In] params double[] AValues)
        {
            int count = AValues != null ? AValues.Length : 0;
            return AValues[DelphiSystem.Random(count)];
        }

        /// <summary>
        /// Inclusive at both ends. If AMin &gt; AMax, no value is in range.
        /// </summary>
        public static bool InRange([In] int AValue, [In] int AMin, [In] int AMax)
        {
            return !(AValue < AMin || AValue > AMax);
        }

        public static bool InRange([In] long AValue, [In] long AMin, [In] long AMax)
        {
            return !(AValue < AMin || AValue > AMax);
        }

        /// <summary>
        /// Written with &gt;= and &lt;=, so a NaN value or bound gives false.
        /// </summary>
        public static bool InRange([In] double AValue, [In] double AMin, [In] double AMax)
        {
            return AValue >= AMin && AValue <= AMax;
        }

        /// <summary>
        /// Tests the lower bound first and then the upper, so the upper bound wins when AMin &gt;
        /// AMax. For value 5, min 10 and max 3, the value becomes 10 and then 3.
        /// </summary>
        public static int EnsureRange([In] int AValue, [In] int AMin, [In] int AMax)
        {
            int result = AValue;
            if (result < AMin)
            {
                result = AMin;
            }
            if (result > AMax)
            {
                result = AMax;
            }
            return result;
        }

        public static long EnsureRange([In] long AValue, [In] long AMin, [In] long AMax)
        {
            long result = AValue;
            if (result < AMin)
            {
                result = AMin;
            }
            if (result > AMax)
            {
                result = AMax;
            }
            return result;
        }

        /// <summary>
        /// A NaN AValue fails both comparisons and is returned unchanged.
        /// </summary>
        public static double EnsureRange([In] double AValue, [In] double AMin, [In] double AMax)
        {
            double result = AValue;
            if (result < AMin)
            {
                result = AMin;
            }
            if (result > AMax)
            {
                result = AMax;
            }
            return result;
        }

        /// <summary>
        /// Computes the mean through Sum, then the sample standard deviation with the n - 1 divisor
        /// in a second pass over the data. For {2, 4, 6}: mean 4, squared deviations 8, 8/2 = 4,
        /// StdDev 2.
        /// </summary>
        public static void MeanAndStdDev([In] double[] Data, [Extended] ref double Mean, [Extended] ref double StdDev)
        {
            int count = Data != null ? Data.Length : 0;
            // A single element returns early, before the n - 1 divisor would become zero.
            if (count == 1)
            {
                Mean = Data[0];
                StdDev = Data[0];
                return;
            }
            // Null or empty Data gives 0/0 here and throws through CheckFinite.
            Mean = CheckFinite(Sum(Data) / count);
            double squares = 0d;
            for (int i = 0; i < count; i++)
            {
                double difference = Mean - Data[i];
                squares = CheckFinite(squares + difference * difference);
            }
            StdDev = DelphiSystem.Sqrt(CheckFinite(squares / (count - 1)));
        }

        /// <summary>
        /// Accumulates the raw sums of x, x², x³ and x⁴ in one pass, then expands them into central
        /// moments: M2 = E[x²] - m², M3 = E[x³] - 3m·E[x²] + 2m³, M4 = E[x⁴] - 4m·E[x³] + 6m²·E[x²]
        /// - 3m⁴. For {1, 2, 3}: M1 2, M2 2/3, M3 12 - 28 + 16 = 0, so Skew 0 and Kurtosis
        /// (2/3)/(4/9) = 1.5.
        /// </summary>
        public static void MomentSkewKurtosis([In] double[] Data, [Extended] ref double M1, [Extended] ref double M2, [Extended] ref double M3, [Extended] ref double M4, [Extended] ref double Skew, [Extended] ref double Kurtosis)
        {
            int count = Data != null ? Data.Length : 0;
            // Null or empty Data gives 1/0 here, so CheckFinite throws before any summing.
            double scale = CheckFinite(1d / count);
            double sum1 = 0d;
            double sum2 = 0d;
            double sum3 = 0d;
            double sum4 = 0d;
            for (int i = 0; i < count; i++)
            {
                sum1 = CheckFinite(sum1 + Data[i]);
                double power = CheckFinite(Data[i] * Data[i]);
                sum2 = CheckFinite(sum2 + power);
                power = CheckFinite(power * Data[i]);
                sum3 = CheckFinite(sum3 + power);
                sum4 = CheckFinite(sum4 + power * Data[i]);
            }
            M1 = CheckFinite(sum1 * scale);
            double m1Squared = CheckFinite(M1 * M1);
            double meanSquares = CheckFinite(sum2 * scale);
            double meanCubes = CheckFinite(sum3 * scale);
            M2 = CheckFinite(meanSquares - m1Squared);
            M3 = CheckFinite(meanCubes - M1 * 3d * meanSquares + 2d * m1Squared * M1);
            M4 = CheckFinite(sum4 * scale - M1 * 4d * meanCubes + (m1Squared * 6d * meanSquares - 3d * (m1Squared * m1Squared)));
            // When M2 comes out exactly 0, as with {5, 5}, these divisions produce NaN or infinity
            // and CheckFinite throws OverflowException.
            Skew = CheckFinite(M3 * SystemMath.Pow(M2, -1.5));
            Kurtosis = CheckFinite(M4 / (M2 * M2));
        }

        /// <summary>
        /// Euclidean length sqrt(Σx²), so {3, 4} gives 5.
        /// </summary>
        [return: Extended]
        public static double Norm([In] params double[] Data)
        {
            return DelphiSystem.Sqrt(SumOfSquares(Data));
        }

        /// <summary>
        /// Square root of PopnVariance, so {2, 4, 6} gives sqrt(8/3) ≈ 1.633.
        /// </summary>
        [return: Extended]
        public static double PopnStdDev([In] params double[] Data)
        {
            return DelphiSystem.Sqrt(PopnVariance(Data));
        }

        /// <summary>
        /// Population variance: TotalVariance divided by n, so {2, 4, 6} gives 8/3.
        /// </summary>
        [return: Extended]
        public static double PopnVariance([In] params double[] Data)
        {
            double variance = TotalVariance(Data);
            int count = Data != null ? Data.Length : 0;
            return CheckFinite(variance / count);
        }

        /// <summary>
        /// Polar method for normal deviates. Two values of the form 2·Random() - 1 are drawn until
        /// their squared radius s2 is below 1. Then u1·sqrt(-2·ln(s2)/s2) is scaled by StdDev and
        /// shifted by Mean.
        /// </summary>
        [return: Extended]
        public static double RandG([Extended] double Mean, [Extended] double StdDev)
        {
            double u1;
            double s2;
            do
            {
                u1 = CheckFinite(2d * DelphiSystem.Random() - 1d);
                double u2 = 2d * DelphiSystem.Random() - 1d;
                s2 = CheckFinite(u1 * u1 + u2 * u2);
            }
            while (!(s2 < 1d));
            double value = DelphiSystem.Sqrt(CheckFinite(-2d * DelphiSystem.Ln(s2) / s2)) * u1 * StdDev + Mean;
            return CheckFinite(value);
        }

        /// <summary>
        /// Sample standard deviation: the square root of Variance, which uses the n - 1 divisor, so
        /// {2, 4, 6} gives 2.
        /// </summary>
        [return: Extended]
        public static double StdDev([In] params double[] Data)
        {
            return DelphiSystem.Sqrt(Variance(Data));
        }

        /// <summary>
        /// Null Data gives last -1, so the loop is skipped and the sum is 0.
        /// </summary>
        public static int SumInt([In] params int[] Data)
        {
            int result = 0;
            int last = (Data != null ? Data.Length : 0) - 1;
            for (int i = 0; i <= last; i++)
            {
                result += Data[i];
            }
            return result;
        }

        /// <summary>
        /// Null or empty Data gives 0. A running total that reaches infinity throws through
        /// CheckFinite.
        /// </summary>
        [return: Extended]
        public static double Sum([In] params double[] Data)
        {
            double result = 0d;
            int last = (Data != null ? Data.Length : 0) - 1;
            for (int i = 0; i <= last; i++)
            {
                result = CheckFinite(result + Data[i]);
            }
            return result;
        }

        /// <summary>
        /// Squares each element before adding it, so {3, 4} gives 25. As in Sum, an overflowing
        /// total throws.
        /// </summary>
        [return: Extended]
        public static double SumOfSquares([In] params double[] Data)
        {
            double result = 0d;
            int last = (Data != null ? Data.Length : 0) - 1;
            for (int i = 0; i <= last; i++)
            {
                double value = Data[i];
                result = CheckFinite(result + value * value);
            }
            return result;
        }

        /// <summary>
        /// Both outputs are reset to 0 first, so any values the caller passed in are discarded. The
        /// single pass supplies TotalVariance.
        /// </summary>
        public static void SumsAndSquares([In] double[] Data, [Extended] ref double Sum, [Extended] ref double SumOfSquares)
        {
            Sum = 0d;
            SumOfSquares = 0d;
            int last = (Data != null ? Data.Length : 0) - 1;
            for (int i = 0; i <= last; i++)
            {
                Sum = CheckFinite(Sum + Data[i]);
                SumOfSquares = CheckFinite(SumOfSquares + Data[i] * Data[i]);
            }
        }

        /// <summary>
        /// Sum of squared deviations from the mean, computed as Σx² - (Σx)²/n. {2, 4, 6} gives 56 -
        /// 144/3 = 8. Empty data gives 0 - 0/0, which throws. Variance and PopnVariance divide this
        /// value.
        /// </summary>
        [return: Extended]
        public static double TotalVariance([In] params double[] Data)
        {
            double sum = 0d;
            double squares = 0d;
            SumsAndSquares(Data, ref sum, ref squares);
            int count = Data != null ? Data.Length : 0;
            return CheckFinite(squares - sum * sum / count);
        }

        /// <summary>
        /// Uses the n - 1 divisor, so {2, 4, 6} gives 4. A single element gives 0/0, which throws.
        /// </summary>
        [return: Extended]
        public static double Variance([In] params double[] Data)
        {
            double variance = TotalVariance(Data);
            int count = Data != null ? Data.Length : 0;
            return CheckFinite(variance / (count - 1));
        }

        /// <summary>
        /// Depreciation for one period at rate 2/Life, applied to the book value left after Period
        /// - 1 periods and capped so the book value never falls below Salvage. For Cost 1000,
        /// Salvage 100, Life 5 and Period 2: rate 0.4, book value 600, result 240.
        /// </summary>
        [return: Extended]
        public static double DoubleDecliningBalance([In] [Extended] double Cost, [In] [Extended] double Salvage, int Life, int Period)
        {
            // Out-of-range periods and assets with nothing to depreciate return 0 rather than
            // throwing, unlike SLNDepreciation.
            if (Period < 1 || Life < Period)
            {
                return 0d;
            }
            if (Life < 1 || Cost <= Salvage)
            {
                return 0d;
            }
            // A life of 1 or 2 writes off the whole depreciable amount in period 1 and nothing
            // afterwards.
            if (Life <= 2)
            {
                if (Period == 1)
                {
                    return CheckFinite(Cost - Salvage);
                }
                return 0d;
            }
            double rate = CheckFinite(2d / Life);
            double bookValue = CheckFinite(Cost * IntPower(CheckFinite(1d - rate), Period - 1));
            double result = CheckFinite(rate * bookValue);
            if (result > CheckFinite(bookValue - Salvage))
            {
                result = CheckFinite(bookValue - Salvage);
            }
            // Once the book value is already below Salvage the cap turns negative, so the result
            // is clamped to 0.
            if (result < 0d)
            {
                result = 0d;
            }
            return result;
        }

        /// <summary>
        /// Straight-line depreciation: (Cost - Salvage)/Life, so 1000, 100 and 5 give 180 per
        /// period. A Life below 1 throws EInvalidArgument through ThrowInvalidArgument.
        /// </summary>
        [return: Extended]
        public static double SLNDepreciation([In] [Extended] double Cost, [In] [Extended] double Salvage, int Life)
        {
            if (Life < 1)
            {
                ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 213435268)));
            }
            return CheckFinite((Cost - Salvage) / Life);
        }

        /// <summary>
        /// Sum-of-years'-digits depreciation: the period's share is (Life - Period + 1) out of
        /// Life(Life + 1)/2. For Cost 1000, Salvage 100, Life 5 and Period 1: factor 10, total 30,
        /// result 900·10/30 = 300.
        /// </summary>
        [return: Extended]
        public static double SYDDepreciation([In] [Extended] double Cost, [In] [Extended] double Salvage, int Life, int Period)
        {
            if (Period < 1 || Life < Period || Cost <= Salvage)
            {
                return 0d;
            }
            double factor = 2 * (Life - Period + 1);
            double total = Life * (Life + 1);
            return CheckFinite((Cost - Salvage) * factor / total);
        }

        /// <summary>
        /// Scans back past the trailing run of non-negative flows and returns the index just after
        /// the last negative one. It returns 0 if any prefix sum up to there is 0 or more. {-100,
        /// -50, 200} gives 2, and {50, -100, 200} gives 0 because the first prefix sum is 50. Flows
        /// with no negative value, and null, also give 0.
        /// </summary>
        internal static int FindLastNegativeIndex([In] params double[] cashFlows)
        {
            int index = (cashFlows != null ? cashFlows.Length : 0) - 1;
            while (index >= 0 && cashFlows[index] >= 0d)
            {
                index--;
            }
            index++;
            if (index > 0)
            {
                double sum = 0d;
                for (int i = 0; i < index; i++)
                {
                    sum = CheckFinite(sum + cashFlows[i]);
                    if (sum >= 0d)
                    {
                        return 0;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Solves for the rate at which the discounted negative and positive flows balance. It
        /// works in r = -ln(1 + rate), so factor e^r is the discount 1/(1 + rate). Each pass
        /// evaluates both polynomials and their derivatives through EvaluateCashFlows, then takes a
        /// step, for at most 15 passes.
        /// </summary>
        [return: Extended]
        public static double InternalRateOfReturn([In] [Extended] double Guess, [In] params double[] CashFlows)
        {
            CashFlowTotals totals = default(CashFlowTotals);
            int firstIndex = FindLastNegativeIndex(CashFlows);
            if (firstIndex < 0)
            {
                ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 615496034)));
            }
            double rate;
            // A nonzero index from FindLastNegativeIndex starts the iteration at r = 0, a rate of
            // 0. Otherwise Guess seeds it, and the logarithm then needs Guess above -1.
            if (firstIndex != 0)
            {
                rate = 0d;
            }
            else
            {
                if (Guess <= -1d)
                {
                    ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 1903633141)));
                }
                rate = CheckFinite(-LnXP1(Guess));
            }
            int iterations = 15;
            do
            {
                EvaluateCashFlows(CashFlows, DelphiSystem.Exp(rate), ref totals);
                // Pos is never negative and Neg never positive, so this test catches the case
                // where both are 0, such as empty or all-zero flows.
                if (totals.Pos <= totals.Neg)
                {
                    ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 742848706)));
                }
                // Without both a negative and a positive flow there is no sign change to solve
                // for, and -1 is returned as the result.
                if (totals.Neg >= 0d || totals.Pos <= 0d)
                {
                    return -1d;
                }
                // Newton step on f(r) = ln(-Neg/Pos). Its derivative is DNeg/Neg - DPos/Pos,
                // because DNeg and DPos are already derivatives with respect to r.
                double step = CheckFinite(DelphiSystem.Ln(CheckFinite(-totals.Neg / totals.Pos)) / (totals.DNeg / totals.Neg - totals.DPos / totals.Pos));
                rate = CheckFinite(rate - step);
                if (IsBelowThreshold(step, rate))
                {
                    // Converts back with e^(-r) - 1. For {-100, 110} from Guess 0, the first step
                    // moves r to about -0.0953, the next step is 0, and e^0.0953 - 1 = 0.1 is
                    // returned.
                    return CheckFinite(DelphiSystem.Exp(CheckFinite(-rate)) - 1d);
                }
                iterations--;
            }
            while (iterations != 0);
            // Fifteen passes without IsBelowThreshold accepting a step end in EInvalidArgument.
            ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 1441046422)));
            return 0d;
        }

        /// <summary>
        /// Backward Horner pass with discount d = 1/(1 + Rate), giving Σ CashFlows[i]·d^i, then one
        /// extra discount for end-of-period timing. For Rate 0.1 and {110, 121}: 110 + 121/1.1 =
        /// 220, and the end-of-period result is 200.
        /// </summary>
        [return: Extended]
        public static double NetPresentValue([In] [Extended] double Rate, [In] double[] CashFlows, TPaymentTime PaymentTime)
        {
            if (Rate <= -1d)
            {
                ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 1110554897)));
            }
            double discount = CheckFinite(1d / (1d + Rate));
            double result = 0d;
            int last = (CashFlows != null ? CashFlows.Length : 0) - 1;
            for (int i = last; i >= 0; i--)
            {
                result = CheckFinite(discount * result + CashFlows[i]);
            }
            if (PaymentTime == TPaymentTime.ptEndOfPeriod)
            {
                result = CheckFinite(discount * result);
            }
            return result;
        }

        /// <summary>
        /// PeriodPayment relies on this. It writes into interest the same interest-part formula
        /// InterestPayment uses, and returns (-FV - PV)·(1 + r)^(period - 1) divided by the annuity
        /// factor. For rate 0.1, period 1, 2 periods, PV 1000, FV 0 and end timing: interest -100,
        /// result -1000/2.1 ≈ -476.19.
        /// </summary>
        [return: Extended]
        internal static double ComputePeriodAmount(int period, int periods, [Extended] double rate, [Extended] double presentValue, [Extended] double futureValue, TPaymentTime paymentTime, [Extended] ref double interest)
        {
            if (rate <= -1d)
            {
                ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 1695174564)));
            }
            double growth = OnePlusPower(rate, period - 1);
            double compound = 0d;
            double annuity = GetAnnuityFactor(rate, periods, paymentTime, ref compound);
            interest = CheckFinite((futureValue * (growth - 1d) - presentValue * (compound - growth)) / annuity);
            double amount = (-futureValue - presentValue) * growth;
            return CheckFinite(amount / annuity);
        }

        /// <summary>
        /// Computes FV = -Payment·annuity - PV·(1 + r)^n. For Rate 0.1, 2 periods, Payment -100, PV
        /// 0 and end timing: annuity 2.1, result 210. Compound growth above 1e16 throws
        /// EInvalidArgument.
        /// </summary>
        [return: Extended]
        public static double FutureValue([In] [Extended] double Rate, int NPeriods, [In] [Extended] double Payment, [In] [Extended] double PresentValue, TPaymentTime PaymentTime)
        {
            if (Rate <= -1d)
            {
                ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 695026749)));
            }
            double compound = 0d;
            double annuity = GetAnnuityFactor(Rate, NPeriods, PaymentTime, ref compound);
            if (compound > 1e+16)
            {
                ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 1359842121)));
            }
            return CheckFinite(-Payment * annuity - PresentValue * compound);
        }

        /// <summary>
        /// Interest part of period Period: (FV·(g - 1) - PV·(c - g))/annuity, where g = (1 +
        /// r)^(Period - 1) and c = (1 + r)^NPeriods. For Rate 0.1, Period 1, 2 periods, PV 1000 and
        /// FV 0: g 1, c 1.21, annuity 2.1, result -1000·0.21/2.1 = -100.
        /// </summary>
        [return: Extended]
        public static double InterestPayment([In] [Extended] double Rate, int Period, int NPeriods, [In] [Extended] double PresentValue, [In] [Extended] double FutureValue, TPaymentTime PaymentTime)
        {
            if (Rate <= -1d || Period < 1 || Period > NPeriods)
            {
                ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 1688035317)));
            }
            double growth = OnePlusPower(Rate, Period - 1);
            double compound = 0d;
            double annuity = GetAnnuityFactor(Rate, NPeriods, PaymentTime, ref compound);
            return CheckFinite((FutureValue * (growth - 1d) - PresentValue * (compound - growth)) / annuity);
        }

        /// <summary>
        /// Finds the periodic rate that balances payments, present value and future value by
        /// refining a log-rate from 0 for at most 15 passes. One payment is first folded into the
        /// present value (start of period) or the future value (end of period), so the iteration
        /// only handles an annuity plus a lump sum.
        /// </summary>
        [return: Extended]
        public static double InterestRate(int NPeriods, [In] [Extended] double Payment, [In] [Extended] double PresentValue, [In] [Extended] double FutureValue, TPaymentTime PaymentTime)
        {
            if (NPeriods <= 0)
            {
                ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 1859039319)));
            }
            double payment = Payment;
            double present;
            double future;
            if (PaymentTime == TPaymentTime.ptEndOfPeriod)
            {
                present = PresentValue;
                future = CheckFinite(FutureValue + Payment);
            }
            else
            {
                present = CheckFinite(PresentValue + Payment);
                future = FutureValue;
            }
            bool reversed = false;
            // If present and Payment share a sign, present and future swap roles. reversed records
            // the swap so that the result can be converted back at the end.
            if (CheckFinite(present * Payment) > 0d)
            {
                reversed = true;
                double swap = present;
                present = future;
                future = swap;
            }
            // Signs are normalized so that present is negative. A zero present, or a future still
            // negative afterwards, leaves nothing to solve, and EInvalidArgument is thrown.
            if (present > 0d)
            {
                present = CheckFinite(-present);
                payment = CheckFinite(-payment);
                future = CheckFinite(-future);
            }
            if (present == 0d || future < 0d)
            {
                ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 581777410)));
            }
            double logRate = 0d;
            int iterations = 15;
            do
            {
                double growth = DelphiSystem.Exp(CheckFinite(NPeriods * logRate));
                // Once growth reaches about 9e15, adding 1 no longer changes it. The rate is then
                // read off directly as -payment/present, and inverted through LnXP1 when the flows
                // were swapped.
                if (growth == CheckFinite(growth + 1d))
                {
                    double rate = CheckFinite(-payment / present);
                    if (reversed)
                    {
                        rate = CheckFinite(DelphiSystem.Exp(CheckFinite(-LnXP1(rate))) - 1d);
                    }
                    return rate;
                }
                double rateFactor = DelphiSystem.Exp(logRate);
                double rateMinusOne = CheckFinite(rateFactor - 1d);
                double annuity;
                double derivative;
                // At log-rate 0 the ratio forms below would divide by zero, so fixed values are
                // used instead.
                if (rateMinusOne == 0d)
                {
                    annuity = NPeriods;
                    derivative = CheckFinite(annuity * (annuity - 1d) / 2d);
                }
                else
                {
                    double exponent = CheckFinite((NPeriods - 1) * logRate);
                    annuity = CheckFinite(rateFactor * (DelphiSystem.Exp(exponent) - 1d) / rateMinusOne);
                    derivative = CheckFinite((NPeriods * growth - rateFactor - annuity * rateFactor) / rateMinusOne);
                }
                // Newton step on ln(total) - ln(-present). The divisor is total's derivative over
                // total, built from the annuity derivative and n·growth.
                double total = CheckFinite(payment * annuity + future * growth);
                double step = CheckFinite(DelphiSystem.Ln(CheckFinite(total / -present)) / ((payment * derivative + future * NPeriods * growth) / total));
                logRate = CheckFinite(logRate - step);
                // On convergence the log-rate is negated unless the flows were swapped, and
                // e^logRate - 1 is returned as the rate.
                if (IsBelowThreshold(step, logRate))
                {
                    if (!reversed)
                    {
                        logRate = CheckFinite(-logRate);
                    }
                    return CheckFinite(DelphiSystem.Exp(logRate) - 1d);
                }
                iterations--;
            }
            while (iterations != 0);
            ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 1065916953)));
            return 0d;
        }

        /// <summary>
        /// Solves for n in closed form. Start-of-period payments are first scaled by 1 + Rate, then
        /// n = ln(1 + x)/ln(1 + Rate) with x = -(PV + FV)·Rate/(PV·Rate + Payment). For Rate 0.1,
        /// Payment -100, PV 0, FV 210 and end timing: x = 0.21, and ln 1.21/ln 1.1 = 2.
        /// </summary>
        [return: Extended]
        public static double NumberOfPeriods([In] [Extended] double Rate, [Extended] double Payment, [In] [Extended] double PresentValue, [In] [Extended] double FutureValue, TPaymentTime PaymentTime)
        {
            if (Rate <= -1d)
            {
                ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 1539267961)));
            }
            if (PaymentTime == TPaymentTime.ptStartOfPeriod)
            {
                Payment = CheckFinite(Payment * (1d + Rate));
            }
            double denominator = CheckFinite(PresentValue * Rate + Payment);
            if (denominator == 0d)
            {
                ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 1572930669)));
            }
            // Below the same 6.1e-05 cutoff that GetAnnuityFactor uses, the ratio of logarithms is
            // replaced by its linear form -(PV + FV)/denominator.
            if (CheckFinite(SystemMath.Abs(Rate)) < 6.1e-05)
            {
                return CheckFinite(-(PresentValue + FutureValue) / denominator);
            }
            double ratio = CheckFinite(-(PresentValue + FutureValue) * Rate / denominator);
            // ln(1 + ratio) needs ratio above -1.
            if (ratio <= -1d)
            {
                ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 220698986)));
            }
            return CheckFinite(LnXP1(ratio) / LnXP1(Rate));
        }

        /// <summary>
        /// Computes (-PV·(1 + r)^n - FV)/annuity. For Rate 0.1, 2 periods, PV 1000, FV 0 and end
        /// timing: -1210/2.1 ≈ -576.19.
        /// </summary>
        [return: Extended]
        public static double Payment([Extended] double Rate, int NPeriods, [In] [Extended] double PresentValue, [In] [Extended] double FutureValue, TPaymentTime PaymentTime)
        {
            if (Rate <= -1d)
            {
                ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 560464571)));
            }
            double compound = 0d;
            double annuity = GetAnnuityFactor(Rate, NPeriods, PaymentTime, ref compound);
            // When compound exceeds 1e16, the closed form -PV·r/(1 + t·r) is used instead of a
            // ratio of two huge numbers, with t being PaymentTime cast to byte.
            if (compound > 1e+16)
            {
                return CheckFinite(-PresentValue * Rate / (1d + (byte)PaymentTime * Rate));
            }
            return CheckFinite((-PresentValue * compound - FutureValue) / annuity);
        }

        /// <summary>
        /// Validates Period within 1..NPeriods and Rate above -1, then returns
        /// ComputePeriodAmount's result and discards the interest it also computes.
        /// </summary>
        [return: Extended]
        public static double PeriodPayment([In] [Extended] double Rate, int Period, int NPeriods, [In] [Extended] double PresentValue, [In] [Extended] double FutureValue, TPaymentTime PaymentTime)
        {
            if (Rate <= -1d || Period < 1 || Period > NPeriods)
            {
                ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 334395255)));
            }
            double interest = 0d;
            return ComputePeriodAmount(Period, NPeriods, Rate, PresentValue, FutureValue, PaymentTime, ref interest);
        }

        /// <summary>
        /// Computes (-Payment·annuity - FV)/(1 + r)^n. For Rate 0.1, 2 periods, Payment -100, FV 0
        /// and end timing: 210/1.21 ≈ 173.55. Above 1e16 growth it uses -(Payment/r)·(1 + t·r),
        /// with t being PaymentTime cast to byte.
        /// </summary>
        [return: Extended]
        public static double PresentValue([In] [Extended] double Rate, int NPeriods, [In] [Extended] double Payment, [In] [Extended] double FutureValue, TPaymentTime PaymentTime)
        {
            if (Rate <= -1d)
            {
                ThrowInvalidArgument(string.Intern(StringDecryptor.DecryptString("", 1143501257)));
            }
            double compound = 0d;
            double annuity = GetAnnuityFactor(Rate, NPeriods, PaymentTime, ref compound);
            if (compound > 1e+16)
            {
                return CheckFinite(-(Payment / Rate * (1d + (byte)PaymentTime * Rate)));
            }
            return CheckFinite((-Payment * annuity - FutureValue) / compound);
        }
    }
}
