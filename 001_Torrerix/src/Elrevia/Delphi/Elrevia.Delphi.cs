/*
 * Defines a method-pointer value type and a set of marker attributes that share one setup pattern.
 * TMethod pairs a target object with a MemberInfo, can be built from a single-target delegate or
 * by looking a method up by name, and calls the member through reflection. Each attribute class
 * keeps its constructor argument behind a read-only property. Each also has a nested factory that
 * derives from ClassReference, records the attribute's type handle, exposes a shared Instance and
 * builds new attributes through Create. Every static constructor here first forces the type
 * initializer of Elrevia.Delphi.Units.System, so that type is ready before any of these is used.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Elrevia.Delphi
{
[StructLayout(LayoutKind.Auto)]
public struct TMethod
{
  /// <summary>
  /// Target object for the call; stays null for a static method, so MethodInfo.Invoke receives null
  /// as its instance.
  /// </summary>
  public Object Data;
  /// <summary>
  /// The member to call; only a MethodInfo makes the pair invocable, so a ConstructorInfo or
  /// FieldInfo here is stored but rejected by CanInvoke.
  /// </summary>
  public MemberInfo Code;

  public TMethod(Object AData, MemberInfo ACode)
  {
    this.Data = AData;
    this.Code = ACode;
  }

  public TMethod(Object AData, [In] String AName)
  {
    this.Data = AData;
    // Resolves Code by name through TObjectHelper.MethodAddress, using the value dyy gives for
    // AData as the type to search.
    this.Code = TObjectHelper.MethodAddress(Elrevia.Delphi.Units.System.dyy(AData), AName);
  }

  public TMethod Clone()
  {
    // Builds a new pair holding the same Data and Code references; the target object itself is not
    // duplicated.
    TMethod Result = new TMethod(this.Data, this.Code);
    return Result;
  }

  public bool CanInvoke()
  {
    // A pair with Data set but Code null is not empty, yet still fails here because null is not a
    // MethodInfo.
    bool Result = !(this.IsEmpty()) && this.Code is MethodInfo;
    return Result;
  }

  public Object Invoke(params Object[] AParams)
  {
    Object Result;

    // Checked first so that calling an empty or non-method pair raises EMethodInvokeError instead
    // of a null-reference or cast failure.
    if(!(this.CanInvoke()))
      throw new EMethodInvokeError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Delphi.Units.System), String.Intern(StringDecryptor.DecryptString("", 1183906543))));
    else
      Result = (this.Code as MethodInfo).Invoke(this.Data, AParams);

    return Result;
  }

  public override String ToString()
  {
    String Result;

    // Chooses one of three texts: class name plus method name when a target is set, a prefixed
    // method name when only Code is set, or a fixed text when both are null.
    if(this.Data != null)
    {
      String lvSelf = TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.dyy(this.Data)).FullName;
      String lvMethod = TObjectHelper.MethodName(Elrevia.Delphi.Units.System.dyx(typeof(Object).TypeHandle), this.Code);
      // The two parts are joined with no separator between them.
      Result = lvSelf + lvMethod;
    }
    else if(this.Code != null)
    {
      Result = TObjectHelper.MethodName(Elrevia.Delphi.Units.System.dyx(typeof(Object).TypeHandle), this.Code);

      // When eah reports 0 for the method name against an empty string, a fixed fallback text
      // stands in for the name.
      if(Elrevia.Delphi.Units.System.eah(Result, "") == 0)
        Result = String.Intern(StringDecryptor.DecryptString("", 570487216));

      Result = String.Intern(StringDecryptor.DecryptString("", 186669678)) + Result;
    }
    else
      Result = String.Intern(StringDecryptor.DecryptString("", 520729100));

    return Result;
  }

  public bool IsEmpty()
  {
    // Both fields must be null; this is the state that Empty and a null delegate produce.
    bool Result = (this.Data == null) && (this.Code == null);
    return Result;
  }

  public static TMethod Empty()
  {
    // The cast to MemberInfo picks the first constructor; a bare null would match both it and the
    // String-name constructor and be ambiguous.
    TMethod Result = new TMethod(null, (MemberInfo)null);
    return Result;
  }

  /// <summary>
  /// Lets a delegate be assigned where a TMethod is expected. A null delegate gives Empty, a
  /// single-target delegate gives its Target and Method, and any invocation list longer than one
  /// raises EMethodMultiError, because one pair cannot hold several targets.
  /// </summary>
  public static implicit operator TMethod(Delegate ADelegate)
  {
    TMethod Result;

    if(ADelegate != null)
    {
      Delegate[] lvInvocationList = ADelegate.GetInvocationList();
      int lvCount = (lvInvocationList != null) ? lvInvocationList.Length : 0;

      switch(lvCount)
      {
        case 0:
          Result = TMethod.Empty();
          break;

        case 1:
          // For a delegate to an instance method, obj.Foo, this is obj; for a static method Target
          // is null, so Data ends up null.
          Object lvData = lvInvocationList[0].Target;
          Result = new TMethod(lvData, lvInvocationList[0].Method);
          break;

        default:
          throw new EMethodMultiError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Delphi.Units.System), String.Intern(StringDecryptor.DecryptString("", 1734745052))));
      }
    }
    else
      Result = TMethod.Empty();

    return Result;
  }

  public static bool operator == ([In] TMethod ALeft, [In] TMethod ARight)
  {
    // object.Equals treats two nulls as equal, so any two empty pairs compare equal; otherwise it
    // defers to the values' own Equals.
    bool Result = object.Equals(ALeft.Data, ARight.Data) && object.Equals(ALeft.Code, ARight.Code);
    return Result;
  }

  public static bool operator != ([In] TMethod ALeft, [In] TMethod ARight)
  {
    // Negates the same two comparisons as the equality operator, so exactly one of the two
    // operators is true for any pair of values.
    bool Result = !(object.Equals(ALeft.Data, ARight.Data) && object.Equals(ALeft.Code, ARight.Code));
    return Result;
  }

  static TMethod()
  {
    // RunClassConstructor runs a type initializer at most once, so repeating this call in every
    // static constructor costs nothing after the first.
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  }
}

/// <summary>
/// Applies to classes, structs, enums, parameters, return values, fields and properties; it marks
/// the shown IInterface and Extended types.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Field | AttributeTargets.Property)]

[TUnitName("Elrevia.Delphi.System")]
public class TAliasAttribute : Attribute
{
  /// <summary>
  /// Holds the type passed to the constructor; OriginalType returns it unchanged.
  /// </summary>
  private Type FOriginalType;

  public TAliasAttribute(Type AOriginalType)
  {
    this.FOriginalType = AOriginalType;
  }

  public TAliasAttribute(Type AOriginalType, string AName) : this(AOriginalType)
  {
  }

  [Browsable(false)]
  public Type OriginalType
  {
    get
    {
      Type Result = FOriginalType;
      return Result;
    }
  }

  static TAliasAttribute()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  }

  [ComVisible(false)]
  [CLSCompliant(false)]
  public class AliasAttributeFactory : ClassReference

  {
    /// <summary>
    /// Created when the factory type is first used; after its static constructor has run,
    /// TAliasAttribute's static setup is guaranteed to have happened too.
    /// </summary>
    public static AliasAttributeFactory Instance = new AliasAttributeFactory();

    public AliasAttributeFactory()
    {
       // The handle stored in FInstanceTypeHandle identifies the type that this factory's Create
       // builds.
       FInstanceTypeHandle = typeof(Elrevia.Delphi.TAliasAttribute).TypeHandle;
    }

    static AliasAttributeFactory()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.TAliasAttribute).TypeHandle);
    }

    public virtual Object Create(Type AOriginalType)
    {
      Object Result = new TAliasAttribute(AOriginalType);
      return Result;
    }
  }
};

/// <summary>
/// Carries the alias type object, and GetImplType returns that same type; both must name the same
/// type so the two stay consistent.
/// </summary>
[TAlias(typeof(object))]
public class IInterface : TUniqueTypeModifier
{
  public static Type GetImplType()
  {
    Type Result = typeof(object);
    return Result;
  }
};

[TUnitName("Elrevia.Delphi.System")]
public class TUniqueTypeModifier : Attribute
{
  static TUniqueTypeModifier()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  }

  [ComVisible(false)]
  [CLSCompliant(false)]
  public class UniqueTypeModifierFactory : ClassReference

  {
    public static UniqueTypeModifierFactory Instance = new UniqueTypeModifierFactory();

    public UniqueTypeModifierFactory()
    {
       FInstanceTypeHandle = typeof(Elrevia.Delphi.TUniqueTypeModifier).TypeHandle;
    }

    static UniqueTypeModifierFactory()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.TUniqueTypeModifier).TypeHandle);
    }

    public virtual Object Create()
    {
      Object Result = new TUniqueTypeModifier();
      return Result;
    }
  }
};

[AttributeUsage(AttributeTargets.Struct | AttributeTargets.Enum)]

[TUnitName("Elrevia.Delphi.System")]
public class TSetElementTypeAttribute : Attribute
{
  /// <summary>
  /// The set's element type, taken from the constructor and never changed afterwards.
  /// </summary>
  private Type FElementType;

  public TSetElementTypeAttribute(Type AElementType)
  {
    this.FElementType = AElementType;
  }

  [Browsable(false)]
  public Type ElementType
  {
    get
    {
      Type Result = FElementType;
      return Result;
    }
  }

  static TSetElementTypeAttribute()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  }

  [CLSCompliant(false)]
  [ComVisible(false)]
  public class SetElementTypeAttributeFactory : ClassReference

  {
    public static SetElementTypeAttributeFactory Instance = new SetElementTypeAttributeFactory();

    public SetElementTypeAttributeFactory()
    {
       FInstanceTypeHandle = typeof(Elrevia.Delphi.TSetElementTypeAttribute).TypeHandle;
    }

    static SetElementTypeAttributeFactory()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.TSetElementTypeAttribute).TypeHandle);
    }

    public virtual Object Create(Type AElementType)
    {
      Object Result = new TSetElementTypeAttribute(AElementType);
      return Result;
    }
  }
};

[TUnitName("Elrevia.Delphi.System")]
[AttributeUsage(AttributeTargets.Class)]
public class TClassRefAttribute : Attribute
{
  /// <summary>
  /// The type that a class reference marked by this attribute stands for.
  /// </summary>
  private Type FInstanceType;

  public TClassRefAttribute(Type AInstanceType)
  {
    this.FInstanceType = AInstanceType;
  }

  [Browsable(false)]
  public Type InstanceType
  {
    get
    {
      Type Result = FInstanceType;
      return Result;
    }
  }

  static TClassRefAttribute()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  }

  [CLSCompliant(false)]
  [ComVisible(false)]
  public class ClassRefAttributeFactory : ClassReference

  {
    public static ClassRefAttributeFactory Instance = new ClassRefAttributeFactory();

    public ClassRefAttributeFactory()
    {
       FInstanceTypeHandle = typeof(Elrevia.Delphi.TClassRefAttribute).TypeHandle;
    }

    static ClassRefAttributeFactory()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.TClassRefAttribute).TypeHandle);
    }

    public virtual Object Create(Type AInstanceType)
    {
      Object Result = new TClassRefAttribute(AInstanceType);
      return Result;
    }
  }
};

[TUnitName("Elrevia.Delphi.System")]
[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Parameter)]
public class TIdentifierAttribute : Attribute
{
  /// <summary>
  /// A name taken unchanged from the constructor; the class accepts null or empty input without
  /// checking it.
  /// </summary>
  private String FName;

  public TIdentifierAttribute(String Name)
  {
    this.FName = Name;
  }

  [Browsable(false)]
  public String Name
  {
    get
    {
      String Result = FName;
      return Result;
    }
  }

  static TIdentifierAttribute()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  }

  [ComVisible(false)]
  [CLSCompliant(false)]
  public class IdentifierAttributeFactory : ClassReference

  {
    public static IdentifierAttributeFactory Instance = new IdentifierAttributeFactory();

    public IdentifierAttributeFactory()
    {
       FInstanceTypeHandle = typeof(Elrevia.Delphi.TIdentifierAttribute).TypeHandle;
    }

    static IdentifierAttributeFactory()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.TIdentifierAttribute).TypeHandle);
    }

    public virtual Object Create(String Name)
    {
      Object Result = new TIdentifierAttribute(Name);
      return Result;
    }
  }
};

[TUnitName("Elrevia.Delphi.System")]
[AttributeUsage(AttributeTargets.Struct)]
public class TShortStringAttribute : Attribute
{
  /// <summary>
  /// A Byte, so the recorded size is limited to 0 through 255.
  /// </summary>
  private Byte FSize;

  public TShortStringAttribute(Byte Size)
  {
    this.FSize = Size;
  }

  [Browsable(false)]
  public Byte Size
  {
    get
    {
      Byte Result = FSize;
      return Result;
    }
  }

  static TShortStringAttribute()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  }

  [ComVisible(false)]
  [CLSCompliant(false)]
  public class ShortStringAttributeFactory : ClassReference

  {
    public static ShortStringAttributeFactory Instance = new ShortStringAttributeFactory();

    public ShortStringAttributeFactory()
    {
       FInstanceTypeHandle = typeof(Elrevia.Delphi.TShortStringAttribute).TypeHandle;
    }

    static ShortStringAttributeFactory()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.TShortStringAttribute).TypeHandle);
    }

    public virtual Object Create(Byte Size)
    {
      Object Result = new TShortStringAttribute(Size);
      return Result;
    }
  }
};

[TUnitName("Elrevia.Delphi.System")]
public class TConstantParamAttribute : Attribute
{
  static TConstantParamAttribute()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  }

  [CLSCompliant(false)]
  [ComVisible(false)]
  public class ConstantParamAttributeFactory : ClassReference

  {
    public static ConstantParamAttributeFactory Instance = new ConstantParamAttributeFactory();

    public ConstantParamAttributeFactory()
    {
       FInstanceTypeHandle = typeof(Elrevia.Delphi.TConstantParamAttribute).TypeHandle;
    }

    static ConstantParamAttributeFactory()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.TConstantParamAttribute).TypeHandle);
    }

    public virtual Object Create()
    {
      Object Result = new TConstantParamAttribute();
      return Result;
    }
  }
};

[TUnitName("Elrevia.Delphi.System")]
public class TPackageAttribute : Attribute
{
  /// <summary>
  /// Set only in the constructor from the narrowed flags value; no property writes it later.
  /// </summary>
  private TPackageFlags FFlags;
  private String FDcpFileName;

  public TPackageAttribute(Int32 flags, [In] String dcpFileName)
  {
    // The result of dzk is cut down to a Byte before the cast, so only the low eight bits of that
    // result become TPackageFlags.
    this.FFlags = (TPackageFlags)(Byte)Elrevia.Delphi.Units.System.dzk((uint)flags, 1, 0, 4, 0);
    FDcpFileName = dcpFileName;
  }

  [Browsable(false)]
  public TPackageFlags Flags
  {
    get
    {
      TPackageFlags Result = FFlags;
      return Result;
    }
  }

  [Browsable(false)]
  public String DcpFileName
  {
    get
    {
      String Result = FDcpFileName;
      return Result;
    }
  }

  static TPackageAttribute()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  }

  [ComVisible(false)]
  [CLSCompliant(false)]
  public class PackageAttributeFactory : ClassReference

  {
    public static PackageAttributeFactory Instance = new PackageAttributeFactory();

    public PackageAttributeFactory()
    {
       FInstanceTypeHandle = typeof(Elrevia.Delphi.TPackageAttribute).TypeHandle;
    }

    static PackageAttributeFactory()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.TPackageAttribute).TypeHandle);
    }

    /// <summary>
    /// Passes both arguments straight to the attribute constructor, so the flags are narrowed there
    /// in the same way.
    /// </summary>
    public virtual Object Create(Int32 flags, [In] String dcpFileName)
    {
      Object Result = new TPackageAttribute(flags, dcpFileName);
      return Result;
    }
  }
};

[TUnitName("Elrevia.Delphi.System")]
public class TLibraryAttribute : Attribute
{
  static TLibraryAttribute()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  }

  [ComVisible(false)]
  [CLSCompliant(false)]
  public class LibraryAttributeFactory : ClassReference

  {
    public static LibraryAttributeFactory Instance = new LibraryAttributeFactory();

    public LibraryAttributeFactory()
    {
       FInstanceTypeHandle = typeof(Elrevia.Delphi.TLibraryAttribute).TypeHandle;
    }

    static LibraryAttributeFactory()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.TLibraryAttribute).TypeHandle);
    }

    public virtual Object Create()
    {
      Object Result = new TLibraryAttribute();
      return Result;
    }
  }
};

/// <summary>
/// Extended resolves to double: GetImplType below must return the same type named in TAlias.
/// </summary>
[TAlias(typeof(double))]
public class Extended : TUniqueTypeModifier
{
  public static Type GetImplType()
  {
    Type Result = typeof(double);
    return Result;
  }
};
}
