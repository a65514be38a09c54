/*
 * Web application object built on TWebRequestHandler. Its constructor installs the global
 * request-handler factory in WebReq and sends application exception handling to its own
 * HandleException. Dispose, on its first call, clears WebBroker.Application and that exception
 * hook, then runs the base disposal. CreateForm records the first class it receives as the web
 * module class and rejects any different class after that. Initialize and Run are empty virtual
 * methods.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.WebBroker")]
    public class TWebApplication : TWebRequestHandler
    {
        internal string title;

        public TWebApplication(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            // Every construction overwrites both global hooks, so they point to the most recently
            // created application.
            Elrevia.Vcl.Units.WebReq.WebRequestHandlerProc = new WebRequestHandlerFactory(Elrevia.Vcl.Units.WebBroker.GetRequestHandler);
            Elrevia.Vcl.Units.Classes.ApplicationHandleException = new NotifyEvent(HandleException);
        }

        public override void Dispose()
        {
            if (!Disposed_)
            {
                // Clears WebBroker.Application and the exception hook before the base disposal
                // runs; WebRequestHandlerProc, set in the constructor, is not reset here.
                Elrevia.Vcl.Units.WebBroker.Application = null;
                Units.Classes.ApplicationHandleException = null;
                base.Dispose();
                Disposed_ = true;
            };
        }

        /// <summary>
        /// Reference is never assigned; only the class is recorded. For example, CreateForm(X)
        /// followed by CreateForm(X) succeeds both times, but CreateForm(X) followed by
        /// CreateForm(Y) throws on the second call.
        /// </summary>
        public virtual void CreateForm(ClassReference InstanceClass, ref object Reference)
        {
            if (WebModuleClass == null)
                WebModuleClass = InstanceClass;
            else if (!object.Equals(WebModuleClass, InstanceClass))
                throw new Exception(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.BrkrConst), System.String.Intern(StringDecryptor.DecryptString("@ta@fggZZMc@mbOjbJbaO_gacaTO^HXRKICYVZQZbTfzX~QUeYORSUigfSVLc]Tg", 912549701))));
        }

        public virtual void Initialize()
        {
        }

        public virtual void Run()
        {
        }

        [System.ComponentModel.Browsable(false)]
        public String Title
        {
            get
            {
                String Result = title;
                return Result;
            }
            set
            {
                title = value;
            }
        }

        #region Nested Types
        
        [global::System.CLSCompliant(false)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        public class WebApplicationMetaclass : TWebRequestHandler.WebRequestHandlerMetaclass
        {
            /// <summary>
            /// Singleton metaclass for TWebApplication, assigned in the static constructor below.
            /// </summary>
            public static WebApplicationMetaclass Instance181;
            public WebApplicationMetaclass()
            {
                FInstanceTypeHandle = typeof(TWebApplication).TypeHandle;
                // Sets the request-handler metaclass as the parent, so class-parent queries move
                // up to TWebRequestHandler.
                FClassParent = TWebRequestHandler.WebRequestHandlerMetaclass.Instance;
            }
            static WebApplicationMetaclass()
            {
                Instance181 = new WebApplicationMetaclass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWebApplication).TypeHandle);
            }
            /// <summary>
            /// Overrides the base component factory, so creating through this metaclass produces a
            /// TWebApplication with the given owner.
            /// </summary>
            public override object CreateComponent(System.ComponentModel.Component AOwner)
            {
                object Result = new TWebApplication(AOwner);
                
                return Result;
            }
        }
        #endregion Nested Types

        static TWebApplication()
        {
            // Forces WebBroker's class constructor to run before this type is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.WebBroker).TypeHandle);
        }
    }
}
