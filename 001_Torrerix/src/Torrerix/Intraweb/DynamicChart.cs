/*
 * Toolbox-visible chart with all of CustomDynamicChart's behavior. Its only addition is
 * FriendlyName, exposed as browsable and forwarding to the base property. Its factory is linked to
 * the CustomDynamicChart factory.
 */
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Torrerix.Intraweb
{
	[ToolPalette("Intraweb ClientSide Controls")]
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CompDynamicChart"), ToolboxItem(true), ToolboxBitmap(typeof(DynamicChart), "DynamicChart.bmp")]
	public class DynamicChart : Torrerix.Intraweb.CustomDynamicChart
	{
		/// <summary>
		/// The new modifier hides the base member only to mark it Browsable. Get and set both
		/// forward to base.FriendlyName, so there is a single stored value.
		/// </summary>
		[Browsable(true)]
		public new string FriendlyName
		{
			get
			{
				string result = base.FriendlyName;
				return result;
			}
			set
			{
				base.FriendlyName = value;
			}
		}

		public DynamicChart()
		{
		}

		public DynamicChart(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Creates DynamicChart objects and names Instance46 from the CustomDynamicChart factory as
		/// parent.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class DynamicChartFactory : Torrerix.Intraweb.CustomDynamicChart.CustomDynamicChartFactory
		{
			public static DynamicChart.DynamicChartFactory Instance70;

			public DynamicChartFactory()
			{
				this.FInstanceTypeHandle = typeof(DynamicChart).TypeHandle;
				this.FClassParent = Torrerix.Intraweb.CustomDynamicChart.CustomDynamicChartFactory.Instance46;
			}

			public override object CreateInstance()
			{
				return new DynamicChart();
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new DynamicChart(AOwner);
			}

			/// <summary>
			/// Sets Instance70 once, the first time the factory type is used.
			/// </summary>
			static DynamicChartFactory()
			{
				DynamicChart.DynamicChartFactory.Instance70 = new DynamicChart.DynamicChartFactory();
			}
		}
	}
}
