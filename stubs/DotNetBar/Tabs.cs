// Stand-in for DevComponents DotNetBar (DevComponents.DotNetBar2.dll): tabs (TabStrip, TabItem, TabControl,
// TabControlPanel). The tab strip is a WinForms ToolStrip of check buttons; the selected tab's AttachedControl
// is the one shown.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public partial class TabStripTabChangedEventArgs : EventArgs
    {
        public TabStripTabChangedEventArgs(TabItem oldTab, TabItem newTab, eEventSource eventSource)
        {
            OldTab = oldTab;
            NewTab = newTab;
            EventSource = eventSource;
        }

        public TabItem OldTab { get; private set; }
        public TabItem NewTab { get; private set; }
        public eEventSource EventSource { get; private set; }
    }

    public partial class TabItem : BaseItem
    {
        internal TabStrip Strip;

        public TabItem() { AttachView(new ToolStripButton()); }

        public TabItem(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        /// <summary>The control (usually a TabControlPanel) shown while this tab is selected.</summary>
        public Control AttachedControl { get; set; }

        protected override void OnClick(EventArgs e)
        {
            if (Strip != null) Strip.Select(this, eEventSource.Mouse);
            base.OnClick(e);
        }
    }

    public partial class TabsCollection : Collection<TabItem>
    {
        private readonly TabStrip _strip;
        internal TabsCollection(TabStrip strip) { _strip = strip; }

        protected override void InsertItem(int index, TabItem item) { base.InsertItem(index, item); item.Strip = _strip; _strip.TabsChanged(); }
        protected override void SetItem(int index, TabItem item) { base.SetItem(index, item); item.Strip = _strip; _strip.TabsChanged(); }
        protected override void RemoveItem(int index) { this[index].Strip = null; base.RemoveItem(index); _strip.TabsChanged(); }
        protected override void ClearItems() { foreach (TabItem t in this) t.Strip = null; base.ClearItems(); _strip.TabsChanged(); }
    }

    public partial class TabStrip : ToolStrip
    {
        public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);

        private TabItem _selected;
        private int _selectedIndex = -1;

        public TabStrip()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            Tabs = new TabsCollection(this);
        }

        public TabsCollection Tabs { get; private set; }
        public event SelectedTabChangedEventHandler SelectedTabChanged;

        public TabItem SelectedTab
        {
            get
            {
                if (_selected == null && _selectedIndex >= 0 && _selectedIndex < Tabs.Count) _selected = Tabs[_selectedIndex];
                return _selected;
            }
            set { Select(value, eEventSource.Code); }
        }

        public int SelectedTabIndex
        {
            get { return SelectedTab == null ? _selectedIndex : Tabs.IndexOf(SelectedTab); }
            set
            {
                if (value >= 0 && value < Tabs.Count) Select(Tabs[value], eEventSource.Code);
                else { _selectedIndex = value; _selected = null; }
            }
        }

        internal void Select(TabItem tab, eEventSource source)
        {
            TabItem old = SelectedTab;
            _selected = tab;
            _selectedIndex = tab == null ? -1 : Tabs.IndexOf(tab);
            ShowSelection();
            if (old != tab && SelectedTabChanged != null) SelectedTabChanged(this, new TabStripTabChangedEventArgs(old, tab, source));
        }

        internal void TabsChanged()
        {
            SuspendLayout();
            Items.Clear();
            foreach (TabItem tab in Tabs) tab.AddViews(Items, false);
            ResumeLayout();
            ShowSelection();
        }

        private void ShowSelection()
        {
            TabItem selected = SelectedTab;
            foreach (TabItem tab in Tabs)
            {
                ((ToolStripButton)tab.View).Checked = tab == selected;
                if (tab.AttachedControl != null) tab.AttachedControl.Visible = tab == selected;
            }
        }
    }

    /// <summary>A tab strip along the top or bottom edge; the selected tab's panel fills the rest.</summary>
    public partial class TabControl : Control, ISupportInitialize
    {
        private readonly TabStrip _strip = new TabStrip();
        private eTabStripAlignment _alignment;

        public TabControl()
        {
            _strip.Dock = DockStyle.None;
            _strip.AutoSize = false;
            _strip.Height = 25;
            _strip.SelectedTabChanged += (s, e) => { if (SelectedTabChanged != null) SelectedTabChanged(this, e); };
            Controls.Add(_strip);
        }

        public TabsCollection Tabs { get { return _strip.Tabs; } }
        public TabItem SelectedTab { get { return _strip.SelectedTab; } set { _strip.SelectedTab = value; } }
        public int SelectedTabIndex { get { return _strip.SelectedTabIndex; } set { _strip.SelectedTabIndex = value; } }
        public event TabStrip.SelectedTabChangedEventHandler SelectedTabChanged;

        /// <summary>
        /// CanReorderTabs and SelectedTabFont are only held: tabs cannot be dragged into a new
        /// order and the selected tab keeps the strip's font, unlike DotNetBar, where these
        /// settings take effect.
        /// </summary>
        public bool CanReorderTabs { get; set; }
        public Font SelectedTabFont { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }
        public bool ThemeAware { get; set; }

        public eTabStripAlignment TabAlignment
        {
            get { return _alignment; }
            set { _alignment = value; PerformLayout(); }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = ClientRectangle;
                if (_alignment != eTabStripAlignment.Bottom) r.Y += _strip.Height;
                r.Height = Math.Max(0, r.Height - _strip.Height);
                return r;
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // Any alignment other than Bottom puts the strip at the top here, whereas DotNetBar's
            // TabControl can also place its tabs along the left or right edge.
            _strip.SetBounds(0, _alignment == eTabStripAlignment.Bottom ? ClientSize.Height - _strip.Height : 0, ClientSize.Width, _strip.Height);
            base.OnLayout(e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public partial class TabControlPanel : PanelEx
    {
        public TabItem TabItem { get; set; }
        public bool ThemeAware { get; set; }
        public ColorScheme ColorScheme { get; } = new ColorScheme();
    }
}
