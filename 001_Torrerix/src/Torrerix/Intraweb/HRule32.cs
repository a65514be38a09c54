/*
 * Renders a horizontal rule as an HR tag whose width, thickness, alignment and shading come from
 * the control's properties. InitControl sets the defaults (width 100, height 3, absolute pixels,
 * centred, no shade), and RenderHTML turns each setting into an attribute. If building the tag
 * throws, the tag is freed and the exception rethrown, so no partial tag escapes. A nested factory
 * lets the framework create instances through its class-reference system.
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
	[ToolboxBitmap(typeof(Torrerix.Intraweb.HRule32), "HRule32.bmp")]
	[TUnitName("Torrerix.Intraweb.HTMLControls32")]
	public class HRule32 : CustomControl32 {
		/// <summary>
		/// When true, Width is read as a percentage of the available width instead of a pixel
		/// count.
		/// </summary>
		protected internal bool FPercents;
		
		protected internal HRule23Align FAlign;
		
		protected internal bool FNoShade;
		
		protected internal override void InitControl() {
			base.InitControl();
			// These defaults give a 100-pixel-wide, 3-pixel-high rule until Percents is turned on,
			// after which the same 100 means the full width.
			Width = 100;
			Height = 3;
			FPercents = false;
			FAlign = HRule23Align.haCenter;
			FNoShade = true;
		}
		
		public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext) {
			HTMLTag result = default(HTMLTag);
			System.Object __Temp0 = default(System.Object);
			try {
				result = new HTMLTag("HR", null, default(BindingMode));
				if (FPercents) {
					int iw;
					iw = Width;
					string sw;
					sw = Convert.ToString(iw);
					// With Percents set and Width 50, this writes WIDTH="50%"; Width is not
					// capped, so values above 100 pass through unchanged.
					result.AddStringParam("WIDTH", sw + "%");
				} else {
					result.AddIntegerParam("WIDTH", Width);
				}
				// Height is reused as the HTML SIZE attribute, which sets the rule's thickness.
				result.AddIntegerParam("SIZE", Height);
				switch (FAlign) {
					case HRule23Align.haLeft:
						result.AddStringParam("align", "left");
						break;
					
					case HRule23Align.haRight:
						result.AddStringParam("align", "right");
						break;
					
					case HRule23Align.haCenter:
						result.AddStringParam("align", "center");
						break;
					
					// Any other alignment value adds no align attribute, leaving the browser's
					// default.
					default:
						break;
				}
				if (FNoShade) {
					// Added as a bare flag with no value, which is how HTML writes noshade.
					result.Add("noshade");
				}
			}
			catch (System.Exception __Ex) {
				System.Object E = (__Ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)__Ex).WrappedException : __Ex;
				Elrevia.Delphi.Units.System.LastException = E;
				{
					__Temp0 = result;
					// Clears the partly built tag so the caller gets nothing half made; the
					// original exception is then rethrown.
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __Temp0);
					result = (HTMLTag) __Temp0;
				}
				throw;
			}
			return result;
		}
		
		[System.ComponentModel.Browsable(true)]
		public HRule23Align Align {
			get {
				HRule23Align result = default(HRule23Align);
				result = FAlign;
				return result;
			}
			set {
				FAlign = value;
			}
		}
		
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Browsable(true)]
		public bool Percents {
			get {
				bool result = false;
				result = FPercents;
				return result;
			}
			set {
				FPercents = value;
			}
		}
		
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.Browsable(true)]
		public bool NoShade {
			get {
				bool result = false;
				result = FNoShade;
				return result;
			}
			set {
				FNoShade = value;
			}
		}
		
		#region Initialization & Finalization
		
		static HRule32() {
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.HTMLControls32).TypeHandle);
		}
		#endregion
		
		#region Declarations
		
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class HRule32Factory : CustomControl32.CustomControl32Factory {
			/// <summary>
			/// Shared factory instance that registers HRule32 with the framework's class-reference
			/// system.
			/// </summary>
			public static HRule32Factory Instance85 = new HRule32Factory();
			
			#region Constructors & Destructors
			
			public HRule32Factory() {
				FInstanceTypeHandle = typeof(HRule32).TypeHandle;
				// Chains this factory to the CustomControl32 prototype, mirroring the class
				// inheritance.
				FClassParent = CustomControl32.CustomControl32Factory.Prototype;
			}
			
			static HRule32Factory() {
				RuntimeHelpers.RunClassConstructor(typeof(HRule32).TypeHandle);
			}
			#endregion
			
			#region Methods
			
			public override object CreateInstance() {
				object result = default(object);
				result = new HRule32();
				return result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner) {
				object result = default(object);
				result = new HRule32(AOwner);
				return result;
			}
			#endregion
		}
		#endregion
		
		#region Constructors & Destructors
		
		public HRule32() {
		}
		
		public HRule32(TPlatformComponent AOwner) : base(AOwner) {
		}
		#endregion
	}
}
