// Stand-in for DevComponents DotNetBar (DevComponents.DotNetBar2.dll): styled panels (PanelEx, ExpandablePanel)
// and ExpandableSplitter, backed by the WinForms Panel and Splitter. Style values are held, not painted.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public partial class PanelEx : Panel
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ItemStyle Style { get; } = new ItemStyle();
    }

    /// <summary>A panel with a title band; when not Expanded only the title band is left showing.</summary>
    public partial class ExpandablePanel : PanelEx
    {
        private const int TitleHeight = 22;
        private bool _expanded = true;
        private int _expandedHeight;
        private string _titleText = "";

        public ExpandablePanel() { SetStyle(ControlStyles.ResizeRedraw, true); }

        public ItemStyle TitleStyle { get; } = new ItemStyle();

        public string TitleText
        {
            get { return _titleText; }
            set { _titleText = value; Invalidate(); }
        }

        /// <summary>
        /// Expanded changes only when it is set from code: the title band here has no button and no
        /// click handling, whereas DotNetBar's ExpandablePanel collapses and expands when its title
        /// button is clicked.
        /// </summary>
        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (_expanded == value) return;
                _expanded = value;
                if (!value) { _expandedHeight = Height; Height = TitleHeight; }
                else if (_expandedHeight > 0) Height = _expandedHeight;
                if (ExpandedChanged != null) ExpandedChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler ExpandedChanged;

        public override Rectangle DisplayRectangle
        {
            get { Rectangle r = ClientRectangle; r.Y += TitleHeight; r.Height = Math.Max(0, r.Height - TitleHeight); return r; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle band = new Rectangle(0, 0, ClientSize.Width, TitleHeight);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, band);
            TextRenderer.DrawText(e.Graphics, (_expanded ? "\u25B2 " : "\u25BC ") + _titleText, Font, band, SystemColors.ActiveCaptionText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>A splitter that also hides or shows its ExpandableControl when double-clicked.</summary>
    public partial class ExpandableSplitter : Splitter
    {
        private bool _expanded = true;

        public Control ExpandableControl { get; set; }

        public bool Expanded
        {
            get { return _expanded; }
            set { _expanded = value; if (ExpandableControl != null) ExpandableControl.Visible = value; }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            Expanded = !Expanded;
            base.OnDoubleClick(e);
        }

        public Color BackColor2 { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public Color ExpandFillColor { get; set; }
        public eColorSchemePart ExpandFillColorSchemePart { get; set; }
        public Color ExpandLineColor { get; set; }
        public eColorSchemePart ExpandLineColorSchemePart { get; set; }
        public Color GripDarkColor { get; set; }
        public eColorSchemePart GripDarkColorSchemePart { get; set; }
        public Color GripLightColor { get; set; }
        public eColorSchemePart GripLightColorSchemePart { get; set; }
        public Color HotBackColor { get; set; }
        public Color HotBackColor2 { get; set; }
        public eColorSchemePart HotBackColor2SchemePart { get; set; }
        public eColorSchemePart HotBackColorSchemePart { get; set; }
        public Color HotExpandFillColor { get; set; }
        public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
        public Color HotExpandLineColor { get; set; }
        public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
        public Color HotGripDarkColor { get; set; }
        public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
        public Color HotGripLightColor { get; set; }
        public eColorSchemePart HotGripLightColorSchemePart { get; set; }
    }
}
