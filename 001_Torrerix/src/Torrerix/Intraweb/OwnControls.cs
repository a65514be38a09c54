/*
 * Declares the runtime base classes of the page controls in three families (the 32 controls, the
 * WAP controls and those on CustomControl), plus thin concrete controls over them. Each base class
 * keeps its settings in protected F fields behind plain get/set properties and nests a factory.
 * The factory's static constructor makes the instance held in its static field. Its instance
 * constructor records the control's type handle and links FClassParent to the parent class's
 * factory. Its two CreateInstance overloads build the control with or without an owner. Following
 * FClassParent walks the same chain as the class inheritance.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Torrerix.Intraweb
{
	/// <summary>
	/// Base of the edit box control: the derived control adds the published properties.
	/// </summary>
	public class CustomEdit32 : CustomControl32
	{
		/// <summary>
		/// The value is stored as given, with no range check here.
		/// </summary>
		protected internal int FMaxLength;
		protected internal bool FPasswordPrompt;
		public int MaxLength { get { return FMaxLength; } set { FMaxLength = value; } }
		public bool PasswordPrompt { get { return FPasswordPrompt; } set { FPasswordPrompt = value; } }

		[ComVisible(false), CLSCompliant(false)]
		public class CustomEditFactory : CustomControl32.CustomControl32Factory
		{
			public static CustomEdit32.CustomEditFactory Instance48;
			static CustomEditFactory()
			{
				// The instance is stored before RunClassConstructor runs the control class's type
				// initialisation. Code reached from that initialisation therefore already finds
				// Instance48 set.
				CustomEdit32.CustomEditFactory.Instance48 = new CustomEdit32.CustomEditFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomEdit32).TypeHandle);
			}
			public CustomEditFactory() : base()
			{
				// FInstanceTypeHandle records the type CreateInstance builds. FClassParent points
				// one step up the chain, to CustomControl32Factory.Prototype.
				this.FInstanceTypeHandle = typeof(CustomEdit32).TypeHandle;
				this.FClassParent = CustomControl32.CustomControl32Factory.Prototype;
			}
			public override object CreateInstance()
			{
				return new CustomEdit32();
			}
			/// <summary>
			/// The owner form passes AOwner to the CustomControl32 constructor. The parameterless
			/// overload makes an unowned control.
			/// </summary>
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomEdit32(AOwner);
			}
		}
		public CustomEdit32() : base()
		{
		}
		public CustomEdit32(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the multi-line memo control: the derived control adds the published properties.
	/// </summary>
	public class CustomMemo32 : CustomControl32
	{
		/// <summary>
		/// A list is created with each memo. Assigning Lines replaces the list object rather than
		/// copying its strings, so the memo then shares the caller's list.
		/// </summary>
		protected internal TDotNetStringList FLines = new TDotNetStringList();
		public TDotNetStringList Lines { get { return FLines; } set { FLines = value; } }

		[ComVisible(false), CLSCompliant(false)]
		public class CustomMemoClassInfo : CustomControl32.CustomControl32Factory
		{
			public static CustomMemo32.CustomMemoClassInfo CustomMemoRegistration;
			static CustomMemoClassInfo()
			{
				// This is the same pattern as the edit factory, except the instance is kept in
				// CustomMemoRegistration.
				CustomMemo32.CustomMemoClassInfo.CustomMemoRegistration = new CustomMemo32.CustomMemoClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomMemo32).TypeHandle);
			}
			public CustomMemoClassInfo() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomMemo32).TypeHandle;
				this.FClassParent = CustomControl32.CustomControl32Factory.Prototype;
			}
			public override object CreateInstance()
			{
				return new CustomMemo32();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomMemo32(AOwner);
			}
		}
		public CustomMemo32() : base()
		{
		}
		public CustomMemo32(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the check box control: the derived control adds the published properties.
	/// </summary>
	public class CustomCheckBox32 : CustomControl32
	{
		protected internal bool FChecked;
		public bool Checked { get { return FChecked; } set { FChecked = value; } }

		[ComVisible(false), CLSCompliant(false)]
		public class CustomCheckBox32ClassFactory : CustomControl32.CustomControl32Factory
		{
			/// <summary>
			/// Holds the check box factory. The CustomText32 and CustomRadioButton32 factories use
			/// a field of the same name.
			/// </summary>
			public static CustomCheckBox32.CustomCheckBox32ClassFactory Instance;
			static CustomCheckBox32ClassFactory()
			{
				CustomCheckBox32.CustomCheckBox32ClassFactory.Instance = new CustomCheckBox32.CustomCheckBox32ClassFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomCheckBox32).TypeHandle);
			}
			public CustomCheckBox32ClassFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomCheckBox32).TypeHandle;
				this.FClassParent = CustomControl32.CustomControl32Factory.Prototype;
			}
			public override object CreateInstance()
			{
				return new CustomCheckBox32();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomCheckBox32(AOwner);
			}
		}
		public CustomCheckBox32() : base()
		{
		}
		public CustomCheckBox32(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the list / combo base control: the derived control adds the published properties.
	/// </summary>
	public class CustomListCombo32 : CustomControl32
	{
		/// <summary>
		/// Starts at -1, below the first valid index 0, so a new list or combo has no item
		/// selected.
		/// </summary>
		protected internal int FItemIndex = -1;
		/// <summary>
		/// FItems, behind Items, is made with each object. ItemList is a second list that stays
		/// null until InitItems runs.
		/// </summary>
		protected internal TDotNetStringList FItems = new TDotNetStringList();
		protected internal bool FSorted;
		public int ItemIndex { get { return FItemIndex; } set { FItemIndex = value; } }
		public TDotNetStringList Items { get { return FItems; } set { FItems = value; } }
		public bool Sorted { get { return FSorted; } set { FSorted = value; } }
		protected internal bool FItemsHaveValues;
		/// <summary>Items are "text=value" pairs (SWStrings.kValueItemSeparator).</summary>
		public bool ItemsHaveValues { get { return FItemsHaveValues; } set { FItemsHaveValues = value; } }

		[ComVisible(false), CLSCompliant(false)]
		public class ListComboClassInfo : CustomControl32.CustomControl32Factory
		{
			public static CustomListCombo32.ListComboClassInfo Instance38;
			static ListComboClassInfo()
			{
				CustomListCombo32.ListComboClassInfo.Instance38 = new CustomListCombo32.ListComboClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomListCombo32).TypeHandle);
			}
			public ListComboClassInfo() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomListCombo32).TypeHandle;
				this.FClassParent = CustomControl32.CustomControl32Factory.Prototype;
			}
			public override object CreateInstance()
			{
				return new CustomListCombo32();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomListCombo32(AOwner);
			}
		}
		protected internal bool FRequireSelection;
		protected internal TDotNetStringList ItemList;

		public CustomListCombo32() : base()
		{
		}

		/// <summary>
		/// Creates the item list; the list box hooks its change events after the base call.
		/// </summary>
		protected internal virtual void InitItems()
		{
			// Each call makes a fresh list and drops the reference to any earlier one.
			ItemList = new TDotNetStringList();
		}

		protected internal virtual void SetRequireSelection(bool AValue)
		{
			// The base only stores the flag. A derived control can override this method to react
			// to the change.
			FRequireSelection = AValue;
		}
		public CustomListCombo32(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the combo box control: the derived control adds the published properties.
	/// </summary>
	public class CustomComboBox32 : CustomListCombo32
	{
		[ComVisible(false), CLSCompliant(false)]
		public class ComboBoxClassInfo : CustomListCombo32.ListComboClassInfo
		{
			public static CustomComboBox32.ComboBoxClassInfo Instance39;
			static ComboBoxClassInfo()
			{
				CustomComboBox32.ComboBoxClassInfo.Instance39 = new CustomComboBox32.ComboBoxClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomComboBox32).TypeHandle);
			}
			public ComboBoxClassInfo() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomComboBox32).TypeHandle;
				// The base ListComboClassInfo constructor first links FClassParent to
				// CustomControl32Factory.Prototype, and this line replaces that link. The chain
				// therefore runs combo → list/combo (Instance38) → control factory.
				this.FClassParent = CustomListCombo32.ListComboClassInfo.Instance38;
			}
			public override object CreateInstance()
			{
				return new CustomComboBox32();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomComboBox32(AOwner);
			}
		}
		public CustomComboBox32() : base()
		{
		}
		public CustomComboBox32(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the button control: the derived control adds the published properties.
	/// </summary>
	public class CustomButton32 : CustomControl32
	{
		protected internal ButtonType FButtonType;
		public ButtonType ButtonType { get { return FButtonType; } set { FButtonType = value; } }

		[ComVisible(false), CLSCompliant(false)]
		public class CustomButtonFactory : CustomControl32.CustomControl32Factory
		{
			public static CustomButton32.CustomButtonFactory Instance24;
			static CustomButtonFactory()
			{
				CustomButton32.CustomButtonFactory.Instance24 = new CustomButton32.CustomButtonFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomButton32).TypeHandle);
			}
			public CustomButtonFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomButton32).TypeHandle;
				this.FClassParent = CustomControl32.CustomControl32Factory.Prototype;
			}
			public override object CreateInstance()
			{
				return new CustomButton32();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomButton32(AOwner);
			}
		}
		public CustomButton32() : base()
		{
		}
		public CustomButton32(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the rectangle control: the derived control adds the published properties.
	/// </summary>
	public class CustomRectangle32 : CustomControl32
	{
		protected internal TAlignment FAlignment;
		protected internal int FBorderWidth;
		protected internal GridVAlign FVAlign;
		public TAlignment Alignment { get { return FAlignment; } set { FAlignment = value; } }
		public int BorderWidth { get { return FBorderWidth; } set { FBorderWidth = value; } }
		public GridVAlign VAlign { get { return FVAlign; } set { FVAlign = value; } }

		[ComVisible(false), CLSCompliant(false)]
		public class abl : CustomControl32.CustomControl32Factory
		{
			/// <summary>
			/// dkf holds the instance that abl's static constructor makes of its own class, as the
			/// other factories' static fields do.
			/// </summary>
			public static CustomRectangle32.abl dkf;
			static abl()
			{
				CustomRectangle32.abl.dkf = new CustomRectangle32.abl();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomRectangle32).TypeHandle);
			}
			public abl() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomRectangle32).TypeHandle;
				this.FClassParent = CustomControl32.CustomControl32Factory.Prototype;
			}
			public override object CreateInstance()
			{
				return new CustomRectangle32();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomRectangle32(AOwner);
			}
		}
		public CustomRectangle32() : base()
		{
		}
		public CustomRectangle32(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the text block control: the derived control adds the published properties.
	/// </summary>
	public class CustomText32 : CustomControl32
	{
		/// <summary>
		/// CustomText32 adds no settings of its own. Only its factory sets it apart from
		/// CustomControl32.
		/// </summary>
		[ComVisible(false), CLSCompliant(false)]
		public class CustomText32Factory : CustomControl32.CustomControl32Factory
		{
			public static CustomText32.CustomText32Factory Instance;
			static CustomText32Factory()
			{
				CustomText32.CustomText32Factory.Instance = new CustomText32.CustomText32Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomText32).TypeHandle);
			}
			public CustomText32Factory() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomText32).TypeHandle;
				this.FClassParent = CustomControl32.CustomControl32Factory.Prototype;
			}
			public override object CreateInstance()
			{
				return new CustomText32();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomText32(AOwner);
			}
		}
		public CustomText32() : base()
		{
		}
		public CustomText32(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the radio button control: the derived control adds the published properties.
	/// </summary>
	public class CustomRadioButton32 : CustomControl32
	{
		[ComVisible(false), CLSCompliant(false)]
		public class CustomRadioButton32Factory : CustomControl32.CustomControl32Factory
		{
			public static CustomRadioButton32.CustomRadioButton32Factory Instance;
			static CustomRadioButton32Factory()
			{
				CustomRadioButton32.CustomRadioButton32Factory.Instance = new CustomRadioButton32.CustomRadioButton32Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomRadioButton32).TypeHandle);
			}
			public CustomRadioButton32Factory() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomRadioButton32).TypeHandle;
				this.FClassParent = CustomControl32.CustomControl32Factory.Prototype;
			}
			public override object CreateInstance()
			{
				return new CustomRadioButton32();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomRadioButton32(AOwner);
			}
		}
		public CustomRadioButton32() : base()
		{
		}
		public CustomRadioButton32(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the WAP edit box control: the derived control adds the published properties.
	/// </summary>
	public class CustomEditWAP : CustomControlWAP
	{
		/// <summary>
		/// Starts as an empty string rather than null.
		/// </summary>
		protected internal string FMask = "";
		protected internal int FMaxLength;
		protected internal bool FPasswordPrompt;
		protected internal bool FRequired;
		public string Mask { get { return FMask; } set { FMask = value; } }
		public int MaxLength { get { return FMaxLength; } set { FMaxLength = value; } }
		public bool PasswordPrompt { get { return FPasswordPrompt; } set { FPasswordPrompt = value; } }
		public bool Required { get { return FRequired; } set { FRequired = value; } }

		[ComVisible(false), CLSCompliant(false)]
		public class CustomEditClassInfo : CustomControlWAP.CustomControlWAPFactory
		{
			public static CustomEditWAP.CustomEditClassInfo Descriptor4;
			static CustomEditClassInfo()
			{
				CustomEditWAP.CustomEditClassInfo.Descriptor4 = new CustomEditWAP.CustomEditClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomEditWAP).TypeHandle);
			}
			public CustomEditClassInfo() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomEditWAP).TypeHandle;
				// The WAP factories link to CustomControlWAPFactory.Instance26 rather than to a
				// Prototype field.
				this.FClassParent = CustomControlWAP.CustomControlWAPFactory.Instance26;
			}
			public override object CreateInstance()
			{
				return new CustomEditWAP();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomEditWAP(AOwner);
			}
		}
		public CustomEditWAP() : base()
		{
		}
		public CustomEditWAP(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the WAP check box control: the derived control adds the published properties.
	/// </summary>
	public class CustomCheckBoxWAP : CustomControlWAP
	{
		protected internal bool FChecked;
		public bool Checked { get { return FChecked; } set { FChecked = value; } }

		[ComVisible(false), CLSCompliant(false)]
		public class CustomCheckBoxClassInfo : CustomControlWAP.CustomControlWAPFactory
		{
			public static CustomCheckBoxWAP.CustomCheckBoxClassInfo Descriptor3;
			static CustomCheckBoxClassInfo()
			{
				CustomCheckBoxWAP.CustomCheckBoxClassInfo.Descriptor3 = new CustomCheckBoxWAP.CustomCheckBoxClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomCheckBoxWAP).TypeHandle);
			}
			public CustomCheckBoxClassInfo() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomCheckBoxWAP).TypeHandle;
				this.FClassParent = CustomControlWAP.CustomControlWAPFactory.Instance26;
			}
			public override object CreateInstance()
			{
				return new CustomCheckBoxWAP();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomCheckBoxWAP(AOwner);
			}
		}
		public CustomCheckBoxWAP() : base()
		{
		}
		public CustomCheckBoxWAP(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the WAP radio button control: the derived control adds the published properties.
	/// </summary>
	public class CustomRadioButtonWAP : CustomControlWAP
	{
		protected internal bool FChecked;
		public bool Checked { get { return FChecked; } set { FChecked = value; } }

		[ComVisible(false), CLSCompliant(false)]
		public class RadioButtonClassFactory : CustomControlWAP.CustomControlWAPFactory
		{
			public static CustomRadioButtonWAP.RadioButtonClassFactory Instance61;
			static RadioButtonClassFactory()
			{
				CustomRadioButtonWAP.RadioButtonClassFactory.Instance61 = new CustomRadioButtonWAP.RadioButtonClassFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomRadioButtonWAP).TypeHandle);
			}
			public RadioButtonClassFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomRadioButtonWAP).TypeHandle;
				this.FClassParent = CustomControlWAP.CustomControlWAPFactory.Instance26;
			}
			public override object CreateInstance()
			{
				return new CustomRadioButtonWAP();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomRadioButtonWAP(AOwner);
			}
		}
		public CustomRadioButtonWAP() : base()
		{
		}
		public CustomRadioButtonWAP(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the WAP button control: the derived control adds the published properties.
	/// </summary>
	public class CustomButtonWAP : CustomControlWAP
	{
		protected internal XHTMLMPButtonType FButtonType;
		public XHTMLMPButtonType ButtonType { get { return FButtonType; } set { FButtonType = value; } }

		[ComVisible(false), CLSCompliant(false)]
		public class ButtonClassFactory : CustomControlWAP.CustomControlWAPFactory
		{
			public static CustomButtonWAP.ButtonClassFactory Instance27;
			static ButtonClassFactory()
			{
				CustomButtonWAP.ButtonClassFactory.Instance27 = new CustomButtonWAP.ButtonClassFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomButtonWAP).TypeHandle);
			}
			public ButtonClassFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomButtonWAP).TypeHandle;
				this.FClassParent = CustomControlWAP.CustomControlWAPFactory.Instance26;
			}
			public override object CreateInstance()
			{
				return new CustomButtonWAP();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomButtonWAP(AOwner);
			}
		}
		public CustomButtonWAP() : base()
		{
		}
		public CustomButtonWAP(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the WAP URL link control: the derived control adds the published properties.
	/// </summary>
	public class CustomURLWAP : LinkBaseWAP
	{
		[ComVisible(false), CLSCompliant(false)]
		public class CustomURLWAPFactory : LinkBaseWAP.LinkBaseWAPFactory
		{
			public static CustomURLWAP.CustomURLWAPFactory Instance;
			static CustomURLWAPFactory()
			{
				CustomURLWAP.CustomURLWAPFactory.Instance = new CustomURLWAP.CustomURLWAPFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomURLWAP).TypeHandle);
			}
			public CustomURLWAPFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomURLWAP).TypeHandle;
				// The parent is LinkBaseWAPFactory.Instance68, because CustomURLWAP derives from
				// LinkBaseWAP rather than CustomControlWAP.
				this.FClassParent = LinkBaseWAP.LinkBaseWAPFactory.Instance68;
			}
			public override object CreateInstance()
			{
				return new CustomURLWAP();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomURLWAP(AOwner);
			}
		}
		public CustomURLWAP() : base()
		{
		}
		public CustomURLWAP(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the grid control: the derived control adds the published properties.
	/// </summary>
	public class CustomGrid : CustomControl
	{
		[ComVisible(false), CLSCompliant(false)]
		public class CustomGridFactory : CustomControl.CustomControlClass
		{
			public static CustomGrid.CustomGridFactory Instance31;
			static CustomGridFactory()
			{
				CustomGrid.CustomGridFactory.Instance31 = new CustomGrid.CustomGridFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomGrid).TypeHandle);
			}
			public CustomGridFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomGrid).TypeHandle;
				// The factories of controls built on CustomControl link to
				// CustomControlClass.Instance2.
				this.FClassParent = CustomControl.CustomControlClass.Instance2;
			}
			public override object CreateInstance()
			{
				return new CustomGrid();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomGrid(AOwner);
			}
		}
		public CustomGrid() : base()
		{
		}

		/// <summary>
		/// The base adds no rows, so a grid that does not override this renders an empty TABLE.
		/// </summary>
		protected internal virtual void RenderCells(Component40Context AContext, HTMLTag AGridTag)
		{
		}

		/// <summary>The grid as a TABLE whose rows the derived grid adds in RenderCells.</summary>
		public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
		{
			HTMLTag Result = new HTMLTag("TABLE", null, default(BindingMode));
			// The cast throws InvalidCastException when AContext is some other context type. A
			// null context passes through as null.
			RenderCells((Component40Context)AContext, Result);
			return Result;
		}

		protected internal virtual bool IsValidCell(GridCell ACell)
		{
			// In the base, every cell is invalid until a derived grid overrides this method.
			return false;
		}

		protected internal TIWOnRenderCell FOnRenderCell;
		public TIWOnRenderCell get_OnRenderCell() { return FOnRenderCell; }
		public void set_OnRenderCell(TIWOnRenderCell Value) { FOnRenderCell = Value; }

		protected internal void DoRenderCell(GridCell ACell, [System.Runtime.InteropServices.In] int ARow, [System.Runtime.InteropServices.In] int AColumn)
		{
			// When no handler is assigned, nothing happens. The getter is read twice: once to test
			// it and once to call it.
			if (get_OnRenderCell() != null)
			{
				get_OnRenderCell()(ACell, ARow, AColumn);
			}
		}

		protected internal virtual void Freeing(object AObject)
		{
		}
		public CustomGrid(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the list box control: the derived control adds the published properties.
	/// </summary>
	public class CustomListbox : CustomListCombo
	{
		protected internal bool FMultiSelect;
		/// <summary>
		/// The setter goes through the virtual SetMultiSelect, so an override sees every change
		/// made through the property.
		/// </summary>
		public bool MultiSelect { get { return FMultiSelect; } set { SetMultiSelect(value); } }
		/// <summary>
		/// Holds the indices of the selected items, in the order they were marked.
		/// </summary>
		protected internal System.Collections.Generic.List<int> FSelectedItems = new System.Collections.Generic.List<int>();

		protected internal virtual void SetMultiSelect(bool AValue)
		{
			FMultiSelect = AValue;
		}

		/// <summary>Whether item AIndex is selected (a multi-select list).</summary>
		public bool this[int AIndex]
		{
			get { return FSelectedItems.Contains(AIndex); }
			// Setting true adds the index only once, and setting false removes it. For example,
			// this[3] = true twice leaves a single 3, and this[3] = false then empties the list.
			// Indices are not compared with Items or MultiSelect.
			set { if (value) { if (!FSelectedItems.Contains(AIndex)) FSelectedItems.Add(AIndex); } else FSelectedItems.Remove(AIndex); }
		}

		[ComVisible(false), CLSCompliant(false)]
		public class CustomListboxFactory : CustomListCombo.CustomListComboFactory
		{
			public static CustomListbox.CustomListboxFactory Instance;
			static CustomListboxFactory()
			{
				CustomListbox.CustomListboxFactory.Instance = new CustomListbox.CustomListboxFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomListbox).TypeHandle);
			}
			public CustomListboxFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomListbox).TypeHandle;
				// Links to CustomListComboFactory.Instance35, the factory of the CustomListCombo
				// base.
				this.FClassParent = CustomListCombo.CustomListComboFactory.Instance35;
			}
			public override object CreateInstance()
			{
				return new CustomListbox();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomListbox(AOwner);
			}
		}
		public CustomListbox() : base()
		{
		}
		public CustomListbox(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the client-side data navigator control: the derived control adds the published properties.
	/// </summary>
	public class CSCustomNavigator : CustomControl
	{
		protected internal ClientSideDatasetBase FClientSideDataSet;
		protected internal DBNavConfirmations FConfirmations;
		protected internal DBNavImages FCustomImages;
		protected internal int FImageHeight;
		protected internal int FImageWidth;
		protected internal Orientation FOrientation;
		protected internal TButtonSet FVisibleButtons;
		public ClientSideDatasetBase ClientSideDataSet { get { return FClientSideDataSet; } set { FClientSideDataSet = value; } }
		public DBNavConfirmations Confirmations { get { return FConfirmations; } set { FConfirmations = value; } }
		public DBNavImages CustomImages { get { return FCustomImages; } set { FCustomImages = value; } }
		public int ImageHeight { get { return FImageHeight; } set { FImageHeight = value; } }
		public int ImageWidth { get { return FImageWidth; } set { FImageWidth = value; } }
		public Orientation Orientation { get { return FOrientation; } set { FOrientation = value; } }
		public TButtonSet VisibleButtons { get { return FVisibleButtons; } set { FVisibleButtons = value; } }

		[ComVisible(false), CLSCompliant(false)]
		public class NavigatorFactory : CustomControl.CustomControlClass
		{
			public static CSCustomNavigator.NavigatorFactory Instance29;
			static NavigatorFactory()
			{
				CSCustomNavigator.NavigatorFactory.Instance29 = new CSCustomNavigator.NavigatorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CSCustomNavigator).TypeHandle);
			}
			public NavigatorFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(CSCustomNavigator).TypeHandle;
				this.FClassParent = CustomControl.CustomControlClass.Instance2;
			}
			public override object CreateInstance()
			{
				return new CSCustomNavigator();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CSCustomNavigator(AOwner);
			}
		}
		public CSCustomNavigator() : base()
		{
		}
		public CSCustomNavigator(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the radio button control: the derived control adds the published properties.
	/// </summary>
	public class CustomRadioButton : CustomControl
	{
		protected internal bool FChecked;
		/// <summary>
		/// Group and Value start as empty strings, not null.
		/// </summary>
		protected internal string FGroup = "";
		protected internal string FValue = "";
		public bool Checked { get { return FChecked; } set { FChecked = value; } }
		public string Group { get { return FGroup; } set { FGroup = value; } }
		public string Value { get { return FValue; } set { FValue = value; } }

		[ComVisible(false), CLSCompliant(false)]
		public class CustomRadioButtonFactory : CustomControl.CustomControlClass
		{
			public static CustomRadioButton.CustomRadioButtonFactory Instance60;
			static CustomRadioButtonFactory()
			{
				CustomRadioButton.CustomRadioButtonFactory.Instance60 = new CustomRadioButton.CustomRadioButtonFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomRadioButton).TypeHandle);
			}
			public CustomRadioButtonFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomRadioButton).TypeHandle;
				this.FClassParent = CustomControl.CustomControlClass.Instance2;
			}
			public override object CreateInstance()
			{
				return new CustomRadioButton();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomRadioButton(AOwner);
			}
		}
		public CustomRadioButton() : base()
		{
		}
		public CustomRadioButton(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the edit box control: the derived control adds the published properties.
	/// </summary>
	public class CustomEdit : CustomControl
	{
		/// <summary>
		/// BGColor starts as Color.Empty, which Color.IsEmpty tells apart from any colour set
		/// later, black included.
		/// </summary>
		protected internal System.Drawing.Color FBGColor = System.Drawing.Color.Empty;
		protected internal TAlignment FAlignment;
		public System.Drawing.Color BGColor { get { return FBGColor; } set { FBGColor = value; } }
		public TAlignment Alignment { get { return FAlignment; } set { FAlignment = value; } }

		[ComVisible(false), CLSCompliant(false)]
		public class CustomEditFactory : CustomControl.CustomControlClass
		{
			public static CustomEdit.CustomEditFactory Instance;
			static CustomEditFactory()
			{
				CustomEdit.CustomEditFactory.Instance = new CustomEdit.CustomEditFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomEdit).TypeHandle);
			}
			public CustomEditFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomEdit).TypeHandle;
				this.FClassParent = CustomControl.CustomControlClass.Instance2;
			}
			public override object CreateInstance()
			{
				return new CustomEdit();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomEdit(AOwner);
			}
		}
		public CustomEdit() : base()
		{
		}
		public CustomEdit(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the label control: the derived control adds the published properties.
	/// </summary>
	public class CustomLabel : CustomControl
	{
		protected internal bool FRawText;
		protected internal TAlignment FAlignment;
		public bool RawText { get { return FRawText; } set { FRawText = value; } }
		public TAlignment Alignment { get { return FAlignment; } set { FAlignment = value; } }

		[ComVisible(false), CLSCompliant(false)]
		public class CustomLabelFactory : CustomControl.CustomControlClass
		{
			public static CustomLabel.CustomLabelFactory Instance;
			static CustomLabelFactory()
			{
				CustomLabel.CustomLabelFactory.Instance = new CustomLabel.CustomLabelFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomLabel).TypeHandle);
			}
			public CustomLabelFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomLabel).TypeHandle;
				this.FClassParent = CustomControl.CustomControlClass.Instance2;
			}
			public override object CreateInstance()
			{
				return new CustomLabel();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomLabel(AOwner);
			}
		}
		public CustomLabel() : base()
		{
		}
		public CustomLabel(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Base of the client-side label control: the derived control adds the published properties.
	/// </summary>
	public class CustomCSLabel : CustomControl
	{
		[ComVisible(false), CLSCompliant(false)]
		public class CustomCSLabelFactory : CustomControl.CustomControlClass
		{
			public static CustomCSLabel.CustomCSLabelFactory Instance;
			static CustomCSLabelFactory()
			{
				CustomCSLabel.CustomCSLabelFactory.Instance = new CustomCSLabel.CustomCSLabelFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomCSLabel).TypeHandle);
			}
			public CustomCSLabelFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(CustomCSLabel).TypeHandle;
				this.FClassParent = CustomControl.CustomControlClass.Instance2;
			}
			public override object CreateInstance()
			{
				return new CustomCSLabel();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomCSLabel(AOwner);
			}
		}
		public CustomCSLabel() : base()
		{
		}
		public CustomCSLabel(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// A concrete edit with no members beyond CustomEdit and no factory of its own. Both
	/// constructors pass straight through to the base.
	/// </summary>
	public class Edit : CustomEdit
	{
		public Edit() : base()
		{
		}
		public Edit(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Adds nothing to CustomLabel, so it has the RawText and Alignment settings.
	/// </summary>
	public class TextLabel : CustomLabel
	{
		public TextLabel() : base()
		{
		}
		public TextLabel(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Adds nothing to CustomCSLabel. Both constructors pass straight through.
	/// </summary>
	public class CSLabel : CustomCSLabel
	{
		public CSLabel() : base()
		{
		}
		public CSLabel(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	public class TextLabel32 : CustomLabel32
	{
		public TextLabel32() : base()
		{
		}
		public TextLabel32(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// A concrete text area over CustomMemo32, so each instance gets its own Lines list.
	/// </summary>
	public class TextArea32 : CustomMemo32
	{
		public TextArea32() : base()
		{
		}
		public TextArea32(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	public class RadioButton32 : CustomRadioButton32
	{
		public RadioButton32() : base()
		{
		}
		public RadioButton32(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Both constructors pass straight through to CustomListbox32.
	/// </summary>
	public class List32 : CustomListbox32
	{
		public List32() : base()
		{
		}
		public List32(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	public class LinkWAP : LinkBaseWAP
	{
		public LinkWAP() : base()
		{
		}
		public LinkWAP(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Like LinkWAP above, HyperLinkWAP adds nothing to LinkBaseWAP. The two differ only by type.
	/// </summary>
	public class HyperLinkWAP : LinkBaseWAP
	{
		public HyperLinkWAP() : base()
		{
		}
		public HyperLinkWAP(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Inherits the CustomURLWAP factory chain, which leads through LinkBaseWAP.
	/// </summary>
	public class URLWAP : CustomURLWAP
	{
		public URLWAP() : base()
		{
		}
		public URLWAP(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	public class ComboBoxWAP : CustomComboBoxWAP
	{
		public ComboBoxWAP() : base()
		{
		}
		public ComboBoxWAP(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	public class IWControl : CustomControl
	{
		public IWControl() : base()
		{
		}
		public IWControl(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// TimeEdit adds nothing to CustomEdit and shares Edit's settings, BGColor and Alignment.
	/// </summary>
	public class TimeEdit : CustomEdit
	{
		public TimeEdit() : base()
		{
		}
		public TimeEdit(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


	/// <summary>
	/// Calendar overrides nothing, so its HTML comes from CustomGrid.RenderHTML: a TABLE with the
	/// rows of the base RenderCells, which adds none.
	/// </summary>
	public class Calendar : CustomGrid
	{
		public Calendar() : base()
		{
		}
		public Calendar(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}


}
