/*
 * Converts a string to a Boolean, decimal, integer, unsigned, Currency or double value by trying
 * readings in a fixed order and falling back when one fails. The target type's own parser comes
 * first, then a floating-point or integer reading, then a TDateTime parse. For the numeric
 * targets, the last step is a Boolean reading turned into a number by BooleanAsInteger. While a
 * fallback runs after a caught exception, the caught object sits in LastException2, which is
 * cleared again once the fallback succeeds. Float values are rounded with Math.Round, and the
 * Int32 and UInt32 targets raise a range error when the rounded value does not fit.
 */
using System;

namespace Elrevia.Vcl {
	public partial class VariantHelper: Elrevia.Delphi.TClassHelperBase {
		/// <summary>
		/// If TryStrToBool rejects the string but it reads as an integer, the result is true unless
		/// that integer is 0, so "7" gives true. Otherwise the date's value decides, and a Parse
		/// failure is not caught here.
		/// </summary>
		static private bool ToBoolean([System.Runtime.InteropServices.In] string value) {
			bool result = default(bool);
			if (!(Elrevia.Vcl.Units.SysUtils.TryStrToBool(value, out result, false))) {
				long number = default(long);
				if (Elrevia.Vcl.Units.SysUtils.TryStrToInt64(value, out number)) {
					result = !(number == 0);
				} else {
					result = Elrevia.Delphi.TDateTime.Parse(value) != (Elrevia.Delphi.TDateTime)0;
				}
			}
			return result;
		}
		
