/*
 * Defines an exception type for OLE Automation errors and a class-reference type, OleErrorMeta,
 * that stands for the class itself. The static factory and class-info methods take an OleErrorMeta
 * as Self and forward it to ExceptionHelper or TObjectHelper. The instance methods pass this to
 * TObjectHelper. The static constructors chain: touching OleErrorMeta runs EOleError's type
 * initializer, which first runs the ComObj unit's class constructor.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
  /// <summary>
  /// Exception class for OLE Automation-related errors
  /// </summary>
  [TUnitName("Elrevia.Vcl.ComObj")]
  public class EOleError : System.Exception
  {
    /// <summary>
    /// Builds the exception through ExceptionHelper from the class reference Self, a format string
    /// and its arguments. The result is typed as System.Exception, so callers that need EOleError
    /// members must cast it.
    /// </summary>
    [TMethod(4u)]
    public static System.Exception CreateFmt(OleErrorMeta Self, [System.Runtime.InteropServices.InAttribute] string Msg, [System.Runtime.InteropServices.InAttribute] params object[] Args)
    {
      return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }
    /// <summary>
    /// Works like CreateFmt but has no format arguments, and it passes a help context number
    /// through to ExceptionHelper.
    /// </summary>
    [TMethod(4u)]
    public static System.Exception CreateHelp(OleErrorMeta Self, [System.Runtime.InteropServices.InAttribute] string Msg, [System.Runtime.InteropServices.InAttribute] int AHelpContext)
    {
      return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
    }
    /// <summary>
    /// Combines both of the above: it passes the format arguments and the help context to
    /// ExceptionHelper in one call.
    /// </summary>
    [TMethod(4u)]
    public static System.Exception CreateFmtHelp(OleErrorMeta Self, [System.Runtime.InteropServices.InAttribute] string Msg, [System.Runtime.InteropServices.InAttribute] object[] Args, [System.Runtime.InteropServices.InAttribute] int AHelpContext)
    {
      return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
    }
    /// <summary>
    /// Returns the HRESULT for the given exception.
    /// </summary>
    public int HResult()
    {
      // The value is computed by ExceptionHelper from this instance, not read from a stored field.
      return ExceptionHelper.HResult(this);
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
    [TMethod(4u)]
    public static string ClassName(OleErrorMeta Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    [TMethod(4u)]
    public static bool ClassNameIs(OleErrorMeta Self, [System.Runtime.InteropServices.InAttribute] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(OleErrorMeta Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    [TMethod(4u)]
    public static System.Type ClassInfo(OleErrorMeta Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    [TMethod(4u)]
    public static bool InheritsFrom(OleErrorMeta Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(OleErrorMeta Self, [System.Runtime.InteropServices.InAttribute] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    [TMethod(4u)]
    public static string MethodName(OleErrorMeta Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }
    public object FieldAddress([System.Runtime.InteropServices.InAttribute] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Forces the ComObj unit's class constructor to run first, so the unit's state is set up
    /// before any EOleError is created or queried.
    /// </summary>
    static EOleError()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComObj).TypeHandle);
    }
    public EOleError() :
      base()
    {
    }
    public EOleError(string message) :
      base(message)
    {
    }
    public EOleError(string message, System.Exception innerException) :
      base(message, innerException)
    {
    }
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public class OleErrorMeta : ClassReference
    {
      /// <summary>
      /// Holds the single shared class reference, which is assigned in the static constructor
      /// below.
      /// </summary>
      public static OleErrorMeta Instance;
      public OleErrorMeta() :
        base()
      {
        // Ties this class reference to EOleError's runtime type.
        this.FInstanceTypeHandle = typeof(EOleError).TypeHandle;
      }
      static OleErrorMeta()
      {
        // Instance is assigned before EOleError's type initializer runs, so it is already set
        // while that initializer and the ComObj unit initialization execute.
        Instance = new OleErrorMeta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EOleError).TypeHandle);
      }
      /// <summary>
      /// The three CreateInstance overloads mirror the three public constructors. They let code
      /// that holds only the class reference build an EOleError with no, one or two arguments.
      /// </summary>
      public virtual object CreateInstance()
      {
        object rtl__responsevar;
        rtl__responsevar = new EOleError();
        return rtl__responsevar;
      }
      public virtual object CreateInstance(string @message)
      {
        object rtl__responsevar;
        rtl__responsevar = new EOleError(@message);
        return rtl__responsevar;
      }
      public virtual object CreateInstance(string @message, System.Exception @innerException)
      {
        object rtl__responsevar;
        rtl__responsevar = new EOleError(@message, @innerException);
        return rtl__responsevar;
      }
    }
  }
}
