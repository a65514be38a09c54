using System.Security;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Windows.Forms;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// Provides functions for accessing the current web context.
	/// </summary>
	///
	public sealed class WebCntxt
	{
		/// <summary>
		/// Called by WebContext to retrieve the current web context
		/// </summary>
		///
		public static TGetWebContextProc GetWebContextProc;
		/// <summary>
		/// Called by TAbstractWebContext to set the current web context
		/// </summary>
		///
		public static TSetWebContextProc SetWebContextProc;
		/// <summary>
		/// return the currently logged-in end user.
		/// </summary>
		///
		public static TGetWebEndUserProc GetWebEndUserProc;
		public static StringGetter GetModuleFileNameProc;

		static WebCntxt()
		{
			GetModuleFileNameProc = null;
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HTTPApp).TypeHandle);
			Initialize();
		}
		/// <summary>
		/// Call this function to retrieve the current web context.
		/// Returns null when no retrieval procedure is assigned.
		/// </summary>
		///
		public static TAbstractWebContext WebContext()
		{
			TAbstractWebContext result;
			if (GetWebContextProc != null)
			{
				result = GetWebContextProc();
			}
			else
			{
				result = null;
			}
			return result;
		}
		public static void Initialize()
		{
		}
	}
}
