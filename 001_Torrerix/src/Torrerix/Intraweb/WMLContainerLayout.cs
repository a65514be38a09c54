/*
 * Declares the WML container layout, which adds no behaviour to WapContainerLayout. Both form
 * layouts in this document derive from it and from its factory. The nested factory creates
 * instances with or without an owner. Its static constructor sets the Instance172 singleton and
 * forces static initialization of the layout and of WapContainerLayoutUnit.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using VCL=Elrevia.Vcl;
using WinForms=System.Windows.Forms;
using Dialogs=System.Windows.Forms;
namespace Torrerix.Intraweb {
  #region Defined Classes
  [TUnitName("Torrerix.Intraweb.WapContainerLayoutUnit")]
  public class WMLContainerLayout : WapContainerLayout
  {
    [CLSCompliant(false), ComVisible(false)]
    public class WMLContainerLayoutFactory : WapContainerLayout.WapContainerLayoutClassInfo
    {
      public WMLContainerLayoutFactory()
      {
        FInstanceTypeHandle = typeof(WMLContainerLayout).TypeHandle;
        // The class parent is the WapContainerLayout descriptor, matching the direct base class.
        FClassParent = WapContainerLayout.WapContainerLayoutClassInfo.Descriptor;
      }
      static WMLContainerLayoutFactory()
      {
        // Any first access to Instance172, including the one made by the derived form-layout
        // factories, runs this constructor first.
        Instance172 = new WMLContainerLayout.WMLContainerLayoutFactory();
        RuntimeHelpers.RunClassConstructor(typeof(WMLContainerLayout).TypeHandle);
      }
      public override object CreateInstance()
      {
        object Result;
        Result = new WMLContainerLayout();
        return Result;
      }
      public override object CreateInstance(TPlatformComponent AOwner)
      {
        object Result;
        Result = new WMLContainerLayout(AOwner);
        return Result;
      }
      public static WMLContainerLayout.WMLContainerLayoutFactory Instance172;
    }
    static WMLContainerLayout()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.WapContainerLayoutUnit).TypeHandle);
    }
    public WMLContainerLayout() : base()
    {
    }
    public WMLContainerLayout(TPlatformComponent AOwner) : base(AOwner)
    {
    }
  }
  #endregion Defined Classes

}
