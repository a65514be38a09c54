/*
 * Serves web requests through pooled lists of web modules. TWebRequestHandler keeps the module
 * lists in use and, while caching is on, the idle ones, and both are guarded by one critical
 * section. HandleRequest gets a list from ActivateWebModules and lets it auto-create its modules.
 * It then runs the request through the first module that supplies an IWebAppServices, or through a
 * TDefaultWebAppServices otherwise, and always hands the list back to DeactivateWebModules.
 * TWebModuleFactoryList holds the registered factories, rejecting duplicates and allowing at most
 * one application-module factory. The remaining members forward component and object behaviour to
 * TComponentHelper, TPersistentHelper and TObjectHelper.
 */
using System;
using System.Reflection;
using Elrevia.Vcl;
using Elrevia.Delphi;
using System.ComponentModel;
using System.Xml;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.WebReq")]
	[System.ComponentModel.ToolboxItemAttribute(false)]
	public partial class TWebRequestHandler : System.ComponentModel.Component, System.IDisposable, IComponentBase, IDesignPersistent
	{
		/// <summary>
		/// The two count getters, SetCacheConnections and DeactivateWebModules enter this lock
		/// before touching the module lists and leave it in a finally block, so the lock is
		/// released even when the guarded code throws.
		/// </summary>
		internal TCriticalSection ConnectionLock;
		/// <summary>
		/// Module lists that are serving a request; DeactivateWebModules removes a list from here
		/// when its request ends.
		/// </summary>
		internal TList ActiveModules;
		internal int ReservedValue;
		/// <summary>
		/// Idle module lists kept while CacheConnectionsEnabled is true; each still holds modules
		/// that survived AutoDestroyModules, and SetCacheConnections(false) frees and clears them
		/// all.
		/// </summary>
		internal TList InactiveModules;
		/// <summary>
		/// Backing field of MaxConnections, set to 32 by the constructor; in this class it is read
		/// and written only through that property.
		/// </summary>
		internal int ConnectionLimit;
		/// <summary>
		/// Backing field of CacheConnections; DeactivateWebModules reads it to decide whether a
		/// finished list is kept or freed.
		/// </summary>
		internal bool CacheConnectionsEnabled;
		/// <summary>
		/// The constructor always creates this list, but the accessors below still check it for
		/// null and then act as if no factories were registered.
		/// </summary>
		internal TWebModuleFactoryList ModuleFactories;
		/// <summary>
		/// Backing field of WebModuleClass, stored and returned unchanged.
		/// </summary>
		internal Elrevia.Delphi.ClassReference ModuleClass;
		internal TComponentList ComponentCollection;
		/// <summary>
		/// Set at the end of Dispose so a second Dispose call does nothing.
		/// </summary>
		protected internal bool Disposed_;
		
		
		/// <summary>
		/// Reads the count under the lock so it is not taken while DeactivateWebModules is changing
		/// the list; the finally releases the lock even though the value is returned from inside
		/// the try.
		/// </summary>
		internal int GetActiveCount()
		{
			ConnectionLock.Enter();
			try
			{
				return ActiveModules.Count;
			}
			finally
			{
				ConnectionLock.Leave();
			}
		}
		
		/// <summary>
		/// Same locking pattern as GetActiveCount, applied to the idle list.
		/// </summary>
		internal int GetInactiveCount()
		{
			ConnectionLock.Enter();
			try
			{
				return InactiveModules.Count;
			}
			finally
			{
				ConnectionLock.Leave();
			}
		}
		
		/// <summary>
		/// Only a real change does anything. Switching caching on just sets the flag. Switching it
		/// off also frees every idle list under the lock; lists still active are not touched here,
		/// but DeactivateWebModules frees them later because the flag is now false.
		/// </summary>
		internal void SetCacheConnections(bool Value)
		{
			if (Value != CacheConnectionsEnabled)
			{
				CacheConnectionsEnabled = Value;
				if (!Value)
				{
					ConnectionLock.Enter();
					try
					{
						for (int i = 0, count = InactiveModules.Count; i < count; i++)
						{
							Elrevia.Delphi.TObjectHelper.Free(InactiveModules[i]);
						}
						// Clearing after the loop leaves no references to the freed lists behind;
						// the count captured at the loop start stays valid because the loop never
						// changes the list.
						InactiveModules.Clear();
					}
					finally
					{
						ConnectionLock.Leave();
					}
				}
			}
		}
		
		internal TAbstractWebModuleFactory GetWebModuleFactory(int I)
		{
			if (ModuleFactories != null)
			{
				return ModuleFactories[I];
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Returns 0 when there is no factory list, so loops over the factories simply do nothing.
		/// </summary>
		internal int GetWebModuleFactoryCount()
		{
			if (ModuleFactories != null)
			{
				return ModuleFactories.ItemCount;
			}
			else
			{
				return 0;
			}
		}
		
		/// <summary>
		/// Ends one request's use of a module list, all under the lock. The list is dropped from
		/// ActiveModules and AutoDestroyModules runs. It then goes to the idle pool only if caching
		/// is on and modules remain; otherwise it is freed. For example, with caching on, a list
		/// left with two modules is pooled, while a list left with none is freed.
		/// </summary>
		protected internal void DeactivateWebModules(TWebModuleList WebModules)
		{
			ConnectionLock.Enter();
			try
			{
				ActiveModules.Remove(WebModules);
				WebModules.AutoDestroyModules();
				// The count is read after AutoDestroyModules, so it reflects only the modules that
				// are left, not those present during the request.
				if (CacheConnectionsEnabled && WebModules.GetItemCount() > 0)
				{
					InactiveModules.Add(WebModules);
				}
				else
				{
					WebModules.Free();
				}
			}
			finally
			{
				ConnectionLock.Leave();
			}
		}
		
		/// <summary>
		/// Serves one request and returns whether it was handled. If ActivateWebModules yields
		/// null, nothing runs and false is returned. Otherwise the outer finally always passes the
		/// list to DeactivateWebModules, even when module creation, lookup or handling throws.
		/// </summary>
		protected internal bool HandleRequest(TWebRequest Request, TWebResponse Response)
		{
			bool Result = false;
			TWebModuleList WebModules = default(TWebModuleList);
			IWebAppServices Services = default(IWebAppServices);
			WebModules = ActivateWebModules();
			if (WebModules != null)
			{
				try
				{
					// Modules are created before the scan; if the list is still empty, an
					// EWebBrokerException is thrown and the finally still returns the list.
					WebModules.AutoCreateModules();
					if (WebModules.ItemCount != 0)
					{
						int count = WebModules.ItemCount;
						// Scans modules in list order and stops at the first non-null services. A
						// module that supports IGetWebAppServices but returns null does not stop
						// the scan, and one that lacks the interface is skipped.
						for (int i = 0; i < count; i++)
						{
							System.ComponentModel.Component component = WebModules[i];
							bool flag;
							object found;
							flag = Elrevia.Vcl.Units.SysUtils.Supports(component, typeof(IGetWebAppServices).TypeHandle, out found);
							IGetWebAppServices GetWebReqServices = found as IGetWebAppServices;
							if (flag)
							{
								Services = GetWebReqServices.GetWebAppServices();
							}
							if (Services != null)
							{
								break;
							}
						}
					}
					else
					{
						throw new EWebBrokerException(Elrevia.Vcl.Units.BrkrConst.sNoWebModulesActivated);
					}
					// With no module supplying services, a TDefaultWebAppServices is created for
					// this request.
					if (Services == null)
					{
						Services = new TDefaultWebAppServices();
					}
					// InitContext must run before HandleRequest; FinishContext runs in a finally,
					// so the context is closed even when handling throws.
					Services.InitContext(WebModules, Request, Response);
					try
					{
						Result = Services.HandleRequest();
					}
					finally
					{
						Services.FinishContext();
					}
					// The response is sent only when handling reported success and Sent() is
					// false, so a response the handler already sent is not sent again.
					if (Result && Response.Sent() == false)
					{
						Response.SendResponse();
					}
				}
				finally
				{
					DeactivateWebModules(WebModules);
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Registers with the owner through TComponentHelper.Create, then allocates the lock, both
		/// module lists and the factory list. It starts with a connection limit of 32 and caching
		/// on.
		/// </summary>
		public TWebRequestHandler(System.ComponentModel.Component AOwner) : base()
		{
			TComponentHelper.Create(this, AOwner);
			ConnectionLock = new TCriticalSection();
			ActiveModules = new TList();
			InactiveModules = new TList();
			ModuleFactories = new TWebModuleFactoryList();
			ConnectionLimit = 32;
			CacheConnectionsEnabled = true;
		}
		
		/// <summary>
		/// Its body runs once, guarded by Disposed_. It frees the lock, each active and idle module
		/// list and then both lists, the component collection and the factory list. It then calls
		/// the base Component disposal and only after that sets Disposed_.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				ConnectionLock.Free();
				for (int i = 0, count = ActiveModules.Count; i < count; i++)
				{
					Elrevia.Delphi.TObjectHelper.Free(ActiveModules[i]);
				}
				ActiveModules.Free();
				for (int i = 0, count = InactiveModules.Count; i < count; i++)
				{
					Elrevia.Delphi.TObjectHelper.Free(InactiveModules[i]);
				}
				InactiveModules.Free();
				ComponentCollection.Free();
				ModuleFactories.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Works on the exception currently being handled, read through ExceptObject, and returns
		/// at once if there is none. If Sender implements IWebExceptionHandler, that handler sets
		/// continueProcessing to say whether the exception is swallowed. With no handler, or with
		/// the flag left false, the original exception object is thrown again.
		/// </summary>
		public void HandleException(object Sender)
		{
			bool continueProcessing = false;
			Exception loc_E = Elrevia.Delphi.Units.System.ExceptObject() as Exception;
			if (loc_E != null)
			{
				bool flag;
				object found;
				flag = Elrevia.Vcl.Units.SysUtils.Supports(Sender, typeof(IWebExceptionHandler).TypeHandle, out found);
				IWebExceptionHandler eh = found as IWebExceptionHandler;
				if (flag)
				{
					try
					{
						eh.HandleException(Elrevia.Delphi.Units.System.ExceptObject() as Exception, ref continueProcessing);
					}
					catch (System.Exception _e1)
					{
						// An exception raised by the handler itself is unwrapped from
						// RuntimeWrappedException, briefly stored as LastException and then
						// cleared, and counted as continueProcessing, so the original exception is
						// then not rethrown.
						object ex = _e1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) _e1).WrappedException : _e1;
						Elrevia.Delphi.Units.System.LastException = ex; continueProcessing = true; Elrevia.Delphi.Units.System.LastException = null;
					}
				}
				if (!continueProcessing)
					throw loc_E;
			}
		}
		
		[Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		[System.ComponentModel.BrowsableAttribute(false)]
		public Elrevia.Delphi.ClassReference WebModuleClass
		{
			[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
			get
			{
				Elrevia.Delphi.ClassReference Result = ModuleClass;
				return Result;
			}
			[param: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
			set
			{
				ModuleClass = value;
			}
		}
		
		/// <summary>
		/// Does nothing when there is no factory list; otherwise AddFactory applies its duplicate
		/// and single-application-module checks and may throw.
		/// </summary>
		public void AddWebModuleFactory(TAbstractWebModuleFactory AFactory)
		{
			if (ModuleFactories != null)
			{
				ModuleFactories.AddFactory(AFactory);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public int ActiveCount {get { int Result = GetActiveCount(); return Result; } }
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool CacheConnections {get { bool Result = CacheConnectionsEnabled; return Result; } set { SetCacheConnections(value); } }
		[System.ComponentModel.BrowsableAttribute(false)]
		public int InactiveCount {get { int Result = GetInactiveCount(); return Result; } }
		[System.ComponentModel.BrowsableAttribute(false)]
		public int MaxConnections {get { int Result = ConnectionLimit; return Result; } set { ConnectionLimit = value; } }
		[System.ComponentModel.BrowsableAttribute(false)]
		public int WebModuleFactoryCount {get { int Result = GetWebModuleFactoryCount(); return Result; } }
		/// <summary>
		/// Read-only view of the registered factories; yields null when there is no factory list.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("WebModuleFactory")]
		[System.ComponentModel.BrowsableAttribute(false)]
		public TAbstractWebModuleFactory this[int I] { get { TAbstractWebModuleFactory Result = GetWebModuleFactory(I); return Result; } }
		/// <summary>
		/// From here on, the component members forward to TComponentHelper with this instance as
		/// the target.
		/// </summary>
		[return: TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}
		
		[return: TComponentName]
		[System.Runtime.CompilerServices.SpecialName]
		public string get_Name()
		{
			string Result = GetName();
			return Result;
		}
		
		protected internal virtual void SetName([In] [TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		
		/// <summary>
		/// Explicit interface members call the protected virtual versions, so a subclass override
		/// is also used when the component is reached through IComponentBase or IDesignPersistent.
		/// </summary>
		void IComponentBase.SetName(string NewName)
		{
			SetName(NewName);
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Name([In] [TComponentName] string NewName)
		{
			SetName(NewName);
		}
		
		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}
		
		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}
		
		[Variant]
		[System.ComponentModel.BrowsableAttribute(true)]
		public object Tag
		{
			[return: Variant]
			get
			{
				object Result = GetTag();
				return Result;
			}
			[param: Variant]
			set
			{
				SetTag(value);
			}
		}
		
		protected internal void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName([In] [TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		
		void IDesignPersistent.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}
		
		protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		
		void IComponentBase.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			GetChildren(Proc, Root);
		}
		
		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}
		
		System.ComponentModel.Component IComponentBase.GetChildOwner()
		{
			System.ComponentModel.Component Result = default(System.ComponentModel.Component);
			Result = GetChildOwner();
			return Result;
		}
		
		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}
		
		System.ComponentModel.Component IComponentBase.GetChildParent()
		{
			System.ComponentModel.Component Result = default(System.ComponentModel.Component);
			Result = GetChildParent();
			return Result;
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
		
		System.MarshalByRefObject IDesignPersistent.GetOwner()
		{
			System.MarshalByRefObject Result = default(System.MarshalByRefObject);
			Result = GetOwner();
			return Result;
		}
		
		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}
		
		void IComponentBase.Loaded()
		{
			Loaded();
		}
		
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}
		
		void IComponentBase.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			Notification(AComponent, Operation);
		}
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		
		void IComponentBase.PaletteCreated()
		{
			PaletteCreated();
		}
		
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		
		void IComponentBase.ReadState(TReader Reader)
		{
			ReadState(Reader);
		}
		
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		
		protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		
		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}
		
		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}
		
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		
		void IComponentBase.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			SetChildOrder(Child, Order);
		}
		
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		
		void IComponentBase.Updating()
		{
			Updating();
		}
		
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		
		void IComponentBase.Updated()
		{
			Updated();
		}
		
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		
		void IComponentBase.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		
		void IComponentBase.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		
		void IComponentBase.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		
		void IComponentBase.WriteState(TWriter Writer)
		{
			WriteState(Writer);
		}
		
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}
		
		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}
		
		public virtual bool ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}
		
		public System.ComponentModel.Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}
		
		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}
		
		public virtual System.ComponentModel.Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}
		
		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}
		
		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		}
		
		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}
		
		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		
		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}
		
		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		
		public virtual bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}
		
		public bool IsImplementorOf([In] [Elrevia.Delphi.IInterface] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		
		public bool ReferenceInterface([In] [Elrevia.Delphi.IInterface] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		/// <summary>
		/// Persistence members forward to TPersistentHelper, the explicit IDesignPersistent version
		/// calling the virtual AssignTo.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void IDesignPersistent.AssignTo(System.MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}
		
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		/// <summary>
		/// Release goes through TObjectHelper.Free rather than calling Dispose directly.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// These static class-level methods take the metaclass as Self in place of an instance and
		/// forward it to TObjectHelper.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(WebRequestHandlerMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(WebRequestHandlerMetaclass Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(WebRequestHandlerMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(WebRequestHandlerMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(WebRequestHandlerMetaclass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(WebRequestHandlerMetaclass Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(WebRequestHandlerMetaclass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		/// <summary>
		/// Instance-level reflection and message dispatch also forward to TObjectHelper with this
		/// as the target.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the type initializer of the WebReq unit type to run before this class is first
		/// used.
		/// </summary>
		static TWebRequestHandler()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.WebReq).TypeHandle);
		}
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class WebRequestHandlerMetaclass : Elrevia.Delphi.ClassReference
		{
			public WebRequestHandlerMetaclass()
			{
				FInstanceTypeHandle = typeof(TWebRequestHandler).TypeHandle;
			}
			
			public static WebRequestHandlerMetaclass Instance = new WebRequestHandlerMetaclass();
			
			/// <summary>
			/// Runs TWebRequestHandler's type initializer, which in turn runs the WebReq unit's,
			/// before the metaclass is used.
			/// </summary>
			static WebRequestHandlerMetaclass()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWebRequestHandler).TypeHandle);
			}
			
			public virtual object CreateComponent(System.ComponentModel.Component AOwner)
			{
				object Result = default(object);
				Result = new TWebRequestHandler(AOwner);
				return Result;
			}
			
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
			
		}
	}
	
	/// <summary>
	/// Registry of web module factories, in insertion order, with at most one factory flagged as
	/// the application module.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.WebReq")]
	public class TWebModuleFactoryList : System.IDisposable
	{
		/// <summary>
		/// Set only by AddFactory, for a factory whose IsAppModule is true; it stays null until one
		/// is added.
		/// </summary>
		internal TAbstractWebModuleFactory AppFactory;
		/// <summary>
		/// Created in the constructor and freed in Dispose; every entry comes from AddFactory.
		/// </summary>
		internal TObjectList Factories;
		protected internal bool Disposed_;
		
		
		internal int GetFactoryCount()
		{
			int Result = Factories.Count;
			return Result;
		}
		
		protected internal TAbstractWebModuleFactory GetItem(int I)
		{
			TAbstractWebModuleFactory Result = Factories[I] as TAbstractWebModuleFactory;
			return Result;
		}
		
		public TWebModuleFactoryList()
		{
			Factories = new TObjectList();
		}
		
		/// <summary>
		/// Its body runs once, guarded by Disposed_; only the inner list is freed here.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Factories.Free();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Each check runs before any change, so a rejected factory leaves the list untouched, and
		/// each while loop acts as a single check because its body throws. Example: adding app
		/// factory A and then plain factory B succeeds; adding A again throws
		/// sFactoryAlreadyRegistered; adding another app factory C throws
		/// sAppFactoryAlreadyRegistered; the list stays A, B.
		/// </summary>
		public void AddFactory(TAbstractWebModuleFactory AFactory)
		{
			int i = Factories.IndexOf(AFactory);
			while (i != -1)
			{
				throw new EWebBrokerException(WebConst.sFactoryAlreadyRegistered);
			}
			if (AFactory.IsAppModule)
			{
				while (AppModuleFactory != null)
				{
					throw new EWebBrokerException(WebConst.sAppFactoryAlreadyRegistered);
				}
				AppFactory = AFactory;
			}
			Factories.Add(AFactory);
		}
		
		/// <summary>
		/// Null until an application-module factory has been added.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public TAbstractWebModuleFactory AppModuleFactory {get { TAbstractWebModuleFactory Result = AppFactory; return Result; } }
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.BrowsableAttribute(false)]
		public TAbstractWebModuleFactory this[int I] { get { TAbstractWebModuleFactory Result = GetItem(I); return Result; } }
		[System.ComponentModel.BrowsableAttribute(false)]
		public int ItemCount {get { int Result = GetFactoryCount(); return Result; } }
		
		/// <summary>
		/// Release goes through TObjectHelper.Free; the class-level methods below forward to
		/// TObjectHelper in the same way as in TWebRequestHandler.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(WebModuleFactoryListMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(WebModuleFactoryListMetaclass Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(WebModuleFactoryListMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(WebModuleFactoryListMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(WebModuleFactoryListMetaclass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(WebModuleFactoryListMetaclass Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(WebModuleFactoryListMetaclass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the WebReq unit type's initializer to run before this list type is first used.
		/// </summary>
		static TWebModuleFactoryList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.WebReq).TypeHandle);
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class WebModuleFactoryListMetaclass : Elrevia.Delphi.ClassReference
		{
			public WebModuleFactoryListMetaclass()
			{
				FInstanceTypeHandle = typeof(TWebModuleFactoryList).TypeHandle;
			}
			
			public static WebModuleFactoryListMetaclass Instance = new WebModuleFactoryListMetaclass();
			
			static WebModuleFactoryListMetaclass()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWebModuleFactoryList).TypeHandle);
			}
			
			public virtual object CreateList()
			{
				object Result = default(object);
				Result = new TWebModuleFactoryList();
				return Result;
			}
			
		}
	}
}
