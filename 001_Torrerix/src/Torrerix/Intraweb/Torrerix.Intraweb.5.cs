#pragma warning disable 109, 114, 219, 429, 168, 162
namespace Torrerix.Intraweb {
	using System;

	using Elrevia.Delphi;

	using Torrerix.Intraweb;


	/// <summary>
	/// The unit-name attribute carries the same string as the InExceptionCore type that this
	/// class's static constructor initializes, and every class in this file carries that identical
	/// value.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EInInterceptPropIsNil : EInTCPConnectionError
	{
		/// <summary>
		/// The factory is hidden from COM and marked as not CLS-compliant. Because it derives from
		/// the TCP connection error's factory, it overrides CreateException rather than the
		/// NewInstance methods that the EInException-based factories further down override.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class InterceptPropIsNilFactory : EInTCPConnectionError.TCPConnectionErrorFactory
		{
			
			/// <summary>
			/// Shared factory for this exception. Only the static constructor below assigns it.
			/// Because the class has an explicit static constructor, the first read of this field
			/// runs that constructor first, so a reader finds the prototype already built.
			/// </summary>
			public static EInInterceptPropIsNil.InterceptPropIsNilFactory InterceptPropIsNilPrototype;
			
			/// <summary>
			/// The base factory constructor runs before this body, so the two assignments below
			/// replace anything the base constructor stored in the same fields.
			/// </summary>
			public InterceptPropIsNilFactory()  : base()
			{
				// Records EInInterceptPropIsNil itself rather than its base type, so the recorded
				// type matches what the CreateException overloads below build.
				this.FInstanceTypeHandle = typeof(EInInterceptPropIsNil).TypeHandle;
				// Links this factory to its parent through the base factory's dam member. The
				// three TCP-connection factories in this file all use this same member, so they
				// share one parent.
				this.FClassParent = EInTCPConnectionError.TCPConnectionErrorFactory.dam;
			}
			
			static InterceptPropIsNilFactory()
			{
				// The prototype is stored before the exception type is initialized. Building it
				// runs the instance constructor above, which reads the parent link from the base
				// factory type.
				EInInterceptPropIsNil.InterceptPropIsNilFactory.InterceptPropIsNilPrototype = new EInInterceptPropIsNil.InterceptPropIsNilFactory();
				// Makes EInInterceptPropIsNil's static constructor run now rather than at its
				// first use. RunClassConstructor has no further effect once a type initializer has
				// run, so calling it again does not rerun it.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInInterceptPropIsNil).TypeHandle);
			}
			
			/// <summary>
			/// Builds a fresh exception carrying the given message; the prototype itself is never
			/// returned. The result is typed as Object, so callers must cast it before throwing or
			/// inspecting it.
			/// </summary>
			public override System.Object CreateException(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EInInterceptPropIsNil(AMsg);
				return result;
			}
			
			/// <summary>
			/// Parameterless variant that pairs with the exception's parameterless constructor. The
			/// message is whatever the base exception chain supplies by default.
			/// </summary>
			public override System.Object CreateException()
			{
				System.Object result = default(System.Object);
				result = new EInInterceptPropIsNil();
				return result;
			}
			
			/// <summary>
			/// Keeps the cause: innerException is passed through unchanged, so the original error
			/// stays reachable from the new one.
			/// </summary>
			public override System.Object CreateException(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EInInterceptPropIsNil(message, innerException);
				return result;
			}
		}
		
		
		/// <summary>
		/// Forces the InExceptionCore type to initialize before this exception type is first used.
		/// Whatever that type sets up is therefore in place before an instance is built.
		/// </summary>
		static EInInterceptPropIsNil()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		/// <summary>
		/// Forwards the message unchanged to EInTCPConnectionError. This type adds no fields, so it
		/// differs from its base only in runtime type, which is what lets a catch clause single it
		/// out.
		/// </summary>
		public EInInterceptPropIsNil(System.String AMsg) : base(AMsg)
		{
		}
		
		/// <summary>
		/// Needed so that the factory's parameterless CreateException has a matching constructor to
		/// call.
		/// </summary>
		public EInInterceptPropIsNil() : base()
		{
		}
		
		/// <summary>
		/// Wraps a cause; both arguments go to the base constructor as given.
		/// </summary>
		public EInInterceptPropIsNil(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// Sibling of EInInterceptPropIsNil with the same base class, so a catch for
	/// EInTCPConnectionError also receives this type.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EInInterceptPropInvalid : EInTCPConnectionError
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class InterceptPropInvalidFactory : EInTCPConnectionError.TCPConnectionErrorFactory
		{
			
			/// <summary>
			/// Only the static constructor below sets this. Any code reaching the factory through
			/// this field gets the same object each time.
			/// </summary>
			public static EInInterceptPropInvalid.InterceptPropInvalidFactory InterceptPropInvalidPrototype;
			
			public InterceptPropInvalidFactory()  : base()
			{
				// The body runs after the base factory constructor, so this handle for
				// EInInterceptPropInvalid is the one the instance keeps.
				this.FInstanceTypeHandle = typeof(EInInterceptPropInvalid).TypeHandle;
				// Same parent link as the other two TCP-connection factories in this file.
				this.FClassParent = EInTCPConnectionError.TCPConnectionErrorFactory.dam;
			}
			
			static InterceptPropInvalidFactory()
			{
				// The assignment comes first, so if the exception's static constructor on the next
				// line reads this prototype, the field is already set.
				EInInterceptPropInvalid.InterceptPropInvalidFactory.InterceptPropInvalidPrototype = new EInInterceptPropInvalid.InterceptPropInvalidFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInInterceptPropInvalid).TypeHandle);
			}
			
			/// <summary>
			/// Returns a new EInInterceptPropInvalid on each call, typed as Object. Two calls yield
			/// two distinct instances.
			/// </summary>
			public override System.Object CreateException(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EInInterceptPropInvalid(AMsg);
				return result;
			}
			
			/// <summary>
			/// No-argument path. The exception gets the base chain's default message.
			/// </summary>
			public override System.Object CreateException()
			{
				System.Object result = default(System.Object);
				result = new EInInterceptPropInvalid();
				return result;
			}
			
			/// <summary>
			/// The message and the inner exception are handed to the matching exception constructor
			/// without change.
			/// </summary>
			public override System.Object CreateException(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EInInterceptPropInvalid(message, innerException);
				return result;
			}
		}
		
		
		/// <summary>
		/// Initializes InExceptionCore before this class is first used. The class constructor runs
		/// at most once, no matter how many instances are created.
		/// </summary>
		static EInInterceptPropInvalid()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		/// <summary>
		/// Single-message constructor. It is reached both directly and through the factory's
		/// CreateException(AMsg).
		/// </summary>
		public EInInterceptPropInvalid(System.String AMsg) : base(AMsg)
		{
		}
		
