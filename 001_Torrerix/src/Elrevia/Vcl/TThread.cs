/*
 * TThread wraps a System.Threading.Thread in a Delphi-style object. The constructor records
 * whether to start suspended. Initialize then creates the OS thread around a ThreadRunner and
 * either starts it at once or sets SuspendCount to 1, so the first Resume starts it. Suspend and
 * Resume keep SuspendCount and isSuspended under a lock on the instance. Synchronize and Queue
 * fill a TSynchronizeRecord for ExecuteSynchronized, which runs it inline on the main thread or
 * otherwise adds a SyncRequest to a shared list in Classes; synchronous callers then wait on an
 * event. WaitFor joins the thread, and Dispose terminates, resumes and waits for a running thread,
 * then drops its queued calls.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using System.Threading;

    /// <summary>
    /// İleti dizileri için temel sınıf
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]  
    public abstract partial class TThread: IDisposable  
    {
        /// <summary>
        /// Class reference for TThread; CreateInstance builds whatever type FInstanceTypeHandle
        /// names, passing CreateSuspended to its constructor that takes one bool.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class ThreadFactory: ClassReference
        {
            static ThreadFactory()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TThread).TypeHandle);
            }
            public ThreadFactory()
            {
                FInstanceTypeHandle = typeof(TThread).TypeHandle;            
            }

            public static ThreadFactory Instance = new ThreadFactory();
            public virtual object CreateInstance(bool CreateSuspended)
            {
                return Activator.CreateInstance(Type.GetTypeFromHandle(FInstanceTypeHandle), CreateSuspended);
            }
        }

        /// <summary>
        /// Runs the Classes type initializer first, so the shared members of Classes used below
        /// exist before any TThread member runs.
        /// </summary>
        static TThread()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }

        /// <summary>
        /// Set in Initialize and cleared in Dispose, so Handle, Priority and WaitFor see null
        /// afterwards.
        /// </summary>
        internal Thread OsThread;
        
        internal bool SuspendOnStart;

        /// <summary>
        /// True once OsThread.Start has been called; Resume uses it to choose Start over
        /// Thread.Resume, and Dispose uses it to decide whether to wait.
        /// </summary>
        internal bool Started;

        /// <summary>
        /// Outstanding suspensions; Resume only restarts the thread when this reaches zero, and
        /// being created suspended counts as one.
        /// </summary>
        internal int SuspendCount;

        /// <summary>
        /// Raises an EThread whose message is formatted from a resource string with the error's
        /// Message (for an Exception) or ToString(); a null error does nothing, which is the only
        /// case in which the callers' code after the catch is reached.
        /// </summary>
        internal void ThrowAsThreadError(object AError)
        {
            if (AError != null)
            {
                var LException = AError;            
                throw EThread.CreateFmt(EThread.ThreadErrorInfo.ctq, Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Elrevia.Vcl.Units.RTLConsts), string.Intern(StringDecryptor.DecryptString("䲢双嫌懃梵澿皲絹蒞讨銮饭ꂎꞍ꺂땶벟쎛쪝톛\uD897\uDF5B\uE671\uED6F\uF480ﮇɷ॰ၰᝎṸ╵Ɐ㍯", 1501580384))), new object[]{LException is Exception ? (LException as Exception).Message : LException.ToString()});
            }
        }

    
        /// <summary>
        /// ThreadProc checks this only before Execute starts; after that, Terminate has an effect
        /// only if Execute reads Terminated.
        /// </summary>
        internal bool terminateRequested;

        /// <summary>
        /// Reported by Suspended; set from CreateSuspended and by Suspend, and cleared only when
        /// Resume brings SuspendCount to zero.
        /// </summary>
        internal bool isSuspended;


        /// <summary>
        /// Passed to Synchronize by DoTerminate, so the handler runs on the main thread with this
        /// thread as sender.
        /// </summary>
        internal void InvokeTerminateHandler()
        {
            if (onTerminate != null)
            {
                onTerminate(this);
            }
        }


        internal bool freeOnTerminate;

        /// <summary>
        /// Set by ThreadProc after DoTerminate; once true, Dispose neither terminates nor waits.
        /// </summary>
        internal bool isFinished;

    
        /// <summary>
        /// Maps OsThread.Priority back by scanning tpLowest to tpHighest in Classes.fuu and taking
        /// the first equal entry, or tpNormal if none matches; if two priorities share a value, the
        /// lower one wins because the loop breaks at the first match.
        /// </summary>
        internal TThreadPriority GetPriority()
        {            
            try 
            { 
                var LCurrent = OsThread.Priority;
                var Result = TThreadPriority.tpNormal;
                for (var LPriority = TThreadPriority.tpLowest; LPriority <= TThreadPriority.tpHighest; LPriority++)
                {
                    if (Classes.fuu[(int)LPriority] == LCurrent)
                    {
                        Result = LPriority;
                        break;
                    }
                }
                return Result; 
            }
            catch (Exception e)
            {
                ThrowAsThreadError(e);
            }
            // Gives every path a return value; reached only if ThrowAsThreadError returns.
            return default(TThreadPriority);
        }

        /// <summary>
        /// Uses the same Classes.fuu table, indexed by the enum's ordinal; any failure becomes an
        /// EThread.
        /// </summary>
        internal void SetPriority(TThreadPriority Value)
        {
            try 
            { 
                OsThread.Priority = Classes.fuu[(int)Value]; 
                return; 
            }
            catch (Exception e)
            {
                ThrowAsThreadError(e);
            }
        }

        /// <summary>
        /// Acts only on a change of state, and false calls Resume once: after two Suspend calls
        /// SuspendCount is 2, so setting false leaves it at 1 with Suspended still true, and a
        /// second false is needed.
        /// </summary>
        internal void SetSuspended(bool Value)
        {
            if (Value != isSuspended)
            {
                if (Value)
                {
                    Suspend();
                }
                else
                {
                    Resume();
                }
            }
        }
    
        /// <summary>
        /// Ileti dizisi tarafından çalıştırılacak metodlar. Override edilmelidir.
        /// </summary>
        protected internal abstract void Execute();

        /// <summary>
        /// On the main thread the method runs at once, even for a queued call, and its exception
        /// propagates directly. Otherwise it adds a SyncRequest to Classes.b6064d3d23fd250c under
        /// the f4498f915d5661ec lock and the list's own lock, then calls WakeMainThread if one is
        /// set. Queued calls return straight away. Synchronous calls wait on their event, then
        /// rethrow any exception found in the request's SyncRec on the calling thread.
        /// </summary>
        internal static void ExecuteSynchronized(ThreadFactory AClass, TSynchronizeRecord ASyncRec, [Optional, DefaultParameterValue(false)] bool AQueueEvent)
        {
            if (Thread.CurrentThread.Equals(Elrevia.Delphi.Units.System.MainThread())) 
            {
                ASyncRec.FMethod();
                return;
            }
            while (true)
            {                    
                var LItem = new SyncRequest();
                if (!AQueueEvent)
                {
                    // Only synchronous calls get an event; RemoveQueuedEvents relies on a null
                    // Signal to recognise queued items, so it never removes one a caller is
                    // waiting on.
                    LItem.Signal = new ManualResetEvent(false);
                }
    
                try
                {                        
                    // This is the same outer lock RemoveQueuedEvents takes, so removal never runs
                    // while an item is being added.
                    Monitor.Enter(Classes.f4498f915d5661ec);
                    try
                    {
                        LItem.Queued = AQueueEvent;
                        if (Classes.b6064d3d23fd250c == null) 
                        { 
                            Classes.b6064d3d23fd250c = new TList(); 
                        }
                        LItem.SyncRec = ASyncRec;
                        Monitor.Enter(Classes.b6064d3d23fd250c);
                        try
                        {
                            Classes.b6064d3d23fd250c.Add(LItem);
                        }
                        finally
                        {
                            Monitor.Exit(Classes.b6064d3d23fd250c);
                        }
                        Classes.bdbe75c9707bb44f();
                        // The TThread passed here is null for static Queue calls made without a
                        // thread.
                        if (Classes.WakeMainThread != null) { Classes.WakeMainThread(LItem.SyncRec.FThread); }
                        
                        // The outer lock is released during the wait so it is not held for the
                        // whole call, and re-entered afterwards so the Exit in the enclosing
                        // finally stays paired.
                        if (!AQueueEvent)
                        {
                            Monitor.Exit(Classes.f4498f915d5661ec);
                            try
                            {
                                LItem.Signal.WaitOne();
                            }
                            finally
                            {
                                Monitor.Enter(Classes.f4498f915d5661ec);
                            }
                        }
                    }
                    finally
                    {
                        Monitor.Exit(Classes.f4498f915d5661ec);
                    }
                }               
                finally
                {
                    // Runs even if adding or waiting threw, so the event handle is always closed.
                    if (!AQueueEvent) {LItem.Signal.Close();}
                }
                if (!AQueueEvent)
                {
                    if (LItem.SyncRec.FSynchronizeException != null)
                    {
                        throw (Exception)LItem.SyncRec.FSynchronizeException;
                    }
                }
                break;
            }            
        }

        /// <summary>
        /// İleti dizisinde yakalanan ve işlenmeyen istisna.
        /// </summary>
        [BrowsableAttribute(false)]
        public object FatalException
        {
            get
            {
                var Result = fatalException;
                return Result;
            }
        }

        /// <summary>
        /// Set by ThreadProc when Initialize or Execute throws, and passed to TObjectHelper.Free in
        /// Dispose.
        /// </summary>
        internal object fatalException;
    
        /// <summary>
        /// True ise ileti dizisi sonlandığında nesne otomatik olarak Free edilir.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool FreeOnTerminate
        {
            get
            {
                var Result = freeOnTerminate;
                return Result;
            }
            set
            {
                freeOnTerminate = value;
            }
        }

        /// <summary>
        /// Handle değerini verir.
        /// </summary>
        [BrowsableAttribute(false)]  
        public Thread Handle
        {
            get
            {
                return OsThread;
            }
        }
    
        /// <summary>
        /// Ileti dizisinin önceligini belirler.
        /// </summary>
        [BrowsableAttribute(false)]  
        public TThreadPriority Priority
        {
            get
            {                
                var Result = GetPriority();
                return Result;
            }
            set
            {                
                SetPriority(value);
            }
        }
    
        /// <summary>
        /// Bu özellik false yapıldığında ileti dizisi çalışmaya devam eder. Bu özellik true olduğunda ise
        /// ileti dizisi çalışmayı durdurur.
        /// </summary>
        [BrowsableAttribute(false)]  
        public bool Suspended
        {
            get
            {                
                var Result = isSuspended;
                return Result;
            }
            set
            {                
                SetSuspended(value);
            }
        }
    
        /// <summary>
        /// Bu özellik terminate edildiğinde tetiklenecek olan olayı Bağlamanızı sağlar.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnTerminate()
        {
            // Synchronized locks on this instance, the same monitor Suspend and Resume enter.
            var Result = onTerminate;
            return Result;
        }
    
        /// <summary>
        /// Bu özellik terminate edildiğinde tetiklenecek olan olayı Bağlamanızı sağlar.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnTerminate(TNotifyEvent Value)
        {            
            onTerminate = Value;
        }

        /// <summary>
        /// Holds a single handler rather than a list, so adding one replaces the previous one.
        /// </summary>
        internal TNotifyEvent onTerminate;

        /// <summary>
        /// Bu olay ileti dizisi sonlandırıldığında tetiklenecek olan olayı Bağlamanızı sağlar.
        /// </summary>
        [BrowsableAttribute(false)]  
        public event TNotifyEvent OnTerminate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnTerminate(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Clears the handler only when the given delegate equals the current one; removing
                // any other delegate has no effect.
                if (get_OnTerminate() == value)
                {
                    set_OnTerminate(null);
                }
            }
        }
    
        /// <summary>
        /// İleti dizisini oluşturur; CreateSuspended false ise hemen başlatır.
        /// </summary>
        protected internal virtual void Initialize()
        {
            // The runner keeps a reference to this thread, and its ThreadProc becomes the OS
            // thread's entry point.
            var LThreadProcHost = new ThreadRunner(this);      
            
            OsThread = new Thread(LThreadProcHost.ThreadProc);
            // Without CreateSuspended the thread starts inside the base constructor, so Execute
            // may run before a derived constructor body has finished.
            if (!SuspendOnStart)
            {
                Started = true;
                OsThread.Start();                
            }
            else
            {
                // make sure Start is paired with Resume as per VCL
                SuspendCount = 1;
            }
        }

        /// <summary>
        /// Reused by every Synchronize call on this thread; each call overwrites its fields.
        /// </summary>
        internal TSynchronizeRecord syncRecord;

        /// <summary>
        /// Makes Dispose run its body once; later calls do nothing.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Bu metod çalışan ileti dizisini sonlandırır ve kaynakları serbest bırakır.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (OsThread != null)
                {
                    // A thread created suspended and never resumed is not waited for. Otherwise
                    // every pending suspension is undone before waiting, because Terminate only
                    // sets a flag: a thread suspended twice has SuspendCount 2, so two Resume
                    // calls run before WaitFor blocks until ThreadProc returns.
                    if (Started && !isFinished)
                    {
                        Terminate();

                        while (SuspendCount > 0) { Resume(); }
                        WaitFor();
                    }
                }

                // Drops this thread's queued calls so none runs after disposal; the Self argument
                // is not used by RemoveQueuedEvents.
                RemoveQueuedEvents(Elrevia.Delphi.Units.System.GetDelegatorOf(this) as ThreadFactory, this, null);

                OsThread = null;

                TObjectHelper.Free(this.fatalException);

                Disposed_ = true;
            }
        }

        /// <summary>
        /// İleti dizisinin çalışmasına devam ettirir.
        /// </summary>
        public void Resume()
        {
            // Does nothing when SuspendCount is 0. The count is decremented under the instance
            // lock, and only the call that brings it to 0 starts the thread (when Started is
            // false) or resumes it, and clears isSuspended.
            if (SuspendCount > 0)
            {
                Monitor.Enter(this);
                try
                {
                    if (--SuspendCount == 0)
                    {
                        if (!Started)
                        {
                            Started = true;
                            OsThread.Start();
                        }
                        else
                        {
                            OsThread.Resume();
                        }
                        isSuspended = false;
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Çalışmakta olan ileti dizisini askıya alır.
        /// </summary>
        public void Suspend()
        {
            
            // The previous isSuspended is kept so it can be restored if suspending fails, and the
            // failure is then raised as EThread; SuspendCount only grows after OsThread.Suspend
            // succeeds.
            bool LSuspended = isSuspended;
            try
            {
                Monitor.Enter(this);
                try
                {
                    isSuspended = true;
                    OsThread.Suspend();
                    SuspendCount++;
                }
                finally
                {
                    Monitor.Exit(this);
                }                
            }
            catch (Exception e)
            {
                isSuspended = LSuspended;
                ThrowAsThreadError(e);
                return; 
            }
        }

        /// <summary>
        /// Ileti dizisini sonlandırır.
        /// </summary>
        public void Terminate()
        {
            // Only sets the flag; it neither stops nor wakes a suspended thread.
            terminateRequested = true;
        }
    
        /// <summary>
        /// Thread'ın sonlanmasını bekler.
        /// </summary>
        /// <returns>Threadın ReturnValue değeri.</returns>
        public uint WaitFor()
        {
            uint ReturnValue = 0;

            // -1 means no timeout, and on the main thread it selects the polling loop in the
            // overload below.
            WaitFor(-1, ref ReturnValue);
            return ReturnValue;
        }

        /// <summary>
        /// Thread'ın sonlanmasını bekler ve çıktı değeri olarak referans olarak ReturnValue döndürür.
        /// </summary>
        /// <returns>TRUE eğer ileti dizisi sonlanmışsa.</returns>
        public bool WaitFor(int TimeOut, ref uint ReturnValue)
        {
            // With an infinite timeout on the main thread, it joins in 500 ms slices and between
            // them waits up to 500 ms on Classes.SyncEvent, calling Classes.CheckSynchronize(0)
            // when it is signaled instead of blocking in a single Join. Any other case uses one
            // Join with TimeOut and returns false on timeout, leaving ReturnValue unchanged.
            var Result = false;
            try 
            {           
                if (TimeOut == -1 && Thread.CurrentThread.Equals(Elrevia.Delphi.Units.System.MainThread()))
                {
                    while (true)
                    {
                        if ((Result = this.OsThread.Join(500)) == true) 
                        {
                            ReturnValue = (uint)returnCode;
                            Elrevia.Delphi.Units.System.LastException2 = null;
                            break;
                        }
                        if (Classes.SyncEvent.WaitOne(500, true))
                        {
                            Classes.CheckSynchronize(0);
                        }
                    }
                }
                else
                {
                    Result = OsThread.Join(TimeOut);
                    if (Result) { ReturnValue = (uint)returnCode; }
                }
            } 
            catch (Exception e) 
            {
                // Join failures, for example joining a thread that was never started, are raised
                // as EThread.
                ThrowAsThreadError(e);
                return default(bool);
            }
            return Result;
        }



        /// <summary>
        /// Set by derived code through ReturnValue and read by WaitFor only after a successful
        /// join; the cast to uint turns -1 into 4294967295.
        /// </summary>
        internal int returnCode;

        /// <summary>
        /// Otomatik olarak return value değeri atanan koda set edilir. Ileti dizisi başlangıcında 0 dır.
        /// </summary>
        protected internal int ReturnValue
        {
            get
            {
                var Result = returnCode;
                return Result;
            }
            set
            {
                returnCode = value;
            }
        }

        /// <summary>
        /// Bu özellik true olduğunda ileti dizisi sonlandırılmak üzere ayarlanmıştır.
        /// </summary>
        protected internal bool Terminated
        {
            get
            {                
                var Result = terminateRequested;
                return Result;
            }
        }
    

        /// <summary>
        /// OnTerminate olayını ana ileti dizisinde tetikler.
        /// </summary>
        protected internal virtual void DoTerminate()
        {
            // ThreadProc calls this on the worker after Execute; with a handler set, it waits
            // until the handler has run on the main thread, so isFinished is set only afterwards.
            if (onTerminate != null) { Synchronize(InvokeTerminateHandler); }
        }

        /// <summary>
        /// Metodu ana ileti dizisinde çalıştırır ve bitmesini bekler.
        /// </summary>
        protected internal void Synchronize(TThreadMethod Method)
        {
            // Clears any exception left from a previous call; ExecuteSynchronized rethrows an
            // exception from Method on this thread.
            syncRecord.FThread = this;
            syncRecord.FSynchronizeException = null;
            syncRecord.FMethod = Method;
            ExecuteSynchronized(Elrevia.Delphi.Units.System.GetDelegatorOf(this) as ThreadFactory, syncRecord, false);
        }

        /// <summary>
        /// Sınıfın yapıcı metodudur.
        /// </summary>
        /// <param name="CreateSuspended">True ise iş parçacığı hemen çalışmaz!</param>
        public TThread(bool CreateSuspended)
        {            
            // Both flags are set before the virtual Initialize, which may start the thread at
            // once.
            isSuspended = CreateSuspended;

            SuspendOnStart = CreateSuspended;
            
            Initialize();     
        }
    
        /// <summary>
        /// Bu metod çalışan ileti dizisini sonlandırır ve Self nesnesini Free eder.
        /// </summary>
        public void Free()
        {
            // ThreadProc calls this on the worker itself when FreeOnTerminate is true.
            TObjectHelper.Free(this);  

        }

        /// <summary>
        /// Metodu ana ileti dizisinde çalıştırılmak üzere kuyruğa ekler; bitmesini beklemez.
        /// </summary>
        protected internal void Queue(TThreadMethod AMethod)
        {
            // Builds its own record instead of using syncRecord and does not wait; off the main
            // thread, an exception from AMethod never reaches this caller.
            TSynchronizeRecord LSyncRec = default(TSynchronizeRecord);           
            LSyncRec.FThread = this;
            LSyncRec.FSynchronizeException = null;
            LSyncRec.FMethod = AMethod;
            ExecuteSynchronized(Elrevia.Delphi.Units.System.GetDelegatorOf(this) as ThreadFactory, LSyncRec, true);
        }

        /// <summary>
        /// Metodu verilen ileti dizisi adına, ileti dizisi yoksa doğrudan, ana ileti dizisinde çalıştırılmak üzere kuyruğa ekler.
        /// </summary>
        public static void Queue(ThreadFactory Self, TThread AThread, TThreadMethod AMethod){
            // With a thread, the item is tagged with it, so RemoveQueuedEvents can find it by
            // thread; with null, it can only be removed by method.
            if (AThread != null) 
            { 
                AThread.Queue(AMethod);
            }
            else
            {
                TSynchronizeRecord LSyncRec = default(TSynchronizeRecord);
                LSyncRec.FThread = null;
                LSyncRec.FSynchronizeException = null;
                LSyncRec.FMethod = AMethod;
                ExecuteSynchronized(Self, LSyncRec, true);            
            }
        
        }

        /// <summary>
        /// Kuyrukta bekleyen, verilen ileti dizisine veya metoda ait olayları kaldırır.
        /// </summary>
        public static void RemoveQueuedEvents(ThreadFactory Self, TThread AThread, TThreadMethod AMethod)
        {
            // Scans from the end, so deleting at LIndex does not shift unvisited items. Only
            // queued items are removed, and a match by thread or by method is enough: with AThread
            // t1 and AMethod M, items [t1], [t2, M] and [t1] are all removed. With both null
            // nothing is removed.
            Monitor.Enter(Classes.f4498f915d5661ec);
            try
            {
                if (Classes.b6064d3d23fd250c != null)
                {
                    for (var LIndex = Classes.b6064d3d23fd250c.Count - 1; LIndex >= 0; LIndex--)
                    {
                        SyncRequest LItem = (SyncRequest)Classes.b6064d3d23fd250c[LIndex];

                        if (LItem.Signal == null)
                        {
                            if ((AThread != null && object.Equals(LItem.SyncRec.FThread, AThread)) ||
                                (AMethod != null && AMethod.Equals(LItem.SyncRec.FMethod)))
                            {
                                Classes.b6064d3d23fd250c.Delete(LIndex);
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(Classes.f4498f915d5661ec);
            }
        }

        /// <summary>
        /// Queue metodunu çağırır.
        /// </summary>
        public static void StaticQueue(ThreadFactory Self, TThread AThread, TThreadMethod AMethod)
        {
            // Forwards to the static Queue unchanged.
            Queue(Self, AThread, AMethod);
        }
    }
}
