/*
 * Sets up the base WAP form. After the inherited initialization it applies a fixed web colour.
 * After each component's post-render step it passes that component's tag, as a WAPTag, to the
 * component's own DoWAPTag handler. A nested factory creates instances with or without an owner
 * and names the BaseForm factory singleton as its class parent. The static constructors are
 * chained, so touching the factory also initializes the form type and the BaseWAPFormUnit type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Torrerix.Intraweb.Units;
using VCL=Elrevia.Vcl;
using WinForms=System.Windows.Forms;
using Dialogs=System.Windows.Forms;
namespace Torrerix.Intraweb {
  using BaseWAPInterfaces = Torrerix.Intraweb.Units.BaseWAPInterfaces;

  #region Defined Classes
  [TUnitName("Torrerix.Intraweb.BaseWAPFormUnit")]
  public class BaseWAPForm : BaseForm
  {
    protected internal override void InitControl()
    {
      base.InitControl();
      // This runs after base.InitControl, so the colour replaces any colour the base set;
      // ColorUnit.fromTColor converts the TColor value.
      WebColor = ColorUnit.fromTColor((TColor)16777215);
    }
    protected internal override void RenderComponents(ContainerContext AContainerContext, BasePageContext APageContext)
    {
      base.RenderComponents(AContainerContext, APageContext);
    }
    protected internal override MarkupLanguageTag DoPostRenderProcessing(MarkupLanguageTag ATag, BaseComponentContext AComponentContext, TPlatformComponent AComponent)
    {
      MarkupLanguageTag Result = default(MarkupLanguageTag);
      // The base result is kept and returned unchanged, so the DoWAPTag call below acts only
      // through its effect on the tag passed in.
      Result = base.DoPostRenderProcessing(ATag, AComponentContext, AComponent);
      IIWBaseWAPComponent VAP = BaseWAPInterfaces.BaseWAPComponentInterface(AComponent);
      // This is an "as" cast, so a tag that is not a WAPTag reaches DoWAPTag as null.
      WAPTag vWAPComponentTag = ATag as WAPTag;
      VAP.DoWAPTag(vWAPComponentTag);
      return Result;
    }
    [CLSCompliant(false), ComVisible(false)]
    public class BaseWAPFormFactory : BaseForm.BaseFormClassInfo
    {
      public BaseWAPFormFactory()
      {
        FInstanceTypeHandle = typeof(BaseWAPForm).TypeHandle;
        // This links to the BaseForm factory singleton; C# runs that type's static constructor, if
        // it has one, before the static field is read.
        FClassParent = BaseForm.BaseFormClassInfo.Instance7;
      }
      static BaseWAPFormFactory()
      {
        // C# runs this constructor on the first access to Instance11, so the singleton is set
        // before use. It then forces the form's static constructor, which in turn forces static
        // initialization of BaseWAPFormUnit.
        Instance11 = new BaseWAPForm.BaseWAPFormFactory();
        RuntimeHelpers.RunClassConstructor(typeof(BaseWAPForm).TypeHandle);
      }
      public override object CreateInstance()
      {
        object Result;
        Result = new BaseWAPForm();
        return Result;
      }
      public override object CreateInstance(TPlatformComponent AOwner)
      {
        object Result;
        Result = new BaseWAPForm(AOwner);
        return Result;
      }
      public static BaseWAPForm.BaseWAPFormFactory Instance11;
    }
    static BaseWAPForm()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseWAPFormUnit).TypeHandle);
    }
    public BaseWAPForm() : base()
    {
    }
    public BaseWAPForm(TPlatformComponent AOwner) : base(AOwner)
    {
    }
  }
  #endregion Defined Classes

}
