/*
 * Renders a link that posts back to the application so a server-side OnClick handler runs. When
 * enabled, RenderHTML builds an anchor whose HREF encodes the form action, the control's HTML
 * name, the active form's name and class, and, for URL-path session tracking, the track ID and
 * application ID. When disabled it renders through a temporary TextLabel32, so only the caption
 * appears. On postback the framework calls Submit, which stores the submitted value and then fires
 * the click, so handlers can read it back through GetSubmitParam. The OnClick event and its
 * accessors forward to the base class under a lock.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb {
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Torrerix.Intraweb;
	
	[ToolboxItem(true)]
	[TUnitName("Torrerix.Intraweb.HTMLControls32")]
	[ToolboxBitmap(typeof(Torrerix.Intraweb.HyperLink32), "HyperLink32.bmp")]
	public partial class HyperLink32 : LinkBase32, IIWSubmitControl {
		/// <summary>
		/// Holds the last value passed to Submit; it stays unchanged until the next postback.
		/// </summary>
		protected internal string FSubmitParam;
		
		protected internal override void Submit([System.Runtime.InteropServices.In()] string AValue) {
			// Must be stored before DoClick so that a click handler calling GetSubmitParam sees
			// this postback's value.
			FSubmitParam = AValue;
			DoClick();
		}
		
		public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext) {
			HTMLTag result = default(HTMLTag);
			System.Object __Temp0 = default(System.Object);
			if (Enabled) {
				result = new HTMLTag("A", null, default(BindingMode));
				try {
					BaseForm form;
					// The anchor is built from the form that is active when rendering, so the link
					// posts back to that form.
					form = AContext.WebApplication.ActiveForm as BaseForm;
					string formAction;
					formAction = form.FormAction;
					SessionTrackingMethod trackingMethod;
					trackingMethod = Torrerix.Intraweb.Units.Global.GServerController.SessionTrackingMethod;
					// The range check covers the tracking methods from stURLPath up to, but not
					// including, stCookie; only these carry session identity in the URL, so they
					// need the track ID and AppID in the link.
					if (trackingMethod >= SessionTrackingMethod.stURLPath && trackingMethod < SessionTrackingMethod.stCookie) {
						long ltt;
						// The track ID is cast to a 64-bit integer and turned into decimal text
						// for the path segment.
						ltt = unchecked((long)(AContext.WebApplication.TrackID));
						string stt;
						stt = Convert.ToString(ltt);
						// Segments in order are the form action with a path delimiter ensured, the
						// control's HTML name, the form's name, the form's class name, the track
						// ID, and finally "?-" followed by the AppID.
						result.AddStringParam("HREF", Torrerix.Intraweb.Units.Utils.IncludeURLPathDelimiter(formAction) + @"/" + HTMLName + @"/" + form.Name + @"/" + Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetClassReference(form) as BaseForm.BaseFormClassInfo) + @"/" + stt + @"?-" + AContext.WebApplication.AppID);
					} else {
						// Other tracking methods carry the session some other way, so the link
						// holds only the action, control, form name and class segments.
						result.AddStringParam("HREF", formAction + @"/" + HTMLName + @"/" + form.Name + @"/" + Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetClassReference(form) as BaseForm.BaseFormClassInfo));
					}
					if (FRawText) {
						result.Contents.AddTagAsObject(WebFont.FontToStringTag32(Caption), false);
					} else {
						result.Contents.AddTagAsObject(WebFont.FontToStringTag32(BaseHTMLControl.TextToHTML(Elrevia.Delphi.Units.System.GetClassReference(this) as HyperLink32.HyperLink32Factory, Caption, true, false)), false);
					}
				}
				catch (System.Exception __Ex) {
					System.Object E = (__Ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)__Ex).WrappedException : __Ex;
					Elrevia.Delphi.Units.System.LastException = E;
					{
						__Temp0 = result;
						// Frees the partly built anchor so no partial tag escapes; the original
						// exception is then rethrown.
						Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __Temp0);
						result = (HTMLTag) __Temp0;
					}
					throw;
				}
			} else {
				TextLabel32 label;
				// A disabled link is shown as a plain label, copying the name, caption, raw-text
				// flag and size so the output lines up with the enabled version.
				label = new TextLabel32();
				try {
					label.Name = HTMLName;
					label.Caption = Caption;
					label.RawText = FRawText;
					label.Width = Width;
					label.Height = Height;
					// Forced visible so the label always renders its text, because visibility is
					// not copied from this control.
					label.Visible = true;
					result = label.RenderHTML(AContext);
				}
				finally {
					System.Object __Temp2 = default(System.Object);
					__Temp2 = label;
					// The label is only a rendering helper; it is freed in finally whether
					// rendering succeeds or throws, and the tag it returned is kept.
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __Temp2);
					label = ((TextLabel32) __Temp2);
				}
			}
			return result;
		}
		
		public string GetSubmitParam() {
			string result = default(string);
			result = FSubmitParam;
			return result;
		}
		
		public event System.EventHandler OnClick {
			// The add and remove accessors are synchronized, so handler changes made from several
			// threads are serialized on this instance.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				base.OnClick += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				base.OnClick -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new System.EventHandler get_OnClick() {
			System.EventHandler result = default(System.EventHandler);
			result = base.get_OnClick();
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnClick(System.EventHandler Value) {
			base.set_OnClick(Value);
		}
		
		[System.ComponentModel.Browsable(true)]
		public new string Text {
			get {
				string result = default(string);
				result = base.Text;
				return result;
			}
			set {
				base.Text = value;
			}
		}
		
		#region Initialization & Finalization
		
		static HyperLink32() {
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.HTMLControls32).TypeHandle);
		}
		#endregion
		
		#region Declarations
		
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class HyperLink32Factory : LinkBase32.LinkBaseFactory {
			/// <summary>
			/// Shared factory instance that registers HyperLink32 with the framework's
			/// class-reference system.
			/// </summary>
			public static HyperLink32Factory Instance87 = new HyperLink32Factory();
			
			#region Constructors & Destructors
			
			public HyperLink32Factory() {
				FInstanceTypeHandle = typeof(HyperLink32).TypeHandle;
				// Uses the LinkBase32 factory as its class parent, matching the class inheritance.
				FClassParent = LinkBase32.LinkBaseFactory.Instance66;
			}
			
			static HyperLink32Factory() {
				RuntimeHelpers.RunClassConstructor(typeof(HyperLink32).TypeHandle);
			}
			#endregion
			
			#region Methods
			
			public override object CreateInstance() {
				object result = default(object);
				result = new HyperLink32();
				return result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner) {
				object result = default(object);
				result = new HyperLink32(AOwner);
				return result;
			}
			#endregion
		}
		#endregion
		
		#region Constructors & Destructors
		
		public HyperLink32() {
		}
		
		public HyperLink32(TPlatformComponent AOwner) : base(AOwner) {
		}
		#endregion
		
		protected internal TSubmitProc getSubmitProc() {
			return base.getSubmitProc();
		}
		
		#region Interface implemented by Torrerix.Intraweb.Units.HTMLControls32.HyperLink32
		
		/// <summary>
		/// Explicit interface implementation that lets the framework find the submit procedure
		/// through IIWSubmitControl.
		/// </summary>
		TSubmitProc IIWSubmitControl.getSubmitProc() {
			return this.getSubmitProc();
		}
		#endregion
	}
}
