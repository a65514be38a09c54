/*
 * Defines two exception types for scheduler errors, the thread-limit one derived from the general
 * scheduler one, and pairs each with a nested class-info object. Each info object holds its
 * exception's runtime type handle and a link to its parent's info, so the chain runs from
 * MaxThreadsExceeded to Scheduler to the EInException factory's Instance190. Its NewInstance
 * overloads let code that holds only an info object build the matching exception.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
	#region InExceptionCore forward declared types

	[TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EInSchedulerMaxThreadsExceeded : EInSchedulerException
	{
		static EInSchedulerMaxThreadsExceeded()
		{
			// Runs the InExceptionCore unit's static initializer before this exception type is
			// first used, whichever of its members is touched first.
			RuntimeHelpers.RunClassConstructor(typeof(InExceptionCore).TypeHandle);
		}

		public EInSchedulerMaxThreadsExceeded(string AMsg) : base(AMsg)
		{
		}

		public EInSchedulerMaxThreadsExceeded() : base()
		{
		}

		public EInSchedulerMaxThreadsExceeded(string message, Exception innerException) : base(message, innerException)
		{
		}

		#region Instance205
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new class MaxThreadsExceededClassInfo : EInSchedulerException.SchedulerClassInfo
		{
			/// <summary>
			/// Singleton descriptor created by the static constructor below; new hides the parent
			/// info's field, so each level of the chain keeps its own instance.
			/// </summary>
			public static new EInSchedulerMaxThreadsExceeded.MaxThreadsExceededClassInfo Instance205;

			public MaxThreadsExceededClassInfo() : base()
			{
				this.FInstanceTypeHandle = typeof(EInSchedulerMaxThreadsExceeded).TypeHandle;
				// Reading Instance204 here runs SchedulerClassInfo's static constructor if it has
				// not yet run, so the parent link is set when initialization starts from this
				// class.
				this.FClassParent = EInSchedulerException.SchedulerClassInfo.Instance204;
			}

			static MaxThreadsExceededClassInfo()
			{
				Instance205 = new EInSchedulerMaxThreadsExceeded.MaxThreadsExceededClassInfo();
				// The descriptor is assigned before the exception type's own static initializer is
				// triggered.
				RuntimeHelpers.RunClassConstructor(typeof(EInSchedulerMaxThreadsExceeded).TypeHandle);
			}
			
			/// <summary>
			/// Each overload calls the exception constructor with the same parameters and returns
			/// the result as object, for callers that create exceptions through a descriptor.
			/// </summary>
			public override object NewInstance(System.String AMsg)
			{
				object result;
				result = new EInSchedulerMaxThreadsExceeded(AMsg);
				return result;
			}
			
			public override object NewInstance()
			{
				object result;
				result = new EInSchedulerMaxThreadsExceeded();
				return result;
			}
			
			public override object NewInstance(System.String message, Exception innerException)
			{
				object result;
				result = new EInSchedulerMaxThreadsExceeded(message, innerException);
				return result;
			}
		}

		#endregion

	}

	[TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EInSchedulerException : EInException
	{
		static EInSchedulerException()
		{
			RuntimeHelpers.RunClassConstructor(typeof(InExceptionCore).TypeHandle);
		}

		public EInSchedulerException(string AMsg) : base(AMsg)
		{
		}

		public EInSchedulerException() : base()
		{
		}

		public EInSchedulerException(string message, Exception innerException) : base(message, innerException)
		{
		}

		#region Instance204
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new class SchedulerClassInfo : EInException.ExceptionFactory
		{
			public static new EInSchedulerException.SchedulerClassInfo Instance204;

			public SchedulerClassInfo() : base()
			{
				this.FInstanceTypeHandle = typeof(EInSchedulerException).TypeHandle;
				// Parent link one level up, to the general EInException factory.
				this.FClassParent = EInException.ExceptionFactory.Instance190;
			}

			static SchedulerClassInfo()
			{
				Instance204 = new EInSchedulerException.SchedulerClassInfo();
				RuntimeHelpers.RunClassConstructor(typeof(EInSchedulerException).TypeHandle);
			}
			
			public override object NewInstance(System.String AMsg)
			{
				object result;
				result = new EInSchedulerException(AMsg);
				return result;
			}
			
			public override object NewInstance()
			{
				object result;
				result = new EInSchedulerException();
				return result;
			}
			
			public override object NewInstance(System.String message, Exception innerException)
			{
				object result;
				result = new EInSchedulerException(message, innerException);
				return result;
			}
		}

		#endregion

	}

	#endregion
}
