/*
 * Component type that implements ISupportInitialize, so an EndInit call runs the inherited Loaded
 * step after a batch of property assignments. A nested factory holds one shared instance and
 * creates components with or without an owner. Its static constructors chain so that
 * NetComponent's type initializer runs before the component is used.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{

[TUnitName("Torrerix.Intraweb.NetComponent")]
public class PlatformComponent : TPlatformComponent, ISupportInitialize
{
  [CLSCompliant(false)]
  [ComVisible(false)]
  public class PlatformComponentFactory : TPlatformComponent.TPlatformComponentClass
  {
    public static PlatformComponent.PlatformComponentFactory Instance;
    public PlatformComponentFactory()
    {
      FInstanceTypeHandle = typeof(PlatformComponent).TypeHandle;
      FClassParent = TPlatformComponent.TPlatformComponentClass.Instance;
    }
    static PlatformComponentFactory()
    {
      // The shared instance is built first, then PlatformComponent's type initializer is forced.
      Instance = new PlatformComponent.PlatformComponentFactory();
      RuntimeHelpers.RunClassConstructor(typeof(PlatformComponent).TypeHandle);
    }

     public override object CreateInstance()
       {
          object __Result;
          {
              __Result = new PlatformComponent();
          }

          return __Result;
       }

     public override object CreateInstance(TPlatformComponent AOwner)
       {
          object __Result;
          {
              __Result = new PlatformComponent(AOwner);
          }

          return __Result;
       }

  }

  /// <summary>
  /// No work is needed when initialization begins.
  /// </summary>
  public void BeginInit()
  {
  }
    
  /// <summary>
  /// Runs Loaded only once initialization is finished, so it sees the properties set since
  /// BeginInit.
  /// </summary>
  public void EndInit()
    {
      {
        Loaded();

      }
    }
    
  static PlatformComponent() { RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.NetComponent).TypeHandle); }
  public PlatformComponent() : base() {  }
  public PlatformComponent(TPlatformComponent AOwner) : base(AOwner) {  }
}

}
