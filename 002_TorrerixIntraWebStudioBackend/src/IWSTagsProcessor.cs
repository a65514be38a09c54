using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;

namespace Torrerix.IntraWeb.Studio.Backend
{
	/// <summary>
	/// Text helpers for the IWS tag language: tags are written {%NAME%}, where NAME is a variable
	/// (TITLE, PROJECT.box??title=Hi, URL.DOC.42, ...), and an escaped tag {%%NAME%%} is left alone
	/// until publishing turns it back into {%NAME%}.
	/// </summary>
	public class IWSTagsProcessor
	{
		/// <summary>
		/// One unescaped tag on one line. Group 2 is the text between "{%" and "%}".
		/// </summary>
		public static readonly Regex iwsVariableRegex = new Regex(@"(\{%)(?!%)(.*?)(?<!%)(%\})");

		private static readonly Regex urlEncodedTagStart = new Regex("%7B%25", RegexOptions.IgnoreCase);
		private static readonly Regex urlEncodedTagEnd = new Regex("%25%7D", RegexOptions.IgnoreCase);

		/// <summary>
		/// Brings tags into the form the renderer looks for: URL-encoded brackets that editors write
		/// into href and src values ("%7B%25URL.DOC.5%25%7D") become "{%URL.DOC.5%}", blanks just
		/// inside the brackets go, and the tag name (up to the first blank or "??") is upper-cased,
		/// so "{% Title %}" becomes "{%TITLE%}". Parameters after the name keep their case.
		/// </summary>
		public static string NormalizeIWSTags(string AText)
		{
			if (AText == null || AText.Length == 0)
				return AText;
			AText = urlEncodedTagStart.Replace(AText, "{%");
			AText = urlEncodedTagEnd.Replace(AText, "%}");
			return iwsVariableRegex.Replace(AText, new MatchEvaluator(NormalizeTag));
		}

		private static string NormalizeTag(Match AMatch)
		{
			string tag = AMatch.Groups[2].Value.Trim();
			int nameEnd = tag.Length;
			for (int i = 0; i < tag.Length; i++)
			{
				if (Char.IsWhiteSpace(tag[i]) || (tag[i] == '?' && i + 1 < tag.Length && tag[i + 1] == '?'))
				{
					nameEnd = i;
					break;
				}
			}
			return "{%" + tag.Substring(0, nameEnd).ToUpper() + tag.Substring(nameEnd) + "%}";
		}

		/// <summary>
		/// The content between the opening and the closing tag of the named element, e.g. the
		/// inside of &lt;BODY ...&gt;...&lt;/BODY&gt;; the case of the tag does not matter. Text
		/// without the opening tag is returned whole; a missing closing tag takes the rest.
		/// </summary>
		public static string GetInnerHTML(string AText, string ATagName)
		{
			if (AText == null)
				return AText;
			string upper = AText.ToUpper();
			string openTag = "<" + ATagName.ToUpper();
			int start = upper.IndexOf(openTag);
			while (start != -1)
			{
				int next = start + openTag.Length;
				if (next < upper.Length && (upper[next] == '>' || upper[next] == '/' || Char.IsWhiteSpace(upper[next])))
					break;
				start = upper.IndexOf(openTag, next);
			}
			if (start == -1)
				return AText;
			int contentStart = upper.IndexOf('>', start);
			if (contentStart == -1)
				return AText;
			contentStart++;
			int contentEnd = upper.LastIndexOf("</" + ATagName.ToUpper());
			if (contentEnd < contentStart)
				contentEnd = AText.Length;
			return AText.Substring(contentStart, contentEnd - contentStart);
		}

		/// <summary>
		/// Replaces AFrom with ATo. With an empty ATo the link that holds AFrom is removed whole,
		/// so a "next page" link disappears on the last page.
		/// </summary>
		public static string SmartUrlReplace(string AText, string AFrom, string ATo, MarkupSchema ASchema)
		{
			if (ATo != null && ATo.Length > 0)
				return AText.Replace(AFrom, ATo);
			int pos = AText.IndexOf(AFrom);
			while (pos >= 0)
			{
				AText = RemoveATag(AText, pos, ASchema);
				pos = AText.IndexOf(AFrom);
			}
			return AText;
		}

