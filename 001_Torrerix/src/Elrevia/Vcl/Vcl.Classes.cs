/*
 * Connects clients to actions through links. A TBasicAction keeps a list of TBasicActionLink
 * objects, and each link holds a back reference to its action; RegisterChanges and
 * UnRegisterChanges keep the two sides in step. A client calls Execute or Update on its link,
 * which forwards to the action. The action runs its single OnExecute or OnUpdate handler and
 * reports whether one was set. A new OnExecute handler is pushed to every registered link and then
 * announced through the action's OnChange handler. The action also tracks the component that
 * triggered it through free notification, and hands its component and persistence behaviour to
 * TComponentHelper and TPersistentHelper, with a nested factory per class that records the
 * instance type and builds instances.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl {
        /// <remarks>
        ///   <para>Instances of the class maintain a link from a client object to a
        ///     TBasicAction object.</para>
        /// </remarks>
        [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Classes")]
        public class TBasicActionLink : System.IDisposable {
            /// <summary>
            /// Holds a single change handler, not a multicast list. The OnChange event accessors
            /// overwrite it on add and clear it on remove only when the same delegate is passed.
            /// </summary>
            internal TNotifyEvent onChangeHandler;

            /// <summary>
            /// Back reference to the linked action. SetAction and TBasicAction.RegisterChanges
            /// write it, and TBasicAction.UnRegisterChanges clears it. Assigning it alone leaves
            /// the action's client list out of step with the link.
            /// </summary>
            protected internal TBasicAction FAction;
 
            /// <summary>
            /// Set by the first Dispose call so that any later Dispose call does nothing.
            /// </summary>
            protected internal bool Disposed_;

            /// <summary>
            /// Hook called from the constructor with the client passed to it; the base version
            /// ignores it. Because it is virtual and called during construction, an override runs
            /// before the derived class's constructor body, so it cannot rely on fields that body
            /// sets.
            /// </summary>
            protected internal virtual void AssignClient(object AClient) {
            }

            /// <summary>
            /// Raises OnChange with the linked action as the sender, not the link. With no handler
            /// set it does nothing.
            /// </summary>
            protected internal virtual void Change() {
                {
                    if (onChangeHandler != null) {
                        onChangeHandler.Invoke(FAction);
                    }
                }
            }

            /// <summary>
            /// Base links always report true.
            /// </summary>
            protected internal virtual bool IsOnExecuteLinked() {
                bool result = default(bool);
                result = true;
                return result;
            }

            /// <summary>
            /// Moves the link from its current action to Value and keeps both sides in step: the
            /// old action drops the link from its client list, then the new one appends it. Passing
            /// the current action does nothing, so this path never registers the link twice with
            /// the same action. Passing null only detaches.
            /// </summary>
            protected internal virtual void SetAction(TBasicAction Value) {
                if (!object.ReferenceEquals(Value, FAction)) {
                    if (FAction != null) {
                        FAction.UnRegisterChanges(this);
                    }
                    // UnRegisterChanges on the old action has just nulled FAction. RegisterChanges
                    // then writes the same action again, so the two writes agree.
                    FAction = Value;
                    if (Value != null) {
                        Value.RegisterChanges(this);
                    }
                }
            }

            /// <summary>
            /// Receives the OnExecute handler that TBasicAction.SetOnExecute pushes to each
            /// registered link; the base version ignores it.
            /// </summary>
            protected internal virtual void SetOnExecute(TNotifyEvent Value) {
            }

            /// <summary>
            /// The link starts unlinked: FAction stays null until Action is assigned, and the
            /// client is only handed to AssignClient.
            /// </summary>
            public TBasicActionLink(object AClient) {
                AssignClient(AClient);
            }

            /// <summary>
            /// Detaches from the action through UnRegisterChanges, which also nulls FAction. The
            /// Disposed_ flag skips a second call, and the client object is not touched.
            /// </summary>
            public virtual void Dispose() {
                if (!Disposed_) {
                    if (FAction != null) {
                        FAction.UnRegisterChanges(this);
                    }
                    Disposed_ = true;
                }
            }

            /// <summary>
            /// Records AComponent, null by default, as the action's ActionComponent before running
            /// it, so the handler can see which component triggered it. Returns true only when the
            /// action has an OnExecute handler. Expects Action to be set, because FAction is used
            /// without a null check.
            /// </summary>
            public virtual bool Execute([Optional, DefaultParameterValue((System.ComponentModel.Component)null)] System.ComponentModel.Component AComponent) {
                bool result = default(bool);
                // Assigning ActionComponent moves the action's free notification to AComponent. If
                // that component is later removed, the action clears its reference.
                FAction.ActionComponent = AComponent;
                result = FAction.Execute();
                return result;
            }

            /// <summary>
            /// Forwards to the action's Update and returns true only when the action has an
            /// OnUpdate handler. Like Execute, it expects a linked action.
            /// </summary>
            public virtual bool Update() {
                bool result = default(bool);
                result = FAction.Update();
                return result;
            }


            /// <summary>
            /// Synchronized instance methods lock on the link itself, so reads and writes of the
            /// change handler through these accessors are serialized per link.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            public TNotifyEvent get_OnChange() {
                TNotifyEvent Result = default(TNotifyEvent);
                Result = onChangeHandler;
                return Result;
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            public void set_OnChange(TNotifyEvent Value) {
                onChangeHandler = Value;
            }
            /// <summary>
            /// The event keeps only one handler. Adding A then B leaves just B, and removing A
            /// afterwards changes nothing because A no longer matches the stored delegate.
            /// </summary>
            [BrowsableAttribute(false)]
            public event TNotifyEvent OnChange {
                [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
                add {
                    set_OnChange(value);
                }
                [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
                remove {
                    if (((object)get_OnChange() == (object)value)) {
                        set_OnChange(null);
                    }
                }
            }
            /// <summary>
            /// Reading returns the stored action. Writing goes through SetAction, so the client
            /// lists of the old and new actions are updated.
            /// </summary>
            [System.ComponentModel.BrowsableAttribute(false)]
			public TBasicAction Action{
				get{
					TBasicAction Result = default(TBasicAction);
					Result = FAction;
					return Result;
				}
				set {
					SetAction(value);
				}
			}
            #region Static Class Methods
/// <summary>
/// Forces the class constructor of the Classes unit type to run before this class is first used, so
/// that type's static setup is in place.
/// </summary>
static TBasicActionLink() {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            }
/// <summary>
/// Free and the other members in this region delegate to TObjectHelper. The static ones take the
/// factory object as Self in place of a class reference.
/// </summary>
public void Free() {
                TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType() {
                return TObjectHelper.ClassType(this);
        }
        [Elrevia.Delphi.TMethodAttribute((uint)(0x00000004))]
        public static string ClassName(BasicActionLinkFactory Self) {
            return TObjectHelper.ClassName(Self);
        }
        [Elrevia.Delphi.TMethodAttribute((uint)(0x00000004))]
        public static bool ClassNameIs(BasicActionLinkFactory Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [Elrevia.Delphi.TMethodAttribute((uint)(0x00000004))]
        [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(BasicActionLinkFactory Self) {
            return TObjectHelper.ClassParent(Self);
        }
        [Elrevia.Delphi.TMethodAttribute((uint)(0x00000004))]
        public static Type ClassInfo(BasicActionLinkFactory Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        [Elrevia.Delphi.TMethodAttribute((uint)(0x00000004))]
        public static bool InheritsFrom(BasicActionLinkFactory Self, Elrevia.Delphi.ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [Elrevia.Delphi.TMethodAttribute((uint)(0x00000004))]
        public static System.Reflection.MemberInfo MethodAddress(BasicActionLinkFactory Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [Elrevia.Delphi.TMethodAttribute((uint)(0x00000004))]
        public static string MethodName(BasicActionLinkFactory Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

               /// <summary>
               /// Class-reference object for TBasicActionLink: it records the instance type handle
               /// and can construct a link for a given client.
               /// </summary>
               [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
#pragma warning disable 0108
        public class BasicActionLinkFactory : Elrevia.Delphi.ClassReference {
        /// <summary>
        /// Shared factory instance, created when the factory's static fields are initialised.
        /// </summary>
        public static BasicActionLinkFactory Instance = new BasicActionLinkFactory();

        /// <summary>
        /// FInstanceTypeHandle identifies the type this class reference produces.
        /// </summary>
        public BasicActionLinkFactory() {
            FInstanceTypeHandle = typeof(TBasicActionLink).TypeHandle;
        }

        /// <summary>
        /// Ensures the static constructor of TBasicActionLink has run before the factory is used,
        /// and through it the Classes unit type's constructor as well.
        /// </summary>
        static BasicActionLinkFactory(){
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBasicActionLink).TypeHandle);
        }

        /// <summary>
        /// Builds a plain TBasicActionLink for AClient. The result is typed object, so callers cast
        /// it.
        /// </summary>
        public virtual object CreateInstance(
        object AClient) {
            object result = default(object);
            result = new TBasicActionLink(AClient);
            return result;
        }

        }
#pragma warning restore 0108
        #endregion
        }

        /// <remarks>
        ///   <para>TBasicAction defines a basic action, but does not provide much functionality of
        ///     its own.</para>
        /// </remarks>
        [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Classes")]
        [System.ComponentModel.ToolboxItemAttribute(false)]
        [System.ComponentModel.Design.Serialization.RootDesignerSerializerAttribute("", "", false)]
        public class TBasicAction : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.IComponentBase, Elrevia.Vcl.IDesignPersistent {
            /// <summary>
            /// Component that triggered the current execution. It changes only through
            /// UpdateActionComponent, so the free notification follows it, and Notification clears
            /// it when that component is removed.
            /// </summary>
            internal System.ComponentModel.Component actionComponent;
            /// <summary>
            /// Like the execute and update handlers below, this is a single delegate rather than a
            /// list, and each event's add overwrites it.
            /// </summary>
            internal TNotifyEvent onChangeHandler;
            internal TNotifyEvent onExecuteHandler;
            internal TNotifyEvent onUpdateHandler;
            /// <summary>
            /// Swaps the tracked component in three steps: it drops the free notification on the
            /// old one, stores Value, then requests one on the new one. Setting the same component
            /// again does nothing, and null just clears the field after releasing the old
            /// notification.
            /// </summary>
            internal void UpdateActionComponent([In] System.ComponentModel.Component Value) {
                System.ComponentModel.Component c=actionComponent;
                System.ComponentModel.Component f=Value;
                if (!object.ReferenceEquals(c, f)) {
                    if (actionComponent != null) {
                        TComponentHelper.RemoveFreeNotification(actionComponent,this);
                    }
                    actionComponent = Value;
                    if (actionComponent != null) {
                        TComponentHelper.FreeNotification(actionComponent,this);
                    }
                }
            }

           	/// <summary>
           	/// Registered links in registration order. RegisterChanges appends to it, and
           	/// UnRegisterChanges removes entries by reference, searching from the end.
           	/// </summary>
           	protected internal TList FClients;
            /// <summary>
            /// Guards Dispose so its cleanup runs only once.
            /// </summary>
            protected internal bool Disposed_;

            /// <summary>
            /// Raises OnChange with the action as sender. SetOnExecute calls it after every handler
            /// change.
            /// </summary>
            protected internal virtual void Change() {
                {
                    if (onChangeHandler != null) {
                        onChangeHandler.Invoke(this);
                    }
                }
            }

            /// <summary>
            /// Pushes the new handler to each registered link first, then stores it, then raises
            /// OnChange, so links and change listeners all see the same value. Setting null follows
            /// the same path and clears the handler.
            /// </summary>
            protected internal virtual void SetOnExecute(TNotifyEvent Value) {
                int LI=default(int);
                for (LI = 0; (LI <= (FClients.Count - 1)); LI++) {
                    (FClients[LI] as TBasicActionLink).SetOnExecute(Value);
                }
                onExecuteHandler = Value;
                Change();
            }

            /// <summary>
            /// These accessors lock on the action instance. The protected OnChange event below uses
            /// them and, like the link's event, keeps just one handler.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            protected internal TNotifyEvent get_OnChange() {
                TNotifyEvent Result = default(TNotifyEvent);
                Result = onChangeHandler;
                return Result;
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            protected internal void set_OnChange(TNotifyEvent Value) {
                onChangeHandler = Value;
            }
            [BrowsableAttribute(false)]
            protected internal event TNotifyEvent OnChange {
                [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
                add {
                    set_OnChange(value);
                }
                [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
                remove {
                    if (((object)get_OnChange() == (object)value)) {
                        set_OnChange(null);
                    }
                }
            }

            /// <summary>
            /// TComponentHelper does its standard handling first. Then, on opRemove for the tracked
            /// component, actionComponent is cleared directly without removing the free
            /// notification. Any other operation, or the removal of another component, leaves the
            /// field alone.
            /// </summary>
            protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
                
                TComponentHelper.Notification(this, AComponent, Operation);
                switch (Operation) {
                    case TOperation.opRemove:
                        if ((AComponent == ActionComponent)) {
                            actionComponent = null;
                        }
                        break;
                }
            }
            /// <summary>
            /// Explicit interface members like this one forward to the protected virtual method, so
            /// calls made through IComponentBase or IDesignPersistent reach any override.
            /// </summary>
            void Elrevia.Vcl.IComponentBase.Notification([In] System.ComponentModel.Component AComponent, [In] TOperation Operation) {
            	this.Notification(AComponent,Operation);
            }
            /// <summary>
            /// Exposes the link list itself. The setter replaces the list outright without
            /// registering or detaching any links.
            /// </summary>
            protected internal TList Clients {
                get {
                    TList Result = default(TList);
                    Result = FClients;
                    return Result;
                }
                set {
                    FClients = value;
                }
            }


           /// <summary>
           /// Lets TComponentHelper set up ownership under AOwner, then starts with an empty client
           /// list.
           /// </summary>
           public TBasicAction(System.ComponentModel.Component AOwner) {
                TComponentHelper.Create(this, AOwner);
                FClients = new TList();
            }


            /// <summary>
            /// Hides Component.Dispose instead of overriding it. It runs when called on a
            /// TBasicAction reference or through IDisposable, which the class re-declares, but not
            /// through a Component-typed reference. After the base disposal it drops the free
            /// notification on the tracked component and detaches every link, nulling each link's
            /// FAction.
            /// </summary>
            public virtual new void Dispose() {
                {
                    if (!Disposed_) {
                        base.Dispose();
                        if (ActionComponent != null) {
                            TComponentHelper.RemoveFreeNotification(ActionComponent,this);
                        }
                        // Detaches links from the end of the list. UnRegisterChanges searches from
                        // the end, so it matches the last entry on its first comparison.
                        while (FClients.Count > 0) {
                            UnRegisterChanges(FClients.Last() as TBasicActionLink);
                        }
                        Disposed_ = true;
                    }
                }
            }

            /// <summary>
            /// Base actions handle no target: this method and the two target methods below are
            /// overridable defaults that return false or do nothing.
            /// </summary>
            public virtual bool HandlesTarget(object Target) {
                bool result = default(bool);
                result = false;
                return result;
            }

            public virtual void UpdateTarget(object Target) {
            }

            public virtual void ExecuteTarget(object Target) {
            }

            /// <summary>
            /// Runs OnExecute with the action as sender and returns true, or returns false when no
            /// handler is set. If a link set ActionComponent, it is still in place during the call.
            /// </summary>
            public virtual bool Execute() {
                bool result = default(bool);
                if (onExecuteHandler != null) {
                    onExecuteHandler.Invoke(this);
                    result = true;
                } else {
                    result = false;
                }
                return result;
            }

            /// <summary>
            /// Sets the link's back reference and appends the link without a duplicate check.
            /// Registering the same link twice leaves two entries, and one UnRegisterChanges call
            /// removes only the later one. No OnChange is raised.
            /// </summary>
            public void RegisterChanges(TBasicActionLink Value) {
                Value.FAction = this;
                FClients.Add(Value);
            }

            /// <summary>
            /// Removes only the last matching entry and nulls the link's FAction at that point. If
            /// Value is not in the list, nothing changes, including its FAction. Example: with the
            /// list [A, B, A] and Value A, index 2 is deleted, leaving [A, B].
            /// </summary>
            public void UnRegisterChanges(TBasicActionLink Value) {
                int I=default(int);
                for (I = (FClients.Count - 1); (I >= 0); I--) {
                    if (object.ReferenceEquals(FClients[I], Value)) {
                        Value.FAction = null;
                        FClients.Delete(I);
                        return;
                    }
                }
            }

            /// <summary>
            /// Follows the same pattern as Execute for OnUpdate: it returns true after running the
            /// handler and false when there is none.
            /// </summary>
            public virtual bool Update() {
                bool result = default(bool);
                if (onUpdateHandler != null) {
                    onUpdateHandler.Invoke(this);
                    result = true;
                } else {
                    result = false;
                }
                return result;
            }


            /// <summary>
            /// Writes go through UpdateActionComponent, so the free notification moves with the
            /// value. TBasicActionLink.Execute assigns through this setter.
            /// </summary>
            [BrowsableAttribute(false)]
            public System.ComponentModel.Component ActionComponent {
                get {
                    System.ComponentModel.Component Result = default(System.ComponentModel.Component);
                    Result = actionComponent;
                    return Result;
                }
                [param: In]
                set {
                    UpdateActionComponent(value);
                }
            }
            /// <summary>
            /// Reading returns the stored handler. Writing goes through SetOnExecute, so every
            /// assignment, including through the event's add and remove, is pushed to the links and
            /// raises OnChange.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            public TNotifyEvent get_OnExecute() {
                TNotifyEvent Result = default(TNotifyEvent);
                Result = onExecuteHandler;
                return Result;
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            public void set_OnExecute(TNotifyEvent Value) {
                SetOnExecute(Value);
            }
            /// <summary>
            /// Adding replaces any earlier handler. Removing clears it only when the given delegate
            /// is the stored one, and that clear also goes through SetOnExecute.
            /// </summary>
            [BrowsableAttribute(false)]
            public event TNotifyEvent OnExecute {
                [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
                add {
                    set_OnExecute(value);
                }
                [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
                remove {
                    if (((object)get_OnExecute() == (object)value)) {
                        set_OnExecute(null);
                    }
                }
            }
            /// <summary>
            /// OnUpdate is stored directly. Unlike OnExecute, a change to it is not passed to links
            /// and raises no OnChange.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            public TNotifyEvent get_OnUpdate() {
                TNotifyEvent Result = default(TNotifyEvent);
                Result = onUpdateHandler;
                return Result;
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            public void set_OnUpdate(TNotifyEvent Value) {
                onUpdateHandler = Value;
            }
            [BrowsableAttribute(false)]
            public event TNotifyEvent OnUpdate {
                [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
                add {
                    set_OnUpdate(value);
                }
                [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
                remove {
                    if (((object)get_OnUpdate() == (object)value)) {
                        set_OnUpdate(null);
                    }
                }
            }

            /// <summary>
            /// Each naming, tagging, streaming and ownership member from here on hands the action
            /// to TComponentHelper, which keeps that state rather than fields of this class.
            /// </summary>
            [return: TComponentName]
            protected internal string GetName() {
                return TComponentHelper.GetName(
                        this);
            }
            /// <summary>
            /// Name reads and writes go through GetName and the virtual SetName, so an override of
            /// SetName also covers set_Name and the IComponentBase route.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [return: TComponentName]
            public string get_Name() {
                string Result = default(string);
                Result = GetName();
                return Result;
            }

            protected internal virtual void SetName([TComponentName, In] string NewName) {
                TComponentHelper.SetName(
                    this, NewName);
            }
            void Elrevia.Vcl.IComponentBase.SetName([TComponentName, In] string NewName) {
            	this.SetName(NewName);
            	
            }
            [System.Runtime.CompilerServices.SpecialName]
            public void set_Name([TComponentName, In] string NewName) {
                SetName(NewName);
            }

            /// <summary>
            /// Tells streaming whether Name needs to be stored; TComponentHelper makes that
            /// decision.
            /// </summary>
            public bool stored_Name() {
                return TComponentHelper.stored_Name(
                    this);
            }
            [return: Variant]
            protected internal object GetTag() {
                return TComponentHelper.GetTag(
                    this);
            }
            /// <summary>
            /// Tag accepts any value and reads and writes it through GetTag and SetTag.
            /// </summary>
            [Variant]
            [BrowsableAttribute(true)]
            public object Tag {
                [return: Variant]
                get {
                    object Result = default(object);
                    Result = GetTag();
                    return Result;
                }
                [param: Variant]
                set {
                    SetTag(value);
                }
            }
            protected internal void SetTag([Variant] object Value) {
                TComponentHelper.SetTag(
                    this, Value);
            }
            protected internal void ChangeName([TComponentName, In] string NewName) {
                TComponentHelper.ChangeName(
                    this, NewName);
            }

            protected internal virtual void DefineProperties(TFiler Filer) {
                TComponentHelper.DefineProperties(
                    this, Filer);
            }
            void Elrevia.Vcl.IDesignPersistent.DefineProperties(TFiler Filer) {
            	this.DefineProperties(Filer);
            	
            }
            protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
                TComponentHelper.GetChildren(
                    this, Proc, Root);
            }
            void Elrevia.Vcl.IComponentBase.GetChildren(TGetChildProc Proc, [In] System.ComponentModel.Component Root) {
            	this.GetChildren(Proc,Root);
            	
            }
            protected internal virtual System.ComponentModel.Component GetChildOwner() {
                return TComponentHelper.GetChildOwner(
                        this);
            }
            System.ComponentModel.Component Elrevia.Vcl.IComponentBase.GetChildOwner() {
                return this.GetChildOwner();
            }
            protected internal virtual System.ComponentModel.Component GetChildParent() {
                return TComponentHelper.GetChildParent(
                        this);
            }
            System.ComponentModel.Component Elrevia.Vcl.IComponentBase.GetChildParent() {
                return this.GetChildParent();
            }
            protected internal virtual System.MarshalByRefObject GetOwner() {
                return TComponentHelper.GetOwner(
                        this);
            }
            System.MarshalByRefObject Elrevia.Vcl.IDesignPersistent.GetOwner() {
                return this.GetOwner();
            }
            protected internal TComponentSite GetSiteObject() {
                return TComponentHelper.GetSiteObject(
                        this);
            }
            protected internal void HandleDisposed([In] object Sender, System.EventArgs Args) {
                TComponentHelper.HandleDisposed(
                    this, Sender, Args);
            }
            protected internal virtual void Loaded() {
                TComponentHelper.Loaded(
                    this);
            }
            void Elrevia.Vcl.IComponentBase.Loaded() {
            	this.Loaded();
            	
            }
            protected internal virtual void PaletteCreated() {
                TComponentHelper.PaletteCreated(
                    this);
            }
            void Elrevia.Vcl.IComponentBase.PaletteCreated() {
            	this.PaletteCreated();
            	
            }
            protected internal virtual void ReadState(TReader Reader) {
                TComponentHelper.ReadState(
                    this, Reader);
            }
            void Elrevia.Vcl.IComponentBase.ReadState(TReader Reader) {
            	this.ReadState(Reader);
            	
            }
            protected internal void SetAncestor(bool Value) {
                TComponentHelper.SetAncestor(
                    this, Value);
            }
            protected internal void SetDesigning(bool Value, [In, Optional, DefaultParameterValue((bool)true)] bool SetChildren) {
                TComponentHelper.SetDesigning(
                    this, Value, SetChildren);
            }
            protected internal void SetInline(bool Value) {
                TComponentHelper.SetInline(
                    this, Value);
            }
            protected internal void SetDesignInstance(bool Value) {
                TComponentHelper.SetDesignInstance(
                    this, Value);
            }
            protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) {
                TComponentHelper.SetChildOrder(
                    this, Child, Order);
            }
            void Elrevia.Vcl.IComponentBase.SetChildOrder([In] System.ComponentModel.Component Child, [In] int Order) {
            	this.SetChildOrder(Child,Order);
            	
            }
            protected internal virtual void Updating() {
                TComponentHelper.Updating(
                    this);
            }
            void Elrevia.Vcl.IComponentBase.Updating() {
            	this.Updating();
            	
            }
            protected internal virtual void Updated() {
                TComponentHelper.Updated(
                    this);
            }
            void Elrevia.Vcl.IComponentBase.Updated() {
            	this.Updated();
            	
            }
            protected internal virtual void ValidateRename([In] System.ComponentModel.Component AComponent, [TComponentName, In] string CurName, [TComponentName, In] string NewName) {
                TComponentHelper.ValidateRename(
                    this, AComponent, CurName, NewName);
            }
            void Elrevia.Vcl.IComponentBase.ValidateRename([In] System.ComponentModel.Component AComponent, [TComponentName, In] string CurName, [TComponentName, In] string NewName) {
            	this.ValidateRename(AComponent,CurName,NewName);
            	
            }
            protected internal virtual void ValidateContainer([In] System.ComponentModel.Component AComponent) {
                TComponentHelper.ValidateContainer(
                    this, AComponent);
            }
            void Elrevia.Vcl.IComponentBase.ValidateContainer([In] System.ComponentModel.Component AComponent) {
            	this.ValidateContainer(AComponent);
            	
            }
            protected internal virtual void ValidateInsert([In] System.ComponentModel.Component AComponent) {
                TComponentHelper.ValidateInsert(
                    this, AComponent);
            }
            void Elrevia.Vcl.IComponentBase.ValidateInsert([In] System.ComponentModel.Component AComponent) {
            	this.ValidateInsert(AComponent);
            	
            }
            protected internal virtual void WriteState(TWriter Writer) {
                TComponentHelper.WriteState(
                    this, Writer);
            }
            void Elrevia.Vcl.IComponentBase.WriteState(TWriter Writer) {
            	this.WriteState(Writer);
            	
            }



            /// <summary>
            /// Each public component service below forwards to TComponentHelper with the action as
            /// the subject. The two static ones act on the given Instance instead.
            /// </summary>
            public void DestroyComponents() {
                TComponentHelper.DestroyComponents(
                    this);
            }


            public void Destroying() {
                TComponentHelper.Destroying(
                    this);
            }


            /// <summary>
            /// ExecuteAction and UpdateAction let this component respond when another action is
            /// dispatched to it; TComponentHelper supplies the answer.
            /// </summary>
            public virtual bool ExecuteAction(TBasicAction Action) {
                return TComponentHelper.ExecuteAction(
                            this, Action);
            }

            public System.ComponentModel.Component FindComponent([In] string AName) {
                return TComponentHelper.FindComponent(
                            this, AName);
            }


            /// <summary>
            /// Passes the action as the first argument. UpdateActionComponent does the reverse,
            /// passing the tracked component first and the action second.
            /// </summary>
            public void FreeNotification(System.ComponentModel.Component AComponent) {
                TComponentHelper.FreeNotification(
                    this, AComponent);
            }


           public void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
                TComponentHelper.RemoveFreeNotification(
                    this, AComponent);
            }


            public TComponentEnumerator GetEnumerator() {
                return TComponentHelper.GetEnumerator(
                            this);
            }

            public virtual System.ComponentModel.Component GetParentComponent() {
                return TComponentHelper.GetParentComponent(
                            this);
            }

            public virtual string GetNamePath() {
                return TComponentHelper.GetNamePath(
                            this);
            }

 
            public virtual bool HasParent() {
                return TComponentHelper.HasParent(
                            this);
            }

            public void InsertComponent(System.ComponentModel.Component AComponent) {
                TComponentHelper.InsertComponent(
                    this, AComponent);
            }

            public void RemoveComponent(System.ComponentModel.Component AComponent) {
                TComponentHelper.RemoveComponent(
                    this, AComponent);
            }

            public virtual void SetParentComponent(System.ComponentModel.Component Value) {
                TComponentHelper.SetParentComponent(
                    this, Value);
            }

            public void SetSubComponent(bool IsSubComponent) {
                TComponentHelper.SetSubComponent(
                    this, IsSubComponent);
            }

            public virtual bool UpdateAction(TBasicAction Action) {
                return TComponentHelper.UpdateAction(
                            this, Action);
            }

            public bool IsImplementorOf([In, Elrevia.Delphi.IInterface] object I) {
                return TComponentHelper.IsImplementorOf(
                            this, I);
            }

            public bool ReferenceInterface([In, Elrevia.Delphi.IInterface] object I, TOperation Operation) {
                return TComponentHelper.ReferenceInterface(
                            this, I, Operation);
            }

            public static void ChangeComponentName(System.ComponentModel.Component Instance, [TComponentName, In] string NewName) {
                TComponentHelper.ChangeComponentName(
                    Instance, NewName);
            }

            public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) {
                TComponentHelper.SetComponentParent(
                    Instance, Parent);
            }
            /// <summary>
            /// TPersistentHelper handles copying between persistent objects. AssignTo and Assign
            /// are virtual so a subclass can take over copying.
            /// </summary>
            protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
                TPersistentHelper.AssignTo(
                    this, Dest);
            }
            void Elrevia.Vcl.IDesignPersistent.AssignTo([In] System.MarshalByRefObject Dest) {
            	this.AssignTo(Dest);
            	
            }
            public virtual void Assign([In] System.MarshalByRefObject Source) {
                TPersistentHelper.Assign(
                    this, Source);
            }

            public virtual IDesignerNotify GetRootDesigner() {
                return TPersistentHelper.GetRootDesigner(
                            this);
            }
            #region Static Class Methods
            /// <summary>
            /// Class-reference object for TBasicAction: it records the instance type handle and
            /// builds actions for a given owner.
            /// </summary>
            [System.CLSCompliantAttribute(false)]
            [System.Runtime.InteropServices.ComVisibleAttribute(false)]
#pragma warning disable 0108
            public class BasicActionFactory : Elrevia.Delphi.ClassReference {
            public static BasicActionFactory Instance = new BasicActionFactory();

            public BasicActionFactory() {
                FInstanceTypeHandle = typeof(TBasicAction).TypeHandle;
            }

            static BasicActionFactory() {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBasicAction).TypeHandle);
            }

            /// <summary>
            /// Builds a plain TBasicAction owned by AOwner. The result is typed object, so callers
            /// cast it.
            /// </summary>
            public virtual object CreateInstance(
            System.ComponentModel.Component AOwner) {
                object result = default(object);
                result = new TBasicAction(AOwner);
                return result;
            }

            /// <summary>
            /// Passes the registration update to TComponentHelper with the factory as the first
            /// argument, not an action.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) {
                TComponentHelper.UpdateRegistry(
                    this, Register, ClassID, ProgID);
            }

            }
#pragma warning restore 0108
            /// <summary>
            /// As on the link class, these members forward to TObjectHelper, and the static ones
            /// take the factory as Self.
            /// </summary>
            public void Free() {
                TObjectHelper.Free(this);
            }
            [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
            public Elrevia.Delphi.ClassReference ClassType() {
                return TObjectHelper.ClassType(this);
            }
            [Elrevia.Delphi.TMethodAttribute((uint)(0x00000004))]
            public static string ClassName(BasicActionFactory Self) {
                return TObjectHelper.ClassName(Self);
            }
            [Elrevia.Delphi.TMethodAttribute((uint)(0x00000004))]
            public static bool ClassNameIs(BasicActionFactory Self, [In] string Name) {
                return TObjectHelper.ClassNameIs(Self, Name);
            }
            [Elrevia.Delphi.TMethodAttribute((uint)(0x00000004))]
            [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
            public static Elrevia.Delphi.ClassReference ClassParent(BasicActionFactory Self) {
                return TObjectHelper.ClassParent(Self);
            }
            [Elrevia.Delphi.TMethodAttribute((uint)(0x00000004))]
            public static Type ClassInfo(BasicActionFactory Self) {
                return TObjectHelper.ClassInfo(Self);
            }
            [Elrevia.Delphi.TMethodAttribute((uint)(0x00000004))]
            public static bool InheritsFrom(BasicActionFactory Self, Elrevia.Delphi.ClassReference AClass) {
                return TObjectHelper.InheritsFrom(Self, AClass);
            }
            [Elrevia.Delphi.TMethodAttribute((uint)(0x00000004))]
            public static System.Reflection.MemberInfo MethodAddress(BasicActionFactory Self, [In] string AName) {
                return TObjectHelper.MethodAddress(Self, AName);
            }
            [Elrevia.Delphi.TMethodAttribute((uint)(0x00000004))]
            public static string MethodName(BasicActionFactory Self, System.Reflection.MemberInfo ACode) {
                return TObjectHelper.MethodName(Self, ACode);
            }

            public object FieldAddress([In] string AName) {
                return TObjectHelper.FieldAddress(this, AName);
            }
            public void Dispatch(ref object Message) {
                TObjectHelper.Dispatch(this, ref Message);
            }
            #endregion
            /// <summary>
            /// Runs the Classes unit type's class constructor before TBasicAction is first used, as
            /// the link class does.
            /// </summary>
            static TBasicAction() {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            }
        }
}
