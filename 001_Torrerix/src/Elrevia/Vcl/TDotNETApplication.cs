/*
 * Serves ASP.NET requests through one application object that all handler factories share. The
 * factory constructor registers itself in `NETHandlerApp.GHandlerFactory`. Only the first factory
 * creates the `TDotNETApplication` and runs every class constructor in the assembly; later
 * factories reuse `NETHandlerApp.LastApp`. `GetHandler` hands ASP.NET a new `TDotNetAsyncHandler`,
 * whose `BeginProcessRequest` starts a `RequestThread` and returns an `AsyncResult` at once. That
 * thread runs the shared application's `ProcessRequest`, stores any exception in the
 * `AsyncResult`, marks it completed and calls back into ASP.NET. `EndProcessRequest` then rethrows
 * a stored failure wrapped in a new exception.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Threading;
    using System.Web;
    using System.Web.SessionState;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    #pragma warning disable 1591
    #region TDotNETFactory

    [global::Elrevia.Delphi.TUnitName("Elrevia.Vcl.NETHandlerApp")]
    public class TDotNETFactory : IHttpHandlerFactory
    {
    	/// <summary>
    	/// reusable.
    	/// </summary>
    	internal bool reusable;
    	/// <summary>
    	/// FBaseURL.
    	/// </summary>
    	protected internal string FBaseURL;
    	/// <summary>
    	/// RunClassConstructors.
    	/// </summary>
    	internal void RunClassConstructors()
    	{
    		// Forces the static constructor of every type in the executing assembly to run now
    		// rather than on first use, so unit-level static setup happens during application
    		// start. The runtime runs each static constructor at most once, so a type already
    		// initialised is left as it is.
    		System.Reflection.Assembly LAssembly = System.Reflection.Assembly.GetExecutingAssembly();
    		Type[] types = LAssembly.GetTypes();
    		// `_for` is the last valid index; a null array gives -1, so the loop body does not
    		// run.
    		int _for = ((types != null) ? types.Length : 0) - 1;
    		for (int i = 0; i <= _for; i++)
    		{
    			Type LType = types[i];
    			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(LType.TypeHandle);
    		}
    	}

    	/// <summary>
    	/// NewResponse.
    	/// </summary>
    	/// <remarks>
    	/// A "virtual"-Methode kann von einer abgeleiteten Klasse überschrieben werden.
    	/// </remarks>
    	/// <param name="DotNETRequest">The DotNETRequest.</param>
    	/// <returns></returns>
    	protected internal virtual TDotNETResponse NewResponse(TDotNETRequest DotNETRequest)
    	{
    		// The response is bound to the request passed in; a derived factory can override this
    		// to return a subclass of `TDotNETResponse`.
    		TDotNETResponse Result;
    		Result = new TDotNETResponse(DotNETRequest);
    		return Result;
    	}

    	/// <summary>
    	/// InitializeApplication.
    	/// </summary>
    	/// <remarks>
    	/// A "virtual"-Methode kann von einer abgeleiteten Klasse überschrieben werden.
    	/// </remarks>
    	protected internal virtual void InitializeApplication()
    	{
    		// Called from the constructor only when no shared application exists yet, after
    		// `WebBroker.Application` has been assigned, so class constructors that read the
    		// application see the new instance.
    		RunClassConstructors();
    	}
    	/// <summary>
    	/// Every new factory becomes `GHandlerFactory`, so the factory constructed last wins. The
    	/// application is created once: the first factory builds it and records it in `LastApp`,
    	/// and each later factory points `WebBroker.Application` back at that same object.
    	/// </summary>
    	public TDotNETFactory()
    	{
    		FBaseURL = "";
    		reusable = true;
    		Elrevia.Vcl.Units.NETHandlerApp.GHandlerFactory = this;
    		if (Elrevia.Vcl.Units.NETHandlerApp.LastApp == null)
    		{
    			WebBroker.Application = new TDotNETApplication(null);
    			InitializeApplication();
    			// `LastApp` is set only after `InitializeApplication` returns, so if
    			// initialisation throws, the next factory constructed finds `LastApp` still null
    			// and builds the application again.
    			Elrevia.Vcl.Units.NETHandlerApp.LastApp = WebBroker.Application;
    		}
    		else
    			WebBroker.Application = Elrevia.Vcl.Units.NETHandlerApp.LastApp;
    	}
    	/// <summary>
    	/// GetHandler.
    	/// </summary>
    	/// <remarks>
    	/// Ony used internally.
    	/// </remarks>
    	/// <returns></returns>
    	/// <param name="AContext">The AContext.</param>
    	/// <param name="ARequestType">The ARequestType.</param>
    	/// <param name="AUrl">The AUrl.</param>
    	/// <param name="APathTranslated">The APathTranslated.</param>
    	public virtual IHttpHandler GetHandler(HttpContext AContext, String ARequestType, String AUrl, String APathTranslated)
    	{
    	  // The URL of the first request seen becomes `FBaseURL`, and it is never replaced because
    	  // the field is then non-empty. For example, a first request for "/app/a.aspx" fixes the
    	  // base, and a later request for "/app/b.aspx" leaves it unchanged. Each call returns a
    	  // new handler instance.
    	  IHttpHandler Result;
    		if (FBaseURL == "")
    			FBaseURL = AUrl;
    		Result = new TDotNetAsyncHandler();
    		return Result;
    	}

    	/// <summary>
    	/// ReleaseHandler.
    	/// </summary>
    	/// <remarks>
    	/// Ony used internally.
    	/// </remarks>
    	/// <param name="AHandler">The AHandler.</param>
    	public virtual void ReleaseHandler(IHttpHandler AHandler)
    	{
    	}

    	/// <summary>
    	/// Returns the `reusable` flag, which the constructor sets to true.
    	/// </summary>
    	[Browsable(false)]
    	public Boolean IsReusable
    	{
    		get {
    	 	Boolean Result = reusable; 
    	 	return Result; }
    	}

		/// <summary>
		/// Class-reference object for `TDotNETFactory`. Its static constructor creates the single
		/// `Instance` and forces the factory's own static constructor to run. `CreateInstance` goes
		/// through the normal constructor, so it registers and shares the application like any
		/// other factory.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class TDotNETFactoryInfo : Elrevia.Delphi.ClassReference
		{
			public static TDotNETFactory.TDotNETFactoryInfo Instance;

			public TDotNETFactoryInfo()
			{
				this.FInstanceTypeHandle = typeof(TDotNETFactory).TypeHandle;
			}

			static TDotNETFactoryInfo()
			{
				global::Elrevia.Vcl.TDotNETFactory.TDotNETFactoryInfo.Instance = new TDotNETFactoryInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDotNETFactory).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				object Result;
				Result = new TDotNETFactory();
				return Result;
			}
		}

        /// <summary>
        /// Calls from here to `Dispatch` forward to `TObjectHelper`, passing either this instance
        /// or the given class reference.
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

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TDotNETFactoryInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TDotNETFactoryInfo Self, [System.Runtime.InteropServices.In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(TDotNETFactoryInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static Type ClassInfo(TDotNETFactoryInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TDotNETFactoryInfo Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(TDotNETFactoryInfo Self, [System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TDotNETFactoryInfo Self, MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Runs the `NETHandlerApp` unit's static initialisation before any factory is constructed,
        /// because the instance constructor reads and writes that unit's `LastApp` and
        /// `GHandlerFactory`.
        /// </summary>
        static TDotNETFactory()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.NETHandlerApp).TypeHandle);
        }
    }

    #endregion
    #pragma warning restore 1591

    #pragma warning disable 1591
    #region TDotNetAsyncHandler

    /// <summary>
    /// Asynchronous request handler. `IRequiresSessionState` is a marker interface that makes
    /// ASP.NET give the request read/write session state, which the worker thread receives through
    /// the `HttpContext`.
    /// </summary>
    [global::Elrevia.Delphi.TUnitName("Elrevia.Vcl.NETHandlerApp")]
    public class TDotNetAsyncHandler : IHttpAsyncHandler, IRequiresSessionState, IHttpHandler
    {
    	/// <summary>
    	/// IsReusable.
    	/// </summary>
    	internal bool reusable;

    	/// <summary>
    	/// The handler reports itself as reusable.
    	/// </summary>
    	public TDotNetAsyncHandler()
    	{
    		reusable = true;
    	}

    	/// <summary>
    	/// ProcessRequest.
    	/// </summary>
    	/// <param name="AContext">The AContext.</param>
    	public void ProcessRequest(HttpContext AContext)
    	{
    	}

    	/// <summary>
    	/// Pairs ASP.NET's callback and state with a new `AsyncResult`, then starts the work on a
    	/// `RequestThread`. The thread starts itself in its constructor, so the new object is not
    	/// kept here. The method returns before the request is processed.
    	/// </summary>
    	public IAsyncResult BeginProcessRequest(HttpContext ctx, AsyncCallback cb, object obj)
    	{
    		IAsyncResult Result;
    		AsyncResult LResult = new AsyncResult(cb, obj);
    		new RequestThread(ctx, obj, LResult);
    		Result = (IAsyncResult)LResult;
    		return Result;
    	}

    	/// <summary>
    	/// Precondition: `ar` must be the `AsyncResult` returned by `BeginProcessRequest`, since
    	/// the `as` cast is dereferenced directly. A failure captured on the worker thread is
    	/// rethrown here as the inner exception of a new "Application Error!" exception.
    	/// </summary>
    	public void EndProcessRequest(IAsyncResult ar)
    	{
    		if ((ar as AsyncResult).Exception != null)
    			throw new Exception("Application Error!", (ar as AsyncResult).Exception);
    	}

    	public Boolean IsReusable
    	{
    		get {
    		Boolean Result = reusable;
    		return Result; }
    	}

		/// <summary>
		/// Class-reference object for `TDotNetAsyncHandler`; its static constructor creates
		/// `Instance` and runs the handler's static constructor.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class TDotNetAsyncHandlerInfo : Elrevia.Delphi.ClassReference
		{
			public static TDotNetAsyncHandler.TDotNetAsyncHandlerInfo Instance;

			public TDotNetAsyncHandlerInfo()
			{
				this.FInstanceTypeHandle = typeof(TDotNetAsyncHandler).TypeHandle;
			}

			static TDotNetAsyncHandlerInfo()
			{
				global::Elrevia.Vcl.TDotNetAsyncHandler.TDotNetAsyncHandlerInfo.Instance = new TDotNetAsyncHandlerInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDotNetAsyncHandler).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				object Result;
				Result = new TDotNetAsyncHandler();
				return Result;
			}
		}

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TDotNetAsyncHandlerInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TDotNetAsyncHandlerInfo Self, [System.Runtime.InteropServices.In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(TDotNetAsyncHandlerInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static Type ClassInfo(TDotNetAsyncHandlerInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TDotNetAsyncHandlerInfo Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(TDotNetAsyncHandlerInfo Self, [System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TDotNetAsyncHandlerInfo Self, MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Makes sure the `NETHandlerApp` unit is initialised before the handler type is used.
        /// </summary>
        static TDotNetAsyncHandler()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.NETHandlerApp).TypeHandle);
        }
    }

    #endregion
    #pragma warning restore 1591

    #pragma warning disable 1591
    #region AsyncResult

    /// <summary>
    /// Completion record shared between the ASP.NET pipeline and the worker thread. The worker sets
    /// `Exception` and calls `Compleated`; ASP.NET reads the state through `IAsyncResult` and
    /// `EndProcessRequest`. A null `exception` means the request succeeded.
    /// </summary>
    internal class AsyncResult: IAsyncResult
    {

    	/// <summary>
    	/// completed.
    	/// </summary>
    	internal bool completed;
    	/// <summary>
    	/// completedEvent.
    	/// </summary>
    	internal ManualResetEvent completedEvent;
    	/// <summary>
    	/// asyncState.
    	/// </summary>
        internal object asyncState;
    	/// <summary>
    	/// callback.
    	/// </summary>
    	internal AsyncCallback callback;
    	/// <summary>
    	/// exception.
    	/// </summary>
    	internal Exception exception;

    	public object AsyncState
    	{
    		get {
    	 	object Result = asyncState;
    	 	return Result; }
    	}

    	/// <summary>
    	/// AsyncWaitHandle.
    	/// </summary>
    	public WaitHandle AsyncWaitHandle
    	{
    		get {
                // The wait handle is created only when a caller first asks for it, so requests
                // finished purely through the callback never allocate one.
                if (completedEvent == null) completedEvent = new ManualResetEvent(false);
    	 	WaitHandle Result = (WaitHandle)completedEvent;
    	 	return Result; }
    	}

    	/// <summary>
    	/// CompletedSynchronously.
    	/// </summary>
    	public bool CompletedSynchronously
    	{
    		get {
    	 	// Always false, because the work always runs on a separate `RequestThread`, never on
    	 	// the calling thread.
    	 	bool Result = false;
    	 	return Result; }
    	}

    	/// <summary>
    	/// IsCompleted.
    	/// </summary>
    	public bool IsCompleted
    	{
    		get {
    	 	bool Result = completed;
    	 	return Result; }
    	}

    	/// <summary>
    	/// Compleated.
    	/// </summary>
    	/// <remarks>
    	/// Wird nur intern aufgerufen.
    	/// </remarks>
    	public void Compleated()
    	{
    		// `completed` is set before the event is signalled and the callback is invoked, so a
    		// woken waiter or the callback already sees `IsCompleted` as true. The callback runs
    		// on the worker thread that calls this method.
    		completed = true;
    		if (completedEvent != null)
    		{
    			completedEvent.Set();
    		}
    		if (callback != null)
    		{
    			callback.Invoke((IAsyncResult)this);
    		}
    	}

    	/// <summary>
    	/// The exception starts null; it stays null unless the worker thread records a failure.
    	/// </summary>
    	public AsyncResult(AsyncCallback ACallBack, object AData)
    	{
    		asyncState = AData;
    		callback = ACallBack;
    		exception = null;
    	}
    	/// <summary>
    	/// Exception.
    	/// </summary>
    	[Browsable(false)]
    	public Exception Exception
    	{
    		// Written by `RequestThread.Execute` before `Compleated` is called, and read by
    		// `EndProcessRequest`.
    		get {
    	 	Exception Result = exception;
    	 	return Result; }
    		set
    		 { exception = value; }
    	}

		/// <summary>
		/// Class-reference object for `AsyncResult`; its `CreateInstance` takes the same callback
		/// and state arguments as the constructor.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		protected internal class AsyncResultInfo : Elrevia.Delphi.ClassReference
		{
			public static AsyncResult.AsyncResultInfo Instance;

			public AsyncResultInfo()
			{
				this.FInstanceTypeHandle = typeof(AsyncResult).TypeHandle;
			}

			static AsyncResultInfo()
			{
				global::Elrevia.Vcl.AsyncResult.AsyncResultInfo.Instance = new AsyncResultInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AsyncResult).TypeHandle);
			}

			public virtual object CreateInstance(AsyncCallback ACallBack, object AData)
			{
				object Result;
				Result = new AsyncResult(ACallBack, AData);
				return Result;
			}
		}

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(AsyncResultInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(AsyncResultInfo Self, [System.Runtime.InteropServices.In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(AsyncResultInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static Type ClassInfo(AsyncResultInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(AsyncResultInfo Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(AsyncResultInfo Self, [System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(AsyncResultInfo Self, MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        static AsyncResult()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.NETHandlerApp).TypeHandle);
        }
    }

    #endregion
    #pragma warning restore 1591

    #pragma warning disable 1591
    #region RequestThread

    /// <summary>
    /// Worker thread that processes exactly one HTTP request and then frees itself.
    /// </summary>
    internal class RequestThread: TThread
    {

    	/// <summary>
    	/// context.
    	/// </summary>
    	internal HttpContext context;
    	/// <summary>
    	/// result.
    	/// </summary>
    	internal AsyncResult result;
        internal object asyncState;

    	/// <summary>
    	/// Execute.
    	/// </summary>
    	protected internal override void Execute()
    	{
    		// The `finally` block always calls `Compleated`, so ASP.NET's callback fires even when
    		// processing throws. The catch block records the exception first, so the completion
    		// handlers already see it.
    		try
    		{
    		(WebBroker.Application as TDotNETApplication).ProcessRequest(context);
    		}
    		catch (Exception E)
    		{
    			Exception LException = E as Exception;
    			result.Exception = LException;
    		}
    		finally
    		{
    			result.Compleated();
    		}
    	}

    	/// <summary>
    	/// `base(true)` creates the thread suspended, so the fields and thread options below are
    	/// set before `Execute` can run.
    	/// </summary>
    	public RequestThread(HttpContext ACtx, object AData, AsyncResult AResult) : base(true)
    	{
    		// The apartment state must be set before the thread starts. STA lets code on this
    		// thread use single-threaded COM objects.
    		Handle.ApartmentState = System.Threading.ApartmentState.STA;
    		FreeOnTerminate = true;
    		context = ACtx;
    		asyncState = AData;
    		result = AResult;
    		// Starts the thread as the last step, after the context and result have been stored.
    		Resume();
    	}

		/// <summary>
		/// Class-reference object for `RequestThread`. Its parent reference is
		/// `TThread.ThreadFactoryBase.ctp`, and `CreateInstance` builds a thread that starts at
		/// once.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		protected internal class RequestThreadInfo : TThread.ThreadFactoryBase
		{
			public static RequestThread.RequestThreadInfo Instance;

			public RequestThreadInfo()
			{
				this.FInstanceTypeHandle = typeof(RequestThread).TypeHandle;
				this.FClassParent = TThread.ThreadFactoryBase.ctp;
			}

			static RequestThreadInfo()
			{
				global::Elrevia.Vcl.RequestThread.RequestThreadInfo.Instance = new RequestThreadInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RequestThread).TypeHandle);
			}

			public virtual object CreateInstance(HttpContext ACtx, object AData, AsyncResult AResult)
			{
				object Result;
				Result = new RequestThread(ACtx, AData, AResult);
				return Result;
			}
		}

        static RequestThread()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.NETHandlerApp).TypeHandle);
        }
    }
	#endregion
    #pragma warning restore 1591

}
