using System;
using System.Linq;
using System.Web;
using System.ComponentModel;
using System.Drawing;
using Torrerix.Intraweb.Units;
using Torrerix.Intraweb;
using Elrevia.Vcl;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using System.Drawing.Design;
using ADB=Torrerix.Intraweb.DB;

namespace Torrerix.Intraweb
{
	/// <summary>
	/// This ClientSide Navigator control provides the ability to add navigation buttons (First, Prior, Next. Last, Insert, Edit, Delete, Post and Cancel) to the form.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CSStdCtrls")]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(CSNavigator), "CSNavigator.bmp")]
    [ToolPalette("Intraweb ClientSide Controls")]
	public class CSNavigator : CSCustomNavigator
	{
		/// <summary>
		/// Confirmations to show when performing an Action.
		/// </summary>
		[Browsable(true)]
		public new DBNavConfirmations Confirmations
		{
			// Each property here only re-declares the inherited one with Browsable(true). The
			// effect is to show it in the designer while storage and behaviour stay in
			// CSCustomNavigator.
			get { return base.Confirmations; }
			set { base.Confirmations = value; }
		}

		/// <summary>
		/// DataSet to send navigation commands to.
		/// </summary>
		[Browsable(true)]
		public new ClientSideDatasetBase ClientSideDataSet
		{
			get { return base.ClientSideDataSet; }
			set { base.ClientSideDataSet = value; }
		}

		/// <summary>
		/// Friendly Name for the Navigator.
		/// </summary>
		[Browsable(true)]
		public new string FriendlyName
		{
			get { return base.FriendlyName; }
			set { base.FriendlyName = value; }
		}

		/// <summary>
		/// The height for navigation images. Most internal images are 24X22.
		/// </summary>
		[Browsable(true)]
		public new int ImageHeight
		{
			// Any limits or defaults on the image size come from the base class, since this
			// wrapper adds no checks.
			get { return base.ImageHeight; }
			set { base.ImageHeight = value; }
		}

		/// <summary>
		/// The width for navigation images. Most internal images are 24X22.
		/// </summary>
		[Browsable(true)]
		public new int ImageWidth
		{
			get { return base.ImageWidth; }
			set { base.ImageWidth = value; }
		}

		/// <summary>
		/// Configures which buttons are show. All buttons loaded into editor are displayed.
		/// </summary>
		[Browsable(true)]
		public new TButtonSet VisibleButtons
		{
			get { return base.VisibleButtons; }
			set { base.VisibleButtons = value; }
		}

		/// <summary>
		/// Object used by DataModule editor to define custom navigation images.
		/// </summary>
		[Browsable(true)]
		public new DBNavImages CustomImages
		{
			get { return base.CustomImages; }
			set { base.CustomImages = value; }
		}

		/// <summary>
		/// Orientation style.
		/// </summary>
		[Browsable(true)]
		public new Orientation Orientation
		{
			get { return base.Orientation; }
			set { base.Orientation = value; }
		}

		static CSNavigator()
		{
			// Forcing the CSStdCtrls unit's class constructor makes sure its static state exists
			// before any navigator is created.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CSStdCtrls).TypeHandle);
		}

		/// <summary>
		/// Initializes a new instance of the Torrerix.Intraweb.CSNavigator class.
		/// </summary>
		public CSNavigator()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Torrerix.Intraweb.CSNavigator class with the given owner.
		/// </summary>
		public CSNavigator(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class CSNavigatorClassInfo : CSCustomNavigator.NavigatorFactory
		{
			public static CSNavigatorClassInfo Descriptor;

			public CSNavigatorClassInfo()
			{
				this.FInstanceTypeHandle = typeof(CSNavigator).TypeHandle;
				// The parent class reference is NavigatorFactory.Instance29, so class-hierarchy
				// queries on this descriptor walk up to the base navigator's descriptor.
				this.FClassParent = CSCustomNavigator.NavigatorFactory.Instance29;
			}

			static CSNavigatorClassInfo()
			{
				// The descriptor is set before the CSNavigator static constructor is forced to
				// run, so it is already available if that code path refers to it.
				Descriptor = new CSNavigatorClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CSNavigator).TypeHandle);
			}

			public override object CreateInstance()
			{
				object Result = new CSNavigator();
				return Result;
			}

			/// <summary>
			/// The owner is handed to the base constructor unchanged.
			/// </summary>
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result = new CSNavigator(AOwner);
				return Result;
			}
		}
	}
}
