/*
 * Defines the per-request web context as a set of abstract Get and Set hooks for the request, the
 * response, adapter objects, the session, the modules and page data. The public properties only
 * forward to these hooks, so every value comes from the subclass. Building any subclass registers
 * the new instance through WebCntxt.SetWebContextProc when that hook is assigned. Dispose passes
 * null to the same hook once. The class-info helpers forward to TObjectHelper, and the static
 * constructor makes WebCntxt's class constructor run before any instance is built.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Component = System.ComponentModel.Component;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.WebCntxt")]
    public abstract class TAbstractWebContext : System.IDisposable
    {
        /// <summary>
        /// Set by the first Dispose call so that the unregister step runs only once; a subclass
        /// that overrides Dispose can test the same flag.
        /// </summary>
        protected internal bool Disposed_; // Used internally

        protected internal abstract IWebEndUser GetEndUser();

        protected internal abstract TWebRequest GetWebRequest(); // current request.

        protected internal abstract TWebResponse GetWebResponse(); // current response.

        /// <summary>
        /// The adapter request and response are typed as object and marked as interfaces, so
        /// callers must cast them to the interface they expect.
        /// </summary>
        [return: Elrevia.Delphi.IInterface]
        protected internal abstract System.Object GetAdapterRequest();

        [return: Elrevia.Delphi.IInterface]
        protected internal abstract System.Object GetAdapterResponse();

        protected internal abstract void SetAdapterRequest([Elrevia.Delphi.IInterface] System.Object Intf);

        protected internal abstract void SetAdapterResponse([Elrevia.Delphi.IInterface] System.Object Intf);

        protected internal abstract TAbstractWebModuleList GetWebModules(); // all webmodules.

        protected internal abstract TAbstractWebSession GetSession(); // current session.

        protected internal abstract Int32 GetPageCount();

        /// <summary>
        /// The valid index range is set by the subclass; PageCount reports the count that pairs
        /// with this getter.
        /// </summary>
        protected internal abstract IWebPageInfo GetPageInfo(Int32 I);

        protected internal abstract String GetDispatchedPageName();

        protected internal abstract void SetDispatchedPageName([System.Runtime.InteropServices.In] String APageName);

        protected internal abstract String GetRequestedPageName();

        protected internal abstract void SetRequestedPageName([System.Runtime.InteropServices.In] String APageName);

        /// <summary>
        /// The parameter is a plain object, so any kind of module context can be passed and the
        /// implementation decides how to match it.
        /// </summary>
        public abstract Component FindApplicationModule(Object WebModuleContext);

        public abstract Component FindModuleClass(ClassReference AClass);

        public abstract Component FindModuleName([System.Runtime.InteropServices.In] String AClass);

        /// <summary>
        /// Success is reported through the Boolean result and the match through AComponent;
        /// AOptions is passed on for the implementation to interpret.
        /// </summary>
        public abstract Boolean FindPage([System.Runtime.InteropServices.In] String APage, TFindPageOptions AOptions, out object AComponent);

        public abstract Boolean FindPageInfo([System.Runtime.InteropServices.In] String APage, TFindPageOptions AOptions, out TAbstractWebPageInfo APageInfo);

        /// <summary>
        /// Looks up page data by component class rather than by name, with the result again
        /// returned through an out parameter.
        /// </summary>
        public abstract Boolean FindDefaultPageInfo(ClassReference AComponentClass, out TAbstractWebPageInfo APageInfo);

        public abstract Component FindVariableContainer([System.Runtime.InteropServices.In] String AIdent);


        #region Constructors & Destructors
        /// <summary>
        /// When a subclass is built, this base constructor runs before the subclass constructor
        /// body, so the hook receives an object that is not yet fully initialized.
        /// </summary>
        public TAbstractWebContext()
            : base()
        {
            // The hook is optional; when it is unset, construction registers nothing and no error
            // is raised.
            if (Elrevia.Vcl.Units.WebCntxt.SetWebContextProc != null)
                Elrevia.Vcl.Units.WebCntxt.SetWebContextProc(this);
        }

        public virtual void Dispose() // IDisposable
        {
            // The second and later calls do nothing, so the hook receives null at most once for
            // each instance.
            if (!Disposed_)
            {
                // Clears the registration with null without checking which context is registered,
                // so disposing an older context also clears a newer one set after it.
                if (Units.WebCntxt.SetWebContextProc != null)
                    Elrevia.Vcl.Units.WebCntxt.SetWebContextProc(null);
                Disposed_ = true;
            };
        }
        #endregion Constructors & Destructors
        [System.ComponentModel.Browsable(false)]
        public TWebRequest Request
        {
            get
            {
                TWebRequest Result = GetWebRequest();
                return Result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TWebResponse Response
        {
            get
            {
                TWebResponse Result = GetWebResponse();
                return Result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public System.Object AdapterRequest
        {
            [return: Elrevia.Delphi.IInterface]
            get
            {
                System.Object Result = GetAdapterRequest();
                return Result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public System.Object AdapterResponse
        {
            [return: Elrevia.Delphi.IInterface]
            get
            {
                System.Object Result = GetAdapterResponse();
                return Result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TAbstractWebSession Session
        {
            get
            {
                TAbstractWebSession Result = GetSession();
                return Result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TAbstractWebModuleList WebModules
        {
            get
            {
                TAbstractWebModuleList Result = GetWebModules();
                return Result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Int32 PageCount
        {
            get
            {
                Int32 Result = GetPageCount();
                return Result;
            }
        }

        /// <summary>
        /// Indexer exposed under the name Pages; bounds checks are left to GetPageInfo.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.CompilerServices.IndexerName("Pages")]
        public IWebPageInfo this[Int32 I]
        {
            get
            {
                IWebPageInfo Result = GetPageInfo(I);
                return Result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public IWebEndUser EndUser
        {
            get
            {
                IWebEndUser Result = GetEndUser();
                return Result;
            }
        }

        /// <summary>
        /// Both page-name properties can be read and written, and each accessor calls its abstract
        /// hook directly, so any checks or storage belong to the subclass.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public String DispatchedPageName
        {
            get
            {
                String Result = GetDispatchedPageName();
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                SetDispatchedPageName(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public String RequestedPageName
        {
            get
            {
                String Result = GetRequestedPageName();
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                SetRequestedPageName(value);
            }
        }



        /// <summary>
        /// Hides the inherited Free and passes this instance to TObjectHelper.Free.
        /// </summary>
        new public void Free()
        {
            TObjectHelper.Free(this);
        }

        public new ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The static class-info helpers take the metaclass as Self instead of an instance, and
        /// each one passes it unchanged to the matching TObjectHelper method.
        /// </summary>
        public static new string ClassName(AbstractWebContextMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static new bool ClassNameIs(AbstractWebContextMetaclass Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        public static new ClassReference ClassParent(AbstractWebContextMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static new Type ClassInfo(AbstractWebContextMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static new bool InheritsFrom(AbstractWebContextMetaclass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static new System.Reflection.MemberInfo MethodAddress(AbstractWebContextMetaclass Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static new string MethodName(AbstractWebContextMetaclass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Field lookup by name goes through TObjectHelper with this instance, not through the
        /// metaclass.
        /// </summary>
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
        public class AbstractWebContextMetaclass : ClassReference
        {
            public static AbstractWebContextMetaclass Instance;
            public AbstractWebContextMetaclass()
            {
                // Binds the metaclass to TAbstractWebContext; unlike the factory metaclass, this
                // constructor sets no parent class reference.
                FInstanceTypeHandle = typeof(TAbstractWebContext).TypeHandle;
            }
			static AbstractWebContextMetaclass()
            {
                // The singleton is created before the context type's static constructor is forced,
                // so Instance is assigned by the time WebCntxt initialization runs.
                Instance = new AbstractWebContextMetaclass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAbstractWebContext).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object Result = System.Activator.CreateInstance(typeof(TAbstractWebContext));
                
                return Result;
            }
        }
        #endregion Nested Types

        static TAbstractWebContext()
        {
            // Forces WebCntxt's class constructor to run first, so its static members are
            // initialized before the constructor or Dispose reads SetWebContextProc.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.WebCntxt).TypeHandle);
        }

    }
}
