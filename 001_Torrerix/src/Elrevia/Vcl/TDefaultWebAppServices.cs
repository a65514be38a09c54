/*
 * Default IWebAppServices implementation that carries one request cycle. InitContext stores the
 * module list, the request and the response, HandleRequest passes the request and response to a
 * request handler, and FinishContext does nothing. The handler is obtained through
 * FindRequestHandler on first use and kept in requestHandler; if none is found, InvokeDispatcher
 * throws EWebBrokerException. FindDispatcher separately scans the stored module list for the first
 * TCustomWebDispatcher. The explicit interface members call the protected internal ones, so
 * interface callers and subclasses run the same code.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Component = System.ComponentModel.Component;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.HTTPApp")]
    public partial class TDefaultWebAppServices : IWebAppServices
    {
        /// <summary>
        /// Stores the result of FindRequestHandler; it stays null until RequestHandler is first
        /// read, and a null result is looked up again on each later read.
        /// </summary>
        internal IWebRequestHandler requestHandler;
        /// <summary>
        /// The request, the response and the module list are set together by InitContext and kept
        /// until the next InitContext; FinishContext does not clear them.
        /// </summary>
        internal TWebRequest request; // current request
        internal TAbstractWebModuleList webModuleList;// all webmodules used
        internal TWebResponse response; // current response

        /// <summary>
        /// Returns the first TCustomWebDispatcher found, or null. For example, if module A is not a
        /// dispatcher but holds one at component index 2, and module B is itself a dispatcher, the
        /// result is A's component, because A is scanned first.
        /// </summary>
        internal Component FindDispatcher()
        {
            Component Result;
            // Module search sequence, module by module:
            // 1. The module itself if it is a dispatcher.
            // 2. Otherwise the first dispatcher component the module holds.
            Component LMod;
            Int32 I; Int32 LComp;

            Result = (Component)null;
            // Reads WebModules on every pass, so InitContext must have stored a list. An empty
            // list skips the loop and returns null.
            for (I = 0; I <= WebModules.ItemCount - 1; I++)
            {
                LMod = WebModules[I];
                if (LMod is TCustomWebDispatcher)
                {
                    Result = LMod;
                    // A module that is itself a dispatcher is chosen before any of its components
                    // are checked.
                    break;
                };
                // Checks the module's owned components in index order and stops at the first
                // dispatcher found.
                for (LComp = 0; LComp <= TComponentHelper.get_ComponentCount(LMod) - 1; LComp++)
                {
                    if (TComponentHelper.get_Components(LMod, LComp) is TCustomWebDispatcher)
                    {
                        Result = TComponentHelper.get_Components(LMod, LComp);
                        // This break leaves only the inner loop; the null check below then stops
                        // the outer loop.
                        break;
                    };
                };
                if (Result != (Component)null)
                    break;
            };
            return Result;
        }


        /// <summary>
        /// Only stores the three references; there is no null check and no handler lookup here.
        /// </summary>
        protected internal void InitContext(TAbstractWebModuleList WebModuleList, TWebRequest Request, TWebResponse Response)
        {
            this.request = Request;
            this.response = Response;
            this.webModuleList = WebModuleList;
        }


        void IWebAppServices.InitContext(TAbstractWebModuleList WebModuleList, TWebRequest Request, TWebResponse Response)
        {
            this.InitContext(WebModuleList, Request, Response);
        }

        /// <summary>
        /// Empty, so the stored request, response and module list remain after the cycle ends.
        /// </summary>
        protected internal void FinishContext()
        {
        }


        void IWebAppServices.FinishContext()
        {
            this.FinishContext();
        }

        /// <summary>
        /// The result is exactly what the request handler returns; FindDispatcher is not used on
        /// this path.
        /// </summary>
        protected internal bool HandleRequest()
        {
            bool Result;
            Result = InvokeDispatcher();
            return Result;
        }

        bool IWebAppServices.HandleRequest()
        {
            return HandleRequest();
        }

        protected internal bool InvokeDispatcher()
        {
            bool Result;
            // Reading RequestHandler triggers the lookup on first use; it is read twice here, and
            // the second read returns the stored handler. With no handler, an EWebBrokerException
            // is thrown whose message comes from dxj with the BrkrConst type.
            if (RequestHandler != null)
                Result = RequestHandler.HandleRequest(Request, Response);
            else
                throw new EWebBrokerException(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.BrkrConst), System.String.Intern(StringDecryptor.DecryptString("@%j?f@NV_UT5BgCXYI_%A_bMmmcSbZRhhTdTgeba`3ob:oh\"fwgfOgelfdn?aTYeYg]KdM\\PLOVYhcNh", 1267833806))));

            return Result;
        }


        /// <summary>
        /// The lookup runs only while requestHandler is null, so a found handler is reused for
        /// every later request on this instance.
        /// </summary>
        protected internal IWebRequestHandler GetRequestHandler()
        {
            if (requestHandler == null)
                requestHandler = FindRequestHandler();
            IWebRequestHandler Result = requestHandler;
            return Result;
        }

        protected internal TWebRequest Request
        {
            get
            {
                TWebRequest Result = request;
                return Result;
            }
        }

        protected internal TWebResponse Response
        {
            get
            {
                TWebResponse Result = response;
                return Result;
            }
        }

        protected internal TAbstractWebModuleList WebModules
        {
            get
            {
                TAbstractWebModuleList Result = webModuleList;
                return Result;
            }
        }

        /// <summary>
        /// Every read goes through GetRequestHandler, so reading this property may run
        /// FindRequestHandler.
        /// </summary>
        protected internal IWebRequestHandler RequestHandler
        {
            get
            {
                IWebRequestHandler Result = GetRequestHandler();
                return Result;
            }
        }

        new public void Free()
        {
            TObjectHelper.Free(this);
        }

        public new ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The static helpers take the metaclass as Self and pass it unchanged to TObjectHelper.
        /// </summary>
        public static new string ClassName(DefaultWebAppServicesMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static new bool ClassNameIs(DefaultWebAppServicesMetaclass Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        public static new ClassReference ClassParent(DefaultWebAppServicesMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static new Type ClassInfo(DefaultWebAppServicesMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static new bool InheritsFrom(DefaultWebAppServicesMetaclass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static new System.Reflection.MemberInfo MethodAddress(DefaultWebAppServicesMetaclass Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static new string MethodName(DefaultWebAppServicesMetaclass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public new Object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public new void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        #region Nested Types

        [global::System.Runtime.InteropServices.ComVisible(false)]
        [global::System.CLSCompliant(false)]
        public class DefaultWebAppServicesMetaclass : ClassReference
        {
            public static DefaultWebAppServicesMetaclass Instance;
            public DefaultWebAppServicesMetaclass()
            {
                // Binds the metaclass to TDefaultWebAppServices without a parent class reference.
                FInstanceTypeHandle = typeof(TDefaultWebAppServices).TypeHandle;
            }
            static DefaultWebAppServicesMetaclass()
            {
                Instance = new DefaultWebAppServicesMetaclass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDefaultWebAppServices).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                // Creates the object with its parameterless constructor, so all context fields
                // start null until InitContext runs.
                object Result = new TDefaultWebAppServices();
                
                return Result;
            }
        }
        #endregion Nested Types

        static TDefaultWebAppServices()
        {
            // Forces HTTPApp's class constructor to run before this type is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HTTPApp).TypeHandle);
        }

    }
}
