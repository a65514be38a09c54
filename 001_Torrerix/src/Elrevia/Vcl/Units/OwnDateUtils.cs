/*
 * Raises the conversion errors for out-of-range date parts. Each method loads a format string from
 * the RTLConsts resources, boxes its ushort arguments into an object array in parameter order, and
 * throws what ExceptionHelper.CreateFmt builds for the EConvertError factory. Neither method
 * returns normally, because each one ends in a throw.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using s = Elrevia.Delphi.Units.System;

namespace Elrevia.Vcl.Units
{
    public sealed partial class DateUtils
    {
        public static void InvalidDateDayError([In] ushort AYear, [In] ushort ADayOfYear)
        {
            // Code names the exception class, EConvertError, that CreateFmt builds. The format
            // string and arguments only supply the message.
            EConvertError.ConvertErrorFactory Code = EConvertError.ConvertErrorFactory.Instance;
            string format = s.LoadResStringFor(typeof(RTLConsts), RTLConsts.SInvalidDateDay);
            object[] p = new object[2];
            p[0] = (object)AYear;
            p[1] = (object)ADayOfYear;
            throw ExceptionHelper.CreateFmt(Code, format, p);
        }

        public static void InvalidDayOfWeekInMonthError([In] ushort AYear, [In] ushort AMonth, [In] ushort ANthDayOfWeek, [In] ushort ADayOfWeek)
        {
            EConvertError.ConvertErrorFactory Code = EConvertError.ConvertErrorFactory.Instance;
            string format = s.LoadResStringFor(typeof(RTLConsts), RTLConsts.SInvalidDayOfWeekInMonth);
            // Four arguments go into the format, in this order: year, month, the nth-occurrence
            // number, then the weekday.
            object[] p = new object[4];
            p[0] = (object)AYear;
            p[1] = (object)AMonth;
            p[2] = (object)ANthDayOfWeek;
            p[3] = (object)ADayOfWeek;
            throw ExceptionHelper.CreateFmt(Code, format, p);
        }
    }
}
