/*
 * Builds and starts the HTTP listener when the module is constructed, choosing its bindings from
 * license abilities and the global server controller. It then writes the port actually in use back
 * to the controller and logs the outcome. HTTPCreateServer configures the listener and hooks
 * AttachThrottler to each new connection, which installs a SocketThrottler running at BitsPerSec
 * divided by eight. Dispose deactivates the listeners once. The remaining members route component,
 * persistence and class-reference calls to shared helpers, and HTTPServerModuleClass is the class
 * reference that can construct the module.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

using System;
namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.HTTPServer")]
	public partial class HTTPServerModule : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.IComponentBase, Elrevia.Vcl.IDesignPersistent
	{
		/// <summary>
		/// Throughput limit in bits per second, copied into a per-connection throttler at connect
		/// time; 0, a negative value or any value below 8 gives a byte rate of 0 or less after the
		/// division in AttachThrottler, which SocketThrottler treats as no limit.
		/// </summary>
		internal int BitsPerSecondValue = 0;

		/// <summary>
		/// Plain HTTP listener created in the constructor and deactivated in Dispose; the HTTP
		/// property exposes it.
		/// </summary>
		protected internal TInHTTPWebBrokerBridge FHTTP;

		/// <summary>
		/// Second listener, which Dispose deactivates only when it is not null.
		/// </summary>
		protected internal TInHTTPWebBrokerBridge FHTTPS;

		/// <summary>
		/// Set at the end of Dispose so that later calls do nothing.
		/// </summary>
		protected internal bool Disposed_;

		/// <summary>
		/// Runs as the listener's OnConnect handler, wired in HTTPCreateServer, once per accepted
		/// connection, so each connection gets its own throttler whose rate is fixed at that
		/// moment.
		/// </summary>
		internal void AttachThrottler(TInContext AContext)
		{
			{
				// The connection is passed as the throttler's owner.
				Torrerix.Intraweb.SocketThrottler t = new Torrerix.Intraweb.SocketThrottler(AContext.Connection);
				// The loop body runs once because of the break, and its initializer sets the byte
				// rate before the intercept is installed. Example: a BitsPerSecondValue of 64000
				// gives 8000 bytes per second, while 7 gives 0 through integer division.
				for (t.BytesPerSecond = BitsPerSecondValue / 8; ; )
				{
					// From here on, the connection's sends pass through SocketThrottler.Send.
					AContext.Connection.Socket.Intercept = t;
					break;
				}
			}
		}

		/// <summary>
		/// Creating the module starts listening at once; a failure is logged and rethrown to the
		/// caller.
		/// </summary>
		public HTTPServerModule(System.ComponentModel.Component AOwner) : base()
		{
			Elrevia.Vcl.TComponentHelper.Create(this, AOwner);
			// Assigned before the listener is created, so the global refers to this instance even
			// if the steps below throw.
			Torrerix.Intraweb.Units.HTTPServer.GHTTPServer = this;
			try
			{
				// HTTPCreateServer sets keep-alive, the web module factory and the connect hook;
				// the bindings it starts with are cleared so that only the ones added below apply.
				FHTTP = HTTPCreateServer(this);
				FHTTP.Bindings.Clear();
				// The branches are tried in order and the first match decides the bindings: the
				// localhost license ability wins over the set-port ability, and both win over the
				// controller's BoundIP setting.
				if (Torrerix.Intraweb.Units.Klooch.GLicense.CanIDoThis(Torrerix.Intraweb.TLicenseAbility.laBoundLocalhost))
				{
					// Localhost-only mode gets a single loopback binding with DefaultPort 0; the
					// port actually used is read back after activation.
					FHTTP.DefaultPort = 0;
					FHTTP.Bindings.Add().IP = "127.0.0.1";
				}
				else if (Torrerix.Intraweb.Units.Klooch.GLicense.CanIDoThis(Torrerix.Intraweb.TLicenseAbility.laSetPort))
				{
					// Only the default port is set here and no binding is added; the controller's
					// Port and BoundIP are not consulted in this branch.
					FHTTP.DefaultPort = 10750;
				}
				else if (string.IsNullOrEmpty(Torrerix.Intraweb.Units.Global.GServerController.BoundIP))
				{
					// With no BoundIP configured, the listener binds the loopback address on the
					// controller's port.
					FHTTP.DefaultPort = Torrerix.Intraweb.Units.Global.GServerController.Port;
					FHTTP.Bindings.Add().IP = "127.0.0.1";
				}
				else
				{
					// BoundIP is split as comma text and each entry becomes a binding on the
					// controller's Port, so two entries yield two bindings that share that one
					// port.
					Elrevia.Vcl.TStringList s = new Elrevia.Vcl.TStringList();
					try
					{
						s.CommaText = Torrerix.Intraweb.Units.Global.GServerController.BoundIP;
						for (int i = 0; i < s.Count; i++)
						{
							Torrerix.Intraweb.TInSocketHandle t2 = FHTTP.Bindings.Add();
							t2.IP = s.get_Strings(i);
							t2.Port = Torrerix.Intraweb.Units.Global.GServerController.Port;
						}
					}
					finally
					{
						// FreeAndNil takes a ref object, so the list goes through a local and
						// back, and s ends up null.
						object x = s;
						Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref x);
						s = x as Elrevia.Vcl.TStringList;
					}
				}
				// Activation happens only after all bindings are in place; a bind failure raises
				// here and reaches the catch block.
				FHTTP.Active = true;
				// Publishes the port of the first binding to the controller, so later code and the
				// log below see the port in use rather than the configured one.
				Torrerix.Intraweb.Units.Global.GServerController.Port = FHTTP.Bindings[0].Port;
				if ((Torrerix.Intraweb.Units.Global.GServerController.Log == Torrerix.Intraweb.TLogOptions.loFile))
				{
					Torrerix.Intraweb.Units.SWSystem.LogFileAppend(Torrerix.Intraweb.Units.ResourceStrings.RSAppStartedAndListening, "");
				}
			}
			catch (System.Exception E)
			{
				// Records the exception as the last exception, then logs its message and rethrows
				// it unchanged.
				Elrevia.Delphi.Units.System.LastException = E;
				Torrerix.Intraweb.Units.SWSystem.LogFileAppend(E.Message, "");
				throw;
			}
			finally
			{
				// Runs after success and after failure. A port of 0 in the controller is logged as
				// a bind error, and any other value is logged as the listening port only when file
				// logging is on. If activation failed before the read-back, the controller still
				// holds its earlier port value here.
				if ((Torrerix.Intraweb.Units.Global.GServerController.Port == 0))
				{
					Torrerix.Intraweb.Units.SWSystem.LogFileAppend(Torrerix.Intraweb.Units.ResourceStrings.RSBindError, "");
				}
				else
				{
					if ((Torrerix.Intraweb.Units.Global.GServerController.Log == Torrerix.Intraweb.TLogOptions.loFile))
					{
						Torrerix.Intraweb.Units.SWSystem.LogFileAppend(Elrevia.Vcl.Units.SysUtils.Format(Torrerix.Intraweb.Units.ResourceStrings.RSHTTPPort, new object[]{System.Convert.ToString(Torrerix.Intraweb.Units.Global.GServerController.Port)}), "");
					}
				}
			}
		}

		/// <summary>
		/// Stops the HTTP listener, then the HTTPS one when present, before the base component is
		/// disposed; the Disposed_ flag makes repeated calls no-ops.
		/// </summary>
		public virtual void Dispose()
		{
			if (!(Disposed_))
			{
				FHTTP.Active = false;
				if (FHTTPS != null)
				{
					FHTTPS.Active = false;
				}
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Set it to something other than 0, to limit the thruput<br/>
		/// This is in bits/second
		/// </summary>
		[Browsable(false)]
		public int BitsPerSec
		{
			get
			{
				return BitsPerSecondValue;
			}
			// A new value reaches only connections accepted after the change, since
			// AttachThrottler copies it into each connection's throttler.
			set
			{
				BitsPerSecondValue = value;
			}
		}

		[Browsable(false)]
		public TInHTTPWebBrokerBridge HTTP
		{
			get
			{
				return FHTTP;
			}
		}

		[Browsable(false)]
		public TInHTTPWebBrokerBridge HTTPS
		{
			get
			{
				return FHTTPS;
			}
		}

		/// <summary>
		/// From here to Dispatch, members forward to the shared component, persistence and object
		/// helpers, passing this instance so that the helpers act on it.
		/// </summary>
		[return: Elrevia.Vcl.TComponentName]
		protected internal string GetName()
		{
			return Elrevia.Vcl.TComponentHelper.GetName(this);
		}

		public string Name
		{
			[return: Elrevia.Vcl.TComponentName]
			get
			{
				return GetName();
			}

			[param: In, Elrevia.Vcl.TComponentName]
			set
			{
				SetName(value);
			}
		}

		/// <summary>
		/// Virtual so that subclasses can change renaming; the explicit interface member below
		/// routes IComponentBase calls here, so an override is honoured on both paths.
		/// </summary>
		protected internal virtual void SetName([In, Elrevia.Vcl.TComponentName] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.SetName(this, NewName);
		}

		void Elrevia.Vcl.IComponentBase.SetName(string NewName)
		{
			SetName(NewName);
		}

		public bool stored_Name()
		{
			return Elrevia.Vcl.TComponentHelper.stored_Name(this);
		}

		[return: Elrevia.Vcl.Variant]
		protected internal object GetTag()
		{
			return Elrevia.Vcl.TComponentHelper.GetTag(this);
		}

		/// <summary>
		/// Tag is a variant-typed object shown in the designer and stored through the helper rather
		/// than in a field of this class.
		/// </summary>
		[Browsable(true)]
		[Elrevia.Vcl.Variant]
		public object Tag
		{
			[return: Elrevia.Vcl.Variant]
			get
			{
				return GetTag();
			}

			[param: Elrevia.Vcl.Variant]
			set
			{
				SetTag(value);
			}
		}

		protected internal void SetTag([Elrevia.Vcl.Variant] object Value)
		{
			Elrevia.Vcl.TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([In, Elrevia.Vcl.TComponentName] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer)
		{
			Elrevia.Vcl.TComponentHelper.DefineProperties(this, Filer);
		}

		/// <summary>
		/// Like the other explicit interface members, this forwards to the matching virtual method,
		/// so callers through the interface reach overrides.
		/// </summary>
		void Elrevia.Vcl.IDesignPersistent.DefineProperties(Elrevia.Vcl.TFiler Filer)
		{
			DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			Elrevia.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
		}

		void Elrevia.Vcl.IComponentBase.GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			GetChildren(Proc, Root);
		}

		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return Elrevia.Vcl.TComponentHelper.GetChildOwner(this);
		}

		System.ComponentModel.Component Elrevia.Vcl.IComponentBase.GetChildOwner()
		{
			return GetChildOwner();
		}

		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return Elrevia.Vcl.TComponentHelper.GetChildParent(this);
		}

		System.ComponentModel.Component Elrevia.Vcl.IComponentBase.GetChildParent()
		{
			return GetChildParent();
		}

		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return Elrevia.Vcl.TComponentHelper.GetOwner(this);
		}

		System.MarshalByRefObject Elrevia.Vcl.IDesignPersistent.GetOwner()
		{
			return GetOwner();
		}

		protected internal Elrevia.Vcl.TComponentSite GetSiteObject()
		{
			return Elrevia.Vcl.TComponentHelper.GetSiteObject(this);
		}

		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			Elrevia.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void Loaded()
		{
			Elrevia.Vcl.TComponentHelper.Loaded(this);
		}

		void Elrevia.Vcl.IComponentBase.Loaded()
		{
			Loaded();
		}

		protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
		{
			Elrevia.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
		}

		void Elrevia.Vcl.IComponentBase.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
		{
			Notification(AComponent, Operation);
		}

		protected internal virtual void PaletteCreated()
		{
			Elrevia.Vcl.TComponentHelper.PaletteCreated(this);
		}

		void Elrevia.Vcl.IComponentBase.PaletteCreated()
		{
			PaletteCreated();
		}

		protected internal virtual void ReadState(Elrevia.Vcl.TReader Reader)
		{
			Elrevia.Vcl.TComponentHelper.ReadState(this, Reader);
		}

		void Elrevia.Vcl.IComponentBase.ReadState(Elrevia.Vcl.TReader Reader)
		{
			ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value)
		{
			Elrevia.Vcl.TComponentHelper.SetAncestor(this, Value);
		}

		/// <summary>
		/// SetChildren defaults to true for callers that rely on the declared default value.
		/// </summary>
		protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
		{
			Elrevia.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
		}

		protected internal void SetInline(bool Value)
		{
			Elrevia.Vcl.TComponentHelper.SetInline(this, Value);
		}

		protected internal void SetDesignInstance(bool Value)
		{
			Elrevia.Vcl.TComponentHelper.SetDesignInstance(this, Value);
		}

		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			Elrevia.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
		}

		void Elrevia.Vcl.IComponentBase.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			SetChildOrder(Child, Order);
		}

		protected internal virtual void Updating()
		{
			Elrevia.Vcl.TComponentHelper.Updating(this);
		}

		void Elrevia.Vcl.IComponentBase.Updating()
		{
			Updating();
		}

		protected internal virtual void Updated()
		{
			Elrevia.Vcl.TComponentHelper.Updated(this);
		}

		void Elrevia.Vcl.IComponentBase.Updated()
		{
			Updated();
		}

		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void Elrevia.Vcl.IComponentBase.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
		}

		void Elrevia.Vcl.IComponentBase.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
		}

		void Elrevia.Vcl.IComponentBase.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(Elrevia.Vcl.TWriter Writer)
		{
			Elrevia.Vcl.TComponentHelper.WriteState(this, Writer);
		}

		void Elrevia.Vcl.IComponentBase.WriteState(Elrevia.Vcl.TWriter Writer)
		{
			WriteState(Writer);
		}

		/// <summary>
		/// The public members below are thin forwards, and their behaviour, including on null
		/// arguments, is the helper's.
		/// </summary>
		public void DestroyComponents()
		{
			Elrevia.Vcl.TComponentHelper.DestroyComponents(this);
		}

		public void Destroying()
		{
			Elrevia.Vcl.TComponentHelper.Destroying(this);
		}

		public virtual bool ExecuteAction(Elrevia.Vcl.TBasicAction Action)
		{
			return Elrevia.Vcl.TComponentHelper.ExecuteAction(this, Action);
		}

		public System.ComponentModel.Component FindComponent([In] string AName)
		{
			return Elrevia.Vcl.TComponentHelper.FindComponent(this, AName);
		}

		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.FreeNotification(this, AComponent);
		}

		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public Elrevia.Vcl.TComponentEnumerator GetEnumerator()
		{
			return Elrevia.Vcl.TComponentHelper.GetEnumerator(this);
		}

		public virtual System.ComponentModel.Component GetParentComponent()
		{
			return Elrevia.Vcl.TComponentHelper.GetParentComponent(this);
		}

		public virtual string GetNamePath()
		{
			return Elrevia.Vcl.TComponentHelper.GetNamePath(this);
		}

		public virtual bool HasParent()
		{
			return Elrevia.Vcl.TComponentHelper.HasParent(this);
		}

		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.InsertComponent(this, AComponent);
		}

		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
		}

		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			Elrevia.Vcl.TComponentHelper.SetParentComponent(this, Value);
		}

		public void SetSubComponent(bool IsSubComponent)
		{
			Elrevia.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
		}

		public virtual bool UpdateAction(Elrevia.Vcl.TBasicAction Action)
		{
			return Elrevia.Vcl.TComponentHelper.UpdateAction(this, Action);
		}

		public bool IsImplementorOf([In] [Elrevia.Delphi.IInterface] object I)
		{
			return Elrevia.Vcl.TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface([In] [Elrevia.Delphi.IInterface] object I, Elrevia.Vcl.TOperation Operation)
		{
			return Elrevia.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			Elrevia.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
		}

		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
		}

		void Elrevia.Vcl.IDesignPersistent.AssignTo(System.MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}

		public virtual void Assign(System.MarshalByRefObject Source)
		{
			Elrevia.Vcl.TPersistentHelper.Assign(this, Source);
		}

		public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner()
		{
			return Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
		}

		/// <summary>
		/// Forwards to the object helper with this instance.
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
		/// Class functions take the class reference as Self instead of an instance, so they can be
		/// called without constructing the module, which would start the listener.
		/// </summary>
		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
		public static string ClassName(HTTPServerModuleClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
		public static bool ClassNameIs(HTTPServerModuleClass Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(HTTPServerModuleClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
		public static System.Type ClassInfo(HTTPServerModuleClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
		public static bool InheritsFrom(HTTPServerModuleClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
		public static System.Reflection.MemberInfo MethodAddress(HTTPServerModuleClass Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
		public static string MethodName(HTTPServerModuleClass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		/// <summary>
		/// The message is passed by reference, so the helper's dispatch can replace it.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the HTTPServer unit's static initialization to run before this type is first
		/// used.
		/// </summary>
		static HTTPServerModule()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.HTTPServer).TypeHandle);
		}

		/// <summary>
		/// Static factory for the listener: it turns keep-alive off, registers the shared server
		/// factory as the web module class, and binds OnConnect to this module's AttachThrottler so
		/// that every accepted connection gets a throttler.
		/// </summary>
		private static TInHTTPWebBrokerBridge HTTPCreateServer([In] HTTPServerModule Self)
		{
			TInHTTPWebBrokerBridge Result;
			Result = new Torrerix.Intraweb.TInHTTPWebBrokerBridge(Self);
			Result.KeepAlive = false;
			Result.RegisterWebModuleClass(Torrerix.Intraweb.IWServer.IWServerFactory.Shared);
			Result.set_OnConnect(new Torrerix.Intraweb.TIdServerThreadEvent(Self.AttachThrottler));
			return Result;
		}

		/// <summary>
		/// Class reference for HTTPServerModule; its single Instance is created by the static
		/// constructor.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class HTTPServerModuleClass : Elrevia.Delphi.ClassReference
		{
			public static HTTPServerModule.HTTPServerModuleClass Instance = null;
			public HTTPServerModuleClass()
			{
				FInstanceTypeHandle = typeof(HTTPServerModule).TypeHandle;
			}

			/// <summary>
			/// Constructing through this path starts the listener just as the public constructor
			/// does.
			/// </summary>
			public virtual object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new HTTPServerModule(AOwner);
			}

			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				Elrevia.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}

			/// <summary>
			/// Creating Instance also forces HTTPServerModule's static constructor, which in turn
			/// initializes the HTTPServer unit.
			/// </summary>
			static HTTPServerModuleClass()
			{
				Instance = new HTTPServerModule.HTTPServerModuleClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HTTPServerModule).TypeHandle);
			}
		}
	}
}
