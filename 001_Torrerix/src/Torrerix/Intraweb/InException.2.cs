/*
 * Defines a small family of socket-handle exceptions: EInSocketHandleError derives from
 * EInException, and four more specific errors derive from it. Each exception class carries a
 * nested factory whose single static instance builds that exception from a message, from nothing,
 * or from a message plus inner exception, and returns it as a plain object. Each factory records
 * the type handle of the exception it builds and a link to its parent factory. The factories
 * therefore form a chain that mirrors the class hierarchy up to
 * EInException.ExceptionFactory.Instance190. Static constructors force the
 * Torrerix.Intraweb.Units.InException type and each exception type to initialize before a factory
 * or exception is used.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
    /// <summary>
    /// The TUnitName attribute tags the class with the unit name "Torrerix.Intraweb.InException",
    /// the same value used on every exception class in this file.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InException")]
    public class EInSocketHandleError : EInException
    {
        /// <summary>
        /// A type's static constructor runs at most once, so repeated RunClassConstructor calls
        /// cost nothing after the first. This makes sure Torrerix.Intraweb.Units.InException is
        /// initialized before an EInSocketHandleError is constructed or its static members are
        /// used.
        /// </summary>
        static EInSocketHandleError()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InException).TypeHandle);
        }
        
        /// <summary>
        /// All three constructors pass their arguments straight to EInException and add no state of
        /// their own; the parameterless one leaves the message to the base class.
        /// </summary>
        public EInSocketHandleError(string AMsg) : base(AMsg)
        {
        }
        
        public EInSocketHandleError() : base()
        {
        }
        
        public EInSocketHandleError(string message, System.Exception innerException) : base (message,innerException)
        {
        }
        /// <summary>
        /// The factory is excluded from COM and marked not CLS-compliant. Code holding only an
        /// EInException.ExceptionFactory reference can create this exception type through it
        /// without naming the type.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public class EInSocketHandleErrorFactory : EInException.ExceptionFactory
        {
            /// <summary>
            /// The single shared factory for EInSocketHandleError, assigned by the static
            /// constructor below; the subclass factories read it to set their parent link.
            /// </summary>
            public static EInSocketHandleError.EInSocketHandleErrorFactory Instance192;
            /// <summary>
            /// Sets the two fields inherited from EInException.ExceptionFactory: which exception
            /// type this factory produces and which factory is its parent. Subclass factories run
            /// this constructor first and then overwrite both fields with their own values.
            /// </summary>
            public EInSocketHandleErrorFactory()
            {
                FInstanceTypeHandle = typeof(EInSocketHandleError).TypeHandle;
                // Linking to Instance190 places this factory one level below the EInException
                // factory, matching EInSocketHandleError deriving from EInException.
                FClassParent = EInException.ExceptionFactory.Instance190;
            }
            
            /// <summary>
            /// Creates the singleton before forcing the EInSocketHandleError static constructor, so
            /// Instance192 is already set when code outside this class reads it.
            /// </summary>
            static EInSocketHandleErrorFactory()
            {
                EInSocketHandleError.EInSocketHandleErrorFactory.Instance192 = new EInSocketHandleError.EInSocketHandleErrorFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInSocketHandleError).TypeHandle);
            }
            
            /// <summary>
            /// Each override builds a new EInSocketHandleError with the matching constructor. The
            /// return type is object so the overrides fit the base factory's signatures, which
            /// means callers must cast.
            /// </summary>
            public override System.Object NewInstance(string AMsg)
            {
                System.Object result;
                result = new EInSocketHandleError(AMsg);
                return result;
            }
            
            public override System.Object NewInstance()
            {
                System.Object result;
                result = new EInSocketHandleError();
                return result;
            }
            
            /// <summary>
            /// Keeps the inner exception so the original failure stays reachable through
            /// InnerException.
            /// </summary>
            public override System.Object NewInstance(string message, System.Exception innerException)
            {
                System.Object result;
                result = new EInSocketHandleError(message,innerException);
                return result;
            }
            
        }
        
        
    }
    
    /// <summary>
    /// Follows the same pattern as EInSocketHandleError, one level deeper: the exception derives
    /// from EInSocketHandleError and its factory derives from EInSocketHandleErrorFactory.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InException")]
    public class EIdCouldNotBindSocket : EInSocketHandleError
    {
        /// <summary>
        /// Each subclass forces the shared unit type's initialization itself rather than relying on
        /// the parent class's static constructor having already run.
        /// </summary>
        static EIdCouldNotBindSocket()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InException).TypeHandle);
        }
        
        public EIdCouldNotBindSocket(string AMsg) : base(AMsg)
        {
        }
        
        public EIdCouldNotBindSocket() : base()
        {
        }
        
        public EIdCouldNotBindSocket(string message, System.Exception innerException) : base (message,innerException)
        {
        }
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public class EIdCouldNotBindSocketFactory : EInSocketHandleError.EInSocketHandleErrorFactory
        {
            /// <summary>
            /// Singleton factory for EIdCouldNotBindSocket, set by the static constructor below.
            /// </summary>
            public static EIdCouldNotBindSocket.EIdCouldNotBindSocketFactory Instance195;
            public EIdCouldNotBindSocketFactory()
            {
                // By this point the base constructor has already set the handle to
                // EInSocketHandleError and the parent to Instance190. These two assignments
                // replace both values so the factory describes EIdCouldNotBindSocket.
                FInstanceTypeHandle = typeof(EIdCouldNotBindSocket).TypeHandle;
                // Reading Instance192 runs EInSocketHandleErrorFactory's static constructor first
                // if it has not yet started. The resulting chain runs from the
                // EIdCouldNotBindSocket factory to the EInSocketHandleError factory to the
                // EInException factory.
                FClassParent = EInSocketHandleError.EInSocketHandleErrorFactory.Instance192;
            }
            
            static EIdCouldNotBindSocketFactory()
            {
                // Uses the same order as the parent factory: publish the singleton, then make sure
                // the exception type's static constructor has run.
                EIdCouldNotBindSocket.EIdCouldNotBindSocketFactory.Instance195 = new EIdCouldNotBindSocket.EIdCouldNotBindSocketFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdCouldNotBindSocket).TypeHandle);
            }
            
            /// <summary>
            /// These methods are overrides, so a caller holding this factory through an
            /// EInSocketHandleErrorFactory or EInException.ExceptionFactory reference still gets an
            /// EIdCouldNotBindSocket rather than the parent type.
            /// </summary>
            public override System.Object NewInstance(string AMsg)
            {
                System.Object result;
                result = new EIdCouldNotBindSocket(AMsg);
                return result;
            }
            
            public override System.Object NewInstance()
            {
                System.Object result;
                result = new EIdCouldNotBindSocket();
                return result;
            }
            
            public override System.Object NewInstance(string message, System.Exception innerException)
            {
                System.Object result;
                result = new EIdCouldNotBindSocket(message,innerException);
                return result;
            }
            
        }
        
        
    }
    
    /// <summary>
    /// Another direct child of EInSocketHandleError, built the same way; only the type names and
    /// the singleton field name differ.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InException")]
    public class EIdCanNotBindPortInRange : EInSocketHandleError
    {
        static EIdCanNotBindPortInRange()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InException).TypeHandle);
        }
        
        public EIdCanNotBindPortInRange(string AMsg) : base(AMsg)
        {
        }
        
        public EIdCanNotBindPortInRange() : base()
        {
        }
        
        public EIdCanNotBindPortInRange(string message, System.Exception innerException) : base (message,innerException)
        {
        }
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public class EIdCanNotBindPortInRangeFactory : EInSocketHandleError.EInSocketHandleErrorFactory
        {
            /// <summary>
            /// Singleton for this factory; like the other factories, it is set once in the static
            /// constructor.
            /// </summary>
            public static EIdCanNotBindPortInRange.EIdCanNotBindPortInRangeFactory Instance193;
            public EIdCanNotBindPortInRangeFactory()
            {
                FInstanceTypeHandle = typeof(EIdCanNotBindPortInRange).TypeHandle;
                // The parent is the EInSocketHandleError factory, not a sibling factory, so all
                // four subclass factories share the same parent.
                FClassParent = EInSocketHandleError.EInSocketHandleErrorFactory.Instance192;
            }
            
            static EIdCanNotBindPortInRangeFactory()
            {
                // Assigns Instance193 and then forces the EIdCanNotBindPortInRange static
                // constructor, which in turn initializes the shared unit type.
                EIdCanNotBindPortInRange.EIdCanNotBindPortInRangeFactory.Instance193 = new EIdCanNotBindPortInRange.EIdCanNotBindPortInRangeFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdCanNotBindPortInRange).TypeHandle);
            }
            
            public override System.Object NewInstance(string AMsg)
            {
                System.Object result;
                result = new EIdCanNotBindPortInRange(AMsg);
                return result;
            }
            
            public override System.Object NewInstance()
            {
                System.Object result;
                result = new EIdCanNotBindPortInRange();
                return result;
            }
            
            public override System.Object NewInstance(string message, System.Exception innerException)
            {
                System.Object result;
                result = new EIdCanNotBindPortInRange(message,innerException);
                return result;
            }
            
        }
        
        
    }
    
    /// <summary>
    /// Same structure as the other subclasses. Its factory exposes the singleton through a field
    /// named Instance rather than a numbered name, so code that looks the singleton up must use
    /// that name.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InException")]
    public class EIdInvalidPortRange : EInSocketHandleError
    {
        static EIdInvalidPortRange()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InException).TypeHandle);
        }
        
        public EIdInvalidPortRange(string AMsg) : base(AMsg)
        {
        }
        
        public EIdInvalidPortRange() : base()
        {
        }
        
        public EIdInvalidPortRange(string message, System.Exception innerException) : base (message,innerException)
        {
        }
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public class EIdInvalidPortRangeFactory : EInSocketHandleError.EInSocketHandleErrorFactory
        {
            public static EIdInvalidPortRange.EIdInvalidPortRangeFactory Instance;
            public EIdInvalidPortRangeFactory()
            {
                FInstanceTypeHandle = typeof(EIdInvalidPortRange).TypeHandle;
                // The parent link again goes to Instance192, placing this factory directly under
                // the EInSocketHandleError factory.
                FClassParent = EInSocketHandleError.EInSocketHandleErrorFactory.Instance192;
            }
            
            static EIdInvalidPortRangeFactory()
            {
                // Publishes the factory before forcing the exception type's static constructor,
                // matching the order used by every factory in this file.
                EIdInvalidPortRange.EIdInvalidPortRangeFactory.Instance = new EIdInvalidPortRange.EIdInvalidPortRangeFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdInvalidPortRange).TypeHandle);
            }
            
            public override System.Object NewInstance(string AMsg)
            {
                System.Object result;
                result = new EIdInvalidPortRange(AMsg);
                return result;
            }
            
            public override System.Object NewInstance()
            {
                System.Object result;
                result = new EIdInvalidPortRange();
                return result;
            }
            
            public override System.Object NewInstance(string message, System.Exception innerException)
            {
                System.Object result;
                result = new EIdInvalidPortRange(message,innerException);
                return result;
            }
            
        }
        
        
    }
    
    /// <summary>
    /// The last child of EInSocketHandleError; its constructors and factory follow the same pattern
    /// as its siblings.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InException")]
    public class EIdCannotSetIPVersionWhenConnected : EInSocketHandleError
    {
        static EIdCannotSetIPVersionWhenConnected()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InException).TypeHandle);
        }
        
        public EIdCannotSetIPVersionWhenConnected(string AMsg) : base(AMsg)
        {
        }
        
        public EIdCannotSetIPVersionWhenConnected() : base()
        {
        }
        
        public EIdCannotSetIPVersionWhenConnected(string message, System.Exception innerException) : base (message,innerException)
        {
        }
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public class EIdCannotSetIPVersionWhenConnectedFactory : EInSocketHandleError.EInSocketHandleErrorFactory
        {
            /// <summary>
            /// Singleton for this factory, assigned by the static constructor that follows.
            /// </summary>
            public static EIdCannotSetIPVersionWhenConnected.EIdCannotSetIPVersionWhenConnectedFactory Instance194;
            public EIdCannotSetIPVersionWhenConnectedFactory()
            {
                FInstanceTypeHandle = typeof(EIdCannotSetIPVersionWhenConnected).TypeHandle;
                // Parent link to Instance192, like the sibling factories.
                FClassParent = EInSocketHandleError.EInSocketHandleErrorFactory.Instance192;
            }
            
            static EIdCannotSetIPVersionWhenConnectedFactory()
            {
                EIdCannotSetIPVersionWhenConnected.EIdCannotSetIPVersionWhenConnectedFactory.Instance194 = new EIdCannotSetIPVersionWhenConnected.EIdCannotSetIPVersionWhenConnectedFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdCannotSetIPVersionWhenConnected).TypeHandle);
            }
            
            public override System.Object NewInstance(string AMsg)
            {
                System.Object result;
                result = new EIdCannotSetIPVersionWhenConnected(AMsg);
                return result;
            }
            
            public override System.Object NewInstance()
            {
                System.Object result;
                result = new EIdCannotSetIPVersionWhenConnected();
                return result;
            }
            
            /// <summary>
            /// As in the other factories, the message and inner exception are passed unchanged to
            /// the matching constructor.
            /// </summary>
            public override System.Object NewInstance(string message, System.Exception innerException)
            {
                System.Object result;
                result = new EIdCannotSetIPVersionWhenConnected(message,innerException);
                return result;
            }
            
        }
        
        
    }
}
