/*
 * Defines TDataModule, a Component that keeps two design-time points and a single create handler
 * and destroy handler, and passes almost every component, persistent and object operation to the
 * static helpers TComponentHelper, TPersistentHelper and TObjectHelper. It also defines
 * EResNotFound, an exception type built on the same class-reference pattern. Each type has a
 * nested ClassReference subclass whose static constructor fills Instance and then forces the outer
 * type's static constructor, which in turn forces that of Elrevia.Vcl.Units.Classes. Construction
 * reports the module to the AddDataModule hook. Dispose runs the destroy handler, the
 * RemoveDataModule hook and base disposal under GlobalNameSpace's writer lock. The Read/Write and
 * Is...Stored methods stream each coordinate of the design points as a separate integer.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Threading;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Reflection;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Windows.Forms;
	
	[TUnitName("Elrevia.Vcl.Classes")]
	[ToolboxItem(false)]
	[RootDesignerSerializerAttribute("", "", false)]
	public partial class TDataModule : Component, IDisposable, IComponentBase, IDesignPersistent {
		
		/// <summary>
		/// Class reference for TDataModule. It records the type handle and builds instances through
		/// virtual CreateInstance overloads, so code that holds only a ClassReference can construct
		/// a module.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class DataModuleClass : ClassReference {
			
			public DataModuleClass() : base() {
				// FInstanceTypeHandle is the inherited field that ties this reference to the type
				// it describes.
				FInstanceTypeHandle = typeof(Elrevia.Vcl.TDataModule).TypeHandle;
				return;
			}
			
			static DataModuleClass() {
				// Instance is assigned before TDataModule's static constructor is forced, so it is
				// already non-null while that constructor and the Classes initialization it
				// triggers run.
				TDataModule.DataModuleClass.Instance = new TDataModule.DataModuleClass();
				RuntimeHelpers.RunClassConstructor(typeof(TDataModule).TypeHandle);
				return;
			}
			
			/// <summary>
			/// Uses the CreateNew constructor with its defaults, Dummy 0 and c 0. Because 0 is not
			/// negative, the AddDataModule hook fires when it is set.
			/// </summary>
			public virtual object CreateInstance(Component AOwner) {
				object result = new TDataModule(AOwner);
				return result;
			}
			
			public virtual object CreateInstance(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((ReservedFlagD)0)] ReservedFlagD c) {
				object result = new TDataModule(AOwner, Dummy, c);
				return result;
			}
			
			/// <summary>
			/// Hands this class reference and the three arguments unchanged to
			/// TComponentHelper.UpdateRegistry.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) {
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
				return;
			}
			
			public static TDataModule.DataModuleClass Instance;
		}
		
		/// <summary>
		/// Design-time size point. It is read and written one coordinate at a time by the
		/// DesignSize stream methods and is exposed through the DesignSize property.
		/// </summary>
		internal TPoint designSizeValue;
		
		/// <summary>
		/// Design-time offset point, streamed and exposed in the same way as designSizeValue
		/// through DesignOffset.
		/// </summary>
		internal TPoint designOffsetValue;
		
		/// <summary>
		/// Holds a single handler rather than a list. The OnCreate add accessor replaces whatever
		/// is stored here.
		/// </summary>
		internal TNotifyEvent createHandler;
		
		internal TNotifyEvent destroyHandler;
		
		/// <summary>
		/// Set only after Dispose finishes its locked section. Once true, later Dispose calls do
		/// nothing.
		/// </summary>
		protected internal bool Disposed_;
		
		/// <summary>
		/// Consumes an identifier from the reader without keeping it, so the reader moves past that
		/// value.
		/// </summary>
		internal void ReadIdentProperty(TReader reader) {
			reader.ReadIdent();
			return;
		}
		
		/// <summary>
		/// Each reader assigns one coordinate and leaves the other as it was, so X and Y can come
		/// from separate stream entries in any order.
		/// </summary>
		internal void ReadDesignSizeY(TReader reader) {
			designSizeValue.Y = reader.ReadInteger();
			return;
		}
		
		internal void ReadDesignOffsetX(TReader reader) {
			designOffsetValue.X = reader.ReadInteger();
			return;
		}
		
		internal void ReadDesignOffsetY(TReader reader) {
			designOffsetValue.Y = reader.ReadInteger();
			return;
		}
		
		internal void ReadDesignSizeX(TReader reader) {
			designSizeValue.X = reader.ReadInteger();
			return;
		}
		
		/// <summary>
		/// Each writer emits one coordinate as an integer, which the matching Read method reads
		/// back.
		/// </summary>
		internal void WriteDesignSizeX(TWriter writer) {
			writer.WriteInteger(designSizeValue.X);
			return;
		}
		
		internal void WriteDesignOffsetX(TWriter writer) {
			writer.WriteInteger(designOffsetValue.X);
			return;
		}
		
		internal void WriteDesignOffsetY(TWriter writer) {
			writer.WriteInteger(designOffsetValue.Y);
			return;
		}
		
		internal void WriteDesignSizeY(TWriter writer) {
			writer.WriteInteger(designSizeValue.Y);
			return;
		}
		
		/// <summary>
		/// Does nothing when no create handler is set. If the handler throws, the exception is
		/// stored in LastException so the application hook can inspect it. The exception is
		/// rethrown unless HandleCreateException reports that it was handled.
		/// </summary>
		protected internal virtual void DoCreate() {
			if (createHandler != null) {
				try {
					createHandler.Invoke(this);
				} catch (Exception f) {
					// A RuntimeWrappedException wraps a thrown object that is not an Exception.
					// The inner object is stored instead of the wrapper.
					Elrevia.Delphi.Units.System.LastException = (((f is RuntimeWrappedException)) ? (((RuntimeWrappedException)f)).WrappedException : f);
					if (!HandleCreateException()) {
						// A bare throw keeps the original exception and its stack trace. On this
						// path LastException stays set, because the reset below is skipped.
						throw;
					}
					Elrevia.Delphi.Units.System.LastException = null;
				}
			}
			return;
		}
		
		/// <summary>
		/// Uses the same capture as DoCreate but never rethrows. Without an
		/// ApplicationHandleException hook the exception is dropped, so a failing destroy handler
		/// cannot stop Dispose from continuing.
		/// </summary>
		protected internal virtual void DoDestroy() {
			if (destroyHandler != null) {
				try {
					destroyHandler.Invoke(this);
				} catch (Exception f) {
					Elrevia.Delphi.Units.System.LastException = (((f is RuntimeWrappedException)) ? (((RuntimeWrappedException)f)).WrappedException : f);
					if (Elrevia.Vcl.Units.Classes.ApplicationHandleException != null) {
						Elrevia.Vcl.Units.Classes.ApplicationHandleException.Invoke(this);
					}
					Elrevia.Delphi.Units.System.LastException = null;
				}
			}
			return;
		}
		
		/// <summary>
		/// Returns true only after invoking the ApplicationHandleException hook with this module as
		/// sender. A false result makes DoCreate rethrow. Subclasses can override this to change
		/// that choice.
		/// </summary>
		protected internal virtual bool HandleCreateException() {
			bool result;
			if (Elrevia.Vcl.Units.Classes.ApplicationHandleException != null) {
				Elrevia.Vcl.Units.Classes.ApplicationHandleException.Invoke(this);
				result = true;
			} else {
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// CreateNew constructor. It first registers the module with its owner through
		/// TComponentHelper.Create, then calls the AddDataModule hook only when Dummy is zero or
		/// more. For example, Dummy = -1 creates the module without notifying the hook.
		/// </summary>
		[TIdentifier("CreateNew")]
		public TDataModule(Component AOwner, [Optional, DefaultParameterValue(0)] int Dummy, [In][Optional, DefaultParameterValue((ReservedFlagD)0)] ReservedFlagD c) : base() {
			TComponentHelper.Create(this, AOwner);
			if (Elrevia.Vcl.Units.Classes.AddDataModule != null && Dummy >= 0) {
				DataModuleEvent addHandler = Elrevia.Vcl.Units.Classes.AddDataModule;
				addHandler.Invoke(this);
			}
		}
		
		/// <summary>
		/// Takes GlobalNameSpace's writer lock with a timeout of int.MaxValue milliseconds. It runs
		/// DoDestroy first, then the RemoveDataModule hook, then base disposal. The finally block
		/// restores the lock even on failure, but then Disposed_ stays false and a later call runs
		/// the whole sequence again.
		/// </summary>
		public virtual void Dispose() {
			if (!Disposed_) {
				LockCookie lockCookie = Elrevia.Vcl.Units.Classes.GlobalNameSpace.UpgradeToWriterLock(int.MaxValue);
				try {
					DoDestroy();
					if (Elrevia.Vcl.Units.Classes.RemoveDataModule != null) {
						Elrevia.Vcl.Units.Classes.RemoveDataModule.Invoke(this);
					}
					base.Dispose();
				} finally {
					Elrevia.Vcl.Units.Classes.GlobalNameSpace.DowngradeFromWriterLock(ref lockCookie);
				}
				Disposed_ = true;
			}
			return;
		}
		
		/// <summary>
		/// Lets the helper enumerate children first. When Root is this module, it also passes each
		/// owned component whose helper view reports no parent to Proc.
		/// </summary>
		public virtual void GetChildren(TGetChildProc Proc, Component Root) {
			TComponentHelper.GetChildren(this, Proc, Root);
			if (object.Equals(Root, this)) {
				// The count is read once, so the loop covers the components owned at the start.
				int count = TComponentHelper.get_ComponentCount(this);
				for (int index = 0; index < count; index++) {
					Component child = TComponentHelper.get_Components(this, index);
					// Each child is converted to its TComponentHelper view so HasParent can be
					// asked through IComponentBase.
					object helper = Elrevia.Delphi.Units.System.dyv(child, typeof(TComponentHelper));
					if (!(helper as IComponentBase).HasParent()) {
						Proc.Invoke(child);
					}
				}
			}
		}
		
		/// <summary>
		/// Browsable(false) hides this property from property grids. It reads and writes
		/// designOffsetValue directly, with no streaming or validation.
		/// </summary>
		[Browsable(false)]
		public TPoint DesignOffset {
			get {
				TPoint offset = designOffsetValue;
				return offset;
			}
			set {
				designOffsetValue = value;
				return;
			}
		}
		
		[Browsable(false)]
		public TPoint DesignSize {
			get {
				TPoint size = designSizeValue;
				return size;
			}
			set {
				designSizeValue = value;
				return;
			}
		}
		
		/// <summary>
		/// The Synchronized accessors lock on this instance, so reads and writes of createHandler
		/// from different threads do not interleave.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnCreate() {
			TNotifyEvent handler = createHandler;
			return handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCreate(TNotifyEvent Value) {
			createHandler = Value;
			return;
		}
		
		/// <summary>
		/// The add accessor replaces the stored handler instead of combining with it. The remove
		/// accessor clears it only when the same delegate object is passed. For example, after add
		/// A and then add B, the handler is B and removing A leaves B in place.
		/// </summary>
		public event TNotifyEvent OnCreate {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				set_OnCreate(value);
				return;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				TNotifyEvent handler = get_OnCreate();
				// This is a reference comparison, so an equal delegate that is a different
				// instance does not clear the handler.
				if ((object)handler == (object)value) {
					set_OnCreate(null);
				}
				return;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDestroy() {
			TNotifyEvent handler = destroyHandler;
			return handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDestroy(TNotifyEvent Value) {
			destroyHandler = Value;
			return;
		}
		
		/// <summary>
		/// Same single-handler rules as OnCreate, applied to destroyHandler.
		/// </summary>
		public event TNotifyEvent OnDestroy {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				set_OnDestroy(value);
				return;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				TNotifyEvent handler = get_OnDestroy();
				if ((object)handler == (object)value) {
					set_OnDestroy(null);
				}
				return;
			}
		}
		
		[return: TComponentName]
		protected internal string GetName() {
			string result = TComponentHelper.GetName(this);
			return result;
		}
		
		[SpecialName]
		[return: TComponentName]
		public string get_Name() {
			string result = GetName();
			return result;
		}
		
		/// <summary>
		/// set_Name and IComponentBase.SetName both route here, so an override of SetName applies
		/// to every rename path.
		/// </summary>
		protected internal virtual void SetName([In][TComponentName] string NewName) {
			TComponentHelper.SetName(this, NewName);
			return;
		}
		
		/// <summary>
		/// The explicit interface members in this class forward to the virtual protected methods,
		/// so subclass overrides also apply to calls made through IComponentBase or
		/// IDesignPersistent.
		/// </summary>
		void IComponentBase.SetName(string NewName) {
			this.SetName(NewName);
			return;
		}
		
		[SpecialName]
		public void set_Name([In][TComponentName] string NewName) {
			SetName(NewName);
			return;
		}
		
		public bool stored_Name() {
			return TComponentHelper.stored_Name(this);
		}
		
		[return: Variant]
		protected internal object GetTag() {
			return TComponentHelper.GetTag(this);
		}
		
		/// <summary>
		/// The Tag value is held by TComponentHelper, not in a field of this class. It is typed as
		/// object and marked Variant.
		/// </summary>
		[Variant]
		[Browsable(true)]
		public object Tag {
			[return: Variant]
			get {
				return GetTag();
			}
			[param: Variant]
			set {
				SetTag(value);
				return;
			}
		}
		
		protected internal void SetTag([Variant] object Value) {
			TComponentHelper.SetTag(this, Value);
			return;
		}
		
		protected internal void ChangeName([In][TComponentName] string NewName) {
			TComponentHelper.ChangeName(this, NewName);
			return;
		}
		
		protected internal virtual Component GetChildOwner() {
			Component result = TComponentHelper.GetChildOwner(this);
			return result;
		}
		
		Component IComponentBase.GetChildOwner() {
			Component result = this.GetChildOwner();
			return result;
		}
		
		protected internal virtual Component GetChildParent() {
			Component result = TComponentHelper.GetChildParent(this);
			return result;
		}
		
		Component IComponentBase.GetChildParent() {
			Component result = this.GetChildParent();
			return result;
		}
		
		protected internal virtual MarshalByRefObject GetOwner() {
			MarshalByRefObject result = TComponentHelper.GetOwner(this);
			return result;
		}
		
		MarshalByRefObject IDesignPersistent.GetOwner() {
			MarshalByRefObject result = this.GetOwner();
			return result;
		}
		
		protected internal TComponentSite GetSiteObject() {
			return TComponentHelper.GetSiteObject(this);
		}
		
		/// <summary>
		/// Its parameters have the EventHandler shape, so it can be attached to a Disposed event.
		/// The work is done in TComponentHelper.
		/// </summary>
		protected internal void HandleDisposed(object Sender, EventArgs Args) {
			TComponentHelper.HandleDisposed(this, Sender, Args);
			return;
		}
		
		protected internal virtual void Loaded() {
			TComponentHelper.Loaded(this);
			return;
		}
		
		void IComponentBase.Loaded() {
			this.Loaded();
			return;
		}
		
		protected internal virtual void Notification(Component AComponent, TOperation Operation) {
			TComponentHelper.Notification(this, AComponent, Operation);
			return;
		}
		
		void IComponentBase.Notification(Component AComponent, TOperation Operation) {
			this.Notification(AComponent, Operation);
			return;
		}
		
		protected internal virtual void PaletteCreated() {
			TComponentHelper.PaletteCreated(this);
			return;
		}
		
		void IComponentBase.PaletteCreated() {
			this.PaletteCreated();
			return;
		}
		
		protected internal virtual void ReadState(TReader Reader) {
			TComponentHelper.ReadState(this, Reader);
			return;
		}
		
		void IComponentBase.ReadState(TReader Reader) {
			this.ReadState(Reader);
			return;
		}
		
		protected internal void SetAncestor(bool Value) {
			TComponentHelper.SetAncestor(this, Value);
			return;
		}
		
		/// <summary>
		/// SetChildren defaults to true when the caller omits it.
		/// </summary>
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) {
			TComponentHelper.SetDesigning(this, Value, SetChildren);
			return;
		}
		
		protected internal void SetInline(bool Value) {
			TComponentHelper.SetInline(this, Value);
			return;
		}
		
		protected internal void SetDesignInstance(bool Value) {
			TComponentHelper.SetDesignInstance(this, Value);
			return;
		}
		
		protected internal virtual void SetChildOrder(Component Child, int Order) {
			TComponentHelper.SetChildOrder(this, Child, Order);
			return;
		}
		
		void IComponentBase.SetChildOrder(Component Child, int Order) {
			this.SetChildOrder(Child, Order);
			return;
		}
		
		protected internal virtual void Updating() {
			TComponentHelper.Updating(this);
			return;
		}
		
		void IComponentBase.Updating() {
			this.Updating();
			return;
		}
		
		protected internal virtual void Updated() {
			TComponentHelper.Updated(this);
			return;
		}
		
		void IComponentBase.Updated() {
			this.Updated();
			return;
		}
		
		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName) {
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
			return;
		}
		
		void IComponentBase.ValidateRename(Component AComponent, string CurName, string NewName) {
			this.ValidateRename(AComponent, CurName, NewName);
			return;
		}
		
		protected internal virtual void ValidateContainer(Component AComponent) {
			TComponentHelper.ValidateContainer(this, AComponent);
			return;
		}
		
		void IComponentBase.ValidateContainer(Component AComponent) {
			this.ValidateContainer(AComponent);
			return;
		}
		
		protected internal virtual void ValidateInsert(Component AComponent) {
			TComponentHelper.ValidateInsert(this, AComponent);
			return;
		}
		
		void IComponentBase.ValidateInsert(Component AComponent) {
			this.ValidateInsert(AComponent);
			return;
		}
		
		protected internal virtual void WriteState(TWriter Writer) {
			TComponentHelper.WriteState(this, Writer);
			return;
		}
		
		void IComponentBase.WriteState(TWriter Writer) {
			this.WriteState(Writer);
			return;
		}
		
		/// <summary>
		/// The public component operations from here on are thin forwards to TComponentHelper,
		/// which holds the owned-component list and the notification lists.
		/// </summary>
		public void DestroyComponents() {
			TComponentHelper.DestroyComponents(this);
			return;
		}
		
		public void Destroying() {
			TComponentHelper.Destroying(this);
			return;
		}
		
		public virtual bool ExecuteAction(TBasicAction Action) {
			bool result = TComponentHelper.ExecuteAction(this, Action);
			return result;
		}
		
		public Component FindComponent([In] string AName) {
			Component result = TComponentHelper.FindComponent(this, AName);
			return result;
		}
		
		public void FreeNotification(Component AComponent) {
			TComponentHelper.FreeNotification(this, AComponent);
			return;
		}
		
		public void RemoveFreeNotification(Component AComponent) {
			TComponentHelper.RemoveFreeNotification(this, AComponent);
			return;
		}
		
		public TComponentEnumerator GetEnumerator() {
			return TComponentHelper.GetEnumerator(this);
		}
		
		public virtual Component GetParentComponent() {
			Component result = TComponentHelper.GetParentComponent(this);
			return result;
		}
		
		public virtual string GetNamePath() {
			string result = TComponentHelper.GetNamePath(this);
			return result;
		}
		
		public virtual bool HasParent() {
			bool result = TComponentHelper.HasParent(this);
			return result;
		}
		
		public void InsertComponent(Component AComponent) {
			TComponentHelper.InsertComponent(this, AComponent);
			return;
		}
		
		public void RemoveComponent(Component AComponent) {
			TComponentHelper.RemoveComponent(this, AComponent);
			return;
		}
		
		public virtual void SetParentComponent(Component Value) {
			TComponentHelper.SetParentComponent(this, Value);
			return;
		}
		
		public void SetSubComponent(bool IsSubComponent) {
			TComponentHelper.SetSubComponent(this, IsSubComponent);
			return;
		}
		
		public virtual bool UpdateAction(TBasicAction Action) {
			bool result = TComponentHelper.UpdateAction(this, Action);
			return result;
		}
		
		public bool IsImplementorOf([In][IInterface] object I) {
			bool result = TComponentHelper.IsImplementorOf(this, I);
			return result;
		}
		
		public bool ReferenceInterface([In][IInterface] object I, TOperation Operation) {
			bool result = TComponentHelper.ReferenceInterface(this, I, Operation);
			return result;
		}
		
		/// <summary>
		/// These static forms act on any Component passed in, not on this module.
		/// </summary>
		public static void ChangeComponentName(Component Instance, [In] string NewName) {
			TComponentHelper.ChangeComponentName(Instance, NewName);
			return;
		}
		
		public static void SetComponentParent(Component Instance, Component Parent) {
			TComponentHelper.SetComponentParent(Instance, Parent);
			return;
		}
		
		/// <summary>
		/// AssignTo, Assign and GetRootDesigner go through TPersistentHelper rather than
		/// TComponentHelper.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest) {
			TPersistentHelper.AssignTo(this, Dest);
			return;
		}
		
		void IDesignPersistent.AssignTo(MarshalByRefObject Dest) {
			this.AssignTo(Dest);
			return;
		}
		
		public virtual void Assign(MarshalByRefObject Source) {
			TPersistentHelper.Assign(this, Source);
			return;
		}
		
		public virtual IDesignerNotify GetRootDesigner() {
			IDesignerNotify result = TPersistentHelper.GetRootDesigner(this);
			return result;
		}
		
		/// <summary>
		/// Free goes through TObjectHelper and is separate from the Dispose path above.
		/// </summary>
		public void Free() {
			TObjectHelper.Free(this);
			return;
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}
		
		/// <summary>
		/// These class-level methods take the class reference as an explicit Self argument instead
		/// of using an instance.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(TDataModule.DataModuleClass Self) {
			string result = TObjectHelper.ClassName(Self);
			return result;
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TDataModule.DataModuleClass Self, [In] string Name) {
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		
		[return: TAliasType(typeof(ClassReference))]
		[TMethod(4u)]
		public static ClassReference ClassParent(TDataModule.DataModuleClass Self) {
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(TDataModule.DataModuleClass Self) {
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TDataModule.DataModuleClass Self, ClassReference AClass) {
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TDataModule.DataModuleClass Self, [In] string AName) {
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		
		[TMethod(4u)]
		public static string MethodName(TDataModule.DataModuleClass Self, MemberInfo ACode) {
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		
		public object FieldAddress([In] string AName) {
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
			return;
		}
		
		/// <summary>
		/// Forces the static constructor of Elrevia.Vcl.Units.Classes, so its static fields used
		/// here, such as GlobalNameSpace and the module hooks, are initialized before any
		/// TDataModule code runs.
		/// </summary>
		static TDataModule() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
		
		/// <summary>
		/// A size coordinate is always stored when there is no ancestor. With an ancestor it is
		/// stored only when it differs: an ancestor X of 300 and a module X of 300 gives false,
		/// while a module X of 320 gives true.
		/// </summary>
		private static bool IsDesignSizeXStored([In] TDataModule module, [In] ref AncestorHolder frame) {
			bool result = true;
			if ((object)frame.Ancestor != null) {
				result = module.designSizeValue.X != frame.Ancestor.designSizeValue.X;
			}
			return result;
		}
		
		/// <summary>
		/// An offset coordinate without an ancestor is stored only when it is nonzero, so X = 0
		/// gives false and X = 12 gives true. With an ancestor, it is stored when it differs from
		/// the ancestor's value.
		/// </summary>
		private static bool IsDesignOffsetXStored([In] TDataModule module, [In] ref AncestorHolder frame) {
			bool result;
			if ((object)frame.Ancestor != null) {
				result = module.designOffsetValue.X != frame.Ancestor.designOffsetValue.X;
			} else {
				result = (module.designOffsetValue.X != 0);
			}
			return result;
		}
		
		/// <summary>
		/// Same rule as IsDesignOffsetXStored, applied to the Y coordinate.
		/// </summary>
		private static bool IsDesignOffsetYStored([In] TDataModule module, [In] ref AncestorHolder frame) {
			bool result;
			if ((object)frame.Ancestor != null) {
				result = module.designOffsetValue.Y != frame.Ancestor.designOffsetValue.Y;
			} else {
				result = (module.designOffsetValue.Y != 0);
			}
			return result;
		}
		
		/// <summary>
		/// Same rule as IsDesignSizeXStored, applied to the Y coordinate: always stored without an
		/// ancestor, otherwise only when different.
		/// </summary>
		private static bool IsDesignSizeYStored([In] TDataModule module, [In] ref AncestorHolder frame) {
			bool result = true;
			if ((object)frame.Ancestor != null) {
				result = module.designSizeValue.Y != frame.Ancestor.designSizeValue.Y;
			}
			return result;
		}
	}
	
	/// <summary>
	/// Exception type that uses the same class-reference and TObjectHelper forwarding pattern as
	/// TDataModule, with the three standard Exception constructors.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public class EResNotFound : Exception {
		
		/// <summary>
		/// Class reference for EResNotFound. Its CreateInstance overloads map one-to-one onto the
		/// three constructors.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ResNotFoundClass : ClassReference {
			
			public ResNotFoundClass() : base() {
				FInstanceTypeHandle = typeof(EResNotFound).TypeHandle;
				return;
			}
			
			static ResNotFoundClass() {
				// As in DataModuleClass, Instance is set before the outer type's static
				// constructor is forced.
				EResNotFound.ResNotFoundClass.Instance = new EResNotFound.ResNotFoundClass();
				RuntimeHelpers.RunClassConstructor(typeof(EResNotFound).TypeHandle);
				return;
			}
			
			public virtual object CreateInstance() {
				object result = new EResNotFound();
				return result;
			}
			
			public virtual object CreateInstance(string message) {
				object result = new EResNotFound(message);
				return result;
			}
			
			public virtual object CreateInstance(string message, Exception innerException) {
				object result = new EResNotFound(message, innerException);
				return result;
			}
			
			public static EResNotFound.ResNotFoundClass Instance;
		}
		
		/// <summary>
		/// These factories build the exception through ExceptionHelper from the class reference and
		/// return it. Nothing here throws it, so the caller must.
		/// </summary>
		[TMethod(4u)]
		public static Exception CreateFmt(EResNotFound.ResNotFoundClass Self, [In] string Msg, [In] params object[] Args) {
			Exception result = ExceptionHelper.CreateFmt(Self, Msg, Args);
			return result;
		}
		
		[TMethod(4u)]
		public static Exception CreateHelp(EResNotFound.ResNotFoundClass Self, [In] string Msg, int AHelpContext) {
			Exception result = ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
			return result;
		}
		
		[TMethod(4u)]
		public static Exception CreateFmtHelp(EResNotFound.ResNotFoundClass Self, [In] string Msg, [In] object[] Args, int AHelpContext) {
			Exception result = ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
			return result;
		}
		
		/// <summary>
		/// Reads the HResult value through ExceptionHelper.
		/// </summary>
		public int HResult() {
			return ExceptionHelper.HResult(this);
		}
		
		public void Free() {
			TObjectHelper.Free(this);
			return;
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}
		
		[TMethod(4u)]
		public static string ClassName(EResNotFound.ResNotFoundClass Self) {
			string result = TObjectHelper.ClassName(Self);
			return result;
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(EResNotFound.ResNotFoundClass Self, [In] string Name) {
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		
		[return: TAliasType(typeof(ClassReference))]
		[TMethod(4u)]
		public static ClassReference ClassParent(EResNotFound.ResNotFoundClass Self) {
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(EResNotFound.ResNotFoundClass Self) {
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(EResNotFound.ResNotFoundClass Self, ClassReference AClass) {
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(EResNotFound.ResNotFoundClass Self, [In] string AName) {
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		
		[TMethod(4u)]
		public static string MethodName(EResNotFound.ResNotFoundClass Self, MemberInfo ACode) {
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		
		public object FieldAddress([In] string AName) {
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
			return;
		}
		
		/// <summary>
		/// Forces Elrevia.Vcl.Units.Classes initialization, the same way TDataModule's static
		/// constructor does.
		/// </summary>
		static EResNotFound() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
		
		public EResNotFound() : base() {
			return;
		}
		
		public EResNotFound(string message) : base(message) {
			return;
		}
		
		public EResNotFound(string message, Exception innerException) : base(message, innerException) {
			return;
		}
	}
}
