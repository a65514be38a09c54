/*
 * Provides the shared item list, selected index and WML rendering for the list box and combo
 * controls. GetItems creates the item list on first access, and the list's change event repaints
 * the control. SetItems and SetItemIndex keep FItemIndex inside the list where they can. RenderWML
 * turns an editable control into a select tag with one option per item, each valued by its index.
 * A read-only control is rendered through a temporary TextLabelWAP that shows the selected entry.
 */
namespace Torrerix.Intraweb {
	
	using System;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	


	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CompListBoxWAP")]
	public class CustomListComboWAP : CustomControlWAP
	{
		/// <summary>
		/// Created lazily by GetItems and null until Items is first read.
		/// </summary>
		internal TDotNetStringList itemList;
		protected internal int FItemIndex;
		protected internal bool FItemsHaveValues;
		protected internal string FNoSelectionText;
		protected internal bool FRequireSelection;
		
		internal void SetItemIndex(int AIndex)
		{
			// Before the list exists, any index is stored unchecked. Afterwards an index at or
			// above Items.Count is ignored, while negative ones such as -1 (clear) are accepted.
			if (itemList == null)
			{
				FItemIndex = AIndex;
			}
			else
			{
				if (AIndex < Items.Count)
				{
					FItemIndex = AIndex;
					Invalidate();
				}
			}
		}
		
		internal void SetItems([System.Runtime.InteropServices.In] TDotNetStringList AValue)
		{
			// Clears the selection when the new list is empty or shorter than the current one: 5
			// items replaced by 3 reset ItemIndex to -1 even if it was 0. AValue must not be null,
			// since its Count is read first.
			if (AValue.Count == 0 || AValue.Count < Items.Count)
			{
				FItemIndex = -1;
			}
			// The existing list object is kept, so its OnChange handler stays attached.
			Items.Assign(AValue);
			Invalidate();
		}
		
		internal void HandleItemsChanged(object Sender)
		{
			Invalidate();
		}
	
		protected internal virtual void InitItems()
		{
			itemList = new TDotNetStringList();
			// Every change to the list repaints the control.
			itemList.set_OnChange(HandleItemsChanged);
		}
	
		protected internal override string getText()
		{
			string Result = default(string);
			// An out-of-range index or -1 yields an empty string; with ItemsHaveValues the result
			// of get_ValueFromIndex is returned instead of the whole entry.
			if(ItemIndex > -1 && ItemIndex < Items.Count) {
				if(ItemsHaveValues) {
					Result = Items.get_ValueFromIndex(ItemIndex);
				} else {
					Result = Items[ItemIndex];
				}
			} else {
				Result = "";
			}
			return Result;
		}
	
		protected internal void SetItemsHaveValues([System.Runtime.InteropServices.In] bool Value)
		{
			FItemsHaveValues = Value;
			Invalidate();
		}
	
		protected internal override void InitControl()
		{
			base.InitControl();
			FItemIndex = -1;
			Editable = true;
			// Set through the property so the virtual SetRequireSelection runs.
			RequireSelection = true;
			FNoSelectionText = "";
		}
	
		protected internal virtual void SetRequireSelection([System.Runtime.InteropServices.In] bool AValue)
		{
			FRequireSelection = AValue;
		}
	
		protected internal TDotNetStringList GetItems()
		{
			TDotNetStringList Result = default(TDotNetStringList);
			if(itemList == null) {
				InitItems();
			}
			Result = itemList;
			return Result;
		}
	
		protected override void Dispose(bool ADispose)
		{
			// The list is freed and its field left null before base disposal, so a later Items
			// read would create a fresh list.
			object TempList = itemList;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempList);
			itemList = TempList as TDotNetStringList;
			base.Dispose(ADispose);
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		protected TDotNetStringList Items
		{
			get
			{
				TDotNetStringList Result = default(TDotNetStringList);
				Result = GetItems();
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetItems(value);
			}
		}

		[System.ComponentModel.BindableAttribute(true)]
		protected int ItemIndex
		{
			get
			{
				int Result = default(int);
				Result = FItemIndex;
				return Result;
			}
			set
			{
				SetItemIndex(value);
			}
		}
	
