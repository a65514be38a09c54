using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Elrevia.Delphi {
  /// <summary>
  /// Struct containing a date and time (the implementation provides accuracy down to milliseconds)
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)] public partial struct TDateTime : IFormattable, IComparable, IConvertible {
    private DateTime FValue;

    private static DateTime FMinValue;

    private static DateTime FMaxValue;

    static TDateTime() { 
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      FMinValue = new DateTime(100, 1, 1, 0, 0, 0, 0);
      FMaxValue = new DateTime(9999, 12, 31, 23, 59, 59, 999);
    }
    
    /// <summary>
    /// Constructor for a TDateTime
    /// </summary>
    /// <param name="AValue">value that should be converted to a TDateTime</param>
    public TDateTime([In] double AValue) {
      
      
      FValue = DateTime.FromOADate(AValue);
    }
    
    /// <summary>
    /// Constructor for a TDateTime
    /// </summary>
    /// <param name="ADays">number of days that should be stored in the time value</param>
    public TDateTime([In] int ADays) {
      
      
      FValue = DateTime.FromOADate(ADays);
    }
    
    /// <summary>
    /// Constructor for a TDateTime
    /// </summary>
    /// <param name="AYear">year value (between 1 and 9999)</param>
    /// <param name="AMonth">month value (between 1 and 12)</param>
    /// <param name="ADay">day value (depends on month value)</param>
    /// <param name="AHour">hour value (between 0 and 23)</param>
    /// <param name="AMinute">minute value (between 0 and 59)</param>
    /// <param name="ASecond">second value (between 0 and 59)</param>
    /// <param name="AMilliSecond">millisecond value (between 0 and 999)</param>
    public TDateTime([In] int AYear, [In] int AMonth, [In] int ADay, [In] int AHour, [In]
        int AMinute, [In] int ASecond, [In] int AMilliSecond) {
      
      
      
      
      
      
      
      
      FValue = new DateTime(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond);
    }
    
    /// <summary>
    /// Returns the string representation of the value
    /// </summary>
    public override string ToString() {
      
      string Result;
      
      
      Result = FValue.ToString();
      return Result;
    }
    
    /// <summary>
    /// Parses a string value as a date/time value
    /// </summary>
    /// <param name="AValue">string containing a textual date/time value (e.g. "May 8, 1993 12:14:32")</param>
    public static TDateTime Parse([In] string AValue) {
      
      TDateTime Result;

      
      
      Result.FValue = DateTime.Parse(AValue);
      return Result;
    }
    
    /// <summary>
    /// Parses a string value as a date/time value (using a format provider for localized date/time values)
    /// </summary>
    public static TDateTime Parse([In] string AValue, IFormatProvider AProvider) {
      
      TDateTime Result;

      
      
      Result.FValue = DateTime.Parse(AValue, AProvider);
      return Result;
    }
    
    /// <summary>
    /// Parses a string value as a date/time value (using additional parsing flags)
    /// </summary>
    /// <param name="AValue">string containing a textual date/time value (e.g. "May 8, 1993 12:14:32")</param>
    /// <param name="AProvider">format provider for localized date/time values</param>
    /// <param name="AStyle">flags that determine how the string is to be parsed</param>
    public static TDateTime Parse([In] string AValue, IFormatProvider AProvider, DateTimeStyles
        AStyle) {
      
      TDateTime Result;

      
      
      
      Result.FValue = DateTime.Parse(AValue, AProvider, AStyle);
      return Result;
    }
    
    /// <summary>
    /// Returns the year value of the TDateTime value
    /// </summary>
    public int Year() {
      
      int Result;

      
      
      Result = FValue.Year;
      return Result;
    }
    
    /// <summary>
    /// Returns the month value of the TDateTime value
    /// </summary>
    public int Month() {
      
      int Result;

      
      
      Result = FValue.Month;
      return Result;
    }
    
    /// <summary>
    /// Returns the day value of the TDateTime value
    /// </summary>
    public int Day() {
      
      int Result;
      
      
      Result = FValue.Day;
      return Result;
    }
    
    /// <summary>
    /// Returns the hour value of the TDateTime value
    /// </summary>
    public int Hour() {
      
      int Result;

      
      
      Result = FValue.Hour;
      return Result;
    }
    
    /// <summary>
    /// Returns the minute value of the TDateTime value
    /// </summary>
    public int Minute() {
      
      int Result;

      
      
      Result = FValue.Minute;
      return Result;
    }
    
    /// <summary>
    /// Returns the second value of the TDateTime value
    /// </summary>
    public int Second() {
      
      int Result;

      
      
      Result = FValue.Second;
      return Result;
    }
    
    /// <summary>
    /// Returns the millisecond value of the TDateTime value
    /// </summary>
    public int MilliSecond() {
      
      int Result;

      
      
      Result = FValue.Millisecond;
      return Result;
    }
    
    /// <summary>
    /// Returns the day of the year of the TDateTime value
    /// </summary>
    public int DayOfYear() {
      
      int Result;
      
      
      Result = FValue.DayOfYear;
      return Result;
    }
    
    /// <summary>
    /// Returns the time component of the TDateTime value
    /// </summary>
    public TDateTime Time() {
      
      TDateTime Result;
      
      int H = FValue.Hour;
      if ((uint)H > 65535) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      int M = FValue.Minute;
      if ((uint)M > 65535) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      int S = FValue.Second;
      if ((uint)S > 65535) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      int N = FValue.Millisecond;
      if ((uint)N > 65535) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      Result = EncodeTime((ushort)H, (ushort)M, (ushort)S, (ushort)N);
      return Result;
    }
    
    /// <summary>
    /// Returns the date component of the TDateTime value
    /// </summary>
    public TDateTime Date() {
      
      TDateTime Result;

      
      
      Result.FValue = FValue.Date;
      return Result;
    }
    
    /// <summary>
    /// Returns true if AYear is a leap year, false otherwise
    /// </summary>
    /// <param name="AYear">year to test for leap year existence</param>
    public static bool IsLeapYear(ushort AYear) {
      
      bool Result;

      
      
      Result = DateTime.IsLeapYear(AYear);
      return Result;
    }
    
    /// <summary>
    /// Returns the number of days in the specified month of the specified year
    /// </summary>
    /// <param name="AYear">Year of the month</param>
    /// <param name="AMonth">Month to count the days of</param>
    public static ushort DaysInMonth(ushort AYear, ushort AMonth) {
      
      ushort Result;

      
      int T;
      
      T = DateTime.DaysInMonth(AYear, AMonth);
      if ((uint)T > 65535) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      Result = (ushort)T;
      return Result;
    }
    
    /// <summary>
    /// Returns the (local) date and time on the system
    /// </summary>
    public static TDateTime Now() {
      
      TDateTime Result;

      
      
      Result.FValue = DateTime.Now;
      return Result;
    }
    
    /// <summary>
    /// Returns the date component of the (local) date and time on the system
    /// </summary>
    public static TDateTime TheDate() {

      TDateTime Result;

      
      
      Result = TDateTime.Now().Date();
      return Result;
    }
    
    /// <summary>
    /// Returns the time component of the (local) date and time on the system
    /// </summary>
    public static TDateTime TheTime() {

      TDateTime Result;

      
      
      Result = TDateTime.Now().Time();
      return Result;
    }
    
    /// <summary>
    /// Returns the year component of the (local) date and time on the system
    /// </summary>
    public static ushort TheYear() {

      ushort Result;

      
      
      
      TDateTime T = TDateTime.Now();

      
      int Y = T.Year();

      
      if ((uint)Y > 65535) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      Result = (ushort)Y;
      return Result;
    }
    
    /// <summary>
    /// Decodes the components of a TDateTime value into separate variables for the date and time
    /// components
    /// </summary>
    /// <param name="AValue">Time value to decode</param>
    /// <param name="AYear">Year component</param>
    /// <param name="AMonth">Month component</param>
    /// <param name="ADay">Day component</param>
    public static void DecodeDate([In] TDateTime AValue, out ushort AYear, out ushort AMonth,
        out ushort ADay) {
      
      
      
      ushort W;



      DecodeDate(AValue, out AYear, out AMonth, out ADay, out W);
    }
    
    /// <summary>
    /// Decodes the components of a TDateTime value into separate variables for the date and time
    /// components
    /// </summary>
    /// <param name="AValue">Time value to decode</param>
    /// <param name="AYear">Year component</param>
    /// <param name="AMonth">Month component</param>
    /// <param name="ADay">Day component</param>
    /// <param name="ADOW">Day of week component</param>
    public static bool DecodeDate([In] TDateTime AValue, out ushort AYear, out ushort AMonth,
        out ushort ADay, out ushort ADOW) {
      
      bool Result;
      
      int Y = AValue.Year();
      if ((uint)Y > 65535) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      AYear = (ushort)Y;
      if (AYear >= 100 && AYear <= 9999) {
        int M = AValue.Month();
        if ((uint)M > 65535) {
          throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
        }
        AMonth = (ushort)M;
        int D = AValue.Day();
        if ((uint)D > 65535) {
          throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
        }
        ADay = (ushort)D;
        int W = AValue.DayOfWeek();
        if ((uint)W > 65535) {
          throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
        }
        ADOW = (ushort)W;
        Result = IsLeapYear(AYear);
      } else {
        AYear = 0;
        AMonth = 0;
        ADay = 0;
        ADOW = 0;
        Result = false;
      }
      return Result;
    }
    
    /// <summary>
    /// Decodes the components of a TDateTime value into separate variables for the date and time
    /// components
    /// </summary>
    /// <param name="AValue">Time value to decode</param>
    /// <param name="AHour">Hour component</param>
    /// <param name="AMinute">Minute component</param>
    /// <param name="ASecond">Second component</param>
    /// <param name="AMilliSecond">Millisecond component</param>
    public static void DecodeTime([In] TDateTime AValue, out ushort AHour, out ushort
        AMinute, out ushort ASecond, out ushort AMilliSecond) {

      int H = AValue.Hour();
      if ((uint)H > 65535) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      AHour = (ushort)H;
      int M = AValue.Minute();
      if ((uint)M > 65535) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      AMinute = (ushort)M;
      int S = AValue.Second();
      if ((uint)S > 65535) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      ASecond = (ushort)S;
      int N = AValue.MilliSecond();
      if ((uint)N > 65535) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      AMilliSecond = (ushort)N;
    }
    
    /// <summary>
    /// Decodes the components of a TDateTime value into separate variables for the date and time
    /// components
    /// </summary>
    /// <param name="AValue">Time value to decode</param>
    /// <param name="AYear">Year component</param>
    /// <param name="AMonth">Month component</param>
    /// <param name="ADay">Day component</param>
    /// <param name="AHour">Hour component</param>
    /// <param name="AMinute">Minute component</param>
    /// <param name="ASecond">Second component</param>
    /// <param name="AMilliSecond">Millisecond component</param>
    public static void DecodeDateTime([In] TDateTime AValue, out ushort AYear, out ushort
        AMonth, out ushort ADay, out ushort AHour, out ushort AMinute, out ushort ASecond,
        out ushort AMilliSecond) {

      
      
      
      
      
      DecodeDate(AValue, out AYear, out AMonth, out ADay);

      
      
      DecodeTime(AValue, out AHour, out AMinute, out ASecond, out AMilliSecond);
    }
    
    /// <summary>
    /// Encodes the specified date components into a TDateTime value
    /// </summary>
    /// <param name="AYear">Year component</param>
    /// <param name="AMonth">Month component</param>
    /// <param name="ADay">Day component</param>
    public static TDateTime EncodeDate(ushort AYear, ushort AMonth, ushort ADay) {
      
      TDateTime Result;

      
      
      
      
      if (!TryEncodeDate(AYear, AMonth, ADay, out Result)) {
        Elrevia.Delphi.Units.System.ConvertError(Elrevia.Delphi.Units.System.LoadResStringFor(
            typeof(Elrevia.Delphi.Units.System), "EncodeDate_Err"));
      }
      return Result;
    }
    
    /// <summary>
    /// Encodes the specified time components into a TDateTime value
    /// </summary>
    /// <param name="AHour">Hour component</param>
    /// <param name="AMinute">Minute component</param>
    /// <param name="ASecond">Second component</param>
    /// <param name="AMilliSecond">Millisecond component</param>
    public static TDateTime EncodeTime(ushort AHour, ushort AMinute, ushort ASecond,
        ushort AMilliSecond) {
      
      TDateTime Result;

      
      
      
      
      
      
      if (!TryEncodeTime(AHour, AMinute, ASecond, AMilliSecond, out Result)) {
        Elrevia.Delphi.Units.System.ConvertError(Elrevia.Delphi.Units.System.LoadResStringFor(
            typeof(Elrevia.Delphi.Units.System), "EncodeTime_Err"));
      }
      return Result;
    }
    
    /// <summary>
    /// Encodes the specified date and time components into a TDateTime value
    /// </summary>
    /// <param name="AYear">Year component</param>
    /// <param name="AMonth">Month component</param>
    /// <param name="ADay">Day component</param>
    /// <param name="AHour">Hour component</param>
    /// <param name="AMinute">Minute component</param>
    /// <param name="ASecond">Second component</param>
    /// <param name="AMilliSecond">Millisecond component</param>
    public static TDateTime EncodeDateTime([In] ushort AYear, [In] ushort AMonth, [In]
        ushort ADay, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In]
        ushort AMilliSecond) {
      
      TDateTime Result;

      
      
      
      
      
      
      
      
      if (!TryEncodeDateTime(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond, out
          Result)) {
        Elrevia.Delphi.Units.System.ConvertError(Elrevia.Delphi.Units.System.LoadResStringFor(
            typeof(Elrevia.Delphi.Units.System), "EncodeDateTime_Err"));
      }
      return Result;
    }
    
    /// <summary>
    /// Tries to encodes the specified date components into a TDateTime value
    /// </summary>
    /// <param name="AYear">Year component</param>
    /// <param name="AMonth">Month component</param>
    /// <param name="ADay">Day component</param>
    /// <param name="ADate">Resulting value</param>
    public static bool TryEncodeDate(ushort AYear, ushort AMonth, ushort ADay, out
        TDateTime ADate) {
      
      bool Result;
      
      Result = TryEncodeDateTime(AYear, AMonth, ADay, 0, 0, 0, 0, out ADate);
      return Result;
    }
    
    /// <summary>
    /// Tries to encodes the specified time components into a TDateTime value
    /// </summary>
    public static bool TryEncodeTime(ushort AHour, ushort AMinute, ushort ASecond,
        ushort AMilliSecond, out TDateTime ATime) {
      
      bool Result;
      
      
      Result = TryEncodeDateTime(1899, 12, 30, AHour, AMinute, ASecond, AMilliSecond, out ATime);
      return Result;
    }
    
    /// <summary>
    /// Tries to encode the specified date and time components into a TDateTime value
    /// </summary>
    /// <param name="AYear">Year component</param>
    /// <param name="AMonth">Month component</param>
    /// <param name="ADay">Day component</param>
    /// <param name="AHour">Hour component</param>
    /// <param name="AMinute">Minute component</param>
    /// <param name="ASecond">Second component</param>
    /// <param name="AMilliSecond">Millisecond component</param>
    /// <param name="AValue">Resulting value</param>
    public static bool TryEncodeDateTime([In] ushort AYear, [In] ushort AMonth, [In] ushort
        ADay, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond,
        out TDateTime AValue) {
      
      bool Result = AYear >= 100 && AYear <= 9999 && AMonth >= 1 && AMonth <= 12 && ADay >= 1 &&
          ADay <= DaysInMonth(AYear, AMonth) && AHour <= 23 && AMinute <= 59 && ASecond <= 59 &&
          AMilliSecond <= 999;
      if (Result) {
        AValue.FValue = new DateTime(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond);
      } else {
        AValue = new TDateTime();
      }
      return Result;
    }
    
    /// <summary>
    /// Substitutes new date components in the TDateTime value
    /// </summary>
    /// <param name="AYear">Year component</param>
    /// <param name="AMonth">Month component</param>
    /// <param name="ADay">Day component</param>
    /// <returns>Returns a TDateTime constructed from the actual date/time value this method is called upon, but with the specified date substituted for the original date.<br/></returns>
    public TDateTime ReplaceDate(ushort AYear, ushort AMonth, ushort ADay) {
      
      TDateTime Result;
      
      ushort H, M, S, N;
      DecodeTime(this, out H, out M, out S, out N);
      Result = EncodeDateTime(AYear, AMonth, ADay, H, M, S, N);
      return Result;
    }
    
    /// <summary>
    /// Substitutes new date components in the TDateTime value
    /// </summary>
    /// <param name="ADate">Date to substitute in the date/time value this method is applied to</param>
    public TDateTime ReplaceDate([In] TDateTime ADate) {
      
      TDateTime Result;
      
      
      
      ushort Y, M, D;
      DecodeDate(ADate, out Y, out M, out D);
      Result = ReplaceDate(Y, M, D);
      return Result;
    }
    
    /// <summary>
    /// Substitutes new time components in the TDateTime value
    /// </summary>
    /// <param name="AHour">Hour component</param>
    /// <param name="AMinute">Minute component</param>
    /// <param name="ASecond">Second component</param>
    /// <param name="AMilliSecond">Millisecond component</param>
    /// <returns>Returns a TDateTime constructed from the actual date/time value this method is called upon, but with the specified time substituted for the original time.<br/></returns>
    public TDateTime ReplaceTime(ushort AHour, ushort AMinute, ushort ASecond,
        ushort AMilliSecond) {
      
      TDateTime Result;
      
      ushort Y, M, D;
      DecodeDate(this, out Y, out M, out D);
      Result = EncodeDateTime(Y, M, D, AHour, AMinute, ASecond, AMilliSecond);
      return Result;
    }
    
    /// <summary>
    /// Substitutes new time components in the TDateTime value
    /// </summary>
    public TDateTime ReplaceTime([In] TDateTime ATime) {
      
      TDateTime Result;
      
      
      
      ushort H, M, S, N;
      DecodeTime(ATime, out H, out M, out S, out N);
      Result = ReplaceTime(H, M, S, N);
      return Result;
    }
    
    /// <summary>
    /// Adds a number of months to the TDateTime value
    /// </summary>
    /// <param name="AMonths">Number of months to add</param>
    /// <returns>Returns a TDateTime where the specified number of months is added to the original value<br/></returns>
    public TDateTime AddMonth([DefaultParameterValue(1)] int AMonths) {
      
      TDateTime Result;

      
      
      Result.FValue = FValue.AddMonths(AMonths);
      return Result;
    }
    
    /// <summary>
    /// Returns the minimum value of a TDateTime
    /// </summary>
    public static TDateTime MinValue() {
      
      TDateTime Result;

      
      
      Result.FValue = FMinValue;
      return Result;
    }
    
    /// <summary>
    /// Returns the maximum value of a TDateTime
    /// </summary>
    public static TDateTime MaxValue() {
      
      TDateTime Result;

      
      
      Result.FValue = FMaxValue;
      return Result;
    }
    
    /// <summary>
    /// Returns a new TDateTime on the base of aValue
    /// </summary>
    /// <param name="AValue">Value from which a new TDateTime should be returned</param>
    public static TDateTime FromOADate([In] double AValue) {
      
      TDateTime Result;

      
      
      Result.FValue = DateTime.FromOADate(AValue);
      return Result;
    }
    
    /// <summary>
    /// Converts the TDateTime to a floating point value
    /// </summary>
    public double ToOADate() {
      
      double Result;

      
      
      Result = FValue.ToOADate();
      return Result;
    }
    
    /// <summary>
    /// Constructs a TDateTime value from an array of bytes
    /// </summary>
    /// <param name="AValue">Array to construct from</param>
    /// <returns>Returns a new TDateTime value constructed from elements in an array<br/></returns>
    public static TDateTime FromBytes([In] byte[] AValue) {
      
      TDateTime Result;
      
      Result = FromOADate(BitConverter.ToDouble(AValue, 0));
      return Result;
    }
    
    /// <summary>
    /// Converts a TDateTime value to an array of bytes
    /// </summary>
    /// <param name="AValue">Value to convert into an array<br/></param>
    /// <returns>Returns a byte array with the values from a TDateTime value</returns>
    public static byte[] ToBytes([In] TDateTime AValue) {

      byte[] Result;

      
      
      
      Result = BitConverter.GetBytes(AValue.ToOADate());
      return Result;
    }
    
    /// <summary>
    /// Rounds the TDateTime to a simple integer discarding the time component
    /// </summary>
    /// <param name="AValue">TDateTime to truncate</param>
    /// <returns>Returns the integer part of a TDateTime, truncated<br/></returns>
    [SpecialName] public static long op_Trunc([In] TDateTime AValue) {
      
      return Elrevia.Delphi.Units.System.TruncToInt64(AValue.ToOADate());
    }
    
    /// <summary>
    /// Rounds the TDateTime to an simple integer considering the time component
    /// </summary>
    /// <param name="AValue">TDateTime to round to an simple integer</param>
    /// <returns>Returns the integer part of a TDateTime, rounded<br/></returns>
    [SpecialName] public static long op_Round([In] TDateTime AValue) {
      
      return checked((long)Math.Round(AValue.ToOADate()));
    }
    
    /// <summary>
    /// Negative prefix operator overload (negates the numeric value)
    /// </summary>
    public static double operator -([In] TDateTime AValue) {

      double V = -AValue.ToOADate();
      if (double.IsNaN(V) || double.IsInfinity(V)) {
        throw new OverflowException();
      }
      return V;
    }
    
    /// <summary>
    /// Positive prefix operator overload
    /// </summary>
    public static double operator +([In] TDateTime AValue) {
      
      return AValue.ToOADate();
    }
    
    /// <summary>
    /// Adition operator overload (addes the simple numeric values)
    /// </summary>
    public static double operator +([In] TDateTime Left, [In] TDateTime Right) {

      double V = Left.ToOADate() + Right.ToOADate();
      if (double.IsNaN(V) || double.IsInfinity(V)) {
        throw new OverflowException();
      }
      return V;
    }
    
    /// <summary>
    /// Adition operator overload (addes the numeric value in days to the TDateTime)
    /// </summary>
    public static TDateTime operator +([In] TDateTime Left, [In] double Right) {
      
      TDateTime Result;

      
      
      Result.FValue = Left.FValue + TimeSpan.FromDays(Right);
      return Result;
    }
    
    /// <summary>
    /// Adition operator overload (addes a TimeSpan to the TDateTime)
    /// </summary>
    public static TDateTime operator +([In] TDateTime Left, [In] TimeSpan Right) {
      
      TDateTime Result;
      
      
      Result.FValue = Left.FValue + Right;
      return Result;
    }
    
    /// <summary>
    /// Subtraction operator overload (subtracts the simple numeric values)
    /// </summary>
    /// <param name="Left">Left operand</param>
    /// <param name="Right">Right operand</param>
    public static double operator -([In] TDateTime Left, [In] TDateTime Right) {

      double V = Left.ToOADate() - Right.ToOADate();
      if (double.IsNaN(V) || double.IsInfinity(V)) {
        throw new OverflowException();
      }
      return V;
    }
    
    /// <summary>
    /// Subtraction operator overload (subtracts the number of days from the TDateTime)
    /// </summary>
    public static TDateTime operator -([In] TDateTime Left, [In] double Right) {
      
      TDateTime Result;
      
      
      Result.FValue = Left.FValue - TimeSpan.FromDays(Right);
      return Result;
    }
    
    /// <summary>
    /// Subtraction operator overload (subtracts a TimeSpan from the TDateTime)
    /// </summary>
    /// <param name="Left">Left operand</param>
    /// <param name="Right">Right operand</param>
    public static TDateTime operator -([In] TDateTime Left, [In] TimeSpan Right) {
      
      TDateTime Result;

      
      
      Result.FValue = Left.FValue - Right;
      return Result;
    }
    
    /// <summary>
    /// Multiplication operator overload (multiplies the value with another TDateTime value)
    /// </summary>
    public static double operator *([In] TDateTime Left, [In] TDateTime Right) {

      double V = Left.ToOADate() * Right.ToOADate();
      if (double.IsNaN(V) || double.IsInfinity(V)) {
        throw new OverflowException();
      }
      return V;
    }
    
    /// <summary>
    /// Multiplication operator overload (multiplies the value with a double value)
    /// </summary>
    public static double operator *([In] TDateTime Left, [In] double Right) {

      double V = Left.ToOADate() * Right;
      if (double.IsNaN(V) || double.IsInfinity(V)) {
        throw new OverflowException();
      }
      return V;
    }
    
    /// <summary>
    /// Division operator overload (divides with another TDateTime value)
    /// </summary>
    public static double operator /([In] TDateTime Left, [In] TDateTime Right) {

      double V = Left.ToOADate() / Right.ToOADate();
      if (double.IsNaN(V) || double.IsInfinity(V)) {
        throw new OverflowException();
      }
      return V;
    }
    
    /// <summary>
    /// Division operator overload (divides by a double value)
    /// </summary>
    public static double operator /([In] TDateTime Left, [In] double Right) {

      double V = Left.ToOADate() / Right;
      if (double.IsNaN(V) || double.IsInfinity(V)) {
        throw new OverflowException();
      }
      return V;
    }
    
    /// <summary>
    /// Equals operator overload
    /// </summary>
    /// <param name="Left">Left operand</param>
    /// <param name="Right">Right operand</param>
    public static bool operator ==([In] TDateTime Left, [In] TDateTime Right) {
      
      bool Result;

      
      
      Result = Left.FValue == Right.FValue;
      return Result;
    }
    
    /// <summary>
    /// Not-equals operator overload
    /// </summary>
    /// <param name="Left">Left operand</param>
    /// <param name="Right">Right operand</param>
    public static bool operator !=([In] TDateTime Left, [In] TDateTime Right) {
      
      bool Result;

      
      
      Result = Left.FValue != Right.FValue;
      return Result;
    }
    
    /// <summary>
    /// Smaller-than operator overload
    /// </summary>
    /// <param name="Left">Left operand</param>
    /// <param name="Right">Right operand</param>
    public static bool operator <([In] TDateTime Left, [In] TDateTime Right) {
      
      bool Result;

      
      
      Result = Left.FValue < Right.FValue;
      return Result;
    }
    
    /// <summary>
    /// Smaller or equals operator overload
    /// </summary>
    /// <param name="Left">Left operand</param>
    /// <param name="Right">Right operand</param>
    public static bool operator <=([In] TDateTime Left, [In] TDateTime Right) {
      
      bool Result;

      
      
      Result = Left.FValue <= Right.FValue;
      return Result;
    }
    
    /// <summary>
    /// Greater-than operator overload
    /// </summary>
    /// <param name="Left">Left operand</param>
    /// <param name="Right">Right operand</param>
    public static bool operator >([In] TDateTime Left, [In] TDateTime Right) {
      
      bool Result;

      
      
      Result = Left.FValue > Right.FValue;
      return Result;
    }
    
    /// <summary>
    /// Greater or equals operator overload
    /// </summary>
    /// <param name="Left">Left operand</param>
    /// <param name="Right">Right operand</param>
    public static bool operator >=([In] TDateTime Left, [In] TDateTime Right) {
      
      bool Result;

      
      
      Result = Left.FValue >= Right.FValue;
      return Result;
    }
    
    /// <summary>
    /// Sets the TDateTime value to a number of days
    /// </summary>
    /// <param name="AValue">Number of days</param>
    /// <returns>Returns a new TDateTime object constructed on the base of the passed parameter<br/></returns>
    public static implicit operator TDateTime([In] int AValue) {
      
      return FromOADate(AValue);
    }
    
    /// <summary>
    /// Sets the TDateTime value from an Int64 number of days
    /// </summary>
    /// <param name="AValue">Number of days</param>
    /// <returns>Returns a new TDateTime object constructed on the base of the passed parameter<br/></returns>
    public static implicit operator TDateTime([In] long AValue) {
      
      TDateTime Result;

      
      double T = (double)AValue;
      Result = FromOADate(T);
      return Result;
    }
    
    /// <summary>
    /// Sets the TDateTime value to a Double basis value
    /// </summary>
    /// <param name="AValue">Basis value</param>
    /// <returns>Returns a new TDateTime object constructed on the base of the passed parameter<br/></returns>
    public static implicit operator TDateTime([In] double AValue) {
      
      return FromOADate(AValue);
    }
    
    /// <summary>
    /// Gets the Double basis from the TDateTime
    /// </summary>
    public static implicit operator double([In] TDateTime AValue) {
      
      return AValue.ToOADate();
    }
    
    /// <summary>
    /// Sets the TDateTime value to a System.DateTime basis value
    /// </summary>
    /// <param name="aValue">Basis value</param>
    /// <returns>returns a new TDateTime object built on the basis of the aValue parameter<br/></returns>
    public static implicit operator TDateTime([In] System.DateTime aValue) {
      
      TDateTime Result;

      
      
      Result.FValue = aValue;
      return Result;
    }
    
    /// <summary>
    /// Gets the System.DateTime basis of the TDateTime value
    /// </summary>
    public static implicit operator System.DateTime([In] TDateTime AValue) {
      
      System.DateTime Result;

      
      
      Result = AValue.FValue;
      return Result;
    }
    
    /// <summary>
    /// Various To-String methods overload
    /// </summary>
    public string ToString(string AFormat, IFormatProvider AProvider) {
      
      string Result;
      
      Result = FValue.ToString(AFormat, AProvider);
      return Result;
    }
    
    /// <summary>
    /// Compares this instance with a specified object and returns an indication
    /// of their relative values
    /// </summary>
    /// <param name="AValue">An object to compare, or null</param>
    /// <returns>
    /// A signed number indicating the relative values of this instance and value.
    /// </returns>
    public int CompareTo(object AValue) {
      
      int Result;
      
      if (AValue is TDateTime) {
        Result = FValue.CompareTo((object)((TDateTime)AValue).FValue);
      } else if (AValue is DateTime) {
        Result = FValue.CompareTo(AValue);
      } else {
        try {
          try {
            Result = FValue.CompareTo((object)System.Convert.ToDateTime(AValue));
          } catch (Exception E) {
            Elrevia.Delphi.Units.System.LastException2 = E is RuntimeWrappedException ?
                ((RuntimeWrappedException)E).WrappedException : E;
            Result = FValue.CompareTo((object)DateTime.FromOADate(System.Convert.ToDouble(AValue)));
            Elrevia.Delphi.Units.System.LastException2 = null;
          }
        } catch (Exception AError) {
          Elrevia.Delphi.Units.System.LastException2 = AError is RuntimeWrappedException ?
              ((RuntimeWrappedException)AError).WrappedException : AError;
          Elrevia.Delphi.Units.System.ConvertError(Elrevia.Delphi.Units.System.LoadResStringFor(
              typeof(Elrevia.Delphi.Units.System), "DateTimeCompare_Err"));
          Result = 0;
          Elrevia.Delphi.Units.System.LastException2 = null;
        }
      }
      return Result;
    }
    
    /// <summary>
    /// Returns the type code of the TDateTime
    /// </summary>
    public System.TypeCode GetTypeCode() {
      
      return System.TypeCode.Object;
    }
    
    /// <summary>
    /// Converts the value of the current TDateTime object to a 16-bit signed integer.
    /// </summary>
    /// <param name="AProvider">An object that supplies culture-specific formatting information.</param>
    /// <returns>
    /// A 16-bit signed integer equivalent to the value of the current TDateTime object.
    /// </returns>
    public short ToInt16(IFormatProvider AProvider) {
      
      short Result;
      
      
      long T = Elrevia.Delphi.Units.System.TruncToInt64(ToOADate());
      if ((ulong)(T + 32768) > 65535) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      Result = (short)T;
      return Result;
    }
    
    /// <summary>
    /// Converts the value of the current TDateTime object to a 32-bit signed integer.
    /// </summary>
    public int ToInt32(IFormatProvider AProvider) {
      
      int Result;
      
      
      long T = Elrevia.Delphi.Units.System.TruncToInt64(ToOADate());
      if ((ulong)(T + 2147483648) > 4294967295) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      Result = (int)T;
      return Result;
    }
    
    public float ToSingle(IFormatProvider AProvider) {
      
      float Result;

      float V = (float)ToOADate();
      if (float.IsNaN(V) || float.IsInfinity(V)) {
        throw new OverflowException();
      }
      Result = V;
      return Result;
    }
    
    public double ToDouble(IFormatProvider AProvider) {
      
      return ToOADate();
    }
    
    public DateTime ToDateTime(IFormatProvider AProvider) {
      
      return (DateTime)this;
    }
    
    public bool ToBoolean(IFormatProvider AProvider) {
      
      bool Result;
      
      Result = ToOADate() != 0;
      return Result;
    }
    
    public decimal ToDecimal(IFormatProvider AProvider) {
      
      decimal Result;

      
      
      Result = System.Convert.ToDecimal(ToOADate());
      return Result;
    }
    
    /// <summary>
    /// Converts the value of the current TDateTime object to an 8-bit signed integer.
    /// </summary>
    public sbyte ToSByte(IFormatProvider AProvider) {
      
      sbyte Result;

      
      
      long T = Elrevia.Delphi.Units.System.TruncToInt64(ToOADate());
      if ((ulong)(T + 128) > 255) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      Result = (sbyte)T;
      return Result;
    }
    
    /// <summary>
    /// Converts the value of the current TDateTime object to an 8-bit unsigned integer.
    /// </summary>
    public byte ToByte(IFormatProvider AProvider) {
      
      byte Result;

      
      
      long T = Elrevia.Delphi.Units.System.TruncToInt64(ToOADate());
      if ((ulong)T > 255) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      Result = (byte)T;
      return Result;
    }
    
    /// <summary>
    /// Converts the value of the current TDateTime object to a 16-bit usigned integer.
    /// </summary>
    /// <param name="AProvider">An object that supplies culture-specific formatting information.</param>
    /// <returns>
    /// A 16-bit usigned integer equivalent to the value of the current TDateTime object.
    /// </returns>
    public ushort ToUInt16(IFormatProvider AProvider) {
      
      ushort Result;
      
      
      long T = Elrevia.Delphi.Units.System.TruncToInt64(ToOADate());
      if ((ulong)T > 65535) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      Result = (ushort)T;
      return Result;
    }
    
    /// <summary>
    /// Converts the value of the current TDateTime object to a 32-bit usigned integer.
    /// </summary>
    /// <param name="AProvider">An object that supplies culture-specific formatting information.</param>
    /// <returns>
    /// A 32-bit usigned integer equivalent to the value of the current TDateTime object.
    /// </returns>
    public uint ToUInt32(IFormatProvider AProvider) {
      
      uint Result;
      
      
      long T = Elrevia.Delphi.Units.System.TruncToInt64(ToOADate());
      if ((ulong)T > 4294967295) {
        throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
      }
      Result = (uint)T;
      return Result;
    }
    
    public long ToInt64(IFormatProvider AProvider) {
      
      return Elrevia.Delphi.Units.System.TruncToInt64(ToOADate());
    }
    
    public ulong ToUInt64(IFormatProvider AProvider) {
      
      return System.Convert.ToUInt64(ToOADate());
    }
    
    public string ToString(IFormatProvider AProvider) {
      
      return FValue.ToString(AProvider);
    }
    
    /// <summary>
    /// Returns the value of the current instance as a char.
    /// </summary>
    /// <param name="AProvider">An implementation of the IFormatProvider interface.</param>
    public char ToChar(IFormatProvider AProvider) {

      char Result;

      
      
      Result = this.ToString(AProvider)[1-1];
      return Result;
    }
    
    public object ToType(Type AType, IFormatProvider AProvider) {
      
      object Result;
      
      if (object.Equals(AType, typeof(TDateTime))) {
        Result = this;
      } else {
        System.TypeCode H = System.Type.GetTypeCode(AType);
        if (H != System.TypeCode.Empty) {
          Result = H == System.TypeCode.Object ? ((IConvertible)FValue).ToType(AType, AProvider) : System.Convert.ChangeType(this, H, AProvider);
        } else {
          Result = FromOADate(0);
        }
      }
      return Result;
    }
  }
}
