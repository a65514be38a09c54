/*
 * Holds the state shared while one component is rendered, and the page context that component
 * belongs to. A BaseComponentContext is built from a component, its container context and a page
 * context, and takes its web application from the container. It also keeps a markup tag and a
 * post-render string that callers can read and replace, and Dispose frees only that tag.
 * BasePageContext keeps the web application and offers Clear and AppendContext, which are virtual
 * with empty bodies here. Each class has a nested meta class with a shared Instance and a factory
 * method, plus static class-info helpers that forward to TObjectHelper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb
{
    [TUnitName("Torrerix.Intraweb.BaseRenderContext")]
    public class BaseComponentContext: IDisposable
    {

        /// <summary>
        /// These are the backing fields for the properties below; of those properties, only
        /// MarkupLanguageTag and PostRender have setters.
        /// </summary>
        internal MarkupLanguageTag Markup;
        internal TPlatformComponent Component2;
        internal ContainerContext Container;
        internal IWApplication WebApp;
        internal BasePageContext PageContext2;
        internal string PostRenderValue;

        internal void SetMarkupLanguageTag([In] MarkupLanguageTag AValue)
        {
            Markup = (MarkupLanguageTag)((AValue));
        }

        /// <summary>
        /// AContainerContext must not be null, because its WebApplication is read here and a null
        /// container throws NullReferenceException. AComponent and APageContext are stored as
        /// given, null included.
        /// </summary>
        public BaseComponentContext(TPlatformComponent AComponent,
                                    ContainerContext AContainerContext,
                                    BasePageContext APageContext)
            : base()
        {
            Container = AContainerContext;
            Component2 = AComponent;
            WebApp= (IWApplication) AContainerContext.WebApplication;
            PageContext2 = APageContext;
        }

        /// <summary>
        /// Disposed_ makes Dispose run its body once: the first call frees Markup and sets the
        /// flag, and later calls do nothing.
        /// </summary>
        protected internal bool Disposed_;
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // FreeAndNil takes an object by ref, so the tag passes through an object local.
                // Whatever the call leaves there is written back with as, so anything that is not
                // a MarkupLanguageTag becomes null.
                object markupLanguageTag = Markup;
                SysUtils.FreeAndNil(ref markupLanguageTag);
                Markup = markupLanguageTag as MarkupLanguageTag;
                Disposed_ = true;
            }
        }

        /// <summary>
        /// These getters return the fields as stored; each cast is to the field's own type, so no
        /// conversion happens.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public BasePageContext BasePageContext
        {
            get
            {
                BasePageContext result;
                result = (BasePageContext)((
                                           PageContext2));
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public ContainerContext ContainerContext
        {
            get
            {
                ContainerContext result;
                result = (ContainerContext)((
                                            Container));
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TPlatformComponent Component
        {
            get
            {
                TPlatformComponent result;
                result = (TPlatformComponent)((
                                              Component2));
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public MarkupLanguageTag MarkupLanguageTag
        {
            get
            {
                MarkupLanguageTag result;
                result = (MarkupLanguageTag)((
                                             Markup));
                return result;
            }
            // The setter goes through SetMarkupLanguageTag, which only stores the reference.
            [param: In]
            set
            {
                SetMarkupLanguageTag(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public IWApplication WebApplication
        {
            get
            {
                IWApplication result;
                result = (IWApplication)(WebApp);
                return result;
            }
        }

        /// <summary>
        /// PostRender is a plain string slot with no checks; null and empty values are stored as
        /// given.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string PostRender
        {
            get
            {
                string result;
                result = PostRenderValue;
                return result;
            }
            set
            {
                PostRenderValue = value;
            }
        }

        /// <summary>
        /// Free and the instance helpers pass this to TObjectHelper. The static helpers pass the
        /// meta object given as Self instead, so they answer for whichever class reference the
        /// caller supplies.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }


        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethodAttribute(4u)]
        public static string ClassName(ComponentContextMeta Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(ComponentContextMeta Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ComponentContextMeta Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethodAttribute(4u)]
        public static Type ClassInfo(ComponentContextMeta Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(ComponentContextMeta Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ComponentContextMeta Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4u)]
        public static string MethodName(ComponentContextMeta Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// ComponentContextMeta is the class reference for BaseComponentContext; its factory
        /// returns the new context typed as object, so callers cast it back.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ComponentContextMeta : ClassReference
        {
            public static ComponentContextMeta Instance;
            /// <summary>
            /// Instance is assigned before BaseComponentContext's class constructor is forced, and
            /// that constructor in turn forces the BaseRenderContext unit's class constructor.
            /// </summary>
            static ComponentContextMeta()
            {
                Instance = new ComponentContextMeta();
                RuntimeHelpers.RunClassConstructor(typeof(BaseComponentContext).TypeHandle);
            }

            public ComponentContextMeta() : base()
            {
                FInstanceTypeHandle = typeof(BaseComponentContext).TypeHandle;
            }

            public virtual object CreateComponentContext(TPlatformComponent AComponent, ContainerContext AContainerContext, BasePageContext APageContext)
            {
                object result =  (BaseComponentContext)new BaseComponentContext(AComponent, AContainerContext, APageContext);
                return result;
            }
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// First use of this class runs the BaseRenderContext unit's class constructor, the same
        /// chain BasePageContext uses.
        /// </summary>
        static BaseComponentContext()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseRenderContext).TypeHandle);
        }
    } // end of BaseComponentContext


    /// <summary>
    /// BaseComponentContextClass holds no state; it only names the meta type, which GetOriginalType
    /// returns as typeof(ComponentContextMeta).
    /// </summary>
    [TClassRef(typeof(BaseComponentContext))]
    [TAlias(typeof(BaseComponentContext.ComponentContextMeta))]
    public class BaseComponentContextClass: TAliasTypeBase
    {
        public BaseComponentContextClass()
        { }

        public Type GetOriginalType()
        {
            return typeof(BaseComponentContext.ComponentContextMeta);
        }
    }

    /// <summary>
    /// BasePageContext stores the web application it was constructed with, and the WebApplication
    /// getter returns it unchanged, null included.
    /// </summary>
    [TUnitName("Torrerix.Intraweb.BaseRenderContext")]
    public class BasePageContext
    {

        internal IWApplication WebApp;


        public BasePageContext(IWApplication AWebApplication)
            : base()
        {
            WebApp = AWebApplication;
        }

        /// <summary>
        /// Clear and AppendContext have empty bodies, so calling them on a plain BasePageContext
        /// has no effect; ADesignTime defaults to false.
        /// </summary>
        public virtual void Clear([DefaultParameterValue(false)] bool ADesignTime)
        {}

        public virtual void AppendContext(BaseComponentContext AContext)
        {}

        [System.ComponentModel.Browsable(false)]
        public IWApplication WebApplication
        {
            get
            {
                IWApplication result;
                result = (IWApplication)(WebApp);
                return result;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }


        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethodAttribute(4u)]
        public static string ClassName(PageContextMeta Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(PageContextMeta Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(PageContextMeta Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethodAttribute(4u)]
        public static Type ClassInfo(PageContextMeta Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(PageContextMeta Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(PageContextMeta Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4u)]
        public static string MethodName(PageContextMeta Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// PageContextMeta mirrors ComponentContextMeta: it holds a shared Instance, and
        /// CreatePageContext builds a BasePageContext from the given application.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class PageContextMeta : ClassReference
        {
            public static PageContextMeta Instance;
            static PageContextMeta()
            {
                Instance = new PageContextMeta();
                RuntimeHelpers.RunClassConstructor(typeof(BasePageContext).TypeHandle);
            }

            public PageContextMeta() : base()
            {
                FInstanceTypeHandle = typeof(BasePageContext).TypeHandle;
            }

            public virtual object CreatePageContext(IWApplication AWebApplication)
            {
                object result =  (BasePageContext)new BasePageContext(AWebApplication);
                return result;
            }
        }

        /// <summary>
        /// FieldAddress and Dispatch forward to TObjectHelper with this instance, as they do on
        /// BaseComponentContext.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static BasePageContext()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseRenderContext).TypeHandle);
        }
    } // end of BasePageContext

} // end of Torrerix.Intraweb
