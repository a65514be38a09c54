/*
 * Renders a link control that points at a configurable address, with an option to route the link
 * through the running application's termination handler. RenderHTML builds either an anchor tag
 * when the control is enabled or a plain DIV holding only the caption when it is disabled. If any
 * step throws, the partly built tag is freed before the exception is rethrown. The nested factory
 * creates instances for the framework's class-reference system, and the static constructor makes
 * the HTMLControls32 unit initialise before the type is used.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb {
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Torrerix.Intraweb;
	
	[TUnitName("Torrerix.Intraweb.HTMLControls32")]
	public class CustomURL32 : LinkBase32 {
		/// <summary>
		/// When true, RenderHTML wraps the address in a "?TerminateApp=" request instead of linking
		/// to it directly.
		/// </summary>
		protected internal bool FTerminateApp;
		
		protected internal string FURL;
		
		[System.ComponentModel.DefaultValue("")]
		protected internal string URL {
			get {
				string result = default(string);
				result = FURL;
				return result;
			}
			set {
				FURL = value;
			}
		}
		
		protected internal override void InitControl() {
			base.InitControl();
			// Starts empty, matching the DefaultValue attribute on URL.
			FURL = "";
		}
		
		public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext) {
			HTMLTag result = default(HTMLTag);
			// Holder used only so FreeAndNil can clear result through a ref object parameter.
			System.Object __Temp0 = default(System.Object);
			if (Enabled) {
				string url;
				result = new HTMLTag("A", null, default(BindingMode));
				try {
					if (TerminateApp) {
						// Works on a copy so stripping the scheme never changes FURL itself.
						url = FURL;
						if (Elrevia.Vcl.Units.SysUtils.WideCompareText(Elrevia.Delphi.Units.System.copy(url, 1, 7), "http://") == 0) {
							Elrevia.Delphi.Units.System.Delete(ref url, 1, 7);
						} else {
							if (Elrevia.Vcl.Units.SysUtils.WideCompareText(Elrevia.Delphi.Units.System.copy(url, 1, 8), "https://") == 0) {
								Elrevia.Delphi.Units.System.Delete(ref url, 1, 8);
								url = "s" + url;
							}
						}
						// The AppID ties the request to the current session, and the address goes
						// in after "&URL=" with no further encoding.
						result.AddStringParam("HREF", "?TerminateApp=" + AContext.WebApplication.AppID + "&URL=" + url);
					} else {
						result.AddStringParam("HREF", FURL);
					}
					// With raw text the caption is passed through unchanged; otherwise TextToHTML
					// converts it first.
					if (FRawText) {
						result.Contents.AddTagAsObject(WebFont.FontToStringTag32(Caption), false);
					} else {
						result.Contents.AddTagAsObject(WebFont.FontToStringTag32(BaseHTMLControl.TextToHTML(Elrevia.Delphi.Units.System.GetClassReference(this) as CustomURL32.CustomURL32Factory, Caption, true, false)), false);
					}
				}
				catch (System.Exception __Ex) {
					// Code can throw objects that are not Exceptions; unwrapping
					// RuntimeWrappedException records the thrown object itself.
					System.Object E = (__Ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)__Ex).WrappedException : __Ex;
					Elrevia.Delphi.Units.System.LastException = E;
					{
						__Temp0 = result;
						// Freeing the half-built tag means the caller never receives a partial
						// result; throw then rethrows the original exception.
						Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __Temp0);
						result = (HTMLTag) __Temp0;
					}
					throw;
				}
			} else {
				// A disabled control renders its caption as plain DIV text with no HREF, so it
				// cannot be followed.
				result = new HTMLTag("DIV", null, default(BindingMode));
				try {
					if (FRawText) {
						result.Contents.AddText(Caption, false);
					} else {
						result.Contents.AddText(BaseHTMLControl.TextToHTML(Elrevia.Delphi.Units.System.GetClassReference(this) as CustomURL32.CustomURL32Factory, Caption, true, false), false);
					}
				}
				catch (System.Exception __Ex) {
					System.Object E = (__Ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)__Ex).WrappedException : __Ex;
					Elrevia.Delphi.Units.System.LastException = E;
					{
						__Temp0 = result;
						Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __Temp0);
						result = (HTMLTag) __Temp0;
					}
					throw;
				}
			}
			return result;
		}
		
		[System.ComponentModel.Browsable(true)]
		public bool TerminateApp {
			get {
				bool result = false;
				result = FTerminateApp;
				return result;
			}
			set {
				FTerminateApp = value;
			}
		}
		
		#region Initialization & Finalization
		
		static CustomURL32() {
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.HTMLControls32).TypeHandle);
		}
		#endregion
		
		#region Declarations
		
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class CustomURL32Factory : LinkBase32.LinkBaseFactory {
			/// <summary>
			/// Shared factory instance; URL32Factory uses it as its class parent.
			/// </summary>
			public static CustomURL32Factory Instance67 = new CustomURL32Factory();
			
			#region Constructors & Destructors
			
			public CustomURL32Factory() {
				FInstanceTypeHandle = typeof(CustomURL32).TypeHandle;
				// Links this factory to its parent class reference so the class chain matches
				// CustomURL32 deriving from LinkBase32.
				FClassParent = LinkBase32.LinkBaseFactory.Instance66;
			}
			
			static CustomURL32Factory() {
				// Makes sure CustomURL32's static constructor, and through it the unit
				// initialisation, has run before the factory is used.
				RuntimeHelpers.RunClassConstructor(typeof(CustomURL32).TypeHandle);
			}
			#endregion
			
			#region Methods
			
			public override object CreateInstance() {
				object result = default(object);
				result = new CustomURL32();
				return result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner) {
				object result = default(object);
				result = new CustomURL32(AOwner);
				return result;
			}
			#endregion
		}
		#endregion
		
		#region Constructors & Destructors
		
		public CustomURL32() {
		}
		
		public CustomURL32(TPlatformComponent AOwner) : base(AOwner) {
		}
		#endregion
	}
}
