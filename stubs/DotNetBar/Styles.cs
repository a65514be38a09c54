// Stand-in for DevComponents DotNetBar (DevComponents.DotNetBar2.dll): style and colour-scheme settings and the
// super tooltip. The style classes only hold their values; SuperTooltip shows its text as a plain tooltip.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A colour given either directly or as a part of the colour scheme.</summary>
    public partial class ItemStyleColor
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public partial class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ItemStyleColor BackColor1 { get; } = new ItemStyleColor();
        public ItemStyleColor BackColor2 { get; } = new ItemStyleColor();
        public ItemStyleColor BorderColor { get; } = new ItemStyleColor();
        public ItemStyleColor ForeColor { get; } = new ItemStyleColor();
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public int GradientAngle { get; set; }
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }
    }

    public partial class ElementStyle
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public int BackColorGradientAngle { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingTop { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public Color TextColor { get; set; }
    }

    public partial class ColorScheme
    {
        public int DockSiteBackColorGradientAngle { get; set; }
        public Color ItemDesignTimeBorder { get; set; }
    }

    public partial class SuperTooltipInfo
    {
        public SuperTooltipInfo() { }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            HeaderText = headerText;
            FooterText = footerText;
            BodyText = bodyText;
            BodyImage = bodyImage;
            FooterImage = footerImage;
            Color = color;
        }

        public string HeaderText { get; set; }
        public string FooterText { get; set; }
        public string BodyText { get; set; }
        public Image BodyImage { get; set; }
        public Image FooterImage { get; set; }
        public eTooltipColor Color { get; set; }

        /// <summary>
        /// BodyImage, FooterImage and Color are left out of this text, so no image or colour is
        /// shown, unlike DotNetBar's super tooltip, which draws the header, body and footer parts
        /// with their images.
        /// </summary>
        internal string PlainText
        {
            get { return string.Join("\n", Array.FindAll(new[] { HeaderText, BodyText, FooterText }, t => !string.IsNullOrEmpty(t))); }
        }
    }

    /// <summary>Gives items and controls a tooltip; items show it through their view, controls through a ToolTip.</summary>
    public partial class SuperTooltip : Component
    {
        private readonly ToolTip _tip = new ToolTip();

        public Font DefaultFont { get; set; }
        public string LicenseKey { get; set; }
        public Size MinimumTooltipSize { get; set; }

        public void SetSuperTooltip(object target, SuperTooltipInfo info)
        {
            string text = info == null ? "" : info.PlainText;
            if (target is BaseItem) ((BaseItem)target).Tooltip = text;
            else if (target is Control) _tip.SetToolTip((Control)target, text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _tip.Dispose();
            base.Dispose(disposing);
        }
    }
}
