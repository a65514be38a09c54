/*
 * Provides two list types built on `TList`: `TObjectList` can free an item when it is deleted, and
 * `TComponentList` also listens for components being freed elsewhere. Both types hook the `Notify`
 * chain. `TComponentList` first registers or unregisters each item with a free-notification
 * watcher that it creates on the first notification. It then calls `TObjectList.Notify`, which
 * frees deleted items if `OwnsObjects` is set, before calling `TList`'s own handling. When a
 * listed component is freed, the watcher calls `HandleFreeNotify`, which extracts it from the
 * list. Typed members cast between `Component` and `object`. Nested class-reference types supply
 * singletons and factories, linked to one another through `FClassParent`.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Contnrs")]
    public class TComponentList : TObjectList, System.IDisposable
    {
        /// <summary>
        /// Created on the first `Notify` call and released by `Dispose`; all listed components are
        /// registered with this one watcher.
        /// </summary>
        internal System.ComponentModel.Component freeNotifier;
        protected internal bool Disposed_;
        /// <summary>
        /// The watcher is created lazily and has no owner; its `OnFreeNotify` is pointed at
        /// `HandleFreeNotify`. Added items are registered with it, while extracted or deleted items
        /// are unregistered, so that items no longer in the list cause no callback. Other actions
        /// only reach the base class. Unregistering happens before `base.Notify`, which may then
        /// free a deleted item.
        /// </summary>
        protected internal override void Notify(System.Object Instance, Elrevia.Vcl.TListNotification Action)
        {
            TComponentList receiver = this;
            if(receiver.freeNotifier == null)
            {
                freeNotifier = new FreeNotifyWatcher((System.ComponentModel.Component)null);
                (freeNotifier as FreeNotifyWatcher).OnFreeNotify = new ComponentNotifyEvent(HandleFreeNotify);
            }

            switch(Action)
            {
							case TListNotification.lnAdded:
							// Null items may be stored and are skipped, because there is nothing
							// to watch.
							if(Instance != null)
								TComponentHelper.FreeNotification(Instance as System.ComponentModel.Component, receiver.freeNotifier);
							break;
							case TListNotification.lnExtracted:
							case TListNotification.lnDeleted:
							if(Instance != null){
								TComponentList receiver1 = this;
								TComponentHelper.RemoveFreeNotification( Instance as System.ComponentModel.Component, receiver1.freeNotifier);
							}
							break;
						}
						
            base.Notify(Instance, Action);
        }
				
        protected internal System.ComponentModel.Component GetItems(System.Int32 Index)
        {
            System.ComponentModel.Component c;
            // Because of the `as` cast, an item that is not a `Component` is returned as null.
            c = base[Index] as System.ComponentModel.Component;
            return c;
        }
				
        protected internal void SetItems(System.Int32 Index, System.ComponentModel.Component AComponent)
        {
            base[Index] = AComponent;
        }

        /// <summary>
        /// Triggered by the watcher after a listed component is freed. `Extract` takes it out of
        /// the list, and its `lnExtracted` notification unregisters it. `TObjectList.Notify` frees
        /// only on `lnDeleted`.
        /// </summary>
        protected internal void HandleFreeNotify(System.Object Sender, System.ComponentModel.Component AComponent)
        {
            Extract(AComponent);
        }

        /// <summary>
        /// `Disposed_` makes a second call do nothing. Only the watcher is released; the list and
        /// its items are left untouched.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Elrevia.Delphi.TObjectHelper.Free(freeNotifier);
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Typed wrappers like this one pass the component to the `TList` member of the same name;
        /// the lookups cast the result back with `as`.
        /// </summary>
        public System.Int32 Add(System.ComponentModel.Component AComponent)
        {
            int c;
            c = base.Add(AComponent);
            return c;
        }
        public System.ComponentModel.Component Extract(System.ComponentModel.Component Item)
        {
            System.ComponentModel.Component c;
            c = base.Extract(Item) as System.ComponentModel.Component;
            return c;
        }
        public System.Int32 Remove(System.ComponentModel.Component AComponent)
        {
            int c;
            c = base.Remove(AComponent);
            return c;
        }
        public System.Int32 IndexOf(System.ComponentModel.Component AComponent)
        {
            int c;
            c = base.IndexOf(AComponent);
            return c;
        }
        public System.ComponentModel.Component First()
        {
            System.ComponentModel.Component c;
            c = base.First() as System.ComponentModel.Component;
            return c;
        }
        public System.ComponentModel.Component Last()
        {
            System.ComponentModel.Component c;
            c = base.Last() as System.ComponentModel.Component;
            return c;
        }
        public void Insert(System.Int32 Index, System.ComponentModel.Component AComponent)
        {
            base.Insert(Index, AComponent);
        }

        [System.Runtime.CompilerServices.IndexerName("Items"), Browsable(false)]
        public System.ComponentModel.Component this[System.Int32 Index]
        {
            get
            {
                System.ComponentModel.Component c;
                c = GetItems(Index);
                return c;
            }
            set
            {
                SetItems(Index, value);
            }
        }

        static TComponentList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Contnrs).TypeHandle);
        }
        /// <summary>
        /// Goes through the `TObjectList` default constructor, so the list owns its objects.
        /// </summary>
        public TComponentList()
        {
        }
        public TComponentList(bool AOwnsObjects) : base(AOwnsObjects)
        {
        }

        /// <summary>
        /// Its own instance is kept in `Singleton2`; the inherited `Singleton` still refers to the
        /// `ObjectListClass` instance.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class ComponentListClass : Elrevia.Vcl.TObjectList.ObjectListClass
        {
            public static Elrevia.Vcl.TComponentList.ComponentListClass Singleton2;
            public ComponentListClass()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TComponentList).TypeHandle;
                // Reading `ObjectListClass.Singleton` here also runs that class's static
                // constructor if it has not run yet.
                FClassParent = Elrevia.Vcl.TObjectList.ObjectListClass.Singleton;
            }
						
            static ComponentListClass()
            {
                Singleton2 = new Elrevia.Vcl.TComponentList.ComponentListClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TComponentList).TypeHandle);
            }
						
            public override System.Object CreateDefault()
            {
                System.Object ret;
                ret = new Elrevia.Vcl.TComponentList();
                return ret;
            }
						
            public override System.Object CreateWithOwner(System.Boolean AOwnsObjects)
            {
                System.Object ret;
                ret = new Elrevia.Vcl.TComponentList(AOwnsObjects);
                return ret;
            }
        }
    }
    [TUnitName("Elrevia.Vcl.Contnrs")]
    public class TObjectList : TList
    {
        internal bool ownsObjects;
        #region Methods

        /// <summary>
        /// Owned items are freed on `lnDeleted` only, before `TList`'s handling runs. Added or
        /// extracted items are never freed here.
        /// </summary>
        protected internal override void Notify(object Instance, TListNotification Action)
        {
            if (OwnsObjects && (Action == TListNotification.lnDeleted))
                Elrevia.Delphi.TObjectHelper.Free(Instance);
            base.Notify(Instance, Action);
        }
        #endregion
        /// <summary>
        /// Lists created without an argument own their items.
        /// </summary>
        public TObjectList()
        {
            ownsObjects = true;
        }
        public TObjectList(bool AOwnsObjects)
        {
            ownsObjects = AOwnsObjects;
        }
        /// <summary>
        /// Scans linearly from `AStartAt` to `Count - 1` and returns the first match, or -1. With
        /// `AExact` the item's class must equal `AClass`; otherwise the `InheritsFrom` test is
        /// applied to `GetDelegatorOf` for the item. For example, with `Count` = 5 and `AStartAt` =
        /// 2, only indexes 2, 3 and 4 are checked, and with `AStartAt` &gt;= `Count` the loop never
        /// runs.
        /// </summary>
        public System.Int32 FindInstanceOf([Elrevia.Delphi.TAliasType(typeof( Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool AExact, [System.Runtime.InteropServices.DefaultParameterValue(0)] System.Int32 AStartAt)
        {
            int n = -1;
            int last = Count - 1;
            for (int c = AStartAt; c <= last; c++)
            {
                bool found;
                if (AExact)
                    found = object.Equals(Elrevia.Delphi.TObjectHelper.ClassType(this[c]), AClass);
                else
                    found = Elrevia.Delphi.TObjectHelper.InheritsFrom(Elrevia.Delphi.Units.System.GetDelegatorOf(this[c]), AClass);
                if (found)
                {
                    n = c;
                    break;
                }
            }
            return n;
        }
        /// <summary>
        /// Can be changed at any time; it is checked when each deletion happens, so it affects only
        /// later deletions.
        /// </summary>
        [Browsable(false)]
        public bool OwnsObjects
        {
            get { return ownsObjects; }
            set { ownsObjects = value; }
        }

        /// <summary>
        /// Ensures the `Contnrs` unit's static setup runs before this type is used.
        /// </summary>
        static TObjectList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Contnrs).TypeHandle);
        }

#region TObjectListClass
        /// <summary>
        /// Its `FClassParent` is set to `TList.ListErrorClass.Ascending`, and `Singleton` holds the
        /// shared instance.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class ObjectListClass : Elrevia.Vcl.TList.ListErrorClass
        {
            public static Elrevia.Vcl.TObjectList.ObjectListClass Singleton;
            public ObjectListClass()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TObjectList).TypeHandle;
                FClassParent = Elrevia.Vcl.TList.ListErrorClass.Ascending;
            }
						
            /// <summary>
            /// Creates `Singleton` first, then forces the `TObjectList` static constructor, which
            /// in turn initializes the `Contnrs` unit.
            /// </summary>
            static ObjectListClass()
            {
                Singleton = new Elrevia.Vcl.TObjectList.ObjectListClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TObjectList).TypeHandle);
            }
						
            public override System.Object CreateDefault()
            {
                System.Object ret;
                ret = new Elrevia.Vcl.TObjectList();
                return ret;
            }
						
            /// <summary>
            /// The boolean is passed through to the ownership constructor; every call creates a
            /// plain `TObjectList`.
            /// </summary>
            public override System.Object CreateWithOwner(System.Boolean AOwnsObjects)
            {
                System.Object ret;
                ret = new Elrevia.Vcl.TObjectList(AOwnsObjects);
                return ret;
            }
        }
#endregion
    }

}
