/*
 * Provides a string-list exception and a forward-only enumerator over a TStrings list, both tied
 * to the Elrevia.Vcl.Classes unit. Their TObject-style members forward to TObjectHelper, and the
 * exception's factory members forward to ExceptionHelper. Class-level members take a metaclass
 * object as Self, standing in for a Delphi class reference. Each nested metaclass keeps a
 * singleton Instance and builds objects through virtual CreateInstance overloads. Static
 * constructors chain, so touching a class or its metaclass first runs the Classes unit's class
 * constructor.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;

namespace Elrevia.Vcl {
[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Classes")]
public class EStringListError : Exception {
  
  #region External
  /// <summary>
  /// Class-level factory: the metaclass passed as Self picks the exception class, and
  /// ExceptionHelper builds it from the format string and its arguments.
  /// </summary>
  [TMethodAttribute(0x4)] public static Exception CreateFmt(EStringListErrorMetaclass Self, [ In ] string Msg, [ In ] params object[] Args) {
    return ExceptionHelper.CreateFmt(Self, Msg, Args);
  }
  
  /// <summary>
  /// Same pattern as CreateFmt, but passes a help context number instead of format arguments.
  /// </summary>
  [TMethodAttribute(0x4)] public static Exception CreateHelp(EStringListErrorMetaclass Self, [ In ] string Msg, int AHelpContext) {
    return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
  }
  
  [TMethodAttribute(0x4)] public static Exception CreateFmtHelp(EStringListErrorMetaclass Self, [ In ] string Msg, [ In ] Object[] Args, int AHelpContext) {
    return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
  }
  
  /// <summary>
  /// Instance-level members such as this one pass the exception itself to the helper, while the
  /// static ones take the metaclass as Self.
  /// </summary>
  public int HResult() {
    return ExceptionHelper.HResult(this);
  }
  
  public void Free() {
    TObjectHelper.Free(this);
  }
  
  [return: TAliasType(typeof(ClassReference))] public ClassReference ClassType() {
    return TObjectHelper.ClassType(this);
  }
  
  [TMethodAttribute(0x4)] public static string ClassName(EStringListErrorMetaclass Self) {
    return TObjectHelper.ClassName(Self);
  }
  
  [TMethodAttribute(0x4)] public static bool ClassNameIs(EStringListErrorMetaclass Self, [ In ] string Name) {
    return TObjectHelper.ClassNameIs(Self, Name);
  }
  
  [TMethodAttribute(0x4)] [return: TAliasType(typeof(ClassReference))] public static ClassReference ClassParent(EStringListErrorMetaclass Self) {
    return TObjectHelper.ClassParent(Self);
  }
  
  [TMethodAttribute(0x4)] public static Type ClassInfo(EStringListErrorMetaclass Self) {
    return TObjectHelper.ClassInfo(Self);
  }
  
  [TMethodAttribute(0x4)] public static bool InheritsFrom(EStringListErrorMetaclass Self, ClassReference AClass) {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }
  
  [TMethodAttribute(0x4)] public static System.Reflection.MemberInfo MethodAddress(EStringListErrorMetaclass Self, [ In ] string AName) {
    return TObjectHelper.MethodAddress(Self, AName);
  }
  
  [TMethodAttribute(0x4)] public static string MethodName(EStringListErrorMetaclass Self, System.Reflection.MemberInfo ACode) {
    return TObjectHelper.MethodName(Self, ACode);
  }
  
  public object FieldAddress([ In ] string AName) {
    return TObjectHelper.FieldAddress(this, AName);
  }
  
  public void Dispatch(ref object Message) {
    TObjectHelper.Dispatch(this, ref Message);
  }
  #endregion
  
  #region Initialization
  /// <summary>
  /// Forces the Elrevia.Vcl.Units.Classes class constructor to run before this type is first used,
  /// so that unit's setup is done first.
  /// </summary>
  static EStringListError() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
  }
  #endregion
  
  #region Construction and Destruction
  public EStringListError() : base() {
  }
  
  public EStringListError(string message) : base(message) {
  }
  
  public EStringListError(string message, Exception innerException) : base(message, innerException) {
  }
  #endregion

  #region TDelphiClass
  // Delphi metaclass for EStringListError
  [ComVisible(false)]
  [CLSCompliant(false)]
  public class EStringListErrorMetaclass : ClassReference {
    
    // Delphi Constructor EStringListError.Create
    public virtual object CreateInstance() {
      // Virtual, so a derived metaclass can return a derived exception. This one makes a plain
      // EStringListError with the base Exception's default message.
      object result;
      result = new EStringListError();
      return result;
    }
    
    // Delphi Constructor EStringListError.Create
    public virtual object CreateInstance(string message) {
      object result;
      result = new EStringListError(message);
      return result;
    }
    
    // Delphi Constructor EStringListError.Create
    public virtual object CreateInstance(string message, Exception innerException) {
      object result;
      result = new EStringListError(message, innerException);
      return result;
    }
    
    /// <summary>
    /// Singleton metaclass object to pass as Self to the static members of EStringListError. It is
    /// set by the static constructor below.
    /// </summary>
    public static EStringListErrorMetaclass Instance;
    static EStringListErrorMetaclass() {
      // Instance is assigned before the class-constructor chain runs, so it is already non-null
      // while EStringListError and the Classes unit initialise.
      Instance = new EStringListErrorMetaclass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EStringListError).TypeHandle);
    }
    public EStringListErrorMetaclass() {
      // Records which CLR type this metaclass describes.
      FInstanceTypeHandle = typeof(EStringListError).TypeHandle;
    }
  }
  #endregion
}

[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Classes")]
public class TStringsEnumerator {
  
  #region External
  public void Free() {
    TObjectHelper.Free(this);
  }
  
  [return: TAliasType(typeof(ClassReference))] public ClassReference ClassType() {
    return TObjectHelper.ClassType(this);
  }
  
  [TMethodAttribute(0x4)] public static string ClassName(TStringsEnumeratorMetaclass Self) {
    return TObjectHelper.ClassName(Self);
  }
  
  [TMethodAttribute(0x4)] public static bool ClassNameIs(TStringsEnumeratorMetaclass Self, [ In ] string Name) {
    return TObjectHelper.ClassNameIs(Self, Name);
  }
  
  [TMethodAttribute(0x4)] [return: TAliasType(typeof(ClassReference))] public static ClassReference ClassParent(TStringsEnumeratorMetaclass Self) {
    return TObjectHelper.ClassParent(Self);
  }
  
  [TMethodAttribute(0x4)] public static Type ClassInfo(TStringsEnumeratorMetaclass Self) {
    return TObjectHelper.ClassInfo(Self);
  }
  
  [TMethodAttribute(0x4)] public static bool InheritsFrom(TStringsEnumeratorMetaclass Self, ClassReference AClass) {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }
  
  [TMethodAttribute(0x4)] public static System.Reflection.MemberInfo MethodAddress(TStringsEnumeratorMetaclass Self, [ In ] string AName) {
    return TObjectHelper.MethodAddress(Self, AName);
  }
  
  [TMethodAttribute(0x4)] public static string MethodName(TStringsEnumeratorMetaclass Self, System.Reflection.MemberInfo ACode) {
    return TObjectHelper.MethodName(Self, ACode);
  }
  
  public object FieldAddress([ In ] string AName) {
    return TObjectHelper.FieldAddress(this, AName);
  }
  
  public void Dispatch(ref object Message) {
    TObjectHelper.Dispatch(this, ref Message);
  }
  #endregion
  
  #region Initialization
  static TStringsEnumerator() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
  }
  #endregion
  
  #region Construction and Destruction
  /// <summary>
  /// Position starts at -1, before the first item, so MoveNext must be called once before Current
  /// is read.
  /// </summary>
  public TStringsEnumerator(TStrings AStrings) {
    Position = - 1;
    Strings = AStrings;
  }
  
  /// <summary>
  /// Reads the item at Position through get_Strings. It is only valid after MoveNext has returned
  /// true.
  /// </summary>
  public string GetCurrent() {
    string result;
    result = Strings.get_Strings(Position);
    return result;
  }
  
  public bool MoveNext() {
    bool result;
    // Count is read again on every call, so the bound follows the live list. Example with Count 3:
    // three calls return true and leave Position at 0, 1 and 2. A fourth call tests 2 < 2, returns
    // false and leaves Position at 2. With Count 0, -1 < -1 is false at once, so nothing is
    // yielded.
    result = Position < Strings.Count - 1;
    if (result) {
      Position = Position + 1;
    }
    return result;
  }
  #endregion

  #region Properties
  /// <summary>
  /// Hidden from design-time property browsers by Browsable(false). Each read calls GetCurrent
  /// again.
  /// </summary>
  [System.ComponentModel.BrowsableAttribute(false)]
  public string Current {
    get {
      string result = GetCurrent();
      return result;
    }
  }
  #endregion
  /// <summary>
  /// Index of the current item, or -1 before the first MoveNext.
  /// </summary>
  internal int Position;
  /// <summary>
  /// The list being walked. The enumerator holds a reference to it, so edits made during the walk
  /// are seen.
  /// </summary>
  internal TStrings Strings;
  
  #region TDelphiClass
  // Delphi metaclass for TStringsEnumerator
  [CLSCompliant(false)]
  [ComVisible(false)]
  public class TStringsEnumeratorMetaclass : ClassReference {
    
    // Delphi Constructor TStringsEnumerator.Create
    public virtual object CreateInstance(TStrings AStrings) {
      // Builds an enumerator over the given list, starting before its first item.
      object result;
      result = new TStringsEnumerator(AStrings);
      return result;
    }
    
    /// <summary>
    /// Singleton metaclass for TStringsEnumerator, used as Self by its static members.
    /// </summary>
    public static TStringsEnumeratorMetaclass Instance;
    static TStringsEnumeratorMetaclass() {
      // Instance is set before TStringsEnumerator's class constructor, and through it the Classes
      // unit's, is run.
      Instance = new TStringsEnumeratorMetaclass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStringsEnumerator).TypeHandle);
    }
    public TStringsEnumeratorMetaclass() {
      FInstanceTypeHandle = typeof(TStringsEnumerator).TypeHandle;
    }
  }
  #endregion
}

}
