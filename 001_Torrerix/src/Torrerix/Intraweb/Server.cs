/*
 * Defines two exception types derived from EIWException. Each has a nested factory that creates
 * instances from a message, from a message plus inner exception, or with no arguments. Each
 * factory stores its exception's runtime type handle and sets Instance187 as its parent. Static
 * constructors run the server unit's class constructor before either exception type is used.
 */
namespace Torrerix.Intraweb
{
	using System;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Web;
	using Elrevia.Delphi;

	[global::Elrevia.Delphi.TUnitName("Torrerix.Intraweb.Server")]
	public class EDeviceNotSupported : EIWException {
		/// <summary>
		/// Forces the static setup of Torrerix.Intraweb.Units.Server to run before this exception
		/// type is first used.
		/// </summary>
		static EDeviceNotSupported() {
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Server).TypeHandle);
		}
		public EDeviceNotSupported(string AMsg)
		:
			base(AMsg)
		{
		}
		public EDeviceNotSupported() { }

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class DeviceNotSupportedFactory : EIWException.ExceptionCodes {
			/// <summary>
			/// Shared factory, assigned once in the static constructor below.
			/// </summary>
			public static EDeviceNotSupported.DeviceNotSupportedFactory Instance188;
			public DeviceNotSupportedFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(EDeviceNotSupported).TypeHandle;
				// Records Instance187 as this factory's parent, so code following FClassParent
				// moves from this exception to that entry.
				FClassParent = EIWException.ExceptionCodes.Instance187;
			}
			static DeviceNotSupportedFactory() {
				Instance188 = new DeviceNotSupportedFactory();
				// Instance188 is assigned before the exception's own static constructor runs.
				RuntimeHelpers.RunClassConstructor(typeof(EDeviceNotSupported).TypeHandle);
			}
			/// <summary>
			/// These overloads let code that holds only the factory create the exception without
			/// naming its type, so results come back as object.
			/// </summary>
			public override object NewInstance(string AMsg) {
				object Result;
				Result = new EDeviceNotSupported(AMsg);
				return Result;
			}
			public override object NewInstance() {
				object Result;
				Result = new EDeviceNotSupported();
				return Result;
			}
			public override object NewInstance(string message, System.Exception innerException) {
				object Result;
				Result = new EDeviceNotSupported(message, innerException);
				return Result;
			}
		}
		public EDeviceNotSupported(string message, System.Exception innerException)
			: base(message, innerException) { }
	}

	[global::Elrevia.Delphi.TUnitName("Torrerix.Intraweb.Server")]
	public class ENoCookieSupportException : EIWException {
		/// <summary>
		/// Same unit initialization as EDeviceNotSupported, so both exceptions depend on the same
		/// static setup.
		/// </summary>
		static ENoCookieSupportException() {
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Server).TypeHandle);
		}
		public ENoCookieSupportException(string AMsg)
		:
			base(AMsg)
		{
		}
		public ENoCookieSupportException() { }

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class NoCookieSupportExceptionFactory : EIWException.ExceptionCodes {
			public static ENoCookieSupportException.NoCookieSupportExceptionFactory Instance209;
			public NoCookieSupportExceptionFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(ENoCookieSupportException).TypeHandle;
				// Shares the parent entry Instance187 with DeviceNotSupportedFactory.
				FClassParent = EIWException.ExceptionCodes.Instance187;
			}
			static NoCookieSupportExceptionFactory() {
				Instance209 = new NoCookieSupportExceptionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(ENoCookieSupportException).TypeHandle);
			}
			public override object NewInstance(string AMsg) {
				object Result;
				Result = new ENoCookieSupportException(AMsg);
				return Result;
			}
			public override object NewInstance() {
				object Result;
				Result = new ENoCookieSupportException();
				return Result;
			}
			public override object NewInstance(string message, System.Exception innerException) {
				object Result;
				Result = new ENoCookieSupportException(message, innerException);
				return Result;
			}
		}
		public ENoCookieSupportException(string message, System.Exception innerException)
			: base(message, innerException) { }
	}
}
