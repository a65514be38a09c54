/*
 * Converts floating-point and Currency values to text, and converts between TDateTime, TTimeStamp
 * and millisecond counts. Each formatter has three overloads. The plain and TFormatSettings forms
 * clone the current thread culture's NumberFormatInfo, overwrite its currency symbol, patterns and
 * separators from the unit's globals or the given record, and pass the clone to the
 * IFormatProvider form, which does the work. That form builds a .NET custom format string from the
 * TFloatFormat, formats the value and pads trailing zeros. For ffCurrency it then wraps the text
 * with AddCurrencySymbol or AddNegCurrencySymbol, which read the symbol and pattern back from the
 * same provider. The date and time encode, decode and leap-year methods forward to TDateTime.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Globalization;
using Elrevia.Delphi.Units;
using System.Windows.Forms;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Elrevia.Vcl.Units
{
	public sealed partial class SysUtils
	{
		/// <summary>
		/// Places a currency symbol and a minus sign around an already formatted magnitude, chosen
		/// by a negative-currency pattern number. Each case pairs a fixed template holding {0} and
		/// {1} with the two arguments in a case-specific order and returns what SysUtils.Format
		/// makes of that pair. Pattern numbers above 15 give null, and FloatToStrF and CurrToStrF
		/// pass that null on to their callers.
		/// </summary>
		public static string AddNegCurrencySymbol([In] string Value, [In] string CurrSymbol, byte CurrFormat)
		{
			string result;
			switch (CurrFormat)
			{
				case 0:
					result = string.Intern("" + "(" + "" + "{1}" + "" + ")");
					result = SysUtils.Format(result, new object[]
					{
						CurrSymbol,
						Value
					});
					return result;
				case 1:
					result = string.Intern("-" + "" + "{1}" + "" + "{0}");
					result = SysUtils.Format(result, new object[]
					{
						CurrSymbol,
						Value
					});
					return result;
				case 8:
					result = string.Intern("–" + "" + "{1}" + "" + "{0}");
					result = SysUtils.Format(result, new object[]
					{
						Value,
						CurrSymbol
					});
					return result;
				case 2:
					result = string.Intern("" + "{1}" + "" + "-" + "" + "{0}");
					result = SysUtils.Format(result, new object[]
					{
						CurrSymbol,
						Value
					});
					return result;
				case 3:
					result = string.Intern("" + "{1}" + "" + "–" + "" + "{0}");
					result = SysUtils.Format(result, new object[]
					{
						CurrSymbol,
						Value
					});
					return result;
				case 4:
					result = string.Intern("" + "{0}" + "" + "-" + "" + "{1}");
					result = SysUtils.Format(result, new object[]
					{
						Value,
						CurrSymbol
					});
					return result;
				case 5:
					result = string.Intern("" + "{0}" + "" + "-" + "" + "{1}");
					result = SysUtils.Format(result, new object[]
					{
						Value,
						CurrSymbol
					});
					return result;
				case 6:
					result = string.Intern("" + "{0}" + "" + "-" + "" + "{1}");
					result = SysUtils.Format(result, new object[]
					{
						Value,
						CurrSymbol
					});
					return result;
				case 7:
					result = string.Intern("" + "{0}" + "" + "{1}" + "" + "-");
					result = SysUtils.Format(result, new object[]
					{
						Value,
						CurrSymbol
					});
					return result;
				case 9:
					result = string.Intern("" + "{1}" + "" + " -" + "" + "{0}");
					result = SysUtils.Format(result, new object[]
					{
						CurrSymbol,
						Value
					});
					return result;
				case 10:
					result = string.Intern("" + "{0}" + "" + " " + "{1}" + "" + "-");
					result = SysUtils.Format(result, new object[]
					{
						Value,
						CurrSymbol
					});
					return result;
				case 11:
					result = string.Intern("" + "{0}" + "" + " " + "{1}" + "" + "-");
					result = SysUtils.Format(result, new object[]
					{
						CurrSymbol,
						Value
					});
					return result;
				case 12:
					result = string.Intern("" + "{0}" + "" + "-" + "" + " " + "{1}");
					result = SysUtils.Format(result, new object[]
					{
						CurrSymbol,
						Value
					});
					return result;
				case 13:
					result = string.Intern("" + "{1}" + "" + "-" + "" + " " + "{0}");
					result = SysUtils.Format(result, new object[]
					{
						Value,
						CurrSymbol
					});
					return result;
				case 14:
					result = string.Intern("" + "{1}" + "" + " " + "{0}" + "" + "-");
					result = SysUtils.Format(result, new object[]
					{
						CurrSymbol,
						Value
					});
					return result;
				case 15:
					result = string.Intern("" + "{0}" + "" + " " + "{1}" + "" + "");
					result = SysUtils.Format(result, new object[]
					{
						Value,
						CurrSymbol
					});
					return result;
				default:
					result = null;
					return result;
			}
		}

		/// <summary>
		/// Takes the symbol and CurrencyNegativePattern from the provider's NumberFormatInfo. A
		/// null provider, or one that supplies no NumberFormatInfo, falls back to the global
		/// CurrencyString and NegCurrFormat.
		/// </summary>
		public static string AddNegCurrencySymbol([In] string Value, IFormatProvider Provider)
		{
			NumberFormatInfo numberFormatInfo = null;
			if (Provider != null)
			{
				numberFormatInfo = Provider.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;
			}
			if (numberFormatInfo != null)
			{
				return SysUtils.AddNegCurrencySymbol(Value, numberFormatInfo.CurrencySymbol, ((byte)numberFormatInfo.CurrencyNegativePattern));
			}
			return SysUtils.AddNegCurrencySymbol(Value, SysUtils.CurrencyString, SysUtils.NegCurrFormat);
		}

		/// <summary>
		/// General format with 15 significant digits. Digits is 0, so the general branch of
		/// FloatToStrF sets its own digit count.
		/// </summary>
		public static string FloatToStr([Extended()] double Value)
		{
			return SysUtils.FloatToStrF(Value, TFloatFormat.ffGeneral, 15, 0);
		}

		public static string FloatToStr([Extended()] double Value, [In()] TFormatSettings FormatSettings)
		{
			return SysUtils.FloatToStrF(Value, TFloatFormat.ffGeneral, 15, 0, FormatSettings);
		}

		public static string FloatToStr([Extended()] double Value, IFormatProvider Provider)
		{
			return SysUtils.FloatToStrF(Value, TFloatFormat.ffGeneral, 15, 0, Provider);
		}

		/// <summary>
		/// Cloning gives a writable copy, so the global separators and currency settings apply to
		/// this call only and the thread's culture is left unchanged.
		/// </summary>
		public static string FloatToStrF([Extended()] double Value, TFloatFormat Format, int Precision, int Digits)
		{
			NumberFormatInfo numberFormatInfo = (Thread.CurrentThread.CurrentCulture.NumberFormat.Clone() as NumberFormatInfo);
			numberFormatInfo.CurrencySymbol = SysUtils.CurrencyString;
			numberFormatInfo.CurrencyPositivePattern = (int)SysUtils.CurrencyFormat;
			numberFormatInfo.CurrencyNegativePattern = (int)SysUtils.NegCurrFormat;
			numberFormatInfo.CurrencyDecimalSeparator = SysUtils.DecimalSeparator;
			numberFormatInfo.CurrencyGroupSeparator = SysUtils.ThousandSeparator;
			numberFormatInfo.NumberDecimalSeparator = SysUtils.DecimalSeparator;
			numberFormatInfo.NumberGroupSeparator = SysUtils.ThousandSeparator;
			return SysUtils.FloatToStrF(Value, Format, Precision, Digits, numberFormatInfo);
		}

		/// <summary>
		/// The same as the overload above, except that the symbol, patterns and separators come
		/// from the given record instead of the unit's globals.
		/// </summary>
		public static string FloatToStrF([Extended()] double Value, TFloatFormat Format, int Precision, int Digits, [In()] TFormatSettings FormatSettings)
		{
			NumberFormatInfo numberFormatInfo = (Thread.CurrentThread.CurrentCulture.NumberFormat.Clone() as NumberFormatInfo);
			numberFormatInfo.CurrencySymbol = FormatSettings.CurrencyString;
			numberFormatInfo.CurrencyPositivePattern = (int)FormatSettings.CurrencyFormat;
			numberFormatInfo.CurrencyNegativePattern = (int)FormatSettings.NegCurrFormat;
			numberFormatInfo.CurrencyDecimalSeparator = FormatSettings.DecimalSeparator;
			numberFormatInfo.CurrencyGroupSeparator = FormatSettings.ThousandSeparator;
			numberFormatInfo.NumberDecimalSeparator = FormatSettings.DecimalSeparator;
			numberFormatInfo.NumberGroupSeparator = FormatSettings.ThousandSeparator;
			return SysUtils.FloatToStrF(Value, Format, Precision, Digits, numberFormatInfo);
		}

		/// <summary>
		/// flag stays true while the result is the bare Value.ToString output with no padding or
		/// symbol. num starts as Digits and later becomes the number of fractional digits the
		/// pattern produces.
		/// </summary>
		public static string FloatToStrF([Extended()] double Value, TFloatFormat Format, int Precision, int Digits, IFormatProvider Provider)
		{
			string x = "";
			bool flag = true;
			int num = Digits;
			string text;
			// Builds "0." followed by Precision-1 zeros, then "E+" and at least one exponent
			// digit. For example, Precision 4 and Digits 2 give "0.000E+00". flag stays true, so
			// this text is returned unchanged.
			if (Format == TFloatFormat.ffExponent)
			{
				if (Digits <= 0)
				{
					Digits = 1;
				}
				x = string.Intern("0.");
				x += Elrevia.Delphi.Units.System.StringOfChar('0', Precision - 1);
				x += string.Intern("E+");
				x += Elrevia.Delphi.Units.System.StringOfChar('0', Digits);
			}
			else
			{
				double magnitude = 0.0;
				// Zero keeps magnitude 0 and skips the logarithm. NaN and the infinities raise
				// OverflowException before Log10 is reached.
				if (Value != 0.0)
				{
					double absValue = System.Math.Abs(Value);
					if (double.IsNaN(absValue) || double.IsInfinity(absValue))
					{
						throw new OverflowException();
					}
					// This is the absolute value of the base-10 logarithm, so 1000 and 0.001 both
					// give 3.
					magnitude = System.Math.Abs(System.Math.Log10(absValue));
				}
				// When magnitude reaches Precision, the pattern is Precision-1 '#' characters and
				// the formatted text is returned with no further steps.
				if (magnitude >= Precision)
				{
					x = string.Intern("") + Elrevia.Delphi.Units.System.StringOfChar('#', Precision - 1) + string.Intern("");
				}
				else
				{
					flag = false;
					// The digit budget is Precision minus the dxm result for magnitude, minus one.
					// ffGeneral spends all of it and sets Digits to match, so no zero padding
					// follows. Other formats cap it at Digits.
					num = (int)(Precision - Elrevia.Delphi.Units.System.dxm(magnitude) - 1);
					if (Format == TFloatFormat.ffGeneral)
					{
						x = Elrevia.Delphi.Units.System.StringOfChar('#', num);
						Digits = num;
					}
					else
					{
						if (Digits < num)
						{
							num = Digits;
						}
						x = Elrevia.Delphi.Units.System.StringOfChar('0', num);
					}
					if (Format == TFloatFormat.ffNumber || Format == TFloatFormat.ffCurrency)
					{
						x = string.Intern("-") + x;
					}
					else
					{
						x = string.Intern("E+") + x;
					}
				}
			}
			// A negative ffCurrency value is formatted by its absolute value, because
			// AddNegCurrencySymbol adds the sign later from the provider's negative pattern.
			if (!flag && Value < 0.0 && Format == TFloatFormat.ffCurrency)
			{
				text = (-Value).ToString(x, Provider);
			}
			else
			{
				text = Value.ToString(x, Provider);
			}
			if (flag)
			{
				return text;
			}
			// If the caller asked for more decimals than the pattern produced, zeros are appended.
			// For example, Digits 4 with num 2 appends "00". When the pattern produced no
			// fractional digits, the unit's DecimalSeparator goes in front of the zeros.
			if (Digits > num)
			{
				if (num != 0)
				{
					text += Elrevia.Delphi.Units.System.StringOfChar('0', Digits - num);
				}
				else
				{
					text = text + SysUtils.DecimalSeparator + Elrevia.Delphi.Units.System.StringOfChar('0', Digits - num);
				}
			}
			if (Format != TFloatFormat.ffCurrency)
			{
				return text;
			}
			// Zero counts as positive and gets the positive pattern.
			if (Value >= 0.0)
			{
				text = SysUtils.AddCurrencySymbol(text, Provider);
			}
			else
			{
				text = SysUtils.AddNegCurrencySymbol(text, Provider);
			}
			return text;
		}

		/// <summary>
		/// ffGeneral in CurrToStrF never reads Digits, so the 0 passed here has no effect.
		/// </summary>
		public static string CurrToStr(Currency Value)
		{
			return SysUtils.CurrToStrF(Value, TFloatFormat.ffGeneral, 0);
		}

		public static string CurrToStr(Currency Value, [In()] TFormatSettings FormatSettings)
		{
			return SysUtils.CurrToStrF(Value, TFloatFormat.ffGeneral, 0, FormatSettings);
		}

		public static string CurrToStr(Currency Value, IFormatProvider Provider)
		{
			return SysUtils.CurrToStrF(Value, TFloatFormat.ffGeneral, 0, Provider);
		}

		/// <summary>
		/// Same cloning as FloatToStrF. The thread culture itself is not modified.
		/// </summary>
		public static string CurrToStrF(Currency Value, TFloatFormat Format, int Digits)
		{
			NumberFormatInfo numberFormatInfo = (Thread.CurrentThread.CurrentCulture.NumberFormat.Clone() as NumberFormatInfo);
			numberFormatInfo.CurrencySymbol = SysUtils.CurrencyString;
			numberFormatInfo.CurrencyPositivePattern = (int)SysUtils.CurrencyFormat;
			numberFormatInfo.CurrencyNegativePattern = (int)SysUtils.NegCurrFormat;
			numberFormatInfo.CurrencyDecimalSeparator = SysUtils.DecimalSeparator;
			numberFormatInfo.CurrencyGroupSeparator = SysUtils.ThousandSeparator;
			numberFormatInfo.NumberDecimalSeparator = SysUtils.DecimalSeparator;
			numberFormatInfo.NumberGroupSeparator = SysUtils.ThousandSeparator;
			return SysUtils.CurrToStrF(Value, Format, Digits, numberFormatInfo);
		}

		public static string CurrToStrF(Currency Value, TFloatFormat Format, int Digits, [In()] TFormatSettings FormatSettings)
		{
			CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
			NumberFormatInfo numberFormatInfo = (currentCulture.NumberFormat.Clone() as NumberFormatInfo);
			numberFormatInfo.CurrencySymbol = FormatSettings.CurrencyString;
			numberFormatInfo.CurrencyPositivePattern = (int)FormatSettings.CurrencyFormat;
			numberFormatInfo.CurrencyNegativePattern = (int)FormatSettings.NegCurrFormat;
			numberFormatInfo.CurrencyDecimalSeparator = FormatSettings.DecimalSeparator;
			numberFormatInfo.CurrencyGroupSeparator = FormatSettings.ThousandSeparator;
			numberFormatInfo.NumberDecimalSeparator = FormatSettings.DecimalSeparator;
			numberFormatInfo.NumberGroupSeparator = FormatSettings.ThousandSeparator;
			return SysUtils.CurrToStrF(Value, Format, Digits, numberFormatInfo);
		}

		/// <summary>
		/// Builds a .NET custom format string for each TFloatFormat and formats through
		/// Currency.ToString with the provider. ffGeneral gets its pattern from
		/// Value.GeneralFormatString(). Any format not handled below returns null.
		/// </summary>
		public static string CurrToStrF(Currency Value, TFloatFormat Format, int Digits, IFormatProvider Provider)
		{
			string text;
			switch (Format)
			{
				case TFloatFormat.ffGeneral:
				{
					string format = Value.GeneralFormatString();
					return Value.ToString(format, Provider);
				}
				// Uses a fixed 18 zeros after "0." regardless of any precision, plus at least one
				// exponent digit.
				case TFloatFormat.ffExponent:
					if (Digits <= 0)
					{
						Digits = 1;
					}
					text = string.Intern("0.");
					text += Elrevia.Delphi.Units.System.StringOfChar('0', 18);
					text += string.Intern("E+");
					text += Elrevia.Delphi.Units.System.StringOfChar('0', Digits);
					return Value.ToString(text, Provider);
			}
			if (Format == TFloatFormat.ffFixed)
			{
				// Digits 2 gives the pattern "0.00".
				text = string.Intern("0.");
				text += Elrevia.Delphi.Units.System.StringOfChar('0', Digits);
				return Value.ToString(text, Provider);
			}
			if (Format == TFloatFormat.ffNumber || Format == TFloatFormat.ffCurrency)
			{
				// ffCurrency formats the absolute amount so AddNegCurrencySymbol can supply the
				// sign. ffNumber keeps the sign in the formatted text.
				Currency currency = Value;
				if (Format == TFloatFormat.ffCurrency && Value < (Currency)0)
				{
					currency = -Value;
				}
				// The pattern is Digits zero characters, for example "000" for Digits 3.
				string format = string.Intern("") + Elrevia.Delphi.Units.System.StringOfChar('0', Digits);
				text = currency.ToString(format, Provider);
				if (Format != TFloatFormat.ffCurrency)
				{
					return text;
				}
				if (Value >= (Currency)0)
				{
					text = SysUtils.AddCurrencySymbol(text, Provider);
				}
				else
				{
					text = SysUtils.AddNegCurrencySymbol(text, Provider);
				}
				return text;
			}
			return null;
		}

		public static Currency MinCurrency()
		{
			return Currency.MinValue();
		}

		public static Currency MaxCurrency()
		{
			return Currency.MaxValue();
		}

		/// <summary>
		/// Succeeds only when Value lies inside the Currency range, bounds included. NaN fails both
		/// comparisons, and so do the infinities, so they return false with a default Currency.
		/// </summary>
		public static bool TryFloatToCurr([In()] [Extended()] double Value, out Currency AResult)
		{
			bool result;
			if (Value >= (double)Currency.MinValue())
			{
				if (Value <= (double)Currency.MaxValue())
				{
					result = true;
					double value = Value;
					AResult = (Currency)value;
					return result;
				}
			}
			result = false;
			AResult = default(Currency);
			return result;
		}

		/// <summary>
		/// On failure the SAssignError message is raised with the value formatted by FloatToStrF.
		/// For NaN or an infinity, that FloatToStrF call throws OverflowException before
		/// ThrowConvertError is reached.
		/// </summary>
		public static Currency FloatToCurr([In()] [Extended()] double Value)
		{
			Currency result;
			if (!SysUtils.TryFloatToCurr(Value, out result))
			{
				string message = Elrevia.Delphi.Units.System.dxj(typeof(SysConst), string.Intern("SAssignError"));
				object[] array = new object[1];
				double value = Value;
				array[0] = SysUtils.FloatToStrF(value, TFloatFormat.ffGeneral, 15, 0);
				SysUtils.ThrowConvertError(message, array);
			}
			return result;
		}

		/// <summary>
		/// Date is the whole-day part plus the fixed offset 693594. Time is the value
		/// ADateTime.Time() returns, scaled by 86,400,000 and rounded by Convert.ToInt32, with its
		/// sign dropped so it stays non-negative. For example, if Time() yields 0.5, Time becomes
		/// 43,200,000.
		/// </summary>
		public static TTimeStamp DateTimeToTimeStamp(TDateTime ADateTime)
		{
			TTimeStamp result = default(TTimeStamp);
			long num = TDateTime.op_Trunc(ADateTime);
			result.Date = (int)(num + 693594L);
			result.Time = Convert.ToInt32((double)ADateTime.Time() * 8.64E+07);
			if (result.Time < 0)
			{
				result.Time = -result.Time;
			}
			return result;
		}

		/// <summary>
		/// A timestamp needs Time &gt;= 0 and Date &gt; 0. TimeStampToDateTime and TimeStampToMSecs
		/// both check this before converting.
		/// </summary>
		internal static void ValidateTimeStamp([In()] TTimeStamp ATimeStamp)
		{
			if (ATimeStamp.Time >= 0 && ATimeStamp.Date > 0)
			{
				return;
			}
			string message = Elrevia.Delphi.Units.System.dxj(typeof(SysConst), string.Intern("SInvalidTimeStamp"));
			object[] array = new object[2];
			array[0] = ATimeStamp.Date;
			array[1] = ATimeStamp.Time;
			SysUtils.ThrowConvertError(message, array);
		}

		/// <summary>
		/// Reverses DateTimeToTimeStamp by subtracting the offset and then moving the fraction away
		/// from zero. For dates before day 0 the fraction is subtracted, so it keeps the day part's
		/// sign. For example, Date 693593 with Time 43,200,000 gives -1 - 0.5 = -1.5.
		/// </summary>
		public static TDateTime TimeStampToDateTime([In()] TTimeStamp ATimeStamp)
		{
			SysUtils.ValidateTimeStamp(ATimeStamp);
			TDateTime result = (TDateTime)(ATimeStamp.Date - 693594);
			if (result < (TDateTime)0)
			{
				result = result - ATimeStamp.Time / 8.64E+07;
			}
			else
			{
				result = result + ATimeStamp.Time / 8.64E+07;
			}
			return result;
		}

		/// <summary>
		/// Splits a millisecond count into whole days and the remainder. For example, 90,000,000
		/// gives Date 1 and Time 3,600,000. A negative count gives negative fields, because C#
		/// division and remainder keep the dividend's sign, and ValidateTimeStamp rejects those
		/// later.
		/// </summary>
		public static TTimeStamp MSecsToTimeStamp(long MSecs)
		{
			TTimeStamp result = default(TTimeStamp);
			result.Date = (int)(MSecs / 86400000L);
			result.Time = (int)(MSecs % 86400000L);
			return result;
		}

		public static long TimeStampToMSecs([In()] TTimeStamp ATimeStamp)
		{
			SysUtils.ValidateTimeStamp(ATimeStamp);
			// Date is widened to long before the multiplication, so a large day count cannot
			// overflow int.
			return (long)ATimeStamp.Date * 86400000L + (long)ATimeStamp.Time;
		}

		/// <summary>
		/// This and the encode, decode and leap-year wrappers below forward to TDateTime. Range
		/// checks and failure behaviour are those of the TDateTime methods.
		/// </summary>
		public static bool TryEncodeTime(ushort Hour, ushort Min, ushort Sec, ushort MSec, out TDateTime Time)
		{
			bool result = TDateTime.TryEncodeTime(Hour, Min, Sec, MSec, out Time);
			return result;
		}

		public static TDateTime EncodeTime(ushort Hour, ushort Min, ushort Sec, ushort MSec)
		{
			TDateTime result = TDateTime.EncodeTime(Hour, Min, Sec, MSec);
			return result;
		}

		public static void DecodeTime([In()] TDateTime ADateTime, ref ushort Hour, ref ushort Min, ref ushort Sec, ref ushort MSec)
		{
			// The ref parameters are passed on as out, so their incoming values are ignored and
			// always overwritten.
			TDateTime.DecodeTime(ADateTime, out Hour, out Min, out Sec, out MSec);
		}

		public static bool IsLeapYear(ushort Year)
		{
			bool result = TDateTime.IsLeapYear(Year);
			return result;
		}

		public static bool TryEncodeDate(ushort Year, ushort Month, ushort Day, out TDateTime Date)
		{
			bool result = TDateTime.TryEncodeDate(Year, Month, Day, out Date);
			return result;
		}

		public static TDateTime EncodeDate(ushort Year, ushort Month, ushort Day)
		{
			TDateTime result = TDateTime.EncodeDate(Year, Month, Day);
			return result;
		}

		public static bool DecodeDateFully([In()] TDateTime ADateTime, ref ushort Year, ref ushort Month, ref ushort Day, ref ushort DOW)
		{
			// Returns TDateTime.DecodeDate's bool and fills DOW along with the date parts.
			bool result = TDateTime.DecodeDate(ADateTime, out Year, out Month, out Day, out DOW);
			return result;
		}

		public static void DecodeDate([In()] TDateTime ADateTime, ref ushort Year, ref ushort Month, ref ushort Day)
		{
			TDateTime.DecodeDate(ADateTime, out Year, out Month, out Day);
		}
	}
}
