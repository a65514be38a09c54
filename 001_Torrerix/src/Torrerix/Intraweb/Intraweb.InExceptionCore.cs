/*
 * Defines the exception for a failed SOCKS request, together with a nested class-info object that
 * acts as a factory for it. Each NewInstance overload mirrors one exception constructor and
 * returns the new exception as a plain object, so code holding only the class-info can build it
 * without naming the type. Static constructors chain: touching the class-info runs the exception's
 * class constructor, which runs the InExceptionCore unit's class constructor, so unit setup
 * happens first.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
namespace Torrerix.Intraweb
{
    using Torrerix.Intraweb.Units;
    /// <include file='InExceptionCore.pas.Comments.xml' path='doc/member[@name="EInSocksRequestFailed"]/*' />
    ///<summary>
	/// Wraps SOCKS5 protocol connection related errors.
	/// </summary>
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
    public class EInSocksRequestFailed : EInSocksError
    {
        /// <summary>
        /// RunClassConstructor runs the unit type's static constructor at most once, so loading
        /// this type again does no repeated setup.
        /// </summary>
        static EInSocksRequestFailed() {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units
                                                    .InExceptionCore).TypeHandle);
        }
        
        /// <include file='InExceptionCore.pas.Comments.xml' path='doc/member[@name="EInSocksRequestFailed.Create"]/*' />
        public EInSocksRequestFailed( System.String AMsg)
            : base(AMsg) {
        }
        
        /// <include file='InExceptionCore.pas.Comments.xml' path='doc/member[@name="EInSocksRequestFailed.Create.0"]/*' />
        public EInSocksRequestFailed()
            : base() {
        }
        
        /// <include file='InExceptionCore.pas.Comments.xml' path='doc/member[@name="EInSocksRequestFailed.Create.1"]/*' />
        public EInSocksRequestFailed( System.String message
                                    , System.Exception innerException)
            : base(message, innerException) {
        }
        
        #region Nested classes
        #region Class EInSocksRequestFailedClassDecl
        [System.CLSCompliant(false),
        System.Runtime.InteropServices.ComVisible(false)]
        public class RequestFailedClassInfo : Torrerix.Intraweb.EInSocksError.SocksErrorInfo
        {
            static RequestFailedClassInfo() {
                // The shared instance is assigned before the exception's class constructor is
                // forced, so the field is already set while the rest of initialization runs.
                Instance206 = new EInSocksRequestFailed.RequestFailedClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.
                                                    EInSocksRequestFailed).TypeHandle);
            }
            public RequestFailedClassInfo()
                : base() {
                // Records which exception type this class-info builds and links it to the base
                // error's prototype as its parent.
                FInstanceTypeHandle = typeof(Torrerix.Intraweb
                                              .EInSocksRequestFailed).TypeHandle;
                FClassParent = Torrerix.Intraweb.EInSocksError.SocksErrorInfo
                                .SocksErrorPrototype;
            }
            
            /// <summary>
            /// The result is typed as object, so callers cast it back to the exception type they
            /// need.
            /// </summary>
            public override System.Object NewInstance(
                System.String AMsg)
            {
                System.Object result;
                result = (System.Object) (new EInSocksRequestFailed(
                                            AMsg));
                return result;
            }
            
            public override System.Object NewInstance()
            {
                System.Object result;
                result = (System.Object) (new EInSocksRequestFailed(
                                                                    ));
                return result;
            }
            
            /// <summary>
            /// Keeps the inner exception, so the cause of the failed request stays reachable from
            /// this wrapper.
            /// </summary>
            public override System.Object NewInstance(
                System.String message,
                System.Exception innerException)
            {
                System.Object result;
                result = (System.Object) (new EInSocksRequestFailed(
                                            message, innerException));
                return result;
            }
            
            /// <summary>
            /// Single shared class-info, set once by the static constructor above.
            /// </summary>
            public static EInSocksRequestFailed.RequestFailedClassInfo Instance206;
        }
        #endregion Class EInSocksRequestFailedClassDecl
        #endregion Nested classes
    } // class EInSocksRequestFailed
} // Torrerix.Intraweb
