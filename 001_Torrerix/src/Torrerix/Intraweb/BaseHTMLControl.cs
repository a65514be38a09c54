/*
 * Defines a base HTML control that hands most of its state and rendering to a
 * BaseHTMLControlImplementation held in implementationInstance. InitControl must create that
 * object before any property that reads it is used, and ReleaseImplementation frees it. Rendering
 * goes through MakeHTMLTag, which adds a TabIndex attribute from the tab order, lets the
 * implementation write the tag, then appends the parent container's post-render output for this
 * control. Tab order lives in the owning form's TabOrderList when one is found, otherwise in
 * FTabOrder. Color, text, font and extra-parameter changes all call Invalidate.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
	public partial class BaseHTMLControl : BaseControl, IIWBaseComponent, IIWBaseHTMLComponent, IIWBaseHTMLControl, IIWTabOrder
	{
		/// <summary>
		/// Backing field for Editable; InitControl sets it to true.
		/// </summary>
		internal bool editableFlag;
		/// <summary>
		/// Backing field for NonEditableAsLabel; InitControl sets it to true.
		/// </summary>
		internal bool nonEditableAsLabelFlag;
		internal ControlEncode encodeMode;
		/// <summary>
		/// Owned helper that most members forward to; it stays null until InitControl runs and is
		/// null again after ReleaseImplementation.
		/// </summary>
		internal BaseHTMLControlImplementation implementationInstance;
		/// <summary>
		/// Returned as-is by NeedsFormTag.
		/// </summary>
		protected internal bool FNeedsFormTag;
		/// <summary>
		/// Tab position used when no owning form is found; InitControl sets it to -1, meaning no
		/// position has been assigned yet.
		/// </summary>
		protected internal int FTabOrder;

		protected internal string ComponentName
		{
			get
			{
				string result = HTMLName;
				return result;
			}
		}

		protected internal TPlatformComponent InterfaceInstance()
		{
			TPlatformComponent result = this;
			return result;
		}

		/// <summary>
		/// Each explicit interface member in this class only forwards to the protected internal
		/// member of the same name.
		/// </summary>
		TPlatformComponent IIWBaseComponent.InterfaceInstance()
		{
			return InterfaceInstance();
		}

		protected internal bool SupportsSubmit()
		{
			bool result = BaseHTMLControlImplementation.SupportsSubmit();
			return result;
		}

		bool IIWBaseComponent.SupportsSubmit()
		{
			return SupportsSubmit();
		}

		protected internal virtual bool SupportsInput()
		{
			bool result = BaseHTMLControlImplementation.SupportsInput();
			return result;
		}

		bool IIWBaseComponent.SupportsInput()
		{
			return SupportsInput();
		}

		protected internal void AddFreeNotifier(object AObject)
		{
			BaseHTMLControlImplementation.AddFreeNotifier(AObject);
		}

		void IIWBaseComponent.AddFreeNotifier(object AObject)
		{
			AddFreeNotifier(AObject);
		}

		protected internal void RemoveFreeNotifier(object AObject)
		{
			BaseHTMLControlImplementation.RemoveFreeNotifier(AObject);
		}

		void IIWBaseComponent.RemoveFreeNotifier(object AObject)
		{
			RemoveFreeNotifier(AObject);
		}

		protected internal virtual BaseComponentContext.ComponentContextMeta ComponentContextClass()
		{
			// Returns null here; subclasses can override this virtual method to supply a context
			// class.
			BaseComponentContext.ComponentContextMeta result = null;
			return result;
		}

		BaseComponentContext.ComponentContextMeta IIWBaseComponent.ComponentContextClass()
		{
			return ComponentContextClass();
		}

		protected internal bool NeedsFormTag()
		{
			bool result = FNeedsFormTag;
			return result;
		}

		bool IIWBaseHTMLComponent.NeedsFormTag()
		{
			return NeedsFormTag();
		}

		protected internal virtual BaseHTMLControlImplementation InitializeImplementation()
		{
			// Virtual, so subclasses can return their own implementation type; InitControl stores
			// whatever this returns.
			BaseHTMLControlImplementation result = new BaseHTMLControlImplementation(this);
			return result;
		}

		protected internal void ReleaseImplementation()
		{
			// The value passes through an object local because FreeAndNil takes a ref parameter;
			// after the call the local is nil, so the cast leaves the field null.
			object instance = implementationInstance;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref instance);
			implementationInstance = instance as BaseHTMLControlImplementation;
		}

		protected internal BaseHTMLControlImplementation BaseHTMLControlImplementation
		{
			get
			{
				BaseHTMLControlImplementation result = implementationInstance;
				return result;
			}
		}

		protected internal int HTMLWidth
		{
			get
			{
				int result = BaseHTMLControlImplementation.GetControlWidth();
				return result;
			}
		}

		protected internal int HTMLHeight
		{
			get
			{
				int result = BaseHTMLControlImplementation.GetControlHeight();
				return result;
			}
		}

		protected internal void MakeHTMLTag(HTMLTag ATag, RenderStream ABuffer)
		{
			// The tag index is one more than the tab order, so tab order 0 renders as "1" and an
			// unassigned -1 renders as "0"; checked arithmetic throws OverflowException at
			// int.MaxValue.
			if (BaseInterfaces.SupportsInterface(this, typeof(IIWTabOrder).TypeHandle))
			{
				int tabIndex = checked(BaseInterfaces.TabOrderInterface(this).TabOrder + 1);
				ATag.AddStringParam("TabIndex", Convert.ToString(tabIndex));
			}
			// The implementation writes the tag itself; the post-render text from the parent
			// container's context for this control's Name always follows it, so ParentContainer()
			// must be non-null here.
			BaseHTMLControlImplementation.MakeHTMLTag(ATag, ABuffer);
			ABuffer.Write(ParentContainer().ContainerContext.get_ComponentContext(Name).PostRender);
		}

		void IIWBaseHTMLComponent.MakeHTMLTag(HTMLTag ATag, RenderStream ABuffer)
		{
			MakeHTMLTag(ATag, ABuffer);
		}

		protected internal string MakeHTMLTag(HTMLTag ATag)
		{
			// A temporary stream collects the output; the finally block frees it even when
			// rendering throws, and Extract hands back its contents as the result.
			RenderStream buffer = new RenderStream();
			string result;
			try
			{
				if (BaseInterfaces.SupportsInterface(this, typeof(IIWTabOrder).TypeHandle))
				{
					IIWTabOrder tabOrder = BaseInterfaces.TabOrderInterface(this);
					int tabIndex = checked(tabOrder.TabOrder + 1);
					ATag.AddStringParam("TabIndex", Convert.ToString(tabIndex));
				}
				// The overload above runs its own TabIndex step on the same tag.
				MakeHTMLTag(ATag, buffer);
				result = buffer.Extract();
			}
			finally
			{
				buffer.Free();
			}
			return result;
		}

		string IIWBaseHTMLComponent.MakeHTMLTag(HTMLTag ATag)
		{
			return MakeHTMLTag(ATag);
		}

		protected internal void DoHTMLTag(HTMLTag ATag)
		{
			BaseHTMLControlImplementation.DoHTMLTag(ATag);
		}

		void IIWBaseHTMLComponent.DoHTMLTag(HTMLTag ATag)
		{
			DoHTMLTag(ATag);
		}

		protected internal override void ColorChanged()
		{
			// ColorChanged, TextChangedNotification, FontChanged and ExtraTagParamsChanged all
			// simply mark the control for redraw.
			Invalidate();
		}

		protected internal override void TextChangedNotification()
		{
			Invalidate();
		}

		protected internal void FontChanged(object ASender)
		{
			Invalidate();
		}

		protected internal void ExtraTagParamsChanged(object Sender)
		{
			Invalidate();
		}

		protected internal override void InitDesignTime()
		{
			base.InitDesignTime();
			// The font's change event is hooked only in design mode, so font edits redraw the
			// designer view.
			if (IsDesignMode)
			{
				WebFont.OnChange += new TNotifyEvent(FontChanged);
			}
		}

		protected internal override void InitControl()
		{
			// Created before anything else here, since ExtraTagParams below and the other
			// forwarding properties would otherwise dereference a null implementation.
			implementationInstance = InitializeImplementation();
			base.InitControl();
			AutoSize = true;
			Editable = true;
			NonEditableAsLabel = true;
			encodeMode = ControlEncode.ceNone;
			ShowHint = true;
			if (!IsDesignMode)
			{
				// Outside design mode, edits to the extra parameter list invalidate the control;
				// the ExtraTagParams setter hooks a replacement list the same way.
				ExtraTagParams.set_OnChange(new TNotifyEvent(ExtraTagParamsChanged));
			}
			// Set last so the control starts with no assigned tab position.
			FTabOrder = -1;
		}

		protected internal bool Editable
		{
			get
			{
				bool result = editableFlag;
				return result;
			}
			set
			{
				editableFlag = value;
			}
		}

		protected internal bool NonEditableAsLabel
		{
			get
			{
				bool result = nonEditableAsLabelFlag;
				return result;
			}
			set
			{
				nonEditableAsLabelFlag = value;
			}
		}

		protected internal System.Drawing.Color WebColor
		{
			get
			{
				System.Drawing.Color result = BaseHTMLControlImplementation.getIWColor();
				return result;
			}
			set
			{
				// The color is stored on the implementation first, so the redraw triggered by
				// ColorChanged sees the new value.
				BaseHTMLControlImplementation.setIWColor(value);
				ColorChanged();
			}
		}

		protected internal WebFont WebFont
		{
			get
			{
				WebFont result = BaseHTMLControlImplementation.GetFont();
				return result;
			}
			set
			{
				BaseHTMLControlImplementation.SetFont(value);
			}
		}

		protected internal override int getTabOrder()
		{
			Container container;
			// OwnerFrame always returns null, so in practice the container is the owning form, or
			// null.
			if ((object)OwnerFrame() != null)
			{
				container = OwnerFrame();
			}
			else if ((object)OwnerForm() != null)
			{
				container = OwnerForm();
			}
			else
			{
				container = null;
			}

			if ((object)container != null)
			{
				// With a container, the position is the control's index in its TabOrderList, which
				// is -1 if the control is not listed.
				return container.TabOrderList.IndexOf(this);
			}
			return FTabOrder;
		}

		protected internal override void setTabOrder(int AValue)
		{
			Container container;
			if ((object)OwnerFrame() != null)
			{
				container = OwnerFrame();
			}
			else if ((object)OwnerForm() != null)
			{
				container = OwnerForm();
			}
			else
			{
				container = null;
			}

			if ((object)container != null)
			{
				// The control is removed first so that re-adding it never leaves a duplicate entry
				// in the list.
				int index = container.TabOrderList.IndexOf(this);
				if (index >= 0)
				{
					container.TabOrderList.Delete(index);
				}

				// While loading, for -1, or for an index past the end, the control is appended;
				// for example, with two other entries and AValue 5 it lands at index 2.
				if (IsLoading || AValue == -1 || AValue >= container.TabOrderList.Count)
				{
					container.TabOrderList.Add(this);
					FTabOrder = container.TabOrderList.IndexOf(this);
				}
				else
				{
					// Otherwise it is inserted at AValue, shifting later entries up by one.
					container.TabOrderList.Insert(AValue, this);
				}
			}

			// For -1, FTabOrder keeps the appended index set above; any other value is stored as
			// given, even when the control was appended.
			if (AValue != -1)
			{
				FTabOrder = AValue;
			}
		}

		[Browsable(false)]
		public int InternalTabOrder
		{
			get
			{
				int result = FTabOrder;
				return result;
			}
		}

		protected internal override void AfterParentChanging(TPlatformComponent AOldParent, TPlatformComponent AParent)
		{
			base.AfterParentChanging(AOldParent, AParent);
			// Only on first gaining a parent is the control appended to the end of the container's
			// tab list.
			if ((object)AOldParent == null && (object)AParent != null)
			{
				setTabOrder(-1);
			}
		}

		public BaseForm OwnerForm()
		{
			BaseForm result = null;
			// A direct form parent is returned; an HTMLContainer parent is asked for its form,
			// which walks up nested containers; any other parent yields null.
			if ((object)Parent is BaseForm)
			{
				result = (object)Parent as BaseForm;
			}
			else if ((object)Parent is HTMLContainer)
			{
				result = ((object)Parent as HTMLContainer).OwnerForm();
			}
			return result;
		}

		public HTMLContainer OwnerFrame()
		{
			HTMLContainer result = null;
			return result;
		}

		public virtual string HTMLName
		{
			get
			{
				string result = BaseHTMLControlImplementation.getHTMLName();
				return result;
			}
		}

		public static string TextToJSStringLiteral(BaseHTMLControlFactory Self, [In] string AText)
		{
			string result = AText;
			// Copy takes up to the first two characters, and Pos returns their 1-based position
			// within a looked-up string, or 0 if they do not occur; only a match triggers the
			// replacements.
			int position = Elrevia.Delphi.Units.System.Pos(Elrevia.Delphi.Units.System.Copy(AText, 1, 2), StringDecryptor.DecryptString("", 1973549172));
			if (position != 0)
			{
				// The seven replacements run in this fixed order, each over the whole text, so
				// every step sees the output of the ones before it; without a match the text is
				// returned unchanged.
				result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, StringDecryptor.DecryptString("", 1577675034), StringDecryptor.DecryptString("", 279811028), TReplaceFlags.rfReplaceAll);
				result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, StringDecryptor.DecryptString("", 305449825), "", TReplaceFlags.rfReplaceAll);
				result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, StringDecryptor.DecryptString("", 477618275), StringDecryptor.DecryptString("", 21809733), TReplaceFlags.rfReplaceAll);
				result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, StringDecryptor.DecryptString("", 2063409015), StringDecryptor.DecryptString("", 1798892811), TReplaceFlags.rfReplaceAll);
				result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, StringDecryptor.DecryptString("", 1930321187), StringDecryptor.DecryptString("", 722767611), TReplaceFlags.rfReplaceAll);
				result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, StringDecryptor.DecryptString("", 734613143), StringDecryptor.DecryptString("", 1551849007), TReplaceFlags.rfReplaceAll);
				result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, StringDecryptor.DecryptString("", 2123253123), StringDecryptor.DecryptString("", 1576799413), TReplaceFlags.rfReplaceAll);
			}
			return result;
		}

		public virtual HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
		{
			// Returns null here; subclasses override this virtual method to build their tag.
			HTMLTag result = null;
			return result;
		}

		[Browsable(false)]
		public ControlEncode ControlEncode
		{
			get
			{
				ControlEncode result = encodeMode;
				return result;
			}
			set
			{
				encodeMode = value;
			}
		}

		public static string TextToHTML(BaseHTMLControlFactory Self, [In] string AText, [In] bool AConvertEOLs = true, [In] bool AConvertSpaces = false)
		{
			string result = "";
			// A null input is treated as empty and yields "".
			int length = AText == null ? 0 : AText.Length;
			for (int i = 1; i <= length; i++)
			{
				char ch = AText[i - 1];
				// Quotes and angle brackets are always replaced with looked-up strings; other
				// characters are copied, except spaces when AConvertSpaces is set.
				if (ch == '"')
				{
					result = string.Concat(result, StringDecryptor.DecryptString("", 2003498115));
				}
				else if (ch == '<')
				{
					result += StringDecryptor.DecryptString("", 1835262748);
				}
				else if (ch == '>')
				{
					result += StringDecryptor.DecryptString("", 1287500866);
				}
				else if (ch != '\n' && ch != '\r')
				{
					if (ch == ' ' && AConvertSpaces)
					{
						result += StringDecryptor.DecryptString("", 1239979319);
					}
					else
					{
						result = string.Concat(result, ch.ToString());
					}
				}
				else if (!AConvertEOLs)
				{
					result = string.Concat(result, ch.ToString());
				}
				else if (ch == '\n')
				{
					result += StringDecryptor.DecryptString("", 1627640067);
				}
			}
			return result;
		}

		[Browsable(false)]
		public new string Caption
		{
			get
			{
				string result = base.Caption;
				return result;
			}
			set
			{
				base.Caption = value;
			}
		}

		[Browsable(false)]
		public new string Text
		{
			get
			{
				string result = base.Text;
				return result;
			}
			set
			{
				base.Text = value;
			}
		}

		public override bool Visible
		{
			get
			{
				// The getter reads only the implementation, while the setter updates both the base
				// control and the implementation so the two stay in step.
				bool result = BaseHTMLControlImplementation.GetVisible();
				return result;
			}
			set
			{
				base.Visible = value;
				BaseHTMLControlImplementation.SetVisible(value);
			}
		}

		public virtual TDotNetStringList ExtraTagParams
		{
			get
			{
				TDotNetStringList result = BaseHTMLControlImplementation.ExtraTagParams;
				return result;
			}
			set
			{
				BaseHTMLControlImplementation.ExtraTagParams = value;
				// A replacement list is hooked so its edits invalidate the control, except in
				// design mode and for null.
				if ((object)value != null && !IsDesignMode)
				{
					value.set_OnChange(new TNotifyEvent(ExtraTagParamsChanged));
				}
			}
		}

		public TIWOnHTMLTag get_OnHTMLTag()
		{
			TIWOnHTMLTag result = BaseHTMLControlImplementation.get_OnHTMLTag();
			return result;
		}

		public void set_OnHTMLTag(TIWOnHTMLTag AValue)
		{
			BaseHTMLControlImplementation.setOnHTMLTag(AValue);
		}

		public event TIWOnHTMLTag OnHTMLTag
		{
			// The event holds a single handler: adding replaces any earlier one, and removing
			// clears it only when the same delegate reference is passed.
			add
			{
				set_OnHTMLTag(value);
			}
			remove
			{
				if ((object)get_OnHTMLTag() == (object)value)
				{
					set_OnHTMLTag(null);
				}
			}
		}

		static BaseHTMLControl()
		{
			// Forces the unit's static initialization to run before this class is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseHTMLControlUnit).TypeHandle);
		}

		public BaseHTMLControl()
		{
		}

		public BaseHTMLControl(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		protected internal new int TabOrder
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

		[CLSCompliant(false), ComVisible(false)]
		public class BaseHTMLControlFactory : BaseControl.BaseControlMetaclass
		{
			/// <summary>
			/// Shared factory created by the static constructor below.
			/// </summary>
			public static BaseHTMLControlFactory DefaultInstance;

			public BaseHTMLControlFactory()
			{
				FInstanceTypeHandle = typeof(BaseHTMLControl).TypeHandle;
				// Chains this factory to the BaseControl factory as its parent.
				FClassParent = BaseControl.BaseControlMetaclass.Instance;
			}

			static BaseHTMLControlFactory()
			{
				DefaultInstance = new BaseHTMLControlFactory();
				// Also runs BaseHTMLControl's static constructor, which in turn initializes the
				// unit.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLControl).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = new BaseHTMLControl();
				return result;
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object result = new BaseHTMLControl(AOwner);
				return result;
			}
		}
	}
}
