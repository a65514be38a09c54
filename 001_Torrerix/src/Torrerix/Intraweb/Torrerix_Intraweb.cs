/*
 * Provides the base web form, a container that owns its header, hidden-field and parameter string
 * lists, a binding context, and single-handler create, after-render and destroy events.
 * InitControl publishes the form under construction through BaseFormUnit.ActiveBaseForm and builds
 * its state, and Loaded clears that static and raises OnCreate, so the two must run in that order.
 * Before each render, every data binding of the form's direct controls is refreshed. Show, Hide
 * and Release act only on forms of type ftApp and pass the work to the web application, which is
 * found lazily through a thread-variable delegate. Nested class-info types build a chain of
 * metaclass singletons used to create forms by class reference.
 */
namespace Torrerix.Intraweb
{
    using Torrerix.Intraweb.DB;
    using Torrerix.Intraweb.Units;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// These attributes make OnCreate and Title the members a designer selects first for this
    /// component.
    /// </summary>
    [DefaultEvent("OnCreate")]
    [DefaultProperty("Title")]
    [TUnitName("Torrerix.Intraweb.BaseFormUnit")]
    public class BaseForm : ModuleDsn, ISupportInitialize
    {
        internal ConnectionMode connectionMode;
        /// <summary>
        /// Like hiddenFields and formParams, this list is created in InitControl and freed in
        /// Dispose(true), so it is null before initialisation and after disposal.
        /// </summary>
        internal TDotNetStringList extraHeader;
        internal TDotNetStringList hiddenFields;
        internal TNotifyEvent afterRenderHandler;
        internal TNotifyEvent createHandler;
        internal TNotifyEvent destroyHandler;
        internal TDotNetStringList formParams;
        /// <summary>
        /// Set only by Release on an ftApp form, before the application releases and hides it.
        /// </summary>
        internal bool released;
        internal Browsers supportedBrowsers;
        internal string title;
        /// <summary>
        /// Caches the application found by GetWebApplication so that the thread-variable lookup
        /// runs only until it yields a non-null value.
        /// </summary>
        internal IWApplication webApplication;
        /// <summary>
        /// Starts as ftUnknown in InitControl, and nothing in this class changes it, so Show, Hide
        /// and Release depend on a subclass or caller setting it.
        /// </summary>
        protected internal FormType FFormType;
        protected internal FormOutput FFormOutput;
        /// <summary>
        /// Records that Release was requested while the form type was still ftUnknown.
        /// </summary>
        protected internal bool FReleaseCalled;
        protected internal string FFormAction;
        protected internal BindingContext FBindingContext;

