/*
 * Defines four exception types, each paired with a nested factory that can build it through any of
 * its three constructors and that links to the factory of its base type. EIdFiberFinished and
 * EIdFibersNotSupported derive from EIdFiber, and their factories set FClassParent to
 * EIdFiber.FiberClassInfo.FiberClass. EIdFiber and EIdResponseError derive from EInException, and
 * their factories link to EInException.ExceptionFactory.Instance190, so the factory links follow
 * the exception inheritance. Each factory's static constructor stores one shared instance in its
 * static field, then forces the exception type's static constructor, which in turn forces the
 * InExceptionCore unit class to initialize.
 */
using System;
using ExceptionCoreUnit = Torrerix.Intraweb.Units.InExceptionCore;
namespace Torrerix.Intraweb
{
	
	#region EIdFiber
	[Elrevia.Delphi.TUnitName(@"Torrerix.Intraweb.InExceptionCore")]
	public class EIdFiber : EInException
	{
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class FiberClassInfo: EInException.ExceptionFactory
		{
			/// <summary>
			/// The one shared EIdFiber factory, set by the static constructor below. The fiber
			/// subclasses' factories read it as their parent link.
			/// </summary>
			public static EIdFiber.FiberClassInfo FiberClass;
			public FiberClassInfo() 
			{
				// The inherited factory constructor runs before this body, so the handle and
				// parent stored here take the place of whatever it set.
				FInstanceTypeHandle = typeof(EIdFiber).TypeHandle;
				FClassParent = EInException.ExceptionFactory.Instance190;
			}
			
			/// <summary>
			/// Runs once, before the class is first used. The instance is stored before EIdFiber's
			/// type initializer is forced, so FiberClass is already set when that initializer, and
			/// through it the unit's, runs.
			/// </summary>
			static FiberClassInfo()
			{
				FiberClass = new EIdFiber.FiberClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdFiber).TypeHandle);
			}
			/// <summary>
			/// Each overload calls the EIdFiber constructor with the same parameters and returns
			/// the exception typed as object, so callers working through the factory must cast it.
			/// </summary>
			public override object NewInstance(string AMsg)
			{
				object c = new EIdFiber(AMsg);
				return c;
			}
			public override object NewInstance()
			{
				object c = new EIdFiber();
				return c;
			}
			public override object NewInstance(string message, Exception innerException)
			{
				object c = new EIdFiber(message, innerException);
				return c;
			}
		}

		/// <summary>
		/// Makes sure the InExceptionCore unit class has initialized before any EIdFiber is built
		/// or its statics are used. RunClassConstructor does nothing if that initializer has
		/// already run.
		/// </summary>
		static EIdFiber()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExceptionCoreUnit).TypeHandle);
		}
	
		public EIdFiber(string AMsg):
			base(AMsg)
		{
		}
		
		public EIdFiber():
			base()
		{
		}

		public EIdFiber(string message, Exception innerException) :
			base(message, innerException)
		{ 
		}
		
	}
	#endregion

	#region EIdFiberFinished
	[Elrevia.Delphi.TUnitName(@"Torrerix.Intraweb.InExceptionCore")]
	public class EIdFiberFinished : EIdFiber
	{
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class FiberFinishedClassInfo: EIdFiber.FiberClassInfo
		{
			/// <summary>
			/// Shared factory for EIdFiberFinished, filled in once by the static constructor below.
			/// </summary>
			public static EIdFiberFinished.FiberFinishedClassInfo FiberFinishedClass;
			public FiberFinishedClassInfo() 
			{
				FInstanceTypeHandle = typeof(EIdFiberFinished).TypeHandle;
				// Points at the EIdFiber factory, matching the base class. It replaces the
				// Instance190 link that the inherited FiberClassInfo constructor stored just
				// before.
				FClassParent = EIdFiber.FiberClassInfo.FiberClass;
			}
			
			static FiberFinishedClassInfo()
			{
				FiberFinishedClass = new EIdFiberFinished.FiberFinishedClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdFiberFinished).TypeHandle);
			}
			/// <summary>
			/// Same three creation paths as the base factory, overridden so each one yields an
			/// EIdFiberFinished rather than a plain EIdFiber.
			/// </summary>
			public override object NewInstance(string AMsg)
			{
				object c = new EIdFiberFinished(AMsg);
				return c;
			}
			public override object NewInstance()
			{
				object c = new EIdFiberFinished();
				return c;
			}
			public override object NewInstance(string message, Exception innerException)
			{
				object c = new EIdFiberFinished(message, innerException);
				return c;
			}
		}

		/// <summary>
		/// Same unit initialization as EIdFiber's. It is repeated here because this type can be
		/// first touched without EIdFiber's static constructor having run yet.
		/// </summary>
		static EIdFiberFinished()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExceptionCoreUnit).TypeHandle);
		}
	
		public EIdFiberFinished(string AMsg):
			base(AMsg)
		{
		}
		
		public EIdFiberFinished():
			base()
		{
		}

		public EIdFiberFinished(string message, Exception innerException) :
			base(message, innerException)
		{ 
		}
		
	}
	#endregion

	#region EIdFibersNotSupported
	[Elrevia.Delphi.TUnitName(@"Torrerix.Intraweb.InExceptionCore")]
	public class EIdFibersNotSupported : EIdFiber
	{
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class FibersNotSupportedClassInfo: EIdFiber.FiberClassInfo
		{
			public static EIdFibersNotSupported.FibersNotSupportedClassInfo FibersNotSupportedClass;
			public FibersNotSupportedClassInfo() 
			{
				FInstanceTypeHandle = typeof(EIdFibersNotSupported).TypeHandle;
				// Like EIdFiberFinished, this factory links to the EIdFiber factory and overwrites
				// the parent set by the inherited constructor.
				FClassParent = EIdFiber.FiberClassInfo.FiberClass;
			}
			
			static FibersNotSupportedClassInfo()
			{
				FibersNotSupportedClass = new EIdFibersNotSupported.FibersNotSupportedClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdFibersNotSupported).TypeHandle);
			}
			public override object NewInstance(string AMsg)
			{
				object c = new EIdFibersNotSupported(AMsg);
				return c;
			}
			public override object NewInstance()
			{
				object c = new EIdFibersNotSupported();
				return c;
			}
			public override object NewInstance(string message, Exception innerException)
			{
				object c = new EIdFibersNotSupported(message, innerException);
				return c;
			}
		}

		/// <summary>
		/// Forces the InExceptionCore unit class to initialize before this exception is first used.
		/// </summary>
		static EIdFibersNotSupported()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExceptionCoreUnit).TypeHandle);
		}
	
		public EIdFibersNotSupported(string AMsg):
			base(AMsg)
		{
		}
		
		public EIdFibersNotSupported():
			base()
		{
		}

		public EIdFibersNotSupported(string message, Exception innerException) :
			base(message, innerException)
		{ 
		}
		
	}
	#endregion

	#region EIdResponseError
	[Elrevia.Delphi.TUnitName(@"Torrerix.Intraweb.InExceptionCore")]
	public class EIdResponseError : EInException
	{
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class ResponseErrorClassInfo: EInException.ExceptionFactory
		{
			public static EIdResponseError.ResponseErrorClassInfo ResponseErrorClass;
			public ResponseErrorClassInfo() 
			{
				FInstanceTypeHandle = typeof(EIdResponseError).TypeHandle;
				// EIdResponseError derives directly from EInException, so its factory links to
				// Instance190 like EIdFiber's does, outside the fiber chain.
				FClassParent = EInException.ExceptionFactory.Instance190;
			}
			
			static ResponseErrorClassInfo()
			{
				// The instance is stored before the exception's type initializer is forced, so
				// ResponseErrorClass is set by the time the unit initializes.
				ResponseErrorClass = new EIdResponseError.ResponseErrorClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdResponseError).TypeHandle);
			}
			public override object NewInstance(string AMsg)
			{
				object c = new EIdResponseError(AMsg);
				return c;
			}
			public override object NewInstance()
			{
				object c = new EIdResponseError();
				return c;
			}
			public override object NewInstance(string message, Exception innerException)
			{
				object c = new EIdResponseError(message, innerException);
				return c;
			}
		}

		static EIdResponseError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExceptionCoreUnit).TypeHandle);
		}
	
		public EIdResponseError(string AMsg):
			base(AMsg)
		{
		}
		
		public EIdResponseError():
			base()
		{
		}

		public EIdResponseError(string message, Exception innerException) :
			base(message, innerException)
		{ 
		}
		
	}
	#endregion


}
