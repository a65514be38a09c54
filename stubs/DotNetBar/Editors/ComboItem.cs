// Stand-in for DevComponents DotNetBar's editors (DevComponents.Editors.ComboItem): an entry of a ComboBoxItem.

namespace DevComponents.Editors
{
    public partial class ComboItem
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public string FontName { get; set; }

        public override string ToString() { return Text ?? ""; }
    }
}
