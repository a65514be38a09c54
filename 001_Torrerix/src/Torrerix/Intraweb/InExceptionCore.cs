/*
 * Defines a SOCKS exception family: EInSocksError derives from EInException, and three subclasses
 * derive from it. Each exception nests a factory class that derives from its parent exception's
 * factory, so the factories mirror the exception hierarchy. Each factory's static constructor
 * builds one shared prototype, which records the exception's type handle and links through
 * FClassParent to the parent factory's prototype. Each factory's three NewInstance overloads call
 * the matching exception constructor, so instances can be created through the factory chain.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
	/// <summary>
	/// Exceptions Core - InSocks
	/// </summary>
	[TUnitNameAttribute("Torrerix.Intraweb.InExceptionCore")]
	public class EInSocksServerRespondError : EInSocksError
	{

		/// <summary>
		/// Forces the unit class InExceptionCore to initialize before this exception is used;
		/// RunClassConstructor does nothing if that initializer has already run.
		/// </summary>
		static EInSocksServerRespondError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}

		public EInSocksServerRespondError(string AMsg) : base(AMsg)
		{
		}

		public EInSocksServerRespondError()
		{
		}

		public EInSocksServerRespondError(string message, Exception innerException) : base(message, innerException)
		{
		}

		[ComVisible(false)]
		[System.CLSCompliant(false)]
		public class ServerRespondErrorInfo : EInSocksError.SocksErrorInfo
		{
			/// <summary>
			/// One shared instance, assigned by the static constructor below; the other factories
			/// in this family point FClassParent at prototypes like this one.
			/// </summary>
			public static EInSocksServerRespondError.ServerRespondErrorInfo ServerRespondErrorPrototype;

			public ServerRespondErrorInfo() : base()
			{
				// The base SocksErrorInfo constructor has already set these two fields to the
				// EInSocksError values, so these assignments must come after it to replace them.
				FInstanceTypeHandle = typeof(EInSocksServerRespondError).TypeHandle;
				// Reading SocksErrorPrototype starts SocksErrorInfo's static constructor if it has
				// not run, so the parent link is a built prototype by this point.
				FClassParent = EInSocksError.SocksErrorInfo.SocksErrorPrototype;
			}

			static ServerRespondErrorInfo()
			{
				// The prototype is stored before the exception type's class constructor is forced,
				// so it already exists if that initializer runs anything that reads it.
				ServerRespondErrorPrototype = new EInSocksServerRespondError.ServerRespondErrorInfo();
				RuntimeHelpers.RunClassConstructor(typeof(EInSocksServerRespondError).TypeHandle);
			}

			/// <summary>
			/// Returns object rather than the exception type, so callers must cast the result; the
			/// three overloads match the three exception constructors one to one.
			/// </summary>
			public override object NewInstance(string AMsg)
			{
				object c = new EInSocksServerRespondError(AMsg);
				return c;
			}

			public override object NewInstance()
			{
				object c = new EInSocksServerRespondError();
				return c;
			}

			public override object NewInstance(string message, Exception innerException)
			{
				object c = new EInSocksServerRespondError(message, innerException);
				return c;
			}

		}

	}

	/// <summary>
	/// Exceptions Core - InSocks
	/// </summary>
	[TUnitNameAttribute("Torrerix.Intraweb.InExceptionCore")]
	public class EInSocksError : EInException
	{

		/// <summary>
		/// Same pattern as the subclasses: triggers InExceptionCore initialization before this base
		/// exception is used.
		/// </summary>
		static EInSocksError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}

		public EInSocksError(string AMsg) : base(AMsg)
		{
		}

		public EInSocksError()
		{
		}

		public EInSocksError(string message, Exception innerException) : base(message, innerException)
		{
		}

		[ComVisible(false)]
		[System.CLSCompliant(false)]
		public class SocksErrorInfo : EInException.ExceptionFactory
		{
			public static EInSocksError.SocksErrorInfo SocksErrorPrototype;

			public SocksErrorInfo() : base()
			{
				FInstanceTypeHandle = typeof(EInSocksError).TypeHandle;
				// This factory is the root of the SOCKS chain, so its parent link goes up to a
				// factory held by EInException.ExceptionFactory.
				FClassParent = EInException.ExceptionFactory.Instance190;
			}

			static SocksErrorInfo()
			{
				// Each subclass factory's constructor reads this field, so it is assigned here
				// before any of them finishes building.
				SocksErrorPrototype = new EInSocksError.SocksErrorInfo();
				RuntimeHelpers.RunClassConstructor(typeof(EInSocksError).TypeHandle);
			}

			/// <summary>
			/// Each overload builds an EInSocksError. Subclass factories override all three, so the
			/// created type matches the factory.
			/// </summary>
			public override object NewInstance(string AMsg)
			{
				object c = new EInSocksError(AMsg);
				return c;
			}

			public override object NewInstance()
			{
				object c = new EInSocksError();
				return c;
			}

			public override object NewInstance(string message, Exception innerException)
			{
				object c = new EInSocksError(message, innerException);
				return c;
			}

		}

	}

	/// <summary>
	/// Exceptions Core - InSocks
	/// </summary>
	[TUnitNameAttribute("Torrerix.Intraweb.InExceptionCore")]
	public class EInSocksAuthMethodError : EInSocksError
	{

		/// <summary>
		/// Forces InExceptionCore initialization before this exception is used, as in the other
		/// classes here.
		/// </summary>
		static EInSocksAuthMethodError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}

		public EInSocksAuthMethodError(string AMsg) : base(AMsg)
		{
		}

		public EInSocksAuthMethodError()
		{
		}

		public EInSocksAuthMethodError(string message, Exception innerException) : base(message, innerException)
		{
		}

		[ComVisible(false)]
		[System.CLSCompliant(false)]
		public class AuthMethodErrorInfo : EInSocksError.SocksErrorInfo
		{
			public static EInSocksAuthMethodError.AuthMethodErrorInfo AuthMethodErrorPrototype;

			public AuthMethodErrorInfo() : base()
			{
				// Replaces the type handle and parent link that the base constructor set.
				FInstanceTypeHandle = typeof(EInSocksAuthMethodError).TypeHandle;
				FClassParent = EInSocksError.SocksErrorInfo.SocksErrorPrototype;
			}

			static AuthMethodErrorInfo()
			{
				// Stored before the exception type's class constructor is forced, matching the
				// other factories.
				AuthMethodErrorPrototype = new EInSocksAuthMethodError.AuthMethodErrorInfo();
				RuntimeHelpers.RunClassConstructor(typeof(EInSocksAuthMethodError).TypeHandle);
			}

			public override object NewInstance(string AMsg)
			{
				object c = new EInSocksAuthMethodError(AMsg);
				return c;
			}

			public override object NewInstance()
			{
				object c = new EInSocksAuthMethodError();
				return c;
			}

			public override object NewInstance(string message, Exception innerException)
			{
				object c = new EInSocksAuthMethodError(message, innerException);
				return c;
			}

		}

	}

	/// <summary>
	/// Exceptions Core - InSocks
	/// </summary>
	[TUnitNameAttribute("Torrerix.Intraweb.InExceptionCore")]
	public class EInSocksAuthError : EInSocksError
	{

		/// <summary>
		/// Forces InExceptionCore initialization before this exception is used, as in the other
		/// classes here.
		/// </summary>
		static EInSocksAuthError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}

		public EInSocksAuthError(string AMsg) : base(AMsg)
		{
		}

		public EInSocksAuthError()
		{
		}

		public EInSocksAuthError(string message, Exception innerException) : base(message, innerException)
		{
		}

		[ComVisible(false)]
		[System.CLSCompliant(false)]
		public class AuthErrorInfo : EInSocksError.SocksErrorInfo
		{
			public static EInSocksAuthError.AuthErrorInfo AuthErrorPrototype;

			public AuthErrorInfo() : base()
			{
				// Replaces the EInSocksError values that the base constructor set.
				FInstanceTypeHandle = typeof(EInSocksAuthError).TypeHandle;
				FClassParent = EInSocksError.SocksErrorInfo.SocksErrorPrototype;
			}

			static AuthErrorInfo()
			{
				AuthErrorPrototype = new EInSocksAuthError.AuthErrorInfo();
				RuntimeHelpers.RunClassConstructor(typeof(EInSocksAuthError).TypeHandle);
			}

			/// <summary>
			/// Builds an EInSocksAuthError, so this factory yields its own type and not the base
			/// EInSocksError.
			/// </summary>
			public override object NewInstance(string AMsg)
			{
				object c = new EInSocksAuthError(AMsg);
				return c;
			}

			public override object NewInstance()
			{
				object c = new EInSocksAuthError();
				return c;
			}

			public override object NewInstance(string message, Exception innerException)
			{
				object c = new EInSocksAuthError(message, innerException);
				return c;
			}

		}

	}
}
