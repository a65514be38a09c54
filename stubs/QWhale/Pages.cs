// Stand-in for the QWhale print page settings (SyntaxEdit.Pages.DefaultPage.Header/Footer): value holders only.
using System.Drawing;

namespace QWhale.Common
{
    public class PageSettings
    {
        public PageLayout DefaultPage { get; } = new PageLayout();
    }

    public class PageLayout
    {
        public PageBand Header { get; } = new PageBand();
        public PageBand Footer { get; } = new PageBand();
    }

    public class PageBand
    {
        public Font Font { get; set; }
    }
}
