/*
 * Scans HTML in one of two modes, chosen by whether baseURI is set. GetReferencedResources sets
 * baseURI to the file's folder and collects the local file paths reached from src and href
 * attributes, and from CSS url() values in style attributes and style elements. ProcessHTMLContent
 * leaves baseURI null, so relative references are cut down to their last path segment and the
 * rewritten HTML is returned. The parser calls ProcessTag for each tag and ProcessContent for
 * text. _state, set by style tags, decides whether text is treated as CSS.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Torrerix.Base.HTMLParser;
using Torrerix.Base;
using System.IO;

namespace Torrerix.IntraWeb.Studio
{
   class HTMLImportProcessor2 : IHTMLProcessor
   {
       public static string[] GetReferencedResources(string filePath)
       {
           var processor = new HTMLImportProcessor2();
           // The trailing separator makes the folder itself the base. Without it, resolving
           // "a.png" against "C:\site" would replace "site" rather than append to it.
           string baseStr = Path.GetDirectoryName(filePath) + Path.DirectorySeparatorChar;
           processor.baseURI = new Uri(baseStr);
           var html = "";
           using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
           {
               html = Utils.ReadupUTF8Stream(fs);
           }
           var parser = new HTMLParser(html);
           parser.ParseAndProcess(processor);

           return processor.referencedURI.ToArray();
       }

       public static string ProcessHTMLContent(string html)
       {
           var processor = new HTMLImportProcessor2();
           var parser = new HTMLParser(html);

           string result = parser.ParseAndProcess(processor);

           return result;
       }

       List<String> referencedURI = new List<string>();

       private string CSSURLEvaluator(Match match)
       {
           // Group 1 keeps any quotes around the url, so they are trimmed before the value is
           // split or resolved, and put back around a rewritten value.
           var url = match.Groups[1].Value.Trim('"', '\'');
           // Example: a group of "\"img/a.png\"" trims to img/a.png, which is shorter, so the
           // quote is "\"".
           var quote = match.Groups[1].Value.Length > url.Length ? match.Groups[1].Value.Substring(0, 1) : "";
           if (baseURI == null)
           {
               // Do not change URL NOR handle it removing paths
               Uri localURI;
               
               if (Uri.TryCreate(url, UriKind.Relative, out localURI))
               {
                   int idx = url.LastIndexOf("/");
                   // Example: "img/a.png" gives idx 3 and becomes "a.png". For "img/", idx is the
                   // last index, so the value is kept whole.
                   if (idx > -1 && idx < url.Length - 1)
                   {
                       url = url.Substring(idx + 1);
                   }
                   return "url(" + quote + url + quote + ")";
               }
           }
           else
           {
               // Convert relative URLs to absolute URLs
               Uri absoluteURI;
               // An absolute http URL resolves to a non-file URI, so only local files are
               // recorded.
               if (Uri.TryCreate(baseURI, url, out absoluteURI) && absoluteURI.IsFile)
               {
                   var file = absoluteURI.LocalPath;
                   // The check stops a file that is referenced several times from being listed
                   // more than once.
                   if (!referencedURI.Contains(file))
                   {
                       referencedURI.Add(absoluteURI.LocalPath);
                   }
               }
           }
           // With baseURI set, and for absolute URLs when it is null, the url() text is returned
           // unchanged.
           return match.Value;
       }

       private string ProcessCSS(string css)
       {
           // The non-greedy group stops at the first ')', and Singleline lets a url() span lines.
           Regex regex = new Regex("url\\((.*?)\\)", RegexOptions.Singleline);
           var res = regex.Replace(css, CSSURLEvaluator);
           
           return res;
       }

       enum State
       {
           NONE,
           IN_STYLE_ELEMENT
       }

       State _state = State.NONE;

       /// <summary>
       /// Style start and end tags only switch _state and return, so their attributes are not
       /// scanned.
       /// </summary>
       void IHTMLProcessor.ProcessTag(HTMLTag tag)
       {
           string tagName = tag.qName.ToLower();

           if (tagName == "style" && !tag.IsEndTag())
           {
               _state = State.IN_STYLE_ELEMENT;
               return;
           }

           if (tagName == "style" && tag.IsEndTag())
           {
               _state = State.NONE;
               return;
           }
           foreach (HTMLAttr att in tag.attributes)
           {
               string qName = att.qName.ToLower();
               string v = att.GetValue();
               if (qName == "style")
               {
                   var newStyle = ProcessCSS(v);
                   // With baseURI set, the evaluator changes nothing, so the attribute is only
                   // rewritten in ProcessHTMLContent mode.
                   if (newStyle != v)
                   {
                       att.SetValue(newStyle);
                   }
               }
               else if (qName == "src" || qName == "href")
               {
                   if (baseURI == null)
                   {
                       // Do not change URL NOR handle it removing paths
                       Uri localURI;

                       if (Uri.TryCreate(v, UriKind.Relative, out localURI))
                       {
                           int idx = v.LastIndexOf("/");
                           if (idx > -1 && idx < v.Length - 1)
                           {
                               v = v.Substring(idx + 1);
                           }
                           att.SetValue(v);
                       }
                   }
                   else
                   {
                       // Convert relative URLs to absolute URLs
                       Uri absoluteURI;
                       if (Uri.TryCreate(baseURI, v, out absoluteURI) && absoluteURI.IsFile)
                       {
                           var file = absoluteURI.LocalPath;
                           if (!referencedURI.Contains(file))
                           {
                               referencedURI.Add(absoluteURI.LocalPath);
                           }
                       }
                   }
               }
           }
       }

       string IHTMLProcessor.ProcessContent(string content)
       {
           // Text is rewritten as CSS only between a style start tag and its end tag.
           if (_state == State.IN_STYLE_ELEMENT)
           {
               var res = ProcessCSS(content);

               return res;
           }

           return content;
       }

       string IHTMLProcessor.ProcessSpecialTag(string specialTag)
       {
           return specialTag;
       }

       /// <summary>
       /// This stays null for ProcessHTMLContent, which selects the path-stripping branches.
       /// </summary>
       Uri baseURI = null;
   }
}
