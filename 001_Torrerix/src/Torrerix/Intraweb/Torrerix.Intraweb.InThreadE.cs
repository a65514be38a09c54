/*
 * Defines an exception derived from EInThreadException, with a nested factory that builds it from
 * a message, from no arguments, or from a message plus an inner exception. The factory's static
 * constructor stores one shared instance and then forces the exception type's static constructor.
 * That constructor in turn forces the class constructor of Torrerix.Intraweb.Units.InThread, so
 * touching either type runs that unit's setup first. The factory records the exception's type
 * handle and links to EInThreadException's factory as its parent.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Torrerix.Intraweb;

namespace Torrerix.Intraweb
{
    [TUnitName("Torrerix.Intraweb.InThread")]
    public class EInThreadTerminateAndWaitFor : EInThreadException
    {
        static EInThreadTerminateAndWaitFor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InThread).TypeHandle);
        }

        public EInThreadTerminateAndWaitFor(string AMsg)
            : base(AMsg)
        {
        }

        public EInThreadTerminateAndWaitFor()
        {
        }

        public EInThreadTerminateAndWaitFor(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TerminateAndWaitForClass : EInThreadException.EInThreadExceptionClass
        {
            public static TerminateAndWaitForClass TerminateAndWaitForClassInstance;

            public TerminateAndWaitForClass()
            {
                FInstanceTypeHandle = typeof(EInThreadTerminateAndWaitFor).TypeHandle;
                // Reading ExceptionClassInstance runs EInThreadExceptionClass's static constructor
                // first, so the parent's shared instance exists before it is stored here.
                FClassParent = EInThreadException.EInThreadExceptionClass.ExceptionClassInstance;
            }

            static TerminateAndWaitForClass()
            {
                // The shared instance is assigned before the next call runs the exception's and
                // InThread's class constructors, so it is already set while they run.
                TerminateAndWaitForClassInstance = new TerminateAndWaitForClass();
                RuntimeHelpers.RunClassConstructor(typeof(EInThreadTerminateAndWaitFor).TypeHandle);
            }

            public override object NewInstance(string AMsg)
            {
                object c = new EInThreadTerminateAndWaitFor(AMsg);
                return c;
            }

            public override object NewInstance()
            {
                object c = new EInThreadTerminateAndWaitFor();
                return c;
            }

            public override object NewInstance(string message, Exception innerException)
            {
                object c = new EInThreadTerminateAndWaitFor(message, innerException);
                return c;
            }
        }
    }
}
