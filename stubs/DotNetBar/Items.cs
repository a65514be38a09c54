// Stand-in for DevComponents DotNetBar (DevComponents.DotNetBar2.dll): the bar items (BaseItem, ButtonItem,
// ItemContainer, LabelItem, TextBoxItem, ComboBoxItem, DockContainerItem). Each item is shown by one plain
// WinForms ToolStripItem (its "view"); clicking the view raises the item's Click.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;

namespace DevComponents.DotNetBar
{
    /// <summary>A control that shows a list of items (bars, ribbon); told when its list changes.</summary>
    internal interface IItemHost
    {
        void ItemsChanged();
    }

    public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);

    public partial class PopupOpenEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>A list of items owned by an item (its SubItems) or by a control (its Items).</summary>
    public partial class ItemCollection : Collection<BaseItem>
    {
        internal readonly object Owner;
        private bool _suspended;

        internal ItemCollection(object owner) { Owner = owner; }

        public BaseItem this[string name]
        {
            get { foreach (BaseItem item in this) if (item.Name == name) return item; return null; }
        }

        public bool Contains(string name) { return this[name] != null; }

        public void AddRange(BaseItem[] items)
        {
            _suspended = true;
            try { foreach (BaseItem item in items) Add(item); }
            finally { _suspended = false; }
            Changed();
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            item.ParentCollection = this;
            Changed();
        }

        protected override void SetItem(int index, BaseItem item)
        {
            base.SetItem(index, item);
            item.ParentCollection = this;
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            this[index].ParentCollection = null;
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            foreach (BaseItem item in this) item.ParentCollection = null;
            base.ClearItems();
            Changed();
        }

        internal void Changed()
        {
            if (_suspended) return;
            if (Owner is BaseItem) ((BaseItem)Owner).OnSubItemsChanged();
            else if (Owner is IItemHost) ((IItemHost)Owner).ItemsChanged();
        }
    }

    public partial class ShortcutsCollection : Collection<eShortcut>
    {
        private readonly BaseItem _owner;
        internal ShortcutsCollection(BaseItem owner) { _owner = owner; }

        protected override void InsertItem(int index, eShortcut item)
        {
            base.InsertItem(index, item);
            _owner.ApplyShortcuts();
        }
    }

    public partial class BaseItem : Component
    {
        private string _text = "", _tooltip = "", _globalName;
        private bool _enabled = true, _visible = true, _beginGroup;

        /// <summary>The WinForms item that shows this one; null for items that only group others.</summary>
        internal ToolStripItem View;
        internal ItemCollection ParentCollection;

        public BaseItem()
        {
            SubItems = new ItemCollection(this);
            Shortcuts = new ShortcutsCollection(this);
        }

        public string Name { get; set; }
        public string GlobalName
        {
            get { return string.IsNullOrEmpty(_globalName) ? Name : _globalName; }
            set { _globalName = value; }
        }

        public virtual string Text
        {
            get { return _text; }
            set { _text = value; if (View != null) View.Text = value; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; if (View != null) View.Enabled = value; }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; if (View != null) View.Available = value; else if (ParentCollection != null) ParentCollection.Changed(); }
        }

        public bool BeginGroup
        {
            get { return _beginGroup; }
            set { _beginGroup = value; if (ParentCollection != null) ParentCollection.Changed(); }
        }

        public string Tooltip
        {
            get { return _tooltip; }
            set { _tooltip = value; if (View != null) View.ToolTipText = value; }
        }

        public object Tag { get; set; }
        /// <summary>
        /// Stretch, MenuVisibility and RecentlyUsed are only stored in this stub and change nothing
        /// on screen. In DotNetBar, Stretch lets an item widen to fill its container, and
        /// VisibleIfRecentlyUsed hides menu items that were not used lately until the menu is
        /// expanded.
        /// </summary>
        public bool Stretch { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
        public bool RecentlyUsed { get; set; }
        public ItemCollection SubItems { get; private set; }
        public ShortcutsCollection Shortcuts { get; private set; }
        public BaseItem Parent { get { return ParentCollection == null ? null : ParentCollection.Owner as BaseItem; } }

        public event EventHandler Click;

        protected virtual void OnClick(EventArgs e)
        {
            if (Click != null) Click(this, e);
            Bar bar = HostBar;
            if (bar != null) bar.OnItemClick(this, e);
        }

        /// <summary>The Bar (e.g. a ContextMenuBar) whose Items hold this item, directly or through parents.</summary>
        internal Bar HostBar
        {
            get
            {
                BaseItem item = this;
                while (item.ParentCollection != null && item.ParentCollection.Owner is BaseItem) item = (BaseItem)item.ParentCollection.Owner;
                return item.ParentCollection == null ? null : item.ParentCollection.Owner as Bar;
            }
        }

        /// <summary>Sets up a newly made view from the item's values and routes its clicks.</summary>
        internal void AttachView(ToolStripItem view)
        {
            View = view;
            view.Text = _text;
            view.Enabled = _enabled;
            view.Available = _visible;
            view.ToolTipText = _tooltip;
            view.Click += (s, e) => OnClick(e);
        }

        /// <summary>Puts the views of this item into a WinForms item list; inMenu is true for drop-down lists.</summary>
        internal virtual void AddViews(ToolStripItemCollection target, bool inMenu)
        {
            if (_beginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
            if (View != null) target.Add(View);
        }

        internal virtual void OnSubItemsChanged()
        {
            if (ParentCollection != null) ParentCollection.Changed();
        }

        internal virtual void ApplyShortcuts() { }
    }

    /// <summary>Groups items; its sub-items are shown in line where the container stands.</summary>
    public partial class ItemContainer : BaseItem
    {
        /// <summary>
        /// LayoutOrientation, ItemSpacing and MinimumSize are kept but ignored here. AddViews
        /// always puts the sub-items in line in the host's own list. DotNetBar's ItemContainer
        /// instead arranges its sub-items itself, horizontally or vertically as LayoutOrientation
        /// says.
        /// </summary>
        public eOrientation LayoutOrientation { get; set; }
        public int ItemSpacing { get; set; }
        public Size MinimumSize { get; set; }

        internal override void AddViews(ToolStripItemCollection target, bool inMenu)
        {
            if (!Visible) return;
            if (BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
            foreach (BaseItem item in SubItems) item.AddViews(target, inMenu);
        }
    }

    /// <summary>A ToolStripMenuItem that also shows its checked state when it stands on a tool bar.</summary>
    internal partial class ButtonView : ToolStripMenuItem
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Checked && !IsOnDropDown) e.Graphics.DrawRectangle(SystemPens.Highlight, 0, 0, Width - 1, Height - 1);
        }
    }

    public partial class ButtonItem : BaseItem
    {
        private Image _image;
        private bool _checked, _fontBold;
        private string _fontName;
        private eButtonStyle _buttonStyle;
        private eImagePosition _imagePosition;
        private ContextMenuStrip _popup;

        public ButtonItem()
        {
            AttachView(CreateView());
            if (View is ToolStripDropDownItem)
                ((ToolStripDropDownItem)View).DropDownOpening += (s, e) => OnPopupOpen(new PopupOpenEventArgs());
        }

        public ButtonItem(string name, string text) : this()
        {
            Name = name;
            Text = text;
        }

        internal virtual ToolStripItem CreateView() { return new ButtonView(); }

        public event PopupOpenEventHandler PopupOpen;

        public Image Image
        {
            get { return _image; }
            set { _image = value; View.Image = value; }
        }

        public virtual bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                if (View is ToolStripMenuItem) ((ToolStripMenuItem)View).Checked = value;
                else if (View is ToolStripButton) ((ToolStripButton)View).Checked = value;
            }
        }

        public eButtonStyle ButtonStyle { get { return _buttonStyle; } set { _buttonStyle = value; } }

        public eImagePosition ImagePosition
        {
            get { return _imagePosition; }
            set
            {
                _imagePosition = value;
                View.TextImageRelation = value == eImagePosition.Top ? TextImageRelation.ImageAboveText
                    : value == eImagePosition.Bottom ? TextImageRelation.TextAboveImage
                    : value == eImagePosition.Right ? TextImageRelation.TextBeforeImage : TextImageRelation.ImageBeforeText;
            }
        }

        public bool FontBold
        {
            get { return _fontBold; }
            set { _fontBold = value; ApplyFont(); }
        }

        public string FontName
        {
            get { return _fontName; }
            set { _fontName = value; ApplyFont(); }
        }

        private void ApplyFont()
        {
            Font f = View.Font;
            View.Font = new Font(string.IsNullOrEmpty(_fontName) ? f.FontFamily.Name : _fontName, f.Size, _fontBold ? FontStyle.Bold : FontStyle.Regular);
        }

        internal override void AddViews(ToolStripItemCollection target, bool inMenu)
        {
            // On bars a button shows its image only unless it asks for text; in menus text is always shown.
            View.DisplayStyle = inMenu || _buttonStyle == eButtonStyle.ImageAndText || _image == null ? ToolStripItemDisplayStyle.ImageAndText
                : _buttonStyle == eButtonStyle.TextOnlyAlways ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.Image;
            if (View.DisplayStyle == ToolStripItemDisplayStyle.Image && string.IsNullOrEmpty(Tooltip)) View.ToolTipText = Text.Replace("&", "");
            base.AddViews(target, inMenu);
        }

        internal override void OnSubItemsChanged()
        {
            ToolStripDropDownItem dd = View as ToolStripDropDownItem;
            if (dd == null) return;
            dd.DropDownItems.Clear();
            foreach (BaseItem item in SubItems) item.AddViews(dd.DropDownItems, true);
        }

        internal override void ApplyShortcuts()
        {
            ToolStripMenuItem mi = View as ToolStripMenuItem;
            if (mi == null || Shortcuts.Count == 0) return;
            try { mi.ShortcutKeys = (Keys)Shortcuts[0]; } catch (Exception) { }
        }

        protected virtual void OnPopupOpen(PopupOpenEventArgs e)
        {
            if (PopupOpen != null) PopupOpen(this, e);
            Bar bar = HostBar;
            if (bar != null) bar.OnPopupOpen(this, e);
        }

        /// <summary>Shows the sub-items as a context menu at the given screen point.</summary>
        public void Popup(Point screenPoint)
        {
            PopupOpenEventArgs e = new PopupOpenEventArgs();
            OnPopupOpen(e);
            if (e.Cancel) return;
            if (_popup == null)
            {
                _popup = new ContextMenuStrip();
                _popup.Closed += (s, a) => OnSubItemsChanged();
            }
            _popup.Items.Clear();
            foreach (BaseItem item in SubItems) item.AddViews(_popup.Items, true);
            _popup.Show(screenPoint);
        }

        public void Popup(int x, int y) { Popup(new Point(x, y)); }
        public void PopupMenu(Point screenPoint) { Popup(screenPoint); }
        public void PopupMenu(int x, int y) { Popup(new Point(x, y)); }
    }

    public partial class LabelItem : BaseItem
    {
        private int _width;

        public LabelItem() { AttachView(new ToolStripLabel()); }

        /// <summary>
        /// BorderType and SingleLineColor are only stored in this stub, and the ToolStripLabel
        /// draws no border. DotNetBar's LabelItem draws the border given by BorderType, with
        /// SingleLineColor for a single line.
        /// </summary>
        public eBorderType BorderType { get; set; }
        public int PaddingLeft { get { return View.Padding.Left; } set { View.Padding = new Padding(value, View.Padding.Top, View.Padding.Right, View.Padding.Bottom); } }
        public int PaddingRight { get { return View.Padding.Right; } set { View.Padding = new Padding(View.Padding.Left, View.Padding.Top, value, View.Padding.Bottom); } }
        public Color SingleLineColor { get; set; }

        public int Width
        {
            get { return _width; }
            set { _width = value; View.AutoSize = value <= 0; if (value > 0) View.Width = value; }
        }
    }

    public partial class TextBoxItem : BaseItem
    {
        private string _caption = "";

        public TextBoxItem()
        {
            AttachView(new ToolStripTextBox());
            View.Text = "";
        }

        private ToolStripTextBox Box { get { return (ToolStripTextBox)View; } }

        /// <summary>The caption; the text typed in the box is ControlText.</summary>
        public override string Text { get { return _caption; } set { _caption = value; } }
        public string ControlText { get { return Box.Text; } set { Box.Text = value; } }
        public TextBox TextBox { get { return Box.TextBox; } }
        public bool AlwaysShowCaption { get; set; }
        public int TextBoxWidth { get { return Box.Width; } set { Box.AutoSize = false; Box.Width = value; } }
        public string SelectedText { get { return Box.SelectedText; } set { Box.SelectedText = value; } }
        public int SelectionLength { get { return Box.SelectionLength; } set { Box.SelectionLength = value; } }
        public int SelectionStart { get { return Box.SelectionStart; } set { Box.SelectionStart = value; } }

        public event KeyPressEventHandler KeyPress
        {
            add { Box.KeyPress += value; }
            remove { Box.KeyPress -= value; }
        }
    }

    public partial class ComboBoxItem : BaseItem
    {
        private string _caption = "";
        private bool _fontCombo;

        public ComboBoxItem()
        {
            ToolStripComboBox box = new ToolStripComboBox();
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            AttachView(box);
            box.Text = "";
            box.DropDown += (s, e) => { if (ExpandChange != null) ExpandChange(this, e); };
            box.DropDownClosed += (s, e) => { if (ExpandChange != null) ExpandChange(this, e); };
            box.TextChanged += (s, e) => { if (TextChanged != null) TextChanged(this, e); };
            // A choice the user commits in the list (the shown entry again included) is the item's Click. Mono's
            // DropDownList raises TextChanged only when the program sets the selection, never for a pick.
            box.ComboBox.SelectionChangeCommitted += (s, e) => OnClick(e);
        }

        private ComboBox Box { get { return ((ToolStripComboBox)View).ComboBox; } }

        public event EventHandler ExpandChange;
        public event EventHandler TextChanged;

        /// <summary>The caption of the item; the combo shows the selected entry.</summary>
        public override string Text { get { return _caption; } set { _caption = value; } }
        public ComboBox.ObjectCollection Items { get { return Box.Items; } }
        public object SelectedItem { get { return Box.SelectedItem; } set { Box.SelectedItem = value; } }
        public int SelectedIndex { get { return Box.SelectedIndex; } set { Box.SelectedIndex = value; } }
        public int ComboWidth { get { return View.Width; } set { View.AutoSize = false; View.Width = value; } }
        /// <summary>
        /// ItemHeight is only stored in this stub and never reaches the combo. In DotNetBar it sets
        /// the height of the entries in the drop-down list.
        /// </summary>
        public int ItemHeight { get; set; }
        public bool Expanded { get { return Box.DroppedDown; } set { Box.DroppedDown = value; } }

        /// <summary>When set, the combo lists the installed fonts as ComboItems carrying FontName.</summary>
        public bool FontCombo
        {
            get { return _fontCombo; }
            set
            {
                _fontCombo = value;
                if (!value) return;
                Box.Items.Clear();
                foreach (FontFamily family in FontFamily.Families)
                    Box.Items.Add(new ComboItem { Text = family.Name, FontName = family.Name });
            }
        }
    }

    /// <summary>An item that carries a control docked in a bar.</summary>
    public partial class DockContainerItem : BaseItem
    {
        public Control Control { get; set; }
    }
}
