/*
 * Defines a family of HTTP server errors: EInHTTPServerError derives from EInException, and four
 * more specific errors derive from it. Each exception class nests a factory whose three
 * NewInstance overloads match the class's three constructors, so code holding only a factory
 * object can still build the right exception type. Each factory keeps one shared instance in a
 * static field, created by its static constructor. Its FClassParent points at the factory of the
 * parent exception class, so the factories form a chain that mirrors the exception hierarchy.
 * Static constructors force other types' class constructors to run, so this setup is done before
 * first use.
 */
namespace Torrerix.Intraweb
{
	using System;
	using System.Runtime.InteropServices;
	using Torrerix.Intraweb.Units;
		
		[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InCustomHTTPServer")]
		public class EInHTTPHeaderAlreadyWritten : EInHTTPServerError
		{
			/// <summary>
			/// Touching this type first runs InCustomHTTPServer's class constructor, so whatever
			/// that type sets up is in place before any of these exceptions is built or its statics
			/// are read.
			/// </summary>
			static EInHTTPHeaderAlreadyWritten()
			{
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InCustomHTTPServer).TypeHandle);

			}
			/// <summary>
			/// All three constructors only forward to the base class, so message and inner
			/// exception handling belong wholly to EInException.
			/// </summary>
			public EInHTTPHeaderAlreadyWritten(string AMsg) : 
				base(AMsg)
			{
			    ;
			}
			public EInHTTPHeaderAlreadyWritten() : 
				base()
			{
			    ;
			}
			public EInHTTPHeaderAlreadyWritten(string message, Exception innerException) : 
				base(message, innerException)
			{
			    ;
			}
			[CLSCompliant(false)]
			[ComVisible(false)]
			public class HeaderAlreadyWrittenFactory : EInHTTPServerError.ServerErrorFactory
			{
				/// <summary>
				/// Shared factory for this class, assigned once by the static constructor below; it
				/// is null until that constructor has run.
				/// </summary>
				public static EInHTTPHeaderAlreadyWritten.HeaderAlreadyWrittenFactory Instance202;
				public HeaderAlreadyWrittenFactory() : 
						base()
				{
					// Records the runtime type this factory produces; the NewInstance overrides
					// below must create exactly this type for the two to agree.
					this.FInstanceTypeHandle = typeof(Torrerix.Intraweb.EInHTTPHeaderAlreadyWritten).TypeHandle;
					// Reading Instance199 runs ServerErrorFactory's static constructor if it has
					// not run yet, so the parent link gets a created instance rather than null.
					this.FClassParent = EInHTTPServerError.ServerErrorFactory.Instance199;
				}
				
