/*
 * Renders a container's page from an HTML template. A template is chosen per browser or supplied
 * by a before-process handler, then scanned twice by a copy parser, and an after-process handler
 * may replace the finished output. The first scan writes into a throwaway memory buffer only to
 * collect the names of the controls the template references. The template stream is then rewound,
 * and the second scan writes to the real output: it puts rendered control HTML in place of control
 * markers and rewrites, replaces or drops selected tags. Both scans share one PageRenderState
 * value holding the page and container contexts, the list of referenced controls and a flag saying
 * whether the head section has been written.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
    [ToolboxBitmap(typeof(TemplateProcessorHTML), "TemplateProcessorHTML.bmp")]
    [TUnitName("Torrerix.Intraweb.TemplateProcessorHTMLUnit")]
    [ToolboxItem(true)]
    public partial class TemplateProcessorHTML: ContainerLayout
    {
        /// <summary>
        /// Factory the component framework uses to create this layout, with ContainerLayout's
        /// shared factory set as its parent.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TemplateProcessorFactory: ContainerLayout.ContainerLayoutClassFactory
        {
            /// <summary>
            /// Single factory instance, created once by the static constructor.
            /// </summary>
            public static TemplateProcessorHTML.TemplateProcessorFactory Instance162;
            static TemplateProcessorFactory()
            {
                Instance162 = new TemplateProcessorHTML.TemplateProcessorFactory();
                // Runs TemplateProcessorHTML's static constructor, which in turn runs
                // TemplateProcessorHTMLUnit's, so unit-level setup happens as soon as the factory
                // is first touched.
                RuntimeHelpers.RunClassConstructor(typeof(TemplateProcessorHTML).TypeHandle);
            }

            public TemplateProcessorFactory()
            {
                // Records which type this factory builds and chains it to the parent factory.
                FInstanceTypeHandle = typeof(TemplateProcessorHTML).TypeHandle;
                FClassParent = ContainerLayout.ContainerLayoutClassFactory.SharedFactory;
            }

            public override object CreateInstance()
            {
                object instance = new TemplateProcessorHTML();

                return instance;
            }

            public override object CreateInstance(TPlatformComponent AOwner)
            {
                // The owner is passed to the base constructor through the owning constructor
                // overload.
                object instance = new TemplateProcessorHTML(AOwner);

                return instance;
            }
        }
        /// <summary>
        /// Backing field for MasterFormTag; when false, the second scan suppresses the form-related
        /// texts it guards with this flag.
        /// </summary>
        internal bool MasterFormTagValue;
        /// <summary>
        /// Chooses which control-marker syntax the scans honour: the '&lt;#' marker and the '{'
        /// marker are each accepted only for their own TagType value.
        /// </summary>
        internal TemplateLayoutHTMLTagType TagTypeValue;
        /// <summary>
        /// Created in InitControl and freed in Dispose; the Templates setter calls Assign on this
        /// instance instead of replacing the reference.
        /// </summary>
        internal TemplateFiles TemplatesValue;
        /// <summary>
        /// Each event field holds at most one handler; see the event accessors below.
        /// </summary>
        protected internal TIWUnknownTagEvent FOnUnknownTag;  /* event */
        protected internal TIWTemplateProcessEvent FOnBeforeProcess;  /* event */
        protected internal TIWTemplateProcessEvent FOnAfterProcess;  /* event */
        /// <summary>
        /// Setter path for Templates; the caller keeps ownership of ATemplates, and this layout
        /// keeps its own instance.
        /// </summary>
        internal void AssignTemplates(TemplateFiles ATemplates)
        {
            TemplatesValue.Assign(ATemplates);
        }

        internal void SetMasterFormTag(bool AValue)
        {
            MasterFormTagValue = AValue;
        }

        /// <summary>
        /// Makes sure the unit's static initialisation has run before any instance of this class is
        /// used.
        /// </summary>
        static TemplateProcessorHTML()
        {
            RuntimeHelpers.RunClassConstructor(typeof(TemplateProcessorHTMLUnit).TypeHandle);
        }

        public TemplateProcessorHTML()
        {
        }

        public TemplateProcessorHTML(TPlatformComponent AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Set to true by InitControl on every new instance.
        /// </summary>
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool MasterFormTag
        {
            get
            {
                return MasterFormTagValue;
            }
            set
            {
                SetMasterFormTag(value);
            }
        }

        [Browsable(true)]
        public TemplateLayoutHTMLTagType TagType
        {
            get
            {
                return TagTypeValue;
            }
            set
            {
                TagTypeValue = value;
            }
        }

        [Browsable(true)]
        public TemplateFiles Templates
        {
            get
            {
                return TemplatesValue;
            }
            set
            {
                AssignTemplates(value);
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, so the getters, setters and event accessors are
        /// serialised against one another.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TIWUnknownTagEvent get_OnUnknownTag()
        {
            return FOnUnknownTag;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnUnknownTag(TIWUnknownTagEvent Value)
        {
            FOnUnknownTag = Value;
        }

        /// <summary>
        /// Holds a single handler: add overwrites whatever is stored instead of combining with it.
        /// Remove clears the slot only when given the same delegate object, because the comparison
        /// is by reference.
        /// </summary>
        public event TIWUnknownTagEvent OnUnknownTag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnUnknownTag(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnUnknownTag() == (object)value)
                {
                    set_OnUnknownTag(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TIWTemplateProcessEvent get_OnBeforeProcess()
        {
            return FOnBeforeProcess;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBeforeProcess(TIWTemplateProcessEvent Value)
        {
            FOnBeforeProcess = Value;
        }

        /// <summary>
        /// Same single-slot add and remove behaviour as OnUnknownTag.
        /// </summary>
        public event TIWTemplateProcessEvent OnBeforeProcess
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnBeforeProcess(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnBeforeProcess() == (object)value)
                {
                    set_OnBeforeProcess(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TIWTemplateProcessEvent get_OnAfterProcess()
        {
            return FOnAfterProcess;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAfterProcess(TIWTemplateProcessEvent Value)
        {
            FOnAfterProcess = Value;
        }

        /// <summary>
        /// Same single-slot add and remove behaviour as OnUnknownTag; called at the end of Process
        /// with the output stream.
        /// </summary>
        public event TIWTemplateProcessEvent OnAfterProcess
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnAfterProcess(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnAfterProcess() == (object)value)
                {
                    set_OnAfterProcess(null);
                }
            }
        }

        /// <summary>
        /// Gives the OnUnknownTag handler the chance to supply HTML for a marker name that is not a
        /// valid component. The handler fills the result through its ref parameter, and an empty
        /// string is returned when no handler is set or the handler leaves it alone.
        /// </summary>
        protected internal string DoUnknownTag(string AName)
        {
            string result = "";

            if (get_OnUnknownTag() != null)
                get_OnUnknownTag()(AName, ref result);
            return result;
        }

        /// <summary>
        /// The base initialisation runs first, and then this layout sets its own defaults: master
        /// form tag on, a fresh template set, no frames and flow layout.
        /// </summary>
        protected internal override void InitControl()
        {
            base.InitControl();
            MasterFormTag = true;
            TemplatesValue = new TemplateFiles();
            SetAllowFrames(false);
            SetLayoutType(LayoutType.ltFlow);
        }

        /// <summary>
        /// FreeAndNil takes an object by ref, so the field is copied to a local, freed and nilled
        /// there, and the cast writes null back into the field before the base disposal runs.
        /// </summary>
        protected override void Dispose(bool ADispose)
        {
            object templates = TemplatesValue;
            SysUtils.FreeAndNil(ref templates);
            TemplatesValue = templates as TemplateFiles;
            base.Dispose(ADispose);
        }

        /// <summary>
        /// A template can come from a file or from the OnBeforeProcess handler in Process, so the
        /// layout counts as able when it is enabled and either source is available. A disabled
        /// layout is never able.
        /// </summary>
        public override bool Able()
        {
            bool result = false;

            if (Enabled)
            {
                result = (SysUtils.FileExists(TemplatePathname())) || FOnBeforeProcess != null;
            }
            return result;
        }

        /// <summary>
        /// For HTML 4.0 components only, adjusts the component's HTML tag before the base
        /// processing runs. The CSS class from RenderCSSClass is added, and a second parameter is
        /// set to the component's rendered style followed by the value already stored under the
        /// parameter named in the indexer. A component whose context has no HTML tag is passed to
        /// the base unchanged.
        /// </summary>
        public override void ProcessControl(ContainerContext AContainerContext, BaseHTMLPageContext APageContext, IIWBaseHTMLComponent AControl)
        {
            if (BaseInterfaces.SupportsInterface(AControl.InterfaceInstance(), typeof(IIWHTML40Component).TypeHandle))
            {
                IIWHTML40Component component = HTML40Interfaces.HTML40ComponentInterface(AControl.InterfaceInstance());
                BaseHTMLComponentContext context = AContainerContext.get_ComponentContext(AControl.HTMLName) as BaseHTMLComponentContext;
                HTMLTag tag = context.HTMLTag;
                if (tag != null)
                {
                    tag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 277610793)), component.RenderCSSClass(null));
                    tag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 636171157)), component.RenderStyle(context) + tag.Params[string.Intern(StringDecryptor.DecryptString("", 238574295))]);
                }
            }
            base.ProcessControl(AContainerContext, APageContext, AControl);
        }

        /// <summary>
        /// Extends the base style with a constant suffix only when the control is itself an HTML
        /// 4.0 container.
        /// </summary>
        public override string RenderStyle(IIWBaseHTMLControl AControl)
        {
            IIWBaseHTMLComponent component = BaseHTMLInterfaces.BaseHTMLComponentInterface(AControl.InterfaceInstance());
            string result = base.RenderStyle(AControl);
            if (BaseInterfaces.SupportsInterface(component.InterfaceInstance(), typeof(IIWHTML40Container).TypeHandle))
            {
                result += string.Intern(StringDecryptor.DecryptString("", 1022300422));
            }
            return result;
        }

        /// <summary>
        /// Initialize is called with the session's browser first, because TemplatePathname chooses
        /// the file by Browser.
        /// </summary>
        public override void Process(RenderStream AStream, ContainerContext AContainerContext, BasePageContext APageContext)
        {
            TemplateProcessorHTML processor = this;
            IWApplication application = APageContext.WebApplication;
            processor.Initialize(application.Browser);
            TStream template;
            // File path: the opened file stream is offered to OnBeforeProcess by ref. Whatever
            // stream the variable holds after the handler returns is the one parsed and then freed
            // in the finally block.
            if (SysUtils.FileExists(TemplatePathname()))
            {
                template = new TFileStream(TemplatePathname(), (ushort)32);
                try
                {
                    if (FOnBeforeProcess != null)
                    {
                        get_OnBeforeProcess()(ref template);
                    }
                    ProcessStream(AStream, template, AContainerContext, APageContext);
                }
                finally
                {
                    object templateObject = template;
                    SysUtils.FreeAndNil(ref templateObject);
                    template = templateObject as TStream;
                }
            }
            else
            {
                // No template file: the handler is the only possible source. If it leaves the
                // stream null, nothing is parsed and only the after-process step can produce
                // output.
                template = null;
                if (FOnBeforeProcess != null)
                {
                    get_OnBeforeProcess()(ref template);
                }
                if (template != null)
                {
                    try
                    {
                        ProcessStream(AStream, template, AContainerContext, APageContext);
                    }
                    finally
                    {
                        object templateObject = template;
                        SysUtils.FreeAndNil(ref templateObject);
                        template = templateObject as TStream;
                    }
                }
            }
            // The after-process handler receives the render stream by ref. If it hands back a
            // different stream, the render stream is emptied and refilled from that stream, and
            // the replacement is freed afterwards. If it hands back the same stream, the output
            // stays as rendered.
            if (FOnAfterProcess != null)
            {
                TStream output = AStream;
                get_OnAfterProcess()(ref output);
                if (!object.Equals(output, AStream))
                {
                    try
                    {
                        AStream.Size = 0;
                        // In the Delphi stream model a count of 0 copies the whole source from its
                        // start.
                        AStream.CopyFrom(output, 0);
                    }
                    finally
                    {
                        output.Free();
                    }
                }
            }
        }

        /// <summary>
        /// Parses the template twice with TCopyParser. Pass one writes into a discarded buffer and
        /// only fills LProcessedControls, so the list already holds every control the template
        /// references by the time pass two reaches its form-closing tag and prunes the form tag.
        /// Pass two writes the real output to AStream.
        /// </summary>
        public void ProcessStream(RenderStream AStream, TStream ATemplateStream, ContainerContext AContainerContext, BasePageContext APageContext)
        {
            // PageRenderState is a value type, filled field by field here and passed by ref to the
            // static helpers so their changes, above all LHeaderHasBeenWritten, reach this loop.
            PageRenderState state = default(PageRenderState);
            state.APageContext = APageContext;
            state.AContainerContext = AContainerContext;
            BaseHTMLPageContext pageContext = state.APageContext as BaseHTMLPageContext;
            TMemoryStream buffer = new TMemoryStream();
            state.LProcessedControls = new TStringList();
            state.LHeaderHasBeenWritten = false;
            // Both values are read once: the container's HTML 4.0 form status and the
            // application's Terminated state at the start of rendering decide tag handling for the
            // whole template.
            bool isHTML40Form = BaseInterfaces.SupportsInterface(Container.InterfaceInstance(), typeof(IIWHTML40Form).TypeHandle);
            bool terminated = state.APageContext.WebApplication.Terminated;
            string tagName, tagParams, attrName, attrValue;
            int pos;
            TCopyParser parser;
            object parserObject;
            try
            {
                parser = new TCopyParser(ATemplateStream, buffer);
                try
                {
                    // A token of '\x00' marks the end of the template, so each branch must advance
                    // the parser or the loop does not progress.
                    while (parser.Token != '\x00')
                    {
                        switch (parser.Token)
                        {
                            case '<':
                                // The token after '<' decides the path: '#' with the matching
                                // TagType is a control marker, and anything else is an ordinary
                                // tag that is copied back into the output.
                                if ((parser.SkipToken(true) == '#') && (TagType == TemplateLayoutHTMLTagType.ttElrevia))
                                {
                                    ProcessIfToken(this, ref state, parser, '#', '>');
                                    continue;
                                }
                                tagName = parser.TokenString();
                                tagName = tagName + parser.SkipToToken('>');
                                // Pos is 1-based. If the separator is found at position 5, tagName
                                // keeps characters 1 to 4 and tagParams starts at character 6, so
                                // the character at the match is in neither part.
                                pos = Elrevia.Delphi.Units.System.Pos(string.Intern(StringDecryptor.DecryptString("", 1116504257)), tagName);
                                if (pos > 0)
                                {
                                    tagParams = tagName.Substring(pos);
                                    tagName = tagName.Substring(0, pos - 1);
                                    // A case-insensitive replacement in the tag's parameters that
                                    // puts the page's URLBase in front of a constant text.
                                    tagParams = SysUtils.StringReplace(tagParams, string.Intern(StringDecryptor.DecryptString("", 663276032)), pageContext.URLBase + string.Intern(StringDecryptor.DecryptString("", 1674015642)), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
                                }
                                else
                                {
                                    tagParams = "";
                                }
                                // The tag is re-emitted explicitly from its name and parameters,
                                // trimmed so that a tag without parameters leaves no trailing
                                // separator.
                                Utils.StreamWrite(buffer, string.Intern(StringDecryptor.DecryptString("", 1730895452)) + SysUtils.Trim(tagName + string.Intern(StringDecryptor.DecryptString("", 457118896)) + tagParams) + string.Intern(StringDecryptor.DecryptString("", 206102363)));
                                parser.SkipToken(true);
                                continue;
                            case '{':
                                // SkipTo(2) reads the next two characters; only the expected
                                // marker text combined with the matching TagType starts a control
                                // reference, and anything else is copied unchanged.
                                tagName = parser.SkipTo(2);
                                if (((tagName ?? "") != string.Intern(StringDecryptor.DecryptString("", 1417161779))) || (TagType != TemplateLayoutHTMLTagType.ttIntraWeb))
                                {
                                    SkipToRightBracket(parser);
                                }
                                else
                                {
                                    ProcessIfToken(this, ref state, parser, '%', '}');
                                }
                                continue;
                            default:
                                SkipToRightBracket(parser);
                                continue;
                        }
                    }
                }
                finally
                {
                    parserObject = parser;
                    SysUtils.FreeAndNil(ref parserObject);
                    parser = parserObject as TCopyParser;
                }
                // Rewinding requires a seekable template stream, including any stream supplied by
                // OnBeforeProcess.
                ATemplateStream.Position = 0;
                parser = new TCopyParser(ATemplateStream, AStream);
                try
                {
                    while (parser.Token != '\x00')
                    {
                        switch (parser.Token)
                        {
                            case '<':
                                if ((parser.SkipToken(true) == '#') && (TagType == TemplateLayoutHTMLTagType.ttElrevia))
                                {
                                    // In pass two a control marker is replaced by the control's
                                    // rendered HTML or by the OnUnknownTag result.
                                    Utils.StreamWrite(AStream, SkipOutputTemplateToken(this, ref state, parser, '#', '>'));
                                    continue;
                                }
                                tagName = parser.TokenString();
                                tagName = tagName + parser.SkipToToken('>');
                                pos = Elrevia.Delphi.Units.System.Pos(string.Intern(StringDecryptor.DecryptString("", 1620153004)), tagName);
                                if (pos > 0)
                                {
                                    tagParams = tagName.Substring(pos);
                                    tagName = tagName.Substring(0, pos - 1);
                                    tagParams = SysUtils.StringReplace(tagParams, string.Intern(StringDecryptor.DecryptString("", 236162234)), pageContext.URLBase + string.Intern(StringDecryptor.DecryptString("", 1378362272)), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
                                }
                                else
                                {
                                    tagParams = "";
                                }
                                // Tags matched by name in the branches below are not re-emitted as
                                // written; only the texts each branch writes take their place.
                                if (SysUtils.WideCompareText(tagName, string.Intern(StringDecryptor.DecryptString("", 1920790216))) == 0)
                                {
                                    // For a container that is not an HTML 4.0 form, this tag opens
                                    // the part of the template that is kept. Everything before it
                                    // was skipped without CopyTokenToOutput, and setting the flag
                                    // lets later tokens be copied.
                                    if (!isHTML40Form)
                                    {
                                        parser.SkipToken(false);
                                        CustomRegion region = this.Container.InterfaceInstance() as CustomRegion;
                                        if ((region != null) && !terminated && MasterFormTag)
                                        {
                                            Utils.StreamWrite(AStream, string.Intern(StringDecryptor.DecryptString("", 2039687023)));
                                        }
                                        state.LHeaderHasBeenWritten = true;
                                        continue;
                                    }
                                    // Splits the tag's parameters into name and value pairs using
                                    // constant separators, and moves each attribute onto the
                                    // page's body tag instead of emitting it from the template.
                                    while ((tagParams?.Length ?? 0) > 0)
                                    {
                                        attrName = SysUtils.Trim(SWStrings.Fetch(ref tagParams, string.Intern(StringDecryptor.DecryptString("", 183872737)), true, true));
                                        attrValue = attrName;
                                        attrName = SysUtils.Trim(SWStrings.Fetch(ref attrValue, string.Intern(StringDecryptor.DecryptString("", 1405956566)), true, true));
                                        // The value is stripped of one of two delimiter kinds. If
                                        // the closing delimiter is missing, the separator split
                                        // the attribute early, so the value text is joined back
                                        // onto tagParams and read from there up to the closing
                                        // delimiter.
                                        if (Elrevia.Delphi.Units.System.Pos(string.Intern(StringDecryptor.DecryptString("", 1219413983)), attrValue) > 0)
                                        {
                                            SWStrings.Fetch(ref attrValue, string.Intern(StringDecryptor.DecryptString("", 757996155)), true, true);
                                            if (Elrevia.Delphi.Units.System.Pos(string.Intern(StringDecryptor.DecryptString("", 447952252)), attrValue) != 0)
                                            {
                                                attrValue = SWStrings.Fetch(ref attrValue, string.Intern(StringDecryptor.DecryptString("", 786918879)), true, true);
                                            }
                                            else
                                            {
                                                tagParams = attrValue + tagParams;
                                                attrValue = SWStrings.Fetch(ref tagParams, string.Intern(StringDecryptor.DecryptString("", 1918485114)), true, true);
                                            }
                                        }
                                        else if (Elrevia.Delphi.Units.System.Pos(string.Intern(StringDecryptor.DecryptString("", 953838470)), attrValue) > 0)
                                        {
                                            SWStrings.Fetch(ref attrValue, string.Intern(StringDecryptor.DecryptString("", 1918488320)), true, true);
                                            if (Elrevia.Delphi.Units.System.Pos(string.Intern(StringDecryptor.DecryptString("", 1698372055)), attrValue) != 0)
                                            {
                                                attrValue = SWStrings.Fetch(ref attrValue, string.Intern(StringDecryptor.DecryptString("", 346359973)), true, true);
                                            }
                                            else
                                            {
                                                tagParams = attrValue + tagParams;
                                                attrValue = SWStrings.Fetch(ref tagParams, string.Intern(StringDecryptor.DecryptString("", 942342438)), true, true);
                                            }
                                        }
                                        // Attributes with an empty name are dropped. One name is
                                        // copied to the body tag only when the body tag has
                                        // nothing under the parameter checked. A second name is
                                        // added to the page's init procedure with a suffix, and a
                                        // third is appended to the existing body value. Any other
                                        // name overwrites the body parameter.
                                        if (!string.IsNullOrEmpty(attrName))
                                        {
                                            if (SysUtils.WideCompareText(attrName, string.Intern(StringDecryptor.DecryptString("", 1501663023))) == 0)
                                            {
                                                if (string.IsNullOrEmpty(pageContext.BodyTag.Params[string.Intern(StringDecryptor.DecryptString("", 2079897857))]))
                                                {
                                                    pageContext.BodyTag.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 1397165837)), attrValue);
                                                }
                                            }
                                            else if (SysUtils.WideCompareText(attrName, string.Intern(StringDecryptor.DecryptString("", 1057138867))) == 0)
                                            {
                                                (state.APageContext as PageContext40).AddToInitProc(attrValue + string.Intern(StringDecryptor.DecryptString("", 332451805)));
                                            }
                                            else if (SysUtils.WideCompareText(attrName, string.Intern(StringDecryptor.DecryptString("", 621846670))) == 0)
                                            {
                                                pageContext.BodyTag.Params[attrName] = pageContext.BodyTag.Params[attrName] + attrValue + string.Intern(StringDecryptor.DecryptString("", 1969568646));
                                            }
                                            else
                                            {
                                                pageContext.BodyTag.Params[attrName] = attrValue;
                                            }
                                        }
                                    }
                                    // The head section is written at most once per render, at the
                                    // first of the two tags that need it.
                                    if (!state.LHeaderHasBeenWritten)
                                    {
                                        WriteHTMLHead(this, ref state, AStream);
                                    }
                                    // The body tag is rendered open only, because the template
                                    // supplies the rest of the body and its close.
                                    pageContext.BodyTag.ClosingTag = CloseTag.cbFalse;
                                    pageContext.BodyTag.Render(AStream);
                                    parser.SkipToken(true);
                                    // The form-opening text is written only while the application
                                    // is not terminated, MasterFormTag is on and NoFormTag is off.
                                    if (!terminated && MasterFormTag && !NoFormTag)
                                    {
                                        Utils.StreamWrite(AStream, string.Intern(StringDecryptor.DecryptString("", 290214024)));
                                    }
                                    state.LHeaderHasBeenWritten = true;
                                    continue;
                                }
                                else if (SysUtils.WideCompareText(tagName, string.Intern(StringDecryptor.DecryptString("", 635298190))) == 0)
                                {
                                    // For a container that is not an HTML 4.0 form, this tag ends
                                    // the kept part. Clearing the flag makes the default branch
                                    // skip later tokens again.
                                    if (!isHTML40Form)
                                    {
                                        if ((this.Container.InterfaceInstance() is CustomRegion) && !terminated && MasterFormTag && !NoFormTag)
                                        {
                                            Utils.StreamWriteLn(AStream, string.Intern(StringDecryptor.DecryptString("", 101457817)));
                                        }
                                        parser.SkipToken(false);
                                        state.LHeaderHasBeenWritten = false;
                                        continue;
                                    }
                                    // The form tag is rendered only for a full update of a running
                                    // application.
                                    if (!terminated && ((state.APageContext as PageContext40).UpdateMode == FormUpdateMode.umAll))
                                    {
                                        if (MasterFormTag && !NoFormTag)
                                        {
                                            Utils.StreamWriteLn(AStream, string.Intern(StringDecryptor.DecryptString("", 1239310933)));
                                        }
                                        // Input controls that appear nowhere in the template have
                                        // their entry removed from the form tag. Duplicate names
                                        // in LProcessedControls, added once per pass, do not
                                        // matter, because only IndexOf is used.
                                        for (int index = 0; index <= state.AContainerContext.ComponentsCount - 1; index++)
                                        {
                                            if (BaseInterfaces.SupportsInterface(state.AContainerContext.get_ComponentsList(index), typeof(IIWInputControl).TypeHandle)
                                                && BaseInterfaces.SupportsInterface(state.AContainerContext.get_ComponentsList(index), typeof(IIWBaseComponent).TypeHandle))
                                            {
                                                tagName = BaseHTMLInterfaces.BaseHTMLComponentInterface(state.AContainerContext.get_ComponentsList(index)).HTMLName;
                                                if (state.LProcessedControls.IndexOf(tagName) == -1)
                                                {
                                                    DeleteMetaTagByContent(pageContext.FormTag, tagName);
                                                }
                                            }
                                        }
                                        pageContext.FormTag.Render(AStream);
                                    }
                                    // This constant text is written in every HTML 4.0 case,
                                    // whether or not the form tag was rendered.
                                    Utils.StreamWrite(AStream, string.Intern(StringDecryptor.DecryptString("", 1001867912)));
                                    parser.SkipToken(true);
                                    continue;
                                }
                                else if (SysUtils.WideCompareText(tagName, string.Intern(StringDecryptor.DecryptString("", 783660267))) == 0)
                                {
                                    // The template's own tag is dropped in favour of the generated
                                    // head section, which is written here if no earlier tag wrote
                                    // it.
                                    if (!isHTML40Form)
                                    {
                                        parser.SkipToken(false);
                                        continue;
                                    }
                                    if (!state.LHeaderHasBeenWritten)
                                    {
                                        WriteHTMLHead(this, ref state, AStream);
                                    }
                                    parser.SkipToken(true);
                                    continue;
                                }
                                else if (SysUtils.WideCompareText(tagName, string.Intern(StringDecryptor.DecryptString("", 2019882048))) == 0)
                                {
                                    if (!isHTML40Form)
                                    {
                                        continue;
                                    }
                                    // When the page sets a title, the template's title element up
                                    // to its closing tag is discarded and the page title is
                                    // written in its place. Otherwise a constant opening text is
                                    // written and the template's own title content follows.
                                    if ((pageContext.Title?.Length ?? 0) > 0)
                                    {
                                        SkipHTMLCloseTag(parser);
                                        Utils.StreamWriteLn(AStream, string.Intern(StringDecryptor.DecryptString("", 1531243087)) + pageContext.Title + string.Intern(StringDecryptor.DecryptString("", 380156263)));
                                        continue;
                                    }
                                    Utils.StreamWrite(AStream, string.Intern(StringDecryptor.DecryptString("", 433514693)));
                                    parser.SkipToken(true);
                                    continue;
                                }
                                // Outside an HTML 4.0 form, ordinary tags are dropped until a kept
                                // section has started.
                                if (!(isHTML40Form || state.LHeaderHasBeenWritten))
                                {
                                    parser.SkipToken(false);
                                    continue;
                                }
                                Utils.StreamWrite(AStream, string.Intern(StringDecryptor.DecryptString("", 275940965)) + SysUtils.Trim(tagName + string.Intern(StringDecryptor.DecryptString("", 2138010412)) + tagParams) + string.Intern(StringDecryptor.DecryptString("", 295549341)));
                                parser.SkipToken(true);
                                continue;
                            case '{':
                                tagName = parser.SkipTo(2);
                                if (((tagName ?? "") != string.Intern(StringDecryptor.DecryptString("", 1386390163))) || (TagType != TemplateLayoutHTMLTagType.ttIntraWeb))
                                {
                                    SkipToRightBracket(parser);
                                    continue;
                                }
                                // In pass two, a valid '{' marker is replaced by the rendered
                                // control output.
                                Utils.StreamWrite(AStream, SkipOutputTemplateToken(this, ref state, parser, '%', '}'));
                                continue;
                            default:
                                // Ordinary text is copied only inside a kept section or for HTML
                                // 4.0 forms; otherwise the parser advances without
                                // CopyTokenToOutput.
                                if (isHTML40Form || state.LHeaderHasBeenWritten)
                                {
                                    SkipToRightBracket(parser);
                                }
                                else
                                {
                                    parser.SkipToken(false);
                                }
                                continue;
                        }
                    }
                }
                finally
                {
                    parserObject = parser;
                    SysUtils.FreeAndNil(ref parserObject);
                    parser = parserObject as TCopyParser;
                }
            }
            finally
            {
                // The control list and the pass-one buffer are freed even when parsing throws.
                object processedControls = state.LProcessedControls;
                SysUtils.FreeAndNil(ref processedControls);
                state.LProcessedControls = processedControls as TStringList;
                object bufferObject = buffer;
                SysUtils.FreeAndNil(ref bufferObject);
                buffer = bufferObject as TMemoryStream;
            }
        }

        /// <summary>
        /// Builds the full template path under the server controller's TemplateDir. When no default
        /// template is set, a name is derived from the container name, and it is stored as
        /// Templates.Default if that file exists, so later calls reuse it. A browser-specific entry
        /// is chosen when one is set, and the default otherwise.
        /// </summary>
        public string TemplatePathname()
        {
            string result = null;
            if (string.IsNullOrEmpty(Templates.Default))
            {
                string defaultName;
                if (this.Container != null)
                {
                    // The derived name is the container name with a constant text removed and a
                    // constant suffix added; without a container it is empty.
                    defaultName = SysUtils.StringReplace(this.Container.ContainerName(), string.Intern(StringDecryptor.DecryptString("", 965263058)), "", default(TReplaceFlags));
                    defaultName += string.Intern(StringDecryptor.DecryptString("", 153242861));
                }
                else
                {
                    defaultName = "";
                }
                if (Global.GServerController != null)
                {
                    ServerControllerBase controller = Global.GServerController;
                    // The derived name is kept only when a matching file exists, so an unmatched
                    // name leaves Default empty and the derivation runs again on the next call.
                    if (SysUtils.FileExists(controller.TemplateDir + defaultName))
                    {
                        TemplatesValue.Default = defaultName;
                    }
                }
            }
            if ((this.Browser == Torrerix.Intraweb.Browser.brNetscape6) && !string.IsNullOrEmpty(Templates.Netscape6))
            {
                result = Templates.Netscape7;
            }
            else if ((this.Browser == Torrerix.Intraweb.Browser.brIE) && !string.IsNullOrEmpty(Templates.IE))
            {
                result = Templates.IE;
            }
            else if ((this.Browser == Torrerix.Intraweb.Browser.brOpera) && !string.IsNullOrEmpty(Templates.Opera))
            {
                result = Templates.Opera;
            }
            else if (!string.IsNullOrEmpty(Templates.Default))
            {
                result = Templates.Default;
            }
            // When no template name was chosen, result is still null and the concatenation yields
            // TemplateDir alone.
            ServerControllerBase serverController = Global.GServerController;
            return serverController.TemplateDir + result;
        }

        /// <summary>
        /// Pass-one handler for a control marker. It reads the marker name and records a valid
        /// component in LProcessedControls, registering it with RegisterTemplateControl, and writes
        /// nothing. It then checks and consumes the closing characters.
        /// </summary>
        private static void ProcessIfToken(TemplateProcessorHTML AProcessor, ref PageRenderState AState, TCopyParser AParser, char AOpenChar, char ACloseChar)
        {
            AParser.SkipToken(true);
            string name = AParser.TokenString();
            AParser.SkipToken(true);
            // A dotted name is read piece by piece: each segment after a '.' token is appended
            // with a constant separator, so the full path can be looked up as one component name.
            while (AParser.Token == '.')
            {
                AParser.SkipToken(true);
                name = name + string.Intern(StringDecryptor.DecryptString("", 1093922621)) + AParser.TokenString();
                AParser.SkipToken(true);
            }
            if (((name?.Length ?? 0) > 0) && AState.AContainerContext.IsValidComponent(name))
            {
                AState.LProcessedControls.Add(name);
                RegisterTemplateControl(ref AState, name);
            }
            // In the '{' syntax the opening character appears again before the closing one, so
            // both are checked. The '<#' syntax ends straight after the name with the closing
            // character.
            if (AProcessor.TagType != TemplateLayoutHTMLTagType.ttElrevia)
            {
                AParser.CheckToken(AOpenChar);
                AParser.SkipToken(true);
            }
            AParser.CheckToken(ACloseChar);
            AParser.SkipToken(true);
        }

        /// <summary>
        /// Pass-two handler for a control marker; it returns the text to write in its place. A
        /// valid component is rendered through its HTML tag into a temporary RenderStream. An
        /// unknown name goes to DoUnknownTag, and an empty name yields an empty string.
        /// </summary>
        private static string SkipOutputTemplateToken(TemplateProcessorHTML AProcessor, ref PageRenderState AState, TCopyParser AParser, char AOpenChar, char ACloseChar)
        {
            string result = "";
            AParser.SkipToken(true);
            string name = AParser.TokenString();
            AParser.SkipToken(true);
            while (AParser.Token == '.')
            {
                AParser.SkipToken(true);
                name = name + string.Intern(StringDecryptor.DecryptString("", 1515355625)) + AParser.TokenString();
                AParser.SkipToken(true);
            }
            if ((name?.Length ?? 0) > 0)
            {
                if (AState.AContainerContext.IsValidComponent(name))
                {
                    AState.LProcessedControls.Add(name);
                    // The component is recorded again in LProcessedControls and registered before
                    // it is rendered.
                    IIWBaseHTMLComponent component = BaseHTMLInterfaces.BaseHTMLComponentInterface(AState.AContainerContext.get_Components(name));
                    HTMLTag tag = (AState.AContainerContext.get_ComponentContext(name) as BaseHTMLComponentContext).HTMLTag;
                    RegisterTemplateControl(ref AState, name);
                    result = "";
                    // A component whose context has no HTML tag renders as an empty string.
                    if (tag != null)
                    {
                        // EAbort raised while building the tag is swallowed, and the marker then
                        // renders as an empty string; any other exception propagates.
                        try
                        {
                            RenderStream output = new RenderStream();
                            try
                            {
                                component.MakeHTMLTag(tag, output);
                                result = output.Extract();
                            }
                            finally
                            {
                                output.Free();
                            }
                        }
                        catch (EAbort)
                        {
                        }
                    }
                }
                else
                {
                    result = AProcessor.DoUnknownTag(name);
                }
            }
            // The closing characters are consumed the same way as in ProcessIfToken, so both
            // passes leave the parser at the same place.
            if (AProcessor.TagType != TemplateLayoutHTMLTagType.ttElrevia)
            {
                AParser.CheckToken(AOpenChar);
                AParser.SkipToken(true);
            }
            AParser.CheckToken(ACloseChar);
            AParser.SkipToken(true);
            return result;
        }

        /// <summary>
        /// Copies the current token unchanged to the parser's output and moves past it.
        /// </summary>
        private static void SkipToRightBracket(TCopyParser AParser)
        {
            AParser.CopyTokenToOutput();
            AParser.SkipToken(true);
        }

        /// <summary>
        /// Discards everything up to the next closing tag, which is checked to start with '/', and
        /// leaves the parser just after its '&gt;'.
        /// </summary>
        private static void SkipHTMLCloseTag(TCopyParser AParser)
        {
            AParser.SkipToToken('<');
            AParser.SkipToken(true);
            AParser.CheckToken('/');
            AParser.SkipToToken('>');
            AParser.SkipToken(true);
        }

        /// <summary>
        /// Sets the flag first, so whichever tag triggers the head section, it is written only once
        /// per render. The head is built from a constant opening, an optional charset meta line
        /// chosen by iif on the server's CharSet, the layout's HeadContent, the style tag when it
        /// has contents, and the script section.
        /// </summary>
        private static void WriteHTMLHead(TemplateProcessorHTML AProcessor, ref PageRenderState AState, RenderStream AStream)
        {
            AState.LHeaderHasBeenWritten = true;
            BasePageContext pageContext = AState.APageContext;
            PageContext40 pageContext40 = pageContext as PageContext40;
            string[] parts = new string[5];
            parts[0] = string.Intern(StringDecryptor.DecryptString("", 385407417));
            parts[1] = Utils.DebugEOL;
            ServerControllerBase serverController = Global.GServerController;
            string charSetMeta = string.Concat(new string[]
            {
                string.Intern(StringDecryptor.DecryptString("", 1252411717)),
                Global.GServerController.CharSet,
                string.Intern(StringDecryptor.DecryptString("", 465267726)),
                Utils.DebugEOL
            });
            // The charset line is always built, but iif decides from the server's CharSet value
            // whether it is used or replaced by an empty string.
            parts[2] = SWSystem.iif(serverController.CharSet, charSetMeta, "");
            parts[3] = AProcessor.HeadContent;
            parts[4] = Utils.DebugEOL;
            Utils.StreamWrite(AStream, string.Concat(parts));
            // The style tag is rendered only when it has at least one content item, so an empty
            // style block is never emitted.
            if (pageContext40.StyleTag.Contents.Count > 0)
            {
                pageContext40.StyleTag.Render(AStream);
            }
            Utils.StreamWrite(AStream, AProcessor.ScriptSection(AState.APageContext as PageContext40));
        }

        /// <summary>
        /// Removes and frees the first child tag of ATag whose parameter named by the constant
        /// matches AName, ignoring case. Children that are not HTMLTag instances are ignored, and
        /// nothing is removed when there is no match.
        /// </summary>
        private static void DeleteMetaTagByContent(HTMLTag ATag, string AName)
        {
            for (int index = 0; index <= ATag.Contents.Count - 1; index++)
            {
                if (ATag.Contents[index] is HTMLTag)
                {
                    HTMLTag child = (HTMLTag)ATag.Contents[index];
                    TagParamsStringList childParams = child.Params;
                    if (SysUtils.WideCompareText(childParams[string.Intern(StringDecryptor.DecryptString("", 686114223))], AName) == 0)
                    {
                        ATag.Contents.Delete(index);
                        child.Free();
                        // The loop stops after the first deletion, so the shifted indexes never
                        // matter. With three children and a match at index 1, only that child is
                        // deleted and the others are not examined further.
                        break;
                    }
                }
            }
        }

    }
}
