using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio.HTMLEditorMozilla
{
	/// <summary>
	/// Turns the {%...%} tags of a stored page into iws_custom elements the designer can show and
	/// select: {%NAME%} becomes iwstype "var", {%ITERATOR ...%} "it_begin", {%/ITERATOR%} "it_end",
	/// and an iterator with an empty body (its DISPLAY makes the body) one "it" element. The tag's
	/// values are the element's attributes. Escaped tags ({%%...%%}) stay text. Tags inside markup
	/// (an href or src) stay where they are; an anchor's href tag is also kept in _iws_href, which
	/// the designer does not rewrite.
	/// </summary>
	public class PreProcessor
	{
		internal const string ElementName = "iws_custom";

		static readonly Regex MarkupRx = new Regex(@"<!--.*?-->|<[^>]*>", RegexOptions.Singleline);
		static readonly Regex IWSTagRx = new Regex(@"\{%(?!%)(/?)([^%]*?)%\}", RegexOptions.Singleline);
		static readonly Regex EmptyIteratorRx = new Regex(@"\{%ITERATOR(\s[^%]*?)?%\}\s*\{%/ITERATOR%\}", RegexOptions.IgnoreCase);
		static readonly Regex HrefRx = new Regex(@"\shref\s*=\s*(""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);
		internal static readonly Regex ValueRx = new Regex(@"([\w:\-]+)\s*=\s*(""([^""]*)""|'([^']*)'|([^\s""'>]+))");
		static readonly string[] RawTextTags = { "script", "style", "title", "textarea" };

		public static string PreProcessIWSTags(string html)
		{
			if (html == null)
				return null;
			StringBuilder sb = new StringBuilder();
			int pos = 0;
			string rawTag = null;
			foreach (Match m in MarkupRx.Matches(html))
			{
				string text = html.Substring(pos, m.Index - pos);
				sb.Append(rawTag == null ? ConvertText(text) : text);
				string tag = m.Value;
				Match name = Regex.Match(tag, @"^<(/?)([a-zA-Z]\w*)");
				if (name.Success)
				{
					string n = name.Groups[2].Value.ToLower();
					if (rawTag == null && name.Groups[1].Value == "" && Array.IndexOf(RawTextTags, n) >= 0)
						rawTag = n;
					else if (rawTag == n && name.Groups[1].Value == "/")
						rawTag = null;
					if (n == "a" && tag.IndexOf("_iws_href", StringComparison.OrdinalIgnoreCase) < 0)
					{
						Match href = HrefRx.Match(tag);
						if (href.Success && href.Value.IndexOf("{%") >= 0)
							tag = tag.Substring(0, href.Index + href.Length) + " _iws_href=" + href.Groups[1].Value + tag.Substring(href.Index + href.Length);
					}
				}
				sb.Append(tag);
				pos = m.Index + m.Length;
			}
			string rest = html.Substring(pos);
			sb.Append(rawTag == null ? ConvertText(rest) : rest);
			return sb.ToString();
		}

		static string ConvertText(string text)
		{
			if (text.IndexOf("{%") < 0)
				return text;
			text = EmptyIteratorRx.Replace(text, m => Element("it", m.Groups[1].Value, "ITERATOR"));
			return IWSTagRx.Replace(text, delegate(Match m)
			{
				string body = m.Groups[2].Value.Trim();
				if (m.Groups[1].Value == "/")
					return body.ToUpper() == "ITERATOR" ? Element("it_end", "", "/ITERATOR") : m.Value;
				if (body.ToUpper().StartsWith("ITERATOR") && (body.Length == 8 || char.IsWhiteSpace(body[8])))
					return Element("it_begin", body.Substring(8), "ITERATOR");
				return "<" + ElementName + " iwstype=\"var\" name=\"" + HttpUtility.HtmlAttributeEncode(body) + "\">" + HttpUtility.HtmlEncode(body) + "</" + ElementName + ">";
			});
		}

		/// <summary>An iws_custom element holding the values of "NAME=value" pairs as attributes.</summary>
		static string Element(string type, string values, string label)
		{
			StringBuilder sb = new StringBuilder("<" + ElementName + " iwstype=\"" + type + "\"");
			foreach (DictionaryEntry v in ParseValues(values))
				sb.Append(" " + (string)v.Key + "=\"" + HttpUtility.HtmlAttributeEncode((string)v.Value) + "\"");
			sb.Append(">" + label + "</" + ElementName + ">");
			return sb.ToString();
		}

		internal static IDictionary ParseValues(string values)
		{
			IDictionary ret = new System.Collections.Specialized.ListDictionary();
			foreach (Match m in ValueRx.Matches(values))
			{
				string value = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Success ? m.Groups[4].Value : m.Groups[5].Value;
				ret[m.Groups[1].Value.ToLower()] = HttpUtility.HtmlDecode(value);
			}
			return ret;
		}
	}

	/// <summary>
	/// Pre-processes a stored page for the designer and keeps what the designer would drop (the
	/// document type line) for HTMLPostProcessor.
	/// </summary>
	public class HTMLPreProcessor
	{
		string _docType;

		public string DocType
		{
			get { return _docType; }
		}

		public string PreProcess(string html)
		{
			Match m = Regex.Match(html, @"^\s*<!DOCTYPE[^>]*>", RegexOptions.IgnoreCase);
			_docType = m.Success ? m.Value.Trim() : null;
			return PreProcessor.PreProcessIWSTags(html);
		}
	}

	/// <summary>
	/// Turns the designer's source back into the stored page: iws_custom elements become {%...%}
	/// tags again, an anchor's _iws_href becomes its href, and a dropped document type line is put
	/// back.
	/// </summary>
	public class HTMLPostProcessor
	{
		static readonly Regex CustomRx = new Regex(@"<" + PreProcessor.ElementName + @"\b([^>]*?)(/>|>(.*?)</" + PreProcessor.ElementName + @"\s*>)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		static readonly Regex IwsHrefTagRx = new Regex(@"<a\b[^>]*\b_iws_href\s*=[^>]*>", RegexOptions.IgnoreCase);

		public static string PostProcess(HTMLPreProcessor preProcessor, string html, DataProviderBase dataProvider)
		{
			if (html == null)
				return null;
			html = CustomRx.Replace(html, delegate(Match m)
			{
				IDictionary values = PreProcessor.ParseValues(m.Groups[1].Value);
				string type = null;
				StringBuilder attrs = new StringBuilder();
				foreach (DictionaryEntry v in values)
				{
					string key = (string)v.Key;
					if (key == "iwstype")
						type = (string)v.Value;
					else if (key != "name" || type != "var")
						attrs.Append(" " + key.ToUpper() + "=\"" + v.Value + "\"");
				}
				switch (type)
				{
					case "var": return "{%" + values["name"] + "%}";
					case "it_begin": return "{%ITERATOR" + attrs + "%}";
					case "it_end": return "{%/ITERATOR%}";
					case "it": return "{%ITERATOR" + attrs + "%}{%/ITERATOR%}";
				}
				return m.Value;
			});
			html = IwsHrefTagRx.Replace(html, delegate(Match m)
			{
				string tag = m.Value;
				Match iws = Regex.Match(tag, @"\s_iws_href\s*=\s*(""[^""]*""|'[^']*'|[^\s>]+)", RegexOptions.IgnoreCase);
				tag = tag.Remove(iws.Index, iws.Length);
				Match href = Regex.Match(tag, @"\shref\s*=\s*(""[^""]*""|'[^']*'|[^\s>]+)", RegexOptions.IgnoreCase);
				string value = iws.Groups[1].Value;
				if (!value.StartsWith("\"") && !value.StartsWith("'"))
					value = "\"" + value + "\"";
				return href.Success ? tag.Remove(href.Index, href.Length).Insert(href.Index, " href=" + value) : tag.Insert(2, " href=" + value);
			});
			if (preProcessor != null && preProcessor.DocType != null && html.IndexOf("<!DOCTYPE", StringComparison.OrdinalIgnoreCase) < 0)
				html = preProcessor.DocType + "\r\n" + html;
			return html;
		}
	}

	/// <summary>Gives the page body the text direction of its language.</summary>
	public class HTMLi18nProcessor
	{
		public string Process(string html, string direction)
		{
			Match body = Regex.Match(html, @"<body\b[^>]*>", RegexOptions.IgnoreCase);
			if (!body.Success || Regex.IsMatch(body.Value, @"\sdir\s*=", RegexOptions.IgnoreCase))
				return html;
			return html.Insert(body.Index + 5, " dir=\"" + direction + "\"");
		}
	}
}
