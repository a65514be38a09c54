/*
 * Gives threads a lock-guarded integer counter, a base object that owns one critical section, an
 * abstract thread base with lifecycle hooks, stop checks and single-handler events, an empty
 * per-thread data holder, and an unnamed local event built on a Win32 event handle.
 * TInThreadSafeInteger wraps every read and change in Lock/Unlock on the critical section that its
 * TInThreadSafe base creates and Dispose frees. TInThread.Dispose decrements the global thread
 * count that WaitAllThreadsTerminated polls. TIdLocalEvent passes through TEvent to THandleObject,
 * which owns the handle, closes it on Dispose and maps wait results to TWaitResult. Each class
 * nests a factory whose static singleton records the type handle and a parent factory, and can
 * create instances.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb
{
	/// <summary> Ensures atomic access to a basic data type } /// <remarks> Any access to the existing
	/// resource of this object can only take place within a lock } /// </remarks>
	[TUnitName("Torrerix.Intraweb.InThreadSafe")]
	public class TInThreadSafeInteger : TInThreadSafe
	{
		/// <summary>
		/// The guarded value; only access made between Lock and Unlock is serialized, so
		/// descendants that touch it directly skip the critical section.
		/// </summary>
		protected internal int FValue;
		
		/// <summary> Returns the value within a safe lock } </summary>
		protected internal int GetValue()
		{
			int result = default(int);
			// Lock is taken before the try, so the finally calls Unlock only once the lock is
			// actually held.
			this.Lock();
			try
			{
				result = FValue;
			}
			finally
			{
				this.Unlock();
			}
			return result;
		}
		
		/// <summary> Resets the value within a safe lock } </summary>
		protected internal void SetValue([In] int AValue)
		{
			this.Lock();
			try
			{
				FValue = AValue;
			}
			finally
			{
				this.Unlock();
			}
		}
		
		/// <summary> Decrements the value by one with a safe lock and returns the previous value } </summary>
		/// ///
		/// <remarks> This is a convenience method. It is implemented without
		/// GetValue or SetValue to ensure there is only one Lock/Unlock pair }
		/// </remarks>
		public int Decrement()
		{
			int result = default(int);
			this.Lock();
			try
			{
				// The value is read before the change, so the caller gets the old value; from 5,
				// this returns 5 and leaves 4.
				result = FValue;
				// At int.MinValue the checked decrement throws OverflowException, FValue stays
				// unchanged, and the finally still releases the lock.
				checked
				{
					--FValue;
				}
			}
			finally
			{
				this.Unlock();
			}
			return result;
		}
		
		/// <summary> Decrements the value by a specific value with a safe lock and returns the
		/// previous value } </summary>
		/// ///
		/// <remarks> This is a convenience method. It is implemented without
		/// GetValue or SetValue to ensure there is only one Lock/Unlock pair }
		/// </remarks>
		public int Decrement([In] int AValue)
		{
			int result = default(int);
			this.Lock();
			try
			{
				// From 10 with AValue 3, this returns 10 and leaves 7; a negative AValue raises
				// the value instead, and overflow throws with FValue unchanged.
				result = FValue;
				checked
				{
					FValue -= AValue;
				}
			}
			finally
			{
				this.Unlock();
			}
			return result;
		}
		
		/// <summary> Increments the value by one with a safe lock and returns the previous value } </summary>
		/// ///
		/// <remarks> This is a convenience method. It is implemented without
		/// GetValue or SetValue to ensure there is only one Lock/Unlock pair }
		/// </remarks>
		public int Increment()
		{
			int result = default(int);
			this.Lock();
			try
			{
				// From 4, this returns 4 and leaves 5; at int.MaxValue the checked increment
				// throws and the lock is still released.
				result = FValue;
				checked
				{
					++FValue;
				}
			}
			finally
			{
				this.Unlock();
			}
			return result;
		}
		
		/// <summary> Increments the value by a specific value with a safe lock and returns the
		/// previous value } </summary>
		/// ///
		/// <remarks> This is a convenience method. It is implemented without
		/// GetValue or SetValue to ensure there is only one Lock/Unlock pair }
		/// </remarks>
		public int Increment([In] int AValue)
		{
			int result = default(int);
			this.Lock();
			try
			{
				// From 7 with AValue 3, this returns 7 and leaves 10; a negative AValue lowers the
				// value.
				result = FValue;
				checked
				{
					FValue += AValue;
				}
			}
			finally
			{
				this.Unlock();
			}
			return result;
		}
		
		/// <summary> Primary access to the synchronized value } </summary>
		/// ///
		/// <remarks> The value is accessed with a safe lock } /// </remarks>
		[BrowsableAttribute(false)]
		public int Value
		{
			get
			{
				int result = default(int);
				// A get followed by a set through Value takes two separate locks, so another
				// thread can change FValue in between; Increment and Decrement do both steps under
				// one lock.
				result = this.GetValue();
				return result;
			}
			[param: In]
			set
			{
				this.SetValue(value);
			}
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class InThreadSafeIntegerFactory : TInThreadSafe.InThreadSafeFactory
		{
			/// <summary>
			/// Created once by the static constructor below and never replaced by this code.
			/// </summary>
			public static InThreadSafeIntegerFactory Instance156;
			public InThreadSafeIntegerFactory() : base()
			{
				FInstanceTypeHandle = typeof(TInThreadSafeInteger).TypeHandle;
				// Links to the base class's factory singleton as its parent.
				FClassParent = TInThreadSafe.InThreadSafeFactory.Instance;
			}
			
			static InThreadSafeIntegerFactory()
			{
				Instance156 = new InThreadSafeIntegerFactory();
				// Forces TInThreadSafeInteger's static constructor to run as soon as this factory
				// is first used.
				RuntimeHelpers.RunClassConstructor(typeof(TInThreadSafeInteger).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// Each new instance gets its own critical section from the base constructor, so
				// separate counters never share a lock.
				TInThreadSafeInteger Result = new TInThreadSafeInteger();
				return Result;
			}
		}
	}
	
	
	/// <summary> Base class for synchronization operations. } </summary>
	/// ///
	/// <remarks> Descendents of this class implement thread safe access. }
	/// </remarks>
	[TUnitName("Torrerix.Intraweb.InThreadSafe")]
	public class TInThreadSafe : IDisposable
	{
		/// <summary>
		/// Created in the constructor and used by every Lock and Unlock; after Dispose it holds
		/// whatever FreeAndNil leaves in the reference.
		/// </summary>
		protected internal TIdCriticalSection FCriticalSection;
		/// <summary>
		/// Makes a second Dispose call a no-op, so the critical section is freed only once.
		/// </summary>
		protected internal bool Disposed_;
		
		/// <summary> Creates the instance with a specific lock } </summary>
		public TInThreadSafe() : base()
		{
			FCriticalSection = new TIdCriticalSection();
		}
		
		/// <summary> Dispose of the lock } </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// FreeAndNil takes an object by reference, so the field goes through a local of
				// type object and is written back with an as-cast.
				object O = FCriticalSection;
				SysUtils.FreeAndNil(ref O);
				FCriticalSection = O as TIdCriticalSection;
				Disposed_ = true;
			}
		}
		
		/// <summary> Locks the resource } </summary>
		public void Lock()
		{
			// Each Enter must be matched by one Unlock; the counter methods pair them with
			// try/finally.
			FCriticalSection.Enter();
		}
		
		/// <summary> Unlocks the resource } </summary>
		public void Unlock()
		{
			FCriticalSection.Leave();
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() // class
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethodAttribute(4u)]
		public static string ClassName(TInThreadSafe.InThreadSafeFactory Self) // class
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(TInThreadSafe.InThreadSafeFactory Self, [In] string Name) // class
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethodAttribute(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TInThreadSafe.InThreadSafeFactory Self) // class
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethodAttribute(4u)]
		public static Type ClassInfo(TInThreadSafe.InThreadSafeFactory Self) // class
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(TInThreadSafe.InThreadSafeFactory Self, ClassReference AClass) // class
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(TInThreadSafe.InThreadSafeFactory Self, [In] string AName) // class
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(TInThreadSafe.InThreadSafeFactory Self, MemberInfo ACode) // class
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class InThreadSafeFactory : ClassReference
		{
			/// <summary>
			/// Filled by the static constructor; it has no parent factory set here.
			/// </summary>
			public static InThreadSafeFactory Instance;
			public InThreadSafeFactory() : base()
			{
				FInstanceTypeHandle = typeof(TInThreadSafe).TypeHandle;
			}
			
			static InThreadSafeFactory()
			{
				Instance = new InThreadSafeFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TInThreadSafe).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				// Builds a plain TInThreadSafe with a fresh critical section.
				TInThreadSafe Result = new TInThreadSafe();
				return Result;
			}
		}
	}
	
	
	[TUnitName("Torrerix.Intraweb.InThread")]
	public abstract partial class TInThread : TThread
	{
		/// <summary>
		/// An untyped slot exposed through Data with no locking.
		/// </summary>
		protected internal object FData;
		/// <summary>
		/// Guards the stop checks in GetStopped, and Dispose waits on it before freeing it;
		/// GetStopped reports stopped when it is null.
		/// </summary>
		protected internal TIdCriticalSection FLock;
		protected internal bool FLoop;
		protected internal string FName; // Used to iddentify the thread
		protected internal TInThreadStopMode FStopMode;
		/// <summary>
		/// Flag set: itoStopped counts toward Stopped, and itoReqCleanup makes Dispose call
		/// Cleanup.
		/// </summary>
		protected internal TInThreadOptions FOptions;
		protected internal string FTerminatingException;
		protected internal ClassReference FTerminatingExceptionClass;
		protected internal TInYarn FYarn; // The private thread data
		
		// Events
		
		protected internal TInExceptionThreadEvent FOnException;
		
		/// <summary>
		/// Read through the synchronized get_OnStopped in DoStopped.
		/// </summary>
		protected internal TIdNotifyThreadEvent FOnStopped;
		
		// Abstract member pattern
		
		protected internal abstract void Run();
		
		// Event handlers
		
		protected internal virtual void AfterRun()
		{
		}
		
		protected internal virtual void AfterExecute()
		{
		}
		
		protected internal virtual void BeforeExecute()
		{
		}
		
		protected internal virtual void BeforeRun()
		{
		}
		
		protected internal virtual void DoException(System.Exception AException)
		{
			// The field is read directly, not through get_OnException; with no handler assigned,
			// the exception is dropped.
			if (FOnException != null)
			{
				FOnException(this, AException);
			}
		}
		
		protected internal virtual void DoStopped()
		{
			// The handler is fetched through the synchronized getter, which locks on this
			// instance.
			if (get_OnStopped() != null)
			{
				get_OnStopped()(this);
			}
		}
		
		protected internal bool GetStopped()
		{
			bool result = default(bool);
			// Lock the thread since the thread modifies some of
			// the return values! This was done to conserve memory.
			if (FLock != null)
			{
				FLock.Enter();
				try
				{
					// Any one condition is enough; a running, unsuspended thread with itoStopped
					// set reports stopped.
					result = Terminated || ((FOptions & TInThreadOptions.itoStopped) != 0) || Suspended;
				}
				finally
				{
					FLock.Leave();
				}
			}
			else
			{
				// With no lock, as after Dispose has freed it, the thread always counts as
				// stopped.
				result = true;
			}
			return result;
		}
		
		protected internal virtual bool HandleRunException(System.Exception AException)
		{
			// The base reports every run exception as not handled; overrides can return true.
			bool result = false;
			return result;
		}
		
		[TMethodAttribute(4u)]
		protected internal static void WaitAllThreadsTerminated(TInThread.InThreadFactory Self, [DefaultParameterValue(60000)] int AMSec) // class
		{
			// AMSec of zero or less returns at once without checking the count.
			if (AMSec > 0)
			{
				do
				{
					if (Units.InThread.GThreadCount.Value == 0)
					{
						break;
					}
					SysUtils.Sleep(250);
					checked
					{
						// The count is polled every 250 ms; with 600 it checks at 600, 350 and
						// 100, then reaches -150 and returns. The default of 60000 allows up to
						// 240 checks, and nothing tells the caller whether the count reached zero.
						AMSec -= 250;
					}
				}
				while (AMSec > 0);
			}
		}
		
		/// <summary> Cleanup instance } </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				// FreeOnTerminate is cleared before Terminate so the thread does not free itself
				// while this Dispose is still running.
				FreeOnTerminate = false;
				Terminate();
				base.Dispose();
				try
				{
					if ((FOptions & TInThreadOptions.itoReqCleanup) != 0)
					{
						// Cleanup runs only when itoReqCleanup is set, and the finally below runs
						// even if it throws.
						Cleanup();
					}
				}
				finally
				{
					// The empty Enter/Leave pair blocks until any thread inside GetStopped
					// releases the lock, so the lock is not freed while it is in use.
					FLock.Enter(); // Wait for use end }
					try
                    {
                    }
					finally
					{
						FLock.Leave();
					}
					object O = FLock;
					SysUtils.FreeAndNil(ref O);
					FLock = O as TIdCriticalSection;
					// Decremented last, so WaitAllThreadsTerminated sees zero only after the lock
					// is freed and cleanup is done.
					Units.InThread.GThreadCount.Decrement(); // Done last
				}
				Disposed_ = true;
			}
		}
		
		/// <summary> Hide thread synchronize since we use our own } </summary>
		/// ///
		/// <remarks>
		/// Also, our server threads should not call this method since it will
		/// deadlock a server. It is intended for components that are not
		/// Indy thread aware.
		/// }
		/// </remarks>
		public void Synchronize(TThreadMethod Method)
		{
			// Forwards straight to the TThread implementation.
			base.Synchronize(Method);
		}
		
		public virtual void TerminateAndWaitFor()
		{
			if (FreeOnTerminate)
			{
				// A thread set to free itself on termination is rejected, since it could be freed
				// before WaitFor returns.
				throw new EInThreadTerminateAndWaitFor(Units.InResourceStringsCore.RSErrThreadTerminateAndWaitFor);
			}
			// The order is Terminate, then Start, then WaitFor: the stop request is set before the
			// thread runs, and WaitFor blocks until it ends.
			Terminate();
			Start();
			WaitFor();
		}
		
		[BrowsableAttribute(false)]
		public object Data
		{
			get
			{
				object result = default(object);
				result = FData;
				return result;
			}
			set
			{
				FData = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public bool Loop
		{
			get
			{
				bool result = default(bool);
				result = FLoop;
				return result;
			}
			set
			{
				FLoop = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public string Name
		{
			get
			{
				string result = default(string);
				result = FName;
				return result;
			}
			set
			{
				FName = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public int ReturnValue
		{
			get
			{
				int result = default(int);
				result = base.ReturnValue;
				return result;
			}
			set
			{
				base.ReturnValue = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public TInThreadStopMode StopMode
		{
			get
			{
				TInThreadStopMode result = default(TInThreadStopMode);
				result = FStopMode;
				return result;
			}
			set
			{
				FStopMode = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public bool Stopped
		{
			get
			{
				bool result = default(bool);
				// Goes through GetStopped, so each read takes FLock.
				result = this.GetStopped();
				return result;
			}
		}
		
		[BrowsableAttribute(false)]
		public bool Terminated
		{
			get
			{
				bool result = default(bool);
				result = base.Terminated;
				return result;
			}
		}
		
		[BrowsableAttribute(false)]
		public string TerminatingException
		{
			get
			{
				string result = default(string);
				result = FTerminatingException;
				return result;
			}
		}
		
		[BrowsableAttribute(false)]
		[TAliasType(typeof(ClassReference))]
		public ClassReference TerminatingExceptionClass
		{
			[return: TAliasType(typeof(ClassReference))]
			get
			{
				ClassReference result = default(ClassReference);
				result = FTerminatingExceptionClass;
				return result;
			}
		}
		
		/// <summary> Private yarn for thread } </summary>
		[BrowsableAttribute(false)]
		public TInYarn Yarn
		{
			get
			{
				TInYarn result = default(TInYarn);
				result = FYarn;
				// Plain field access with no locking; the yarn holds this thread's private data.
				return result;
			}
			set
			{
				FYarn = value;
			}
		}
		
		// Synchronized event access
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TInExceptionThreadEvent get_OnException()
		{
			TInExceptionThreadEvent result = default(TInExceptionThreadEvent);
			result = FOnException;
			return result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnException(TInExceptionThreadEvent Value)
		{
			FOnException = Value;
		}
		
		// Synchronized event access
		
		[BrowsableAttribute(false)]
		public event TInExceptionThreadEvent OnException
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Adding replaces the current handler instead of combining: adding A and then B
				// leaves only B.
				this.set_OnException(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Removing clears the handler only when the given delegate is the current one;
				// removing A after B was added does nothing.
				if ((object)this.get_OnException() == (object)value)
				{
					this.set_OnException(null);
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TIdNotifyThreadEvent get_OnStopped()
		{
			TIdNotifyThreadEvent result = default(TIdNotifyThreadEvent);
			result = FOnStopped;
			return result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStopped(TIdNotifyThreadEvent Value)
		{
			FOnStopped = Value;
		}
		
		// Synchronized event access
		
		[BrowsableAttribute(false)]
		public event TIdNotifyThreadEvent OnStopped
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Same single-handler rule as OnException: the last handler added wins.
				this.set_OnStopped(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)this.get_OnStopped() == (object)value)
				{
					// Cleared only if the given delegate matches the stored one.
					this.set_OnStopped(null);
				}
			}
		}
		
		[CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class InThreadFactory : TThread.ThreadFactory
		{
			public static InThreadFactory Instance;
			public InThreadFactory() : base()
			{
				FInstanceTypeHandle = typeof(TInThread).TypeHandle;
				// Links to TThread's factory singleton as its parent.
				FClassParent = TThread.ThreadFactory.Instance;
			}
			
			static InThreadFactory()
			{
				Instance = new InThreadFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TInThread).TypeHandle);
			}
			
			public virtual object CreateInstance([DefaultParameterValue(true)] bool ACreateSuspended, [DefaultParameterValue(true)] bool ALoop, [DefaultParameterValue("")] string AName)
			{
				// Activator builds the type stored in FInstanceTypeHandle, so that type must be
				// concrete and have a constructor taking (bool, bool, string) in that order.
				return Activator.CreateInstance(Type.GetTypeFromHandle(FInstanceTypeHandle), ACreateSuspended, ALoop, AName);
			}
		}
	}
	
	
	/// <summary>
	/// Holds no state of its own; it carries only Free, the TObjectHelper forwarders and a factory.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InYarn")]
	public class TInYarn
	{
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() // class
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethodAttribute(4u)]
		public static string ClassName(TInYarn.InYarnFactory Self) // class
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(TInYarn.InYarnFactory Self, [In] string Name) // class
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethodAttribute(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TInYarn.InYarnFactory Self) // class
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethodAttribute(4u)]
		public static Type ClassInfo(TInYarn.InYarnFactory Self) // class
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(TInYarn.InYarnFactory Self, ClassReference AClass) // class
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(TInYarn.InYarnFactory Self, [In] string AName) // class
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(TInYarn.InYarnFactory Self, MemberInfo ACode) // class
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class InYarnFactory : ClassReference
		{
			public static InYarnFactory Instance;
			public InYarnFactory() : base()
			{
				FInstanceTypeHandle = typeof(TInYarn).TypeHandle;
			}
			
			static InYarnFactory()
			{
				Instance = new InYarnFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TInYarn).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				// Creates an empty TInYarn.
				TInYarn Result = new TInYarn();
				return Result;
			}
		}
	}
	
	
	/// <summary>
	/// A local only event, unnamed
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InGlobal")]
	public class TIdLocalEvent : TEvent
	{
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="AInitialState">initial state of the event</param>
		/// <param name="AManualReset">toggle auto release mode</param>
		public TIdLocalEvent([In] [DefaultParameterValue(false)] bool AInitialState, [In] [DefaultParameterValue(false)] bool AManualReset) : base(System.IntPtr.Zero, AManualReset, AInitialState, "", false)
		{
		}
		
		/// <summary>
		/// Wait (block) until the event is triggerred
		/// </summary>
		/// <returns>the wait result</returns>
		public TWaitResult WaitForEver()
		{
			TWaitResult result = default(TWaitResult);
			// UInt32.MaxValue is the Win32 infinite timeout, and the constructor turns off COM
			// waiting, so this blocks in WaitForSingleObject until the event is signaled.
			result = WaitFor(UInt32.MaxValue);
			return result;
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class LocalEventFactory : TEvent.EventFactory
		{
			public static LocalEventFactory Instance153;
			public LocalEventFactory() : base()
			{
				FInstanceTypeHandle = typeof(TIdLocalEvent).TypeHandle;
				// Links to TEvent's factory singleton as its parent.
				FClassParent = TEvent.EventFactory.Instance152;
			}
			
			static LocalEventFactory()
			{
				Instance153 = new LocalEventFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TIdLocalEvent).TypeHandle);
			}
			
			public virtual object CreateInstance([In] [DefaultParameterValue(false)] bool AInitialState, [In] [DefaultParameterValue(false)] bool AManualReset)
			{
				// Arguments keep the constructor's order (initial state first), while the
				// constructor hands them to TEvent in the opposite order.
				TIdLocalEvent Result = new TIdLocalEvent(AInitialState, AManualReset);
				return Result;
			}
		}
	}
}

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.SyncObjs")]
	public class TEvent : THandleObject
	{
		
		public TEvent(ref _SECURITY_ATTRIBUTES EventAttributes, bool ManualReset, bool InitialState, [In] string Name, [DefaultParameterValue(false)] bool UseCOMWait) : base(UseCOMWait)
		{
			// Each bool becomes -1 when true and 0 when false before the LongBool cast, and Win32
			// treats any nonzero BOOL as true.
			FHandle = Units.Win32Native.CreateEvent(ref EventAttributes, ((Elrevia.Delphi.LongBool)(-(ManualReset != false ? 1 : 0))), ((Elrevia.Delphi.LongBool)(-(InitialState != false ? 1 : 0))), Name);
		}

		public TEvent(IntPtr EventAttributes, bool ManualReset, bool InitialState, [In] string Name, [DefaultParameterValue(false)] bool UseCOMWait) : base(UseCOMWait)
		{
			FHandle = Units.Win32Native.CreateEvent(EventAttributes, ((Elrevia.Delphi.LongBool)(-(ManualReset != false ? 1 : 0))), ((Elrevia.Delphi.LongBool)(-(InitialState != false ? 1 : 0))), Name);
		}

		/// <summary>
		/// The parameterless form makes an unnamed, manual-reset event that starts unsignaled.
		/// </summary>
		public TEvent([DefaultParameterValue(false)] bool UseCOMWait) : this(IntPtr.Zero, true, false, "", UseCOMWait)
		{
		}


		public void SetEvent()
		{
			// With manual reset, the event releases all waiters until ResetEvent; with auto reset,
			// the system releases one waiter and clears it.
			Units.Win32Native.SetEvent(this.Handle);
		}

		public void ResetEvent()
		{
			Units.Win32Native.ResetEvent(this.Handle);
		}

		[CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class EventFactory : THandleObject.HandleObjectFactory
		{
			public static EventFactory Instance152;
			public EventFactory() : base()
			{
				FInstanceTypeHandle = typeof(TEvent).TypeHandle;
				// Links to the HandleObject factory singleton as its parent.
				FClassParent = THandleObject.HandleObjectFactory.Instance;
			}

			static EventFactory()
			{
				Instance152 = new EventFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TEvent).TypeHandle);
			}

			public virtual object CreateInstance(ref _SECURITY_ATTRIBUTES EventAttributes, bool ManualReset, bool InitialState, [In] string Name, [DefaultParameterValue(false)] bool UseCOMWait)
			{
				// Forwards every argument unchanged, including the security attributes by
				// reference.
				TEvent Result = new TEvent(ref EventAttributes, ManualReset, InitialState, Name, UseCOMWait);
				return Result;
			}

			public virtual object CreateInstance(IntPtr EventAttributes, bool ManualReset, bool InitialState, [In] string Name, [DefaultParameterValue(false)] bool UseCOMWait)
			{
				TEvent Result = new TEvent(EventAttributes, ManualReset, InitialState, Name, UseCOMWait);
				return Result;
			}

			public override object CreateInstance([DefaultParameterValue(false)] bool UseCOMWait)
			{
				TEvent Result = new TEvent(UseCOMWait);
				return Result;
			}
		}
	}


	[TUnitName("Elrevia.Vcl.SyncObjs")]
	public class THandleObject : TSynchroObject, IDisposable
	{
		/// <summary>
		/// Stays 0 until a subclass stores a handle; Dispose closes it and sets it back to 0.
		/// </summary>
		protected internal int FHandle;
		/// <summary>
		/// Set only by the error paths in WaitFor; it starts at 0.
		/// </summary>
		protected internal int FLastError;
		protected internal bool FUseCOMWait;
		protected internal bool Disposed_;
		
		/// <param name="UseCOMWait">Use the COM wait function instead</param>
		public THandleObject([DefaultParameterValue(false)] bool UseCOMWait) : base()
		{
			FUseCOMWait = UseCOMWait;
		}
		
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// The handle is zeroed inside the body, so this loop closes at most once.
				while (FHandle != 0)
				{
					Units.Win32Native.CloseHandle(FHandle);
					FHandle = 0;
				}
				// The handle is already closed, so finalization for this object is suppressed.
				GC.SuppressFinalize(this);
				Disposed_ = true;
			}
		}
		
		public virtual TWaitResult WaitFor(uint Timeout)
		{
			TWaitResult result = default(TWaitResult);
			uint signaled = 0;
			if (FUseCOMWait)
			{
				// CoWaitForHandles takes an array, so the single handle goes in a one-element
				// array with flags 0.
				int[] hObjects = { 0 };
				hObjects[0] = FHandle;
				
				int rc = Units.SyncObjs.CoWaitForHandles(0, Timeout, (uint) 1, hObjects, ref signaled);
				// These two return codes map to timeout, zero maps to signaled, and any other code
				// maps to error and saves the last OS error.
				if (rc == -2147417835 || rc == -2147417825)
				{
					result = TWaitResult.wrTimeout;
				}
				else if (rc == 0)
                {
					result = TWaitResult.wrSignaled;
				}
				else
				{
					result = TWaitResult.wrError;
					FLastError = Elrevia.Delphi.Units.System.GetLastError();
				}
			}
			else
			{
				// The raw result maps as 0 to signaled, 0x80 to abandoned, 0x102 to timeout and
				// 0xFFFFFFFF to error with the last OS error saved.
				uint ret = Units.Win32Native.WaitForSingleObject(this.Handle, Timeout);
				if (ret == 0)
				{
					result = TWaitResult.wrSignaled;
				}
				else if (ret == 0x80)
				{
					result = TWaitResult.wrAbandoned;
				}
				else if (ret == 0x102)
				{
					result = TWaitResult.wrTimeout;
				}
				else if (ret == 0xFFFFFFFF)
				{
					result = TWaitResult.wrError;
					FLastError = Elrevia.Delphi.Units.System.GetLastError();
				}
				else
				{
					// Any other result reports an error without updating FLastError, so LastError
					// may still hold an older code.
					result = TWaitResult.wrError;
				}
			}
			return result;
		}
		
		[BrowsableAttribute(false)]
		public int LastError
		{
			get
			{
				int result = default(int);
				// Only meaningful after a WaitFor that returned wrError.
				result = FLastError;
				return result;
			}
		}
		
		[BrowsableAttribute(false)]
		public int Handle
		{
			get
			{
				int result = default(int);
				result = FHandle;
				return result;
			}
		}
		
		[CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class HandleObjectFactory : TSynchroObject.SynchroObjectFactory
		{
			public static HandleObjectFactory Instance;
			public HandleObjectFactory() : base()
			{
				FInstanceTypeHandle = typeof(THandleObject).TypeHandle;
				FClassParent = TSynchroObject.SynchroObjectFactory.Instance;
			}
			
			static HandleObjectFactory()
			{
				Instance = new HandleObjectFactory();
				// Forces THandleObject's static constructor to run when this factory is first
				// used.
				RuntimeHelpers.RunClassConstructor(typeof(THandleObject).TypeHandle);
			}
			
			public virtual object CreateInstance([DefaultParameterValue(false)] bool UseCOMWait)
			{
				THandleObject Result = new THandleObject(UseCOMWait);
				return Result;
			}
		}
	}
	
	
	/// <summary>
	/// Marks HRESULT as an alias of Int32.
	/// </summary>
	[TAlias(typeof(Int32))]
	public class HRESULT : TUniqueTypeModifier
	{
		public new static Type GetImplType()
		{
			Type result = default(Type);
			// The new modifier hides the base's GetImplType, so calls through HRESULT get Int32.
			result = typeof(Int32);
			return result;
		}
	}
}
