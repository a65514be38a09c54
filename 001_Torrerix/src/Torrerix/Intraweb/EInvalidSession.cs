/*
 * Defines an exception type derived from EIWException and a nested factory, derived from
 * EIWException.ExceptionCodes, that builds EInvalidSession objects through three NewInstance
 * overloads mirroring its constructors. Each factory records EInvalidSession's type handle and
 * links to EIWException.ExceptionCodes.Instance187 as its parent. The nested static constructor
 * creates the shared factory, exposed as Instance208 and as Expired, then forces EInvalidSession's
 * static constructor, which in turn forces Units.Application's.
 */
using System;

namespace Torrerix.Intraweb
{
public class EInvalidSession : EIWException
{
#region Static Constructor
	static EInvalidSession()
	{
		// RunClassConstructor runs a static constructor at most once, so repeating this call from
		// other types is harmless.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Application).TypeHandle);
	}
#endregion


#region Public Constructors
	/// <summary>
	///  Creates an <a cref="T:Torrerix.Intraweb.EInvalidSession"/> object. 
	/// </summary>
	/// <param name="AMsg">
	///  Exception message. 
	/// </param>
	public EInvalidSession(string AMsg) : base(AMsg)
	{
	}

	public EInvalidSession()
	{
	}

	public EInvalidSession(string message, Exception innerException) : base(message, innerException)
	{
	}
#endregion


#region Nested Types
	[System.Runtime.InteropServices.ComVisible(false)]
	[CLSCompliant(false)]
	public class InvalidSessionErrors : EIWException.ExceptionCodes
	{
		public static EInvalidSession.InvalidSessionErrors Instance208;
		/// <summary>
		/// Expired is the same shared object as Instance208, not a separate factory.
		/// </summary>
		public static EInvalidSession.InvalidSessionErrors Expired { get { return Instance208; } }

		public InvalidSessionErrors()
		{
			FInstanceTypeHandle = typeof(EInvalidSession).TypeHandle;
			FClassParent = EIWException.ExceptionCodes.Instance187;
		}

		static InvalidSessionErrors()
		{
			// Instance208 is assigned before the outer class is initialised, so it is already set
			// if that initialisation reaches back into this class.
			Instance208 = new EInvalidSession.InvalidSessionErrors();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInvalidSession).TypeHandle);
		}

		public override object NewInstance(string AMsg)
		{
			object result = new EInvalidSession(AMsg);
			return result;
		}

		public override object NewInstance()
		{
			object result = new EInvalidSession();
			return result;
		}

		public override object NewInstance(string message, Exception innerException)
		{
			object result = new EInvalidSession(message, innerException);
			return result;
		}
	}
#endregion
}
}
