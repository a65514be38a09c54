// Stand-in for Microsoft's mshtml interop (Microsoft.mshtml.dll): only the element interfaces that the
// HTML editor (005) reads. The editing control behind them supplies the implementations.
using System.Collections;

namespace mshtml
{
    public interface IHTMLElement
    {
        string tagName { get; }
        string innerText { get; set; }
        IHTMLElement parentElement { get; }
        object children { get; }
        object getAttribute(string strAttributeName, int lFlags);
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
        bool removeAttribute(string strAttributeName, int lFlags);
    }

    public interface IHTMLElementCollection : IEnumerable
    {
        int length { get; }
    }

    public interface IHTMLDocument2
    {
        IHTMLElementCollection anchors { get; }
    }
}
