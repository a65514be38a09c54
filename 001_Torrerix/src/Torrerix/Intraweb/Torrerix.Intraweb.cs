/*
 * Defines an exception type plus a factory whose NewInstance overloads build it from a message,
 * from nothing, or from a message and inner exception. Static constructors make sure the
 * Torrerix.Intraweb.Units.InException unit and the exception class are initialized before use.
 */
using System;

namespace Torrerix.Intraweb
{
	#region Types
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InException")]
	public class EInException : EInExceptionBase
	{
		static EInException()
		{
			// Runs the unit's static initialization the first time this exception type is touched.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InException).TypeHandle);
		}
		
		public EInException(String AMsg) : base(AMsg)
		{
		}
		
		public EInException() : base()
		{
		}
		
		public EInException(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		
		#region Nested Types
		[System.Runtime.InteropServices.ComVisible(false)] [CLSCompliant(false)] public class ExceptionFactory : EInExceptionBase.EInExceptionBaseMetaclass
		{
			public static Torrerix.Intraweb.EInException.ExceptionFactory Instance190;
			public ExceptionFactory() : base()
			{
				// Records which type this factory builds and links it to the base factory's shared
				// instance as its parent.
				FInstanceTypeHandle = typeof(EInException).TypeHandle;
				FClassParent = EInExceptionBase.EInExceptionBaseMetaclass.Instance;
			}
			
			static ExceptionFactory()
			{
				// The shared instance is created first, then the exception's static constructor
				// runs.
				Instance190 = new Torrerix.Intraweb.EInException.ExceptionFactory();
				
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInException).TypeHandle);
			}
			
			override public Object NewInstance(String AMsg)
			{
				Object Result;
				// Returned as Object, so callers using the base factory type get an EInException
				// without naming it.
				Result = new Torrerix.Intraweb.EInException(AMsg);
				return Result;
			}
			
			override public Object NewInstance()
			{
				Object Result;
				Result = new Torrerix.Intraweb.EInException();
				return Result;
			}
			
			override public Object NewInstance(string message, Exception innerException)
			{
				Object Result;
				Result = new Torrerix.Intraweb.EInException(message, innerException);
				return Result;
			}
		}
		
		#endregion
	}
	#endregion
	
}
