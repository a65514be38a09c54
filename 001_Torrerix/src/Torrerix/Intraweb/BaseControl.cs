/*
 * A design-aware web control that passes parent lookup, canvas access and painting to a
 * BaseControlImplementation created in InitControl. In design mode, InitDesignTime picks a paint
 * handler from a registry keyed by class name, and Paint uses that handler or falls back to base
 * painting when there is none. At run time it gives an unnamed, owned control a unique name.
 * Dispose removes the control from its parent container and frees the implementation last. SetName
 * rejects unwanted names before they reach the base class.
 */
namespace Torrerix.Intraweb
{
	using Torrerix.Intraweb.DB;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Torrerix.Intraweb.Units;

	[Designer("Torrerix.Intraweb.Design.IWControlDesigner, Torrerix.Intraweb.Design")]
	[ToolboxItem(false), TUnitName("Torrerix.Intraweb.BaseControlUnit")]
	public partial class BaseControl : NETBaseControl, IIWBaseControl
	{
		/// <summary>
		/// Created in InitControl. ParentContainer, PaintTo and Canvas all go through it, so they
		/// depend on InitControl having run.
		/// </summary>
		internal BaseControlImplementation controlImplementation;

		/// <summary>
		/// Set only in design mode by InitDesignTime. It stays null at run time, where Paint uses
		/// base painting.
		/// </summary>
		internal PaintHandler paintHandler;

		internal ControlBindingsCollection dataBindings;

		protected override void Dispose([In] bool ADispose)
		{
			// The paint handler only exists in design mode, so it is only freed in that mode.
			bool flag = this.IsDesignMode;
			if (flag)
			{
				object obj1 = this.paintHandler;
				SysUtils.FreeAndNil(ref obj1);
				this.paintHandler = obj1 as PaintHandler;
			}
			// On an explicit dispose, the control removes itself from its parent container before
			// base.Dispose, so the container does not keep a reference to a disposed control.
			if (ADispose && (this.controlImplementation.ParentContainer() != null))
			{
				this.controlImplementation.ParentContainer().IWRemoveComponent(this);
			}
			base.Dispose(ADispose);
			// The implementation is freed after base.Dispose, so Canvas and ParentContainer still
			// work while the base class is disposing.
			if (ADispose)
			{
				object obj2 = this.controlImplementation;
				SysUtils.FreeAndNil(ref obj2);
				this.controlImplementation = obj2 as BaseControlImplementation;
			}
		}

		protected internal virtual PaintHandler InitPainthandler()
		{
			// The handler is looked up by this instance's runtime class name, so a subclass gets
			// its own registered handler when one exists.
			BaseControlMetaclass metaclass = Elrevia.Delphi.Units.System.ToClassReference(this) as BaseControlMetaclass;
			PaintHandler handler = CreatePaintHandler(metaclass, TObjectHelper.ClassName(metaclass), this);
			return handler;
		}

		protected internal IIWBaseContainer ParentContainer()
		{
			IIWBaseContainer container = this.controlImplementation.ParentContainer();
			return container;
		}

		IIWBaseContainer IIWBaseControl.ParentContainer()
		{
			return this.ParentContainer();
		}

		protected internal void PaintTo([In] TCanvas ACanvas)
		{
			this.controlImplementation.PaintTo(ACanvas);
		}

		void IIWBaseControl.PaintTo([In] TCanvas ACanvas)
		{
			this.PaintTo(ACanvas);
		}

		protected internal override TCanvas Canvas { get
		{
			TCanvas canvas = this.controlImplementation.GetCanvas();
			return canvas;
		} }

		protected internal virtual void DoClick()
		{
			if (this.get_OnClick() != null)
			{
				this.get_OnClick()(this, new EventArgs());
			}
		}

		protected internal override void TextChangedNotification()
		{
			this.Invalidate();
		}

		protected internal override void SetName([In] string AValue)
		{
			// Pos is 1-based and returns 0 when the substring is absent. Any occurrence in the
			// proposed name throws RSInvalidComponentName formatted with that name, and the
			// current name stays unchanged.
			int pos = Elrevia.Delphi.Units.System.Pos(string.Intern(StringDecryptor.DecryptString("\uF346", 227734247)), AValue);
			if (pos > 0)
			{
				object[] args = new object[] { AValue };
				throw new Exception(SysUtils.Format(ResourceStrings.RSInvalidComponentName, args));
			}
			base.SetName(AValue);
		}

		protected internal override void Paint()
		{
			if (this.paintHandler != null)
			{
				this.paintHandler.Paint();
				return;
			}
			base.Paint();
		}

