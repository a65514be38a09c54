/*
 * Implements a WAP list box that adds multi-selection to the shared list/combo control. With
 * multi-select on, the selection is kept as item indexes in FSelectedList; otherwise ItemIndex
 * holds it. The Selected indexer goes through GetSelected and SetSelected. DoItemsChanging
 * snapshots the item strings into FTempList, and DoItemsChange uses that snapshot to move selected
 * indexes to the items' new positions, so the two must run in that order around a change.
 */
namespace Torrerix.Intraweb {
	
	using System;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	


	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CompListBoxWAP")]
	public partial class CustomListBoxWAP : CustomListComboWAP, IIWInputControl
	{
		/// <summary>
		/// Indexes of the selected items, used while FMultiSelect is true; in that mode SetSelected
		/// adds an index only if it is not already present.
		/// </summary>
		protected internal TList FSelectedList;
		/// <summary>
		/// Copy of Items taken by DoItemsChanging; only DoItemsChange reads it.
		/// </summary>
		protected internal TDotNetStringList FTempList;
		protected internal bool FMultiSelect;
	
		protected internal bool GetSelected(int AIndex)
		{
			bool Result = default(bool);
			if (FMultiSelect)
			{
				Result = FSelectedList.IndexOf(AIndex) > -1;
			}
			else
			{
				// Without multi-select, only the current ItemIndex counts as selected, and
				// FSelectedList is not consulted.
				Result = AIndex == ItemIndex;
			}
			return Result;
		}
	
		protected internal void SetSelected(int AIndex, [System.Runtime.InteropServices.In] bool AValue)
		{
			if (AValue)
			{
				if (! GetSelected(AIndex))
				{
					FSelectedList.Add(AIndex);
				}
			}
			else
			{
				FSelectedList.Remove(AIndex);
			}
			Invalidate();
		}
	
		protected internal override void InitControl()
		{
			base.InitControl();
			// The size is a default. FMultiSelect is set on the field directly, so
			// RequireSelection keeps the true that the base InitControl gave it, unlike a change
			// made through SetMultiSelect.
			Height = 21;
			Width = 121;
			FSelectedList = new TList();
			FMultiSelect = true;
			FTempList = new TDotNetStringList();
		}
	
		protected internal void DoItemsChange(object Sender)
		{
			// Remaps the selection by item text: for old items [a, b, c] with {0, 2} selected and
			// new items [c, a], a moves to 1, b is gone and c moves to 0, giving {1, 0}.
			if (MultiSelect && FSelectedList.Count > 0)
			{
				TList L = new TList();
				try
				{
					for (int TempLoopVar_I = 0, TempLoopVar_J = FTempList.Count - 1, TempLoopVar_K = 1; (TempLoopVar_K > 0) ? TempLoopVar_I <= TempLoopVar_J : TempLoopVar_I >= TempLoopVar_J; TempLoopVar_I += TempLoopVar_K)
					{
						int I = TempLoopVar_I;
						if (Items.IndexOf(FTempList[I]) >= 0)
						{
							if (FSelectedList.IndexOf(I) >= 0)
							{
								L.Add(Items.IndexOf(FTempList[I]));
							}
						}
					}
					// The new indexes replace the old set only after the loop, because the loop
					// still reads FSelectedList by old index.
					FSelectedList.Clear();
					FSelectedList.Assign(L, TListAssignOp.laCopy, null);
				}
				finally
				{
					object TempL = L;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempL);
					L = TempL as TList;
				}
			}
		}
	
		protected internal void DoItemsChanging(object Sender)
		{
			if (MultiSelect && FSelectedList.Count > 0)
			{
				// Takes the snapshot only when a multi-selection exists; otherwise DoItemsChange
				// has nothing to remap and skips as well.
				FTempList.Assign(Items);
			}
		}
	
		protected internal void SetMultiSelect([System.Runtime.InteropServices.In] bool AValue)
		{
			if (AValue)
			{
				// Turning multi-select on drops RequireSelection, while turning it off leaves
				// RequireSelection as it was.
				FRequireSelection = false;
			}
			FMultiSelect = AValue;
		}
	
		protected internal virtual void SetValue([System.Runtime.InteropServices.In] string AValue)
		{
			// The parent is notified before the value is applied.
			if (Units.BaseInterfaces.RequiresUpdateNotification(Parent))
			{
				Units.BaseInterfaces.UpdateNotifiedInterface(Parent).NotifyUpdate(this, AValue);
			}
			string C = AValue;
			if (ItemsHaveValues)
			{
				int I;
				for (I = 0; I < Items.Count; I++)
				{
					if (C == Items.get_ValueFromIndex(I))
					{
						ItemIndex = I;
						break;
					}
				}
				if (I == Items.Count)
				{
					ItemIndex = -1;
					Invalidate();
				}
			}
			else
			{
				// Without item values, the text Fetch returns is parsed as a number, and text
				// StrToIntDef cannot parse gives -1. An index at or above Items.Count is ignored
				// by SetItemIndex, which keeps the previous index.
				ItemIndex = Elrevia.Vcl.Units.SysUtils.StrToIntDef(Units.SWStrings.Fetch(ref C, "-", true, true), -1);
			}
			Invalidate();
		}
	
