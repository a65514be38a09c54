/*
 * Defines an exception type and a nested factory that builds it in three ways: from a message,
 * with no arguments, or from a message and an inner exception. The factory's static constructor
 * forces the exception's class constructor. That one in turn forces the InExceptionCore unit's
 * class constructor. So touching the factory first readies all three types.
 */
using System;
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EIdTransparentProxyCantBind : EInException
	{
		[global::System.Runtime.InteropServices.ComVisible(false)][global::System.CLSCompliant(false)]public class CantBindExceptionFactory : ExceptionFactory
		{
			/// <summary>
			/// Field initializers run before the static constructor body below, so Prototype is
			/// built before the class constructors are forced.
			/// </summary>
			public static CantBindExceptionFactory Prototype = new CantBindExceptionFactory();
			
			static CantBindExceptionFactory()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(EIdTransparentProxyCantBind)).TypeHandle);
			}
			
			public CantBindExceptionFactory()
			{
				// Records the type this factory produces and sets Instance190 as its parent
				// factory.
				FInstanceTypeHandle = typeof(EIdTransparentProxyCantBind).TypeHandle;
				FClassParent = EInException.ExceptionFactory.Instance190;
			}
			
			public override object NewInstance(string AMsg)
			{
				object result = new EIdTransparentProxyCantBind(AMsg);
				return result;
			}
			
			public override object NewInstance()
			{
				object result = new EIdTransparentProxyCantBind();
				return result;
			}
			
			public override object NewInstance(string message, Exception innerException)
			{
				object result = new EIdTransparentProxyCantBind(message, innerException);
				return result;
			}
		}
		
		static EIdTransparentProxyCantBind()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Torrerix.Intraweb.Units.InExceptionCore)).TypeHandle);
		}
		
		public EIdTransparentProxyCantBind() : 
				base()
		{
		}
		
		public EIdTransparentProxyCantBind(string message, System.Exception innerException) : 
				base(message, innerException)
		{
		}
		
		public EIdTransparentProxyCantBind(string AMsg) : 
				base(AMsg)
		{
		}
	}
}
