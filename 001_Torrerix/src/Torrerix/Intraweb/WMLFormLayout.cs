/*
 * Declares a WML form layout that adds one option to WMLContainerLayout: a flag for a new line
 * after each control. InitControl turns the flag on after the inherited initialization, and a
 * property hidden from the property browser reads and writes it. Nothing in this class reads the
 * flag itself. The nested factory derives from the WMLContainerLayout factory and names that
 * factory's singleton as its class parent.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using VCL=Elrevia.Vcl;
using WinForms=System.Windows.Forms;
using Dialogs=System.Windows.Forms;
namespace Torrerix.Intraweb {
  #region Defined Classes
  [TUnitName("Torrerix.Intraweb.WMLFormLayoutUnit")]
  public class WMLFormLayout : WMLContainerLayout
  {
    /// <summary>
    /// This field is false until InitControl runs and sets it to true.
    /// </summary>
    internal bool NewLineAfterEachControlFlag;
    protected internal override void InitControl()
    {
      base.InitControl();
      NewLineAfterEachControlFlag = true;
    }

    #region Properties
    /// <summary>
    /// Hidden from the property browser; it reads and writes the field directly, with no check or
    /// notification.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool NewLineAftereachControl
    {
      get
      {
        return NewLineAfterEachControlFlag;
      }
      set
      {
        NewLineAfterEachControlFlag = value;
      }
    }
    #endregion Properties

    [CLSCompliant(false), ComVisible(false)]
    public class WMLFormLayoutFactory : WMLContainerLayout.WMLContainerLayoutFactory
    {
      public WMLFormLayoutFactory()
      {
        FInstanceTypeHandle = typeof(WMLFormLayout).TypeHandle;
        // The parent factory is WMLContainerLayoutFactory.Instance172, the same factory this class
        // derives from.
        FClassParent = WMLContainerLayout.WMLContainerLayoutFactory.Instance172;
      }
      static WMLFormLayoutFactory()
      {
        Instance173 = new WMLFormLayout.WMLFormLayoutFactory();
        RuntimeHelpers.RunClassConstructor(typeof(WMLFormLayout).TypeHandle);
      }
      public override object CreateInstance()
      {
        object Result;
        Result = new WMLFormLayout();
        return Result;
      }
      public override object CreateInstance(TPlatformComponent AOwner)
      {
        object Result;
        Result = new WMLFormLayout(AOwner);
        return Result;
      }
      public static WMLFormLayout.WMLFormLayoutFactory Instance173;
    }
    static WMLFormLayout()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.WMLFormLayoutUnit).TypeHandle);
    }
    public WMLFormLayout() : base()
    {
    }
    public WMLFormLayout(TPlatformComponent AOwner) : base(AOwner)
    {
    }
  }
  #endregion Defined Classes

}
