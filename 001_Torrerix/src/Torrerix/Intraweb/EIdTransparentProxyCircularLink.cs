/*
 * Declares a second exception type on the same pattern, tied to the InCustomTransparentProxy unit.
 * Its nested factory has three NewInstance overloads, and each one calls the matching constructor
 * and returns the result typed as object. Loading the factory runs the exception's static
 * constructor, which runs the unit's class constructor. So the unit is set up before any instance
 * is made, whether through the factory or directly.
 */
using System;
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InCustomTransparentProxy")]
	public class EIdTransparentProxyCircularLink : EInException
	{
		[global::System.Runtime.InteropServices.ComVisible(false)][global::System.CLSCompliant(false)]public class CircularLinkExceptionFactory : ExceptionFactory
		{
			public static CircularLinkExceptionFactory Prototype = new CircularLinkExceptionFactory();
			
			static CircularLinkExceptionFactory()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(EIdTransparentProxyCircularLink)).TypeHandle);
			}
			
			public CircularLinkExceptionFactory()
			{
				FInstanceTypeHandle = typeof(EIdTransparentProxyCircularLink).TypeHandle;
				FClassParent = EInException.ExceptionFactory.Instance190;
			}
			
			public override object NewInstance(string AMsg)
			{
				object result = new EIdTransparentProxyCircularLink(AMsg);
				return result;
			}
			
			public override object NewInstance()
			{
				object result = new EIdTransparentProxyCircularLink();
				return result;
			}
			
			public override object NewInstance(string message, Exception innerException)
			{
				object result = new EIdTransparentProxyCircularLink(message, innerException);
				return result;
			}
		}
		
		static EIdTransparentProxyCircularLink()
		{
			// RunClassConstructor runs a type's static constructor at most once, so later loads of
			// this class do not set the unit up again.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Torrerix.Intraweb.Units.InCustomTransparentProxy)).TypeHandle);
		}
		
		public EIdTransparentProxyCircularLink() : 
				base()
		{
		}
		
		public EIdTransparentProxyCircularLink(string message, System.Exception innerException) : 
				base(message, innerException)
		{
		}
		
		public EIdTransparentProxyCircularLink(string AMsg) : 
				base(AMsg)
		{
		}
	}
}
