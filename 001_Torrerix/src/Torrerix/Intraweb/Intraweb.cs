using System;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Torrerix.Intraweb
{
	[DesignerAttribute("Torrerix.Intraweb.Design.IWComponentDesigner, Torrerix.Intraweb.Design", typeof(System.ComponentModel.Design.IDesigner))]
	[ToolboxItemAttribute(false)]
	[TUnitName("Torrerix.Intraweb.NetComponent")]
	public partial class TPlatformComponent : System.ComponentModel.Component, IDisposable
	{
		static TPlatformComponent()
		{
			//roda o construtor da classe do Delphi/C++
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.NetComponent).TypeHandle);
		}

		//Definition of class methods
		#region Class methods

		// We need to call RunClassConstructor for all classes to guarantee their initializers are run.
		internal void InitializeNamedIWComponents()
		{
			int i;
			Type ComponentType;
			Assembly a = Assembly.GetExecutingAssembly();
			Type[] types = a.GetTypes();
			for (i = 0; i <= ((types == null) ? 0 : types.Length) - 1; i++) {
				ComponentType = types[i];
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(ComponentType.TypeHandle);
			}
		}
		#endregion

		#region TComponent methods

		// Inicializa o componente em tempo de execução
		protected internal virtual void InitControl()
		{

		}

		// Inicialização em tempo de design.
		protected internal virtual void InitDesignTime()
		{
			FInitialized = true;
		}

		// Se estiver em design-time retorna verdadeiro
		protected internal bool getDesignMode()
		{
			return Units.NetComponent.GDesignMode || base.DesignMode;
		}

		protected internal virtual void SetName([In] string Value)
		{
			FName = Value;
		}

		// Notifica o componente
		protected internal void DoNotify(TPlatformComponent AComponent, TOperation AOperation)
		{
			AComponent.Notification(this, AOperation);
		}

		// Notifica o componente que um outro componente associado será removido
		protected internal virtual void Notification(TPlatformComponent AComponent, TOperation AOperation)
		{
		}

		// Retorna se o componente está no estado de carregamento atualmente
		protected internal bool GetIsLoading()
		{
			bool Result;
			object service;
			System.ComponentModel.Design.IDesignerHost h;
			if (IsDesignMode && (Site != null)) {
				service = Site.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
				h = service as System.ComponentModel.Design.IDesignerHost;
				if (h != null) {
					Result = h.Loading || FRootLoading;
				} else {
					Result = false;
				}
			} else {
				Result = Units.NetComponent.GIsLoading > 0;
			}
			return Result;
		}

		// Inicia o estado de carregamento
		protected internal void StartLoading()
		{
			FRootLoading = true;
		}

		// Retorna se o componente está no estado de carregamento atualmente
		protected internal bool IsLoading
		{
			get
			{
				bool Result;
				Result = GetIsLoading();
				return Result;
			}
		}

		// Retorna se o componente está no meio do construtor
		protected internal bool IsCreating
		{
			get
			{
				bool Result;
				Result = FInCreate;
				return Result;
			}
		}

		// Retorna se o Objeto raiz está carregando
		protected internal bool RootLoading
		{
			get
			{
				bool Result;
				Result = FRootLoading;
				return Result;
			}
		}

		// Destrutor protegido de TPlatformComponent
		protected override void Dispose( bool ADispose )
		{
			base.Dispose(ADispose);
		}

		#endregion

		//Definition of Child classes
		#region Class : TPlatformComponent.TPlatformComponentClass
		// Classe Class de TPlatformComponent
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class TPlatformComponentClass : ClassReference
		{
			// TypeInfo utilizado para construir a instância do Class
			public static TPlatformComponentClass Instance;

			// Constructor for class TPlatformComponentClass
			public TPlatformComponentClass()
			{
				FInstanceTypeHandle = typeof(TPlatformComponent).TypeHandle;
			}

			static TPlatformComponentClass()
			{
				Instance = new TPlatformComponentClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPlatformComponent).TypeHandle);
			}

			// Virtual method that creates a new instance of TPlatformComponent
			public virtual object CreateInstance( )
			{
				return new TPlatformComponent();
			}

			// Virtual method that creates a new instance of TPlatformComponent
			public virtual object CreateInstance(TPlatformComponent AOwner)
			{
				return new TPlatformComponent(AOwner);
			}
		}
		#endregion

		//Constructors and Destructors
		#region Constructors
		public TPlatformComponent()
		{
			FRootLoading = false;
			FInCreate = true;
			try {
				if (!Units.Utils.UnitsInitialized) {
					InitializeNamedIWComponents();
					Units.Utils.UnitsInitialized = true;
				}

				Name = GetType().Name + Convert.ToString(Units.NetComponent.ComponentNameCounter);
				Units.NetComponent.ComponentNameCounter++;
				InitControl();
			} finally {
				FInCreate = false;

			}
		}

		public TPlatformComponent(TPlatformComponent AOwner)
	: this()
		{

		}
		#endregion

		#region Destructors
		public new virtual void Dispose()
		{
			if (!Disposed_) {
				if (fOnDestroy != null)
					fOnDestroy(this);

				base.Dispose();
				Disposed_ = true;
			}
		}
		#endregion

		//Properties
		#region Properties

		public override System.ComponentModel.ISite Site { 
			set { 
				base.Site = value;
				if (!FInitialized) {
					InitDesignTime();
				}
				if (Site != null) {
					Units.NetComponent.GDesignMode = Site.DesignMode;
				}
			}
		}

		// Verifica se está em tempo de design
		[Browsable(false)]
		public bool IsDesignMode
		{
			get { 
				bool Result;
				Result = getDesignMode();
				return Result;
			}
		}

		// Nome do componente
		[Browsable(false)]
		public string Name
		{
			get { 
				string Result;
				Result = FName;
				return Result;
			}
			[param: In]
			set { 
				SetName(value);
			}
		}

		// Controle para a propriedade Tag
		public bool ShouldSerializeTag()
		{
			bool Result;
			Result = Tag != null;
			return Result;
		}

		//propriedade para qualquer necessidade específica
		[Browsable(true)]
		[TypeConverter(typeof(System.ComponentModel.StringConverter))]
		[CategoryAttribute("Data")]
		public object Tag
		{
			get { 
				object Result;
				Result = FTag;
				return Result;
			}
			set { 
				FTag = value;
			}
		}
		#endregion

		#region Events

		// Class Event OnCreate
		// Definition of the OnCreate event
		public event Elrevia.Vcl.TNotifyEvent OnCreate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				set_OnCreate(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				if ((object)get_OnCreate() == (object)value)
					set_OnCreate(null);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TNotifyEvent get_OnCreate() { return fOnCreate; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCreate(Elrevia.Vcl.TNotifyEvent Value) { fOnCreate = Value; }

		// Class Event OnDestroy
		// Definition of the OnDestroy event
		public event Elrevia.Vcl.TNotifyEvent OnDestroy
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				set_OnDestroy(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				if ((object)get_OnDestroy() == (object)value)
					set_OnDestroy(null);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TNotifyEvent get_OnDestroy() { return fOnDestroy; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDestroy(Elrevia.Vcl.TNotifyEvent Value) { fOnDestroy = Value; }
		#endregion

		#region Fields
		// Controle do nome
		internal string FName;

		// Estado de criação do componente
		internal bool FInCreate;

		// Tag para qualquer necessidade específica.
		internal object FTag;

		// Estado de carregamento da árvore
		internal bool FRootLoading;

		// Evento destrutor do componente
		internal Elrevia.Vcl.TNotifyEvent fOnDestroy;

		// Evento criador do componente
		internal Elrevia.Vcl.TNotifyEvent fOnCreate;

		// Verificar se já foram feitas as inicializações em design-time
		protected internal bool FInitialized;

		// Armazena se o objeto já passou pelo seu destrutor
		protected internal bool Disposed_;
		#endregion
	}
}

namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.BaseRenderContext")]
	public partial class ContainerContext : IDisposable
	{

		#region TBaseRenderContext methods

		// Cria o Markup Language associado ao componente
		internal MarkupLanguageTag CreateHTMLTag(string AControl)
		{
			return get_ComponentContext(AControl).MarkupLanguageTag;
		}

		// Retorna o número de items guardados na lista de componentes ativos
		internal int getComponentsCount()
		{
			return FActiveComponents.Count;
		}

		// Retorna o componente da lista pelo índice
		internal TPlatformComponent getComponentsList(int AIndex)
		{
			return FActiveComponents.get_Objects(AIndex) as TPlatformComponent;
		}
		#endregion

		#region TBaseRenderContext methods

		// Retorna o contexto de componente para o componente especificado
		internal BaseComponentContext getComponentContext(string AName)
		{
			BaseComponentContext Result = null;
			ContainerContext Container;
			TPlatformComponent component;
			string s1;
			bool found;
			if (IsValidComponent(AName)) {
				if (Elrevia.Delphi.Units.System.Pos(String.Intern("."), AName) < 1) {
					found = true;
				} else {
					found = getListObject(FComponentContexts, FComponentContexts.IndexOf(AName)) != null;
				}
				if (found) {
					Result = FComponentContexts.get_Objects(FComponentContexts.IndexOf(AName)) as BaseComponentContext;
				}
				else {
					s1 = Elrevia.Delphi.Units.System.eat(AName, 1, Elrevia.Delphi.Units.System.Pos(String.Intern("."), AName) - 1);
					component = FValidComponents.get_Objects(FValidComponents.IndexOf(s1)) as TPlatformComponent;
					if (Units.BaseInterfaces.SupportsInterface(component, typeof(IIWBaseContainer).TypeHandle)) {
						Container = Units.BaseInterfaces.BaseContainerInterface(component).ContainerContext;
						Result = Container.getComponentContext(Elrevia.Delphi.Units.System.eat(AName, ((s1 == null) ? 0 : s1.Length) + 2, (AName == null) ? 0 : AName.Length));
					}
				}
			}
			return Result;
		}
		#endregion

		//Definition of Child classes
		#region Class : ContainerContext.ContainerContextClass
		// Classe Class de ContainerContext
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ContainerContextClass : ClassReference
		{
			// TypeInfo utilizado para construir a instância do Class
			public static ContainerContextClass Instance;

			// Constructor for class ContainerContextClass
			public ContainerContextClass()
			{
				FInstanceTypeHandle = typeof(ContainerContext).TypeHandle;
			}

			static ContainerContextClass()
			{
				Instance = new ContainerContextClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ContainerContext).TypeHandle);
			}

			// Virtual method that creates a new instance of ContainerContext
			public virtual object CreateInstance(IWApplication AWebApplication)
			{
				return new ContainerContext(AWebApplication);
			}
		}
		#endregion
		//Constructors and Destructors

		#region Constructors
		public ContainerContext(IWApplication AWebApplication)
		{
			FUpdateTree = false;
			FActiveComponents = new TDotNetStringList();
			FValidComponents = new TDotNetStringList();
			fNamedIndexComponents = new TDotNetStringList();
			FComponentContexts = new TDotNetStringList();
			fNamedIndexWindowComponents = new TDotNetStringList();
			fControlEncode = ControlEncode.ceNone;
			FWebApplication = AWebApplication;
		}
		#endregion

		#region Destructors
		public virtual void Dispose()
		{
			object o;
			int i;
			if (!Disposed_) {
				if (FActiveComponents != null) {
					FActiveComponents.Clear();
					o = FActiveComponents;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref o);
					FActiveComponents = o as TDotNetStringList;
				}
				if (FValidComponents != null) {
					o = FValidComponents;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref o);
					FValidComponents = o as TDotNetStringList;
				}
				if (fNamedIndexComponents != null) {
					for (i = 0; i <= fNamedIndexComponents.Count - 1; i++) {
						Elrevia.Delphi.TObjectHelper.Free(fNamedIndexComponents.get_Objects(i));
					}
					o = fNamedIndexComponents;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref o);
					fNamedIndexComponents = o as TDotNetStringList;
				}
				if (FComponentContexts != null) {
					o = FComponentContexts;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref o);
					FComponentContexts = o as TDotNetStringList;
				}
				if (fNamedIndexWindowComponents != null) {
					for (i = 0; i <= fNamedIndexWindowComponents.Count - 1; i++) {
						Elrevia.Delphi.TObjectHelper.Free(fNamedIndexWindowComponents.get_Objects(i));
					}
					o = fNamedIndexWindowComponents;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref o);
					fNamedIndexWindowComponents = o as TDotNetStringList;
				}
				Disposed_ = true;
			}
		}

		// Verifica se o nome é de um componente válido
		public bool IsValidComponent(string AName)
		{
			string s;
			TPlatformComponent component;
			if (FValidComponents.IndexOf(AName) == (-1)) {
				if (Elrevia.Delphi.Units.System.Pos(String.Intern("."), AName) > 0) {
					s = Elrevia.Delphi.Units.System.eat(AName, 1, Elrevia.Delphi.Units.System.Pos(String.Intern("."), AName) - 1);
					if (IsValidComponent(s)) {
						component = get_Components(s);
						if (Units.BaseInterfaces.SupportsInterface(component, typeof(IIWBaseContainer).TypeHandle)) {
							return Units.BaseInterfaces.BaseContainerInterface(component).ContainerContext.IsValidComponent(Elrevia.Delphi.Units.System.eat(AName, ((s == null) ? 0 : s.Length) + 2, (AName == null) ? 0 : AName.Length));
						}
					}
				}
				return false;
			}
			else {
				return true;
			}
		}
		#endregion

		//Properties
		#region Properties

		// Verifica se um componente será validado ou não
		[Browsable(false)]
		public bool UpdateTree
		{
			get { 
				bool Result;
				Result = FUpdateTree;
				return Result;
			}
			set { 
				FUpdateTree = value;
			}
		}

		//Propriedade que retorna um CommandTag baseado no nome de um componente específico
		[IndexerName("MarkupLanguageTag")]
		[Browsable(false)]
		public MarkupLanguageTag this[string AControl]
		{
			get { 
				MarkupLanguageTag Result;
				Result = CreateHTMLTag(AControl);
				return Result;
			}
		}

		// Propriedade do contexto de componentes que retorna um contexto associado a um componente específico
		[SpecialName]
		public BaseComponentContext get_ComponentContext(string AName)
		{
			BaseComponentContext Result;
			Result = getComponentContext(AName);
			return Result;
		}

		// Retorna um componente pelo nome
		[SpecialName]
		public TPlatformComponent get_Components(string AControl)
		{
			TPlatformComponent Result;
			Result = GetValidComponent(AControl);
			return Result;
		}

		// Retorna o número de items guardados na lista de componentes ativos
		[Browsable(false)]
		public int ComponentsCount
		{
			get { 
				int Result;
				Result = getComponentsCount();
				return Result;
			}
		}

		// Retorna o componente da lista pelo índice
		[SpecialName]
		public TPlatformComponent get_ComponentsList(int AIndex)
		{
			TPlatformComponent Result;
			Result = getComponentsList(AIndex);
			return Result;
		}

		// Formato do Charset das páginas HTML a ser gerado
		[Browsable(false)]
		public ControlEncode ControlEncode
		{
			get { 
				ControlEncode Result;
				Result = fControlEncode;
				return Result;
			}
		}

		// Retorna o administrador de posicionamento
		[Browsable(false)]
		public BaseLayoutComponent LayoutManager
		{
			get { 
				BaseLayoutComponent Result;
				Result = FLayoutManager;
				return Result;
			}
			set { 
				FLayoutManager = value;
			}
		}

		// Contexto do aplicativo
		[Browsable(false)]
		public IWApplication WebApplication
		{
			get { 
				IWApplication Result;
				Result = FWebApplication;
				return Result;
			}
		}
		#endregion
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		[TMethodAttribute(4u)]
		public static string ClassName(ContainerContextClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(ContainerContextClass Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethodAttribute(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ContainerContextClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		[TMethodAttribute(4u)]
		public static System.Type ClassInfo(ContainerContextClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[TMethodAttribute(4u)]
		public static bool InheritsFrom( ContainerContextClass Self, ClassReference AClass )
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(ContainerContextClass Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethodAttribute(4u)]
		public static string MethodName(ContainerContextClass Self, MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch( ref object Message )
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		static ContainerContext()
		{
			//roda o construtor da classe do Delphi/C++
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.BaseRenderContext).TypeHandle);
		}

		private static object getListObject(TDotNetStringList ABase, int AIndex)
		{
			object Result = null;
			if ((AIndex < ABase.Count) && (AIndex >= 0)) {
				Result = ABase.get_Objects(AIndex);
			}
			return Result;
		}

		private static object getListObjectNoCopy(TDotNetStringList ABase, int AIndex)
		{
			object Result = null;
			if ((AIndex < ABase.Count) && (AIndex >= 0)) {
				Result = ABase.get_Objects(AIndex);
			}
			return Result;
		}
		#region Fields

		// Lista dos componentes ativos
		internal TDotNetStringList FActiveComponents;

		// Armazena todos o componentes válidos dessa árvore
		internal TDotNetStringList FValidComponents;

		internal TDotNetStringList fNamedIndexComponents;

		// Armazena todos os contextos dos componentes registrados nesse contexto
		internal TDotNetStringList FComponentContexts;

		internal TDotNetStringList fNamedIndexWindowComponents;

		// Administrador de Layout-Manager
		internal BaseLayoutComponent FLayoutManager;

		// Formato do Charset das páginas HTML a ser gerado
		internal ControlEncode fControlEncode;

		// Valor que indica se deve ser atualizado a árvore de componentes válidos
		internal bool FUpdateTree;

		// Contexto do aplicativo
		internal IWApplication FWebApplication;

		// Armazena se o objeto já passou pelo seu destrutor
		protected internal bool Disposed_;
		#endregion
	}
}

namespace Torrerix.Intraweb
{
	//a subclass of class TStringList
	[EditorAttribute("Torrerix.Intraweb.Design.StringListEditor, Torrerix.Intraweb.Design", typeof(System.Drawing.Design.UITypeEditor))]
	[TUnitName("Torrerix.Intraweb.NetClasses")]
	public partial class TDotNetStringList : TStringList, System.Collections.IList, System.Collections.ICollection, IEnumerable
	{
		#region Overrided methods
		protected internal System.Collections.IEnumerator GetEnumerator()
		{
			return new az(this);
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		protected internal void CopyTo(Array AArray, int AIndex)
		{
			int i;
			if (AArray != null) {
				if (AIndex >= 0) {
					if (AArray.Rank == 1) {
						if ((AArray.Length > AIndex) && ((AArray.Length - AIndex) >= get_Count())) {
							for (i = 0; i <= get_Count() - 1; i++) {
								AArray.SetValue(get_Strings(i).Clone(), (AIndex + i));
							}
						} else if ((get_Count() != 0) || (AIndex != 0)) {
							throw new System.ArgumentException();
						}
					} else {
						throw new System.ArgumentException();
					}
				} else {
					throw new System.ArgumentOutOfRangeException();
				}
			} else {
				throw new System.ArgumentNullException();
			}
		}
		void System.Collections.ICollection.CopyTo(Array AArray, int AIndex)
		{
			this.CopyTo(AArray, AIndex);
		}
		protected internal object get_SyncRoot()
		{
			object Result;
			Result = this;
			return Result;
		}
		object System.Collections.ICollection.SyncRoot
		{
			get { return this.get_SyncRoot(); }
		}

		protected internal bool get_IsSynchronized()
		{
			bool Result;
			Result = false;
			return Result;
		}
		bool System.Collections.ICollection.IsSynchronized
		{
			get { return this.get_IsSynchronized(); }
		}

		protected internal int get_Count()
		{
			int Result;
			Result = base.Count;
			return Result;
		}
		int System.Collections.ICollection.Count
		{
			get { return this.get_Count(); }
		}

		protected internal int Add(object AObject)
		{
			int Result;
			Result = base.Add(AObject as string);
			return Result;
		}
		int System.Collections.IList.Add(object AObject)
		{
			return this.Add(AObject);
		}

		protected internal object get_Item(int AIndex)
		{
			return get_Strings(AIndex).Clone();
		}

		protected internal void set_Item(int AIndex, object AItem)
		{
			set_Strings(AIndex, AItem as string);
		}
		object System.Collections.IList.this[int AIndex]
		{
			get { return this.get_Item(AIndex); }
			set { this.set_Item(AIndex, value); }
		}

		protected internal bool Contains(object value)
		{
			return IndexOf(value) > (-1);
		}
		bool System.Collections.IList.Contains(object value)
		{
			return this.Contains(value);
		}

		protected internal int IndexOf(object AObject)
		{
			int Result;
			Result = base.IndexOf(AObject as string);
			return Result;
		}
		int System.Collections.IList.IndexOf(object AObject)
		{
			return this.IndexOf(AObject);
		}

		protected internal void Insert(int AIndex, object AObject)
		{
			base.Insert(AIndex, AObject as string);
		}
		void System.Collections.IList.Insert(int AIndex, object AObject)
		{
			this.Insert(AIndex, AObject);
		}

		protected internal void AddRange(params object[] aValues)
		{
			int i;
			for (i = 0; i <= ((aValues == null) ? 0 : aValues.Length) - 1; i++) {
				Add(aValues[i]);
			}
		}

		protected internal bool get_IsReadOnly()
		{
			return false;
		}
		bool System.Collections.IList.IsReadOnly
		{
			get { return this.get_IsReadOnly(); }
		}

		protected internal bool get_IsFixedSize()
		{
			return false;
		}
		bool System.Collections.IList.IsFixedSize
		{
			get { return this.get_IsFixedSize(); }
		}
		protected internal void Remove(object AObject)
		{
			Delete(IndexOf(AObject as string));
		}
		void System.Collections.IList.Remove(object AObject)
		{
			this.Remove(AObject);
		}

		protected internal void RemoveAt(int AIndex)
		{
			Delete(AIndex);
		}
		void System.Collections.IList.RemoveAt(int AIndex)
		{
			this.RemoveAt(AIndex);
		}

		public override void Clear()
		{
			base.Clear();
		}
		#endregion

		#region TDotNetStringList methods
		static TDotNetStringList()
		{
			//roda o construtor da classe do Delphi/C++
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.NetClasses).TypeHandle);
		}
		#endregion

		//Definition of Child classes
		#region Class : TDotNetStringList.TDotNetStringListClass
		// Classe Class de TDotNetStringList
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TDotNetStringListClass : TStringList.ia
		{
			// TypeInfo utilizado para construir a instância do Class
			public static TDotNetStringListClass Instance;

			// Constructor for class TDotNetStringListClass
			public TDotNetStringListClass()
			{
				FInstanceTypeHandle = typeof(TDotNetStringList).TypeHandle;
				FClassParent = TStringList.ia.crn;
			}

			static TDotNetStringListClass()
			{
				Instance = new TDotNetStringListClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDotNetStringList).TypeHandle);
			}

			// Virtual method that creates a new instance of TDotNetStringList
			public override object CreateInstance( )
			{
				return new TDotNetStringList();
			}
		}
		#endregion
		//Constructors and Destructors

		#region Constructors
		public TDotNetStringList()
		{

		}
		#endregion
	}
}
