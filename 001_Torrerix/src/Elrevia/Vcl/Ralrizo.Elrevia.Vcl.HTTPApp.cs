/*
 * Declares the abstract web request: subclasses supply raw values through GetStringVariable,
 * GetDateVariable and GetIntegerVariable, and the header and server properties each read one fixed
 * index through them. Derived data is produced lazily and cached on the instance: the content
 * parser is chosen once from the registry in Units.HTTPApp, with TContentParser as fallback,
 * content fields and files are delegated to that parser, and cookie and query field lists are
 * built on first access. Dispose frees whatever caches exist and marks the instance so later calls
 * do nothing. The constructor resolves MethodType from Method, so the value getters must work from
 * the start of construction.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.HTTPApp")]
  public abstract partial class TWebRequest : IDisposable
  {
    /// <summary>
    /// Class reference for TWebRequest; its shared Instance is created in the static constructor,
    /// which then forces TWebRequest's own static constructor to run.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class WebRequestClass : ClassReference
    {


      static public WebRequestClass Instance;

      static WebRequestClass()
      {
        WebRequestClass.Instance = new WebRequestClass();
        {
          RuntimeHelpers.RunClassConstructor(typeof(TWebRequest).TypeHandle);
        }
      }


      public WebRequestClass()
      {
        // Binds this reference to TWebRequest's type handle, stored in the field inherited from
        // ClassReference.
        this.FInstanceTypeHandle = typeof(TWebRequest).TypeHandle;
      }

      public virtual object NewWebRequest()
      {
        // TWebRequest.Create
        return Activator.CreateInstance(typeof(TWebRequest));
      }

    }



    /// <summary>
    /// Parser picked by ResolveContentParser; null until the first read of ContentParser,
    /// ContentFields or Files, then reused for the life of the request.
    /// </summary>
    internal TAbstractContentParser CachedContentParser;

    /// <summary>
    /// Written only by UpdateMethodType; keeps its enum default when Method matches none of the
    /// four verbs checked there.
    /// </summary>
    internal TMethodType ResolvedMethodType;

    internal TStrings ContentFieldStrings;

    /// <summary>
    /// Lazily built lists behind CookieFields and QueryFields; null means not yet built, and each
    /// one is freed in Dispose.
    /// </summary>
    internal TStrings CookieFieldsCache;

    internal TStrings QueryFieldsCache;

    /// <summary>
    /// Guards Dispose so the caches are freed at most once.
    /// </summary>
    protected internal bool Disposed_;


    static TWebRequest()
    {
      // Makes sure Units.HTTPApp is initialized, including the parser registry read by
      // ResolveContentParser, before any request is used.
      RuntimeHelpers.RunClassConstructor(typeof(Units.HTTPApp).TypeHandle);
    }


    /// <summary>
    /// Implementations map each index to one request value; the properties below fix which index
    /// each of them reads.
    /// </summary>
    protected internal abstract string GetStringVariable(int Index);

    protected internal abstract TDateTime GetDateVariable(int Index);

    protected internal abstract int GetIntegerVariable(int Index);

    public abstract int ReadClient(ref byte[] Buffer, int Count);

    public abstract string ReadString(int Count);

    public abstract string TranslateURI(string URI);

    public abstract int WriteClient(ref object Buffer, int Count);

    public abstract bool WriteString(string AString);

    public abstract bool WriteHeaders(int StatusCode, string ReasonString, string Headers);

    public abstract string GetFieldByName(string Name);


    /// <summary>
    /// Scans the registry from the last entry to the first and asks each class reference whether it
    /// can parse this request; the first that answers true builds the parser, so with a registry of
    /// [A, B] where both accept, B wins. If none accepts, or the built object is not a
    /// TAbstractContentParser so the as cast yields null, a TContentParser is used. The result is
    /// cached, so later calls skip the scan.
    /// </summary>
    internal TAbstractContentParser ResolveContentParser()
    {
      if ((this.CachedContentParser == null))
      {
        for (int i = (Units.HTTPApp.GetParserRegistry().Count - 1); (i >= 0); i--)
        {
          // Each entry is cast to ContentParserClass; an entry of any other type makes this cast
          // throw.
          if ((((TAbstractContentParser.ContentParserClass)Units.HTTPApp.GetParserRegistry()[i]).CanParse(this)))
          {
            this.CachedContentParser = (((TAbstractContentParser.ContentParserClass)Units.HTTPApp.GetParserRegistry()[i]).NewContentParser(this) as TAbstractContentParser);
            break;
          }

        }

        // Fallback parser, also reached when the registry is empty.
        if ((this.CachedContentParser == null)) this.CachedContentParser = new TContentParser(this);
      }

      return (TAbstractContentParser)(this.CachedContentParser);
    }


    /// <summary>
    /// Not cached here; each call asks the parser again, so any reuse of the field list is up to
    /// the parser's GetContentFields.
    /// </summary>
    internal TStrings LoadContentFields()
    {
      return (TStrings)( this.ContentParser.GetContentFields() );
    }


    internal TStrings LoadCookieFields()
    {
      if ((this.CookieFieldsCache == null))
      {
        // The list is stored before ExtractCookieFields fills it, so if extraction throws, the
        // empty or partly filled list stays cached and is returned on later calls.
        this.CookieFieldsCache = new TStringList();
        this.ExtractCookieFields(this.CookieFieldsCache);
      }

      return (TStrings)(this.CookieFieldsCache);
    }


    internal TStrings LoadQueryFields()
    {
      // Same lazy pattern as LoadCookieFields, filled by ExtractQueryFields on first use only.
      if ((this.QueryFieldsCache == null))
      {
        this.QueryFieldsCache = new TStringList();
        this.ExtractQueryFields(this.QueryFieldsCache);
      }

      return (TStrings)(this.QueryFieldsCache);
    }


    /// <summary>
    /// Delegated on every call through ContentParser, which builds the parser if it does not yet
    /// exist.
    /// </summary>
    internal TAbstractWebRequestFiles ResolveFiles()
    {
      return (TAbstractWebRequestFiles)( this.ContentParser.GetFiles() );
    }


    /// <summary>
    /// Virtual hooks that default to PathInfo and ScriptName; a subclass can return a different
    /// form for InternalPathInfo and InternalScriptName.
    /// </summary>
    protected internal virtual string GetInternalPathInfo()
    {
      return (string)( this.PathInfo );
    }


    protected internal virtual string GetInternalScriptName()
    {
      return (string)( this.ScriptName );
    }


    protected internal void UpdateMethodType()
    {
      // A match is a CompareText result of 0, so "post" and "Post" both give mtPost; any other
      // verb, such as DELETE, leaves ResolvedMethodType unchanged, and each check reads Method
      // again through GetStringVariable(0).
      if ((Units.SysUtils.CompareText(this.Method, "POST") == 0)) this.ResolvedMethodType = TMethodType.mtPost;
      else if ((Units.SysUtils.CompareText(this.Method, "GET") == 0)) this.ResolvedMethodType = TMethodType.mtGet;
      else if ((Units.SysUtils.CompareText(this.Method, "PUT") == 0)) this.ResolvedMethodType = TMethodType.mtPut;
      else if ((Units.SysUtils.CompareText(this.Method, "HEAD") == 0)) this.ResolvedMethodType = TMethodType.mtHead;
    }


    public TWebRequest()
    {
      // Method reaches the derived GetStringVariable override here, so that override must work
      // before the derived constructor body has set its own fields.
      this.UpdateMethodType();
    }


    /// <summary>
    /// Frees each non-null cache and the cached parser, then sets Disposed_, so a second call does
    /// nothing.
    /// </summary>
    public virtual void Dispose()
    {
      if ((!this.Disposed_))
      {
        if (this.ContentFieldStrings != null) this.ContentFieldStrings.Free();
        if (this.CookieFieldsCache != null) this.CookieFieldsCache.Free();
        if (this.QueryFieldsCache != null) this.QueryFieldsCache.Free();
        if (this.CachedContentParser != null) this.CachedContentParser.Free();
        this.Disposed_ = true;
      }

    }


    public void ExtractFields(byte[] Separators, byte[] WhiteSpace, string Content, TStrings Strings)
    {
      // Thin wrapper over Units.HTTPApp.ExtractHTTPFields that always passes false as its last
      // argument; Content is parsed into Strings using the given separator and white-space bytes.
      Units.HTTPApp.ExtractHTTPFields(Separators, WhiteSpace, Content, Strings, false);
    }


    [BrowsableAttribute(false)]
    public TMethodType MethodType
    {
      get
      {
        // Returns the value fixed by the constructor; it does not re-read Method.
        return (TMethodType)( this.ResolvedMethodType );
      }

    }

    [BrowsableAttribute(false)]
    public TAbstractContentParser ContentParser
    {
      get
      {
        // Each read goes through ResolveContentParser, so the first read triggers the registry
        // scan and later reads return the cached parser.
        return (TAbstractContentParser)( this.ResolveContentParser() );
      }

    }

    [BrowsableAttribute(false)]
    public TStrings ContentFields
    {
      get
      {
        // Read anew from the parser on every access, unlike CookieFields and QueryFields, which
        // are cached on this request.
        return (TStrings)( this.LoadContentFields() );
      }

    }

    [BrowsableAttribute(false)]
    public TStrings CookieFields
    {
      get
      {
        return (TStrings)( this.LoadCookieFields() );
      }

    }

    [BrowsableAttribute(false)]
    public TStrings QueryFields
    {
      get
      {
        return (TStrings)( this.LoadQueryFields() );
      }

    }

    /// <summary>
    /// Each value property below reads one fixed index from the abstract getters; the indices do
    /// not follow declaration order (Authorization uses 28, CacheControl 6), so check the
    /// implementation's mapping before adding or changing one.
    /// </summary>
    [BrowsableAttribute(false)]
    public string Method
    {
      get
      {
        return (String)( this.GetStringVariable(0) );
      }

    }

    [BrowsableAttribute(false)]
    public string ProtocolVersion
    {
      get
      {
        return (String)( this.GetStringVariable(1) );
      }

    }

    [BrowsableAttribute(false)]
    public string URL
    {
      get
      {
        return (String)( this.GetStringVariable(2) );
      }

    }

    [BrowsableAttribute(false)]
    public string Query
    {
      get
      {
        return (String)( this.GetStringVariable(3) );
      }

    }

    [BrowsableAttribute(false)]
    public string PathInfo
    {
      get
      {
        return (String)( this.GetStringVariable(4) );
      }

    }

    [BrowsableAttribute(false)]
    public string PathTranslated
    {
      get
      {
        return (String)( this.GetStringVariable(5) );
      }

    }

    [BrowsableAttribute(false)]
    public string Authorization
    {
      get
      {
        return (String)( this.GetStringVariable(28) );
      }

    }

    [BrowsableAttribute(false)]
    public string CacheControl
    {
      get
      {
        return (String)( this.GetStringVariable(6) );
      }

    }

    [BrowsableAttribute(false)]
    public string Cookie
    {
      get
      {
        return (String)( this.GetStringVariable(27) );
      }

    }

    /// <summary>
    /// Date, IfModifiedSince and Expires come from GetDateVariable; ContentLength and ServerPort
    /// come from GetIntegerVariable; all other value properties come from GetStringVariable.
    /// </summary>
    [BrowsableAttribute(false)]
    public TDateTime Date
    {
      get
      {
        return (TDateTime)( this.GetDateVariable(7) );
      }

    }

    [BrowsableAttribute(false)]
    public string Accept
    {
      get
      {
        return (String)( this.GetStringVariable(8) );
      }

    }

    [BrowsableAttribute(false)]
    public string From
    {
      get
      {
        return (String)( this.GetStringVariable(9) );
      }

    }

    [BrowsableAttribute(false)]
    public string Host
    {
      get
      {
        return (String)( this.GetStringVariable(10) );
      }

    }

    [BrowsableAttribute(false)]
    public  TDateTime IfModifiedSince
    {
      get
      {
        return (TDateTime)( this.GetDateVariable(11) );
      }

    }

    [BrowsableAttribute(false)]
    public string Referer
    {
      get
      {
        return (String)( this.GetStringVariable(12) );
      }

    }

    [BrowsableAttribute(false)]
    public string UserAgent
    {
      get
      {
        return (String)( this.GetStringVariable(13) );
      }

    }

    [BrowsableAttribute(false)]
    public string ContentEncoding
    {
      get
      {
        return (String)( this.GetStringVariable(14) );
      }

    }

    [BrowsableAttribute(false)]
    public string ContentType
    {
      get
      {
        return (String)( this.GetStringVariable(15) );
      }

    }

    [BrowsableAttribute(false)]
    public int ContentLength
    {
      get
      {
        return this.GetIntegerVariable(16);
      }

    }

    [BrowsableAttribute(false)]
    public string ContentVersion
    {
      get
      {
        return (String)( this.GetStringVariable(17) );
      }

    }

    [BrowsableAttribute(false)]
    public string Content
    {
      get
      {
        return (String)( this.GetStringVariable(25) );
      }

    }

    [BrowsableAttribute(false)]
    public string Connection
    {
      get
      {
        return (String)( this.GetStringVariable(26) );
      }

    }

    [BrowsableAttribute(false)]
    public string DerivedFrom
    {
      get
      {
        return (String)( this.GetStringVariable(18) );
      }

    }

    [BrowsableAttribute(false)]
    public TDateTime Expires
    {
      get
      {
        return (TDateTime)( this.GetDateVariable(19) );
      }

    }

    [BrowsableAttribute(false)]
    public string Title
    {
      get
      {
        return (String)( this.GetStringVariable(20) );
      }

    }

    [BrowsableAttribute(false)]
    public string RemoteAddr
    {
      get
      {
        return (String)( this.GetStringVariable(21) );
      }

    }

    [BrowsableAttribute(false)]
    public string RemoteHost
    {
      get
      {
        return (String)( this.GetStringVariable(22) );
      }

    }

    [BrowsableAttribute(false)]
    public string ScriptName
    {
      get
      {
        return (String)( this.GetStringVariable(23) );
      }

    }

    [BrowsableAttribute(false)]
    public int ServerPort
    {
      get
      {
        return this.GetIntegerVariable(24);
      }

    }

    [BrowsableAttribute(false)]
    public string InternalPathInfo
    {
      get
      {
        return (string)( this.GetInternalPathInfo() );
      }

    }

    [BrowsableAttribute(false)]
    public string InternalScriptName
    {
      get
      {
        return (string)( this.GetInternalScriptName() );
      }

    }

    [BrowsableAttribute(false)]
    public TAbstractWebRequestFiles Files
    {
      get
      {
        // Files come from the cached parser's GetFiles on every read.
        return (TAbstractWebRequestFiles)( this.ResolveFiles() );
      }

    }

    #region Migrated from Delphi
    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    public void Free()
    {
      // Free is routed through TObjectHelper; Dispose is the member that releases the caches and
      // the parser.
      TObjectHelper.Free(this);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    [TMethod(4)]
    static public String ClassName(WebRequestClass Self)
    {
      // Class-level helpers take the class reference as Self, for example
      // TWebRequest.ClassName(WebRequestClass.Instance), and forward to TObjectHelper.
      return TObjectHelper.ClassName(Self);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    [TMethod(4)]
    static public bool ClassNameIs(WebRequestClass Self, string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    [TMethod(4)]
    [return: TAliasType(typeof(ClassReference))]
    static public ClassReference ClassParent(WebRequestClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    [TMethod(4)]
    static public Type ClassInfo(WebRequestClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    [TMethod(4)]
    static public bool InheritsFrom(WebRequestClass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    [TMethod(4)]
    static public MemberInfo MethodAddress(WebRequestClass Self, string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    [TMethod(4)]
    static public String MethodName(WebRequestClass Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    public object FieldAddress(string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    public void Dispatch(ref Object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    #endregion
  }
}
