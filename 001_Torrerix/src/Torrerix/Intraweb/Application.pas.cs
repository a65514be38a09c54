/*
 * Defines two exception types derived from EInvalidSession, each with a nested factory whose three
 * NewInstance overloads match the exception's three constructors. Each factory keeps one shared
 * instance, created in its static constructor, that records the exception's type handle and takes
 * EInvalidSession.InvalidSessionErrors.Instance208 as its parent. Before either exception type is
 * first used, its static constructor makes the Units.Application class constructor run.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Torrerix.Intraweb
{
    public class EInvalidProcess : EInvalidSession
    {
        static EInvalidProcess()
        {
            // RunClassConstructor runs a type's static constructor at most once, so repeated calls
            // from either exception type cost nothing after the first.
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Application).TypeHandle);
        }

        public EInvalidProcess(string AMsg) : base(AMsg)
        {
        }

        public EInvalidProcess() : base()
        {
        }

        public EInvalidProcess(string message, Exception innerException) : base(message, innerException)
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ProcessFactory : EInvalidSession.InvalidSessionErrors
        {
            public static EInvalidProcess.ProcessFactory SharedInstance;

            public ProcessFactory()
            {
                // FInstanceTypeHandle tells the factory which type it produces, and FClassParent
                // links it to the parent factory.
                FInstanceTypeHandle = typeof(EInvalidProcess).TypeHandle;
                FClassParent = EInvalidSession.InvalidSessionErrors.Instance208;
            }

            static ProcessFactory()
            {
                // The shared factory is created first, then the exception's class constructor
                // runs, which in turn runs the Units.Application class constructor.
                SharedInstance = new EInvalidProcess.ProcessFactory();
                RuntimeHelpers.RunClassConstructor(typeof(EInvalidProcess).TypeHandle);
            }

            public override object NewInstance(string AMsg)
            {
                // Each overload passes its arguments straight to the matching constructor and
                // returns the result as object, so callers must cast it back to the exception
                // type.
                return new EInvalidProcess(AMsg);
            }

            public override object NewInstance()
            {
                return new EInvalidProcess();
            }

            public override object NewInstance(string message, Exception innerException)
            {
                return new EInvalidProcess(message, innerException);
            }
        }
    }

    /// <summary>
    /// EInvalidAppID follows the same layout as EInvalidProcess, with its own factory, shared
    /// instance and type handle.
    /// </summary>
    public class EInvalidAppID : EInvalidSession
    {
        static EInvalidAppID()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Application).TypeHandle);
        }

        public EInvalidAppID(string AMsg) : base(AMsg)
        {
        }

        public EInvalidAppID() : base()
        {
        }

        public EInvalidAppID(string message, Exception innerException) : base(message, innerException)
        {
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class AppIdFactory : EInvalidSession.InvalidSessionErrors
        {
            public static EInvalidAppID.AppIdFactory SharedInstance;

            public AppIdFactory()
            {
                FInstanceTypeHandle = typeof(EInvalidAppID).TypeHandle;
                FClassParent = EInvalidSession.InvalidSessionErrors.Instance208;
            }

            static AppIdFactory()
            {
                SharedInstance = new EInvalidAppID.AppIdFactory();
                RuntimeHelpers.RunClassConstructor(typeof(EInvalidAppID).TypeHandle);
            }

            public override object NewInstance(string AMsg)
            {
                return new EInvalidAppID(AMsg);
            }

            public override object NewInstance()
            {
                return new EInvalidAppID();
            }

            public override object NewInstance(string message, Exception innerException)
            {
                // The inner exception is passed through unchanged to the base constructor.
                return new EInvalidAppID(message, innerException);
            }
        }
    }
}
