/*
 * Defines three exception types that all derive from EInSocksError and differ only in their type.
 * Each one nests an info class whose object records the exception's type handle and links to the
 * base info prototype. The info class's three NewInstance overloads match the exception's three
 * constructors. When the nested class is first used, its static constructor builds one shared info
 * object. It then forces the exception's static constructor to run, which in turn forces
 * Units.InExceptionCore's static constructor. Initialisation therefore flows from info object to
 * exception type to unit.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
    [TUnitName("Torrerix.Intraweb.InExceptionCore")]
    public class EInSocksRequestServerFailed : EInSocksError
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ServerFailedClass : EInSocksError.SocksErrorInfo
        {
            /// <summary>
            /// Set once by the static constructor below; the public constructor can still create
            /// further, separate instances.
            /// </summary>
            public static ServerFailedClass ServerFailedInstance;
            public ServerFailedClass()
            {
                // Records which exception type this info object stands for, matching the type that
                // every NewInstance overload here returns.
                FInstanceTypeHandle = typeof(EInSocksRequestServerFailed).TypeHandle;
                // Links this info object under the shared prototype of the base info class, so it
                // sits below EInSocksError's info.
                FClassParent = EInSocksError.SocksErrorInfo.SocksErrorPrototype;
            }

            static ServerFailedClass()
            {
                // The instance is stored before the exception's static constructor is forced, so
                // code run by that chain already sees a non-null ServerFailedInstance.
                ServerFailedInstance = new ServerFailedClass();
                // RunClassConstructor does nothing if the type's static constructor has already
                // run, so repeated triggering is harmless.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInSocksRequestServerFailed).TypeHandle);
            }

            public override object NewInstance(string AMsg)
            {
                // Returns object rather than the exception type, so callers must cast the result
                // to use it as an exception.
                object c = new EInSocksRequestServerFailed(AMsg);
                return c;
            }

            public override object NewInstance()
            {
                object c = new EInSocksRequestServerFailed();
                return c;
            }

            /// <summary>
            /// Keeps the inner exception as the cause by passing it through the matching
            /// constructor.
            /// </summary>
            public override object NewInstance(string message, System.Exception innerException)
            {
                object c = new EInSocksRequestServerFailed(message, innerException);
                return c;
            }
        }

        static EInSocksRequestServerFailed()
        {
            // Makes sure the unit's static state is initialised before any instance of this
            // exception exists.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
        }

        public EInSocksRequestServerFailed(string AMsg) : base(AMsg)
        {
        }

        /// <summary>
        /// Calls the base parameterless constructor, so the exception carries whatever default
        /// message the base class supplies.
        /// </summary>
        public EInSocksRequestServerFailed()
        {
        }

        public EInSocksRequestServerFailed(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }

    [TUnitName("Torrerix.Intraweb.InExceptionCore")]
    public class EInSocksRequestIdentFailed : EInSocksError
    {
        [CLSCompliant(false), ComVisible(false)]
        public class RequestIdentFailedClass : EInSocksError.SocksErrorInfo
        {
            /// <summary>
            /// Holds the one info object built by the static constructor; its pattern matches
            /// ServerFailedInstance above.
            /// </summary>
            public static RequestIdentFailedClass RequestIdentFailedInstance;
            public RequestIdentFailedClass()
            {
                FInstanceTypeHandle = typeof(EInSocksRequestIdentFailed).TypeHandle;
                FClassParent = EInSocksError.SocksErrorInfo.SocksErrorPrototype;
            }

            static RequestIdentFailedClass()
            {
                // Stored before the exception type is initialised, in the same order as the
                // ServerFailedClass static constructor uses.
                RequestIdentFailedInstance = new RequestIdentFailedClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInSocksRequestIdentFailed).TypeHandle);
            }

            public override object NewInstance(string AMsg)
            {
                // Each NewInstance overload forwards its arguments unchanged to the
                // EInSocksRequestIdentFailed constructor with the same signature.
                object c = new EInSocksRequestIdentFailed(AMsg);
                return c;
            }

            public override object NewInstance()
            {
                object c = new EInSocksRequestIdentFailed();
                return c;
            }

            public override object NewInstance(string message, System.Exception innerException)
            {
                object c = new EInSocksRequestIdentFailed(message, innerException);
                return c;
            }
        }

        static EInSocksRequestIdentFailed()
        {
            // Initialises the shared unit, so whichever of the three exception types is touched
            // first, the unit is ready.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
        }

        public EInSocksRequestIdentFailed(string AMsg) : base(AMsg)
        {
        }

        public EInSocksRequestIdentFailed()
        {
        }

        public EInSocksRequestIdentFailed(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }

    [TUnitName("Torrerix.Intraweb.InExceptionCore")]
    public class EInSocksUnknownError : EInSocksError
    {
        [CLSCompliant(false), ComVisible(false)]
        public class UnknownErrorClass : EInSocksError.SocksErrorInfo
        {
            /// <summary>
            /// Shared info object for EInSocksUnknownError, built when UnknownErrorClass is first
            /// used.
            /// </summary>
            public static UnknownErrorClass UnknownErrorInstance;
            public UnknownErrorClass()
            {
                FInstanceTypeHandle = typeof(EInSocksUnknownError).TypeHandle;
                // Uses the same parent prototype as the other two info classes, so all three sit
                // side by side under EInSocksError's info.
                FClassParent = EInSocksError.SocksErrorInfo.SocksErrorPrototype;
            }

            static UnknownErrorClass()
            {
                UnknownErrorInstance = new UnknownErrorClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInSocksUnknownError).TypeHandle);
            }

            public override object NewInstance(string AMsg)
            {
                object c = new EInSocksUnknownError(AMsg);
                return c;
            }

            public override object NewInstance()
            {
                object c = new EInSocksUnknownError();
                return c;
            }

            public override object NewInstance(string message, System.Exception innerException)
            {
                // Passes the message and inner exception through unchanged, so the wrapped cause
                // stays available on the new exception.
                object c = new EInSocksUnknownError(message, innerException);
                return c;
            }
        }

        static EInSocksUnknownError()
        {
            // Forces the unit's static constructor; RunClassConstructor does nothing if it has
            // already run.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
        }

        public EInSocksUnknownError(string AMsg) : base(AMsg)
        {
        }

        public EInSocksUnknownError()
        {
        }

        public EInSocksUnknownError(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
