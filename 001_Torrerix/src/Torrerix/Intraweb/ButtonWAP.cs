/*
 * Provides a WAP button whose Text, OnClick, ButtonType and Enabled are re-declared with new only
 * to mark them browsable. Every accessor forwards straight to the CustomButtonWAP member, so
 * behaviour and stored state stay in the base class. The ToolboxItem and ToolboxBitmap attributes
 * list the button in a designer toolbox with the ButtonWAP.bmp image. A nested factory builds
 * instances and chains static initialization through the button type to CompButtonWAP.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Torrerix.Intraweb {

  [ToolboxItem(true)]
  [TUnitName("Torrerix.Intraweb.CompButtonWAP")]
  [System.Drawing.ToolboxBitmap(typeof(ButtonWAP), "ButtonWAP.bmp")]
  public class ButtonWAP : CustomButtonWAP
  {
    [Browsable(true)]
    public new string Text
    {
      get
      {
        return base.Text;
      }
      set
      {
        base.Text = value;
      }
    }
    /// <summary>
    /// Handlers are added to and removed from the base event, so subscribing through either
    /// ButtonWAP or CustomButtonWAP reaches the same handler list.
    /// </summary>
    public new event EventHandler OnClick
    {
      add
      {
        base.OnClick += value;
      }
      remove
      {
        base.OnClick -= value;
      }
    }
    [Browsable(true)]
    public new XHTMLMPButtonType ButtonType
    {
      get
      {
        return base.ButtonType;
      }
      set
      {
        base.ButtonType = value;
      }
    }
    [Browsable(true)]
    public new bool Enabled
    {
      get
      {
        return base.Enabled;
      }
      set
      {
        base.Enabled = value;
      }
    }
    [CLSCompliant(false), ComVisible(false)]
    public class ButtonWAPFactory : CustomButtonWAP.ButtonClassFactory
    {
      public ButtonWAPFactory()
      {
        FInstanceTypeHandle = typeof(ButtonWAP).TypeHandle;
        // The class parent is the CustomButtonWAP factory singleton, which mirrors the class
        // inheritance.
        FClassParent = CustomButtonWAP.ButtonClassFactory.Instance27;
      }
      static ButtonWAPFactory()
      {
        Instance28 = new ButtonWAP.ButtonWAPFactory();
        RuntimeHelpers.RunClassConstructor(typeof(ButtonWAP).TypeHandle);
      }
      public override object CreateInstance()
      {
        object Result;
        Result = new ButtonWAP();
        return Result;
      }
      public override object CreateInstance(TPlatformComponent AOwner)
      {
        object Result;
        Result = new ButtonWAP(AOwner);
        return Result;
      }
      public static ButtonWAP.ButtonWAPFactory Instance28;
    }
    static ButtonWAP()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompButtonWAP).TypeHandle);
    }
    public ButtonWAP() : base()
    {
    }
    public ButtonWAP(TPlatformComponent AOwner) : base(AOwner)
    {
    }
  }

}
