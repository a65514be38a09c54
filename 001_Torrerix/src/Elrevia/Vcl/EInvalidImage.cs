/*
 * Defines an exception type in the EFilerError hierarchy, together with a nested class-reference
 * type that can construct it. The nested type builds one shared Instance in its static
 * constructor. That constructor also forces the exception's own static initialization, which in
 * turn runs the Classes unit's. The three CreateInstance overrides mirror the three exception
 * constructors.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
#pragma warning disable 1591

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Classes")]
	public class EInvalidImage : EFilerError
	{
		/// <summary>
		/// Forces the Elrevia.Vcl.Units.Classes class constructor to run before this type is first
		/// used, so that unit's static state exists.
		/// </summary>
		static EInvalidImage()
{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
		public EInvalidImage() : base()
{
		}
		public EInvalidImage(string message) : base(message)
{
		}
		public EInvalidImage(string message, Exception innerException) : base(message, innerException)
{
		}
		[ComVisible(false), CLSCompliant(false)]
public class EInvalidImageClass : EFilerError.fj
{
			public static EInvalidImage.EInvalidImageClass Instance;
			public EInvalidImageClass() : base()
{
				FInstanceTypeHandle = typeof(EInvalidImage).TypeHandle;
				FClassParent = EFilerError.fj.coy;
			}
			static EInvalidImageClass()
{
				// Instance is assigned before the exception type's static constructor is forced,
				// so code that runs during that initialization can already read it.
				Instance = new EInvalidImage.EInvalidImageClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInvalidImage).TypeHandle);
			}
			public override object CreateInstance()
{
				object result = new EInvalidImage();
				return result;
			}
			public override object CreateInstance(string message)
{
				object result = new EInvalidImage(message);
				return result;
			}
			public override object CreateInstance(string message, Exception innerException)
{
				object result = new EInvalidImage(message, innerException);
				return result;
			}
			
		}
	}
}
#pragma warning restore 1591
