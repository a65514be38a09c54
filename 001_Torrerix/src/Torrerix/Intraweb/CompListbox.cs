/*
 * Declares two toolbox controls, ComboBox and Listbox, that re-declare inherited properties with
 * Browsable(true) so they appear in the property browser, and pass reads and writes straight
 * through to the base. Each class has a nested factory whose static constructor stores a singleton
 * and then forces the control's own static initialization. Each factory records the control's type
 * handle and names the base class's factory as its parent. Listbox also changes the base selection
 * rule so that requiring a selection turns multi-select off.
 */
namespace Torrerix.Intraweb
{
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;

using ComInterfaces = Torrerix.Intraweb.Units.CompListbox;

[TUnitName("Torrerix.Intraweb.CompListbox"), ToolboxBitmap(typeof(Torrerix.Intraweb.ComboBox), "ComboBox.bmp"), ToolboxItem(true)]
public class ComboBox : CustomComboBox
{

	#region "Class Constructor"

	static ComboBox()
	{
		// Forces the static initialization of the CompListbox unit type before ComboBox is used.
		RuntimeHelpers.RunClassConstructor(typeof(ComInterfaces).TypeHandle);
	}
	#endregion

	[Browsable(true)]
	public int ItemIndex { get{ return (int)base.ItemIndex; } set { base.ItemIndex = value; } }

	[Browsable(true)]
	public TDotNetStringList Items { get{ return (TDotNetStringList)base.Items; } set { base.Items = value;} }

	[Browsable(true)]
	public bool Sorted { get { return (bool)base.Sorted; } set { base.Sorted = value;} }

	[Browsable(true)]
	public string FriendlyName { get{ return (string)base.FriendlyName; } set { base.FriendlyName = value; } }

	#region "Constructor / Destructor"

	public ComboBox()
	{
	}
	
	public ComboBox(TPlatformComponent AOwner) : base (AOwner)
	{
	}
	#endregion

	#region "Nested Class ComboBoxFactory"

	[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
	public class ComboBoxFactory : CustomComboBox.ComboBoxClassInfo
	{
		/// <summary>
		/// Hides the base factory's instance field; the static constructor assigns it exactly once.
		/// </summary>
		new public static ComboBox.ComboBoxFactory Instance37;

		#region "Constructor / Destructor"

		public ComboBoxFactory()
		{
			FInstanceTypeHandle = typeof(Torrerix.Intraweb.ComboBox).TypeHandle;
			// Naming the CustomComboBox factory as parent places this factory in the same
			// hierarchy as the control classes.
			FClassParent = CustomComboBox.ComboBoxClassInfo.Instance36;
		}
		#endregion

		#region "Class Constructor"

		static ComboBoxFactory()
		{
			// The singleton is stored before ComboBox's class constructor is forced to run.
			ComboBox.ComboBoxFactory.Instance37 = new ComboBox.ComboBoxFactory();
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.ComboBox).TypeHandle);
		}
		#endregion

		/// <summary>
		/// Builds a ComboBox with no owner; the overload below passes the owner to the base
		/// constructor.
		/// </summary>
		public override object CreateInstance()
		{
			object result;
			result = (object)( new ComboBox());
			return result;
		}

		public override object CreateInstance(TPlatformComponent AOwner)
		{
			object result;
			result = (object)( new ComboBox(AOwner));
			return result;
		}
	}
	#endregion
}

[TUnitName("Torrerix.Intraweb.CompListbox"), ToolboxBitmap(typeof(Torrerix.Intraweb.Listbox), "Listbox.bmp"), ToolboxItem(true)]
public class Listbox : CustomListbox
{

	#region "Class Constructor"

	static Listbox()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ComInterfaces).TypeHandle);
	}
	#endregion

	/// <summary>
	/// Requiring a selection forces multi-select off by writing FMultiSelect directly rather than
	/// through SetMultiSelect, and only then hands the flag to the base. Passing false leaves
	/// MultiSelect as it was.
	/// </summary>
	protected internal override void SetRequireSelection(bool AValue)
	{
		if (AValue)
		{
			FMultiSelect = false;
		}
		base.SetRequireSelection(AValue);
	}

	[Browsable(true)]
	public int ItemIndex { get{ return (int)base.ItemIndex; } set { base.ItemIndex = value; } }

	[Browsable(true)]
	public TDotNetStringList Items { get{ return (TDotNetStringList)base.Items; } set { base.Items = value;} }

	[Browsable(true)]
	public bool MultiSelect { get { return (bool)(FMultiSelect); } set { SetMultiSelect(value); } }

	[Browsable(true)]
	public bool Sorted { get { return (bool)base.Sorted; } set { base.Sorted = value;} }

	[Browsable(true)]
	public string FriendlyName { get{ return (string)base.FriendlyName; } set { base.FriendlyName = value; } }

	#region "Constructor / Destructor"

	public Listbox()
	{
	}
	
	public Listbox(TPlatformComponent AOwner) : base (AOwner)
	{
	}
	#endregion

	#region "Nested Class ListboxFactory"

	[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
	public class ListboxFactory : Torrerix.Intraweb.CustomListbox.CustomListboxFactory
	{
		/// <summary>
		/// Hides the base factory's instance field; it is set once by the static constructor.
		/// </summary>
		new public static Listbox.ListboxFactory Instance98;

		#region "Constructor / Destructor"

		public ListboxFactory()
		{
			FInstanceTypeHandle = typeof(Torrerix.Intraweb.Listbox).TypeHandle;
			// The parent is the CustomListbox factory singleton.
			FClassParent = Torrerix.Intraweb.CustomListbox.CustomListboxFactory.Instance;
		}
		#endregion

		#region "Class Constructor"

		static ListboxFactory()
		{
			// Assigned before Listbox's class constructor is forced, matching the ComboBox
			// factory.
			Torrerix.Intraweb.Listbox.ListboxFactory.Instance98 = new Torrerix.Intraweb.Listbox.ListboxFactory();
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Listbox).TypeHandle);
		}
		#endregion

		public override object CreateInstance()
		{
			object result;
			result = (object)( new Listbox());
			return result;
		}

		/// <summary>
		/// Passes the owner through to the Listbox(TPlatformComponent) constructor.
		/// </summary>
		public override object CreateInstance(TPlatformComponent AOwner)
		{
			object result;
			result = (object)( new Listbox(AOwner));
			return result;
		}
	}
	#endregion
}
}
