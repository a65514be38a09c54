using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
  public sealed partial class HTTPApp
  {
    /// <summary>
    /// URL-encodes a string: letters, digits and "*-._@" stay, a space becomes '+', every other
    /// byte becomes %XX.
    /// </summary>
    public static string HTTPEncode([In] string AStr)
    {
      StringBuilder sb = new StringBuilder();
      foreach (byte b in Elrevia.Delphi.Units.System.AnsiEncoding.GetBytes(AStr))
      {
        char c = (char)b;
        if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '*' || c == '-' || c == '.' || c == '_' || c == '@')
          sb.Append(c);
        else if (c == ' ')
          sb.Append('+');
        else
          sb.Append('%').Append(b.ToString("X2"));
      }
      return sb.ToString();
    }

    /// <summary>
    /// Undoes HTTPEncode: '+' becomes a space and %XX the byte XX.
    /// </summary>
    public static string HTTPDecode([In] string AStr)
    {
      byte[] bytes = new byte[AStr.Length];
      int n = 0;
      for (int i = 0; i < AStr.Length; i++)
      {
        char c = AStr[i];
        if (c == '+')
          bytes[n++] = 32;
        else if (c == '%' && i + 2 < AStr.Length && Uri.IsHexDigit(AStr[i + 1]) && Uri.IsHexDigit(AStr[i + 2]))
        {
          bytes[n++] = Convert.ToByte(AStr.Substring(i + 1, 2), 16);
          i += 2;
        }
        else
          bytes[n++] = (byte)c;
      }
      return Elrevia.Delphi.Units.System.AnsiEncoding.GetString(bytes, 0, n);
    }

    /// <summary>
    /// Splits Content at the Separators (outside double quotes), drops the WhiteSpace bytes at the
    /// start of each field and adds every non-empty field to Strings, URL-decoded when Decode is set
    /// and without the quotes around its value when StripQuotes is set.
    /// </summary>
    public static void ExtractHeaderFields(byte[] Separators, byte[] WhiteSpace, string Content, TStrings Strings, bool Decode, [DefaultParameterValue(false)] bool StripQuotes)
    {
      if (Content == null || Content.Length == 0)
        return;
      int i = 0;
      while (i < Content.Length)
      {
        while (i < Content.Length && Array.IndexOf(WhiteSpace, (byte)Content[i]) >= 0)
          i++;
        int start = i;
        bool inQuote = false;
        while (i < Content.Length && (inQuote || Array.IndexOf(Separators, (byte)Content[i]) < 0))
        {
          if (Content[i] == '"')
            inQuote = !inQuote;
          i++;
        }
        string field = Content.Substring(start, i - start);
        i++;
        if (StripQuotes)
        {
          int eq = field.IndexOf('=');
          string value = field.Substring(eq + 1);
          if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
            field = field.Substring(0, eq + 1) + value.Substring(1, value.Length - 2);
        }
        if (Decode)
          field = HTTPDecode(field);
        if (field.Length > 0)
          Strings.Add(field);
      }
    }
  }

  public sealed partial class SysUtils
  {
    /// <summary>
    /// True when Instance implements the interface IID; Intf is then Instance, otherwise null.
    /// </summary>
    public static bool Supports(object Instance, RuntimeTypeHandle IID, out object Intf)
    {
      Intf = null;
      if (Instance != null && Type.GetTypeFromHandle(IID).IsInstanceOfType(Instance))
        Intf = Instance;
      return Intf != null;
    }
  }

  public sealed partial class NETHandlerHTTP
  {
    /// <summary>
    /// The server variable read for each TWebRequest variable index (Method, ProtocolVersion, URL,
    /// Query, PathInfo, PathTranslated, CacheControl, Date, Accept, From, Host, IfModifiedSince,
    /// Referer, UserAgent, ContentEncoding, ContentType, ContentLength, ContentVersion, DerivedFrom,
    /// Expires, Title, RemoteAddr, RemoteHost, ScriptName, ServerPort, Content, Connection, Cookie,
    /// Authorization).
    /// </summary>
    internal static readonly string[] fns = new string[] {
      "REQUEST_METHOD", "SERVER_PROTOCOL", "URL", "QUERY_STRING", "PATH_INFO", "PATH_TRANSLATED",
      "HTTP_CACHE_CONTROL", "HTTP_DATE", "HTTP_ACCEPT", "HTTP_FROM", "HTTP_HOST", "HTTP_IF_MODIFIED_SINCE",
      "HTTP_REFERER", "HTTP_USER_AGENT", "HTTP_CONTENT_ENCODING", "CONTENT_TYPE", "CONTENT_LENGTH",
      "HTTP_CONTENT_VERSION", "HTTP_DERIVED_FROM", "HTTP_EXPIRES", "HTTP_TITLE", "REMOTE_ADDR", "REMOTE_HOST",
      "SCRIPT_NAME", "SERVER_PORT", "", "HTTP_CONNECTION", "HTTP_COOKIE", "HTTP_AUTHORIZATION" };
  }
}

namespace Elrevia.Vcl
{
  public abstract partial class TWebRequest
  {
    public void ExtractCookieFields(TStrings Fields)
    {
      Units.HTTPApp.ExtractHeaderFields(new byte[] { 59 }, new byte[] { 32 }, Cookie, Fields, true, false);
    }

    public void ExtractQueryFields(TStrings Fields)
    {
      Units.HTTPApp.ExtractHeaderFields(new byte[] { 38 }, new byte[0], Query, Fields, true, false);
    }

    public void ExtractContentFields(TStrings Fields)
    {
      if (ContentLength > 0 && ContentType != null && ContentType.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
        Units.HTTPApp.ExtractHeaderFields(new byte[] { 38 }, new byte[0], Content, Fields, true, false);
    }
  }

  public partial class TDefaultWebAppServices
  {
    internal IWebRequestHandler FindRequestHandler()
    {
      IWebRequestHandler Result = null;
      object found;
      System.ComponentModel.Component dispatcher = FindDispatcher();
      if (dispatcher != null && Elrevia.Vcl.Units.SysUtils.Supports(dispatcher, typeof(IWebRequestHandler).TypeHandle, out found))
        Result = found as IWebRequestHandler;
      return Result;
    }
  }

  public partial class TWebRequestHandler
  {
    protected internal TWebModuleList ActivateWebModules()
    {
      TWebModuleList Result = null;
      if (ConnectionLimit > 0 && ActiveModules.Count >= ConnectionLimit)
        throw new EWebBrokerException(Elrevia.Vcl.Units.BrkrConst.sTooManyActiveConnections);
      ConnectionLock.Enter();
      try
      {
        if (InactiveModules.Count > 0)
        {
          Result = InactiveModules[InactiveModules.Count - 1] as TWebModuleList;
          InactiveModules.Delete(InactiveModules.Count - 1);
        }
        else if (ModuleFactories.ItemCount > 0)
          Result = new TWebModuleList(ModuleFactories);
        if (Result != null)
          ActiveModules.Add(Result);
      }
      finally
      {
        ConnectionLock.Leave();
      }
      return Result;
    }
  }
}
