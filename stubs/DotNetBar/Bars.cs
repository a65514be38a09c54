// Stand-in for DevComponents DotNetBar (DevComponents.DotNetBar2.dll): bars and the ribbon (Bar, ContextMenuBar,
// RibbonBar, RibbonControl, RibbonPanel, RibbonTabItem), each backed by a plain WinForms ToolStrip.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A bar of items shown by a ToolStrip filling the control.</summary>
    public partial class Bar : Control, IItemHost, ISupportInitialize
    {
        internal readonly ToolStrip Strip = new ToolStrip();

        public Bar()
        {
            Items = new ItemCollection(this);
            Strip.Dock = DockStyle.Fill;
            Strip.AutoSize = false;
            Strip.GripStyle = ToolStripGripStyle.Hidden;
            Strip.ShowItemToolTips = true;
            Controls.Add(Strip);
        }

        public ItemCollection Items { get; private set; }
        public bool AntiAlias { get; set; }
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public int ItemSpacing { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }

        /// <summary>Raised for a click on any item this bar holds, with the item as sender.</summary>
        public event EventHandler ItemClick;
        /// <summary>Raised when a popup item of this bar opens, with the item as sender.</summary>
        public event PopupOpenEventHandler PopupOpen;

        internal void OnItemClick(BaseItem item, EventArgs e) { if (ItemClick != null) ItemClick(item, e); }
        internal void OnPopupOpen(BaseItem item, PopupOpenEventArgs e) { if (PopupOpen != null) PopupOpen(item, e); }

        void IItemHost.ItemsChanged() { RebuildItems(); }

        internal virtual void RebuildItems()
        {
            Strip.SuspendLayout();
            Strip.Items.Clear();
            foreach (BaseItem item in Items) item.AddViews(Strip.Items, false);
            Strip.ResumeLayout();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>Holds popup ButtonItems whose sub-items are shown as context menus (ButtonItem.Popup).</summary>
    public partial class ContextMenuBar : Bar
    {
        internal override void RebuildItems() { }

        protected override void SetVisibleCore(bool value) { base.SetVisibleCore(false); }

        /// <summary>Shows the popup item's sub-items when the control is right-clicked.</summary>
        public void SetContextMenuEx(Control control, BaseItem popupItem)
        {
            ButtonItem button = popupItem as ButtonItem;
            if (button == null) return;
            control.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) button.Popup(control.PointToScreen(e.Location)); };
        }
    }

    /// <summary>A titled group of items on a ribbon panel; the items flow, the title is shown beneath them.</summary>
    public partial class RibbonBar : Bar
    {
        private readonly Label _title = new Label();

        public RibbonBar()
        {
            Strip.LayoutStyle = ToolStripLayoutStyle.Flow;
            _title.Dock = DockStyle.Bottom;
            _title.Height = 15;
            _title.TextAlign = ContentAlignment.MiddleCenter;
            _title.Click += (s, e) => OnClick(e);
            Controls.Add(_title);
        }

        public bool AutoOverflowEnabled { get; set; }
        public string LicenseKey { get; set; }
        public bool ShowShortcutKeysInToolTips { get; set; }
        public eOrientation LayoutOrientation { get; set; }
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();

        protected override void OnTextChanged(EventArgs e)
        {
            _title.Text = Text;
            base.OnTextChanged(e);
        }
    }

    /// <summary>A ribbon tab: a button on the ribbon's tab strip that shows its Panel when checked.</summary>
    public partial class RibbonTabItem : ButtonItem
    {
        private RibbonPanel _panel;

        internal override ToolStripItem CreateView() { return new ToolStripButton(); }

        public RibbonPanel Panel
        {
            get { return _panel; }
            set { _panel = value; if (_panel != null) _panel.Visible = Checked; }
        }

        public override bool Checked
        {
            get { return base.Checked; }
            set
            {
                base.Checked = value;
                if (_panel != null) _panel.Visible = value;
                if (!value || ParentCollection == null) return;
                foreach (BaseItem item in ParentCollection)
                    if (item != this && item is RibbonTabItem && ((RibbonTabItem)item).Checked) ((RibbonTabItem)item).Checked = false;
            }
        }

        public void Select() { Checked = true; }

        protected override void OnClick(EventArgs e)
        {
            Select();
            base.OnClick(e);
        }

        internal override void AddViews(ToolStripItemCollection target, bool inMenu)
        {
            View.DisplayStyle = ToolStripItemDisplayStyle.Text;
            if (View != null) target.Add(View);
        }
    }

    /// <summary>The area under the ribbon tabs holding the RibbonBars of one tab.</summary>
    public partial class RibbonPanel : PanelEx
    {
    }

    /// <summary>The ribbon: a tab strip of its Items along the top, the checked tab's RibbonPanel below.</summary>
    public partial class RibbonControl : Control, IItemHost
    {
        private readonly ToolStrip _tabs = new ToolStrip();

        public RibbonControl()
        {
            Items = new ItemCollection(this);
            _tabs.Dock = DockStyle.None;
            _tabs.AutoSize = false;
            _tabs.Height = 25;
            _tabs.GripStyle = ToolStripGripStyle.Hidden;
            _tabs.ShowItemToolTips = true;
            Controls.Add(_tabs);
        }

        public ItemCollection Items { get; private set; }
        public Font KeyTipsFont { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public int TabGroupHeight { get; set; }

        public RibbonTabItem SelectedRibbonTabItem
        {
            get { foreach (BaseItem item in Items) if (item is RibbonTabItem && ((RibbonTabItem)item).Checked) return (RibbonTabItem)item; return null; }
            set { if (value != null) value.Select(); }
        }

        public override Rectangle DisplayRectangle
        {
            get { Rectangle r = ClientRectangle; r.Y += _tabs.Height; r.Height = Math.Max(0, r.Height - _tabs.Height); return r; }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            _tabs.SetBounds(0, 0, ClientSize.Width, _tabs.Height);
            base.OnLayout(e);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (SelectedRibbonTabItem == null)
                foreach (BaseItem item in Items) if (item is RibbonTabItem) { ((RibbonTabItem)item).Select(); break; }
        }

        void IItemHost.ItemsChanged()
        {
            _tabs.SuspendLayout();
            _tabs.Items.Clear();
            foreach (BaseItem item in Items) item.AddViews(_tabs.Items, false);
            _tabs.ResumeLayout();
        }
    }
}
