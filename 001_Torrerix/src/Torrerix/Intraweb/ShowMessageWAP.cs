/*
 * Implements the WAP message form. Its click handler releases the active form when the class name
 * obtained for it matches TShowMessageWAP. If that leaves no active form, it creates and shows a
 * new main form from the registered class, and throws when no class is registered. InitControl
 * fixes the form type and component name, and a nested factory creates instances with or without
 * an owner.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Torrerix.Intraweb.Units;
using SysUtils=Elrevia.Vcl.Units.SysUtils;
namespace Torrerix.Intraweb {

  [TUnitName("Torrerix.Intraweb.AppFormWAPUnit")]
  public partial class ShowMessageWAP : AppFormWAP, IIWMessageForm
  {
    protected internal void ShowMessageOnClickWAPDefaultAction(object ASender)
    {
      // This forwards with null event arguments; the handler never reads them.
      ShowMessageOnClickWAP(ASender, null);
    }
    protected internal void ShowMessageOnClickWAP(object ASender, System.EventArgs EA)
    {
      AppFormWAP vActiveForm = WebApplication.ActiveForm as AppFormWAP;
      // Takes the class of the active form through dyy and casts it to the AppFormWAP metaclass;
      // the name check below runs on this class object.
      AppFormWAP.AppFormWAPMetaclass vFormClass = Elrevia.Delphi.Units.System.dyy(vActiveForm) as AppFormWAP.AppFormWAPMetaclass;
      // Only a zero CompareText result releases the form; any other active form is left as it is.
      if (SysUtils.CompareText(TObjectHelper.ClassName(vFormClass), "TShowMessageWAP") == 0) {
        vActiveForm.Release();
        if (WebApplication.ActiveForm == null) {
          // The null check is on GMainFormWAPClass, while the new form is created from
          // GMainFormWAPClass_NET through Activator.CreateInstance, which requires a public
          // parameterless constructor.
          if (Global.GMainFormWAPClass == null) {
            throw new System.Exception(ResourceStrings.RSNoMainForm);
          }
          ((BaseForm)System.Activator.CreateInstance(Global.GMainFormWAPClass_NET)).Show();
        }
      }
    }
    protected internal override void InitControl()
    {
      base.InitControl();
      // These are set after base.InitControl, so they replace the inherited defaults.
      FFormType = FormType.ftApp;
      Name = "ShowMessageWAP";
    }
    [CLSCompliant(false), ComVisible(false)]
    public class ShowMessageWAPFactory : AppFormWAP.AppFormWAPMetaclass
    {
      public ShowMessageWAPFactory()
      {
        FInstanceTypeHandle = typeof(ShowMessageWAP).TypeHandle;
        FClassParent = AppFormWAP.AppFormWAPMetaclass.Instance13;
      }
      static ShowMessageWAPFactory()
      {
        Instance149 = new ShowMessageWAP.ShowMessageWAPFactory();
        RuntimeHelpers.RunClassConstructor(typeof(ShowMessageWAP).TypeHandle);
      }
      public override object CreateInstance()
      {
        object Result;
        Result = new ShowMessageWAP();
        return Result;
      }
      public override object CreateInstance(TPlatformComponent AOwner)
      {
        object Result;
        Result = new ShowMessageWAP(AOwner);
        return Result;
      }
      public static ShowMessageWAP.ShowMessageWAPFactory Instance149;
    }
    static ShowMessageWAP()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.AppFormWAPUnit).TypeHandle);
    }
    public ShowMessageWAP() : base()
    {
    }
    public ShowMessageWAP(TPlatformComponent AOwner) : base(AOwner)
    {
    }
  }

}
