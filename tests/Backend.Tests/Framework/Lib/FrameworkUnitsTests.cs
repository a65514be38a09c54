using System.Globalization;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

namespace Backend.Tests.Framework.Lib
{
    /// <summary>
    /// 001's VCL units (date, text, number and finance helpers) called through their public calls.
    /// </summary>
    public class FrameworkUnitsTests
    {
        /// <summary>The end of a day given by year, month and day is 23:59:59.999 of that same day.</summary>
        [Fact]
        public void EndOfADay_IsTheLastMillisecondOfThatDay()
        {
            TDateTime LEnd = DateUtils.EndOfADay(2021, 3, 1);

            ushort LYear, LMonth, LDay, LHour, LMinute, LSecond, LMilliSecond;
            DateUtils.DecodeDateTime(LEnd, out LYear, out LMonth, out LDay, out LHour, out LMinute, out LSecond, out LMilliSecond);
            Assert.Equal(new ushort[] { 2021, 3, 1, 23, 59, 59, 999 },
                new ushort[] { LYear, LMonth, LDay, LHour, LMinute, LSecond, LMilliSecond });
        }

        /// <summary>Text wrapped at a column breaks its lines at the spaces between words.</summary>
        [Fact]
        public void WrapText_BreaksLinesAtSpaces()
        {
            string LWrapped = SysUtils.WrapText("the quick brown fox jumps", 10);

            Assert.Equal("the quick \nbrown fox \njumps", LWrapped);
        }

        /// <summary>
        /// Over very many periods the present value of a payment tends to the perpetuity value:
        /// -Payment/Rate when paid at the end of each period, -Payment*(1+Rate)/Rate at the start.
        /// </summary>
        [Fact]
        public void PresentValue_OverVeryManyPeriodsIsThePerpetuityValue()
        {
            double LEnd = Math.PresentValue(0.1, 1000, 100, 0, TPaymentTime.ptEndOfPeriod);
            double LStart = Math.PresentValue(0.1, 1000, 100, 0, TPaymentTime.ptStartOfPeriod);

            Assert.Equal(-1000d, LEnd, 6);
            Assert.Equal(-1100d, LStart, 6);
        }

        /// <summary>A number beyond the single-precision range is not read as a single: the try gives false and 0.</summary>
        [Fact]
        public void TryStrToFloat_SingleOutOfRangeGivesFalseAndZero()
        {
            float LPlain, LSettings, LProvider;
            TFormatSettings LFormat = new TFormatSettings { DecimalSeparator = ".", ThousandSeparator = "," };

            Assert.False(SysUtils.TryStrToFloat("1e39", out LPlain));
            Assert.False(SysUtils.TryStrToFloat("1e39", out LSettings, LFormat));
            Assert.False(SysUtils.TryStrToFloat("1e39", out LProvider, CultureInfo.InvariantCulture));
            Assert.Equal(0f, LPlain);
            Assert.Equal(0f, LSettings);
            Assert.Equal(0f, LProvider);
        }

        /// <summary>A date-time made from a whole Unix second count converts back to that same count.</summary>
        [Fact]
        public void DateTimeToUnix_GivesBackTheSecondsOfUnixToDateTime()
        {
            Assert.Equal(1600000002L, DateUtils.DateTimeToUnix(DateUtils.UnixToDateTime(1600000002)));
        }

        /// <summary>CompareStr compares by character code: a lower-case letter comes after every upper-case one.</summary>
        [Fact]
        public void CompareStr_ComparesByCharacterCode()
        {
            Assert.True(SysUtils.CompareStr("a", "B") > 0);
        }

        /// <summary>A number far beyond the currency range is not read as a currency: the try gives false.</summary>
        [Fact]
        public void TryFloatToCurr_FarOutOfRangeGivesFalse()
        {
            Currency LResult;

            Assert.False(SysUtils.TryFloatToCurr(1e30, out LResult));
        }

        /// <summary>The format "c" writes the short date and the long time.</summary>
        [Fact]
        public void DateTimeToString_FormatCIsShortDateAndLongTime()
        {
            string LResult = null;

            SysUtils.DateTimeToString(ref LResult, "c", new TDateTime(2020, 1, 2, 3, 4, 5, 0), CultureInfo.InvariantCulture);

            Assert.Equal("01/02/2020 03:04:05", LResult);
        }
    }
}
