/*
 * Converts between Delphi-style TDateTime values and Windows SYSTEMTIME records, formats dates and
 * times as text, and parses date and time strings. The formatting overloads all go through
 * DateTimeToString, with the format taken from the shared globals (ShortDateFormat,
 * LongTimeFormat), a TFormatSettings record, or an IFormatProvider whose CLR pattern is converted
 * first. Parsing runs from ScanDate and ScanTime down through ScanNumber, ScanLiteral and
 * SkipBlanks, all advancing one shared 1-based Pos index over the input string. Each parse
 * overload without settings reads the global separators, AM/PM strings and two-digit year window,
 * while its twin reads the same fields from FormatSettings.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl.Units
{
	public sealed partial class SysUtils
	{
		/// <summary>
		/// Fills the date fields and day of week via DecodeDateFully and the clock fields via
		/// DecodeTime, writing directly into the caller's record.
		/// </summary>
		public static void DateTimeToSystemTime([In] TDateTime ADateTime, ref _SYSTEMTIME SystemTime)
		{
			TDateTime a = ADateTime;
			DecodeDateFully(a, ref SystemTime.wYear, ref SystemTime.wMonth, ref SystemTime.wDay, ref SystemTime.wDayOfWeek);
			// Subtracts one from the day number DecodeDateFully produced, so a day numbered 1
			// there is stored as 0 in the record.
			SystemTime.wDayOfWeek = (ushort)(SystemTime.wDayOfWeek - 1u);
			DecodeTime(ADateTime, ref SystemTime.wHour, ref SystemTime.wMinute, ref SystemTime.wSecond, ref SystemTime.wMilliseconds);
		}

		/// <summary>
		/// Builds the date part with EncodeDate, then combines it with the time of day from
		/// EncodeTime.
		/// </summary>
		public static TDateTime SystemTimeToDateTime([In] _SYSTEMTIME SystemTime)
		{
			TDateTime dateTime = EncodeDate(SystemTime.wYear, SystemTime.wMonth, SystemTime.wDay);
			// For a negative date the time fraction is subtracted rather than added, so day -1 at
			// 06:00 (0.25) becomes -1.25 and the fraction keeps growing away from zero like the
			// date does.
			if (dateTime >= (TDateTime)0)
			{
				dateTime = (TDateTime)(dateTime + EncodeTime(SystemTime.wHour, SystemTime.wMinute, SystemTime.wSecond, SystemTime.wMilliseconds));
			}
			else
			{
				dateTime = (TDateTime)(dateTime - EncodeTime(SystemTime.wHour, SystemTime.wMinute, SystemTime.wSecond, SystemTime.wMilliseconds));
			}
			return dateTime;
		}

		public static ushort DayOfWeek([In] TDateTime ADateTime)
		{
			TDateTime a = ADateTime;
			return (ushort)a.DayOfWeek();
		}

		public static TDateTime Date()
		{
			TDateTime dateTime = TDateTime.TheDate();
			return dateTime;
		}

		public static TDateTime Time()
		{
			TDateTime dateTime = TDateTime.TheTime();
			return dateTime;
		}

		/// <summary>
		/// Returns the same value as Time().
		/// </summary>
		public static TDateTime GetTime()
		{
			TDateTime dateTime;
			TDateTime a = TDateTime.TheTime();
			dateTime = a;
			return dateTime;
		}

		public static TDateTime Now()
		{
			TDateTime dateTime = TDateTime.Now();
			return dateTime;
		}

		public static TDateTime IncMonth([In] TDateTime ADateTime, [DefaultParameterValue(1)] int NumberOfMonths)
		{
			TDateTime dateTime = ADateTime.AddMonth(NumberOfMonths);
			return dateTime;
		}

		/// <summary>
		/// Round-trips the three fields through EncodeDate, AddMonth and DecodeDate, overwriting
		/// Year, Month and Day in place; an invalid starting date fails in EncodeDate before
		/// anything is written.
		/// </summary>
		public static void IncAMonth(ref ushort Year, ref ushort Month, ref ushort Day, [DefaultParameterValue(1)] int NumberOfMonths)
		{
			DecodeDate(EncodeDate(Year, Month, Day).AddMonth(NumberOfMonths), ref Year, ref Month, ref Day);
		}

		/// <summary>
		/// Combines the two values with TDateTime.ReplaceTime and stores the result back into the
		/// caller's variable.
		/// </summary>
		public static void ReplaceTime(ref TDateTime ADateTime, [In] TDateTime NewTime)
		{
			TDateTime dateTime = ADateTime;
			TDateTime a = dateTime.ReplaceTime(NewTime);
			ADateTime = a;
		}

		/// <summary>
		/// Same pattern as ReplaceTime, but keeps the time of ADateTime and takes the date from
		/// NewDate.
		/// </summary>
		public static void ReplaceDate(ref TDateTime ADateTime, [In] TDateTime NewDate)
		{
			TDateTime dateTime = ADateTime;
			TDateTime a = dateTime.ReplaceDate(NewDate);
			ADateTime = a;
		}

		public static ushort CurrentYear()
		{
			ushort num = TDateTime.TheYear();
			return num;
		}

		/// <summary>
		/// Uses the global ShortDateFormat, so output changes whenever that shared setting changes.
		/// </summary>
		public static string DateToStr([In] TDateTime ADateTime)
		{
			string result = null;
			DateTimeToString(ref result, ShortDateFormat, ADateTime);
			return result;
		}

		public static string DateToStr([In] TDateTime ADateTime, [In] TFormatSettings FormatSettings)
		{
			string result = null;
			DateTimeToString(ref result, FormatSettings.ShortDateFormat, ADateTime, FormatSettings);
			return result;
		}

		/// <summary>
		/// If the provider yields a DateTimeFormatInfo, its ShortDatePattern is converted with
		/// ConvertClrDateTimeFormat; a null provider or one without date info falls back to the
		/// global ShortDateFormat, and the provider is still passed on to DateTimeToString.
		/// </summary>
		public static string DateToStr([In] TDateTime ADateTime, IFormatProvider Provider)
		{
			DateTimeFormatInfo dateTimeFormatInfo = null;
			string result;
			if (Provider != null)
			{
				dateTimeFormatInfo = (Provider.GetFormat(typeof(DateTimeFormatInfo)) as DateTimeFormatInfo);
			}
			if (dateTimeFormatInfo != null)
				result = ConvertClrDateTimeFormat(dateTimeFormatInfo.ShortDatePattern);
			else
				result = ShortDateFormat;
			string text = null;
			DateTimeToString(ref text, result, ADateTime, Provider);
			return text;
		}

		public static string TimeToStr([In] TDateTime ADateTime)
		{
			string result = null;
			DateTimeToString(ref result, LongTimeFormat, ADateTime);
			return result;
		}

		public static string TimeToStr([In] TDateTime ADateTime, [In] TFormatSettings FormatSettings)
		{
			string result = null;
			DateTimeToString(ref result, FormatSettings.LongTimeFormat, ADateTime, FormatSettings);
			return result;
		}

		/// <summary>
		/// Same selection as the provider DateToStr, using LongTimePattern and the global
		/// LongTimeFormat.
		/// </summary>
		public static string TimeToStr([In] TDateTime ADateTime, IFormatProvider Provider)
		{
			DateTimeFormatInfo dateTimeFormatInfo = null;
			string result;
			if (Provider != null)
			{
				dateTimeFormatInfo = (Provider.GetFormat(typeof(DateTimeFormatInfo)) as DateTimeFormatInfo);
			}
			if (dateTimeFormatInfo != null)
				result = ConvertClrDateTimeFormat(dateTimeFormatInfo.LongTimePattern);
			else
				result = LongTimeFormat;
			string text = null;
			DateTimeToString(ref text, result, ADateTime, Provider);
			return text;
		}

		public static string DateTimeToStr([In] TDateTime ADateTime)
		{
			string result = null;
			// A value whose time part is exactly zero (midnight) is written with the short date
			// format only; any other value gets an empty format string, leaving the choice of
			// layout to DateTimeToString.
			if (ADateTime.Time() == (TDateTime)0)
				DateTimeToString(ref result, ShortDateFormat, ADateTime);
			else
				DateTimeToString(ref result, "", ADateTime);
			return result;
		}

		public static string DateTimeToStr([In] TDateTime ADateTime, [In] TFormatSettings FormatSettings)
		{
			string result = null;
			if (ADateTime.Time() == (TDateTime)0)
				DateTimeToString(ref result, FormatSettings.ShortDateFormat, ADateTime, FormatSettings);
			else
				DateTimeToString(ref result, "", ADateTime, FormatSettings);
			return result;
		}

		/// <summary>
		/// Only the midnight case consults the provider's ShortDatePattern; the non-midnight case
		/// hands the provider straight to DateTimeToString with an empty format.
		/// </summary>
		public static string DateTimeToStr([In] TDateTime ADateTime, IFormatProvider Provider)
		{
			string result = null;
			DateTimeFormatInfo dateTimeFormatInfo = null;
			if (ADateTime.Time() == (TDateTime)0)
			{
				if (Provider != null)
				{
					dateTimeFormatInfo = (Provider.GetFormat(typeof(DateTimeFormatInfo)) as DateTimeFormatInfo);
				}
				if (dateTimeFormatInfo != null)
					DateTimeToString(ref result, ConvertClrDateTimeFormat(dateTimeFormatInfo.ShortDatePattern), ADateTime, Provider);
				else
					DateTimeToString(ref result, ShortDateFormat, ADateTime, Provider);
			}
			else
			{
				DateTimeToString(ref result, "", ADateTime, Provider);
			}
			return result;
		}

		public static string FormatDateTime([In] string Format, TDateTime ADateTime)
		{
			string result = null;
			DateTimeToString(ref result, Format, ADateTime);
			return result;
		}

		public static string FormatDateTime([In] string Format, TDateTime ADateTime, [In] TFormatSettings FormatSettings)
		{
			string result = null;
			DateTimeToString(ref result, Format, ADateTime, FormatSettings);
			return result;
		}

		public static string FormatDateTime([In] string Format, TDateTime ADateTime, IFormatProvider Provider)
		{
			string result = null;
			DateTimeToString(ref result, Format, ADateTime, Provider);
			return result;
		}

		/// <summary>
		/// Pos is 1-based; it moves forward past spaces only (not tabs) and stops at the first
		/// other character or one past the end. A null S has length 0, so any Pos of 1 or more
		/// stops at once.
		/// </summary>
		internal static void SkipBlanks([In] string S, ref int Pos)
		{
			int num = Pos;
			while (num <= (S == null ? 0 : S.Length) && S[num - 1] == ' ')
			{
				num++;
			}
			Pos = num;
		}

		/// <summary>
		/// Reads consecutive digits at Pos after skipping blanks. On success it sets Number,
		/// CharCount and the new Pos; with no digits it returns false, leaving Pos past the skipped
		/// blanks and Number untouched.
		/// </summary>
		internal static bool ScanNumber([In] string S, ref int Pos, ref ushort Number, ref byte CharCount)
		{
			bool result = false;
			CharCount = 0;
			SkipBlanks(S, ref Pos);
			int num = Pos;
			ushort value = 0;
			// Digits stop being read once the value reaches 1000, so at most four digits are
			// taken: "12345" reads 1, 12, 123, 1234, then stops with CharCount 4 and leaves "5"
			// unread.
			while (num <= (S == null ? 0 : S.Length) && char.IsDigit(S[num - 1]) && value < 1000)
			{
				value = (ushort)(value * 10 + (S[num - 1] - 48));
				num++;
			}
			if (num > Pos)
			{
				CharCount = (byte)(num - Pos);
				Pos = num;
				Number = value;
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Matches Symbol at Pos and advances Pos past it on success. When the check below fails,
		/// nothing is skipped and Pos stays where it was.
		/// </summary>
		internal static bool ScanLiteral([In] string S, ref int Pos, [In] string Symbol)
		{
			bool result = false;
			if (Elrevia.Delphi.Units.System.eah(Symbol, "") != 0)
			{
				// Blanks are skipped before comparing, so even a failed match leaves Pos past any
				// leading spaces.
				SkipBlanks(S, ref Pos);
				int length = (Symbol == null) ? 0 : Symbol.Length;
				string part = Elrevia.Delphi.Units.System.eat(S, Pos, length);
				// WideCompareText compares the slice taken from Pos with Symbol; only a result of
				// zero counts as a match.
				if (WideCompareText(Symbol, part) == 0)
				{
					Pos = Pos + (Symbol?.Length ?? 0);
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the order of the first E, D, M or Y found in the format, defaulting to doMDY
		/// when none appears.
		/// </summary>
		internal static DateOrder GetDateOrder([In] string DateFormat)
		{
			DateOrder result = DateOrder.doMDY;
			int num = 1;
			while (num <= (DateFormat != null ? DateFormat.Length : 0))
			{
				// Masking with 223 clears bit 0x20, which turns ASCII lower-case letters into
				// upper case, so "dd/mm/yyyy" meets 'D' first and gives doDMY.
				char c = (char)(DateFormat[num - 1] & 223);
				switch (c)
				{
				case 'E':
					result = DateOrder.doYMD;
					return result;
				case 'D':
					result = DateOrder.doDMY;
					return result;
				case 'M':
					result = DateOrder.doMDY;
					return result;
				case 'Y':
					result = DateOrder.doYMD;
					return result;
				}
				num++;
			}
			return result;
		}

		/// <summary>
		/// Reads two or three numbers split by DateSeparator, assigns them to year, month and day
		/// from the order in ShortDateFormat, and validates through TryEncodeDate. On failure Pos
		/// may already have moved past the text consumed so far.
		/// </summary>
		internal static bool ScanDate([In] string S, ref int Pos, ref TDateTime ADate)
		{
			ushort first = 0, second = 0, third = 0;
			byte firstLength = 0, secondLength = 0, thirdLength = 0;
			ushort year = 0;
			ushort month = 0;
			ushort day = 0;
			byte yearLength = 0;
			DateOrder order = GetDateOrder(ShortDateFormat);
			// A date needs at least one separator after the first number; "12" on its own fails
			// here.
			if (!ScanNumber(S, ref Pos, ref first, ref firstLength) || !ScanLiteral(S, ref Pos, DateSeparator))
				return false;
			if (!ScanNumber(S, ref Pos, ref second, ref secondLength))
				return false;
			// Without a second separator the input is taken as a two-part date; otherwise a third
			// number is required.
			if (ScanLiteral(S, ref Pos, DateSeparator))
			{
				if (!ScanNumber(S, ref Pos, ref third, ref thirdLength))
					return false;
				switch (order)
				{
				case DateOrder.doMDY:
					year = third;
					yearLength = thirdLength;
					month = first;
					day = second;
					break;
				case DateOrder.doDMY:
					year = third;
					yearLength = thirdLength;
					month = second;
					day = first;
					break;
				case DateOrder.doYMD:
					year = first;
					yearLength = firstLength;
					month = second;
					day = third;
					break;
				}
				// Years written with one or two digits are placed by the century window. With
				// current year 2024 and window 50, the base is 1974: "05" becomes 1905, which is
				// below 1974, so 2005; "80" becomes 1980 and stays. With window 0 the base is 2024
				// and "05" gives 2005 without the extra step. "005" has three digits and stays
				// year 5.
				if (yearLength <= 2)
				{
					int centuryBase = TDateTime.TheYear() - TwoDigitYearCenturyWindow;
					year = (ushort)(year + (ushort)(centuryBase / 100 * 100));
					if (TwoDigitYearCenturyWindow > 0 && year < centuryBase)
						year = (ushort)(year + 100);
				}
			}
			else
			{
				// Two-part input uses the current year; only doDMY puts the day first, while doMDY
				// and doYMD both read month then day.
				year = TDateTime.TheYear();
				if (order == DateOrder.doDMY)
				{
					day = first;
					month = second;
				}
				else
				{
					month = first;
					day = second;
				}
			}
			// An optional trailing separator and blanks are consumed so Pos lands after the date,
			// ready for a time to follow.
			ScanLiteral(S, ref Pos, DateSeparator);
			SkipBlanks(S, ref Pos);
			// Range checks on month and day, such as 31/02, are left to TryEncodeDate, which
			// supplies the return value.
			return TryEncodeDate(year, month, day, out ADate);
		}

		/// <summary>
		/// Same steps as the global ScanDate, with the format, separator and century window read
		/// from FormatSettings.
		/// </summary>
		internal static bool ScanDate([In] string S, ref int Pos, ref TDateTime ADate, [In] TFormatSettings FormatSettings)
		{
			ushort first = 0, second = 0, third = 0;
			byte firstLength = 0, secondLength = 0, thirdLength = 0;
			ushort year = 0;
			ushort month = 0;
			ushort day = 0;
			byte yearLength = 0;
			DateOrder order = GetDateOrder(FormatSettings.ShortDateFormat);
			if (!ScanNumber(S, ref Pos, ref first, ref firstLength) || !ScanLiteral(S, ref Pos, FormatSettings.DateSeparator))
				return false;
			if (!ScanNumber(S, ref Pos, ref second, ref secondLength))
				return false;
			if (ScanLiteral(S, ref Pos, FormatSettings.DateSeparator))
			{
				if (!ScanNumber(S, ref Pos, ref third, ref thirdLength))
					return false;
				switch (order)
				{
				case DateOrder.doMDY:
					year = third;
					yearLength = thirdLength;
					month = first;
					day = second;
					break;
				case DateOrder.doDMY:
					year = third;
					yearLength = thirdLength;
					month = second;
					day = first;
					break;
				case DateOrder.doYMD:
					year = first;
					yearLength = firstLength;
					month = second;
					day = third;
					break;
				}
				if (yearLength <= 2)
				{
					int centuryBase = TDateTime.TheYear() - FormatSettings.TwoDigitYearCenturyWindow;
					year = (ushort)(year + (ushort)(centuryBase / 100 * 100));
					if (FormatSettings.TwoDigitYearCenturyWindow > 0 && year < centuryBase)
						year = (ushort)(year + 100);
				}
			}
			else
			{
				year = TDateTime.TheYear();
				if (order == DateOrder.doDMY)
				{
					day = first;
					month = second;
				}
				else
				{
					month = first;
					day = second;
				}
			}
			ScanLiteral(S, ref Pos, FormatSettings.DateSeparator);
			SkipBlanks(S, ref Pos);
			return TryEncodeDate(year, month, day, out ADate);
		}

		/// <summary>
		/// Reads hours with optional minutes, seconds and milliseconds joined by TimeSeparator and
		/// DecimalSeparator, accepting an AM/PM marker before or after the numbers, then validates
		/// through TryEncodeTime.
		/// </summary>
		internal static bool ScanTime([In] string S, ref int Pos, ref TDateTime ATime)
		{
			ushort hour = 0;
			ushort minute = 0;
			ushort second = 0;
			ushort millisecond = 0;
			byte charCount = 0;
			int amPmOffset = -1;
			// Either TimeAMString or a second literal sets the offset to 0; either TimePMString or
			// another literal sets it to 12; -1 means no marker was found yet.
			if (ScanLiteral(S, ref Pos, TimeAMString) || ScanLiteral(S, ref Pos, string.Intern(StringDecryptor.DecryptString("", 1066420992))))
				amPmOffset = 0;
			else if (ScanLiteral(S, ref Pos, TimePMString) || ScanLiteral(S, ref Pos, string.Intern(StringDecryptor.DecryptString("", 2045913527))))
				amPmOffset = 12;
			if (amPmOffset >= 0)
				SkipBlanks(S, ref Pos);
			if (!ScanNumber(S, ref Pos, ref hour, ref charCount))
				return false;
			// Each later field is optional, but once a separator is seen the number after it is
			// required, so "10:" fails.
			if (ScanLiteral(S, ref Pos, TimeSeparator))
			{
				if (!ScanNumber(S, ref Pos, ref minute, ref charCount))
					return false;
				if (ScanLiteral(S, ref Pos, TimeSeparator))
				{
					if (!ScanNumber(S, ref Pos, ref second, ref charCount))
						return false;
					// The digits after the decimal separator are taken as a plain count of
					// milliseconds, so ".250" gives 250, and ScanNumber's four-digit limit
					// applies.
					if (ScanLiteral(S, ref Pos, DecimalSeparator))
					{
						if (!ScanNumber(S, ref Pos, ref millisecond, ref charCount))
							return false;
					}
				}
			}
			// A trailing marker is looked for only when none came before the hour, so a marker is
			// never applied twice.
			if (amPmOffset < 0)
			{
				if (ScanLiteral(S, ref Pos, TimeAMString) || ScanLiteral(S, ref Pos, string.Intern(StringDecryptor.DecryptString("", 720138813))))
					amPmOffset = 0;
				else if (ScanLiteral(S, ref Pos, TimePMString) || ScanLiteral(S, ref Pos, string.Intern(StringDecryptor.DecryptString("", 2106050303))))
					amPmOffset = 12;
			}
			if (amPmOffset >= 0)
			{
				// With a marker the hour must be 1 to 12; 12 maps to 0 before the offset, so 12 AM
				// is 0, 12 PM is 12 and 1 PM is 13.
				if (hour == 0 || hour > 12)
					return false;
				if (hour == 12)
					hour = 0;
				hour = (ushort)(hour + amPmOffset);
			}
			SkipBlanks(S, ref Pos);
			// TryEncodeTime rejects out-of-range values such as minute 60 or hour 24.
			return TryEncodeTime(hour, minute, second, millisecond, out ATime);
		}

		/// <summary>
		/// Same steps as the global ScanTime, with the AM/PM strings and separators read from
		/// FormatSettings.
		/// </summary>
		internal static bool ScanTime([In] string S, ref int Pos, ref TDateTime ATime, [In] TFormatSettings FormatSettings)
		{
			ushort hour = 0;
			ushort minute = 0;
			ushort second = 0;
			ushort millisecond = 0;
			byte charCount = 0;
			int amPmOffset = -1;
			if (ScanLiteral(S, ref Pos, FormatSettings.TimeAMString) || ScanLiteral(S, ref Pos, string.Intern(StringDecryptor.DecryptString("", 1088795035))))
				amPmOffset = 0;
			else if (ScanLiteral(S, ref Pos, FormatSettings.TimePMString) || ScanLiteral(S, ref Pos, string.Intern(StringDecryptor.DecryptString("", 986228849))))
				amPmOffset = 12;
			if (amPmOffset >= 0)
				SkipBlanks(S, ref Pos);
			if (!ScanNumber(S, ref Pos, ref hour, ref charCount))
				return false;
			if (ScanLiteral(S, ref Pos, FormatSettings.TimeSeparator))
			{
				if (!ScanNumber(S, ref Pos, ref minute, ref charCount))
					return false;
				if (ScanLiteral(S, ref Pos, FormatSettings.TimeSeparator))
				{
					if (!ScanNumber(S, ref Pos, ref second, ref charCount))
						return false;
					if (ScanLiteral(S, ref Pos, FormatSettings.DecimalSeparator) && !ScanNumber(S, ref Pos, ref millisecond, ref charCount))
						return false;
				}
			}
			if (amPmOffset < 0)
			{
				if (ScanLiteral(S, ref Pos, FormatSettings.TimeAMString) || ScanLiteral(S, ref Pos, string.Intern(StringDecryptor.DecryptString("", 1144912257))))
					amPmOffset = 0;
				else if (ScanLiteral(S, ref Pos, FormatSettings.TimePMString) || ScanLiteral(S, ref Pos, string.Intern(StringDecryptor.DecryptString("", 927007424))))
					amPmOffset = 12;
			}
			if (amPmOffset >= 0)
			{
				if (hour == 0 || hour > 12)
					return false;
				if (hour == 12)
					hour = 0;
				hour = (ushort)(hour + amPmOffset);
			}
			SkipBlanks(S, ref Pos);
			return TryEncodeTime(hour, minute, second, millisecond, out ATime);
		}

		/// <summary>
		/// Parses with TryStrToDate and, on failure, raises a conversion error whose message comes
		/// from a SysConst resource with S as its format argument.
		/// </summary>
		public static TDateTime StrToDate([In] string S, [In] TFormatSettings FormatSettings)
		{
			TDateTime result;
			if (!TryStrToDate(S, out result, FormatSettings))
			{
				Type typeFromHandle = typeof(SysConst);
				string text = string.Intern(StringDecryptor.DecryptString("", 400881164));
				string message = Elrevia.Delphi.Units.System.dxj(typeFromHandle, text);
				object[] array = new object[1];
				array[0] = S;
				ThrowConvertError(message, array);
			}
			return result;
		}

		public static TDateTime StrToDate([In] string S, IFormatProvider Provider)
		{
			TDateTime result;
			if (!TryStrToDate(S, out result, Provider))
			{
				Type typeFromHandle = typeof(SysConst);
				string message = Elrevia.Delphi.Units.System.dxj(typeFromHandle, string.Intern(StringDecryptor.DecryptString("", 1744763505)));
				object[] array = new object[1];
				array[0] = S;
				ThrowConvertError(message, array);
			}
			return result;
		}

		/// <summary>
		/// Uses the TryStrToDate overload without settings and returns Default on any parse failure
		/// instead of raising.
		/// </summary>
		public static TDateTime StrToDateDef([In] string S, [In] TDateTime Default)
		{
			TDateTime result;
			if (!TryStrToDate(S, out result))
			{
				result = Default;
			}
			return result;
		}

		public static TDateTime StrToDateDef([In] string S, [In] TDateTime Default, [In] TFormatSettings FormatSettings)
		{
			TDateTime result;
			if (!TryStrToDate(S, out result, FormatSettings))
			{
				result = Default;
			}
			return result;
		}

		public static TDateTime StrToDateDef([In] string S, [In] TDateTime Default, IFormatProvider Provider)
		{
			TDateTime result;
			if (!TryStrToDate(S, out result, Provider))
			{
				result = Default;
			}
			return result;
		}
	}
} // end of Elrevia.Vcl.Units.SysUtils
