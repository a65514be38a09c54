/*
 * A non-visual platform component that keeps a Browser reference and an enabled flag for layout
 * subclasses. InitControl turns the flag on and Initialize stores the browser, and each then calls
 * the virtual Reset, which does nothing here, so a subclass's Reset runs with the current state
 * already in place. The nested factory lets the platform create instances with or without an
 * owner. Static constructors force the unit type's class constructor to run before the component
 * is used.
 */
namespace Torrerix.Intraweb
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;

    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.BaseLayoutComponentUnit")]
    [System.ComponentModel.ToolboxItem(false)]
    public class BaseLayoutComponent : PlatformComponent
    {
        /// <summary>
        /// Set only by Initialize; it stays null until then, and the Browser property returns it as
        /// is.
        /// </summary>
        internal Browser CurrentBrowser; // FBrowser
        /// <summary>
        /// Backing store of Enabled; InitControl sets it to true before calling Reset.
        /// </summary>
        internal bool IsInitialized; // FEnabled
        protected internal override void InitDesignTime()
        {
            base.InitDesignTime();
            {
                this.IsDesignMode.ToString();
            }
        }

        protected internal override void InitControl()
        {
            base.InitControl();
            // The flag is set before Reset, so an overriding Reset already sees Enabled as true.
            this.IsInitialized = true; 
            this.Reset();
        }

        protected internal Browser Browser
        {
            get
            {
                {
                    Browser result = this.CurrentBrowser;
                    return result;
                }
            }
 
        }

        #region BaseLayoutComponentClass

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class BaseLayoutComponentClass : PlatformComponent.PlatformComponentFactory
        {
            /// <summary>
            /// ClassInstance is created first, then BaseLayoutComponent's class constructor is run,
            /// which in turn runs the unit type's class constructor.
            /// </summary>
            static BaseLayoutComponentClass()
            {
                ClassInstance = new BaseLayoutComponentClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseLayoutComponent).TypeHandle);
            }

            public BaseLayoutComponentClass()
            {
                this.FInstanceTypeHandle = typeof(Torrerix.Intraweb.BaseLayoutComponent).TypeHandle;
                // FClassParent links this factory to the platform component factory's Instance,
                // forming the class-reference parent chain.
                this.FClassParent = PlatformComponent.PlatformComponentFactory.Instance;
            }

            public static BaseLayoutComponent.BaseLayoutComponentClass ClassInstance; 
 
            public override object CreateInstance()
            {
                {
                    object result = new BaseLayoutComponent();
                    return result;
                }
            }

            public override object CreateInstance(TPlatformComponent AOwner)
            {
                {
                    object result = new BaseLayoutComponent(AOwner);
                    return result;
                }
            }
        }
        #endregion

        /// <summary>
        /// Reports Enabled unchanged; being virtual, a subclass may add its own conditions.
        /// </summary>
        public virtual bool Able()
        {
            {
                bool result = this.Enabled;
                return result;
            }
        }

        /// <summary>
        /// Reset runs after the browser is stored, so it can already use the Browser property;
        /// passing null clears the reference and still calls Reset.
        /// </summary>
        public virtual void Initialize([Elrevia.Delphi.TAlias(typeof(Torrerix.Intraweb.Browser), "ABrowser")][System.Runtime.InteropServices.In] Browser ABrowser)
        {
            {
                this.CurrentBrowser = ABrowser;
                this.Reset();
            }
        }


        [System.ComponentModel.Browsable(true)]
        public bool Enabled
        {
            get
            {
                {
                    bool result = this.IsInitialized;
                    return result;
                }
            }

            set
            {
                this.IsInitialized = value;
            }
        }


        /// <summary>
        /// Empty hook called by InitControl and Initialize after their state changes.
        /// </summary>
        public virtual void Reset()
        {
        }

        [System.ComponentModel.Browsable(true)]
        public string Name
        {
            get
            {
                {
                    string result = base.Name;
                    return result;
                }
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                base.Name = value;
            }
        }


        static BaseLayoutComponent()
        {
            // Forces the class constructor of BaseLayoutComponentUnit to run before this type is
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseLayoutComponentUnit).TypeHandle);
        }

        public BaseLayoutComponent() : base()
        {
        }

        public BaseLayoutComponent([Elrevia.Delphi.TAlias(typeof(Torrerix.Intraweb.TPlatformComponent), "AOwner")][System.Runtime.InteropServices.In] TPlatformComponent AOwner)
            : base(AOwner)
        {
        }
    }
}
