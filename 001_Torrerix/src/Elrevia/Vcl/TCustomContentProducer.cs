/*
 * Provides a content-producer component whose own logic is small: it keeps a reference to an
 * application dispatcher, and a chain of content methods lets subclasses supply output. Nearly
 * every other member hands `this` to static helpers (`TComponentHelper`, `TPersistentHelper`,
 * `TObjectHelper`), so naming, tags, streaming, ownership and class queries all live in those
 * helpers rather than in fields here. The dispatcher field is set through `SetAppDispatcher` and
 * `ReplaceDispatcher`, and cleared by `Notification` when that component is removed. It is read
 * back either raw or resolved to `IWebDispatcherAccess`. Explicit interface members forward to the
 * protected internal virtuals, so subclass overrides also take effect when the object is called
 * through its interfaces.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
    [ToolboxItem(false), Elrevia.Delphi.TUnitName("Elrevia.Vcl.HTTPApp")]    
    public class TCustomContentProducer : System.ComponentModel.Component, ISetAppDispatcher, IGetAppDispatcher, IProduceContent, IProduceContentFrom, IComponentBase, IDesignPersistent
    {
        /// <summary>
        /// The dispatcher as last given, kept as a plain `Component`. It is written only by
        /// `ReplaceDispatcher`, and by `Notification` when that component is removed, so it is null
        /// before any dispatcher is set and after the dispatcher goes away.
        /// </summary>
        internal System.ComponentModel.Component appDispatcher;

        /// <summary>
        /// Converts the stored component to the dispatcher-access interface on every call and
        /// caches nothing. It returns null when no dispatcher is set, and also when the lookup
        /// result is not an `IWebDispatcherAccess`.
        /// </summary>
        internal IWebDispatcherAccess ResolveDispatcherAccess()
        {
            object n;

            if (appDispatcher == null)
                return null;

            // The `out` value is cast with `as` rather than relying on the return value of
            // `Supports`, so a component that lacks the interface gives null instead of an
            // exception.
            Elrevia.Vcl.Units.SysUtils.Supports(appDispatcher, typeof(IWebDispatcherAccess).TypeHandle, out n);
            return n as IWebDispatcherAccess;
        }
				
        /// <summary>
        /// Setting the same reference again, or null over null, changes nothing and does not
        /// register a second time. A non-null new dispatcher is asked to send this producer a free
        /// notification, which is what lets `Notification` clear the field when that component is
        /// removed.
        /// </summary>
        internal void ReplaceDispatcher(System.ComponentModel.Component ADispatcher)
        {
            if (!Object.Equals(appDispatcher, ADispatcher))
            {
                // A null argument skips registration and simply clears the reference.
                if (ADispatcher != null)
                    TComponentHelper.FreeNotification(ADispatcher, this);
                appDispatcher = ADispatcher;
            }
        }
				
        /// <summary>
        /// Goes through the virtual `Content`, so the text comes from whatever the most derived
        /// class returns.
        /// </summary>
        protected internal System.String ProduceContent()
        {
            System.String c;
            c = Content();
            return c;
        }

        string IProduceContent.ProduceContent()
        {
            return this.ProduceContent();
        }
				
        /// <summary>
        /// Routes to the virtual `ContentFromStream`; by default that ignores the stream and
        /// returns `Content()`.
        /// </summary>
        protected internal System.String ProduceContentFromStream(Elrevia.Vcl.TStream Stream)
        {
            System.String c;
            c = ContentFromStream(Stream);
            return c;
        }
				
        string IProduceContentFrom.ProduceContentFromStream(Elrevia.Vcl.TStream Stream)
        {
            return this.ProduceContentFromStream(Stream);
        }
				
        /// <summary>
        /// Routes to the virtual `ContentFromString`; by default the string is ignored and
        /// `Content()` is returned.
        /// </summary>
        protected internal System.String ProduceContentFromString([System.Runtime.InteropServices.In] System.String S)
        {
            System.String c;
            c = ContentFromString(S);
            return c;
        }

        string IProduceContentFrom.ProduceContentFromString(string S)
        {
            return this.ProduceContentFromString(S);
        }
				
        /// <summary>
        /// The only setter path for the dispatcher; all of its logic sits in `ReplaceDispatcher`.
        /// </summary>
        protected internal void SetAppDispatcher([System.Runtime.InteropServices.In] System.ComponentModel.Component ADispatcher)
        {
            ReplaceDispatcher(ADispatcher);
        }

        void ISetAppDispatcher.SetAppDispatcher(System.ComponentModel.Component ADispatcher)
        {
            this.SetAppDispatcher(ADispatcher);
        }
				
        /// <summary>
        /// Returns the raw stored component without the interface lookup that the `Dispatcher`
        /// property performs.
        /// </summary>
        protected internal System.ComponentModel.Component GetAppDispatcher()
        {
            System.ComponentModel.Component c;
            c = appDispatcher;
            return c;
        }

        System.ComponentModel.Component IGetAppDispatcher.GetAppDispatcher()
        {
            return this.GetAppDispatcher();
        }
				
        /// <summary>
        /// The helper's standard handling runs first. After that, only an `opRemove` for the
        /// component currently held as dispatcher drops the reference, so neither dispatcher
        /// property keeps returning a removed component. Any other operation, or a removal of some
        /// other component, leaves the field as it is.
        /// </summary>
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            if (Operation == Elrevia.Vcl.TOperation.opRemove && Object.Equals(AComponent, appDispatcher))
                appDispatcher = null;
        }

        void IComponentBase.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }
        /// <summary>
        /// Base output is an empty string. Both input-taking variants below fall back to this
        /// method, so a subclass that overrides only `Content` returns the same text from all three
        /// entry points.
        /// </summary>
        public virtual System.String Content()
        {
            return "";
        }
        /// <summary>
        /// The default ignores the stream entirely. For example, with `Content` overridden to
        /// return "abc", `ContentFromStream(anyStream)` also returns "abc".
        /// </summary>
        public virtual System.String ContentFromStream(Elrevia.Vcl.TStream Stream)
        {
            return Content();
        }
        /// <summary>
        /// As with the stream variant, `S` is unused unless a subclass overrides this method.
        /// </summary>
        public virtual System.String ContentFromString([System.Runtime.InteropServices.In] System.String S)
        {
            return Content();
        }
				
        /// <summary>
        /// Hidden from the property browser. Each read calls `ResolveDispatcherAccess`, so the
        /// result follows the current field value and is null whenever no dispatcher is set or it
        /// lacks the interface.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Elrevia.Vcl.IWebDispatcherAccess Dispatcher
        {
            get
            {
                IWebDispatcherAccess c;
                c = ResolveDispatcherAccess();
                return c;
            }
						
        }

        /// <summary>
        /// Gives the stored component itself, even one that does not support
        /// `IWebDispatcherAccess`.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.ComponentModel.Component DispatcherComponent
        {
            get
            {
                System.ComponentModel.Component c;
                c = appDispatcher;
                return c;
            }
						
        }

        /// <summary>
        /// The name is held by `TComponentHelper`, not in a field of this class.
        /// </summary>
        [return: Elrevia.Vcl.TComponentName]
        protected internal System.String GetName()
        {
            return Elrevia.Vcl.TComponentHelper.GetName(this);
        }
				
        /// <summary>
        /// Marked as a special-name `get_` accessor so that `Name` can be read in property form; it
        /// goes through `GetName`.
        /// </summary>
        [return: Elrevia.Vcl.TComponentName]
        [System.Runtime.CompilerServices.SpecialName]
        public System.String get_Name()
        {
            System.String c;
            c = GetName();
            return c;
        }
				
        /// <summary>
        /// Virtual, so both the `IComponentBase` route and `set_Name` reach any subclass override
        /// before the helper stores the name.
        /// </summary>
        protected internal virtual void SetName([System.Runtime.InteropServices.In] [Elrevia.Vcl.TComponentName] System.String NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }
        void IComponentBase.SetName(string NewName)
        {
            this.SetName(NewName);
        }
				
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Name([System.Runtime.InteropServices.In] [Elrevia.Vcl.TComponentName] System.String NewName)
        {
            SetName(NewName);
        }
				
        /// <summary>
        /// The helper decides whether the name is written out when the component is streamed.
        /// </summary>
        public bool stored_Name()
        {
	        return TComponentHelper.stored_Name(this);
        }

        [return: Elrevia.Vcl.Variant]
        protected internal object GetTag()
        {
            return Elrevia.Vcl.TComponentHelper.GetTag(this);
        }

        /// <summary>
        /// Shown in the browser, although no storage exists here; reads and writes pass through
        /// `GetTag` and `SetTag` to `TComponentHelper`.
        /// </summary>
        [Elrevia.Vcl.Variant]
        [Browsable(true)]
        public object Tag
        {
            [return: Elrevia.Vcl.Variant]
            get
            {
                return GetTag();
            }
            [param: Elrevia.Vcl.Variant]
            set
            {
                SetTag(value);
            }
        }
				
        protected internal void SetTag([Elrevia.Vcl.Variant] object Value)
        {
            Elrevia.Vcl.TComponentHelper.SetTag(this, Value);
        }
				
        /// <summary>
        /// Unlike the virtual `SetName`, this cannot be overridden and calls the helper's
        /// `ChangeName` directly.
        /// </summary>
        protected internal void ChangeName([System.Runtime.InteropServices.In] [Elrevia.Vcl.TComponentName] System.String NewName)
        {
            Elrevia.Vcl.TComponentHelper.ChangeName(this, NewName);
        }
				
        /// <summary>
        /// Called during streaming through `IDesignPersistent`; override it to add extra stored
        /// properties, and call this base version to keep the helper's defaults.
        /// </summary>
        protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IDesignPersistent.DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            this.DefineProperties(Filer);
        }
				
        /// <summary>
        /// The helper supplies the default child enumeration; `Proc` is called back for children
        /// found relative to `Root`.
        /// </summary>
        protected internal virtual void GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void IComponentBase.GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            this.GetChildren(Proc, Root);
        }
				
        protected internal virtual System.ComponentModel.Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        System.ComponentModel.Component IComponentBase.GetChildOwner()
        {
            return this.GetChildOwner();
        }
				
        protected internal virtual System.ComponentModel.Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        System.ComponentModel.Component IComponentBase.GetChildParent()
        {
            return this.GetChildParent();
        }
				
        /// <summary>
        /// Ownership is looked up through `TComponentHelper` on each call.
        /// </summary>
        protected internal virtual System.MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        System.MarshalByRefObject IDesignPersistent.GetOwner()
        {
            return this.GetOwner();
        }
				
        protected internal Elrevia.Vcl.TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }
				
        /// <summary>
        /// Signature of an `EventHandler`, so it can be attached to a dispose event; the helper
        /// does the work.
        /// </summary>
        protected internal void HandleDisposed(System.Object Sender, EventArgs Args)
        {
            Elrevia.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
        }
				
        /// <summary>
        /// Called after streaming has finished loading; overrides should still call this so the
        /// helper's post-load handling runs.
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void IComponentBase.Loaded()
        {
            this.Loaded();
        }
				
        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void IComponentBase.PaletteCreated()
        {
            this.PaletteCreated();
        }
				
        /// <summary>
        /// Reading and writing component state both go through virtuals, so a subclass can extend
        /// them on both sides.
        /// </summary>
        protected internal virtual void ReadState(Elrevia.Vcl.TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IComponentBase.ReadState(Elrevia.Vcl.TReader Reader)
        {
            this.ReadState(Reader);
        }
				
        protected internal void SetAncestor(bool Value)
        {
            Elrevia.Vcl.TComponentHelper.SetAncestor(this, Value);
        }
				
        /// <summary>
        /// `SetChildren` defaults to true; the helper is given both flags as passed.
        /// </summary>
        protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
        {
            Elrevia.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
        }
				
        protected internal void SetInline(bool Value)
        {
            Elrevia.Vcl.TComponentHelper.SetInline(this, Value);
        }
				
        protected internal void SetDesignInstance(bool Value)
        {
            Elrevia.Vcl.TComponentHelper.SetDesignInstance(this, Value);
        }
				
        /// <summary>
        /// `Order` is passed to the helper unchanged; this method does no range check of its own.
        /// </summary>
        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void IComponentBase.SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }
				
        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void IComponentBase.Updating()
        {
            this.Updating();
        }
				
        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void IComponentBase.Updated()
        {
            this.Updated();
        }
				
        /// <summary>
        /// Rename checks go through the helper; an override can add its own checks before or after
        /// calling the base.
        /// </summary>
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] System.String CurName, [System.Runtime.InteropServices.In] System.String NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IComponentBase.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }
				
        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IComponentBase.ValidateContainer(System.ComponentModel.Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }
				
        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IComponentBase.ValidateInsert(System.ComponentModel.Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }
				
        protected internal virtual void WriteState(Elrevia.Vcl.TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void IComponentBase.WriteState(Elrevia.Vcl.TWriter Writer)
        {
            this.WriteState(Writer);
        }
				
        /// <summary>
        /// Hands this instance and its owner to `TComponentHelper.Create`, which takes care of any
        /// owner registration. `ContentProducerClass.CreateWithOwner` builds objects through this
        /// constructor.
        /// </summary>
        public TCustomContentProducer(System.ComponentModel.Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }
        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }
        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }
        /// <summary>
        /// Action handling is left entirely to the helper, and its boolean result is returned
        /// unchanged.
        /// </summary>
        public virtual bool ExecuteAction(Elrevia.Vcl.TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }
        /// <summary>
        /// The search is done by `TComponentHelper` on this component.
        /// </summary>
        public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In] System.String AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }
        /// <summary>
        /// The direction is this-first: `this` is passed as the notifying component and
        /// `AComponent` as the one to be told. `ReplaceDispatcher` calls the helper with the
        /// arguments in the opposite order.
        /// </summary>
        public void FreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }
        public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }
        public Elrevia.Vcl.TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }
        public virtual System.ComponentModel.Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }
        public virtual System.String GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }
        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }
        public void InsertComponent(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }
        public void RemoveComponent(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }
        public virtual void SetParentComponent(System.ComponentModel.Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }
        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }
        public virtual bool UpdateAction(Elrevia.Vcl.TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }
        public bool IsImplementorOf([System.Runtime.InteropServices.In] [Elrevia.Delphi.IInterface] System.Object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }
        /// <summary>
        /// Passes the interface object and the operation to the helper and returns its result.
        /// </summary>
        public bool ReferenceInterface([System.Runtime.InteropServices.In] [Elrevia.Delphi.IInterface] System.Object I, Elrevia.Vcl.TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }
        /// <summary>
        /// Static, so it acts on the `Instance` argument, never on `this`.
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In] System.String NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }
        /// <summary>
        /// `Assign` and `AssignTo` rely on `TPersistentHelper` for the copy.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IDesignPersistent.AssignTo(System.MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        public virtual void Assign(System.MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }
        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }
        /// <summary>
        /// Releasing the object is done by `TObjectHelper`, not by `Dispose` code in this class.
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
        /// <summary>
        /// Class-level queries receive the class reference as `Self` rather than working on an
        /// instance.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.String ClassName(Elrevia.Vcl.TCustomContentProducer.ContentProducerClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(Elrevia.Vcl.TCustomContentProducer.ContentProducerClass Self, [System.Runtime.InteropServices.In] System.String Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)][return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Vcl.TCustomContentProducer.ContentProducerClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(Elrevia.Vcl.TCustomContentProducer.ContentProducerClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(Elrevia.Vcl.TCustomContentProducer.ContentProducerClass Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(Elrevia.Vcl.TCustomContentProducer.ContentProducerClass Self, [System.Runtime.InteropServices.In] System.String AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.String MethodName(Elrevia.Vcl.TCustomContentProducer.ContentProducerClass Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }
        /// <summary>
        /// Looks up a field by name on this instance through `TObjectHelper`.
        /// </summary>
        public System.Object FieldAddress([System.Runtime.InteropServices.In] System.String AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref System.Object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Forces the `HTTPApp` unit's class constructor to run before this type is first used, so
        /// that unit's static setup always comes first.
        /// </summary>
        static TCustomContentProducer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HTTPApp).TypeHandle);
        }
        /// <summary>
        /// Parameterless constructor that does no setup: unlike the owner constructor, it makes no
        /// `TComponentHelper.Create` call. `CreateDefault` uses it.
        /// </summary>
        public TCustomContentProducer()
        {
        }
        /// <summary>
        /// Class-reference object for `TCustomContentProducer`; its instance type handle names this
        /// class, and `Singleton` holds the shared instance.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class ContentProducerClass : Elrevia.Delphi.ClassReference
        {
            public static Elrevia.Vcl.TCustomContentProducer.ContentProducerClass Singleton;
            public ContentProducerClass()
            {
                FInstanceTypeHandle = typeof( Elrevia.Vcl.TCustomContentProducer).TypeHandle;
            }
			
            /// <summary>
            /// Creates `Singleton`, then forces the outer class's static constructor. Touching this
            /// class reference therefore also runs the `HTTPApp` initialization.
            /// </summary>
            static ContentProducerClass()
            {
                Singleton = new Elrevia.Vcl.TCustomContentProducer.ContentProducerClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCustomContentProducer).TypeHandle);
            }
						
            /// <summary>
            /// Passes this class reference and the two ID strings to the helper, which performs the
            /// registry update.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] System.String ClassID, [System.Runtime.InteropServices.In] System.String ProgID)
            {
                Elrevia.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
						
            /// <summary>
            /// The type to construct is fixed: each call creates a plain `TCustomContentProducer`,
            /// never a subclass.
            /// </summary>
            public virtual System.Object CreateWithOwner(System.ComponentModel.Component AOwner)
            {
                System.Object ret;
                ret = new Elrevia.Vcl.TCustomContentProducer(AOwner);
                return ret;
            }
						
            /// <summary>
            /// Uses the parameterless constructor, so the new object gets no helper setup and no
            /// owner.
            /// </summary>
            public virtual System.Object CreateDefault()
            {
                System.Object ret;
                ret = new Elrevia.Vcl.TCustomContentProducer();
                return ret;
            }
        }
    }
}
