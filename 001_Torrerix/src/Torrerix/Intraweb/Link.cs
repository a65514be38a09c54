/*
 * Renders a link that posts back through the submit handler, or plain text when it cannot be
 * clicked. HookEvents wires onclick only while the control is enabled, and RenderHTML checks the
 * same enabled state plus HasOnClick to choose between an anchor tag and a temporary TextLabel.
 * Most properties re-expose LinkBase members with Browsable(true) so they show in the designer.
 * The nested factory creates instances for the class-reference machinery.
 */
namespace Torrerix.Intraweb {

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Torrerix.Intraweb.Units;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    [TUnitName("Torrerix.Intraweb.HTMLControls")]
    [ToolboxBitmap(typeof(Link), "Link.bmp")]
    [ToolboxItem(true)]
    public class Link : LinkBase {
        protected internal override void InitControl() {
            base.InitControl();

            // Links default to skipping submit validation and to rendering their size, which
            // RenderHTML checks when deciding whether to wrap the anchor in an aligned DIV.
            this.DoSubmitValidation = false;
            this.RenderSize = true;
        }

        protected internal override void HookEvents(PageContext40 AContext, ScriptEvents AScriptEvents) {
            base.HookEvents(AContext, AScriptEvents);

            // Disabled links hook no onclick at all. When enabled, SubmitHandler is evaluated as
            // an argument before iif chooses, so it is called even when there is no OnClick
            // handler and the empty string is used instead.
            if (this.Enabled) {
                AScriptEvents.HookEvent(string.Intern("onclick"), SWSystem.iif(this.HasOnClick(), this.SubmitHandler("", "", true), ""));
            }
        }

