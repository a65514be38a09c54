/*
 * Groups unit classes for WML form layout, user sessions and WAP controls. Each one pairs a public
 * initializer whose body is empty with a private nested holder of static fields. Three of them,
 * WMLFormLayoutUnit, UserSessionBaseUnit and ExtCtrlsWAP, have static constructors that call
 * RuntimeHelpers.RunClassConstructor on a list of other types and then call their own initializer.
 * Those constructors are explicit, so the runtime runs each one just before the first access to a
 * static member of its class. Calling the public initializer from outside is therefore enough to
 * pull in the whole dependency list. The other classes do no setup.
 */
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb.Units {
	/// <summary>
	///  WMLFormLayoutUnit
	/// </summary>
	public sealed class WMLFormLayoutUnit {
		/// <summary>
		/// Each RunClassConstructor call runs the named type's static constructor only if it has
		/// not run yet, so several units can list the same type and it still runs once. For types
		/// not yet initialized, the list order is the order in which they are first initialized. If
		/// one of these types reaches back into this class on the same thread while this
		/// constructor is still running, the runtime does not wait, and that code sees this class
		/// before the body finishes.
		/// </summary>
		static WMLFormLayoutUnit() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			// WapContainerLayoutUnit, like BaseWAPControlUnit further down, is defined in this
			// namespace without a static constructor, so these two calls add no setup of their
			// own.
			RuntimeHelpers.RunClassConstructor(typeof(WapContainerLayoutUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseRenderContext).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Streams).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SWSystem).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Utils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseWAPInterfaces).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WapTagUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WAPRenderContext).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseInterfaces).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MarkupLanguageTagUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseFormUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseWAPControlUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(InGlobal).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseContainerLayoutUnit).TypeHandle);
			// Runs only after every listed type has been initialized; since its body is empty, the
			// constructor's whole effect is the initialization above.
			InitializeWmlFormLayoutUnit();
		}

		/// <summary>
		///  InitializeWmlFormLayoutUnit
		/// </summary>
		public static void InitializeWmlFormLayoutUnit() {
		}

		/// <summary>
		///  WMLFormLayout
		/// </summary>
		private static class FormLayoutHolder {
			/// <summary>
			/// Only code inside this nested class can read or assign the field, and running
			/// WMLFormLayoutUnit's static constructor does not initialize this holder.
			/// </summary>
			private static WMLFormLayout FWMLFormLayout;
		}
	}


	/// <summary>
	///  BaseWAPFormUnit
	/// </summary>
	public sealed class BaseWAPFormUnit {
		/// <summary>
		///  InitializeBaseWapFormUnit
		/// </summary>
		public static void InitializeBaseWapFormUnit() {
		}

		/// <summary>
		///  BaseWAPForm
		/// </summary>
		private static class BaseFormHolder {
			private static BaseWAPForm FBaseWAPForm;
		}
	}


	/// <summary>
	///  UserSessionBaseUnit
	/// </summary>
	public sealed class UserSessionBaseUnit {
		/// <summary>
		/// Same pattern as WMLFormLayoutUnit with eight session-side dependencies. When none has
		/// run yet, Classes and SysUtils are initialized before SyncObjs and HTTPApp, and
		/// BaseFormUnit before Application.
		/// </summary>
		static UserSessionBaseUnit() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SyncObjs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HTTPApp).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseFormUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Application).TypeHandle);
			// Reached only after all eight types above; an outside call to this method first
			// triggers the constructor, so the dependencies are in place before it returns.
			InitializeUserSessionBaseUnit();
		}

		/// <summary>
		///  InitializeUserSessionBaseUnit
		/// </summary>
		public static void InitializeUserSessionBaseUnit() {
		}

		/// <summary>
		/// Separate nested type, so the session dependencies forced above leave these two fields
		/// untouched.
		/// </summary>
		private static class UserSessionHolder {
			private static PlatformComponent FPlatformComponent;
			private static UserSessionBase FUserSessionBase;
		}
	}


	/// <summary>
	///  CompEditWAP
	/// </summary>
	public sealed class CompEditWAP {
		/// <summary>
		///  InitializeCompEditWap
		/// </summary>
		public static void InitializeCompEditWap() {
		}

		private static class EditHolder {
			private static CustomEditWAP FCustomEditWAP;
			private static EditWAP FEditWAP;
		}
	}


	/// <summary>
	///  ExtCtrlsWAP
	/// </summary>
	public sealed class ExtCtrlsWAP {
		/// <summary>
		/// Runs 22 types before its initializer. Shared entries such as NetComponent and SWSystem
		/// may already have run from WMLFormLayoutUnit's list, and then their calls here return at
		/// once. Whichever unit class is touched first decides when such a shared type is
		/// initialized.
		/// </summary>
		static ExtCtrlsWAP() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NetClasses).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseControlUnit).TypeHandle);
			// ControlWAP and BaseWAPControlUnit are defined in this namespace without static
			// constructors, so their calls in this list add no setup.
			RuntimeHelpers.RunClassConstructor(typeof(ControlWAP).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(TypesUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(FileReferenceUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WapTagUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Global).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RenderContext).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(JpegOptionsUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseInterfaces).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseWAPControlUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WAPRenderContext).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Utils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NETBaseControlUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ServerControllerBaseUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SWSystem).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MarkupLanguageTagUnit).TypeHandle);
			InitializeExtCtrlsWap();
		}

		/// <summary>
		///  InitializeExtCtrlsWap
		/// </summary>
		public static void InitializeExtCtrlsWap() {
		}

		/// <summary>
		/// Five image-related fields in their own nested type; ExtCtrlsWAP's static constructor
		/// does not initialize this holder.
		/// </summary>
		private static class ImageHolder {
			private static TWAPImgAlign FTWAPImgAlign;
			private static CustomImageWAP FCustomImageWAP;
			private static DynamicImageWAP FDynamicImageWAP;
			private static WebImageWAP FWebImageWAP;
			private static ImageFileWAP FImageFileWAP;
		}
	}


	/// <summary>
	///  CompButtonWAP
	/// </summary>
	public sealed class CompButtonWAP {
		/// <summary>
		///  InitializeCompButtonWap
		/// </summary>
		public static void InitializeCompButtonWap() {
		}

		private static class ButtonHolder {
			private static XHTMLMPButtonType FXHTMLMPButtonType;
			private static CustomButtonWAP FCustomButtonWAP;
			private static ButtonWAP FButtonWAP;
		}
	}


	/// <summary>
	///  CompRadioButtonWAP
	/// </summary>
	public sealed class CompRadioButtonWAP {
		/// <summary>
		///  InitializeCompRadioButtonWap
		/// </summary>
		public static void InitializeCompRadioButtonWap() {
		}

		private static class RadioButtonHolder {
			private static CustomRadioButtonWAP FCustomRadioButtonWAP;
			private static RadioButtonWAP FRadioButtonWAP;
		}
	}


	/// <summary>
	///  CompCheckBoxWAP
	/// </summary>
	public sealed class CompCheckBoxWAP {
		/// <summary>
		///  InitializeCompCheckBoxWap
		/// </summary>
		public static void InitializeCompCheckBoxWap() {
		}

		private static class CheckBoxHolder {
			private static CustomCheckBoxWAP FCustomCheckBoxWAP;
			/// <summary>
			/// Reachable only from this holder; CompCheckBoxWAP has no static constructor, so no
			/// dependency is forced before these fields exist.
			/// </summary>
			private static CheckBoxWAP FCheckBoxWAP;
		}
	}


	/// <summary>
	///  WAPControls
	/// </summary>
	public sealed class WAPControls {
		/// <summary>
		///  InitializeWapControls
		/// </summary>
		public static void InitializeWapControls() {
		}

		private static class LinkHolder {
			private static LinkBaseWAP FLinkBaseWAP;
			private static HyperLinkWAP FHyperLinkWAP;
			private static LinkWAP FLinkWAP;
			private static CustomURLWAP FCustomURLWAP;
			private static URLWAP FURLWAP;
		}
	}


	/// <summary>
	///  CompListBoxWAP
	/// </summary>
	public sealed class CompListBoxWAP {
		/// <summary>
		///  InitializeCompListBoxWap
		/// </summary>
		public static void InitializeCompListBoxWap() {
		}

		private static class ListBoxHolder {
			private static TSelectControlType FTSelectControlType;
			private static CustomListComboWAP FCustomListComboWAP;
			private static CustomComboBoxWAP FCustomComboBoxWAP;
			private static CustomListBoxWAP FCustomListBoxWAP;
			private static ComboBoxWAP FComboBoxWAP;
			private static ListBoxWAP FListBoxWAP;
		}
	}


	/// <summary>
	///  CompLabelWAP
	/// </summary>
	public sealed class CompLabelWAP {
		/// <summary>
		///  InitializeCompLabelWap
		/// </summary>
		public static void InitializeCompLabelWap() {
		}

		private static class LabelHolder {
			private static CustomLabelWAP FCustomLabelWAP;
			private static TextLabelWAP FTextLabelWAP;
		}
	}


	/// <summary>
	///  GridsWAP
	/// </summary>
	public sealed class GridsWAP {
		/// <summary>
		///  InitializeGridsWap
		/// </summary>
		public static void InitializeGridsWap() {
		}

		private static class GridHolder {
			private static GridCellWAP FGridCellWAP;
			private static GridCellsWAP FGridCellsWAP;
			private static TIWOnRenderCellWAP FTIWOnRenderCellWAP;
			private static CustomGridWAP FCustomGridWAP;
			private static GridWAP FGridWAP;
		}
	}


	/// <summary>
	///  ControlWAP
	/// </summary>
	public sealed class ControlWAP {
		/// <summary>
		///  InitializeControlWap
		/// </summary>
		public static void InitializeControlWap() {
		}

		/// <summary>
		///  CustomControlWAP
		/// </summary>
		private static class ControlHolder {
			/// <summary>
			/// ExtCtrlsWAP forces ControlWAP, but that does not reach this holder, because nested
			/// types are initialized on their own.
			/// </summary>
			private static CustomControlWAP FCustomControlWAP;
		}
	}
}
