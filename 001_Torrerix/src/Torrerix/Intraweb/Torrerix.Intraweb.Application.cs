/*
 * Holds the state of one web session: its forms, client kind, request and response, identity and
 * cache location, plus the helpers that emit redirects, messages, new windows and files into the
 * page being rendered. The constructor creates the form lists first, then calls InitApplication to
 * pick a client type from the browser, then assigns the session ID and cache folder. Initialize is
 * then given each request and response. ApplicationLock and ApplicationUnlock bracket use of a
 * session found by ID in the shared session list. SetActiveForm and RemoveForm keep a stack of
 * active forms, and ShowMessage and NewWindow write script into the top form's page context.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Torrerix.Intraweb.Units;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
    [ToolboxItem(false)]
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.Application")]
    public partial class IWApplication : PlatformComponent
    {
        /// <summary>
        /// Last result of ComputeSecureMode. Other app types never refresh it, so they keep reading
        /// this stored value, false unless it was set earlier.
        /// </summary>
        internal bool cachedSecureMode;
        /// <summary>
        /// Height and width given to each HTML 4.0 form in SetActiveForm. The constructor sets both
        /// to -1, and SetActiveForm skips resizing while their product is 1.
        /// </summary>
        internal int heightBacking;
        internal int widthBacking;
        protected internal bool FIsPartialUpdate;
        protected internal string FApplicationPath;
        /// <summary>
        /// Stack of shown forms, top at the end. SetActiveForm pushes onto it, RemoveForm deletes
        /// from it, and GetActiveForm reads the last entry.
        /// </summary>
        protected internal TList FActiveForms;
        protected internal int FActiveFormCount;
        /// <summary>
        /// Forms passed to ReleaseForm, each held at most once. Nothing in this class removes
        /// entries from it.
        /// </summary>
        protected internal TList FReleasedForms;
        protected internal string FAppID;
        protected internal string FAppURLBase;
        protected internal string FAuthPassword;
        protected internal string FAuthUser;
        protected internal Browser FBrowser;
        protected internal ClientType FClientType;
        protected internal object FData;
        protected internal THTTPFiles FFileList;
        protected internal string FFormAction;
        /// <summary>
        /// Every BaseForm owned by this component, kept in step by Notification. It is separate
        /// from the active-form stack.
        /// </summary>
        protected internal TList FForms;
        protected internal string FIP;
        protected internal TDateTime FLastAccess;
        protected internal string FRedirectURL;
        protected internal string FReferringURL;
        protected internal TWebResponse FResponse;
        protected internal TWebRequest FRequest;
        protected internal TStrings FRunParams;
        protected internal int FSessionTimeOut;
        protected internal TDateTime FSessionTimeStamp;
        protected internal bool FTerminated;
        protected internal string FTerminateMessage;
        /// <summary>
        /// Only read into the exec action URL under URL session tracking. This class never assigns
        /// it.
        /// </summary>
        protected internal uint FTrackID;
        protected internal string FTaggedSessionName;
        protected internal string FUserCacheDir;
        protected internal WAPClient FWAPClient;
        /// <summary>
        /// Other app types get no recomputation, so the cached flag stands.
        /// </summary>
        internal bool ComputeSecureMode()
        {
            if (Torrerix.Intraweb.Units.Global.GAppType == AppType.atISAPI || Torrerix.Intraweb.Units.Global.GAppType == AppType.atDotNET)
            {
                // Reads one request field by a fixed name. Request must already be set by
                // Initialize, or the read has nothing to work on.
                string x = Request.GetFieldByName(string.Intern(StringDecryptor.DecryptString("\u0003,$0#\0+)!7", 1179507138)));
                // WideCompareText ignores case, so any casing of the expected value sets secure
                // mode; any other value, including empty, clears it.
                cachedSecureMode = SysUtils.WideCompareText(x, string.Intern(StringDecryptor.DecryptString("\u0002,!/", 790625688))) == 0;
            }
            return cachedSecureMode;
        }
        /// <summary>
        /// Builds the URL a form posts back to, with a shape that depends on the server's session
        /// tracking method. For any method other than the three handled here, the result stays
        /// null.
        /// </summary>
        internal string BuildExecAction()
        {
            string f = null;
            SessionTrackingMethod p = Torrerix.Intraweb.Units.Global.GServerController.SessionTrackingMethod;
            // URL tracking carries the session in the path itself: base, separator, exec command,
            // track ID, separator and AppID, joined from seven pieces.
            if (p == SessionTrackingMethod.tmURL)
            {
                string n = System.Convert.ToString((long)FTrackID);
                string[] cy = new string[7];
                cy[0] = AppURLBase;
                cy[1] = string.Intern(StringDecryptor.DecryptString("\u0001\u0003\u0003\n", 105121231));
                cy[2] = Torrerix.Intraweb.Units.Global.GServerController.ExecCmd;
                cy[3] = string.Intern(StringDecryptor.DecryptString("\u0001\u0003\f\u0004\u0007\u000f", 114177599));
                cy[4] = n;
                cy[5] = string.Intern(StringDecryptor.DecryptString("\u0002/\u0016\u0002", 2051033801));
                cy[6] = AppID;
                f = string.Concat(cy);
            }
            else if (p == SessionTrackingMethod.tmCookie)
            {
                f = string.Concat(AppURLBase, string.Intern(StringDecryptor.DecryptString("\u0003.'7", 600832964)), Torrerix.Intraweb.Units.Global.GServerController.ExecCmd);
            }
            else if (p == SessionTrackingMethod.tmHidden)
            {
                f = string.Concat(AppURLBase, string.Intern(StringDecryptor.DecryptString("\0,=0 ,6-\u0015/", 634958584)), Torrerix.Intraweb.Units.Global.GServerController.ExecCmd);
            }
            return f;
        }
        protected internal void SetFileList(THTTPFiles AValue)
        {
            FFileList = AValue;
        }
        /// <summary>
        /// Returns the form on top of the active stack, or null when the stack is empty. Nothing is
        /// popped.
        /// </summary>
        protected internal TPlatformComponent GetActiveForm()
        {
            TPlatformComponent c = null;
            if (FActiveForms.Count > 0)
            {
                c = FActiveForms.Last() as TPlatformComponent;
            }
            return c;
        }
        /// <summary>
        /// No range check is done here, so callers must keep AIndex between 0 and FormCount - 1.
        /// </summary>
        protected internal TPlatformComponent GetForm(int AIndex)
        {
            TPlatformComponent c = FForms[AIndex] as TPlatformComponent;
            return c;
        }
        protected internal int GetFormCount()
        {
            int c = FForms.Count;
            return c;
        }
        protected internal int GetActiveFormCount()
        {
            int c = FActiveForms.Count;
            return c;
        }
        /// <summary>
        /// Standalone servers, and servers set to use internal files, serve them from the app's own
        /// URL base. Otherwise the separately configured internal-files URL is used.
        /// </summary>
        protected internal string GetInternalURLBase()
        {
            string c;
            if (Torrerix.Intraweb.Units.Global.GServerController.UseInternalFiles || Torrerix.Intraweb.Units.Global.GAppType == AppType.atStandAlone)
            {
                c = FAppURLBase;
            }
            else
            {
                c = Torrerix.Intraweb.Units.Global.GServerController.InternalFilesURL;
            }
            return c;
        }
        /// <summary>
        /// Looks the path up lazily on first use and keeps it. If the lookup returns an empty
        /// string, it is tried again on the next call.
        /// </summary>
        protected internal string GetApplicationPath()
        {
            if (Elrevia.Delphi.Units.System.CompareStr(FApplicationPath, "") == 0)
            {
                FApplicationPath = Torrerix.Intraweb.Units.Application.GGetAppPath.Invoke();
            }
            string c = FApplicationPath;
            return c;
        }
        /// <summary>
        /// Keeps FForms in step with BaseForm children as they are inserted into or removed from
        /// this component. Other component kinds are ignored, and the base handler runs first.
        /// </summary>
        protected internal override void Notification(TPlatformComponent AComponent, TOperation AOperation)
        {
            base.Notification(AComponent, AOperation);
            if (AComponent is BaseForm)
            {
                if (AOperation == TOperation.opInsert)
                {
                    FForms.Add(AComponent);
                }
                else if (AOperation == TOperation.opRemove)
                {
                    FForms.Remove(AComponent);
                }
            }
        }
        protected internal TDateTime GetSessionTimeStamp()
        {
            TDateTime c = FSessionTimeStamp;
            return c;
        }
        /// <summary>
        /// Joins the cache URL, two fixed fragments, the AppID and a closing fragment, then
        /// replaces one fixed substring with another across the whole result.
        /// </summary>
        protected internal string GetUserCacheURL()
        {
            string[] f = new string[5];
            f[0] = Torrerix.Intraweb.Units.Global.GServerController.CacheURL;
            f[1] = string.Intern(StringDecryptor.DecryptString("\0/<./?;\u0019", 1877490667));
            f[2] = string.Intern(StringDecryptor.DecryptString("\u0002,./)\u001c?", 1541458905));
            f[3] = AppID;
            f[4] = string.Intern(StringDecryptor.DecryptString("\0,).,", 880859596));
            string c = Torrerix.Intraweb.Units.Utils.IWStringReplace(string.Concat(f), string.Intern(StringDecryptor.DecryptString("$\u0012;)\0", 332565831)), string.Intern(StringDecryptor.DecryptString("--\u001a\u001e\u0014", 999558486)));
            return c;
        }
        /// <summary>
        /// Builds a 28-character-class ID from a fresh GUID. The 16 GUID bytes are split into four
        /// big-endian groups of four, and each group is turned into base-36 text of width 7.
        /// </summary>
        protected internal string GenerateSessionID()
        {
            byte[] c = System.Guid.NewGuid().ToByteArray();
            byte[][] on = new byte[4][];
            // Seven base-36 digits suffice: 36^7 is about 7.8e10, which is above the largest uint,
            // about 4.3e9.
            on[0] = Torrerix.Intraweb.Units.Utils.ToBase36((long)CombineBytes(c[0], c[1], c[2], c[3]), 7).Data;
            on[1] = Torrerix.Intraweb.Units.Utils.ToBase36((long)CombineBytes(c[4], c[5], c[6], c[7]), 7).Data;
            on[2] = Torrerix.Intraweb.Units.Utils.ToBase36((long)CombineBytes(c[8], c[9], c[10], c[11]), 7).Data;
            on[3] = Torrerix.Intraweb.Units.Utils.ToBase36((long)CombineBytes(c[12], c[13], c[14], c[15]), 7).Data;
            string f = Elrevia.Delphi.Units.System.BytesToStr(Elrevia.Delphi.Units.System.ConcatArrays(on));
            return f;
        }
        /// <summary>
        /// Session constructor. The order matters: lists first, because InitApplication assigns
        /// into FRunParams; then the session ID; then the cache folder, whose path includes AppID.
        /// </summary>
        public IWApplication(Browser ABrowser, string AUserAgent, [In] string AIP, [In] string AAuthUser, [In] string AAuthPassword, [In] string AReferringURL, TStrings AParams, [In] string AURLBase) : base((TPlatformComponent) null)
        {
            FActiveForms = null;
            // Without the unlimited-connections ability, a process-wide counter under a lock caps
            // creation. When the count is already 3 the constructor throws before any list is
            // made; otherwise the count goes up by one.
            if (! Torrerix.Intraweb.Units.Klooch.GLicense.CanIDoThis(TLicenseAbility.laUnlimitedConnections))
            {
                Torrerix.Intraweb.Units.Application.SessionLimitLock.Enter();
                try
                {
                    EInExceptionBase.IfTrue(EIWException.ExceptionCodes.Default2, Torrerix.Intraweb.Units.Application.SessionLimitCount >= 3, ResourceStrings.RSPersonalLimitation);
                    Torrerix.Intraweb.Units.Application.SessionLimitCount = checked(Torrerix.Intraweb.Units.Application.SessionLimitCount + 1);
                }
                finally
                {
                    Torrerix.Intraweb.Units.Application.SessionLimitLock.Leave();
                }
            }
            // Created before InitApplication runs, which calls FRunParams.Assign and would
            // otherwise have no list to assign into.
            FWAPClient = new WAPClient();
            FActiveForms = new TList();
            FForms = new TList();
            FReleasedForms = new TList();
            FRunParams = new TDotNetStringList();
            InitApplication(ABrowser, AUserAgent, AIP, AAuthUser, AAuthPassword, AReferringURL, AParams, AURLBase);
            // Set after InitApplication. Both at -1 give a product of 1, which SetActiveForm reads
            // as "no size set".
            heightBacking = -1;
            widthBacking = -1;
            // The create-session handler runs before the timeout, timestamp and AppID are filled
            // in. Handlers therefore see an empty AppID at this point.
            if (Torrerix.Intraweb.Units.Application.GSessions != null && Torrerix.Intraweb.Units.Application.GSessions.get_OnCreateSession() != null)
            {
                Torrerix.Intraweb.Units.Application.GSessions.get_OnCreateSession().Invoke(this);
            }
            FSessionTimeOut = Torrerix.Intraweb.Units.Global.GServerController.SessionTimeout;
            TDateTime c = TDateTime.Now();
            FSessionTimeStamp = c;
            // The server controller may supply an ID through the ref parameter. A null or empty
            // result falls through to a generated ID.
            Torrerix.Intraweb.Units.Global.GServerController.DoGetSessionID(this, ref FAppID);
            string f = FAppID;
            if ((f?.Length ?? 0) == 0)
            {
                FAppID = GenerateSessionID();
            }
            // At design time the cache folder is the shared root; at run time it is the root plus
            // a per-session subfolder named after AppID.
            if (DesignMode)
            {
                FUserCacheDir = Torrerix.Intraweb.Units.Global.GServerController.CacheDir;
            }
            else
            {
                FUserCacheDir = string.Concat(Torrerix.Intraweb.Units.Global.GServerController.CacheDir, string.Intern(StringDecryptor.DecryptString("\n872\u001f0\0\0350*3)+\b)5.(0", 144260149)), string.Intern(StringDecryptor.DecryptString("\u0001.)2(\0+(\u0002 ", 85999384)), AppID, string.Intern(StringDecryptor.DecryptString("\u0004\n1\n/", 1916565060)));
            }
            // Creates the folder when it is missing. The true argument is passed to MakeDirectory
            // along with the path.
            if (! SysUtils.DirectoryExists(UserCacheDir))
            {
                Torrerix.Intraweb.Units.SWSystem.MakeDirectory(UserCacheDir, true);
            }
        }
        /// <summary>
        /// Maps the browser to a client type and records the caller's identity, parameters and URL
        /// base. The constructor calls it after creating the lists.
        /// </summary>
        public void InitApplication(Browser ABrowser, string AUserAgent, [In] string AIP, [In] string AAuthUser, [In] string AAuthPassword, [In] string AReferringURL, TStrings AParams, [In] string AURLBase)
        {
            FBrowser = ABrowser;
            // IE4, Netscape 4 and Netscape 6 each follow their own server setting that chooses
            // HTML 3.2 or 4.0. The WAP test browsers and the real WAP browser become WAP, and
            // brUnknown becomes ctUnknown, which Initialize resolves later.
            switch (Browser)
            {
                case Torrerix.Intraweb.Browser.brIE4:
                    if (Torrerix.Intraweb.Units.Global.GServerController.Browser32Behaviour.IExplorer4As32)
                    {
                        FClientType = ClientType.ctHTML32;
                    }
                    else
                    {
                        FClientType = ClientType.ctHTML40;
                    }
                    break;
                case Torrerix.Intraweb.Browser.brWMLTest:
                case Torrerix.Intraweb.Browser.brXHTMLMPTest:
                case Torrerix.Intraweb.Browser.brWAP:
                    FClientType = ClientType.ctWAP;
                    break;
                case Torrerix.Intraweb.Browser.brOther:
                case Torrerix.Intraweb.Browser.brHTML32Test:
                    FClientType = ClientType.ctHTML32;
                    break;
                case Torrerix.Intraweb.Browser.brIE:
                case Torrerix.Intraweb.Browser.brNetscape7:
                case Torrerix.Intraweb.Browser.brOpera:
                case Torrerix.Intraweb.Browser.brSafari:
                    FClientType = ClientType.ctHTML40;
                    break;
                case Torrerix.Intraweb.Browser.brUnknown:
                    FClientType = ClientType.ctUnknown;
                    break;
                case Torrerix.Intraweb.Browser.brNetscape4:
                    if (Torrerix.Intraweb.Units.Global.GServerController.Browser32Behaviour.Netscape4As32)
                    {
                        FClientType = ClientType.ctHTML32;
                    }
                    else
                    {
                        FClientType = ClientType.ctHTML40;
                    }
                    break;
                case Torrerix.Intraweb.Browser.brNetscape6:
                    if (Torrerix.Intraweb.Units.Global.GServerController.Browser32Behaviour.Netscape6As32)
                    {
                        FClientType = ClientType.ctHTML32;
                    }
                    else
                    {
                        FClientType = ClientType.ctHTML40;
                    }
                    break;
                // For browser values without a case, the server's unknown-browser action decides.
                // ubReject throws, and any other action value leaves FClientType unchanged.
                default:
                    UnknownBrowserAction f = Torrerix.Intraweb.Units.Global.GServerController.UnknownBrowserAction;
                    switch (f)
                    {
                        case UnknownBrowserAction.ub32:
                            FClientType = ClientType.ctHTML32;
                            break;
                        case UnknownBrowserAction.ubWAP:
                            FClientType = ClientType.ctWAP;
                            break;
                        case UnknownBrowserAction.ub40:
                            FClientType = ClientType.ctHTML40;
                            break;
                        case UnknownBrowserAction.ubReject:
                            EInExceptionBase.Toss(EIWException.ExceptionCodes.Default2, ResourceStrings.RSUnknownBrowserType);
                            break;
                    }
                    break;
            }
            // Only HTML 4.0 clients are checked against the server's list of supported browsers,
            // using the user agent string.
            if (ClientType == ClientType.ctHTML40 && Torrerix.Intraweb.Units.Global.GServerController != null)
            {
                IWServer.CheckBrowser(IWServer.IWServerFactory.Shared, Browser, Torrerix.Intraweb.Units.Global.GServerController.SupportedBrowsers, AUserAgent, true);
            }
            // Stamps the last access time during setup, the same way MarkAccess does on later use.
            MarkAccess();
            FAuthUser = AAuthUser;
            FAuthPassword = AAuthPassword;
            FIP = AIP;
            FReferringURL = AReferringURL;
            // A null AParams leaves the run parameters empty rather than cleared from some earlier
            // content.
            if (AParams != null)
            {
                FRunParams.Assign(AParams);
            }
            // A non-empty URLBase on the server controller overrides the base passed in. Otherwise
            // AURLBase is used as given.
            if (Torrerix.Intraweb.Units.Global.GServerController != null && Elrevia.Delphi.Units.System.CompareStr(Torrerix.Intraweb.Units.Global.GServerController.URLBase, "") != 0)
            {
                FAppURLBase = Torrerix.Intraweb.Units.Global.GServerController.URLBase;
            }
            else
            {
                FAppURLBase = AURLBase;
            }
        }
        /// <summary>
        /// Returns the session registered under AAppID in the shared list, or whatever
        /// LookupSession gives for an unknown ID.
        /// </summary>
        [TMethod(4u)]
        public static IWApplication ConvertAppIDToInstance(ApplicationFactory Self, string AAppID)
        {
            IWApplication c = Torrerix.Intraweb.Units.Application.GSessions.LookupSession(AAppID);
            return c;
        }
        /// <summary>
        /// True only when the lookup returns a session object.
        /// </summary>
        [TMethod(4u)]
        public static bool IsValidInstanceID(ApplicationFactory Self, string AAppID)
        {
            bool c = ConvertAppIDToInstance(Self, AAppID) != null;
            return c;
        }
        /// <summary>
        /// Finds the session and locks it through the shared list with the client's browser and IP.
        /// Throws an expired-session error if no session comes back. Callers must pair this with
        /// ApplicationUnlock.
        /// </summary>
        [TMethod(4u)]
        public static IWApplication ApplicationLock(ApplicationFactory Self, TWebResponse AResponse, string AAppID, [DefaultParameterValue(Torrerix.Intraweb.Browser.brUnknown)] Browser ABrowser, [DefaultParameterValue("")] string AClientIP)
        {
            Sessions f = Torrerix.Intraweb.Units.Application.GSessions;
            IWApplication c = f.Lock(ConvertAppIDToInstance(Self, AAppID), ABrowser, AClientIP);
            EInExceptionBase.IfNotAssigned(EInvalidSession.InvalidSessionErrors.Expired, c, ResourceStrings.RSSessionNotFound);
            return c;
        }
        /// <summary>
        /// Releases the lock taken by ApplicationLock on this session.
        /// </summary>
        public void ApplicationUnlock()
        {
            Torrerix.Intraweb.Units.Application.GSessions.Unlock(this);
        }
        /// <summary>
        /// Linear, case-insensitive search of the uploaded files by form field name. Returns the
        /// first match, or null when none match. FileList must be assigned before this is called.
        /// </summary>
        public THTTPFile FindFile(string AName)
        {
            THTTPFile f = null;
            int x = FileList.Count;
            for (int n = 0; n < x; n++)
            {
                THTTPFile y = FileList[n] as THTTPFile;
                if (SysUtils.WideCompareText(y.FieldName, AName) == 0)
                {
                    f = y;
                    break;
                }
            }
            return f;
        }
        /// <summary>
        /// Two addresses match when their dword forms are equal. Otherwise each is masked by a mask
        /// chosen from its own leading value and the masked results are compared. For example,
        /// 0x0A010203 and 0x0A050607, both with leading value 10, each mask to 0x0A000000 and
        /// match.
        /// </summary>
        public bool SameSubnetAsStartupIP(string AAddr)
        {
            string t = IP;
            uint f = InGlobal.IPv4ToDWord(t);
            uint n = InGlobal.IPv4ToDWord(AAddr);
            bool c = f == n;
            if (! c)
            {
                // Fetch takes the leading piece of the string up to a fixed delimiter. The (byte)
                // cast keeps only the low 8 bits of the parsed number, so 300 becomes 44.
                byte p = (byte) SysUtils.StrToInt(SWStrings.Fetch(ref t, string.Intern(StringDecryptor.DecryptString("&\u0004-.", 446103814)), false, true));
                byte s = (byte) SysUtils.StrToInt(SWStrings.Fetch(ref AAddr, string.Intern(StringDecryptor.DecryptString("\u001b'(,", 1460698585)), false, true));
                uint y = f & SubnetMask(p);
                uint ar = n & SubnetMask(s);
                c = y == ar;
            }
            return c;
        }
        /// <summary>
        /// Renders only when the top active form is a BaseForm; otherwise nothing is written to the
        /// stream.
        /// </summary>
        public void GenerateActiveForm(RenderStream AStream)
        {
            BaseForm c = ActiveForm as BaseForm;
            if (c != null)
            {
                c.GenerateForm(AStream);
            }
        }
        /// <summary>
        /// Only records the target URL; nothing is sent here. TerminateAndRedirect writes the same
        /// field.
        /// </summary>
        public void GoToURL([In] string AURL)
        {
            FRedirectURL = AURL;
        }
        /// <summary>
        /// Attaches the current request and response, then settles WAP tag output or an unresolved
        /// client type.
        /// </summary>
        public void Initialize(TWebRequest ARequest, TWebResponse AResponse)
        {
            FRequest = ARequest;
            FResponse = AResponse;
            // The two test browsers force a fixed tag type. A real WAP browser has its tag type
            // worked out from the user agent and can then be changed by the server's detection
            // hook through the ref parameter.
            if (FBrowser == Browser.brWAP || FBrowser == Browser.brWMLTest || FBrowser == Browser.brXHTMLMPTest)
            {
                if (FBrowser == Browser.brWMLTest)
                {
                    FWAPClient.TagType = WAPOutputTagType.wotWML;
                }
                else if (FBrowser == Browser.brXHTMLMPTest)
                {
                    FWAPClient.TagType = WAPOutputTagType.wotXHTMLMP;
                }
                else
                {
                    FWAPClient.TagType = IWServer.DetermineWAPClient(IWServer.IWServerFactory.Shared, ARequest.UserAgent);
                    FWAPClient.UserAgent = ARequest.UserAgent;
                    Torrerix.Intraweb.Units.Global.GServerController.DoWAPClientDetect(ref FWAPClient);
                }
            }
            else if (FClientType == ClientType.ctUnknown)
            {
                UnknownBrowserAction f = Torrerix.Intraweb.Units.Global.GServerController.UnknownBrowserAction;
                switch (f)
                {
                    case UnknownBrowserAction.ub32:
                        FClientType = ClientType.ctHTML32;
                        break;
                    case UnknownBrowserAction.ubWAP:
                        FClientType = ClientType.ctWAP;
                        break;
                    case UnknownBrowserAction.ub40:
                        FClientType = ClientType.ctHTML40;
                        break;
                }
            }
        }
        public void MarkAccess()
        {
            TDateTime c = TDateTime.Now();
            FLastAccess = c;
        }
        /// <summary>
        /// Deletes every occurrence of AForm, not just the top one. Going backward keeps the
        /// indexes still to be visited valid after each Delete.
        /// </summary>
        public void RemoveForm(TPlatformComponent AForm)
        {
            for (int c = FActiveForms.Count - 1; c >= 0; c--)
            {
                if (object.Equals(FActiveForms[c], AForm))
                {
                    FActiveForms.Delete(c);
                }
            }
        }
        /// <summary>
        /// Adds AForm only when it is not listed yet. The scan does not stop at a match, but the
        /// result is the same.
        /// </summary>
        public void ReleaseForm(TPlatformComponent AForm)
        {
            bool f = false;
            for (int c = FReleasedForms.Count - 1; c >= 0; c--)
            {
                if (object.Equals(FReleasedForms[c], AForm))
                {
                    f = true;
                }
            }
            if (! f)
            {
                FReleasedForms.Add(AForm);
            }
        }
        /// <summary>
        /// Fills in a blank file name from the path's last part, and a blank content type from the
        /// file extension. It then opens the file and hands the stream to SendStream.
        /// </summary>
        public void SendFile([In] string APathname, [In] [DefaultParameterValue(false)] bool AAttachment, [DefaultParameterValue("")] string AContentType, [DefaultParameterValue("")] string AFilename)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(AFilename, "") == 0)
            {
                AFilename = SysUtils.ExtractFileName(APathname);
            }
            if (Elrevia.Delphi.Units.System.CompareStr(AContentType, "") == 0)
            {
                // The extension is turned into bytes for the lookup, and the resulting content
                // type is turned back into a string.
                string c = SysUtils.ExtractFileExt(AFilename);
                AnsiString n = default(AnsiString);
                n.Data = Elrevia.Delphi.Units.System.StrToBytes(c);
                AnsiString f = Torrerix.Intraweb.Units.Utils.GetContentType(n);
                AContentType = Elrevia.Delphi.Units.System.BytesToStr(f.Data);
            }
            TFileStream t = new TFileStream(APathname, (ushort) 32);
            SendStream(t, AAttachment, AContentType, AFilename);
        }
        /// <summary>
        /// Makes AStream the response body, then sets its content type and headers. A blank or
        /// whitespace-only content type falls back to a fixed default.
        /// </summary>
        public void SendStream(TStream AStream, [In] [DefaultParameterValue(false)] bool AAttachment, [In] [DefaultParameterValue("")] string AContentType, [In] [DefaultParameterValue("")] string AFilename)
        {
            TWebResponse c = FResponse;
            c.ContentStream = AStream;
            if (Elrevia.Delphi.Units.System.CompareStr(SysUtils.Trim(AContentType), "") == 0)
            {
                c.ContentType = string.Intern(StringDecryptor.DecryptString(",\u0017\u0019\u0017\u001d\u001e\b?\u00012", 406370721));
            }
            else
            {
                c.ContentType = AContentType;
            }
            // Sets the same custom header either way. Only the fixed text around AFilename differs
            // between the attachment and the non-attachment form.
            if (AAttachment)
            {
                c.CustomHeaders.set_Values(string.Intern(StringDecryptor.DecryptString("9CD\u000e?Q^4", 532967838)), string.Concat(string.Intern(StringDecryptor.DecryptString("E\u0001^]\u001bV", 1045323384)), AFilename, string.Intern(StringDecryptor.DecryptString("\u0002$\"\u00020-!? ", 1003927153))));
            }
            else
            {
                c.CustomHeaders.set_Values(string.Intern(StringDecryptor.DecryptString("HB>&\u0018M\u0011=;Hn", 1739782231)), string.Concat(string.Intern(StringDecryptor.DecryptString("E^]\u0014gMo\\\u001e", 465995785)), AFilename, string.Intern(StringDecryptor.DecryptString("1BU\u00008S]+>]QC\u00029SOY%aTV", 940540525))));
            }
            // A further header receives the current time formatted by DateTimeToInternetStr.
            TDateTime f = TDateTime.Now();
            TWebResponse p = Response;
            p.CustomHeaders.set_Values(string.Intern(StringDecryptor.DecryptString("+rEM_RGS\u0011HQU0ITOF", 973547699)), IWServer.DateTimeToInternetStr(IWServer.IWServerFactory.Shared, f, false));
        }
        /// <summary>
        /// Pushes AForm unless it is already on top. This stops back-to-back duplicates, but the
        /// same form can still appear deeper in the stack.
        /// </summary>
        public void SetActiveForm(TPlatformComponent AForm)
        {
            if (FActiveForms.Count == 0 || ! object.Equals(FActiveForms[FActiveForms.Count - 1], AForm))
            {
                FActiveForms.Add(AForm);
            }
            // Resizes HTML 4.0 forms unless width times height is 1. For example, 800 by 600 gives
            // 480000 and calls SetBounds(0, 0, 800, 600), while -1 by -1 skips resizing. The
            // checked multiply throws on overflow, such as 70000 by 70000.
            if (checked(heightBacking * widthBacking) != 1 && BaseInterfaces.SupportsInterface(AForm, typeof(IIWHTML40Form).TypeHandle))
            {
                IIWHTML40Form n = HTML40Interfaces.HTML40FormInterface(AForm);
                n.SetBounds(0, 0, widthBacking, heightBacking);
            }
        }
        /// <summary>
        /// Shows the message as an alert with the default template.
        /// </summary>
        public void ShowMessage(string AMsg)
        {
            this.ShowMessage(AMsg, ShowMessageType.smAlert, "");
        }
        /// <summary>
        /// Shows the message as the given type with the default template.
        /// </summary>
        public void ShowMessage(string AMsg, [In] ShowMessageType AType)
        {
            this.ShowMessage(AMsg, AType, "");
        }
        /// <summary>
        /// Writes AMsg into the page in one of three ways. The requested type can be downgraded to
        /// smSameWindow, and this method is not allowed on page-mode servers.
        /// </summary>
        public void ShowMessage(string AMsg, [In] ShowMessageType AType, string ATemplate)
        {
            Global.CheckNotServerType(ServerType.stPage);
            ShowMessageType c = AType;
            // With no active form, any type other than the two same-window types becomes
            // smSameWindow.
            if (ActiveForm == null && c != ShowMessageType.smSameWindow && c != ShowMessageType.smSameWindowFrame)
            {
                c = ShowMessageType.smSameWindow;
            }
            // HTML 3.2 and WAP clients, and forms without the HTML 4.0 interface, cannot take
            // script, so they also fall back to smSameWindow.
            if (FClientType == ClientType.ctHTML32 || FClientType == ClientType.ctWAP || HTML40Interfaces.HTML40FormInterface(ActiveForm) == null)
            {
                c = ShowMessageType.smSameWindow;
            }
            string n;
            // The message is escaped as a JavaScript string literal before being wrapped in fixed
            // text and added to the form's init procedure.
            if (c == ShowMessageType.smAlert)
            {
                AMsg = BaseHTMLControl.TextToJSStringLiteral(BaseHTMLControl.BaseHTMLControlFactory.DefaultInstance, AMsg);
                n = string.Concat(string.Intern(StringDecryptor.DecryptString("-\" '&\u00107*'\u0019!\u0003\u00011", 1405742084)), AMsg, string.Intern(StringDecryptor.DecryptString("\u0006*$$'\u001a\u00013 \u001b", 1471525514)), string.Intern(StringDecryptor.DecryptString(";%'/#$,#;/", 1012466050)));
                HTML40Interfaces.HTML40FormInterface(ActiveForm).AddToInitProc(n);
            }
            else if (c == ShowMessageType.smNewWindow)
            {
                string[] dc = new string[17];
                dc[0] = string.Intern(StringDecryptor.DecryptString("60%/", 1948897985));
                dc[1] = ResourceStrings.RSMessageDialog;
                dc[2] = string.Intern(StringDecryptor.DecryptString("\u0001,%-", 645893940));
                dc[3] = string.Intern(StringDecryptor.DecryptString("WI\u001e]\u0013\u0011I\"XW", 1192946060));
                dc[4] = string.Intern(StringDecryptor.DecryptString("#:*6", 985294819));
                dc[5] = string.Intern(StringDecryptor.DecryptString("#<\u00135", 493245881));
                dc[6] = string.Intern(StringDecryptor.DecryptString("71'-", 1995284123));
                dc[7] = SysUtils.StringReplace(SysUtils.StringReplace(AMsg, string.Intern(StringDecryptor.DecryptString("9,./", 610327725)), string.Intern(StringDecryptor.DecryptString("\u0006()\u0006\u0010\u000f", 1739065672)), TReplaceFlags.rfReplaceAll), string.Intern(StringDecryptor.DecryptString("\u001c0#\0\n\u001c\t", 1432697033)), "", TReplaceFlags.rfReplaceAll);
                dc[8] = string.Intern(StringDecryptor.DecryptString("6,0/\u001c,0.#*\u0003\u0019", 1996987922));
                dc[9] = string.Intern(StringDecryptor.DecryptString("!#<>\"6'#\u0014\n\u0002", 1291215252));
                dc[10] = string.Intern(StringDecryptor.DecryptString("7;:<4;\u0019", 1621242466));
                dc[11] = string.Intern(StringDecryptor.DecryptString("+%&7,&\u001d", 338696989));
                dc[12] = string.Intern(StringDecryptor.DecryptString("#\u001b4<,\u0011*#-\u0012\u001f", 1498948620));
                dc[13] = string.Intern(StringDecryptor.DecryptString("\u001f\u001d=\u0015;;9.", 556249976));
                dc[14] = string.Intern(StringDecryptor.DecryptString(";\u001a\u001c\u001f ", 904186340));
                dc[15] = string.Intern(StringDecryptor.DecryptString("&*\u0016\u0019\u0017\u0016\u000b", 2129921531));
                dc[16] = string.Intern(StringDecryptor.DecryptString("*\b%-/01*", 1033826204));
                n = string.Concat(dc);
                if (IsPartialUpdate)
                {
                    HTML40Interfaces.HTML40FormInterface(ActiveForm).PageContext.AddToUpdateInitProcNewWindowCode(n);
                }
                else
                {
                    HTML40Interfaces.HTML40FormInterface(ActiveForm).PageContext.AddToInitProcNewWindowCode(n);
                }
            }
            else if (c == ShowMessageType.smSameWindow || c == ShowMessageType.smSameWindowFrame)
            {
                if (Elrevia.Delphi.Units.System.CompareStr(ATemplate, "") == 0)
                {
                    ATemplate = string.Intern(StringDecryptor.DecryptString("?50\0\u00153- +$", 844116422));
                }
                BaseForm cp = ActiveForm as BaseForm;
                object fs = ((object) cp.MessageForm() as BaseForm.BaseFormClassInfo).CreateInstance();
                BaseForm f = fs as BaseForm;
                BaseFormUnit.MessageFormInterface(f).InitializeAndShow(AMsg, ATemplate, AType);
            }
        }
        /// <summary>
        /// Opens AURL with no name, default size and position, and no options.
        /// </summary>
        public void NewWindow([In] string AURL)
        {
            NewWindow(AURL, "", -1, -1, default(WindowOptions), -1, -1);
        }
        /// <summary>
        /// Opens AURL with the given name and size, default position and no options.
        /// </summary>
        public void NewWindow([In] string AURL, [In] string AName, [In] [DefaultParameterValue(-1)] int AWidth, [In] [DefaultParameterValue(-1)] int AHeight)
        {
            NewWindow(AURL, AName, AWidth, AHeight, default(WindowOptions), -1, -1);
        }
        /// <summary>
        /// Builds script that opens a window. -1 for width, height, top or left leaves that setting
        /// out, and each option flag adds a fixed fragment to a features list.
        /// </summary>
        public void NewWindow([In] string AURL, [In] string AName, [In] int AWidth, [In] int AHeight, WindowOptions AOptions, [In] [DefaultParameterValue(-1)] int ATop, [In] [DefaultParameterValue(-1)] int ALeft)
        {
            string t = null;
            if ((AOptions & WindowOptions.woButtons) != 0)
            {
                t = string.Intern(StringDecryptor.DecryptString(".\"!5\r", 1938050156));
            }
            if ((AOptions & WindowOptions.woStatusBar) != 0)
            {
                t = string.Concat(t, string.Intern(StringDecryptor.DecryptString("6*%*", 400603429)));
            }
            if ((AOptions & WindowOptions.woMenuBar) != 0)
            {
                t = string.Concat(t, string.Intern(StringDecryptor.DecryptString("l*$67", 1688589363)));
            }
            if ((AOptions & WindowOptions.woScrollBars) != 0)
            {
                t = string.Concat(t, string.Intern(StringDecryptor.DecryptString("(,$;\u001a\"v", 743285965)));
            }
            if ((AOptions & WindowOptions.woResizable) != 0)
            {
                t += string.Intern(StringDecryptor.DecryptString("6 (\" 6=,; -\0", 627923681));
            }
            if ((AOptions & WindowOptions.woCopyHistory) != 0)
            {
                t += string.Intern(StringDecryptor.DecryptString("m9)<\"ty", 294646585));
            }
            if ((AOptions & WindowOptions.woFullScreen) != 0)
            {
                t = string.Concat(t, string.Intern(StringDecryptor.DecryptString("+ (.-", 1487505425)));
            }
            // Removes a leading comma that some fragments carry, so the features list does not
            // begin with a separator. Delete is 1-based here, so this drops the first character.
            if (Elrevia.Delphi.Units.System.CompareStr(t, "") != 0 && t[0] == ',')
            {
                Elrevia.Delphi.Units.System.Delete(ref t, 1, 1);
            }
            string x;
            if (AWidth == -1)
            {
                x = "";
            }
            else
            {
                x = string.Concat(string.Intern(StringDecryptor.DecryptString("v,5h+<", 2037337485)), System.Convert.ToString(AWidth));
            }
            string y;
            if (AHeight == -1)
            {
                y = "";
            }
            else
            {
                y = string.Concat(string.Intern(StringDecryptor.DecryptString("w-7", 275766914)), System.Convert.ToString(AHeight));
            }
            string ar;
            if (ATop == -1)
            {
                ar = "";
            }
            else
            {
                ar = string.Concat(string.Intern(StringDecryptor.DecryptString("7w,+", 169483333)), System.Convert.ToString(ATop));
            }
            string @as;
            if (ALeft == -1)
            {
                @as = "";
            }
            else
            {
                @as = string.Concat(string.Intern(StringDecryptor.DecryptString("wq4w/v", 60028565)), System.Convert.ToString(ALeft));
            }
            // Two templates are used: one without a features list, built from 14 pieces, and one
            // with it, built from 16 pieces. Empty size and position strings drop out of both.
            string s;
            if (Elrevia.Delphi.Units.System.CompareStr(t, "") == 0)
            {
                string[] cal = new string[14];
                cal[0] = string.Intern(StringDecryptor.DecryptString("4ZW\x007QEp", 291438253));
                cal[1] = AURL;
                cal[2] = string.Intern(StringDecryptor.DecryptString("Q@C\"0V1", 1728693408));
                cal[3] = AName;
                cal[4] = string.Intern(StringDecryptor.DecryptString("z~j", 1702993227));
                cal[5] = x;
                cal[6] = string.Intern(StringDecryptor.DecryptString("6.!./", 1110493276));
                cal[7] = y;
                cal[8] = string.Intern(StringDecryptor.DecryptString("l>)+8<a", 1778515078));
                cal[9] = ar;
                cal[10] = string.Intern(StringDecryptor.DecryptString("+\u0014\u0017\u001a:\u0011)3+\n\t", 1406502745));
                cal[11] = @as;
                cal[12] = string.Intern(StringDecryptor.DecryptString("nSA\u001e\u001bSR\u001a\u0003P", 36100954));
                cal[13] = string.Intern(StringDecryptor.DecryptString("T_\\e[_*{p|", 1147722462));
                s = string.Concat(cal);
            }
            else
            {
                string[] elp = new string[16];
                elp[0] = string.Intern(StringDecryptor.DecryptString("IA0p\x0006I;$", 510681272));
                elp[1] = AURL;
                elp[2] = string.Intern(StringDecryptor.DecryptString("\b\u0005\t+\u001e0\u001e", 1150054211));
                elp[3] = AName;
                elp[4] = string.Intern(StringDecryptor.DecryptString("(/89:6.\" ", 820218282));
                elp[5] = x;
                elp[6] = string.Intern(StringDecryptor.DecryptString("\b#!/;", 904099010));
                elp[7] = y;
                elp[8] = string.Intern(StringDecryptor.DecryptString("Jg2]1]/N", 567911206));
                elp[9] = string.Intern(StringDecryptor.DecryptString("~?\u00188(&0r", 1471119946));
                elp[10] = ar;
                elp[11] = string.Intern(StringDecryptor.DecryptString("\f\\881#28", 1288561012));
                elp[12] = @as;
                elp[13] = string.Intern(StringDecryptor.DecryptString("?*? 7\r", 2014053693));
                elp[14] = t;
                elp[15] = string.Intern(StringDecryptor.DecryptString("E92>0 6", 827740947));
                s = string.Concat(elp);
            }
            // For partial updates the script gets a fixed prefix and goes into the update list.
            // Otherwise it joins the full page's new-window code. Both paths need an active HTML
            // 4.0 form.
            if (IsPartialUpdate)
            {
                s = string.Concat(string.Intern(StringDecryptor.DecryptString("$\"!$\u00060%5", 818175245)), s);
                PageContext40 cch = HTML40Interfaces.HTML40FormInterface(ActiveForm).PageContext;
                cch.AddToUpdateInitProcNewWindowCode(s);
            }
            else
            {
                HTML40Interfaces.HTML40FormInterface(ActiveForm).PageContext.AddToInitProcNewWindowCode(s);
            }
        }
        /// <summary>
        /// Only sets flags. Ending the session is left to whatever reads Terminated and
        /// TerminateMessage, and this is not allowed on page-mode servers.
        /// </summary>
        public void Terminate([In] [DefaultParameterValue("")] string AMsg)
        {
            Global.CheckNotServerType(ServerType.stPage);
            FTerminated = true;
            FTerminateMessage = AMsg;
        }
        public void TerminateAndRedirect([In] string AURL)
        {
            TerminateAndRedirect(AURL, "");
        }
        /// <summary>
        /// Terminates first and then sets the redirect. Both fields stay set until something else
        /// reads them.
        /// </summary>
        public void TerminateAndRedirect([In] string AURL, [In] string AMsg)
        {
            Global.CheckNotServerType(ServerType.stPage);
            Terminate(AMsg);
            FRedirectURL = AURL;
        }
        [BrowsableAttribute(false)]
        public string ApplicationPath
        {
            // Path found lazily by GetApplicationPath.
            get
            {
                string c = GetApplicationPath();
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public string AppURLBase
        {
            get
            {
                string c = FAppURLBase;
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public TPlatformComponent ActiveForm
        {
            get
            {
                TPlatformComponent c = GetActiveForm();
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public int ActiveFormCount
        {
            get
            {
                int c = GetActiveFormCount();
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public string AppID
        {
            get
            {
                string c = FAppID;
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public string AuthPassword
        {
            get
            {
                string c = FAuthPassword;
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public string AuthUser
        {
            get
            {
                string c = FAuthUser;
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public Browser Browser
        {
            get
            {
                Browser c = FBrowser;
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public ClientType ClientType
        {
            get
            {
                ClientType c = FClientType;
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public object Data
        {
            get
            {
                object c = FData;
                return c;
            }

            set
            {
                FData = value;
            }
        }
        [BrowsableAttribute(false)]
        public string ExecAction
        {
            // Built again on each read, so it follows the current tracking method and AppID.
            get
            {
                string c = BuildExecAction();
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public string FormAction
        {
            get
            {
                string c = FFormAction;
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public int FormCount
        {
            get
            {
                int c = GetFormCount();
                return c;
            }
        }
        /// <summary>
        /// -1 until set. SetActiveForm uses it together with FormHeight.
        /// </summary>
        [BrowsableAttribute(false)]
        public int FormWidth
        {
            get
            {
                int c = widthBacking;
                return c;
            }

            set
            {
                widthBacking = value;
            }
        }
        [BrowsableAttribute(false)]
        public int FormHeight
        {
            get
            {
                int c = heightBacking;
                return c;
            }

            set
            {
                heightBacking = value;
            }
        }
        [BrowsableAttribute(false)]
        public THTTPFiles FileList
        {
            get
            {
                THTTPFiles c = FFileList;
                return c;
            }

            set
            {
                SetFileList(value);
            }
        }
        /// <summary>
        /// The indexer is named Forms for callers outside C#. It reads FForms, not the active
        /// stack.
        /// </summary>
        [IndexerName("Forms")]
        [BrowsableAttribute(false)]
        public TPlatformComponent this [int AIndex]
        {
            get
            {
                TPlatformComponent c = GetForm(AIndex);
                return c;
            }
        }
        /// <summary>
        /// Base URL for internal files, chosen by GetInternalURLBase.
        /// </summary>
        [BrowsableAttribute(false)]
        public string InternalURLBase
        {
            get
            {
                string c = GetInternalURLBase();
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public string IP
        {
            get
            {
                string c = FIP;
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public TDateTime LastAccess
        {
            get
            {
                TDateTime c = FLastAccess;
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public bool SecureMode
        {
            // Reads the request each time on ISAPI and .NET app types; see ComputeSecureMode.
            get
            {
                bool c = ComputeSecureMode();
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public string ReferringURL
        {
            get
            {
                string c = FReferringURL;
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public TWebResponse Response
        {
            get
            {
                TWebResponse c = FResponse;
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public TWebRequest Request
        {
            get
            {
                TWebRequest c = FRequest;
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public TStrings RunParams
        {
            get
            {
                TStrings c = FRunParams;
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public bool Terminated
        {
            get
            {
                bool c = FTerminated;
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public string TerminateMessage
        {
            get
            {
                string c = FTerminateMessage;
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public string RedirectURL
        {
            get
            {
                string c = FRedirectURL;
                return c;
            }
        }
        /// <summary>
        /// Starts at the server controller's SessionTimeout during construction and can be changed
        /// per session.
        /// </summary>
        [BrowsableAttribute(false)]
        public int SessionTimeOut
        {
            get
            {
                int c = FSessionTimeOut;
                return c;
            }

            set
            {
                FSessionTimeOut = value;
            }
        }
        [BrowsableAttribute(false)]
        public TDateTime SessionTimeStamp
        {
            get
            {
                TDateTime c = GetSessionTimeStamp();
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public uint TrackID
        {
            get
            {
                uint c = FTrackID;
                return c;
            }
        }
        [BrowsableAttribute(false)]
        public string TaggedSessionName
        {
            get
            {
                string c = FTaggedSessionName;
                return c;
            }

            set
            {
                FTaggedSessionName = value;
            }
        }
        [BrowsableAttribute(false)]
        public string UserCacheDir
        {
            get
            {
                string c = FUserCacheDir;
                return c;
            }
        }
        /// <summary>
        /// Built on each read from the cache URL and AppID.
        /// </summary>
        [BrowsableAttribute(false)]
        public string UserCacheURL
        {
            get
            {
                string c = GetUserCacheURL();
                return c;
            }
        }
        /// <summary>
        /// Chooses the update lists over the full-page lists in ShowMessage and NewWindow.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool IsPartialUpdate
        {
            get
            {
                bool c = FIsPartialUpdate;
                return c;
            }

            set
            {
                FIsPartialUpdate = value;
            }
        }
        [BrowsableAttribute(false)]
        public WAPClient WAPClient
        {
            get
            {
                WAPClient c = FWAPClient;
                return c;
            }

            set
            {
                FWAPClient = value;
            }
        }
        /// <summary>
        /// Runs the Application unit's static setup first, so shared state such as the session list
        /// and the session-limit lock exists before any instance uses it.
        /// </summary>
        static IWApplication()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Application).TypeHandle);
        }
        /// <summary>
        /// Packs four bytes big-endian: 0x12, 0x34, 0x56, 0x78 give 0x12345678. Each shift leaves
        /// the low 8 bits zero, so the checked additions cannot overflow.
        /// </summary>
        private static uint CombineBytes(byte AFirst, byte ASecond, byte AThird, byte AFourth)
        {
            uint p = AFirst;
            p <<= 8;
            p = checked(p + ASecond);
            p <<= 8;
            p = checked(p + AThird);
            p <<= 8;
            p = checked(p + AFourth);
            return p;
        }
        /// <summary>
        /// Maps a leading value to a mask. 1 to 126 keep the top 8 bits (0xFF000000), 127 keeps all
        /// 32, 128 to 191 keep the top 16, and 192 to 223 keep the top 24. Zero and 224 to 255
        /// throw a wrong-subnet error.
        /// </summary>
        private static uint SubnetMask(byte c)
        {
            uint f = 0u;
            if (c >= 1 && c <= 126)
            {
                f = 4278190080u;
            }
            else if (c == 127)
            {
                f = 4294967295u;
            }
            else if (c >= 128 && c < 192)
            {
                f = 4294901760u;
            }
            else if (c >= 192 && c < 224)
            {
                f = 4294967040u;
            }
            else
            {
                EInExceptionBase.Toss(EIWWrongSubnet.WrongSubnetErrors.WrongSubnet, ResourceStrings.RSWrongSubnetForSession);
            }
            return f;
        }
        /// <summary>
        /// Class-reference object for IWApplication, with a shared singleton Instance that creates
        /// sessions through CreateInstance.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class ApplicationFactory : PlatformComponent.PlatformComponentFactory
        {
            public static new IWApplication.ApplicationFactory Instance;
            /// <summary>
            /// Records the instance type and links to the parent factory for class lookups.
            /// </summary>
            public ApplicationFactory()
            {
                FInstanceTypeHandle = typeof(Torrerix.Intraweb.IWApplication).TypeHandle;
                FClassParent = PlatformComponent.PlatformComponentFactory.Instance;
            }
            /// <summary>
            /// Creates the singleton, then runs IWApplication's static setup so the Application
            /// unit is ready before any session is built.
            /// </summary>
            static ApplicationFactory()
            {
                Instance = new IWApplication.ApplicationFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.IWApplication).TypeHandle);
            }
            /// <summary>
            /// Passes its arguments straight to the session constructor, which runs the license
            /// limit check, the browser mapping and the ID assignment.
            /// </summary>
            public virtual object CreateInstance(Browser ABrowser, string AUserAgent, [In] string AIP, [In] string AAuthUser, [In] string AAuthPassword, [In] string AReferringURL, TStrings AParams, [In] string AURLBase)
            {
                object c = new Torrerix.Intraweb.IWApplication(ABrowser, AUserAgent, AIP, AAuthUser, AAuthPassword, AReferringURL, AParams, AURLBase);
                return c;
            }
        }
    }
}
