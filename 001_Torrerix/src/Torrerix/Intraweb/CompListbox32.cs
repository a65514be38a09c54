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
	/// The TComboBox32 component is used to select one value from a drop down list of values (Items).
	/// </summary>
	[TUnitNameAttribute("Torrerix.Intraweb.CompListbox32")]
	[ToolboxBitmap(typeof(ComboBox32), "ComboBox32.bmp")]
	public class ComboBox32 : CustomComboBox32
	{
		/// <summary>
		/// Gets the index of the Items list that the user has selected.
		/// </summary>
		[Browsable(true)]
		public new int ItemIndex
		{
			get
			{
				return base.ItemIndex;
			}
			set
			{
				base.ItemIndex = value;
			}
		}
		
		/// <summary>
		/// Items property (choices) displayed by this list.
		/// </summary>
		[Browsable(true)]
		new public TDotNetStringList Items
		{
			get
			{
				return base.Items;
			}
			set
			{
				base.Items = value;
			}
		}
		
		/// <summary>
		/// Ordering of list items.
		/// </summary>
		[Browsable(true)]
		public new bool Sorted
		{
			get
			{
				return base.Sorted;
			}
			set
			{
				base.Sorted = value;
			}
		}
		
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ComboBox32Info : CustomComboBox32.ComboBoxClassInfo
		{
			public static ComboBox32.ComboBox32Info Instance40;
			
			public ComboBox32Info()
			{
				this.FInstanceTypeHandle = typeof(ComboBox32).TypeHandle;
				this.FClassParent = CustomComboBox32.ComboBoxClassInfo.Instance39;
			}
			
			static ComboBox32Info()
			{
				Instance40 = new ComboBox32.ComboBox32Info();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComboBox32).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new ComboBox32();
				return result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object result = new ComboBox32(AOwner);
				return result;
			}
		}
		
		
		public ComboBox32()
		{
		}
		
		public ComboBox32(TPlatformComponent AOwner)
			: base(AOwner)
		{
		}
		static ComboBox32()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CompListbox32).TypeHandle);
		}
	}
	
	/// <summary>
	/// The Listbox32 component is used to select one or more values from a list of values (Items).
	/// </summary>
	[TUnitNameAttribute("Torrerix.Intraweb.CompListbox32")]
	[ToolboxBitmap(typeof(Listbox32), "Listbox32.bmp")]
	public class Listbox32 : CustomListbox32
	{
		
		
		protected internal override void SetRequireSelection([In] bool AValue)
		{
			if (AValue)
			{
				this.FMultiSelect = false;
			}
			base.SetRequireSelection(AValue);
		}
		
		/// <summary>
		/// Gets the index of the Items list that the user has selected.
		/// </summary>
		[Browsable(true)]
		public new int ItemIndex
		{
			get
			{
				return base.ItemIndex;
			}
			set
			{
				base.ItemIndex = value;
			}
		}
		
		/// <summary>
		/// Items property (choices) displayed by this list.
		/// </summary>
		[Browsable(true)]
		new public TDotNetStringList Items
		{
			get
			{
				return base.Items;
			}
			set
			{
				base.Items = value;
			}
		}
		
		/// <summary>
		/// Multi select property.
		/// <seealso cref="RequireSelection"/>
		/// </summary>
		[Browsable(true)]
		public new bool MultiSelect
		{
			get
			{
				return this.FMultiSelect;
			}
			[param: In]
			set
			{
				this.SetMultiSelect(value);
			}
		}
		
		/// <summary>
		/// Ordering of list items.
		/// </summary>
		[Browsable(true)]
		public new bool Sorted
		{
			get
			{
				return base.Sorted;
			}
			set
			{
				base.Sorted = value;
			}
		}
		
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class Listbox32Info : CustomListbox32.ListboxClassFactory
		{
			public static Listbox32.Listbox32Info Instance99;
			
			public Listbox32Info()
			{
				this.FInstanceTypeHandle = typeof(Listbox32).TypeHandle;
				this.FClassParent = CustomListbox32.ListboxClassFactory.Instance58;
			}
			
			static Listbox32Info()
			{
				Instance99 = new Listbox32.Listbox32Info();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Listbox32).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new Listbox32();
				return result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object result = new Listbox32(AOwner);
				return result;
			}
		}
		
		
		public Listbox32()
		{
		}
		
		public Listbox32(TPlatformComponent AOwner)
			: base(AOwner)
		{
		}
		static Listbox32()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CompListbox32).TypeHandle);
		}
	}
}