		/// <summary>
		/// decimal.Parse is tried first, and any exception from it starts the fallback chain.
		/// Floats are tried before Int64 here, so a string that TryStrToFloat accepts passes
		/// through a double before it becomes a decimal.
		/// </summary>
		static private decimal ToDecimal2([System.Runtime.InteropServices.In] string value) {
			decimal result = 0m;
			try {
				result = decimal.Parse(value);
			} catch (System.Exception ex) {
				// Thrown objects that are not Exceptions arrive wrapped in
				// RuntimeWrappedException; the unwrapped object is the one stored.
				object error = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
				Elrevia.Delphi.Units.System.LastException2 = error;
				double floatValue = default(double);
				if (Elrevia.Vcl.Units.SysUtils.TryStrToFloat(value, out floatValue)) {
					result = new System.Decimal(floatValue);
				} else {
					long number = default(long);
					if (Elrevia.Vcl.Units.SysUtils.TryStrToInt64(value, out number)) {
						result = (decimal)number;
					} else {
						try {
							result = new System.Decimal((double)Elrevia.Delphi.TDateTime.Parse(value));
						} catch (System.Exception dateEx) {
							object dateError = dateEx is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)dateEx).WrappedException : dateEx;
							Elrevia.Delphi.Units.System.LastException2 = dateError;
							// If StrToBool also throws, that exception escapes with LastException2
							// still set to the date error.
							result = (decimal)BooleanAsInteger(Elrevia.Vcl.Units.SysUtils.StrToBool(value, true));
							Elrevia.Delphi.Units.System.LastException2 = null;
						}
					}
				}
				Elrevia.Delphi.Units.System.LastException2 = null;
			}
			return result;
		}
		
		static private int ToInteger([System.Runtime.InteropServices.In] string value) {
			int result = default(int);
			if (!(Elrevia.Vcl.Units.SysUtils.TryStrToInt(value, out result))) {
				double floatValue = default(double);
				if (Elrevia.Vcl.Units.SysUtils.TryStrToFloat(value, out floatValue)) {
					// Math.Round sends halves to the even neighbour, so "2.5" gives 2 and "3.5"
					// gives 4. The checked cast raises OverflowException for NaN or values outside
					// the long range.
					long rounded = checked((long)System.Math.Round(floatValue));
					// Adding 2^31 shifts the Int32 range onto 0..4294967295, and the ulong cast
					// turns anything below that into a huge number, so one comparison checks both
					// ends. For example, 2147483648 becomes 4294967296 and fails, while
					// -2147483648 becomes 0 and passes.
					if ((ulong)(rounded + 2147483648L) > 4294967295ul) {
						throw (System.Exception)Elrevia.Delphi.Units.System.CreateRangeError();
					}
					result = (int)rounded;
				} else {
					// The range check sits inside the try, so a date whose rounded value does not
					// fit is caught, and the Boolean reading is used instead.
					try {
						long rounded = Elrevia.Delphi.TDateTime.op_Round(Elrevia.Delphi.TDateTime.Parse(value));
						if ((ulong)(rounded + 2147483648L) > 4294967295ul) {
							throw (System.Exception)Elrevia.Delphi.Units.System.CreateRangeError();
						}
						result = (int)rounded;
					} catch (System.Exception ex) {
						object error = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
						Elrevia.Delphi.Units.System.LastException2 = error;
						result = BooleanAsInteger(Elrevia.Vcl.Units.SysUtils.StrToBool(value, true));
						Elrevia.Delphi.Units.System.LastException2 = null;
					}
				}
			}
			return result;
		}
		
		static private uint ToLongWord([System.Runtime.InteropServices.In] string value) {
			uint result = default(uint);
			if (!(Elrevia.Vcl.Units.SysUtils.TryStrToLongWord(value, out result))) {
				double floatValue = default(double);
				if (Elrevia.Vcl.Units.SysUtils.TryStrToFloat(value, out floatValue)) {
					long rounded = checked((long)System.Math.Round(floatValue));
					// Casting a negative long to ulong gives a value above 4294967295, so -1 is
					// rejected here along with anything over the UInt32 maximum.
					if ((ulong)rounded > 4294967295ul) {
						throw (System.Exception)Elrevia.Delphi.Units.System.CreateRangeError();
					}
					result = (uint)rounded;
				} else {
					try {
						long rounded = Elrevia.Delphi.TDateTime.op_Round(Elrevia.Delphi.TDateTime.Parse(value));
						if ((ulong)rounded > 4294967295ul) {
							throw (System.Exception)Elrevia.Delphi.Units.System.CreateRangeError();
						}
						result = (uint)rounded;
					} catch (System.Exception ex) {
						object error = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
						Elrevia.Delphi.Units.System.LastException2 = error;
						// Abs makes the Boolean's integer form non-negative before the unsigned
						// cast.
						int flag = System.Math.Abs(BooleanAsInteger(Elrevia.Vcl.Units.SysUtils.StrToBool(value, true)));
						if (flag < 0) {
							throw (System.Exception)Elrevia.Delphi.Units.System.CreateRangeError();
						}
						result = (uint)flag;
						Elrevia.Delphi.Units.System.LastException2 = null;
					}
				}
			}
			return result;
		}
		
		static private long ToInt642([System.Runtime.InteropServices.In] string value) {
			long result = default(long);
			if (!(Elrevia.Vcl.Units.SysUtils.TryStrToInt64(value, out result))) {
				double floatValue = default(double);
				if (Elrevia.Vcl.Units.SysUtils.TryStrToFloat(value, out floatValue)) {
					// No extra range check is needed, because the checked cast already fails
					// beyond the long range.
					result = checked((long)System.Math.Round(floatValue));
				} else {
					try {
						result = Elrevia.Delphi.TDateTime.op_Round(Elrevia.Delphi.TDateTime.Parse(value));
					} catch (System.Exception ex) {
						object error = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
						Elrevia.Delphi.Units.System.LastException2 = error;
						result = BooleanAsInteger(Elrevia.Vcl.Units.SysUtils.StrToBool(value, true));
						Elrevia.Delphi.Units.System.LastException2 = null;
					}
				}
			}
			return result;
		}
		
		static private ulong RoundToUInt64([System.Runtime.InteropServices.In] double value) {
			// Convert.ToUInt64 raises OverflowException for values below zero, such as -1.0, or
			// above the UInt64 maximum.
			ulong result = System.Convert.ToUInt64(System.Math.Round(value));
			return result;
		}
		
		static private ulong ToUInt642([System.Runtime.InteropServices.In] string value) {
			ulong result = default(ulong);
			if (!(Elrevia.Vcl.Units.SysUtils.TryStrToUInt64(value, out result))) {
				double floatValue = default(double);
				if (Elrevia.Vcl.Units.SysUtils.TryStrToFloat(value, out floatValue)) {
					result = RoundToUInt64(floatValue);
				} else {
					try {
						// Here the date is turned into a double and rounded, unlike the signed
						// conversions that use op_Round. An overflow from that rounding is caught
						// and falls back to the Boolean reading.
						result = RoundToUInt64((double)Elrevia.Delphi.TDateTime.Parse(value));
					} catch (System.Exception ex) {
						object error = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
						Elrevia.Delphi.Units.System.LastException2 = error;
						long flag = System.Math.Abs(BooleanAsInteger(Elrevia.Vcl.Units.SysUtils.StrToBool(value, true)));
						if ((ulong)flag > 9223372036854775807ul) {
							throw (System.Exception)Elrevia.Delphi.Units.System.CreateRangeError();
						}
						result = (ulong)flag;
						Elrevia.Delphi.Units.System.LastException2 = null;
					}
				}
			}
			return result;
		}
		
		static private Elrevia.Delphi.Currency ToCurrency([System.Runtime.InteropServices.In] string value) {
			Elrevia.Delphi.Currency result = default(Elrevia.Delphi.Currency);
			if (!(Elrevia.Vcl.Units.SysUtils.TryStrToCurr(value, out result))) {
				long number = default(long);
				if (Elrevia.Vcl.Units.SysUtils.TryStrToInt64(value, out number)) {
					result = (Elrevia.Delphi.Currency)number;
				} else {
					try {
						// The date's OLE Automation serial, whole days plus the time of day as a
						// fraction, becomes the Currency value.
						result = (Elrevia.Delphi.Currency)Elrevia.Delphi.TDateTime.Parse(value).ToOADate();
					} catch (System.Exception ex) {
						object error = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
						Elrevia.Delphi.Units.System.LastException2 = error;
						result = (Elrevia.Delphi.Currency)BooleanAsInteger(Elrevia.Vcl.Units.SysUtils.StrToBool(value, true));
						Elrevia.Delphi.Units.System.LastException2 = null;
					}
				}
			}
			return result;
		}
		
		static private double ToDouble2([System.Runtime.InteropServices.In] string value) {
			double result = default(double);
			// Floats are tried first here, so the Int64 reading is reached only for strings that
			// TryStrToFloat rejects.
			if (!(Elrevia.Vcl.Units.SysUtils.TryStrToFloat(value, out result))) {
				long number = default(long);
				if (Elrevia.Vcl.Units.SysUtils.TryStrToInt64(value, out number)) {
					double converted = number;
					if (System.Double.IsInfinity(converted) || System.Double.IsNaN(converted)) {
						throw new System.OverflowException();
					}
					result = converted;
				} else {
					try {
						// The TDateTime's double form becomes the result directly, without
						// rounding.
						result = (double)Elrevia.Delphi.TDateTime.Parse(value);
					} catch (System.Exception ex) {
						object error = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
						Elrevia.Delphi.Units.System.LastException2 = error;
						result = BooleanAsInteger(Elrevia.Vcl.Units.SysUtils.StrToBool(value, true));
						Elrevia.Delphi.Units.System.LastException2 = null;
					}
				}
			}
			return result;
		}
	}
}
