/*
 * Supplies a web control with parent-container lookup and with the canvas that painting draws on.
 * ParentChanging records a new parent only when it is a container or null, and ParentContainer
 * prefers that record over the control's own Parent. For the length of one Paint call, PaintTo
 * points the canvas at a canvas the caller supplies. Outside that call, GetCanvas builds a
 * ControlCanvas bound to the control on first use, and Dispose frees it.
 */
namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using System;
	using System.ComponentModel;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Torrerix.Intraweb.Units;

	[TUnitName("Torrerix.Intraweb.BaseControlUnit")]
	public class BaseControlImplementation : IDisposable
	{
		internal NETBaseControl nativeControl;

		internal TCanvas paintCanvas;

		internal Component component;

		internal Component parentComponent;

		protected internal bool Disposed_;

		/// <summary>
		/// Returns null when neither the recorded parent nor the control's Parent implements
		/// IIWBaseContainer.
		/// </summary>
		public IIWBaseContainer ParentContainer()
		{
			IIWBaseContainer container = null;
			if (BaseInterfaces.SupportsInterface(this.parentComponent, typeof(IIWBaseContainer).TypeHandle))
			{
				container = BaseInterfaces.BaseContainerInterface(this.parentComponent);
			}
			else if (BaseInterfaces.SupportsInterface(this.Control.Parent, typeof(IIWBaseContainer).TypeHandle))
			{
				container = BaseInterfaces.BaseContainerInterface(this.Control.Parent);
			}
			return container;
		}

		public void ParentChanging(Component AOldParent, Component AParent)
		{
			// A parent that is not a container is ignored, and the earlier record is kept. Null
			// clears the record, so the lookup falls back to Control.Parent.
			if (AParent == null || BaseInterfaces.SupportsInterface(AParent, typeof(IIWBaseContainer).TypeHandle))
			{
				this.parentComponent = AParent;
			}
		}

		public void PaintTo(TCanvas ACanvas)
		{
			// The current canvas is saved and restored in finally. Code inside Paint that asks for
			// Canvas gets ACanvas, and the earlier canvas comes back even if Paint throws.
			TCanvas previousCanvas = this.paintCanvas;
			try
			{
				this.paintCanvas = ACanvas;
				// Paint is called through the control's IIWBaseControl interface, so Control has
				// to implement it.
				BaseInterfaces.BaseControlInterface(this.Control).Paint();
			}
			finally
			{
				this.paintCanvas = previousCanvas;
			}
		}

		public TCanvas GetCanvas()
		{
			// Created only on first use. During PaintTo the supplied canvas is returned instead.
			if (this.paintCanvas == null)
			{
				this.paintCanvas = new ControlCanvas();
				(this.paintCanvas as ControlCanvas).Control = this.Control;
			}
			TCanvas canvas = this.paintCanvas;
			return canvas;
		}

		public BaseControlImplementation(Component AComponent)
		{
			this.component = AComponent;
			// Null when AComponent is not a NETBaseControl. Control, canvas creation and the
			// Parent fallback in ParentContainer all read this field.
			this.nativeControl = AComponent as NETBaseControl;
		}

		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				// Only the canvas held at this moment is freed. A canvas passed to PaintTo is no
				// longer held once that call returns, so it is not freed here.
				object canvas = this.paintCanvas;
				SysUtils.FreeAndNil(ref canvas);
				this.paintCanvas = canvas as TCanvas;
				this.Disposed_ = true;
			}
		}

		[Browsable(false)]
		public NETBaseControl Control
		{
			get
			{
				NETBaseControl control = this.nativeControl;
				return control;
			}
		}

		[Browsable(false)]
		public TCanvas Canvas
		{
			get
			{
				TCanvas canvas = this.GetCanvas();
				return canvas;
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

		[TMethod(4u)]
		public static string ClassName(BaseControlImplementation.BaseControlImplementationMetaclass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(BaseControlImplementation.BaseControlImplementationMetaclass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(BaseControlImplementation.BaseControlImplementationMetaclass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(BaseControlImplementation.BaseControlImplementationMetaclass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(BaseControlImplementation.BaseControlImplementationMetaclass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(BaseControlImplementation.BaseControlImplementationMetaclass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(BaseControlImplementation.BaseControlImplementationMetaclass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static BaseControlImplementation()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseControlUnit).TypeHandle);
		}

		[ComVisible(false), CLSCompliant(false)]
		public class BaseControlImplementationMetaclass : ClassReference
		{
			public BaseControlImplementationMetaclass()
			{
				this.FInstanceTypeHandle = typeof(BaseControlImplementation).TypeHandle;
			}

			static BaseControlImplementationMetaclass()
			{
				// Creates the shared metaclass and then runs the outer type's static constructor,
				// which initializes the unit.
				BaseControlImplementation.BaseControlImplementationMetaclass.Instance = new BaseControlImplementation.BaseControlImplementationMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(BaseControlImplementation).TypeHandle);
			}

			public virtual object CreateInstance(Component AComponent)
			{
				object obj2 = new BaseControlImplementation(AComponent);
				return obj2;
			}

			public static BaseControlImplementationMetaclass Instance;
		}
	}
}
