using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Torrerix.Intraweb
{
	/// <summary>
	/// Address family a socket call works in; the stack calls default to Id_IPv4.
	/// </summary>
	public enum TIdIPVersion : byte
	{
		Id_IPv4,
		Id_IPv6
	}

	/// <summary>
	/// Raised by a thread when it has stopped (TInThread.OnStopped).
	/// </summary>
	public delegate void TIdNotifyThreadEvent(TInThread AThread);

	/// <summary>
	/// Base of the errors a TCP connection raises; its factories build the exception through
	/// CreateException.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EInTCPConnectionError : EInException
	{
		[ComVisible(false), CLSCompliant(false)]
		public class TCPConnectionErrorFactory : EInException.ExceptionFactory
		{
			public static EInTCPConnectionError.TCPConnectionErrorFactory dam;
			static TCPConnectionErrorFactory()
			{
				EInTCPConnectionError.TCPConnectionErrorFactory.dam = new EInTCPConnectionError.TCPConnectionErrorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(EInTCPConnectionError).TypeHandle);
			}
			public TCPConnectionErrorFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(EInTCPConnectionError).TypeHandle;
				this.FClassParent = EInException.ExceptionFactory.Instance190;
			}
			public virtual object CreateException(string AMsg)
			{
				return new EInTCPConnectionError(AMsg);
			}
			public virtual object CreateException()
			{
				return new EInTCPConnectionError();
			}
			public virtual object CreateException(string message, Exception innerException)
			{
				return new EInTCPConnectionError(message, innerException);
			}
		}
		static EInTCPConnectionError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		public EInTCPConnectionError(string AMsg) : base(AMsg)
		{
		}
		public EInTCPConnectionError() : base()
		{
		}
		public EInTCPConnectionError(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// A unit of work run on a yarn (thread); TInContext runs a connection through it.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InTask")]
	public abstract class TInTask : IDisposable
	{
		protected internal TInYarn FYarn;
		protected internal bool Disposed_;

		protected TInTask(TInYarn AYarn)
		{
			FYarn = AYarn;
		}

		protected internal virtual void AfterRun()
		{
		}

		protected internal virtual void BeforeRun()
		{
		}

		protected internal abstract bool Run();

		public TInYarn Yarn
		{
			get { return FYarn; }
		}

		public virtual void Dispose()
		{
			Disposed_ = true;
		}

		[ComVisible(false), CLSCompliant(false)]
		public class TInTaskClass : ClassReference
		{
			public static TInTask.TInTaskClass Instance;
			static TInTaskClass()
			{
				TInTask.TInTaskClass.Instance = new TInTask.TInTaskClass();
				RuntimeHelpers.RunClassConstructor(typeof(TInTask).TypeHandle);
			}
			public TInTaskClass()
			{
				FInstanceTypeHandle = typeof(TInTask).TypeHandle;
			}
			public virtual object CreateInstance(TInTCPConnection AConnection, TInYarn AYarn, [DefaultParameterValue(null)] TThreadList AList)
			{
				return null;
			}
		}
	}

	/// <summary>
	/// One bound socket: the address and port a server listens on.
	/// </summary>
	public class TInSocketHandle
	{
		protected internal string FIP = "";
		protected internal int FPort;

		public string IP
		{
			get { return FIP; }
			set { FIP = value; }
		}

		public int Port
		{
			get { return FPort; }
			set { FPort = value; }
		}
	}

	/// <summary>
	/// The socket handler of a connection: its binding and the intercept its data passes through.
	/// </summary>
	public class TInIOHandlerSocket
	{
		protected internal TInSocketHandle FBinding;
		protected internal TIdConnectionIntercept FIntercept;

		public TInSocketHandle Binding
		{
			get { return FBinding; }
		}

		public TIdConnectionIntercept Intercept
		{
			get { return FIntercept; }
			set { FIntercept = value; }
		}
	}

	/// <summary>
	/// A TCP connection; it owns components such as an intercept.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InTCPConnection")]
	public class TInTCPConnection : TIdInitializerComponent
	{
		protected internal TInIOHandlerSocket FSocket;

		public TInTCPConnection() : base()
		{
		}

		public TInTCPConnection(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		public TInIOHandlerSocket Socket
		{
			get { return FSocket; }
		}
	}

	/// <summary>
	/// Sits between a connection and its socket; Send passes the outgoing buffer on.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InIntercept")]
	public class TIdConnectionIntercept : TIdInitializerComponent
	{
		protected internal TInInterceptStreamEvent FOnSend;

		public TIdConnectionIntercept() : base()
		{
		}

		public TIdConnectionIntercept(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		public virtual void Send(ref byte[] ABuffer)
		{
			if (FOnSend != null)
			{
				FOnSend(this, ref ABuffer);
			}
		}

		[ComVisible(false), CLSCompliant(false)]
		public class TIdConnectionInterceptClass : TIdInitializerComponent.InitializerClassRef
		{
			public static TIdConnectionIntercept.TIdConnectionInterceptClass Instance;
			static TIdConnectionInterceptClass()
			{
				TIdConnectionIntercept.TIdConnectionInterceptClass.Instance = new TIdConnectionIntercept.TIdConnectionInterceptClass();
				RuntimeHelpers.RunClassConstructor(typeof(TIdConnectionIntercept).TypeHandle);
			}
			public TIdConnectionInterceptClass() : base()
			{
				FInstanceTypeHandle = typeof(TIdConnectionIntercept).TypeHandle;
				FClassParent = TIdInitializerComponent.InitializerClassRef.SharedClassRef;
			}
			public override object CreateInstance()
			{
				return new TIdConnectionIntercept();
			}
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TIdConnectionIntercept(AOwner);
			}
		}
	}

	/// <summary>
	/// Server side socket handler; GIOHandlerClass holds the class a server builds.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InServerIOHandler")]
	public class TInServerIOHandler : TIdInitializerComponent
	{
		public TInServerIOHandler() : base()
		{
		}

		public TInServerIOHandler(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public class vm : TIdInitializerComponent.InitializerClassRef
		{
			public vm() : base()
			{
				FInstanceTypeHandle = typeof(TInServerIOHandler).TypeHandle;
			}
			public override object CreateInstance()
			{
				return new TInServerIOHandler();
			}
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TInServerIOHandler(AOwner);
			}
		}
	}

	/// <summary>
	/// Base of a server SSL handler that an SSL library registers (InSSL.RegisterSSL).
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InSSL")]
	public class TInServerIOHandlerSSLBase : TInServerIOHandler
	{
		public TInServerIOHandlerSSLBase() : base()
		{
		}

		public TInServerIOHandlerSSLBase(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public class ServerClassType : TInServerIOHandler.vm
		{
			public ServerClassType() : base()
			{
				FInstanceTypeHandle = typeof(TInServerIOHandlerSSLBase).TypeHandle;
			}
		}
	}

	/// <summary>
	/// Base of a client SSL socket handler that an SSL library registers (InSSL.RegisterSSL).
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InSSL")]
	public class TInSSLIOHandlerSocketBase : TIdInitializerComponent
	{
		public TInSSLIOHandlerSocketBase() : base()
		{
		}

		public TInSSLIOHandlerSocketBase(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public class ClientClassType : TIdInitializerComponent.InitializerClassRef
		{
			public ClientClassType() : base()
			{
				FInstanceTypeHandle = typeof(TInSSLIOHandlerSocketBase).TypeHandle;
			}
		}
	}

	/// <summary>
	/// One registered SSL library.
	/// </summary>
	public class TInSSLRegEntry
	{
		public string ProductName;
		public string Vendor;
		public string Copyright;
		public string Description;
		public string URL;
		public TInSSLIOHandlerSocketBase.ClientClassType ClientClass;
		public TInServerIOHandlerSSLBase.ServerClassType ServerClass;
	}

	/// <summary>
	/// The registered SSL libraries (InSSL.GSSLRegistry).
	/// </summary>
	public class TInSSLRegistry : IDisposable
	{
		protected internal System.Collections.Generic.List<TInSSLRegEntry> FItems = new System.Collections.Generic.List<TInSSLRegEntry>();

		public TInSSLRegEntry Add()
		{
			TInSSLRegEntry Result = new TInSSLRegEntry();
			FItems.Add(Result);
			return Result;
		}

		public int Count
		{
			get { return FItems.Count; }
		}

		public void Dispose()
		{
			FItems.Clear();
		}
	}
}
