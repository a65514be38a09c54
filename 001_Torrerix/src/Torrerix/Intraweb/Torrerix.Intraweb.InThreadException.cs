/*
 * Defines the InThread unit's base exception, derived from EInException, with a nested factory
 * that creates it from a message, from nothing, or from a message plus an inner exception. Loading
 * either type runs Torrerix.Intraweb.Units.InThread's class constructor. The factory's static
 * constructor stores its shared instance and then forces the exception's static constructor, which
 * forces that unit's constructor. Subclass factories, such as the one for
 * EInThreadTerminateAndWaitFor, name this shared instance as their parent, and this factory names
 * EInException.ExceptionFactory.Instance190 as its own parent.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
    [TUnitName("Torrerix.Intraweb.InThread")]
    public class EInThreadException : EInException
    {
        static EInThreadException()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InThread).TypeHandle);
        }

        public EInThreadException(string AMsg)
            : base(AMsg)
        {
        }

        public EInThreadException()
        {
        }

        public EInThreadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class EInThreadExceptionClass : EInException.ExceptionFactory
        {
            public static EInThreadExceptionClass ExceptionClassInstance;

            public EInThreadExceptionClass()
            {
                // The stored type handle matches the concrete type that every NewInstance overload
                // below returns.
                FInstanceTypeHandle = typeof(EInThreadException).TypeHandle;
                FClassParent = EInException.ExceptionFactory.Instance190;
            }

            static EInThreadExceptionClass()
            {
                ExceptionClassInstance = new EInThreadExceptionClass();
                RuntimeHelpers.RunClassConstructor(typeof(EInThreadException).TypeHandle);
            }

            public override object NewInstance(string AMsg)
            {
                object c = new EInThreadException(AMsg);
                return c;
            }

            public override object NewInstance()
            {
                object c = new EInThreadException();
                return c;
            }

            public override object NewInstance(string message, Exception innerException)
            {
                object c = new EInThreadException(message, innerException);
                return c;
            }
        }
    }
}