		protected internal override void InitDesignTime()
		{
			base.InitDesignTime();
			if (this.IsDesignMode)
			{
				this.paintHandler = this.InitPainthandler();
			}
			if (this.IsDesignMode)
			{
				return;
			}
			// Only an unnamed control that has an owner gets an automatic name. A named or
			// ownerless control keeps its name.
			if (Elrevia.Delphi.Units.System.CompareStrings(this.Name, "") != 0 || TComponentHelper.get_Owner(this) == null)
			{
				return;
			}
			// Tries the class name followed by 1, 2, 3 and so on, and takes the first one the
			// owner does not already hold. For example, with class name BaseControl and
			// BaseControl1 taken, the control becomes BaseControl2.
			int index = 1;
			do
			{
				string className = TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ToClassReference(this) as BaseControlMetaclass);
				string s = string.Concat(className, Convert.ToString(index));
				if (TComponentHelper.FindComponent(TComponentHelper.get_Owner(this), s) == null)
				{
					this.Name = s;
					return;
				}
				index++;
			}
			while (index != int.MinValue);
		}

		protected internal override void InitControl()
		{
			base.InitControl();
			this.AutoSize = true;
			this.ShowHint = true;
			// The implementation and the data bindings are created after base initialization, and
			// both are bound to this control.
			this.controlImplementation = new BaseControlImplementation(this);
			this.dataBindings = new ControlBindingsCollection(this);
		}

		[TMethod(4u)]
		public static PaintHandler CreatePaintHandler(BaseControlMetaclass Self, [In] string AClassName, [In] NETBaseControl AControl)
		{
			PaintHandler handler = null;
			// Without a registry the result is null, even if a default handler exists. A
			// registered class name takes priority over the default. When neither applies, the
			// result is null and Paint falls back to base.Paint.
			if (BaseControlUnit.paintHandlerRegistry != null)
			{
				int index = BaseControlUnit.paintHandlerRegistry.IndexOf(AClassName);
				if (index > -1)
				{
					// Each registry entry stores the handler class as the object paired with the
					// class-name string.
					ClassReference handlerClass = Elrevia.Delphi.Units.System.ToClassReference(BaseControlUnit.paintHandlerRegistry.get_Objects(index));
					handler = (handlerClass as PaintHandler.PaintHandlerClass).CreateHandler(AControl) as PaintHandler;
				}
				else if (BaseControlUnit.GDefaultPaintHandler != null)
				{
					handler = BaseControlUnit.GDefaultPaintHandler.CreateHandler(AControl) as PaintHandler;
				}
			}
			return handler;
		}

		[Browsable(false)]
		public string Caption
		{
			get
			{
				string caption = base.Caption;
				return caption;
			}
			set
			{
				base.Caption = value;
			}
		}

		[Browsable(false)]
		public string Text
		{
			get
			{
				string text = base.Text;
				return text;
			}
			set
			{
				base.Text = value;
			}
		}

		[SpecialName]
		public virtual bool get_Visible()
		{
			bool visible = base.Visible;
			return visible;
		}

		[SpecialName]
		public virtual void set_Visible([In] bool Value)
		{
			base.Visible = Value;
		}

		[Browsable(true)]
		public string Name
		{
			get
			{
				string name = base.Name;
				return name;
			}
			[param: In]
			set
			{
				base.Name = value;
			}
		}

		[Category("Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true), ParenthesizePropertyName(true)]
		public ControlBindingsCollection DataBindings
		{
			get
			{
				ControlBindingsCollection collection = this.dataBindings;
				return collection;
			}
			set
			{
				this.dataBindings = value;
			}
		}

		static BaseControl()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseControlUnit).TypeHandle);
		}

		public BaseControl()
		{
		}

		public BaseControl(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			base.SetBounds(ALeft, ATop, AWidth, AHeight);
		}

		[ComVisible(false), CLSCompliant(false)]
		public class BaseControlMetaclass : NETBaseControl.ControlClassInfo
		{
			public BaseControlMetaclass()
			{
				this.FInstanceTypeHandle = typeof(BaseControl).TypeHandle;
				// Links to the shared base metaclass so that ClassParent walks up the control
				// hierarchy.
				this.FClassParent = NETBaseControl.ControlClassInfo.Shared;
			}

			static BaseControlMetaclass()
			{
				// Creates the shared metaclass and then triggers the control's static constructor,
				// which initializes the unit.
				BaseControl.BaseControlMetaclass.Instance = new BaseControl.BaseControlMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(BaseControl).TypeHandle);
			}

			public override object CreateInstance()
			{
				object obj2 = new BaseControl();
				return obj2;
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object obj2 = new BaseControl(AOwner);
				return obj2;
			}

			public static BaseControlMetaclass Instance;
		}
	}
}
