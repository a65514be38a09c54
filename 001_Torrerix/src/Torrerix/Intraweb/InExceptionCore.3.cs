/*
 * Declares five exception types under the unit name Torrerix.Intraweb.InExceptionCore, four
 * derived from EInException and one from EInSocksError, each paired with a nested factory class.
 * Loading any of the exception types runs InExceptionCore's class constructor first, so unit-level
 * setup is done before an instance exists. Each factory holds one static instance of itself and
 * records the exception's type handle and a parent factory. Its NewInstance overloads build the
 * matching exception through the same three constructors the exception exposes, returning it as
 * object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Torrerix.Intraweb.Units;
namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	
	
	/// <summary>
	/// Unlike the other four types here, this one derives from EInSocksError, so its factory's
	/// parent is SocksErrorInfo.SocksErrorPrototype instead of ExceptionFactory.Instance190.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EInSocksServerAddressError : EInSocksError
	{
		/// <summary>
		/// RunClassConstructor runs a type initializer at most once and does nothing on later
		/// calls, so all five static constructors can safely point at the same InExceptionCore
		/// initializer.
		/// </summary>
		static EInSocksServerAddressError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(InExceptionCore).TypeHandle);
		}
		
		public EInSocksServerAddressError(string AMsg)
            : base(AMsg)
        {
        }

		public EInSocksServerAddressError()
            : base()
        {
        }
		
		/// <summary>
		/// The (message, innerException) shape lets the factory's third NewInstance wrap a caught
		/// exception as the cause of this one.
		/// </summary>
		public EInSocksServerAddressError(string message, Exception innerException)
            : base(message, innerException)
        {
        }
		
		#region RTTI enabled class
		
		#region RTTI enabled class 'ServerAddressErrorClass'
		/// <summary>
		/// Base factory and exception hierarchy run in parallel: the factory derives from
		/// SocksErrorInfo just as the exception derives from EInSocksError.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ServerAddressErrorClass : EInSocksError.SocksErrorInfo
		{
			/// <summary>
			/// Public and not readonly; the static constructor below assigns it before any other
			/// static member of this factory can be used.
			/// </summary>
			public static EInSocksServerAddressError.ServerAddressErrorClass ServerAddressErrorInstance;
			
			public ServerAddressErrorClass()
            : base()
            {
                // Reading typeof(...).TypeHandle does not trigger the exception type's static
                // constructor; that is left to the explicit RunClassConstructor call below.
                this.FInstanceTypeHandle = typeof(EInSocksServerAddressError).TypeHandle;
                // The parent link copies the current value of a static field on the base factory,
                // so it holds whatever that field refers to when this constructor runs.
                this.FClassParent = EInSocksError.SocksErrorInfo.SocksErrorPrototype;
            }
			
			static ServerAddressErrorClass()
			{
				// The singleton is created first and the exception's initializer runs second,
				// which in turn runs InExceptionCore's, so touching the factory loads the whole
				// chain in that order.
				ServerAddressErrorInstance = new EInSocksServerAddressError.ServerAddressErrorClass();
				RuntimeHelpers.RunClassConstructor(typeof(EInSocksServerAddressError).TypeHandle);
			}
			
			/// <summary>
			/// Each overload returns object, so callers cast to the exception type or to Exception
			/// before throwing; the message string is handed to the base constructor unchanged.
			/// </summary>
			public override object NewInstance(string AMsg)
            {
                object result = new EInSocksServerAddressError(AMsg);
                return result;
            }

			public override object NewInstance()
            {
                object result = new EInSocksServerAddressError();
                return result;
            }

			public override object NewInstance(string message, Exception innerException)
            {
                object result = new EInSocksServerAddressError(message, innerException);
                return result;
            }
		}
		#endregion 'ServerAddressErrorClass'
		#endregion RTTI enabled class
	}
	
	
	/// <summary>
	/// Follows the same exception-plus-factory pattern as above, but with EInException as the base
	/// and ExceptionFactory as the factory base.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EIdConnectException : EInException
	{
		static EIdConnectException()
		{
			RuntimeHelpers.RunClassConstructor(typeof(InExceptionCore).TypeHandle);
		}
		
		public EIdConnectException(string AMsg)
            : base(AMsg)
        {
        }

		public EIdConnectException()
            : base()
        {
        }
		
		public EIdConnectException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
		
		#region RTTI enabled class
		
		#region RTTI enabled class 'ConnectExceptionClass'
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ConnectExceptionClass : EInException.ExceptionFactory
		{
			public static EIdConnectException.ConnectExceptionClass ConnectExceptionInstance;
			
			public ConnectExceptionClass()
            : base()
            {
                this.FInstanceTypeHandle = typeof(EIdConnectException).TypeHandle;
                // Same parent as the other three EInException factories in this unit, so all four
                // sit side by side under one parent entry.
                this.FClassParent = EInException.ExceptionFactory.Instance190;
            }
			
			static ConnectExceptionClass()
			{
				// Same order as the factory above: singleton first, then the exception's
				// initializer, then InExceptionCore's.
				ConnectExceptionInstance = new EIdConnectException.ConnectExceptionClass();
				RuntimeHelpers.RunClassConstructor(typeof(EIdConnectException).TypeHandle);
			}
			
			public override object NewInstance(string AMsg)
            {
                object result = new EIdConnectException(AMsg);
                return result;
            }

			public override object NewInstance()
            {
                object result = new EIdConnectException();
                return result;
            }

			public override object NewInstance(string message, Exception innerException)
            {
                object result = new EIdConnectException(message, innerException);
                return result;
            }
		}
		#endregion 'ConnectExceptionClass'
		#endregion RTTI enabled class
	}
	
	
	/// <summary>
	/// Derives directly from EInException, not from EIdConnectException, so a catch for
	/// EIdConnectException does not catch a connect timeout; handlers need their own clause or a
	/// catch on EInException.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EIdConnectTimeout : EInException
	{
		static EIdConnectTimeout()
		{
			RuntimeHelpers.RunClassConstructor(typeof(InExceptionCore).TypeHandle);
		}
		
		public EIdConnectTimeout(string AMsg)
            : base(AMsg)
        {
        }

		public EIdConnectTimeout()
            : base()
        {
        }
		
		public EIdConnectTimeout(string message, Exception innerException)
            : base(message, innerException)
        {
        }
		
		#region RTTI enabled class
		
		#region RTTI enabled class 'ConnectTimeoutClass'
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ConnectTimeoutClass : EInException.ExceptionFactory
		{
			public static EIdConnectTimeout.ConnectTimeoutClass ConnectTimeoutInstance;
			
			public ConnectTimeoutClass()
            : base()
            {
                this.FInstanceTypeHandle = typeof(EIdConnectTimeout).TypeHandle;
                // Type handle and parent follow the same rule as the other EInException factories;
                // only the handle differs.
                this.FClassParent = EInException.ExceptionFactory.Instance190;
            }
			
			static ConnectTimeoutClass()
			{
				ConnectTimeoutInstance = new EIdConnectTimeout.ConnectTimeoutClass();
				RuntimeHelpers.RunClassConstructor(typeof(EIdConnectTimeout).TypeHandle);
			}
			
			/// <summary>
			/// A factory call such as NewInstance("connect failed") yields an EIdConnectTimeout
			/// typed as object, the same as calling the public constructor directly.
			/// </summary>
			public override object NewInstance(string AMsg)
            {
                object result = new EIdConnectTimeout(AMsg);
                return result;
            }

			public override object NewInstance()
            {
                object result = new EIdConnectTimeout();
                return result;
            }

			public override object NewInstance(string message, Exception innerException)
            {
                object result = new EIdConnectTimeout(message, innerException);
                return result;
            }
		}
		#endregion 'ConnectTimeoutClass'
		#endregion RTTI enabled class
	}
	
	
	/// <summary>
	/// Another direct child of EInException, separate from the connect and read exceptions, so code
	/// that catches one of those does not catch a closed-socket error.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EIdClosedSocket : EInException
	{
		static EIdClosedSocket()
		{
			RuntimeHelpers.RunClassConstructor(typeof(InExceptionCore).TypeHandle);
		}
		
		public EIdClosedSocket(string AMsg)
            : base(AMsg)
        {
        }

		public EIdClosedSocket()
            : base()
        {
        }
		
		public EIdClosedSocket(string message, Exception innerException)
            : base(message, innerException)
        {
        }
		
		#region RTTI enabled class
		
		#region RTTI enabled class 'ClosedSocketClass'
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ClosedSocketClass : EInException.ExceptionFactory
		{
			public static EIdClosedSocket.ClosedSocketClass ClosedSocketInstance;
			
			public ClosedSocketClass()
            : base()
            {
                this.FInstanceTypeHandle = typeof(EIdClosedSocket).TypeHandle;
                this.FClassParent = EInException.ExceptionFactory.Instance190;
            }
			
			static ClosedSocketClass()
			{
				// Static construction order matches the other factories, so ClosedSocketInstance
				// is set before the exception's and the unit's initializers run.
				ClosedSocketInstance = new EIdClosedSocket.ClosedSocketClass();
				RuntimeHelpers.RunClassConstructor(typeof(EIdClosedSocket).TypeHandle);
			}
			
			public override object NewInstance(string AMsg)
            {
                object result = new EIdClosedSocket(AMsg);
                return result;
            }

			public override object NewInstance()
            {
                object result = new EIdClosedSocket();
                return result;
            }

			/// <summary>
			/// Passing null as innerException is forwarded as is; what the base does with it is up
			/// to the base constructor.
			/// </summary>
			public override object NewInstance(string message, Exception innerException)
            {
                object result = new EIdClosedSocket(message, innerException);
                return result;
            }
		}
		#endregion 'ClosedSocketClass'
		#endregion RTTI enabled class
	}
	
	
	/// <summary>
	/// Sibling of EIdConnectTimeout rather than a subtype of it, so a handler for one timeout kind
	/// does not catch the other.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EIdReadTimeout : EInException
	{
		static EIdReadTimeout()
		{
			RuntimeHelpers.RunClassConstructor(typeof(InExceptionCore).TypeHandle);
		}
		
		public EIdReadTimeout(string AMsg)
            : base(AMsg)
        {
        }

		public EIdReadTimeout()
            : base()
        {
        }
		
		public EIdReadTimeout(string message, Exception innerException)
            : base(message, innerException)
        {
        }
		
		#region RTTI enabled class
		
		#region RTTI enabled class 'ReadTimeoutClass'
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ReadTimeoutClass : EInException.ExceptionFactory
		{
			public static EIdReadTimeout.ReadTimeoutClass ReadTimeoutInstance;
			
			public ReadTimeoutClass()
            : base()
            {
                this.FInstanceTypeHandle = typeof(EIdReadTimeout).TypeHandle;
                this.FClassParent = EInException.ExceptionFactory.Instance190;
            }
			
			static ReadTimeoutClass()
			{
				// Once this runs, ReadTimeoutInstance stays set for the rest of the process unless
				// code assigns the public field again.
				ReadTimeoutInstance = new EIdReadTimeout.ReadTimeoutClass();
				RuntimeHelpers.RunClassConstructor(typeof(EIdReadTimeout).TypeHandle);
			}
			
			public override object NewInstance(string AMsg)
            {
                object result = new EIdReadTimeout(AMsg);
                return result;
            }

			public override object NewInstance()
            {
                object result = new EIdReadTimeout();
                return result;
            }

			/// <summary>
			/// Mirrors the third exception constructor so a factory caller can wrap an underlying
			/// failure as the cause of a read timeout.
			/// </summary>
			public override object NewInstance(string message, Exception innerException)
            {
                object result = new EIdReadTimeout(message, innerException);
                return result;
            }
		}
		#endregion 'ReadTimeoutClass'
		#endregion RTTI enabled class
	}
}
