/*
 * Exposes a label control whose Text and RawText are made visible in the designer, with a factory
 * that builds it with or without an owner. Both properties only forward to the base label. The
 * static constructor forces the unit's initializer to run before the class is used. The factory's
 * static constructor creates its singleton and then triggers this class's static constructor.
 */
namespace Torrerix.Intraweb {
	
	using System;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	


	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CompLabelWAP")]
	[System.Drawing.ToolboxBitmap(typeof(TextLabelWAP), "TextLabelWAP.bmp")]
	[System.ComponentModel.ToolboxItem(true)]
	public class TextLabelWAP : CustomLabelWAP
	{
		[System.ComponentModel.BrowsableAttribute(true)]
		public new string Text
		{
			get
			{
				string Result = default(string);
				Result = base.Text;
				return Result;
			}
			set
			{
				base.Text = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public new bool RawText
		{
			get
			{
				bool Result = default(bool);
				Result = base.RawText;
				return Result;
			}
			set
			{
				base.RawText = value;
			}
		}

		static TextLabelWAP()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompLabelWAP).TypeHandle);
		}
	
		public TextLabelWAP() : base()
		{
		}
		
		public TextLabelWAP(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public new class TextLabelWAPFactory : CustomLabelWAP.CustomLabelWAPFactory
		{
			public static TextLabelWAP.TextLabelWAPFactory Instance166;
			
			public TextLabelWAPFactory() : base()
			{
				FInstanceTypeHandle = typeof(TextLabelWAP).TypeHandle;
				// Links this factory to the base label's factory singleton, so the factory chain
				// follows the class hierarchy.
				FClassParent = CustomLabelWAP.CustomLabelWAPFactory.Instance56;
			}
			
			static TextLabelWAPFactory()
			{
				Instance166 = new TextLabelWAP.TextLabelWAPFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TextLabelWAP).TypeHandle);
			}
			
			/// <summary>
			/// The parameterless overload builds an unowned label, and the other passes AOwner to
			/// the owning constructor.
			/// </summary>
			public override object CreateInstance()
			{
				object Result = default(object);
				Result = new TextLabelWAP();
				return Result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result = default(object);
				Result = new TextLabelWAP(AOwner);
				return Result;
			}
		}
	}
}
