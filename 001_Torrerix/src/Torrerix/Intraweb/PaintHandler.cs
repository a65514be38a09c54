/*
 * An abstract paint handler is bound to one NETBaseControl when it is constructed. Derived classes
 * implement Paint and reach the control's canvas through ControlCanvas, which gives null unless
 * the control supports IIWBaseControl. The object-model helpers all forward to TObjectHelper, and
 * a nested class reference describes the handler type.
 */
using Torrerix.Intraweb;
using Torrerix.Intraweb.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb
{

[TUnitName("Torrerix.Intraweb.BaseControlUnit")]
public abstract class PaintHandler {
  /// <summary>
  /// Set only by the constructor; both Control and GetCanvas read it.
  /// </summary>
  internal NETBaseControl BaseControl;

  public abstract void Paint();

  internal TCanvas GetCanvas()
  {
    TCanvas result = null;
    NETBaseControl LControl = this.BaseControl;
    // The support check comes first, so a control without IIWBaseControl yields a null canvas
    // instead of reaching the interface lookup.
    if (BaseInterfaces.SupportsInterface(LControl, typeof(IIWBaseControl).TypeHandle)) {
      result = BaseInterfaces.BaseControlInterface(this.BaseControl).Canvas;
    }
    return result;
  }
  
  protected internal NETBaseControl Control
  {
    get
    {
      NETBaseControl result = null;
      result = this.BaseControl;
      return result;
    }
    
  }

  public PaintHandler(NETBaseControl AControl)
  {
    this.BaseControl = AControl;
  }
  
  [System.ComponentModel.BrowsableAttribute(false)]
  public TCanvas ControlCanvas
  {
    get
    {
      TCanvas result = null;
      // Nothing is cached, so each read re-checks the current control.
      result = GetCanvas();
      return result;
    }
    
  }

  public void Free()
  {
    TObjectHelper.Free(this);
  }
  
  [return: TAliasType(typeof(ClassReference))]
  public ClassReference ClassType()
  {
    return TObjectHelper.ClassType(this);
  }
  
  [TMethodAttribute(4u)]
  public static string ClassName(PaintHandlerClass Self)
  {
    return TObjectHelper.ClassName(Self);
  }
  
  [TMethodAttribute(4u)]
  public static bool ClassNameIs(PaintHandlerClass Self, [In] string Name)
  {
    return TObjectHelper.ClassNameIs(Self, Name);
  }
  
  [TMethodAttribute(4u)]
  [return: TAliasType(typeof(ClassReference))]
  public static ClassReference ClassParent(PaintHandlerClass Self)
  {
    return TObjectHelper.ClassParent(Self);
  }
  
  [TMethodAttribute(4u)]
  public static Type ClassInfo(PaintHandlerClass Self)
  {
    return TObjectHelper.ClassInfo(Self);
  }
  
  [TMethodAttribute(4u)]
  public static bool InheritsFrom(PaintHandlerClass Self, ClassReference AClass)
  {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }
  
  [TMethodAttribute(4u)]
  public static System.Reflection.MemberInfo MethodAddress(PaintHandlerClass Self, [In] string AName)
  {
    return TObjectHelper.MethodAddress(Self, AName);
  }
  
  [TMethodAttribute(4u)]
  public static string MethodName(PaintHandlerClass Self, System.Reflection.MemberInfo ACode)
  {
    return TObjectHelper.MethodName(Self, ACode);
  }
  
  public object FieldAddress([In] string AName)
  {
    return TObjectHelper.FieldAddress(this, AName);
  }
  
  public void Dispatch(ref object Message)
  {
    TObjectHelper.Dispatch(this, ref Message);
  }

  /// <summary>
  /// Running BaseControlUnit's class constructor here initializes that unit before any PaintHandler
  /// member is used.
  /// </summary>
  static PaintHandler()
  {
    RuntimeHelpers.RunClassConstructor(typeof(BaseControlUnit).TypeHandle);
  }

  [CLSCompliant(false)]
  [ComVisible(false)]
  public class PaintHandlerClass : ClassReference {
    /// <summary>
    /// The single shared reference, created by the static constructor below.
    /// </summary>
    public static PaintHandlerClass Instance;
    public PaintHandlerClass() : base()
    {
      // Records PaintHandler as the type this reference describes.
      FInstanceTypeHandle = typeof(PaintHandler).TypeHandle;
    }
    
    /// <summary>
    /// The base version always throws, so only an override in a derived class reference can produce
    /// a handler.
    /// </summary>
    public virtual object CreateHandler(NETBaseControl AControl)
    {
      throw new InvalidOperationException("PaintHandler is abstract; a derived class reference must create the handler.");
    }

    static PaintHandlerClass()
    {
      Instance = new PaintHandlerClass();
      // Also initializes PaintHandler, and through it BaseControlUnit, as soon as Instance exists.
      RuntimeHelpers.RunClassConstructor(typeof(PaintHandler).TypeHandle);
    }
  }

}

}
