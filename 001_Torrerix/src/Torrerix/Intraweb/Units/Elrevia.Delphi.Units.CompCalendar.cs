/*
 * Holds an empty Register method beside a private nested class of eight static slots typed to
 * calendar callback, week-start, cell and calendar types, all at default values.
 */
namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class CompCalendar {
        public static void Register() {
        }
		/// <summary>
		/// Being private and nested, these slots can be reached only from code inside CompCalendar.
		/// </summary>
		private static class CalendarFields {
            private static TIWCalendarDateChange FIWCalendarDateChange;
            private static TIWCalendarGetDateInformation FIWCalendarGetDateInformation;
            private static CalendarWeekStarts FWeekStarts;
            private static TIWCalendarGetDayNames FIWCalendarGetDayNames;
            private static TIWCalendarGetMonthName FIWCalendarGetMonthName;
            private static CalendarCell CalendarCell_;
            private static CalendarCells CalendarCells_;
            private static Calendar Calendar_;
		}  

    }

}