        public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext) {
            HTMLTag Result;
            object Accessor_0;
            HTMLTag HTMLTag_Var;
            object Accessor_1;
            TextLabel Lbl;
            object Accessor_4;

            // Only an enabled link with an OnClick handler renders as an anchor; every other case
            // falls to the label branch below.
            if (this.Enabled && this.HasOnClick()) {
                // Left alignment needs no wrapper, so only right or centre alignment with
                // RenderSize on builds a DIV with an align attribute and an inner anchor.
                // HTMLTag_Var then points at that inner tag while Result stays the DIV, and later
                // attributes go on HTMLTag_Var.
                if (this.RenderSize && this.Alignment != TAlignment.taLeftJustify) {
                    Result = new HTMLTag("DIV", null, default(BindingMode));
                    switch (this.Alignment) {
                        case TAlignment.taRightJustify:
                            Result.AddStringParam(string.Intern("align"), string.Intern("right"));
                            break;
                        case TAlignment.taCenter:
                            Result.AddStringParam(string.Intern("align"), string.Intern("center"));
                            break;
                    }
                    HTMLTag_Var = Result.Contents.AddTag(string.Intern("a"), false);
                } else {
                    Result = new HTMLTag("A", null, default(BindingMode));
                    HTMLTag_Var = Result;
                }
                try {

                    // Only Internet Explorer receives an id attribute set to HTMLName; Opera and
                    // all other browsers each receive their own attribute pair taken from
                    // StringDecryptor.
                    if (AContext.WebApplication.Browser == Browser.brIE) {
                        HTMLTag_Var.AddStringParam(string.Intern("id"), this.HTMLName);
                    } else if (AContext.WebApplication.Browser == Browser.brOpera) {
                        HTMLTag_Var.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 1109370348)), string.Intern(StringDecryptor.DecryptString("", 909069809)));
                    } else {
                        HTMLTag_Var.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 469173920)), string.Intern(StringDecryptor.DecryptString("", 1934541323)));
                    }

                    // The font style is written onto the anchor only in the DIV-wrapped case, the
                    // same condition that built the wrapper.
                    if (this.RenderSize && this.Alignment != TAlignment.taLeftJustify) {
                        HTMLTag_Var.AddStringParam(string.Intern("style"), this.WebFont.FontToStringStyle(AContext.WebApplication.Browser, null));
                    }

                    // In design mode the anchor gets href set to # so it still renders as a link.
                    if (this.IsDesignMode) {
                        HTMLTag_Var.AddStringParam(string.Intern("href"), string.Intern("#"));
                    }

                    // Without RawText the caption goes through TextToHTML before insertion; with
                    // RawText it is inserted exactly as given.
                    if (!this.FRawText) {
                        HTMLTag_Var.Contents.AddText(BaseHTMLControl.TextToHTML(Elrevia.Delphi.Units.System.dyy(this) as LinkMetaclass, this.Caption, true, false), false);
                    } else {
                        HTMLTag_Var.Contents.AddText(this.Caption, false);
                    }

                } catch (Exception Err) {
                    // Unwraps a non-Exception throwable, records it as LastException, frees
                    // HTMLTag_Var and rethrows, so no tag is returned on failure.
                    Accessor_0 = (Err is RuntimeWrappedException) ? ((RuntimeWrappedException)Err).WrappedException : Err;
                    Elrevia.Delphi.Units.System.LastException = Accessor_0;
                    Accessor_1 = HTMLTag_Var;
                    SysUtils.FreeAndNil(ref Accessor_1);
                    HTMLTag_Var = Accessor_1 as HTMLTag;
                    throw;
                }
            } else {

                // A disabled link, or one without an OnClick handler, is rendered by a throwaway
                // TextLabel that copies the name, raw-text flag, caption, alignment, font and size
                // from this control.
                Lbl = new TextLabel();
                try {

                    Lbl.Name = this.HTMLName;
                    Lbl.RawText = this.FRawText;
                    Lbl.Caption = this.Caption;
                    Lbl.Alignment = this.Alignment;
                    Lbl.WebFont.Assign(this.WebFont);

                    // AutoSize is turned off before the copied Width and Height are set, and
                    // Visible and RenderSize are forced on whatever this control's own values are.
                    Lbl.AutoSize = false;
                    Lbl.Width = this.Width;
                    Lbl.Height = this.Height;
                    ((BaseControl)Lbl).Visible = true;
                    Lbl.RenderSize = true;

                    Result = Lbl.RenderHTML(AContext);

                } finally {
                    // The label is freed in finally, whether or not its RenderHTML succeeded.
                    Accessor_4 = Lbl;
                    SysUtils.FreeAndNil(ref Accessor_4);
                    Lbl = Accessor_4 as TextLabel;
                }
            }

            return Result;
        }

        [Browsable(true)]
        public string Confirmation {
            get {
                string Result = base.Confirmation;

                return Result;
            }

            set {
                base.Confirmation = value;
            }
        }

        [Browsable(true)]
        public bool DoSubmitValidation {
            get {
                bool Result = base.DoSubmitValidation;

                return Result;
            }

            set {
                base.DoSubmitValidation = value;
            }
        }

        [Browsable(true)]
        public string FriendlyName {
            get {
                string Result = base.FriendlyName;

                return Result;
            }

            set {
                base.FriendlyName = value;
            }
        }

        /// <summary>
        /// Synchronized makes these accessors lock on the instance, so concurrent get, set, add and
        /// remove calls on OnClick run one at a time; each forwards to LinkBase.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new System.EventHandler get_OnClick() {
            System.EventHandler Result = base.get_OnClick();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(System.EventHandler Value) {
            base.set_OnClick(Value);
        }

        public new event System.EventHandler OnClick {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnClick += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnClick -= value;
            }
        }

        /// <summary>
        /// The cast to NETBaseControl reaches the base TabOrder instead of this property, which
        /// would otherwise call itself.
        /// </summary>
        [Browsable(true)]
        public int TabOrder {
            get {
                int Result = ((NETBaseControl)this).TabOrder;

                return Result;
            }

            set {
                ((NETBaseControl)this).TabOrder = value;
            }
        }

        [Browsable(true)]
        public bool RawText {
            get {
                bool Result = base.RawText;

                return Result;
            }

            set {
                base.RawText = value;
            }
        }

        [Browsable(true)]
        public string Text {
            get {
                string Result = base.Text;

                return Result;
            }

            set {
                base.Text = value;
            }
        }

        /// <summary>
        /// Runs HTMLControls' static initialisation before Link is first used.
        /// </summary>
        static Link() {
            RuntimeHelpers.RunClassConstructor(typeof (HTMLControls).TypeHandle);
        }

        public Link() : base() {
        }

        public Link(TPlatformComponent AOwner) : base(AOwner) {
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class LinkMetaclass : LinkBase.LinkControlFactory {
            public static LinkMetaclass Instance = new LinkMetaclass();

            public LinkMetaclass() : base() {
                this.FInstanceTypeHandle = typeof (Torrerix.Intraweb.Link).TypeHandle;
                this.FClassParent = LinkBase.LinkControlFactory.Instance;
            }

            static LinkMetaclass() {
                RuntimeHelpers.RunClassConstructor(typeof (Torrerix.Intraweb.Link).TypeHandle);
            }

            public override System.Object CreateInstance() {
                System.Object Result = new Torrerix.Intraweb.Link();
                return Result;
            }

            public override System.Object CreateInstance(TPlatformComponent AOwner) {
                System.Object Result = new Torrerix.Intraweb.Link(AOwner);
                return Result;
            }
        }
    }
}