		public EInInterceptPropInvalid() : base()
		{
		}
		
		public EInInterceptPropInvalid(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// Third and last type in this file derived from EInTCPConnectionError.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EInIOHandlerPropInvalid : EInTCPConnectionError
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class IOHandlerPropInvalidFactory : EInTCPConnectionError.TCPConnectionErrorFactory
		{
			
			/// <summary>
			/// Prototype of this factory. Reading it first runs the static constructor below.
			/// </summary>
			public static EInIOHandlerPropInvalid.IOHandlerPropInvalidFactory IOHandlerPropInvalidPrototype;
			
			public IOHandlerPropInvalidFactory()  : base()
			{
				// Ties this factory to EInIOHandlerPropInvalid, the same type that all three
				// CreateException overloads construct.
				this.FInstanceTypeHandle = typeof(EInIOHandlerPropInvalid).TypeHandle;
				this.FClassParent = EInTCPConnectionError.TCPConnectionErrorFactory.dam;
			}
			
			/// <summary>
			/// Order matters here: first the prototype is created and stored, then the exception
			/// class is forced to initialize, which in turn initializes InExceptionCore.
			/// </summary>
			static IOHandlerPropInvalidFactory()
			{
				EInIOHandlerPropInvalid.IOHandlerPropInvalidFactory.IOHandlerPropInvalidPrototype = new EInIOHandlerPropInvalid.IOHandlerPropInvalidFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInIOHandlerPropInvalid).TypeHandle);
			}
			
			/// <summary>
			/// Message-only path. The factory returns a new EInIOHandlerPropInvalid as Object.
			/// </summary>
			public override System.Object CreateException(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EInIOHandlerPropInvalid(AMsg);
				return result;
			}
			
			public override System.Object CreateException()
			{
				System.Object result = default(System.Object);
				result = new EInIOHandlerPropInvalid();
				return result;
			}
			
