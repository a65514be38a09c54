/*
 * Wraps an iws_custom element of the design view so that a property grid can edit it. Each string
 * property reads and writes one attribute through the base class's shared Get and Set, and the
 * Category and Description attributes shape how the grid lists them. IWSIterator covers the
 * iterator's values, and IWSIterator2 adds the display style of an iterator without a body.
 * IWSVariable also keeps the element's visible text in step with its name. Clearing a property
 * removes the attribute instead of storing an empty string.
 */
using System.ComponentModel;
using IHTMLElement = mshtml.IHTMLElement;

namespace Torrerix.IntraWeb.Studio.HTMLEditorMozilla
{
	/// <summary>
	/// Property-grid view of an iws_custom element: each property is one of its attributes, which
	/// the post-processor turns into the values of the {%...%} tag.
	/// </summary>
	public abstract class IWSElement
	{
		/// <summary>
		/// The live element in the design view's document. Every property reads and writes it
		/// directly, so each edit lands in the document at once.
		/// </summary>
		protected readonly IHTMLElement _element;

		protected IWSElement(IHTMLElement element)
		{
			_element = element;
		}

		/// <summary>
		/// A missing attribute, or one whose value is not a string, comes back as null through the
		/// as cast.
		/// </summary>
		protected string Get(string name)
		{
			return _element.getAttribute(name, 0) as string;
		}

		/// <summary>
		/// Null or empty removes the attribute, so the post-processor, which turns every remaining
		/// attribute into a KEY="value" pair, never writes an empty value for a cleared property.
		/// </summary>
		protected void Set(string name, string value)
		{
			if (string.IsNullOrEmpty(value))
				_element.removeAttribute(name, 0);
			else
				_element.setAttribute(name, value, 0);
		}
	}

	/// <summary>The opening tag of an iterator: {%ITERATOR ...%} ... {%/ITERATOR%}.</summary>
	public class IWSIterator : IWSElement
	{
		public IWSIterator(IHTMLElement element) : base(element) { }

		[Category("Iterator"), Description("FILES, TOC, SUBDIRS or SEARCH.")]
		public string Type { get { return Get("type"); } set { Set("type", value); } }

		[Category("Iterator"), Description("Prefix of the item variables, e.g. NAME.TITLE.")]
		public string Name { get { return Get("name"); } set { Set("name", value); } }

		[Category("Iterator"), Description("Folder to iterate, relative to the page's folder.")]
		public string BaseDir { get { return Get("basedir"); } set { Set("basedir", value); } }

		[Category("Iterator"), Description("Regular expression the names must match.")]
		public string Regex { get { return Get("regex"); } set { Set("regex", value); } }

		[Category("Iterator")]
		public string IncludeSubDirs { get { return Get("includesubdirs"); } set { Set("includesubdirs", value); } }

		[Category("Iterator")]
		public string IncludeSelf { get { return Get("includeself"); } set { Set("includeself", value); } }

		[Category("Iterator")]
		public string Reverse { get { return Get("reverse"); } set { Set("reverse", value); } }

		[Category("Iterator")]
		public string Random { get { return Get("random"); } set { Set("random", value); } }

		[Category("Iterator")]
		public string MaxItems { get { return Get("maxitems"); } set { Set("maxitems", value); } }

		[Category("Iterator")]
		public string ItemsPerPage { get { return Get("itemsperpage"); } set { Set("itemsperpage", value); } }

		[Category("Iterator")]
		public string FileName { get { return Get("filename"); } set { Set("filename", value); } }
	}

	/// <summary>An iterator without a body of its own: DISPLAY makes the list it shows.</summary>
	public class IWSIterator2 : IWSIterator
	{
		public IWSIterator2(IHTMLElement element) : base(element) { }

		[Category("Iterator"), Description("BULLETS or NUMBERS.")]
		public string Display { get { return Get("display"); } set { Set("display", value); } }
	}

	/// <summary>A variable tag {%NAME%}.</summary>
	public class IWSVariable : IWSElement
	{
		public IWSVariable(IHTMLElement element) : base(element) { }

		[Category("Variable")]
		public string Name
		{
			get { return Get("name"); }
			// The element's text is replaced as well as the attribute, so the design view shows
			// the new name. The post-processor builds the {%...%} tag from the name attribute
			// only.
			set
			{
				Set("name", value);
				_element.innerText = value;
			}
		}
	}
}
