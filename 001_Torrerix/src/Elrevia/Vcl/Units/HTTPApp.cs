/*
 * Static helpers for web request handling: a shared, lazily created list of content parser
 * classes, a gate that passes a request to a dispatcher only when its method and path mask fit,
 * HTML entity encoding and decoding, HTTP date parsing, quote stripping, status-code text and path
 * separator swapping. ParseDate builds a TParser over the input and hands one ParsedTime record by
 * reference to ParseMonthName and ParseTimeOfDay, which advance the same token stream in turn.
 * MonthNames and DayNames are indexed directly, so they must be populated before ParseDate,
 * MonthStr or DayOfWeekStr run. Finalization frees the parser list, and the next GetParserRegistry
 * call creates a new one.
 */
namespace Elrevia.Vcl.Units;

using System;
using System.Runtime.InteropServices;
using System.IO;
using Elrevia.Delphi;
using Elrevia.Vcl;

  public sealed partial class HTTPApp
  {
    /// <summary>
    /// The two %s slots sit inside double quotes, which date formatting treats as literal text, so
    /// whatever is put there first is not read as date codes.
    /// </summary>
    public const string sDateFormat = "\"%s\", dd \"%s\" yyyy hh:mm:ss";

    public const byte MAX_STRINGS = 12;

    public const byte MAX_INTEGERS = 1;

    public const byte MAX_DATETIMES = 3;

    /// <summary>
    /// Reach this through GetParserRegistry rather than directly, because the field is null until
    /// first use and again after Finalization.
    /// </summary>
    internal static TClassList ParserRegistry;

    internal static string[] MonthNames;

    internal static string[] DayNames;
    
    /// <summary>
    /// Creates the list on the first call and returns the same instance afterwards; once
    /// Finalization has cleared the field, the next call starts a new, empty list.
    /// </summary>
    internal static TClassList GetParserRegistry()
    {
      if (ParserRegistry == null)
        ParserRegistry = new TClassList();
      return ParserRegistry;
    } 
    
    /// <summary>
    /// Goes through GetParserRegistry, so a class can be registered before anything else has
    /// touched the registry.
    /// </summary>
    public static void RegisterContentParser([TAliasType(typeof(TAbstractContentParser.ContentParserClass))] TAbstractContentParser.ContentParserClass AClass)
    {
      GetParserRegistry().Add(AClass);
    } 
    
    /// <summary>
    /// Returns false without calling the dispatcher unless all three checks pass; otherwise the
    /// result is whatever DispatchRequest returns.
    /// </summary>
    internal static bool TryDispatch(object Sender, IWebDispatch Dispatcher, TWebRequest Request, TWebResponse Response, bool AWebAppDispatcher)
    {
      bool Result = false;
      // The && chain short-circuits, so the path mask is only tested for an enabled dispatcher
      // whose method type is mtAny or equal to the request's.
      if (Dispatcher.Enabled 
        && (Dispatcher.MethodType == TMethodType.mtAny || Dispatcher.MethodType == Request.MethodType) 
        && Dispatcher.Mask.Matches(Request.InternalPathInfo))
        Result = Dispatcher.DispatchRequest(Sender, Request, Response);
      return Result;
    } 
    
    public static string HTMLEncode([In] string AStr)
    {
      string Result;
      string Entity;
      int Sp, Rp, Len, I;
      // A null input gives length 0, so the loop is skipped and the sizing step at the end yields
      // an empty string.
      Len = AStr?.Length ?? 0;
      Result = new string(' ', Len);
      // Sp is the 1-based read position in AStr and Rp the 1-based write position in Result; they
      // drift apart once an entity longer than one character is written.
      Sp = 1;
      Rp = 1;
      while (Sp <= Len)
      {
        switch (AStr[Sp - 1])
        {
          case '"':
            Entity = "&quot;";
            break;
          case '&':
            Entity = "&amp;";
            break;
          case '<':
            Entity = "&lt;";
            break;
          case '>':
            Entity = "&gt;";
            break;
          default:
            Entity = null;
            break;
        }
        if (Entity == null)
          Elrevia.Delphi.Units.System.eay(ref Result, Rp - 1, AStr[Sp - 1]);
        else
        {
          for (I = 0; I < Entity.Length; I++)
            Elrevia.Delphi.Units.System.eay(ref Result, Rp - 1 + I, Entity[I]);
          // Moves Rp to the last entity character so the shared increment below lands just after
          // it. For "a<b": 'a' puts Rp at 2, '<' writes four characters and moves Rp to 6, 'b'
          // moves it to 7, giving an output length of Rp - 1 = 6.
          Rp = Rp + Entity.Length - 1;
        }
        Rp = Rp + 1;
        Sp = Sp + 1;
      }
      if (Result == null)
        Result = string.Empty;
      // Cuts or pads Result to exactly Rp - 1 characters, the number of positions written.
      if (Rp - 1 <= Result.Length)
        Result = Result.Substring(0, Rp - 1);
      else
        Result = Result.PadRight(Rp - 1);
      return Result;
    }
    
    public static string HTMLDecode([In] string AStr)
    {
      string Result;
      string Num;
      int Code = default;
      int Sp, Rp, Start, Len, Value;
      Len = AStr?.Length ?? 0;
      Result = new string(' ', Len);
      Sp = 1;
      Rp = 1;
      try
      {
        // A '\0' in the input ends decoding early, so anything after it is dropped.
        while (Sp <= Len && AStr[Sp - 1] != '\0')
        {
          if (AStr[Sp - 1] != '&')
            Elrevia.Delphi.Units.System.eay(ref Result, Rp - 1, AStr[Sp - 1]);
          else
          {
            // Sp now points at the character after '&', which picks the entity branch.
            Sp = Sp + 1;
            switch (AStr[Sp - 1])
            {
              case '#':
                // The digits start after '#'; Sp then runs to the next ';' or the end, and the
                // text between goes to dxu, whose result is stored as a single character.
                Start = Sp + 1;
                while (Sp <= Len && AStr[Sp - 1] != ';' && AStr[Sp - 1] != '\0')
                  Sp = Sp + 1;
                Num = Elrevia.Delphi.Units.System.eat(AStr, Start, Sp - Start);
                Value = Elrevia.Delphi.Units.System.dxu(Num, ref Code);
                Elrevia.Delphi.Units.System.eay(ref Result, Rp - 1, (char)Value);
                break;
              case 'a':
                // The three characters after 'a' are compared with a fixed string, a zero from eah
                // meaning a match; Sp then moves onto the last compared character.
                if (Elrevia.Delphi.Units.System.eah(
                      Elrevia.Delphi.Units.System.ebf(AStr[Sp]) + Elrevia.Delphi.Units.System.ebf(AStr[Sp + 1]) + Elrevia.Delphi.Units.System.ebf(AStr[Sp + 2]),
                      string.Intern(StringDecryptor.DecryptString("", 237651962))) == 0)
                {
                  Sp = Sp + 3;
                  Elrevia.Delphi.Units.System.eay(ref Result, Rp - 1, '&');
                }
                break;
              case 'l':
              case 'g':
                // 'l' and 'g' share one comparison of the two following characters; the letter
                // itself then chooses between '<' and '>'.
                if (Elrevia.Delphi.Units.System.eah(
                      Elrevia.Delphi.Units.System.ebf(AStr[Sp]) + Elrevia.Delphi.Units.System.ebf(AStr[Sp + 1]),
                      string.Intern(StringDecryptor.DecryptString("", 1790838498))) == 0)
                {
                  if (AStr[Sp - 1] == 'l')
                    Elrevia.Delphi.Units.System.eay(ref Result, Rp - 1, '<');
                  else
                    Elrevia.Delphi.Units.System.eay(ref Result, Rp - 1, '>');
                  Sp = Sp + 2;
                  // After the two compared characters, Sp skips ahead to the next ';' so the whole
                  // entity is consumed.
                  while (Sp <= Len && AStr[Sp - 1] != ';' && AStr[Sp - 1] != '\0')
                    Sp = Sp + 1;
                }
                break;
              case 'q':
                // Four characters after 'q' are compared, and Sp moves onto the last of them on a
                // match.
                if (Elrevia.Delphi.Units.System.eah(
                      Elrevia.Delphi.Units.System.ebf(AStr[Sp]) + Elrevia.Delphi.Units.System.ebf(AStr[Sp + 1]) + Elrevia.Delphi.Units.System.ebf(AStr[Sp + 2]) + Elrevia.Delphi.Units.System.ebf(AStr[Sp + 3]),
                      string.Intern(StringDecryptor.DecryptString("", 1589120070))) == 0)
                {
                  Sp = Sp + 4;
                  Elrevia.Delphi.Units.System.eay(ref Result, Rp - 1, '"');
                }
                break;
              // Any other character after '&' raises EConvertError with the two-character sequence
              // and its 1-based position.
              default:
                throw ExceptionHelper.CreateFmt(EConvertError.ConvertErrorFactory.Instance,
                  Elrevia.Delphi.Units.System.dxj(typeof(WebConst), string.Intern(StringDecryptor.DecryptString("", 1523958213))),
                  new object[] { Elrevia.Delphi.Units.System.ebf(AStr[Sp - 2]) + Elrevia.Delphi.Units.System.ebf(AStr[Sp - 1]), Sp });
            }
          }
          // One output character is counted per loop pass, whether a plain character or a whole
          // entity was read; Sp moves past the last character consumed.
          Rp = Rp + 1;
          Sp = Sp + 1;
        }
      }
      catch (EConvertError E)
      {
        // Every EConvertError raised inside the loop is recorded in LastException and replaced by
        // a new one built from a second resource string with the same sequence and position.
        Elrevia.Delphi.Units.System.LastException = E;
        throw ExceptionHelper.CreateFmt(EConvertError.ConvertErrorFactory.Instance,
          Elrevia.Delphi.Units.System.dxj(typeof(WebConst), string.Intern(StringDecryptor.DecryptString("", 1611091243))),
          new object[] { Elrevia.Delphi.Units.System.ebf(AStr[Sp - 2]) + Elrevia.Delphi.Units.System.ebf(AStr[Sp - 1]), Sp });
      }
      if (Result == null)
        Result = string.Empty;
      if (Rp - 1 > Result.Length)
        Result = Result.PadRight(Rp - 1);
      else
        Result = Result.Substring(0, Rp - 1);
      return Result;
    }
    
    internal static bool ParseMonthName([In] ref ParsedTime Stamp)
    {
      // Month 13 is the "not yet found" marker; any smaller value means a month is already set, so
      // the call returns false without looking at the token.
      if (Stamp.Month < 13)
        return false;
      Stamp.Month = 1;
      // Tries the twelve names in order against the current token; with no match Month ends at 13
      // and the result is false.
      while (Stamp.Month < 13 && !Stamp.Parser.TokenSymbolIs(MonthNames[Stamp.Month - 1]))
        Stamp.Month = Stamp.Month + 1;
      return Stamp.Month < 13;
    }
    
    internal static void ParseTimeOfDay([In] ref ParsedTime Stamp)
    {
      // Reads hour, minute and second in that order, skipping one optional ':' between each, and
      // leaves the parser on the token after the seconds.
      Stamp.Hour = (int)Stamp.Parser.TokenInt();
      Stamp.Parser.NextToken();
      if (Stamp.Parser.Token == ':')
        Stamp.Parser.NextToken();
      Stamp.Minute = (int)Stamp.Parser.TokenInt();
      Stamp.Parser.NextToken();
      if (Stamp.Parser.Token == ':')
        Stamp.Parser.NextToken();
      Stamp.Sec = (int)Stamp.Parser.TokenInt();
      Stamp.Parser.NextToken();
    } 
    
    public static TDateTime ParseDate([In] string DateStr)
    {
      ParsedTime Stamp = default;
      int Day, Year;
      // Sets the sentinel ParseMonthName needs before its first attempt.
      Stamp.Month = 13;
      TStringStream s = new TStringStream(DateStr);
      try
      {
        Stamp.Parser = new TParser(s, null);
        try
        {
          Stamp.Parser.NextToken();
          if (Stamp.Parser.Token == ',')
            Stamp.Parser.NextToken();
          // A month name first selects the month, day, time, year order; anything else is read as
          // day, month, year, time with optional '-' separators.
          if (ParseMonthName(ref Stamp))
          {
            Stamp.Parser.NextToken();
            Day = (int)Stamp.Parser.TokenInt();
            Stamp.Parser.NextToken();
            ParseTimeOfDay(ref Stamp);
            Year = (int)Stamp.Parser.TokenInt();
          }
          else
          {
            Day = (int)Stamp.Parser.TokenInt();
            Stamp.Parser.NextToken();
            if (Stamp.Parser.Token == '-')
              Stamp.Parser.NextToken();
            // The failed first attempt left Month at 13, so this second search runs on the current
            // token; if it fails too, Month stays 13 for EncodeDate.
            ParseMonthName(ref Stamp);
            Stamp.Parser.NextToken();
            if (Stamp.Parser.Token == '-')
              Stamp.Parser.NextToken();
            Year = (int)Stamp.Parser.TokenInt();
            // Two-digit years are taken as 1900s only in the day-first layout: 94 becomes 1994,
            // while 2024 is kept.
            if (Year < 100)
              Year = Year + 1900;
            Stamp.Parser.NextToken();
            ParseTimeOfDay(ref Stamp);
          }
          TDateTime Date = SysUtils.EncodeDate((ushort)Year, (ushort)Stamp.Month, (ushort)Day);
          return (TDateTime)(Date + SysUtils.EncodeTime((ushort)Stamp.Hour, (ushort)Stamp.Minute, (ushort)Stamp.Sec, 0));
        }
        finally
        {
          // The parser is freed before the stream it reads, matching the nesting of the two try
          // blocks.
          Stamp.Parser.Free();
        }
      }
      finally
      {
        s.Free();
      }
    }
    
    internal static string UnquoteValue([In] ref QuoteOptions Options, [In] string S)
    {
      string Result;
      int I;
      bool InQuote;
      char QuoteChar;
      AnsiChar C;
      // When StripQuotes is off, S comes back unchanged.
      Result = S;
      InQuote = false;
      QuoteChar = '\0';
      if (Options.StripQuotes)
        for (I = Result?.Length ?? 0; I >= 1; I--)
        {
          // The test compares the low byte of each character with codes 34 and 39.
          C = (AnsiChar)(byte)Result[I - 1];
          if (C == (AnsiChar)34 || C == (AnsiChar)39)
          {
            if (InQuote)
            {
              if (QuoteChar == Result[I - 1])
              {
                Elrevia.Delphi.Units.System.eaw(ref Result, I, 1);
                InQuote = false;
              }
            }
            else
            {
              QuoteChar = Result[I - 1];
              InQuote = true;
              Elrevia.Delphi.Units.System.eaw(ref Result, I, 1);
            }
          }
        }
      return Result;
    }
    
    public static void ExtractHTTPFields(byte[] Separators, byte[] WhiteSpace, string Content, TStrings Strings, [DefaultParameterValue(false)] bool StripQuotes)
    {
      // Forwards to ExtractHeaderFields with true for the flag after Strings and passes
      // StripQuotes on.
      ExtractHeaderFields(Separators, WhiteSpace, Content, Strings, true, StripQuotes);
    }
    
    public static string StatusString(int StatusCode)
    {
      string Result;
      // Each listed code gets a fixed interned string; any code not listed, including unlisted
      // ones in the same ranges, returns an empty string.
      switch (StatusCode)
      {
        case 100: Result = string.Intern(StringDecryptor.DecryptString("", 182901374)); break;
        case 101: Result = string.Intern(StringDecryptor.DecryptString("", 896482700)); break;
        case 200: Result = string.Intern(StringDecryptor.DecryptString("", 2120045615)); break;
        case 201: Result = string.Intern(StringDecryptor.DecryptString("", 614603157)); break;
        case 202: Result = string.Intern(StringDecryptor.DecryptString("", 1243553878)); break;
        case 203: Result = string.Intern(StringDecryptor.DecryptString("", 30670807)); break;
        case 204: Result = string.Intern(StringDecryptor.DecryptString("", 1405445775)); break;
        case 205: Result = string.Intern(StringDecryptor.DecryptString("", 960050905)); break;
        case 206: Result = string.Intern(StringDecryptor.DecryptString("", 1469331216)); break;
        case 300: Result = string.Intern(StringDecryptor.DecryptString("", 967640317)); break;
        case 301: Result = string.Intern(StringDecryptor.DecryptString("", 1042962489)); break;
        case 302: Result = string.Intern(StringDecryptor.DecryptString("", 349813251)); break;
        case 303: Result = string.Intern(StringDecryptor.DecryptString("", 1856855839)); break;
        case 304: Result = string.Intern(StringDecryptor.DecryptString("", 1842981989)); break;
        case 305: Result = string.Intern(StringDecryptor.DecryptString("", 61191678)); break;
        case 400: Result = string.Intern(StringDecryptor.DecryptString("", 668415319)); break;
        case 401: Result = string.Intern(StringDecryptor.DecryptString("", 2100659386)); break;
        case 402: Result = string.Intern(StringDecryptor.DecryptString("", 1730384570)); break;
        case 403: Result = string.Intern(StringDecryptor.DecryptString("", 1387679399)); break;
        case 404: Result = string.Intern(StringDecryptor.DecryptString("", 1798467874)); break;
        case 405: Result = string.Intern(StringDecryptor.DecryptString("", 361704577)); break;
        case 406: Result = string.Intern(StringDecryptor.DecryptString("", 1966300110)); break;
        case 407: Result = string.Intern(StringDecryptor.DecryptString("", 17943885)); break;
        case 408: Result = string.Intern(StringDecryptor.DecryptString("", 1568529165)); break;
        case 409: Result = string.Intern(StringDecryptor.DecryptString("", 897409018)); break;
        case 410: Result = string.Intern(StringDecryptor.DecryptString("", 1294409675)); break;
        case 411: Result = string.Intern(StringDecryptor.DecryptString("", 1278963391)); break;
        case 412: Result = string.Intern(StringDecryptor.DecryptString("", 1815610235)); break;
        case 500: Result = string.Intern(StringDecryptor.DecryptString("", 2114492277)); break;
        case 501: Result = string.Intern(StringDecryptor.DecryptString("", 821603448)); break;
        case 502: Result = string.Intern(StringDecryptor.DecryptString("", 398072229)); break;
        case 503: Result = string.Intern(StringDecryptor.DecryptString("", 1019775793)); break;
        case 504: Result = string.Intern(StringDecryptor.DecryptString("", 1237362503)); break;
        default: Result = ""; break;
      }
      return Result;
    }
    
    internal static string ReplaceChars([In] string S, char Match, char replace)
    {
      string Result;
      int I, LenS;
      Result = S;
      // A null S gives LenS 0, so the loop is skipped and null is returned.
      LenS = Result?.Length ?? 0;
      for (I = 1; I <= LenS; I++)
      {
        // Each position holding Match is passed to eay with replace; other characters are not
        // touched.
        if (Result[I - 1] == Match)
          Elrevia.Delphi.Units.System.eay(ref Result, I - 1, replace);
      }
      return Result;
    }
    
    public static string UnixPathToDosPath([In] string Path)
    {
      string Result = ReplaceChars(Path, '/', '\\');
      return Result;
    }
    
    public static string DosPathToUnixPath([In] string Path)
    {
      string Result = ReplaceChars(Path, '\\', '/');
      return Result;
    }
    
    public static string MonthStr(TDateTime DateTime)
    {
      ushort Year = default, Month = default, Day = default;
      SysUtils.DecodeDate(DateTime, ref Year, ref Month, ref Day);
      // DecodeDate yields Month 1 to 12, read as MonthNames[0] to [11].
      return MonthNames[Month - 1];
    }
    
    public static string DayOfWeekStr(TDateTime DateTime)
    {
      // DayOfWeek is taken as 1-based here: a value of 1 reads DayNames[0].
      return DayNames[(int)DateTime.DayOfWeek() - 1];
    }

    public static void Finalization()
    {
      // FreeAndNil takes an object by reference, so the field goes through a local and is copied
      // back; it ends as null, and GetParserRegistry builds a new list when next called.
      object Registry = ParserRegistry;
      SysUtils.FreeAndNil(ref Registry);
      ParserRegistry = Registry as TClassList;
    }

    public static void ResetState()
    {
    }
  }
