using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Elrevia.Delphi
{
  [TUnitName("Elrevia.Delphi.System")]
  public class EConvertError : global::System.Exception
  {
    /// <summary>
    /// Running the unit class's static constructor first means whatever it sets up is in place
    /// before any EConvertError is created.
    /// </summary>
    static EConvertError()
    {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    }
    
    public EConvertError()
    {
    }
    
    public EConvertError(string message) : 
        base(message)
    {
    }
    
    public EConvertError(string message, global::System.Exception innerException) : 
        base(message, innerException)
    {
    }
    
    [global::System.CLSCompliant(false)]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class ConvertErrorFactory : ClassReference
    {
      public static EConvertError.ConvertErrorFactory Instance;
      
      public ConvertErrorFactory()
      {
        // Ties this reference to EConvertError's type handle, so the factory identifies the type
        // it produces.
        this.FInstanceTypeHandle = typeof(EConvertError).TypeHandle;
      }
      
      static ConvertErrorFactory()
      {
        // Instance is filled before EConvertError's own static constructor is forced, and that
        // constructor in turn reaches the unit class.
        EConvertError.ConvertErrorFactory.Instance = new EConvertError.ConvertErrorFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EConvertError).TypeHandle);
      }
      
      /// <summary>
      /// Each overload mirrors one EConvertError constructor and returns the new exception typed as
      /// object.
      /// </summary>
      public virtual object CreateInstance()
      {
        return new EConvertError();
      }
      
      public virtual object CreateInstance(string message)
      {
        return new EConvertError(message);
      }
      
      public virtual object CreateInstance(string message, global::System.Exception innerException)
      {
        return new EConvertError(message, innerException);
      }
    }
  }
  
  [TAlias(typeof(TDateTime))]
  public class TDate : TUniqueTypeModifier
  {
    /// <summary>
    /// Because this static method hides the base one with new, the result depends on the type named
    /// at the call: TDate.GetImplType() gives TDateTime.
    /// </summary>
    new public static global::System.Type GetImplType()
    {
      return typeof(TDateTime);
    }
    
    public TDate()
    {
    }
  }
  
  [TAlias(typeof(TDateTime))]
  public class TTime : TUniqueTypeModifier
  {
    /// <summary>
    /// As with TDate, TTime.GetImplType() also gives TDateTime, matching its TAlias.
    /// </summary>
    new public static global::System.Type GetImplType()
    {
      return typeof(TDateTime);
    }
    
    public TTime()
    {
    }
  }
}
