/*
 * Provides calendar arithmetic on TDateTime values, where the whole part counts days and the
 * fraction is the time of day. Most methods split a value into fields through
 * SysUtils.DecodeDate/DecodeTime or DecodeDateFully, work on those fields, and rebuild a value
 * through SysUtils.EncodeDate or TryEncodeDateTime. Week-of-year and week-of-month methods number
 * weeks with Monday as day 1 and let a week belong to the period that holds its Thursday. Throwing
 * wrappers call a Try method and, when it fails, an Invalid*Error method that always throws an
 * exception built from a resource format string.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using s = Elrevia.Delphi.Units.System;

namespace Elrevia.Vcl.Units
{
    public sealed partial class DateUtils
    {
        public const byte DaysPerWeek = 7;
        public const byte WeeksPerFortnight = 2;
        public const byte MonthsPerYear = 12;
        public const byte YearsPerDecade = 10;
        public const byte YearsPerCentury = 100;
        public const ushort YearsPerMillennium = 1000;
        public const byte DayMonday = 1;
        public const byte DayTuesday = 2;
        public const byte DayWednesday = 3;
        public const byte DayThursday = 4;
        public const byte DayFriday = 5;
        public const byte DaySaturday = 6;
        public const byte DaySunday = 7;
        /// <summary>
        /// Fractions of one day: 1/24, 1/1440, 1/86400 and 1/86400000, so adding OneHour to a value
        /// moves it forward one hour.
        /// </summary>
        public const double OneHour = 0.041666666666666664;
        public const double OneMinute = 0.0006944444444444445;
        public const double OneSecond = 1.1574074074074073e-05;
        public const double OneMillisecond = 1.1574074074074074e-08;
        /// <summary>
        /// Indexed by whether the year is a leap year: index 0 holds 365 and index 1 holds 366, as
        /// DaysInAYear reads it.
        /// </summary>
        public static readonly ushort[] DaysPerYear = new ushort[2]
        {
         (ushort) 365,
         (ushort) 366
        };
        /// <summary>
        /// Sentinel for the Recode methods: a field passed as 65535 keeps the value it already has
        /// in the source date. The Recode wrappers pass the literal 65535, so this constant and
        /// those literals must stay equal.
        /// </summary>
        public const ushort RecodeLeaveFieldAsIs = 65535;
        /// <summary>
        /// Average days per month and per year used by MonthSpan and YearSpan; 30.436875 is
        /// 365.2425 / 12. Both are mutable statics, so assigning either changes every span and
        /// Between result in the process.
        /// </summary>
        public static double ApproxDaysPerMonth = 30.436875d;
        public static double ApproxDaysPerYear = 365.25d;
        /// <summary>
        /// Converts a 1-based weekday from DecodeDateFully: index 0 (input 1) yields 7 and each
        /// later input n yields n - 1. The result matches the DayMonday..DaySunday constants, with
        /// Monday as 1 and Sunday as 7.
        /// </summary>
        internal static readonly ushort[] DayOfWeekIndexMap = new ushort[7]
        {
         (ushort) 7,
         (ushort) 1,
         (ushort) 2,
         (ushort) 3,
         (ushort) 4,
         (ushort) 5,
         (ushort) 6
        };
        /// <summary>
        /// Difference between a Julian date and a modified Julian date; it is subtracted or added
        /// by the modified-Julian conversions below.
        /// </summary>
        internal static TDateTime ModifiedJulianOffset = (TDateTime)2400000.5;

        public static TDateTime DateOf([In] TDateTime AValue)
        {
            // Truncation drops the fraction, leaving midnight of the same day.
            TDateTime dateTime = (TDateTime)TDateTime.op_Trunc(AValue);
            return dateTime;
        }

        public static TDateTime TimeOf([In] TDateTime AValue)
        {
            // Keeps only the fraction, so the result is a time of day on day zero.
            TDateTime dateTime = (TDateTime) (double) s.Frac((double) AValue);
            return dateTime;
        }

        public static bool IsInLeapYear([In] TDateTime AValue)
        {
            // Decodes the calendar year, then applies the leap-year rule to it.
            ushort index = DateUtils.YearOf(AValue);
            bool isleapyear = TDateTime.IsLeapYear(index);
            bool flag2 = isleapyear;
            return flag2;
        }

        public static bool IsPM([In] TDateTime AValue)
        {
            // Hours 12 through 23 count as PM, so noon itself is PM.
            bool flag = DateUtils.HourOf(AValue) >= (ushort)12;
            return flag;
        }

        public static bool IsValidDate([In] ushort AYear, [In] ushort AMonth, [In] ushort ADay)
        {
            // The range checks on year and month run first because DaysInAMonth indexes a table by
            // AMonth - 1 and needs a month from 1 to 12. The short-circuit order keeps that call
            // from seeing a bad month.
            if (AYear < 1 || AYear > 9999 || AMonth < 1 || AMonth > 12 || ADay < 1 || ADay > DateUtils.DaysInAMonth(AYear, AMonth))
                return false;
            else
                return true;
        }

        public static bool IsValidTime([In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond)
        {
            // Besides the ordinary ranges, exactly 24:00:00.000 is accepted as a valid time; any
            // other time with hour 24 is rejected.
            if ((AHour < 24 && AMinute < 60 && ASecond < 60 && AMilliSecond < 1000) || (AHour == 24 && AMinute == 0 && ASecond == 0 && AMilliSecond == 0))
                return true;
            else
                return false;
        }

        public static bool IsValidDateTime([In] ushort AYear, [In] ushort AMonth, [In] ushort ADay, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond)
        {
            return DateUtils.IsValidDate(AYear, AMonth, ADay) && DateUtils.IsValidTime(AHour, AMinute, ASecond, AMilliSecond);
        }

        public static bool IsValidDateMonthWeek([In] ushort AYear, [In] ushort AMonth, [In] ushort AWeekOfMonth, [In] ushort ADayOfWeek)
        {
            // Checks bounds only: week of month 1 to 5 and weekday 1 to 7, the same for every
            // month.
            if (AYear < 1 || AYear > 9999 || AMonth < 1 || AMonth > 12 || AWeekOfMonth < 1 || AWeekOfMonth > 5 || ADayOfWeek < 1 || ADayOfWeek > 7)
                return false;
            else
                return true;
        }

        public static bool IsValidDateDay([In] ushort AYear, [In] ushort ADayOfYear)
        {
            // Year is checked before DaysInAYear so the day limit is 365 or 366 for that year.
            if (AYear < 1 || AYear > 9999 || ADayOfYear < 1 || ADayOfYear > DateUtils.DaysInAYear(AYear))
                return false;
            else
                return true;
        }

        public static bool IsValidDateWeek([In] ushort AYear, [In] ushort AWeekOfYear, [In] ushort ADayOfWeek)
        {
            // The year test comes first because WeeksInAYear encodes 1 January of AYear, which
            // needs a year from 1 to 9999.
            if (AYear < 1 || AYear > 9999 || AWeekOfYear < 1 || AWeekOfYear > DateUtils.WeeksInAYear(AYear) || ADayOfWeek < 1 || ADayOfWeek > 7)
                return false;
            else
                return true;
        }

        public static ushort DaysInYear([In] TDateTime AValue)
        {
            ushort num = DateUtils.DaysInAYear(DateUtils.YearOf(AValue));
            return num;
        }

        public static ushort DaysInAYear([In] ushort AYear)
        {
            bool isleapyear = TDateTime.IsLeapYear(AYear);
            // Picks row 0 or 1 of DaysPerYear by the leap flag.
            ushort num = DateUtils.DaysPerYear[!isleapyear ? 0 : 1];
            return num;
        }

        public static ushort DaysInMonth([In] TDateTime AValue)
        {
            ushort AYear = 0;
            ushort AMonth = 0;
            ushort ADay = 0;
            // Only the year and month are used; the decoded day is discarded.
            SysUtils.DecodeDate(AValue, ref AYear, ref AMonth, ref ADay);
            ushort num = DateUtils.DaysInAMonth(AYear, AMonth);
            return num;
        }

        public static ushort DaysInAMonth([In] ushort AYear, [In] ushort AMonth)
        {
            // The leap-year row of MonthDays is used only for February of a leap year; every other
            // month reads row 0.
            bool num = AMonth == 2 && TDateTime.IsLeapYear(AYear);
            ushort[][] monthDays = SysUtils.MonthDays;
            int index = num ? 1 : 0;
            // Months are 1-based, so AMonth - 1 gives the column.
            ushort num1 = monthDays[index][(int)AMonth - 1];
            return num1;
        }

        public static ushort WeeksInYear([In] TDateTime AValue)
        {
            ushort num = DateUtils.WeeksInAYear(DateUtils.YearOf(AValue));
            return num;
        }

        public static ushort WeeksInAYear([In] ushort AYear)
        {
            bool flag1;
            ushort weeks = (ushort)52;
            // A year has 53 weeks when 1 January falls on Thursday (4), or on Wednesday (3) in a
            // leap year; in both cases the year contains 53 Thursdays. Otherwise it has 52.
            ushort dayOfTheWeek = DateUtils.DayOfTheWeek(SysUtils.EncodeDate(AYear, (ushort)1, (ushort)1));
            if (dayOfTheWeek == (ushort)4)
                flag1 = true;
            else
                flag1 = dayOfTheWeek == (ushort)3 && TDateTime.IsLeapYear(AYear);
            if (flag1)
                ++weeks;
            return weeks;
        }

        public static TDateTime Today()
        {
            // Returns whatever TDateTime.TheDate gives; Yesterday and Tomorrow shift that value by
            // exactly one day.
            TDateTime TheDate = TDateTime.TheDate();
            TDateTime today = TheDate;
            return today;
        }

        public static TDateTime Yesterday()
        {
            TDateTime TheDate = TDateTime.TheDate();
            TDateTime Date = TheDate - 1.0;
            return Date;
        }

        public static TDateTime Tomorrow()
        {
            TDateTime TheDate = TDateTime.TheDate();
            TDateTime Date = TheDate + 1.0;
            return Date;
        }

        public static bool IsToday([In] TDateTime AValue)
        {
            TDateTime TheDate = TDateTime.TheDate();
            bool flag = DateUtils.IsSameDay(AValue, TheDate);
            return flag;
        }

        public static bool IsSameDay([In] TDateTime AValue, [In] TDateTime ABasis)
        {
            // True when AValue lies in the half-open span from ABasis's midnight up to the next
            // midnight, so 23:59:59.999 matches but the following midnight does not.
            return AValue >= (TDateTime)TDateTime.op_Trunc(ABasis) && AValue < (TDateTime)(TDateTime.op_Trunc(ABasis) + 1L);
        }

        public static ushort YearOf([In] TDateTime AValue)
        {
            ushort AYear = 0;
            ushort AMonth = 0;
            ushort ADay = 0;
            // Decodes all three date fields and returns only the year; MonthOf and DayOf below do
            // the same for their fields.
            SysUtils.DecodeDate(AValue, ref AYear, ref AMonth, ref ADay);
            return AYear;
        }

        public static ushort MonthOf([In] TDateTime AValue)
        {
            ushort AMonth = 0;
            ushort AYear = 0;
            ushort ADay = 0;
            SysUtils.DecodeDate(AValue, ref AYear, ref AMonth, ref ADay);
            return AMonth;
        }

        public static ushort WeekOf([In] TDateTime AValue)
        {
            // Returns the week number from DecodeDateWeek. The week-based year may differ from the
            // calendar year near 1 January; use the WeekOfTheYear overload with a year argument to
            // get it.
            ushort index = DateUtils.WeekOfTheYear(AValue);
            return index;
        }

        public static ushort DayOf([In] TDateTime AValue)
        {
            ushort ADay = 0;
            ushort AYear = 0;
            ushort AMonth = 0;
            SysUtils.DecodeDate(AValue, ref AYear, ref AMonth, ref ADay);
            return ADay;
        }

        public static ushort HourOf([In] TDateTime AValue)
        {
            ushort AHour = 0;
            ushort AMinute = 0;
            ushort ASecond = 0;
            ushort AMilliSecond = 0;
            // Decodes all four time fields and returns only the hour; the following *Of methods do
            // the same for minute, second and millisecond.
            SysUtils.DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
            return AHour;
        }

        public static ushort MinuteOf([In] TDateTime AValue)
        {
            ushort AMinute = 0;
            ushort AHour = 0;
            ushort ASecond = 0;
            ushort AMilliSecond = 0;
            SysUtils.DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
            return AMinute;
        }

        public static ushort SecondOf([In] TDateTime AValue)
        {
            ushort ASecond = 0;
            ushort AHour = 0;
            ushort AMinute = 0;
            ushort AMilliSecond = 0;
            SysUtils.DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
            return ASecond;
        }

        public static ushort MilliSecondOf([In] TDateTime AValue)
        {
            ushort AMilliSecond = 0;
            ushort AHour = 0;
            ushort AMinute = 0;
            ushort ASecond = 0;
            SysUtils.DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
            return AMilliSecond;
        }

        public static TDateTime StartOfTheYear([In] TDateTime AValue)
        {
            // Midnight on 1 January of the value's year.
            TDateTime date = SysUtils.EncodeDate(DateUtils.YearOf(AValue), (ushort)1, (ushort)1);
            return date;
        }

        public static TDateTime EndOfTheYear([In] TDateTime AValue)
        {
            TDateTime ATime = SysUtils.EncodeDate(DateUtils.YearOf(AValue), (ushort)12, (ushort)31);
            // The year ends at 23:59:59.999 on 31 December, not at the next midnight; the other
            // End* methods end at the same millisecond.
            TDateTime date = DateUtils.EndOfTheDay(ATime);
            return date;
        }

        public static TDateTime StartOfTheMonth([In] TDateTime AValue)
        {
            ushort AYear = 0;
            ushort AMonth = 0;
            ushort ADay = 0;
            SysUtils.DecodeDate(AValue, ref AYear, ref AMonth, ref ADay);
            TDateTime date = SysUtils.EncodeDate(AYear, AMonth, (ushort)1);
            return date;
        }

        public static TDateTime EndOfTheMonth([In] TDateTime AValue)
        {
            TDateTime ATime;
            ushort AYear = 0;
            ushort AMonth = 0;
            ushort ADay = 0;
            SysUtils.DecodeDate(AValue, ref AYear, ref AMonth, ref ADay);
            // The last day number comes from DaysInAMonth, so February gets 28 or 29 as the year
            // needs.
            ATime = SysUtils.EncodeDate(AYear, AMonth, DateUtils.DaysInAMonth(AYear, AMonth));
            TDateTime date = DateUtils.EndOfTheDay(ATime);
            return date;
        }

        public static TDateTime StartOfTheWeek([In] TDateTime AValue)
        {
            // Steps back from the value's midnight by DayOfTheWeek - 1 days, landing on Monday.
            // For a Thursday (4) it subtracts 3 days.
            TDateTime dateTime = (TDateTime)(TDateTime.op_Trunc(AValue) - (long)(DateUtils.DayOfTheWeek(AValue) - (ushort)1));
            return dateTime;
        }

        public static TDateTime EndOfTheWeek([In] TDateTime AValue)
        {
            // Adds six days to Monday's midnight to reach Sunday, then moves to that day's last
            // millisecond.
            TDateTime ATime = DateUtils.StartOfTheWeek(AValue) + 6.0;
            TDateTime date = DateUtils.EndOfTheDay(ATime);
            return date;
        }

        public static TDateTime StartOfTheDay([In] TDateTime AValue)
        {
            TDateTime dateTime = (TDateTime)TDateTime.op_Trunc(AValue);
            return dateTime;
        }

        public static TDateTime EndOfTheDay([In] TDateTime AValue)
        {
            // Replaces only the time fields; the date fields go in as the leave-as-is sentinel. It
            // throws through RecodeDateTime if the value cannot be re-encoded.
            TDateTime date = DateUtils.RecodeTime(AValue, (ushort)23, (ushort)59, (ushort)59, (ushort)999);
            return date;
        }

        public static TDateTime StartOfAYear([In] ushort AYear)
        {
            TDateTime date = SysUtils.EncodeDate(AYear, (ushort)1, (ushort)1);
            return date;
        }

        public static TDateTime EndOfAYear([In] ushort AYear)
        {
            TDateTime ATime = SysUtils.EncodeDate(AYear, (ushort)12, (ushort)31);
            TDateTime date = DateUtils.EndOfTheDay(ATime);
            return date;
        }

        public static TDateTime StartOfAMonth([In] ushort AYear, [In] ushort AMonth)
        {
            TDateTime date = SysUtils.EncodeDate(AYear, AMonth, (ushort)1);
            return date;
        }

        public static TDateTime EndOfAMonth([In] ushort AYear, [In] ushort AMonth)
        {
            TDateTime ATime = SysUtils.EncodeDate(AYear, AMonth, DateUtils.DaysInAMonth(AYear, AMonth));
            TDateTime date = DateUtils.EndOfTheDay(ATime);
            return date;
        }

        /// <summary>
        /// Default weekday 1 gives the Monday of the requested week; EndOfAWeek defaults to 7,
        /// Sunday.
        /// </summary>
        public static TDateTime StartOfAWeek([In] ushort AYear, [In] ushort AWeekOfYear, [In, DefaultParameterValue((ushort)1)] ushort ADayOfWeek)
        {
            TDateTime date = DateUtils.EncodeDateWeek(AYear, AWeekOfYear, ADayOfWeek);
            return date;
        }

        public static TDateTime EndOfAWeek([In] ushort AYear, [In] ushort AWeekOfYear, [In, DefaultParameterValue((ushort)7)] ushort ADayOfWeek)
        {
            TDateTime ATime = DateUtils.EncodeDateWeek(AYear, AWeekOfYear, ADayOfWeek);
            TDateTime date = DateUtils.EndOfTheDay(ATime);
            return date;
        }

        public static TDateTime StartOfADay([In] ushort AYear, [In] ushort ADayOfYear)
        {
            TDateTime date = DateUtils.EncodeDateDay(AYear, ADayOfYear);
            return date;
        }

        public static TDateTime EndOfADay([In] ushort AYear, [In] ushort ADayOfYear)
        {
            TDateTime ATime = DateUtils.EncodeDateDay(AYear, ADayOfYear);
            TDateTime date = DateUtils.EndOfTheDay(ATime);
            return date;
        }

        public static TDateTime StartOfADay([In] ushort AYear, [In] ushort AMonth, [In] ushort ADay)
        {
            // Counts ADay - 1 days forward from the first of the month, so day 10 is the first
            // plus 9. The day is not validated; one past the month's end carries into the
            // following month.
            TDateTime date = DateUtils.StartOfAMonth(AYear, AMonth) + (double)(uint)ADay - 1.0;
            return date;
        }

        public static TDateTime EndOfADay([In] ushort AYear, [In] ushort AMonth, [In] ushort ADay)
        {
            // Same date as the matching StartOfADay, moved to its last millisecond.
            TDateTime date = DateUtils.EndOfTheDay(DateUtils.StartOfAMonth(AYear, AMonth) + (double)(uint)ADay - 1.0);
            return date;
        }

        public static ushort MonthOfTheYear([In] TDateTime AValue)
        {
            ushort index = DateUtils.MonthOf(AValue);
            return index;
        }

        public static ushort WeekOfTheYear([In] TDateTime AValue)
        {
            ushort AWeekOfYear;
            ushort AYear;
            ushort ADayOfWeek;
            // Only the week number is returned; the week-based year and weekday from
            // DecodeDateWeek are discarded.
            DateUtils.DecodeDateWeek(AValue, out AYear, out AWeekOfYear, out ADayOfWeek);
            return AWeekOfYear;
        }

        public static ushort WeekOfTheYear([In] TDateTime AValue, ref ushort AYear)
        {
            ushort AWeekOfYear;
            ushort ADayOfWeek;
            // The decoded week-based year goes into AYear, which can be the year before or after
            // the calendar year for dates near 1 January.
            DateUtils.DecodeDateWeek(AValue, out AYear, out AWeekOfYear, out ADayOfWeek);
            return AWeekOfYear;
        }

        public static ushort DayOfTheYear([In] TDateTime AValue)
        {
            // The whole days since 1 January plus one: 1 February at noon is 31.5 days after 1
            // January, truncated to 31, giving 32.
            ushort Days = (ushort)(s.TruncToInt64(AValue - DateUtils.StartOfTheYear(AValue)) + 1L);
            return Days;
        }

        public static ushort HourOfTheYear([In] TDateTime AValue)
        {
            // Adds the hour to 24 hours for each complete earlier day of the year. For 2 January
            // at 03:00 the result is 3 + 1 * 24 = 27; the maximum of 8783 fits in a ushort.
            ushort Hours = (ushort)((uint)DateUtils.HourOf(AValue) + ((uint)DateUtils.DayOfTheYear(AValue) - 1U) * 24U);
            return Hours;
        }

        public static uint MinuteOfTheYear([In] TDateTime AValue)
        {
            // Each finer of-the-year method builds on the coarser one: minutes are the minute plus
            // 60 times HourOfTheYear, and seconds and milliseconds chain the same way.
            uint num = (uint)DateUtils.MinuteOf(AValue) + (uint)DateUtils.HourOfTheYear(AValue) * 60U;
            return num;
        }

        public static uint SecondOfTheYear([In] TDateTime AValue)
        {
            uint num = (uint)DateUtils.SecondOf(AValue) + DateUtils.MinuteOfTheYear(AValue) * 60U;
            return num;
        }

        public static long MilliSecondOfTheYear([In] TDateTime AValue)
        {
            // Widens to long because milliseconds in a year exceed the uint range.
            long num = (long)DateUtils.MilliSecondOf(AValue) + (long)DateUtils.SecondOfTheYear(AValue) * 1000L;
            return num;
        }

        public static ushort WeekOfTheMonth([In] TDateTime AValue)
        {
            ushort ANthDayOfWeek;
            ushort AYear;
            ushort AMonth;
            ushort ADayOfWeek;
            // Returns the week number from DecodeDateMonthWeek. A date late in a month can count
            // as week 1 of the next month, which the overload with year and month arguments
            // reports.
            DateUtils.DecodeDateMonthWeek(AValue, out AYear, out AMonth, out ANthDayOfWeek, out ADayOfWeek);
            return ANthDayOfWeek;
        }

        public static ushort WeekOfTheMonth([In] TDateTime AValue, ref ushort AYear, ref ushort AMonth)
        {
            ushort ANthDayOfWeek;
            ushort ADayOfWeek;
            // AYear and AMonth receive the month the week is counted in, which can differ from the
            // date's own month.
            DateUtils.DecodeDateMonthWeek(AValue, out AYear, out AMonth, out ANthDayOfWeek, out ADayOfWeek);
            return ANthDayOfWeek;
        }

        public static ushort DayOfTheMonth([In] TDateTime AValue)
        {
            ushort index = DateUtils.DayOf(AValue);
            return index;
        }

        public static ushort HourOfTheMonth([In] TDateTime AValue)
        {
            // Hour within the month: the hour plus 24 for each complete earlier day, so the 3rd at
            // 05:00 gives 5 + 2 * 24 = 53.
            ushort Hours = (ushort)((uint)DateUtils.HourOf(AValue) + ((uint)DateUtils.DayOfTheMonth(AValue) - 1U) * 24U);
            return Hours;
        }

        public static ushort MinuteOfTheMonth([In] TDateTime AValue)
        {
            // The largest month gives 31 * 1440 - 1 = 44639 minutes, which still fits the ushort
            // result.
            ushort Minutes = (ushort)((uint)DateUtils.MinuteOf(AValue) + (uint)DateUtils.HourOfTheMonth(AValue) * 60U);
            return Minutes;
        }

        public static uint SecondOfTheMonth([In] TDateTime AValue)
        {
            uint num = (uint)DateUtils.SecondOf(AValue) + (uint)DateUtils.MinuteOfTheMonth(AValue) * 60U;
            return num;
        }

        public static uint MilliSecondOfTheMonth([In] TDateTime AValue)
        {
            uint num = (uint)DateUtils.MilliSecondOf(AValue) + (uint)DateUtils.SecondOfTheMonth(AValue) * 1000U;
            return num;
        }

        public static ushort DayOfTheWeek([In] TDateTime AValue)
        {
            // Turns the time stamp's day count into a weekday from 1 to 7 by cycling: count 1
            // gives 1, count 7 gives 7 and count 8 wraps back to 1. The other methods read 1 as
            // Monday and 7 as Sunday.
            ushort Days = (ushort)((SysUtils.DateTimeToTimeStamp(AValue).Date - 1) % 7 + 1);
            return Days;
        }

        public static ushort HourOfTheWeek([In] TDateTime AValue)
        {
            // Hour within the week, counted from Monday 00:00: a Wednesday (3) at 10:00 gives 10 +
            // 2 * 24 = 58.
            ushort Hours = (ushort)((uint)DateUtils.HourOf(AValue) + ((uint)DateUtils.DayOfTheWeek(AValue) - 1U) * 24U);
            return Hours;
        }

        public static ushort MinuteOfTheWeek([In] TDateTime AValue)
        {
            // A week has at most 10079 minutes, so the ushort result does not wrap.
            ushort Minutes = (ushort)((uint)DateUtils.MinuteOf(AValue) + (uint)DateUtils.HourOfTheWeek(AValue) * 60U);
            return Minutes;
        }

        public static uint SecondOfTheWeek([In] TDateTime AValue)
        {
            uint num = (uint)DateUtils.SecondOf(AValue) + (uint)DateUtils.MinuteOfTheWeek(AValue) * 60U;
            return num;
        }

        public static uint MilliSecondOfTheWeek([In] TDateTime AValue)
        {
            uint num = (uint)DateUtils.MilliSecondOf(AValue) + (uint)DateUtils.SecondOfTheWeek(AValue) * 1000U;
            return num;
        }

        public static ushort HourOfTheDay([In] TDateTime AValue)
        {
            ushort index = DateUtils.HourOf(AValue);
            return index;
        }

        public static ushort MinuteOfTheDay([In] TDateTime AValue)
        {
            ushort AHour = 0;
            ushort AMinute = 0;
            ushort ASecond = 0;
            ushort AMilliSecond = 0;
            SysUtils.DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
            // Example: 13:45 gives 45 + 13 * 60 = 825.
            ushort Minutes = (ushort)((uint)AMinute + (uint)AHour * 60U);
            return Minutes;
        }

        public static uint SecondOfTheDay([In] TDateTime AValue)
        {
            ushort AHour = 0;
            ushort AMinute = 0;
            ushort ASecond = 0;
            ushort AMilliSecond = 0;
            SysUtils.DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
            uint num = (uint)ASecond + ((uint)AMinute + (uint)AHour * 60U) * 60U;
            return num;
        }

        public static uint MilliSecondOfTheDay([In] TDateTime AValue)
        {
            ushort AHour = 0;
            ushort AMinute = 0;
            ushort ASecond = 0;
            ushort AMilliSecond = 0;
            SysUtils.DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
            // The arithmetic runs in int, then the seconds are scaled by 1000 and the milliseconds
            // added; 23:59:59.999 gives 86399999.
            uint num = (uint)AMilliSecond + (uint)((int)ASecond + ((int)AMinute + (int)AHour * 60) * 60) * 1000U;
            return num;
        }

        public static ushort MinuteOfTheHour([In] TDateTime AValue)
        {
            ushort index = DateUtils.MinuteOf(AValue);
            return index;
        }

        public static ushort SecondOfTheHour([In] TDateTime AValue)
        {
            ushort ASecond = 0;
            ushort AHour = 0;
            ushort AMinute = 0;
            ushort AMilliSecond = 0;
            SysUtils.DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
            // Seconds since the start of the hour, at most 3599.
            ushort num = (ushort)((uint)ASecond + (uint)AMinute * 60U);
            return num;
        }

        public static uint MilliSecondOfTheHour([In] TDateTime AValue)
        {
            ushort ASecond = 0;
            ushort AHour = 0;
            ushort AMinute = 0;
            ushort AMilliSecond = 0;
            SysUtils.DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
            // Milliseconds since the start of the hour: minute 2, second 3, millisecond 4 gives 4
            // + (3 + 120) * 1000 = 123004.
            uint num = (uint)AMilliSecond + (uint)((int)ASecond + (int)AMinute * 60) * 1000U;
            return num;
        }

        public static ushort SecondOfTheMinute([In] TDateTime AValue)
        {
            ushort index = DateUtils.SecondOf(AValue);
            return index;
        }

        public static uint MilliSecondOfTheMinute([In] TDateTime AValue)
        {
            ushort AMilliSecond = 0;
            ushort ASecond = 0;
            ushort AHour = 0;
            ushort AMinute = 0;
            SysUtils.DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
            // Milliseconds since the start of the minute, at most 59999.
            uint num = (uint)AMilliSecond + (uint)ASecond * 1000U;
            return num;
        }

        public static ushort MilliSecondOfTheSecond([In] TDateTime AValue)
        {
            ushort index = DateUtils.MilliSecondOf(AValue);
            return index;
        }

        public static bool WithinPastYears([In] TDateTime ANow, [In] TDateTime AThen, [In] int AYears)
        {
            // The gap is absolute, so the order of ANow and AThen does not matter. The test is
            // inclusive after truncation to whole years, so a gap of 1.9 years passes for AYears =
            // 1; the other WithinPast* methods work the same way with their units.
            bool flag = DateUtils.YearsBetween(ANow, AThen) <= AYears;
            return flag;
        }

        public static bool WithinPastMonths([In] TDateTime ANow, [In] TDateTime AThen, [In] int AMonths)
        {
            bool flag = DateUtils.MonthsBetween(ANow, AThen) <= AMonths;
            return flag;
        }

        public static bool WithinPastWeeks([In] TDateTime ANow, [In] TDateTime AThen, [In] int AWeeks)
        {
            bool flag = DateUtils.WeeksBetween(ANow, AThen) <= AWeeks;
            return flag;
        }

        public static bool WithinPastDays([In] TDateTime ANow, [In] TDateTime AThen, [In] int ADays)
        {
            bool flag = DateUtils.DaysBetween(ANow, AThen) <= ADays;
            return flag;
        }

        public static bool WithinPastHours([In] TDateTime ANow, [In] TDateTime AThen, [In] long AHours)
        {
            bool flag = DateUtils.HoursBetween(ANow, AThen) <= AHours;
            return flag;
        }

        public static bool WithinPastMinutes([In] TDateTime ANow, [In] TDateTime AThen, [In] long AMinutes)
        {
            bool flag = DateUtils.MinutesBetween(ANow, AThen) <= AMinutes;
            return flag;
        }

        public static bool WithinPastSeconds([In] TDateTime ANow, [In] TDateTime AThen, [In] long ASeconds)
        {
            bool flag = DateUtils.SecondsBetween(ANow, AThen) <= ASeconds;
            return flag;
        }

        public static bool WithinPastMilliSeconds([In] TDateTime ANow, [In] TDateTime AThen, [In] long AMilliSeconds)
        {
            bool flag = DateUtils.MilliSecondsBetween(ANow, AThen) <= AMilliSeconds;
            return flag;
        }

        public static int YearsBetween([In] TDateTime ANow, [In] TDateTime AThen)
        {
            // Truncates the fractional span toward zero: 730 days / 365.25 is about 1.998, giving
            // 1.
            int years = (int)s.TruncToInt64(DateUtils.YearSpan(ANow, AThen));
            return years;
        }

        public static int MonthsBetween([In] TDateTime ANow, [In] TDateTime AThen)
        {
            int months = (int)s.TruncToInt64(DateUtils.MonthSpan(ANow, AThen));
            return months;
        }

        public static int WeeksBetween([In] TDateTime ANow, [In] TDateTime AThen)
        {
            int weeks = (int)s.TruncToInt64(DateUtils.WeekSpan(ANow, AThen));
            return weeks;
        }

        public static int DaysBetween([In] TDateTime ANow, [In] TDateTime AThen)
        {
            // Whole days only: a gap of 2.9 days gives 2.
            int days = (int)s.TruncToInt64(DateUtils.DaySpan(ANow, AThen));
            return days;
        }

        public static long HoursBetween([In] TDateTime ANow, [In] TDateTime AThen)
        {
            // The hour, minute, second and millisecond counts return long because the spans can
            // exceed the int range.
            long hours = s.TruncToInt64(DateUtils.HourSpan(ANow, AThen));
            return hours;
        }

        public static long MinutesBetween([In] TDateTime ANow, [In] TDateTime AThen)
        {
            long minutes = s.TruncToInt64(DateUtils.MinuteSpan(ANow, AThen));
            return minutes;
        }

        public static long SecondsBetween([In] TDateTime ANow, [In] TDateTime AThen)
        {
            long seconds = s.TruncToInt64(DateUtils.SecondSpan(ANow, AThen));
            return seconds;
        }

        public static long MilliSecondsBetween([In] TDateTime ANow, [In] TDateTime AThen)
        {
            long milliSeconds = s.TruncToInt64(DateUtils.MilliSecondSpan(ANow, AThen));
            return milliSeconds;
        }

        internal static double AbsoluteDateDifference([In] TDateTime ANow, [In] TDateTime AThen)
        {
            double num;
            // Returns the non-negative distance in days, so every Span and Between method gives
            // the same result for both argument orders.
            if (ANow < AThen)
                num = AThen - ANow;
            else
                num = ANow - AThen;
            return num;
        }

        public static double YearSpan([In] TDateTime ANow, [In] TDateTime AThen)
        {
            double Dividend;
            // Divides the day gap by ApproxDaysPerYear and throws OverflowException if the
            // quotient is NaN or infinite instead of passing it on.
            double num = !double.IsNaN(Dividend = DateUtils.DaySpan(ANow, AThen) / DateUtils.ApproxDaysPerYear) && !double.IsInfinity(Dividend) ? Dividend : throw new OverflowException();
            return num;
        }

        public static double MonthSpan([In] TDateTime ANow, [In] TDateTime AThen)
        {
            double Dividend;
            // Same pattern as YearSpan, using the approximate month length.
            double yearSpan = !double.IsNaN(Dividend = DateUtils.DaySpan(ANow, AThen) / DateUtils.ApproxDaysPerMonth) && !double.IsInfinity(Dividend) ? Dividend : throw new OverflowException();
            return yearSpan;
        }

        public static double WeekSpan([In] TDateTime ANow, [In] TDateTime AThen)
        {
            double Dividend;
            // A week is a fixed 7 days, so no approximation is involved.
            double weekSpan = !double.IsNaN(Dividend = DateUtils.DaySpan(ANow, AThen) / 7.0) && !double.IsInfinity(Dividend) ? Dividend : throw new OverflowException();
            return weekSpan;
        }

        public static double DaySpan([In] TDateTime ANow, [In] TDateTime AThen)
        {
            double daySpan = DateUtils.AbsoluteDateDifference(ANow, AThen);
            return daySpan;
        }

        public static double HourSpan([In] TDateTime ANow, [In] TDateTime AThen)
        {
            double Multiplicand;
            // Scales the day gap by 24 and throws OverflowException on a NaN or infinite product;
            // the minute, second and millisecond spans use 1440, 86400 and 86400000.
            double num = !double.IsNaN(Multiplicand = 24.0 * DateUtils.AbsoluteDateDifference(ANow, AThen)) && !double.IsInfinity(Multiplicand) ? Multiplicand : throw new OverflowException();
            return num;
        }

        public static double MinuteSpan([In] TDateTime ANow, [In] TDateTime AThen)
        {
            double Multiplicand;
            double num = !double.IsNaN(Multiplicand = 1440.0 * DateUtils.AbsoluteDateDifference(ANow, AThen)) && !double.IsInfinity(Multiplicand) ? Multiplicand : throw new OverflowException();
            return num;
        }

        public static double SecondSpan([In] TDateTime ANow, [In] TDateTime AThen)
        {
            double Multiplicand;
            double num = !double.IsNaN(Multiplicand = 86400.0 * DateUtils.AbsoluteDateDifference(ANow, AThen)) && !double.IsInfinity(Multiplicand) ? Multiplicand : throw new OverflowException();
            return num;
        }

        public static double MilliSecondSpan([In] TDateTime ANow, [In] TDateTime AThen)
        {
            double Multiplicand;
            double num = !double.IsNaN(Multiplicand = 8.64E+07 * DateUtils.AbsoluteDateDifference(ANow, AThen)) && !double.IsInfinity(Multiplicand) ? Multiplicand : throw new OverflowException();
            return num;
        }

        public static TDateTime IncYear([In] TDateTime AValue, [In, DefaultParameterValue(1)] int ANumberOfYears)
        {
            // Years are applied as 12 months each through SysUtils.IncMonth, so a negative count
            // moves back and IncMonth handles a day beyond the target month's end.
            TDateTime dateTime = SysUtils.IncMonth(AValue, ANumberOfYears * 12);
            return dateTime;
        }

        public static TDateTime IncWeek([In] TDateTime AValue, [In, DefaultParameterValue(1)] int ANumberOfWeeks)
        {
            // Weeks are added as whole days; the time of day is kept.
            TDateTime dateTime = AValue + (double)(ANumberOfWeeks * 7);
            return dateTime;
        }

        public static TDateTime IncDay([In] TDateTime AValue, [In, DefaultParameterValue(1)] int ANumberOfDays)
        {
            TDateTime dateTime = AValue + (double)ANumberOfDays;
            return dateTime;
        }

        public static TDateTime IncHour([In] TDateTime AValue, [In, DefaultParameterValue(1L)] long ANumberOfHours)
        {
            TDateTime dateTime;
            double num1;
            double num2;
            // Converts the value to hours, adds the count and converts back. For 2.5 days plus 6
            // hours: (60 + 6) / 24 = 2.75. A NaN or infinite intermediate throws
            // OverflowException.
            dateTime = (TDateTime)(!double.IsNaN(num1 = (AValue * 24.0 + (!double.IsNaN(num2 = (double)ANumberOfHours) && !double.IsInfinity(num2) ? num2 : throw new OverflowException())) / 24.0) && !double.IsInfinity(num1) ? num1 : throw new OverflowException());
            return dateTime;
        }

        public static TDateTime IncMinute([In] TDateTime AValue, [In, DefaultParameterValue(1L)] long ANumberOfMinutes)
        {
            TDateTime dateTime;
            double num1;
            double num2;
            // Same pattern as IncHour in minutes, with 1440 minutes per day.
            dateTime = (TDateTime)(!double.IsNaN(num1 = (AValue * 1440.0 + (!double.IsNaN(num2 = (double)ANumberOfMinutes) && !double.IsInfinity(num2) ? num2 : throw new OverflowException())) / 1440.0) && !double.IsInfinity(num1) ? num1 : throw new OverflowException());
            return dateTime;
        }

        public static TDateTime IncSecond([In] TDateTime AValue, [In, DefaultParameterValue(1L)] long ANumberOfSeconds)
        {
            TDateTime dateTime;
            double num1;
            double num2;
            // Same pattern in seconds, with 86400 seconds per day.
            dateTime = (TDateTime)(!double.IsNaN(num1 = (AValue * 86400.0 + (!double.IsNaN(num2 = (double)ANumberOfSeconds) && !double.IsInfinity(num2) ? num2 : throw new OverflowException())) / 86400.0) && !double.IsInfinity(num1) ? num1 : throw new OverflowException());
            return dateTime;
        }

        public static TDateTime IncMilliSecond([In] TDateTime AValue, [In, DefaultParameterValue(1L)] long ANumberOfMilliSeconds)
        {
            TDateTime dateTime;
            double num1;
            double num2;
            // Same pattern in milliseconds, with 86400000 per day; large day values lose precision
            // in the multiplied form.
            dateTime = (TDateTime)(!double.IsNaN(num1 = (AValue * 8.64E+07 + (!double.IsNaN(num2 = (double)ANumberOfMilliSeconds) && !double.IsInfinity(num2) ? num2 : throw new OverflowException())) / 8.64E+07) && !double.IsInfinity(num1) ? num1 : throw new OverflowException());
            return dateTime;
        }

        public static TDateTime EncodeDateTime([In] ushort AYear, [In] ushort AMonth, [In] ushort ADay, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond)
        {
            TDateTime AValue;
            if (!DateUtils.TryEncodeDateTime(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond, out AValue))
            {
                // Base date 0 tells the error formatter that no source date exists, so fields
                // given as 65535 are printed with a resource text instead of a decoded value.
                TDateTime ABaseDate = (TDateTime)0;
                DateUtils.InvalidDateTimeError(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond, ABaseDate);
            }
            // Reached only on success, because InvalidDateTimeError always throws.
            return AValue;
        }

        public static void DecodeDateTime([In] TDateTime AValue, out ushort AYear, out ushort AMonth, out ushort ADay, out ushort AHour, out ushort AMinute, out ushort ASecond, out ushort AMilliSecond)
        {
            // The outs are set to zero first because the SysUtils decoders take them by ref and
            // need assigned variables.
            AYear = 0;
            AMonth = 0;
            ADay = 0;
            AHour = 0;
            AMinute = 0;
            ASecond = 0;
            AMilliSecond = 0;
            SysUtils.DecodeDate(AValue, ref AYear, ref AMonth, ref ADay);
            SysUtils.DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
        }

        public static TDateTime EncodeDateWeek([In] ushort AYear, [In] ushort AWeekOfYear, [In, DefaultParameterValue((ushort)1)] ushort ADayOfWeek)
        {
            TDateTime AValue;
            if (!DateUtils.TryEncodeDateWeek(AYear, AWeekOfYear, out AValue, ADayOfWeek))
                DateUtils.InvalidDateWeekError(AYear, AWeekOfYear, ADayOfWeek);
            return AValue;
        }

        public static void DecodeDateWeek([In] TDateTime AValue, out ushort AYear, out ushort AWeekOfYear, out ushort ADayOfWeek)
        {
            ushort month = 0;
            ushort day = 0;
            AYear = 0;
            ADayOfWeek = 0;
            // DecodeDateFully also returns the leap flag for the value's year, which the week-53
            // check below needs.
            bool isLeapYear = SysUtils.DecodeDateFully(AValue, ref AYear, ref month, ref day, ref ADayOfWeek);
            ADayOfWeek = DateUtils.DayOfWeekIndexMap[(int)ADayOfWeek - 1];
            TDateTime yearStart = SysUtils.EncodeDate(AYear, (ushort)1, (ushort)1);
            // One-based day of the year, for example 1 for 1 January.
            int days = (int)s.TruncToInt64(AValue - yearStart + 1.0);
            ushort startDayOfWeek = DateUtils.DayOfTheWeek(yearStart);
            // Shifts the day count so it starts at the Monday of week 1. If 1 January is Friday to
            // Sunday (5 to 7), those first days belong to the previous year's last week and are
            // subtracted. Otherwise the earlier days of week 1 that fall in December are added.
            // With 1 January on Saturday (6), 3 January becomes 3 - 2 = 1.
            if (startDayOfWeek >= 5 && startDayOfWeek < 8)
                days -= 8 - startDayOfWeek;
            else
                days += startDayOfWeek - 1;
            // A date before the Monday of week 1 belongs to the last week of the previous year.
            // That week is found by decoding 31 December of the previous year, whose weekday goes
            // into the local so ADayOfWeek keeps the value mapped above.
            if (days <= 0)
            {
                DateUtils.DecodeDateWeek(yearStart - 1.0, out AYear, out AWeekOfYear, out day);
                return;
            }
            // Rounds up: shifted day counts 1 to 7 are week 1 and 8 is week 2.
            AWeekOfYear = (ushort)(days / 7);
            if (days % 7 != 0)
                AWeekOfYear = (ushort)(AWeekOfYear + 1);
            if (AWeekOfYear <= 52)
                return;
            // Moving the weekday of 1 January forward one day in a leap year gives the weekday of
            // 31 December.
            ushort dayOfWeek = startDayOfWeek;
            if (isLeapYear)
            {
                if (dayOfWeek != 7)
                    dayOfWeek++;
                else
                    dayOfWeek = 1;
            }
            // When 31 December falls on Monday to Wednesday, that last partial week holds the next
            // year's Thursday, so the date counts as week 1 of the following year.
            if (dayOfWeek >= 1 && dayOfWeek < 4)
            {
                AYear++;
                AWeekOfYear = 1;
            }
        }

        public static TDateTime EncodeDateDay([In] ushort AYear, [In] ushort ADayOfYear)
        {
            TDateTime AValue;
            if (!DateUtils.TryEncodeDateDay(AYear, ADayOfYear, out AValue))
                DateUtils.InvalidDateDayError(AYear, ADayOfYear);
            return AValue;
        }

        public static void DecodeDateDay([In] TDateTime AValue, out ushort AYear, out ushort ADayOfYear)
        {
            ushort Year = DateUtils.YearOf(AValue);
            AYear = Year;
            // The year and day of year are decoded separately, each from AValue.
            ushort day = DateUtils.DayOfTheYear(AValue);
            ADayOfYear = day;
        }

        public static TDateTime EncodeDateMonthWeek([In] ushort AYear, [In] ushort AMonth, [In] ushort AWeekOfMonth, [In] ushort ADayOfWeek)
        {
            // Starts from a default value because TryEncodeDateMonthWeek takes it by ref and
            // leaves it untouched when the input is invalid.
            TDateTime AValue = new TDateTime();
            if (!DateUtils.TryEncodeDateMonthWeek(AYear, AMonth, AWeekOfMonth, ADayOfWeek, ref AValue))
                DateUtils.InvalidDateMonthWeekError(AYear, AMonth, AWeekOfMonth, ADayOfWeek);
            return AValue;
        }

        public static void DecodeDateMonthWeek([In] TDateTime AValue, out ushort AYear, out ushort AMonth, out ushort AWeekOfMonth, out ushort ADayOfWeek)
        {
            ushort day = 0;
            AYear = 0;
            AMonth = 0;
            ADayOfWeek = 0;
            SysUtils.DecodeDateFully(AValue, ref AYear, ref AMonth, ref day, ref ADayOfWeek);
            // Remaps the weekday so Monday is 1 and Sunday is 7.
            ADayOfWeek = DateUtils.DayOfWeekIndexMap[(int)ADayOfWeek - 1];
            TDateTime monthStart = SysUtils.EncodeDate(AYear, AMonth, (ushort)1);
            // The weekday of the 1st decides whether the month's first days open week 1 or close
            // the previous month's last week.
            ushort startDayOfWeek = DateUtils.DayOfTheWeek(monthStart);
            int days = day;
            // Mirrors DecodeDateWeek per month: if the 1st is Monday to Thursday, the earlier days
            // of that week are added. Otherwise the days up to the first Monday are subtracted, so
            // a month starting on Saturday (6) makes the 1st and 2nd come out as -1 and 0.
            if (startDayOfWeek < 5 || startDayOfWeek >= 8)
                days += startDayOfWeek - 1;
            else
                days -= 8 - startDayOfWeek;
            if (days <= 0)
            {
                // A non-positive count means the date sits in the previous month's last week,
                // found by decoding the day before the 1st. The weekday from that call goes into
                // the local, so ADayOfWeek keeps this date's own weekday.
                DateUtils.DecodeDateMonthWeek(monthStart - 1.0, out AYear, out AMonth, out AWeekOfMonth, out day);
                return;
            }
            AWeekOfMonth = (ushort)(days / 7);
            if (days % 7 != 0)
                AWeekOfMonth = (ushort)(AWeekOfMonth + 1);
            ushort daysInMonth = DateUtils.DaysInAMonth(AYear, AMonth);
            ushort endDayOfWeek = DateUtils.DayOfTheWeek(SysUtils.EncodeDate(AYear, AMonth, daysInMonth));
            // When the month ends on Monday to Wednesday, its final partial week counts as week 1
            // of the next month. The test daysInMonth - day < endDayOfWeek selects the dates in
            // that week: a month of 31 days ending on Tuesday (2) moves the 30th and 31st.
            if (endDayOfWeek >= 1 && endDayOfWeek < 4 && daysInMonth - day < endDayOfWeek)
            {
                AMonth = (ushort)(AMonth + 1);
                // Moving past December rolls over to January of the next year.
                if (AMonth == 13)
                {
                    AMonth = 1;
                    AYear = (ushort)(AYear + 1);
                }
                AWeekOfMonth = 1;
            }
        }

        public static bool TryEncodeDateTime([In] ushort AYear, [In] ushort AMonth, [In] ushort ADay, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond, out TDateTime AValue)
        {
            bool flag = TDateTime.TryEncodeDateTime(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond, out AValue);
            return flag;
        }

        public static bool TryEncodeDateWeek([In] ushort AYear, [In] ushort AWeekOfYear, out TDateTime AValue, [In, DefaultParameterValue((ushort)1)] ushort ADayOfWeek)
        {
            // Validation includes WeeksInAYear, so week 53 is accepted only for years that have
            // it. On failure AValue stays a default TDateTime.
            bool flag = DateUtils.IsValidDateWeek(AYear, AWeekOfYear, ADayOfWeek);
            AValue = new TDateTime();
            if (flag)
            {
                AValue = SysUtils.EncodeDate(AYear, (ushort)1, (ushort)1);
                ushort dayOfTheWeek = DateUtils.DayOfTheWeek(AValue);
                // Day offset from the Monday of week 1: week 2, weekday 3 gives 7 + 2 = 9 days.
                int days = ((int)AWeekOfYear - 1) * 7 + (int)ADayOfWeek - 1;
                // Moves from 1 January to the Monday of week 1. If 1 January is Friday to Sunday,
                // that Monday lies 8 - weekday days later. Otherwise it lies weekday - 1 days
                // earlier, so with 1 January on Thursday (4), week 1 day 1 is 3 days before, in
                // December.
                if (dayOfTheWeek >= 5 && dayOfTheWeek < 8)
                    days += 8 - (int)dayOfTheWeek;
                else
                    days -= (int)dayOfTheWeek - 1;
                AValue = AValue + (double)days;
            }
            return flag;
        }

        public static bool TryEncodeDateDay([In] ushort AYear, [In] ushort ADayOfYear, out TDateTime AValue)
        {
            bool flag = DateUtils.IsValidDateDay(AYear, ADayOfYear);
            AValue = new TDateTime();
            if (flag)
            {
                TDateTime dateTime = DateUtils.StartOfAYear(AYear);
                // Day 1 maps to 1 January, so the offset is ADayOfYear - 1.
                AValue = dateTime + (double)ADayOfYear - 1.0;
            }
            return flag;
        }

        public static bool TryEncodeDateMonthWeek([In] ushort AYear, [In] ushort AMonth, [In] ushort AWeekOfMonth, [In] ushort ADayOfWeek, ref TDateTime AValue)
        {
            bool flag = DateUtils.IsValidDateMonthWeek(AYear, AMonth, AWeekOfMonth, ADayOfWeek);
            if (flag)
            {
                // Uses the same arithmetic as TryEncodeDateWeek, with the 1st of the month in
                // place of 1 January. The result is not checked to stay in the month.
                AValue = SysUtils.EncodeDate(AYear, AMonth, (ushort)1);
                ushort dayOfTheWeek = DateUtils.DayOfTheWeek(AValue);
                int days = ((int)AWeekOfMonth - 1) * 7;
                days += (int)ADayOfWeek - 1;
                if (dayOfTheWeek >= 5 && dayOfTheWeek < 8)
                    days += 8 - (int)dayOfTheWeek;
                else
                    days -= (int)dayOfTheWeek - 1;
                AValue = AValue + (double)days;
            }
            return flag;
        }

        public static TDateTime RecodeYear([In] TDateTime AValue, [In] ushort AYear)
        {
            // Only the year changes: the other six fields go in as the leave-as-is sentinel.
            // RecodeYear on 29 February with a non-leap year fails to encode and throws.
            TDateTime dateTime = DateUtils.RecodeDateTime(AValue, AYear, (ushort)65535, (ushort)65535, (ushort)65535, (ushort)65535, (ushort)65535, (ushort)65535);
            return dateTime;
        }

        public static TDateTime RecodeMonth([In] TDateTime AValue, [In] ushort AMonth)
        {
            // Only the month changes; moving 31 January to month 2 gives 31 February, which fails
            // to encode and throws.
            TDateTime dateTime = DateUtils.RecodeDateTime(AValue, (ushort)65535, AMonth, (ushort)65535, (ushort)65535, (ushort)65535, (ushort)65535, (ushort)65535);
            return dateTime;
        }

        public static TDateTime RecodeDay([In] TDateTime AValue, [In] ushort ADay)
        {
            TDateTime dateTime = DateUtils.RecodeDateTime(AValue, (ushort)65535, (ushort)65535, ADay, (ushort)65535, (ushort)65535, (ushort)65535, (ushort)65535);
            return dateTime;
        }

        public static TDateTime RecodeHour([In] TDateTime AValue, [In] ushort AHour)
        {
            TDateTime dateTime = DateUtils.RecodeDateTime(AValue, (ushort)65535, (ushort)65535, (ushort)65535, AHour, (ushort)65535, (ushort)65535, (ushort)65535);
            return dateTime;
        }

        public static TDateTime RecodeMinute([In] TDateTime AValue, [In] ushort AMinute)
        {
            TDateTime dateTime = DateUtils.RecodeDateTime(AValue, (ushort)65535, (ushort)65535, (ushort)65535, (ushort)65535, AMinute, (ushort)65535, (ushort)65535);
            return dateTime;
        }

        public static TDateTime RecodeSecond([In] TDateTime AValue, [In] ushort ASecond)
        {
            TDateTime dateTime = DateUtils.RecodeDateTime(AValue, (ushort)65535, (ushort)65535, (ushort)65535, (ushort)65535, (ushort)65535, ASecond, (ushort)65535);
            return dateTime;
        }

        public static TDateTime RecodeMilliSecond([In] TDateTime AValue, [In] ushort AMilliSecond)
        {
            TDateTime dateTime = DateUtils.RecodeDateTime(AValue, (ushort)65535, (ushort)65535, (ushort)65535, (ushort)65535, (ushort)65535, (ushort)65535, AMilliSecond);
            return dateTime;
        }

        public static TDateTime RecodeDate([In] TDateTime AValue, [In] ushort AYear, [In] ushort AMonth, [In] ushort ADay)
        {
            // Replaces the three date fields and keeps the time of day.
            TDateTime dateTime = DateUtils.RecodeDateTime(AValue, AYear, AMonth, ADay, (ushort)65535, (ushort)65535, (ushort)65535, (ushort)65535);
            return dateTime;
        }

        public static TDateTime RecodeTime([In] TDateTime AValue, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond)
        {
            TDateTime dateTime = DateUtils.RecodeDateTime(AValue, (ushort)65535, (ushort)65535, (ushort)65535, AHour, AMinute, ASecond, AMilliSecond);
            return dateTime;
        }

        public static TDateTime RecodeDateTime([In] TDateTime AValue, [In] ushort AYear, [In] ushort AMonth, [In] ushort ADay, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond)
        {
            TDateTime AResult;
            if (!DateUtils.TryRecodeDateTime(AValue, AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond, out AResult))
                DateUtils.InvalidDateTimeError(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond, AValue);
            return AResult;
        }

        public static bool TryRecodeDateTime([In] TDateTime AValue, [In] ushort AYear, [In] ushort AMonth, [In] ushort ADay, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond, out TDateTime AResult)
        {
            ushort Year;
            ushort Month;
            ushort Day;
            ushort Hour;
            ushort Minute;
            ushort Second;
            ushort MilliSecond;
            // Decodes the source value into all seven fields, then overwrites each one the caller
            // gave as a value other than 65535.
            DateUtils.DecodeDateTime(AValue, out Year, out Month, out Day, out Hour, out Minute, out Second, out MilliSecond);
            if (AYear != (ushort)65535)
                Year = AYear;
            if (AMonth != (ushort)65535)
                Month = AMonth;
            if (ADay != (ushort)65535)
                Day = ADay;
            if (AHour != (ushort)65535)
                Hour = AHour;
            if (AMinute != (ushort)65535)
                Minute = AMinute;
            if (ASecond != (ushort)65535)
                Second = ASecond;
            if (AMilliSecond != (ushort)65535)
                MilliSecond = AMilliSecond;
            // The merged fields are encoded in one step, so an impossible combination fails as a
            // whole and the result is reported through the returned flag.
            bool flag = DateUtils.TryEncodeDateTime(Year, Month, Day, Hour, Minute, Second, MilliSecond, out AResult);
            return flag;
        }

        public static TValueRelationship CompareDateTime([In] TDateTime A, [In] TDateTime B)
        {
            double difference;
            // Values less than one millisecond apart compare as equal; otherwise the earlier value
            // yields MinValue and the later MaxValue. A NaN or infinite difference throws
            // OverflowException.
            if ((!double.IsNaN(difference = System.Math.Abs(A - B)) && !double.IsInfinity(difference) ? difference : throw new OverflowException()) < OneMillisecond)
                return (TValueRelationship)0;
            else if (A < B)
                return TValueRelationship.MinValue;
            else
                return TValueRelationship.MaxValue;
        }

        public static bool SameDateTime([In] TDateTime A, [In] TDateTime B)
        {
            double difference;
            // Same millisecond tolerance as CompareDateTime, returned as a flag.
            bool flag = (!double.IsNaN(difference = System.Math.Abs(A - B)) && !double.IsInfinity(difference) ? difference : throw new OverflowException()) < OneMillisecond;
            return flag;
        }

        public static TValueRelationship CompareDate([In] TDateTime A, [In] TDateTime B)
        {
            // Equal when both values fall on the same whole day; otherwise the raw values decide
            // the order.
            if (TDateTime.op_Trunc(A) == TDateTime.op_Trunc(B))
                return (TValueRelationship)0;
            else if (A < B)
                return (TValueRelationship)(sbyte)(-1);
            else
                return TValueRelationship.MaxValue;
        }

        public static bool SameDate([In] TDateTime A, [In] TDateTime B)
        {
            bool flag = TDateTime.op_Trunc(A) == TDateTime.op_Trunc(B);
            return flag;
        }

        public static TValueRelationship CompareTime([In] TDateTime A, [In] TDateTime B)
        {
            double difference;
            double distance;
            // Compares only the fractional parts, so the same clock time on different days is
            // equal within one millisecond. Each NaN or infinite intermediate throws
            // OverflowException.
            if ((!double.IsNaN(distance = System.Math.Abs(!double.IsNaN(difference = s.Frac((double)A) - s.Frac((double)B)) && !double.IsInfinity(difference) ? difference : throw new OverflowException())) && !double.IsInfinity(distance) ? distance : throw new OverflowException()) < OneMillisecond)
                return (TValueRelationship)0;
            else if (s.Frac((double)A) < s.Frac((double)B))
                return TValueRelationship.MinValue;
            else
                return TValueRelationship.MaxValue;
        }

        public static bool SameTime([In] TDateTime A, [In] TDateTime B)
        {
            double difference;
            // The time-of-day difference and its absolute value are each checked for NaN or
            // infinity before the millisecond test.
            double distance = System.Math.Abs(!double.IsNaN(difference = s.Frac((double)A) - s.Frac((double)B)) && !double.IsInfinity(difference) ? difference : throw new OverflowException());
            bool flag = (!double.IsNaN(distance) && !double.IsInfinity(distance) ? distance : throw new OverflowException()) < OneMillisecond;
            return flag;
        }

        public static ushort NthDayOfWeek([In] TDateTime AValue)
        {
            // Which occurrence of its weekday the date is in the month: days 1 to 7 give 1, day 8
            // gives 2, and day 29 gives 5.
            ushort day = (ushort)((int)DateUtils.DayOfTheMonth(AValue) - 1);
            int divisor = 7;
            ushort num1 = (ushort)((uint)day / (uint)divisor);
            int num2 = 1;
            ushort num3 = (ushort)((uint)num1 + (uint)num2);
            return num3;
        }

        public static void DecodeDayOfWeekInMonth([In] TDateTime AValue, out ushort AYear, out ushort AMonth, out ushort ANthDayOfWeek, out ushort ADayOfWeek)
        {
            ushort ADay = 0;
            AYear = 0;
            AMonth = 0;
            SysUtils.DecodeDate(AValue, ref AYear, ref AMonth, ref ADay);
            // Uses the same occurrence formula as NthDayOfWeek.
            int index = ((int)ADay - 1) / 7 + 1;
            ANthDayOfWeek = (ushort)index;
            TDateTime dateTime = AValue;
            // The weekday comes from DayOfTheWeek, so Monday is 1 and Sunday is 7.
            ushort num = DateUtils.DayOfTheWeek(dateTime);
            ADayOfWeek = num;
        }

        public static TDateTime EncodeDayOfWeekInMonth([In] ushort AYear, [In] ushort AMonth, [In] ushort ANthDayOfWeek, [In] ushort ADayOfWeek)
        {
            TDateTime AValue;
            // InvalidDayOfWeekInMonthError is called only when the encoding fails.
            if (!DateUtils.TryEncodeDayOfWeekInMonth(AYear, AMonth, ANthDayOfWeek, ADayOfWeek, out AValue))
                DateUtils.InvalidDayOfWeekInMonthError(AYear, AMonth, ANthDayOfWeek, ADayOfWeek);
            return AValue;
        }

        public static bool TryEncodeDayOfWeekInMonth([In] ushort AYear, [In] ushort AMonth, [In] ushort ANthDayOfWeek, [In] ushort ADayOfWeek, out TDateTime AValue)
        {
            // The weekday of the 1st locates the month's first occurrence of ADayOfWeek; each
            // further occurrence adds 7 days.
            ushort dayOfTheWeek = DateUtils.DayOfTheWeek(DateUtils.StartOfAMonth(AYear, AMonth));
            ushort day;
            // If the target weekday is on or after the 1st's weekday, the first occurrence falls
            // in the first seven days by plain difference; otherwise it wraps into the next week.
            // For a month starting on Wednesday (3), the second Monday (1) is 7 - 3 + 1 + 1 + 7 =
            // 13.
            if ((uint)dayOfTheWeek <= (uint)ADayOfWeek)
                day = (ushort)((int)ADayOfWeek - (int)dayOfTheWeek + 1 + 7 * ((int)ANthDayOfWeek - 1));
            else
                day = (ushort)(7 - (int)dayOfTheWeek + 1 + (int)ADayOfWeek + 7 * ((int)ANthDayOfWeek - 1));
            // An occurrence past the month's end, such as a fifth weekday that does not exist,
            // fails TryEncodeDate and returns false.
            bool flag = SysUtils.TryEncodeDate(AYear, AMonth, day, out AValue);
            return flag;
        }

        public static double DateTimeToJulianDate([In] TDateTime AValue)
        {
            ushort AYear = 0;
            ushort AMonth = 0;
            ushort ADay = 0;
            SysUtils.DecodeDate(AValue, ref AYear, ref AMonth, ref ADay);
            // Integer day count from the year, month and day using truncating division. For 1
            // January 2000, (1 - 14) / 12 is -1, and the four terms are 2483334 + 336 - 51 + 1 =
            // 2483620.
            int julianDay = 1461 * ((int)AYear + 4800 + ((int)AMonth - 14) / 12) / 4
                + 367 * ((int)AMonth - 2 - 12 * (((int)AMonth - 14) / 12)) / 12
                - 3 * (((int)AYear + 4900 + ((int)AMonth - 14) / 12) / 100) / 4
                + (int)ADay;
            double Value;
            // Subtracting 32075.5 moves the start of the day from noon to midnight, and the time
            // fraction is added back. 1 January 2000 at 00:00 gives 2451544.5.
            return !double.IsNaN(Value = (double)julianDay - 32075.5 + s.Frac((double)AValue)) && !double.IsInfinity(Value) ? Value : throw new OverflowException();
        }

        public static TDateTime JulianDateToDateTime([In] double AValue)
        {
            TDateTime ADateTime;
            // Throws an error formatted with AValue when the Julian date does not give a valid
            // calendar date.
            if (!DateUtils.TryJulianDateToDateTime(AValue, out ADateTime))
            {
                EConvertError.ConvertErrorFactory Code = EConvertError.ConvertErrorFactory.Instance;
                string format = s.LoadResStringFor(typeof(RTLConsts), string.Intern(StringDecryptor.DecryptString("", 295464982)));
                object[] p = new object[1];
                p[0] = (object)AValue;
                throw ExceptionHelper.CreateFmt(Code, format, p);
            }
            return ADateTime;
        }

        public static bool TryJulianDateToDateTime([In] double AValue, out TDateTime ADateTime)
        {
            // Inverts the day-count formula with truncating integer steps. For 2451544.5, l starts
            // at 2451544 + 68570 = 2520114, century is 68, yearOfCentury is 99, monthIndex is 11,
            // and the result is day 1, month 1, year 2000.
            int l = (int)(s.TruncToInt64(AValue) + 68570L);
            int century = 4 * l / 146097;
            l = l - (146097 * century + 3) / 4;
            int yearOfCentury = 4000 * (l + 1) / 1461001;
            l = l - 1461 * yearOfCentury / 4 + 31;
            int monthIndex = 80 * l / 2447;
            int day = l - 2447 * monthIndex / 80;
            // l becomes 1 only for monthIndex 11 or more, which turns those months into January
            // and February of the following year.
            l = monthIndex / 11;
            int month = monthIndex + 2 - 12 * l;
            int year = 100 * (century - 49) + yearOfCentury + l;
            bool flag = SysUtils.TryEncodeDate((ushort)year, (ushort)month, (ushort)day, out ADateTime);
            // The encoded date is midnight of the day that starts at noon of the Julian day;
            // adding the fraction and subtracting 0.5 restores the time. For 2451544.5: midnight +
            // 0.5 - 0.5 gives 1 January 2000 at 00:00.
            if (flag)
                ADateTime = ADateTime + s.Frac(AValue) - 0.5;
            return flag;
        }

        public static double DateTimeToModifiedJulianDate([In] TDateTime AValue)
        {
            // Shifts the Julian date by the offset: 2451544.5 becomes 51544.
            double modifiedJulianDate = (TDateTime)DateUtils.DateTimeToJulianDate(AValue) - DateUtils.ModifiedJulianOffset;
            return modifiedJulianDate;
        }

        public static TDateTime ModifiedJulianDateToDateTime([In] double AValue)
        {
            // Adds the offset back and uses the throwing Julian conversion, so an invalid input
            // raises its error.
            TDateTime date1 = DateUtils.JulianDateToDateTime((TDateTime)AValue + DateUtils.ModifiedJulianOffset);
            return date1;
        }

        public static bool TryModifiedJulianDateToDateTime([In] double AValue, out TDateTime ADateTime)
        {
            bool flag = DateUtils.TryJulianDateToDateTime((TDateTime)AValue + DateUtils.ModifiedJulianOffset, out ADateTime);
            return flag;
        }

        public static long DateTimeToUnix([In] TDateTime AValue)
        {
            double num2 = (double)AValue;
            // 25569 is the day value the code uses for the Unix epoch; the day difference times
            // 86400 gives seconds. Convert.ToInt64 rounds to the nearest whole number instead of
            // truncating, with halves going to the even neighbour.
            long aLargeInt = Convert.ToInt64((num2 - 25569.0) * 86400.0);
            return aLargeInt;
        }

        public static TDateTime UnixToDateTime([In] long AValue)
        {
            double seconds;
            double days;
            double Dividend = !double.IsNaN(seconds = (double)AValue) && !double.IsInfinity(seconds) ? seconds : throw new OverflowException();
            // Seconds are turned into days and shifted by the same 25569 offset, so 86400 becomes
            // 25570.0.
            TDateTime date = (TDateTime)(!double.IsNaN(days = Dividend / 86400.0 + 25569.0) && !double.IsInfinity(days) ? days : throw new OverflowException());
            return date;
        }

        internal static string FormatDatePart([In] ref BaseDateHolder holder, ushort baseValue, ushort value)
        {
            string text;
            // A real field value prints as its number. A 65535 field prints the decoded base value
            // when a base date was given, and a resource text when the base date is zero.
            if (value != (ushort)65535)
            {
                text = System.Convert.ToString((int)value);
            }
            else
            {
                if (holder.ABaseDate != (TDateTime)0)
                    text = System.Convert.ToString((int)baseValue);
                else
                    text = s.LoadResStringFor(typeof(RTLConsts), string.Intern(StringDecryptor.DecryptString("", 1416449640)));
            }
            return text;
        }

        public static void InvalidDateTimeError([In] ushort AYear, [In] ushort AMonth, [In] ushort ADay, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond, [In, DefaultParameterValue(0)] TDateTime ABaseDate)
        {
            ushort baseYear = 0;
            ushort baseMonth = 0;
            ushort baseDay = 0;
            ushort baseHour = 0;
            ushort baseMinute = 0;
            ushort baseSecond = 0;
            ushort baseMilliSecond = 0;
            BaseDateHolder holder = new BaseDateHolder();
            holder.ABaseDate = ABaseDate;
            // The base date is decoded into all seven fields so FormatDatePart can show the
            // original value of any field left as is.
            SysUtils.DecodeDate(holder.ABaseDate, ref baseYear, ref baseMonth, ref baseDay);
            SysUtils.DecodeTime(holder.ABaseDate, ref baseHour, ref baseMinute, ref baseSecond, ref baseMilliSecond);
            EConvertError.ConvertErrorFactory Code = EConvertError.ConvertErrorFactory.Instance;
            string format = s.LoadResStringFor(typeof(SysConst), string.Intern(StringDecryptor.DecryptString("", 1990853339)));
            object[] p = new object[1];
            // Builds year, month and day joined by DateSeparator, a space, hour, minute and second
            // joined by TimeSeparator, then DecimalSeparator and the milliseconds, all as one
            // argument for the message.
            string[] objArray1 = new string[13];
            objArray1[0] = DateUtils.FormatDatePart(ref holder, baseYear, AYear);
            objArray1[1] = SysUtils.DateSeparator;
            objArray1[2] = DateUtils.FormatDatePart(ref holder, baseMonth, AMonth);
            objArray1[3] = SysUtils.DateSeparator;
            objArray1[4] = DateUtils.FormatDatePart(ref holder, baseDay, ADay);
            objArray1[5] = " ";
            objArray1[6] = DateUtils.FormatDatePart(ref holder, baseHour, AHour);
            objArray1[7] = SysUtils.TimeSeparator;
            objArray1[8] = DateUtils.FormatDatePart(ref holder, baseMinute, AMinute);
            objArray1[9] = SysUtils.TimeSeparator;
            objArray1[10] = DateUtils.FormatDatePart(ref holder, baseSecond, ASecond);
            objArray1[11] = SysUtils.DecimalSeparator;
            objArray1[12] = DateUtils.FormatDatePart(ref holder, baseMilliSecond, AMilliSecond);
            p[0] = (object)string.Concat(objArray1);
            // Always throws, so callers that invoke this method never continue past it.
            throw ExceptionHelper.CreateFmt(Code, format, p);
        }

        public static void InvalidDateWeekError([In] ushort AYear, [In] ushort AWeekOfYear, [In] ushort ADayOfWeek)
        {
            EConvertError.ConvertErrorFactory Code = EConvertError.ConvertErrorFactory.Instance;
            string format = s.LoadResStringFor(typeof(RTLConsts), string.Intern(StringDecryptor.DecryptString("", 1685127794)));
            // The three raw inputs fill the format arguments in order: year, week of year and
            // weekday.
            object[] p = new object[3];
            p[0] = (object)AYear;
            p[1] = (object)AWeekOfYear;
            p[2] = (object)ADayOfWeek;
            throw ExceptionHelper.CreateFmt(Code, format, p);
        }

        public static void InvalidDateMonthWeekError([In] ushort AYear, [In] ushort AMonth, [In] ushort AWeekOfMonth, [In] ushort ADayOfWeek)
        {
            EConvertError.ConvertErrorFactory Code = EConvertError.ConvertErrorFactory.Instance;
            string format = s.LoadResStringFor(typeof(RTLConsts), string.Intern(StringDecryptor.DecryptString("", 1585146769)));
            // The four raw inputs fill the format arguments in order: year, month, week of month
            // and weekday.
            object[] p = new object[4];
            p[0] = (object)AYear;
            p[1] = (object)AMonth;
            p[2] = (object)AWeekOfMonth;
            p[3] = (object)ADayOfWeek;
            throw ExceptionHelper.CreateFmt(Code, format, p);
        }

        public static void DoNothing()
        {
        }
    }
}
