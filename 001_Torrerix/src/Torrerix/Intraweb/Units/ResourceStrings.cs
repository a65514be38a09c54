/*
 * Declares the text entries of these Intraweb units in two groups of members: public static string
 * fields with an RS or rs prefix, and string constants used as keys, each built from one fixed
 * prefix, a colon and an entry name. The constants are compile-time values that callers copy into
 * their own code, so reading one never runs anything in this class. Reading or writing an RS
 * field, or creating an instance, first runs the static constructor. That constructor forces the
 * type initializer of Elrevia.Delphi.Units.System and then calls fle. An RS field that is never
 * assigned reads null.
 */
namespace Torrerix.Intraweb.Units
{
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed partial class ResourceStrings
    {
        /// <summary>
        /// Carriage return followed by line feed. Because it is const, the compiler copies the two
        /// characters into every caller. A change here therefore reaches only code that is rebuilt
        /// against this class, and an already compiled caller keeps the old value.
        /// </summary>
        public const string EOL = "\r\n";
        /// <summary>
        /// Being static and not readonly, each RS field has one copy per process shared by every
        /// caller, so a store made anywhere changes the text every later reader sees. When a field
        /// still holds null, string concatenation treats it as empty, while calling a member on it,
        /// such as Length, throws NullReferenceException.
        /// </summary>
        public static string RSOK;
        /// <summary>
        /// C# names are case-sensitive, so this field must be referenced as RSPermissionDEnied
        /// exactly. The key constant PermissionDenied further down uses different casing, so
        /// neither name can be derived from the other by adding or removing the prefix alone.
        /// </summary>
        public static string RSPermissionDEnied;
        public static string RSShowMessageNotSupported;
        public static string RSSecureModeRequired;
        public static string RSNonSecureModeRequired;
        public static string RSAppStartedAndListening;
        public static string RSNotSupportedDuringPartialUpdate;
        public static string RSWebApplicationRequiered;
        public static string RSOptionsMenuCaption;
        public static string RSDeviceSimulationMenuCaption;
        public static string RSHTML32Caption;
        public static string RSWMLCaption;
        public static string RSXHTMLMPCaption;
        /// <summary>
        /// The hint fields run WML, XHTMLMP, HTML32, while the caption fields above and the keys
        /// below run HTML32, WML, XHTMLMP. Field order has no effect here: no field has an
        /// initializer, so there is nothing to run in sequence, and every field starts null
        /// wherever it is declared.
        /// </summary>
        public static string RSWMLHint;
        public static string RSXHTMLMPHint;
        public static string RSHTML32Hint;
        public static string RSUnknownClientType;
        public static string RSCannotShowNonAppForms;
        public static string RSCannotHideNonAppForms;
        public static string RSCannotReleaseNonAppForms;
        public static string RSUnknownBrowserType;
        public static string RSMustBeAppForm;
        public static string RSPersonalLimitation;
        public static string RSWrongIPForSession;
        public static string RSWrongBrowserForSession;
        public static string RSWrongSubnetForSession;
        public static string RSClientSideInEnterprise;
        public static string RSValidationRequeredField;
        public static string RSInvalidComponentName;
        public static string RSDroppedConnection;
        public static string RSNotFound;
        public static string RSNoSubmitComponent;
        public static string RSNoSubmitHandler;
        public static string RSInvalidFunction;
        public static string RSInvalidHeight;
        public static string RSInvalidWidth;
        public static string RSIndexOutOfBounds;
        public static string RSNoServerController;
        public static string RSSessionNotFound;
        public static string RSNotForThisProcess;
        public static string RSRefreshWarning;
        public static string RSResourceNotFound;
        public static string RSNoMainForm;
        public static string RSDeviceNotSupported;
        public static string RSNoServerControllerClass;
        public static string RSUnknownSessionMethod;
        public static string RSInvalidBrowser;
        public static string RSMessageDialog;
        /// <summary>
        /// Each colour name is its own field, so a store into RSColorRed changes only that entry.
        /// The key list below declares the same five colour names in the same order.
        /// </summary>
        public static string RSColorRed;
        public static string RSColorBlue;
        public static string RSColorGreen;
        public static string RSColorYellow;
        public static string RSColorBrown;
        public static string RSTextError;
        public static string RSCannotReceiveFocus;
        public static string RSErrorCreatingSession;
        /// <summary>
        /// RSUnknowBrowser and RSUnknownBrowserType above are two separate fields with their own
        /// storage. Assigning one leaves the other as it was, so code that wants both set must
        /// assign both.
        /// </summary>
        public static string RSUnknowBrowser;
        /// <summary>
        /// The browser entries here run IE, NS6Gecko, NS7Gecko, Opera, Unrecognizable, Safari, NS4,
        /// WAP, Other, while the same names in the key list appear in another order. Members are
        /// referenced by name and not by position, so that difference affects nothing.
        /// </summary>
        public static string RSIE;
        public static string RSNS6Gecko;
        public static string RSNS7Gecko;
        public static string RSOpera;
        public static string RSUnrecognizable;
        public static string RSSafari;
        public static string RSNS4;
        public static string RSWAP;
        public static string RSOther;
        public static string RSHTML32Test;
        public static string RSWMLTest;
        public static string RSXHTMLMPTest;
        public static string RSNoCookieSupport;
        public static string RSNoJSSupport;
        public static string RSCantFindInternalFile;
        public static string RSExecuteError;
        public static string RSIWVersion;
        public static string RSHTTPPort;
        public static string RSHTTPSPort;
        public static string RSBindError;
        public static string RSLicenseNumber;
        /// <summary>
        /// Ten button texts follow, First through Refresh. They are fields distinct from
        /// RSCancelButton, RSOKButton and RSCancelMessage further down, so setting RSbtnNameCancel
        /// leaves those untouched.
        /// </summary>
        public static string RSbtnNameFirst;
        public static string RSbtnNamePrior;
        public static string RSbtnNameNext;
        public static string RSbtnNameLast;
        public static string RSbtnNameInsert;
        public static string RSbtnNameDelete;
        public static string RSbtnNameEdit;
        public static string RSbtnNamePost;
        public static string RSbtnNameCancel;
        public static string RSbtnNameRefresh;
        public static string RSUnsupportedFieldType;
        public static string RSNoRefereshWhileInEdit;
        public static string RSInvalidResponse;
        public static string RSDeleteMessage;
        public static string RSUpdateMessage;
        public static string RSCancelMessage;
        public static string RSInvalidSessionTimeout;
        public static string RSEmptyWorkAreaPath;
        public static string RSFormPreviewError;
        public static string RSHTMLEditorError;
        public static string RSIE55OrLater;
        public static string RSScriptEditorCaption;
        public static string RSScriptEditorEvent;
        public static string RSScriptEditorCode;
        /// <summary>
        /// RSOKButton and RSOK at the top are distinct fields; one can hold a value while the other
        /// is still null.
        /// </summary>
        public static string RSOKButton;
        public static string RSCancelButton;
        public static string RSApplyButton;
        public static string RSNewRoot;
        public static string RSNewItem;
        public static string RSDeleteItem;
        public static string RSEditCaption;
        public static string RSMsgDeleteItem;
        public static string RSApacheDSOError;
        public static string RSISAPIError;
        public static string RSStandaloneError;
        public static string RSAuthFailed;
        public static string RSToolBarError;
        public static string RSRedirecting;
        public static string RSCanUseIWControlOnVCLForm;
        /// <summary>
        /// A C# identifier may not begin with a digit, so these two names are legal only because of
        /// the RS prefix. The key list has No4On32Form and No32On4Form rather than names that start
        /// with a digit.
        /// </summary>
        public static string RS4On32Form;
        public static string RS32On4Form;
        public static string RSDublicateEventHandler;
        public static string RSMetaFileNotSupported;
        public static string RSLoadImageError;
        public static string RSUnrecognizedCommand;
        public static string RSLayoutMgrNeeded32;
        /// <summary>
        /// The twelve Log entries sit together here, while RSLogCSSRequest is declared apart near
        /// the end of the list. RSLogUnrecognizedCommand is also a separate field from
        /// RSUnrecognizedCommand above.
        /// </summary>
        public static string RSLogExecute;
        public static string RSLogCacheFile;
        public static string RSLogInternalGraphic;
        public static string RSLogJavaScript;
        public static string RSLogNewSession;
        public static string RSLogExternalFile;
        public static string RSLogExplicitStop;
        public static string RSLogUnrecognizedCommand;
        public static string RSLogActiveSessions;
        public static string RSLogTotalBytes;
        public static string RSLogResizeCommand;
        public static string RSLogUpdateCommand;
        /// <summary>
        /// From here to RSAboutHint, each Caption field is immediately followed by its Hint field,
        /// fourteen pairs in all. The key list keeps the same sequence.
        /// </summary>
        public static string RSClearSessionsCaption;
        public static string RSClearSessionsHint;
        public static string RSCopyClipboardCaption;
        public static string RSCopyClipboardHint;
        public static string RSShowDebugInfoCaption;
        public static string RSShowDebugInfoHint;
        public static string RSExitCaption;
        public static string RSExitHint;
        public static string RSExecuteCaption;
        public static string RSExecuteHint;
        public static string RSExecuteDefaultCaption;
        public static string RSExecuteDefaultHint;
        public static string RSExecuteIECaption;
        public static string RSExecuteIEHint;
        public static string RSExecuteMozillaCaption;
        public static string RSExecuteMozillaHint;
        public static string RSExecuteFirefoxCaption;
        public static string RSExecuteFirefoxHint;
        public static string RSExecuteNS6Caption;
        public static string RSExecuteNS6Hint;
        public static string RSExecuteOperaCaption;
        public static string RSExecuteOperaHint;
        public static string RSUseSSLCaption;
        public static string RSUseSSLHint;
        public static string RSParamCaption;
        public static string RSParamHint;
        public static string RSAboutCaption;
        public static string RSAboutHint;
        public static string RSFileMenuCaption;
        public static string RSRunMenuCaption;
        public static string RSSelectBrowserCaption;
        public static string RSHelpCaption;
        public static string RSToolBarCaption;
        public static string RSUseParamQueryTitle;
        public static string RSUseParamQueryPrompt;
        /// <summary>
        /// RSCanSetControlToSelf and RSSelectionRequired sit here, but their keys are declared
        /// elsewhere: SelectionRequired right after ValidationRequeredField, and
        /// CanSetControlToSelf after ConnectionSpeed. Reading the two lists side by side will not
        /// line up at this point.
        /// </summary>
        public static string RSCanSetControlToSelf;
        public static string RSSelectionRequired;
        public static string RSConnectionSpeedCaption;
        public static string RSIncorrectSpeed;
        public static string RSSimulSpeed;
        public static string RSConnectionSpeed;
        public static string RSZLibNotFound;
        public static string RSWrongZLibVer;
        public static string RSToday;
        public static string RSPrevious;
        public static string RSNext;
        /// <summary>
        /// These two names start with a lowercase rs. Because identifiers are case-sensitive,
        /// RSEditHTML or RSPreviewHTML would be undeclared names and would fail to compile.
        /// </summary>
        public static string rsEditHTML;
        public static string rsPreviewHTML;
        public static string RSInvalidTimeEditFormat;
        public static string RSMissingContainerOnFrame;
        public static string RSLogCSSRequest;
        public static string RSExceptionSessionExpired;
        public static string RSExceptionOther;
        public static string RSTrappedException;
        /// <summary>
        /// Each key has the form "Torrerix.Intraweb.ResourceStrings:" followed by an entry name. For
        /// example, Ok becomes "Torrerix.Intraweb.ResourceStrings:Ok". The part before the colon is
        /// the same for every key here, and the part after it must be unique, or two texts would
        /// share one key.
        /// </summary>
        [TResourceKeyString]
        public const string Ok = "Torrerix.Intraweb.ResourceStrings:Ok";
        /// <summary>
        /// In each key here, the text after the colon matches the constant's own name, so Ok
        /// carries "Ok" and PermissionDenied carries "PermissionDenied". The default string
        /// equality is ordinal and case-sensitive, so a key ending in "ok" would not equal Ok.
        /// </summary>
        [TResourceKeyString]
        public const string PermissionDenied = "Torrerix.Intraweb.ResourceStrings:PermissionDenied";
        /// <summary>
        /// The compiler checks that no two constants share a name, but not that their strings
        /// differ, so two constants with the same text would compile and be indistinguishable as
        /// keys. Keeping each string equal to its constant's name, as the entries here do, turns a
        /// duplicate string into a duplicate name, which the compiler does reject.
        /// </summary>
        [TResourceKeyString]
        public const string ShowMessageNotSupported = "Torrerix.Intraweb.ResourceStrings:ShowMessageNotSupported";
        /// <summary>
        /// Every key in this list carries TResourceKeyString. An attribute is stored in the
        /// constant's metadata and is visible through reflection, not in the string value itself. A
        /// new key declared without it would still compile and hold the right text, but would lack
        /// that marker.
        /// </summary>
        [TResourceKeyString]
        public const string SecureModeRequired = "Torrerix.Intraweb.ResourceStrings:SecureModeRequired";
        [TResourceKeyString]
        public const string NonSecureModeRequired = "Torrerix.Intraweb.ResourceStrings:NonSecureModeRequired";
        /// <summary>
        /// The prefix shared by every key is 34 characters long: Torrerix (8), a dot, Intraweb (8),
        /// a dot, ResourceStrings (15) and the colon. So Ok is 36 characters, and taking the
        /// substring from index 34 of any key yields its entry name.
        /// </summary>
        [TResourceKeyString]
        public const string AppStartedAndListening = "Torrerix.Intraweb.ResourceStrings:AppStartedAndListening";
        [TResourceKeyString]
        public const string NotSupportedDuringPartialUpdate = "Torrerix.Intraweb.ResourceStrings:NotSupportedDuringPartialUpdate";
        /// <summary>
        /// The prefix is not this type's full name, which includes the Units segment.
        /// typeof(ResourceStrings).FullName gives Torrerix.Intraweb.Units.ResourceStrings, so a key
        /// built from it would differ from every constant here.
        /// </summary>
        [TResourceKeyString]
        public const string WebApplicationRequiered = "Torrerix.Intraweb.ResourceStrings:WebApplicationRequiered";
        [TResourceKeyString]
        public const string OptionsMenuCaption = "Torrerix.Intraweb.ResourceStrings:OptionsMenuCaption";
        /// <summary>
        /// Because they are const strings, these keys can be used where C# requires a constant: as
        /// case labels in a switch over a key, as attribute arguments, or as default parameter
        /// values. A static readonly field could not serve in those places.
        /// </summary>
        [TResourceKeyString]
        public const string DeviceSimulationMenuCaption = "Torrerix.Intraweb.ResourceStrings:DeviceSimulationMenuCaption";
        [TResourceKeyString]
        public const string HTML32Caption = "Torrerix.Intraweb.ResourceStrings:HTML32Caption";
        [TResourceKeyString]
        public const string WMLCaption = "Torrerix.Intraweb.ResourceStrings:WMLCaption";
        [TResourceKeyString]
        public const string XHTMLMPCaption = "Torrerix.Intraweb.ResourceStrings:XHTMLMPCaption";
        /// <summary>
        /// Renaming a key constant breaks callers at compile time. Changing only its text compiles
        /// cleanly and gives a different key in any caller that is rebuilt, while callers not
        /// rebuilt keep the earlier text.
        /// </summary>
        [TResourceKeyString]
        public const string HTML32Hint = "Torrerix.Intraweb.ResourceStrings:HTML32Hint";
        [TResourceKeyString]
        public const string WMLHint = "Torrerix.Intraweb.ResourceStrings:WMLHint";
        [TResourceKeyString]
        public const string XHTMLMPHint = "Torrerix.Intraweb.ResourceStrings:XHTMLMPHint";
        [TResourceKeyString]
        public const string UnknownClientType = "Torrerix.Intraweb.ResourceStrings:UnknownClientType";
        [TResourceKeyString]
        public const string CannotShowNonAppForms = "Torrerix.Intraweb.ResourceStrings:CannotShowNonAppForms";
        [TResourceKeyString]
        public const string CannotHideNonAppForms = "Torrerix.Intraweb.ResourceStrings:CannotHideNonAppForms";
        [TResourceKeyString]
        public const string CannotReleaseNonAppForms = "Torrerix.Intraweb.ResourceStrings:CannotReleaseNonAppForms";
        [TResourceKeyString]
        public const string UnknownBrowserType = "Torrerix.Intraweb.ResourceStrings:UnknownBrowserType";
        [TResourceKeyString]
        public const string MustBeAppForm = "Torrerix.Intraweb.ResourceStrings:MustBeAppForm";
        [TResourceKeyString]
        public const string WrongIPForSession = "Torrerix.Intraweb.ResourceStrings:WrongIPForSession";
        [TResourceKeyString]
        public const string WrongBrowserForSession = "Torrerix.Intraweb.ResourceStrings:WrongBrowserForSession";
        [TResourceKeyString]
        public const string WrongSubnetForSession = "Torrerix.Intraweb.ResourceStrings:WrongSubnetForSession";
        [TResourceKeyString]
        public const string ValidationRequeredField = "Torrerix.Intraweb.ResourceStrings:ValidationRequeredField";
        [TResourceKeyString]
        public const string SelectionRequired = "Torrerix.Intraweb.ResourceStrings:SelectionRequired";
        [TResourceKeyString]
        public const string InvalidComponentName = "Torrerix.Intraweb.ResourceStrings:InvalidComponentName";
        [TResourceKeyString]
        public const string DroppedConnection = "Torrerix.Intraweb.ResourceStrings:DroppedConnection";
        [TResourceKeyString]
        public const string NotFound = "Torrerix.Intraweb.ResourceStrings:NotFound";
        [TResourceKeyString]
        public const string NoSubmitComponent = "Torrerix.Intraweb.ResourceStrings:NoSubmitComponent";
        [TResourceKeyString]
        public const string NoSubmitHandler = "Torrerix.Intraweb.ResourceStrings:NoSubmitHandler";
        [TResourceKeyString]
        public const string InvalidFunction = "Torrerix.Intraweb.ResourceStrings:InvalidFunction";
        [TResourceKeyString]
        public const string InvalidHeight = "Torrerix.Intraweb.ResourceStrings:InvalidHeight";
        [TResourceKeyString]
        public const string InvalidWidth = "Torrerix.Intraweb.ResourceStrings:InvalidWidth";
        [TResourceKeyString]
        public const string IndexOutOfBounds = "Torrerix.Intraweb.ResourceStrings:IndexOutOfBounds";
        [TResourceKeyString]
        public const string NoServerController = "Torrerix.Intraweb.ResourceStrings:NoServerController";
        [TResourceKeyString]
        public const string SessionNotFound = "Torrerix.Intraweb.ResourceStrings:SessionNotFound";
        [TResourceKeyString]
        public const string NotForThisProcess = "Torrerix.Intraweb.ResourceStrings:NotForThisProcess";
        [TResourceKeyString]
        public const string RefreshWarning = "Torrerix.Intraweb.ResourceStrings:RefreshWarning";
        [TResourceKeyString]
        public const string ResourceNotFound = "Torrerix.Intraweb.ResourceStrings:ResourceNotFound";
        [TResourceKeyString]
        public const string NoMainForm = "Torrerix.Intraweb.ResourceStrings:NoMainForm";
        [TResourceKeyString]
        public const string DeviceNotSupported = "Torrerix.Intraweb.ResourceStrings:DeviceNotSupported";
        [TResourceKeyString]
        public const string NoServerControllerClass = "Torrerix.Intraweb.ResourceStrings:NoServerControllerClass";
        [TResourceKeyString]
        public const string UnknownSessionMethod = "Torrerix.Intraweb.ResourceStrings:UnknownSessionMethod";
        [TResourceKeyString]
        public const string InvalidBrowser = "Torrerix.Intraweb.ResourceStrings:InvalidBrowser";
        [TResourceKeyString]
        public const string MessageDialog = "Torrerix.Intraweb.ResourceStrings:MessageDialog";
        [TResourceKeyString]
        public const string ColorRed = "Torrerix.Intraweb.ResourceStrings:ColorRed";
        [TResourceKeyString]
        public const string ColorBlue = "Torrerix.Intraweb.ResourceStrings:ColorBlue";
        [TResourceKeyString]
        public const string ColorGreen = "Torrerix.Intraweb.ResourceStrings:ColorGreen";
        [TResourceKeyString]
        public const string ColorYellow = "Torrerix.Intraweb.ResourceStrings:ColorYellow";
        [TResourceKeyString]
        public const string ColorBrown = "Torrerix.Intraweb.ResourceStrings:ColorBrown";
        [TResourceKeyString]
        public const string TextError = "Torrerix.Intraweb.ResourceStrings:TextError";
        [TResourceKeyString]
        public const string CannotReceiveFocus = "Torrerix.Intraweb.ResourceStrings:CannotReceiveFocus";
        [TResourceKeyString]
        public const string ErrorCreatingSession = "Torrerix.Intraweb.ResourceStrings:ErrorCreatingSession";
        [TResourceKeyString]
        public const string UnknowBrowser = "Torrerix.Intraweb.ResourceStrings:UnknowBrowser";
        /// <summary>
        /// The browser keys IE through Unrecognizable are interleaved with the client test keys
        /// HTML32Test, WMLTest and XHTMLMPTest. Key order carries no meaning, since each constant
        /// is used by name.
        /// </summary>
        [TResourceKeyString]
        public const string IE = "Torrerix.Intraweb.ResourceStrings:IE";
        [TResourceKeyString]
        public const string NS6Gecko = "Torrerix.Intraweb.ResourceStrings:NS6Gecko";
        [TResourceKeyString]
        public const string NS7Gecko = "Torrerix.Intraweb.ResourceStrings:NS7Gecko";
        [TResourceKeyString]
        public const string Opera = "Torrerix.Intraweb.ResourceStrings:Opera";
        [TResourceKeyString]
        public const string NS4 = "Torrerix.Intraweb.ResourceStrings:NS4";
        [TResourceKeyString]
        public const string Other = "Torrerix.Intraweb.ResourceStrings:Other";
        [TResourceKeyString]
        public const string HTML32Test = "Torrerix.Intraweb.ResourceStrings:HTML32Test";
        [TResourceKeyString]
        public const string WMLTest = "Torrerix.Intraweb.ResourceStrings:WMLTest";
        [TResourceKeyString]
        public const string WAP = "Torrerix.Intraweb.ResourceStrings:WAP";
        [TResourceKeyString]
        public const string XHTMLMPTest = "Torrerix.Intraweb.ResourceStrings:XHTMLMPTest";
        [TResourceKeyString]
        public const string Safari = "Torrerix.Intraweb.ResourceStrings:Safari";
        [TResourceKeyString]
        public const string Unrecognizable = "Torrerix.Intraweb.ResourceStrings:Unrecognizable";
        [TResourceKeyString]
        public const string NoCookieSupport = "Torrerix.Intraweb.ResourceStrings:NoCookieSupport";
        [TResourceKeyString]
        public const string NoJSSupport = "Torrerix.Intraweb.ResourceStrings:NoJSSupport";
        [TResourceKeyString]
        public const string CantFindInternalFile = "Torrerix.Intraweb.ResourceStrings:CantFindInternalFile";
        [TResourceKeyString]
        public const string ExecuteError = "Torrerix.Intraweb.ResourceStrings:ExecuteError";
        [TResourceKeyString]
        public const string IWVersion = "Torrerix.Intraweb.ResourceStrings:IWVersion";
        [TResourceKeyString]
        public const string HTTPPort = "Torrerix.Intraweb.ResourceStrings:HTTPPort";
        [TResourceKeyString]
        public const string HTTPSPort = "Torrerix.Intraweb.ResourceStrings:HTTPSPort";
        [TResourceKeyString]
        public const string BindError = "Torrerix.Intraweb.ResourceStrings:BindError";
        [TResourceKeyString]
        public const string LicenseNumber = "Torrerix.Intraweb.ResourceStrings:LicenseNumber";
        /// <summary>
        /// The ten btnName keys keep the lowercase btn of the RSbtnName fields. Under
        /// case-sensitive comparison, a key text ending in btnNameFirst and one ending in
        /// BtnNameFirst are different keys.
        /// </summary>
        [TResourceKeyString]
        public const string btnNameFirst = "Torrerix.Intraweb.ResourceStrings:btnNameFirst";
        [TResourceKeyString]
        public const string btnNamePrior = "Torrerix.Intraweb.ResourceStrings:btnNamePrior";
        [TResourceKeyString]
        public const string btnNameNext = "Torrerix.Intraweb.ResourceStrings:btnNameNext";
        [TResourceKeyString]
        public const string btnNameLast = "Torrerix.Intraweb.ResourceStrings:btnNameLast";
        [TResourceKeyString]
        public const string btnNameInsert = "Torrerix.Intraweb.ResourceStrings:btnNameInsert";
        [TResourceKeyString]
        public const string btnNameDelete = "Torrerix.Intraweb.ResourceStrings:btnNameDelete";
        [TResourceKeyString]
        public const string btnNameEdit = "Torrerix.Intraweb.ResourceStrings:btnNameEdit";
        [TResourceKeyString]
        public const string btnNamePost = "Torrerix.Intraweb.ResourceStrings:btnNamePost";
        [TResourceKeyString]
        public const string btnNameCancel = "Torrerix.Intraweb.ResourceStrings:btnNameCancel";
        [TResourceKeyString]
        public const string btnNameRefresh = "Torrerix.Intraweb.ResourceStrings:btnNameRefresh";
        [TResourceKeyString]
        public const string UnsupportedFieldType = "Torrerix.Intraweb.ResourceStrings:UnsupportedFieldType";
        [TResourceKeyString]
        public const string NoRefereshWhileInEdit = "Torrerix.Intraweb.ResourceStrings:NoRefereshWhileInEdit";
        [TResourceKeyString]
        public const string InvalidResponse = "Torrerix.Intraweb.ResourceStrings:InvalidResponse";
        [TResourceKeyString]
        public const string DeleteMessage = "Torrerix.Intraweb.ResourceStrings:DeleteMessage";
        [TResourceKeyString]
        public const string UpdateMessage = "Torrerix.Intraweb.ResourceStrings:UpdateMessage";
        [TResourceKeyString]
        public const string CancelMessage = "Torrerix.Intraweb.ResourceStrings:CancelMessage";
        [TResourceKeyString]
        public const string InvalidSessionTimeout = "Torrerix.Intraweb.ResourceStrings:InvalidSessionTimeout";
        [TResourceKeyString]
        public const string EmptyWorkAreaPath = "Torrerix.Intraweb.ResourceStrings:EmptyWorkAreaPath";
        [TResourceKeyString]
        public const string FormPreviewError = "Torrerix.Intraweb.ResourceStrings:FormPreviewError";
        [TResourceKeyString]
        public const string HTMLEditorError = "Torrerix.Intraweb.ResourceStrings:HTMLEditorError";
        [TResourceKeyString]
        public const string IE55OrLater = "Torrerix.Intraweb.ResourceStrings:IE55OrLater";
        [TResourceKeyString]
        public const string ScriptEditorCaption = "Torrerix.Intraweb.ResourceStrings:ScriptEditorCaption";
        [TResourceKeyString]
        public const string ScriptEditorEvent = "Torrerix.Intraweb.ResourceStrings:ScriptEditorEvent";
        [TResourceKeyString]
        public const string ScriptEditorCode = "Torrerix.Intraweb.ResourceStrings:ScriptEditorCode";
        /// <summary>
        /// OKButton is a separate key from Ok at the top of the list. Their texts differ after the
        /// colon, so one never equals the other.
        /// </summary>
        [TResourceKeyString]
        public const string OKButton = "Torrerix.Intraweb.ResourceStrings:OKButton";
        [TResourceKeyString]
        public const string CancelButton = "Torrerix.Intraweb.ResourceStrings:CancelButton";
        [TResourceKeyString]
        public const string ApplyButton = "Torrerix.Intraweb.ResourceStrings:ApplyButton";
        [TResourceKeyString]
        public const string NewRoot = "Torrerix.Intraweb.ResourceStrings:NewRoot";
        [TResourceKeyString]
        public const string NewItem = "Torrerix.Intraweb.ResourceStrings:NewItem";
        [TResourceKeyString]
        public const string DeleteItem = "Torrerix.Intraweb.ResourceStrings:DeleteItem";
        [TResourceKeyString]
        public const string EditCaption = "Torrerix.Intraweb.ResourceStrings:EditCaption";
        [TResourceKeyString]
        public const string MsgDeleteItem = "Torrerix.Intraweb.ResourceStrings:MsgDeleteItem";
        [TResourceKeyString]
        public const string ApacheDSOError = "Torrerix.Intraweb.ResourceStrings:ApacheDSOError";
        [TResourceKeyString]
        public const string ISAPIError = "Torrerix.Intraweb.ResourceStrings:ISAPIError";
        [TResourceKeyString]
        public const string StandaloneError = "Torrerix.Intraweb.ResourceStrings:StandaloneError";
        [TResourceKeyString]
        public const string AuthFailed = "Torrerix.Intraweb.ResourceStrings:AuthFailed";
        [TResourceKeyString]
        public const string ToolBarError = "Torrerix.Intraweb.ResourceStrings:ToolBarError";
        [TResourceKeyString]
        public const string Redirecting = "Torrerix.Intraweb.ResourceStrings:Redirecting";
        [TResourceKeyString]
        public const string CanUseIWControlOnVCLForm = "Torrerix.Intraweb.ResourceStrings:CanUseIWControlOnVCLForm";
        /// <summary>
        /// These two keys begin with No where the RS fields begin with a digit. The text after the
        /// colon uses the same No form, so a string ending in ":4On32Form" matches no key here.
        /// </summary>
        [TResourceKeyString]
        public const string No4On32Form = "Torrerix.Intraweb.ResourceStrings:No4On32Form";
        [TResourceKeyString]
        public const string No32On4Form = "Torrerix.Intraweb.ResourceStrings:No32On4Form";
        [TResourceKeyString]
        public const string DublicateEventHandler = "Torrerix.Intraweb.ResourceStrings:DublicateEventHandler";
        [TResourceKeyString]
        public const string MetaFileNotSupported = "Torrerix.Intraweb.ResourceStrings:MetaFileNotSupported";
        [TResourceKeyString]
        public const string LoadImageError = "Torrerix.Intraweb.ResourceStrings:LoadImageError";
        [TResourceKeyString]
        public const string UnrecognizedCommand = "Torrerix.Intraweb.ResourceStrings:UnrecognizedCommand";
        [TResourceKeyString]
        public const string LayoutMgrNeeded32 = "Torrerix.Intraweb.ResourceStrings:LayoutMgrNeeded32";
        [TResourceKeyString]
        public const string LogExecute = "Torrerix.Intraweb.ResourceStrings:LogExecute";
        [TResourceKeyString]
        public const string LogCacheFile = "Torrerix.Intraweb.ResourceStrings:LogCacheFile";
        [TResourceKeyString]
        public const string LogInternalGraphic = "Torrerix.Intraweb.ResourceStrings:LogInternalGraphic";
        [TResourceKeyString]
        public const string LogJavaScript = "Torrerix.Intraweb.ResourceStrings:LogJavaScript";
        [TResourceKeyString]
        public const string LogNewSession = "Torrerix.Intraweb.ResourceStrings:LogNewSession";
        [TResourceKeyString]
        public const string LogExternalFile = "Torrerix.Intraweb.ResourceStrings:LogExternalFile";
        [TResourceKeyString]
        public const string LogExplicitStop = "Torrerix.Intraweb.ResourceStrings:LogExplicitStop";
        [TResourceKeyString]
        public const string LogUnrecognizedCommand = "Torrerix.Intraweb.ResourceStrings:LogUnrecognizedCommand";
        [TResourceKeyString]
        public const string LogActiveSessions = "Torrerix.Intraweb.ResourceStrings:LogActiveSessions";
        [TResourceKeyString]
        public const string LogTotalBytes = "Torrerix.Intraweb.ResourceStrings:LogTotalBytes";
        [TResourceKeyString]
        public const string LogResizeCommand = "Torrerix.Intraweb.ResourceStrings:LogResizeCommand";
        [TResourceKeyString]
        public const string LogUpdateCommand = "Torrerix.Intraweb.ResourceStrings:LogUpdateCommand";
        /// <summary>
        /// The Caption and Hint keys from here through AboutHint keep the same pairing and sequence
        /// as the corresponding fields in the RS list.
        /// </summary>
        [TResourceKeyString]
        public const string ClearSessionsCaption = "Torrerix.Intraweb.ResourceStrings:ClearSessionsCaption";
        [TResourceKeyString]
        public const string ClearSessionsHint = "Torrerix.Intraweb.ResourceStrings:ClearSessionsHint";
        [TResourceKeyString]
        public const string CopyClipboardCaption = "Torrerix.Intraweb.ResourceStrings:CopyClipboardCaption";
        [TResourceKeyString]
        public const string CopyClipboardHint = "Torrerix.Intraweb.ResourceStrings:CopyClipboardHint";
        [TResourceKeyString]
        public const string ShowDebugInfoCaption = "Torrerix.Intraweb.ResourceStrings:ShowDebugInfoCaption";
        [TResourceKeyString]
        public const string ShowDebugInfoHint = "Torrerix.Intraweb.ResourceStrings:ShowDebugInfoHint";
        [TResourceKeyString]
        public const string ExitCaption = "Torrerix.Intraweb.ResourceStrings:ExitCaption";
        [TResourceKeyString]
        public const string ExitHint = "Torrerix.Intraweb.ResourceStrings:ExitHint";
        [TResourceKeyString]
        public const string ExecuteCaption = "Torrerix.Intraweb.ResourceStrings:ExecuteCaption";
        [TResourceKeyString]
        public const string ExecuteHint = "Torrerix.Intraweb.ResourceStrings:ExecuteHint";
        [TResourceKeyString]
        public const string ExecuteDefaultCaption = "Torrerix.Intraweb.ResourceStrings:ExecuteDefaultCaption";
        [TResourceKeyString]
        public const string ExecuteDefaultHint = "Torrerix.Intraweb.ResourceStrings:ExecuteDefaultHint";
        [TResourceKeyString]
        public const string ExecuteIECaption = "Torrerix.Intraweb.ResourceStrings:ExecuteIECaption";
        [TResourceKeyString]
        public const string ExecuteIEHint = "Torrerix.Intraweb.ResourceStrings:ExecuteIEHint";
        [TResourceKeyString]
        public const string ExecuteMozillaCaption = "Torrerix.Intraweb.ResourceStrings:ExecuteMozillaCaption";
        [TResourceKeyString]
        public const string ExecuteMozillaHint = "Torrerix.Intraweb.ResourceStrings:ExecuteMozillaHint";
        [TResourceKeyString]
        public const string ExecuteFirefoxCaption = "Torrerix.Intraweb.ResourceStrings:ExecuteFirefoxCaption";
        [TResourceKeyString]
        public const string ExecuteFirefoxHint = "Torrerix.Intraweb.ResourceStrings:ExecuteFirefoxHint";
        [TResourceKeyString]
        public const string ExecuteNS6Caption = "Torrerix.Intraweb.ResourceStrings:ExecuteNS6Caption";
        [TResourceKeyString]
        public const string ExecuteNS6Hint = "Torrerix.Intraweb.ResourceStrings:ExecuteNS6Hint";
        [TResourceKeyString]
        public const string ExecuteOperaCaption = "Torrerix.Intraweb.ResourceStrings:ExecuteOperaCaption";
        [TResourceKeyString]
        public const string ExecuteOperaHint = "Torrerix.Intraweb.ResourceStrings:ExecuteOperaHint";
        [TResourceKeyString]
        public const string UseSSLCaption = "Torrerix.Intraweb.ResourceStrings:UseSSLCaption";
        [TResourceKeyString]
        public const string UseSSLHint = "Torrerix.Intraweb.ResourceStrings:UseSSLHint";
        [TResourceKeyString]
        public const string ParamCaption = "Torrerix.Intraweb.ResourceStrings:ParamCaption";
        [TResourceKeyString]
        public const string ParamHint = "Torrerix.Intraweb.ResourceStrings:ParamHint";
        [TResourceKeyString]
        public const string AboutCaption = "Torrerix.Intraweb.ResourceStrings:AboutCaption";
        [TResourceKeyString]
        public const string AboutHint = "Torrerix.Intraweb.ResourceStrings:AboutHint";
        [TResourceKeyString]
        public const string FileMenuCaption = "Torrerix.Intraweb.ResourceStrings:FileMenuCaption";
        [TResourceKeyString]
        public const string RunMenuCaption = "Torrerix.Intraweb.ResourceStrings:RunMenuCaption";
        [TResourceKeyString]
        public const string SelectBrowserCaption = "Torrerix.Intraweb.ResourceStrings:SelectBrowserCaption";
        [TResourceKeyString]
        public const string HelpCaption = "Torrerix.Intraweb.ResourceStrings:HelpCaption";
        [TResourceKeyString]
        public const string ToolBarCaption = "Torrerix.Intraweb.ResourceStrings:ToolBarCaption";
        [TResourceKeyString]
        public const string UseParamQueryTitle = "Torrerix.Intraweb.ResourceStrings:UseParamQueryTitle";
        [TResourceKeyString]
        public const string UseParamQueryPrompt = "Torrerix.Intraweb.ResourceStrings:UseParamQueryPrompt";
        [TResourceKeyString]
        public const string ConnectionSpeedCaption = "Torrerix.Intraweb.ResourceStrings:ConnectionSpeedCaption";
        [TResourceKeyString]
        public const string IncorrectSpeed = "Torrerix.Intraweb.ResourceStrings:IncorrectSpeed";
        [TResourceKeyString]
        public const string SimulSpeed = "Torrerix.Intraweb.ResourceStrings:SimulSpeed";
        [TResourceKeyString]
        public const string ConnectionSpeed = "Torrerix.Intraweb.ResourceStrings:ConnectionSpeed";
        [TResourceKeyString]
        public const string CanSetControlToSelf = "Torrerix.Intraweb.ResourceStrings:CanSetControlToSelf";
        [TResourceKeyString]
        public const string ZLibNotFound = "Torrerix.Intraweb.ResourceStrings:ZLibNotFound";
        [TResourceKeyString]
        public const string WrongZLibVer = "Torrerix.Intraweb.ResourceStrings:WrongZLibVer";
        [TResourceKeyString]
        public const string Today = "Torrerix.Intraweb.ResourceStrings:Today";
        [TResourceKeyString]
        public const string Previous = "Torrerix.Intraweb.ResourceStrings:Previous";
        [TResourceKeyString]
        public const string Next = "Torrerix.Intraweb.ResourceStrings:Next";
        /// <summary>
        /// The key names EditHTML and PreviewHTML line up with rsEditHTML and rsPreviewHTML only
        /// when the two-letter prefix is stripped without regard to case. Stripping "RS"
        /// case-sensitively would leave those field names unchanged.
        /// </summary>
        [TResourceKeyString]
        public const string EditHTML = "Torrerix.Intraweb.ResourceStrings:EditHTML";
        [TResourceKeyString]
        public const string PreviewHTML = "Torrerix.Intraweb.ResourceStrings:PreviewHTML";
        [TResourceKeyString]
        public const string InvalidTimeEditFormat = "Torrerix.Intraweb.ResourceStrings:InvalidTimeEditFormat";
        [TResourceKeyString]
        public const string MissingContainerOnFrame = "Torrerix.Intraweb.ResourceStrings:MissingContainerOnFrame";
        [TResourceKeyString]
        public const string LogCSSRequest = "Torrerix.Intraweb.ResourceStrings:LogCSSRequest";
        [TResourceKeyString]
        public const string ExceptionSessionExpired = "Torrerix.Intraweb.ResourceStrings:ExceptionSessionExpired";
        [TResourceKeyString]
        public const string ExceptionOther = "Torrerix.Intraweb.ResourceStrings:ExceptionOther";
        /// <summary>
        /// TrappedException closes the list. A key appended after it needs the attribute and the
        /// shared prefix to match every other entry.
        /// </summary>
        [TResourceKeyString]
        public const string TrappedException = "Torrerix.Intraweb.ResourceStrings:TrappedException";

        /// <summary>
        /// A static constructor runs once per type, before the first read or write of an RS field
        /// or the first instance. With an explicit static constructor, the runtime does not run the
        /// initializer at an earlier time of its choosing, so the two calls below happen exactly at
        /// that first use. Reading a key constant does not count as a use, because the compiler has
        /// already replaced it with its text.
        /// </summary>
        static ResourceStrings()
        {
            // RunClassConstructor runs the type initializer of Elrevia.Delphi.Units.System if it
            // has not run yet and returns at once if it has, so repeating it adds no work after
            // the first time. Placed before fle, it makes that initializer complete before fle
            // starts. If it throws, the exception surfaces here wrapped in
            // TypeInitializationException and fle is not reached.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            // An exception escaping this call or the one above leaves ResourceStrings
            // uninitialized. The runtime then throws TypeInitializationException on this first
            // access and again on every later access to an RS field, since a failed type
            // initializer is not retried for the rest of the application's run.
            fle();
        }
    }
}
