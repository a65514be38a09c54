/*
 * Implements a web list/combo control whose items live in a string list created on first use.
 * Changing the list, the background color, the value mode or the selected index marks the control
 * for refresh and invalidates it. The selected index is kept in FItemIndex and checked against the
 * list's count when it is written and when Text is read. Text returns the selected entry, trimmed
 * at a position found in it when items carry values. When the control renders, RenderStyle adds a
 * background rule and RenderScripts registers a client initialization call that names the control.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Torrerix.Intraweb.Units;
namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.CompListbox")]
	public class CustomListCombo : CustomControl
	{
		/// <summary>
		/// Sent to the client as the first numeric flag in RenderScripts: 1 when true, 0 otherwise.
		/// </summary>
		internal bool autoHideOnMenuActivation;
		/// <summary>
		/// Backing list for Items; it stays null until GetItems first runs InitItems, and Dispose
		/// frees it again.
		/// </summary>
		internal TDotNetStringList itemStrings;
		protected internal Color FBGColor;
		/// <summary>
		/// Selected position, with -1 for none; InitControl, Clear, SetItems (when the list shrinks
		/// or empties) and getText (when the index is past the end) set it to -1.
		/// </summary>
		protected internal int FItemIndex;
		protected internal bool FItemsHaveValues;
		protected internal bool FRequireSelection;
		protected internal string FNoSelectionText;
		protected internal TNotifyEvent FOnChange;
		protected internal bool FUseSize;
		protected internal bool FRequired;
		protected internal Color FFocusColor;
		/// <summary>
		/// Hooking OnChange here makes any edit to the list, not only assigning Items, set
		/// DoRefreshControl and invalidate the control.
		/// </summary>
		protected internal virtual void InitItems()
		{
			itemStrings = new TDotNetStringList();
			itemStrings.set_OnChange(OnItemsChange);
		}
		protected internal void SetBGColor([In] Color Value)
		{
			FBGColor = Value;
			Invalidate();
		}
		protected internal void OnItemsChange(object ASender)
		{
			DoRefreshControl = true;
			Invalidate();
		}
		/// <summary>
		/// Raises the single stored OnChange handler with this control as sender; nothing happens
		/// when no handler is attached.
		/// </summary>
		protected internal void DoChange()
		{
			if (get_OnChange() != null)
			{
				get_OnChange().Invoke(this);
			}
		}
		protected internal bool GetSorted()
		{
			bool result = Items.Sorted;
			return result;
		}
		protected internal override string getText()
		{
			string result;
			// Only an index inside 0..Count-1 yields text; for example, ItemIndex 3 with Count 3
			// falls to the else branch.
			if (ItemIndex > -1 && ItemIndex < Items.Count)
			{
				if (ItemsHaveValues)
				{
					// With values, the marker string is looked up in one read of the selected
					// entry, and the result is taken from a second read of it, starting at the
					// position derived from that lookup.
					string src = Items.get_Strings(ItemIndex);
					int pos = Elrevia.Delphi.Units.System.Pos(".A75A3C35FE824128BCBE0BF246BC48D9", src) + 1;
					string value = Items.get_Strings(ItemIndex);
					result = Elrevia.Delphi.Units.System.eat(value, pos, value?.Length ?? 0);
				}
				else
				{
					result = Items.get_Strings(ItemIndex);
				}
			}
			else
			{
				// Reading Text has a side effect: an index left past the end (for example 5 after
				// the list shrank to 3) is reset to -1 through the setter, while -1 itself just
				// yields an empty string.
				if (ItemIndex >= Items.Count)
				{
					ItemIndex = -1;
				}
				result = "";
			}
			return result;
		}
		protected internal void SetItems(TDotNetStringList AValue)
		{
			// The selection survives only when the new list has at least as many entries as the
			// current one, so replacing 5 entries with 3 clears it and replacing 3 with 5 keeps
			// it. The check runs before Assign, because after Assign Items.Count would already be
			// the new count.
			if (AValue.Count == 0 || AValue.Count < Items.Count)
			{
				FItemIndex = -1;
			}
			Items.Assign(AValue);
			Invalidate();
		}
		protected internal TDotNetStringList GetItems()
		{
			TDotNetStringList result;
			// Lazy creation: the first read of Items builds the list and wires up its change
			// handler.
			if (itemStrings == null)
			{
				InitItems();
			}
			result = itemStrings;
			return result;
		}
		protected internal virtual void SetItemIndex(int AIndex)
		{
			// While IsLoading is true, any value is stored as it is, with no count check and no
			// refresh.
			if (IsLoading)
			{
				FItemIndex = AIndex;
			}
			else if (AIndex < Items.Count && FItemIndex != AIndex)
			{
				FItemIndex = AIndex;
				DoRefreshControl = true;
				Invalidate();
			}
		}
		protected internal virtual void SetRequireSelection([In] bool AValue)
		{
			FRequireSelection = AValue;
		}
		protected internal void SetSorted(bool AValue)
		{
			Items.Sorted = AValue;
			Invalidate();
		}
		protected internal void SetUseSize([In] bool AValue)
		{
			// Mirrors the value into the base RenderSize flag, so the two do not differ after a
			// set through UseSize.
			RenderSize = AValue;
			FUseSize = AValue;
		}
		protected internal void SetItemsHaveValues([In] bool Value)
		{
			FItemsHaveValues = Value;
			Invalidate();
		}
		protected internal override void RenderScripts(BaseHTMLComponentContext AComponentContext)
		{
			base.RenderScripts(AComponentContext);
			Component40Context C = AComponentContext as Component40Context;
			string[] parts = new string[6];
			// Builds the call text; for example, with HTMLName "LB1" and AutoHideOnMenuActivation
			// false the result is input.addInitializationProc("customListCombo1","LB1","LB1",0,0);
			parts[0] = "input.addInitializationProc(\"customListCombo1\",\"";
			parts[1] = HTMLName;
			parts[2] = "\",\"";
			parts[3] = HTMLName;
			parts[4] = "\"";
			parts[5] = autoHideOnMenuActivation ? ",1,0);" : ",0,0);";
			C.AddToIWCLInitProc(string.Concat(parts));
		}
		protected internal override void InitControl()
		{
			base.InitControl();
			// Starts with the same color constant that RenderStyle tests against, so a new control
			// emits no background rule.
			FBGColor = Torrerix.Intraweb.Units.ColorUnit.fromTColor((TColor)(536870911u));
			FItemIndex = -1;
			FCanReceiveFocus = true;
			FFocusColor = Torrerix.Intraweb.Units.ColorUnit.fromTColor((TColor)(536870911u));
			Enabled = true;
			FNeedsFormTag = true;
			// Set through the property so that the virtual SetRequireSelection runs, which lets a
			// subclass react during initialization.
			RequireSelection = true;
			FRequired = false;
			FNoSelectionText = ".E5F51EAD24644D429885AE72A1D7E09D";
			FUseSize = true;
		}
		/// <summary>
		/// Returns false for every user agent; being virtual, it can be overridden.
		/// </summary>
		protected internal virtual bool RenderOnChangeIntoTag(string AUserAgent)
		{
			bool result = false;
			return result;
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		protected internal TDotNetStringList Items
		{
			get
			{
				TDotNetStringList result = GetItems();
				return result;
			}
			set
			{
				SetItems(value);
			}
		}
		[Bindable(true)]
		protected internal int ItemIndex
		{
			get
			{
				int result = FItemIndex;
				return result;
			}
			set
			{
				SetItemIndex(value);
			}
		}
		protected internal bool Sorted
		{
			get
			{
				bool result = GetSorted();
				return result;
			}
			set
			{
				SetSorted(value);
			}
		}
		protected override void Dispose(bool ADispose)
		{
			// FreeAndNil takes a ref object, so the field goes through a local and is written
			// back, which leaves itemStrings null; a later read of Items would then build a fresh
			// list.
			object obj = itemStrings;
			SysUtils.FreeAndNil(ref obj);
			itemStrings = obj as TDotNetStringList;
			base.Dispose(ADispose);
		}
		public virtual void Clear()
		{
			// The index is cleared before the list; -1 passes SetItemIndex's check for any count,
			// and Items.Clear then fires OnItemsChange.
			ItemIndex = -1;
			Items.Clear();
		}
		public override string RenderStyle(BaseHTMLComponentContext AContext)
		{
			string result;
			result = base.RenderStyle(AContext);
			// Adds a rule only when BGColor differs from the constant that InitControl sets as the
			// default; the rule is the fixed prefix, the RGB string and a semicolon.
			if (ColorUnit.toTColor(BGColor) != (TColor)(536870911u))
			{
				result = result + ".5354749C4A854584B1BC2FBE28AD4BCE" + ColorUnit.ColorToRGBString(BGColor) + ";";
			}
			return result;
		}
		[Browsable(false)]
		public string Text
		{
			get
			{
				string result = getText();
				return result;
			}
			set
			{
				setText(value);
			}
		}
		[Browsable(true)]
		public bool Enabled
		{
			get
			{
				bool result = base.Enabled;
				return result;
			}
			set
			{
				base.Enabled = value;
			}
		}
		[Browsable(true)]
		public Color BGColor
		{
			get
			{
				Color result = FBGColor;
				return result;
			}
			[param: In]
			set
			{
				SetBGColor(value);
			}
		}
		[Browsable(true)]
		public override TDotNetStringList ExtraTagParams
		{
			get
			{
				TDotNetStringList result = base.ExtraTagParams;
				return result;
			}
			[param: In]
			set
			{
				base.ExtraTagParams = value;
			}
		}
		[Browsable(true)]
		public WebFont WebFont
		{
			get
			{
				WebFont result = base.WebFont;
				return result;
			}
			set
			{
				base.WebFont = value;
			}
		}
		[Browsable(true)]
		public Color FocusColor
		{
			get
			{
				Color result = FFocusColor;
				return result;
			}
			set
			{
				FFocusColor = value;
			}
		}
		[Browsable(true)]
		public bool AutoHideOnMenuActivation
		{
			get
			{
				bool result = autoHideOnMenuActivation;
				return result;
			}
			set
			{
				autoHideOnMenuActivation = value;
			}
		}
		[Browsable(true)]
		public bool ItemsHaveValues
		{
			get
			{
				bool result = FItemsHaveValues;
				return result;
			}
			[param: In]
			set
			{
				SetItemsHaveValues(value);
			}
		}
		[Browsable(true)]
		public string NoSelectionText
		{
			get
			{
				string result = FNoSelectionText;
				return result;
			}
			set
			{
				FNoSelectionText = value;
			}
		}
		[Browsable(true)]
		public bool Required
		{
			get
			{
				bool result = FRequired;
				return result;
			}
			set
			{
				FRequired = value;
			}
		}
		[Browsable(true)]
		public bool RequireSelection
		{
			get
			{
				bool result = FRequireSelection;
				return result;
			}
			[param: In]
			set
			{
				SetRequireSelection(value);
			}
		}
		[Browsable(true)]
		public ScriptEvents ScriptEvents
		{
			get
			{
				ScriptEvents result = base.ScriptEvents;
				return result;
			}
			set
			{
				base.ScriptEvents = value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			TNotifyEvent result = FOnChange;
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}
		/// <summary>
		/// Holds one handler only: add replaces whatever was attached, and remove clears it only
		/// when the given delegate is the one stored.
		/// </summary>
		public event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnChange() == (object)value)
				{
					set_OnChange(null);
				}
			}
		}
		[Browsable(true)]
		public bool UseSize
		{
			get
			{
				bool result = FUseSize;
				return result;
			}
			[param: In]
			set
			{
				SetUseSize(value);
			}
		}
		/// <summary>
		/// Forces the CompListbox unit's static initialization before this class is first used.
		/// </summary>
		static CustomListCombo()
		{
			RuntimeHelpers.RunClassConstructor(typeof(CompListbox).TypeHandle);
		}
		public CustomListCombo()
		{
		}
		public CustomListCombo(TPlatformComponent AOwner) : base(AOwner)
		{
		}
		[ComVisible(false), CLSCompliant(false)]
		public class CustomListComboFactory : CustomControl.CustomControlClass
		{
			public static CustomListCombo.CustomListComboFactory Instance35;
			public CustomListComboFactory()
			{
				FInstanceTypeHandle = typeof(CustomListCombo).TypeHandle;
				FClassParent = CustomControl.CustomControlClass.Instance2;
			}
			/// <summary>
			/// Creates the shared factory instance, then runs CustomListCombo's static constructor
			/// so that the unit setup has run as well.
			/// </summary>
			static CustomListComboFactory()
			{
				Instance35 = new CustomListCombo.CustomListComboFactory();
				RuntimeHelpers.RunClassConstructor(typeof(CustomListCombo).TypeHandle);
			}
			/// <summary>
			/// The two overloads match the two constructors: one without an owner and one owned by
			/// AOwner.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new CustomListCombo();
				return result;
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object result = new CustomListCombo(AOwner);
				return result;
			}
		}
	}
}