			/// <summary>
			/// Chains the given cause into the new exception.
			/// </summary>
			public override System.Object CreateException(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EInIOHandlerPropInvalid(message, innerException);
				return result;
			}
		}
		
		
		/// <summary>
		/// Runs the InExceptionCore class constructor ahead of any use of this exception.
		/// </summary>
		static EInIOHandlerPropInvalid()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		/// <summary>
		/// Adds nothing to the base constructor. The message travels up to EInTCPConnectionError
		/// unchanged.
		/// </summary>
		public EInIOHandlerPropInvalid(System.String AMsg) : base(AMsg)
		{
		}
		
		public EInIOHandlerPropInvalid() : base()
		{
		}
		
		public EInIOHandlerPropInvalid(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// First of the types derived directly from EInException. From here to the end of the file, the
	/// factories override NewInstance instead of CreateException and take their parent link from
	/// the base factory's Instance190 member.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EInvalInSysLogMessage : EInException
	{
		/// <summary>
		/// Hidden from COM and not CLS-compliant, like every factory here; it extends the base
		/// exception's factory.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class InvalInSysLogMessageFactory : EInException.ExceptionFactory
		{
			
			/// <summary>
			/// Set once, in the static constructor just below.
			/// </summary>
			public static EInvalInSysLogMessage.InvalInSysLogMessageFactory InvalInSysLogMessagePrototype;
			
			public InvalInSysLogMessageFactory()  : base()
			{
				this.FInstanceTypeHandle = typeof(EInvalInSysLogMessage).TypeHandle;
				// Parent link for a direct child of EInException. The eight factories in this file
				// whose exceptions derive straight from EInException all point at this same
				// Instance190 member.
				this.FClassParent = EInException.ExceptionFactory.Instance190;
			}
			
			static InvalInSysLogMessageFactory()
			{
				EInvalInSysLogMessage.InvalInSysLogMessageFactory.InvalInSysLogMessagePrototype = new EInvalInSysLogMessage.InvalInSysLogMessageFactory();
				// Triggers EInvalInSysLogMessage's static constructor, which in turn forces
				// InExceptionCore to initialize.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInvalInSysLogMessage).TypeHandle);
			}
			
			/// <summary>
			/// Creates a fresh exception with the given message. The caller receives Object and
			/// casts it before throwing it.
			/// </summary>
			public override System.Object NewInstance(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EInvalInSysLogMessage(AMsg);
				return result;
			}
			
			/// <summary>
			/// Parameterless NewInstance pairs with the parameterless constructor below.
			/// </summary>
			public override System.Object NewInstance()
			{
				System.Object result = default(System.Object);
				result = new EInvalInSysLogMessage();
				return result;
			}
			
			/// <summary>
			/// Both arguments go straight to the three-argument-free constructor pair (message and
			/// inner exception), so the cause is preserved.
			/// </summary>
			public override System.Object NewInstance(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EInvalInSysLogMessage(message, innerException);
				return result;
			}
		}
		
		
		/// <summary>
		/// Class constructor that only makes sure InExceptionCore has initialized.
		/// </summary>
		static EInvalInSysLogMessage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		public EInvalInSysLogMessage(System.String AMsg) : base(AMsg)
		{
		}
		
		public EInvalInSysLogMessage() : base()
		{
		}
		
		public EInvalInSysLogMessage(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// Direct child of EInException. It is caught by a handler for EInException but not by one for
	/// EInTCPConnectionError.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EInSSLProtocolReplyError : EInException
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class SSLProtocolReplyErrorFactory : EInException.ExceptionFactory
		{
			
			/// <summary>
			/// Prototype field. Reading it the first time builds the factory through the static
			/// constructor below.
			/// </summary>
			public static EInSSLProtocolReplyError.SSLProtocolReplyErrorFactory SSLProtocolReplyErrorPrototype;
			
			public SSLProtocolReplyErrorFactory()  : base()
			{
				// The recorded handle and the NewInstance results name the same type,
				// EInSSLProtocolReplyError.
				this.FInstanceTypeHandle = typeof(EInSSLProtocolReplyError).TypeHandle;
				this.FClassParent = EInException.ExceptionFactory.Instance190;
			}
			
			static SSLProtocolReplyErrorFactory()
			{
				EInSSLProtocolReplyError.SSLProtocolReplyErrorFactory.SSLProtocolReplyErrorPrototype = new EInSSLProtocolReplyError.SSLProtocolReplyErrorFactory();
				// Runs after the prototype is stored. A second call for the same type has no
				// further effect.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInSSLProtocolReplyError).TypeHandle);
			}
			
			/// <summary>
			/// Each call allocates a new EInSSLProtocolReplyError; nothing is cached apart from the
			/// factory itself.
			/// </summary>
			public override System.Object NewInstance(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EInSSLProtocolReplyError(AMsg);
				return result;
			}
			
			public override System.Object NewInstance()
			{
				System.Object result = default(System.Object);
				result = new EInSSLProtocolReplyError();
				return result;
			}
			
			/// <summary>
			/// Passes the cause through so that the original failure stays reachable from the new
			/// exception.
			/// </summary>
			public override System.Object NewInstance(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EInSSLProtocolReplyError(message, innerException);
				return result;
			}
		}
		
		
		/// <summary>
		/// Makes InExceptionCore initialize before this type is first used.
		/// </summary>
		static EInSSLProtocolReplyError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		public EInSSLProtocolReplyError(System.String AMsg) : base(AMsg)
		{
		}
		
		public EInSSLProtocolReplyError() : base()
		{
		}
		
		public EInSSLProtocolReplyError(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// Another direct child of EInException, built by its own nested factory.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EInHTTPProxyError : EInException
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class HTTPProxyErrorFactory : EInException.ExceptionFactory
		{
			
			/// <summary>
			/// Only this factory's static constructor writes this field.
			/// </summary>
			public static EInHTTPProxyError.HTTPProxyErrorFactory HTTPProxyErrorPrototype;
			
			public HTTPProxyErrorFactory()  : base()
			{
				this.FInstanceTypeHandle = typeof(EInHTTPProxyError).TypeHandle;
				// Shares the Instance190 parent link with the other EInException-level factories.
				this.FClassParent = EInException.ExceptionFactory.Instance190;
			}
			
			static HTTPProxyErrorFactory()
			{
				// The factory instance is created here, running the instance constructor that
				// fills in the type handle and parent link.
				EInHTTPProxyError.HTTPProxyErrorFactory.HTTPProxyErrorPrototype = new EInHTTPProxyError.HTTPProxyErrorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInHTTPProxyError).TypeHandle);
			}
			
			/// <summary>
			/// Returns a new EInHTTPProxyError holding AMsg.
			/// </summary>
			public override System.Object NewInstance(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EInHTTPProxyError(AMsg);
				return result;
			}
			
			public override System.Object NewInstance()
			{
				System.Object result = default(System.Object);
				result = new EInHTTPProxyError();
				return result;
			}
			
			/// <summary>
			/// The message and the cause are forwarded in the same order the exception constructor
			/// expects.
			/// </summary>
			public override System.Object NewInstance(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EInHTTPProxyError(message, innerException);
				return result;
			}
		}
		
		
		/// <summary>
		/// Forces InExceptionCore's class constructor ahead of first use.
		/// </summary>
		static EInHTTPProxyError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		/// <summary>
		/// Message-only constructor; it adds no state of its own.
		/// </summary>
		public EInHTTPProxyError(System.String AMsg) : base(AMsg)
		{
		}
		
		public EInHTTPProxyError() : base()
		{
		}
		
		public EInHTTPProxyError(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// Direct child of EInException whose factory follows the same pattern as the ones above.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EIdConnectionStateError : EInException
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class ConnectionStateErrorFactory : EInException.ExceptionFactory
		{
			
			/// <summary>
			/// Shared prototype for this exception's factory, assigned in the static constructor
			/// only.
			/// </summary>
			public static EIdConnectionStateError.ConnectionStateErrorFactory ConnectionStateErrorPrototype;
			
			public ConnectionStateErrorFactory()  : base()
			{
				// The base constructor has already run here, so this type handle and the parent
				// link below are the values the instance keeps.
				this.FInstanceTypeHandle = typeof(EIdConnectionStateError).TypeHandle;
				this.FClassParent = EInException.ExceptionFactory.Instance190;
			}
			
			static ConnectionStateErrorFactory()
			{
				// The prototype is stored first, and the exception type is initialized afterwards
				// on the next line.
				EIdConnectionStateError.ConnectionStateErrorFactory.ConnectionStateErrorPrototype = new EIdConnectionStateError.ConnectionStateErrorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdConnectionStateError).TypeHandle);
			}
			
			/// <summary>
			/// Builds an EIdConnectionStateError carrying the message and returns it as Object.
			/// </summary>
			public override System.Object NewInstance(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EIdConnectionStateError(AMsg);
				return result;
			}
			
			public override System.Object NewInstance()
			{
				System.Object result = default(System.Object);
				result = new EIdConnectionStateError();
				return result;
			}
			
			public override System.Object NewInstance(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EIdConnectionStateError(message, innerException);
				return result;
			}
		}
		
		
		/// <summary>
		/// InExceptionCore is initialized before the first use of this type.
		/// </summary>
		static EIdConnectionStateError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		public EIdConnectionStateError(System.String AMsg) : base(AMsg)
		{
		}
		
		public EIdConnectionStateError() : base()
		{
		}
		
		public EIdConnectionStateError(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// Direct child of EInException, paired with a factory of the same shape.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EInDNSResolverError : EInException
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class DNSResolverErrorFactory : EInException.ExceptionFactory
		{
			
			/// <summary>
			/// Prototype field. Reading it runs DNSResolverErrorFactory's static constructor first.
			/// </summary>
			public static EInDNSResolverError.DNSResolverErrorFactory DNSResolverErrorPrototype;
			
			public DNSResolverErrorFactory()  : base()
			{
				this.FInstanceTypeHandle = typeof(EInDNSResolverError).TypeHandle;
				// The parent link is the base factory's Instance190 member, as for its siblings.
				this.FClassParent = EInException.ExceptionFactory.Instance190;
			}
			
			static DNSResolverErrorFactory()
			{
				EInDNSResolverError.DNSResolverErrorFactory.DNSResolverErrorPrototype = new EInDNSResolverError.DNSResolverErrorFactory();
				// Forces EInDNSResolverError's type initializer, which in turn runs
				// InExceptionCore's.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInDNSResolverError).TypeHandle);
			}
			
			public override System.Object NewInstance(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EInDNSResolverError(AMsg);
				return result;
			}
			
			public override System.Object NewInstance()
			{
				System.Object result = default(System.Object);
				result = new EInDNSResolverError();
				return result;
			}
			
			/// <summary>
			/// The inner exception is passed through so that the cause survives.
			/// </summary>
			public override System.Object NewInstance(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EInDNSResolverError(message, innerException);
				return result;
			}
		}
		
		
		static EInDNSResolverError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		/// <summary>
		/// The message goes unchanged to EInException.
		/// </summary>
		public EInDNSResolverError(System.String AMsg) : base(AMsg)
		{
		}
		
		public EInDNSResolverError() : base()
		{
		}
		
		public EInDNSResolverError(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// Direct child of EInException; its factory builds only this type.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EIdInvalidSocket : EInException
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class InvalidSocketFactory : EInException.ExceptionFactory
		{
			
			/// <summary>
			/// Set once, by the static constructor that follows.
			/// </summary>
			public static EIdInvalidSocket.InvalidSocketFactory InvalidSocketPrototype;
			
			public InvalidSocketFactory()  : base()
			{
				this.FInstanceTypeHandle = typeof(EIdInvalidSocket).TypeHandle;
				// Same Instance190 parent link as the other direct children of EInException.
				this.FClassParent = EInException.ExceptionFactory.Instance190;
			}
			
			static InvalidSocketFactory()
			{
				EIdInvalidSocket.InvalidSocketFactory.InvalidSocketPrototype = new EIdInvalidSocket.InvalidSocketFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdInvalidSocket).TypeHandle);
			}
			
			/// <summary>
			/// Fresh EIdInvalidSocket per call; callers must cast the Object result.
			/// </summary>
			public override System.Object NewInstance(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EIdInvalidSocket(AMsg);
				return result;
			}
			
			public override System.Object NewInstance()
			{
				System.Object result = default(System.Object);
				result = new EIdInvalidSocket();
				return result;
			}
			
			public override System.Object NewInstance(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EIdInvalidSocket(message, innerException);
				return result;
			}
		}
		
		
		/// <summary>
		/// Runs the InExceptionCore class constructor before this type is used.
		/// </summary>
		static EIdInvalidSocket()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		public EIdInvalidSocket(System.String AMsg) : base(AMsg)
		{
		}
		
		public EIdInvalidSocket() : base()
		{
		}
		
		public EIdInvalidSocket(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// Root of the thread-manager branch. Its factory's prototype is the parent link for
	/// EInThreadClassNotSpecified's factory below, and a catch for this type also receives that
	/// subclass.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EInThreadMgrError : EInException
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class ThreadMgrErrorFactory : EInException.ExceptionFactory
		{
			
			/// <summary>
			/// This prototype is read by ThreadClassNotSpecifiedFactory's constructor, so it must
			/// exist before that factory is built; reading it triggers this class's static
			/// constructor if it has not yet run.
			/// </summary>
			public static EInThreadMgrError.ThreadMgrErrorFactory ThreadMgrErrorPrototype;
			
			public ThreadMgrErrorFactory()  : base()
			{
				this.FInstanceTypeHandle = typeof(EInThreadMgrError).TypeHandle;
				this.FClassParent = EInException.ExceptionFactory.Instance190;
			}
			
			static ThreadMgrErrorFactory()
			{
				// Creates the branch root's prototype before its exception type is initialized.
				EInThreadMgrError.ThreadMgrErrorFactory.ThreadMgrErrorPrototype = new EInThreadMgrError.ThreadMgrErrorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInThreadMgrError).TypeHandle);
			}
			
			/// <summary>
			/// Builds an EInThreadMgrError. The subclass factory overrides this same method to
			/// build its own type instead.
			/// </summary>
			public override System.Object NewInstance(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EInThreadMgrError(AMsg);
				return result;
			}
			
			public override System.Object NewInstance()
			{
				System.Object result = default(System.Object);
				result = new EInThreadMgrError();
				return result;
			}
			
			public override System.Object NewInstance(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EInThreadMgrError(message, innerException);
				return result;
			}
		}
		
		
		/// <summary>
		/// InExceptionCore is initialized before this type or its subclass is used.
		/// </summary>
		static EInThreadMgrError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		public EInThreadMgrError(System.String AMsg) : base(AMsg)
		{
		}
		
		public EInThreadMgrError() : base()
		{
		}
		
		public EInThreadMgrError(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// Subclass of EInThreadMgrError. Its factory extends ThreadMgrErrorFactory rather than the
	/// base factory, mirroring the exception inheritance.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EInThreadClassNotSpecified : EInThreadMgrError
	{
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class ThreadClassNotSpecifiedFactory : EInThreadMgrError.ThreadMgrErrorFactory
		{
			
			/// <summary>
			/// Prototype for the subclass factory, assigned only in the static constructor below.
			/// </summary>
			public static EInThreadClassNotSpecified.ThreadClassNotSpecifiedFactory ThreadClassNotSpecifiedPrototype;
			
			public ThreadClassNotSpecifiedFactory()  : base()
			{
				this.FInstanceTypeHandle = typeof(EInThreadClassNotSpecified).TypeHandle;
				// Tracing the first read of ThreadClassNotSpecifiedPrototype: the static
				// constructor builds this factory, base() runs ThreadMgrErrorFactory's constructor
				// chain, and then this line reads ThreadMgrErrorPrototype, running
				// ThreadMgrErrorFactory's static constructor if needed. The parent link therefore
				// ends up as the thread-manager root's prototype rather than Instance190.
				this.FClassParent = EInThreadMgrError.ThreadMgrErrorFactory.ThreadMgrErrorPrototype;
			}
			
			static ThreadClassNotSpecifiedFactory()
			{
				// The prototype is stored before the exception type is initialized. Building it
				// triggers the parent factory's initialization described above.
				EInThreadClassNotSpecified.ThreadClassNotSpecifiedFactory.ThreadClassNotSpecifiedPrototype = new EInThreadClassNotSpecified.ThreadClassNotSpecifiedFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInThreadClassNotSpecified).TypeHandle);
			}
			
			/// <summary>
			/// Overrides the parent factory's method, so a call through this factory yields
			/// EInThreadClassNotSpecified and not EInThreadMgrError.
			/// </summary>
			public override System.Object NewInstance(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EInThreadClassNotSpecified(AMsg);
				return result;
			}
			
			public override System.Object NewInstance()
			{
				System.Object result = default(System.Object);
				result = new EInThreadClassNotSpecified();
				return result;
			}
			
			public override System.Object NewInstance(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EInThreadClassNotSpecified(message, innerException);
				return result;
			}
		}
		
		
		/// <summary>
		/// Initializes InExceptionCore. Creating an instance also runs the base EInThreadMgrError
		/// constructor, whose class has its own static constructor.
		/// </summary>
		static EInThreadClassNotSpecified()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		/// <summary>
		/// The message goes to EInThreadMgrError, which forwards it further up.
		/// </summary>
		public EInThreadClassNotSpecified(System.String AMsg) : base(AMsg)
		{
		}
		
		public EInThreadClassNotSpecified() : base()
		{
		}
		
		public EInThreadClassNotSpecified(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// Root of the TFTP branch. Seven subclasses below derive from it, and each of their factories
	/// links to TFTPExceptionPrototype as its parent.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EIdTFTPException : EInException
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class TFTPExceptionFactory : EInException.ExceptionFactory
		{
			
			/// <summary>
			/// This is read as the parent link by each of the seven TFTP subclass factories. The
			/// first such read runs TFTPExceptionFactory's static constructor if it has not yet
			/// run.
			/// </summary>
			public static EIdTFTPException.TFTPExceptionFactory TFTPExceptionPrototype;
			
			public TFTPExceptionFactory()  : base()
			{
				this.FInstanceTypeHandle = typeof(EIdTFTPException).TypeHandle;
				// The TFTP root itself hangs off the base factory's Instance190 member, like the
				// other direct children of EInException.
				this.FClassParent = EInException.ExceptionFactory.Instance190;
			}
			
			static TFTPExceptionFactory()
			{
				// Builds the TFTP root prototype and then forces EIdTFTPException's static
				// constructor on the next line.
				EIdTFTPException.TFTPExceptionFactory.TFTPExceptionPrototype = new EIdTFTPException.TFTPExceptionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdTFTPException).TypeHandle);
			}
			
			/// <summary>
			/// Builds an EIdTFTPException. Every TFTP subclass factory overrides this to build its
			/// own type.
			/// </summary>
			public override System.Object NewInstance(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPException(AMsg);
				return result;
			}
			
			public override System.Object NewInstance()
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPException();
				return result;
			}
			
			public override System.Object NewInstance(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPException(message, innerException);
				return result;
			}
		}
		
		
		/// <summary>
		/// Initializes InExceptionCore before this type is used.
		/// </summary>
		static EIdTFTPException()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		public EIdTFTPException(System.String AMsg) : base(AMsg)
		{
		}
		
		public EIdTFTPException() : base()
		{
		}
		
		public EIdTFTPException(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// TFTP subclass. In a try statement, a catch for this type must come before any catch for
	/// EIdTFTPException, because C# rejects a catch clause that an earlier one already covers.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EIdTFTPFileNotFound : EIdTFTPException
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class TFTPFileNotFoundFactory : EIdTFTPException.TFTPExceptionFactory
		{
			
			/// <summary>
			/// Shared factory for this TFTP subtype, assigned only in the static constructor below.
			/// </summary>
			public static EIdTFTPFileNotFound.TFTPFileNotFoundFactory TFTPFileNotFoundPrototype;
			
			public TFTPFileNotFoundFactory()  : base()
			{
				this.FInstanceTypeHandle = typeof(EIdTFTPFileNotFound).TypeHandle;
				// Tracing the first read of TFTPFileNotFoundPrototype: the static constructor
				// constructs this factory, base() runs TFTPExceptionFactory's constructor chain,
				// and this line reads TFTPExceptionPrototype, so the parent link is the TFTP
				// root's prototype.
				this.FClassParent = EIdTFTPException.TFTPExceptionFactory.TFTPExceptionPrototype;
			}
			
			static TFTPFileNotFoundFactory()
			{
				EIdTFTPFileNotFound.TFTPFileNotFoundFactory.TFTPFileNotFoundPrototype = new EIdTFTPFileNotFound.TFTPFileNotFoundFactory();
				// Forces EIdTFTPFileNotFound to initialize, which in turn forces InExceptionCore.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdTFTPFileNotFound).TypeHandle);
			}
			
			/// <summary>
			/// Overrides the root factory's method, so this factory yields EIdTFTPFileNotFound.
			/// </summary>
			public override System.Object NewInstance(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPFileNotFound(AMsg);
				return result;
			}
			
			public override System.Object NewInstance()
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPFileNotFound();
				return result;
			}
			
			public override System.Object NewInstance(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPFileNotFound(message, innerException);
				return result;
			}
		}
		
		
		/// <summary>
		/// Class constructor that only triggers the InExceptionCore class constructor.
		/// </summary>
		static EIdTFTPFileNotFound()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		public EIdTFTPFileNotFound(System.String AMsg) : base(AMsg)
		{
		}
		
		public EIdTFTPFileNotFound() : base()
		{
		}
		
		public EIdTFTPFileNotFound(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// TFTP subclass whose factory is built the same way as the file-not-found one above.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EIdTFTPAccessViolation : EIdTFTPException
	{
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class TFTPAccessViolationFactory : EIdTFTPException.TFTPExceptionFactory
		{
			
			/// <summary>
			/// Prototype for this subtype's factory.
			/// </summary>
			public static EIdTFTPAccessViolation.TFTPAccessViolationFactory TFTPAccessViolationPrototype;
			
			public TFTPAccessViolationFactory()  : base()
			{
				this.FInstanceTypeHandle = typeof(EIdTFTPAccessViolation).TypeHandle;
				// Parent link is the TFTP root's prototype, read after the base constructor has
				// run.
				this.FClassParent = EIdTFTPException.TFTPExceptionFactory.TFTPExceptionPrototype;
			}
			
			static TFTPAccessViolationFactory()
			{
				EIdTFTPAccessViolation.TFTPAccessViolationFactory.TFTPAccessViolationPrototype = new EIdTFTPAccessViolation.TFTPAccessViolationFactory();
				// The prototype is stored first, then this exception type is initialized.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdTFTPAccessViolation).TypeHandle);
			}
			
			public override System.Object NewInstance(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPAccessViolation(AMsg);
				return result;
			}
			
			public override System.Object NewInstance()
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPAccessViolation();
				return result;
			}
			
			/// <summary>
			/// The cause is passed through unchanged.
			/// </summary>
			public override System.Object NewInstance(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPAccessViolation(message, innerException);
				return result;
			}
		}
		
		
		static EIdTFTPAccessViolation()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		public EIdTFTPAccessViolation(System.String AMsg) : base(AMsg)
		{
		}
		
		public EIdTFTPAccessViolation() : base()
		{
		}
		
		public EIdTFTPAccessViolation(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// TFTP subclass caught by any handler for EIdTFTPException or EInException.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EIdTFTPAllocationExceeded : EIdTFTPException
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class TFTPAllocationExceededFactory : EIdTFTPException.TFTPExceptionFactory
		{
			
			/// <summary>
			/// Set once, in the static constructor that follows.
			/// </summary>
			public static EIdTFTPAllocationExceeded.TFTPAllocationExceededFactory TFTPAllocationExceededPrototype;
			
			public TFTPAllocationExceededFactory()  : base()
			{
				this.FInstanceTypeHandle = typeof(EIdTFTPAllocationExceeded).TypeHandle;
				// Points at the TFTP root's prototype, the same parent shared by all seven
				// subtypes.
				this.FClassParent = EIdTFTPException.TFTPExceptionFactory.TFTPExceptionPrototype;
			}
			
			static TFTPAllocationExceededFactory()
			{
				EIdTFTPAllocationExceeded.TFTPAllocationExceededFactory.TFTPAllocationExceededPrototype = new EIdTFTPAllocationExceeded.TFTPAllocationExceededFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdTFTPAllocationExceeded).TypeHandle);
			}
			
			/// <summary>
			/// Returns a new EIdTFTPAllocationExceeded with the message, typed as Object.
			/// </summary>
			public override System.Object NewInstance(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPAllocationExceeded(AMsg);
				return result;
			}
			
			public override System.Object NewInstance()
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPAllocationExceeded();
				return result;
			}
			
			public override System.Object NewInstance(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPAllocationExceeded(message, innerException);
				return result;
			}
		}
		
		
		/// <summary>
		/// Makes sure InExceptionCore has initialized before this type is first used.
		/// </summary>
		static EIdTFTPAllocationExceeded()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		public EIdTFTPAllocationExceeded(System.String AMsg) : base(AMsg)
		{
		}
		
		public EIdTFTPAllocationExceeded() : base()
		{
		}
		
		public EIdTFTPAllocationExceeded(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// TFTP subclass with its own factory and prototype.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EIdTFTPIllegalOperation : EIdTFTPException
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class TFTPIllegalOperationFactory : EIdTFTPException.TFTPExceptionFactory
		{
			
			public static EIdTFTPIllegalOperation.TFTPIllegalOperationFactory TFTPIllegalOperationPrototype;
			
			public TFTPIllegalOperationFactory()  : base()
			{
				this.FInstanceTypeHandle = typeof(EIdTFTPIllegalOperation).TypeHandle;
				// Same TFTP root parent link as its siblings.
				this.FClassParent = EIdTFTPException.TFTPExceptionFactory.TFTPExceptionPrototype;
			}
			
			static TFTPIllegalOperationFactory()
			{
				EIdTFTPIllegalOperation.TFTPIllegalOperationFactory.TFTPIllegalOperationPrototype = new EIdTFTPIllegalOperation.TFTPIllegalOperationFactory();
				// Forces this exception's static constructor after the prototype is stored.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdTFTPIllegalOperation).TypeHandle);
			}
			
			public override System.Object NewInstance(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPIllegalOperation(AMsg);
				return result;
			}
			
			/// <summary>
			/// Builds the exception with the base chain's default message.
			/// </summary>
			public override System.Object NewInstance()
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPIllegalOperation();
				return result;
			}
			
			public override System.Object NewInstance(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPIllegalOperation(message, innerException);
				return result;
			}
		}
		
		
		static EIdTFTPIllegalOperation()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		public EIdTFTPIllegalOperation(System.String AMsg) : base(AMsg)
		{
		}
		
		public EIdTFTPIllegalOperation() : base()
		{
		}
		
		public EIdTFTPIllegalOperation(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// TFTP subclass; its factory overrides NewInstance to build this type.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EIdTFTPUnknownTransferID : EIdTFTPException
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class TFTPUnknownTransferIDFactory : EIdTFTPException.TFTPExceptionFactory
		{
			
			/// <summary>
			/// Prototype field for this subtype, written only by the static constructor below.
			/// </summary>
			public static EIdTFTPUnknownTransferID.TFTPUnknownTransferIDFactory TFTPUnknownTransferIDPrototype;
			
			public TFTPUnknownTransferIDFactory()  : base()
			{
				this.FInstanceTypeHandle = typeof(EIdTFTPUnknownTransferID).TypeHandle;
				// The TFTP root's prototype becomes the parent; reading it initializes the root
				// factory if needed.
				this.FClassParent = EIdTFTPException.TFTPExceptionFactory.TFTPExceptionPrototype;
			}
			
			static TFTPUnknownTransferIDFactory()
			{
				EIdTFTPUnknownTransferID.TFTPUnknownTransferIDFactory.TFTPUnknownTransferIDPrototype = new EIdTFTPUnknownTransferID.TFTPUnknownTransferIDFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdTFTPUnknownTransferID).TypeHandle);
			}
			
			public override System.Object NewInstance(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPUnknownTransferID(AMsg);
				return result;
			}
			
			public override System.Object NewInstance()
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPUnknownTransferID();
				return result;
			}
			
			/// <summary>
			/// Message and inner exception are both kept.
			/// </summary>
			public override System.Object NewInstance(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPUnknownTransferID(message, innerException);
				return result;
			}
		}
		
		
		static EIdTFTPUnknownTransferID()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		public EIdTFTPUnknownTransferID(System.String AMsg) : base(AMsg)
		{
		}
		
		public EIdTFTPUnknownTransferID() : base()
		{
		}
		
		public EIdTFTPUnknownTransferID(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// TFTP subclass with the same construction pattern as the others.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EIdTFTPFileAlreadyExists : EIdTFTPException
	{
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class TFTPFileAlreadyExistsFactory : EIdTFTPException.TFTPExceptionFactory
		{
			
			/// <summary>
			/// Prototype for this factory, created in the static constructor.
			/// </summary>
			public static EIdTFTPFileAlreadyExists.TFTPFileAlreadyExistsFactory TFTPFileAlreadyExistsPrototype;
			
			public TFTPFileAlreadyExistsFactory()  : base()
			{
				this.FInstanceTypeHandle = typeof(EIdTFTPFileAlreadyExists).TypeHandle;
				// Parent link to the TFTP root prototype.
				this.FClassParent = EIdTFTPException.TFTPExceptionFactory.TFTPExceptionPrototype;
			}
			
			static TFTPFileAlreadyExistsFactory()
			{
				EIdTFTPFileAlreadyExists.TFTPFileAlreadyExistsFactory.TFTPFileAlreadyExistsPrototype = new EIdTFTPFileAlreadyExists.TFTPFileAlreadyExistsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdTFTPFileAlreadyExists).TypeHandle);
			}
			
			/// <summary>
			/// Each call builds a new EIdTFTPFileAlreadyExists holding AMsg.
			/// </summary>
			public override System.Object NewInstance(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPFileAlreadyExists(AMsg);
				return result;
			}
			
			public override System.Object NewInstance()
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPFileAlreadyExists();
				return result;
			}
			
			public override System.Object NewInstance(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPFileAlreadyExists(message, innerException);
				return result;
			}
		}
		
		
		static EIdTFTPFileAlreadyExists()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		public EIdTFTPFileAlreadyExists(System.String AMsg) : base(AMsg)
		{
		}
		
		public EIdTFTPFileAlreadyExists() : base()
		{
		}
		
		public EIdTFTPFileAlreadyExists(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	
	/// <summary>
	/// Last TFTP subclass in this file.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InExceptionCore")]
	public class EIdTFTPNoSuchUser : EIdTFTPException
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class TFTPNoSuchUserFactory : EIdTFTPException.TFTPExceptionFactory
		{
			
			/// <summary>
			/// Shared prototype, assigned once below.
			/// </summary>
			public static EIdTFTPNoSuchUser.TFTPNoSuchUserFactory TFTPNoSuchUserPrototype;
			
			public TFTPNoSuchUserFactory()  : base()
			{
				this.FInstanceTypeHandle = typeof(EIdTFTPNoSuchUser).TypeHandle;
				// Like its six siblings, this factory links to the TFTP root's prototype.
				this.FClassParent = EIdTFTPException.TFTPExceptionFactory.TFTPExceptionPrototype;
			}
			
			static TFTPNoSuchUserFactory()
			{
				EIdTFTPNoSuchUser.TFTPNoSuchUserFactory.TFTPNoSuchUserPrototype = new EIdTFTPNoSuchUser.TFTPNoSuchUserFactory();
				// Runs EIdTFTPNoSuchUser's static constructor, which in turn runs
				// InExceptionCore's.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdTFTPNoSuchUser).TypeHandle);
			}
			
			public override System.Object NewInstance(System.String AMsg)
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPNoSuchUser(AMsg);
				return result;
			}
			
			public override System.Object NewInstance()
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPNoSuchUser();
				return result;
			}
			
			/// <summary>
			/// Forwards the message and the cause to the matching constructor.
			/// </summary>
			public override System.Object NewInstance(System.String message, System.Exception innerException)
			{
				System.Object result = default(System.Object);
				result = new EIdTFTPNoSuchUser(message, innerException);
				return result;
			}
		}
		
		
		/// <summary>
		/// Initializes InExceptionCore before this type is first used.
		/// </summary>
		static EIdTFTPNoSuchUser()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InExceptionCore).TypeHandle);
		}
		
		/// <summary>
		/// The message passes through EIdTFTPException up to EInException.
		/// </summary>
		public EIdTFTPNoSuchUser(System.String AMsg) : base(AMsg)
		{
		}
		
		public EIdTFTPNoSuchUser() : base()
		{
		}
		
		public EIdTFTPNoSuchUser(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
}
