/*
 * Holds the modules built from a caller-supplied factory list and creates them on demand, by class
 * or by name. BeginUpdate raises a depth counter, and at depth 1 it makes this list WebReq's
 * current list and swaps the global find-component and unique-name hooks for WebReq's. The
 * outermost EndUpdate drains names queued by RegisterModuleName, creating or preserving each one,
 * and then restores the hooks. AddModule requires an open update, so every creation path brackets
 * it. AutoCreateModules builds the crAlways modules, and AutoDestroyModules frees caDestroy
 * modules.
 */
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.WebReq")]
	public class TWebModuleList : TAbstractWebModuleList, IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class WebModuleListClassInfo : TAbstractWebModuleList.AbstractWebModuleListMetaclass
		{
			public static TWebModuleList.WebModuleListClassInfo Descriptor;
			
			public WebModuleListClassInfo() : base()
			{
				FInstanceTypeHandle = typeof(TWebModuleList).TypeHandle;
				FClassParent = TAbstractWebModuleList.AbstractWebModuleListMetaclass.Instance;
			}
			
			static WebModuleListClassInfo()
			{
				Descriptor = new TWebModuleList.WebModuleListClassInfo();
				RuntimeHelpers.RunClassConstructor(typeof(TWebModuleList).TypeHandle);
			}
			
			public virtual object CreateInstance([In]TWebModuleFactoryList AFactories)
			{
				object Result = new TWebModuleList(AFactories);
				return Result;
			}
		}
		
		/// <summary>
		/// Supplied by the caller and not freed by Dispose, whereas modules and moduleNames are
		/// created and freed here.
		/// </summary>
		internal TWebModuleFactoryList factoryList;
		
		internal TComponentList modules;
		
		/// <summary>
		/// Nesting depth of BeginUpdate and EndUpdate: hooks are installed on the step from 0 to 1
		/// and removed on the step back to 0.
		/// </summary>
		internal int updateDepth;
		
		/// <summary>
		/// The unique-name hook that was active before the outermost BeginUpdate, put back when the
		/// depth returns to 0.
		/// </summary>
		internal TIsUniqueGlobalComponentName isUniqueGlobalNameProc;
		
		/// <summary>
		/// Queue of module names waiting to be resolved by the outermost EndUpdate;
		/// RegisterModuleName rejects duplicates.
		/// </summary>
		internal TStrings moduleNames;
		
		internal TModuleAddedProc moduleAddedHandler;
		
		protected internal bool Disposed_;
		
		protected internal TWebModuleFactoryList Factories
		{
			get
			{
				TWebModuleFactoryList Result = factoryList;
				return Result;
			}
		}
		
		/// <summary>
		/// The depth is decremented before it is tested, so only the call that pairs with the first
		/// BeginUpdate does any work. For example, two BeginUpdate calls leave the depth at 2, the
		/// first EndUpdate drops it to 1 and returns, and the second drains the queue.
		/// </summary>
		internal void EndUpdate()
		{
			updateDepth -= 1;
			try
			{
				if (updateDepth == 0)
				{
					while (moduleNames.Count > 0)
					{
						{
							String moduleName;
							// Each name leaves the queue before it is processed, because
							// AddModuleName opens a nested update whose EndUpdate drains this same
							// queue; a name still queued would be handled twice.
							moduleName = moduleNames.get_Strings(0);
							moduleNames.Delete(0);
							// A missing module is created and, if a factory produced it, protected
							// from destruction. An existing module is only protected. In both
							// cases pending global references are then fixed up. A name that no
							// factory matches is dropped.
							if (FindModuleName(moduleName) == null)
							{
								if (AddModuleName(moduleName) != null)
								{
									PreventFactoryDestruction(moduleName);
									Elrevia.Vcl.Units.Classes.GlobalFixupReferences();
								}
							}
							else
							{
								PreventFactoryDestruction(moduleName);
								Elrevia.Vcl.Units.Classes.GlobalFixupReferences();
							}
						}
					}
				}
			}
			finally
			{
				// Rechecked in finally so the hooks are restored even when building a module
				// throws, but only once the depth is back to 0.
				if (updateDepth == 0)
				{
					Elrevia.Vcl.Units.WebReq.CurrentModuleList = null;
					Elrevia.Vcl.Units.Classes.IsUniqueGlobalComponentNameProc = isUniqueGlobalNameProc;
					Elrevia.Vcl.Units.Classes.UnRegisterFindGlobalComponentProc(new TFindGlobalComponent(Elrevia.Vcl.Units.WebReq.FindOrAddModule));
				}
			}
		}
		
		internal void BeginUpdate()
		{
			updateDepth += 1;
			// Deeper nested calls only count; the previous hook is saved once, before it is
			// replaced.
			if (updateDepth == 1)
			{
				Elrevia.Vcl.Units.WebReq.CurrentModuleList = this;
				isUniqueGlobalNameProc = Elrevia.Vcl.Units.Classes.IsUniqueGlobalComponentNameProc;
				Elrevia.Vcl.Units.Classes.RegisterFindGlobalComponentProc(new TFindGlobalComponent(Elrevia.Vcl.Units.WebReq.FindOrAddModule));
				Elrevia.Vcl.Units.Classes.IsUniqueGlobalComponentNameProc = new TIsUniqueGlobalComponentName(Elrevia.Vcl.Units.WebReq.IsModuleNameValid);
			}
		}
		
		internal void RegisterModuleName([In]String AName)
		{
			// A name that is already queued is ignored.
			if (moduleNames.IndexOf(AName) < 0)
			{
				moduleNames.Add(AName);
			}
		}
		
		internal void PreventFactoryDestruction([In]String AName)
		{
			// Every factory is checked, without an early exit, so each caDestroy factory whose
			// name matches case-insensitively is told to keep its module.
			for (int n = 0, c = checked(Factories.ItemCount - 1); n <= c; n++)
			{
				{
					TAbstractWebModuleFactory factory;
					factory = Factories[n];
					if (Elrevia.Vcl.Units.SysUtils.CompareText(AName, factory.ModuleName) == 0)
					{
						if (factory.CacheMode == TWebModuleCacheMode.caDestroy)
						{
							factory.PreventDestruction();
						}
					}
				}
			}
		}
		
		protected internal override Component GetItem(int I)
		{
			Component Result = modules[I];
			return Result;
		}
		
		protected internal override int GetItemCount()
		{
			int Result = modules.Count;
			return Result;
		}
		
		protected internal override TModuleAddedProc GetOnModuleAdded()
		{
			TModuleAddedProc Result = moduleAddedHandler;
			return Result;
		}
		
		protected internal override int GetFactoryCount()
		{
			int Result = Factories.ItemCount;
			return Result;
		}
		
		protected internal override TAbstractWebModuleFactory GetFactory(int I)
		{
			TAbstractWebModuleFactory Result = Factories[I];
			return Result;
		}
		
		protected internal override void SetOnModuleAdded(TModuleAddedProc AProc)
		{
			moduleAddedHandler = AProc;
		}
		
		/// <summary>
		/// Only stores the factory list; no modules exist until one of the Add or Auto methods
		/// runs.
		/// </summary>
		public TWebModuleList([In]TWebModuleFactoryList AFactories) : base()
		{
			moduleNames = new TStringList();
			modules = new TComponentList();
			factoryList = AFactories;
		}
		
		public virtual void Dispose()
		{
			// Frees the owned module list and name queue once; the factory list belongs to the
			// caller.
			if (!Disposed_)
			{
				modules.Free();
				moduleNames.Free();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Linear scan that returns the first module whose exact class equals AClass, so instances
		/// of subclasses do not match; the result is null when nothing matches or the list is empty
		/// (count 0 makes the bound -1).
		/// </summary>
		public override Component FindModuleClass([TAliasType(typeof(ClassReference))]ClassReference AClass)
		{
			Component Result = null;
			for (int n = 0, c = checked(ItemCount - 1); n <= c; n++)
			{
				{
					Component module = null;
					module = this[n];
					if (object.Equals(TObjectHelper.ClassType(module), AClass))
					{
						Result = module;
						break;
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Returns the first module whose component name equals AName, ignoring letter case, or
		/// null.
		/// </summary>
		public override Component FindModuleName([In]String AName)
		{
			Component Result = null;
			int s = checked(ItemCount - 1);
			for (int a = 0; a <= s; a++)
			{
				Component f = this[a];
				if (Elrevia.Vcl.Units.SysUtils.CompareText(TComponentHelper.get_Name(f), AName) == 0)
				{
					Result = f;
					break;
				}
			}
			return Result;
		}
		
		public override Component AddModuleClass([TAliasType(typeof(ClassReference))]ClassReference AClass)
		{
			Component Result = null;
			// The caller must not request a class that already has a module.
			if (FindModuleClass(AClass) != null)
			{
				Elrevia.Delphi.Units.System.AssertFailed(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 417571816)), "C:\\Build\\IntraWeb.NET\\Lib\\WebBroker\\Elrevia.Vcl.WebReq.pas", 481);
			}
			// The loop does not stop at the first match, so every factory reporting AClass builds
			// a module, each inside its own update, and the last one is returned; the result is
			// null when none match.
			for (int n = 0, c = checked(Factories.ItemCount - 1); n <= c; n++)
			{
				{
					TAbstractWebModuleFactory factory;
					factory = Factories[n];
					if (object.Equals(AClass, factory.ComponentClass))
					{
						BeginUpdate();
						try
						{
							Result = factory.GetModule();
							AddModule(Result);
						}
						finally
						{
							EndUpdate();
						}
					}
				}
			}
			return Result;
		}
		
		public override Component AddModuleName([In]String AName)
		{
			Component Result = null;
			Component module = FindModuleName(AName);
			if (module != null)
			{
				Elrevia.Delphi.Units.System.AssertFailed(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 815846691)), "C:\\Build\\IntraWeb.NET\\Lib\\WebBroker\\Elrevia.Vcl.WebReq.pas", 504);
			}
			for (int n = 0, c = checked(Factories.ItemCount - 1); n <= c; n++)
			{
				{
					TAbstractWebModuleFactory factory;
					factory = Factories[n];
					// Unlike AddModuleClass, the loop stops at the first factory whose name
					// matches, ignoring letter case.
					if (Elrevia.Vcl.Units.SysUtils.CompareText(AName, factory.ModuleName) == 0)
					{
						BeginUpdate();
						try
						{
							Result = factory.GetModule();
							AddModule(Result);
							Elrevia.Delphi.Units.System.LastException = null;
						}
						finally
						{
							EndUpdate();
						}
						break;
					}
				}
			}
			return Result;
		}
		
		public void AddModule(Component AComponent)
		{
			// Asserts that an update is open, so direct callers must bracket this call with
			// BeginUpdate and EndUpdate.
			if (updateDepth < 1)
			{
				Elrevia.Delphi.Units.System.AssertFailed(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 241187983)), "C:\\Build\\IntraWeb.NET\\Lib\\WebBroker\\Elrevia.Vcl.WebReq.pas", 551);
			}
			modules.Add(AComponent);
			// The handler sees the component only after it has been stored in the list.
			if (moduleAddedHandler != null)
			{
				moduleAddedHandler(AComponent);
			}
		}
		
		public void AutoCreateModules()
		{
			// One update spans the whole loop, so queued names are drained once, after all
			// crAlways modules are built.
			BeginUpdate();
			try
			{
				for (int n = 0, c = checked(Factories.ItemCount - 1); n <= c; n++)
				{
					{
						TAbstractWebModuleFactory factory;
						factory = Factories[n];
						if (factory.CreateMode == TWebModuleCreateMode.crAlways)
						{
							// Skips factories that already have a module of their class, so
							// repeated calls add nothing new.
							if (FindModuleClass(factory.ComponentClass) == null)
							{
								AddModule(factory.GetModule());
							}
						}
					}
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		
		public void AutoDestroyModules()
		{
			// Frees at most one module per caDestroy factory, the first one found for its class,
			// and opens no update.
			for (int n = 0, c = checked(Factories.ItemCount - 1); n <= c; n++)
			{
				{
					TAbstractWebModuleFactory factory = Factories[n];
					if (factory.CacheMode == TWebModuleCacheMode.caDestroy)
					{
						Component module = null;
						module = FindModuleClass(factory.ComponentClass);
						if (module != null)
						{
							TObjectHelper.Free(module);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Runs the WebReq unit's static initialization the first time this type is touched.
		/// </summary>
		static TWebModuleList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.WebReq).TypeHandle);
		}
	}
}
