/*
 * Implements a web radio-group control and a subclass that exposes its properties to the designer.
 * Items live in a string list, ItemIndex marks the checked one, and RenderHTML emits one input tag
 * and one label tag per item inside a single outer tag. A posted value arrives through Submit,
 * which only stores the raw text, and through SetValue, which parses it as an index, updates
 * ItemIndex, invalidates and raises the inherited click. Changing ItemIndex or the item list sets
 * DoRefreshControl. Each class has a nested factory whose static instance links to its base
 * class's factory and creates instances with or without an owner.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.ExtCtrlsUnit")]
	public partial class CustomRadioGroup: CustomControl, IIWInputControl, IIWSubmitControl
	{

		/// <summary>
		/// Raw text from the last Submit call; GetSubmitParam returns it unchanged, and nothing in
		/// this class parses it.
		/// </summary>
		protected internal string FSubmitParam;
		/// <summary>
		/// Zero-based index of the checked item. SetValue stores -1 for text that isn't an integer,
		/// and RenderHTML then checks no item because no loop index equals -1.
		/// </summary>
		protected internal int FItemIndex;
		/// <summary>
		/// Created in InitControl with its OnChange hooked to OnItemsChange; freed and set to null
		/// in Dispose.
		/// </summary>
		protected internal TDotNetStringList FItems;
		protected internal RadioGroupLayout FLayout;

		static CustomRadioGroup()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ExtCtrlsUnit).TypeHandle);
		}

		public CustomRadioGroup()
		{
		}

		public CustomRadioGroup(TPlatformComponent AOwner):base(AOwner)
		{
		}

		/// <summary>
		/// FreeAndNil takes a ref object, so the field goes through a temporary and is cast back,
		/// which leaves FItems null once the list is freed.
		/// </summary>
		protected override void Dispose(bool ADispose)
		{
			object temp;
			temp = FItems;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref temp);
			FItems = temp as TDotNetStringList;
			base.Dispose(ADispose);
		}

		protected internal void SetItemIndex(int AIndex)
		{
			// A refresh is marked only when the index actually changes; unlike SetValue, this
			// neither invalidates nor raises the click.
			if (AIndex != FItemIndex)
			{
				FItemIndex = AIndex;
				DoRefreshControl = true;
			}
		}

		/// <summary>
		/// Hooked as FItems' OnChange in InitControl, so edits to the list mark a refresh and
		/// invalidate without any setter being called.
		/// </summary>
		protected internal void OnItemsChange(object ASender)
		{
			DoRefreshControl = true;
			this.Invalidate();
		}

		protected internal void SetItems(TDotNetStringList AValue)
		{
			// FItems stays the same list object, and its content is taken from AValue through
			// Assign.
			FItems.Assign(AValue);
			this.Invalidate();
		}

		protected internal void SetLayout(RadioGroupLayout AValue)
		{
			FLayout = AValue;
			this.Invalidate();
		}

		/// <summary>
		/// The parent is told first, with the raw string, when it asks for update notification. The
		/// text is then read as an integer, with -1 if it doesn't parse: "2" selects the third item
		/// and "abc" clears the choice. Only a changed index invalidates and raises the click.
		/// </summary>
		protected internal virtual void SetValue(string AValue)
		{
			if (Torrerix.Intraweb.Units.BaseInterfaces.RequiresUpdateNotification(Parent))
			Torrerix.Intraweb.Units.BaseInterfaces.UpdateNotifiedInterface(Parent).NotifyUpdate(this, AValue);
			int c;
			c = Elrevia.Vcl.Units.SysUtils.StrToIntDef(AValue, -1);
			if (ItemIndex != c)
			{
				ItemIndex = c;
				this.Invalidate();
				// Calls the inherited click directly because this class overrides DoClick with an
				// empty body, so a virtual call here would do nothing.
				base.DoClick();
			}
		}

		void IIWInputControl.SetValue(string AValue)
		{
			this.SetValue( AValue );
		}

		protected internal override void HookEvents(PageContext40 AContext, ScriptEvents AScriptEvents)
		{
			base.HookEvents(AContext, AScriptEvents);
			// Non-editable groups hook no script event. Otherwise the handler text is the submit
			// handler when an OnClick handler is assigned, and empty when none is.
			if (base.Editable)
			{
				AScriptEvents.HookEvent(string.Intern(StringDecryptor.DecryptString("", 2058834367)), Torrerix.Intraweb.Units.SWSystem.iif(HasOnClick(), this.SubmitHandler("", "", false), ""));
			}
		}

		protected internal override void Submit(string AValue)
		{
			FSubmitParam = AValue;
		}

		protected internal override void GetInputControlNames(Elrevia.Vcl.TStringList ANames)
		{
			// Registers one input name for the whole group, HTMLName plus a fixed suffix, not one
			// name per item.
			ANames.Add(this.HTMLName + string.Intern(StringDecryptor.DecryptString("", 1934405827)));
		}

		protected internal override bool IsForThisControl(string AName)
		{
			bool Result;
			// CompareStrings returning 0 means the posted name equals HTMLName plus its fixed
			// suffix.
			Result = Elrevia.Delphi.Units.System.CompareStrings(AName, this.HTMLName + string.Intern(StringDecryptor.DecryptString("", 1135443150))) == 0;
			return Result;
		}

		/// <summary>
		/// The OnChange hook can only be set after the list is created; 89 by 112 is just the
		/// starting size.
		/// </summary>
		protected internal override void InitControl()
		{
			base.InitControl();
			FItems = new TDotNetStringList();
			FItems.set_OnChange(OnItemsChange);
			FNeedsFormTag = true;
			this.Width = 89;
			this.Height = 112;
		}

		/// <summary>
		/// Virtual calls to DoClick do nothing for this control; the inherited click runs where
		/// SetValue calls base.DoClick.
		/// </summary>
		protected internal override void DoClick()
		{
		}

		public string GetSubmitParam()
		{
			string Result;
			Result = FSubmitParam;
			return Result;
		}

		/// <summary>
		/// Each item gets three string parameters on its input tag: HTMLName plus a fixed suffix,
		/// which is the same for every item; HTMLName with another suffix and the one-based i+1;
		/// and the zero-based i as text, which is what SetValue later parses. The checked and
		/// disabled flags are added as bare text or as empty text.
		/// </summary>
		public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
		{
			Elrevia.Delphi.AnsiString tagName = new Elrevia.Delphi.AnsiString();
			tagName.Data = new byte[] { 68, 73, 86 };
			HTMLTag S;
			S = new HTMLTag(tagName, (MarkupLanguageElement)null, default(BindingMode));
			try
			{
				int __stop1 = Items.Count-1;
				for (int i = 0; i <= __stop1; i++)
				{
					HTMLTag FInput;
					FInput = S.Contents.AddTag(string.Intern(StringDecryptor.DecryptString("", 1088307642)), false);
					FInput.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 453352711)), string.Intern(StringDecryptor.DecryptString("", 32067418)));
					// The flag is added only on the item whose index equals ItemIndex, so an
					// out-of-range index marks none.
					FInput.Add(Torrerix.Intraweb.Units.SWSystem.iif(ItemIndex == i, string.Intern(StringDecryptor.DecryptString("", 251351939)), ""));
					FInput.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 1210754957)), this.HTMLName + string.Intern(StringDecryptor.DecryptString("", 1388013463)));
					FInput.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 802772914)), this.HTMLName + string.Intern(StringDecryptor.DecryptString("", 1146943150)) + System.Convert.ToString(i + 1));
					FInput.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 2068758754)), System.Convert.ToString(i));
					// The flag is added when the control is disabled or not editable, which is the
					// same condition under which the label below gets no parameter.
					FInput.Add(Torrerix.Intraweb.Units.SWSystem.iif(!(this.Enabled && base.Editable), string.Intern(StringDecryptor.DecryptString("", 221954228)), ""));
					HTMLTag FLabel;
					FLabel = S.Contents.AddTag(string.Intern(StringDecryptor.DecryptString("", 629381220)), false);
					if (this.Enabled && base.Editable)
					{
						// The label's parameter wraps HTMLName and i+1 between fixed strings. With
						// three items the numbers are 1, 2 and 3, while the input values are 0, 1
						// and 2.
						FLabel.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 943066822)), string.Intern(StringDecryptor.DecryptString("", 258256056)) + this.HTMLName + string.Intern(StringDecryptor.DecryptString("", 1604734344)) + System.Convert.ToString(i + 1) + string.Intern(StringDecryptor.DecryptString("", 1909518859)));
					}
					FLabel.Contents.AddText(Items[i], false);
					// The separator text follows every item, the last one included, and is chosen
					// by whether Layout is vertical.
					S.Contents.AddText(Torrerix.Intraweb.Units.SWSystem.iif(this.Layout == RadioGroupLayout.glVertical, string.Intern(StringDecryptor.DecryptString("", 1942483026)), string.Intern(StringDecryptor.DecryptString("", 1662426070))), false);
				}
			}
			catch (System.Exception)
			{
				// On any exception the partly built tag is freed before rethrowing, so the caller
				// gets either a complete tag or nothing.
				object temp;
				temp = S;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref temp);
				S = temp as HTMLTag;
				throw;
			}
			return S;
		}

		public override string RenderStyle(BaseHTMLComponentContext AContext)
		{
			string Result;
			// Extra style text is appended only for the horizontal layout; any other layout gets
			// just the inherited style.
			Result = base.RenderStyle(AContext) + Torrerix.Intraweb.Units.SWSystem.iif(this.FLayout == RadioGroupLayout.glHorizontal, string.Intern(StringDecryptor.DecryptString("", 1859620234)), "");
			return Result;
		}

		[Browsable(false)]
		public int ItemIndex
		{
			get
			{
			return FItemIndex;
			}
			set
			{
				// Goes through SetItemIndex so that a refresh is marked only on a change.
				SetItemIndex(value);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		public TDotNetStringList Items
		{
			get
			{
			TDotNetStringList Result;
			Result = FItems;
			return Result;
			}
			set
			{
				SetItems(value);
			}
		}

		[Browsable(false)]
		public RadioGroupLayout Layout
		{
			get
			{
			return FLayout;
			}
			set
			{
				SetLayout(value);
			}
		}

		/// <summary>
		/// Synchronized wrappers that forward the click handler to the inherited accessors and
		/// event.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public System.EventHandler get_OnClick()
		{
			System.EventHandler Result;
			Result = base.get_OnClick();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(System.EventHandler Value)
		{
			base.set_OnClick(Value);
		}

		public event System.EventHandler OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnClick += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnClick -= value;
			}
		}

		[Browsable(true)]
		public string Confirmation
		{
			get
			{
			string Result;
			Result = base.Confirmation;
			return Result;
			}
			set
			{
				base.Confirmation = value;
			}
		}

		protected internal TSubmitProc getSubmitProc()
		{
			TSubmitProc Result;
			Result = base.getSubmitProc();
			return Result;
		}

		TSubmitProc IIWSubmitControl.getSubmitProc()
		{
			return this.getSubmitProc();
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

		protected internal bool get_Editable()
		{
			bool Result;
			Result = base.Editable;
			return Result;
		}

		protected internal override void set_Editable(bool aValue)
		{
			base.set_Editable(aValue);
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

		/// <summary>
		/// Class-reference object for CustomRadioGroup. FClassParent points at the CustomControl
		/// factory, so the factory chain follows the class hierarchy.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class CustomRadioGroupFactory: CustomControl.CustomControlClass
		{
			public static CustomRadioGroup.CustomRadioGroupFactory Instance62;

			public CustomRadioGroupFactory()
			{
				FInstanceTypeHandle = typeof(CustomRadioGroup).TypeHandle;
				FClassParent = CustomControl.CustomControlClass.Instance2;
			}

			/// <summary>
			/// Fills Instance62 when the type loads, then forces CustomRadioGroup's class
			/// constructor, which in turn runs the unit's.
			/// </summary>
			static CustomRadioGroupFactory()
			{
				Instance62 = new CustomRadioGroup.CustomRadioGroupFactory();
				RuntimeHelpers.RunClassConstructor(typeof(CustomRadioGroup).TypeHandle);
			}

			public override object CreateInstance()
			{
				object Result;
				Result = new CustomRadioGroup();
				return Result;
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result;
				Result = new CustomRadioGroup(AOwner);
				return Result;
			}
		}
	}

	/// <summary>
	/// Republishes inherited properties with Browsable(true) so they appear in the designer; each
	/// accessor just forwards to the base member.
	/// </summary>
	[ToolboxItem(true)]
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.ExtCtrlsUnit")]
	[ToolboxBitmap(typeof(RadioGroup), "RadioGroup.bmp")]
	public class RadioGroup: CustomRadioGroup
	{

		public bool Editable
		{
			get
			{
			bool Result;
			Result = ((BaseHTMLControl)this).Editable;
			return Result;
			}
			set
			{
				base.Editable = value;
			}
		}

		[Browsable(true)]
		public bool Enabled
		{
			get
			{
			bool Result;
			Result = base.Enabled;
			return Result;
			}
			set
			{
				base.Enabled = value;
			}
		}

		[Browsable(true)]
		public WebFont WebFont
		{
			get
			{
			WebFont Result;
			Result = base.WebFont;
			return Result;
			}
			set
			{
				base.WebFont = value;
			}
		}

		[Browsable(true)]
		public string FriendlyName
		{
			get
			{
			string Result;
			Result = base.FriendlyName;
			return Result;
			}
			set
			{
				base.FriendlyName = value;
			}
		}

		[Browsable(true)]
		public int ItemIndex
		{
			get
			{
			int Result;
			Result = base.ItemIndex;
			return Result;
			}
			set
			{
				base.ItemIndex = value;
			}
		}

		[Browsable(true)]
		public TDotNetStringList Items
		{
			get
			{
			TDotNetStringList Result;
			Result = base.Items;
			return Result;
			}
			set
			{
				base.Items = value;
			}
		}

		[Browsable(true)]
		public RadioGroupLayout Layout
		{
			get
			{
			RadioGroupLayout Result;
			Result = base.Layout;
			return Result;
			}
			set
			{
				base.Layout = value;
			}
		}

		[Browsable(true)]
		public ScriptEvents ScriptEvents
		{
			get
			{
			ScriptEvents Result;
			Result = base.ScriptEvents;
			return Result;
			}
			set
			{
				base.ScriptEvents = value;
			}
		}

		[Browsable(true)]
		public int TabOrder
		{
			get
			{
			int Result;
			Result = ((NETBaseControl)this).TabOrder;
			return Result;
			}
			set
			{
				((NETBaseControl)this).TabOrder = value;
			}
		}

		static RadioGroup()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ExtCtrlsUnit).TypeHandle);
		}

		public RadioGroup()
		{
		}

		public RadioGroup(TPlatformComponent AOwner):base(AOwner)
		{
		}

		/// <summary>
		/// Follows the same pattern as CustomRadioGroupFactory, with FClassParent set to Instance62
		/// so the chain follows RadioGroup's base class.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class RadioGroupFactory: CustomRadioGroup.CustomRadioGroupFactory
		{
			public static RadioGroup.RadioGroupFactory Instance143;

			public RadioGroupFactory()
			{
				FInstanceTypeHandle = typeof(RadioGroup).TypeHandle;
				FClassParent = CustomRadioGroup.CustomRadioGroupFactory.Instance62;
			}

			static RadioGroupFactory()
			{
				Instance143 = new RadioGroup.RadioGroupFactory();
				RuntimeHelpers.RunClassConstructor(typeof(RadioGroup).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result;
				result = new RadioGroup();
				return result;
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result;
				Result = new RadioGroup(AOwner);
				return Result;
			}
		}
	}
}
