/*
 * Abstract contract for a factory that builds one kind of web module. Every public property calls
 * a protected getter that descendants must implement, except GetWebPageInfo, which returns null by
 * default. The module list reads these properties to pick a factory by class or by
 * case-insensitive name, to decide which modules to build up front (create mode) and which to free
 * later (cache mode). GetModule yields the component, and PreventDestruction lets the list keep a
 * caDestroy module alive. The nested descriptor and static constructor tie the metaclass to the
 * HTTPApp unit's initialization.
 */
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.HTTPApp")]
	public abstract class TAbstractWebModuleFactory
	{
		/// <summary>
		/// Root metaclass descriptor for factories. The page module factory's descriptor uses this
		/// Descriptor as its class parent.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ModuleFactoryClassInfo : ClassReference
		{
			public static TAbstractWebModuleFactory.ModuleFactoryClassInfo Descriptor;
			
			public ModuleFactoryClassInfo() : base()
			{
				FInstanceTypeHandle = typeof(TAbstractWebModuleFactory).TypeHandle;
			}
			
			static ModuleFactoryClassInfo()
			{
				Descriptor = new TAbstractWebModuleFactory.ModuleFactoryClassInfo();
				// Forces the outer static constructor, and through it the HTTPApp unit, to
				// initialize before the descriptor is used.
				RuntimeHelpers.RunClassConstructor(typeof(TAbstractWebModuleFactory).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				object Result = Activator.CreateInstance(typeof(TAbstractWebModuleFactory));
				return Result;
			}
		}
		
		[BrowsableAttribute(false)]
		public String ModuleName
		{
			get
			{
				String Result = GetModuleName();
				return Result;
			}
		}
		
		/// <summary>
		/// The module list compares this with CompareText, so two factories whose names differ only
		/// in letter case are matched by the same request.
		/// </summary>
		protected internal abstract String GetModuleName();
		
		[BrowsableAttribute(false)]
		public bool IsAppModule
		{
			get
			{
				bool Result = GetIsAppModule();
				return Result;
			}
		}
		
		protected internal abstract bool GetIsAppModule();
		
		[BrowsableAttribute(false)]
		[TAliasType(typeof(ClassReference))]
		public ClassReference ComponentClass
		{
			[return: TAliasType(typeof(ClassReference))]get
			{
				ClassReference Result = GetComponentClass();
				return Result;
			}
		}
		
		[BrowsableAttribute(false)]
		public TWebModuleCreateMode CreateMode
		{
			get
			{
				TWebModuleCreateMode Result = GetCreateMode();
				return Result;
			}
		}
		
		[BrowsableAttribute(false)]
		public TWebModuleCacheMode CacheMode
		{
			get
			{
				TWebModuleCacheMode Result = GetCacheMode();
				return Result;
			}
		}
		
		/// <summary>
		/// The module list builds a module at startup only when this returns crAlways.
		/// </summary>
		protected internal abstract TWebModuleCreateMode GetCreateMode();
		
		/// <summary>
		/// caDestroy marks modules that AutoDestroyModules frees, unless PreventDestruction has
		/// been called on the factory.
		/// </summary>
		protected internal abstract TWebModuleCacheMode GetCacheMode();
		
		[BrowsableAttribute(false)]
		public TAbstractWebPageInfo WebPageInfo
		{
			get
			{
				TAbstractWebPageInfo Result = GetWebPageInfo();
				return Result;
			}
		}
		
		/// <summary>
		/// The module list compares this with object.Equals, both to choose the factory for a
		/// requested class and to find that factory's existing module.
		/// </summary>
		[return: TAliasType(typeof(ClassReference))]protected internal abstract ClassReference GetComponentClass();
		
		/// <summary>
		/// The module list calls this only while an update is open, so global component lookups
		/// made while the module is being built go through the list's hooks.
		/// </summary>
		public abstract System.ComponentModel.Component GetModule();
		
		/// <summary>
		/// Called by the module list when a module of this caDestroy factory is resolved by name
		/// during the final EndUpdate.
		/// </summary>
		public abstract void PreventDestruction();
		
		/// <summary>
		/// Plain module factories have no page, and page module factories override this to return
		/// their stored page info.
		/// </summary>
		protected internal virtual TAbstractWebPageInfo GetWebPageInfo()
		{
			TAbstractWebPageInfo Result = null;
			return Result;
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Class-level queries take the descriptor as Self and forward to TObjectHelper, so they
		/// work without an instance.
		/// </summary>
		[TMethod(TMethodImplementationFlags.PointerInvoke)]public static String ClassName(ModuleFactoryClassInfo Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(TMethodImplementationFlags.PointerInvoke)]public static bool ClassNameIs(ModuleFactoryClassInfo Self, [In]String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(TMethodImplementationFlags.PointerInvoke)][return: TAliasType(typeof(ClassReference))]public static ClassReference ClassParent(ModuleFactoryClassInfo Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(TMethodImplementationFlags.PointerInvoke)]public static Type ClassInfo(ModuleFactoryClassInfo Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(TMethodImplementationFlags.PointerInvoke)]public static bool InheritsFrom(ModuleFactoryClassInfo Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(TMethodImplementationFlags.PointerInvoke)]public static MemberInfo MethodAddress(ModuleFactoryClassInfo Self, [In]String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(TMethodImplementationFlags.PointerInvoke)]public static String MethodName(ModuleFactoryClassInfo Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In]String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs the HTTPApp unit's static initialization the first time this type is touched.
		/// </summary>
		static TAbstractWebModuleFactory()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HTTPApp).TypeHandle);
		}
	}
}
