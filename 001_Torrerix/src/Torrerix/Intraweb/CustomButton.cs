/*
 * Implements a button that can be submitted, with Text stored in Caption. When a submit arrives,
 * Submit records the submitted value and raises the click. HookEvents registers a submit handler
 * script only while an OnClick handler is assigned. InitControl sets size, button type, color and
 * focus defaults, and the nested CustomButtonClass provides a singleton class reference with
 * CreateInstance factories.
 */
namespace Torrerix.Intraweb
{
using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Torrerix.Intraweb.Units;
using Elrevia.Vcl.Units;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;

	[TUnitName("Torrerix.Intraweb.CompButton")]
	public partial class CustomButton : CustomControl, IIWSubmitControl
	{
		// IIWSubmitControl methods.
		TSubmitProc IIWSubmitControl.getSubmitProc() { return this.getSubmitProc(); }

		/// <summary>
		/// Holds the value from the latest Submit; GetSubmitParam returns it, so click handlers can
		/// read it during DoClick.
		/// </summary>
		protected internal string FSubmitParam;
		protected internal ButtonType FButtonType;
		protected internal string FHotKey;

		protected internal virtual string getText()
		{
			string Result = Caption;
			return Result;
		}

		protected internal virtual void setText(string AValue)
		{
			Caption = AValue;
			Invalidate();
		}

		protected internal override void Submit([In] string AValue)
		{
			// The value is stored before DoClick so that handlers run by the click already see it.
			FSubmitParam = AValue;
			DoClick();
		}
        protected internal override void HookEvents(PageContext40 APageContext, ScriptEvents AScriptEvents)
        {
            base.HookEvents(APageContext, AScriptEvents);
            // iif is an ordinary call, so SubmitHandler is evaluated in both cases. Its result is
            // used only when HasOnClick is true; otherwise the event gets an empty string.
            AScriptEvents.HookEvent(string.Intern("onsubmit_"), SWSystem.iif(HasOnClick(), this.SubmitHandler("", "", false), ""));
        }

        protected internal override void InitControl()
		{
			base.InitControl();
			// The defaults give a 75 by 25 button of type btButton with no hot key, which needs a
			// form tag, renders its size, can take focus and starts with a fixed TColor as its web
			// color.
			WebColor = ColorUnit.fromTColor((Elrevia.Vcl.TColor)(-16777201));
			FNeedsFormTag = true;
			RenderSize = true;
			Height = 25;
			FButtonType = Torrerix.Intraweb.ButtonType.btButton;
			Width = 75;
			FHotKey = "";
			FCanReceiveFocus = true;
		}

		public string GetSubmitParam()
		{
			string Result = FSubmitParam;
			return Result;
		}

		[Browsable(false)]
		[DefaultValue(Torrerix.Intraweb.ButtonType.btButton)]
		public ButtonType ButtonType
		{
			get { return FButtonType; }
			set { FButtonType = value; }
		}
		[DefaultValue("")]
		[Browsable(false)]
		public string HotKey
		{
			get { return FHotKey; }
			set { FHotKey = value; }
		}
		[Browsable(false)]
		public string Text
		{
			get { string Result = getText(); return Result; }
			set { setText(value); }
		}
		static CustomButton()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompButton).TypeHandle);
		}

		public CustomButton()
		{
		}

		public CustomButton(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Hides the base method and returns its result unchanged; the explicit IIWSubmitControl
		/// implementation at the top of the class calls this.
		/// </summary>
		protected internal new TSubmitProc getSubmitProc()
		{
			TSubmitProc Result = base.getSubmitProc();
			return Result;
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class CustomButtonClass : CustomControl.CustomControlClass
		{
			public static  CustomButton.CustomButtonClass Instance22;
			public CustomButtonClass() : base()
			{
				FInstanceTypeHandle = typeof(CustomButton).TypeHandle;
				FClassParent = CustomControl.CustomControlClass.Instance2;
			}

			static CustomButtonClass()
			{
				Instance22 = new CustomButton.CustomButtonClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomButton).TypeHandle);
			}

			public override object CreateInstance()
			{
				object Result = new CustomButton();
				return Result;
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result = new CustomButton(AOwner);
				return Result;
			}
		}
	}
}