				//static constructor
				static HeaderAlreadyWrittenFactory()
				{
					// The instance is stored before the outer exception's class constructor is
					// forced to run, so anything reading Instance202 from that step sees it
					// already set.
					Instance202 = new EInHTTPHeaderAlreadyWritten.HeaderAlreadyWrittenFactory();
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInHTTPHeaderAlreadyWritten).TypeHandle);
				}

				/// <summary>
				/// Returned as object to match the base signature; the value is a new
				/// EInHTTPHeaderAlreadyWritten carrying AMsg.
				/// </summary>
				public override object NewInstance(string AMsg)
				{
					object c = new EInHTTPHeaderAlreadyWritten(AMsg);
					return c;
				}
			    
				public override object NewInstance()
				{
					object c = new EInHTTPHeaderAlreadyWritten();
					return c;
				}
			    
				public override object NewInstance(string message, Exception innerException)
				{
					object c = new EInHTTPHeaderAlreadyWritten(message, innerException);
					return c;
				}
			}
		}

		[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InCustomHTTPServer")]
		public class EInHTTPServerError : EInException
		{
			/// <summary>
			/// The static constructors of the subclasses trigger the same InCustomHTTPServer step,
			/// so whichever error type is touched first starts it; the runtime runs a class
			/// constructor only once.
			/// </summary>
			static EInHTTPServerError()
			{
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InCustomHTTPServer).TypeHandle);

			}
			public EInHTTPServerError(string AMsg) : 
				base(AMsg)
			{
			    ;
			}
			public EInHTTPServerError() : 
				base()
			{
			    ;
			}
			public EInHTTPServerError(string message, Exception innerException) : 
				base(message, innerException)
			{
			    ;
			}
			[CLSCompliant(false)]
			[ComVisible(false)]
			public class ServerErrorFactory : EInException.ExceptionFactory
			{
				public static EInHTTPServerError.ServerErrorFactory Instance199;
				public ServerErrorFactory() : 
						base()
				{
					this.FInstanceTypeHandle = typeof(Torrerix.Intraweb.EInHTTPServerError).TypeHandle;
					// Links one level further up, so a chain reads, for example,
					// HeaderAlreadyWrittenFactory, then ServerErrorFactory, then
					// EInException.ExceptionFactory.Instance190.
					this.FClassParent = EInException.ExceptionFactory.Instance190;
				}
				
				//static constructor
				static ServerErrorFactory()
				{
					// A subclass factory that reads Instance199 waits for this constructor to
					// finish, so it always sees this assignment done.
					Instance199 = new EInHTTPServerError.ServerErrorFactory();
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInHTTPServerError).TypeHandle);
				}

				public override object NewInstance(string AMsg)
				{
					object c = new EInHTTPServerError(AMsg);
					return c;
				}
			    
				public override object NewInstance()
				{
					object c = new EInHTTPServerError();
					return c;
				}
			    
				/// <summary>
				/// The inner exception is passed through unchanged, so a wrapped failure is
				/// preserved when the factory builds the error.
				/// </summary>
				public override object NewInstance(string message, Exception innerException)
				{
					object c = new EInHTTPServerError(message, innerException);
					return c;
				}
			}
		}

		[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InCustomHTTPServer")]
		public class EInHTTPErrorParsingCommand : EInHTTPServerError
		{
			static EInHTTPErrorParsingCommand()
			{
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InCustomHTTPServer).TypeHandle);

			}
			public EInHTTPErrorParsingCommand(string AMsg) : 
				base(AMsg)
			{
			    ;
			}
			public EInHTTPErrorParsingCommand() : 
				base()
			{
			    ;
			}
			public EInHTTPErrorParsingCommand(string message, Exception innerException) : 
				base(message, innerException)
			{
			    ;
			}
			[CLSCompliant(false)]
			[ComVisible(false)]
			public class ParsingCommandFactory : EInHTTPServerError.ServerErrorFactory
			{
				public static EInHTTPErrorParsingCommand.ParsingCommandFactory Instance201;
				public ParsingCommandFactory() : 
						base()
				{
					this.FInstanceTypeHandle = typeof(Torrerix.Intraweb.EInHTTPErrorParsingCommand).TypeHandle;
					this.FClassParent = EInHTTPServerError.ServerErrorFactory.Instance199;
				}
				
				//static constructor
				static ParsingCommandFactory()
				{
					Instance201 = new EInHTTPErrorParsingCommand.ParsingCommandFactory();
					// Forcing the exception's class constructor here also starts the
					// InCustomHTTPServer setup, even if only the factory has been touched so far.
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInHTTPErrorParsingCommand).TypeHandle);
				}

				public override object NewInstance(string AMsg)
				{
					object c = new EInHTTPErrorParsingCommand(AMsg);
					return c;
				}
			    
				public override object NewInstance()
				{
					object c = new EInHTTPErrorParsingCommand();
					return c;
				}
			    
				/// <summary>
				/// Creates a parse error that keeps the original failure as its inner exception.
				/// </summary>
				public override object NewInstance(string message, Exception innerException)
				{
					object c = new EInHTTPErrorParsingCommand(message, innerException);
					return c;
				}
			}
		}

		[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InCustomHTTPServer")]
		public class EInHTTPUnsupportedAuthorisationScheme : EInHTTPServerError
		{
			static EInHTTPUnsupportedAuthorisationScheme()
			{
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InCustomHTTPServer).TypeHandle);

			}
			public EInHTTPUnsupportedAuthorisationScheme(string AMsg) : 
				base(AMsg)
			{
			    ;
			}
			public EInHTTPUnsupportedAuthorisationScheme() : 
				base()
			{
			    ;
			}
			public EInHTTPUnsupportedAuthorisationScheme(string message, Exception innerException) : 
				base(message, innerException)
			{
			    ;
			}
			[CLSCompliant(false)]
			[ComVisible(false)]
			public class UnsupportedAuthorisationSchemeFactory : EInHTTPServerError.ServerErrorFactory
			{
				public static EInHTTPUnsupportedAuthorisationScheme.UnsupportedAuthorisationSchemeFactory Instance203;
				public UnsupportedAuthorisationSchemeFactory() : 
						base()
				{
					this.FInstanceTypeHandle = typeof(Torrerix.Intraweb.EInHTTPUnsupportedAuthorisationScheme).TypeHandle;
					this.FClassParent = EInHTTPServerError.ServerErrorFactory.Instance199;
				}
				
				//static constructor
				static UnsupportedAuthorisationSchemeFactory()
				{
					// Instance203 is set once per application domain, because static constructors
					// run at most once.
					Instance203 = new EInHTTPUnsupportedAuthorisationScheme.UnsupportedAuthorisationSchemeFactory();
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInHTTPUnsupportedAuthorisationScheme).TypeHandle);
				}

				public override object NewInstance(string AMsg)
				{
					object c = new EInHTTPUnsupportedAuthorisationScheme(AMsg);
					return c;
				}
			    
				public override object NewInstance()
				{
					object c = new EInHTTPUnsupportedAuthorisationScheme();
					return c;
				}
			    
				/// <summary>
				/// Matches the (message, innerException) constructor, so the factory can rebuild
				/// any of the three constructor forms.
				/// </summary>
				public override object NewInstance(string message, Exception innerException)
				{
					object c = new EInHTTPUnsupportedAuthorisationScheme(message, innerException);
					return c;
				}
			}
		}

		[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InCustomHTTPServer")]
		public class EInHTTPCannotSwitchSessionStateWhenActive : EInHTTPServerError
		{
			static EInHTTPCannotSwitchSessionStateWhenActive()
			{
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InCustomHTTPServer).TypeHandle);

			}
			public EInHTTPCannotSwitchSessionStateWhenActive(string AMsg) : 
				base(AMsg)
			{
			    ;
			}
			public EInHTTPCannotSwitchSessionStateWhenActive() : 
				base()
			{
			    ;
			}
			public EInHTTPCannotSwitchSessionStateWhenActive(string message, Exception innerException) : 
				base(message, innerException)
			{
			    ;
			}
			[CLSCompliant(false)]
			[ComVisible(false)]
			public class CannotSwitchSessionStateWhenActiveFactory : EInHTTPServerError.ServerErrorFactory
			{
				public static EInHTTPCannotSwitchSessionStateWhenActive.CannotSwitchSessionStateWhenActiveFactory Instance200;
				public CannotSwitchSessionStateWhenActiveFactory() : 
						base()
				{
					this.FInstanceTypeHandle = typeof(Torrerix.Intraweb.EInHTTPCannotSwitchSessionStateWhenActive).TypeHandle;
					// Every sibling factory sets the same parent, so all four chains meet at
					// Instance199 and then at Instance190.
					this.FClassParent = EInHTTPServerError.ServerErrorFactory.Instance199;
				}
				
				//static constructor
				static CannotSwitchSessionStateWhenActiveFactory()
				{
					Instance200 = new EInHTTPCannotSwitchSessionStateWhenActive.CannotSwitchSessionStateWhenActiveFactory();
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInHTTPCannotSwitchSessionStateWhenActive).TypeHandle);
				}

				public override object NewInstance(string AMsg)
				{
					object c = new EInHTTPCannotSwitchSessionStateWhenActive(AMsg);
					return c;
				}
			    
				public override object NewInstance()
				{
					// The parameterless form passes no message and relies entirely on the base
					// class defaults.
					object c = new EInHTTPCannotSwitchSessionStateWhenActive();
					return c;
				}
			    
				public override object NewInstance(string message, Exception innerException)
				{
					object c = new EInHTTPCannotSwitchSessionStateWhenActive(message, innerException);
					return c;
				}
			}
		}

}
