namespace Elrevia.Delphi
{
  public partial struct TDateTime
  {
    /// <summary>
    /// Returns the day of the week of the TDateTime value, 1 for Sunday to 7 for Saturday
    /// </summary>
    public int DayOfWeek() {
      return (int)FValue.DayOfWeek + 1;
    }
  }
}
