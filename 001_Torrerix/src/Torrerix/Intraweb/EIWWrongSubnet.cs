/*
 * Defines the EIWWrongSubnet exception with three constructors, plus a nested descriptor class
 * that stands for the exception type at run time. Callers reach the descriptor through one shared
 * instance and can build EIWWrongSubnet objects through it without naming the type.
 */
namespace Torrerix.Intraweb
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;

	using Torrerix.Intraweb;		

	// Types
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.ExceptionUnit")]
	public class EIWWrongSubnet
		: EIWException
	{
		///<summary> Static class constructor. </summary>
		static EIWWrongSubnet()
		{
			// Runs the ExceptionUnit type's static constructor before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ExceptionUnit).TypeHandle);
		}

		public EIWWrongSubnet(String AMsg) : base(AMsg)
		{
		}
		// Constructors
		public EIWWrongSubnet()
			: base()
		{
		}
		// Constructors
		public EIWWrongSubnet(String message, Exception innerException)
			: base(message, innerException)
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public class WrongSubnetErrors
			: EIWException.ExceptionCodes
		{
			/// <summary>
			/// Set once by the static constructor below; the WrongSubnet property returns it.
			/// </summary>
			public static WrongSubnetErrors Instance189;
			public static WrongSubnetErrors WrongSubnet { get { return Instance189; } }
			
			public WrongSubnetErrors() : base()
			{
				FInstanceTypeHandle = typeof(EIWWrongSubnet).TypeHandle;
				// Links this descriptor to the base exception's descriptor, forming a parent
				// chain.
				FClassParent = EIWException.ExceptionCodes.Instance187;
			}

            ///<summary> Static class constructor. </summary>
            static WrongSubnetErrors()
			{
				Instance189 = new WrongSubnetErrors();
				// The shared instance exists first, then EIWWrongSubnet's static constructor runs.
				RuntimeHelpers.RunClassConstructor(typeof(EIWWrongSubnet).TypeHandle);
			}
            
			/// <summary>
			/// Each overload calls the matching EIWWrongSubnet constructor and returns the result
			/// as object.
			/// </summary>
			public override Object NewInstance(String AMsg)
			{
				object result = (object) new EIWWrongSubnet(AMsg);
				return result;
			}
			public override Object NewInstance()
			{
				object result = (object) new EIWWrongSubnet();
				return result;
			}
			public override Object NewInstance(String message, Exception innerException)
			{
				object result = (object) new EIWWrongSubnet(message, innerException);
				return result;
			}
		}

	}

}
