/*
 * Provides the base server-side web control that renders HTML and script and routes browser
 * submits back to itself. Much of the rendering state (clip, z-index, cursor, script events,
 * render size, partial-update support) lives in an HTMLControlImplementation.
 * InitializeImplementation creates that object, and HTMLControlImplementation() casts the stored
 * implementation back to it for each forwarded call. Setters and change notifications raise the
 * DoRefreshControl flag to mark the control as needing re-render. SubmitHandler builds the submit
 * script text, and SubmitLink wraps markup in a tag that calls it. Many remaining members are thin
 * wrappers over the base class, and explicit interface implementations call them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
    [ToolboxItemFilter("AppForm")]
    [ToolPalette("Intraweb Controls")]
    [TUnitName("Torrerix.Intraweb.Control")]
    public partial class CustomControl : BaseHTMLControl, IIWHTML40Control, IIWHTML40Component, IIWBaseHTMLComponent, IIWBaseComponent, IIWBaseHTMLControl
    {
        /// <summary>
        /// Backing store for get_UseFrame/set_UseFrame; a change through set_UseFrame also raises
        /// DoRefreshControl.
        /// </summary>
        internal bool UseFrameFlag;
        /// <summary>
        /// Re-render flag read and written through DoRefreshControl; bounds, visibility, text,
        /// color, editability and invalidation all set it.
        /// </summary>
        protected internal bool FDoRefreshControl;
        /// <summary>
        /// Holds the last value passed to Submit; overrides of Submit may replace that behavior.
        /// </summary>
        protected internal string FSubmitParam;
        /// <summary>
        /// Checked by SetFocus, which throws instead of activating the control when this is false.
        /// </summary>
        protected internal bool FCanReceiveFocus;
        /// <summary>
        /// When non-empty, SubmitHandler wraps the submit call in a confirmation step built from
        /// this text; InitControl starts it empty.
        /// </summary>
        protected internal string FConfirmation;
        /// <summary>
        /// Selects whether SubmitHandler adds validation around the submit; InitControl turns it
        /// on.
        /// </summary>
        protected internal bool FDoSubmitValidation;
        /// <summary>
        /// Follows the component Name in SetName while it is empty or equal to that name ignoring
        /// case.
        /// </summary>
        protected internal string FFriendlyName;
        protected internal string FInitProc;
        /// <summary>
        /// Chooses the branch in HookEvents: true hooks hint-based events, false hooks status-text
        /// events.
        /// </summary>
        protected internal bool FIW50Hint;
        protected internal string FJavaScriptOnce;
        protected internal string FIWCLInitProc;
        /// <summary>
        /// Text used by HookEvents when IW50Hint is false; an empty value hooks nothing.
        /// </summary>
        protected internal string FStatusText;

        public CustomControl() : base()
        {
        }

        public CustomControl(TPlatformComponent AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Free notifications go out before base disposal, and ReleaseImplementation runs only
        /// after base.Dispose returns, so the implementation object stays attached for the whole
        /// base teardown. With ADispose false, neither step runs.
        /// </summary>
        protected override void Dispose(bool ADispose)
        {
            if (ADispose)
            {
                BaseHTMLControlImplementation.DoFreeNotification();
            }
            base.Dispose(ADispose);
            if (ADispose)
            {
                ReleaseImplementation();
            }
        }

        public bool DoRefreshControl
        {
            get
            {
                bool Result = FDoRefreshControl;
                return Result;
            }
            set
            {
                FDoRefreshControl = value;
            }
        }

        /// <summary>
        /// Supplies the concrete implementation type; HTMLControlImplementation() relies on the
        /// stored implementation being this type for its cast.
        /// </summary>
        protected internal override BaseHTMLControlImplementation InitializeImplementation()
        {
            BaseHTMLControlImplementation Result = new HTMLControlImplementation(this);
            return Result;
        }

        /// <summary>
        /// Marks the control for refresh only on a real change, so setting the current value leaves
        /// DoRefreshControl as it was.
        /// </summary>
        protected internal virtual void set_Editable(bool aValue)
        {
            if (Editable != aValue)
            {
                base.Editable = aValue;
                DoRefreshControl = true;
            }
        }

        [SpecialName]
        protected internal bool get_UseFrame()
        {
            bool Result = UseFrameFlag;
            return Result;
        }

        /// <summary>
        /// The refresh flag is sticky: it becomes true on a change and stays true if already set.
        /// The else branch runs only when the flag is already false. Example: flag false, frame
        /// false, set false → flag stays false; set true → flag true; set true again → still true
        /// until something else clears it.
        /// </summary>
        [SpecialName]
        protected internal void set_UseFrame(bool AValue)
        {
            if (UseFrameFlag != AValue || DoRefreshControl)
            {
                DoRefreshControl = true;
            }
            else
            {
                DoRefreshControl = false;
            }
            UseFrameFlag = AValue;
        }

        /// <summary>
        /// Reads the implementation's field directly, while set_Clip goes through setClip so the
        /// implementation can react to the change.
        /// </summary>
        [SpecialName]
        public bool get_Clip()
        {
            bool Result = HTMLControlImplementation().FClip;
            return Result;
        }

        protected internal void set_Clip(bool AValue)
        {
            HTMLControlImplementation().setClip(AValue);
        }

        /// <summary>
        /// HTMLLeft and HTMLTop come from the implementation's computation, unlike HTMLWidth and
        /// HTMLHeight further down, which come from the base class.
        /// </summary>
        protected internal int get_HTMLLeft()
        {
            int Result = HTMLControlImplementation().GetHTMLLeft();
            return Result;
        }

        protected internal int get_HTMLTop()
        {
            int Result = HTMLControlImplementation().GetHTMLTop();
            return Result;
        }

        [SpecialName]
        protected internal bool get_SupportsPartial()
        {
            bool Result = HTMLControlImplementation().get_SupportsPartial();
            return Result;
        }

        [SpecialName]
        protected internal void set_SupportsPartial(bool AValue)
        {
            HTMLControlImplementation().set_SupportsPartial(AValue);
        }

        /// <summary>
        /// Submit and input support are decided by the implementation; the explicit interface
        /// member below just forwards here.
        /// </summary>
        protected internal bool SupportsSubmit()
        {
            bool Result = HTMLControlImplementation().SupportsSubmit();
            return Result;
        }

        bool IIWBaseComponent.SupportsSubmit()
        {
            bool result = SupportsSubmit();
            return result;
        }

        protected internal override bool SupportsInput()
        {
            bool Result = HTMLControlImplementation().SupportsInput();
            return Result;
        }

        /// <summary>
        /// In design mode no scripts are rendered; otherwise the implementation writes them into
        /// the component context.
        /// </summary>
        protected internal virtual void RenderScripts(BaseHTMLComponentContext AComponentContext)
        {
            if (!IsDesignMode)
            {
                HTMLControlImplementation().RenderScripts(AComponentContext);
            }
        }

        void IIWHTML40Component.RenderScripts(BaseHTMLComponentContext AComponentContext)
        {
            RenderScripts(AComponentContext);
        }

        /// <summary>
        /// Only when ShowHint is on and Hint is non-empty does this add a string attribute to ATag
        /// holding Hint with every occurrence of one fixed substring replaced by another. The work
        /// is done on ATag; the returned string stays null.
        /// </summary>
        protected internal string HintEvents(HTMLTag ATag)
        {
            string Result = default(string);
            if (ShowHint)
            {
                if (!string.IsNullOrEmpty(Hint))
                {
                    ATag.AddStringParam(StringDecryptor.DecryptString("", 1763724422), SysUtils.StringReplace(Hint, StringDecryptor.DecryptString("", 1963784670), StringDecryptor.DecryptString("", 926143178), TReplaceFlags.rfReplaceAll));
                }
            }
            return Result;
        }

        string IIWHTML40Control.HintEvents(HTMLTag ATag)
        {
            string result = HintEvents(ATag);
            return result;
        }

        /// <summary>
        /// Hooks four script events in either branch. With IW50Hint set, this needs ShowHint and a
        /// non-empty Hint, and two of the four handlers embed Hint after the same replace-all
        /// substitution. Without IW50Hint, ShowHint is not checked, and a non-empty FStatusText is
        /// embedded the same way.
        /// </summary>
        protected internal virtual void HookEvents(PageContext40 APageContext, ScriptEvents AScriptEvents)
        {
            if (IW50Hint)
            {
                if (ShowHint)
                {
                    if (!string.IsNullOrEmpty(Hint))
                    {
                        AScriptEvents.HookEvent(StringDecryptor.DecryptString("", 1829310964), StringDecryptor.DecryptString("", 1545555876) +
                            SysUtils.StringReplace(Hint, StringDecryptor.DecryptString("", 1047364297), StringDecryptor.DecryptString("", 855404931), TReplaceFlags.rfReplaceAll) + StringDecryptor.DecryptString("", 149631865));
                        AScriptEvents.HookEvent(StringDecryptor.DecryptString("", 1578364214), StringDecryptor.DecryptString("", 254239294));
                        AScriptEvents.HookEvent(StringDecryptor.DecryptString("", 1287910501), StringDecryptor.DecryptString("", 1791406102));
                        AScriptEvents.HookEvent(StringDecryptor.DecryptString("", 27188837), StringDecryptor.DecryptString("", 1723929227) +
                            SysUtils.StringReplace(Hint, StringDecryptor.DecryptString("", 1103524672), StringDecryptor.DecryptString("", 1647148315), TReplaceFlags.rfReplaceAll) + StringDecryptor.DecryptString("", 608544732));
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(FStatusText))
                {
                    AScriptEvents.HookEvent(StringDecryptor.DecryptString("", 1758441633), StringDecryptor.DecryptString("", 1365703029) +
                        SysUtils.StringReplace(FStatusText, StringDecryptor.DecryptString("", 387975865), StringDecryptor.DecryptString("", 995963607), TReplaceFlags.rfReplaceAll) + StringDecryptor.DecryptString("", 1693131741));
                    AScriptEvents.HookEvent(StringDecryptor.DecryptString("", 1089176799), StringDecryptor.DecryptString("", 1870505227));
                    AScriptEvents.HookEvent(StringDecryptor.DecryptString("", 1364632214), StringDecryptor.DecryptString("", 1772018006));
                    AScriptEvents.HookEvent(StringDecryptor.DecryptString("", 1225936108), StringDecryptor.DecryptString("", 265322154) +
                        SysUtils.StringReplace(FStatusText, StringDecryptor.DecryptString("", 89531202), StringDecryptor.DecryptString("", 1247388974), TReplaceFlags.rfReplaceAll) + StringDecryptor.DecryptString("", 1079347819));
                }
            }
        }

        void IIWHTML40Control.HookEvents(PageContext40 APageContext, ScriptEvents AScriptEvents)
        {
            HookEvents(APageContext, AScriptEvents);
        }

        /// <summary>
        /// The comparison must run before base.SetName, because it tests FriendlyName against the
        /// old Name. Example: Name "Button1", FriendlyName "button1" → renaming to "OkButton" also
        /// sets FriendlyName to "OkButton"; with FriendlyName "Submit" it stays "Submit".
        /// </summary>
        protected internal override void SetName([In] string AValue)
        {
            bool followsName;
            string friendlyName = FriendlyName;
            // A null FriendlyName counts as length zero here, so a null or empty friendly name
            // always follows the new name.
            followsName = ((friendlyName != null ? friendlyName.Length : 0) == 0) || (SysUtils.WideCompareText(FriendlyName, Name) == 0);
            if (followsName)
            {
                FFriendlyName = AValue;
            }
            base.SetName(AValue);
        }

        /// <summary>
        /// Dock is another view of Align; reading and writing go straight through to the Align
        /// property.
        /// </summary>
        protected internal void setDock(TAlign AValue)
        {
            Align = AValue;
        }

        protected internal TAlign getDock()
        {
            TAlign Result = Align;
            return Result;
        }

        /// <summary>
        /// Builds the script text a control uses to submit itself, naming AName or, when that is
        /// empty, HTMLName. AParam is inserted as given, so callers escape it first, as SubmitLink
        /// does.
        /// </summary>
        protected internal string SubmitHandler([In] string AParam = "", [In] string AName = "", [In] bool AAlwaysReturnsFalse = false)
        {
            string Result;
            // The result shape depends on whether the value bxc returns for the thread's active
            // form is empty.
            string formName = bxc(Torrerix.Intraweb.Units.Application.GGetWebApplicationThreadVar().ActiveForm);
            // Empty form name: one of two fixed templates is used, chosen by AAlwaysReturnsFalse.
            // Each embeds the name, AParam, a validation choice and the confirmation literal, even
            // when Confirmation is empty.
            if (string.IsNullOrEmpty(formName))
            {
                if (!AAlwaysReturnsFalse)
                {
                    Result = StringDecryptor.DecryptString("", 1795695718) + SWSystem.iif(string.IsNullOrEmpty(AName), HTMLName, AName) +
                        StringDecryptor.DecryptString("", 1478758276) + AParam + StringDecryptor.DecryptString("", 736865055) + StringDecryptor.DecryptString("", 755860223) +
                        SWSystem.iif(DoSubmitValidation, StringDecryptor.DecryptString("", 1882921306), StringDecryptor.DecryptString("", 251947403)) + StringDecryptor.DecryptString("", 1494311646) +
                        BaseHTMLControl.TextToJSStringLiteral((object)Elrevia.Delphi.Units.System.dyy(this) as CustomControlClass, Confirmation) +
                        StringDecryptor.DecryptString("", 878304146) + StringDecryptor.DecryptString("", 1843316390);
                }
                else
                {
                    Result = StringDecryptor.DecryptString("", 233771868) + SWSystem.iif(string.IsNullOrEmpty(AName), HTMLName, AName) +
                        StringDecryptor.DecryptString("", 1180533234) + AParam + StringDecryptor.DecryptString("", 373953326) + StringDecryptor.DecryptString("", 1864094084) +
                        SWSystem.iif(DoSubmitValidation, StringDecryptor.DecryptString("", 549082478), StringDecryptor.DecryptString("", 149628262)) + StringDecryptor.DecryptString("", 147995042) +
                        BaseHTMLControl.TextToJSStringLiteral((object)Elrevia.Delphi.Units.System.dyy(this) as CustomControlClass, Confirmation) +
                        StringDecryptor.DecryptString("", 2064462982) + StringDecryptor.DecryptString("", 1261629213);
                }
                return Result;
            }
            // Non-empty form name: the core call is built first, and its suffix depends on
            // AAlwaysReturnsFalse.
            Result = StringDecryptor.DecryptString("", 1728869391) + SWSystem.iif(string.IsNullOrEmpty(AName), HTMLName, AName) +
                StringDecryptor.DecryptString("", 247305627) + AParam + StringDecryptor.DecryptString("", 183949296) +
                SWSystem.iif(AAlwaysReturnsFalse, StringDecryptor.DecryptString("", 2119801967), StringDecryptor.DecryptString("", 134473706));
            // Validation wraps the core call first, so the confirmation wrapper added next is
            // always the outermost layer.
            if (DoSubmitValidation)
            {
                Result = StringDecryptor.DecryptString("", 909802069) + Result + StringDecryptor.DecryptString("", 538154313) +
                    StringDecryptor.DecryptString("", 1682783232) + StringDecryptor.DecryptString("", 1191553771);
            }
            // Confirmation text passes through TextToJSStringLiteral before it is embedded, so
            // quotes in it do not end the script string.
            if (!string.IsNullOrEmpty(Confirmation))
            {
                Result = StringDecryptor.DecryptString("", 1303462553) + BaseHTMLControl.TextToJSStringLiteral((object)Elrevia.Delphi.Units.System.dyy(this) as CustomControlClass, Confirmation) +
                    StringDecryptor.DecryptString("", 1528070949) + Result + StringDecryptor.DecryptString("", 645767444);
            }
            return Result;
        }

        /// <summary>
        /// Returns a new tag that wraps AHTML and submits this control with AParam when activated.
        /// On success the caller owns the tag; on failure the tag is freed here before the
        /// exception continues.
        /// </summary>
        protected internal HTMLTag SubmitLink([In] string AHTML, [In] string AParam = "", [In] bool AOnClick = false, Browser ABrowser = Browser.brUnknown)
        {
            HTMLTag Result = default(HTMLTag);
            ScriptEvents events;
            object freedEvents;
            object freedTag;
            AnsiString tagName = default(AnsiString);
            // The tag name is given as a single raw byte.
            tagName.Data = new byte[] { 65 };
            Result = new HTMLTag(tagName, (MarkupLanguageElement)null, default(BindingMode));
            try
            {
                Result.AddStringParam(StringDecryptor.DecryptString("", 1788186634), StringDecryptor.DecryptString("", 668493334));
                // AParam is escaped once here with a replace-all before any handler text is built
                // from it.
                string param = SysUtils.StringReplace(AParam, StringDecryptor.DecryptString("", 1149896901), StringDecryptor.DecryptString("", 1717490958), TReplaceFlags.rfReplaceAll);
                // For the click variant, the control's own ScriptEvents are copied into a
                // temporary set. Hooking the submit there merges it with existing handlers without
                // changing the control's events.
                if (AOnClick)
                {
                    events = new ScriptEvents(null);
                    try
                    {
                        events.Assign(ScriptEvents);
                        events.HookEvent(StringDecryptor.DecryptString("", 1798594457), SubmitHandler(param, "", false));
                        // In design mode the events are still built, but no attribute is written,
                        // so no live script reaches the designer.
                        if (!IsDesignMode)
                        {
                            Result.AddStringParam(StringDecryptor.DecryptString("", 240103384), events.get_Values(StringDecryptor.DecryptString("", 918494155)));
                        }
                    }
                    finally
                    {
                        freedEvents = events;
                        // The temporary event set is always freed, even if hooking or reading it
                        // throws.
                        SysUtils.FreeAndNil(ref freedEvents);
                        events = freedEvents as ScriptEvents;
                    }
                }
                else if (!IsDesignMode)
                {
                    // Without AOnClick, Internet Explorer gets the handler variant built with
                    // AAlwaysReturnsFalse true, and any other browser gets the default variant,
                    // each under its own attribute.
                    if (ABrowser == Browser.brIE)
                    {
                        Result.AddStringParam(StringDecryptor.DecryptString("", 354093543), SubmitHandler(param, "", true));
                    }
                    else
                    {
                        Result.AddStringParam(StringDecryptor.DecryptString("", 1726271440), SubmitHandler(param, "", false));
                    }
                }
                // Hint attribute and content are added after the submit attributes, in both the
                // click and non-click paths.
                HintEvents(Result);
                Result.Contents.AddText(AHTML, false);
            }
            catch (Exception E)
            {
                // Records the underlying exception (unwrapping non-Exception throws) in
                // LastException, frees the partly built tag so it does not leak, then rethrows the
                // original.
                object raised = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.LastException = raised;
                freedTag = Result;
                SysUtils.FreeAndNil(ref freedTag);
                Result = freedTag as HTMLTag;
                throw;
            }
            return Result;
        }

        [DefaultValue("")]
        protected internal string Confirmation
        {
            get
            {
                string Result = FConfirmation;
                return Result;
            }
            set
            {
                FConfirmation = value;
            }
        }

        protected internal bool DoSubmitValidation
        {
            get
            {
                bool Result = FDoSubmitValidation;
                return Result;
            }
            set
            {
                FDoSubmitValidation = value;
            }
        }

        /// <summary>
        /// Reports DoSubmitValidation unchanged; the explicit interface version below forwards
        /// here.
        /// </summary>
        protected internal bool WantsSubmitValidation()
        {
            bool Result = DoSubmitValidation;
            return Result;
        }

        bool IIWHTML40Component.WantsSubmitValidation()
        {
            bool result = WantsSubmitValidation();
            return result;
        }

        /// <summary>
        /// Defaults are written after base.InitControl. The string and validation fields are set
        /// directly, bypassing their property setters: 24×24, visible, no control encoding, empty
        /// confirmation and status text, submit validation on.
        /// </summary>
        protected internal override void InitControl()
        {
            base.InitControl();
            ControlEncode = ControlEncode.ceNone;
            Width = 24;
            Height = 24;
            Visible = true;
            FConfirmation = "";
            FStatusText = "";
            FDoSubmitValidation = true;
        }

        /// <summary>
        /// Any invalidation also schedules a re-render through the refresh flag.
        /// </summary>
        public override void Invalidate()
        {
            base.Invalidate();
            DoRefreshControl = true;
        }

        /// <summary>
        /// When the parent is a region, left and top are raised to at least its border pixel width
        /// so the control does not sit under the border. Example: border 2, SetBounds(0, 5, 40, 20)
        /// → left 2, top 5.
        /// </summary>
        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            if (((object)Parent as CustomRegion != null) && (((object)Parent as CustomRegion).BorderOptions.PixelWidth > ALeft))
            {
                ALeft = ((object)Parent as CustomRegion).BorderOptions.PixelWidth;
            }
            if (((object)Parent as CustomRegion != null) && (((object)Parent as CustomRegion).BorderOptions.PixelWidth > ATop))
            {
                ATop = ((object)Parent as CustomRegion).BorderOptions.PixelWidth;
            }
            // The change test uses the clamped coordinates, and the flag is sticky in the same way
            // as set_UseFrame. A clamped value equal to the current one does not count as a
            // change.
            if ((ALeft != Left) || (ATop != Top) || ((Width != AWidth)) || ((Height != AHeight)) || DoRefreshControl)
            {
                DoRefreshControl = true;
            }
            else
            {
                DoRefreshControl = false;
            }
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
        }

        /// <summary>
        /// By default the list is cleared and holds exactly one name, HTMLName; controls posting
        /// several fields can override this.
        /// </summary>
        protected internal virtual void GetInputControlNames(TStringList ANames)
        {
            ANames.Clear();
            ANames.Add(HTMLName);
        }

        /// <summary>
        /// Matches with a case-sensitive comparison, so "Edit1" and "EDIT1" are different controls
        /// here.
        /// </summary>
        protected internal virtual bool IsForThisControl(string AName)
        {
            bool Result;
            Result = SysUtils.WideCompareStr(AName, HTMLName) == 0;
            return Result;
        }

        [return: TAliasType(typeof(BaseComponentContext.ComponentContextMeta))]
        protected internal override BaseComponentContext.ComponentContextMeta ComponentContextClass()
        {
            // Every control of this class shares the one factory instance for its component
            // context.
            BaseComponentContext.ComponentContextMeta Result = Component40Context.ComponentContextFactory.Instance;
            return Result;
        }

        /// <summary>
        /// Sets only the refresh flag; nothing is rendered at this point.
        /// </summary>
        public void RepaintControl()
        {
            DoRefreshControl = true;
        }

        /// <summary>
        /// Does nothing by default; file-upload controls can override it to receive the posted
        /// file.
        /// </summary>
        protected internal virtual void SetFileValue(THTTPFile AFile)
        {
        }

        protected internal virtual void Submit([In] string AValue)
        {
            FSubmitParam = AValue;
        }

        /// <summary>
        /// The delegate binds the virtual Submit, so overrides in subclasses run when the submit
        /// procedure is invoked.
        /// </summary>
        protected internal TSubmitProc getSubmitProc()
        {
            TSubmitProc Result = new TSubmitProc(Submit);
            return Result;
        }

        /// <summary>
        /// Hard cast; if the stored implementation is some other type, this throws
        /// InvalidCastException instead of returning null.
        /// </summary>
        protected internal HTMLControlImplementation HTMLControlImplementation()
        {
            HTMLControlImplementation Result = (HTMLControlImplementation)(object)BaseHTMLControlImplementation;
            return Result;
        }

        public virtual string RenderCSSClass(BaseHTMLComponentContext AComponentContext)
        {
            string Result = HTMLControlImplementation().RenderCSSClass(AComponentContext);
            return Result;
        }

        public virtual string RenderStyle(BaseHTMLComponentContext AComponentContext)
        {
            string Result = HTMLControlImplementation().RenderStyle(AComponentContext);
            return Result;
        }

        /// <summary>
        /// Color changes call the base handler first, then mark the control for re-render.
        /// </summary>
        protected internal override void ColorChanged()
        {
            base.ColorChanged();
            DoRefreshControl = true;
        }

        /// <summary>
        /// The getter hands out the implementation's own ScriptEvents object, so changes made to it
        /// affect the control. The setter goes through SetScriptEvents.
        /// </summary>
        public ScriptEvents ScriptEvents
        {
            get
            {
                ScriptEvents Result = HTMLControlImplementation().FScriptEvents;
                return Result;
            }
            set
            {
                HTMLControlImplementation().SetScriptEvents(value);
            }
        }

        /// <summary>
        /// Throws a plain Exception carrying RSCannotReceiveFocus when FCanReceiveFocus is false.
        /// Otherwise the parent's active control becomes this control's HTML 4.0 interface.
        /// </summary>
        public void SetFocus()
        {
            if (FCanReceiveFocus)
            {
                HTML40Interfaces.SetActiveControl(Parent, HTML40Interfaces.HTML40ControlInterface(this));
            }
            else
            {
                throw new Exception(ResourceStrings.RSCannotReceiveFocus);
            }
        }

        protected internal override void TextChangedNotification()
        {
            base.TextChangedNotification();
            DoRefreshControl = true;
        }

        /// <summary>
        /// Uses the same sticky refresh rule as set_UseFrame and SetBounds, comparing against the
        /// current Visible before the base setter changes it.
        /// </summary>
        public override void set_Visible(bool Value)
        {
            if (Value != Visible || DoRefreshControl)
            {
                DoRefreshControl = true;
            }
            else
            {
                DoRefreshControl = false;
            }
            base.set_Visible(Value);
        }

        /// <summary>
        /// Designer serialization writes Dock only when it differs from alNone, matching its
        /// DefaultValue attribute.
        /// </summary>
        public bool ShouldSerializeDock()
        {
            bool Result = Dock != TAlign.alNone;
            return Result;
        }

        [SpecialName]
        public System.Drawing.Color get_WebColor()
        {
            System.Drawing.Color Result = base.WebColor;
            return Result;
        }

        [SpecialName]
        public void set_WebColor(System.Drawing.Color Value)
        {
            base.WebColor = Value;
        }

        [SpecialName]
        public virtual IWCursor get_WebCursor()
        {
            IWCursor Result = HTMLControlImplementation().GetCursor();
            return Result;
        }

        [SpecialName]
        public virtual void set_WebCursor(IWCursor AValue)
        {
            HTMLControlImplementation().SetCursor(AValue);
        }

        [SpecialName]
        public WebFont get_WebFont()
        {
            WebFont Result = base.WebFont;
            return Result;
        }

        [SpecialName]
        public void set_WebFont(WebFont AValue)
        {
            base.WebFont = AValue;
        }

        [Category("Behavior")]
        [Browsable(false)]
        public string FriendlyName
        {
            get
            {
                string Result = FFriendlyName;
                return Result;
            }
            set
            {
                FFriendlyName = value;
            }
        }

        /// <summary>
        /// ZIndex reads and writes the implementation field directly, and unlike RenderSize it does
        /// not invalidate, so changing it alone does not raise the refresh flag.
        /// </summary>
        [SpecialName]
        public int get_ZIndex()
        {
            int Result = HTMLControlImplementation().FZIndex;
            return Result;
        }

        [SpecialName]
        public void set_ZIndex(int AValue)
        {
            HTMLControlImplementation().FZIndex = AValue;
        }

        /// <summary>
        /// Setting RenderSize calls Invalidate, so the refresh flag is raised even when the value
        /// does not change.
        /// </summary>
        public bool RenderSize
        {
            get
            {
                bool Result = HTMLControlImplementation().FRenderSize;
                return Result;
            }
            set
            {
                HTMLControlImplementation().FRenderSize = value;
                Invalidate();
            }
        }

        public void setRenderSize(bool AValue)
        {
            RenderSize = AValue;
        }

        /// <summary>
        /// Dock is shown in the designer with its own editor, while storage stays in Align through
        /// setDock/getDock.
        /// </summary>
        [DefaultValue(TAlign.alNone)]
        [Editor("Torrerix.Intraweb.Design.DockEditor, Torrerix.Intraweb.Design", typeof(UITypeEditor))]
        [Category("Layout")]
        [Browsable(true)]
        public TAlign Dock
        {
            get
            {
                TAlign Result = getDock();
                return Result;
            }
            set
            {
                setDock(value);
            }
        }

        [SpecialName]
        public TAnchors get_Anchors()
        {
            TAnchors Result = base.Anchors;
            return Result;
        }

        [SpecialName]
        public void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }

        [Browsable(true)]
        public string Hint
        {
            get
            {
                string Result = base.Hint;
                return Result;
            }
            set
            {
                base.Hint = value;
            }
        }

        [Category("Hint")]
        [Browsable(true)]
        public bool IW50Hint
        {
            get
            {
                bool Result = FIW50Hint;
                return Result;
            }
            set
            {
                FIW50Hint = value;
            }
        }

        [SpecialName]
        public bool get_ParentShowHint()
        {
            bool Result = base.ParentShowHint;
            return Result;
        }

        [SpecialName]
        public void set_ParentShowHint(bool Value)
        {
            base.ParentShowHint = Value;
        }

        [SpecialName]
        public bool get_ShowHint()
        {
            bool Result = base.ShowHint;
            return Result;
        }

        [SpecialName]
        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        [Category("Appearance")]
        [DefaultValue("")]
        [Browsable(true)]
        public string StatusText
        {
            get
            {
                string Result = FStatusText;
                return Result;
            }
            set
            {
                FStatusText = value;
            }
        }

        /// <summary>
        /// Factory that creates CustomControl instances, with or without an owner, and records the
        /// control type and the base factory as its parent class.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class CustomControlClass : BaseHTMLControl.BaseHTMLControlFactory
        {
            public static CustomControlClass Instance2;

            public CustomControlClass() : base()
            {
                FInstanceTypeHandle = typeof(CustomControl).TypeHandle;
                FClassParent = BaseHTMLControl.BaseHTMLControlFactory.DefaultInstance;
            }

            /// <summary>
            /// Creates the shared Instance2 and forces CustomControl's static initialization to run
            /// at the same time.
            /// </summary>
            static CustomControlClass()
            {
                Instance2 = new CustomControlClass();
                RuntimeHelpers.RunClassConstructor(typeof(CustomControl).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new CustomControl();
                return result;
            }

            public override object CreateInstance(TPlatformComponent AOwner)
            {
                object result = new CustomControl(AOwner);
                return result;
            }
        }

        /// <summary>
        /// The width and height come from the base class, unlike left and top, which come from the
        /// implementation.
        /// </summary>
        protected internal int get_HTMLWidth()
        {
            int Result;
            Result = base.HTMLWidth;
            return Result;
        }

        protected internal int get_HTMLHeight()
        {
            int Result;
            Result = base.HTMLHeight;
            return Result;
        }

        protected internal TPlatformComponent InterfaceInstance()
        {
            TPlatformComponent Result;
            Result = base.InterfaceInstance();
            return Result;
        }

        /// <summary>
        /// Each explicit interface member from here on forwards to the same-named protected method,
        /// which in turn calls the base class.
        /// </summary>
        TPlatformComponent IIWBaseComponent.InterfaceInstance()
        {
            TPlatformComponent result = InterfaceInstance();
            return result;
        }

        public virtual TDotNetStringList get_ExtraTagParams()
        {
            TDotNetStringList Result = base.ExtraTagParams;
            return Result;
        }

        public virtual void set_ExtraTagParams([In] TDotNetStringList Value)
        {
            base.ExtraTagParams = Value;
        }

        protected internal MarkupLanguageTag RenderMarkupLanguageTag(BaseComponentContext AContext)
        {
            MarkupLanguageTag Result = base.RenderMarkupLanguageTag(AContext);
            return Result;
        }

        MarkupLanguageTag IIWBaseComponent.RenderMarkupLanguageTag(BaseComponentContext AContext)
        {
            MarkupLanguageTag result = RenderMarkupLanguageTag(AContext);
            return result;
        }

        /// <summary>
        /// Adding and removing free notifiers are passed unchanged to the base class.
        /// </summary>
        protected internal void AddFreeNotifier(object AObject)
        {
            base.AddFreeNotifier(AObject);
        }

        void IIWBaseComponent.AddFreeNotifier(object AObject)
        {
            AddFreeNotifier(AObject);
        }

        protected internal void RemoveFreeNotifier(object AObject)
        {
            base.RemoveFreeNotifier(AObject);
        }

        void IIWBaseComponent.RemoveFreeNotifier(object AObject)
        {
            RemoveFreeNotifier(AObject);
        }

        protected internal string get_ComponentName()
        {
            string Result;
            Result = base.ComponentName;
            return Result;
        }

        public virtual string get_HTMLName()
        {
            string Result = base.HTMLName;
            return Result;
        }

        public TIWOnHTMLTag get_OnHTMLTag()
        {
            TIWOnHTMLTag Result = base.get_OnHTMLTag();
            return Result;
        }

        public void set_OnHTMLTag(TIWOnHTMLTag AValue)
        {
            base.set_OnHTMLTag(AValue);
        }

        /// <summary>
        /// NeedsFormTag keeps the base class decision; subclasses can change it only by overriding
        /// the base.
        /// </summary>
        protected internal bool NeedsFormTag()
        {
            bool Result = base.NeedsFormTag();
            return Result;
        }

        bool IIWBaseHTMLComponent.NeedsFormTag()
        {
            bool result = NeedsFormTag();
            return result;
        }

        /// <summary>
        /// Rendering keeps the base result; the script, style and class output come from the
        /// implementation methods above.
        /// </summary>
        public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
        {
            HTMLTag Result = base.RenderHTML(AContext);
            return Result;
        }

        /// <summary>
        /// Both MakeHTMLTag overloads forward to the base: one writes into ABuffer, the other
        /// returns the markup as a string.
        /// </summary>
        protected internal void MakeHTMLTag(HTMLTag ATag, RenderStream ABuffer)
        {
            base.MakeHTMLTag(ATag, ABuffer);
        }

        void IIWBaseHTMLComponent.MakeHTMLTag(HTMLTag ATag, RenderStream ABuffer)
        {
            MakeHTMLTag(ATag, ABuffer);
        }

        protected internal string MakeHTMLTag(HTMLTag ATag)
        {
            string Result;
            Result = base.MakeHTMLTag(ATag);
            return Result;
        }

        string IIWBaseHTMLComponent.MakeHTMLTag(HTMLTag ATag)
        {
            string result = MakeHTMLTag(ATag);
            return result;
        }

        protected internal void DoHTMLTag(HTMLTag ATag)
        {
            base.DoHTMLTag(ATag);
        }

        void IIWBaseHTMLComponent.DoHTMLTag(HTMLTag ATag)
        {
            DoHTMLTag(ATag);
        }

        /// <summary>
        /// These accessors back Align, through which Dock's setDock and getDock also go.
        /// </summary>
        public TAlign get_Align()
        {
            TAlign Result = base.Align;
            return Result;
        }

        public void set_Align(TAlign Value)
        {
            base.Align = Value;
        }
    }
}
