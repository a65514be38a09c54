/*
 * Holds seven public string constants, each tagged TResourceKeyString and valued as
 * "Elrevia.Vcl.BrkrConst:" followed by the field's own name. The static constructor first runs the
 * System unit's class constructor and then calls the empty Initialize.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl.Units {
	public sealed class BrkrConst {
		[TResourceKeyString]
		public const string sOnlyOneDataModuleAllowed = "Elrevia.Vcl.BrkrConst:sOnlyOneDataModuleAllowed";
		
		[TResourceKeyString]
		public const string sNoDataModulesRegistered = "Elrevia.Vcl.BrkrConst:sNoDataModulesRegistered";
		
		[TResourceKeyString]
		public const string sNoDispatcherComponent = "Elrevia.Vcl.BrkrConst:sNoDispatcherComponent";
		
		[TResourceKeyString]
		public const string sNoWebModulesActivated = "Elrevia.Vcl.BrkrConst:sNoWebModulesActivated";
		
		[TResourceKeyString]
		public const string sTooManyActiveConnections = "Elrevia.Vcl.BrkrConst:sTooManyActiveConnections";
		
		[TResourceKeyString]
		public const string sInternalServerError = "Elrevia.Vcl.BrkrConst:sInternalServerError";
		
		[TResourceKeyString]
		public const string sDocumentMoved = "Elrevia.Vcl.BrkrConst:sDocumentMoved";
		
		/// <summary>
		/// Running the System type's static constructor here means its initialization has finished
		/// before anything in this class executes.
		/// </summary>
		static BrkrConst() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			Initialize();
		}
		
		/// <summary>
		/// Reading a const never triggers the static constructor, because C# inlines constants
		/// where they are used, so calling this empty method is what forces it to run.
		/// </summary>
		public static void Initialize() {
		}
	}
}
