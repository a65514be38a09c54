/*
 * Exposes CustomURL32 as a designer-ready control by republishing its URL and Text properties as
 * browsable, while keeping all rendering and state in the base class. Its nested factory chains to
 * the CustomURL32 factory so the framework's class references follow the inheritance.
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
	[ToolboxBitmap(typeof(Torrerix.Intraweb.URL32), "URL32.bmp")]
	[TUnitName("Torrerix.Intraweb.HTMLControls32")]
	public class URL32 : CustomURL32 {
		[System.ComponentModel.Browsable(true)]
		public new string URL {
			get {
				string result = default(string);
				result = base.URL;
				return result;
			}
			set {
				base.URL = value;
			}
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
		
		static URL32() {
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.HTMLControls32).TypeHandle);
		}
		#endregion
		
		#region Declarations
		
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class URL32Factory : CustomURL32.CustomURL32Factory {
			/// <summary>
			/// Shared factory instance that registers URL32 with the framework.
			/// </summary>
			public static URL32Factory Instance168 = new URL32Factory();
			
			#region Constructors & Destructors
			
			public URL32Factory() {
				FInstanceTypeHandle = typeof(URL32).TypeHandle;
				// Parented to CustomURL32Factory.Instance67, mirroring URL32 deriving from
				// CustomURL32.
				FClassParent = CustomURL32.CustomURL32Factory.Instance67;
			}
			
			static URL32Factory() {
				RuntimeHelpers.RunClassConstructor(typeof(URL32).TypeHandle);
			}
			#endregion
			
			#region Methods
			
			public override object CreateInstance() {
				object result = default(object);
				result = new URL32();
				return result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner) {
				object result = default(object);
				result = new URL32(AOwner);
				return result;
			}
			#endregion
		}
		#endregion
		
		#region Constructors & Destructors
		
		public URL32() {
		}
		
		public URL32(TPlatformComponent AOwner) : base(AOwner) {
		}
		#endregion
	}
}
