/*
 * Legend control for dynamic charts. It applies the same license check as the chart, turns on
 * clipping and size rendering, and defaults to 200 wide by 80 high. RenderHTML emits a DIV with no
 * content whose ID is the control's HTMLName. The nested factory builds instances for the
 * framework.
 */
using Elrevia.Vcl;
using System;
using System.Runtime.InteropServices;

namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CompDynamicChartLegend")]
	public class CustomDynamicChartLegend : Torrerix.Intraweb.CustomControl
	{
		protected internal override void InitControl()
		{
			base.InitControl();
			// Creation throws unless the license allows laDynChart, or the license value is
			// ltPackagedPage and the server type is not stPage.
			bool flag = Torrerix.Intraweb.Units.Klooch.GLicense.CanIDoThis(TLicenseAbility.laDynChart);
			if (!flag)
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
			// Clipping is enabled because the legend has a small fixed default size.
			this.set_Clip(true);
			this.RenderSize = true;
			this.Height = 80;
			this.Width = 200;
		}

		/// <summary>
		/// Builds a DIV tag named by ASCII bytes, sets its ID to HTMLName and adds empty text. On
		/// success, the caller receives and owns the tag.
		/// </summary>
		public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
		{
			Elrevia.Delphi.AnsiString tagName = new Elrevia.Delphi.AnsiString();
			tagName.Data = System.Text.Encoding.ASCII.GetBytes("DIV");
			HTMLTag hTMLTag = new HTMLTag(tagName, null, default(BindingMode));
			try
			{
				hTMLTag.AddStringParam("ID", this.HTMLName);
				hTMLTag.Contents.AddText("", false);
			}
			catch (Exception ex)
			{
				// The exception is recorded in LastException, and the half-built tag is freed
				// before the exception is rethrown, so a failed render never hands out a tag.
				Elrevia.Delphi.Units.System.LastException = ex;
				object tag = hTMLTag;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tag);
				hTMLTag = tag as HTMLTag;
				throw;
			}
			return hTMLTag;
		}

		public CustomDynamicChartLegend()
		{
		}

		public CustomDynamicChartLegend(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// The factory's parent is the shared CustomControl factory instance.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class CustomDynamicChartLegendFactory : Torrerix.Intraweb.CustomControl.CustomControlClass
		{
			public static CustomDynamicChartLegend.CustomDynamicChartLegendFactory Instance47;

			public CustomDynamicChartLegendFactory()
			{
				this.FInstanceTypeHandle = typeof(CustomDynamicChartLegend).TypeHandle;
				this.FClassParent = Torrerix.Intraweb.CustomControl.CustomControlClass.Instance2;
			}

			public override object CreateInstance()
			{
				return new CustomDynamicChartLegend();
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomDynamicChartLegend(AOwner);
			}

			static CustomDynamicChartLegendFactory()
			{
				CustomDynamicChartLegend.CustomDynamicChartLegendFactory.Instance47 = new CustomDynamicChartLegend.CustomDynamicChartLegendFactory();
			}
		}
	}
}
