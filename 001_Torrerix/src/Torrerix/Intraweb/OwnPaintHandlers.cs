/*
 * Pairs each of eighteen design-time paint handler classes with a nested factory. The factory's
 * single static instance records the handler type and a parent factory, and builds a handler on
 * demand. A caller reaches a factory through its static field and calls CreateHandler with a
 * NETBaseControl. It gets back, typed as object, a new handler bound to that control, and must
 * cast it. The handlers hold no state of their own: each constructor only hands the control to
 * PaintHandlerDsn. The factories have no static constructors, so each shared instance comes from a
 * field initializer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
	// Design-time paint handlers that DsnPaintHandlers.RegisterPaintHandlers registers; each paints
	// as PaintHandlerDsn does (the control's outline).
	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerLabel : PaintHandlerDsn
	{
		/// <summary>
		/// Forwards the control straight to PaintHandlerDsn; the label handler adds no fields, so
		/// all it works with is what the base class keeps for that control.
		/// </summary>
		public PaintHandlerLabel(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class PaintHandlerLabelClass : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// The constructor runs before this assignment, so FInstanceTypeHandle and FClassParent
			/// are already set when the shared factory becomes visible through the field.
			/// </summary>
			public static PaintHandlerLabel.PaintHandlerLabelClass Instance = new PaintHandlerLabel.PaintHandlerLabelClass();

			public PaintHandlerLabelClass()
			{
				// Ties the factory to the type CreateHandler builds; a new handler class copied
				// from this one must change both this line and the CreateHandler body, or the
				// recorded type and the built object disagree.
				FInstanceTypeHandle = typeof(PaintHandlerLabel).TypeHandle;
				// All the factories here name the same parent, the PaintHandlerDsn factory
				// instance called Instance108, so following FClassParent from any of them reaches
				// that factory in one step.
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				// Each call builds a fresh handler for the given control; nothing is cached, so
				// two calls with one control give two separate handlers.
				return new PaintHandlerLabel(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerButton : PaintHandlerDsn
	{
		public PaintHandlerButton(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class PaintHandlerButtonClass : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// This factory's field is called Instance, as in the label factory; the others use
			/// numbered or descriptive names, so each factory must be reached by its own field
			/// name.
			/// </summary>
			public static PaintHandlerButton.PaintHandlerButtonClass Instance = new PaintHandlerButton.PaintHandlerButtonClass();

			public PaintHandlerButtonClass()
			{
				FInstanceTypeHandle = typeof(PaintHandlerButton).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				// Builds PaintHandlerButton, not PaintHandlerButton32; the two button handlers
				// have separate factories and separate static fields.
				return new PaintHandlerButton(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerComboBox : PaintHandlerDsn
	{
		public PaintHandlerComboBox(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class PaintHandlerComboBoxFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// This nested PaintHandlerComboBoxFactory is a different class from the one of the
			/// same name inside PaintHandlerComboBox32, so references to it need the outer class
			/// name.
			/// </summary>
			public static PaintHandlerComboBox.PaintHandlerComboBoxFactory Instance = new PaintHandlerComboBox.PaintHandlerComboBoxFactory();

			public PaintHandlerComboBoxFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerComboBox).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				return new PaintHandlerComboBox(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerCheckBox : PaintHandlerDsn
	{
		public PaintHandlerCheckBox(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class PaintHandlerCheckBoxFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// Reached as Instance111; the other check box handlers expose their factories as
			/// Instance (PaintHandlerCheckBox32) and Descriptor (PaintHandlerCheckBoxWAP).
			/// </summary>
			public static PaintHandlerCheckBox.PaintHandlerCheckBoxFactory Instance111 = new PaintHandlerCheckBox.PaintHandlerCheckBoxFactory();

			public PaintHandlerCheckBoxFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerCheckBox).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				return new PaintHandlerCheckBox(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerButton32 : PaintHandlerDsn
	{
		public PaintHandlerButton32(NETBaseControl AControl) : base(AControl)
		{
		}

		/// <summary>
		/// Although named PaintHandlerButtonFactory, this class builds PaintHandlerButton32; the
		/// plain PaintHandlerButton uses PaintHandlerButtonClass instead.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class PaintHandlerButtonFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public static PaintHandlerButton32.PaintHandlerButtonFactory Instance109 = new PaintHandlerButton32.PaintHandlerButtonFactory();

			public PaintHandlerButtonFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerButton32).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				// Returns the 32 variant of the button handler, matching the type handle recorded
				// in the constructor above.
				return new PaintHandlerButton32(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerEdit32 : PaintHandlerDsn
	{
		public PaintHandlerEdit32(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class PaintHandlerEditFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// Reached as Instance115; the WAP edit handler has its own factory, reached as
			/// Descriptor.
			/// </summary>
			public static PaintHandlerEdit32.PaintHandlerEditFactory Instance115 = new PaintHandlerEdit32.PaintHandlerEditFactory();

			public PaintHandlerEditFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerEdit32).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				return new PaintHandlerEdit32(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerList32 : PaintHandlerDsn
	{
		public PaintHandlerList32(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class PaintHandlerListFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// Reached as Instance125; the list handler and the two list box handlers each have
			/// their own factory.
			/// </summary>
			public static PaintHandlerList32.PaintHandlerListFactory Instance125 = new PaintHandlerList32.PaintHandlerListFactory();

			public PaintHandlerListFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerList32).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				return new PaintHandlerList32(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerComboBox32 : PaintHandlerDsn
	{
		public PaintHandlerComboBox32(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class PaintHandlerComboBoxFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// Shares its class name with the factory nested in PaintHandlerComboBox but builds
			/// PaintHandlerComboBox32; only the outer class tells the two apart.
			/// </summary>
			public static PaintHandlerComboBox32.PaintHandlerComboBoxFactory Instance112 = new PaintHandlerComboBox32.PaintHandlerComboBoxFactory();

			public PaintHandlerComboBoxFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerComboBox32).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				// Returns the 32 variant, so a caller holding the combo box factory of the other
				// class gets a different handler type from an identical call.
				return new PaintHandlerComboBox32(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerListBox32 : PaintHandlerDsn
	{
		public PaintHandlerListBox32(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class ListBoxPaintHandlerInfo : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// Reached as Instance127; the WAP list box factory next to it is reached as
			/// Instance128.
			/// </summary>
			public static PaintHandlerListBox32.ListBoxPaintHandlerInfo Instance127 = new PaintHandlerListBox32.ListBoxPaintHandlerInfo();

			public ListBoxPaintHandlerInfo()
			{
				FInstanceTypeHandle = typeof(PaintHandlerListBox32).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				return new PaintHandlerListBox32(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerText32 : PaintHandlerDsn
	{
		public PaintHandlerText32(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class PaintHandlerTextClassInfo : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// Unlike the numbered fields, this one is called PaintHandlerTextRegistration; it
			/// still holds the same kind of object, a single shared factory.
			/// </summary>
			public static PaintHandlerText32.PaintHandlerTextClassInfo PaintHandlerTextRegistration = new PaintHandlerText32.PaintHandlerTextClassInfo();

			public PaintHandlerTextClassInfo()
			{
				FInstanceTypeHandle = typeof(PaintHandlerText32).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				return new PaintHandlerText32(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerRadioButton32 : PaintHandlerDsn
	{
		public PaintHandlerRadioButton32(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class PaintHandlerRadioButtonClassInfo : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// Called PaintHandlerRadioButtonRegistration, following the same naming as the text
			/// factory just above.
			/// </summary>
			public static PaintHandlerRadioButton32.PaintHandlerRadioButtonClassInfo PaintHandlerRadioButtonRegistration = new PaintHandlerRadioButton32.PaintHandlerRadioButtonClassInfo();

			public PaintHandlerRadioButtonClassInfo()
			{
				FInstanceTypeHandle = typeof(PaintHandlerRadioButton32).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				return new PaintHandlerRadioButton32(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerRectangle32 : PaintHandlerDsn
	{
		public PaintHandlerRectangle32(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class PaintHandlerRectangle32Class : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// Reached as Instance, like the label and button factories.
			/// </summary>
			public static PaintHandlerRectangle32.PaintHandlerRectangle32Class Instance = new PaintHandlerRectangle32.PaintHandlerRectangle32Class();

			public PaintHandlerRectangle32Class()
			{
				FInstanceTypeHandle = typeof(PaintHandlerRectangle32).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				return new PaintHandlerRectangle32(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerCheckBox32 : PaintHandlerDsn
	{
		public PaintHandlerCheckBox32(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class PaintHandlerCheckBox32Class : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// The 32 check box factory is reached as Instance, while PaintHandlerCheckBox uses
			/// Instance111, so the two are easy to confuse when looked up by name.
			/// </summary>
			public static PaintHandlerCheckBox32.PaintHandlerCheckBox32Class Instance = new PaintHandlerCheckBox32.PaintHandlerCheckBox32Class();

			public PaintHandlerCheckBox32Class()
			{
				FInstanceTypeHandle = typeof(PaintHandlerCheckBox32).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				return new PaintHandlerCheckBox32(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerEditWAP : PaintHandlerDsn
	{
		public PaintHandlerEditWAP(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class PaintHandlerEditClassInfo : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// The WAP edit factory is reached as Descriptor; the WAP check box factory below uses
			/// the same field name, so each must be qualified by its class.
			/// </summary>
			public static PaintHandlerEditWAP.PaintHandlerEditClassInfo Descriptor = new PaintHandlerEditWAP.PaintHandlerEditClassInfo();

			public PaintHandlerEditClassInfo()
			{
				FInstanceTypeHandle = typeof(PaintHandlerEditWAP).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				return new PaintHandlerEditWAP(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerCheckBoxWAP : PaintHandlerDsn
	{
		public PaintHandlerCheckBoxWAP(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class PaintHandlerCheckBoxClassInfo : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// Reached as Descriptor, the same field name as the WAP edit factory; the declaring
			/// class decides which factory is meant.
			/// </summary>
			public static PaintHandlerCheckBoxWAP.PaintHandlerCheckBoxClassInfo Descriptor = new PaintHandlerCheckBoxWAP.PaintHandlerCheckBoxClassInfo();

			public PaintHandlerCheckBoxClassInfo()
			{
				FInstanceTypeHandle = typeof(PaintHandlerCheckBoxWAP).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				return new PaintHandlerCheckBoxWAP(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerButtonWAP : PaintHandlerDsn
	{
		public PaintHandlerButtonWAP(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class ButtonPaintHandlerFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// Reached as Instance110; among the three button factories this is the only numbered
			/// one, the other two being Instance and Instance109.
			/// </summary>
			public static PaintHandlerButtonWAP.ButtonPaintHandlerFactory Instance110 = new PaintHandlerButtonWAP.ButtonPaintHandlerFactory();

			public ButtonPaintHandlerFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerButtonWAP).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				return new PaintHandlerButtonWAP(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerListBoxWAP : PaintHandlerDsn
	{
		public PaintHandlerListBoxWAP(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class ListBoxPaintHandlerFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// Reached as Instance128, next to Instance127 of PaintHandlerListBox32.
			/// </summary>
			public static PaintHandlerListBoxWAP.ListBoxPaintHandlerFactory Instance128 = new PaintHandlerListBoxWAP.ListBoxPaintHandlerFactory();

			public ListBoxPaintHandlerFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerListBoxWAP).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				return new PaintHandlerListBoxWAP(AControl);
			}
		}
	}

	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerComboBoxWAP : PaintHandlerDsn
	{
		public PaintHandlerComboBoxWAP(NETBaseControl AControl) : base(AControl)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class ComboBoxPaintHandlerFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			/// <summary>
			/// Reached as Instance113; the other two combo box factories are Instance and
			/// Instance112, each in its own outer class.
			/// </summary>
			public static PaintHandlerComboBoxWAP.ComboBoxPaintHandlerFactory Instance113 = new PaintHandlerComboBoxWAP.ComboBoxPaintHandlerFactory();

			public ComboBoxPaintHandlerFactory()
			{
				FInstanceTypeHandle = typeof(PaintHandlerComboBoxWAP).TypeHandle;
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}

			public override object CreateHandler(NETBaseControl AControl)
			{
				// Like every CreateHandler here, this one only constructs the handler; any
				// painting happens later through the PaintHandlerDsn base.
				return new PaintHandlerComboBoxWAP(AControl);
			}
		}
	}
}
