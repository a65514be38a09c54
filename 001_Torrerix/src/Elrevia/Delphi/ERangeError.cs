/*
 * Defines a range-error exception derived from ArithmeticException, plus a nested metaclass object
 * that stands for that exception type and can construct instances of it. The metaclass's static
 * constructor first builds the shared Instance and then forces ERangeError's own static
 * constructor to run, which in turn forces the Units.System type initializer. The three Create
 * overloads mirror the three exception constructors and return the new exception as object.
 */
using Elrevia.Delphi.Units;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Delphi
{
    [TUnitName("Elrevia.Delphi.System")]
    public class ERangeError : ArithmeticException
    {
        static ERangeError()
        {
            // Forces the Units.System type initializer to run before this exception type is first
            // used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
        
        public ERangeError()
        {
        }
        
        public ERangeError(string message) : base(message)
        {
        }
        
        public ERangeError(string message, Exception innerException) : base(message, innerException)
        {
        }
        
        [CLSCompliant(false), ComVisibleAttribute(false)]
        public class ERangeErrorMetaclass : ClassReference
        {
            public static ERangeError.ERangeErrorMetaclass Instance;
            
            public ERangeErrorMetaclass()
            {
                // Stores ERangeError's type handle in the inherited field, so the reference
                // identifies which class it describes.
                this.FInstanceTypeHandle = typeof(ERangeError).TypeHandle;
            }
            
            static ERangeErrorMetaclass()
            {
                ERangeError.ERangeErrorMetaclass.Instance = new ERangeError.ERangeErrorMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(ERangeError).TypeHandle);
            }
            
            public virtual object Create()
            {
                object result = new ERangeError();
                return result;
            }
            
            public virtual object Create(string message)
            {
                object result = new ERangeError(message);
                return result;
            }
            
            public virtual object Create(string message, Exception innerException)
            {
                object result = new ERangeError(message, innerException);
                return result;
            }
            
        }
        
    }
    
}
