/*
 * Supplies web modules built from one component class. The constructor stores the class reference,
 * GetModule creates a new component of that class with no owner on each call, and the Get*
 * overrides give the TAbstractWebModuleFactory base a fixed policy: application module, always
 * create, cache. The nested metaclass lets callers build factories through a class reference. The
 * static constructor makes WebReq's class constructor run before this type is used.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
    class ComponentModuleFactory : TAbstractWebModuleFactory
    {
        /// <summary>
        /// Read by GetModuleName, GetComponentClass and GetModule, and set only in the constructor,
        /// which stores the argument without any null check.
        /// </summary>
        internal ClassReference componentClass;

        protected internal override string GetModuleName()

        {
            // The module name comes from the class name of componentClass, not of this factory,
            // passed through eat with 2 and int.MaxValue.
            string Result = Elrevia.Delphi.Units.System.eat(TObjectHelper.ClassName(this.componentClass), 2, int.MaxValue);
            return Result;
        }

        protected internal override bool GetIsAppModule()

        {
            // Every module produced by this factory is reported as an application module, whatever
            // componentClass is.
            bool Result = true;
            return Result;
        }

        protected internal override TWebModuleCreateMode GetCreateMode()

        {
            // This crAlways value and the caCache value below are constants, so the base class
            // always gets the same create and cache policy from this factory.
            TWebModuleCreateMode Result = TWebModuleCreateMode.crAlways;
            return Result;
        }

        protected internal override TWebModuleCacheMode GetCacheMode()
        {
            TWebModuleCacheMode Result = TWebModuleCacheMode.caCache;
            return Result;
        }

        protected internal override ClassReference GetComponentClass()
        {
            ClassReference Result = this.componentClass;
            return Result;
        }


        public ComponentModuleFactory(ClassReference AComponentClass)
            : base()
		{
            
			this.componentClass = AComponentClass;
        }


        public override System.ComponentModel.Component GetModule()
        {
            System.ComponentModel.Component Result;

            // Each call builds a separate instance and passes a null owner, so no owning component
            // is assigned to the returned module.
            Result = TComponentHelper.CreateComponent(componentClass, null);


            return Result;
        }

        
        /// <summary>
        /// Empty override, so this factory takes no action when the base asks it to prevent
        /// destruction.
        /// </summary>
        public override void PreventDestruction()
        {
        }

        #region Nested Types

        [global::System.CLSCompliant(false)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        protected internal class ComponentModuleFactoryMetaclass : TAbstractWebModuleFactory.ModuleFactoryClassInfo
        {
            public static ComponentModuleFactoryMetaclass Instance;
            public ComponentModuleFactoryMetaclass()
            {
                // Binds the metaclass to ComponentModuleFactory and sets the base factory
                // descriptor as its parent, so class-parent queries move up to the base factory.
                FInstanceTypeHandle = typeof(ComponentModuleFactory).TypeHandle;
                FClassParent = ModuleFactoryClassInfo.Descriptor;
            }
            static ComponentModuleFactoryMetaclass()
            {
                Instance = new ComponentModuleFactoryMetaclass();
			// Runs only after Instance is assigned, and forces the factory's own static
			// constructor, which in turn starts WebReq's.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentModuleFactory).TypeHandle);
            }
            public virtual object CreateInstance(ClassReference AComponentClass)
            {
                // Builds the factory through its only constructor, so the class reference passed
                // here becomes the component class.
                object Result = new ComponentModuleFactory(AComponentClass);
                
                return Result;
            }
        }
        #endregion Nested Types

		static ComponentModuleFactory()
        {
            // Forces WebReq's class constructor to run the first time this factory type is
            // touched.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.WebReq).TypeHandle);
        }

    }
}
