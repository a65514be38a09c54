using System;
using System.Collections.Generic;
using System.Text;

namespace Torrerix.Base.HTMLParser
{
	/// <summary>
	/// One attribute of a tag. Value is the text between the quotes as written (entities are not
	/// decoded). Until SetValue is called the attribute writes itself back exactly as it was read.
	/// </summary>
	public class HTMLAttr
	{
		public string qName;
		internal string leading;
		private string _raw;
		private string _value;
		private char _quote;
		private bool _modified;

		internal HTMLAttr(string name, string value, char quote, string raw, string leading)
		{
			this.qName = name;
			this._value = value;
			this._quote = quote;
			this._raw = raw;
			this.leading = leading;
		}

		/// <summary>
		/// The value, or "" for an attribute written without one (such as "checked").
		/// </summary>
		public string GetValue()
		{
			return (_value != null) ? _value : "";
		}

		public void SetValue(string value)
		{
			_value = value;
			_modified = true;
		}

		/// <summary>
		/// A changed value keeps the attribute's quote character; double quotes are used when it
		/// had none or when the value holds that quote.
		/// </summary>
		public override string ToString()
		{
			if (!_modified)
			{
				return _raw;
			}
			char quote = (_quote == '\'' && _value.IndexOf('\'') < 0) ? '\'' : '"';
			string value = (quote == '"') ? _value.Replace("\"", "&quot;") : _value;
			return qName + "=" + quote + value + quote;
		}
	}

	/// <summary>
	/// A start or end tag with its attributes. ToString gives the tag back as written, with any
	/// attribute values changed through SetValue.
	/// </summary>
	public class HTMLTag
	{
		public string qName;
		public List<HTMLAttr> attributes = new List<HTMLAttr>();
		private bool _isEndTag;
		private bool _isEmptyTag;
		private string _tail;

		internal HTMLTag(string name, bool isEndTag)
		{
			this.qName = name;
			this._isEndTag = isEndTag;
		}

		internal string Tail
		{
			set
			{
				_tail = value;
				_isEmptyTag = value.TrimEnd('>').TrimEnd().EndsWith("/");
			}
		}

		public bool IsEndTag()
		{
			return _isEndTag;
		}

		/// <summary>
		/// True for a tag closed in itself, such as &lt;br/&gt;.
		/// </summary>
		internal bool IsEmptyTag()
		{
			return _isEmptyTag;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(_isEndTag ? "</" : "<").Append(qName);
			foreach (HTMLAttr attr in attributes)
			{
				sb.Append(attr.leading).Append(attr.ToString());
			}
			sb.Append(_tail);
			return sb.ToString();
		}
	}

	/// <summary>
	/// Receives the parts of a document in order from HTMLParser.ParseAndProcess. Tags may be
	/// changed in place; text and special tags (comments, declarations, processing
	/// instructions) are replaced by what the processor returns.
	/// </summary>
	public interface IHTMLProcessor
	{
		void ProcessTag(HTMLTag tag);
		string ProcessContent(string content);
		string ProcessSpecialTag(string specialTag);
	}
}
