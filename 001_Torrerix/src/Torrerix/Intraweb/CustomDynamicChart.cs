/*
 * Base chart control holding a color list, a dataset reference, horizontal and vertical data
 * strings, a legend reference and a flag for showing values in bars. InitControl first checks the
 * license, then sets defaults: five colors, ValuesInBars on, and a 250 by 250 size. Only the color
 * list is created and freed here. Data and Legend are plain references that this class never
 * frees, and Notification clears Legend when that component is removed. The nested factory creates
 * instances for the framework.
 */
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CompDynamicChart")]
	public class CustomDynamicChart : Torrerix.Intraweb.CustomControl
	{
		protected internal TDotNetStringList FColors;

		protected internal ClientSideDatasetBase FData;

		protected internal string FHorzData;

		protected internal CustomDynamicChartLegend FLegend;

		protected internal bool FValuesInBars;

		protected internal string FVertData;

		/// <summary>
		/// When the component being removed is the current legend, Legend is set to null so the
		/// chart holds no reference to it. Other removals change nothing.
		/// </summary>
		protected internal override void Notification(TPlatformComponent AComponent, TOperation AOperation)
		{
			base.Notification(AComponent, AOperation);
			if (AOperation == TOperation.opRemove)
			{
				if (object.Equals(AComponent, this.Legend))
				{
					this.Legend = null;
				}
			}
		}

		/// <summary>
		/// Copies the entries into the owned list with Assign, so FColors keeps the list that
		/// Dispose frees.
		/// </summary>
		protected internal void SetColors(TDotNetStringList AValue)
		{
			this.FColors.Assign(AValue);
		}

		[Browsable(true)]
		public TDotNetStringList Colors
		{
			get
			{
				TDotNetStringList result = this.FColors;
				return result;
			}
			set
			{
				this.SetColors(value);
			}
		}

		/// <summary>
		/// The setter only stores the reference. This class never creates or frees the dataset.
		/// </summary>
		[Browsable(true)]
		public ClientSideDatasetBase Data
		{
			get
			{
				ClientSideDatasetBase result = this.FData;
				return result;
			}
			set
			{
				this.FData = value;
			}
		}

		[Browsable(true)]
		public string HorzData
		{
			get
			{
				string result = this.FHorzData;
				return result;
			}
			set
			{
				this.FHorzData = value;
			}
		}

		[Browsable(true)]
		public CustomDynamicChartLegend Legend
		{
			get
			{
				CustomDynamicChartLegend result = this.FLegend;
				return result;
			}
			set
			{
				this.FLegend = value;
			}
		}

		[Browsable(true)]
		public bool ValuesInBars
		{
			get
			{
				bool result = this.FValuesInBars;
				return result;
			}
			set
			{
				this.FValuesInBars = value;
			}
		}

		[Browsable(true)]
		public string VertData
		{
			get
			{
				string result = this.FVertData;
				return result;
			}
			set
			{
				this.FVertData = value;
			}
		}

		/// <summary>
		/// The license check runs before any defaults are set. If CanIDoThis allows laDynChart, the
		/// check passes. Otherwise creation continues only when the license value is ltPackagedPage
		/// and the server type is not stPage. Any other combination throws.
		/// </summary>
		protected internal override void InitControl()
		{
			base.InitControl();
			if (!Torrerix.Intraweb.Units.Klooch.GLicense.CanIDoThis(TLicenseAbility.laDynChart))
			{
				if (Torrerix.Intraweb.Units.Klooch.GLicense.LicenseVal != TLicenseType.ltPackagedPage)
				{
					throw new Exception("Dynamic Charts are not available in this edition of IntraWeb");
				}
				if (Torrerix.Intraweb.Units.Global.GServerType == ServerType.stPage)
				{
					throw new Exception("Dynamic Charts are not available in this edition of IntraWeb");
				}
			}
			// Requests that size be rendered for this control.
			this.RenderSize = true;
			this.FColors = new TDotNetStringList();
			// The default palette is five resource strings in the order of the RSColor names, from
			// red to brown.
			this.FColors.Add(Torrerix.Intraweb.Units.ResourceStrings.RSColorRed);
			this.FColors.Add(Torrerix.Intraweb.Units.ResourceStrings.RSColorBlue);
			this.FColors.Add(Torrerix.Intraweb.Units.ResourceStrings.RSColorGreen);
			this.FColors.Add(Torrerix.Intraweb.Units.ResourceStrings.RSColorYellow);
			this.FColors.Add(Torrerix.Intraweb.Units.ResourceStrings.RSColorBrown);
			this.ValuesInBars = true;
			this.Width = 250;
			this.Height = 250;
		}

		/// <summary>
		/// Frees only FColors. The objects held in Data and Legend are left alone.
		/// </summary>
		public override void Dispose()
		{
			if (!this.Disposed_)
			{
				object colors = this.FColors;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref colors);
				this.FColors = colors as TDotNetStringList;
				base.Dispose();
				this.Disposed_ = true;
			}
		}

		public CustomDynamicChart()
		{
		}

		public CustomDynamicChart(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// The parent link points at the shared CustomControl factory instance.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class CustomDynamicChartFactory : Torrerix.Intraweb.CustomControl.CustomControlClass
		{
			public static CustomDynamicChart.CustomDynamicChartFactory Instance46;

			public CustomDynamicChartFactory()
			{
				this.FInstanceTypeHandle = typeof(CustomDynamicChart).TypeHandle;
				this.FClassParent = Torrerix.Intraweb.CustomControl.CustomControlClass.Instance2;
			}

			public override object CreateInstance()
			{
				return new CustomDynamicChart();
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomDynamicChart(AOwner);
			}

			static CustomDynamicChartFactory()
			{
				CustomDynamicChart.CustomDynamicChartFactory.Instance46 = new CustomDynamicChart.CustomDynamicChartFactory();
			}
		}
	}
}
