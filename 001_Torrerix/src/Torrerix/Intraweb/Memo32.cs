/*
 * Publishes the inherited WebFont and Lines of CustomMemo32 as designer-visible properties that
 * only forward to the base class. The nested Memo32Info factory registers the type and builds
 * instances with or without an owner. Touching the factory runs Memo32's class constructor, which
 * in turn runs CompMemo32's, so that whole chain is initialized before any instance exists.
 */
namespace Torrerix.Intraweb
{
	using System;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System.Runtime.InteropServices;
	using Torrerix.Intraweb.Units;
	using System.Drawing;
	using System.ComponentModel;
	
	/// <summary>
	/// The TMemo32 class is used to enter multiple lines of text.
	/// </summary>
	[TUnitNameAttribute("Torrerix.Intraweb.CompMemo32")]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(Memo32), "Memo32.bmp")]
	public class Memo32 : CustomMemo32
	{
		/// <summary>
		/// WebFont display property.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		new public WebFont WebFont
		{
			get
			{
				return base.WebFont;
			}
			// Content serialization makes the designer write the font's own members instead of
			// assigning a new WebFont object through this setter.
			set
			{
				base.WebFont = value;
			}
		}
		
		/// <summary>
		/// Text entered by customer is stored in memory in this TDotNetStringList.
		/// </summary>
		[Browsable(true)]
		new public TDotNetStringList Lines
		{
			get
			{
				return base.Lines;
			}
			[param: In]
			set
			{
				base.Lines = value;
			}
		}
		
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class Memo32Info : CustomMemo32.CustomMemoClassInfo
		{
			public static Memo32.Memo32Info Instance101;
			
			public Memo32Info()
			{
				this.FInstanceTypeHandle = typeof(Memo32).TypeHandle;
				// Links this info object to the one held for CustomMemo32, the same way each
				// factory here names its parent's instance.
				this.FClassParent = CustomMemo32.CustomMemoClassInfo.CustomMemoRegistration;
			}
			
			static Memo32Info()
			{
				// Instance101 is assigned before Memo32's class constructor runs, so code started
				// by that constructor already sees the field set.
				Instance101 = new Memo32.Memo32Info();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Memo32).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new Memo32();
				return result;
			}
			
			/// <summary>
			/// The owner is passed unchanged down the constructor chain, and ownership handling is
			/// left to the base classes.
			/// </summary>
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object result = new Memo32(AOwner);
				return result;
			}
		}
		
		
		public Memo32()
		{
		}
		
		public Memo32(TPlatformComponent AOwner)
			: base(AOwner)
		{
		}
		static Memo32()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CompMemo32).TypeHandle);
		}
	}
}
