/*
 * Defines three types that the controller unit uses. ReEntryOptions is a settings object holding
 * an auto-create-session flag, a command string and a FileReference for invalid sessions, and it
 * frees that FileReference when disposed. TSessionTimeoutThread is a background thread that wakes
 * about once a minute, asks the global session list for expired applications and frees each one.
 * ServerControllerBaseClass maps to the server controller's factory type. Each class's static
 * constructor first runs the ServerControllerBaseUnit class constructor.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Torrerix.Intraweb;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb
{
    [TUnitName("Torrerix.Intraweb.ServerControllerBaseUnit")]
    [TypeConverter(typeof(ReEntryOptionsConverter))]
    public class ReEntryOptions : MarshalByRefObject, IDisposable 
    {
        protected internal bool FAutoCreateSession;
        protected internal string FCmd;
        protected internal FileReference FInvalidSession;
        protected internal bool Disposed_;
        /// <summary>
        /// The InvalidSession property setter routes through here, and the value is stored exactly
        /// as passed.
        /// </summary>
        internal void SetInvalidSession([In] FileReference value)
        {
            FInvalidSession = value;
        }
        /// <summary>
        /// AutoCreateSession keeps its default of false, while the command starts empty and a new
        /// FileReference is created, so Dispose always has an object to free.
        /// </summary>
        public ReEntryOptions() : base()
        {
            TPersistentHelper.Create(this);
            FCmd = "";
            FInvalidSession = new FileReference();
        }
        
        /// <summary>
        /// The FileReference passed in is stored without copying, so disposing these options frees
        /// the caller's object as well.
        /// </summary>
        public ReEntryOptions(bool AAutoSession, string ACmd, FileReference AInvalidSession) : base()
        {
            TPersistentHelper.Create(this);
            FAutoCreateSession = AAutoSession;
            FCmd = ACmd;
            FInvalidSession = AInvalidSession;
        }
        
        /// <summary>
        /// Disposed_ turns a second call into a no-op. FreeAndNil needs an object-typed ref, so the
        /// field goes through a local and comes back as null.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                object fm = FInvalidSession;
                SysUtils.FreeAndNil(ref fm);
                FInvalidSession = fm as FileReference;
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Running the unit's class constructor first ensures its static state exists before any
        /// instance is built.
        /// </summary>
        static ReEntryOptions()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ServerControllerBaseUnit).TypeHandle);
        }
        
        /// <summary>
        /// These default values match what the parameterless constructor sets, so designers treat
        /// untouched values as defaults.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(true)]
        public bool AutoCreateSession
        {
            get
            {
                return FAutoCreateSession;
            }
            set
            {
                FAutoCreateSession = value;
            }
        }        
        
        [Browsable(true)]
        [DefaultValue("")]
        public string Cmd
        {
            get
            {
                return FCmd;
            }
            set
            {
                FCmd = value;
            }
        }        
        
        /// <summary>
        /// Content visibility makes the designer serialize the FileReference's own members rather
        /// than assign a new object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public FileReference InvalidSession
        {
            get
            {
                return FInvalidSession;
            }
            [param: In]
            set
            {
                SetInvalidSession(value);
            }
        }
        
        
        /// <summary>
        /// The static constructor creates the single Instance. CreateInstance uses the default
        /// constructor, and CreateInitializedInstance forwards its three arguments.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisible(false)]
        public class ReEntryOptionsFactory : ClassReference 
        {
            public static ReEntryOptionsFactory Instance;

            public ReEntryOptionsFactory() : base()
            {
                FInstanceTypeHandle = typeof(ReEntryOptions).TypeHandle;
            }
            
            static ReEntryOptionsFactory()
            {
                Instance = new ReEntryOptionsFactory();
                RuntimeHelpers.RunClassConstructor(typeof(ReEntryOptions).TypeHandle);
            }
            
            public virtual object CreateInstance()
            {
                return (object) new ReEntryOptions();
            }
            
            public virtual object CreateInitializedInstance(bool AAutoSession, string ACmd, FileReference AInvalidSession)
            {
                return (object) new ReEntryOptions(AAutoSession, ACmd, AInvalidSession);
            }
        }
    }
}
namespace Torrerix.Intraweb
{
    [TUnitName("Torrerix.Intraweb.ServerControllerBaseUnit")]
    public class TSessionTimeoutThread : TThread 
    {
        /// <summary>
        /// Each pass sleeps 600 times for 100 ms, which is about 60 seconds between sweeps.
        /// Terminated is checked after every nap, so a stop request ends the thread within roughly
        /// 100 ms.
        /// </summary>
        protected internal override void Execute()
        {
            while (!Terminated)
            {
                for (int count = 600; (count != 0); count--)
                {
                    Thread.Sleep(100);
                    
                    if (Terminated)
                    {
                        return;
                    }
                }
                
                // GetExpiredSessions fills the list. The finally block frees the list even if the
                // sweep throws.
                TList list = new TList();
                try
                {
                    Sessions sessions = Torrerix.Intraweb.Units.Application.GSessions;
                    sessions.GetExpiredSessions(list);
                    // With no expired sessions, Count is 0 and stop is -1, so the loop body never
                    // runs.
                    int stop = checked(list.Count - 1);
                    for (int i = 0; i <= stop; i++)
                    {
                        // The application is set as the thread variable before it is freed, so
                        // code run during the free sees it as the current application. The finally
                        // block resets the variable to null.
                        Torrerix.Intraweb.Units.Application.GSetWebApplicationThreadVar(list[i] as IWApplication);
                        try
                        {
                            // The thread adopts the server controller's apartment state before any
                            // application is freed.
                            Thread.CurrentThread.ApartmentState = Torrerix.Intraweb.Units.Global.GServerController.ApartmentState;
                            try
                            {
                                // An exception while freeing one session is swallowed, so the
                                // remaining expired sessions are still freed and the thread keeps
                                // running.
                                TObjectHelper.Free(list[i] as IWApplication);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        finally
                        {
                            Torrerix.Intraweb.Units.Application.GSetWebApplicationThreadVar(null);
                        }
                    }
                }
                finally
                {
                    object fm = list;
                    SysUtils.FreeAndNil(ref fm);
                    list = fm as TList;
                }
            }
        }
        
        static TSessionTimeoutThread()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ServerControllerBaseUnit).TypeHandle);
        }
        
        public TSessionTimeoutThread(bool CreateSuspended) : base(CreateSuspended)
        {
        }
        
        
        [ComVisible(false)]
        [CLSCompliantAttribute(false)]
        public class TimeoutThreadFactory : TThread.kg 
        {
            /// <summary>
            /// The static constructor creates the single Instance. CreateInstance passes
            /// CreateSuspended straight to the thread constructor.
            /// </summary>
            public static TimeoutThreadFactory Instance;

            public TimeoutThreadFactory() : base()
            {
                FInstanceTypeHandle = typeof(TSessionTimeoutThread).TypeHandle;
                FClassParent = TThread.kg.ctp;
            }
            
            static TimeoutThreadFactory()
            {
                Instance = new TimeoutThreadFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSessionTimeoutThread).TypeHandle);
            }
            
            public override object CreateInstance(bool CreateSuspended)
            {
                return (object) new TSessionTimeoutThread(CreateSuspended);
            }
        }
    }
}
namespace Torrerix.Intraweb
{
    [TAlias(typeof(Torrerix.Intraweb.ServerControllerBase.ServerControllerFactory))]
    [TClassRef(typeof(ServerControllerBase))]
    public class ServerControllerBaseClass : TAliasTypeBase 
    {
        public ServerControllerBaseClass() : base()
        {
        }
        
        /// <summary>
        /// This returns the same factory type that the TAlias attribute names.
        /// </summary>
        public Type GetOriginalType()
        {
            return typeof(ServerControllerBase.ServerControllerFactory);
        }
    }
}
