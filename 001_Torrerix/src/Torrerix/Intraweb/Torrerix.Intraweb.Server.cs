/*
 * Defines an exception type carrying a SupportsJS flag, plus a nested factory derived from
 * EIWException.ExceptionCodes that builds EUnknownBrowserException objects through three
 * NewInstance overloads and links to Instance187 as its parent. The nested static constructor
 * creates the shared factory Instance210, then forces EUnknownBrowserException's static
 * constructor, which forces Units.Server's. SupportsJS depends on which constructor ran: the
 * message-only one sets it to true, while the parameterless and inner-exception ones leave the
 * bool default of false.
 */
using System;
using System.ComponentModel;
using System.Web;

namespace Torrerix.Intraweb
{
public class EUnknownBrowserException : EIWException
{
#region Protected Fields
	protected internal bool FSupportsJS;
#endregion


#region Static Constructor
	static EUnknownBrowserException()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Server).TypeHandle);
	}
#endregion


#region Public Constructors
	/// <summary>
	///  Creates an <a cref="T:Torrerix.Intraweb.EUnknownBrowserException"/> object. 
	/// </summary>
	/// <param name="AMsg">
	///  Exception message. 
	/// </param>
	public EUnknownBrowserException(string AMsg) : base(AMsg)
	{
		// Only this overload sets the flag, so NewInstance("x") yields SupportsJS true while
		// NewInstance() yields false.
		FSupportsJS = true;
	}

	public EUnknownBrowserException()
	{
	}

	public EUnknownBrowserException(string message, Exception innerException) : base(message, innerException)
	{
	}
#endregion


#region Public Properties
	/// <summary>
	///  Specifies if the browser support JavaScript. Not available at design time. 
	/// </summary>
	[Browsable(false)]
	public bool SupportsJS
	{
		get
		{
			bool result = default(bool);
			result = FSupportsJS;
			return result;
		}
		set
		{
			FSupportsJS = value;
		}
	}
#endregion


#region Nested Types
	[CLSCompliant(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class UnknownBrowserExceptionInfo : EIWException.ExceptionCodes
	{
		public static EUnknownBrowserException.UnknownBrowserExceptionInfo Instance210;

		public UnknownBrowserExceptionInfo()
		{
			FInstanceTypeHandle = typeof(EUnknownBrowserException).TypeHandle;
			FClassParent = EIWException.ExceptionCodes.Instance187;
		}

		static UnknownBrowserExceptionInfo()
		{
			// Instance210 is set before the outer class is initialised, so it is available to
			// anything that initialisation triggers.
			Instance210 = new EUnknownBrowserException.UnknownBrowserExceptionInfo();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EUnknownBrowserException).TypeHandle);
		}

		public override object NewInstance(string AMsg)
		{
			object result = new EUnknownBrowserException(AMsg);
			return result;
		}

		public override object NewInstance()
		{
			object result = new EUnknownBrowserException();
			return result;
		}

		public override object NewInstance(string message, Exception innerException)
		{
			object result = new EUnknownBrowserException(message, innerException);
			return result;
		}
	}
#endregion
}
}
