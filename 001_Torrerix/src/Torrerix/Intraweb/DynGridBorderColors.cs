using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Drawing;
using System.Security;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using Elrevia.Delphi;
using Torrerix.Intraweb.Units;

using IW = Torrerix.Intraweb;

namespace Torrerix.Intraweb
{
	/// <summary>
	/// Stores Colors used for 3-dimensional borders for a DynGrid.
	/// </summary>
	/// <remarks>
	/// The DynGridBorderColors type exposes the following members.
	/// <para><b>Constructors</b></para>
	/// <list type="table">
	/// <listheader>
	/// <term>DynGridBorderColors(Color, Color, Color)</term>
	/// <description>Creates an instance of DynGridBorderColors.</description>
	/// </listheader>
	/// </list>
	/// <para><b>Methods</b></para>
	/// <list type="table">
	/// <listheader>
	/// <term>ClassType</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>).
	/// Returns the class type of the object. You can use it for metaclass values and parameters.</description>
	/// </listheader>
	/// <listheader>
	/// <term>ClassName</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>).
	/// Returns the name of the object's class as a string value. Do not localize.</description>
	/// </listheader>
	/// <listheader>
	/// <term>ClassNameIs</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>).
	/// Compares the name of the object's class to a given string, ignoring case.</description>
	/// </listheader>
	/// <listheader>
	/// <term>ClassParent</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>).
	/// Returns the class type that is the immediate ancestor of the object's class.</description>
	/// </listheader>
	/// <listheader>
	/// <term>ClassInfo</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>).
	/// Returns a pointer to the runtime type information (RTTI) for the object's class.</description>
	/// </listheader>
	/// <listheader>
	/// <term>InheritsFrom</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>).
	/// Indicates whether a class is a descendant of another class.</description>
	/// </listheader>
	/// <listheader>
	/// <term>MethodAddress</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>).
	/// Determines the entry point of a published method defined in a class.</description>
	/// </listheader>
	/// <listheader>
	/// <term>MethodName</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>).
	/// Determines the name of the published method that has a given entry point in a given class.</description>
	/// </listheader>
	/// <listheader>
	/// <term>Assign(MarshalByRefObject)</term>
	/// <description>Copies properties, event handlers, and names from Source.</description>
	/// </listheader>
	/// <listheader>
	/// <term>FieldAddress</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>).
	/// Determines the address of a field in an object.</description>
	/// </listheader>
	/// <listheader>
	/// <term>Free</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>).
	/// Calls the object's Destroy destructor.</description>
	/// </listheader>
	/// </list>
	/// </remarks>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.DynGridUnit")]
	public class DynGridBorderColors : GridBorderColors
	{
		/// <summary>
		/// Copies properties, event handlers, and names from Source.
		/// </summary>
		public override void Assign(System.MarshalByRefObject ASource)
		{
			// Only another DynGridBorderColors takes this direct path. Anything else, null
			// included, goes to GridBorderColors.Assign, which then decides whether the type is
			// accepted.
			if ((object)ASource is DynGridBorderColors)
			{
				// The three colours are copied one by one as values, so later changes to the
				// source do not affect this object.
				this.Color = ((DynGridBorderColors)ASource).Color;
				this.Light = ((DynGridBorderColors)ASource).Light;
				this.Dark = ((DynGridBorderColors)ASource).Dark;
			}
			else
			{
				base.Assign(ASource);
			}
		}
		
		#region generated VCL code
		static DynGridBorderColors()
		{
			// Forcing the DynGridUnit class constructor first makes sure the unit's statics are
			// ready before any border colour object exists.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DynGridUnit).TypeHandle);
		}
		
		/// <summary>
		/// Initializes a new instance of the Torrerix.Intraweb.DynGridBorderColors class.
		/// </summary>
		public DynGridBorderColors() : 
			base()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the Torrerix.Intraweb.DynGridBorderColors class using the provided parameters.
		/// </summary>
		public DynGridBorderColors(System.Drawing.Color AColor, System.Drawing.Color ALight, System.Drawing.Color ADark) : 
			base(AColor, ALight, ADark)
		{
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class DynGridBorderColorsClassInfo : GridBorderColors.GridBorderColorsMetaClass
		{
			
			/// <summary>
			/// Provides static members for managing the values and parameters of the class type.
			/// </summary>
			public static DynGridBorderColorsClassInfo Descriptor;
			
			public DynGridBorderColorsClassInfo() : base()
			{
				this.FInstanceTypeHandle = typeof(Torrerix.Intraweb.DynGridBorderColors).TypeHandle;
				// Setting FClassParent to the GridBorderColors metaclass instance makes
				// class-reference lookups report GridBorderColors as the ancestor.
				this.FClassParent = GridBorderColors.GridBorderColorsMetaClass.Instance;
			}
			
			static DynGridBorderColorsClassInfo()
			{
				// Descriptor is assigned before the DynGridBorderColors static constructor is
				// forced to run, so the descriptor is in place whichever type is touched first.
				Descriptor = new DynGridBorderColorsClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.DynGridBorderColors).TypeHandle);
			}
			
			public override object NewInstance()
			{
				object Result = new DynGridBorderColors();
				return Result;
			}
			
			/// <summary>
			/// The three colours go to the base constructor in order: the colour, then light, then
			/// dark.
			/// </summary>
			public override object NewInstance(System.Drawing.Color AColor, System.Drawing.Color ALight, System.Drawing.Color ADark)
			{
				object Result = new DynGridBorderColors(AColor, ALight, ADark);
				return Result;
			}
		}
		#endregion
	}
}
