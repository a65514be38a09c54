/*
 * Defines an exception type for the InURI unit, with a nested factory that builds it from a
 * message, from nothing, or from a message and inner exception. Its static constructors make sure
 * the InURI unit is set up before either type is used.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InURI")]
	public class EInURIException : EInException
	{
		static EInURIException()
		{
			// Runs the InURI unit's static constructor first, so that unit is initialized whenever
			// this exception type is.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InURI).TypeHandle);
		}

		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class ExceptionClassInfo : EInException.ExceptionFactory
		{
			/// <summary>
			/// The single shared factory, created once by the static constructor below.
			/// </summary>
			public static EInURIException.ExceptionClassInfo Instance207;

			public ExceptionClassInfo()
			{
				FInstanceTypeHandle = typeof(EInURIException).TypeHandle;
				// Points to the base exception's factory as parent, so factory chains match the
				// exception inheritance.
				FClassParent = EInException.ExceptionFactory.Instance190;
				return;
			}

			static ExceptionClassInfo()
			{
				Instance207 = new EInURIException.ExceptionClassInfo();
				// Touching the factory also triggers the exception's static constructor, and
				// through it the InURI unit's setup.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInURIException).TypeHandle);
				return;
			}

			/// <summary>
			/// Each overload returns the new exception as object, so callers must cast it.
			/// </summary>
			public override object NewInstance(string AMsg)
			{
				object c = new EInURIException(AMsg);
				return c;
			}

			public override object NewInstance()
			{
				object c = new EInURIException();
				return c;
			}

			public override object NewInstance(string message, System.Exception innerException)
			{
				object c = new EInURIException(message, innerException);
				return c;
			}
		}

		public EInURIException(string AMsg)
			: base(AMsg)
		{
		}

		public EInURIException()
			: base()
		{
		}

		public EInURIException(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
