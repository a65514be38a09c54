/*
 * Declares resource key strings for COM and automation error messages. Each one is marked
 * TResourceKeyString, and its value is "Elrevia.Vcl.ComConst:" followed by the constant's own
 * name. ComObj passes such keys, with typeof(ComConst), to LoadStr to fetch the message text. The
 * static constructor runs the Elrevia.Delphi.Units.System class constructor before calling the
 * empty Initialize.
 */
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
	public sealed class ComConst
	{
		/// <summary>
		/// Keep each value equal to the class-qualified constant name, because callers look
		/// messages up by this exact string.
		/// </summary>
		[TResourceKeyString]
		public const string SCreateRegKeyError = "Elrevia.Vcl.ComConst:SCreateRegKeyError";
		[TResourceKeyString]
		public const string SOleError = "Elrevia.Vcl.ComConst:SOleError";
		[TResourceKeyString]
		public const string SObjectFactoryMissing = "Elrevia.Vcl.ComConst:SObjectFactoryMissing";
		[TResourceKeyString]
		public const string STypeInfoMissing = "Elrevia.Vcl.ComConst:STypeInfoMissing";
		[TResourceKeyString]
		public const string SBadTypeInfo = "Elrevia.Vcl.ComConst:SBadTypeInfo";
		[TResourceKeyString]
		public const string SDispIntfMissing = "Elrevia.Vcl.ComConst:SDispIntfMissing";
		[TResourceKeyString]
		public const string SNoMethod = "Elrevia.Vcl.ComConst:SNoMethod";
		[TResourceKeyString]
		public const string SVarNotObject = "Elrevia.Vcl.ComConst:SVarNotObject";
		[TResourceKeyString]
		public const string STooManyParams = "Elrevia.Vcl.ComConst:STooManyParams";
		[TResourceKeyString]
		public const string SDCOMNotInstalled = "Elrevia.Vcl.ComConst:SDCOMNotInstalled";
		[TResourceKeyString]
		public const string SDAXError = "Elrevia.Vcl.ComConst:SDAXError";
		[TResourceKeyString]
		public const string SAutomationWarning = "Elrevia.Vcl.ComConst:SAutomationWarning";
		[TResourceKeyString]
		public const string SNoCloseActiveServer1 = "Elrevia.Vcl.ComConst:SNoCloseActiveServer1";
		[TResourceKeyString]
		public const string SNoCloseActiveServer2 = "Elrevia.Vcl.ComConst:SNoCloseActiveServer2";

		/// <summary>
		/// Const fields are compiled into their callers and do not trigger this constructor, but
		/// calling Initialize does, and it runs only once.
		/// </summary>
		static ComConst()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}
	}
}
