/*
 * Declares an end-of-stream exception together with a nested factory that can build it without
 * naming the type directly. The factory's static constructor creates the single shared Instance196
 * and then runs the exception's static constructor, which in turn runs that of
 * Units.InStreamVCLBase.
 */
using System;
using Elrevia.Delphi;

namespace Torrerix.Intraweb {
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InStreamVCLBase")]
    public class EIdEndOfStream : EInException {
        static EIdEndOfStream() {
            // Makes sure the class constructor of Units.InStreamVCLBase has run before this
            // exception type is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InStreamVCLBase).TypeHandle);
        }
        public EIdEndOfStream(string AMsg) : base(AMsg) {
        }
        public EIdEndOfStream() {
        }
        public EIdEndOfStream(string message, System.Exception innerException) : base(message, innerException) {
        }
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class EndOfStreamFactory : EInException.ExceptionFactory {
            public static EIdEndOfStream.EndOfStreamFactory Instance196;
            public EndOfStreamFactory() {
                FInstanceTypeHandle = typeof(EIdEndOfStream).TypeHandle;
                // Links this factory to the parent factory's Instance190, mirroring EIdEndOfStream
                // deriving from EInException.
                FClassParent = EInException.ExceptionFactory.Instance190;
            }
            static EndOfStreamFactory() {
                Instance196 = new EIdEndOfStream.EndOfStreamFactory();
                // Runs after Instance196 is set, so the exception's static setup sees the finished
                // factory.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdEndOfStream).TypeHandle);
            }
            /// <summary>
            /// Each overload returns a new exception, typed as object, built by the constructor
            /// with the same arguments.
            /// </summary>
            public override object NewInstance(string AMsg) {
                object c = new EIdEndOfStream(AMsg);
                return c;
            }
            public override object NewInstance() {
                object c = new EIdEndOfStream();
                return c;
            }
            public override object NewInstance(string message, System.Exception innerException) {
                object c = new EIdEndOfStream(message, innerException);
                return c;
            }
        }
    }
}
