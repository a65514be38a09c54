/*
 * Runs the per-session request cycle of a web application dispatcher. For each request it locks
 * the session application, binds it to the current thread and runs the active form. It then writes
 * one of four kinds of output into the response: a rendered form stream, a redirect page, a
 * termination page or a message page. Static members take an IWServerFactory as Self and share
 * global state: Units.Global.GServerController for settings and event hooks,
 * Units.Server.GInternalFiles as a name=file list that owns resource streams, and the thread-bound
 * application set through GSetWebApplicationThreadVar. Cookie expiry times are built from
 * TDateTime day fractions shifted by TimeZoneBias.
 */
namespace Torrerix.Intraweb
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Web;
    using DelphiSystem = Elrevia.Delphi.Units.System;

    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.Server")]
    public partial class IWServer : TCustomWebDispatcher
    {
        protected internal string FLogMsg;

        /// <summary>
        /// Metaclass object for IWServer. CreateInstance builds servers, and the static methods of
        /// IWServer receive an instance of it as their Self argument.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class IWServerFactory : TCustomWebDispatcher.CustomWebDispatcherMetaclass
        {
            /// <summary>
            /// Single instance, created by the static constructor below. ServeError and
            /// ServeException pass it where a Self argument is needed.
            /// </summary>
            public static IWServerFactory Shared;

            public IWServerFactory()
            {
                // Records IWServer as the type this metaclass creates, and links Instance88 as its
                // parent metaclass so the metaclass chain mirrors the class hierarchy.
                this.FInstanceTypeHandle = typeof(IWServer).TypeHandle; this.FClassParent = TCustomWebDispatcher.CustomWebDispatcherMetaclass.Instance88;
            }

            static IWServerFactory()
            {
                // Shared is set before IWServer's class constructor is forced. That constructor in
                // turn forces Units.Server, so its globals are initialized before the factory is
                // used.
                IWServerFactory.Shared = new IWServerFactory(); RuntimeHelpers.RunClassConstructor(typeof(IWServer).TypeHandle);
            }

            /// <summary>
            /// Passes only the owner; the IWServer constructor then supplies its defaults, Dummy 0
            /// and a default ReservedFlagD.
            /// </summary>
            public override object CreateInstance(Component AOwner)
            {
                object c = new IWServer(AOwner);
                return c;
            }

            /// <summary>
            /// Forwards all three arguments unchanged to the matching IWServer constructor.
            /// </summary>
            public override object CreateInstance(Component AOwner, int Dummy = 0, [In] ReservedFlagD c = default(ReservedFlagD))
            {
                object f = new IWServer(AOwner, Dummy, c);
                return f;
            }
        }

        static IWServer()
        {
            // Forces the static initialization of Units.Server, which holds the globals used here
            // (GInternalFiles, GIWServer, CDaysOfWeek, CMonthsOfYear).
            RuntimeHelpers.RunClassConstructor(typeof(Units.Server).TypeHandle);
        }

        /// <summary>
        /// Exposed as CreateNew. It adds nothing to the base dispatcher's construction.
        /// </summary>
        [TIdentifier("CreateNew")]
        public IWServer(Component AOwner, int Dummy = 0, [In] ReservedFlagD c = default(ReservedFlagD)) : base(AOwner, Dummy, c)
        {
        }

        public void IWServerBeforeDispatch(object Sender, TWebRequest Request, TWebResponse Response, ref bool VHandled)
        {
            // The controller's apartment state is applied to the worker thread first, so any
            // OnBeforeDispatch handler already runs under it.
            Thread.CurrentThread.ApartmentState = Units.Global.GServerController.ApartmentState;
            // The handler is forwarded only when it is assigned and the license reports
            // laProcessDispatch. VHandled is passed by reference, so the handler can mark the
            // request as handled.
            if ((Units.Global.GServerController.get_OnBeforeDispatch() != null) && Units.Klooch.GLicense.CanIDoThis(TLicenseAbility.laProcessDispatch))
            {
                Units.Global.GServerController.get_OnBeforeDispatch().Invoke(Sender, Request, Response, ref VHandled);
            }
        }

        public void IWServerAfterDispatch(object Sender, TWebRequest Request, TWebResponse Response, ref bool VHandled)
        {
            // The after-dispatch hook is forwarded under the same two conditions as the
            // before-dispatch one. Then the size of the response body is logged.
            TOnDispatch gAfterDispatch = Units.Global.GServerController.get_OnAfterDispatch();
            if ((gAfterDispatch != null) && Units.Klooch.GLicense.CanIDoThis(TLicenseAbility.laProcessDispatch))
            {
                Units.Global.GServerController.get_OnAfterDispatch().Invoke(Sender, Request, Response, ref VHandled);
            }
            int bytes;
            // Counts the stream size when the body was set as a stream, and the declared
            // ContentLength otherwise. For example, a 2048-byte rendered form stream logs 2048.
            if (Response.ContentStream != null)
            {
                bytes = (int) Response.ContentStream.Size;
            }
            else
            {
                bytes = Response.ContentLength;
            }
            this.LogBytes(bytes);
        }

        /// <summary>
        /// Writes a text entry to the Server2 channel of LogWriter.
        /// </summary>
        protected internal void Log([In] string AMsg)
        {
            LogWriter.Log(LogWriter.LogChannel.Server2, AMsg);
        }

        /// <summary>
        /// Writes a byte count to the same Server2 channel used by Log.
        /// </summary>
        protected internal void LogBytes([In] int ABytes)
        {
            LogWriter.LogBytes(LogWriter.LogChannel.Server2, ABytes);
        }

        /// <summary>
        /// Handles a form-resize request. It locks the session by AAppID, binds it to the thread,
        /// attaches uploaded files and initializes it with the request and response. It then reads
        /// the new width and height from AParams and applies them to the active form. The size is
        /// also stored on the application, the resize is logged and the session is unlocked. When
        /// ATrackID is positive, the response body carries the form's regenerated control
        /// positions.
        /// </summary>
        protected internal void ServeFormResizeCommand(string AAppID, [In] uint ATrackID, TWebRequest ARequest, TWebResponse AResponse, TStrings AParams, string AClientIP)
        {
            IWApplication application = IWApplication.ApplicationLock(IWApplication.ApplicationFactory.Instance, AResponse, AAppID, DetermineBrowser(DelphiSystem.ClassOf(this) as IWServerFactory, Request.UserAgent), AClientIP);
            Units.Application.GSetWebApplicationThreadVar.Invoke(application);
            // Uploaded files are attached only when the request's file collection is a THTTPFiles;
            // otherwise FileList is set to null, so nothing from an earlier request remains.
            if ((Request.Files as THTTPFiles) != null)
            {
                application.FileList = Request.Files as THTTPFiles;
            }
            else
            {
                application.FileList = null;
            }
            application.Initialize(ARequest, AResponse);
            IIWHTML40Form form = Units.HTML40Interfaces.HTML40FormInterface(application.ActiveForm);
            // The method stops here when the active form does not expose the HTML 4.0 form
            // interface.
            if (form == null)
            {
                return;
            }
            // A missing or non-numeric value keeps the form's current size. For example, "800"
            // gives a width of 800, while "" or "abc" gives form.Width.
            int width = SysUtils.StrToIntDef(AParams.get_Values(StringDecryptor.DecryptString("", 599653508)), form.Width);
            string heightValue = AParams.get_Values(StringDecryptor.DecryptString("", 1075163759));
            int height = SysUtils.StrToIntDef(heightValue, form.Height);
            // The form's refresh-control flag is cleared before the bounds change.
            Units.HTML40Interfaces.SetDoRefreshControl(form.InterfaceInstance(), false);
            // The form is always placed at the origin (0, 0); only its width and height come from
            // the request.
            form.SetBounds(0, 0, width, height);
            application.FormWidth = width;
            application.FormHeight = height;
            this.Log(string.Concat(Units.ResourceStrings.RSLogResizeCommand, Convert.ToString(width), StringDecryptor.DecryptString("", 1679616543), Convert.ToString(height)));
            Units.Application.GSessions.Unlock(application);
            if (ATrackID > 0)
            {
                // The body is six pieces of fixed text, with the output of
                // GenerateControlPositions in the second slot.
                string[] textArray1 = new string[6];
                textArray1[0] = StringDecryptor.DecryptString("", 1824015871);
                textArray1[1] = form.GenerateControlPositions();
                textArray1[2] = StringDecryptor.DecryptString("", 1861857648);
                textArray1[3] = StringDecryptor.DecryptString("", 589300120);
                textArray1[4] = StringDecryptor.DecryptString("", 783384486);
                textArray1[5] = StringDecryptor.DecryptString("", 718591062);
                AResponse.Content = string.Concat(textArray1);
                Units.Application.GSessions.Unlock(application);
            }
        }

        /// <summary>
        /// Called by Exec when the track ID in the request equals the application's current one. It
        /// runs the active form and handles termination and cookie refresh. If nothing produced a
        /// body, it builds the response from the redirect URL or from the command. AWebApplication
        /// is passed by reference: when the application terminates, it is freed here and the
        /// caller's variable becomes null, so Exec's finally block skips ApplicationUnlock.
        /// </summary>
        [TMethod(4)]
        protected internal static void ExecWhenTracIDIsInSync(IWServerFactory Self, ref IWApplication AWebApplication, TCmdCondition ACommand, [In] uint ATrackID, TStrings AParams, TWebResponse AResponse)
        {
            string trackParams = null;
            // The active form is captured before execution. The cmdUpdate/cmdUpload branch later
            // compares it with the new active form to detect whether event handling switched
            // forms.
            BaseForm aObj = AWebApplication.ActiveForm as BaseForm;
            // The form runs in every case except one: the application has already terminated and
            // has a redirect URL.
            if (!AWebApplication.Terminated || string.IsNullOrEmpty(AWebApplication.RedirectURL))
            {
                AWebApplication.ExecuteActiveForm(AParams);
            }
            if (AWebApplication.Terminated)
            {
                // With cookie tracking, a terminated session gets its cookie re-sent with the same
                // name, value and path.
                if (Units.Global.GServerController.SessionTrackingMethod == SessionTrackingMethod.tmCookie)
                {
                    TCookie cookie = AResponse.Cookies.Add();
                    cookie.Name = string.Concat(StringDecryptor.DecryptString("", 527217935), Units.Global.GServerController.AppName);
                    cookie.Value = string.Concat(AWebApplication.AppID, StringDecryptor.DecryptString("", 863600564), Convert.ToString(AWebApplication.TrackID));
                    cookie.Path = AWebApplication.AppURLBase;
                    // The expiry is UTC-now minus 1000 days, a time in the past. The browser
                    // therefore drops the session cookie.
                    cookie.Expires = (TDateTime) (TDateTime.Now() + TimeZoneBias(Self) - 1000d);
                }
                TerminateApplication(Self, AWebApplication, AResponse);
            }
            else if (Units.Global.GServerController.SessionTrackingMethod == SessionTrackingMethod.tmCookie)
            {
                TCookie cookie = AResponse.Cookies.Add();
                cookie.Name = string.Concat(StringDecryptor.DecryptString("", 2140416977), Units.Global.GServerController.AppName);
                cookie.Value = string.Concat(AWebApplication.AppID, StringDecryptor.DecryptString("", 531701694), Convert.ToString(AWebApplication.TrackID));
                cookie.Path = AWebApplication.AppURLBase;
                if (AWebApplication.SessionTimeOut > 0)
                {
                    // SessionTimeOut is in minutes. Multiplying by 60000 gives milliseconds, and
                    // dividing by 86,400,000 gives a TDateTime day fraction; 20 minutes gives
                    // 1,200,000 / 86,400,000 ≈ 0.0139 day. The checked multiply throws
                    // OverflowException above 35791 minutes.
                    cookie.Expires = (TDateTime) (TDateTime.Now() + TimeZoneBias(Self) + checked(AWebApplication.SessionTimeOut * 60000) / 8.64E+07);
                }
            }
            // A body already produced by the form's execution or by TerminateApplication is kept.
            // Only an empty response is filled in below.
            if ((AResponse.ContentStream == null) && string.IsNullOrEmpty(AResponse.Content))
            {
                if (!string.IsNullOrEmpty(AWebApplication.RedirectURL))
                {
                    // A redirect adds a fixed custom header. The body is a short fragment for
                    // partial-update requests and a full page around RedirectURL otherwise.
                    AResponse.CustomHeaders.Add(StringDecryptor.DecryptString("", 1314780797));
                    string redirectPage = string.Concat(new string[] { StringDecryptor.DecryptString("", 1447767460), AWebApplication.RedirectURL, StringDecryptor.DecryptString("", 221610510), StringDecryptor.DecryptString("", 890949665), StringDecryptor.DecryptString("", 556133606), StringDecryptor.DecryptString("", 1160974265), StringDecryptor.DecryptString("", 772456784) });
                    string body = Units.SWSystem.iif(AWebApplication.IsPartialUpdate, string.Concat(StringDecryptor.DecryptString("", 1959581785), AWebApplication.RedirectURL, StringDecryptor.DecryptString("", 2045204866)), redirectPage);
                    AResponse.Content = string.Concat(StringDecryptor.DecryptString("", 1250212962), body, StringDecryptor.DecryptString("", 938269219), StringDecryptor.DecryptString("", 632982009));
                }
                else
                {
                    // With no redirect pending, the command decides what is rendered.
                    switch (ACommand)
                    {
                        case TCmdCondition.cmdReentry:
                        case TCmdCondition.cmdExec:
                        {
                            // Under cookie tracking, re-entry and exec also renew the cookie.
                            // Unlike the other cookies here, its value is the AppID plus fixed
                            // text, with no TrackID.
                            if (Units.Global.GServerController.SessionTrackingMethod == SessionTrackingMethod.tmCookie)
                            {
                                TCookie cookie = AResponse.Cookies.Add();
                                cookie.Name = string.Concat(StringDecryptor.DecryptString("", 1656663276), Units.Global.GServerController.AppName);
                                cookie.Value = string.Concat(AWebApplication.AppID, StringDecryptor.DecryptString("", 28342363));
                                cookie.Path = AWebApplication.AppURLBase;
                                if (AWebApplication.SessionTimeOut > 0)
                                {
                                    cookie.Expires = (TDateTime) (TDateTime.Now() + TimeZoneBias(Self) + checked(AWebApplication.SessionTimeOut * 60000) / 8.64E+07);
                                }
                            }
                            // The active form is rendered into a fresh stream and rewound to
                            // position 0 so the response is read from the start. The stream is
                            // assigned only if it is non-empty, so an empty render leaves
                            // ContentStream as it was.
                            RenderStream stream = new RenderStream();
                            AWebApplication.GenerateActiveForm(stream);
                            stream.Position = 0L;
                            if (stream.Size > 0L)
                            {
                                AResponse.ContentStream = stream;
                            }
                            break;
                        }
                        case TCmdCondition.cmdStart:
                        {
                            RenderStream stream = new RenderStream();
                            AWebApplication.GenerateActiveForm(stream);
                            stream.Position = 0L;
                            if (stream.Size > 0L)
                            {
                                AResponse.ContentStream = stream;
                            }
                            // Besides not assigning an empty render, this clears any empty stream
                            // already on the response, so an empty body is not sent as a stream.
                            if ((AResponse.ContentStream != null) && (AResponse.ContentStream.Size == 0L))
                            {
                                AResponse.ContentStream = null;
                            }
                            break;
                        }
                        case TCmdCondition.cmdUpdate:
                        case TCmdCondition.cmdUpload:
                        {
                            // The form is re-rendered directly only for cmdUpdate, and only when
                            // the active form is the one captured before execution. A form switch,
                            // or any upload, instead produces a small page that makes the client
                            // resubmit against the current state.
                            if (object.Equals(aObj, AWebApplication.ActiveForm) && (ACommand != TCmdCondition.cmdUpload))
                            {
                                RenderStream stream = new RenderStream();
                                AWebApplication.GenerateActiveForm(stream);
                                stream.Position = 0L;
                                if (stream.Size > 0L)
                                {
                                    AResponse.ContentStream = stream;
                                }
                                if ((AResponse.ContentStream != null) && (AResponse.ContentStream.Size == 0L))
                                {
                                    AResponse.ContentStream = null;
                                }
                                break;
                            }
                            // The stream is dropped so the page built into Content below is what
                            // gets sent.
                            AResponse.ContentStream = null;
                            SessionTrackingMethod trackingMethod = Units.Global.GServerController.SessionTrackingMethod;
                            // This branch depends on enum order: every tracking method at or above
                            // tmHiddenFields embeds the current TrackID in the page instead of in
                            // a URL or cookie.
                            if (trackingMethod >= SessionTrackingMethod.tmHiddenFields)
                            {
                                string trackID = Convert.ToString(AWebApplication.TrackID);
                                // The page is marked partial when the command is cmdUpdate or the
                                // captured form's UpdateMode is umPartial.
                                bool partialUpdate = (ACommand == TCmdCondition.cmdUpdate) || ((aObj as AppForm).UpdateMode == FormUpdateMode.umPartial);
                                string[] page = new string[11];
                                page[0] = StringDecryptor.DecryptString("", 218556550);
                                page[1] = Units.SWSystem.iif(partialUpdate, StringDecryptor.DecryptString("", 169036021), "");
                                page[2] = StringDecryptor.DecryptString("", 114852922);
                                page[3] = trackID;
                                page[4] = StringDecryptor.DecryptString("", 1260385666);
                                page[5] = StringDecryptor.DecryptString("", 295214667);
                                // When the named parameter is missing or empty, the plain
                                // form-opening markup is used. Otherwise the form action is built
                                // from two request parameters, each escaped by EncodeParamValue.
                                bool noFormUpdate = string.IsNullOrEmpty(AParams.get_Values(StringDecryptor.DecryptString("", 306560052)));
                                string formOpen = string.Concat(StringDecryptor.DecryptString("", 1893161782), Units.SWSystem.iif(partialUpdate, StringDecryptor.DecryptString("", 1101045082), ""), StringDecryptor.DecryptString("", 78254404));
                                string[] formAction = new string[5];
                                formAction[0] = StringDecryptor.DecryptString("", 465364519);
                                formAction[1] = EncodeParamValue(AParams.get_Values(StringDecryptor.DecryptString("", 853559157)));
                                formAction[2] = StringDecryptor.DecryptString("", 1795673508);
                                formAction[3] = EncodeParamValue(AParams.get_Values(StringDecryptor.DecryptString("", 1388491948)));
                                formAction[4] = StringDecryptor.DecryptString("", 425584531);
                                page[6] = Units.SWSystem.iif(noFormUpdate, formOpen, string.Concat(formAction));
                                page[7] = StringDecryptor.DecryptString("", 1834155458);
                                page[8] = StringDecryptor.DecryptString("", 687160677);
                                page[9] = StringDecryptor.DecryptString("", 705130082);
                                page[10] = StringDecryptor.DecryptString("", 1992344632);
                                AResponse.Content = string.Concat(page);
                                break;
                            }
                            // For URL tracking, the target combines AppURLBase, ExecCmd, TrackID
                            // and AppID. For cookie tracking, it combines AppURLBase, ExecCmd,
                            // AppID and TrackID, and the cookie is renewed as well. For any other
                            // method, trackParams stays null, and string.Concat treats it as
                            // empty.
                            if (trackingMethod == SessionTrackingMethod.tmURL)
                            {
                                trackParams = string.Concat(new string[] { AWebApplication.AppURLBase, StringDecryptor.DecryptString("", 547601199), Units.Global.GServerController.ExecCmd, StringDecryptor.DecryptString("", 818448394), Convert.ToString(AWebApplication.TrackID), StringDecryptor.DecryptString("", 119024479), AWebApplication.AppID });
                            }
                            else if (trackingMethod == SessionTrackingMethod.tmCookie)
                            {
                                trackParams = string.Concat(new string[] { AWebApplication.AppURLBase, StringDecryptor.DecryptString("", 754792523), Units.Global.GServerController.ExecCmd, StringDecryptor.DecryptString("", 1019156551), AWebApplication.AppID, Convert.ToString(AWebApplication.TrackID) });
                                TCookie cookie = AResponse.Cookies.Add();
                                cookie.Name = string.Concat(StringDecryptor.DecryptString("", 1235770612), Units.Global.GServerController.AppName);
                                cookie.Value = string.Concat(AWebApplication.AppID, StringDecryptor.DecryptString("", 387228200), Convert.ToString(AWebApplication.TrackID));
                                cookie.Path = AWebApplication.AppURLBase;
                                if (AWebApplication.SessionTimeOut > 0)
                                {
                                    cookie.Expires = (TDateTime) (TDateTime.Now() + TimeZoneBias(Self) + checked(AWebApplication.SessionTimeOut * 60000) / 8.64E+07);
                                }
                            }
                            {
                                // A nine-part page that points at trackParams. Its form markup is
                                // chosen the same way as in the hidden-field branch.
                                string[] page = new string[9];
                                page[0] = StringDecryptor.DecryptString("", 1415296130);
                                page[1] = trackParams;
                                page[2] = StringDecryptor.DecryptString("", 1659554765);
                                page[3] = StringDecryptor.DecryptString("", 1135360040);
                                page[4] = StringDecryptor.DecryptString("", 2073879490);
                                page[5] = StringDecryptor.DecryptString("", 1620051326);
                                bool noFormUpdate = string.IsNullOrEmpty(AParams.get_Values(StringDecryptor.DecryptString("", 337577056)));
                                bool partialUpdate = (ACommand == TCmdCondition.cmdUpdate) || ((aObj as AppForm).UpdateMode == FormUpdateMode.umPartial);
                                string[] formOpen = new string[7];
                                formOpen[0] = StringDecryptor.DecryptString("", 987484415);
                                formOpen[1] = Units.SWSystem.iif(partialUpdate, StringDecryptor.DecryptString("", 442958970), "");
                                formOpen[2] = StringDecryptor.DecryptString("", 1699366164);
                                formOpen[3] = StringDecryptor.DecryptString("", 1123072995);
                                formOpen[4] = StringDecryptor.DecryptString("", 124698150);
                                formOpen[5] = Units.SWSystem.iif(partialUpdate, StringDecryptor.DecryptString("", 1281971150), "");
                                formOpen[6] = StringDecryptor.DecryptString("", 1985126740);
                                string[] formAction = new string[5];
                                formAction[0] = StringDecryptor.DecryptString("", 1640362112);
                                formAction[1] = EncodeParamValue(AParams.get_Values(StringDecryptor.DecryptString("", 923588429)));
                                formAction[2] = StringDecryptor.DecryptString("", 992455866);
                                formAction[3] = EncodeParamValue(AParams.get_Values(StringDecryptor.DecryptString("", 2103801758)));
                                formAction[4] = StringDecryptor.DecryptString("", 170989863);
                                page[6] = Units.SWSystem.iif(noFormUpdate, string.Concat(formOpen), string.Concat(formAction));
                                page[7] = StringDecryptor.DecryptString("", 1418381986);
                                page[8] = StringDecryptor.DecryptString("", 994742305);
                                AResponse.Content = string.Concat(page);
                            }
                            break;
                        }
                    }
                }
            }
            // A terminated application is freed, the caller's reference becomes null through ref,
            // and the thread binding is cleared so later code on this thread cannot reach the
            // freed object.
            if (AWebApplication.Terminated)
            {
                object application = AWebApplication;
                SysUtils.FreeAndNil(ref application);
                AWebApplication = application as IWApplication;
                Units.Application.GSetWebApplicationThreadVar.Invoke(null);
            }
        }

        /// <summary>
        /// Called by Exec when the request's track ID differs from the application's current one,
        /// for example after the browser's back button. The controller's DoBackButton decides,
        /// through two flags, whether the request is accepted and whether the form runs.
        /// Termination, redirect and rendering follow, and a terminated application is freed as in
        /// the in-sync path.
        /// </summary>
        [TMethod(4)]
        protected internal static void ExecWhenTracIDIsNotInSync(IWServerFactory Self, ref IWApplication AWebApplication, TCmdCondition ACommand, [In] uint ATrackID, TStrings AParams, TWebResponse AResponse)
        {
            bool flag = false;
            bool flag2 = false;
            // Re-entry requests skip the back-button handling and go straight to rendering or
            // termination.
            if (ACommand != TCmdCondition.cmdReentry)
            {
                // DoBackButton receives the request's track ID, the application's current track ID
                // and one named parameter, and sets flag and flag2 by reference.
                Units.Global.GServerController.DoBackButton(ATrackID, AWebApplication.TrackID, AParams.get_Values(StringDecryptor.DecryptString("", 176102691)), ref flag, ref flag2);
                // When flag stays false, the request is refused, and the user sees the refresh
                // warning if ShowResyncWarning is on. When flag is true, the form runs only if
                // flag2 is also true.
                if (!flag)
                {
                    if (Units.Global.GServerController.ShowResyncWarning)
                    {
                        AWebApplication.ShowMessage(Units.ResourceStrings.RSRefreshWarning, ShowMessageType.mtError);
                    }
                }
                else if (flag2)
                {
                    AWebApplication.ExecuteActiveForm(AParams);
                }
            }
            if (AWebApplication.Terminated)
            {
                if (Units.Global.GServerController.SessionTrackingMethod == SessionTrackingMethod.tmCookie)
                {
                    TCookie cookie = AResponse.Cookies.Add();
                    cookie.Name = string.Concat(StringDecryptor.DecryptString("", 814998907), Units.Global.GServerController.AppName);
                    cookie.Value = string.Concat(AWebApplication.AppID, StringDecryptor.DecryptString("", 1786771816), Convert.ToString(AWebApplication.TrackID));
                    cookie.Path = AWebApplication.AppURLBase;
                    // As in the in-sync path, an expiry 1000 days in the past removes the session
                    // cookie from the browser.
                    cookie.Expires = (TDateTime) (TDateTime.Now() + TimeZoneBias(Self) - 1000d);
                }
                TerminateApplication(Self, AWebApplication, AResponse);
            }
            else if (!string.IsNullOrEmpty(AWebApplication.RedirectURL))
            {
                // The redirect markup is the same as in the in-sync path: a partial fragment for
                // partial updates and a full page otherwise.
                AResponse.CustomHeaders.Add(StringDecryptor.DecryptString("", 317901882));
                string redirectPage = string.Concat(new string[] { StringDecryptor.DecryptString("", 756574020), AWebApplication.RedirectURL, StringDecryptor.DecryptString("", 1590443135), StringDecryptor.DecryptString("", 1445390754), StringDecryptor.DecryptString("", 1679420574), StringDecryptor.DecryptString("", 2051127860), StringDecryptor.DecryptString("", 244201707) });
                string partialPage = string.Concat(StringDecryptor.DecryptString("", 345838702), AWebApplication.RedirectURL, StringDecryptor.DecryptString("", 533590281));
                AResponse.Content = string.Concat(StringDecryptor.DecryptString("", 964839480), Units.SWSystem.iif(AWebApplication.IsPartialUpdate, partialPage, redirectPage), StringDecryptor.DecryptString("", 32809647), StringDecryptor.DecryptString("", 1610124367));
            }
            else
            {
                // Without termination or redirect, the current active form is always rendered,
                // which brings the client back in step with the server state.
                RenderStream stream = new RenderStream();
                AWebApplication.GenerateActiveForm(stream);
                stream.Position = 0L;
                if (stream.Size > 0L)
                {
                    AResponse.ContentStream = stream;
                }
                if ((AResponse.ContentStream != null) && (AResponse.ContentStream.Size == 0L))
                {
                    AResponse.ContentStream = null;
                }
            }
            if (AWebApplication.Terminated)
            {
                object application = AWebApplication;
                SysUtils.FreeAndNil(ref application);
                AWebApplication = application as IWApplication;
                Units.Application.GSetWebApplicationThreadVar.Invoke(null);
            }
        }

        public override void Dispose()
        {
            // Disposed_ guards against double disposal, so repeated calls reach base.Dispose only
            // once.
            if (!Disposed_)
            {
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Registers a fixed set of twelve resource/file-name pairs in GInternalFiles and creates
        /// the list if needed. This must run before ResourceAsStream or the template fallback in
        /// ServeMessage can find these files.
        /// </summary>
        [TMethod(4)]
        public static void AddInternalFiles(IWServerFactory Self)
        {
            if (Units.Server.GInternalFiles == null)
            {
                Units.Server.GInternalFiles = new TStringList();
            }
            AddInternalFile(StringDecryptor.DecryptString("", 1408777412), StringDecryptor.DecryptString("", 1833232599));
            AddInternalFile(StringDecryptor.DecryptString("", 930887852), StringDecryptor.DecryptString("", 1399351807));
            AddInternalFile(StringDecryptor.DecryptString("", 1309374769), StringDecryptor.DecryptString("", 1546588872));
            AddInternalFile(StringDecryptor.DecryptString("", 194124638), StringDecryptor.DecryptString("", 1175577497));
            AddInternalFile(StringDecryptor.DecryptString("", 517761862), StringDecryptor.DecryptString("", 494408288));
            AddInternalFile(StringDecryptor.DecryptString("", 1002723799), StringDecryptor.DecryptString("", 647024806));
            AddInternalFile(StringDecryptor.DecryptString("", 494793557), StringDecryptor.DecryptString("", 262238439));
            AddInternalFile(StringDecryptor.DecryptString("", 2286439), StringDecryptor.DecryptString("", 1621111760));
            AddInternalFile(StringDecryptor.DecryptString("", 527178627), StringDecryptor.DecryptString("", 596634792));
            AddInternalFile(StringDecryptor.DecryptString("", 575471796), StringDecryptor.DecryptString("", 1453733403));
            AddInternalFile(StringDecryptor.DecryptString("", 1521337633), StringDecryptor.DecryptString("", 319968876));
            AddInternalFile(StringDecryptor.DecryptString("", 1892029295), StringDecryptor.DecryptString("", 1625681322));
        }

        /// <summary>
        /// Registers one embedded resource under a file name. The resource name is upper-cased
        /// (null becomes empty), so lookups by resource name do not depend on case. If the name
        /// already has a non-empty value, the call does nothing, so the first registration wins.
        /// </summary>
        public static void AddInternalFile(string AResName, string AFileName)
        {
            if (Units.Server.GInternalFiles == null)
            {
                Units.Server.GInternalFiles = new TStringList();
            }
            AResName = string.IsNullOrEmpty(AResName) ? "" : AResName.ToUpper();
            if (string.IsNullOrEmpty(Units.Server.GInternalFiles.get_Values(AResName)))
            {
                // Finds the module holding a resource of type 10, the Windows RT_RCDATA type. If
                // no module holds it, an EIWException naming the resource is raised before
                // anything is added to the list.
                int instance = Units.SWSystem.FindInstanceContainingResource(AResName, 10);
                EInExceptionBase.IfTrue(EIWException.ExceptionCodes.Default2, instance == 0, SysUtils.Format(Units.ResourceStrings.RSCantFindInternalFile, new object[] { AResName }));
                // The resource stream stays open and becomes the list entry's owned object.
                // FreeInternalFiles later releases it.
                TStream stream = new TResourceStream(instance, AResName, 10);
                Units.Server.GInternalFiles.set_Values(AResName, AFileName);
                // The stream is attached to the line just written, found by its full "name" +
                // separator + "file" text.
                Units.Server.GInternalFiles.set_Objects(Units.Server.GInternalFiles.IndexOf(string.Concat(AResName, StringDecryptor.DecryptString("", 424381184), AFileName)), stream);
            }
        }

        /// <summary>
        /// Frees every resource stream owned by GInternalFiles, then the list itself, leaving the
        /// global null. It expects the list to exist; AddInternalFiles or AddInternalFile creates
        /// it.
        /// </summary>
        [TMethod(4)]
        public static void FreeInternalFiles(IWServerFactory Self)
        {
            for (int i = 0; i <= Units.Server.GInternalFiles.Count - 1; i++)
            {
                TObjectHelper.Free(Units.Server.GInternalFiles.get_Objects(i));
            }
            object files = Units.Server.GInternalFiles;
            SysUtils.FreeAndNil(ref files);
            Units.Server.GInternalFiles = files as TStringList;
        }

        /// <summary>
        /// Maps each known Browser value to its display string from the resource strings. Any other
        /// value goes to EInExceptionBase.Toss with the unrecognizable-browser text.
        /// </summary>
        [TMethod(4)]
        public static string BrowserName(IWServerFactory Self, Browser ABrowser)
        {
            string result = null;
            switch (ABrowser)
            {
                case Browser.brUnknown:
                    result = Units.ResourceStrings.RSUnknowBrowser;
                    break;
                case Browser.brOther:
                    result = Units.ResourceStrings.RSOther;
                    break;
                case Browser.brWMLTest:
                    result = Units.ResourceStrings.RSWMLTest;
                    break;
                case Browser.brXHTMLMPTest:
                    result = Units.ResourceStrings.RSXHTMLMPTest;
                    break;
                case Browser.brWAP:
                    result = Units.ResourceStrings.RSWAP;
                    break;
                case Browser.brHTML32Test:
                    result = Units.ResourceStrings.RSHTML32Test;
                    break;
                case Browser.brIE:
                    result = Units.ResourceStrings.RSIE;
                    break;
                case Browser.brNetscape6:
                    result = Units.ResourceStrings.RSNS6Gecko;
                    break;
                case Browser.brNetscape7:
                    result = Units.ResourceStrings.RSNS7Gecko;
                    break;
                case Browser.brOpera:
                    result = Units.ResourceStrings.RSOpera;
                    break;
                case Browser.brNetscape4:
                    result = Units.ResourceStrings.RSNS4;
                    break;
                case Browser.brSafari:
                    result = Units.ResourceStrings.RSSafari;
                    break;
                default:
                    EInExceptionBase.Toss(EIWException.ExceptionCodes.Default2, Units.ResourceStrings.RSUnrecognizable);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Checks a browser against a set of supported browsers, with one bit per Browser ordinal.
        /// For a supported browser it returns an empty string. Otherwise it builds a message naming
        /// the browser, the user agent and every supported browser, and either throws it as
        /// EUnknownBrowserException or returns it.
        /// </summary>
        [TMethod(4)]
        public static string CheckBrowser(IWServerFactory Self, Browser ABrowser, Browsers ASupportedBrowsers, string AUserAgent, [In] bool ARaiseException = true)
        {
            string result = "";
            // Bit n of the 16-bit mask stands for ordinal n, and ordinals of 16 or more never
            // count as supported. For example, ordinal 6 with a mask of 0x0040 passes; with a mask
            // of 0x0020 it fails.
            bool supported = ((byte) ABrowser < 16) && ((((ushort) ASupportedBrowsers) & (1 << (byte) ABrowser)) != 0);
            if (supported)
            {
                return result;
            }
            result = SysUtils.Format(Units.ResourceStrings.RSInvalidBrowser, new object[] { BrowserName(Self, ABrowser), AUserAgent });
            // Only ordinals 0 to 13 are scanned. Each set bit appends that browser's name between
            // two pieces of fixed text.
            for (int index = 0; index < 14; index++)
            {
                Browser browser = (Browser) index;
                if ((index < 16) && ((((ushort) ASupportedBrowsers) & (1 << index)) != 0))
                {
                    result = string.Concat(result, StringDecryptor.DecryptString("", 748254159), BrowserName(Self, browser), StringDecryptor.DecryptString("", 1907836169));
                }
            }
            if (ARaiseException)
            {
                // SupportsJS is set only for brWMLTest, brNetscape7, brOpera and brSafari.
                // ServeMessage reads it to decide whether to add its extra markup to the error
                // page.
                bool supportsJS = (ABrowser == Browser.brWMLTest) || (ABrowser == Browser.brNetscape7) || (ABrowser == Browser.brOpera) || (ABrowser == Browser.brSafari);
                EUnknownBrowserException exception = new EUnknownBrowserException(result);
                exception.SupportsJS = supportsJS;
                throw exception;
            }
            return result;
        }

        /// <summary>
        /// Classifies a user agent string. The agent is upper-cased first (null becomes empty), so
        /// the fixed markers compare as upper case. Exact matches for the three test agents come
        /// first, then substring checks. The first check that matches wins, so the order decides
        /// the result for agents that carry several markers. Agents matching none of them fall
        /// through to the WAP signature scan.
        /// </summary>
        [TMethod(4)]
        public static Browser DetermineBrowser(IWServerFactory Self, string AUserAgent)
        {
            AUserAgent = string.IsNullOrEmpty(AUserAgent) ? "" : AUserAgent.ToUpper();
            if (SysUtils.WideCompareText(AUserAgent, StringDecryptor.DecryptString("", 1125257769)) == 0)
            {
                return Browser.brHTML32Test;
            }
            if (SysUtils.WideCompareText(AUserAgent, StringDecryptor.DecryptString("", 75338617)) == 0)
            {
                return Browser.brWMLTest;
            }
            if (SysUtils.WideCompareText(AUserAgent, StringDecryptor.DecryptString("", 962553041)) == 0)
            {
                return Browser.brXHTMLMPTest;
            }
            if ((DelphiSystem.Pos(StringDecryptor.DecryptString("", 49352283), AUserAgent) > 0) || (DelphiSystem.Pos(StringDecryptor.DecryptString("", 864533618), AUserAgent) > 0))
            {
                return Browser.brOpera;
            }
            // The IE marker position is taken here but used only after the Safari, Opera, Netscape
            // 6/7 and Netscape 4 checks have failed.
            int iePos = DelphiSystem.Pos(StringDecryptor.DecryptString("", 1874066275), AUserAgent);
            int safariPos = DelphiSystem.Pos(StringDecryptor.DecryptString("", 1426854684), AUserAgent);
            if ((safariPos > 0) || (DelphiSystem.Pos(StringDecryptor.DecryptString("", 872210589), AUserAgent) > 0))
            {
                return Browser.brSafari;
            }
            if (DelphiSystem.Pos(StringDecryptor.DecryptString("", 1653114667), AUserAgent) > 0)
            {
                return Browser.brOpera;
            }
            if (DelphiSystem.Pos(StringDecryptor.DecryptString("", 2145702150), AUserAgent) > 0)
            {
                // Takes the 8 characters starting 6 past the marker and parses them as a build
                // number. A missing or non-numeric value defaults to 20020823 and so counts as
                // Netscape 7. For example, "20020530" is below 20020823 and gives brNetscape6.
                string build = DelphiSystem.Copy(AUserAgent, DelphiSystem.Pos(StringDecryptor.DecryptString("", 908313030), AUserAgent) + 6, 8);
                if (SysUtils.StrToIntDef(build, 20020823) >= 20020823)
                {
                    return Browser.brNetscape7;
                }
                return Browser.brNetscape6;
            }
            // Pos is 1-based, so the Netscape 4 markers must start the agent string; a marker
            // found later does not count.
            if ((DelphiSystem.Pos(StringDecryptor.DecryptString("", 642345703), AUserAgent) == 1) || (DelphiSystem.Pos(StringDecryptor.DecryptString("", 676064991), AUserAgent) == 1))
            {
                return Browser.brNetscape4;
            }
            if (iePos > 0)
            {
                // Removes everything up to four characters past the IE marker, then fetches the
                // text up to a fixed delimiter as a version number. Any agent reaching this point
                // is reported as brIE.
                DelphiSystem.Delete(ref AUserAgent, 1, iePos + 4);
                AUserAgent = Units.SWStrings.Fetch(ref AUserAgent, StringDecryptor.DecryptString("", 573493041), true, true);
                int version = SysUtils.StrToIntDef(AUserAgent, 0);
                if (version > 4)
                {
                    return Browser.brIE;
                }
                return Browser.brIE;
            }
            return DetermineWapBrowser(AUserAgent);
        }

        /// <summary>
        /// Chooses HDML when the agent contains both of two markers or a third one, and WML
        /// otherwise. This test is case-sensitive, because the agent is not upper-cased here.
        /// </summary>
        [TMethod(4)]
        public static WAPOutputTagType DetermineWAPClient(IWServerFactory Self, string AUserAgent)
        {
            if (((DelphiSystem.Pos(StringDecryptor.DecryptString("", 1013489575), AUserAgent) > 0) && (DelphiSystem.Pos(StringDecryptor.DecryptString("", 597394457), AUserAgent) > 0)) || (DelphiSystem.Pos(StringDecryptor.DecryptString("", 2105602132), AUserAgent) > 0))
            {
                return WAPOutputTagType.wotHDML;
            }
            return WAPOutputTagType.wotWML;
        }

        /// <summary>
        /// Main entry for session commands. It requires a server controller (and throws without
        /// one), locks the session application for AAppID and binds it to the thread. It then
        /// prepares the application from the request and hands off to the in-sync or out-of-sync
        /// path by comparing track IDs. If no application is returned, the call does nothing.
        /// </summary>
        [TMethod(4)]
        public static void Exec(IWServerFactory Self, string AAppID, [In] uint ATrackID, TStrings AParams, [In] string AClientIP, TWebRequest ARequest, TWebResponse AResponse, TCmdCondition ACommand)
        {
            EInExceptionBase.IfNotAssigned(EIWException.ExceptionCodes.Default2, Units.Global.GServerController, Units.ResourceStrings.RSNoServerController);
            IWApplication application = IWApplication.ApplicationLock(IWApplication.ApplicationFactory.Instance, AResponse, AAppID, DetermineBrowser(Self, ARequest.UserAgent), AClientIP);
            if (application != null)
            {
                try
                {
                    Units.Application.GSetWebApplicationThreadVar.Invoke(application);
                    if (ARequest.Files is THTTPFiles)
                    {
                        application.FileList = ARequest.Files as THTTPFiles;
                    }
                    else
                    {
                        application.FileList = null;
                    }
                    application.Initialize(ARequest, AResponse);
                    // On re-entry, the request parameters are copied into RunParams before the
                    // controller's DoReEntry hook runs, so the hook sees them.
                    if (ACommand == TCmdCondition.cmdReentry)
                    {
                        application.RunParams.Assign(AParams);
                        Units.Global.GServerController.DoReEntry(application);
                    }
                    // IsPartialUpdate is reset on every request, so it is true only for cmdUpdate.
                    application.IsPartialUpdate = ACommand == TCmdCondition.cmdUpdate;
                    // For WAP clients, the response content type is chosen from the Accept header,
                    // upper-cased with null treated as empty.
                    if (application.ClientType == ClientType.ctWAP)
                    {
                        string accept = ARequest.Accept;
                        string str2 = !string.IsNullOrEmpty(accept) ? accept.ToUpper() : "";
                        if (DelphiSystem.Pos("WML", str2) > 0)
                        {
                            AResponse.ContentType = "text/vnd.wap.wml";
                        }
                        else
                        {
                            string accept2 = ARequest.Accept;
                            string str3 = !string.IsNullOrEmpty(accept2) ? accept2.ToUpper() : "";
                            if (DelphiSystem.Pos("WMLC", str3) > 0)
                            {
                                AResponse.ContentType = "application/vnd.wap.wmlc";
                            }
                        }
                    }
                    // A matching track ID means the client is on the latest page; any mismatch
                    // goes to the resync path.
                    if (ATrackID == application.TrackID)
                    {
                        ExecWhenTracIDIsInSync(Self, ref application, ACommand, ATrackID, AParams, AResponse);
                    }
                    else
                    {
                        ExecWhenTracIDIsNotInSync(Self, ref application, ACommand, ATrackID, AParams, AResponse);
                    }
                }
                finally
                {
                    // The helpers set application to null when they free a terminated session, so
                    // only a live session is unlocked here.
                    if (application != null)
                    {
                        application.ApplicationUnlock();
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new memory copy of a registered internal file, rewound to position 0. The
        /// caller owns and frees the copy, while the registered resource stream stays in
        /// GInternalFiles. An unknown name raises an EIWException with the resource-not-found text.
        /// </summary>
        public TStream ResourceAsStream([In] string AName)
        {
            int num = Units.Server.GInternalFiles.IndexOfName(AName);
            EInExceptionBase.IfTrue(EIWException.ExceptionCodes.Default2, num < 0, SysUtils.Format(Units.ResourceStrings.RSResourceNotFound, new object[] { AName }));
            TStream stream = Units.Server.GInternalFiles.get_Objects(num) as TStream;
            TStream stream2 = new TMemoryStream();
            (stream2 as TMemoryStream).LoadFromStream(stream);
            stream2.Position = 0L;
            return stream2;
        }

        /// <summary>
        /// Returns a small HTML page with AURL inserted unescaped into the body, followed by a
        /// script block that assigns a load handler.
        /// </summary>
        [TMethod(4)]
        public static string RedirectAsPartial(IWServerFactory Self, [In] string AURL)
        {
            string[] textArray1 = new string[5];
            textArray1[0] = "<HTML>\r\n<head></head>\r\n<body>";
            textArray1[1] = AURL;
            textArray1[2] = "\r\n";
            textArray1[3] = StringDecryptor.DecryptString("", 1415893682);
            textArray1[4] = "\r\n Window.onload = checkParent; </script></body></HTML>";
            string text = string.Concat(textArray1);
            return text;
        }

        /// <summary>
        /// Builds an error page from a fixed template name with AMsg as content. Self is ignored
        /// and the shared factory is passed on.
        /// </summary>
        [TMethod(4)]
        public static string ServeError(IWServerFactory Self, [In] TWebRequest ARequest, [In] string AMsg)
        {
            string text = ServeMessage(IWServerFactory.Shared, ARequest, StringDecryptor.DecryptString("", 1072681273), AMsg, "", null);
            return text;
        }

        /// <summary>
        /// Like the string overload, but passes the exception, so ServeMessage can choose the
        /// session-expired text and decide whether to add its extra markup.
        /// </summary>
        [TMethod(4)]
        public static string ServeError(IWServerFactory Self, [In] TWebRequest ARequest, [In] Exception AException)
        {
            string text = ServeMessage(IWServerFactory.Shared, ARequest, StringDecryptor.DecryptString("", 871535559), AException.Message, "", AException);
            return text;
        }

        /// <summary>
        /// Serves a file from disk into the response. Backslashes are first turned into forward
        /// slashes. A missing file gives 404; a file no newer than the request's date gives 304 Not
        /// Modified. Otherwise the file is opened as the response stream with a content type and a
        /// Last-Modified time.
        /// </summary>
        [TMethod(4)]
        public static void ServeFile(IWServerFactory Self, TWebRequest ARequest, TWebResponse AResponse, [In] string APathName, [In] bool ADeleteFile = false)
        {
            string oldValue = "\\";
            string newValue = "/";
            string text = SysUtils.StringReplace(APathName, oldValue, newValue, TReplaceFlags.rfReplaceAll);
            if (SysUtils.FileExists(text))
            {
                // The file is sent only when the date read from the request by
                // Units.Server.ReadRequestDate is earlier than the file's modification time; an
                // equal or later date counts as not modified.
                if (Units.Server.ReadRequestDate(ARequest) < SysUtils.FileDateToDateTime(SysUtils.FileAge(text)))
                {
                    if (ADeleteFile)
                    {
                        // Mode 0x20 is Delphi's fmShareDenyWrite with read access: the file is
                        // opened read-only while other processes are kept from writing it.
                        AResponse.ContentStream = new TFileStream(text, 0x20);
                    }
                    else
                    {
                        AResponse.ContentStream = new TFileStream(text, 0x20);
                    }
                    string extension = SysUtils.ExtractFileExt(text);
                    // Other extensions look up their content type directly. For ".js", the key is
                    // "iia.js/" plus the first three characters of the file name.
                    if (SysUtils.CompareText(extension, ".js") != 0)
                    {
                        AnsiString name;
                        name.Data = DelphiSystem.StringToAnsiBytes(extension);
                        AResponse.ContentType = DelphiSystem.AnsiBytesToString(Units.Utils.GetContentType(name).Data);
                    }
                    else
                    {
                        AnsiString name;
                        name.Data = DelphiSystem.StringToAnsiBytes(string.Concat("iia.js/", DelphiSystem.Copy(SysUtils.ExtractFileName(text), 1, 3)));
                        AResponse.ContentType = DelphiSystem.AnsiBytesToString(Units.Utils.GetContentType(name).Data);
                    }
                    AResponse.LastModified = SysUtils.FileDateToDateTime(SysUtils.FileAge(text));
                }
                else
                {
                    AResponse.StatusCode = 0x130;
                    AResponse.ReasonString = "Not Modified";
                }
            }
            else
            {
                AResponse.StatusCode = 0x194;
                AResponse.ReasonString = StringDecryptor.DecryptString("", 1401515927);
            }
        }

        /// <summary>
        /// Builds a message page from a named template. A file in TemplateDir is used when present;
        /// otherwise the internal file "iia.js/" + AFileName is read from GIWServer. Placeholders
        /// are then replaced, case-insensitively, with the escaped content, links based on the
        /// script name, the application start link, a status message and name/value variables. Most
        /// exceptions also get the skip markers removed and extra markup wrapped around the page.
        /// </summary>
        [TMethod(4)]
        public static string ServeMessage(IWServerFactory Self, [In] TWebRequest ARequest, [In] string AFileName, [In] string AContent = "", [In] string AVars = "", [In] Exception AException = null)
        {
            string str;
            string templateDir = Units.Global.GServerController.TemplateDir;
            if (SysUtils.FileExists(string.Concat(templateDir, StringDecryptor.DecryptString("", 1860759238), AFileName, StringDecryptor.DecryptString("", 1783880316))))
            {
                str = Units.SWSystem.FileContents(string.Concat(Units.Global.GServerController.TemplateDir, StringDecryptor.DecryptString("", 1793034920), AFileName, StringDecryptor.DecryptString("", 2136717871)));
            }
            else
            {
                IWServer gIWServer = Units.Server.GIWServer;
                TStream stream = gIWServer.ResourceAsStream("iia.js/" + AFileName);
                try
                {
                    int size = (int) stream.Size;
                    // A negative size becomes a zero-length buffer.
                    byte[] buffer = new byte[size < 0 ? 0 : size];
                    stream.ReadBuffer(buffer, (int) stream.Size);
                    str = DelphiSystem.StringOf(buffer);
                }
                finally
                {
                    stream.Free();
                }
            }
            // Two fixed substitutions are applied to AContent before it is inserted into the
            // template.
            string content = SysUtils.StringReplace(AContent, StringDecryptor.DecryptString("", 66354234), StringDecryptor.DecryptString("", 1672769179), TReplaceFlags.rfReplaceAll);
            content = SysUtils.StringReplace(content, StringDecryptor.DecryptString("", 2030003732), StringDecryptor.DecryptString("", 421331103), TReplaceFlags.rfReplaceAll);
            str = SysUtils.StringReplace(str, StringDecryptor.DecryptString("", 118786021), content, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
            str = SysUtils.StringReplace(str, StringDecryptor.DecryptString("", 213024456), string.Concat(ARequest.ScriptName, StringDecryptor.DecryptString("", 361850391)), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
            str = SysUtils.StringReplace(str, StringDecryptor.DecryptString("", 1294634838), string.Concat(ARequest.ScriptName, StringDecryptor.DecryptString("", 1701628201)), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
            bool hasStartCmd = !string.IsNullOrEmpty(SysUtils.Trim(Units.Global.GServerController.StartCmd));
            // The start link is the script name plus StartCmd when StartCmd is non-blank after
            // trimming, and a fixed suffix otherwise.
            string appLink = string.Concat(ARequest.ScriptName, Units.SWSystem.iif(hasStartCmd, string.Concat(StringDecryptor.DecryptString("", 811387700), Units.Global.GServerController.StartCmd), StringDecryptor.DecryptString("", 1814642413)));
            str = SysUtils.StringReplace(str, StringDecryptor.DecryptString("", 528960124), appLink, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
            string message;
            if (AException is EInvalidSession)
            {
                object[] args = new object[2];
                args[0] = Units.Global.GServerController.SessionTimeout;
                // The plural suffix is left out when the timeout is exactly 1. So 1 gives an empty
                // suffix and 20 gives the fixed suffix, filled into the session-expired text with
                // the timeout.
                args[1] = Units.SWSystem.iif(Units.Global.GServerController.SessionTimeout == 1, "", StringDecryptor.DecryptString("", 23141751));
                message = SysUtils.Format(Units.ResourceStrings.RSExceptionSessionExpired, args);
            }
            else
            {
                message = Units.ResourceStrings.RSExceptionOther;
            }
            str = SysUtils.StringReplace(str, StringDecryptor.DecryptString("", 845272642), message, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
            TStringList list = new TStringList();
            try
            {
                // AVars is comma text of NAME=VALUE pairs. A description entry is appended, taking
                // Description or a fixed default through iif. Each name, wrapped in fixed
                // delimiters, is then replaced by its value.
                list.CommaText = AVars;
                list.Add(string.Concat(StringDecryptor.DecryptString("", 1072236270), Units.SWSystem.iif(Units.Global.GServerController.Description, Units.Global.GServerController.Description, StringDecryptor.DecryptString("", 785257739))));
                for (int index = 0; index <= list.Count - 1; index++)
                {
                    str = SysUtils.StringReplace(str, string.Concat(StringDecryptor.DecryptString("", 1750867365), list.GetName(index), StringDecryptor.DecryptString("", 1325300371)), list.get_ValueFromIndex(index), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
                }
                // The markers are removed and the extra markup is added for every case except two:
                // EDeviceNotSupported, and an EUnknownBrowserException whose SupportsJS is false.
                // A null exception takes this branch.
                if (!(AException is EDeviceNotSupported) && (!(AException is EUnknownBrowserException) || ((EUnknownBrowserException) AException).SupportsJS))
                {
                    str = SysUtils.StringReplace(str, "<!-- IW_SKIP1 -->", "", TReplaceFlags.rfReplaceAll);
                    str = SysUtils.StringReplace(str, "<!-- IW_SKIP2 -->", "", TReplaceFlags.rfReplaceAll);
                    str = SysUtils.StringReplace(str, "<!-- IW_SKIP3 -->", "", TReplaceFlags.rfReplaceAll);
                    string[] page = new string[6];
                    page[0] = StringDecryptor.DecryptString("", 578193209);
                    page[1] = str;
                    page[2] = StringDecryptor.DecryptString("", 1434940304);
                    page[3] = StringDecryptor.DecryptString("", 841802447);
                    page[4] = StringDecryptor.DecryptString("", 551019252);
                    page[5] = StringDecryptor.DecryptString("", 524375526);
                    str = string.Concat(page);
                }
            }
            finally
            {
                list.Free();
            }
            return str;
        }

        /// <summary>
        /// Formats a date as "Day, d Mon yyyy hh:nn:ss" plus an offset suffix. With AIsGMT, the
        /// zone bias from Units.Server is subtracted first. The day is not zero-padded, so the 5th
        /// prints as "5".
        /// </summary>
        [TMethod(4)]
        public static string DateTimeToInternetStr(IWServerFactory Self, TDateTime Value, [In] bool AIsGMT = false)
        {
            ushort day = 0;
            ushort month = 0;
            ushort year = 0;
            string time = null;
            if (AIsGMT)
            {
                Value = (TDateTime) (Value - Units.Server.GetTimeZoneBias());
            }
            SysUtils.DecodeDate(Value, ref year, ref month, ref day);
            SysUtils.DateTimeToString(ref time, "hh:nn:ss", Value);
            object[] objArray1 = new object[6];
            // The day-of-week value is read as 1-based and months as 1 to 12, so both are shifted
            // by one to index the name tables.
            objArray1[0] = Units.Server.CDaysOfWeek[(int) Value.DayOfWeek() - 1];
            objArray1[1] = day;
            objArray1[2] = Units.Server.CMonthsOfYear[month - 1];
            objArray1[3] = year;
            objArray1[4] = time;
            // The offset passed is always zero, so the suffix is the fixed GMT token when AIsGMT
            // is true and a zero offset with a '+' sign otherwise.
            objArray1[5] = FormatTimeZoneOffset((TDateTime) 0d, AIsGMT);
            string text = SysUtils.Format("%s, %d %s %d %s%s", objArray1);
            return text;
        }

        /// <summary>
        /// Returns the local zone's bias from Win32 GetTimeZoneInformation, converted from minutes
        /// to days so it can be added to TDateTime values. Return 0 (unknown) uses Bias alone, 1
        /// (standard) adds StandardBias and 2 (daylight) adds DaylightBias. Any other result raises
        /// the system error message.
        /// </summary>
        [TMethod(4)]
        public static TDateTime TimeZoneBias(IWServerFactory Self)
        {
            TDateTime time = (TDateTime) 0;
            _TIME_ZONE_INFORMATION _information;
            uint num = Win32Native.GetTimeZoneInformation(out _information);
            if (num == 0)
            {
                time = (TDateTime) _information.Bias;
            }
            else if (num == 1)
            {
                time = (TDateTime) checked(_information.Bias + _information.StandardBias);
            }
            else if (num == 2)
            {
                time = (TDateTime) checked(_information.Bias + _information.DaylightBias);
            }
            else
            {
                EInExceptionBase.Toss(EIWException.ExceptionCodes.Default2, SysUtils.SysErrorMessage(DelphiSystem.GetLastError()));
            }
            // Windows defines UTC as local time plus Bias, so Now + this value is UTC. For
            // example, a bias of -60 with standard bias 0 gives -60 / 1440 ≈ -0.0417 day.
            return (TDateTime) (time / 1440.0);
        }

        /// <summary>
        /// Writes the final response for an ended session. With a redirect URL, the page depends on
        /// the client type: a WML or HDML deck for WAP, an HTML 3.2 page or the default page. It
        /// either redirects at once or shows TerminateMessage before redirecting. Without a
        /// redirect, only TerminateMessage is shown, and with neither the response is left
        /// untouched.
        /// </summary>
        [TMethod(4)]
        public static void TerminateApplication(IWServerFactory Self, IWApplication AApplication, TWebResponse AResponse)
        {
            string redirectURL = AApplication.RedirectURL;
            if (((redirectURL != null) ? redirectURL.Length : 0) > 0)
            {
                // The stream is cleared so the page set in Content is what gets sent.
                AResponse.ContentStream = null;
                if (AApplication.ClientType == ClientType.ctWAP)
                {
                    if (string.IsNullOrEmpty(AApplication.TerminateMessage))
                    {
                        if (AApplication.WAPClient.OutputTagType == WAPOutputTagType.wotWML)
                        {
                            AResponse.Content = string.Concat(new string[] { StringDecryptor.DecryptString("", 494121715), AApplication.RedirectURL, StringDecryptor.DecryptString("", 1057525851), StringDecryptor.DecryptString("", 865892701), StringDecryptor.DecryptString("", 1021564615), StringDecryptor.DecryptString("", 795301154), StringDecryptor.DecryptString("", 1163521512) });
                        }
                        else
                        {
                            AResponse.Content = string.Concat(new string[] { StringDecryptor.DecryptString("", 589097000), AApplication.RedirectURL, StringDecryptor.DecryptString("", 2019912112), StringDecryptor.DecryptString("", 829211846), StringDecryptor.DecryptString("", 1666458657), StringDecryptor.DecryptString("", 1050970990), StringDecryptor.DecryptString("", 423839081), StringDecryptor.DecryptString("", 1678190934), StringDecryptor.DecryptString("", 1424406514) });
                        }
                    }
                    else if (AApplication.WAPClient.OutputTagType == WAPOutputTagType.wotWML)
                    {
                        // The delay is RedirectMsgDelay times ten, computed with a checked
                        // multiply. For WML, one particular delay text is swapped for a fixed
                        // alternative.
                        int ticks = checked(Units.Global.GServerController.RedirectMsgDelay * 10);
                        string delay = Convert.ToString(ticks);
                        if (string.Equals(delay, StringDecryptor.DecryptString("", 464996422)))
                        {
                            delay = StringDecryptor.DecryptString("", 2131858849);
                        }
                        AResponse.Content = string.Concat(new string[] { StringDecryptor.DecryptString("", 918151559), AApplication.RedirectURL, StringDecryptor.DecryptString("", 555021965), StringDecryptor.DecryptString("", 362204572), StringDecryptor.DecryptString("", 610214714), delay, StringDecryptor.DecryptString("", 246699886), StringDecryptor.DecryptString("", 987087253), StringDecryptor.DecryptString("", 1717902534), AApplication.TerminateMessage, StringDecryptor.DecryptString("", 1139084433), StringDecryptor.DecryptString("", 1038745790), StringDecryptor.DecryptString("", 2073562234) });
                    }
                    else
                    {
                        int ticks = checked(Units.Global.GServerController.RedirectMsgDelay * 10);
                        string delay = Convert.ToString(ticks);
                        AResponse.Content = string.Concat(new string[] { StringDecryptor.DecryptString("", 779805479), delay, StringDecryptor.DecryptString("", 18135566), AApplication.RedirectURL, StringDecryptor.DecryptString("", 804176724), StringDecryptor.DecryptString("", 793030078), StringDecryptor.DecryptString("", 1592556498), StringDecryptor.DecryptString("", 282997043), StringDecryptor.DecryptString("", 656067473), StringDecryptor.DecryptString("", 1898695008), StringDecryptor.DecryptString("", 206534607), StringDecryptor.DecryptString("", 681893363), AApplication.TerminateMessage, StringDecryptor.DecryptString("", 252841657), StringDecryptor.DecryptString("", 653236750) });
                    }
                }
                else if (AApplication.ClientType == ClientType.ctHTML32)
                {
                    if (string.IsNullOrEmpty(AApplication.TerminateMessage))
                    {
                        AResponse.Content = string.Concat(new string[] { StringDecryptor.DecryptString("", 1776110711), AApplication.RedirectURL, StringDecryptor.DecryptString("", 1549715768), StringDecryptor.DecryptString("", 669831320), StringDecryptor.DecryptString("", 1954090600), StringDecryptor.DecryptString("", 2086555173), StringDecryptor.DecryptString("", 1815866551), StringDecryptor.DecryptString("", 569559320), StringDecryptor.DecryptString("", 7129238) });
                    }
                    else
                    {
                        int ticks = checked(Units.Global.GServerController.RedirectMsgDelay * 10);
                        string delay = Convert.ToString(ticks);
                        AResponse.Content = string.Concat(new string[] { StringDecryptor.DecryptString("", 1717267114), delay, StringDecryptor.DecryptString("", 124805432), AApplication.RedirectURL, StringDecryptor.DecryptString("", 1269173146), StringDecryptor.DecryptString("", 793694206), StringDecryptor.DecryptString("", 977817316), StringDecryptor.DecryptString("", 1741945138), StringDecryptor.DecryptString("", 58299594), StringDecryptor.DecryptString("", 916531206), StringDecryptor.DecryptString("", 139978207), StringDecryptor.DecryptString("", 2086950452), StringDecryptor.DecryptString("", 616439566), AApplication.TerminateMessage, StringDecryptor.DecryptString("", 544215491) });
                    }
                }
                else if (string.IsNullOrEmpty(AApplication.TerminateMessage))
                {
                    string page = string.Concat(new string[] { StringDecryptor.DecryptString("", 2136771989), AApplication.RedirectURL, StringDecryptor.DecryptString("", 986340086), StringDecryptor.DecryptString("", 310520427), StringDecryptor.DecryptString("", 706836124), StringDecryptor.DecryptString("", 323737365), StringDecryptor.DecryptString("", 1442542080) });
                    string partialPage = string.Concat(StringDecryptor.DecryptString("", 475364075), AApplication.RedirectURL, StringDecryptor.DecryptString("", 368401903));
                    // Partial-update requests get a short fragment carrying the redirect URL;
                    // other requests get a full page.
                    AResponse.Content = string.Concat(StringDecryptor.DecryptString("", 1508628081), Units.SWSystem.iif(AApplication.IsPartialUpdate, partialPage, page), StringDecryptor.DecryptString("", 40497036), StringDecryptor.DecryptString("", 1448537904));
                }
                else
                {
                    AResponse.ContentStream = null;
                    int ticks = checked(Units.Global.GServerController.RedirectMsgDelay * 10);
                    string delay = Convert.ToString(ticks);
                    string page = string.Concat(new string[] { StringDecryptor.DecryptString("", 892188515), delay, StringDecryptor.DecryptString("", 490988873), AApplication.RedirectURL, StringDecryptor.DecryptString("", 131423867), StringDecryptor.DecryptString("", 1427130000), StringDecryptor.DecryptString("", 2030241938), StringDecryptor.DecryptString("", 634099922), StringDecryptor.DecryptString("", 2012106372) });
                    string partialPage = string.Concat(StringDecryptor.DecryptString("", 1146370047), AApplication.RedirectURL, StringDecryptor.DecryptString("", 70890672));
                    string[] content = new string[6];
                    content[0] = StringDecryptor.DecryptString("", 651987342);
                    content[1] = Units.SWSystem.iif(AApplication.IsPartialUpdate, partialPage, page);
                    content[2] = StringDecryptor.DecryptString("", 1505628206);
                    content[3] = StringDecryptor.DecryptString("", 2028788306);
                    content[4] = AApplication.TerminateMessage;
                    content[5] = StringDecryptor.DecryptString("", 312669216);
                    AResponse.Content = string.Concat(content);
                }
            }
            else
            {
                string terminateMessage = AApplication.TerminateMessage;
                // With no redirect and an empty or null TerminateMessage, the response keeps
                // whatever the caller had already set.
                if (((terminateMessage != null) ? terminateMessage.Length : 0) <= 0)
                {
                    return;
                }
                AResponse.ContentStream = null;
                if (AApplication.ClientType == ClientType.ctWAP)
                {
                    if (AApplication.WAPClient.OutputTagType == WAPOutputTagType.wotWML)
                    {
                        AResponse.Content = string.Concat(new string[] { StringDecryptor.DecryptString("", 1317050838), Units.Global.GServerController.AppName, StringDecryptor.DecryptString("", 2125424519), StringDecryptor.DecryptString("", 865542392), StringDecryptor.DecryptString("", 351492914), StringDecryptor.DecryptString("", 1241888924), AApplication.TerminateMessage, StringDecryptor.DecryptString("", 1950546771), StringDecryptor.DecryptString("", 1407147693), StringDecryptor.DecryptString("", 2114059270), StringDecryptor.DecryptString("", 726958145), StringDecryptor.DecryptString("", 1755327967), StringDecryptor.DecryptString("", 1462451328), StringDecryptor.DecryptString("", 1018956791) });
                    }
                    else
                    {
                        AResponse.Content = string.Concat(StringDecryptor.DecryptString("", 458579945), AApplication.TerminateMessage, StringDecryptor.DecryptString("", 1141601611), StringDecryptor.DecryptString("", 887511440));
                    }
                }
                else if (AApplication.ClientType == ClientType.ctHTML32)
                {
                    AResponse.Content = string.Concat(StringDecryptor.DecryptString("", 1146213671), AApplication.TerminateMessage, StringDecryptor.DecryptString("", 617190542), StringDecryptor.DecryptString("", 1935139026));
                }
                else
                {
                    AResponse.Content = string.Concat(StringDecryptor.DecryptString("", 1724745880), AApplication.TerminateMessage, StringDecryptor.DecryptString("", 6224852), StringDecryptor.DecryptString("", 1213707290));
                }
            }
        }

        /// <summary>
        /// Formats a TDateTime offset. A zero offset in GMT mode gives a fixed token. Otherwise the
        /// hours and minutes are formatted and a '-' or '+' is inserted at the front according to
        /// the sign of the offset.
        /// </summary>
        private static string FormatTimeZoneOffset(TDateTime offset, bool isGMT)
        {
            ushort hour = 0;
            ushort minute = 0;
            ushort second = 0;
            ushort millisecond = 0;
            string result;
            if ((offset == (TDateTime) 0d) && isGMT)
            {
                result = StringDecryptor.DecryptString("", 735173496);
            }
            else
            {
                SysUtils.DecodeTime(offset, ref hour, ref minute, ref second, ref millisecond);
                result = SysUtils.Format(StringDecryptor.DecryptString("", 380413192), new object[] { hour, minute });
                if (offset < (TDateTime) 0d)
                {
                    DelphiSystem.InsertChar(ref result, 0, '-');
                }
                else
                {
                    DelphiSystem.InsertChar(ref result, 0, '+');
                }
            }
            return result;
        }

        /// <summary>
        /// HTML-encodes a request value and also escapes apostrophes and backslashes as numeric
        /// entities, so it can sit inside quoted markup or script text. For example, O'B\x becomes
        /// O&amp;#39;B&amp;#92;x. Null or empty input gives "".
        /// </summary>
        private static string EncodeParamValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            return HttpUtility.HtmlEncode(value).Replace("'", "&#39;").Replace("\\", "&#92;");
        }

        /// <summary>
        /// Scans the first 11 WAP signatures. Any signature found in the agent gives brWAP;
        /// otherwise the result is brOther.
        /// </summary>
        private static Browser DetermineWapBrowser(string userAgent)
        {
            Browser result = Browser.brOther;
            for (int i = 0; i < 11; i++)
            {
                if (DelphiSystem.Pos(BrowserSignatures.WapSignatures[i], userAgent) > 0)
                {
                    result = Browser.brWAP;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Sends a 401 response whose authenticate header uses a fixed scheme and whose realm is
        /// the application name.
        /// </summary>
        private static void SendAuthRequired(TWebResponse response)
        {
            response.Content = Units.ResourceStrings.RSAuthFailed;
            response.WWWAuthenticate = StringDecryptor.DecryptString("", 1971508551);
            response.Realm = Units.Global.GServerController.AppName;
            response.StatusCode = 401;
        }

        /// <summary>
        /// Under cookie tracking only, sets the session cookie (AppID and TrackID) plus a second
        /// fixed-name cookie on the application path. The session cookie expires after
        /// SessionTimeOut minutes of UTC time when the timeout is positive. The second cookie
        /// always expires one day after that point.
        /// </summary>
        private static void SetSessionCookies([In] IWServer server, [In] ref AuthRequestState state, IWApplication application)
        {
            if (Units.Global.GServerController.SessionTrackingMethod != SessionTrackingMethod.tmCookie)
            {
                return;
            }
            TCookie sessionCookie = state.Response.Cookies.Add();
            sessionCookie.Name = string.Concat(StringDecryptor.DecryptString("", 1372954839), Units.Global.GServerController.AppName);
            sessionCookie.Value = string.Concat(application.AppID, StringDecryptor.DecryptString("", 541585508), Convert.ToString(application.TrackID));
            sessionCookie.Path = application.AppURLBase;
            if (application.SessionTimeOut > 0)
            {
                sessionCookie.Expires = (TDateTime) (TDateTime.Now() + TimeZoneBias(DelphiSystem.ClassOf(server) as IWServerFactory) + checked(application.SessionTimeOut * 60000) / 8.64E+07);
            }
            TCookie extraCookie = state.Response.Cookies.Add();
            extraCookie.Name = StringDecryptor.DecryptString("", 1764921254);
            extraCookie.Value = StringDecryptor.DecryptString("", 1162918353);
            extraCookie.Path = application.AppURLBase;
            TDateTime now = TDateTime.Now();
            TDateTime bias = TimeZoneBias(DelphiSystem.ClassOf(server) as IWServerFactory);
            // For example, a timeout of 20 gives 0.0139 day, so the extra cookie expires at
            // UTC-now + 1.0139 days; a timeout of 0 gives exactly one day.
            double timeout = checked(application.SessionTimeOut * 60000) / 8.64E+07;
            extraCookie.Expires = (TDateTime) (now + (bias + timeout) + 1d);
        }

        /// <summary>
        /// When authentication is active, the request's user and password must equal those stored
        /// on the session found by appID, with null treated as empty. An unknown appID raises
        /// EInvalidSession with the Expired code.
        /// </summary>
        private static void CheckSessionAuth([In] ref AuthRequestState state, string appID)
        {
            if (Units.Global.GServerController.AuthActive())
            {
                IWApplication application = IWApplication.ConvertAppIDToInstance(IWApplication.ApplicationFactory.Instance, appID);
                EInExceptionBase.IfTrue(EInvalidSession.InvalidSessionErrors.Expired, application == null, Units.ResourceStrings.RSSessionNotFound);
                state.LAuthenticated = string.Equals(state.LUser ?? "", application.AuthUser ?? "") && string.Equals(state.LPassword ?? "", application.AuthPassword ?? "");
            }
        }

        /// <summary>
        /// Returns true when authentication is off. Otherwise an empty user fails. A user listed in
        /// AuthList with a non-empty password must match it exactly, and any other user is left to
        /// the OnAuthRequest hook if one is assigned. On failure it sends the 401 response and,
        /// when freeOnFailure is set, removes the session, frees it and nulls
        /// state.LWebApplication.
        /// </summary>
        private static bool Authenticate([In] ref AuthRequestState state, [In] bool freeOnFailure = true)
        {
            bool result = true;
            if (Units.Global.GServerController.AuthActive())
            {
                // The flag is reset first, so a state carried over from an earlier check cannot
                // let a request through.
                state.LAuthenticated = false;
                if (!string.IsNullOrEmpty(state.LUser))
                {
                    string password = Units.Global.GServerController.AuthList.get_Values(state.LUser);
                    if (!string.IsNullOrEmpty(password))
                    {
                        state.LAuthenticated = string.Equals(password, state.LPassword ?? "");
                    }
                    else if (Units.Global.GServerController.get_OnAuthRequest() != null)
                    {
                        TOnAuthRequest onAuthRequest = Units.Global.GServerController.get_OnAuthRequest();
                        onAuthRequest.Invoke(state.LUser, state.LPassword, ref state.LAuthenticated);
                    }
                }
                if (state.LAuthenticated)
                {
                    return result;
                }
                SendAuthRequired(state.Response);
                if (freeOnFailure)
                {
                    Units.Application.GSessions.Remove(state.LWebApplication);
                    object application = state.LWebApplication;
                    SysUtils.FreeAndNil(ref application);
                    state.LWebApplication = application as IWApplication;
                }
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns false when no re-entry command is configured; otherwise compares the command
        /// with it case-insensitively.
        /// </summary>
        private static bool IsReEntryCommand(string command)
        {
            ReEntryOptions options = Units.Global.GServerController.ReEntryOptions;
            if (string.IsNullOrEmpty(options.Cmd))
            {
                return false;
            }
            return SysUtils.WideCompareText(command, Units.Global.GServerController.ReEntryOptions.Cmd) == 0;
        }

        /// <summary>
        /// Turns an exception into a 500 response. Expires is set to -1, a TDateTime before the
        /// epoch, so the page counts as already expired. The body comes from ServeError and the
        /// stream is cleared so that body is sent. A fixed custom header value is also set.
        /// </summary>
        private static void ServeException([In] ref AuthRequestState state, Exception exception)
        {
            state.Response.Expires = (TDateTime) (-1);
            state.Response.StatusCode = 500;
            state.Response.ReasonString = StringDecryptor.DecryptString("", 1930095756);
            state.Response.Content = ServeError(IWServerFactory.Shared, state.Request, exception);
            state.Response.ContentStream = null;
            state.Response.CustomHeaders.set_Values(StringDecryptor.DecryptString("", 298908363), StringDecryptor.DecryptString("", 1299726512));
        }

        /// <summary>
        /// Maps a request command to a TCmdCondition. Checks run in order and the first match wins.
        /// Re-entry applies only when tracking is below tmHiddenFields. Some fixed commands compare
        /// case-sensitively (string.Equals) and others ignore case (WideCompareText).
        /// </summary>
        private static TCmdCondition ParseCommand([In] ref AuthRequestState state, string command)
        {
            if (IsReEntryCommand(command) && (Units.Global.GServerController.SessionTrackingMethod < SessionTrackingMethod.tmHiddenFields))
            {
                return TCmdCondition.cmdReentry;
            }
            if (string.Equals(command, StringDecryptor.DecryptString("", 1965472728)))
            {
                return TCmdCondition.cmdResize;
            }
            if (string.Equals(command, StringDecryptor.DecryptString("", 186375633)))
            {
                return TCmdCondition.cmdUpdate;
            }
            if (string.Equals(command, StringDecryptor.DecryptString("", 1387444272)))
            {
                return TCmdCondition.cmdUpload;
            }
            if (string.Equals(command, StringDecryptor.DecryptString("", 359278954)))
            {
                return TCmdCondition.cmdCache;
            }
            if (string.Equals(command, StringDecryptor.DecryptString("", 926394901)))
            {
                return TCmdCondition.cmdGfx;
            }
            if (string.Equals(command, StringDecryptor.DecryptString("", 138423208)))
            {
                return TCmdCondition.cmdJs;
            }
            if (SysUtils.WideCompareText(command, StringDecryptor.DecryptString("", 922601380)) == 0)
            {
                return TCmdCondition.cmdFiles;
            }
            if (SysUtils.WideCompareText(command, StringDecryptor.DecryptString("", 1886598645)) == 0)
            {
                return TCmdCondition.cmdFilesNC;
            }
            if (string.Equals(command, StringDecryptor.DecryptString("", 1554915690)))
            {
                return TCmdCondition.cmdStop;
            }
            if (string.Equals(command, StringDecryptor.DecryptString("", 1501995018)))
            {
                return TCmdCondition.cmdCSS;
            }
            if (string.Equals(command, StringDecryptor.DecryptString("", 421555248)))
            {
                return TCmdCondition.cmdFavIcon;
            }
            if (SysUtils.WideCompareText(command, StringDecryptor.DecryptString("", 496098380)) == 0)
            {
                return TCmdCondition.cmdCall;
            }
            // Exec matches ExecCmd, or, under hidden-field tracking, any request carrying a
            // non-empty value for one fixed parameter. Because this test comes before StartCmd, a
            // command equal to both is treated as exec.
            bool isExec = SysUtils.WideCompareText(command, Units.Global.GServerController.ExecCmd) == 0;
            if (!isExec)
            {
                isExec = (Units.Global.GServerController.SessionTrackingMethod == SessionTrackingMethod.tmHiddenFields) && !string.IsNullOrEmpty(state.LParams.get_Values(StringDecryptor.DecryptString("", 524643606)));
            }
            if (isExec)
            {
                return TCmdCondition.cmdExec;
            }
            if (SysUtils.WideCompareText(command, Units.Global.GServerController.StartCmd) == 0)
            {
                return TCmdCondition.cmdStart;
            }
            return TCmdCondition.cmdUnknown;
        }

        /// <summary>
        /// Prefixes FilesDir unless the name already contains it somewhere, compared as ANSI bytes.
        /// For example, FilesDir "C:\site\files\" with "a.gif" gives "C:\site\files\a.gif", while a
        /// name that already holds that directory is returned unchanged.
        /// </summary>
        private static string ResolveFilePath(string fileName)
        {
            AnsiString filesDir;
            filesDir.Data = DelphiSystem.StringToAnsiBytes(Units.Global.GServerController.FilesDir);
            AnsiString name;
            name.Data = DelphiSystem.StringToAnsiBytes(fileName);
            if (DelphiSystem.Pos(filesDir, name) == 0)
            {
                return string.Concat(Units.Global.GServerController.FilesDir, fileName);
            }
            return fileName;
        }

        /// <summary>
        /// Computes an ELF-style hash over the bytes. Each step shifts left 4 bits and adds the
        /// byte; any top nibble is folded down 24 bits and then cleared. Bytes 0x41 then 0x42 give
        /// 0x41, then 0x410 + 0x42 = 0x452. The result is true only when the hash equals the fixed
        /// value below, so null or empty input gives false.
        /// </summary>
        private static bool IsValidChecksum([In] params byte[] data)
        {
            uint hash = 0u;
            int count = (data == null) ? 0 : data.Length;
            for (int i = 0; i <= count - 1; i++)
            {
                hash = checked((hash << 4) + data[i]);
                uint high = hash & 0xF0000000u;
                if (high != 0u)
                {
                    hash = hash ^ (high >> 24);
                }
                hash = hash & ~high;
            }
            return hash == 15174538u;
        }

        /// <summary>
        /// Collects credentials from the Authorization header first, then from one named request
        /// field. Failing both, it reads user and password directly from two other fields. An
        /// authorization value is split at a fixed delimiter into a scheme and a rest. Only one
        /// scheme is understood: its rest is MIME-decoded and split at the first delimiter, so the
        /// password may itself contain that delimiter.
        /// </summary>
        private static void ReadCredentials(TWebRequest request, ref string user, ref string password)
        {
            string authorization = "";
            if (!string.IsNullOrEmpty(request.Authorization))
            {
                authorization = request.Authorization;
            }
            else if (!string.IsNullOrEmpty(request.GetFieldByName(StringDecryptor.DecryptString("", 858763463))))
            {
                authorization = request.GetFieldByName(StringDecryptor.DecryptString("", 1389142947));
            }
            else if (!string.IsNullOrEmpty(request.GetFieldByName(StringDecryptor.DecryptString("", 2072046042))))
            {
                user = request.GetFieldByName(StringDecryptor.DecryptString("", 1451781148));
                password = request.GetFieldByName(StringDecryptor.DecryptString("", 1426979725));
                authorization = "";
            }
            if (!string.IsNullOrEmpty(authorization))
            {
                string scheme = Units.SWStrings.Fetch(ref authorization, StringDecryptor.DecryptString("", 1859851704), true, true);
                if (SysUtils.WideCompareText(scheme, StringDecryptor.DecryptString("", 2066749327)) == 0)
                {
                    authorization = Units.Global.GMimeDecoder.Invoke(authorization);
                    user = Units.SWStrings.Fetch(ref authorization, StringDecryptor.DecryptString("", 1111899464), true, true);
                    password = authorization;
                }
            }
        }
    }
}
