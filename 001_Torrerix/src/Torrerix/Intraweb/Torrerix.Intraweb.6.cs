/*
 * Defines a checkbox, a progress bar and a label as web controls, plus design-time paint handlers
 * for the progress bar and the label. Each type has a nested factory whose static constructor
 * stores a prototype and forces the class constructor of the type it builds; that constructor
 * forces its unit class in turn, so touching a factory initializes the whole chain. The progress
 * bar and label build their browser markup in RenderHTML. The checkbox takes browser input through
 * Submit and SetValue. The paint handlers draw a designer preview from the same control
 * properties, and several setters call Invalidate after changing state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;
using Elrevia.Delphi.Units;
using System.Drawing.Design;
using Torrerix.Intraweb;
namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.CompCheckbox")]
	public partial class CustomCheckBox : CustomControl, IIWInputControl, IIWSubmitControl
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class CustomCheckBoxFactory : CustomControl.CustomControlClass
		{
			/// <summary>
			/// Prototype factory for CustomCheckBox, created once by the static constructor below.
			/// </summary>
			public static CustomCheckBox.CustomCheckBoxFactory CheckBoxPrototype = null;
			public CustomCheckBoxFactory() : base()
			{
				// FInstanceTypeHandle names the type this factory builds, and FClassParent links
				// it to the base control factory so the framework can walk the class hierarchy.
				FInstanceTypeHandle = typeof(CustomCheckBox).TypeHandle;
				FClassParent = CustomControl.CustomControlClass.Instance2;
			}
			static CustomCheckBoxFactory()
			{
				// The prototype is stored before the control's class constructor is forced, so
				// that constructor can already see it.
				CheckBoxPrototype = new CustomCheckBox.CustomCheckBoxFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomCheckBox).TypeHandle);
			}
			/// <summary>
			/// The two CreateInstance overloads mirror the two CustomCheckBox constructors, without
			/// an owner and with one.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new CustomCheckBox();
				return result;
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object result = new CustomCheckBox(AOwner);
				return result;
			}
		}

		/// <summary>
		/// Holds the last value passed to Submit; GetSubmitParam reads it back.
		/// </summary>
		protected internal string FSubmitParam;
		protected internal bool FChecked;
		protected internal CustomCheckBoxStyle FStyle;
		/// <summary>
		/// Script events are attached only for the cbsCheckBox style on an editable control. The
		/// hooked handler is a submit script only when an OnClick handler is assigned, so clicks
		/// post back only if server code listens.
		/// </summary>
		protected internal override void HookEvents(PageContext40 AContext, ScriptEvents AScriptEvents)
		{
			base.HookEvents(AContext, AScriptEvents);
			if (Style == CustomCheckBoxStyle.cbsCheckBox && Editable)
			{
				AScriptEvents.HookEvent(string.Intern(""), HasOnClick() ? SubmitHandler("", "", false) : "");
			}
		}
		/// <summary>
		/// The value is stored before DoClick runs, so a click override can already read it through
		/// GetSubmitParam.
		/// </summary>
		protected internal override void Submit([In] string AValue)
		{
			FSubmitParam = AValue;
			DoClick();
		}
		/// <summary>
		/// Applies a posted browser value to the control.
		/// </summary>
		protected internal virtual void SetValue([In] string AValue)
		{
			// The parent is notified first, with the raw value, before the checked state is
			// recomputed.
			if (BaseInterfaces.RequiresUpdateNotification(Parent))
			{
				BaseInterfaces.UpdateNotifiedInterface(Parent).NotifyUpdate(this, AValue);
			}
			// The value is compared to a fixed literal with WideCompareText, which ignores case.
			// Equality gives true, anything else gives false.
			bool temp = SysUtils.WideCompareText(AValue, string.Intern("")) == 0;
			// State changes, redraws and OnClick fire only when the computed state differs from
			// the current one, so reposting the same value raises no click.
			if (Checked != temp)
			{
				Checked = temp;
				Invalidate();
				// The handler is called directly with empty EventArgs, not through DoClick.
				if (get_OnClick() != null) get_OnClick()(this, new System.EventArgs());
			}
		}
		void IIWInputControl.SetValue(string AValue)
		{
			SetValue(AValue);
		}
		/// <summary>
		/// This name must stay in step with the one built in IsForThisControl, because both compute
		/// the same HTMLName plus suffix. If they differ, posted values are never routed back to
		/// this control.
		/// </summary>
		protected internal override void GetInputControlNames(TStringList ANames)
		{
			ANames.Add(HTMLName + string.Intern(""));
		}
		protected internal override bool IsForThisControl(string AName)
		{
			// CompareOrdinal makes the match case-sensitive.
			bool result = System.String.CompareOrdinal((HTMLName + string.Intern("")), AName) == 0;
			return result;
		}
		/// <summary>
		/// Every assignment redraws, even when the value is unchanged.
		/// </summary>
		protected internal virtual void SetChecked(bool AValue)
		{
			FChecked = AValue;
			Invalidate();
		}
		protected internal virtual bool GetChecked()
		{
			bool result = FChecked;
			return result;
		}
		/// <summary>
		/// FNeedsFormTag marks the control as needing an enclosing form. The control's defaults are
		/// a 121 by 21 size and the ability to take focus.
		/// </summary>
		protected internal override void InitControl()
		{
			base.InitControl();
			FNeedsFormTag = true;
			Height = 21;
			Width = 121;
			FCanReceiveFocus = true;
		}
		/// <summary>
		/// Left empty, so in this class Submit only records the value.
		/// </summary>
		protected internal override void DoClick()
		{}
		[Browsable(false)]
		public bool Checked
		{
			get
			{
				bool result = GetChecked();
				return result;
			}
			set
			{
				SetChecked(value);
			}
		}
		[Browsable(true)]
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
		protected internal virtual string getText()
		{
			string result = Caption;
			return result;
		}
		protected internal virtual void setText(string AValue)
		{
			Caption = AValue;
			Invalidate();
		}
		public string GetSubmitParam()
		{
			string result = FSubmitParam;
			return result;
		}
		[Browsable(true)]
		public bool Editable
		{
			get
			{
				return base.Editable;
			}
			set
			{
				base.Editable = value;
			}
		}
		[Browsable(true)]
		public override Torrerix.Intraweb.TDotNetStringList ExtraTagParams
		{
			get
			{
				return base.ExtraTagParams;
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
				return base.WebFont;
			}
			set
			{
				base.WebFont = value;
			}
		}
		[Browsable(true)]
		public ScriptEvents ScriptEvents
		{
			get
			{
				return base.ScriptEvents;
			}
			set
			{
				base.ScriptEvents = value;
			}
		}
		[Browsable(true)]
		public bool DoSubmitValidation
		{
			get
			{
				return base.DoSubmitValidation;
			}
			set
			{
				base.DoSubmitValidation = value;
			}
		}
		/// <summary>
		/// HookEvents reads this to decide whether to attach the click script.
		/// </summary>
		[Browsable(true)]
		public CustomCheckBoxStyle Style
		{
			get
			{
				CustomCheckBoxStyle result = FStyle;
				return result;
			}
			set
			{
				FStyle = value;
			}
		}
		[Browsable(true)]
		public int TabOrder
		{
			get
			{
				int result = base.TabOrder;
				return result;
			}
			set
			{
				base.TabOrder = value;
			}
		}
		/// <summary>
		/// Synchronized locks on this instance, so these accessors and the event add and remove
		/// calls are serialized per control.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new EventHandler get_OnClick()
		{
			EventHandler result = base.get_OnClick();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(EventHandler Value)
		{
			base.set_OnClick(Value);
		}

		public new event EventHandler OnClick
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
		/// <summary>
		/// Forces the class constructor of the CompCheckbox unit type before this class is used.
		/// </summary>
		static CustomCheckBox()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CompCheckbox).TypeHandle);
		}
		public CustomCheckBox() : base()
		{}
		public CustomCheckBox(TPlatformComponent AOwner) : base(AOwner)
		{}
		protected internal TSubmitProc getSubmitProc()
		{
			TSubmitProc result = base.getSubmitProc();
			return result;
		}
		TSubmitProc IIWSubmitControl.getSubmitProc()
		{
			return this.getSubmitProc();
		}
		public ControlEncode get_ControlEncode()
		{
			ControlEncode result = base.ControlEncode;
			return result;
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
			bool result = base.NonEditableAsLabel;
			return result;
		}
		protected internal void set_NonEditableAsLabel(bool AValue)
		{
			base.NonEditableAsLabel = AValue;
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerProgressBar : PaintHandlerDsn
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class PaintHandlerProgressBarFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public static PaintHandlerProgressBar.PaintHandlerProgressBarFactory ProgressBarPaintPrototype = null;
			public PaintHandlerProgressBarFactory() : base()
			{
				FInstanceTypeHandle = typeof(PaintHandlerProgressBar).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}
			/// <summary>
			/// Same prototype pattern as the other factories; CreateHandler binds a new painter to
			/// the given control.
			/// </summary>
			static PaintHandlerProgressBarFactory()
			{
				ProgressBarPaintPrototype = new PaintHandlerProgressBar.PaintHandlerProgressBarFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerProgressBar).TypeHandle);
			}
			public override object CreateHandler(NETBaseControl AControl)
			{
				object result = new PaintHandlerProgressBar(AControl);
				return result;
			}
		}

		/// <summary>
		/// Draws the bar on the designer canvas as an outlined background rectangle plus a filled
		/// rectangle for the percentage.
		/// </summary>
		public override void Paint()
		{
			ProgressBar c = (ProgressBar)Control;
			TCanvas F = ControlCanvas;

			// If BGColor converts to either of these two fixed values, a fixed fallback brush
			// color is used in its place.
			if (ColorUnit.toTColor(c.BGColor) == (TColor)536870911 || ColorUnit.toTColor(c.BGColor) == (TColor)(-1))
			{
				F.Brush.Color = (TColor)16777215;
			}
			else
			{
				F.Brush.Color = ColorUnit.toTColor(c.BGColor);
			}
			F.Brush.Style = TBrushStyle.bsSolid;
			// The outline pen is set before Rectangle, so the full control area gets a border.
			F.Pen.Color = (TColor)0;
			F.Rectangle(0, 0, c.Width, c.Height);

			// Zero or negative percentages draw only the background.
			if (c.Percent > 0)
			{
				F.Brush.Color = ColorUnit.toTColor(c.WebColor);
				F.Brush.Style = TBrushStyle.bsSolid;
				F.Pen.Color = ColorUnit.toTColor(c.WebColor);
				// Width times Percent over 100 is integer division. For example, Width 225 and
				// Percent 40 give 9000 / 100 = 90, and Percent 1 gives 225 / 100 = 2. The checked
				// multiplication throws OverflowException instead of wrapping.
				F.Rectangle(1, 1, checked(c.Width * c.Percent) / 100, checked(c.Height - 1));
			}
		}
		public PaintHandlerProgressBar(NETBaseControl AControl) : base(AControl)
		{}
		static PaintHandlerProgressBar()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DsnPaintHandlers).TypeHandle);
		}
	}

	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(ProgressBar), "ProgressBar.bmp")]
	[TUnitName("Torrerix.Intraweb.CompProgressBar")]
	public class ProgressBar : CustomControl
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ProgressBarFactory : CustomControl.CustomControlClass
		{
			public static ProgressBar.ProgressBarFactory ProgressBarPrototype = null;
			public ProgressBarFactory() : base()
			{
				FInstanceTypeHandle = typeof(ProgressBar).TypeHandle;
				FClassParent = CustomControl.CustomControlClass.Instance2;
			}
			static ProgressBarFactory()
			{
				ProgressBarPrototype = new ProgressBar.ProgressBarFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ProgressBar).TypeHandle);
			}
			public override object CreateInstance()
			{
				object result = new ProgressBar();
				return result;
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object result = new ProgressBar(AOwner);
				return result;
			}
		}

		/// <summary>
		/// Backing fields for BGColor, Percent and ShowText; WebColor and WebFont live in the base
		/// class.
		/// </summary>
		protected internal System.Drawing.Color FBGColor;
		protected internal int FPercent;
		protected internal bool FShowText;
		/// <summary>
		/// Redraws only when the color actually changes.
		/// </summary>
		protected internal void SetBGColor([In] System.Drawing.Color Value)
		{
			if (FBGColor != Value)
			{
				FBGColor = Value;
				Invalidate();
			}
		}
		/// <summary>
		/// Percent is stored as given and not limited to a range. RenderHTML and the designer
		/// painter both read it.
		/// </summary>
		protected internal void SetPercent([In] int Value)
		{
			if (FPercent != Value)
			{
				FPercent = Value;
				Invalidate();
			}
		}
		/// <summary>
		/// Defaults are set through the properties, so BGColor goes through SetBGColor. The default
		/// size is 225 by 17.
		/// </summary>
		protected internal override void InitControl()
		{
			base.InitControl();
			BGColor = ColorUnit.fromTColor((TColor)12632256);
			WebColor = ColorUnit.fromTColor((TColor)16711680);
			Height = 17;
			Width = 225;
		}
		/// <summary>
		/// Builds an outer table with one cell sized to the control and filled with BGColor. Inside
		/// it sits a table whose row holds a bar cell and, unless Percent is 100, a remainder cell.
		/// </summary>
		public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
		{
			AnsiString LTableName = default(AnsiString);
			// The outer tag name is given as raw bytes because the HTMLTag constructor takes an
			// AnsiString.
			LTableName.Data = new byte[] { 84, 65, 66, 76, 69 };
			HTMLTag result = new HTMLTag(LTableName, (MarkupLanguageElement)null, BindingMode.prGenericHTMLProperties);
			try
			{
				result.AddIntegerParam(string.Intern(""), 0);
				result.AddIntegerParam(string.Intern(""), 0);
				HTMLTag LRow = result.Contents.AddTag(string.Intern(""), false);
				HTMLTag LOuterCell = LRow.Contents.AddTag(string.Intern(""), false);
				LOuterCell.AddStringParam(string.Intern(""), ColorUnit.ColorToRGBString(BGColor));
				LOuterCell.AddIntegerParam(string.Intern(""), Width);
				LOuterCell.AddIntegerParam(string.Intern(""), Height);

				HTMLTag LInnerTable = LOuterCell.Contents.AddTag(string.Intern(""), false);
				LInnerTable.AddIntegerParam(string.Intern(""), 0);
				LInnerTable.AddIntegerParam(string.Intern(""), 0);
				LInnerTable.AddStringParam(string.Intern(""), string.Intern(""));
				LInnerTable.AddIntegerParam(string.Intern(""), Height);

				HTMLTag LInnerRow = LInnerTable.Contents.AddTag(string.Intern(""), false);
				HTMLTag LBarCell = LInnerRow.Contents.AddTag(string.Intern(""), false);
				LBarCell.AddStringParam(string.Intern(""), string.Intern(""));
				LBarCell.AddStringParam(string.Intern(""), string.Intern(""));
				// A positive Percent gives the bar cell a percentage value and the WebColor.
				// Otherwise it gets an integer param of 1.
				if (Percent > 0)
				{
					LBarCell.AddStringParam(string.Intern(""), Convert.ToString(Percent) + string.Intern(""));
					LBarCell.AddStringParam(string.Intern(""), ColorUnit.ColorToRGBString(WebColor));
				}
				else
				{
					LBarCell.AddIntegerParam(string.Intern(""), 1);
				}
				LBarCell.AddStringParam(string.Intern(""), string.Intern(""));
				// With ShowText, the cell holds the percentage and a percent sign wrapped in the
				// WebFont tag; for example, Percent 40 gives "40%".
				if (ShowText)
				{
					LBarCell.Contents.AddTagAsObject(WebFont.FontToStringTag(Convert.ToString(Percent) + string.Intern("%")), false);
				}
				else
				{
					LBarCell.Contents.AddText(string.Intern(""), false);
				}

				// At exactly 100 the bar cell fills the row, so no remainder cell is added.
				if (Percent != 100)
				{
					HTMLTag LRestCell = LInnerRow.Contents.AddTag(string.Intern(""), false);
					LRestCell.Contents.AddText(string.Intern(""), false);
				}
			}
			catch (System.Exception E)
			{
				// Records the exception, unwrapping a non-Exception throw, then frees the partly
				// built tag so no half-built markup escapes before the rethrow.
				Elrevia.Delphi.Units.System.LastException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
				object LTag = result;
				SysUtils.FreeAndNil(ref LTag);
				result = LTag as HTMLTag;
				throw;
			}

			return result;
		}
		[Browsable(true)]
		public System.Drawing.Color BGColor
		{
			get
			{
				System.Drawing.Color result = FBGColor;
				return result;
			}
			[param: In]
			set
			{
				SetBGColor(value);
			}
		}
		[Browsable(true)]
		public string FriendlyName
		{
			get
			{
				return base.FriendlyName;
			}
			set
			{
				base.FriendlyName = value;
			}
		}
		[Browsable(true)]
		public System.Drawing.Color WebColor
		{
			get
			{
				return base.WebColor;
			}
			set
			{
				base.WebColor = value;
			}
		}
		[Browsable(true)]
		public WebFont WebFont
		{
			get
			{
				return base.WebFont;
			}
			set
			{
				base.WebFont = value;
			}
		}
		[Browsable(true)]
		public int Percent
		{
			get
			{
				int result = FPercent;
				return result;
			}
			[param: In]
			set
			{
				SetPercent(value);
			}
		}
		[Browsable(true)]
		public bool ShowText
		{
			get
			{
				bool result = FShowText;
				return result;
			}
			// Unlike the other setters, this one does not call Invalidate.
			set
			{
				FShowText = value;
			}
		}
		static ProgressBar()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CompProgressBar).TypeHandle);
		}
		public ProgressBar() : base()
		{}
		public ProgressBar(TPlatformComponent AOwner) : base(AOwner)
		{}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerLabel32 : PaintHandlerDsn
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class PaintHandlerLabel32Factory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public static PaintHandlerLabel32.PaintHandlerLabel32Factory Label32PaintPrototype = null;
			public PaintHandlerLabel32Factory() : base()
			{
				FInstanceTypeHandle = typeof(PaintHandlerLabel32).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}
			static PaintHandlerLabel32Factory()
			{
				Label32PaintPrototype = new PaintHandlerLabel32.PaintHandlerLabel32Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerLabel32).TypeHandle);
			}
			public override object CreateHandler(NETBaseControl AControl)
			{
				object result = new PaintHandlerLabel32(AControl);
				return result;
			}
		}

		/// <summary>
		/// Paints the label caption on a background matching its parent, then resizes the control
		/// to the drawn text.
		/// </summary>
		public override void Paint()
		{
			System.Drawing.Color _parentColor = default(System.Drawing.Color);
			var c = (CustomLabel32)(object)Control;

			TCanvas F = ControlCanvas;

			F.TextFlags = 0;

			// Only a BaseHTMLForm or CustomRegion32 parent supplies a color. For any other parent,
			// _parentColor keeps its default value.
			if (c.Parent is BaseHTMLForm)
			{
				_parentColor = (c.Parent as BaseHTMLForm).BGColor;
			}
			else if (c.Parent is CustomRegion32)
			{
				_parentColor = (c.Parent as CustomRegion32).WebColor;
			}

			// If the color converts to either of these two fixed values, a fixed fallback brush
			// color is used.
			if (ColorUnit.toTColor(_parentColor) != (TColor)536870911 && (ColorUnit.toTColor(_parentColor) != (TColor)(-1)))
			{
				F.Brush.Color = ColorUnit.toTColor(_parentColor);
			}
			else
			{
				F.Brush.Color = (TColor)16777215;
			}

			F.Brush.Style = TBrushStyle.bsSolid;

			F.FillRect(Types.Rect(0, 0, c.Width, c.Height));
			// The font must be set before measuring, because TextWidth and TextHeight use the
			// current canvas font.
			SetCanvasFont(c.WebFont);
			var R = F.TextWidth(c.Caption);
			var L = 0;

			// Text is clipped to a rectangle exactly as wide and tall as the measured caption,
			// starting at the left edge.
			F.TextRect(Types.Rect(L, 0, R, F.TextHeight(c.Caption)), L, 0, c.Caption);

			// Painting writes back the control's size, so each repaint sets Width and Height to
			// the caption's text extent in the current font.
			c.Width = R;
			c.Height = F.TextHeight(c.Caption);
		}
		public PaintHandlerLabel32(NETBaseControl AControl) : base(AControl)
		{}
		static PaintHandlerLabel32()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DsnPaintHandlers).TypeHandle);
		}
	}

	[TUnitName("Torrerix.Intraweb.CompLabel32")]
	public class CustomLabel32 : CustomControl32
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class CustomLabel32Factory : CustomControl32.CustomControl32Factory
		{
			public static CustomLabel32.CustomLabel32Factory CustomLabel32Prototype = null;
			public CustomLabel32Factory() : base()
			{
				FInstanceTypeHandle = typeof(CustomLabel32).TypeHandle;
				FClassParent = CustomControl32.CustomControl32Factory.Prototype;
			}
			static CustomLabel32Factory()
			{
				CustomLabel32Prototype = new CustomLabel32.CustomLabel32Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomLabel32).TypeHandle);
			}
			public override object CreateInstance()
			{
				object result = new CustomLabel32();
				return result;
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object result = new CustomLabel32(AOwner);
				return result;
			}
		}

		/// <summary>
		/// When true, RenderHTML emits Caption unchanged, with no HTML conversion or font tag.
		/// </summary>
		protected internal bool FRawText;
		protected internal virtual string getText()
		{
			string result = Caption;
			return result;
		}

		protected internal virtual void setText(string AValue)
		{
			Caption = AValue;
			Invalidate();
		}

		/// <summary>
		/// Redraws after the base applies the new AutoSize value.
		/// </summary>
		protected internal override void SetAutoSize(bool Value)
		{
			base.SetAutoSize(Value);
			Invalidate();
		}

		/// <summary>
		/// AutoSize and RawText are set after the base defaults and the 121 by 21 size, so a new
		/// label starts auto-sized with converted text.
		/// </summary>
		protected internal override void InitControl()
		{
			base.InitControl();
			Height = 21;
			Width = 121;
			AutoSize = true;
			FRawText = false;
		}

		/// <summary>
		/// Returns a tag with no element of its own, whose contents are either the raw caption or
		/// the caption after TextToHTML wrapped in a WebFont tag.
		/// </summary>
		public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
		{
			HTMLTag result = new HTMLTag((MarkupLanguageElement)null);
			try
			{
				if (RawText)
				{
					result.Contents.AddText(Caption, false);
				}
				else
				{
					// The value from dyy for this control is passed to TextToHTML through an "as"
					// cast, which yields null when it is not a CustomLabel32Factory.
					object LClass = Elrevia.Delphi.Units.System.dyy(this);
					result.Contents.AddTagAsObject(WebFont.FontToStringTag32(BaseHTMLControl.TextToHTML(LClass as CustomLabel32Factory, Caption, true, false)), false);
				}
			}
			catch (System.Exception E)
			{
				// The same cleanup as the progress bar: record the exception, free the partial
				// tag, rethrow.
				Elrevia.Delphi.Units.System.LastException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
				object LTag = result;
				SysUtils.FreeAndNil(ref LTag);
				result = LTag as HTMLTag;
				throw;
			}
			return result;
		}

		[Browsable(false)]
		public bool RawText
		{
			get
			{
				bool result = FRawText;
				return result;
			}
			set
			{
				FRawText = value;
			}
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
		public new WebFont WebFont
		{
			get
			{
				return base.WebFont;
			}
			set
			{
				base.WebFont = value;
			}
		}
		static CustomLabel32()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CompLabel32).TypeHandle);
		}
		public CustomLabel32() : base()
		{}
		public CustomLabel32(TPlatformComponent AOwner) : base(AOwner)
		{}
	}
}
