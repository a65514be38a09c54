/*
 * Publishes CustomRectangle32's Alignment, BorderWidth and VAlign in the designer, and each setter
 * and getter only forwards to the base class. The nested Rectangle32Info factory sets its parent
 * to CustomRectangle32.abl.dkf and creates instances with or without an owner. Touching the
 * factory runs Rectangle32's class constructor, which in turn runs CompRectangle32's.
 */
namespace Torrerix.Intraweb
{
	using System;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Torrerix.Intraweb.Units;
	using System.Runtime.InteropServices;
	using System.Drawing;
	using System.ComponentModel;
	
	[TUnitNameAttribute("Torrerix.Intraweb.CompRectangle32")]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(Rectangle32), "Rectangle32.bmp")]
	public class Rectangle32 : CustomRectangle32
	{
		/// <summary>
		/// Text alignment property.
		/// </summary>
		[Browsable(true)]
		public new TAlignment Alignment
		{
			get
			{
				return base.Alignment;
			}
			[param: In]
			set
			{
				base.Alignment = value;
			}
		}
		
		/// <summary>
		/// Width of the border in pixels.
		/// </summary>
		[Browsable(true)]
		public new int BorderWidth
		{
			get
			{
				return base.BorderWidth;
			}
			[param: In]
			set
			{
				// No range check is made here, so any int, zero or negative included, reaches the
				// base property as given.
				base.BorderWidth = value;
			}
		}
		
		/// <summary>
		/// Text valign property.
		/// </summary>
		[Browsable(true)]
		public new GridVAlign VAlign
		{
			get
			{
				return base.VAlign;
			}
			[param: In]
			set
			{
				base.VAlign = value;
			}
		}
		
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class Rectangle32Info : CustomRectangle32.abl
		{
			public static Rectangle32.Rectangle32Info Instance;
			
			public Rectangle32Info()
			{
				this.FInstanceTypeHandle = typeof(Rectangle32).TypeHandle;
				// This reads the static field on the base factory class, so that class is
				// initialized before this constructor finishes.
				this.FClassParent = CustomRectangle32.abl.dkf;
			}
			
			static Rectangle32Info()
			{
				// Instance is assigned before Rectangle32's class constructor is forced, so the
				// field is already set when that chain runs.
				Instance = new Rectangle32.Rectangle32Info();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Rectangle32).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new Rectangle32();
				return result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object result = new Rectangle32(AOwner);
				return result;
			}
		}
		
		
		public Rectangle32()
		{
		}
		
		public Rectangle32(TPlatformComponent AOwner)
			: base(AOwner)
		{
		}
		static Rectangle32()
		{
			// Forcing CompRectangle32's class constructor makes its static setup run before the
			// first Rectangle32 is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CompRectangle32).TypeHandle);
		}
	}
}
