/*
 * Rewrites and collects the src and href values in HTML tags. ProcessHTMLContent finds each tag,
 * TagEvaluator finds its src/href attributes, and AttrEvaluator cuts relative values down to a
 * bare file name, so src="img/a.png" becomes src="a.png". GetReferencedResources reads an HTML
 * file and uses the same patterns to gather the distinct local file paths those attributes name.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using Torrerix.Base;


namespace Torrerix.IntraWeb.Studio
{
  public class HTMLImportProcessor
  {
    private HTMLImportProcessor()
    {
    }

    public static string ProcessHTMLContent(string html)
    {
      Regex rx = new Regex(@"<(.*?)>", RegexOptions.Singleline);
      html = rx.Replace(html, new MatchEvaluator(TagEvaluator));

      return html;
    }

    
    public static string[] GetReferencedResources(string filePath)
    {
      List<string> c = new List<string>();
      // The trailing separator makes relative references resolve inside this directory; without
      // it, the last folder name would be replaced.
      string root = Path.GetDirectoryName(filePath) + Path.DirectorySeparatorChar;
      Uri rootUri = new Uri(root);


      String html;
      using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
      {
        html = Utils.ReadupUTF8Stream(fs);
      }

      Regex rx = new Regex(@"<(.*?)>", RegexOptions.Singleline);
      MatchCollection mcTags = rx.Matches(html);
      foreach (Match mtag in mcTags)
      {
        String tag = mtag.Groups[1].Value;

        // Group 6 is the opening quote, and \6 requires the same closing quote, so group 7 holds a
        // quoted value and group 8 an unquoted word.
        String pattern = @"(([""'])(.*?)\6)|(\w+)";
        //if (src) or href
        Regex r = new Regex(@"((src)|(href))\s*=\s*(" + pattern + @")", RegexOptions.IgnoreCase);
        MatchCollection gps = r.Matches(tag);
        foreach (Match m in gps)
        {
          string gName = m.Groups[1].Value;

          string oldFile = m.Groups[7].Value.Length == 0 ? m.Groups[8].Value : m.Groups[7].Value;
          oldFile = oldFile.Trim();
          Uri result;
          // Web addresses resolve to non-file URIs and are skipped; repeated paths are kept once,
          // in first-seen order.
          if (Uri.TryCreate(rootUri, oldFile, out result) && result.IsFile)
          {
            String refr = result.LocalPath;
            if (!c.Contains(refr))
            {
              c.Add(result.LocalPath);
            }
          }
        }
      }
      return c.ToArray();
    }

    static String TagEvaluator(Match match)
    {
      String text = match.Groups[1].Value;

      //match all attributes in the tag
      String pattern = @"(([""'])(.*?)\6)|(\w+)";
      //if (src) or href
      Regex r = new Regex(@"((src)|(href))\s*=\s*(" + pattern + @")", RegexOptions.IgnoreCase);
      // match.Value includes the angle brackets, so the whole tag is returned with only its
      // src/href values changed.
      String result = r.Replace(match.Value, new MatchEvaluator(AttrEvaluator));


      return result;
    }

    static String AttrEvaluator(Match match)
    {
      String toReplace = match.Groups[1].Value;
      bool isNonAttr = match.Groups[7].Value.Length == 0;

      String oldFile = isNonAttr ? match.Groups[8].Value : match.Groups[7].Value;

      Uri result;
      if (Uri.TryCreate(oldFile, UriKind.Relative, out result))
      {
        //strip directories from file
        int pos = oldFile.LastIndexOf("/");
        // A value ending in "/", such as "dir/", is left whole.
        if (pos > -1 && pos < oldFile.Length - 1)
        {
          oldFile = oldFile.Substring(pos+1);
        }

        // Quoted values are always rewritten with double quotes, even if the tag used single
        // quotes.
        String res = isNonAttr ? toReplace + "=" + oldFile : toReplace + "=\"" + oldFile + "\"";

        return res;
      }
      return match.Value;
    }


  }
}
