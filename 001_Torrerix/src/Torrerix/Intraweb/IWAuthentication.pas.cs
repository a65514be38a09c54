/*
 * Defines the exception raised when an authentication method is already registered, plus a nested
 * factory that builds it through three NewInstance overloads matching the exception's three
 * constructors. The exception's static constructor first initializes the
 * Torrerix.Intraweb.Units.InAuthentication type. The factory's static constructor creates the
 * shared Instance191 and then initializes the exception type.
 */
namespace Torrerix.Intraweb
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///  There is already a registered authentication method.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InAuthentication")]
    public class EIdAlreadyRegisteredAuthenticationMethod : EInException
    {
        static EIdAlreadyRegisteredAuthenticationMethod()
        {
            // RunClassConstructor runs that type's static constructor at most once, so repeated
            // triggering is harmless.
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InAuthentication).TypeHandle);
        }

        public EIdAlreadyRegisteredAuthenticationMethod(string AMsg) : base(AMsg)
        {
        }

        public EIdAlreadyRegisteredAuthenticationMethod() : base()
        {
        }

        public EIdAlreadyRegisteredAuthenticationMethod(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaClass : EInException.ExceptionFactory
        {
            /// <summary>
            /// Public and writable, but set only by the static constructor below.
            /// </summary>
            public static EIdAlreadyRegisteredAuthenticationMethod.MetaClass Instance191;

            public MetaClass() : base()
            {
                this.FInstanceTypeHandle = typeof(EIdAlreadyRegisteredAuthenticationMethod).TypeHandle;
                // Links this factory to the base factory Instance190 as its parent, alongside the
                // type handle recorded above.
                this.FClassParent = EInException.ExceptionFactory.Instance190;
            }

            static MetaClass()
            {
                Instance191 = new EIdAlreadyRegisteredAuthenticationMethod.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(EIdAlreadyRegisteredAuthenticationMethod).TypeHandle);
            }

            /// <summary>
            /// Each overload returns a new exception typed as object, so callers must cast it.
            /// </summary>
            public override object NewInstance(string AMsg)
            {
                object result = new EIdAlreadyRegisteredAuthenticationMethod(AMsg);
                return result;
            }

            public override object NewInstance()
            {
                object result = new EIdAlreadyRegisteredAuthenticationMethod();
                return result;
            }

            public override object NewInstance(string message, System.Exception innerException)
            {
                object result = new EIdAlreadyRegisteredAuthenticationMethod(message, innerException);
                return result;
            }
        }
    }
}
