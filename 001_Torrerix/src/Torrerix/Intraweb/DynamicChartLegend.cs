/*
 * Toolbox-visible legend with all of CustomDynamicChartLegend's behavior, including its license
 * check and its empty DIV output. It adds only a browsable FriendlyName that forwards to the base
 * property. Its factory is linked to the CustomDynamicChartLegend factory.
 */
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Torrerix.Intraweb
{
	[ToolPalette("Intraweb ClientSide Controls")]
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CompDynamicChartLegend"), ToolboxItem(true), ToolboxBitmap(typeof(DynamicChartLegend), "DynamicChartLegend.bmp")]
	public class DynamicChartLegend : Torrerix.Intraweb.CustomDynamicChartLegend
	{
		/// <summary>
		/// Hiding with new only changes visibility in the property grid. Reads and writes still go
		/// to base.FriendlyName.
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

		public DynamicChartLegend()
		{
		}

		public DynamicChartLegend(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Creates DynamicChartLegend objects and names Instance47 from the base legend factory as
		/// parent.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class DynamicChartLegendFactory : Torrerix.Intraweb.CustomDynamicChartLegend.CustomDynamicChartLegendFactory
		{
			public static DynamicChartLegend.DynamicChartLegendFactory Instance71;

			public DynamicChartLegendFactory()
			{
				this.FInstanceTypeHandle = typeof(DynamicChartLegend).TypeHandle;
				this.FClassParent = Torrerix.Intraweb.CustomDynamicChartLegend.CustomDynamicChartLegendFactory.Instance47;
			}

			public override object CreateInstance()
			{
				return new DynamicChartLegend();
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new DynamicChartLegend(AOwner);
			}

			/// <summary>
			/// Sets Instance71 once, the first time the factory type is used.
			/// </summary>
			static DynamicChartLegendFactory()
			{
				DynamicChartLegend.DynamicChartLegendFactory.Instance71 = new DynamicChartLegend.DynamicChartLegendFactory();
			}
		}
	}
}
