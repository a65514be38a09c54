/*
 * Defines an exception type and a nested metaclass that builds it with a message, with no
 * arguments, or with a message and an inner exception. The metaclass is one shared instance that
 * links to its parent metaclass and makes the exception's static setup run.
 */
using Torrerix.Intraweb.Units;
using System;
using System.Security;

namespace Torrerix.Intraweb {
  [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.ExceptionUnit")]
  public partial class EIWException : EInExceptionBase {

    static EIWException() {
      // Running the unit's class constructor here makes its static setup happen before this
      // exception type is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ExceptionUnit).TypeHandle);
    }

    public EIWException(string AMsg): base(AMsg) {
    }

    public EIWException() {
    }

    public EIWException(string message, Exception innerException) : base(message, innerException) {
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExceptionCodes : EInExceptionBase.EInExceptionBaseMetaclass {
      public ExceptionCodes() {
        // Records which type this metaclass builds and chains it to the base metaclass.
        FInstanceTypeHandle = typeof(EIWException).TypeHandle;
        FClassParent = EInExceptionBase.EInExceptionBaseMetaclass.Instance;
      }

      static ExceptionCodes() {
        // The shared instance is created before the exception's static constructor is forced, so
        // Default2 already returns it.
        Instance187 = new EIWException.ExceptionCodes();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIWException).TypeHandle);
      }

      public static EIWException.ExceptionCodes Instance187;
      public static EIWException.ExceptionCodes Default2 { get { return Instance187; } }

      /// <summary>
      /// Each NewInstance overload calls the matching EIWException constructor and returns the
      /// result as object.
      /// </summary>
      public override object NewInstance(string AMsg) {
        object __result = new EIWException(AMsg);
        return __result;
      }

      public override object NewInstance() {
        object __result = new EIWException();
        return __result;
      }

      public override object NewInstance(string message, System.Exception innerException) {
        object __result = new EIWException(message, innerException);
        return __result;
      }
    }
  }
}
