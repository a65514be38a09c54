/*
 * Keeps a control's web-facing state (visibility, colour, font and tab order) alongside the HTML
 * hooks it inherits. Width and height are read live from the underlying control. Setting the font
 * or colour invalidates the control so it repaints, while visibility and tab order are stored
 * without a repaint. Dispose frees the font and then the inherited lists.
 */
namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Torrerix.Intraweb.Units;

	[TUnitName("Torrerix.Intraweb.BaseHTMLControlUnit")]
	public class BaseHTMLControlImplementation : BaseHTMLComponentImplementation
	{
		/// <summary>
		/// Null when the component is not a NETBaseControl. Width, height and the font and colour
		/// setters all go through it.
		/// </summary>
		internal NETBaseControl nativeControl;

		internal bool visible;

		internal Color color;

		internal WebFont font;

		internal int tabOrder;

		internal int GetControlWidth()
		{
			int width = this.Control.Width;
			return width;
		}

		internal int GetControlHeight()
		{
			int height = this.Control.Height;
			return height;
		}

		internal void SetFont([In] WebFont AValue)
		{
			// Copies the settings into the owned font rather than taking the reference, so the
			// font that Dispose frees is still the one made in the constructor.
			this.font.Assign(AValue);
			this.Control.Invalidate();
		}

		internal WebFont GetFont()
		{
			WebFont result = this.font;
			return result;
		}

		public bool GetVisible()
		{
			bool result = this.visible;
			return result;
		}

		public void SetVisible([In] bool Value)
		{
			this.visible = Value;
		}

		public void setIWColor([In] Color Value)
		{
			this.color = Value;
			this.Control.Invalidate();
		}

		public Color getIWColor()
		{
			Color result = this.color;
			return result;
		}

		public int getTabOrder()
		{
			int result = this.tabOrder;
			return result;
		}

		public void setTabOrder([In] int AValue)
		{
			this.tabOrder = AValue;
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

		public BaseHTMLControlImplementation(TPlatformComponent AComponent) : base(AComponent)
		{
			this.nativeControl = AComponent as NETBaseControl;
			this.font = new WebFont();
			// Visible starts as true, while colour and tab order keep their default values until
			// they are set.
			this.visible = true;
		}

		public override void Dispose()
		{
			if (!this.Disposed_)
			{
				object obj2 = this.font;
				SysUtils.FreeAndNil(ref obj2);
				this.font = obj2 as WebFont;
				// Disposed_ is set only after base.Dispose, because the base checks the same flag
				// and would skip freeing its lists if the flag were already true.
				base.Dispose();
				this.Disposed_ = true;
			}
		}

		[Browsable(false)]
		public int HTMLWidth
		{
			get
			{
				// Read from the control on each access rather than stored, so the value follows
				// any resize.
				int width = this.GetControlWidth();
				return width;
			}
		}

		[Browsable(false)]
		public int HTMLHeight
		{
			get
			{
				int height = this.GetControlHeight();
				return height;
			}
		}

		[Browsable(false)]
		public WebFont Font
		{
			get
			{
				WebFont result = this.GetFont();
				return result;
			}
			[param: In]
			set
			{
				this.SetFont(value);
			}
		}

		static BaseHTMLControlImplementation()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseHTMLControlUnit).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public class BaseHTMLControlImplementationMetaclass : BaseHTMLComponentImplementation.BaseHTMLComponentImplementationMetaclass
		{
			public BaseHTMLControlImplementationMetaclass()
			{
				this.FInstanceTypeHandle = typeof(BaseHTMLControlImplementation).TypeHandle;
				// Links to the HTML component metaclass so that ClassParent walks up the
				// implementation hierarchy.
				this.FClassParent = BaseHTMLComponentImplementation.BaseHTMLComponentImplementationMetaclass.Instance18;
			}

			static BaseHTMLControlImplementationMetaclass()
			{
				BaseHTMLControlImplementation.BaseHTMLControlImplementationMetaclass.Instance19 = new BaseHTMLControlImplementation.BaseHTMLControlImplementationMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLControlImplementation).TypeHandle);
			}

			public override object CreateInstance(TPlatformComponent AComponent)
			{
				object obj;
				obj = new BaseHTMLControlImplementation(AComponent);
				return obj;
			}

			public static BaseHTMLControlImplementationMetaclass Instance19;
		}
	}
}
