/*
 * Unit classes that hold unit-wide static values and run startup work in a set order when the
 * runtime first initializes each type. Classes with a static constructor may first pass their own
 * module to ESysPackageModule, then set an interned name string, then force the static
 * constructors of the units they depend on through RuntimeHelpers.RunClassConstructor, and last
 * call their own empty initialize hook. Because the runtime runs a type's static constructor at
 * most once, a unit reached from several dependents still initializes only once. AppFormUnit adds
 * a registration call that hands the form's metadata instance to Global.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Reflection;
using System.Resources;
using System.Security.Cryptography;
using Microsoft.Win32;
using Elrevia.Delphi;
using Torrerix.Intraweb.DB;
using Torrerix.Intraweb;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	
	/// <summary>
	/// Static holder for two inch-based constants that CompLabel's constructor makes sure are set
	/// before the label unit finishes initializing.
	/// </summary>
	public sealed class Font
	{
        /// <summary>
        /// Set to 96 in the static constructor; being a public mutable field, any code can change
        /// it after type initialization.
        /// </summary>
        public static int gcPixelsPerInch;
        
        /// <summary>
        /// Set to 72 in the static constructor; with 96 pixels per inch the ratio is 96/72 = 4/3,
        /// so 12 of these units match 16 pixels.
        /// </summary>
        public static int gcPointsPerInch;
        
        // Initialization
        static Font()
        {
            // Assigned here rather than in the field declarations, so the values exist only once
            // the static constructor has run, which RunClassConstructor(typeof(Font)) triggers
            // from CompLabel.
            gcPixelsPerInch = 96;
            gcPointsPerInch = 72;
        }
        
		/// <summary>
		/// These attributes hide the hook from editor completion and make the debugger step over
		/// it; the body is empty, so calling it only has the side effect of triggering this type's
		/// initialization.
		/// </summary>
		[DebuggerNonUserCode(), DebuggerStepThrough(), EditorBrowsable(EditorBrowsableState.Never)]
		public static void Initialize() { }
		
		/// <summary>
		/// Private nested class whose fields are typed with the font-related types of this unit;
		/// nothing in this type reads or assigns them.
		/// </summary>
		private sealed class FontRefs
		{
			private FontStyle fontStyle;
			private FontStyles fontStyles;
			private WebFont webFont;
        } // FontRefs
	} // Font
	
	/// <summary>
	/// Unit with no static state; its only public member is an empty initialize hook.
	/// </summary>
	public sealed class BaseHTMLComponentUnit
	{
		[DebuggerNonUserCode(), DebuggerStepThrough(), EditorBrowsable(EditorBrowsableState.Never)]
		public static void Initialize() { }
		
		private sealed class ComponentRefs
		{
			private BaseHTMLComponentImplementation implementation;
			private BaseHTMLComponent component;
			private BaseHTMLComponentImplementation implementationAlt;
        } // ComponentRefs
	} // BaseHTMLComponentUnit
	
	/// <summary>
	/// Groups the border style, width, options and frame tag types under one unit through its
	/// nested field declarations.
	/// </summary>
	public sealed class ContainerBorderOptionsUnit
	{
		[DebuggerNonUserCode(), DebuggerStepThrough(), EditorBrowsable(EditorBrowsableState.Never)]
		public static void Initialize() { }
		
		private sealed class BorderRefs
		{
			private ContainerBorderStyle borderStyle;
			private ContainerBorderWidth borderWidth;
			private BorderOptions borderOptions;
			private ContainerBorderOptions containerBorderOptions;
			private FrameHTMLTag frameTag;
        } // BorderRefs
	} // ContainerBorderOptionsUnit
	
	/// <summary>
	/// Initializes a converter name and, before its own hook runs, the units the converter relies
	/// on.
	/// </summary>
	public sealed class ScriptEventsItemConverterUnit
	{
        /// <summary>
        /// Holds the interned result of DecryptString, assigned once in the static constructor and
        /// readable across the assembly.
        /// </summary>
        internal static string ConverterName;
        
        // Initialization
        static ScriptEventsItemConverterUnit()
        {
            // Runs before any other step, passing the module that contains this type.
            Elrevia.Delphi.Units.System.ESysPackageModule(typeof(Torrerix.Intraweb.Units.ScriptEventsItemConverterUnit).Module);
            // string.Intern returns the pooled instance, so any other interned string with the
            // same text is the same reference as this field.
            ConverterName = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 807757305));
            // Each call runs that type's static constructor if it has not already run; a type
            // already initialized is skipped, so the order below only decides which units start
            // first.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommonConverter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ScriptEventsUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ColorUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetClasses).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            // Called last, after every dependency unit has been initialized.
            InitializeEvents();
        }
        
		[DebuggerNonUserCode(), DebuggerStepThrough(), EditorBrowsable(EditorBrowsableState.Never)]
		public static void InitializeEvents() { }
		
		private sealed class ConverterRefs
		{
			private ScriptEventsItemConverter converter;
        } // ConverterRefs
	} // ScriptEventsItemConverterUnit
	
	public sealed class ScriptEventsUnit
	{
		[DebuggerNonUserCode(), DebuggerStepThrough(), EditorBrowsable(EditorBrowsableState.Never)]
		public static void InitializeScriptEvents() { }
		
		private sealed class EventRefs
		{
			private ColletionItem collectionItem;
			private OwnedCollection ownedCollection;
			private ScriptEventsItem scriptEventsItem;
			private ScriptEvents scriptEvents;
        } // EventRefs
	} // ScriptEventsUnit
	
	/// <summary>
	/// Unit whose nested fields use the control, click-with-value event and HTML implementation
	/// types.
	/// </summary>
	public sealed class Control
	{
		[DebuggerNonUserCode(), DebuggerStepThrough(), EditorBrowsable(EditorBrowsableState.Never)]
		public static void InitializeControl() { }
		
		private sealed class ControlRefs
		{
			private TIWOnClickWithValue onClickWithValue;
			private HTMLControlImplementation implementation;
			private HTMLControlImplementation implementationAlt;
			private CustomControl customControl;
			private IWControl control;
        } // ControlRefs
	} // Control
	
	public sealed class CompEdit
	{
		[DebuggerNonUserCode(), DebuggerStepThrough(), EditorBrowsable(EditorBrowsableState.Never)]
		public static void InitializeEdit() { }
		
		private sealed class EditRefs
		{
			private CustomEdit customEdit;
			private Edit edit;
			private TReceivedFileEvent receivedFileEvent;
			private FileButtonPosition buttonPosition;
			private CustomFile customFile;
			private FileUpload fileUpload;
        } // EditRefs
	} // CompEdit
	
	/// <summary>
	/// The static constructor initializes the widest set of dependencies here, covering graphics,
	/// controls, tags, render context, font and SysUtils units, before the label hook runs.
	/// </summary>
	public sealed class CompLabel
	{
        
        // Initialization
        static CompLabel()
        {
            // As in the other units, the module registration comes before any dependency is
            // initialized.
            Elrevia.Delphi.Units.System.ESysPackageModule(typeof(Torrerix.Intraweb.Units.CompLabel).Module);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Control).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(HTMLTagUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ColorUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RenderContext).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NETBaseControlUnit).TypeHandle);
            // Forces Font's static constructor, so gcPixelsPerInch and gcPointsPerInch hold 96 and
            // 72 by the time InitializeLabel is called.
            RuntimeHelpers.RunClassConstructor(typeof(Font).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLControlUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MarkupLanguageTagUnit).TypeHandle);
            // Reached only after all fourteen RunClassConstructor calls above have returned.
            InitializeLabel();
        }
        
		[DebuggerNonUserCode(), DebuggerStepThrough(), EditorBrowsable(EditorBrowsableState.Never)]
		public static void InitializeLabel() { }
		
		private sealed class LabelRefs
		{
			private CustomLabel customLabel;
			private TextLabel textLabel;
        } // LabelRefs
	} // CompLabel
	
	/// <summary>
	/// Unit with no static constructor; registration happens only when RegisterFormType is called
	/// explicitly.
	/// </summary>
	public sealed class AppFormUnit
	{
		[DebuggerNonUserCode(), DebuggerStepThrough(), EditorBrowsable(EditorBrowsableState.Never)]
		public static void Finalization() { try { } finally {  } }
		
		[DebuggerNonUserCode(), DebuggerStepThrough(), EditorBrowsable(EditorBrowsableState.Never)]
		public static void RegisterFormType()
		{
			// Hands the Instance9 metadata object of AppForm to Global; calling this more than
			// once passes the same instance each time.
			Global.RegisterIWFormType(AppForm.AppFormMeta.Instance9);
		}
		
		private sealed class FormRefs
		{
			private AppForm appForm;
			private ShowMessage showMessage;
        } // FormRefs
	} // AppFormUnit
	
	public sealed class CompText
	{
		[DebuggerNonUserCode(), DebuggerStepThrough(), EditorBrowsable(EditorBrowsableState.Never)]
		public static void InitializeText() { }
		
		private sealed class TextRefs
		{
			private CustomText customText;
			private TextArea textArea;
        } // TextRefs
	} // CompText
	
	/// <summary>
	/// Sets a background converter name, then makes sure FormUnit is initialized before its own
	/// hook.
	/// </summary>
	public sealed class FormBackgroundConverterUnit
	{
        internal static string BackgroundConverterName;
        
        // Initialization
        static FormBackgroundConverterUnit()
        {
            Elrevia.Delphi.Units.System.ESysPackageModule(typeof(Torrerix.Intraweb.Units.FormBackgroundConverterUnit).Module);
            // Same pattern as ConverterName: the decrypted text is interned and stored once during
            // type initialization.
            BackgroundConverterName = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 970195884));
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommonConverter).TypeHandle);
            // Initialized after CommonConverter, so both are ready when InitializeBackground runs.
            RuntimeHelpers.RunClassConstructor(typeof(FormUnit).TypeHandle);
            InitializeBackground();
        }
        
		[DebuggerNonUserCode(), DebuggerStepThrough(), EditorBrowsable(EditorBrowsableState.Never)]
		public static void InitializeBackground() { }
		
		private sealed class BackgroundRefs
		{
			private FormBackgroundConverter converter;
        } // BackgroundRefs
	} // FormBackgroundConverterUnit
	
	public sealed class FormUnit
	{
		[DebuggerNonUserCode(), DebuggerStepThrough(), EditorBrowsable(EditorBrowsableState.Never)]
		public static void InitializeForm() { }
		
		private sealed class FormMemberRefs
		{
			private Background background;
			private Background backgroundAlt;
			private Form form;
        } // FormMemberRefs
	} // FormUnit
	
	public sealed partial class TemplateFilesConverterUnit
	{
        /// <summary>
        /// Unlike the other name fields, this one is set from a literal rather than a DecryptString
        /// call.
        /// </summary>
        internal static string TemplateFilesName;
        
        // Initialization
        static TemplateFilesConverterUnit()
        {
            Elrevia.Delphi.Units.System.ESysPackageModule(typeof(Torrerix.Intraweb.Units.TemplateFilesConverterUnit).Module);
            // The literal is already interned by the runtime, so no string.Intern call is needed.
            TemplateFilesName = "Torrerix.Intraweb.TemplateFiles";
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommonConverter).TypeHandle);
            // Brings up the template processor unit, whose nested fields use TemplateFiles and
            // TemplateProcessorHTML, before InitializeTemplates runs.
            RuntimeHelpers.RunClassConstructor(typeof(TemplateProcessorHTMLUnit).TypeHandle);
            InitializeTemplates();
        }
        
		[DebuggerNonUserCode(), DebuggerStepThrough(), EditorBrowsable(EditorBrowsableState.Never)]
		public static void InitializeTemplates() { }
		
		private sealed class TemplateConverterRefs
		{
			private TemplateFilesConverter converter;
        } // TemplateConverterRefs
	} // TemplateFilesConverterUnit
	
	/// <summary>
	/// Has no static constructor, so RunClassConstructor on it from TemplateFilesConverterUnit only
	/// completes the type's default initialization.
	/// </summary>
	public sealed class TemplateProcessorHTMLUnit
	{
		[DebuggerNonUserCode(), DebuggerStepThrough(), EditorBrowsable(EditorBrowsableState.Never)]
		public static void InitializeProcessor() { }
		
		private sealed class ProcessorRefs
		{
			private TemplateFiles templateFiles;
			private TemplateProcessorHTML processor;
        } // ProcessorRefs
	} // TemplateProcessorHTMLUnit
}
