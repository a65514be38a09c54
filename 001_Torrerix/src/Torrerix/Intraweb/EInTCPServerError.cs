/*
 * Defines the exception raised for TCP server errors and its class-info object. That object
 * records the exception's runtime type, links to the EInException factory's Instance190 as its
 * parent, and builds new instances through NewInstance overloads that match the three
 * constructors.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
	#region InTCPServer forward declared types

	[TUnitName("Torrerix.Intraweb.InTCPServer")]
	public class EInTCPServerError : EInException
	{
		static EInTCPServerError()
		{
			// Runs the InTCPServer unit's static initializer before this exception type is first
			// used.
			RuntimeHelpers.RunClassConstructor(typeof(InTCPServer).TypeHandle);
		}

		public EInTCPServerError(string AMsg) : base(AMsg)
		{
		}

		public EInTCPServerError() : base()
		{
		}

		public EInTCPServerError(string message, Exception innerException) : base(message, innerException)
		{
		}

		#region Instance
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new class ClassInfo2 : EInException.ExceptionFactory
		{
			public static new EInTCPServerError.ClassInfo2 Instance;

			public ClassInfo2() : base()
			{
				this.FInstanceTypeHandle = typeof(EInTCPServerError).TypeHandle;
				this.FClassParent = EInException.ExceptionFactory.Instance190;
			}

			static ClassInfo2()
			{
				// Creates the singleton descriptor before running the exception type's static
				// initializer; here the field is named Instance rather than carrying a number.
				Instance = new EInTCPServerError.ClassInfo2();
				RuntimeHelpers.RunClassConstructor(typeof(EInTCPServerError).TypeHandle);
			}
			
			public override object NewInstance(System.String AMsg)
			{
				object result;
				result = new EInTCPServerError(AMsg);
				return result;
			}
			
			public override object NewInstance()
			{
				object result;
				result = new EInTCPServerError();
				return result;
			}
			
			public override object NewInstance(System.String message, Exception innerException)
			{
				object result;
				result = new EInTCPServerError(message, innerException);
				return result;
			}
		}

		#endregion

	}

	#endregion
}