        /// <summary>
        /// Forcing BaseFormUnit's class constructor to run first ensures its statics, such as
        /// ActiveBaseForm, exist before any form touches them.
        /// </summary>
        static BaseForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(BaseFormUnit).TypeHandle);
        }

        public BaseForm()
        {
        }

        public BaseForm(TPlatformComponent AOwner) : base(AOwner)
        {
        }

        public void BeginInit()
        {
            base.BeginInit();
        }

        public void EndInit()
        {
            base.EndInit();
        }

        /// <summary>
        /// The Disposed_ guard lets OnDestroy fire at most once, and the handler runs before
        /// base.Dispose, while the form's lists and links still exist.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                DoDestroy();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Each list goes through an object-typed local because FreeAndNil takes an object by
        /// reference; the result is cast back so the field does not keep pointing at a freed list.
        /// </summary>
        protected override void Dispose(bool ADispose)
        {
            if (ADispose)
            {
                // WebApplication is null in design mode or when no lookup delegate is registered,
                // so removal is skipped then.
                if (this.WebApplication != null)
                {
                    this.WebApplication.RemoveForm(this);
                }
                object paramList = this.formParams;
                SysUtils.FreeAndNil(ref paramList);
                this.formParams = paramList as TDotNetStringList;
                object hiddenList = this.hiddenFields;
                SysUtils.FreeAndNil(ref hiddenList);
                this.hiddenFields = hiddenList as TDotNetStringList;
                object headerList = this.extraHeader;
                SysUtils.FreeAndNil(ref headerList);
                this.extraHeader = headerList as TDotNetStringList;
            }
            base.Dispose(ADispose);
        }

        /// <summary>
        /// The setter goes through the virtual SetFormAction so that subclasses can react to a new
        /// action.
        /// </summary>
        [BrowsableAttribute(false)]
        public string FormAction
        {
            get
            {
                return this.FFormAction;
            }
            [param: In]
            set
            {
                this.SetFormAction(value);
            }
        }

        [BrowsableAttribute(false)]
        public FormType FormType
        {
            get
            {
                return this.FFormType;
            }
        }

        [BrowsableAttribute(false)]
        public FormOutput FormOutput
        {
            get
            {
                return this.FFormOutput;
            }
        }

        /// <summary>
        /// Only the list instance is exposed, so callers fill it in place; it cannot be replaced.
        /// </summary>
        [BrowsableAttribute(false)]
        public TDotNetStringList Params
        {
            get
            {
                return this.formParams;
            }
        }

        [BrowsableAttribute(false)]
        public bool Released
        {
            get
            {
                return this.released;
            }
        }

        [BrowsableAttribute(false)]
        public IWApplication WebApplication
        {
            get
            {
                return this.GetWebApplication();
            }
        }

        [BrowsableAttribute(false)]
        public BindingContext BindingContext
        {
            get
            {
                return this.FBindingContext;
            }
            set
            {
                this.FBindingContext = value;
            }
        }

        [BrowsableAttribute(true)]
        public ConnectionMode ConnectionMode
        {
            get
            {
                return this.connectionMode;
            }
            set
            {
                this.connectionMode = value;
            }
        }

        /// <summary>
        /// Content serialisation makes the designer write items into the existing list, and the
        /// setter copies items with Assign, so the instance created in InitControl stays owned and
        /// freed by this form.
        /// </summary>
        [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TDotNetStringList ExtraHeader
        {
            get
            {
                return this.extraHeader;
            }
            [param: In]
            set
            {
                this.SetExtraHeader(value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), BrowsableAttribute(true)]
        public TDotNetStringList HiddenFields
        {
            get
            {
                return this.hiddenFields;
            }
            [param: In]
            set
            {
                this.SetHiddenFields(value);
            }
        }

        [BrowsableAttribute(true)]
        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        [BrowsableAttribute(true)]
        public Browsers SupportedBrowsers
        {
            get
            {
                return this.supportedBrowsers;
            }
            set
            {
                this.supportedBrowsers = value;
            }
        }

        /// <summary>
        /// The accessors are synchronized, so they lock on this instance, which serialises handler
        /// reads and writes with the event add and remove.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnAfterRender()
        {
            return this.afterRenderHandler;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAfterRender(TNotifyEvent Value)
        {
            this.afterRenderHandler = Value;
        }

        /// <summary>
        /// Unlike a multicast event, add replaces the stored handler, and remove clears it only if
        /// it is the same reference: after adding A and then B, only B remains, and removing A does
        /// nothing.
        /// </summary>
        public event TNotifyEvent OnAfterRender
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnAfterRender(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object) this.get_OnAfterRender() == (object) value)
                {
                    this.set_OnAfterRender(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnCreate()
        {
            return this.createHandler;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCreate(TNotifyEvent Value)
        {
            this.createHandler = Value;
        }

        public event TNotifyEvent OnCreate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnCreate(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object) this.get_OnCreate() == (object) value)
                {
                    this.set_OnCreate(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnDestroy()
        {
            return this.destroyHandler;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDestroy(TNotifyEvent Value)
        {
            this.destroyHandler = Value;
        }

        public event TNotifyEvent OnDestroy
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnDestroy(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object) this.get_OnDestroy() == (object) value)
                {
                    this.set_OnDestroy(null);
                }
            }
        }

        /// <summary>
        /// Refreshing the bindings before the base render makes controls output current data
        /// values.
        /// </summary>
        protected internal override void DoRender()
        {
            this.UpdateBindingContext();
            base.DoRender();
        }

        /// <summary>
        /// Walks only the container's direct components from index 0 to count-1, so an empty
        /// container skips the loop, and it relies on FBindingContext having been created by
        /// InitControl; components that are not BaseControl are skipped, and each of the others
        /// passes every entry of its DataBindings, as a Binding, to the context.
        /// </summary>
        protected internal void UpdateBindingContext()
        {
            for (int index = 0; index <= checked (base.ContainerImplementation().IWComponentsCount - 1); index = checked (index + 1))
            {
                if (base.ContainerImplementation().GetComponent(index) is BaseControl)
                {
                    BaseControl component = (BaseControl) base.ContainerImplementation().GetComponent(index);
                    int num2 = checked (component.DataBindings.Count - 1);
                    for (int num3 = 0; num3 <= num2; num3 = checked (num3 + 1))
                    {
                        this.BindingContext.UpdateBinding(component.DataBindings[num3] as Torrerix.Intraweb.DB.Binding);
                    }
                }
            }
        }

        protected internal virtual void DoAfterRender()
        {
            if (this.get_OnAfterRender() != null)
            {
                this.get_OnAfterRender()(this);
            }
        }

        /// <summary>
        /// Skipped in design mode so that runtime creation logic does not run inside the designer.
        /// </summary>
        protected internal void DoCreate()
        {
            if ((this.get_OnCreate() != null) && !base.IsDesignMode)
            {
                this.get_OnCreate()(this);
            }
        }

        protected internal void DoDestroy()
        {
            if (this.get_OnDestroy() != null)
            {
                this.get_OnDestroy()(this);
            }
        }

        /// <summary>
        /// Returns null in design mode even if an application was cached earlier; otherwise it asks
        /// the thread-variable delegate until that returns a value, then reuses the cached result.
        /// </summary>
        protected internal IWApplication GetWebApplication()
        {
            if (base.IsDesignMode)
            {
                return null;
            }
            if ((this.webApplication == null) && (Torrerix.Intraweb.Units.Application.GGetWebApplicationThreadVar != null))
            {
                this.webApplication = Torrerix.Intraweb.Units.Application.GGetWebApplicationThreadVar.Invoke();
            }
            return this.webApplication;
        }

        /// <summary>
        /// ActiveBaseForm is set before base.InitControl so that code run during base
        /// initialisation can find the form being built; Loaded clears it again.
        /// </summary>
        protected internal override void InitControl()
        {
            BaseFormUnit.ActiveBaseForm = this;
            base.InitControl();
            string name = base.GetType().ToString();
            // Strips namespace segments one at a time: for "Torrerix.Intraweb.BaseForm", Pos finds
            // '.' at 9 and removes "Torrerix.", then removes "Intraweb.", which leaves "BaseForm";
            // a '+' in a nested type name is kept.
            while (Elrevia.Delphi.Units.System.Pos(".", name) > 0)
            {
                Elrevia.Delphi.Units.System.Delete(ref name, 1, Elrevia.Delphi.Units.System.Pos(".", name));
            }
            this.Name = name;
            this.FBindingContext = new BindingContext(this);
            this.FFormType = FormType.ftUnknown;
            this.FFormOutput = FormOutput.foUnknown;
            this.formParams = new TDotNetStringList();
            this.extraHeader = new TDotNetStringList();
            this.hiddenFields = new TDotNetStringList();
        }

        /// <summary>
        /// Forms at this level supply no container context and return null whatever application is
        /// passed.
        /// </summary>
        protected internal override ContainerContext InitContainerContext(IWApplication AWebApplication)
        {
            return null;
        }

        /// <summary>
        /// OnCreate is raised only after base loading, so handlers see the loaded property values.
        /// </summary>
        protected internal override void Loaded()
        {
            base.Loaded();
            BaseFormUnit.ActiveBaseForm = null;
            this.DoCreate();
        }

        /// <summary>
        /// Copies the items into the owned list instead of replacing it, like SetHiddenFields.
        /// </summary>
        protected internal void SetExtraHeader([In] TDotNetStringList AValue)
        {
            this.extraHeader.Assign(AValue);
        }

        /// <summary>
        /// Removes the form from the application without disposing it; any form type other than
        /// ftApp throws.
        /// </summary>
        public virtual void Hide()
        {
            if (this.FormType != FormType.ftApp)
            {
                throw new Exception(ResourceStrings.RSCannotReleaseNonAppForms);
            }
            this.WebApplication.RemoveForm(this);
        }

        /// <summary>
        /// For ftUnknown the request is only recorded in FReleaseCalled; for ftApp the form is
        /// marked released, handed to the application's ReleaseForm and then hidden, in that order;
        /// every other type throws.
        /// </summary>
        public virtual void Release()
        {
            switch (this.FormType)
            {
                case FormType.ftUnknown:
                    this.FReleaseCalled = true;
                    return;

                case FormType.ftApp:
                    this.released = true;
                    this.WebApplication.ReleaseForm(this);
                    this.Hide();
                    return;
            }
            throw new Exception(ResourceStrings.RSCannotReleaseNonAppForms);
        }

        protected internal virtual void SetFormAction([In] string AValue)
        {
            this.FFormAction = AValue;
        }

        protected internal void SetHiddenFields([In] TDotNetStringList AValue)
        {
            this.hiddenFields.Assign(AValue);
        }

        /// <summary>
        /// Makes this form the application's active form; forms that are not ftApp throw.
        /// </summary>
        public virtual void Show()
        {
            if (this.FormType != FormType.ftApp)
            {
                throw new Exception(ResourceStrings.RSCannotShowNonAppForms);
            }
            this.WebApplication.SetActiveForm(this);
        }

        /// <summary>
        /// Forms always report tab order 0 and ignore any value set, so they take no place in a tab
        /// sequence.
        /// </summary>
        protected internal override int getTabOrder()
        {
            return 0;
        }

        protected internal override void setTabOrder(int Value)
        {
        }

        /// <summary>
        /// The base form supplies no message-form class; subclasses may override this, like the
        /// empty GenerateForm and ExecuteForm hooks.
        /// </summary>
        [return: TAliasType(typeof(BaseFormClassInfo))]
        public virtual BaseFormClassInfo MessageForm()
        {
            return null;
        }

        public virtual void GenerateForm(RenderStream AStream)
        {
        }

        public virtual void ExecuteForm()
        {
        }

        /// <summary>
        /// A static class-method form whose Self parameter is the class info and is not read. ASCII
        /// letters are copied, and every other UTF-16 unit becomes a decimal character reference,
        /// so "a b" gives "a&amp;#32;b" and "1" gives "&amp;#49;". A null or empty text gives "",
        /// and a surrogate pair becomes two separate references.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string TextToHTMLStringLiteral(BaseFormClassInfo Self, string AText)
        {
            string str2 = "";
            int length = (AText != null) ? AText.Length : 0;
            for (int index = 1; index <= length; index++)
            {
                char ch = AText[index - 1];
                if (((ch >= 'A') && (ch <= 'Z')) || ((ch >= 'a') && (ch <= 'z')))
                {
                    str2 = str2 + ch.ToString();
                }
                else
                {
                    str2 = SysUtils.Format("%s&#%d;", new object[] { str2, (ushort) ch });
                }
            }
            return str2;
        }

        /// <summary>
        /// Metaclass for BaseForm: its static constructor creates the single Instance7, which links
        /// through FClassParent to ModuleDsnClassInfo.Instance6 and so extends the class-info
        /// chain.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class BaseFormClassInfo : ModuleDsn.ModuleDsnClassInfo
        {
            public static BaseFormClassInfo Instance7;

            public BaseFormClassInfo()
            {
                FInstanceTypeHandle = typeof(BaseForm).TypeHandle;
                FClassParent = ModuleDsn.ModuleDsnClassInfo.Instance6;
            }

            static BaseFormClassInfo()
            {
                Instance7 = new BaseFormClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(BaseForm).TypeHandle);
            }

            /// <summary>
            /// Always returns the shared Instance7 singleton.
            /// </summary>
            [return: TAliasType(typeof(ClassReference))]
            protected internal virtual ClassReference EndFormClassType()
            {
                return Instance7;
            }

            /// <summary>
            /// Builds a plain BaseForm; subclasses with their own class info override this to
            /// create their own type.
            /// </summary>
            public override object CreateInstance()
            {
                return new BaseForm();
            }

            public override object CreateInstance(TPlatformComponent AOwner)
            {
                return new BaseForm(AOwner);
            }
        }
    }

    /// <summary>
    /// Abstract container base that gives a module a lazily created canvas and a default designer
    /// size.
    /// </summary>
    [TUnitName("Torrerix.Intraweb.FormDsn")]
    public abstract class ModuleDsn : Container
    {
        internal ControlCanvas ownCanvas;

        /// <summary>
        /// The canvas is created on first access and bound to this control, so a module that is
        /// never drawn never allocates one.
        /// </summary>
        protected internal override TCanvas Canvas { get
        {
            if (this.ownCanvas == null)
            {
                this.ownCanvas = new ControlCanvas();
                this.ownCanvas.Control = this;
            }
            return this.ownCanvas;
        } }

        /// <summary>
        /// Sets the default size to 185 by 41 after base initialisation, so these values override
        /// any that the base sets.
        /// </summary>
        protected internal override void InitControl()
        {
            base.InitControl();
            this.FWidth = 0xb9;
            this.FHeight = 0x29;
        }

        /// <summary>
        /// The canvas is freed whatever the value of ADispose, before the base disposes the rest.
        /// </summary>
        protected override void Dispose(bool ADispose)
        {
            object canvas = this.ownCanvas;
            SysUtils.FreeAndNil(ref canvas);
            this.ownCanvas = canvas as ControlCanvas;
            base.Dispose(ADispose);
        }

        /// <summary>
        /// Overridden only to keep Visible shown in the designer with Browsable(true); get and set
        /// pass straight to the base.
        /// </summary>
        [Browsable(true)]
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        /// <summary>
        /// Runs the FormDsn unit's class constructor before any ModuleDsn is used.
        /// </summary>
        static ModuleDsn()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.FormDsn).TypeHandle);
        }

        public ModuleDsn()
        {
        }

        public ModuleDsn(TPlatformComponent AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Metaclass for ModuleDsn, with the singleton Instance6 chained to
        /// ContainerMetaclass.Instance5; instances are requested through Activator by type.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ModuleDsnClassInfo : Container.ContainerMetaclass
        {
            public static ModuleDsnClassInfo Instance6;

            public ModuleDsnClassInfo()
            {
                FInstanceTypeHandle = typeof(ModuleDsn).TypeHandle;
                FClassParent = Torrerix.Intraweb.Container.ContainerMetaclass.Instance5;
            }

            static ModuleDsnClassInfo()
            {
                Instance6 = new ModuleDsnClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(ModuleDsn).TypeHandle);
            }

            public override object CreateInstance()
            {
                return Activator.CreateInstance(typeof(ModuleDsn));
            }

            public override object CreateInstance(TPlatformComponent AOwner)
            {
                return Activator.CreateInstance(typeof(ModuleDsn), new object[] { AOwner });
            }
        }
    }
}
