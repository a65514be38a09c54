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
	/// This unit defines the TCopyParser class which may be used to scan delimited text strings.
	/// </summary>
	///
	public sealed class CopyPrsr
	{
		/// <summary>
		/// Constant used to indicate an ignored End of Line delimiter in text strings
		/// </summary>
		///
		public const char toEOL = '\u0005';

		static CopyPrsr()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
			Initialize();
		}
		public static void Initialize()
		{
		}
	}
}
