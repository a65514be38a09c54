/*
 * A web list box built on the list/combo base that adds multiple selection. In single-select mode
 * the selection is just ItemIndex. In multi-select mode the selected positions live in
 * FSelectedList, which is read and written through the Selected indexer. Positions shift when
 * Items changes, so InitItems hooks the item list's OnChanging and OnChange events: the first
 * copies the old strings into FTempList, and the second moves each selected old position to the
 * new position of the same string. SetValue turns submitted semicolon-separated input into
 * ItemIndex and, in multi-select mode, into the selection.
 */
using System;
using System.Xml.Serialization;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.CompListbox32")]
	public partial class CustomListbox32 : CustomListCombo32, IIWInputControl
	{
		/// <summary>
		/// True when more than one item may be selected; it is set through SetMultiSelect, so
		/// enabling it also clears FRequireSelection.
		/// </summary>
		protected internal bool FMultiSelect;
		/// <summary>
		/// Selected positions into Items for multi-select mode; it is created in InitControl and
		/// freed in Dispose.
		/// </summary>
		protected internal TList FSelectedList;
		// Stores the old Items collection
		protected internal TDotNetStringList FTempList;

		protected internal void DoItemsChange(object Sender)
		{
			// Change the selected indexes according to the old Items Index
			if (MultiSelect && (FSelectedList.Count > 0))
			{
				// New positions are collected apart, so FSelectedList can still be checked against
				// old positions during the loop.
				TList VList = new TList();

				try
				{
					for (int I = 0; I < FTempList.Count; I++) 
					{
						if ((((TStringList) this.Items).IndexOf(FTempList.get_Strings(I)) >= 0)
							&& (FSelectedList.IndexOf(I) >= 0))
							VList.Add(((TStringList) this.Items).IndexOf(FTempList.get_Strings(I)));
					}
		
					FSelectedList.Clear();

					FSelectedList.Assign(VList, TListAssignOp.laCopy, null);
				}
				finally
				{
					// FreeAndNil takes an object by reference, so the list passes through an
					// object-typed local and VList is read back as null.
					object VObj = VList;
					SysUtils.FreeAndNil(ref VObj);
					VList = VObj as TList;
				}
			}
		}

		/// <summary>
		/// Runs before Items changes and copies the current strings, which DoItemsChange needs to
		/// know what each selected position used to hold. It uses the same guard as DoItemsChange,
		/// so nothing is copied while the selection is empty.
		/// </summary>
		protected internal void DoItemsChanging(object Sender)
		{
			// Store old Items
			if (MultiSelect && (FSelectedList.Count > 0))
				FTempList.Assign(this.Items);
		}

		/// <summary>
		/// Multi-select mode looks the position up in FSelectedList; otherwise only the position
		/// equal to ItemIndex counts as selected.
		/// </summary>
		protected internal bool GetSelected(int AIndex)
		{
			bool Result;

			if (FMultiSelect)
				Result = FSelectedList.IndexOf(AIndex) > -1;
			else
				Result = AIndex == ItemIndex;
			
			return Result;
		}

		/// <summary>
		/// Adding is guarded by GetSelected, so in multi-select mode a position is stored at most
		/// once. Clearing removes the position from FSelectedList, and the control is invalidated
		/// either way so it redraws.
		/// </summary>
		protected internal void SetSelected(int AIndex, [In]bool AValue)
		{
			if (AValue)
			{
				if (!GetSelected(AIndex))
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

		/// <summary>
		/// Enabling multiple selection turns off FRequireSelection, while disabling leaves it and
		/// the stored selection list as they are.
		/// </summary>
		protected internal void SetMultiSelect([In]bool AValue)
		{
			if (AValue)
				FRequireSelection = false;
			FMultiSelect = AValue;
		}

		/// <summary>
		/// The parent is notified with the whole string first, because Fetch removes the first
		/// token from AValue through ref. With ItemsHaveValues, the first token is compared
		/// ordinally with each item's value, and ItemIndex is left unchanged when nothing matches.
		/// Otherwise it is parsed as an integer, giving -1 for non-numeric text.
		/// </summary>
		protected internal virtual void SetValue([In]string AValue)
		{
			if (BaseInterfaces.RequiresUpdateNotification(this.Parent))
				BaseInterfaces.UpdateNotifiedInterface(this.Parent).NotifyUpdate(this, AValue);
			string S = SWStrings.Fetch(ref AValue, ";", true, true);
			if (ItemsHaveValues)
			{
				for (int I = 0; I < Items.Count; I++)
				{
					if (string.CompareOrdinal(S, Items.get_ValueFromIndex(I)) == 0)
					{
						ItemIndex = I;
						break;
					}
				}
			}
			else
			{
				ItemIndex = SysUtils.StrToIntDef(S, -1);
			}
			// The selection is rebuilt: it is cleared, the ItemIndex position is marked, then each
			// remaining token is marked. Example: with item values x,y,z the input "y;z" gives
			// ItemIndex 1 and selection {1,2}.
			if (FMultiSelect)
			{
				ResetSelection();
				this[ItemIndex] = true;
				while ((AValue != null) && (AValue.Length > 0))
				{
					S = SWStrings.Fetch(ref AValue, ";", true, true);
					int J = 0;
					if (ItemsHaveValues)
					{
						// If no value matches, J ends at Items.Count and the check below skips the
						// token.
						while ((J < Items.Count) && (string.CompareOrdinal(S, Items.get_ValueFromIndex(J)) != 0))
							J++;
					}
					else
					{
						J = SysUtils.StrToInt(S);
					}
					if (J < Items.Count)
						this[J] = true;
				}
			}
		}
		/// <summary>
		/// Forwards to the virtual SetValue, so overrides also handle interface calls.
		/// </summary>
		void IIWInputControl.SetValue(string AValue)
		{
			this.SetValue(AValue);
		}

		/// <summary>
		/// Sets the default 121 by 121 size and creates the two lists the selection code and the
		/// item-change handlers use.
		/// </summary>
		protected internal override void InitControl()
		{
			base.InitControl();
			FNeedsFormTag = true;
			Height = 121;
			Width = 121;
			FSelectedList = new TList();
			FTempList = new TDotNetStringList();
		}	

		protected internal override void InitItems()
		{
			base.InitItems();
			ItemList.set_OnChange(new TNotifyEvent(DoItemsChange));
			ItemList.set_OnChanging(new TNotifyEvent(DoItemsChanging));
		}

		/// <summary>
		/// Frees both lists, leaving the fields null, before base disposal.
		/// </summary>
		protected override void Dispose([In]bool ADispose)
		{
			object VTempList = FTempList;
			SysUtils.FreeAndNil(ref VTempList);
			FTempList = VTempList as TDotNetStringList;
			object VSelectedList = FSelectedList;
			SysUtils.FreeAndNil(ref VSelectedList);
			FSelectedList = VSelectedList as TList;

			base.Dispose(ADispose);
		}

        [Browsable(false)]
        public new TDotNetStringList Items
		{
			get
			{
				TDotNetStringList Result = base.Items;
				return Result;
			}
			set
			{
				base.Items = value;
			}
		}

        [Browsable(false)]
        public new int ItemIndex
		{
			get
			{
				int Result = base.ItemIndex;
				return Result;
			}
			set
			{
				base.ItemIndex = value;
			}
		}

        [Browsable(false)]
        public bool MultiSelect
		{
			get
			{
				bool Result = FMultiSelect;
				return Result;
			}
			[param: In]
			set
			{
				SetMultiSelect(value);
			}
		}

		/// <summary>
		/// Empties the multi-select selection and redraws; ItemIndex is not touched.
		/// </summary>
		public void ResetSelection()
		{
			FSelectedList.Clear();
			Invalidate();
		}

        /// <summary>
        /// IndexerName exposes this indexer under the name Selected to other .NET languages.
        /// </summary>
        [Browsable(false), IndexerNameAttribute("Selected")]
        public bool this[int AIndex]
		{
			get
			{
				bool Result = GetSelected(AIndex);
				return Result;
			}
			[param: In]
			set
			{
				SetSelected(AIndex, value);
			}
		}

		
		public bool get_Editable()
		{
			bool Result = base.Editable;
			return Result;
		}
		
		public virtual void set_Editable(bool aValue)
		{
			base.Editable = aValue;
		}
		

        [Browsable(true)]
		public new int TabOrder
		{
			get
			{
				int Result = base.TabOrder;
				return Result;
			}
			set
			{
				base.TabOrder = value;
			}
		}

		/// <summary>
		/// Creates CustomListbox32 instances and names the list/combo prototype Instance38 as its
		/// class parent.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ListboxClassFactory : CustomListCombo32.ListComboClassInfo
		{
			// Methods
			public ListboxClassFactory()
			{
				this.FInstanceTypeHandle = typeof(CustomListbox32).TypeHandle;
				this.FClassParent = CustomListCombo32.ListComboClassInfo.Instance38;
			}
		
			// Fields
			public static CustomListbox32.ListboxClassFactory Instance58;
		
			// Methods
			public override object CreateInstance()
			{
				object Result;
				Result = new CustomListbox32();
				return Result;
			}
		
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result;
				Result = new CustomListbox32(AOwner);
				return Result;
			}
		
			// Class Constructor
		
			static ListboxClassFactory()
			{
				// Running CustomListbox32's static constructor here also forces CompListbox32's,
				// so that unit is set up before the factory is used.
				Instance58 = new CustomListbox32.ListboxClassFactory();
				RuntimeHelpers.RunClassConstructor(typeof(CustomListbox32).TypeHandle);
			}
		}

        static CustomListbox32()
        {
            RuntimeHelpers.RunClassConstructor(typeof(CompListbox32).TypeHandle);
        }

		public CustomListbox32()
		{
		}
		
		public CustomListbox32(TPlatformComponent AOwner)
			: base(AOwner)
		{
		}
		

		public ControlEncode get_ControlEncode()
		{
			ControlEncode Result;
			Result = base.ControlEncode;
			return Result;
		}
		
		public void set_ControlEncode(ControlEncode AValue)
		{
			base.ControlEncode = AValue;
		}
		
		protected internal override void SetFileValue(THTTPFile AFile)
		{
			base.SetFileValue(AFile);
		}
		
		protected internal bool get_NonEditableAsLabel()
		{
			bool Result;
			Result = base.NonEditableAsLabel;
			return Result;
		}
		
		protected internal void set_NonEditableAsLabel(bool AValue)
		{
			base.NonEditableAsLabel = AValue;
		}
		
		protected internal override void GetInputControlNames(TStringList ANames)
		{
			base.GetInputControlNames(ANames);
		}
		
		protected internal override bool IsForThisControl(string AName)
		{
			bool Result;
			Result = base.IsForThisControl(AName);
			return Result;
		}
	}
}
