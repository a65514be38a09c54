using System;
using System.Collections.Generic;
using System.Text;

namespace Torrerix.Base.HTMLParser
{
	/// <summary>
	/// Splits HTML into text, tags and special tags (comments, &lt;!...&gt; declarations,
	/// &lt;?...?&gt;). The content of script and style elements is one piece of text. Nothing of
	/// the source is dropped: written back in order, the pieces give the source again.
	/// </summary>
	public class HTMLParser
	{
		private enum TokenKind
		{
			Text,
			Tag,
			Special
		}

		private class Token
		{
			public TokenKind Kind;
			public string Text;
			public HTMLTag Tag;
		}

		private string _html;

		public HTMLParser(string html)
		{
			_html = (html != null) ? html : "";
		}

		/// <summary>
		/// Hands every piece to the processor in document order and returns the document rebuilt
		/// from what the processor made of them.
		/// </summary>
		public string ParseAndProcess(IHTMLProcessor processor)
		{
			StringBuilder sb = new StringBuilder();
			foreach (Token token in Tokenize())
			{
				switch (token.Kind)
				{
					case TokenKind.Text:
						sb.Append(processor.ProcessContent(token.Text));
						break;
					case TokenKind.Tag:
						processor.ProcessTag(token.Tag);
						sb.Append(token.Tag.ToString());
						break;
					case TokenKind.Special:
						sb.Append(processor.ProcessSpecialTag(token.Text));
						break;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Builds the element tree. An end tag closes the nearest open element of its name and
		/// any left open inside it; an end tag with no open element of its name is kept as a
		/// node of its own, so GetOuterHTML still gives the whole source.
		/// </summary>
		public HTMLDocument ParseToDOM()
		{
			HTMLDocument doc = new HTMLDocument();
			List<HTMLElement> open = new List<HTMLElement>();
			open.Add(doc);
			foreach (Token token in Tokenize())
			{
				HTMLElement current = open[open.Count - 1];
				if (token.Kind != TokenKind.Tag)
				{
					current.AppendChild(new HTMLTextNode(token.Text));
				}
				else if (!token.Tag.IsEndTag())
				{
					HTMLElement element = new HTMLElement(token.Tag);
					current.AppendChild(element);
					if (!token.Tag.IsEmptyTag() && !IsVoidElement(token.Tag.qName))
					{
						open.Add(element);
					}
				}
				else
				{
					int i = open.Count - 1;
					while (i > 0 && !String.Equals(open[i].getStartTag().qName, token.Tag.qName, StringComparison.OrdinalIgnoreCase))
					{
						i--;
					}
					if (i > 0)
					{
						open[i].EndTag = token.Tag;
						open.RemoveRange(i, open.Count - i);
					}
					else
					{
						current.AppendChild(new HTMLTextNode(token.Tag.ToString()));
					}
				}
			}
			return doc;
		}

		private static bool IsVoidElement(string name)
		{
			switch (name.ToLower())
			{
				case "area": case "base": case "basefont": case "br": case "col": case "embed":
				case "frame": case "hr": case "img": case "input": case "isindex": case "link":
				case "meta": case "param": case "source": case "wbr":
					return true;
			}
			return false;
		}

		private static bool IsNameChar(char c)
		{
			return Char.IsLetterOrDigit(c) || c == ':' || c == '_' || c == '-' || c == '.';
		}

		private List<Token> Tokenize()
		{
			List<Token> tokens = new List<Token>();
			int pos = 0;
			int textStart = 0;
			int len = _html.Length;
			while (pos < len)
			{
				if (_html[pos] != '<' || pos + 1 >= len)
				{
					pos++;
					continue;
				}
				char next = _html[pos + 1];
				int end;
				if (next == '!' || next == '?')
				{
					// Comments end at "-->", everything else of this kind at the next ">".
					if (String.CompareOrdinal(_html, pos, "<!--", 0, 4) == 0)
					{
						end = _html.IndexOf("-->", pos + 4, StringComparison.Ordinal);
						end = (end < 0) ? len : end + 3;
					}
					else
					{
						end = _html.IndexOf('>', pos + 2);
						end = (end < 0) ? len : end + 1;
					}
					AddText(tokens, textStart, pos);
					Token special = new Token();
					special.Kind = TokenKind.Special;
					special.Text = _html.Substring(pos, end - pos);
					tokens.Add(special);
					pos = textStart = end;
				}
				else if (Char.IsLetter(next) || (next == '/' && pos + 2 < len && Char.IsLetter(_html[pos + 2])))
				{
					AddText(tokens, textStart, pos);
					HTMLTag tag = ReadTag(ref pos);
					Token token = new Token();
					token.Kind = TokenKind.Tag;
					token.Tag = tag;
					tokens.Add(token);
					textStart = pos;

					// The content of script and style is text up to the matching end tag.
					string name = tag.qName.ToLower();
					if (!tag.IsEndTag() && !tag.IsEmptyTag() && (name == "script" || name == "style"))
					{
						end = _html.IndexOf("</" + name, pos, StringComparison.OrdinalIgnoreCase);
						pos = (end < 0) ? len : end;
						AddText(tokens, textStart, pos);
						textStart = pos;
					}
				}
				else
				{
					// A "<" that opens no tag, as in "a < b", is text.
					pos++;
				}
			}
			AddText(tokens, textStart, len);
			return tokens;
		}

		private void AddText(List<Token> tokens, int start, int end)
		{
			if (end > start)
			{
				Token token = new Token();
				token.Kind = TokenKind.Text;
				token.Text = _html.Substring(start, end - start);
				tokens.Add(token);
			}
		}

		/// <summary>
		/// Reads the tag starting at pos and leaves pos after its closing "&gt;" (or at the end of
		/// the source when the tag is never closed).
		/// </summary>
		private HTMLTag ReadTag(ref int pos)
		{
			int len = _html.Length;
			pos++;
			bool isEndTag = _html[pos] == '/';
			if (isEndTag)
			{
				pos++;
			}
			int nameStart = pos;
			while (pos < len && IsNameChar(_html[pos]))
			{
				pos++;
			}
			HTMLTag tag = new HTMLTag(_html.Substring(nameStart, pos - nameStart), isEndTag);

			while (true)
			{
				int leadStart = pos;
				while (pos < len && Char.IsWhiteSpace(_html[pos]))
				{
					pos++;
				}
				if (pos >= len || _html[pos] == '>' || (_html[pos] == '/' && pos + 1 < len && _html[pos + 1] == '>') || (_html[pos] == '/' && pos + 1 >= len))
				{
					// What is left (spaces, "/", ">") is the tail of the tag.
					int close = _html.IndexOf('>', pos);
					pos = (close < 0) ? len : close + 1;
					tag.Tail = _html.Substring(leadStart, pos - leadStart);
					return tag;
				}

				int attrStart = pos;
				while (pos < len && !Char.IsWhiteSpace(_html[pos]) && _html[pos] != '=' && _html[pos] != '>' && !(_html[pos] == '/' && pos + 1 < len && _html[pos + 1] == '>'))
				{
					pos++;
				}
				if (pos == attrStart)
				{
					// A stray "=" or "/": it is kept in the text of a nameless attribute.
					pos++;
				}
				string name = _html.Substring(attrStart, pos - attrStart);
				string value = null;
				char quote = '\0';

				int afterName = pos;
				while (pos < len && Char.IsWhiteSpace(_html[pos]))
				{
					pos++;
				}
				if (pos < len && _html[pos] == '=' && name != "=")
				{
					pos++;
					while (pos < len && Char.IsWhiteSpace(_html[pos]))
					{
						pos++;
					}
					if (pos < len && (_html[pos] == '"' || _html[pos] == '\''))
					{
						quote = _html[pos];
						int close = _html.IndexOf(quote, pos + 1);
						if (close < 0)
						{
							close = len;
						}
						value = _html.Substring(pos + 1, close - pos - 1);
						pos = Math.Min(close + 1, len);
					}
					else
					{
						int valueStart = pos;
						while (pos < len && !Char.IsWhiteSpace(_html[pos]) && _html[pos] != '>')
						{
							pos++;
						}
						value = _html.Substring(valueStart, pos - valueStart);
					}
				}
				else
				{
					// No value: the spaces after the name belong to the next attribute.
					pos = afterName;
				}
				tag.attributes.Add(new HTMLAttr(name, value, quote, _html.Substring(attrStart, pos - attrStart), _html.Substring(leadStart, attrStart - leadStart)));
			}
		}
	}
}