		/// <summary>
		/// Removes the link element (&lt;A&gt; in HTML, &lt;Hyperlink&gt; in XAML) that holds the
		/// position APos, from its opening tag to its closing tag. A tag at APos that stands in no
		/// link is removed on its own.
		/// </summary>
		public static string RemoveATag(string AText, int APos, MarkupSchema ASchema)
		{
			string element = ASchema == MarkupSchema.XAML ? "HYPERLINK" : "A";
			string upper = AText.ToUpper();
			string openTag = "<" + element;
			string closeTag = "</" + element;

			int start = upper.LastIndexOf(openTag, APos);
			while (start != -1)
			{
				int next = start + openTag.Length;
				if (next < upper.Length && (upper[next] == '>' || Char.IsWhiteSpace(upper[next])))
					break;
				start = start > 0 ? upper.LastIndexOf(openTag, start - 1) : -1;
			}
			int lastClose = upper.LastIndexOf(closeTag, APos);
			if (start != -1 && lastClose < start)
			{
				int close = upper.IndexOf(closeTag, APos);
				if (close != -1)
				{
					int end = upper.IndexOf('>', close);
					if (end != -1)
						return AText.Remove(start, end + 1 - start);
				}
			}

			// not inside a link: drop the tag itself
			int tagEnd = AText.IndexOf("%}", APos);
			if (tagEnd == -1)
				return AText.Remove(APos, 2);
			return AText.Remove(APos, tagEnd + 2 - APos);
		}

		/// <summary>
		/// Removes the tags that are left after all variables are evaluated. URL tags stay, as
		/// ResolveURLs turns them into links afterwards, and so do escaped tags.
		/// </summary>
		public static string RemoveUnknownVariables(string AText)
		{
			if (AText == null)
				return AText;
			return iwsVariableRegex.Replace(AText, new MatchEvaluator(RemoveUnknownTag));
		}

		private static string RemoveUnknownTag(Match AMatch)
		{
			if (AMatch.Groups[2].Value.StartsWith("URL."))
				return AMatch.Value;
			return "";
		}

		/// <summary>
		/// Escapes every tag, {%X%} becoming {%%X%%}, so that inserted content is not evaluated.
		/// </summary>
		public static string EscapeIWSTags(string AText)
		{
			if (AText == null)
				return AText;
			return AText.Replace("{%", "{%%").Replace("%}", "%%}");
		}

		/// <summary>
		/// The names of the variables in AText that EvaluateVariables still has to replace, each
		/// once, or null when there are none. URL, request (HTTP., COOKIE., SERVER.), page and logo
		/// tags are left to the later steps of rendering; URL.RSS is a variable.
		/// </summary>
		public static ArrayList GetVariables(string AText)
		{
			if (AText == null)
				return null;
			ArrayList result = new ArrayList();
			foreach (Match match in iwsVariableRegex.Matches(AText))
			{
				string name = match.Groups[2].Value;
				if (name.Length == 0)
					continue;
				if (name.StartsWith("URL.") && name != "URL.RSS")
					continue;
				if (name.StartsWith("HTTP.") || name.StartsWith("COOKIE.") || name.StartsWith("SERVER.") || name.StartsWith("PAGES."))
					continue;
				if (name == "POWEREDBY" || name == "POWEREDBYIWS")
					continue;
				if (!result.Contains(name))
					result.Add(name);
			}
			if (result.Count == 0)
				return null;
			return result;
		}

		/// <summary>
		/// Splits AText at each ASeparator; an AEscape ("\??" for "??") stands for the separator
		/// as text and does not split.
		/// </summary>
		public static string[] SplitWithEscape(string AText, string ASeparator, string AEscape)
		{
			ArrayList parts = new ArrayList();
			StringBuilder current = new StringBuilder();
			int i = 0;
			while (i < AText.Length)
			{
				if (String.CompareOrdinal(AText, i, AEscape, 0, AEscape.Length) == 0)
				{
					current.Append(ASeparator);
					i += AEscape.Length;
				}
				else if (String.CompareOrdinal(AText, i, ASeparator, 0, ASeparator.Length) == 0)
				{
					parts.Add(current.ToString());
					current.Length = 0;
					i += ASeparator.Length;
				}
				else
				{
					current.Append(AText[i]);
					i++;
				}
			}
			parts.Add(current.ToString());
			return (string[])parts.ToArray(typeof(string));
		}
	}

	public class IWSUtils
	{
		public static DocumentType DocumentTypeFromInt(int ADocType)
		{
			return DataAccess.Document.IntToDocumentType(ADocType);
		}
	}
}
