/*
 * Defines unit classes for XHTML MP form layout, WAP interfaces, container layouts, the
 * 32-suffixed template and control types, and HTML controls. Each one pairs an empty public
 * initializer with a private holder of static fields. Seven of them have static constructors that
 * run a list of other types' static constructors through RuntimeHelpers.RunClassConstructor and
 * then call their own initializer. WapInterfaces adds four lookup methods. Each one passes an
 * interface's type handle to BaseInterfaces.GetIWInterface, casts what comes back, and returns
 * null when the input is null or nothing compatible is found.
 */
using System;
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb.Units {
	/// <summary>
	///  XHTMLMPFormLayoutUnit
	/// </summary>
	public sealed class XHTMLMPFormLayoutUnit {
		/// <summary>
		/// Runs 19 types in list order, then the empty initializer.
		/// </summary>
		static XHTMLMPFormLayoutUnit() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WapContainerLayoutUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseRenderContext).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Streams).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseWAPInterfaces).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SWSystem).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Utils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WapTagUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WAPRenderContext).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseInterfaces).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MarkupLanguageTagUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseFormUnit).TypeHandle);
			// All six types that WapInterfaces' own constructor forces appear earlier in this
			// list. When that constructor runs from here, each of its calls finds its type already
			// initialized and returns without doing anything.
			RuntimeHelpers.RunClassConstructor(typeof(WapInterfaces).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(InGlobal).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Application).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseContainerLayoutUnit).TypeHandle);
			// Reached only after the 19 calls above; an outside call to it first triggers this
			// constructor.
			InitializeXhtmlmpFormLayoutUnit();
		}

		/// <summary>
		///  InitializeXhtmlmpFormLayoutUnit
		/// </summary>
		public static void InitializeXhtmlmpFormLayoutUnit() {
		}

		/// <summary>
		///  XHTMLMPFormLayout
		/// </summary>
		private static class XhtmlFormLayoutHolder {
			private static XHTMLMPFormLayout FXHTMLMPFormLayout;
		}
	}


	/// <summary>
	///  WapInterfaces
	/// </summary>
	public sealed class WapInterfaces {
		/// <summary>
		/// If WapInterfaces is used directly rather than through XHTMLMPFormLayoutUnit, these six
		/// calls are the ones that actually initialize those types.
		/// </summary>
		static WapInterfaces() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseRenderContext).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WAPRenderContext).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WapContainerLayoutUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseInterfaces).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseWAPInterfaces).TypeHandle);
			// Empty body, so this call only marks the end of the constructor.
			InitializeWapInterfaces();
		}

		/// <summary>
		///  WAPControlInterface
		/// </summary>
		public static IIWBaseWAPControl WAPControlInterface(object AObject) {
			// Starts as null, so a null argument returns null without the lookup ever being
			// called.
			IIWBaseWAPControl result = null;
			if (!((AObject == null))) {
				object obj;
				// The lookup gets the interface's type handle and reports what it finds through
				// obj; as an out argument, obj counts as assigned after the call.
				BaseInterfaces.GetIWInterface(AObject, typeof(IIWBaseWAPControl).TypeHandle, out obj);
				// The as cast gives null when obj is null or does not implement IIWBaseWAPControl.
				// Callers therefore get a usable reference or null, not a cast exception.
				result = obj as IIWBaseWAPControl;
			}

			// Null means the argument was null or the lookup found nothing of this interface type.
			return result;
		}

		/// <summary>
		///  WAPContainerInterface
		/// </summary>
		public static IIWWapContainer WAPContainerInterface(object AObject) {
			// Same steps as WAPControlInterface, but the lookup is asked for IIWWapContainer.
			IIWWapContainer result = null;
			if (!((AObject == null))) {
				object obj;
				BaseInterfaces.GetIWInterface(AObject, typeof(IIWWapContainer).TypeHandle, out obj);
				// A non-null obj that is not an IIWWapContainer also ends as null here.
				result = obj as IIWWapContainer;
			}

			return result;
		}

		/// <summary>
		///  WAPFormInterface
		/// </summary>
		public static IIWWapForm WAPFormInterface(object AObject) {
			// Same null guard; only a non-null object reaches the lookup.
			IIWWapForm result = null;
			if (!((AObject == null))) {
				object obj;
				BaseInterfaces.GetIWInterface(AObject, typeof(IIWWapForm).TypeHandle, out obj);
				// Casts to IIWWapForm, so a result of some other type is turned into null.
				result = obj as IIWWapForm;
			}

			return result;
		}

		/// <summary>
		///  XHTMLMPComponentInterface
		/// </summary>
		public static IIWXHTMLMPComponent XHTMLMPComponentInterface(object AObject) {
			// Same shape as the three lookups above, here for IIWXHTMLMPComponent.
			IIWXHTMLMPComponent result = null;
			if (!((AObject == null))) {
				object obj;
				BaseInterfaces.GetIWInterface(AObject, typeof(IIWXHTMLMPComponent).TypeHandle, out obj);
				// The as cast keeps the method from throwing on an incompatible result; callers
				// must still check for null.
				result = obj as IIWXHTMLMPComponent;
			}

			return result;
		}

		/// <summary>
		///  InitializeWapInterfaces
		/// </summary>
		public static void InitializeWapInterfaces() {
		}

		/// <summary>
		/// A separate nested type, so WapInterfaces' static constructor does not initialize these
		/// three interface-typed fields.
		/// </summary>
		private static class WapInterfacesHolder {
			private static IIWWapContainer FIIWWapContainer;
			private static IIWWapForm FIIWWapForm;
			private static IIWXHTMLMPComponent FIIWXHTMLMPComponent;
		}
	}


	/// <summary>
	///  WapContainerLayoutUnit
	/// </summary>
	public sealed class WapContainerLayoutUnit {
		/// <summary>
		///  InitializeWapContainerLayoutUnit
		/// </summary>
		public static void InitializeWapContainerLayoutUnit() {
		}

		/// <summary>
		/// WapContainerLayoutUnit has no static constructor, so the RunClassConstructor calls
		/// naming it in other lists do nothing here and leave these fields uninitialized.
		/// </summary>
		private static class ContainerLayoutHolder {
			private static WapContainerLayout FWapContainerLayout;
			private static WMLContainerLayout FWMLContainerLayout;
			private static XHTMLMPContainerLayout FXHTMLMPContainerLayout;
		}
	}


	/// <summary>
	///  TemplateFiles32ConverterUnit
	/// </summary>
	public sealed partial class TemplateFiles32ConverterUnit {
		/// <summary>
		/// Internal and not readonly, and set before the static constructor body runs.
		/// </summary>
		internal static string TemplateNamespace32 = "Torrerix.Intraweb.TemplateFiles32";
		static TemplateFiles32ConverterUnit() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CommonConverter).TypeHandle);
			// TemplateProcessorHTML32Unit, defined below, has no static constructor, so this call
			// does no setup; System and CommonConverter are initialized before it.
			RuntimeHelpers.RunClassConstructor(typeof(TemplateProcessorHTML32Unit).TypeHandle);
			InitializeTemplateFiles32Converter();
		}

		/// <summary>
		///  InitializeTemplateFiles32Converter
		/// </summary>
		public static void InitializeTemplateFiles32Converter() {
		}

		/// <summary>
		///  TemplateFiles32Converter
		/// </summary>
		private static class Template32ConverterHolder {
			private static TemplateFiles32Converter FTemplateFiles32Converter;
		}
	}


	/// <summary>
	///  TemplateProcessorHTML32Unit
	/// </summary>
	public sealed class TemplateProcessorHTML32Unit {
		/// <summary>
		///  InitializeTemplateProcessorHtml32Unit
		/// </summary>
		public static void InitializeTemplateProcessorHtml32Unit() {
		}

		private static class TemplateProcessor32Holder {
			private static TemplateFiles32 FTemplateFiles32;
			private static TemplateProcessorHTML32 FTemplateProcessorHTML32;
		}
	}


	/// <summary>
	///  Region32Unit
	/// </summary>
	public sealed class Region32Unit {
		/// <summary>
		///  InitializeRegion32Unit
		/// </summary>
		public static void InitializeRegion32Unit() {
		}

		private static class Region32Holder {
			private static CustomRegion32 FCustomRegion32;
			private static UserControl32 FUserControl32;
			private static Region32 FRegion32;
		}
	}


	/// <summary>
	///  HTMLControls32
	/// </summary>
	public sealed class HTMLControls32 {
		/// <summary>
		///  InitializeHtmlControls32
		/// </summary>
		public static void InitializeHtmlControls32() {
		}

		private static class HtmlControls32Holder {
			private static HRule23Align FHRule23Align;
			private static HRule32 FHRule32;
			private static List32 FList32;
			private static LinkBase32 FLinkBase32;
			private static HyperLink32 FHyperLink32;
			private static CustomURL32 FCustomURL32;
			private static URL32 FURL32;
		}
	}


	/// <summary>
	///  URLTargetConverterUnit
	/// </summary>
	public sealed class URLTargetConverterUnit {
		/// <summary>
		/// Set once, while the type is being initialized: a literal and a number go to a library
		/// call, and String.Intern returns the pooled instance of the result, so equal strings
		/// share one reference. Unlike TemplateNamespace32, the value is not written out in the
		/// source.
		/// </summary>
		internal static string UrlTargetNamespace = String.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("㘋㴻䐳䬻刣够忦曾渠産簞茊訝鄈頂黋ꗢ곫돡뫝쇑죺쿶훹\uDDF4\uE4EE\uEBE8\uF2EC捻È߂ູᖾ\u1CC8⏖⫈㇃㣏", 644953546));
		/// <summary>
		/// The field initializer above runs before this body, so the namespace string is already
		/// set when the three dependencies are forced.
		/// </summary>
		static URLTargetConverterUnit() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CommonConverter).TypeHandle);
			// HTMLControls, defined below, has no static constructor, so this call does no setup.
			RuntimeHelpers.RunClassConstructor(typeof(HTMLControls).TypeHandle);
			InitializeUrlTargetConverterUnit();
		}

		/// <summary>
		///  InitializeUrlTargetConverterUnit
		/// </summary>
		public static void InitializeUrlTargetConverterUnit() {
		}

		/// <summary>
		///  URLTargetConverter
		/// </summary>
		private static class UrlTargetConverterHolder {
			private static URLTargetConverter FURLTargetConverter;
		}
	}


	/// <summary>
	///  HTMLControls
	/// </summary>
	public sealed class HTMLControls {
		/// <summary>
		///  InitializeHtmlControls
		/// </summary>
		public static void InitializeHtmlControls() {
		}

		/// <summary>
		/// Eleven fields in a nested type with no static constructor; URLTargetConverterUnit
		/// forcing HTMLControls leaves this holder uninitialized.
		/// </summary>
		private static class HtmlControlsHolder {
			private static HRule FHRule;
			private static List FList;
			private static LinkBase FLinkBase;
			private static URLTarget FURLTarget;
			private static Link FLink;
			private static CustomURL FCustomURL;
			private static URL FURL;
			private static AppletAlignment FAppletAlignment;
			private static Applet FApplet;
			private static URLWindowScrolling FURLWindowScrolling;
			private static URLWindow FURLWindow;
		}
	}


	/// <summary>
	///  Grids32
	/// </summary>
	public sealed class Grids32 {
		/// <summary>
		/// Runs 23 types in list order, starting with System, Classes and Graphics, before the
		/// empty InitializeGrids32. Entries that another unit already initialized return at once.
		/// </summary>
		static Grids32() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(GridCommon).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Control32Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Font).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(TypesUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(HTMLTagUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RenderContext).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseInterfaces).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLControlUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Form32Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ResourceStrings).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(HTML32Interfaces).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SWSystem).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SWStrings).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MarkupLanguageTagUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseRenderContext).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLInterfaces).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NETBaseControlUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseControlUnit).TypeHandle);
			// Called only once every type above has been initialized.
			InitializeGrids32();
		}

		/// <summary>
		///  InitializeGrids32
		/// </summary>
		public static void InitializeGrids32() {
		}

		private static class Grids32Holder {
			private static GridCell32 FGridCell32;
			private static GridCells32 FGridCells32;
			private static TIWOnRenderCell32 FTIWOnRenderCell32;
			private static CustomGrid32 FCustomGrid32;
			private static Grid32 FGrid32;
		}
	}


	/// <summary>
	///  ExtCtrls32
	/// </summary>
	public sealed class ExtCtrls32 {
		/// <summary>
		/// Runs 22 types before its initializer. Much of the list is shared with Grids32. For
		/// example, if ExtCtrls32 is touched first, NetComponent and SWSystem are initialized from
		/// this list, and the matching calls in Grids32 later return without doing anything.
		/// </summary>
		static ExtCtrls32() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NetClasses).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseControlUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Control32Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(TypesUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(FileReferenceUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(HTMLTagUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Global).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RenderContext).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(JpegOptionsUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseInterfaces).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLControlUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Font).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NETFileParser).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NETBaseControlUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ServerControllerBaseUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SWSystem).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MarkupLanguageTagUnit).TypeHandle);
			InitializeExtCtrls32();
		}

		/// <summary>
		///  InitializeExtCtrls32
		/// </summary>
		public static void InitializeExtCtrls32() {
		}

		private static class ExtCtrls32Holder {
			private static CustomRadioGroup32 FCustomRadioGroup32;
			private static RadioGroup32 FRadioGroup32;
			private static CustomImage32 FCustomImage32;
			private static DynamicImage32 FDynamicImage32;
			private static WebImage32 FWebImage32;
			private static ImageFile32 FImageFile32;
		}
	}


	/// <summary>
	///  CompRadioButton32
	/// </summary>
	public sealed class CompRadioButton32 {
		/// <summary>
		/// Runs 22 types, including the form-related AppFormUnit, BaseFormUnit and FormUnit that
		/// the other control lists here do not name. Order is again the list order for any type not
		/// yet initialized.
		/// </summary>
		static CompRadioButton32() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NetClasses).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(HTMLTagUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Control32Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(TypesUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RenderContext).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseInterfaces).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLControlUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Font).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NETFileParser).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AppFormUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Server).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SWSystem).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseFormUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(FormUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NETBaseControlUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MarkupLanguageTagUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseControlUnit).TypeHandle);
			// Empty initializer, reached only after the 22 types above.
			InitializeCompRadioButton32();
		}

		/// <summary>
		///  InitializeCompRadioButton32
		/// </summary>
		public static void InitializeCompRadioButton32() {
		}

		private static class CompRadioButton32Holder {
			private static CustomRadioButton32 FCustomRadioButton32;
			private static RadioButton32 FRadioButton32;
		}
	}


	/// <summary>
	///  CompRadioButton
	/// </summary>
	public sealed class CompRadioButton {
		/// <summary>
		///  InitializeCompRadioButton
		/// </summary>
		public static void InitializeCompRadioButton() {
		}

		/// <summary>
		/// CompRadioButton has no static constructor, so nothing is forced before these two fields
		/// exist.
		/// </summary>
		private static class CompRadioButtonHolder {
			private static CustomRadioButton FCustomRadioButton;
			private static RadioButton FRadioButton;
		}
	}


	/// <summary>
	///  CompMPEG
	/// </summary>
	public sealed class CompMPEG {
		/// <summary>
		///  InitializeCompMpeg
		/// </summary>
		public static void InitializeCompMpeg() {
		}

		/// <summary>
		///  MPEG
		/// </summary>
		private static class CompMpegHolder {
			/// <summary>
			/// Only code inside this nested class can reach the field; CompMPEG's empty initializer
			/// does not touch it.
			/// </summary>
			private static MPEG FMPEG;
		}
	}


	/// <summary>
	///  CompQuickTime
	/// </summary>
	public sealed class CompQuickTime {
		/// <summary>
		///  InitializeCompQuickTime
		/// </summary>
		public static void InitializeCompQuickTime() {
		}

		/// <summary>
		/// Two fields in a nested type that is initialized apart from CompQuickTime.
		/// </summary>
		private static class CompQuickTimeHolder {
			private static CustomQuickTime FCustomQuickTime;
			private static QuickTime FQuickTime;
		}
	}


	/// <summary>
	///  CompProgressBar
	/// </summary>
	public sealed class CompProgressBar {
		/// <summary>
		///  InitializeCompProgressBar
		/// </summary>
		public static void InitializeCompProgressBar() {
		}

		/// <summary>
		///  ProgressBar
		/// </summary>
		private static class CompProgressBarHolder {
			/// <summary>
			/// Like the other holders, this nested type is initialized on its own and has no static
			/// constructor, so nothing runs before this field is used.
			/// </summary>
			private static ProgressBar FProgressBar;
		}
	}
}
