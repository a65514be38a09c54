/*
 * Answers whether an object implements a given interface and hands back the object typed as that
 * interface, or null when it doesn't. SupportsInterface does the test with the runtime type behind
 * a type handle. GetIWInterface builds on it, and each typed accessor passes its interface's
 * handle to GetIWInterface and narrows the out object with as. A null object gives false or null
 * throughout rather than an exception.
 */
namespace Torrerix.Intraweb.Units {
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Torrerix.Intraweb;
	using Torrerix.Intraweb.DB;
	public sealed class BaseInterfaces {
		/// <summary>
		/// Running these class constructors explicitly makes each listed unit initialize before
		/// this one, in the listed order. A constructor that has already run is not run again, so
		/// repeating a unit shared with other units costs nothing.
		/// </summary>
		static BaseInterfaces() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetClasses).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NETBaseControlUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TypesUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Application).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseRenderContext).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NETFileParser).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MarkupLanguageTagUnit).TypeHandle);
			// Called only after every dependency above; it has an empty body, so the ordering is
			// the only work done at type initialization.
			InitializeModule();
		}
		
		/// <summary>
		/// Resolves the handle to a Type and uses IsInstanceOfType, so both class and interface
		/// handles work and derived types count as matches. A null Instance short-circuits to false
		/// without resolving the handle.
		/// </summary>
		public static bool SupportsInterface([In] object Instance, [In, Elrevia.Delphi.TAliasType(typeof(System.RuntimeTypeHandle))] System.RuntimeTypeHandle IID) {
			bool result = false;
			if(Instance != null) {
				result = System.Type.GetTypeFromHandle(IID).IsInstanceOfType(Instance);
			}
			return result;
		}
		
		/// <summary>
		/// When the test passes, Intf is Instance itself rather than a wrapper. For example, a
		/// control implementing IIWInputControl passed with that handle comes back as the same
		/// object, while an object lacking it yields null.
		/// </summary>
		public static void GetIWInterface([In] object Instance, [In, Elrevia.Delphi.TAliasType(typeof(System.RuntimeTypeHandle))] System.RuntimeTypeHandle IID, [Out] out object Intf) {
			if(Torrerix.Intraweb.Units.BaseInterfaces.SupportsInterface(Instance, IID)) {
				System.Type intfType = System.Type.GetTypeFromHandle(IID);
				if(!intfType.IsInstanceOfType(Instance)) {
					throw (System.Exception)Elrevia.Delphi.Units.System.dyz(Instance, intfType);
				}
				Intf = Instance;
			} else {
				Intf = null;
			}
		}
		
		/// <summary>
		/// Each accessor below has this shape: the null check skips the call, and as cannot turn a
		/// non-null out value into null, because GetIWInterface only returns objects that passed
		/// the instance test.
		/// </summary>
		public static IIWSubmitControl SubmitInterface(object AObject) {
			IIWSubmitControl result = null;
			if(AObject != null) {
				object tmp6;
				Torrerix.Intraweb.Units.BaseInterfaces.GetIWInterface(AObject, typeof(IIWSubmitControl).TypeHandle, out tmp6);
				result = tmp6 as IIWSubmitControl;
			}
			return result;
		}
		
		public static IIWBaseControl BaseControlInterface(object AObject) {
			IIWBaseControl result = null;
			if(AObject != null) {
				object tmp8;
				Torrerix.Intraweb.Units.BaseInterfaces.GetIWInterface(AObject, typeof(IIWBaseControl).TypeHandle, out tmp8);
				result = tmp8 as IIWBaseControl;
			}
			return result;
		}
		
		public static IIWBaseContainer BaseContainerInterface(object AObject) {
			IIWBaseContainer result = null;
			if(AObject != null) {
				object tmp10;
				Torrerix.Intraweb.Units.BaseInterfaces.GetIWInterface(AObject, typeof(IIWBaseContainer).TypeHandle, out tmp10);
				result = tmp10 as IIWBaseContainer;
			}
			return result;
		}
		
		public static IIWInputControl InputInterface(object AObject) {
			IIWInputControl result = null;
			if(AObject != null) {
				object tmp12;
				Torrerix.Intraweb.Units.BaseInterfaces.GetIWInterface(AObject, typeof(IIWInputControl).TypeHandle, out tmp12);
				result = tmp12 as IIWInputControl;
			}
			return result;
		}
		
		public static IIWBaseComponent BaseComponentInterface(object AObject) {
			IIWBaseComponent result = null;
			if(AObject != null) {
				object tmp16;
				Torrerix.Intraweb.Units.BaseInterfaces.GetIWInterface(AObject, typeof(IIWBaseComponent).TypeHandle, out tmp16);
				result = tmp16 as IIWBaseComponent;
			}
			return result;
		}
		
		public static IIWTabOrder TabOrderInterface(object AObject) {
			IIWTabOrder result = null;
			if(AObject != null) {
				object tmp18;
				Torrerix.Intraweb.Units.BaseInterfaces.GetIWInterface(AObject, typeof(IIWTabOrder).TypeHandle, out tmp18);
				result = tmp18 as IIWTabOrder;
			}
			return result;
		}
		
		public static IIWFreeNotification FreeNotificationInterface(object AObject) {
			IIWFreeNotification result = null;
			if(AObject != null) {
				object tmp20;
				Torrerix.Intraweb.Units.BaseInterfaces.GetIWInterface(AObject, typeof(IIWFreeNotification).TypeHandle, out tmp20);
				result = tmp20 as IIWFreeNotification;
			}
			return result;
		}
		
		/// <summary>
		/// Gives only a yes or no for callers that need the test without the typed reference; a
		/// null object yields false through SupportsInterface.
		/// </summary>
		public static bool RequiresUpdateNotification(object AObject) {
			bool result = Torrerix.Intraweb.Units.BaseInterfaces.SupportsInterface(AObject, typeof(IIWUpdateNotified).TypeHandle);
			return result;
		}
		
		public static IIWUpdateNotified UpdateNotifiedInterface(object AObject) {
			IIWUpdateNotified result = null;
			if(AObject != null) {
				object tmp23;
				Torrerix.Intraweb.Units.BaseInterfaces.GetIWInterface(AObject, typeof(IIWUpdateNotified).TypeHandle, out tmp23);
				result = tmp23 as IIWUpdateNotified;
			}
			return result;
		}
		
		public static void InitializeModule() {
		}
	}
}
