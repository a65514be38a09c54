/*
 * Holds the web server's configuration and its shared runtime state, and raises application
 * callbacks for session and request events. InitControl sets defaults, registers the instance as
 * Global.GServerController and derives ProcessID, which SetCacheDir then uses in its default cache
 * path. The CacheDir, FilesDir and InternalFilesDir setters depend on each other, on
 * UseInternalFiles and on Global.GAppType, and they recompute the cache and file URLs.
 * DoNewSession starts the session-timeout and cache-purge threads on first use. Dispose waits for
 * those threads, removes the cache directory, frees owned objects and clears the global reference.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using Torrerix.Intraweb.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb {
    /// <summary>
    /// Design-time and runtime server controller component; most Browsable(true) properties are
    /// plain field wrappers, while the directory, URL, timeout and name properties go through
    /// setters that check or derive values.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.ServerControllerBaseUnit")]
    public class ServerControllerBase : PlatformComponent {
        /// <summary>
        /// Backing field of PageTransitions; InitControl sets it to false.
        /// </summary>
        internal bool PageTransitionFlag;
        /// <summary>
        /// Backing field of ServerResizeTimeout; it is only stored and read here.
        /// </summary>
        internal int ServerResizeDelay;
        /// <summary>
        /// Backing field of ThreadPoolSize; InitControl sets it to 32.
        /// </summary>
        internal int ThreadPoolCount;

        /// <summary>
        /// Factory that the platform's component model uses to create ServerControllerBase
        /// instances, with or without an owner.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ServerControllerFactory : PlatformComponent.PlatformComponentFactory {
            /// <summary>
            /// Single factory instance, created by the static constructor below and passed as Self
            /// to the static methods that take a factory.
            /// </summary>
            public static ServerControllerBase.ServerControllerFactory Instance212;

            /// <summary>
            /// Records which type this factory builds and links it to the parent component factory,
            /// so lookups can walk up the factory chain.
            /// </summary>
            public ServerControllerFactory() {
                FInstanceTypeHandle = typeof(ServerControllerBase).TypeHandle;
                FClassParent = PlatformComponent.PlatformComponentFactory.Instance;
            }

            /// <summary>
            /// Running ServerControllerBase's class constructor here makes the unit's static setup
            /// happen before any instance can be created through this factory.
            /// </summary>
            static ServerControllerFactory() {
                Instance212 = new ServerControllerBase.ServerControllerFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ServerControllerBase).TypeHandle);
            }

            /// <summary>
            /// Parameterless creation path; the new controller has no owner component.
            /// </summary>
            public override object CreateInstance() {
                object c = new ServerControllerBase();
                return c;
            }

            /// <summary>
            /// Owner-based creation path; the owner is passed on to the PlatformComponent base
            /// constructor.
            /// </summary>
            public override object CreateInstance(TPlatformComponent AOwner) {
                object c = new ServerControllerBase(AOwner);
                return c;
            }
        }

        /// <summary>
        /// Forces the static constructor of Units.ServerControllerBaseUnit to run first, so its
        /// helpers (GetAppDirectory, GetTempPath, PurgeDirectory) have their static state ready
        /// before any instance uses them.
        /// </summary>
        static ServerControllerBase() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.ServerControllerBaseUnit).TypeHandle);
        }

        public ServerControllerBase() {
        }

        /// <summary>
        /// The owner is handed to the base component; the defaults are set later, in InitControl,
        /// not here.
        /// </summary>
        public ServerControllerBase(TPlatformComponent AOwner) : base(AOwner) {
        }

        /// <summary>
        /// Empties and then deletes the cache directory held in FSafePlace, and does nothing if
        /// that directory does not exist. Dispose calls it up to twice, so it has to tolerate a
        /// directory that is already gone.
        /// </summary>
        private static void RemoveCacheDir(ServerControllerBase c) {
            if (SysUtils.DirectoryExists(c.FSafePlace.FCacheDir)) {
                try {
                    // Purging comes before RmDir because RmDir only removes an empty directory.
                    Units.ServerControllerBaseUnit.PurgeDirectory(c.FSafePlace.FCacheDir, (TDateTime) 0, true);
                    Elrevia.Delphi.Units.System.RmDir(c.FSafePlace.FCacheDir);
                    Elrevia.Delphi.Units.System.dyl();
                } catch (Exception n) {
                    Elrevia.Delphi.Units.System.LastException2 = n;
                    Elrevia.Delphi.Units.System.LastException2 = null;
                }
            }
        }

        protected internal bool FDebugHTML;
        protected internal TLogOptions FLog;
        /// <summary>
        /// Holds the resolved cache directory. InitControl creates it before assigning CacheDir,
        /// because SetCacheDir writes into FSafePlace.FCacheDir.
        /// </summary>
        protected internal TSafePlace FSafePlace;
        protected internal TDateTime FStartDateTime;
        protected internal bool FAuthBeforeNewSession;
        protected internal bool FAllowSubFolders;
        protected internal string FAppName;
        protected internal TDotNetStringList FAuthList;
        protected internal string FBoundIP;
        /// <summary>
        /// Created lazily by DoNewSession, retargeted by SetCacheDir and stopped by Dispose after
        /// it finishes its current purge.
        /// </summary>
        protected internal TCachePurgeThread FCachePurgeThread;
        protected internal string FCharSet;
        protected internal int FCacheExpiry;
        protected internal System.Threading.ApartmentState FApartmentState;
        protected internal string FDescription;
        protected internal FileReference FDeviceNotSupported;
        protected internal string FExecCmd;
        protected internal ShowMessageType FExceptionDisplayMode;
        protected internal bool FEnableImageToolbar;
        protected internal bool FGUIActive;
        /// <summary>
        /// True when the resolved cache directory differs, ignoring case, from the default folder
        /// under InternalFilesDir. GetCacheURL and SetInternalFilesDir check it to choose between
        /// the default and a custom location.
        /// </summary>
        protected internal bool FHasOwnCacheDir;
        /// <summary>
        /// The files-directory counterpart of FHasOwnCacheDir, set by SetFilesDir and read by
        /// GetFilesURL and SetInternalFilesDir.
        /// </summary>
        protected internal bool FHasOwnFilesDir;
        protected internal bool FHistoryEnabled;
        protected internal TDotNetStringList FHTMLHeaders;
        protected internal Browser32Behaviour FBrowser32Behaviour;
        protected internal FileReference FNoJavaScriptSupport;
        protected internal FileReference FNoCookieSupport;
        protected internal string FInvalidCommandURL;
        protected internal bool FLicenseTracking;
        protected internal TOnDispatch FOnAfterDispatch;
        protected internal TOnDispatch FOnBeforeDispatch;
        /// <summary>
        /// Backing field of the OnAuthRequest event; AuthActive reads it through get_OnAuthRequest.
        /// </summary>
        protected internal TOnAuthRequest FOnAuthReqeust;
        protected internal TOnFileAccess FOnFileAccess;
        protected internal TOnCloseSessionEvent FOnCloseSession;
        protected internal TOnExceptionEvent FOnException;
        protected internal TOnGetSessionID FOnGetSessionID;
        protected internal TOnInvalidCommandEvent FOnInvalidCommand;
        protected internal TOnNewSessionEvent FOnNewSession;
        protected internal TOnReEntryEvent FOnReEntry;
        protected internal TOnBackButtonEvent FOnBackButton;
        protected internal TOnWAPClientDetectEvent FOnWAPClientDetect;
        protected internal int FPort;
        /// <summary>
        /// Set once in InitControl from the start time and used as part of the default cache
        /// directory name. It has no public setter.
        /// </summary>
        protected internal string FProcessID;
        protected internal bool FRestrictIPs;
        protected internal bool FRestrictSubnet;
        protected internal ReEntryOptions FReEntryOptions;
        protected internal int FRedirectMsgDelay;
        protected internal bool FShowResyncWarning;
        /// <summary>
        /// Accepted range is 0 to 600; SetSessionTimeout enforces it and InitControl starts it at
        /// 10.
        /// </summary>
        protected internal int FSessionTimeout;
        /// <summary>
        /// Created and started on the first DoNewSession call; Dispose terminates it and waits 150
        /// ms before freeing it.
        /// </summary>
        protected internal TSessionTimeoutThread FSessionTimeoutThread;
        protected internal SessionTrackingMethod FSessionTrackingMethod;
        protected internal string FStartCmd;
        protected internal Browsers FSupportedBrowsers;
        protected internal string FTemplateDir;
        protected internal FileReference FSessionTimeoutURL;
        protected internal FileReference FStyleSheet;
        protected internal UnknownBrowserAction FUnknownBrowserAction;
        protected internal FileReference FUnknownBrowser;
        /// <summary>
        /// Base URL that GetCacheURL uses in design mode and GetFilesURL uses when no web
        /// application is bound to the current thread.
        /// </summary>
        protected internal string FURLBase;
        protected internal bool FUseInternalFiles;
        protected internal string FInternalFilesURL;
        protected internal string FInternalFilesDir;
        /// <summary>
        /// Derived value: SetCacheDir sets it from InternalFilesURL, and GetCacheURL may overwrite
        /// it with the current application's URL base.
        /// </summary>
        protected internal string FCacheURL;
        /// <summary>
        /// Derived value: SetFilesDir sets it, and GetFilesURL overwrites it with a URL built on
        /// the application's URL base or on URLBase.
        /// </summary>
        protected internal string FFilesURL;
        protected internal string FFilesDir;

        /// <summary>
        /// Reports whether authentication is in effect. It reads the global controller rather than
        /// this instance, and it is true when the AuthList holds at least one entry or an
        /// OnAuthRequest handler is assigned.
        /// </summary>
        public bool AuthActive() {
            bool c = 0 < Global.GServerController.AuthList.Count || Global.GServerController.get_OnAuthRequest() != null;
            return c;
        }

        /// <summary>
        /// Calls the close-session handler only if one is set; with no handler, closing a session
        /// needs nothing more here.
        /// </summary>
        public void DoCloseSession(IWApplication ASession) {
            if (FOnCloseSession != null) get_OnCloseSession()(ASession);
        }

        /// <summary>
        /// Returns true only when an OnException handler exists and has been called, so callers can
        /// fall back to their own error display when it returns false.
        /// </summary>
        public bool DoException(IWApplication AApplication, Exception AException) {
            bool c = get_OnException() != null;
            if (c) get_OnException()(AApplication, AException);
            return c;
        }

        /// <summary>
        /// The handler may replace the session ID through the ref parameter; with no handler the ID
        /// the caller passed in stays as it was.
        /// </summary>
        public void DoGetSessionID(IWApplication ASession, ref string VNewSessionID) {
            if (FOnGetSessionID != null) FOnGetSessionID(ASession, ref VNewSessionID);
        }

        /// <summary>
        /// Lets the application answer an unrecognised request itself; with no handler the call
        /// does nothing.
        /// </summary>
        public void DoInvalidCommand(TWebRequest ARequest, TWebResponse AResponse, string AMsg) {
            if (FOnInvalidCommand != null) get_OnInvalidCommand()(ARequest, AResponse, AMsg);
        }

        /// <summary>
        /// Runs the new-session handler, which may supply the session's main form through
        /// VMainForm, and then makes sure both background threads exist. Only the first session
        /// creates them, because later calls find the fields already set.
        /// </summary>
        public void DoNewSession(IWApplication ASession, ref BaseForm VMainForm) {
            if (get_OnNewSession() != null) get_OnNewSession()(ASession, ref VMainForm);
            // The thread is created with true and then started with Resume, so it does not run
            // before the field holds it.
            if (FSessionTimeoutThread == null) {
                FSessionTimeoutThread = new TSessionTimeoutThread(true);
                FSessionTimeoutThread.Resume();
            }

            // The purge thread gets the cache directory before Resume, so its first pass already
            // targets the current folder; SetCacheDir keeps it up to date afterwards.
            if (FCachePurgeThread == null) {
                FCachePurgeThread = new TCachePurgeThread();
                var c = FCachePurgeThread;
                c.CacheDir = FSafePlace.FCacheDir;
                c.Resume();
            }
        }

        /// <summary>
        /// Forwards re-entry of an existing session to the handler when one is assigned.
        /// </summary>
        public void DoReEntry(IWApplication ASession) {
            if (FOnReEntry != null) get_OnReEntry()(ASession);
        }

        /// <summary>
        /// Sequence numbers arrive as uint and are cast to int for the handler. In C#'s default
        /// unchecked context, 4294967295 becomes -1. The handler reports through VHandled and
        /// VExecute whether it dealt with the back-button submit and whether to run it.
        /// </summary>
        public void DoBackButton(uint ASubmittedSequence, uint ACurrentSequence, string AFormName, ref bool VHandled, ref bool VExecute) {
            if (FOnBackButton != null) get_OnBackButton()((int) ASubmittedSequence, (int) ACurrentSequence, AFormName, ref VHandled, ref VExecute);
        }

        /// <summary>
        /// The handler may swap in a different WAPClient value through the ref parameter.
        /// </summary>
        public void DoWAPClientDetect(ref WAPClient AWAPClient) {
            if (FOnWAPClientDetect != null) get_OnWAPClientDetect()(ref AWAPClient);
        }

        /// <summary>
        /// Switches the GUIActive flag on; nothing in this class switches it off again.
        /// </summary>
        public void MakeGUIActive() {
            FGUIActive = true;
        }

        /// <summary>
        /// Single-handler event: add replaces any handler already assigned instead of chaining to
        /// it, and remove clears the slot only when the same delegate instance is passed. The
        /// Synchronized attribute serialises the accessors on this instance.
        /// </summary>
        public event TOnDispatch OnAfterDispatch {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnAfterDispatch(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (ReferenceEquals(get_OnAfterDispatch(), value)) set_OnAfterDispatch(null);
            }
        }

        /// <summary>
        /// Synchronized read, so a thread never sees a handler that is only half set while another
        /// thread is changing it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TOnDispatch get_OnAfterDispatch() {
            TOnDispatch c = FOnAfterDispatch;
            return c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnAfterDispatch(TOnDispatch Value) {
            FOnAfterDispatch = Value;
        }

        /// <summary>
        /// Same replace-on-add and remove-only-if-same rule as OnAfterDispatch.
        /// </summary>
        public event TOnDispatch OnBeforeDispatch {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnBeforeDispatch(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (ReferenceEquals(get_OnBeforeDispatch(), value)) set_OnBeforeDispatch(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TOnDispatch get_OnBeforeDispatch() {
            TOnDispatch c = FOnBeforeDispatch;
            return c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnBeforeDispatch(TOnDispatch Value) {
            FOnBeforeDispatch = Value;
        }

        /// <summary>
        /// Assigning a handler here makes AuthActive return true even when AuthList is empty.
        /// </summary>
        public event TOnAuthRequest OnAuthRequest {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnAuthRequest(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (ReferenceEquals(get_OnAuthRequest(), value)) set_OnAuthRequest(null);
            }
        }

        /// <summary>
        /// Reads FOnAuthReqeust, the backing field of this event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TOnAuthRequest get_OnAuthRequest() {
            TOnAuthRequest c = FOnAuthReqeust;
            return c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnAuthRequest(TOnAuthRequest Value) {
            FOnAuthReqeust = Value;
        }

        /// <summary>
        /// One handler at most; a second add overwrites the first.
        /// </summary>
        public event TOnFileAccess OnFileAccess {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnFileAccess(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (ReferenceEquals(get_OnFileAccess(), value)) set_OnFileAccess(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TOnFileAccess get_OnFileAccess() {
            TOnFileAccess c = FOnFileAccess;
            return c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnFileAccess(TOnFileAccess Value) {
            FOnFileAccess = Value;
        }

        /// <summary>
        /// DoCloseSession checks the backing field directly and then calls the handler through this
        /// accessor.
        /// </summary>
        public event TOnCloseSessionEvent OnCloseSession {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnCloseSession(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (ReferenceEquals(get_OnCloseSession(), value)) set_OnCloseSession(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TOnCloseSessionEvent get_OnCloseSession() {
            TOnCloseSessionEvent c = FOnCloseSession;
            return c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnCloseSession(TOnCloseSessionEvent Value) {
            FOnCloseSession = Value;
        }

        /// <summary>
        /// Whether a handler is set decides the return value of DoException.
        /// </summary>
        public event TOnExceptionEvent OnException {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnException(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (ReferenceEquals(get_OnException(), value)) set_OnException(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TOnExceptionEvent get_OnException() {
            TOnExceptionEvent c = FOnException;
            return c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnException(TOnExceptionEvent Value) {
            FOnException = Value;
        }

        /// <summary>
        /// DoGetSessionID calls the backing field directly rather than through get_OnGetSessionID.
        /// </summary>
        public event TOnGetSessionID OnGetSessionID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnGetSessionID(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (ReferenceEquals(get_OnGetSessionID(), value)) set_OnGetSessionID(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TOnGetSessionID get_OnGetSessionID() {
            TOnGetSessionID c = FOnGetSessionID;
            return c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnGetSessionID(TOnGetSessionID Value) {
            FOnGetSessionID = Value;
        }

        /// <summary>
        /// Handler for requests that DoInvalidCommand receives; one handler at most.
        /// </summary>
        public event TOnInvalidCommandEvent OnInvalidCommand {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnInvalidCommand(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (ReferenceEquals(get_OnInvalidCommand(), value)) set_OnInvalidCommand(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TOnInvalidCommandEvent get_OnInvalidCommand() {
            TOnInvalidCommandEvent c = FOnInvalidCommand;
            return c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnInvalidCommand(TOnInvalidCommandEvent Value) {
            FOnInvalidCommand = Value;
        }

        /// <summary>
        /// Handler called by DoNewSession before the background threads are started.
        /// </summary>
        public event TOnNewSessionEvent OnNewSession {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnNewSession(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (ReferenceEquals(get_OnNewSession(), value)) set_OnNewSession(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TOnNewSessionEvent get_OnNewSession() {
            TOnNewSessionEvent c = FOnNewSession;
            return c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnNewSession(TOnNewSessionEvent Value) {
            FOnNewSession = Value;
        }

        /// <summary>
        /// Handler called by DoReEntry; passing a different delegate to remove leaves the current
        /// one in place.
        /// </summary>
        public event TOnReEntryEvent OnReEntry {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnReEntry(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (ReferenceEquals(get_OnReEntry(), value)) set_OnReEntry(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TOnReEntryEvent get_OnReEntry() {
            TOnReEntryEvent c = FOnReEntry;
            return c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnReEntry(TOnReEntryEvent Value) {
            FOnReEntry = Value;
        }

        /// <summary>
        /// InitDesignTime checks whether this handler is set and then turns history on and the
        /// resync warning off.
        /// </summary>
        public event TOnBackButtonEvent OnBackButton {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnBackButton(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (ReferenceEquals(get_OnBackButton(), value)) set_OnBackButton(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TOnBackButtonEvent get_OnBackButton() {
            TOnBackButtonEvent c = FOnBackButton;
            return c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnBackButton(TOnBackButtonEvent Value) {
            FOnBackButton = Value;
        }

        /// <summary>
        /// Handler that DoWAPClientDetect passes the WAPClient to by reference.
        /// </summary>
        public event TOnWAPClientDetectEvent OnWAPClientDetect {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnWAPClientDetect(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (ReferenceEquals(get_OnWAPClientDetect(), value)) set_OnWAPClientDetect(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TOnWAPClientDetectEvent get_OnWAPClientDetect() {
            TOnWAPClientDetectEvent c = FOnWAPClientDetect;
            return c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnWAPClientDetect(TOnWAPClientDetectEvent Value) {
            FOnWAPClientDetect = Value;
        }

        /// <summary>
        /// Runtime-only value, hidden from the designer, taken from the unit's application
        /// directory on every read.
        /// </summary>
        [Browsable(false)]
        public string AppPath {
            get {
                string c = GetAppPath();
                return c;
            }
        }

        /// <summary>
        /// Computed on every read by GetCacheURL, which may also update FCacheURL as a side effect.
        /// </summary>
        [Browsable(false)]
        public string CacheURL {
            get {
                string c = GetCacheURL();
                return c;
            }
        }

        /// <summary>
        /// Computed on every read by GetFilesURL, which may rewrite FFilesURL.
        /// </summary>
        [Browsable(false)]
        public string FilesURL {
            get {
                string c = GetFilesURL();
                return c;
            }
        }

        /// <summary>
        /// Derived from FilesURL by GetFilesNCURL.
        /// </summary>
        [Browsable(false)]
        public string FilesNCURL {
            get {
                string c = GetFilesNCURL();
                return c;
            }
        }

        /// <summary>
        /// Start time with the milliseconds removed, fixed in InitControl.
        /// </summary>
        [Browsable(false)]
        public TDateTime StartDateTime {
            get {
                TDateTime c = FStartDateTime;
                return c;
            }
        }

        [Browsable(false)]
        public bool GUIActive {
            get {
                bool c = FGUIActive;
                return c;
            }
        }

        [Browsable(false)]
        public bool LicenseTracking {
            get {
                bool c = FLicenseTracking;
                return c;
            }
            set { FLicenseTracking = value;
            }
        }

        /// <summary>
        /// Read-only; the value comes from InitControl.
        /// </summary>
        [Browsable(false)]
        public string ProcessID {
            get {
                string c = FProcessID;
                return c;
            }
        }

        /// <summary>
        /// Per-session cache folder taken from the web application bound to the calling thread;
        /// GetUserCacheDir throws if the thread has no such application.
        /// </summary>
        [Browsable(false)]
        public string UserCacheDir {
            get {
                string c = GetUserCacheDir();
                return c;
            }
        }

        [Browsable(false)]
        public string UserCacheURL {
            get {
                string c = GetUserCacheURL();
                return c;
            }
        }

        [Browsable(true)]
        public bool AuthBeforeNewSession {
            get {
                bool c = FAuthBeforeNewSession;
                return c;
            }
            set { FAuthBeforeNewSession = value;
            }
        }

        [Browsable(true)]
        public bool AllowSubFolders {
            get {
                bool c = FAllowSubFolders;
                return c;
            }
            set { FAllowSubFolders = value;
            }
        }

        /// <summary>
        /// The setter copies the entries into the list this instance owns through Assign, so the
        /// caller keeps ownership of the list it passes in.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TDotNetStringList AuthList {
            get {
                TDotNetStringList c = FAuthList;
                return c;
            }
            set { SetAuthList(value);
            }
        }

        /// <summary>
        /// Assign needs FAuthList to exist already, which InitControl ensures.
        /// </summary>
        protected internal void SetAuthList(TDotNetStringList AValue) {
            FAuthList.Assign(AValue);
        }

        /// <summary>
        /// The setter rejects an empty name.
        /// </summary>
        [Browsable(true)]
        public string AppName {
            get {
                string c = FAppName;
                return c;
            }
            set { SetAppname(value);
            }
        }

        [Browsable(true)]
        public string BoundIP {
            get {
                string c = FBoundIP;
                return c;
            }
            set { FBoundIP = value;
            }
        }

        /// <summary>
        /// The getter returns the resolved path in FSafePlace, not the raw text that was assigned.
        /// </summary>
        [Browsable(true)]
        [DirectoryName]
        public string CacheDir {
            [return: DirectoryName]
            get {
                string c = GetCacheDir();
                return c;
            }
            [param: DirectoryName]
            set { SetCacheDir(value);
            }
        }

        [Browsable(true)]
        public string CharSet {
            get {
                string c = FCharSet;
                return c;
            }
            set { FCharSet = value;
            }
        }

        /// <summary>
        /// Stored as given; InitControl starts it at 120, and the shown code does not check its
        /// range.
        /// </summary>
        [Browsable(true)]
        public int CacheExpiry {
            get {
                int c = FCacheExpiry;
                return c;
            }
            set { FCacheExpiry = value;
            }
        }

        [Browsable(true)]
        public System.Threading.ApartmentState ApartmentState {
            get {
                System.Threading.ApartmentState c = FApartmentState;
                return c;
            }
            set { FApartmentState = value;
            }
        }

        [Browsable(true)]
        public string Description {
            get {
                string c = FDescription;
                return c;
            }
            set { FDescription = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public FileReference DeviceNotSupported {
            get {
                FileReference c = FDeviceNotSupported;
                return c;
            }
            set { FDeviceNotSupported = value;
            }
        }

        [Browsable(true)]
        public bool DebugHTML {
            get {
                bool c = FDebugHTML;
                return c;
            }
            set { FDebugHTML = value;
            }
        }

        [Browsable(true)]
        public TLogOptions Log {
            get {
                TLogOptions c = FLog;
                return c;
            }
            set { FLog = value;
            }
        }

        [Browsable(true)]
        public bool EnableImageToolbar {
            get {
                bool c = FEnableImageToolbar;
                return c;
            }
            set { FEnableImageToolbar = value;
            }
        }

        [Browsable(true)]
        public ShowMessageType ExceptionDisplayMode {
            get {
                ShowMessageType c = FExceptionDisplayMode;
                return c;
            }
            set { FExceptionDisplayMode = value;
            }
        }

        [Browsable(true)]
        public string ExecCmd {
            get {
                string c = FExecCmd;
                return c;
            }
            set { FExecCmd = value;
            }
        }

        /// <summary>
        /// The getter returns the resolved FFilesDir; the setter resolves and classifies the value
        /// through SetFilesDir.
        /// </summary>
        [Browsable(true)]
        [DirectoryName]
        public string FilesDir {
            [return: DirectoryName]
            get {
                string c = FFilesDir;
                return c;
            }
            [param: DirectoryName]
            set { SetFilesDir(value);
            }
        }

        [Browsable(true)]
        public bool HistoryEnabled {
            get {
                bool c = FHistoryEnabled;
                return c;
            }
            set { FHistoryEnabled = value;
            }
        }

        [Browsable(true)]
        [DirectoryName]
        public string InternalFilesDir {
            [return: DirectoryName]
            get {
                string c = FInternalFilesDir;
                return c;
            }
            [param: DirectoryName]
            set { SetInternalFilesDir(value);
            }
        }

        /// <summary>
        /// The getter may return a fixed URL instead of the stored one, depending on
        /// UseInternalFiles and GAppType; the setter also recomputes the cache and files locations.
        /// </summary>
        [Browsable(true)]
        public string InternalFilesURL {
            get {
                string c = GetInternalFilesURL();
                return c;
            }
            set { SetInternalFilesURL(value);
            }
        }

        [Browsable(true)]
        public string InvalidCommandURL {
            get {
                string c = FInvalidCommandURL;
                return c;
            }
            set { FInvalidCommandURL = value;
            }
        }

        /// <summary>
        /// Like AuthList, the setter copies into the owned list rather than replacing it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public TDotNetStringList HTMLHeaders {
            get {
                TDotNetStringList c = FHTMLHeaders;
                return c;
            }
            set { SetHTMLHeaders(value);
            }
        }

        /// <summary>
        /// Requires FHTMLHeaders to exist; InitControl creates it.
        /// </summary>
        protected internal void SetHTMLHeaders(TDotNetStringList AValue) {
            FHTMLHeaders.Assign(AValue);
        }

        [Browsable(true)]
        public Browser32Behaviour Browser32Behaviour {
            get {
                Browser32Behaviour c = FBrowser32Behaviour;
                return c;
            }
            set { FBrowser32Behaviour = value;
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FileReference NoJavaScriptSupport {
            get {
                FileReference c = FNoJavaScriptSupport;
                return c;
            }
            set { FNoJavaScriptSupport = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public FileReference NoCookieSupport {
            get {
                FileReference c = FNoCookieSupport;
                return c;
            }
            set { FNoCookieSupport = value;
            }
        }

        /// <summary>
        /// Wraps the internal PageTransitionFlag field.
        /// </summary>
        [Browsable(true)]
        public bool PageTransitions {
            get {
                bool c = PageTransitionFlag;
                return c;
            }
            set { PageTransitionFlag = value;
            }
        }

        [Browsable(true)]
        public int Port {
            get {
                int c = FPort;
                return c;
            }
            set { FPort = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public ReEntryOptions ReEntryOptions {
            get {
                ReEntryOptions c = FReEntryOptions;
                return c;
            }
            set { FReEntryOptions = value;
            }
        }

        [Browsable(true)]
        public bool RestrictIPs {
            get {
                bool c = FRestrictIPs;
                return c;
            }
            set { FRestrictIPs = value;
            }
        }

        [Browsable(true)]
        public bool RestrictSubnet {
            get {
                bool c = FRestrictSubnet;
                return c;
            }
            set { FRestrictSubnet = value;
            }
        }

        [Browsable(true)]
        public int RedirectMsgDelay {
            get {
                int c = FRedirectMsgDelay;
                return c;
            }
            set { FRedirectMsgDelay = value;
            }
        }

        /// <summary>
        /// Wraps the internal ServerResizeDelay field; the value is not checked here.
        /// </summary>
        [Browsable(true)]
        public int ServerResizeTimeout {
            get {
                int c = ServerResizeDelay;
                return c;
            }
            set { ServerResizeDelay = value;
            }
        }

        [Browsable(true)]
        public SessionTrackingMethod SessionTrackingMethod {
            get {
                SessionTrackingMethod c = FSessionTrackingMethod;
                return c;
            }
            set { FSessionTrackingMethod = value;
            }
        }

        [Browsable(true)]
        public bool ShowResyncWarning {
            get {
                bool c = FShowResyncWarning;
                return c;
            }
            set { FShowResyncWarning = value;
            }
        }

        /// <summary>
        /// Goes through SetSessionTimeout, so an out-of-range value throws and leaves the old value
        /// in place.
        /// </summary>
        [Browsable(true)]
        public int SessionTimeout {
            get {
                int c = FSessionTimeout;
                return c;
            }
            set { SetSessionTimeout(value);
            }
        }

        /// <summary>
        /// Both bounds are inclusive: 0 and 600 are accepted, while -1 or 601 raise
        /// RSInvalidSessionTimeout before anything is stored.
        /// </summary>
        protected internal void SetSessionTimeout(int AValue) {
            if (AValue < 0 || AValue > 600) {
                throw new Exception(ResourceStrings.RSInvalidSessionTimeout);
            }

            FSessionTimeout = AValue;
        }

        [Browsable(true)]
        public string StartCmd {
            get {
                string c = FStartCmd;
                return c;
            }
            set { FStartCmd = value;
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FileReference StyleSheet {
            get {
                FileReference c = FStyleSheet;
                return c;
            }
            set { FStyleSheet = value;
            }
        }

        [Browsable(true)]
        public Browsers SupportedBrowsers {
            get {
                Browsers c = FSupportedBrowsers;
                return c;
            }
            set { FSupportedBrowsers = value;
            }
        }

        [Browsable(true)]
        public string TemplateDir {
            get {
                string c = FTemplateDir;
                return c;
            }
            set { SetTemplateDir(value);
            }
        }

        /// <summary>
        /// Wraps ThreadPoolCount; the value is not checked here.
        /// </summary>
        [Browsable(true)]
        public int ThreadPoolSize {
            get {
                int c = ThreadPoolCount;
                return c;
            }
            set { ThreadPoolCount = value;
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FileReference SessionTimeoutURL {
            get {
                FileReference c = FSessionTimeoutURL;
                return c;
            }
            set { FSessionTimeoutURL = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public FileReference UnknownBrowser {
            get {
                FileReference c = FUnknownBrowser;
                return c;
            }
            set { FUnknownBrowser = value;
            }
        }

        [Browsable(true)]
        public UnknownBrowserAction UnknownBrowserAction {
            get {
                UnknownBrowserAction c = FUnknownBrowserAction;
                return c;
            }
            set { FUnknownBrowserAction = value;
            }
        }

        [Browsable(true)]
        public string URLBase {
            get {
                string c = FURLBase;
                return c;
            }
            set { FURLBase = value;
            }
        }

        /// <summary>
        /// The setter goes through SetUseInternalFiles, which ignores the value in some application
        /// types.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public bool UseInternalFiles {
            get {
                bool c = FUseInternalFiles;
                return c;
            }
            set { SetUseInternalFiles(value);
            }
        }

        /// <summary>
        /// Read-only in practice: the setter does nothing and the getter always returns a fixed
        /// literal.
        /// </summary>
        [Browsable(true)]
        public string Version {
            get {
                string c = GetVersion();
                return c;
            }
            set { SetVersion(value);
            }
        }

        /// <summary>
        /// Empty on purpose, so that assigning Version, for example while loading a stored form,
        /// has no effect.
        /// </summary>
        protected internal void SetVersion(string AValue) {
        }

        /// <summary>
        /// Returns a constant string; it does not depend on any field.
        /// </summary>
        protected internal string GetVersion() {
            string c = "7.2.99";
            return c;
        }

        /// <summary>
        /// Asks the unit helper for the directory on each call; nothing is cached.
        /// </summary>
        protected internal string GetAppPath() {
            string c = Units.ServerControllerBaseUnit.GetAppDirectory();
            return c;
        }

        /// <summary>
        /// Returns null in design mode or when no thread-variable accessor is installed. Throws
        /// when the accessor exists but no web application is bound to the calling thread.
        /// </summary>
        protected internal string GetUserCacheDir() {
            string c = null;
            if (!IsDesignMode) {
                var n = Units.Application.GGetWebApplicationThreadVar;
                if (n != null) {
                    IWApplication p = Units.Application.GGetWebApplicationThreadVar();
                    // An accessor that returns null means the call came from outside a session's
                    // thread, which a per-user cache cannot serve.
                    if (p == null) {
                        throw new Exception(ResourceStrings.RSWebApplicationRequiered);
                    }

                    c = p.UserCacheDir;
                }
            }

            return c;
        }

        /// <summary>
        /// Returns the path stored in FSafePlace, which SetCacheDir has already trimmed and
        /// resolved.
        /// </summary>
        [return: DirectoryName]
        protected internal string GetCacheDir() {
            string c = FSafePlace.FCacheDir;
            return c;
        }

        /// <summary>
        /// Resolves a cache directory path and stores it in FSafePlace. At run time the path always
        /// ends with a delimiter and relative paths are made absolute. The code then decides
        /// whether the folder counts as custom (FHasOwnCacheDir) and updates the URL and the
        /// running purge thread.
        /// </summary>
        protected internal void SetCacheDir([DirectoryName]string Value) {
            TSafePlace c = FSafePlace;
            string f;
            // In the designer the text is only trimmed and stored, so design-time values stay as
            // typed and are not turned into absolute paths.
            if (IsDesignMode) {
                c.FCacheDir = SysUtils.Trim(Value);
                return;
            }

            // Internal-files mode, or an application type of 0: relative paths are anchored at the
            // system temp path. FHasOwnCacheDir and FCacheURL are left unchanged on this branch.
            if (UseInternalFiles || Global.GAppType == 0) {
                f = SysUtils.Trim(Value);
                if (Elrevia.Delphi.Units.System.CompareStrings(f, "") == 0) {
                    // An empty value builds a folder name unique to this process: the temp path,
                    // then ProcessID, then a constant suffix.
                    f = SWSystem.IncludeTrailingPathDelim(Units.ServerControllerBaseUnit.GetTempPath()) + ProcessID + StringDecryptor.DecryptString("", 1444876802);
                } else {
                    f = SWSystem.IncludeTrailingPathDelim(f);
                    // A relative value such as "mycache\" becomes the temp path followed by
                    // "mycache\".
                    if (!Utils.IsAbsolutePath(ref f)) {
                        f = SWSystem.IncludeTrailingPathDelim(Units.ServerControllerBaseUnit.GetTempPath()) + f;
                    }
                }

                c.FCacheDir = f;
            } else {
                f = SysUtils.Trim(Value);
                if (Elrevia.Delphi.Units.System.CompareStrings(f, "") == 0) {
                    // Example: with temp path "C:\Temp\" and ProcessID "ABC", an empty value gives
                    // "C:\Temp\ABCCache".
                    f = SWSystem.IncludeTrailingPathDelim(Units.ServerControllerBaseUnit.GetTempPath()) + ProcessID + "Cache";
                } else {
                    f = SWSystem.IncludeTrailingPathDelim(SysUtils.Trim(Value));
                    if (!Utils.IsAbsolutePath(ref f)) {
                        // In this branch relative paths are anchored at InternalFilesDir instead
                        // of the temp path.
                        f = SWSystem.IncludeTrailingPathDelim(FInternalFilesDir) + f;
                    }
                }

                c.FCacheDir = f;
                string n = c.FCacheDir;
                string p;
                // Both paths are upper-cased before comparing, so a difference in letter case
                // alone does not make the folder count as custom.
                if (Elrevia.Delphi.Units.System.CompareStrings(n, null) != 0) {
                    p = n.ToUpper();
                } else {
                    p = "";
                }

                string s = SWSystem.IncludeTrailingPathDelim(FInternalFilesDir) + "cache" + StringDecryptor.DecryptString("", 1288820631);
                string t;
                if (Elrevia.Delphi.Units.System.CompareStrings(s, null) != 0) {
                    t = s.ToUpper();
                } else {
                    t = "";
                }

                // FHasOwnCacheDir is true when the resolved path is not the default "cache" folder
                // under InternalFilesDir.
                FHasOwnCacheDir = Elrevia.Delphi.Units.System.CompareStrings(p, t) != 0;
                // Reads InternalFilesURL through its getter; SetInternalFilesURL calls this setter
                // again so that this URL picks up a new base.
                FCacheURL = Utils.IncludeURLPathDelimiter(InternalFilesURL) + "cache";
            }

            // A purge thread that is already running is pointed at the new folder; before the
            // first session there is no thread and the path waits in FSafePlace.
            if (FCachePurgeThread != null) {
                FCachePurgeThread.CacheDir = c.FCacheDir;
            }
        }

        /// <summary>
        /// Stores the internal files root, resolves it against the application directory and,
        /// outside internal-files mode, rebuilds CacheDir and FilesDir. Both of those setters read
        /// FInternalFilesDir, so it has to be resolved first.
        /// </summary>
        protected internal void SetInternalFilesDir([DirectoryName]string Value) {
            FInternalFilesDir = Value;
            if (IsDesignMode) {
                return;
            }

            // A relative value is joined to GetAppDirectory with no delimiter added here, so the
            // result depends on how that directory string ends.
            string c = FInternalFilesDir;
            if (!Utils.IsAbsolutePath(ref c)) {
                c = Units.ServerControllerBaseUnit.GetAppDirectory() + FInternalFilesDir;
            }

            FInternalFilesDir = c;
            // In internal-files mode the cache and files paths do not depend on this root, so they
            // are left alone.
            if (UseInternalFiles) {
                return;
            }

            // A custom cache folder is kept: assigning it back through the property only adds the
            // trailing delimiter and refreshes FCacheURL.
            if (FHasOwnCacheDir) {
                CacheDir = SWSystem.IncludeTrailingPathDelim(CacheDir);
            } else {
                // Without a custom folder, the cache path is rebuilt under the new root; if the
                // root is empty, only the constant name parts are assigned, and SetCacheDir then
                // resolves them.
                bool n = Elrevia.Delphi.Units.System.CompareStrings(FInternalFilesDir, "") != 0;
                CacheDir = SWSystem.iif(n, SWSystem.IncludeTrailingPathDelim(InternalFilesDir), "") + StringDecryptor.DecryptString("", 471023640) + StringDecryptor.DecryptString("", 1529589719);
            }

            // The same keep-or-rebuild rule is applied to the files directory.
            if (FHasOwnFilesDir) {
                FilesDir = SWSystem.IncludeTrailingPathDelim(FilesDir);
            } else {
                bool p = Elrevia.Delphi.Units.System.CompareStrings(FInternalFilesDir, "") != 0;
                FilesDir = SWSystem.iif(p, SWSystem.IncludeTrailingPathDelim(InternalFilesDir), "") + StringDecryptor.DecryptString("", 835435697) + StringDecryptor.DecryptString("", 351320931);
            }
        }

        /// <summary>
        /// Resolves the files directory much as SetCacheDir resolves the cache one, setting
        /// FHasOwnFilesDir and FFilesURL only when internal-files mode is off and the application
        /// type is not 0.
        /// </summary>
        protected internal void SetFilesDir([DirectoryName]string Value) {
            if (IsDesignMode) {
                FFilesDir = SysUtils.Trim(Value);
                return;
            }

            // This is the opposite of the condition SetCacheDir uses for its temp-path branch, so
            // the directory-based branch runs here.
            if (!UseInternalFiles && Global.GAppType != 0) {
                FFilesDir = SWSystem.IncludeTrailingPathDelim(SysUtils.Trim(Value));
                string c = FFilesDir;
                // A relative value is anchored at InternalFilesDir, which must already be
                // resolved.
                if (!Utils.IsAbsolutePath(ref c)) {
                    c = SWSystem.IncludeTrailingPathDelim(FInternalFilesDir) + FFilesDir;
                }

                FFilesDir = c;
                string f = FFilesDir;
                string n;
                if (Elrevia.Delphi.Units.System.CompareStrings(f, null) != 0) {
                    n = f.ToUpper();
                } else {
                    n = "";
                }

                string p = SWSystem.IncludeTrailingPathDelim(FInternalFilesDir) + StringDecryptor.DecryptString("", 523764959) + StringDecryptor.DecryptString("", 2069120989);
                string s;
                if (Elrevia.Delphi.Units.System.CompareStrings(p, null) != 0) {
                    s = p.ToUpper();
                } else {
                    s = "";
                }

                // The files directory counts as custom when its path, upper-cased, differs from
                // the default folder under InternalFilesDir.
                FHasOwnFilesDir = Elrevia.Delphi.Units.System.CompareStrings(n, s) != 0;
                FFilesURL = Utils.IncludeURLPathDelimiter(InternalFilesURL) + StringDecryptor.DecryptString("", 1572173151);
            } else if (Elrevia.Delphi.Units.System.CompareStrings(SysUtils.Trim(Value), "") == 0) {
                FFilesDir = SWSystem.IncludeTrailingPathDelim(Units.ServerControllerBaseUnit.GetAppDirectory()) + StringDecryptor.DecryptString("", 507980344) + StringDecryptor.DecryptString("", 1116531389);
            } else {
                // A non-empty value in internal-files mode only gets a trailing delimiter; it is
                // not trimmed and relative paths are not resolved.
                FFilesDir = SWSystem.IncludeTrailingPathDelim(Value);
            }
        }

        /// <summary>
        /// The self-assignments are deliberate: they run SetCacheDir and SetFilesDir again so that
        /// FCacheURL and FFilesURL are rebuilt from the new URL. The getters return already
        /// resolved paths, so the paths themselves stay the same.
        /// </summary>
        protected internal void SetInternalFilesURL(string Value) {
            FInternalFilesURL = Value;
            CacheDir = CacheDir;
            FilesDir = FilesDir;
        }

        /// <summary>
        /// Adds a trailing delimiter to a non-empty value; an empty value clears the template
        /// directory.
        /// </summary>
        protected internal void SetTemplateDir(string Value) {
            if (Elrevia.Delphi.Units.System.CompareStrings(Value, "") != 0) {
                FTemplateDir = SWSystem.IncludeTrailingPathDelim(Value);
            } else {
                FTemplateDir = "";
            }
        }

        /// <summary>
        /// Design mode returns the stored value. Internal-files mode, or an application type of 0,
        /// returns a fixed URL whatever was stored. Any other case returns the stored value.
        /// </summary>
        protected internal string GetInternalFilesURL() {
            string c;
            if (IsDesignMode) {
                c = FInternalFilesURL;
            } else if (UseInternalFiles || Global.GAppType == 0) {
                c = StringDecryptor.DecryptString("", 1950311360);
            } else {
                c = FInternalFilesURL;
            }

            return c;
        }

        /// <summary>
        /// Outside the designer, when the application type is 0 the assignment is ignored, so
        /// FUseInternalFiles keeps the value InitControl gave it.
        /// </summary>
        protected internal void SetUseInternalFiles(bool Value) {
            if (Global.GAppType != 0 || IsDesignMode) {
                FUseInternalFiles = Value;
            }
        }

        /// <summary>
        /// Design mode builds URLBase plus "cachesrv/" on every call. At run time a custom cache
        /// folder or internal-files mode uses the URL base of the web application bound to the
        /// calling thread, when there is one. Otherwise the last value of FCacheURL is returned.
        /// </summary>
        protected internal string GetCacheURL() {
            string c;
            if (IsDesignMode) {
                c = Units.Utils.IncludeURLPathDelimiter(FURLBase) + "cachesrv/";
            } else {
                // The result is written back to FCacheURL, so later calls from threads with no
                // application get the last URL that was resolved.
                if (FHasOwnCacheDir || UseInternalFiles) {
                    if (Units.Application.GGetWebApplicationThreadVar != null) {
                        var pn = Units.Application.GGetWebApplicationThreadVar();
                        if (pn != null) {
                            FCacheURL = Units.Utils.IncludeURLPathDelimiter(pn.AppURLBase) + "cachesrv/";
                        }
                    }
                }

                // When no application is available, this is the value set by SetCacheDir, or the
                // one from an earlier call.
                c = FCacheURL;
            }

            return c;
        }

        /// <summary>
        /// Follows the same rules as GetUserCacheDir, but returns the application's user cache URL.
        /// </summary>
        protected internal string GetUserCacheURL() {
            string c = null;
            if (!IsDesignMode && Units.Application.GGetWebApplicationThreadVar != null) {
                var pn = Units.Application.GGetWebApplicationThreadVar();
                if (pn != null) {
                    c = pn.UserCacheURL;
                } else {
                    // Raising here, instead of returning null, makes a call from outside a
                    // session's thread fail at once.
                    throw new Exception(ResourceStrings.RSWebApplicationRequiered);
                }
            }

            return c;
        }

        /// <summary>
        /// Unlike GetCacheURL, this has no design-mode branch, and it falls back to URLBase when
        /// the accessor returns no application.
        /// </summary>
        protected internal string GetFilesURL() {
            if (FHasOwnFilesDir || UseInternalFiles) {
                if (Units.Application.GGetWebApplicationThreadVar != null) {
                    var pn = Units.Application.GGetWebApplicationThreadVar();
                    if (pn != null) {
                        FFilesURL = Units.Utils.IncludeURLPathDelimiter(pn.AppURLBase) + "filesrv/";
                    } else {
                        FFilesURL = Units.Utils.IncludeURLPathDelimiter(URLBase) + "filesrv/";
                    }
                }
            }

            string c = FFilesURL;
            return c;
        }

        /// <summary>
        /// Takes FilesURL and asks SubString for the text from position 1 with a count one less
        /// than its length. For "x/filesrv/", which has 10 characters, the count is 9. The property
        /// is read twice, and each read runs GetFilesURL again.
        /// </summary>
        protected internal string GetFilesNCURL() {
            string n = FilesURL;
            string f = FilesURL;
            int p = f != null ? f.Length : 0;
            string c = Elrevia.Delphi.Units.System.SubString(n, 1, p - 1) + "";
            return c;
        }

        /// <summary>
        /// Rejects an empty name before storing it, so an assignment that fails leaves the previous
        /// name in place.
        /// </summary>
        protected internal void SetAppname(string Value) {
            if (Elrevia.Delphi.Units.System.CompareStrings(Value, "") == 0) {
                throw new Exception("Invalid AppName.");
            }

            FAppName = Value;
        }

        /// <summary>
        /// Runs once the component's stored properties are loaded. Outside internal-files mode, and
        /// for a non-zero application type, it writes the embedded internal files to disk. It then
        /// sets the line ending used in debug HTML.
        /// </summary>
        protected internal override void Loaded() {
            base.Loaded();
            // Reads UseInternalFiles from the global controller, which InitControl set to this
            // instance.
            if (!IsDesignMode && !Global.GServerController.UseInternalFiles && Global.GAppType != 0) {
                string x = SWSystem.IncludeTrailingPathDelim(InternalFilesDir);
                // The run stops with an exception if the root folder is missing and cannot be
                // created, because none of the files could be written.
                if (!SysUtils.DirectoryExists(x) && !SWSystem.MakeDirectory(x, false)) {
                    throw new Exception(StringDecryptor.DecryptString("", 1714869782));
                }

                // Each entry in GInternalFiles pairs a name with a relative location as its value,
                // and holds the file content as a stream in its object slot.
                int f = Server.GInternalFiles.Count - 1;
                for (int c = 0; c <= f; c++) {
                    string n = Server.GInternalFiles[c];
                    string s = SysUtils.StringReplace(Server.GInternalFiles.get_Values(n), "file:///", "/", TReplaceFlags.rfReplaceAll);
                    // Entries with no location are skipped, so nothing is written for them.
                    if (Elrevia.Delphi.Units.System.CompareStrings(s, "") == 0) {
                        continue;
                    }

                    s = x + s;
                    s = SysUtils.StringReplace(s, "", "/", TReplaceFlags.rfReplaceAll);
                    var ar = SysUtils.ExtractFilePath(s);
                    SWSystem.MakeDirectory(ar, true);
                    // Files that already exist are not overwritten, so changes made on disk
                    // survive a restart.
                    if (!SysUtils.FileExists(s)) {
                        try {
                            var cb = new TFileStream(s, 0xFFFF);
                            try {
                                var cc = (TStream) Server.GInternalFiles.get_Objects(c);
                                cb.CopyFrom(cc, cc.Size);
                            } finally {
                                cb.Free();
                            }
                        } catch (EStreamError ch) {
                            Elrevia.Delphi.Units.System.LastException2 = ch;
                            Elrevia.Delphi.Units.System.LastException2 = null;
                        }
                    }
                }
            }

            // With DebugHTML off the extra line ending is empty, which keeps the generated HTML
            // compact.
            if (!DebugHTML) {
                Utils.DebugEOL = "";
            } else {
                Utils.DebugEOL = StringDecryptor.DecryptString("", 502869866);
            }
        }

        /// <summary>
        /// Sets the defaults that depend on design mode versus run time: app name, internal files
        /// folder, template folder, history settings and the internal files URL.
        /// </summary>
        protected internal override void InitDesignTime() {
            base.InitDesignTime();
            // In the designer the name is always reset to "App"; at run time it is only filled in
            // when empty.
            if (IsDesignMode || Elrevia.Delphi.Units.System.CompareStrings(FAppName, "") == 0) {
                FAppName = "App";
            }

            // FUseInternalFiles is set before InternalFilesDir is assigned so that
            // SetInternalFilesDir returns early, after resolving the path, without rebuilding the
            // cache and files directories.
            FUseInternalFiles = true;
            if (IsDesignMode) {
                InternalFilesDir = "";
                FTemplateDir = "";
            } else {
                InternalFilesDir = Units.ServerControllerBaseUnit.GetAppDirectory();
                // An empty template dir becomes "<appdir>temp" plus a delimiter. A relative dir
                // that exists under the application directory is anchored there. Any other value
                // only gets a trailing delimiter.
                if (Elrevia.Delphi.Units.System.CompareStrings(FTemplateDir, "") == 0) {
                    FTemplateDir = SWSystem.IncludeTrailingPathDelim(Units.ServerControllerBaseUnit.GetAppDirectory() + "temp");
                } else if (SysUtils.DirectoryExists(Units.ServerControllerBaseUnit.GetAppDirectory() + FTemplateDir)) {
                    FTemplateDir = SWSystem.IncludeTrailingPathDelim(Units.ServerControllerBaseUnit.GetAppDirectory() + FTemplateDir);
                } else {
                    FTemplateDir = SWSystem.IncludeTrailingPathDelim(FTemplateDir);
                }

                // A back-button handler needs page history, so history is switched on and the
                // resync warning off.
                if (FOnBackButton != null) {
                    FShowResyncWarning = false;
                    FHistoryEnabled = true;
                }
            }

            // Goes through SetUseInternalFiles, so for application type 0 outside the designer the
            // value already stored is kept.
            UseInternalFiles = true;
            // Assigning the same default URL again through the property makes SetInternalFilesURL
            // recompute the cache and files locations.
            if (Elrevia.Delphi.Units.System.CompareStrings(FInternalFilesURL, "http://localhost") == 0) {
                InternalFilesURL = "http://localhost";
            }
        }

        /// <summary>
        /// Sets defaults and registers this instance as the global controller. The order matters:
        /// FSafePlace and ProcessID must exist before CacheDir is assigned at the end, because
        /// SetCacheDir writes into FSafePlace and uses ProcessID in its default path.
        /// </summary>
        protected internal override void InitControl() {
            // Created first, because SetCacheDir stores into it and several getters read it.
            FSafePlace = new TSafePlace();
            // Assigned before base.InitControl, so code reached from the base, and methods such as
            // AuthActive and Loaded, find this instance.
            Global.GServerController = this;
            TDateTime y = TDateTime.Now();
            // Multiplying the TDateTime day count by 86,400,000 gives milliseconds, which are
            // truncated to an integer and written in base 36 to form the process ID. Starts in
            // different milliseconds give different IDs.
            FProcessID = Elrevia.Delphi.Units.System.AnsiBytesToString(Utils.ToBase36(Elrevia.Delphi.Units.System.TruncToInt64(y * 8.64e+07), 10).Data);
            // The base initialisation runs after the global reference and the process ID are set,
            // and before the defaults below, so these defaults take effect over anything the base
            // sets.
            base.InitControl();
            FApartmentState = System.Threading.ApartmentState.MTA;
            FSessionTrackingMethod = SessionTrackingMethod.tmURL;
            FAuthList = new TDotNetStringList();
            FHTMLHeaders = new TDotNetStringList();
            FHistoryEnabled = false;
            RestrictIPs = false;
            RestrictSubnet = false;
            // Default session timeout of 10, inside the 0 to 600 range that SetSessionTimeout
            // enforces; it is set here without that check.
            FSessionTimeout = 10;
            FCacheExpiry = 120;
            FShowResyncWarning = true;
            FSupportedBrowsers = Units.TypesUnit.IWAllHTML4Browsers;
            FLicenseTracking = true;
            FNoJavaScriptSupport = new FileReference();
            FNoCookieSupport = new FileReference();
            PageTransitionFlag = false;
            FUnknownBrowser = new FileReference();
            FReEntryOptions = new ReEntryOptions();
            FDeviceNotSupported = new FileReference();
            FSessionTimeoutURL = new FileReference();
            FStyleSheet = new FileReference();
            FUnknownBrowserAction = UnknownBrowserAction.ubReject;
            // Internal-files mode is on by default, which selects the temp-path branch of
            // SetCacheDir for the CacheDir assignment below.
            FUseInternalFiles = true;
            FInternalFilesURL = "http://localhost";
            FBrowser32Behaviour = new Browser32Behaviour();
            ThreadPoolCount = 32;
            ushort c;
            ushort f;
            ushort n;
            ushort p;
            ushort s;
            ushort t;
            ushort x;
            // Decoding and re-encoding with 0 milliseconds truncates the start time; for example,
            // 12:34:56.789 is stored as 12:34:56.000.
            TDateTime ar = TDateTime.Now();
            DateUtils.DecodeDateTime(ar, out c, out f, out n, out p, out s, out t, out x);
            FStartDateTime = DateUtils.EncodeDateTime(c, f, n, p, s, t, 0);
            // An empty value resolves to the per-process folder under the temp path.
            CacheDir = "";
            // The default command prefix is filled in only when none is already set.
            if (Elrevia.Delphi.Units.System.CompareStrings(FExecCmd, "") == 0) {
                FExecCmd = "cmd.exe /c ";
            }

            FStartCmd = "";
            // Starts the shared temp-file cleanup thread; Dispose terminates it.
            Streams.GTempFileCleanThread.Resume();
        }

        /// <summary>
        /// Shuts down the background threads before removing the cache folder, so no purge is still
        /// running while the folder is deleted. It then frees every owned object and clears the
        /// global controller reference last.
        /// </summary>
        protected override void Dispose(bool ADispose) {
            // After Terminate, a 150 ms pause gives the session thread time to finish its current
            // pass before it is freed.
            if (FSessionTimeoutThread != null) {
                FSessionTimeoutThread.Terminate();
                Thread.Sleep(150);
                object p = FSessionTimeoutThread;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref p);
                FSessionTimeoutThread = p as TSessionTimeoutThread;
            }

            // Polls every 100 ms until a purge that has already started finishes, then terminates
            // the thread and waits 1500 ms before the cache folder is removed.
            if (FCachePurgeThread != null) {
                while (FCachePurgeThread.Purging) {
                    Thread.Sleep(100);
                }

                // FreeAndNil needs a ref object, so each field goes through a local variable and
                // is then read back, which leaves the field holding whatever the local contains
                // after the call.
                FCachePurgeThread.Terminate();
                Thread.Sleep(1500);
                // The folder is removed while the purge thread object still exists, but only after
                // it has been told to stop.
                RemoveCacheDir(this);
                object s = FCachePurgeThread;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref s);
                FCachePurgeThread = s as TCachePurgeThread;
            }

            // Runs again for the case where no session ever started and so no purge thread exists;
            // RemoveCacheDir does nothing if the folder is already gone.
            RemoveCacheDir(this);
            Streams.GTempFileCleanThread.Terminate();
            // The owned objects are freed in the same local-variable pattern, after all threads
            // have stopped using FSafePlace.
            object t = FSafePlace;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref t);
            FSafePlace = t as TSafePlace;
            object x = FHTMLHeaders;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref x);
            FHTMLHeaders = x as TDotNetStringList;
            object y = FAuthList;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref y);
            FAuthList = y as TDotNetStringList;
            object cp = FNoJavaScriptSupport;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref cp);
            FNoJavaScriptSupport = cp as FileReference;
            object cn = FNoCookieSupport;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref cn);
            FNoCookieSupport = cn as FileReference;
            object cb = FUnknownBrowser;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref cb);
            FUnknownBrowser = cb as FileReference;
            object ct = FBrowser32Behaviour;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ct);
            FBrowser32Behaviour = ct as Browser32Behaviour;
            object cx = FDeviceNotSupported;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref cx);
            FDeviceNotSupported = cx as FileReference;
            object cc = FSessionTimeoutURL;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref cc);
            FSessionTimeoutURL = cc as FileReference;
            object ch = FStyleSheet;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ch);
            FStyleSheet = ch as FileReference;
            object ci = FReEntryOptions;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ci);
            FReEntryOptions = ci as ReEntryOptions;
            TIdNotify.FreeThread(TIdNotify.ot.cxv);
            base.Dispose(ADispose);
            // The global reference is cleared only after base.Dispose, so code running during base
            // disposal can still reach this controller.
            Global.GServerController = null;
        }

        /// <summary>
        /// Static helper called through the factory instance as Self; it creates a uniquely named
        /// temp file in the shared or the per-user cache folder. If no global controller exists,
        /// the folder passed on is null.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string NewCacheFile(ServerControllerBase.ServerControllerFactory Self, string APrefix, [DefaultParameterValue(false)]bool AUserCache) {
            string c;
            string f = null;
            if (Global.GServerController != null) {
                if (AUserCache) {
                    f = Global.GServerController.UserCacheDir;
                } else {
                    f = Global.GServerController.CacheDir;
                }
            }

            // A null prefix becomes empty and any other prefix is upper-cased, so "img" is passed
            // as "IMG".
            try {
                string s;
                if (Elrevia.Delphi.Units.System.CompareStrings(APrefix, null) != 0) {
                    s = APrefix.ToUpper();
                } else {
                    s = "";
                }

                c = SWSystem.MakeTempFile(f, s);
            } catch (Exception t) {
                Elrevia.Delphi.Units.System.LastException2 = t;
                throw new Exception("Unable to create cache file");
            }

            return c;
        }

        /// <summary>
        /// Stores the controller Type for the .NET creation path.
        /// </summary>
        public static void SetServerControllerClass(Type AServerControllerClass) {
            Global.GServerControllerClass_NET = AServerControllerClass;
        }

        /// <summary>
        /// Stores the factory instance for the factory-based creation path; this overload does not
        /// change the Type set by the other one.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void SetServerControllerClass(ServerControllerBase.ServerControllerFactory Self) {
            Global.GServerControllerClass = Self;
        }
    }
}
