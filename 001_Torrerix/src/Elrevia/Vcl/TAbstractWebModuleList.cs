/*
 * Describes a list of web modules and of the factories that create them. Each operation is an
 * abstract hook, exposed through indexers and properties that only forward to it. The
 * OnModuleAdded event holds one handler rather than a multicast chain: add replaces the stored
 * handler, and remove clears it only when the same delegate instance is stored. Its accessors are
 * marked Synchronized, so they lock on the list instance. The static constructor makes HTTPApp's
 * class constructor run first.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Component = System.ComponentModel.Component;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.HTTPApp")]
    public abstract class TAbstractWebModuleList
    {
        /// <summary>
        /// The valid index range is set by the subclass; ItemCount is the count that pairs with it.
        /// </summary>
        protected internal abstract Component GetItem(Int32 I);
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public Component this[Int32 I]
        {
            get
            {
                // No bounds check here, so an index outside 0 to ItemCount - 1 is handled by the
                // subclass.
                Component Result = GetItem(I);
                return Result;
            }
        }

        protected internal abstract Int32 GetItemCount();
        [System.ComponentModel.Browsable(false)]
        public Int32 ItemCount
        {
            get
            {
                Int32 Result = GetItemCount();
                return Result;
            }
        }

        protected internal abstract TModuleAddedProc GetOnModuleAdded();

        protected internal abstract void SetOnModuleAdded(TModuleAddedProc AProc);

        /// <summary>
        /// The Find methods only look up modules, while the Add methods below also create them, by
        /// class or by name.
        /// </summary>
        public abstract Component FindModuleClass(ClassReference AClass);

        public abstract Component FindModuleName([System.Runtime.InteropServices.In] String AClass);

        public abstract Component AddModuleClass(ClassReference AClass);

        public abstract Component AddModuleName([System.Runtime.InteropServices.In] String AClass);

        /// <summary>
        /// MethodImplOptions.Synchronized locks on this instance, so reads and writes of the
        /// handler are serialized with each other and with the event accessors.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TModuleAddedProc get_OnModuleAdded()
        {
            TModuleAddedProc Result = GetOnModuleAdded();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnModuleAdded(TModuleAddedProc AProc)
        {
            SetOnModuleAdded(AProc);
        }

        [System.ComponentModel.Browsable(false)]
        public event TModuleAddedProc OnModuleAdded
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Subscribing replaces any earlier handler, so a second subscriber displaces the
                // first instead of being added to a chain.
                set_OnModuleAdded(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Compares by reference after casting to object, so an equal but separate delegate
                // instance does not match, and a remove that does not match leaves the current
                // handler in place.
                if ((object)get_OnModuleAdded() == (object)value)
                    set_OnModuleAdded(null);
            }
        }

        /// <summary>
        /// The factory count is separate from ItemCount, because factories and module instances are
        /// exposed through different hooks.
        /// </summary>
        protected internal abstract Int32 GetFactoryCount();
        [System.ComponentModel.Browsable(false)]
        public Int32 FactoryCount
        {
            get
            {
                Int32 Result = GetFactoryCount();
                return Result;
            }
        }

        protected internal abstract TAbstractWebModuleFactory GetFactory(Int32 I);
        /// <summary>
        /// C# cannot declare a second Int32 indexer beside Items, so factories are reached through
        /// this get_ accessor method.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public TAbstractWebModuleFactory get_Factory(Int32 I)
        {
            TAbstractWebModuleFactory Result = GetFactory(I);
            return Result;
        }

        /// <summary>
        /// Hides the inherited Free and hands this instance to TObjectHelper.Free.
        /// </summary>
        new public void Free()
        {
            TObjectHelper.Free(this);
        }

        public new ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Each static helper takes the metaclass as Self and passes it unchanged to the matching
        /// TObjectHelper method.
        /// </summary>
        public static new string ClassName(AbstractWebModuleListMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static new bool ClassNameIs(AbstractWebModuleListMetaclass Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        public static new ClassReference ClassParent(AbstractWebModuleListMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static new Type ClassInfo(AbstractWebModuleListMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static new bool InheritsFrom(AbstractWebModuleListMetaclass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static new System.Reflection.MemberInfo MethodAddress(AbstractWebModuleListMetaclass Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static new string MethodName(AbstractWebModuleListMetaclass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public new Object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public new void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        public TAbstractWebModuleList()
        {
        }

        #region Nested Types

        [global::System.CLSCompliant(false)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        public class AbstractWebModuleListMetaclass : ClassReference
        {
            public static AbstractWebModuleListMetaclass Instance;
            public AbstractWebModuleListMetaclass()
            {
                // Binds the metaclass to TAbstractWebModuleList without setting a parent class
                // reference.
                FInstanceTypeHandle = typeof(TAbstractWebModuleList).TypeHandle;
            }
            static AbstractWebModuleListMetaclass()
            {
                // Instance is assigned before the list's static constructor is forced, so Instance
                // is never null once the HTTPApp class constructor runs.
                Instance = new AbstractWebModuleListMetaclass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAbstractWebModuleList).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object Result = System.Activator.CreateInstance(typeof(TAbstractWebModuleList));
                
                return Result;
            }
        }
        #endregion Nested Types
        static TAbstractWebModuleList()
        {
            // Forces HTTPApp's class constructor to run before this type is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HTTPApp).TypeHandle);
		}

    }
}
