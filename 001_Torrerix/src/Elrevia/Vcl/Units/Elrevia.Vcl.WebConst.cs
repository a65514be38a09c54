/*
 * Declares public string constants tagged TResourceKeyString, each valued as
 * "Elrevia.Vcl.WebConst:" followed by the field's own name. The static constructor runs the System
 * unit's class constructor and then the empty Initialize.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl.Units {
	public sealed class WebConst {
		/// <summary>
		/// Because these are consts, the compiler embeds their values in every assembly that reads
		/// them, so changing a value requires rebuilding those callers.
		/// </summary>
		[TResourceKeyString]
		public const string sErrorDecodingURLText = "Elrevia.Vcl.WebConst:sErrorDecodingURLText";
		
		[TResourceKeyString]
		public const string sInvalidURLEncodedChar = "Elrevia.Vcl.WebConst:sInvalidURLEncodedChar";
		
		[TResourceKeyString]
		public const string sInvalidHTMLEncodedChar = "Elrevia.Vcl.WebConst:sInvalidHTMLEncodedChar";
		
		[TResourceKeyString]
		public const string sInvalidActionRegistration = "Elrevia.Vcl.WebConst:sInvalidActionRegistration";
		
		/// <summary>
		/// Each value ends with its field's exact name, so renaming a field or editing a value on
		/// its own breaks the pattern that every key here follows.
		/// </summary>
		[TResourceKeyString]
		public const string sDuplicateActionName = "Elrevia.Vcl.WebConst:sDuplicateActionName";
		
		[TResourceKeyString]
		public const string sFactoryAlreadyRegistered = "Elrevia.Vcl.WebConst:sFactoryAlreadyRegistered";
		
		[TResourceKeyString]
		public const string sAppFactoryAlreadyRegistered = "Elrevia.Vcl.WebConst:sAppFactoryAlreadyRegistered";
		
		[TResourceKeyString]
		public const string sOnlyOneDispatcher = "Elrevia.Vcl.WebConst:sOnlyOneDispatcher";
		
		[TResourceKeyString]
		public const string sHTTPItemName = "Elrevia.Vcl.WebConst:sHTTPItemName";
		
		[TResourceKeyString]
		public const string sHTTPItemURI = "Elrevia.Vcl.WebConst:sHTTPItemURI";
		
		[TResourceKeyString]
		public const string sHTTPItemEnabled = "Elrevia.Vcl.WebConst:sHTTPItemEnabled";
		
		[TResourceKeyString]
		public const string sHTTPItemDefault = "Elrevia.Vcl.WebConst:sHTTPItemDefault";
		
		[TResourceKeyString]
		public const string sHTTPItemProducer = "Elrevia.Vcl.WebConst:sHTTPItemProducer";
		
		[TResourceKeyString]
		public const string sResNotFound = "Elrevia.Vcl.WebConst:sResNotFound";
		
		[TResourceKeyString]
		public const string sTooManyColumns = "Elrevia.Vcl.WebConst:sTooManyColumns";
		
		[TResourceKeyString]
		public const string sFieldNameColumn = "Elrevia.Vcl.WebConst:sFieldNameColumn";
		
		[TResourceKeyString]
		public const string sFieldTypeColumn = "Elrevia.Vcl.WebConst:sFieldTypeColumn";
		
		[TResourceKeyString]
		public const string sInvalidWebComponentsRegistration = "Elrevia.Vcl.WebConst:sInvalidWebComponentsRegistration";
		
		[TResourceKeyString]
		public const string sInvalidWebComponentsEnumeration = "Elrevia.Vcl.WebConst:sInvalidWebComponentsEnumeration";
		
		[TResourceKeyString]
		public const string sInvalidWebParent = "Elrevia.Vcl.WebConst:sInvalidWebParent";
		
		[TResourceKeyString]
		public const string sVariableIsNotAContainer = "Elrevia.Vcl.WebConst:sVariableIsNotAContainer";
		
		[TResourceKeyString]
		public const string sInternalApplicationError = "Elrevia.Vcl.WebConst:sInternalApplicationError";
		
		[TResourceKeyString]
		public const string sInvalidParent = "Elrevia.Vcl.WebConst:sInvalidParent";
		
		[TResourceKeyString]
		public const string sActionDoesNotProvideResponse = "Elrevia.Vcl.WebConst:sActionDoesNotProvideResponse";
		
		[TResourceKeyString]
		public const string sActionCantRespondToUnkownHTTPMethod = "Elrevia.Vcl.WebConst:sActionCantRespondToUnkownHTTPMethod";
		
		[TResourceKeyString]
		public const string sActionCantRedirectToBlankURL = "Elrevia.Vcl.WebConst:sActionCantRedirectToBlankURL";
		
		/// <summary>
		/// Makes sure the System type's static initialization has finished before Initialize runs.
		/// </summary>
		static WebConst() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			Initialize();
		}
		
		/// <summary>
		/// The body is empty. Calling it runs the static constructor on demand, which reading one
		/// of the constants above would never do.
		/// </summary>
		public static void Initialize() {
		}
	}
}
