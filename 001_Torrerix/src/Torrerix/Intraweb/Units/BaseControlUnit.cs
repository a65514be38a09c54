/*
 * Keeps a process-wide, lazily created, sorted string list that maps class names to paint handler
 * classes, plus a flag that turns on control testing. Registering a name that already exists
 * replaces its handler, while unregistering an absent name, or unregistering before any
 * registration, does nothing. Finalization frees the list and leaves the field null, so a later
 * registration builds a fresh list.
 */
namespace Torrerix.Intraweb.Units {
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Torrerix.Intraweb;
	using Torrerix.Intraweb.DB;
	public sealed class BaseControlUnit {
		[Elrevia.Delphi.TAliasType(typeof(PaintHandler.PaintHandlerClass))]
		public static PaintHandler.PaintHandlerClass GDefaultPaintHandler;
		
		/// <summary>
		/// Set only by IWEnableControlTesting; Reset has an empty body and does not clear it.
		/// </summary>
		internal static bool controlTestingEnabled;
		
		internal static Elrevia.Vcl.TStringList paintHandlerRegistry;
		
		public static void IWUnRegisterPaintHandler([In] string AClassName) {
			if(BaseControlUnit.paintHandlerRegistry != null) {
				// The null check above lets this run before any registration has created the list.
				if(BaseControlUnit.paintHandlerRegistry.IndexOf(AClassName) > -1) {
					BaseControlUnit.paintHandlerRegistry.Delete(BaseControlUnit.paintHandlerRegistry.IndexOf(AClassName));
				}
			}
		}
		
		public static void IWRegisterPaintHandler([In] string AClassName, System.Type APaintHandlerClass) {
			// Forwards the result of dyx, narrowed with as, to the overload below, so a result
			// that is not a PaintHandlerClass arrives there as null.
			Torrerix.Intraweb.Units.BaseControlUnit.IWRegisterPaintHandler(AClassName, Elrevia.Delphi.Units.System.dyx(APaintHandlerClass.TypeHandle) as PaintHandler.PaintHandlerClass);
		}
		
		public static void IWRegisterPaintHandler([In] string AClassName, [Elrevia.Delphi.TAliasType(typeof(PaintHandler.PaintHandlerClass))] PaintHandler.PaintHandlerClass APaintHandlerClass) {
			if(BaseControlUnit.paintHandlerRegistry == null) {
				BaseControlUnit.paintHandlerRegistry = new Elrevia.Vcl.TStringList();
				// Sorted is switched on while the list is still empty, before any entry is added.
				BaseControlUnit.paintHandlerRegistry.Sorted = true;
			}
			if(BaseControlUnit.paintHandlerRegistry.IndexOf(AClassName) != -1) {
				BaseControlUnit.paintHandlerRegistry.set_Objects(BaseControlUnit.paintHandlerRegistry.IndexOf(AClassName), APaintHandlerClass);
			} else {
				BaseControlUnit.paintHandlerRegistry.AddObject(AClassName, APaintHandlerClass);
			}
		}
		
		public static void IWEnableControlTesting() {
			BaseControlUnit.controlTestingEnabled = true;
		}
		
		public static void Finalization() {
			try {
				// FreeAndNil takes an object variable, so the field is copied into a local, freed
				// and nilled there, and the null is written back through the cast.
				object tmp2 = BaseControlUnit.paintHandlerRegistry;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tmp2);
				BaseControlUnit.paintHandlerRegistry = tmp2 as Elrevia.Vcl.TStringList;
			} finally {}
		}
		
		public static void Reset() {
		}
	}
}