		public WAPTag RenderWML(BaseWAPComponentContext AContext, TSelectControlType ASelectControlType)
		{
			WAPTag Result = default(WAPTag);
			if (Editable)
			{
				Result = new WAPTag("select", CloseTag.ctWAPTag, null, default(ScopeMode));
				try
				{
					Result.AddStringParam("name", Name);
					Result.AddStringParam("title", Caption);
					// List box and check-box types are marked multiple.
					if (ASelectControlType == TSelectControlType.sctListBox || ASelectControlType == TSelectControlType.sctCheckBox)
					{
						Result.AddStringParam("multiple", "multiple");
					}
					if (ItemIndex >= 0)
					{
						Result.AddIntegerParam("value", ItemIndex);
					}
					Result.AddIntegerParam("tabindex", TabOrder);
					if (Items.Count > 0)
					{
						// Adds a leading option valued -1 and labelled with NoSelectionText when
						// nothing is selected or a selection is optional, but never for the
						// check-box type.
						if ((ItemIndex == -1 || RequireSelection == false) && ASelectControlType != TSelectControlType.sctCheckBox)
						{
							MarkupLanguageTag OP = Result.Contents.AddTag("option", false);
							OP.AddIntegerParam("value", -1);
							OP.Contents.AddText(FNoSelectionText, false);
						}
						// Options are always valued by item index, and ItemsHaveValues changes
						// only the label, which is what Fetch cuts from the entry at '='. For two
						// items and ItemIndex -1, the options are valued -1, 0 and 1.
						if (ItemsHaveValues)
						{
							for (int TempLoopVar_i = 0, TempLoopVar_j = Items.Count - 1, TempLoopVar_k = 1; (TempLoopVar_k > 0) ? TempLoopVar_i <= TempLoopVar_j : TempLoopVar_i >= TempLoopVar_j; TempLoopVar_i += TempLoopVar_k)
							{
								int i = TempLoopVar_i;
								string V = Items[i];
								string S = Units.SWStrings.Fetch(ref V, "=", true, true);
								V = Convert.ToString(i);
								MarkupLanguageTag TB = Result.Contents.AddTag("option", false);
								TB.AddStringParam("value", V);
								TextElement T = TB.Contents.AddText(S, false);
							}
						}
						else
						{
							for (int TempLoopVar_i = 0, TempLoopVar_j = Items.Count - 1, TempLoopVar_k = 1; (TempLoopVar_k > 0) ? TempLoopVar_i <= TempLoopVar_j : TempLoopVar_i >= TempLoopVar_j; TempLoopVar_i += TempLoopVar_k) {
								int i = TempLoopVar_i;
								int R = i;
								string V = Convert.ToString(R);
								MarkupLanguageTag TB = Result.Contents.AddTag("option", false);
								TB.AddStringParam("value", V);
								TextElement T = TB.Contents.AddText(Items[i], false);
							}
						}
					}
					else
					{
						// With no items, the select tag still gets an empty text body.
						Result.Contents.AddText("", false);
					}
				}
				catch (Exception E_1)
				{
					// A non-Exception throw is unwrapped before being stored as LastException; the
					// partly built tag is then freed and the original exception rethrown.
					Exception TEMPException_0 = E_1 is System.Runtime.CompilerServices.RuntimeWrappedException ? (Exception) ((System.Runtime.CompilerServices.RuntimeWrappedException) E_1).WrappedException : E_1;
					Elrevia.Delphi.Units.System.LastException = TEMPException_0;
					object TempResult = Result;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempResult);
					Result = TempResult as WAPTag;
					throw;
				}
			}
			else
			{
				// A read-only control renders as a temporary label with the same name, extra tag
				// params and size, captioned with the whole selected entry. The label is freed in
				// finally after RenderWAP returns its tag.
				TextLabelWAP L = new TextLabelWAP();
				try
				{
					L.Name = Name;
					TextLabelWAP TEMP = L;
					TEMP.get_ExtraTagParams().Assign(get_ExtraTagParams());
					L.Width = Width;
					L.Height = Height;
					L.Caption = "";
					if (Items.Count > 0 && ItemIndex > -1)
					{
						L.Caption = Items[ItemIndex];
					}
					Result = L.RenderWAP(AContext);
				}
				finally
				{
					Elrevia.Delphi.TObjectHelper.Free(L);
				}
			}
			return Result;
		}
	
	
		[System.ComponentModel.BrowsableAttribute(false)]
		public new string Text
		{
			get
			{
				string Result = default(string);
				Result = getText();
				return Result;
			}
			set
			{
				setText(value);
			}
		}
		
		/// <summary>
		/// Label of the -1 option that RenderWML adds.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public string NoSelectionText
		{
			get
			{
				string Result = default(string);
				Result = FNoSelectionText;
				return Result;
			}
			set
			{
				FNoSelectionText = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute(-1)]
		public new int TabOrder
		{
			get
			{
				int Result = default(int);
				Result = base.TabOrder;
				return Result;
			}
			set
			{
				base.TabOrder = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool RequireSelection
		{
			get
			{
				bool Result = default(bool);
				Result = FRequireSelection;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetRequireSelection(value);
			}
		}
		
		/// <summary>
		/// Caption becomes the select tag's title attribute.
		/// </summary>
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
		
		[System.ComponentModel.Browsable(true)]
		public bool ItemsHaveValues
		{
			get
			{
				bool Result = default(bool);
				Result = FItemsHaveValues;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetItemsHaveValues(value);
			}
		}

		static CustomListComboWAP()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompListBoxWAP).TypeHandle);
		}
	
		public CustomListComboWAP() : base()
		{
		}
		
		public CustomListComboWAP(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public new class CustomListComboWAPFactory : CustomControlWAP.CustomControlWAPFactory
		{
			public static CustomListComboWAP.CustomListComboWAPFactory Instance41;
			
			public CustomListComboWAPFactory() : base()
			{
				FInstanceTypeHandle = typeof(CustomListComboWAP).TypeHandle;
				FClassParent = CustomControlWAP.CustomControlWAPFactory.Instance26;
			}
			
			static CustomListComboWAPFactory()
			{
				Instance41 = new CustomListComboWAP.CustomListComboWAPFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomListComboWAP).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object Result = default(object);
				Result = new CustomListComboWAP();
				return Result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result = default(object);
				Result = new CustomListComboWAP(AOwner);
				return Result;
			}
		}
	}
}
