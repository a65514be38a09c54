/*
 * Models markup as a tree of elements. MarkupLanguageElement holds a parent link and busy and
 * destroying flags, and MarkupLanguageTag adds a tag name, a parameter list, child Contents,
 * script-event text and a closing-tag mode. Rendering an element first climbs through parents that
 * are not busy, and the topmost one's RenderElement writes its opening tag with parameters,
 * renders each child and writes the closing tag. The IsBusy flag set during RenderElement is what
 * lets children render themselves instead of climbing again. Nested class-reference types act as
 * factories chained through FClassParent.
 */
namespace Torrerix.Intraweb
{
    using Elrevia.Delphi;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl;

    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.MarkupLanguageTagUnit")]
    public class MarkupLanguageTag : Torrerix.Intraweb.MarkupLanguageElement
    {
        static MarkupLanguageTag()
        {
            // Forces the class constructor of MarkupLanguageTagUnit to run before this type is
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.MarkupLanguageTagUnit).TypeHandle);
        }
        #region MarkupLanguageTagClass

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MarkupLanguageTagClass : Torrerix.Intraweb.MarkupLanguageElement.MarkupLanguageElementClass
        {
            static MarkupLanguageTagClass()
            {
                // ClassInstance3 is created before the MarkupLanguageTag class constructor is run,
                // so the factory exists once the tag type's static setup starts.
                ClassInstance3 = new MarkupLanguageTagClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MarkupLanguageTag).TypeHandle);
            }

            public MarkupLanguageTagClass()
            {
                this.FInstanceTypeHandle = typeof(Torrerix.Intraweb.MarkupLanguageTag).TypeHandle;
                // The parent in the class-reference chain is the element factory's shared
                // ClassInstance.
                this.FClassParent = Torrerix.Intraweb.MarkupLanguageElement.MarkupLanguageElementClass.ClassInstance;
            }

            public static MarkupLanguageTag.MarkupLanguageTagClass ClassInstance3; 
 
            /// <summary>
            /// Uses the parent-only constructor, so no name is assigned and the closing mode keeps
            /// the enum's default value.
            /// </summary>
            public override object CreateInstance(Torrerix.Intraweb.MarkupLanguageElement AParentTag)
            {
                {
                    object result = new MarkupLanguageTag(AParentTag);
                    return result;
                }
            }

            /// <summary>
            /// Builds the tag through the CreateTag constructor, so the result starts with closing
            /// mode cbTrue and a name set through SetTag.
            /// </summary>
            public virtual object CreateTagInstance([Elrevia.Delphi.TIdentifier("ATag")][System.Runtime.InteropServices.In] AnsiString ATag, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(null)] MarkupLanguageElement AParentElement, [Elrevia.Delphi.TAlias(typeof(Torrerix.Intraweb.BindingMode), "AOptions")][System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(default(BindingMode))] BindingMode AOptions)
            {
                {
                    object result = new MarkupLanguageTag(ATag, AParentElement, AOptions);
                    return result;
                }
            }
        }
        #endregion

        /// <summary>
        /// Child elements; created in the constructor through ContentsClass and freed in Dispose.
        /// </summary>
        protected internal MarkupLanguageTagCollection FContents; // FContents

        /// <summary>
        /// Parameter strings appended in order to the opening tag; SetParams changes its content
        /// but never replaces this instance.
        /// </summary>
        protected internal TagParamsStringList FParams; // FParams

        /// <summary>
        /// This tag's own script text; reading ScriptEvents returns it after the text of every
        /// child tag.
        /// </summary>
        protected internal string FScriptEvents; // FScriptEvents

        protected internal AnsiString FTag; // FTag

        protected internal bool FIsPreformated; // FIsPreformated

        /// <summary>
        /// Decides termination in RenderElement: cbSimpleClose changes the ending of the opening
        /// tag, and a closing tag is written when the mode is cbTrue, or when it is the enum's
        /// default value and the eah test on the tag name is nonzero.
        /// </summary>
        protected internal CloseTag FClosingTag; // FClosingTag

        protected internal void SetParams([Elrevia.Delphi.TAlias(typeof(Torrerix.Intraweb.TagParamsStringList), "AValue")][System.Runtime.InteropServices.In] TagParamsStringList AValue)
        {
            {
                // Calls Assign on the existing list, so the list passed in is not stored and
                // FParams stays owned by this tag.
                this.FParams.Assign(AValue);
            }
        }

        /// <summary>
        /// Walks Contents in order, appending the ScriptEvents of each MarkupLanguageTag child,
        /// which recurses into that child's own children, and adds this tag's FScriptEvents last;
        /// children with "a" and "b" and own text "c" give "abc", and non-tag children add nothing.
        /// </summary>
        protected internal string GetScriptEvents()
        {
            {
                int i;

                string result = "";
                for (i = 0; i < this.Contents.Count; i++)
                {
                    if (this.Contents[i] is MarkupLanguageTag)
                    {
                        result += (this.Contents[i] as MarkupLanguageTag).ScriptEvents;
                    }
                }
                result += this.FScriptEvents;
                return result;
            }
        }

        /// <summary>
        /// The incoming name goes through ebj, is lowercased and goes back through ebi before being
        /// stored, so both the opening and closing tags later use the lowercased text; when the eah
        /// check on the text is zero, an empty string is passed to ebi instead.
        /// </summary>
        protected internal virtual void SetTag([Elrevia.Delphi.TAlias(typeof(Elrevia.Delphi.AnsiString), "Value")][System.Runtime.InteropServices.In] AnsiString Value)
        {
            {
                string s = Elrevia.Delphi.Units.System.ebj(Value.Data);
                string s0;
                if (Elrevia.Delphi.Units.System.eah(s, null) != 0)
                {
                    s0 = s.ToLower();
                }
                else
                {
                    s0 = "";
                }
                this.FTag.Data = Elrevia.Delphi.Units.System.ebi(s0);
            }
        }

        /// <summary>
        /// The parent-only constructor runs first, so Params and Contents already exist; then the
        /// closing mode becomes cbTrue and the name goes through the Tag setter, that is SetTag.
        /// </summary>
        [Elrevia.Delphi.TIdentifier("CreateTag")]
        public MarkupLanguageTag([Elrevia.Delphi.TAlias(typeof(Elrevia.Delphi.AnsiString), "ATag")][System.Runtime.InteropServices.In] AnsiString ATag, [Elrevia.Delphi.TAlias(typeof(Torrerix.Intraweb.MarkupLanguageElement), "AParentElement")][System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(null)] MarkupLanguageElement AParentElement, [Elrevia.Delphi.TAlias(typeof(Torrerix.Intraweb.BindingMode), "AOptions")][System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(default(BindingMode))] BindingMode AOptions)
            : this(AParentElement)
        {
            this.FClosingTag = CloseTag.cbTrue; 
            {
                this.Tag = ATag;
            }
        }

        protected internal override void RenderElement(RenderStream ABuffer, [Elrevia.Delphi.TAlias(typeof(int), "AIndent")][System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(0)] int AIndent)
        {
            {
                int i;
                int n;
                bool ANewLineAdded;
                int AIndex;
                string Space;
                string s;
                string open_tag = "";
                // IsBusy stays true for the whole render, so each child's Render sees this tag as
                // busy and calls its own RenderElement instead of climbing back up; the finally
                // block clears it even when a child throws.
                this.IsBusy = true;
                try
                {
                    string tag_name = Elrevia.Delphi.Units.System.ebj(this.Tag.Data);
                    // An opening tag is built only when the eah test on the tag name is nonzero;
                    // otherwise open_tag stays empty and only the children are written.
                    if (Elrevia.Delphi.Units.System.eah(tag_name, "") != 0)
                    {
                        open_tag = "<" + tag_name;
                        // Each parameter string is appended after a fixed separator string, in
                        // Params order.
                        for (i = 0; i < this.Params.Count; i++)
                        {
                            s = this.Params.get_Strings(i);
                            n = Elrevia.Delphi.Units.System.Pos(Elrevia.Delphi.StringDecryptor.DecryptString("", 10241239), s);
                            // When Pos gives a position n above zero, s is rebuilt from eat(s, 1,
                            // n), a fixed string, eat(s, n + 1, int.MaxValue) and a second fixed
                            // string before it is appended.
                            if (n > 0)
                            {
                                s = Elrevia.Delphi.Units.System.eat(s, 1, n) + Elrevia.Delphi.StringDecryptor.DecryptString("", 410406443) + Elrevia.Delphi.Units.System.eat(s, n + 1, int.MaxValue) + Elrevia.Delphi.StringDecryptor.DecryptString("", 671769100);
                            }
                            open_tag = open_tag + Elrevia.Delphi.StringDecryptor.DecryptString("", 1578399851) + s;
                        }
                        // cbSimpleClose selects a different ending for the opening tag than every
                        // other closing mode.
                        if (this.FClosingTag == CloseTag.cbSimpleClose)
                        {
                            open_tag = open_tag + Elrevia.Delphi.StringDecryptor.DecryptString("", 535399189);
                        }
                        else
                        {
                            open_tag = open_tag + Elrevia.Delphi.StringDecryptor.DecryptString("", 610047016);
                        }
                    }
                    // Records whether any child line break was written, which decides whether the
                    // closing part starts on a new indented line.
                    ANewLineAdded = false; 
                    // The opening part is written before the children, and open_tag is then reused
                    // to collect the closing part.
                    ABuffer.Write(open_tag);
                    open_tag = "";
                    try
                    {
                        for (i = 0; i < this.Contents.Count; i++)
                        {
                            // Text and binary children are written inline through RenderElement
                            // with indent 0, with no line break or spaces added before them.
                            if (this.Contents[i] is TextElement || this.Contents[i] is BinaryElement)
                            {
                                this.Contents[i].RenderElement(ABuffer, 0);
                            }
                            else
                            {
                                // AIndex is 1 when AIndent is -1 or the eah test on the tag name
                                // is zero, and 0 otherwise; it chooses whether SWSystem.iif is
                                // offered AIndent or AIndent + 1 for the child level n.
                                if (AIndent == -1 || Elrevia.Delphi.Units.System.eah(Elrevia.Delphi.Units.System.ebj(this.Tag.Data), "") == 0)
                                {
                                    AIndex = 1;
                                }
                                else
                                {
                                    AIndex = 0;
                                }
                                n = Torrerix.Intraweb.Units.SWSystem.iif(AIndex != 0, AIndent, AIndent + 1);
                                // Unless preformatted, each non-text child is preceded by a fixed
                                // string and n * 2 spaces from StringOfChar, so n = 1 gives two
                                // spaces, and ANewLineAdded is set.
                                if (!this.IsPreformated)
                                {
                                    ANewLineAdded = true; 
                                    Space = Elrevia.Delphi.Units.System.StringOfChar(' ', n * 2);
                                    ABuffer.Write(Elrevia.Delphi.StringDecryptor.DecryptString("", 290839070) + Space);
                                }
                                // Render is called rather than RenderElement: since this tag is
                                // busy, the child renders itself through RenderElement with indent
                                // 0, so nested tags always receive AIndent 0.
                                this.Contents[i].Render(ABuffer);
                            }
                        }
                    }
                    catch (System.Exception E)
                    {
                        // Non-CLS exceptions arrive wrapped in RuntimeWrappedException, and the
                        // wrapped object is what is stored in LastException; the new exception
                        // carries a fixed message plus the tag name, and the closing part is never
                        // written.
                        Elrevia.Delphi.Units.System.LastException = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                        throw new System.Exception(Elrevia.Delphi.StringDecryptor.DecryptString("", 802932892) + Elrevia.Delphi.Units.System.ebj(this.Tag.Data));
                    }
                    // The closing part starts with a fixed string and AIndent * 2 spaces only if a
                    // child line break was written and the tag is not preformatted; with AIndent 0
                    // no spaces follow.
                    if (ANewLineAdded && !this.IsPreformated)
                    {
                        open_tag = open_tag + Elrevia.Delphi.StringDecryptor.DecryptString("", 24807587) + Elrevia.Delphi.Units.System.StringOfChar(' ', AIndent * 2);
                    }
                    if ((this.FClosingTag == default(CloseTag) && Elrevia.Delphi.Units.System.eah(Elrevia.Delphi.Units.System.ebj(this.Tag.Data), "") != 0) || this.FClosingTag == CloseTag.cbTrue)
                    {
                        open_tag = open_tag + Elrevia.Delphi.StringDecryptor.DecryptString("", 205794996) + Elrevia.Delphi.Units.System.ebj(this.Tag.Data) + Elrevia.Delphi.StringDecryptor.DecryptString("", 606057596);
                    }
                }
                finally
                {
                    {
                        this.IsBusy = false;
                    }
                }
                // Written only after IsBusy has been cleared; when no closing part applies,
                // open_tag is empty here.
                ABuffer.Write(open_tag);
            }
        }

        /// <summary>
        /// Virtual factory the constructor uses to create Contents; because it is called during
        /// construction, a subclass override runs before that subclass's own constructor body.
        /// </summary>
        [return: Elrevia.Delphi.TAliasType(typeof(Torrerix.Intraweb.MarkupLanguageTagCollection.CollectionFactory))]
        protected internal virtual MarkupLanguageTagCollection.CollectionFactory ContentsClass()
        {
            MarkupLanguageTagCollection.CollectionFactory Result = MarkupLanguageTagCollection.CollectionFactory.Instance;
            return Result;
        }

        protected internal CloseTag ClosingTag
        {
            get
            {
                {
                    CloseTag result = this.FClosingTag;
                    return result;
                }
            }

            set
            {
                this.FClosingTag = value;
            }
        }

        public void Add([Elrevia.Delphi.TAlias(typeof(string), "ATagName")][System.Runtime.InteropServices.In] string ATagName)
        {
            {
                // Null or empty strings are ignored; anything else is appended unchanged through
                // the TStringList base.
                if ((ATagName != null ? ATagName.Length : 0) > 0)
                {
                    ((Elrevia.Vcl.TStringList)this.Params).Add(ATagName);
                }
            }
        }

        public void AddStringParam([Elrevia.Delphi.TAlias(typeof(string), "ATagName")][System.Runtime.InteropServices.In] string ATagName, [Elrevia.Delphi.TAlias(typeof(string), "ATagValue")][System.Runtime.InteropServices.In] string ATagValue)
        {
            {
                // Only the value is checked: a null or empty value adds nothing and leaves any
                // existing entry for the name untouched.
                if ((ATagValue != null ? ATagValue.Length : 0) > 0)
                {
                    this.Params[ATagName] = ATagValue;
                }
            }
        }

        public void AddIntegerParam([Elrevia.Delphi.TAlias(typeof(string), "ATagName")][System.Runtime.InteropServices.In] string ATagName, [Elrevia.Delphi.TAlias(typeof(int), "ATagValue")][System.Runtime.InteropServices.In] int ATagValue)
        {
            {
                // Convert.ToString never yields an empty string for an int, for example 0 gives
                // "0" and -5 gives "-5", so the value check in AddStringParam always passes.
                int p0 = ATagValue;
                string s = System.Convert.ToString(p0);
                this.AddStringParam(ATagName, s);
            }
        }

        public void AddBoolParam([Elrevia.Delphi.TAlias(typeof(string), "ATagName")][System.Runtime.InteropServices.In] string ATagName, [Elrevia.Delphi.TAlias(typeof(bool), "ATagValue")][System.Runtime.InteropServices.In] bool ATagValue)
        {
            {
                // One of two fixed strings is passed through SWSystem.iif depending on ATagValue,
                // and AddStringParam's empty-value check still applies to the result.
                this.AddStringParam(ATagName, Torrerix.Intraweb.Units.SWSystem.iif(ATagValue, Elrevia.Delphi.StringDecryptor.DecryptString("", 682587389), Elrevia.Delphi.StringDecryptor.DecryptString("", 220796944)));
            }
        }

        public void AddColor([Elrevia.Delphi.TAlias(typeof(string), "ATagName")][System.Runtime.InteropServices.In] string ATagName, [Elrevia.Delphi.TAlias(typeof(System.Drawing.Color), "ATagValue")][System.Runtime.InteropServices.In] System.Drawing.Color ATagValue)
        {
            {
                // A color whose toTColor value equals 536870911 adds no parameter; any other color
                // is stored as the text from ColorToRGBString.
                if (Torrerix.Intraweb.Units.ColorUnit.toTColor(ATagValue) != (Elrevia.Vcl.TColor)536870911)
                {
                    this.AddStringParam(ATagName, Torrerix.Intraweb.Units.ColorUnit.ColorToRGBString(ATagValue));
                }
            }
        }

        public void AddParmsList([Elrevia.Delphi.TAlias(typeof(Elrevia.Vcl.TStringList), "ATags")] Elrevia.Vcl.TStringList ATags)
        {
            {
                int i;
                string sTags;
                // ATags must not be null, since Count is read first; null or empty entries are
                // skipped, and the rest are trimmed before being appended, so "  a=1 " is stored
                // as "a=1" and an entry of only spaces is stored as an empty string.
                for (i = 0; i < ATags.Count; i++)
                {
                    int Length = 0;
                    sTags = ATags.get_Strings(i);
                    if (sTags != null)
                    {
                        Length = sTags.Length;
                    }
                    if (Length > 0)
                    {
                        ((Elrevia.Vcl.TStringList)this.Params).Add(Elrevia.Vcl.Units.SysUtils.Trim(ATags.get_Strings(i)));
                    }
                }
            }
        }

        public override void Assign([Elrevia.Delphi.TAlias(typeof(System.MarshalByRefObject), "ASource")][System.Runtime.InteropServices.In] System.MarshalByRefObject ASource)
        {
            // Only a source tag that is not busy is copied; a busy source leaves this tag
            // unchanged, which stops a copy that recurses back to the same source from copying it
            // again.
            if (ASource is MarkupLanguageTag)
            {
                {
                    MarkupLanguageTag O = (MarkupLanguageTag)ASource;
                    if (!O.IsBusy)
                    {
                        try
                        {
                            // The source stays marked busy for the whole copy and is always
                            // cleared in finally, even when a step throws.
                            O.IsBusy = true;
                            this.FParams.Assign(O.Params);
                            this.FContents.Assign(O.Contents); 
                            this.Tag = O.Tag;
                            this.IsPreformated = O.IsPreformated;
                            this.FClosingTag = O.FClosingTag; 
                            this.FScriptEvents = O.FScriptEvents; 
                            // base.Assign runs after the tag's own fields are copied and replaces
                            // parentElement with a new copy of the source's parent chain, or with
                            // null.
                            base.Assign(ASource);
                            // The copy then joins the Contents of that new parent copy, so the
                            // copied parent lists this tag among its children.
                            if (this.parentElement != null)
                            {
                                (this.parentElement as MarkupLanguageTag).Contents.Add(this);
                            }
                        }
                        finally
                        {
                            O.IsBusy = false;
                        }
                    }
                }
            }
            else
            {
                // Other sources go to the element base, which hands sources that are not elements
                // to TPersistentHelper.Assign.
                base.Assign(ASource);
            }
        }

        public MarkupLanguageTag([Elrevia.Delphi.TAlias(typeof(Torrerix.Intraweb.MarkupLanguageElement), "AParentTag")] MarkupLanguageElement AParentTag)
            : base(AParentTag)
        {
            this.FParams = new TagParamsStringList();
            // The collection factory receives this tag and its class reference cast to
            // MarkupLanguageTagClass; the cast yields null when the class reference is of another
            // type.
            this.FContents = this.ContentsClass().CreateInstance(this, this.ClassType() as MarkupLanguageTag.MarkupLanguageTagClass) as MarkupLanguageTagCollection;
            this.FIsPreformated = false;
        }

        public override void Dispose()
        {
            // Disposed_ makes repeated calls do nothing; FreeAndNil leaves both fields null, so
            // Params and Contents return null afterwards, and base.Dispose then handles the parent
            // link.
            if (!this.Disposed_)
            {
                object AParams = this.FParams;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref AParams);
                this.FParams = AParams as TagParamsStringList;
                object AContents = this.FContents;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref AContents);
                this.FContents = AContents as MarkupLanguageTagCollection;
                base.Dispose();
                this.Disposed_ = true; 
            }
        }


        [System.ComponentModel.Browsable(false)]
        public TagParamsStringList Params
        {
            get
            {
                {
                    TagParamsStringList result = this.FParams;
                    return result;
                }
            }

            [param: Elrevia.Delphi.TAlias(typeof(Torrerix.Intraweb.TagParamsStringList), "value")]
            [param: System.Runtime.InteropServices.In]
            set
            {
                this.SetParams(value);
            }
        }


        [System.ComponentModel.Browsable(false)]
        public AnsiString Tag
        {
            get
            {
                {
                    AnsiString result = this.FTag;
                    return result;
                }
            }

            [param: Elrevia.Delphi.TAlias(typeof(Elrevia.Delphi.AnsiString), "value")]
            [param: System.Runtime.InteropServices.In]
            set
            {
                this.SetTag(value);
            }
        }


        [System.ComponentModel.Browsable(false)]
        public MarkupLanguageTagCollection Contents
        {
            get
            {
                {
                    MarkupLanguageTagCollection result = this.FContents;
                    return result;
                }
            }
        }


        [System.ComponentModel.Browsable(false)]
        public string ScriptEvents
        {
            get
            {
                {
                    string result = this.GetScriptEvents();
                    return result;
                }
            }

            // Setting replaces only this tag's own text; reading also prepends the text of child
            // tags.
            set
            {
                this.FScriptEvents = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsPreformated
        {
            get
            {
                {
                    bool result = this.FIsPreformated;
                    return result;
                }
            }

            set
            {
                this.FIsPreformated = value;
            }
        }
    }

    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.MarkupLanguageTagUnit")]
    public abstract class MarkupLanguageElement : System.MarshalByRefObject, System.IDisposable, Elrevia.Vcl.IDesignPersistent
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MarkupLanguageElementClass : Elrevia.Delphi.ClassReference
        {
            static MarkupLanguageElementClass()
            {
                ClassInstance = new MarkupLanguageElementClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MarkupLanguageElement).TypeHandle);
            }

            public MarkupLanguageElementClass()
            {
                this.FInstanceTypeHandle = typeof(Torrerix.Intraweb.MarkupLanguageElement).TypeHandle;
            }

            public static MarkupLanguageElement.MarkupLanguageElementClass ClassInstance; 
 
            /// <summary>
            /// Overridden by MarkupLanguageTagClass; this version passes the parent as the single
            /// constructor argument to Activator.CreateInstance for the MarkupLanguageElement type.
            /// </summary>
            public virtual object CreateInstance([Elrevia.Delphi.TAlias(typeof(Torrerix.Intraweb.MarkupLanguageElement), "AParentTag")] MarkupLanguageElement AParentTag)
            {
                {
                    object result = System.Activator.CreateInstance(typeof(MarkupLanguageElement), new object[] { AParentTag });
                    return result;
                }
            }
        }

        static MarkupLanguageElement()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.MarkupLanguageTagUnit).TypeHandle);
        }

        /// <summary>
        /// Set by the constructor, Assign and SetParentElement; Render climbs through it and
        /// Dispose frees it.
        /// </summary>
        internal MarkupLanguageElement parentElement; // Parent

        /// <summary>
        /// Becomes true once Dispose starts; the Destroying property reports it.
        /// </summary>
        internal bool IsDestroying; // FDestroying

        /// <summary>
        /// True while this element renders or climbs to its parent; a child whose parent is busy
        /// renders itself instead of calling the parent's Render, and tag Assign uses it on the
        /// source as a copy guard.
        /// </summary>
        internal bool IsBusy; // FRendering

        /// <summary>
        /// Guards Dispose against running twice; MarkupLanguageTag.Dispose checks it as well.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Writes only this element's own markup to ABuffer; Render decides whether it is called
        /// directly or reached from an ancestor.
        /// </summary>
        protected internal abstract void RenderElement(RenderStream ABuffer, [Elrevia.Delphi.TAlias(typeof(int), "AIndent")][System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(0)] int AIndent);

        protected internal virtual void SetParentElement([Elrevia.Delphi.TAlias(typeof(Torrerix.Intraweb.MarkupLanguageElement), "Value")][System.Runtime.InteropServices.In] MarkupLanguageElement Value)
        {
            {
                this.parentElement = Value;
            }
        }

        public MarkupLanguageElement([Elrevia.Delphi.TAlias(typeof(Torrerix.Intraweb.MarkupLanguageElement), "AParentTag")] MarkupLanguageElement AParentTag)
            : base()
        {
            TPersistentHelper.Create(this);
            this.IsDestroying = false;
            this.parentElement = null;
            this.IsBusy = false;
            {
                // The field is first cleared and then set to AParentTag, which is null for a root
                // element.
                this.parentElement = AParentTag;
            }
        }

        public virtual void Assign([Elrevia.Delphi.TAlias(typeof(System.MarshalByRefObject), "ASource")][System.Runtime.InteropServices.In] System.MarshalByRefObject ASource)
        {
            if (ASource is MarkupLanguageElement)
            {
                // The source's parent is not shared: its class reference creates a new instance
                // with no parent, and the source parent is assigned into it, which repeats up the
                // chain so every ancestor is copied; the new parent is set through ParentElement,
                // that is the virtual SetParentElement.
                if (((MarkupLanguageElement)ASource).parentElement != null)
                {
                    this.ParentElement =
                      (((MarkupLanguageElement)ASource).parentElement.ClassType() as Torrerix.Intraweb.MarkupLanguageElement.MarkupLanguageElementClass).CreateInstance(null) as
                      MarkupLanguageElement;
                    this.parentElement.Assign(((MarkupLanguageElement)ASource).parentElement);
                }
                else
                {
                    // A source without a parent leaves this element without one too, dropping any
                    // previous parent.
                    this.parentElement = null;
                }
            }
            else
            {
                TPersistentHelper.Assign(this, ASource);
            }
        }

        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                // IsDestroying is set before the parent is touched, and disposing an element also
                // calls Free on its parent.
                if (!this.IsDestroying)
                {
                    this.IsDestroying = true;
                    if (this.parentElement != null)
                    {
                        this.parentElement.Free();
                    }
                }
                this.Disposed_ = true; 
            }
        }

 
        public void Render([Elrevia.Delphi.TAlias(typeof(Torrerix.Intraweb.RenderStream), "ABuffer")][System.Runtime.InteropServices.In] RenderStream ABuffer)
        {
            // With a parent that is not busy, this element marks itself busy and renders the
            // parent instead, so output starts from the topmost such ancestor, and if this element
            // is in the parent's Contents the parent's RenderElement renders it in place; without
            // a parent, or once the parent is busy, it renders itself with indent 0.
            if ((object)(this.parentElement) != null)
            {
                if (!this.parentElement.IsBusy)
                {
                    this.IsBusy = true;
                    try
                    {
                        this.parentElement.Render(ABuffer);
                    }
                    finally
                    {
                        this.IsBusy = false;
                    }
                }
                else
                {
                    this.RenderElement(ABuffer,  0);
                }
            }
            else
            {
                this.RenderElement(ABuffer,  0);
            }
        }

        public string Render()
        {
            {
                // The stream is freed in finally even if rendering throws; because Render climbs
                // through parents that are not busy, the returned text can cover an ancestor's
                // whole subtree, not only this element.
                RenderStream c = new RenderStream();
                try
                {
                    this.Render(c);
                    return c.Extract();
                }
                finally
                {
                    c.Free();
                }
            }
        }


        [System.ComponentModel.Browsable(false)]
        public bool Destroying
        {
            get
            {
                {
                    bool result = this.IsDestroying;
                    return result;
                }
            }
        }


        [System.ComponentModel.Browsable(false)]
        public MarkupLanguageElement ParentElement
        {
            get
            {
                {
                    MarkupLanguageElement result = this.parentElement;
                    return result;
                }
            }

            [param: Elrevia.Delphi.TAlias(typeof(Torrerix.Intraweb.MarkupLanguageElement), "value")]
            [param: System.Runtime.InteropServices.In]
            set
            {
                this.SetParentElement(value);
            }
        }


        protected internal virtual void AssignTo([Elrevia.Delphi.TAlias(typeof(System.MarshalByRefObject), "Dest")][System.Runtime.InteropServices.In] System.MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        /// <summary>
        /// Explicit interface members route to the protected virtual methods, so subclass overrides
        /// take effect when called through IDesignPersistent.
        /// </summary>
        void Elrevia.Vcl.IDesignPersistent.AssignTo(System.MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void Elrevia.Vcl.IDesignPersistent.DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual System.MarshalByRefObject GetOwner()
        {
            return (System.MarshalByRefObject)TPersistentHelper.GetOwner(this);
        }

        System.MarshalByRefObject Elrevia.Vcl.IDesignPersistent.GetOwner()
        {
            return this.GetOwner();
        }

        public virtual string GetNamePath()
        {
            return (string)TPersistentHelper.GetNamePath(this);
        }

        public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner()
        {
            return (Elrevia.Vcl.IDesignerNotify)TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Delegates to TObjectHelper; the static class-reference helpers below do the same with
        /// Self passed as the class.
        /// </summary>
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        public static string ClassName(Torrerix.Intraweb.MarkupLanguageElement.MarkupLanguageElementClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(Torrerix.Intraweb.MarkupLanguageElement.MarkupLanguageElementClass Self, [Elrevia.Delphi.TAlias(typeof(string), "Name")][System.Runtime.InteropServices.In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(Torrerix.Intraweb.MarkupLanguageElement.MarkupLanguageElementClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        public static System.Type ClassInfo(Torrerix.Intraweb.MarkupLanguageElement.MarkupLanguageElementClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(Torrerix.Intraweb.MarkupLanguageElement.MarkupLanguageElementClass Self, [Elrevia.Delphi.TAlias(typeof(Elrevia.Delphi.ClassReference), "AClass")] Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(Torrerix.Intraweb.MarkupLanguageElement.MarkupLanguageElementClass Self, [Elrevia.Delphi.TAlias(typeof(string), "AName")][System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(Torrerix.Intraweb.MarkupLanguageElement.MarkupLanguageElementClass Self, [Elrevia.Delphi.TAlias(typeof(System.Reflection.MemberInfo), "ACode")] System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([Elrevia.Delphi.TAlias(typeof(string), "AName")][System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }


        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
