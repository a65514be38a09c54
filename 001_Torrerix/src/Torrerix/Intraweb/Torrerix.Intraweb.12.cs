namespace Torrerix.Intraweb {
  /// <summary>
  /// Each member is a single bit, so several options can be combined in one byte. itoTag is bit 3,
  /// which leaves bits 4 to 7 free before the byte is full.
  /// </summary>
  [Elrevia.Delphi.TSetElementType(typeof(ItemTerminationOptions))]
  [System.Serializable]
  [System.FlagsAttribute()]
  public enum TInThreadOptions : byte {
    itoStopped = 1,
    itoReqCleanup = 2,
    itoDataOwner = 4,
    itoTag = 8,
  }
  /// <summary>
  /// Values are sequential from 0. Any set type built from this enum relies on these ordinals, so
  /// keep the order fixed.
  /// </summary>
  public enum TOSType : byte {
    otUnknown = 0,
    otWinNT40 = 1,
    otWin95 = 2,
    otWin95OSR2 = 3,
    otWin98 = 4,
    otWin98SE = 5,
    otWinMe = 6,
    otWin2000 = 7,
    otWinXP = 8,
    otLinux = 9,
  }
  /// <summary>
  /// rsOSDependent is 0, so a default value leaves the choice to the operating system.
  /// </summary>
  public enum TIdReuseSocket : byte {
    rsOSDependent = 0,
    rsTrue = 1,
    rsFalse = 2,
  }
  public enum TInThreadStopMode : byte {
    smTerminate = 0,
    smSuspend = 1,
  }
  public enum TInURIOptionalFields : byte {
    ofAuthInfo = 0,
    ofBookmark = 1,
  }
  /// <summary>
  /// The flags mirror the TInURIOptionalFields ordinals. ofAuthInfo has ordinal 0 and flag 1, and
  /// ofBookmark has ordinal 1 and flag 2. Both present gives 3.
  /// </summary>
  [Elrevia.Delphi.TSetElementType(typeof(TInURIOptionalFields))]
  [System.Serializable]
  [System.FlagsAttribute()]
  public enum TInURIOptionalFieldsSet : byte {
    ofAuthInfo = 1,
    ofBookmark = 2,
  }
  /// <summary>
  /// These ordinals are the bit positions used by TSidesSet.
  /// </summary>
  public enum TSides : byte {
    ssLeft = 0,
    ssTop = 1,
    ssRight = 2,
    ssBottom = 3,
  }
  [Elrevia.Delphi.TSetElementType(typeof(TSides))]
  [System.Serializable]
  [System.FlagsAttribute()]
  public enum TSidesSet : byte {
    ssLeft = 1,
    ssTop = 2,
    ssRight = 4,
    ssBottom = 8,
    tsLeft = ssLeft, tsTop = ssTop, tsRight = ssRight, tsBottom = ssBottom,
  }
  public enum TJPEGPerformance : byte {
    jpBestQuality = 0,
    jpBestSpeed = 1,
  }
  /// <summary>
  /// The ordinals are ub32 = 0 through ubReject = 3, and ub32 is the value a zero-initialised field
  /// holds.
  /// </summary>
  public enum UnknownBrowserAction : byte {
    ub32 = 0,
    ubWAP = 1,
    ub40 = 2,
    ubReject = 3,
  }
  /// <summary>
  /// These ordinals are the bit positions used by WindowOptions, so woFullScreen (7) becomes 128
  /// there.
  /// </summary>
  public enum WindowOption : byte {
    woNone = 0,
    woButtons = 1,
    woStatusBar = 2,
    woMenuBar = 3,
    woScrollBars = 4,
    woResizable = 5,
    woCopyHistory = 6,
    woFullScreen = 7,
  }
  [Elrevia.Delphi.TSetElementType(typeof(WindowOption))]
  [System.Serializable]
  [System.FlagsAttribute()]
  [System.ComponentModel.EditorAttribute("Torrerix.Intraweb.Design.SetEditor, Torrerix.Intraweb.Design", typeof(System.Drawing.Design.UITypeEditor))]
  public enum WindowOptions : byte {
    /// <summary>
    /// woNone is a real bit here (1 &lt;&lt; 0), not the empty set. An empty WindowOptions is 0,
    /// and a value holding only woNone is 1.
    /// </summary>
    woNone = 1,
    woButtons = 2,
    woStatusBar = 4,
    woMenuBar = 8,
    woScrollBars = 16,
    woResizable = 32,
    woCopyHistory = 64,
    woFullScreen = 128,
  }
  public enum TLogOptions : byte {
    loNone = 0,
    loFile = 1,
  }
  public enum TSelectControlType : byte {
    sctListbox = 0,
    sctCombobox = 1,
    sctCheckBox = 2,
    sctListBox = sctListbox,
  }
  public enum URLWindowScrolling : byte {
    usYes = 0,
    usNo = 1,
    usAuto = 2,
  }
  public enum TWorkMode : byte {
    wmRead = 0,
    wmWrite = 1,
  }
  public enum WAPOutputTagType : byte {
    wotWML = 0,
    wotXHTMLMP = 1,
    wotHDML = 2,
    wotWMLRawXML = 3,
    otWML = wotWML,
    otXHTML = wotXHTMLMP,
  }
  /// <summary>
  /// These ordinals are distinct and sequential, with ltUnknown = 0 as the default for an
  /// uninitialised field.
  /// </summary>
  public enum TLicenseType : byte {
    ltUnknown = 0,
    ltEval = 1,
    ltPersonal = 2,
    ltDeveloper = 3,
    ltEnterprise = 4,
    ltPackagedEnterprise = 5,
    ltPackagedPage = 6,
    ltPackagedEnterpriseD9 = 7,
    ltPackagedPageD9 = 8,
    ltIntraWebStudio = 9,
    lt1Regular = 10,
  }
  /// <summary>
  /// Each ordinal here is the bit position used in TLicenseAbilities. Appending is the only change
  /// that keeps existing bit values.
  /// </summary>
  public enum TLicenseAbility : byte {
    laSetPort = 0,
    laBoundLocalhost = 1,
    laCSDS = 2,
    laUnlimitedConnections = 3,
    laDaemon = 4,
    laDSO = 5,
    laISAPI = 6,
    laPageMode = 7,
    laService = 8,
    laSSL = 9,
    laKylix = 10,
    laDynGrid = 11,
    laDynChart = 12,
    laProcessDispatch = 13,
    laCore = 14,
    ltDynGrid = laDynGrid,
  }
  [Elrevia.Delphi.TSetElementType(typeof(TLicenseAbility))]
  [System.Serializable]
  [System.FlagsAttribute()]
  public enum TLicenseAbilities : ushort {
    /// <summary>
    /// Each flag value is 1 shifted left by the ordinal of the same name in TLicenseAbility. For
    /// example, laSSL has ordinal 9, so its flag is 512. Reordering or inserting members in either
    /// enum breaks this match.
    /// </summary>
    laSetPort = 1,
    laBoundLocalhost = 2,
    laCSDS = 4,
    laUnlimitedConnections = 8,
    laDaemon = 16,
    laDSO = 32,
    laISAPI = 64,
    laPageMode = 128,
    laService = 256,
    laSSL = 512,
    laKylix = 1024,
    laDynGrid = 2048,
    laDynChart = 4096,
    laProcessDispatch = 8192,
  }
  public enum TemplateLayoutHTMLTagType : byte {
    ttIntraWeb = 0,
    ttElrevia = 1,
  }
  public enum TemplateLayoutWAPTagType : byte {
    ttwIntraWeb = 0,
    ttwElrevia = 1,
  }
  public enum TWAPImgAlign : byte {
    twiaTop = 0,
    twiaBottom = 1,
    twiaMiddle = 2,
  }
  public enum TimeDisplayFormat : byte {
    dfAuto = 0,
    dfMinutes = 1,
    dfHours = 2,
    dfDays = 3,
    dfWeeks = 4,
  }
  public enum XHTMLMPButtonType : byte {
    btSubmit = 0,
    btReset = 1,
  }
  public enum TIdOSType : byte {
    otUnknown = 0,
    otLinux = 1,
    otWindows = 2,
    otDotNet = 3,
  }
  public enum TIdStatus : byte {
    hsResolving = 0,
    hsConnecting = 1,
    hsConnected = 2,
    hsDisconnecting = 3,
    hsDisconnected = 4,
    hsStatusText = 5,
    ftpTransfer = 6,
    ftpReady = 7,
    ftpAborted = 8,
  }
  public enum TInAuthenticationSchemes : byte {
    asBasic = 0,
    asDigest = 1,
    /// <summary>
    /// asUnknown is the last ordinal, 3, and comes after the known schemes.
    /// </summary>
    asNTLM = 2,
    asUnknown = 3,
  }
  /// <summary>
  /// svNoSocks is 0, so a zero-initialised field means no SOCKS proxy.
  /// </summary>
  public enum TSocksVersion : byte {
    svNoSocks = 0,
    svSocks4 = 1,
    svSocks4A = 2,
    svSocks5 = 3,
  }
  public enum TSocksAuthentication : byte {
    saNoAuthentication = 0,
    saUsernamePassword = 1,
  }
  /// <summary>
  /// wbDefault is 0, so an unset field selects the default browser handling.
  /// </summary>
  public enum WebBrowser : byte {
    wbDefault = 0,
    wbIE = 1,
    wbNS6 = 2,
    wbMozilla = 3,
    wbOpera = 4,
    wbFirefox = 5,
  }
  public enum TInCookieAccess : byte {
    caRead = 0,
    caReadWrite = 1,
  }
  public enum TInCookieVersion : byte {
    cvNetscape = 0,
    cvRFC2109 = 1,
    cvRFC2965 = 2,
  }
  /// <summary>
  /// nbNone is 0 and sits ahead of the real buttons, so a zero value means no button.
  /// </summary>
  public enum TNavigateBtn : byte {
    nbNone = 0,
    nbFirst = 1,
    nbPrior = 2,
    nbNext = 3,
    nbLast = 4,
    nbInsert = 5,
    nbDelete = 6,
    nbEdit = 7,
    nbPost = 8,
    nbCancel = 9,
    nbRefresh = 10,
  }
  internal enum ValueFormat : byte {
    data = 0,
    rule = 1,
    /// <summary>
    /// @ is needed because decimal is a C# keyword. The member name is still decimal.
    /// </summary>
    @decimal = 2,
    hex = 3,
    binary = 4,
  }
  /// <summary>
  /// VHTTPSession is passed by ref so a handler can supply or replace the session object the caller
  /// continues with.
  /// </summary>
  public delegate void TOnCreateSession(TInContext ASender, ref TInHTTPSession VHTTPSession);
  public delegate void TInHTTPGetEvent(TInContext AContext, TInHTTPRequestInfo ARequestInfo, TInHTTPResponseInfo AResponseInfo);
  /// <summary>
  /// VContinueProcessing is passed by ref. The handler's assignment is what the caller sees after
  /// the event returns.
  /// </summary>
  public delegate void TInHTTPInvalidSessionEvent(TInContext AContext, TInHTTPRequestInfo ARequestInfo, TInHTTPResponseInfo AResponseInfo, ref bool VContinueProcessing, string AInvalidSessionID);
  public delegate void TInHTTPOtherEvent(TInContext AContext, string asCommand, string asData, string asVersion);
  public delegate void TIdServerThreadEvent(TInContext AContext);
  public delegate void TIdServerThreadExceptionEvent(TInContext AContext, System.Exception AException);
  public delegate string TIdReadLnFunction();
  public delegate void TIdStatusEvent(object ASender, TIdStatus AStatus, string AStatusText);
  public delegate int TPosProc(string substr, string str);
  public delegate void TInInterceptStreamEvent(TIdConnectionIntercept ASender, ref byte[] ABuffer);
  public delegate void TInInterceptNotifyEvent(TIdConnectionIntercept ASender);
  /// <summary>
  /// AData is an untyped pointer, so handlers of this delegate must be compiled with unsafe code
  /// enabled.
  /// </summary>
  public unsafe delegate void TInSynchronizeThreadEvent(TInThread AThread, void* AData);
#if REPEAT_TInContextDelegates // built from InContext.dcs.cs
  public delegate void TInContextAfterRun(TInContext AContext);
  public delegate void TInContextBeforeRun(TInContext AContext);
  public delegate bool TInContextRun(TInContext AContext);
#endif
  public delegate void TInExceptionThreadEvent(TInThread AThread, System.Exception AException);
  public delegate void TOnCloseSessionEvent(IWApplication ASession);
  public delegate void TReceivedFileEvent(object ASender, string AFilename);
  public delegate void TInBufferBytesRemoved(object ASender, int ABytes);
  public delegate void TOnUpdateTotalBytes(object ASender, long ABytes);
  /// <summary>
  /// Both sequence numbers are passed so a handler can compare a resubmitted request against the
  /// current one. VHandled and VExecute are written back to the caller.
  /// </summary>
  public delegate void TOnBackButtonEvent(int ASubmittedSequence, int ACurrentSequence, string AFormName, ref bool VHandled, ref bool VExecute);
  public delegate void TStringEvent(System.ComponentModel.Component ASender, string AString);
  /// <summary>
  /// A handler may assign VPostStream to supply the stream the caller uses for the posted data.
  /// </summary>
  public delegate void TOnCreatePostStream(TInContext AContext, ref Elrevia.Vcl.TStream VPostStream);
  public delegate void TOnDispatch(object Sender, Elrevia.Vcl.TWebRequest Request, Elrevia.Vcl.TWebResponse Response, ref bool Handled);
  public delegate void TOnExceptionEvent(IWApplication AApplication, System.Exception AException);
  /// <summary>
  /// AValid is passed by ref. A handler's assignment to it is returned to the caller as the result.
  /// </summary>
  public delegate void TOnFileAccess(Elrevia.Vcl.TWebRequest ARequest, string AUsername, string APassword, string AFile, ref bool AValid);
  /// <summary>
  /// VNewSessionID is passed by ref, so a handler can overwrite the session id proposed by the
  /// caller.
  /// </summary>
  public delegate void TOnGetSessionID(IWApplication ASession, ref string VNewSessionID);
  public delegate void TOnInvalidCommandEvent(Elrevia.Vcl.TWebRequest ARequest, Elrevia.Vcl.TWebResponse AResponse, string AMsg);
  /// <summary>
  /// VMainForm is passed by ref, so a handler can choose which form the new session starts with.
  /// </summary>
  public delegate void TOnNewSessionEvent(IWApplication ASession, ref BaseForm VMainForm);
  public delegate void TOnParentChange(System.ComponentModel.Component ASelf, System.ComponentModel.Component AOldParent, System.ComponentModel.Component ANewParent);
  public delegate void TOnReEntryEvent(IWApplication ASession);
  public delegate void TOnSessionEndEvent(TInHTTPSession Sender);
  public delegate void TOnSessionStartEvent(TInHTTPSession Sender);
  public delegate void TWarningProc(string AMsg);
  public delegate void TSubmitProc(string AValue);
  public delegate void TWorkBeginEvent(object ASender, TWorkMode AWorkMode, int AWorkCountMax);
  public delegate void TWorkEndEvent(object ASender, TWorkMode AWorkMode);
  public delegate void TWorkEvent(object ASender, TWorkMode AWorkMode, int AWorkCount);
  /// <summary>
  /// AValid is returned to the caller through the ref parameter.
  /// </summary>
  public delegate void TOnAuthRequest(string AUserName, string APassword, ref bool AValid);
  public delegate void TOnDebugLog(object ASender, string ALog);
  public delegate void TOnDebugLogBytes(object ASender, int ABytes);
  /// <summary>
  /// The handler receives the WAPClient by ref and can replace it, and the caller continues with
  /// the replaced value.
  /// </summary>
  public delegate void TOnWAPClientDetectEvent(ref WAPClient AWAPClient);
  /// <summary>
  /// This takes an application and returns one, so the caller receives whatever value the function
  /// hands back.
  /// </summary>
  public delegate IWApplication TSetWebApplicationThreadVar(IWApplication AWebApplication);

  /// <summary>
  /// Auto layout lets the runtime reorder these fields. Because of that, this struct cannot be
  /// passed to unmanaged code with a fixed field order.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct XmlDocumentHolder {
    public System.Xml.XmlDocument XmlDoc;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct ContextHolder {
    public BaseHTMLComponentContext AContext;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct TextHolder {
    public string Value;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct DateFormatState {
    public ushort Day;
    public string ADelim;
    public ushort Month;
  }

  /// <summary>
  /// Pack = 1 and Size = 1 fix each instance at one byte. The static byte arrays are not instance
  /// fields, so they do not add to that size.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 1)]
  internal struct EmbeddedData {
    internal static byte[] PrimaryBlob;
    internal static byte[] SecondaryBlob;
    internal static byte[] TertiaryBlob;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct RawText {
    public string Value;
  }

  /// <summary>
  /// Auto layout applies here. This groups the request, response, credentials and result flag
  /// together for a single authentication pass.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct AuthRequestState {
    public Elrevia.Vcl.TWebResponse Response;
    public bool LAuthenticated;
    public string LUser;
    public string LPassword;
    public IWApplication LWebApplication;
    public Elrevia.Vcl.TWebRequest Request;
    public Elrevia.Vcl.TStrings LParams;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct TextValue {
    public string Value;
  }

  /// <summary>
  /// LHeaderHasBeenWritten travels with the list of processed controls, so both reflect the same
  /// render pass.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct PageRenderState {
    public ContainerContext AContainerContext;
    public BasePageContext APageContext;
    public Elrevia.Vcl.TStringList LProcessedControls;
    public bool LHeaderHasBeenWritten;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct XmlDocumentState {
    public System.Xml.XmlDocument XmlDoc;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct TextState {
    public string Value;
  }
}

namespace Elrevia.Delphi {
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct ParseState {
    public int Index;
    public int Len;
    public int Offset;
    public double LDouble;
    public string Content;
    public int Digit;
    public double LResult;
  }
  /// <summary>
  /// The subrange attribute spans the full int range, while the enum itself is stored as sbyte.
  /// </summary>
  [Elrevia.Delphi.TInt32Subrange(-2147483648, 2147483647, typeof(ByteBool))]
  [Elrevia.Delphi.TSubrange()]
  public enum ByteBool : sbyte {
    MinValue = 0,
    MaxValue = -1,
  }
  public interface IFreeNotify {
    void BeforeFree();
  }
  public interface IProxySystemSupport {
    bool GetMethodAddress([TAliasType(typeof(ClassReference))] ClassReference AClass, [System.Runtime.InteropServices.In] string AName, out System.Reflection.MemberInfo ACode);
  }
  public interface ITextDeviceFactory {
    int Open(Text t, ushort Mode);
    int Close(Text t);
  }
  /// <summary>
  /// These ordinals are the bit positions in TPackageFlags.
  /// </summary>
  public enum TPackageFlag : byte {
    pf_NeverBuild = 0,
    pf_DesignOnly = 1,
    pf_RunOnly = 2,
    pfDuplicateEnable = 3,
  }
  [Elrevia.Delphi.TSetElementType(typeof(TPackageFlag))]
  [System.Serializable]
  [System.FlagsAttribute()]
  public enum TPackageFlags : byte {
    pf_NeverBuild = 1,
    pf_DesignOnly = 2,
    pf_RunOnly = 4,
    pfDuplicateEnable = 8,
  }
  public enum TTextLineBreakStyle : byte {
    tlbsLF = 0,
    tlbsCRLF = 1,
  }
  public delegate void TVCLFreeNotify(object AInstance);
  public delegate string TVCLGetClassName(System.Type AType, string ASuggestedName);
  public delegate void TVCLInitLocaleOverride();
  [Elrevia.Delphi.TInt32Subrange(-2147483648, 2147483647, typeof(WordBool))]
  [Elrevia.Delphi.TSubrange()]
  public enum WordBool : short {
    MinValue = 0,
    MaxValue = -1,
  }
  public delegate void _FinalizeHandler();
}

namespace Elrevia.Vcl {
  public enum ComponentStyle : byte {
    csInheritable = 0,
    csCheckPropAvail = 1,
    csSubComponent = 2,
    csTransient = 3,
  }
  /// <summary>
  /// The ordinals run from 0 to 11. If each state were mapped to one bit, 12 bits would be needed,
  /// which exceeds a byte.
  /// </summary>
  public enum ComponentState : byte {
    csLoading = 0,
    csReading = 1,
    csWriting = 2,
    csDestroying = 3,
    csDesigning = 4,
    csAncestor = 5,
    csUpdating = 6,
    csFixups = 7,
    csFreeNotification = 8,
    csInline = 9,
    csDesignInstance = 10,
    csNotificationSent = 11,
  }
  public enum ReservedFlagA : byte {
    Unused = 0,
  }
  public enum ReservedFlagB : byte {
    Unused = 0,
  }
  internal enum ReservedFlagE : byte {
    Unused = 0,
  }
  public enum ReservedFlagC : byte {
    Unused = 0,
  }
  public enum ReservedFlagD : byte {
    Unused = 0,
  }
  public enum ReplaceMode : byte {
    mdReverseDir = 0,
    mdUpperCase = 1,
    mdLowerCase = 2,
    mdLiteralChar = 3,
  }
  public enum ShiftState : byte {
    ssShift = 0,
    ssAlt = 1,
    ssCtrl = 2,
    ssLeft = 3,
    ssRight = 4,
    ssMiddle = 5,
    ssDouble = 6,
  }
  /// <summary>
  /// The set elements come from TTypeKind, and each flag here is 1 &lt;&lt; that ordinal.
  /// </summary>
  [Elrevia.Delphi.TSetElementType(typeof(TTypeKind))]
  [System.Serializable]
  [System.FlagsAttribute()]
  public enum TypeKinds : ulong {
    tkUnknown = 1,
    tkInteger = 2,
    tkChar = 4,
    tkEnumeration = 8,
    tkFloat = 16,
    tkString = 32,
    tkSet = 64,
    tkClass = 128,
    tkMethod = 256,
    tkWChar = 512,
    tkLString = 1024,
    tkWString = 2048,
    tkVariant = 4096,
    tkArray = 8192,
    tkRecord = 16384,
    tkInterface = 32768,
    tkInt64 = 65536,
    tkDynArray = 131072,
  }
  public enum ReplaceFlags : byte {
    rfReplaceAll = 0,
    rfIgnoreCase = 1,
  }
  public enum StringSeparator : byte {
    sdDelimiter = 0,
    sdQuoteChar = 1,
    sdNameValueSeparator = 2,
    sdLineBreak = 3,
  }
  public enum DrawItemState : byte {
    odSelected = 0,
    odGrayed = 1,
    odDisabled = 2,
    odChecked = 3,
    odFocused = 4,
    odDefault = 5,
    odHotLight = 6,
    odInactive = 7,
    odNoAccel = 8,
    odNoFocusRect = 9,
    odReserved1 = 10,
    odReserved2 = 11,
    odComboBoxEdit = 12,
  }
  /// <summary>
  /// doMDY is 0, so it is the order a zero-initialised field takes.
  /// </summary>
  internal enum DateOrder : byte {
    doMDY = 0,
    doDMY = 1,
    doYMD = 2,
  }
  public delegate void NotifyEvent(object Sender);
  public delegate void ExceptionEvent(System.Exception E);
  public delegate void PageComponentsEvent(string Page, Elrevia.Delphi.ClassReference[] ComponentClasses);
  public delegate void ComponentClassesEvent(Elrevia.Delphi.ClassReference[] ComponentClasses);
  public delegate bool HttpRequestFilter(System.Web.HttpRequest AHttpRequest);
  public delegate TWebRequestHandler WebRequestHandlerFactory();
  public delegate string StringGetter();
  public delegate void DataModuleEvent(TDataModule DataModule);
  public delegate void DataModuleNotifyEvent(TDataModule DataModule);
  internal delegate void ComponentNotifyEvent(object Sender, System.ComponentModel.Component AComponent);

  /// <summary>
  /// This groups the inputs and the Result of one component read so they stay together as a single
  /// state.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct ComponentReadState {
    public System.ComponentModel.Component[] SubComponents;
    public TFilerFlags Flags;
    public System.ComponentModel.Component Component;
    public string CompClass;
    public System.ComponentModel.Component Result;
    public string CompName;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct GroupClassHolder {
    public Elrevia.Delphi.ClassReference AGroupClass;
  }

  /// <summary>
  /// AncestorValid is stored alongside Ancestor, so the two must be set together.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct PropertyLookupState {
    public object Instance;
    public System.Reflection.MemberInfo PropInfo;
    public bool AncestorValid;
    public System.MarshalByRefObject Ancestor;
    public System.ComponentModel.Component RootAncestor;
    public System.ComponentModel.Component Root;
    public TFindMethodNameEvent OnFindMethodName;
    public TWriter Writer;
    public System.ComponentModel.Component LookupRoot;
  }

  /// <summary>
  /// DoCopy and Start are kept together with the result being built.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct StringCopyState {
    public Elrevia.Delphi.AnsiString Temp;
    public int Start;
    public string Result;
    public bool DoCopy;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct PropertyRef {
    public System.MarshalByRefObject Instance;
    public System.Reflection.MemberInfo PropInfo;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct NameHolder {
    public string Name;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct QuoteOptions {
    public bool StripQuotes;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct FilerHolder {
    public TFiler Filer;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct BaseDateHolder {
    public Elrevia.Delphi.TDateTime ABaseDate;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct ValueHolder {
    public object Value;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct CodePageHolder {
    public _cpinfo AnsiCPInfo;
  }

  /// <summary>
  /// The two lists are kept side by side so an item can be tracked as either finished or not
  /// finished.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct AncestorLists {
    public TList FinishedList;
    public TList NotFinishedList;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct PropertyPathState {
    public System.MarshalByRefObject AInstance;
    public string PropPath;
  }

  /// <summary>
  /// NestingLevel is kept together with the reader and writer whose nesting it counts.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct ReaderWriterState {
    public int NestingLevel;
    public TWriter Writer;
    public TReader Reader;
    public string ObjectName;
    public string PropName;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct StringHolder {
    public string Text;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct AncestorInstance {
    public Elrevia.Delphi.ClassReference RootAncestor;
    public System.ComponentModel.Component Instance;
  }

  [System.CLSCompliantAttribute(false)]
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public interface IComponentBase {
    void set_Name([System.Runtime.InteropServices.In] [TComponentName] string NewName);
    bool UpdateAction(TBasicAction Action);
    void SetParentComponent(System.ComponentModel.Component Value);
    bool HasParent();
    System.ComponentModel.Component GetParentComponent();
    bool ExecuteAction(TBasicAction Action);
    void WriteState(TWriter Writer);
    void ValidateInsert(System.ComponentModel.Component AComponent);
    void ValidateContainer(System.ComponentModel.Component AComponent);
    void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName);
    void Updated();
    void Updating();
    void SetChildOrder(System.ComponentModel.Component Child, int Order);
    void SetName([System.Runtime.InteropServices.In] [TComponentName] string NewName);
    void ReadState(TReader Reader);
    void PaletteCreated();
    void Notification(System.ComponentModel.Component AComponent, TOperation Operation);
    void Loaded();
    System.ComponentModel.Component GetChildParent();
    System.ComponentModel.Component GetChildOwner();
    void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root);
  }

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  [System.CLSCompliantAttribute(false)]
  public interface IDesignPersistent {
    IDesignerNotify GetRootDesigner();
    string GetNamePath();
    void Assign(System.MarshalByRefObject Source);
    System.MarshalByRefObject GetOwner();
    void DefineProperties(TFiler Filer);
    void AssignTo(System.MarshalByRefObject Dest);
  }

  /// <summary>
  /// The GUID is the COM identity of this interface. It must stay exactly as written, or
  /// QueryInterface on the COM object fails.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.GuidAttribute("51AAE3E0-7486-11cf-A0C2-00AA0062BE57")]
  public interface IActiveDesigner {
    /// <summary>
    /// PreserveSig makes the call return the raw HRESULT as an int instead of throwing on failure.
    /// Callers must check the result themselves.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [return: HRESULT]
    int GetRuntimeClassID(ref System.Guid clsid);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [return: HRESULT]
    int GetRuntimeMiscStatusFlags(ref uint dwMiscFlags);
    /// <summary>
    /// LPStruct marshals the Guid by reference, as a pointer to the native GUID, even though it is
    /// declared as a value here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [return: HRESULT]
    int QueryPersistenceInterface([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] System.Guid iid);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [return: HRESULT]
    int SaveRuntimeState([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] System.Guid iidItf, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] System.Guid iidObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object Obj);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [return: HRESULT]
    int GetExtensibilityObject([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] ref object ppvObjOut);
  }

  /// <summary>
  /// The GUID must match the native interface id, and the method order below must match its vtable.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.GuidAttribute("0000010F-0000-0000-C000-000000000046")]
  public interface IAdviseSink {
    /// <summary>
    /// Both structs are passed in by reference, so they are not copied back after the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void OnDataChange([System.Runtime.InteropServices.In] ref tagFORMATETC formatetc, [System.Runtime.InteropServices.In] ref tagSTGMEDIUM stgmed);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void OnViewChange(int dwAspect, int lindex);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void OnRename([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::System.Runtime.InteropServices.ComTypes.IMoniker mk);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void OnSave();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void OnClose();
  }

  /// <summary>
  /// The methods before OnLinkSrcChange must stay in the same order as in IAdviseSink so the slots
  /// line up.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.GuidAttribute("00000125-0000-0000-C000-000000000046")]
  public interface IAdviseSink2 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void OnDataChange([System.Runtime.InteropServices.In] ref tagFORMATETC formatetc, [System.Runtime.InteropServices.In] ref tagSTGMEDIUM stgmed);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void OnViewChange(int dwAspect, int lindex);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void OnRename([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::System.Runtime.InteropServices.ComTypes.IMoniker mk);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void OnSave();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void OnClose();
    /// <summary>
    /// This method has no PreserveSig. A failing HRESULT from it is therefore turned into a managed
    /// exception, not returned.
    /// </summary>
    void OnLinkSrcChange([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::System.Runtime.InteropServices.ComTypes.IMoniker mk);
  }
}
