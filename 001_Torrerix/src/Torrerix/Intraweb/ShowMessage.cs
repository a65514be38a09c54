/*
 * Builds a message form at run time from a TextArea holding the message and an OK button wired to
 * ShowMessageOnClick. An HTML template lays the form out when the named file exists in the
 * template directory. The click handler releases the active form when its class name matches a
 * fixed name. If no form is active afterwards, it shows a new main form, or throws when no main
 * form class is set.
 */
namespace Torrerix.Intraweb
{

using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Torrerix.Intraweb.Units;
using Elrevia.Vcl.Units;

	[TUnitName("Torrerix.Intraweb.AppFormUnit")]
	public class ShowMessage : AppForm, IIWMessageForm
	{

		protected internal void ShowMessageOnClick(object ASender, EventArgs EA)
		{
			AppForm vForm = WebApplication.ActiveForm as AppForm;
			string vClassName = TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOf(vForm) as AppForm.AppFormMeta);
			// CompareText returns 0 on a case-insensitive match.
			if (SysUtils.CompareText(vClassName, string.Intern(StringDecryptor.DecryptString("", 1318092645))) == 0)
			{
				vForm.Release();
				if (WebApplication.ActiveForm == null)
				{
					// Only GMainFormClass is checked here; the new form is created from
					// GMainFormClass_NET through Activator.
					if (Global.GMainFormClass == null)
					{
						throw new Exception(ResourceStrings.RSNoMainForm);
					}


					((BaseForm)Activator.CreateInstance(Global.GMainFormClass_NET)).Show();
				}
			}
		}

		protected internal void InitializeAndShow(string AMsg, string ATemplate, ShowMessageType AType)
		{
			TextArea vText = new TextArea();
			vText.SetBounds(8, 8, 337, 121);
			vText.Name = string.Intern("mMessage");
			vText.Lines.Text = AMsg;
			// The frame is used only for smSameWindowFrame.
			vText.UseFrame = AType == ShowMessageType.smSameWindowFrame;
			vText.Parent = this;
			Button vButton = new Button();
			// The text area spans y 8 to 129, so the button at y 136 sits 7 pixels below it.
			vButton.SetBounds(136, 136, 75, 25);
			vButton.Caption = string.Intern("&Ok");

			vButton.set_OnClick(new EventHandler(ShowMessageOnClick));
			vButton.Name = string.Intern("bOK");
			vButton.Parent = this;
			// The path is TemplateDir and ATemplate joined by plain concatenation; if that file is
			// absent, the form keeps its existing layout manager.
			if (SysUtils.FileExists(Torrerix.Intraweb.Units.Global.GServerController.TemplateDir + ATemplate))
			{

				TemplateProcessorHTML vTP = new TemplateProcessorHTML(this);


				set_LayoutMgr(vTP);
				((TemplateProcessorHTML)get_LayoutMgr()).Templates.Default = ATemplate;
			}
			// Show runs only after both child controls and any template are in place.
			Show();
		}

		void IIWMessageForm.InitializeAndShow(string AMsg, string ATemplate, ShowMessageType AType)
		{
			InitializeAndShow(AMsg, ATemplate, AType);
		}

		protected internal override void InitControl()
		{
			base.InitControl();
			FFormType = Torrerix.Intraweb.FormType.ftApp;
		}

		static ShowMessage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.AppFormUnit).TypeHandle);
		}

		public ShowMessage()
		{
		}

		public ShowMessage(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class ShowMessageClass : AppForm.AppFormMeta
		{
			public static  ShowMessage.ShowMessageClass Instance147;
			public ShowMessageClass() : base()
			{
				FInstanceTypeHandle = typeof(ShowMessage).TypeHandle;
				FClassParent = AppForm.AppFormMeta.Instance9;
			}

			static ShowMessageClass()
			{
				Instance147 = new ShowMessage.ShowMessageClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ShowMessage).TypeHandle);
			}

			public override object CreateInstance()
			{
				object Result = new ShowMessage();
				return Result;
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result = new ShowMessage(AOwner);
				return Result;
			}
		}
	}
}
