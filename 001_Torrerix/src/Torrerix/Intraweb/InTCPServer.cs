/*
 * Defines two TCP server exceptions, EIdNoExecuteSpecified and EIdTerminateThreadTimeout, both
 * derived from EInTCPServerError. Each has a nested factory derived from
 * EInTCPServerError.ClassInfo2 whose three NewInstance overloads call the matching constructors.
 * Each factory's static constructor stores one shared instance, then forces the exception's static
 * constructor, which forces the InTCPServer unit class to initialize. Both factories link to
 * ClassInfo2.Instance, so the parent link follows the base exception type.
 */
using System;
using TCPServerUnit = Torrerix.Intraweb.Units.InTCPServer;
namespace Torrerix.Intraweb
{
	
	#region EIdNoExecuteSpecified
	[Elrevia.Delphi.TUnitName(@"Torrerix.Intraweb.InTCPServer")]
	public class EIdNoExecuteSpecified : EInTCPServerError
	{
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class NoExecuteSpecifiedClassInfo: EInTCPServerError.ClassInfo2
		{
			/// <summary>
			/// Shared factory for EIdNoExecuteSpecified, created once in the static constructor
			/// below.
			/// </summary>
			public static EIdNoExecuteSpecified.NoExecuteSpecifiedClassInfo NoExecuteSpecifiedClass;
			public NoExecuteSpecifiedClassInfo() 
			{
				// The base constructor runs first, so these assignments replace what it set. The
				// parent link becomes ClassInfo2.Instance.
				FInstanceTypeHandle = typeof(EIdNoExecuteSpecified).TypeHandle;
				FClassParent = EInTCPServerError.ClassInfo2.Instance;
			}
			
			/// <summary>
			/// Stores the shared instance first, then forces EIdNoExecuteSpecified's type
			/// initializer, so the field is already set when the unit initializes.
			/// </summary>
			static NoExecuteSpecifiedClassInfo()
			{
				NoExecuteSpecifiedClass = new EIdNoExecuteSpecified.NoExecuteSpecifiedClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdNoExecuteSpecified).TypeHandle);
			}
			/// <summary>
			/// Returns the new exception typed as object. Callers that need the concrete type must
			/// cast it.
			/// </summary>
			public override object NewInstance(string AMsg)
			{
				object c = new EIdNoExecuteSpecified(AMsg);
				return c;
			}
			public override object NewInstance()
			{
				object c = new EIdNoExecuteSpecified();
				return c;
			}
			public override object NewInstance(string message, Exception innerException)
			{
				object c = new EIdNoExecuteSpecified(message, innerException);
				return c;
			}
		}

		/// <summary>
		/// Makes sure the InTCPServer unit class has initialized before this exception is created.
		/// Later calls to RunClassConstructor do nothing once it has run.
		/// </summary>
		static EIdNoExecuteSpecified()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCPServerUnit).TypeHandle);
		}
	
		public EIdNoExecuteSpecified(string AMsg):
			base(AMsg)
		{
		}
		
		public EIdNoExecuteSpecified():
			base()
		{
		}

		public EIdNoExecuteSpecified(string message, Exception innerException) :
			base(message, innerException)
		{ 
		}
		
	}
	#endregion

	#region EIdTerminateThreadTimeout
	[Elrevia.Delphi.TUnitName(@"Torrerix.Intraweb.InTCPServer")]
	public class EIdTerminateThreadTimeout : EInTCPServerError
	{
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class TerminateThreadTimeoutClassInfo: EInTCPServerError.ClassInfo2
		{
			/// <summary>
			/// Shared factory for EIdTerminateThreadTimeout, created once in the static constructor
			/// below.
			/// </summary>
			public static EIdTerminateThreadTimeout.TerminateThreadTimeoutClassInfo TerminateThreadTimeoutClass;
			public TerminateThreadTimeoutClassInfo() 
			{
				// As in the other factory, these assignments run after the ClassInfo2 constructor
				// and take the place of its values.
				FInstanceTypeHandle = typeof(EIdTerminateThreadTimeout).TypeHandle;
				FClassParent = EInTCPServerError.ClassInfo2.Instance;
			}
			
			static TerminateThreadTimeoutClassInfo()
			{
				TerminateThreadTimeoutClass = new EIdTerminateThreadTimeout.TerminateThreadTimeoutClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdTerminateThreadTimeout).TypeHandle);
			}
			/// <summary>
			/// Each overload mirrors one EIdTerminateThreadTimeout constructor, passing the message
			/// and inner exception through unchanged.
			/// </summary>
			public override object NewInstance(string AMsg)
			{
				object c = new EIdTerminateThreadTimeout(AMsg);
				return c;
			}
			public override object NewInstance()
			{
				object c = new EIdTerminateThreadTimeout();
				return c;
			}
			public override object NewInstance(string message, Exception innerException)
			{
				object c = new EIdTerminateThreadTimeout(message, innerException);
				return c;
			}
		}

		/// <summary>
		/// Forces the InTCPServer unit class to initialize before this exception is first built.
		/// </summary>
		static EIdTerminateThreadTimeout()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCPServerUnit).TypeHandle);
		}
	
		public EIdTerminateThreadTimeout(string AMsg):
			base(AMsg)
		{
		}
		
		public EIdTerminateThreadTimeout():
			base()
		{
		}

		public EIdTerminateThreadTimeout(string message, Exception innerException) :
			base(message, innerException)
		{ 
		}
		
	}
	#endregion


}
