using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
namespace Torrerix.Intraweb
{
    public delegate IWApplication TGetWebApplicationThreadVar();
    /// <summary>
    /// Stored in one byte; hcUnknown is zero, so a default or unset value reads as unknown rather
    /// than as a real command.
    /// </summary>
    public enum THTTPCommandType : byte
    {
        hcUnknown = 0,
        hcHEAD = 1,
        hcGET = 2,
        hcPOST = 3,
        hcDELETE = 4,
        hcPUT = 5,
        hcTRACE = 6,
        hcOPTION = 7
    }
#if REPEAT_THashFunc // built from HashTable.cs
    public delegate ushort THashFunc(string AKey);
#endif
    public delegate void TIWCalendarDateChange(TDateTime ADate);
    public delegate void TIWCalendarGetDateInformation(TDateTime ADate, TStrings VInformation);
    /// <summary>
    /// Each day name is passed by ref; a handler changes only the names it wants.
    /// </summary>
    public delegate void TIWCalendarGetDayNames(ref string Sunday, ref string Monday, ref string Tuesday, ref string Wednesday, ref string Thursday, ref string Friday, ref string Saturday);
    public delegate void TIWCalendarGetMonthName(int MonthNumber, ref string MonthName);
    public delegate void TIWHTTPServerInitProc();
    public delegate void TIWImageOnMouseDown(object ASender, int AX, int AY);
    public delegate void TIWLogBytesProcedure(int ABytes);
    public delegate void TIWLogProcedure(string AMsg, bool ADetailedOnly);
    public delegate void TIWOnCellClick(object ASender, int ARow, int AColumn);
    public delegate void TIWOnClickWithValue(object ASender, string AValue);
    public delegate void TIWOnHTMLTag(object ASender, HTMLTag ATag);
    public delegate void TIWOnRenderCell(GridCell ACell, int ARow, int AColumn);
    public delegate void TIWOnRenderCell32(GridCell32 ACell, int ARow, int AColumn);
    public delegate void TIWOnRenderCellWAP(GridCellWAP ACell, int ARow, int AColumn);
    public delegate void TIWOnWAPTag(object ASender, WAPTag ATag);
    /// <summary>
    /// The template stream is passed by ref, so a handler may swap in a different stream, not only
    /// read the one given.
    /// </summary>
    public delegate void TIWTemplateProcessEvent(ref TStream VTemplate);
    /// <summary>
    /// VValue is passed by ref so the handler can set the text used in place of the unrecognised
    /// tag.
    /// </summary>
    public delegate void TIWUnknownTagEvent(string AName, ref string VValue);
    /// <summary>
    /// Flags enum: values are single bits, so a set of schemes is their bitwise OR, e.g. asBasic |
    /// asNTLM = 5, and member tests must mask rather than compare.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TInAuthenticationSchemes))]
    public enum TIdAuthSchemeSet : byte
    {
        asBasic = 1,
        asDigest = 2,
        asNTLM = 4,
        asUnknown = 8
    }
    /// <summary>
    /// Zero is wnAskTheProgram, so an unset value defers the decision to the program.
    /// </summary>
    public enum TIdAuthWhatsNext : byte
    {
        wnAskTheProgram = 0,
        wnDoRequest = 1,
        wnFail = 2
    }
}
