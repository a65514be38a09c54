/*
 * Declares the toolbox radio button control, which exposes Caption and Checked as designer-visible
 * properties that only forward to the base radio button. Checked is also marked bindable. The
 * paint handler reads these two properties to choose the checked or unchecked image and to draw
 * the caption. The static constructor forces the unit's initializer to run, and the nested factory
 * builds instances with or without an owner.
 */
namespace Torrerix.Intraweb {
	
	using System;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	


	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CompRadioButtonWAP")]
	[System.Drawing.ToolboxBitmap(typeof(RadioButtonWAP), "RadioButtonWAP.bmp")]
	[System.ComponentModel.ToolboxItem(true)]
	public class RadioButtonWAP : CustomRadioButtonWAP
	{
		[System.ComponentModel.BrowsableAttribute(true)]
		public new string Caption
		{
			get
			{
				string Result = default(string);
				Result = base.Caption;
				return Result;
			}
			set
			{
				base.Caption = value;
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.BindableAttribute(true)]
		public new bool Checked
		{
			get
			{
				bool Result = default(bool);
				Result = base.Checked;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.Checked = value;
			}
		}

		static RadioButtonWAP()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompRadioButtonWAP).TypeHandle);
		}
	
		public RadioButtonWAP() : base()
		{
		}
		
		public RadioButtonWAP(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public new class RadioButtonWAPFactory : CustomRadioButtonWAP.RadioButtonClassFactory
		{
			public static RadioButtonWAP.RadioButtonWAPFactory Instance142;
			
			public RadioButtonWAPFactory() : base()
			{
				FInstanceTypeHandle = typeof(RadioButtonWAP).TypeHandle;
				// Points the parent link at the base radio button factory singleton, mirroring the
				// class hierarchy.
				FClassParent = CustomRadioButtonWAP.RadioButtonClassFactory.Instance61;
			}
			
			static RadioButtonWAPFactory()
			{
				// The singleton is created before the outer class's static constructor is forced
				// to run.
				Instance142 = new RadioButtonWAP.RadioButtonWAPFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RadioButtonWAP).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object Result = default(object);
				Result = new RadioButtonWAP();
				return Result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result = default(object);
				Result = new RadioButtonWAP(AOwner);
				return Result;
			}
		}
	}
}
