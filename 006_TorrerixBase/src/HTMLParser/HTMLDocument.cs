using System;
using System.Collections.Generic;
using System.Text;

namespace Torrerix.Base.HTMLParser
{
	/// <summary>
	/// A node of the tree HTMLParser.ParseToDOM builds. GetOuterHTML writes the node back as
	/// HTML, with any attribute changes made through its tags.
	/// </summary>
	public abstract class HTMLNode
	{
		public abstract string GetOuterHTML();

		internal abstract void WriteTo(StringBuilder sb);
	}

	/// <summary>
	/// Text, or a piece kept as written: a comment, a declaration or an end tag that closes
	/// nothing.
	/// </summary>
	public class HTMLTextNode : HTMLNode
	{
		private string _text;

		internal HTMLTextNode(string text)
		{
			_text = text;
		}

		public override string GetOuterHTML()
		{
			return _text;
		}

		internal override void WriteTo(StringBuilder sb)
		{
			sb.Append(_text);
		}
	}

	public class HTMLElement : HTMLNode
	{
		private HTMLTag _startTag;
		private HTMLTag _endTag;
		private List<HTMLNode> _children = new List<HTMLNode>();

		internal HTMLElement(HTMLTag startTag)
		{
			_startTag = startTag;
		}

		public HTMLTag getStartTag()
		{
			return _startTag;
		}

		/// <summary>
		/// Stays null when the element has no end tag in the source.
		/// </summary>
		internal HTMLTag EndTag
		{
			set { _endTag = value; }
		}

		internal void AppendChild(HTMLNode node)
		{
			_children.Add(node);
		}

		/// <summary>
		/// Every element below this one with the given tag name (any case), in document order.
		/// </summary>
		public HTMLNodeList GetElementsByTagName(string name)
		{
			List<HTMLNode> result = new List<HTMLNode>();
			CollectElements(name, result);
			return new HTMLNodeList(result);
		}

		private void CollectElements(string name, List<HTMLNode> result)
		{
			foreach (HTMLNode node in _children)
			{
				HTMLElement element = node as HTMLElement;
				if (element != null)
				{
					if (String.Equals(element._startTag.qName, name, StringComparison.OrdinalIgnoreCase))
					{
						result.Add(element);
					}
					element.CollectElements(name, result);
				}
			}
		}

		public override string GetOuterHTML()
		{
			StringBuilder sb = new StringBuilder();
			WriteTo(sb);
			return sb.ToString();
		}

		internal override void WriteTo(StringBuilder sb)
		{
			if (_startTag != null)
			{
				sb.Append(_startTag.ToString());
			}
			foreach (HTMLNode node in _children)
			{
				node.WriteTo(sb);
			}
			if (_endTag != null)
			{
				sb.Append(_endTag.ToString());
			}
		}
	}

	/// <summary>
	/// The root of the tree: an element without tags of its own, holding the top-level nodes.
	/// </summary>
	public class HTMLDocument : HTMLElement
	{
		internal HTMLDocument() : base(null)
		{
		}
	}

	public class HTMLNodeList
	{
		private List<HTMLNode> _nodes;

		internal HTMLNodeList(List<HTMLNode> nodes)
		{
			_nodes = nodes;
		}

		public int GetLength()
		{
			return _nodes.Count;
		}

		public HTMLNode Item(int index)
		{
			return _nodes[index];
		}
	}
}
