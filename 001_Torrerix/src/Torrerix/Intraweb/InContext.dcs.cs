/*
 * Represents one accepted connection as a runnable task: it owns the connection, can register
 * itself in a shared thread list, and forwards the task's before-run, run and after-run steps to
 * single delegates. Dispose leaves the list unless RemoveFromList was called, then frees the
 * connection.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

using System;
namespace Torrerix.Intraweb
{
	public delegate bool TInContextRun([In, Out] TInContext AContext);

	public delegate void TInContextBeforeRun([In, Out] TInContext AContext);

	public delegate void TInContextAfterRun([In, Out] TInContext AContext);

	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InContext")]
	public class TInContext : Torrerix.Intraweb.TInTask
	{
		/// <summary>
		/// Shared list that this context joins in the constructor; null means no registration.
		/// </summary>
		protected internal Elrevia.Vcl.TThreadList FContextList;

		/// <summary>
		/// Owned by the context and freed in Dispose.
		/// </summary>
		protected internal Torrerix.Intraweb.TInTCPConnection FConnection;

		protected internal Torrerix.Intraweb.TInContextRun FOnRun;

		protected internal Torrerix.Intraweb.TInContextBeforeRun FOnBeforeRun;

		protected internal Torrerix.Intraweb.TInContextAfterRun FOnAfterRun;

		/// <summary>
		/// The hook is read through the synchronized getter, and a missing handler makes the step a
		/// no-op; BeforeRun below works the same way.
		/// </summary>
		protected internal override void AfterRun()
		{
			if (get_OnAfterRun() != null)
			{
				get_OnAfterRun()(this);
			}
		}

		protected internal override void BeforeRun()
		{
			if (get_OnBeforeRun() != null)
			{
				get_OnBeforeRun()(this);
			}
		}

		/// <summary>
		/// With no handler, Run returns true; otherwise the handler's result is returned as is.
		/// </summary>
		protected internal override bool Run()
		{
			bool Result;
			if (get_OnRun() != null)
			{
				Result = get_OnRun()(this);
			}
			else
			{
				Result = true;
			}
			return Result;
		}

		/// <summary>
		/// AList is optional; when it is given, the context adds itself at once, before any run
		/// step.
		/// </summary>
		public TInContext(Torrerix.Intraweb.TInTCPConnection AConnection, Torrerix.Intraweb.TInYarn AYarn, [System.Runtime.InteropServices.DefaultParameterValue(null)] Elrevia.Vcl.TThreadList AList) : base(AYarn)
		{
			FConnection = AConnection;
			FContextList = AList;
			if (FContextList != null)
			{
				FContextList.Add(this);
			}
		}

		public override void Dispose()
		{
			if (!(Disposed_))
			{
				// Runs at most once because of the break, and is skipped when no list was given or
				// RemoveFromList cleared it.
				for (; FContextList != null; )
				{
					FContextList.Remove(this);
					break;
				}
				// FreeAndNil needs a ref object, so the connection passes through a local and the
				// field ends null.
				object c = FConnection;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref c);
				FConnection = c as Torrerix.Intraweb.TInTCPConnection;
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Clears only the reference, not the list entry; Dispose then leaves the list untouched,
		/// so whoever holds the list must drop the entry.
		/// </summary>
		public void RemoveFromList()
		{
			FContextList = null;
		}

		/// <summary>
		/// Returns null when there is no connection or the connection has no socket, rather than
		/// raising.
		/// </summary>
		public Torrerix.Intraweb.TInSocketHandle Binding()
		{
			Torrerix.Intraweb.TInSocketHandle Result = null;
			if (Connection != null && Connection.Socket != null)
			{
				Result = Connection.Socket.Binding;
			}
			return Result;
		}

		[Browsable(false)]
		public Torrerix.Intraweb.TInTCPConnection Connection
		{
			get
			{
				return FConnection;
			}
		}

		/// <summary>
		/// Synchronized methods lock on this instance, so reads and writes of each handler are
		/// serialized with the other accessors.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Torrerix.Intraweb.TInContextAfterRun get_OnAfterRun()
		{
			Torrerix.Intraweb.TInContextAfterRun Result = FOnAfterRun;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnAfterRun(Torrerix.Intraweb.TInContextAfterRun Value)
		{
			FOnAfterRun = Value;
		}

		/// <summary>
		/// Each event holds one handler: add replaces any previous one, and remove clears it only
		/// when the very same delegate instance is passed, because the comparison is by reference.
		/// </summary>
		[Browsable(false)]
		public event Torrerix.Intraweb.TInContextAfterRun OnAfterRun
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnAfterRun(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnAfterRun() == (object)value)
				{
					set_OnAfterRun(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Torrerix.Intraweb.TInContextBeforeRun get_OnBeforeRun()
		{
			Torrerix.Intraweb.TInContextBeforeRun Result = FOnBeforeRun;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnBeforeRun(Torrerix.Intraweb.TInContextBeforeRun Value)
		{
			FOnBeforeRun = Value;
		}

		[Browsable(false)]
		public event Torrerix.Intraweb.TInContextBeforeRun OnBeforeRun
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnBeforeRun(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnBeforeRun() == (object)value)
				{
					set_OnBeforeRun(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Torrerix.Intraweb.TInContextRun get_OnRun()
		{
			Torrerix.Intraweb.TInContextRun Result = FOnRun;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnRun(Torrerix.Intraweb.TInContextRun Value)
		{
			FOnRun = Value;
		}

		[Browsable(false)]
		public event Torrerix.Intraweb.TInContextRun OnRun
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnRun(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnRun() == (object)value)
				{
					set_OnRun(null);
				}
			}
		}
		/// <summary>
		/// Forces the InContext unit's initialization before this type is used.
		/// </summary>
		static TInContext()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InContext).TypeHandle);
		}

		/// <summary>
		/// Class reference whose CreateInstance takes the constructor's three arguments, with AList
		/// defaulting to null.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class TInContextClass : Torrerix.Intraweb.TInTask.TInTaskClass
		{
			public static Torrerix.Intraweb.TInContext.TInContextClass Instance = null;
			public TInContextClass()
			{
				FInstanceTypeHandle = typeof(TInContext).TypeHandle;
				FClassParent = Torrerix.Intraweb.TInTask.TInTaskClass.Instance;
			}

			public override object CreateInstance(Torrerix.Intraweb.TInTCPConnection AConnection, Torrerix.Intraweb.TInYarn AYarn, [System.Runtime.InteropServices.DefaultParameterValue(null)] Elrevia.Vcl.TThreadList AList)
			{
				return new TInContext(AConnection, AYarn, AList);
			}
			static TInContextClass()
			{
				Instance = new Torrerix.Intraweb.TInContext.TInContextClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInContext).TypeHandle);
			}
		}
	}
}