		void IIWInputControl.SetValue(string AValue)
		{
			this.SetValue(AValue);
		}
	
		protected override void Dispose(bool ADispose)
		{
			// Both lists are freed and their fields left null before the base control is disposed.
			object TempList = FTempList;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempList);
			FTempList = TempList as TDotNetStringList;
			object SelectedList = FSelectedList;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref SelectedList);
			FSelectedList = SelectedList as TList;
			base.Dispose(ADispose);
		}
	
		public void ResetSelection()
		{
			// Clears only the multi-select set and leaves ItemIndex unchanged.
			FSelectedList.Clear();
			Invalidate();
		}
	
		[System.ComponentModel.BrowsableAttribute(false)]
		public new TDotNetStringList Items
		{
			get
			{
				TDotNetStringList Result = default(TDotNetStringList);
				Result = base.Items;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.Items = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public new int ItemIndex
		{
			get
			{
				int Result = default(int);
				Result = base.ItemIndex;
				return Result;
			}
			set
			{
				base.ItemIndex = value;
			}
		}
		
		
		/// <summary>
		/// IndexerName makes this indexer appear as Selected to other .NET languages; writes go
		/// through SetSelected, which also repaints.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Selected")]
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool this[int AIndex]
		{
			get
			{
				bool Result = default(bool);
				Result = GetSelected(AIndex);
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetSelected(AIndex, value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool MultiSelect
		{
			get
			{
				bool Result = default(bool);
				Result = FMultiSelect;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetMultiSelect(value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_Editable()
		{
			bool Result = default(bool);
			Result = base.Editable;
			return Result;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public virtual void set_Editable(bool aValue)
		{
			base.Editable = aValue;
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

		static CustomListBoxWAP()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompListBoxWAP).TypeHandle);
		}
	
		public CustomListBoxWAP() : base()
		{
		}
		
		public CustomListBoxWAP(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		protected internal new ControlEncode get_ControlEncode()
		{
			ControlEncode Result = default(ControlEncode);
			Result = base.ControlEncode;
			return Result;
		}
		
		protected internal new void set_ControlEncode(ControlEncode AValue)
		{
			base.ControlEncode = AValue;
		}
		
		protected internal new void SetFileValue(THTTPFile AFile)
		{
			base.SetFileValue(AFile);
		}
		
		/// <summary>
		/// The explicit IIWInputControl members only forward to the class's own members, so
		/// behaviour changes belong in those members.
		/// </summary>
		void IIWInputControl.SetFileValue(THTTPFile AFile)
		{
			this.SetFileValue(AFile);
		}
		
		protected internal new bool get_NonEditableAsLabel()
		{
			bool Result = default(bool);
			Result = base.NonEditableAsLabel;
			return Result;
		}
		
		protected internal new void set_NonEditableAsLabel(bool AValue)
		{
			base.NonEditableAsLabel = AValue;
		}
		
		protected internal new void GetInputControlNames(TStringList ANames)
		{
			base.GetInputControlNames(ANames);
		}
		
		void IIWInputControl.GetInputControlNames(TStringList ANames)
		{
			this.GetInputControlNames(ANames);
		}
		
		protected internal new bool IsForThisControl(string AName)
		{
			bool Result = default(bool);
			Result = base.IsForThisControl(AName);
			return Result;
		}
		
		bool IIWInputControl.IsForThisControl(string AName)
		{
			return this.IsForThisControl(AName);
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public new class CustomListBoxWAPFactory : CustomListComboWAP.CustomListComboWAPFactory
		{
			public static CustomListBoxWAP.CustomListBoxWAPFactory Instance57;
			
			public CustomListBoxWAPFactory() : base()
			{
				FInstanceTypeHandle = typeof(CustomListBoxWAP).TypeHandle;
				FClassParent = CustomListComboWAP.CustomListComboWAPFactory.Instance41;
			}
			
			static CustomListBoxWAPFactory()
			{
				Instance57 = new CustomListBoxWAP.CustomListBoxWAPFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomListBoxWAP).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object Result = default(object);
				Result = new CustomListBoxWAP();
				return Result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result = default(object);
				Result = new CustomListBoxWAP(AOwner);
				return Result;
			}
		}
	}
}
