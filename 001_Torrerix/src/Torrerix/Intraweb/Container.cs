/*
 * Defines the container hierarchy for web components. BaseContainer supplies colour, client
 * rectangle and load counting, and Container adds child management, tab order, a layout manager
 * and render notification. ContainerImplementation keeps the actual list of child components and
 * the container context. Container forwards child registration, lookup, counting and indexing to
 * its ContainerImplementation, so that object must exist from InitControl until the end of
 * Dispose. During rendering DoRender fires the OnRender handler and then recurses into every child
 * that is itself a container.
 */
using System;
using System.Drawing;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
    /// <summary>
    /// Classe base para os containers.
    /// </summary>
    [TUnitName("Torrerix.Intraweb.ContainerUnit")]
    public abstract partial class Container : BaseContainer, IIWBaseContainer
    {
        /// <summary>
        /// Single OnRender handler; adding a handler replaces it rather than chaining onto it.
        /// </summary>
        internal TNotifyEvent renderHandler;
        /// <summary>
        /// Design-time painter; it is created only in design mode and freed in Dispose only in
        /// design mode.
        /// </summary>
        internal PaintHandler paintHandler;
        /// <summary>
        /// Owns the child list and the container context; created in InitControl and freed at the
        /// end of Dispose.
        /// </summary>
        protected internal ContainerImplementation FContainerImplementation;
        /// <summary>
        /// Layout manager for this container; cleared when a removal notification names it.
        /// </summary>
        protected internal BaseContainerLayout FLayoutMgr;
        /// <summary>
        /// Child components in tab order, sorted once loading finishes and pruned on removal
        /// notifications.
        /// </summary>
        protected internal TList FTabOrderList;

        /// <summary>
        /// Each concrete container builds its own ContainerContext for the given application.
        /// </summary>
        protected internal abstract ContainerContext InitContainerContext(IWApplication AWebApplication);

        protected override void Dispose(bool ADispose)
        {
            // The paint handler is freed only in design mode, matching InitDesignTime, which
            // creates it only there. The local copy is needed because FreeAndNil takes a ref
            // object, and the field takes back whatever the helper leaves in the local.
            if (IsDesignMode)
            {
                object LPaintHandler = paintHandler;
                SysUtils.FreeAndNil(ref LPaintHandler);
                paintHandler = LPaintHandler as PaintHandler;
            }
            // Clears Parent on each child that is a NETBaseControl. This step is skipped for all
            // children when the container itself has no Parent.
            if (ADispose)
            {
                for (int Lp1 = 0; Lp1 < IWComponentsCount; Lp1++)
                {
                    if (!(get_Component(Lp1) is NETBaseControl)) continue;
                    if (Parent == null) continue;
                    ((NETBaseControl)get_Component(Lp1)).Parent = null;
                }
            }
            // The implementation and the tab list are freed only after base disposal, using the
            // same ref-local pattern as the paint handler.
            base.Dispose(ADispose);
            object LContainerImplementation = FContainerImplementation;
            SysUtils.FreeAndNil(ref LContainerImplementation);
            FContainerImplementation = LContainerImplementation as ContainerImplementation;
            object LTabOrderList = FTabOrderList;
            SysUtils.FreeAndNil(ref LTabOrderList);
            FTabOrderList = LTabOrderList as TList;
        }

        /// <summary>
        /// Sorts TabOrderList in place with ContainerUnit.CompareTabOrder; Loaded calls it so the
        /// order is settled once loading ends.
        /// </summary>
        protected internal void FixUpTabList()
        {
            TabOrderList.Sort(new TListSortCompare(ContainerUnit.CompareTabOrder));
        }

        protected internal override void Loaded()
        {
            base.Loaded();
            FixUpTabList();
        }

        /// <summary>
        /// The default prefix is empty; subclasses may override it, and the interface member
        /// forwards here.
        /// </summary>
        protected internal virtual string ContainerPrefix()
        {
            string Result = "";
            return Result;
        }

        string IIWBaseContainer.ContainerPrefix()
        {
            return ContainerPrefix();
        }

        /// <summary>
        /// Returns false for every component unless a subclass overrides it.
        /// </summary>
        protected internal virtual bool CheckComponentForRender(TPlatformComponent AComponent)
        {
            bool Result = false;
            return Result;
        }

        bool IIWBaseContainer.CheckComponentForRender(TPlatformComponent AComponent)
        {
            return CheckComponentForRender(AComponent);
        }

        /// <summary>
        /// Returns false for every component unless a subclass overrides it.
        /// </summary>
        protected internal virtual bool CheckUpdateTree(TPlatformComponent AComponent)
        {
            bool Result = false;
            return Result;
        }

        /// <summary>
        /// The default hands back ATag unchanged, so a subclass may replace or wrap the rendered
        /// tag.
        /// </summary>
        protected internal virtual MarkupLanguageTag DoPostRenderProcessing(MarkupLanguageTag ATag, BaseComponentContext AComponentContext, TPlatformComponent AComponent)
        {
            MarkupLanguageTag Result = ATag;
            return Result;
        }

        /// <summary>
        /// Fires this container's OnRender first, then recurses into each child that supports
        /// IIWBaseContainer, so handlers run parent before child, depth first. For form F holding
        /// panel A, which holds panel B, the order is F, A, B. Children that are not containers are
        /// not visited.
        /// </summary>
        protected internal virtual void DoRender()
        {
            if (get_OnRender() != null)
            {
                get_OnRender()(this);
            }
            for (int Lp1 = 0; Lp1 <= IWComponentsCount - 1; Lp1++)
            {
                if (BaseInterfaces.SupportsInterface(get_Component(Lp1), typeof(IIWBaseContainer).TypeHandle))
                {
                    BaseInterfaces.BaseContainerInterface(get_Component(Lp1)).DoRender();
                }
            }
        }

        void IIWBaseContainer.DoRender()
        {
            DoRender();
        }

        protected internal override void InitDesignTime()
        {
            base.InitDesignTime();
            // The paint handler exists only in design mode; at run time paintHandler stays null.
            if (IsDesignMode)
            {
                paintHandler = InitPaintHandler();
            }
        }

        protected internal override void InitControl()
        {
            // The implementation and the tab list are created before base.InitControl runs, so
            // both exist by the time base initialization finishes.
            FContainerImplementation = new ContainerImplementation(this);
            FTabOrderList = new TList();
            base.InitControl();
        }

        /// <summary>
        /// Returns null by default, in which case Paint falls back to base.Paint.
        /// </summary>
        protected internal virtual PaintHandler InitPaintHandler()
        {
            PaintHandler Result = null;
            return Result;
        }

        /// <summary>
        /// On opRemove, drops the component from the tab order list if it is present. If the
        /// component is the layout manager, clears the layout's container before nulling the field.
        /// Other operations are left to the base class.
        /// </summary>
        protected internal override void Notification(TPlatformComponent AComponent, TOperation AOperation)
        {
            base.Notification(AComponent, AOperation);
            switch (AOperation) {
                case TOperation.opRemove:
                    {
                        int LIndex = FTabOrderList.IndexOf(AComponent);
                        if ((LIndex >= 0))
                        {
                            FTabOrderList.Delete(LIndex);
                        }
                        // Reference comparison: only the exact layout manager instance triggers
                        // the detach.
                        if ((object)AComponent == (object)FLayoutMgr)
                        {
                            if (FLayoutMgr != null)
                            {
                                FLayoutMgr.SetContainer(null);
                            }
                            FLayoutMgr = null;
                        }
                    } break;
            }
        }

        /// <summary>
        /// Painting happens only in design mode; at run time this override does nothing.
        /// </summary>
        protected internal override void Paint()
        {
            if (IsDesignMode)
            {
                if (paintHandler != null)
                {
                    paintHandler.Paint();
                }
                else
                {
                    base.Paint();
                }
            }
        }

        protected internal override void setShowHint(bool Value)
        {
            base.setShowHint(Value);
            for (int Lp1 = 0; Lp1 <= IWComponentsCount - 1; Lp1++)
            {
                if (!(get_Component(Lp1) is NETBaseControl)) continue;
                if (!((NETBaseControl)get_Component(Lp1)).ParentShowHint) continue;
                ((NETBaseControl)get_Component(Lp1)).ParentShowHint = ((NETBaseControl)get_Component(Lp1)).ParentShowHint;
            }
        }

        /// <summary>
        /// Virtual accessor for the implementation object, which descendants may override.
        /// </summary>
        protected internal virtual ContainerImplementation ContainerImplementation()
        {
            ContainerImplementation Result = FContainerImplementation;
            return Result;
        }
        /// <summary>
        /// Delegates to the implementation, which builds a name nested through parent containers.
        /// </summary>
        protected internal string ContainerName()
        {
            string Result = FContainerImplementation.ContainerName();
            return Result;
        }

        string IIWBaseContainer.ContainerName()
        {
            return ContainerName();
        }

        protected internal TPlatformComponent InterfaceInstance()
        {
            TPlatformComponent Result = this;
            return Result;
        }

        TPlatformComponent IIWBaseContainer.InterfaceInstance()
        {
            return InterfaceInstance();
        }

        /// <summary>
        /// Children are recorded in the implementation's component list, the same list that
        /// IWRemoveComponent, IWFindComponent and get_Component use.
        /// </summary>
        protected internal void IWAddComponent(TPlatformComponent AComponent)
        {
            FContainerImplementation.AddComponent(AComponent);
        }

        void IIWBaseContainer.IWAddComponent(TPlatformComponent AComponent)
        {
            IWAddComponent(AComponent);
        }

        protected internal void IWRemoveComponent(TPlatformComponent AComponent)
        {
            FContainerImplementation.RemoveComponent(AComponent);
        }

        void IIWBaseContainer.IWRemoveComponent(TPlatformComponent AComponent)
        {
            IWRemoveComponent(AComponent);
        }

        protected internal int IWFindComponent(TPlatformComponent AComponent)
        {
            int Result = FContainerImplementation.FindComponent(AComponent);
            return Result;
        }

        int IIWBaseContainer.IWFindComponent(TPlatformComponent AComponent)
        {
            return IWFindComponent(AComponent);
        }

        protected internal TPlatformComponent FindComponentByName(string AControl)
        {
            TPlatformComponent Result = FContainerImplementation.FindComponentByName(AControl);
            return Result;
        }

        TPlatformComponent IIWBaseContainer.FindComponentByName(string AControl)
        {
            return FindComponentByName(AControl);
        }
        /// <summary>
        /// Follows the ShouldSerialize&lt;Property&gt; designer convention; returning false keeps
        /// ContainerContext out of designer serialization.
        /// </summary>
        protected internal bool ShouldSerializeContainerContext()
        {
            bool Result = false;
            return Result;
        }
        public ContainerContext ContainerContext
        {
            get
            {
                ContainerContext Result = FContainerImplementation.ContainerContext;
                return Result;
            }
            // Before the new context is stored, the current one is freed. Its layout manager is
            // freed first unless it is the container's own FLayoutMgr, which stays alive.
            // Assigning null frees the current context and leaves none.
            set
            {
                if (ContainerContext != null)
                {
                    if (ContainerContext.LayoutManager != null)
                    {
                        if (!object.Equals(ContainerContext.LayoutManager, FLayoutMgr))
                        {
                            TObjectHelper.Free(ContainerContext.LayoutManager);
                        }
                    }
                    ContainerContext.Free();
                }
                FContainerImplementation.ContainerContext = value;
            }
        }

        /// <summary>
        /// Number of entries in the implementation's component list; it bounds the child loops in
        /// this class.
        /// </summary>
        public int IWComponentsCount
        {
            get
            {
                int Result = FContainerImplementation.IWComponentsCount;
                return Result;
            }
        }

        /// <summary>
        /// Valid indexes run from 0 to IWComponentsCount - 1. The entry's object is returned, or
        /// null if it is not a TPlatformComponent.
        /// </summary>
        public TPlatformComponent get_Component(int AIndex)
        {
            TPlatformComponent Result = FContainerImplementation.GetComponent(AIndex);
            return Result;
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public TList TabOrderList
        {
            get
            {
                TList Result = FTabOrderList;
                return Result;
            }
        }
        /// <summary>
        /// The accessors are Synchronized and lock on this instance, so reads and writes of the
        /// handler do not interleave across threads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnRender()
        {
            TNotifyEvent Result = renderHandler;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnRender(TNotifyEvent Value)
        {
            renderHandler = Value;
        }
        /// <summary>
        /// Holds one handler: add overwrites any existing handler, and remove clears it only when
        /// the same delegate reference is passed. Removing any other delegate leaves the stored
        /// handler in place.
        /// </summary>
        public event TNotifyEvent OnRender {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnRender(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnRender() == (object)value)
                {
                    set_OnRender(null);
                }
            }
        }

        static Container()
        {
            // Ensures ContainerUnit's type initializer has run before Container is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ContainerUnit).TypeHandle);
        }

        public Container()
        {
        }

        public Container(TPlatformComponent AOwner)
            : base(AOwner)
        {
        }

        /// <summary>
        /// Classe RTTI do tipo Container
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class ContainerMetaclass : BaseContainer.BaseContainerMetaclass
        {
            /// <summary>
            /// Shared metaclass instance whose parent is BaseContainer's metaclass.
            /// </summary>
            public static ContainerMetaclass Instance5 = new ContainerMetaclass();
            public ContainerMetaclass()
            {
                this.FInstanceTypeHandle = typeof(Container).TypeHandle;
                this.FClassParent = BaseContainer.BaseContainerMetaclass.Instance;
            }
            public override object CreateInstance()
            {
                object Result = Activator.CreateInstance(typeof(Container));
                return Result;
            }
            public override object CreateInstance(TPlatformComponent AOwner)
            {
                object Result = Activator.CreateInstance(typeof(Container), new object[] { AOwner });
                return Result;
            }
            static ContainerMetaclass()
            {
                // Forces Container's static constructor to run when the metaclass is first used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Container).TypeHandle);
            }
        }
    }

    /// <summary>
    /// Classe base para conter os componentes WebDevice.
    /// </summary>
    [TUnitName("Torrerix.Intraweb.NETBaseContainer")]
    public partial class BaseContainer : NETBaseControl, ILoading
    {
        /// <summary>
        /// Single colour that backs both Color and WebColor.
        /// </summary>
        internal Color bodyColor;

        internal Color GetBodyColor()
        {
            Color Result = bodyColor;
            return Result;
        }

        /// <summary>
        /// Stores the colour before calling ColorChanged, so the notification sees the new value.
        /// </summary>
        internal void SetBodyColor(Color AColor)
        {
            bodyColor = AColor;
            ColorChanged();
        }

        protected override void Dispose(bool ADispose)
        {
            base.Dispose(ADispose);
        }

        /// <summary>
        /// The client area always starts at the origin and spans the current size; a 300x200
        /// container yields (0, 0, 300, 200).
        /// </summary>
        protected internal Rectangle ClientRect()
        {
            Rectangle Result = new Rectangle(0, 0, Width, Height);
            return Result;
        }

        /// <summary>
        /// Alignment requests are ignored while the control is still being created.
        /// </summary>
        protected internal override void RequestAlign()
        {
            if (!IsCreating)
            {
                base.RequestAlign();
            }
        }
        /// <summary>
        /// Empty hook for subclasses to react to resizing.
        /// </summary>
        protected internal virtual void IWResizingContainer()
        {
        }
        public BaseContainer()
        {
            // Outside design mode, constructing a container sets the shared counter
            // NetComponent.GIsLoading to 1 rather than incrementing it.
            if (!IsDesignMode)
            {
                NetComponent.GIsLoading = 1;
            }
        }

        /// <summary>
        /// Outside design mode, raises the shared loading counter by one.
        /// </summary>
        public void BeginInit()
        {
            if (!IsDesignMode)
            {
                NetComponent.GIsLoading += 1;
            }
        }

        /// <summary>
        /// Outside design mode, lowers the counter twice and calls Loaded when it reaches zero.
        /// After the constructor's 1 and BeginInit's raise to 2, EndInit goes from 2 to 1 to 0 and
        /// calls Loaded. In design mode the counter is untouched and Loaded is not called here.
        /// </summary>
        public void EndInit()
        {
            if (!IsDesignMode)
            {
                NetComponent.GIsLoading -= 1;
            }
            if (!IsDesignMode)
            {
                NetComponent.GIsLoading -= 1;
                if (NetComponent.GIsLoading == 0)
                {
                    Loaded();
                }
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public Color Color
        {
            get
            {
                Color Result = GetBodyColor();
                return Result;
            }
            set
            {
                SetBodyColor(value);
            }
        }
        /// <summary>
        /// Alias of Color; both read and write bodyColor.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public Color WebColor
        {
            get
            {
                Color Result = GetBodyColor();
                return Result;
            }
            set
            {
                SetBodyColor(value);
            }
        }
        /// <summary>
        /// Classe RTTI do tipo BaseContainer
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class BaseContainerMetaclass : NETBaseControl.ControlClassInfo
        {
            /// <summary>
            /// Shared metaclass instance; CreateInstance builds BaseContainer objects directly with
            /// new.
            /// </summary>
            public static BaseContainerMetaclass Instance = new BaseContainerMetaclass();
            public BaseContainerMetaclass()
            {
                this.FInstanceTypeHandle = typeof(BaseContainer).TypeHandle;
                this.FClassParent = NETBaseControl.ControlClassInfo.Shared;
            }
            public override object CreateInstance()
            {
                object Result = new BaseContainer();
                return Result;
            }
            public override object CreateInstance(TPlatformComponent AOwner)
            {
                object Result = new BaseContainer(AOwner);
                return Result;
            }
            static BaseContainerMetaclass()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseContainer).TypeHandle);
            }
        }

        public BaseContainer(TPlatformComponent AOwner)
            : base(AOwner)
        {
        }
        /// <summary>
        /// Exposes the base StartLoading, and the ILoading implementation forwards to it.
        /// </summary>
        protected internal void StartLoading()
        {
            base.StartLoading();
        }

        void ILoading.StartLoading()
        {
            StartLoading();
        }
        protected internal override void Loaded()
        {
            base.Loaded();
        }
        static BaseContainer()
        {
            // Ensures NETBaseContainer's type initializer has run first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NETBaseContainer).TypeHandle);
        }
    }

    /// <summary>
    /// Implementação Interna para os containers.
    /// </summary>
    [TUnitName("Torrerix.Intraweb.ContainerUnit")]
    public partial class ContainerImplementation : System.IDisposable
    {
        /// <summary>
        /// The container control this object serves; used for naming and as the free notifier to
        /// unregister.
        /// </summary>
        internal TPlatformComponent containerComponent;
        /// <summary>
        /// Child components are stored as the objects of a string list, and lookups work on those
        /// objects.
        /// </summary>
        internal TDotNetStringList componentList;
        /// <summary>
        /// Container context freed by this object's Dispose.
        /// </summary>
        internal ContainerContext contextValue;
        /// <summary>
        /// Set by the first Dispose, so later calls do nothing.
        /// </summary>
        protected internal bool Disposed_;


        /// <summary>
        /// Starts with an empty component list and no context.
        /// </summary>
        public ContainerImplementation(TPlatformComponent AContainer)
        {
            containerComponent = AContainer;
            componentList = new TDotNetStringList();
        }

        /// <summary>
        /// Frees the context and then the component list, each through a local because FreeAndNil
        /// takes a ref object.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                object LContext = contextValue;
                SysUtils.FreeAndNil(ref LContext);
                contextValue = LContext as ContainerContext;
                object LComponentList = componentList;
                SysUtils.FreeAndNil(ref LComponentList);
                componentList = LComponentList as TDotNetStringList;
                Disposed_ = true;
          }
        }

        /// <summary>
        /// A BaseForm uses its own Name. A control whose Parent is an IIWBaseContainer gets the
        /// parent's ContainerName, a fixed string, then its own Name, and any other control uses
        /// its own Name. For panel Q inside panel P, where P's parent is not a container, P yields
        /// "P" and Q yields "P" plus the fixed string plus "Q". Each further level of nesting adds
        /// one more prefix.
        /// </summary>
        public string ContainerName()
        {
            string Result = containerComponent.Name;
            if ((containerComponent is BaseForm))
            {
                Result = containerComponent.Name;
            }
            else
                 if (BaseInterfaces.SupportsInterface((containerComponent as NETBaseControl).Parent, typeof(IIWBaseContainer).TypeHandle))
            {
                Result = BaseInterfaces.BaseContainerInterface((containerComponent as NETBaseControl).Parent).ContainerName() + string.Intern(StringDecryptor.DecryptString("錨", 1017746170)) + containerComponent.Name;
            }
            else {
                Result = containerComponent.Name;
            }

            return Result;
        }

        /// <summary>
        /// Deletes the component's entry if it is found. Then, if the component implements
        /// IIWBaseComponent, removes this container from its free notifiers; an unlisted component
        /// is still unregistered.
        /// </summary>
        public void RemoveComponent(TPlatformComponent AComponent)
        {
              if (componentList.IndexOfObject(AComponent) >= 0)
              {
                  componentList.Delete(componentList.IndexOfObject(AComponent));
              }
              if (BaseInterfaces.SupportsInterface(AComponent, typeof(IIWBaseComponent).TypeHandle))
              {
                  BaseInterfaces.BaseComponentInterface(AComponent).RemoveFreeNotifier(containerComponent);
              }
        }

        /// <summary>
        /// Position of the component's object entry in componentList.
        /// </summary>
        public int FindComponent(TPlatformComponent AComponent)
        {
            int Result = componentList.IndexOfObject(AComponent);
            return Result;
        }

        /// <summary>
        /// Scans direct children that implement IIWBaseComponent, comparing ComponentName
        /// case-insensitively with WideCompareText, and stops at the first match.
        /// </summary>
        public TPlatformComponent FindComponentByName(string AComponent)
        {
              TPlatformComponent Result = null;
              for (int Lp1 = 0; Lp1 <= IWComponentsCount - 1; Lp1++)
              {
                if (!BaseInterfaces.SupportsInterface(this[Lp1], typeof(IIWBaseComponent).TypeHandle)) continue;
                    if ((SysUtils.WideCompareText(BaseInterfaces.BaseComponentInterface(this[Lp1]).ComponentName, AComponent) == 0))
                    {
                        Result = this[Lp1];
                        break;
                    }
              }
              // With no matching child, the lookup falls back to the container context, or returns
              // null when there is no context.
              if ((Result == null))
              {
                  if ((contextValue != null))
                  {
                      Result = contextValue.get_Components(AComponent);
                  }
                  else
                  {
                      Result = null;
                  }
              }

              return Result;
        }

        public TPlatformComponent GetComponent(int AIndex)
        {
            // The as-cast makes an entry whose object is not a TPlatformComponent come back null.
            TPlatformComponent Result = componentList.get_Objects(AIndex) as TPlatformComponent;
            return Result;
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public int IWComponentsCount
        {
            get
            {
                int Result = componentList.Count;
                return Result;
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public ContainerContext ContainerContext
        {
            get
            {
                ContainerContext Result = contextValue;
                return Result;
            }
            // Plain assignment: replacing the value here does not free the previous context,
            // unlike Container.ContainerContext's setter.
            set
            {
                contextValue = value;
            }
        }

        /// <summary>
        /// Indexer named Component, equivalent to GetComponent.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Component")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public TPlatformComponent this[int AIndex]
        {
            get
            {
                TPlatformComponent Result = GetComponent(AIndex);
                return Result;
            }
        }

        /// <summary>
        /// These object and class helpers forward to TObjectHelper; the static ones take the
        /// metaclass as Self in place of an instance.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethod(4u)]
        public static string ClassName(ContainerImplementationMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(ContainerImplementationMetaclass Self, [System.Runtime.InteropServices.In()]  string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(4u)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static ClassReference ClassParent(ContainerImplementationMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(4u)]
        public static System.Type ClassInfo(ContainerImplementationMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(ContainerImplementationMetaclass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ContainerImplementationMetaclass Self, [System.Runtime.InteropServices.In()]  string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(ContainerImplementationMetaclass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([System.Runtime.InteropServices.In()]  string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static ContainerImplementation()
        {
            // Ensures ContainerUnit's type initializer has run first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ContainerUnit).TypeHandle);
        }

        /// <summary>
        /// Classe RTTI do tipo ContainerImplementation
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class ContainerImplementationMetaclass : ClassReference
        {
            /// <summary>
            /// Shared metaclass; CreateInstance builds an implementation bound to the given
            /// container.
            /// </summary>
            public static ContainerImplementationMetaclass Instance = new ContainerImplementationMetaclass();
            public ContainerImplementationMetaclass()
            {
                this.FInstanceTypeHandle = typeof(ContainerImplementation).TypeHandle;
            }
            public virtual object CreateInstance(TPlatformComponent AContainer)
            {
                object Result = new ContainerImplementation(AContainer);
                return Result;
            }
            static ContainerImplementationMetaclass()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ContainerImplementation).TypeHandle);
            }
        }
    }
}
