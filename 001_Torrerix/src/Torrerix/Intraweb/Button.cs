/*
 * Publishes a button control by re-declaring inherited CustomButton members with Browsable(true),
 * each accessor forwarding straight to the base member so storage and behaviour stay in
 * CustomButton. The static constructor runs the CompButton unit's type initializer before Button
 * is used. The nested ButtonClass acts as a class reference: it holds a single static instance,
 * links to CustomButtonClass as its parent, and offers CreateInstance overloads that build a
 * Button with or without an owner.
 */
namespace Torrerix.Intraweb
{

using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Torrerix.Intraweb.Units;
using Elrevia.Vcl.Units;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

	[ToolboxBitmap(typeof(Torrerix.Intraweb.Button), "Button.bmp")]
	[ToolboxItem(true)]
	[TUnitName("Torrerix.Intraweb.CompButton")]
	public class Button : CustomButton
	{
		[Browsable(true)]
		[DefaultValue((short)1)]
		public new Torrerix.Intraweb.ButtonType ButtonType
		{
			get { return base.ButtonType; }
			set { base.ButtonType = value; }
		}
		[Browsable(true)]
		public new string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}
		[Browsable(true)]
		public new string Confirmation
		{
			get { return base.Confirmation; }
			set { base.Confirmation = value; }
		}
		[Browsable(true)]
		public new bool DoSubmitValidation
		{
			get { return base.DoSubmitValidation; }
			set { base.DoSubmitValidation = value; }
		}
		[Browsable(true)]
		public new bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}
		[Browsable(true)]
		public override TDotNetStringList ExtraTagParams
		{
			get { return base.ExtraTagParams; }
			[param: In]
			set { base.ExtraTagParams = value; }
		}
		[Browsable(true)]
		public new Color WebColor
		{
			get { return base.WebColor; }
			set { base.WebColor = value; }
		}
		[Browsable(true)]
		public new WebFont WebFont
		{
			get { return base.WebFont; }
			set { base.WebFont = value; }
		}
		[Browsable(true)]
		public new string FriendlyName
		{
			get { return base.FriendlyName; }
			set { base.FriendlyName = value; }
		}
		[Browsable(true)]
		public new string HotKey
		{
			get { return base.HotKey; }
			set { base.HotKey = value; }
		}
		[Browsable(true)]
		public new ScriptEvents ScriptEvents
		{
			get { return base.ScriptEvents; }
			set { base.ScriptEvents = value; }
		}
		[Browsable(true)]
		public new int TabOrder
		{
			// The cast binds to the TabOrder declared on NETBaseControl, skipping any member that
			// hides it further down, because this property itself hides that name.
			get { return ((NETBaseControl)this).TabOrder; }
			set { ((NETBaseControl)this).TabOrder = value; }
		}
		/// <summary>
		/// Synchronized on an instance method locks the Button object, so this getter, the setter
		/// below and the event accessors never run at the same time on one button.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new EventHandler get_OnClick()
		{
			EventHandler Result = base.get_OnClick();
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnClick(EventHandler Value)
		{
			base.set_OnClick(Value);
		}
		public new event EventHandler OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnClick += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnClick -= value; }
		}

		/// <summary>
		/// RunClassConstructor runs CompButton's static constructor at most once, so the same call
		/// from this class and from CustomButton costs nothing after the first time.
		/// </summary>
		static Button()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompButton).TypeHandle);
		}

		public Button()
		{
		}

		public Button(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class ButtonClass : CustomButton.CustomButtonClass
		{
			public static  Button.ButtonClass Instance23;
			public ButtonClass() : base()
			{
				FInstanceTypeHandle = typeof(Button).TypeHandle;
				// Reading Instance22 first runs CustomButtonClass's static constructor if it has
				// not run yet, so the parent link points at that class's singleton.
				FClassParent = CustomButton.CustomButtonClass.Instance22;
			}

			static ButtonClass()
			{
				Instance23 = new Button.ButtonClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Button).TypeHandle);
			}

			public override object CreateInstance()
			{
				object Result = new Button();
				return Result;
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result = new Button(AOwner);
				return Result;
			}
		}
	}
}
