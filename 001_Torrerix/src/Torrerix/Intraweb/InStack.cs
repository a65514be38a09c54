/*
 * Keeps lists of .NET sockets and waits on them with Socket.Select, along with the exception and
 * lock types they use. TIdSocketList defines the list operations and owns a critical section for
 * Lock and Unlock. CreateSocketList gets a concrete list from the global GSocketListClass, and
 * TIdSocketListDotNet stores its sockets in an ArrayList. Socket.Select removes sockets that are
 * not ready from the lists it is given, so SelectRead and SelectReadList select on a copy, while
 * the metaclass Select trims the caller's three lists in place. Errors from selecting are stored
 * in LastException2 and rethrown as whatever InStackDotNet.Error builds from them.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.ComponentModel;

namespace Torrerix.Intraweb
{
    /// <summary>
    /// Socket failure carrying the numeric code given to CreateError, exposed through LastError;
    /// the other constructors leave the code at 0.
    /// </summary>
    [TUnitName("Torrerix.Intraweb.InStack")]
    public class EIdSocketError : EInException
    {
        internal int errorCode;

        [TIdentifier("CreateError")]
        public EIdSocketError([In] int AErr, [In] string AMsg, [In, DefaultParameterValue(default(ContextMode))] ContextMode c)
            : base(AMsg)
        {
            errorCode = AErr;
        }

        [BrowsableAttribute(false)]
        public int LastError
        {
            get
            {
                int c = errorCode;
                return c;
            }
        }

        static EIdSocketError()
        {
            // Forces the InStack unit class constructor to run before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InStack).TypeHandle);
        }

        public EIdSocketError(string AMsg)
            : base(AMsg)
        {
        }

        public EIdSocketError()
        {
        }

        public EIdSocketError(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        [ComVisible(false), CLSCompliant(false)]
        public class EIdSocketErrorMetaclass : EInException.ExceptionFactory
        {
            public static EIdSocketErrorMetaclass Instance197;

            public EIdSocketErrorMetaclass()
                : base()
            {
                FInstanceTypeHandle = typeof(EIdSocketError).TypeHandle;
                FClassParent = EInException.ExceptionFactory.Instance190;
            }

            static EIdSocketErrorMetaclass()
            {
                Instance197 = new EIdSocketErrorMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSocketError).TypeHandle);
            }

            public virtual object CreateError([In] int AErr, [In] string AMsg, [In, DefaultParameterValue(default(ContextMode))] ContextMode c)
            {
                object f = new EIdSocketError(AErr, AMsg, c);
                return f;
            }

            /// <summary>
            /// These overrides return EIdSocketError, so message-only creation through this
            /// metaclass yields a socket error whose code stays 0.
            /// </summary>
            public override object NewInstance(string AMsg)
            {
                object c = new EIdSocketError(AMsg);
                return c;
            }

            public override object NewInstance()
            {
                object c = new EIdSocketError();
                return c;
            }

            public override object NewInstance(string message, Exception innerException)
            {
                object c = new EIdSocketError(message, innerException);
                return c;
            }
        }
    }

    [TUnitName("Torrerix.Intraweb.InStackDotNet")]
    public class TIdSocketListDotNet : TIdSocketList
    {
        /// <summary>
        /// Backing store of the list. Clone replaces it, Dispose frees it, and the metaclass Select
        /// works on it directly.
        /// </summary>
        protected internal System.Collections.ArrayList Sockets;

        protected internal override System.Net.Sockets.Socket GetItem(int AIndex)
        {
            // ArrayList indexing throws ArgumentOutOfRangeException for an index outside
            // 0..Count-1, and the cast expects every entry to be a Socket.
            System.Net.Sockets.Socket c = (System.Net.Sockets.Socket)Sockets[AIndex];
            return c;
        }

        public TIdSocketListDotNet()
            : base()
        {
            Sockets = new System.Collections.ArrayList();
        }

        public override void Dispose()
        {
            // Sockets is freed first, and Disposed_ is set only after base.Dispose, because the
            // base method skips its own work of freeing FLock once Disposed_ is true.
            if (!Disposed_)
            {
                TObjectHelper.Free(Sockets);
                base.Dispose();
                Disposed_ = true;
            }
        }

        public override void Add(System.Net.Sockets.Socket AHandle)
        {
            // Duplicates are kept: adding the same socket twice stores it twice, and Remove then
            // takes out only the first copy; removing an absent socket does nothing.
            Sockets.Add((System.Object)AHandle);
        }

        public override void Remove(System.Net.Sockets.Socket AHandle)
        {
            Sockets.Remove((System.Object)AHandle);
        }

        public override int Count()
        {
            int c = Sockets.Count;
            return c;
        }

        public override void Clear()
        {
            Sockets.Clear();
        }

        public override TIdSocketList Clone()
        {
            TIdSocketList c = new TIdSocketListDotNet();
            // The new list's own ArrayList is freed and replaced with a shallow copy. The clone
            // has a separate list but shares the same Socket objects, so adding or removing in one
            // does not affect the other.
            TObjectHelper.Free(((object)c as TIdSocketListDotNet).Sockets);
            ((object)c as TIdSocketListDotNet).Sockets = Sockets.Clone() as System.Collections.ArrayList;
            return c;
        }

        public override bool Contains(System.Net.Sockets.Socket AHandle)
        {
            bool c = Sockets.Contains((System.Object)AHandle);
            return c;
        }

        /// <summary>
        /// Returns true when at least one socket becomes readable within the wait. ATimeout is in
        /// milliseconds, since Select takes microseconds: 250 becomes 250000. The checked product
        /// overflows for values above 2147483, and that OverflowException is wrapped like any other
        /// error.
        /// </summary>
        public override bool SelectRead([In, DefaultParameterValue(-2)] int ATimeout)
        {
            System.Collections.ArrayList c;
            Exception f;
            try
            {
                // Select runs on a copy because it removes non-ready sockets from the list it is
                // given; selecting on Sockets itself would drop them from this list.
                c = Sockets.Clone() as System.Collections.ArrayList;
                try
                {
                    // -2 is the default and asks for the longest wait, int.MaxValue microseconds,
                    // which is about 2147 seconds.
                    if (ATimeout == -2)
                    {
                        System.Net.Sockets.Socket.Select(c, (System.Collections.IList)null, (System.Collections.IList)null, int.MaxValue);
                    }
                    else
                    {
                        System.Net.Sockets.Socket.Select(c, (System.Collections.IList)null, (System.Collections.IList)null, checked(ATimeout * 1000));
                    }
                    // After Select, c holds only the sockets reported readable, so a non-empty
                    // copy means at least one is ready.
                    return c.Count > 0;
                }
                finally
                {
                    // The copy is freed in finally, on both the return path and the exception
                    // path.
                    TObjectHelper.Free(c);
                }
            }
            catch (Exception exitex)
            {
                // Any failure is stored in LastException2 and replaced by the exception
                // InStackDotNet.Error returns. This includes Socket.Select's ArgumentNullException
                // when this list is empty.
                Elrevia.Delphi.Units.System.LastException2 = exitex;
                f = exitex;
                throw Torrerix.Intraweb.Units.InStackDotNet.Error(f);
            }
        }

        /// <summary>
        /// Works like SelectRead, but also copies the readable sockets into VSocketList. When none
        /// are readable, VSocketList is left as it was, neither created nor cleared.
        /// </summary>
        public override bool SelectReadList(ref TIdSocketList VSocketList, [In, DefaultParameterValue(-2)] int ATimeout)
        {
            System.Collections.ArrayList c;
            Exception f;
            try
            {
                c = Sockets.Clone() as System.Collections.ArrayList;
                try
                {
                    if (ATimeout == -2)
                    {
                        System.Net.Sockets.Socket.Select(c, (System.Collections.IList)null, (System.Collections.IList)null, int.MaxValue);
                    }
                    else
                    {
                        System.Net.Sockets.Socket.Select(c, (System.Collections.IList)null, (System.Collections.IList)null, checked(ATimeout * 1000));
                    }
                    bool anyReadable = c.Count > 0;
                    if (anyReadable)
                    {
                        if (VSocketList == null)
                        {
                            // A null VSocketList is created through CreateSocketList, so its
                            // concrete type is whatever GSocketListClass produces.
                            VSocketList = TIdSocketList.CreateSocketList(TIdSocketList.TIdSocketListMetaclass.Instance);
                        }
                        // The list is cleared so it holds only this call's readable sockets. If
                        // VSocketList is this same list, Sockets is emptied and only the readable
                        // sockets are added back; c is a separate copy, so the loop is unaffected.
                        VSocketList.Clear();
                        foreach (System.Net.Sockets.Socket s in c)
                        {
                            VSocketList.Add(s);
                        }
                    }
                    return anyReadable;
                }
                finally
                {
                    TObjectHelper.Free(c);
                }
            }
            catch (Exception exitex)
            {
                Elrevia.Delphi.Units.System.LastException2 = exitex;
                f = exitex;
                throw Torrerix.Intraweb.Units.InStackDotNet.Error(f);
            }

        }

        static TIdSocketListDotNet()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InStackDotNet).TypeHandle);
        }

        [ComVisible(false), CLSCompliant(false)]
        public class TIdSocketListDotNetMetaclass : TIdSocketList.TIdSocketListMetaclass
        {
            /// <summary>
            /// Instance213 is the shared metaclass object, and its NewInstance creates
            /// TIdSocketListDotNet lists.
            /// </summary>
            public static TIdSocketListDotNetMetaclass Instance213;

            static TIdSocketListDotNetMetaclass()
            {
                Instance213 = new TIdSocketListDotNetMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdSocketListDotNet).TypeHandle);
            }

            public TIdSocketListDotNetMetaclass()
                : base()
            {
                FInstanceTypeHandle = typeof(TIdSocketListDotNet).TypeHandle;

                FClassParent = TIdSocketList.TIdSocketListMetaclass.Instance;
            }

            public override object NewInstance()
            {
                object c = new TIdSocketListDotNet();
                return c;
            }

            /// <summary>
            /// Selects on the three lists' own ArrayLists, so on return each keeps only the sockets
            /// ready to read, ready to write, or in error, and the result is true when any list is
            /// non-empty. All three arguments must be TIdSocketListDotNet, since otherwise the as
            /// cast gives null and reading Sockets throws, which the general catch wraps.
            /// </summary>
            public override bool Select(TIdSocketList AReadList, TIdSocketList AWriteList, TIdSocketList AExceptList, [In, DefaultParameterValue(-2)] int ATimeout)
            {
                bool c;
                Exception f;
                try
                {
                    if (ATimeout == -2)
                    {
                        System.Net.Sockets.Socket.Select(((object)AReadList as TIdSocketListDotNet).Sockets, ((object)AWriteList as TIdSocketListDotNet).Sockets, ((object)AExceptList as TIdSocketListDotNet).Sockets, int.MaxValue);
                    }
                    else { System.Net.Sockets.Socket.Select(((object)AReadList as TIdSocketListDotNet).Sockets, ((object)AWriteList as TIdSocketListDotNet).Sockets, ((object)AExceptList as TIdSocketListDotNet).Sockets, checked(ATimeout * 1000)); }
                    if (((object)AReadList as TIdSocketListDotNet).Sockets.Count == 0 && ((object)AWriteList as TIdSocketListDotNet).Sockets.Count == 0 && ((object)AExceptList as TIdSocketListDotNet).Sockets.Count == 0) { c = false; }
                    else { c = true; }
                }
                catch (ArgumentNullException exitex)
                {
                    // Socket.Select throws ArgumentNullException when all three lists are empty.
                    // That case counts as nothing ready: the method returns false and
                    // LastException2 is cleared again.
                    Elrevia.Delphi.Units.System.LastException2 = exitex;
                    ArgumentNullException e = exitex;
                    c = false;
                    Elrevia.Delphi.Units.System.LastException2 = null;
                }
                catch (Exception exitex)
                {
                    Elrevia.Delphi.Units.System.LastException2 = exitex;
                    f = exitex;
                    throw Torrerix.Intraweb.Units.InStackDotNet.Error(f);
                }
                return c;
            }
        }
    }

    [TUnitName("Torrerix.Intraweb.InStack")]
    public abstract class TIdSocketList : IDisposable
    {
        /// <summary>
        /// Lock used by Lock and Unlock. It is created in the constructor and set to null by
        /// Dispose, so calling Lock after Dispose throws a NullReferenceException.
        /// </summary>
        protected internal TIdCriticalSection FLock;
        /// <summary>
        /// Set once Dispose has run. Overrides check it before calling base and must set it only
        /// after base.Dispose, or FLock is never freed.
        /// </summary>
        protected internal bool Disposed_;

        protected internal abstract System.Net.Sockets.Socket GetItem(int AIndex);

        public abstract void Add(System.Net.Sockets.Socket AHandle);

        public abstract TIdSocketList Clone();

        public abstract int Count();
        public abstract void Remove(System.Net.Sockets.Socket AHandle);
        public abstract void Clear();
        public abstract bool Contains(System.Net.Sockets.Socket AHandle);

        public abstract bool SelectRead([In, DefaultParameterValue(-2)] int ATimeout);

        public abstract bool SelectReadList(ref TIdSocketList VSocketList, [In, DefaultParameterValue(-2)] int ATimeout);

        /// <summary>
        /// Self is not consulted: the concrete type always comes from the global GSocketListClass.
        /// The result is null if that class reference produces something other than a
        /// TIdSocketList.
        /// </summary>
        public static TIdSocketList CreateSocketList(TIdSocketListMetaclass Self)
        {
            TIdSocketList c = Torrerix.Intraweb.Units.InStack.GSocketListClass.NewInstance() as TIdSocketList;
            return c;
        }

        /// <summary>
        /// Read-only indexer named Items; its index rules are those of the subclass GetItem.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Items"), BrowsableAttribute(false)]
        public System.Net.Sockets.Socket this[int AIndex]
        {
            get
            {
                System.Net.Sockets.Socket c = GetItem(AIndex);
                return c;
            }
        }

        public TIdSocketList()
            : base()
        {
            FLock = new TIdCriticalSection();
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                object c = FLock;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref c);
                FLock = c as TIdCriticalSection;
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Acquire and Release must be paired by the caller; nothing here releases the lock when an
        /// exception occurs.
        /// </summary>
        public void Lock()
        {
            ((TCriticalSection)FLock).Acquire();
        }

        public void Unlock()
        {
            ((TCriticalSection)FLock).Release();
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        public static string ClassName(TIdSocketListMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TIdSocketListMetaclass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TIdSocketListMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static Type ClassInfo(TIdSocketListMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TIdSocketListMetaclass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(TIdSocketListMetaclass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static String MethodName(TIdSocketListMetaclass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        [ComVisible(false), CLSCompliant(false)]
        public class TIdSocketListMetaclass : ClassReference
        {
            public static TIdSocketListMetaclass Instance;

            public TIdSocketListMetaclass()
                : base()
            {
                FInstanceTypeHandle = typeof(TIdSocketList).TypeHandle;
            }

            static TIdSocketListMetaclass()
            {
                Instance = new TIdSocketListMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdSocketList).TypeHandle);
            }

            public virtual object NewInstance()
            {
                object c = Activator.CreateInstance(typeof(TIdSocketList));
                return c;
            }

            /// <summary>
            /// The base Select reports false without waiting; TIdSocketListDotNetMetaclass
            /// overrides it with a real select.
            /// </summary>
            public virtual bool Select(TIdSocketList AReadList, TIdSocketList AWriteList, TIdSocketList AExceptList, [In, DefaultParameterValue(-2)] int ATimeout)
            {
                bool c = false;
                return c;
            }
        };

        static TIdSocketList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InStack).TypeHandle);
        }

    }

    /// <summary>
    /// Alias type naming TIdSocketList's metaclass, which GetOriginalType returns.
    /// </summary>
    [TClassRef(typeof(TIdSocketList))]
    [TAlias(typeof(TIdSocketList.TIdSocketListMetaclass))]
    public class TIdSocketListClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            Type c = typeof(TIdSocketList.TIdSocketListMetaclass);
            return c;
        }
    }

    /// <summary>
    /// Exception that adds only its metaclass; all constructors forward to EInException.
    /// </summary>
    [TUnitName("Torrerix.Intraweb.InException")]
    public class EIdWrapperException : EInException
    {
        static EIdWrapperException()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InException).TypeHandle);
        }

        public EIdWrapperException(string AMsg)
            : base(AMsg)
        {
        }

        public EIdWrapperException()
        {
        }

        public EIdWrapperException(string message, Exception innerException)
            : base(message, innerException)
        {
        }


        [ComVisible(false), CLSCompliant(false)]
        public class EIdWrapperExceptionMetaclass : EInException.ExceptionFactory
        {
            public static EIdWrapperExceptionMetaclass Instance198;

            public EIdWrapperExceptionMetaclass()
                : base()
            {
                FInstanceTypeHandle = typeof(EIdWrapperException).TypeHandle;

                FClassParent = EInException.ExceptionFactory.Instance190;
            }

            static EIdWrapperExceptionMetaclass()
            {
                Instance198 = new EIdWrapperExceptionMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdWrapperException).TypeHandle);
            }

            public override object NewInstance(string AMsg)
            {
                object c = new EIdWrapperException(AMsg);
                return c;
            }

            public override object NewInstance()
            {
                object c = new EIdWrapperException();
                return c;
            }

            public override object NewInstance(string message, Exception innerException)
            {
                object c = new EIdWrapperException(message, innerException);
                return c;
            }
        };
    }

    [TUnitName("Torrerix.Intraweb.InGlobal")]
    public class TIdCriticalSection : TCriticalSection
    {
        static TIdCriticalSection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InGlobal).TypeHandle);
        }

        public TIdCriticalSection()
            : base()
        {
        }

        /// <summary>
        /// Metaclass for TIdCriticalSection, parented to TCriticalSection.it.csc; NewInstance
        /// returns a TIdCriticalSection.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public class TIdCriticalSectionMetaclass : TCriticalSection.it
        {
            public static TIdCriticalSectionMetaclass Instance;

            static TIdCriticalSectionMetaclass()
            {
                Instance = new TIdCriticalSectionMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdCriticalSection).TypeHandle);
            }

            public TIdCriticalSectionMetaclass()
                : base()
            {
                FInstanceTypeHandle = typeof(TIdCriticalSection).TypeHandle;

                FClassParent = TCriticalSection.it.csc;
            }

            public override object NewInstance()
            {
                object c = new TIdCriticalSection();
                return c;
            }
        };
    }

}
