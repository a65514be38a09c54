/*
 * Turns stored documents into finished HTML or XAML pages for preview, deployment and relinking by
 * running their text through a chain of tag-expansion passes. GetFileContentForPreview and
 * GetFileContentForPublishing load a document item, wrap it in its template chain, then expand
 * iterators, navigation tags and variables, and ResolveURLs finally turns {%URL.…%} placeholders
 * into relative or absolute links. Many passes emit new {%…%} tags that a later pass resolves, so
 * the order of the passes matters. The instance fields Page, PageCount, PageLink and CurrentDoc
 * carry paging and link state between calls. Warnings for unknown names are appended to
 * DeployedErrors under its SyncRoot lock.
 */
using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using FirebirdSql.Data.FirebirdClient;
using Torrerix.Base;
using Torrerix.IntraWeb.Studio.DBCheck;
using System.Xml;
using System.Globalization;

namespace Torrerix.IntraWeb.Studio.Backend {

  /// <summary>
  /// One instance is bound to one project and one deploy target, loaded in the constructor. Its
  /// paging and link fields change while rendering, so it holds state between calls.
  /// </summary>
  public class Renderer
  {
    /// <summary>
    /// Document being rendered. The PATH properties in GetFolderProperty and GetDocProperty build
    /// links relative to its folder, so it must be set before those properties are evaluated.
    /// </summary>
    public DocInfo CurrentDoc;
    public ProjectInfo Project;
    public PublishingScope TypesToDeploy;
    public int[] ExplicitList;
    /// <summary>
    /// Its CurrentFolder and CurrentFile are put in front of every warning text written to
    /// DeployedErrors.
    /// </summary>
    public PublishingStatus DeployStatus;
    public ArrayList DeployedFiles;
    /// <summary>
    /// Collects warning texts. Each add is made under SyncRoot, and every writer first checks for
    /// null, so setting this field to null turns warnings off.
    /// </summary>
    public ArrayList DeployedErrors;
    public DeployInfo   Deploy;
    public DeployEngine DeployEngine;
    /// <summary>
    /// Zero-based page index of the iterator output being rendered. IterateFiles and IterateFolders
    /// take the slice for this page, and ResolveIteratorPagesVariables builds the previous and next
    /// links from it.
    /// </summary>
    public int Page;
    /// <summary>
    /// Total number of pages. IterateFiles or IterateFolders write it when ITEMSPERPAGE is
    /// positive, and ResolveIteratorPagesVariables reads it.
    /// </summary>
    public int PageCount;
    /// <summary>
    /// Page number of the link currently being built. ResolveURLs sets it from a
    /// {%URL.DOC.id.page%} tag and resets it to 0 afterwards. GetDocumentFileName reads it to add
    /// the '-n' suffix.
    /// </summary>
    public int PageLink;
    /// <summary>
    /// Extension appended to deployed document names. When it is empty, GetDocumentFileName falls
    /// back to the deploy's extension for names without a dot.
    /// </summary>
    public String Extension;
    private BackEnd _backend;
    /// <summary>
    /// Decides how GetDocumentFileName names files and how ResolveURLs treats links into other
    /// projects.
    /// </summary>
    private ContentRenderType _contentRenderType;

    // Constants
    private const String CBuildInVarPrefix      = "";
    private const String CCookieVarPrefix       = "COOKIE.";
    private const String CChangeLanguagePrefix  = "SETLANGUAGE.";

    /// <summary>
    /// Limit on the number of EvaluateVariables passes. Its value 10 is also the length of
    /// "{%URL.DOC." and "{%URL.RSS.", which ResolveURLs uses as a substring offset and as a skip
    /// distance.
    /// </summary>
    private const Int32  CMaxVarDepth           = 10;

    private const Boolean CAddLogoOnNoLogo      = true;
    private const Boolean CThrowExceptionOnNoLogo = false;

    internal const string NO_LANGUAGE          = "";
    internal const string IWS_PROJECT_VAR_PREFIX = "iwsprojvar_";

    // Constructor
    public Renderer(BackEnd ABackEnd, Int32 AProjectID, Int32 ADeployID, ContentRenderType contentRenderType) {
      // Project and deploy settings are fetched once here. They are reused for file extensions,
      // default document names and the multi-language flag.
      _contentRenderType = contentRenderType;
      _backend = ABackEnd;
      Project = _backend.GetProject(AProjectID);
      Deploy = _backend.GetDeploy(ADeployID);
      DeployStatus = new PublishingStatus();
      DeployedFiles = new ArrayList();
      DeployedErrors = new ArrayList();
   }

   public void AddWarning(String AFile, String AWarning) {
    }

    public void AddError(String AFile, String AError) {
   }

    /// <summary>
    /// Expands the {%PAGES.*%} tags of a paged iterator into {%URL.DOC.id.page%} placeholders,
    /// which ResolveURLs later turns into file names. On the first or last page, PREVIOUS or NEXT
    /// goes to SmartUrlReplace with an empty target. Example: Page 1 of 3 gives PREVIOUS page 0,
    /// NEXT page 2 and CURRENT "2".
    /// </summary>
    internal String ResolveIteratorPagesVariables(String s, Int32 currentDocID, MarkupSchema markupSchema) {
      s = s.Replace("{%PAGES.FIRST%}", "{%URL.DOC." + currentDocID + "%}");
      if (Page > 0) {
        s = IWSTagsProcessor.SmartUrlReplace(s, "{%PAGES.PREVIOUS%}", "{%URL.DOC." + currentDocID + "." + (Page-1) + "%}", markupSchema);
      } else {
        s = IWSTagsProcessor.SmartUrlReplace(s, "{%PAGES.PREVIOUS%}", "", markupSchema);
      }
      if (Page < PageCount-1) {
        s = IWSTagsProcessor.SmartUrlReplace(s, "{%PAGES.NEXT%}", "{%URL.DOC." + currentDocID + "." + (Page+1) + "%}", markupSchema);
      } else {
        s = IWSTagsProcessor.SmartUrlReplace(s, "{%PAGES.NEXT%}", "", markupSchema);
      }
      // LAST uses PageCount-1, because pages are numbered from 0. With 3 pages, LAST gives
      // "{%URL.DOC.id.2%}", which is a file suffixed "-3".
      s = s.Replace("{%PAGES.LAST%}", "{%URL.DOC." + currentDocID + "." + (PageCount-1) + "%}");
      // CURRENT is shown counting from one, so Page 0 prints "1".
      s = s.Replace("{%PAGES.CURRENT%}", (Page+1).ToString());
      return s;
    }

    /// <summary>
    /// Builds the file name a document gets on disk. Outside Deploy and Preview the stored name is
    /// returned unchanged. Otherwise page documents get an optional page suffix and an extension,
    /// and a language code is inserted at each dot. Example: name "news", Extension ".htm",
    /// PageLink 2 and code "de" give "news-3.htm", then "news-3.de.htm".
    /// </summary>
    internal String GetDocumentFileName(DocInfo ADoc, String languageISO) {
      if (_contentRenderType != ContentRenderType.Deploy && _contentRenderType != ContentRenderType.Preview) {
        return ADoc.Name;
      } else {
        if (ADoc.DocumentType == DocumentType.Document) {
          String extension = Extension;
          if (extension == "" && ADoc.Name.IndexOf(".") == -1)
            extension = Deploy.Extension;

          String pageInFileName = "";
          // PageLink counts from zero and the suffix counts from one. The first page therefore has
          // no suffix, and page index 1 becomes "-2".
          if (PageLink > 0)
            pageInFileName = "-" + (PageLink+1).ToString();

          String deployedFile = ADoc.Name + pageInFileName + extension;
          // Replace acts on every dot, so a name that already contains dots gets the code inserted
          // at each of them.
          if (languageISO != NO_LANGUAGE && languageISO != null)
            deployedFile = deployedFile.Replace(".", "." + languageISO + ".");
          return deployedFile;
        } else {
          return ADoc.Name;
        }
      }
    }

    /// <summary>
    /// Returns the path from the project root: the folder chain from GetFolderURL followed by the
    /// file name, without URL encoding.
    /// </summary>
    internal String GetDocumentURL(Int32 docID, String languageISO) {
      DocInfo doc = _backend.GetDoc(docID);
      String folder = GetFolderURL(doc.ParentFolderID);
      String filename = GetDocumentFileName(doc, languageISO);
      return folder + filename;
    }

    /// <summary>
    /// Makes a link from a folder to a document. It climbs from ARelativeToFolderID towards the
    /// root until the folder's path is a prefix of the document's path, adding '../' for each step.
    /// Example: file "a/b/x.htm" seen from folder "a/c/": "a/c/" is not a prefix but its parent
    /// "a/" is, so the result is "../b/x.htm". The root's path is empty and matches every path,
    /// which ends the climb.
    /// </summary>
    internal String GetDocumentURLRelativeTo(Int32 AFileID, Int32 ARelativeToFolderID, String languageISO) {
      String fileUrl = GetDocumentURL(AFileID, languageISO);
      String relativeFolder = GetFolderURL(ARelativeToFolderID);
      String result;
      if (fileUrl.StartsWith(relativeFolder)) {
        result = fileUrl.Substring(relativeFolder.Length);
      } else {
        FolderInfo folder = _backend.GetFolder(ARelativeToFolderID);
        return "../" + GetDocumentURLRelativeTo(AFileID, folder.ParentFolderID, languageISO);
      }
      // Only the innermost call encodes. Each outer call just puts '../' in front of the already
      // encoded rest.
      return Utils.URLEncode(result);
    }

    /// <summary>
    /// Uses the same climbing scheme as GetDocumentURLRelativeTo, but for a folder and without URL
    /// encoding. A folder taken relative to itself gives an empty string.
    /// </summary>
    public String GetFolderURLRelativeTo(Int32 AFolderID, Int32 ARelativeToFolderID) {
      String folderPath = GetFolderURL(AFolderID);
      String relativeFolder = GetFolderURL(ARelativeToFolderID);
      if (folderPath.StartsWith(relativeFolder)) {
        return folderPath.Substring(relativeFolder.Length);
      } else {
        FolderInfo folder = _backend.GetFolder(ARelativeToFolderID);
        return "../" + GetFolderURLRelativeTo(AFolderID, folder.ParentFolderID);
      }
    }

    /// <summary>
    /// Builds a folder path by recursing up to the root. The root folder (parent id 0 or less) adds
    /// nothing, so a folder "img" under "docs" under the root gives "docs/img/".
    /// </summary>
    public String GetFolderURL(Int32 AFolderID) {
      FolderInfo folder = _backend.GetFolder(AFolderID);
      if (folder.ParentFolderID > 0) {
        return GetFolderURL(folder.ParentFolderID) + folder.Name + '/';
      } else {
        return "";
      }
    }

    /// <summary>
    /// Turns a site path into an application-relative one: "/a/b" and "a/b" both become "~/a/b".
    /// </summary>
    internal static String InternetURLtoASPNETURL(String url) {
      if (url.StartsWith("/")) {
        return "~" + url;
      } else {
        return "~/" + url;
      }
    }

    /// <summary>
    /// Joins the StartUrl of the project's default deploy with the folder path. Slashes are trimmed
    /// at the join so exactly one '/' separates the two parts. With no default deploy the result is
    /// empty.
    /// </summary>
    public String GetFolderAbsoluteURL(Int32 AFolderID, Int32 AProjectID) {
      DeployInfo deploy = _backend.GetDefaultDeploy(AProjectID);
      if (deploy != null) {
        String FolderURL = GetFolderURL(AFolderID);
        String URL = deploy.StartUrl;
        URL = URL.TrimEnd("/".ToCharArray());
        FolderURL = FolderURL.TrimStart("/".ToCharArray());
        return URL + "/" + FolderURL;
      } else {
        return "";
      }
    }

    /// <summary>
    /// Works like GetFolderAbsoluteURL, but for a document and using the default deploy of the
    /// document's own project. ResolveURLs relies on this to link to pages of other projects.
    /// </summary>
    public String GetDocumentAbsoluteURL(Int32 ADocID, String languageISO) {
      DeployInfo deploy = _backend.GetDefaultDeploy(_backend.GetDoc(ADocID).ProjectID);
      if (deploy != null) {
        String FileURL = GetDocumentURL(ADocID, languageISO);
        String URL = deploy.StartUrl;
        URL = URL.TrimEnd("/".ToCharArray());
        FileURL = FileURL.TrimStart("/".ToCharArray());
        return URL + "/" + FileURL;
      } else {
        return "";
      }
    }

    /// <summary>
    /// Resolves one variable name, the text between '{%' and '%}', for a document and a language.
    /// Names are tested in a fixed order and the first match returns. Some results are themselves
    /// tags, such as {%URL.RSS.id%} or the breadcrumb placeholders, which a later EvaluateVariables
    /// pass or ResolveURLs expands. A name that matches nothing is logged as undefined and replaced
    /// by an empty string.
    /// </summary>
    public String GetVariableValue(DocInfo doc, String varName, LanguageInfo language, Int32 defaultLanguageID, MarkupSchema markupSchema) {
      String languageISO = "";
      // This code is used only for the breadcrumb below; the other branches use language.ISOCode
      // directly.
      if (Project.IsMultiLanguage) {
        languageISO = language.ISOCode;
      }

      // BODY
      if (varName == "BODY") {
        if (doc.DocumentType == DocumentType.FolderDocument) {
          return "";
        }
        // GetDocItem picks the document item for the requested language, falling back to
        // defaultLanguageID. Iterators and navigation tags inside the body are expanded here,
        // because the caller's variable loop does not expand them.
        Int32 docItemID = _backend.GetDocItem(doc.ID, language.ID, defaultLanguageID).ID;
        String result = GetDocumentItemContentBody(docItemID,  markupSchema);
        result = EvaluateIterators(doc.ID, result, language.ID, markupSchema);
        result = EvaluateNavigationVariables(doc.ID, result, markupSchema);
        return result;
      }

      // {%DOC.<id or name>.[<prop>[.<prop>...]]%}
      // {%FOLDER.<id or name>.[<prop>[.<prop>...]]%}
      if (varName.StartsWith("DOC.") ||
          varName.StartsWith("FOLDER.")) {
        // Property tags such as DOC.12.TITLE or FOLDER.PARENT.NAME go to GetItemProperty in full
        // mode. Tags it cannot resolve therefore become empty instead of being kept.
        return GetItemProperty(doc, varName, false, markupSchema, language.ISOCode);
      }

      if (varName == "SUMMARY") {
        return _backend.GetDocItem(doc.ID, language.ID, defaultLanguageID).ShortDescription;
      }

      if (varName == "TITLE") {
        return _backend.GetDocItem(doc.ID, language.ID, defaultLanguageID).Title;
      }

      if (varName == "FOLDERTITLE") {
        // connected to no language!!!
        return _backend.GetFolder(doc.ParentFolderID).Title;
      }

      // Emits a placeholder holding the parent folder's id. ResolveURLs later turns it into that
      // folder's relative rss.xml path.
      if (varName == "URL.RSS") {
        // connected to no language!!!
        return "{%URL.RSS." + doc.ParentFolderID.ToString() + "%}";
      }

      // GetBreadCrumb emits the three breadcrumb keys. A document variable with the same name
      // overrides the built-in defaults given here.
      if (varName == "IWS_BREADCRUMB_SEPARATOR") {
        String result = _backend.GetDocVarValue(doc, "IWS_BREADCRUMB_SEPARATOR", markupSchema);
        return (result != null) ? result : "&nbsp;&nbsp;\u00BB&nbsp;&nbsp;";
      }

      if (varName == "IWS_BREADCRUMB_START") {
        String result = _backend.GetDocVarValue(doc, "IWS_BREADCRUMB_START", markupSchema);
        return (result != null) ? result : "";
      }

      if (varName == "IWS_BREADCRUMB_END") {
        String result = _backend.GetDocVarValue(doc, "IWS_BREADCRUMB_END", markupSchema);
        return (result != null) ? result : "";
      }

      // {%PROJECT.<var_name>??<var_param_name>=<param_value>??<var_param_name>=<param_value>??...%}
      if (varName.StartsWith("PROJECT.")) {
        return EvaluateProjectVariable(varName, doc, language, markupSchema, defaultLanguageID);
      }

      // Variables with build-in prefix
      if (varName.StartsWith(CBuildInVarPrefix)) {
        // Names with the built-in prefix have it stripped and are matched against date, language
        // and file-name keys. The doc item is fetched first because the date keys format with its
        // language. A name matched by none of these keys falls through to the checks below.
        DocItemInfo itm = _backend.GetDocItem(doc.ID, language.ID, defaultLanguageID);
        String varN = varName.Substring(CBuildInVarPrefix.Length);
        if (varN == "YEAR") {
          DateTime date = DateTime.Now;
          return date.ToString("yyyy");
        }
        if (varN == "MONTH") {
          DateTime date = DateTime.Now;
          return date.ToString("MM");
        }
        if (varN == "DAY") {
          return DateTime.Now.ToString("dd");
        }
        if (varN == "DATE") {
          // DATE formats the current time with the item's culture, falling back to the document's
          // default language. YEAR, MONTH and DAY use fixed formats instead.
          return FormatDate(DateTime.Now, itm.Language, doc.DefaultLanguage);
        }
        if (varN == "MODIFIED_DATE") {
          return FormatDate(itm.Modified, itm.Language, doc.DefaultLanguage);
        }
        if (varN == "CREATED_DATE") {
          return FormatDate(itm.Created, itm.Language, doc.DefaultLanguage);
        }
        if (varN == "USER_LANGUAGE") {
          return language.NationalName;
        }
        if (varN == "USER_LANGUAGE_ENGLISH") {
          return language.EnglishName;
        }
        if (varN == "USER_LANGUAGE_ISO") {
          return language.ISOCode;
        }
        if (varN == "FILENAME") {
          return GetDocumentFileName(doc, language.ISOCode);
        }
        // IWSFILENAME gives the stored name. FILENAME and LINKFILENAME give the deployed name,
        // with extension, page suffix and language code.
        if (varN == "IWSFILENAME") {
          return doc.Name;
        }
        if (varN == "LINKFILENAME") {
          return GetDocumentFileName(doc, language.ISOCode);
        }
        if (varN == "PATH") {
          // PATH is the folder path from the project root. It ends in '/' unless the document sits
          // in the root folder.
          return GetFolderURL(doc.ParentFolderID);
        }
        if (varN == "FULL_PATH") {
          return GetFolderURL(doc.ParentFolderID) + GetDocumentFileName(doc, language.ISOCode);
        }
      }

      if (varName == "BREADCRUMB") {
        // languageISO is set only for multi-language projects, so single-language breadcrumbs link
        // to the plain default document name.
        return GetBreadCrumb(doc, languageISO);
      }

      if (varName == "POWEREDBYIWSTEXT") {
        return "<A href=\"http://www.vendor.example/IWS/\" target=\"_blank\">Powered by Intraweb Studio</A>";
      }

      if (varName == "POWEREDBYIWSSMALL") {
        return "<A href=\"http://www.vendor.example/IWS/\" target=\"_blank\"><IMG src=\"http://www.vendor.example/images/iwspowersmall.gif\" border=\"0\"></A>";
      }

      // SetLanguage
      if (varName.StartsWith(CChangeLanguagePrefix)) {
        // SETLANGUAGE.<code> builds a link to this same page in another language. An unknown code
        // stops rendering with an exception that names the tag.
        String varLang = varName.Substring(CChangeLanguagePrefix.Length);
        GetDocumentFileName(doc, language.ISOCode);
        String langName = varLang;
        LanguageInfo langInfo = _backend.GetLanguage(varLang);
        if (langInfo == null) {
          throw new Exception("Unknown language \"" + varLang + "\" in {%" + varName + "%}");
        } else {
          langName = langInfo.NationalName;
        }

        // The current file name gets the new code, lower-cased, inserted after each dot
        // ("page.htm" with "DE" gives "page.de.htm"), and the result is then URL-encoded.
        String langUrl = GetDocumentFileName(doc, language.ISOCode).Replace(".", "." + varLang.ToLower() + ".");
        langUrl = Utils.URLEncode(langUrl);
        return "<A href=\"" + langUrl + "\">" + langName + "</A>";
      }

      if (varName == "LANGUAGES") { //iso|img
        // The first argument selects the link style in MakeLanguages. The name is built without a
        // language code so that MakeLanguages can insert each code itself.
        return MakeLanguages(0, doc.ProjectID, GetDocumentFileName(doc, NO_LANGUAGE));
      }
      if (varName == "LANGUAGE_FLAGS") {
        return MakeLanguages(1, doc.ProjectID, GetDocumentFileName(doc, NO_LANGUAGE));
      }
      if (varName == "LANGUAGE_NAMES") {
        return MakeLanguages(2, doc.ProjectID, GetDocumentFileName(doc, NO_LANGUAGE));
      }

      // Request-time tags are returned unchanged so later stages keep them. ResolveURLs handles
      // URL.* tags, and in publishing ConvertIWSTagsToASPNET turns HTTP, cookie and SERVER tags
      // into server controls.
      if (varName.StartsWith("HTTP.") ||
          varName.StartsWith(CCookieVarPrefix) ||
         varName.StartsWith("SERVER.") ||
         varName.StartsWith("URL.")) {
        return "{%" + varName + "%}";
      }

      // Reaching this point means no rule matched. The warning names the file, the language and
      // the variable, and the tag is replaced by nothing.
      if (DeployedErrors != null) {
        lock (DeployedErrors.SyncRoot)
          DeployedErrors.Add(DeployStatus.CurrentFolder + DeployStatus.CurrentFile + ", " + language.ISOCode.ToUpper() + ": Warning: Undefined variable: " + varName);
      }
      return "";
    }

    /// <summary>
    /// Lists the variable documents visible from a document. It walks from the document's folder up
    /// to the root, collecting documents whose DOCUMENT_TYPE is in the query's set. Each row pairs
    /// the document name with a "PROJECT."-prefixed tag name. A name found at several levels
    /// appears once per level.
    /// </summary>
    public DataDataDS GetPageVariables(Int32 ADocID) {
      DataDataDS ds = new DataDataDS();
      Int32 folder = _backend.GetDoc(ADocID).ParentFolderID;
      while (folder > 0) {
        IdNameDS files = _backend.CreateDataSet("SELECT DOC_ID, NAME FROM DOC WHERE DOCUMENT_TYPE IN (5,7) AND FOLDER=" + folder.ToString());
        foreach (DataRow dr in files.List.Rows) {
          ds.List.AddListRow(dr[1].ToString(), "PROJECT." + dr[1].ToString());
        }
        folder = _backend.GetFolder(folder).ParentFolderID;
      }
      return ds;
    }

    /// <summary>
    /// Fixed list of variable names offered for insertion; each row uses the name as both label and
    /// value. This list is separate from the name matching in GetVariableValue.
    /// </summary>
    public static DataDataDS GetBuildInVariables() {
      DataDataDS ds = new DataDataDS();
      ds.List.AddListRow("Title", "Title");
      ds.List.AddListRow("Summary", "Summary");
      ds.List.AddListRow("Body", "Body");
      ds.List.AddListRow("YEAR", "YEAR");
      ds.List.AddListRow("MONTH", "MONTH");
      ds.List.AddListRow("DAY", "DAY");
      ds.List.AddListRow("POWEREDBYIWS", "POWEREDBYIWS");
      ds.List.AddListRow("POWEREDBYIWSTEXT", "POWEREDBYIWSTEXT");
      ds.List.AddListRow("POWEREDBYIWSSMALL", "POWEREDBYIWSSMALL");
      ds.List.AddListRow("LANGUAGES", "LANGUAGES");
      ds.List.AddListRow("LANGUAGE_NAMES", "LANGUAGE_NAMES");
      ds.List.AddListRow("DATE", "DATE");
      ds.List.AddListRow("LANGUAGE", "LANGUAGE");
      ds.List.AddListRow("CREATED_DATE", "CREATED_DATE");
      ds.List.AddListRow("MODIFIED_DATE", "MODIFIED_DATE");
      ds.List.AddListRow("LANGUAGE_ENGLISH", "LANGUAGE_ENGLISH");
      ds.List.AddListRow("LANGUAGE_FOLDER", "LANGUAGE_FOLDER");
      ds.List.AddListRow("BreadCrumb", "BreadCrumb");
      ds.List.AddListRow("FILENAME", "FILENAME");
      ds.List.AddListRow("IWSFILENAME", "IWSFILENAME");
      ds.List.AddListRow("FULL_PATH", "FULL_PATH");

      return ds;
    }

    /// <summary>
    /// Resolves {%PROJECT.name??p=v??...%}. It strips the prefix, splits off parameters at the
    /// first '??' and then looks for a variable document. Example: "PROJECT.box??color=red??size=2"
    /// gives the name "box" and the parameters "color=red??size=2". {%COLOR%} and {%SIZE%} in the
    /// variable's body are then replaced with "red" and "2".
    /// </summary>
    private String EvaluateProjectVariable(String varName, DocInfo doc, LanguageInfo language, MarkupSchema markupSchema, Int32 defaultLanguageID) {
      String varNameStripped = varName.Substring("PROJECT.".Length);
      String parameterString = "";
      // IndexOf must be above 0, so a name that starts with '??' keeps it and gets no parameters.
      if (varNameStripped.IndexOf("??") > 0) {
        parameterString = varNameStripped.Substring(varNameStripped.IndexOf("??") + 2);
        varNameStripped = varNameStripped.Substring(0, varNameStripped.IndexOf("??"));
      }

      // Check for document variable first
      DocInfo docVariable = _backend.GetVariable(doc, doc.Name + "$" + varNameStripped, false);
      if (docVariable != null && docVariable != null) {
        Int32 docItemID = _backend.GetDocItem(docVariable.ID, language.ID, defaultLanguageID).ID;
        String result = GetProjectVariableContentBody(docItemID, markupSchema);
        if (parameterString != "") {
          // {%PROJECT.<var_name>??<var_param_name>=<param_value>??<var_param_name>=<param_value>??...%}
          String[] parameterList = IWSTagsProcessor.SplitWithEscape(parameterString, "??", "\\??");
          // An escaped '\??' stays inside a value. Each parameter is split at its first '='; the
          // name is upper-cased and trimmed, and the value is used as written. A parameter without
          // '=' makes IndexOf return -1, and Substring then throws.
          foreach (String p in parameterList) {
            Int32 i = p.IndexOf("=");
            String varParamName = p.Substring(0, i);
            String varParamValue = p.Substring(i + 1);

            result = result.Replace("{%" + varParamName.ToUpper().Trim() + "%}", varParamValue);
          }
        }
        // Iterators and navigation tags are expanded against the calling document, not the
        // variable document. Lists and links in a shared variable therefore follow the page that
        // uses it.
        result = EvaluateIterators(doc.ID, result, language.ID, markupSchema);
        result = EvaluateNavigationVariables(doc.ID, result, markupSchema);
        return result;
      } else {
        // Else check for scoped project variable
        docVariable = _backend.GetVariable(doc, varNameStripped, true);
        // The scoped lookup passes true, unlike the first lookup. This branch repeats the
        // parameter handling above.
        if (docVariable != null) {
          Int32 docItemID = _backend.GetDocItem(docVariable.ID, language.ID, defaultLanguageID).ID;
          String result = GetProjectVariableContentBody(docItemID, markupSchema);
          if (parameterString != "") {
            String[] parameterList = IWSTagsProcessor.SplitWithEscape(parameterString, "??", "\\??");
            foreach (String p in parameterList) {
              Int32 i = p.IndexOf("=");
              String varParamName = p.Substring(0, i);
              String varParamValue = p.Substring(i + 1);
              result = result.Replace("{%" + varParamName.ToUpper().Trim() + "%}", varParamValue);
            }
          }

          result = EvaluateIterators(doc.ID, result, language.ID, markupSchema);
          result = EvaluateNavigationVariables(doc.ID, result, markupSchema);
          return result;
        }
      }

      // No variable was found, so the tag becomes empty, without the warning GetVariableValue
      // gives for unknown names.
      return String.Empty;
    }

    /// <summary>
    /// Replaces every {%name%} with the result of GetVariableValue. The scan repeats so that values
    /// containing further tags are expanded too; GetVariables returns null once no tags remain,
    /// which ends the loop. Example: TITLE's value contains {%YEAR%}; the first pass inserts it and
    /// the second replaces it. If tags still remain after CMaxVarDepth passes, it throws.
    /// </summary>
    public String EvaluateVariables(DocInfo doc, Int32 projectID, String s, LanguageInfo language, MarkupSchema markupSchema) {
       ArrayList al = IWSTagsProcessor.GetVariables(s);
      Int32 defLang = _backend.GetProject(projectID).DefaultLanguage;

      // This loop is needed in case the value of a variable contains another variable
      for (Int32 i = 0; i < CMaxVarDepth && al != null; al = IWSTagsProcessor.GetVariables(s), i++) {
         for (Int32 j = 0; j < al.Count; j++) {
          String found = (String)al[j];
          String replace = GetVariableValue(doc, (String)al[j], language, defLang, markupSchema);
          // Replace covers every occurrence of the tag in the text, not just the one found.
          s = s.Replace("{%" + found + "%}", replace);
         }
      }
      if (al != null) {
        throw new Exception("Variables nested too deep.");
      }

      return s;
    }

    /// <summary>
    /// Renders a document item for preview. The stages run in this order: template wrap, iterators,
    /// navigation, variables, logo, header comment, paging tags, removal of unknown tags, then URL
    /// resolution. Earlier stages emit {%URL.DOC.…%} and property tags, so ResolveURLs must come
    /// last. Items of other document types are returned as raw bytes.
    /// </summary>
    internal byte[] GetFileContentForPreview(Int32 docItemID, Int32 projectID, Int32 languageID) {
      byte[] result = new byte[0];
      result = _backend.GetFileContentRaw(docItemID);

      // Post process to do variable substitution
      DocItemInfo docItem = _backend.GetDocItem(docItemID);
      DocInfo doc = _backend.GetDoc(docItem.Doc_ID);
      LanguageInfo language;
      // -1 means the item's own language is used. Otherwise the given language is used for
      // variables, dates and links.
      if (languageID == -1) {
        language = _backend.GetLanguage(docItem.Language);
      } else {
        language = _backend.GetLanguage(languageID);
      }

      // The language code "xl" switches the whole render to XAML, which changes how bodies are
      // extracted.
      MarkupSchema markupSchema = language.ISOCode.ToLower() == "xl" ? MarkupSchema.XAML : MarkupSchema.HTML;

      if (doc.DocumentType == DocumentType.Document || doc.DocumentType == DocumentType.EntryDocument || doc.DocumentType == DocumentType.FolderDocument || doc.DocumentType == DocumentType.VariableDocument) {
        String content = _backend.FileContentToString(result);

        // Normalize IWS tags in content to allow further processing
        content = IWSTagsProcessor.NormalizeIWSTags(content);

        // Substitute contents into template if need be
        if (doc.Template > 0) {
          // Only the document's body goes into the template: for XAML the root element's inner
          // XML, for HTML the trimmed inner text of BODY. It replaces {%BODY%} in the merged
          // template chain.
          String templateContent = GetTemplateContent(doc.Template, language.ID, _backend.GetProject(projectID).DefaultLanguage);

          // Normalize IWS tags in template to allow further processing
          templateContent = IWSTagsProcessor.NormalizeIWSTags(templateContent);

          if (markupSchema == MarkupSchema.XAML) {
            content = GetXAMLBody(content);
          } else {
            content = TrimWhiteSpaces(IWSTagsProcessor.GetInnerHTML(content, "BODY"));
          }

          content = templateContent.Replace("{%BODY%}", content);
        }

        content = EvaluateIterators(doc.ID, content, language.ID, markupSchema);
        content = EvaluateNavigationVariables(doc.ID, content, markupSchema);
        content = EvaluateVariables(doc, projectID, content, language, markupSchema);

        // When the license needs a logo and neither {%POWEREDBY%} nor {%POWEREDBYIWS%} is present,
        // a logo tag is inserted. It goes before the first closing body tag, found
        // case-insensitively, or at the end if there is none.
        if (LicenseManager.RequiresLogo) {
           if (content.IndexOf("{%POWEREDBY%}") == -1) {
               if (content.IndexOf("{%POWEREDBYIWS%}") == -1) {
                  Int32 x = content.ToLower().IndexOf("</body");
                  if (x != -1) {
                     content = content.Substring(0, x) + "<BR><DIV align=\"center\">{%POWEREDBY%}</DIV>" + content.Substring(x);
                  } else {
                     content += "<BR><DIV align=\"center\">{%POWEREDBY%}</DIV>";
                  }
               }
           }
        }

        // Both logo tags become the same image link, whether the code inserted them above or the
        // author wrote them.
        content = content.Replace("{%POWEREDBY%}", "<A href=\"http://www.vendor.example/IWS/\" target=\"_blank\"><IMG src=\"http://www.vendor.example/images/iwspower.gif\" border=\"0\"></A>");
        content = content.Replace("{%POWEREDBYIWS%}", "<A href=\"http://www.vendor.example/IWS/\" target=\"_blank\"><IMG src=\"http://www.vendor.example/images/iwspower.gif\" border=\"0\"></A>");

        // Insert a comment in the header
        Int32 idx = content.ToUpper().IndexOf("<HEAD");
        // The comment goes right after the '>' of the first <HEAD tag, found case-insensitively. A
        // match at position 0, or a tag without a '>', leaves the text unchanged.
        if (idx > 0) {
          idx = content.IndexOf(">", idx);
          if (idx > 0) {
            idx++;
            content = content.Substring(0, idx) + "\n" + GetHeaderComment(doc.ID, docItem.ID) + "\n" + content.Substring(idx);
          }
        }

        // Paging tags are expanded only now, after the iterators have set PageCount.
        content = ResolveIteratorPagesVariables(content, doc.ID, markupSchema);

        // Tags still unresolved at this point are removed before links are built.
        content = IWSTagsProcessor.RemoveUnknownVariables(content);

        // Resolve URLs
        content = ResolveURLs(content, docItemID, language.ISOCode);

        result = _backend.StringToFileContent(content);
      }

      return result;
    }

    /// <summary>
    /// Regex callback for ConvertIWSTagsToASPNET. Group 2 holds the tag name, which is trimmed and
    /// upper-cased. HTTP, cookie and SERVER tags become runtime server controls; any other match is
    /// returned unchanged.
    /// </summary>
    internal static String IWSVariabelEvaluator(Match match) {
      String varName = match.Groups[2].Value.Trim().ToUpper();
      if (varName.StartsWith("HTTP.") ||  varName.StartsWith(CCookieVarPrefix) || varName.StartsWith("SERVER.")) {
        return "<iws:ServerVariable runat=\"server\" Name=\"" + varName + "\" />";
      }
      return match.Value;
    }

    /// <summary>
    /// Builds an opening iterator server-control tag from a match whose groups 2 and 3 hold
    /// matching name and value captures. Names are lower-cased. A value longer than two characters
    /// that starts with a quote loses its first and last characters, so 'a b' in quotes becomes a
    /// b, while a two-character "" stays as it is.
    /// </summary>
    internal static String IWSIteratorEvaluator(Match m) {
      String retval = "<iws:Iterator runat=\"server\" ";
      Int32 count = m.Groups[1].Captures.Count;
      for (Int32 i = 0; i < count;i++) {
        String name = m.Groups[2].Captures[i].Value;
        String value = m.Groups[3].Captures[i].Value;
        if (value.Length > 2) {
          if (value[0] == '"' || value[0] == '\'') {
            value = value.Substring(1,value.Length-2);
          }
        }
        retval += name.ToLower() + "=\"" + value + "\" ";
      }
      retval += " >";

      return retval;
    }

    /// <summary>
    /// Only the variable regex is applied, so only request-time variables change and all other tags
    /// pass through.
    /// </summary>
    internal static String ConvertIWSTagsToASPNET(String s) {
      s = IWSTagsProcessor.iwsVariableRegex.Replace(s,new MatchEvaluator(IWSVariabelEvaluator));
      return s;
    }

    /// <summary>
    /// Renders a document item for deployment, with the same stages as GetFileContentForPreview and
    /// these differences. Request-time variables become server controls right after variable
    /// expansion, and no header comment is added. The language code reaches ResolveURLs only for
    /// multi-language projects. Escaped tags are unescaped last, and page documents get a page
    /// directive.
    /// </summary>
    internal byte[] GetFileContentForPublishing(Int32 docItemID, Int32 projectID, Int32 languageID) {
      byte[] result = new byte[0];
      result = _backend.GetFileContentRaw(docItemID);

      // Post process to do variable substitution
      DocItemInfo docItem = _backend.GetDocItem(docItemID);
      DocInfo doc = _backend.GetDoc(docItem.Doc_ID);
      LanguageInfo language;
      if (languageID == -1) {
        language = _backend.GetLanguage(docItem.Language);
      } else {
        language = _backend.GetLanguage(languageID);
      }

      MarkupSchema markupSchema = language.ISOCode.ToLower() == "xl" ? MarkupSchema.XAML : MarkupSchema.HTML;

      if (doc.DocumentType == DocumentType.Document || doc.DocumentType == DocumentType.EntryDocument || doc.DocumentType == DocumentType.FolderDocument || doc.DocumentType == DocumentType.VariableDocument || doc.DocumentType == DocumentType.FolderDocument) {
        String content = _backend.FileContentToString(result);

        // Normalize IWS tags in content to allow further processing
        content = IWSTagsProcessor.NormalizeIWSTags(content);

        // Substitute contents into template if need be
        if (doc.Template > 0) {
          String templateContent = GetTemplateContent(doc.Template, language.ID, _backend.GetProject(projectID).DefaultLanguage);

          // Normalize IWS tags in template to allow further processing
          templateContent = IWSTagsProcessor.NormalizeIWSTags(templateContent);

          if (markupSchema == MarkupSchema.XAML) {
            content = GetXAMLBody(content);
          } else {
            content = TrimWhiteSpaces(IWSTagsProcessor.GetInnerHTML(content, "BODY"));
          }

          content = templateContent.Replace("{%BODY%}", content);
        }

        content = EvaluateIterators(doc.ID, content, language.ID, markupSchema);
        content = EvaluateNavigationVariables(doc.ID, content, markupSchema);
        content = EvaluateVariables(doc, projectID, content, language, markupSchema);
        // This runs after EvaluateVariables, which returned request-time tags unchanged. Those
        // tags therefore survive here and become controls evaluated at request time.
        content = ConvertIWSTagsToASPNET(content);

        if (LicenseManager.RequiresLogo) {
           if (content.IndexOf("{%POWEREDBY%}") == -1) {
               if (content.IndexOf("{%POWEREDBYIWS%}") == -1) {
                  Int32 x = content.ToLower().IndexOf("</body");
                  if (x != -1) {
                     content = content.Substring(0, x) + "<BR><DIV align=\"center\">{%POWEREDBY%}</DIV>" + content.Substring(x);
                  } else {
                     content += "<BR><DIV align=\"center\">{%POWEREDBY%}</DIV>";
                  }
               }
           }
        }

        content = content.Replace("{%POWEREDBY%}", "<A href=\"http://www.vendor.example/IWS/\" target=\"_blank\"><IMG src=\"http://www.vendor.example/images/iwspower.gif\" border=\"0\"></A>");
        content = content.Replace("{%POWEREDBYIWS%}", "<A href=\"http://www.vendor.example/IWS/\" target=\"_blank\"><IMG src=\"http://www.vendor.example/images/iwspower.gif\" border=\"0\"></A>");
        content = ResolveIteratorPagesVariables(content, doc.ID, markupSchema);

        content = IWSTagsProcessor.RemoveUnknownVariables(content);

        // Resolve URLs
        ProjectInfo proj = _backend.GetProject(projectID);
        // With an empty code, links point at files without a language part, which is how
        // single-language sites are deployed.
        String languageISO = "";
        if (proj.IsMultiLanguage) {
          languageISO = language.ISOCode;
        }
        content = ResolveURLs(content, docItemID, languageISO);

        // Convert escaped IWS tags
        Regex rx = new Regex("{%%(.*?)%%}");
        // Unescaping runs after every other pass, so an author's escaped tag reaches the output as
        // a literal tag: "{%%TITLE%%}" becomes "{%TITLE%}". The lazy match stops at the first
        // '%%}'.
        content = rx.Replace(content,"{%$1%}");

        // Only page documents get the directive. It registers the tag prefix used by the server
        // controls emitted above.
        if (doc.DocumentType == DocumentType.Document) {
           // Add pagedirective
           String pageDirective = "<%@ Page Language=\"C#\" %>\r\n<%@ Register Namespace=\"Torrerix.IntraWeb.Studio.Runtime.Controls\" TagPrefix=\"iws\" Assembly=\"Torrerix.IntraWeb.Studio.Runtime\"  %>";
           content = pageDirective + content;
        }

        result = _backend.StringToFileContent(content);
      }
      return result;
    }

    /// <summary>
    /// Text of the HTML comment that preview puts in the page head. The wording depends on whether
    /// the license is registered or expired, and the time uses the RFC 1123 "r" format.
    /// </summary>
    public String GetHeaderComment(Int32 ADocID, Int32 ADocItemID) {
      if (LicenseManager.IsRegistered()) {
          return String.Format("<!-- DocID {0} - DocItemID {1} - SerialNo {2} - Generated by IWS {3} {4} at {5} - http://www.vendor.example/iws/ -->" ,
                                ADocID, ADocItemID, LicenseManager.SerialNo, LicenseManager.Edition.ToString(), _backend.GetVersion(), DateTime.Now.ToString("r"));
      } else {
         if (LicenseManager.IsExpired()) {
            return String.Format("<!-- DocID {0} - DocItemID {1} - Evaluation - EXPIRED - Generated by IWS {2} {3} at {4} - http://www.vendor.example/iws/ -->",
                                 ADocID, ADocItemID, LicenseManager.Edition.ToString(), _backend.GetVersion(), DateTime.Now.ToString("r"));
         }
         return String.Format("<!-- DocID {0} - DocItemID {1} - Evaluation - Generated by IWS {2} {3} at {4} - http://www.vendor.example/iws/ -->",
                              ADocID, ADocItemID, LicenseManager.Edition.ToString(), _backend.GetVersion(), DateTime.Now.ToString("r"));
      }
    }

    /// <summary>
    /// Reads a document item's stored text, normalizes its tags and returns only its body. For XAML
    /// that is the root element's inner XML, and invalid XML makes LoadXml throw. For HTML it is
    /// the trimmed inner text of BODY.
    /// </summary>
    private String GetDocumentItemContentBody(Int32 documentItemID, MarkupSchema schema) {
      String content = _backend.FileContentToString(_backend.GetFileContentRaw(documentItemID));
      content = IWSTagsProcessor.NormalizeIWSTags(content);
      if (schema == MarkupSchema.XAML) {
        content = GetXAMLBody(content);
      } else {
        content = TrimWhiteSpaces(IWSTagsProcessor.GetInnerHTML(content, "BODY"));
      }
      return content;
    }

    /// <summary>
    /// Works like GetDocumentItemContentBody, except that XAML content is kept whole instead of
    /// being reduced to the root's inner XML.
    /// </summary>
    private String GetProjectVariableContentBody(Int32 documentItemID, MarkupSchema schema) {
      String content = _backend.FileContentToString(_backend.GetFileContentRaw(documentItemID));
      content = IWSTagsProcessor.NormalizeIWSTags(content);
      if (schema != MarkupSchema.XAML) {
        content = TrimWhiteSpaces(IWSTagsProcessor.GetInnerHTML(content, "BODY"));
      }
      return content;
    }

    public String GetVarValue(Int32 docItemID, String variableParams, MarkupSchema markupSchema) {
      return GetDocumentItemContentBody(docItemID, markupSchema);
    }

    /// <summary>
    /// A document variable wins; otherwise the parent folder's variable is used. Null means neither
    /// exists.
    /// </summary>
    public String GetProjectVarValue(Int32 AProjectID, DocInfo ADoc, String AProperty, MarkupSchema schema) {
      String result = _backend.GetDocVarValue(ADoc, AProperty, schema);
      if (result == null) {
        result = _backend.GetFolderVarValue(_backend.GetFolder(ADoc.ParentFolderID), AProperty, schema);
      }
      return result;
    }

    /// <summary>
    /// Resolves a dotted folder property such as "TITLE" or "PARENT.NAME". Fetch takes the first
    /// segment, and a folder variable with that name wins over the built-in names. PARENT and
    /// PARENTFOLDER recurse with the remaining segments, so "PARENT.PARENT.NAME" climbs two levels.
    /// A missing folder or an unknown property logs a warning and gives an empty string.
    /// </summary>
    public String GetFolderProperty(Int32 AFolderId, String AFolderProperty, MarkupSchema schema) {
      String result;
      FolderInfo fldr = _backend.GetFolder(AFolderId);
      if (fldr == null) {
        if (DeployedErrors != null) {
          lock (DeployedErrors.SyncRoot)
            DeployedErrors.Add(DeployStatus.CurrentFolder + DeployStatus.CurrentFile + ": Warning: No such folder: FOLDER." + AFolderId.ToString());
        }
        return "";
      }
      String var = Fetch(ref AFolderProperty, ".");

      result = _backend.GetFolderVarValue(fldr, var, schema);
      if (result != null) {
        return result;
      }

      switch (var.ToUpper()) {
        case "ID" :
          {
            return fldr.ID.ToString();
          }
        case "NAME" :
          {
            return fldr.Name;
          }
        case "TITLE" :
          {
            return fldr.Title;
          }
        case "PARENTFOLDER" :
        case "PARENT" :
          {
            return GetFolderProperty(fldr.ParentFolderID, AFolderProperty, schema);
          }
        case "INDEX" :
          {
            return fldr.Index.ToString();
          }
        case "RSSDESCRIPTION" :
            {
              return fldr.RSSDescription;
            }
        case "PATH" :
          {
            // PATH is relative to CurrentDoc's folder, so CurrentDoc must be set before this runs.
            return GetFolderURLRelativeTo(fldr.ID, CurrentDoc.ParentFolderID);
          }
        default :
          {
            if (DeployedErrors != null) {
              lock (DeployedErrors.SyncRoot)
              DeployedErrors.Add(DeployStatus.CurrentFolder + DeployStatus.CurrentFile + ": Warning: Undefined property: " + var.ToUpper());
            }
            break;
          }
      }
      return "";
    }

    /// <summary>
    /// Resolves a dotted document property against the document's default item, not the item for
    /// the current language. Document variables win over the built-in names. FOLDER/PARENT and
    /// TEMPLATE pass the remaining segments on, so "TEMPLATE.NAME" gives the name of the template
    /// document.
    /// </summary>
    public String GetDocProperty(Int32 ADocId, String ADocProperty, MarkupSchema schema, String languageISO) {
      String result;
      DocInfo doc = _backend.GetDoc(ADocId);
      if (doc == null) {
        if (DeployedErrors != null) {
          lock (DeployedErrors.SyncRoot) {
            LanguageInfo defLang = _backend.GetLanguage(Project.DefaultLanguage);
            DeployedErrors.Add(DeployStatus.CurrentFolder + DeployStatus.CurrentFile + ", " + defLang.ISOCode.ToUpper() + ": Warning: No such document: DOC." + ADocId.ToString());
          }
        }
        return "";
      }

      DocItemInfo docItem = _backend.GetDocItem(doc.DefaultDocItemID);
      String  var = Fetch(ref ADocProperty, ".");
      result = _backend.GetDocVarValue(doc, var, schema);
      if (result != null) {
        return result;
      }

      switch (var.ToUpper()) {
        case "ID" :
          {
            return doc.ID.ToString();
          }
        case "NAME"  :
          {
            return doc.Name;
          }
        case "FOLDER" :
        case "PARENTFOLDER" :
        case "PARENT" :
          {
            return GetFolderProperty(doc.ParentFolderID, ADocProperty, schema);
          }
        case "INDEX" :
          {
            return doc.Index.ToString();
          }
        case "TEMPLATE" :
          {
            return GetDocProperty(doc.Template, ADocProperty, schema, languageISO);
          }
        case "PATH" :
          {
            return GetDocumentURLRelativeTo(doc.ID, CurrentDoc.ParentFolderID, languageISO);
          }
        // CONTENT and BODY both return the body, and script documents return their raw text
        // instead. For other documents, BODY also passes the text through EscapeIWSTags.
        case "CONTENT" :
          {
            if (doc.DocumentType == DocumentType.ScriptDocument) {
              return _backend.FileContentToString(_backend.GetFileContentRaw(docItem.ID));
            } else {
              return GetDocumentItemContentBody(docItem.ID, schema);
            }
          }
        case "BODY"  :
          {
            if (doc.DocumentType == DocumentType.ScriptDocument) {
              return _backend.FileContentToString(_backend.GetFileContentRaw(docItem.ID));
            } else {
              return IWSTagsProcessor.EscapeIWSTags(GetDocumentItemContentBody(docItem.ID, schema));
            }
          }
     case "TITLE"  :
          {
            return docItem.Title;
          }
        case "SIZE"  :
          {
            return docItem.Size.ToString();
          }

        case "MODIFIED_DATE" :
            {
              return FormatDate(docItem.Modified, docItem.Language, doc.DefaultLanguage);
            }
        case "CREATED_DATE" :
            {
              return FormatDate(docItem.Created, docItem.Language, doc.DefaultLanguage);
            }
        case "SUMMARY" :
        case "DESCRIPTION" :
            {
              return doc.ShortDescription;
            }

        // Returns the item's summary, followed by a "More..." link to the document when its body
        // or script text is not empty.
        case "ENTRY" :
            {
              int entrys;
              if (doc.DocumentType == DocumentType.ScriptDocument) {
                entrys = _backend.FileContentToString(_backend.GetFileContentRaw(docItem.ID)).Length;
              } else {
                entrys = GetDocumentItemContentBody(docItem.ID, schema).Length;
              }

              String res = docItem.ShortDescription;
              if (entrys > 0) {
                res = res + "<a href=\"{%URL.DOC." + doc.ID.ToString() + "%}\">More...</a>";
              }
              return res;
            }
       // An unknown name logs a warning that carries the language code of the default item.
       default  :
          {
            if (DeployedErrors != null) {
              lock (DeployedErrors.SyncRoot) {
                LanguageInfo defLang = _backend.GetLanguage(docItem.Language);
                DeployedErrors.Add(DeployStatus.CurrentFolder + DeployStatus.CurrentFile + ", " + defLang.ISOCode.ToUpper() + ": Warning: Undefined property: " + var.ToUpper());
              }
            }
            return "";
          }
      }
    }

    /// <summary>
    /// Looks up a project-level property as a document variable and then a folder variable for
    /// ADocId; the project id is only passed through. A missing value logs a warning and gives an
    /// empty string.
    /// </summary>
    public String GetProjectProperty(Int32 AProjectID, Int32 ADocId, String AProperty, MarkupSchema schema) {
      DocInfo doc = _backend.GetDoc(ADocId);

      String result = GetProjectVarValue(AProjectID, doc, AProperty, schema);
      if (result != null) {
        return result;
      }

      if (DeployedErrors != null) {
        lock (DeployedErrors.SyncRoot) {
          LanguageInfo defLang = _backend.GetLanguage(doc.DefaultLanguage);
          DeployedErrors.Add(DeployStatus.CurrentFolder + DeployStatus.CurrentFile + ", " + defLang.ISOCode.ToUpper() + ": Warning: Undefined property: " + AProperty.ToUpper());
        }
      }
      return "";
    }

    /// <summary>
    /// Splits a property path of the form Item[.id].prop and hands it to the document, folder or
    /// project resolver. Example: "DOC.12.TITLE" gives Item "DOC", id 12 and property "TITLE".
    /// Without a numeric id, as in "DOC.TITLE", the base document supplies the id: itself for DOC,
    /// its folder for FOLDER, its project for PROJECT. In a simple pass the tag is instead returned
    /// unchanged for a later full pass.
    /// </summary>
    public String GetItemProperty(DocInfo ABaseDoc, String AItemProperty, Boolean ASimplePass, MarkupSchema schema, String langiageISO) {
      Int32 ID;
      String s;
      String Item = Fetch(ref AItemProperty, ".");
      try {
        // The id segment is read without being removed, and removed only once it parses. On
        // failure, AItemProperty therefore still starts with the property name.
        ID = Int32.Parse(Fetch(ref AItemProperty, ".", false));
        Fetch(ref AItemProperty, ".");
      } catch {
        if (ASimplePass) {
          // For "DOC.TITLE", Item is "DOC" and AItemProperty is "TITLE" here, so the original
          // "{%DOC.TITLE%}" is rebuilt.
          return "{%" + Item + "." + AItemProperty + "%}";
        }
        switch (Item.ToUpper()) {
          case "DOC" :
             {
              ID = ABaseDoc.ID;
              break;
             }
          case "FOLDER" :
             {
              ID = ABaseDoc.ParentFolderID;
              break;
             }
          case "PROJECT" :
             {
              ID = ABaseDoc.ProjectID;
              break;
             }
          default :
             {
              // Any other item name gives an empty string.
              return "";
             }
        }
      }

      switch (Item.ToUpper()) {
        case "DOC" :
           {
            return GetDocProperty(ID, AItemProperty, schema, langiageISO);
           }
        case "FOLDER" :
           {
            return GetFolderProperty(ID, AItemProperty, schema);
           }
        case "PROJECT" :
           {
            return GetProjectProperty(ID, ABaseDoc.ID, AItemProperty, schema);
           }
      }
      return "";
    }

    /// <summary>
    /// Expands {%DOC.…%} tags and then {%FOLDER.…%} tags through GetItemProperty. Each found tag's
    /// inner text is resolved once, and all identical tags are replaced together. The next search
    /// starts one character after the last match, so a tag written back unchanged in a simple pass
    /// is stepped over. Each loop runs only while the match index is above 0.
    /// </summary>
    public String EvaluatePropertyVariables(DocInfo ADoc, String ASource, Boolean ASimplePass, MarkupSchema schema, String languageISO) {
      Int32 i = ASource.IndexOf("{%DOC.");
      while (i > 0) {
        Int32 j = ASource.IndexOf("%}", i);
        String p = ASource.Substring(i + 2, j-i-2);
        String s = GetItemProperty(ADoc, p, ASimplePass, schema, languageISO);
        ASource = ASource.Replace("{%" + p + "%}", s);
        i = ASource.IndexOf("{%DOC.", i+1);
      }

      i = ASource.IndexOf("{%FOLDER.");
      while (i > 0) {
        Int32 j = ASource.IndexOf("%}", i);
        String p = ASource.Substring(i + 2, j - i - 2);
        String s = GetItemProperty(ADoc, p, ASimplePass, schema, languageISO);
        ASource = ASource.Replace("{%" + p + "%}", s);
        i = ASource.IndexOf("{%FOLDER.", i+1);
      }

      return ASource;
    }

    /// <summary>
    /// Expands each {%ITERATOR …%}body{%/ITERATOR%} block. For each outermost block it finds the
    /// matching closing tag, parses the opening tag's attributes and fills defaults. It then builds
    /// the repeated body with IterateFiles, IterateFolders or IterateSearchFiles and splices it in.
    /// The scan restarts from the start, so iterators inside the generated text are handled in
    /// later rounds. A missing or unknown TYPE throws.
    /// </summary>
    public String EvaluateIterators(Int32 ADocID, String AText, Int32 ALang, MarkupSchema schema) {
      LanguageInfo languageInfo = _backend.GetLanguage(ALang);

      AText = IWSTagsProcessor.NormalizeIWSTags(AText);
      // A simple property pass first resolves DOC and FOLDER tags with explicit ids, such as those
      // in iterator attributes, and keeps tags without an id for later.
      AText = EvaluatePropertyVariables(_backend.GetDoc(ADocID), AText, true, schema, languageInfo.ISOCode);
      AText = IWSTagsProcessor.NormalizeIWSTags(AText);

      Int32 p = AText.IndexOf("{%ITERATOR");
      while (p != -1) {
        //Find iterator end
        Int32 i = 1;
        // A depth counter finds the matching closing tag: each further opening tag adds one and
        // each closing tag subtracts one, and the block ends when depth returns to 0. Example:
        // ITERATOR, ITERATOR, /ITERATOR, /ITERATOR ends at the second closing tag. A tag kind that
        // is not found counts as Int32.MaxValue, so the other kind is taken.
        Int32 x = p + 1;
        while (i > 0) {
          Int32 s = AText.IndexOf("{%ITERATOR", x+1);
          Int32 e = AText.IndexOf("{%/ITERATOR", x+1);
          if (s == -1) {
            s = Int32.MaxValue;
          }
          if (e == -1) {
            e = Int32.MaxValue;
          }
          if (s < e) {
            i++;
            x = s;
          } else {
            i--;
            x = e;
          }
        }
        Int32 ee = x;

        // Find iterator tag end
        Int32 ep = p;
        // The same counting over '{%' and '%}' finds the '%}' that closes the opening tag itself.
        // Tags nested inside attribute values therefore do not end it early.
        i = 1;
        while (i > 0) {
          Int32 s = AText.IndexOf("{%", ep+1);
          Int32 e = AText.IndexOf("%}", ep+1);
          if (s == -1) {
            s = Int32.MaxValue;
          }
          if (e == -1) {
            e = Int32.MaxValue;
          }
          if (s < e) {
            i++;
            ep = s;
          } else {
            i--;
            ep = e;
          }
        }

        // Takes the attribute list between "{%ITERATOR" and that '%}' ("{%ITERATOR TYPE=FILES%}"
        // gives " TYPE=FILES") and removes line breaks so ParseValues sees a single line.
        String sValues = AText.Substring(p+2+"ITERATOR".Length,ep-2-p-"ITERATOR".Length);
        sValues = sValues.Replace("\r","").Replace("\n","");
        IDictionary dicValues = ParseValues(sValues);

        // Validate TYPE
        if (dicValues["TYPE"] == null) {
          throw new Exception("TYPE required in iterator: {%ITERATOR" + sValues + "%}");
        }

        String html1 = "";
        String html2 = "";
        // The body runs from the first '%}' after the opening tag's start up to the start of the
        // matching closing tag.
        String body  = AText.Substring(AText.IndexOf("%}",p)+2, ee-AText.IndexOf("%}",p)-2);

        //Fill defaults if needed
        if (dicValues["BASEDIR"] == null) dicValues["BASEDIR"] = "";
        if (dicValues["REGEX"] == null) dicValues["REGEX"] = "";
        if (dicValues["NAME"] == null) dicValues["NAME"] = "";
        if (dicValues["DISPLAY"] == null) dicValues["DISPLAY"] = "";
        if (dicValues["REVERSE"] == null) dicValues["REVERSE"] = "";
        // ITEMSPERPAGE defaults to 0, which means no paging. A missing, empty or "0" MAXITEMS
        // becomes Int32.MaxValue, which means no limit.
        if (dicValues["ITEMSPERPAGE"] == null) dicValues["ITEMSPERPAGE"] = "0";
        if (dicValues["MAXITEMS"] == null) dicValues["MAXITEMS"] = Int32.MaxValue.ToString();
        if ((String)dicValues["MAXITEMS"] == "") dicValues["MAXITEMS"] = Int32.MaxValue.ToString();
        if ((String)dicValues["MAXITEMS"] == "0") dicValues["MAXITEMS"] = Int32.MaxValue.ToString();
        if (dicValues["INCLUDESUBDIRS"] == null) dicValues["INCLUDESUBDIRS"] = "";
        if (dicValues["RANDOM"] == null) dicValues["RANDOM"] = "";

        dicValues["BASEDIR"] = dicValues["BASEDIR"].ToString().ToUpper();
        dicValues["NAME"] = dicValues["NAME"].ToString().ToUpper();
        dicValues["DISPLAY"] = dicValues["DISPLAY"].ToString().ToUpper();
        dicValues["REVERSE"] = dicValues["REVERSE"].ToString().ToUpper();
        dicValues["TYPE"] = dicValues["TYPE"].ToString().ToUpper();
        dicValues["INCLUDESUBDIRS"] = dicValues["INCLUDESUBDIRS"].ToString().ToUpper();
        dicValues["RANDOM"] = dicValues["RANDOM"].ToString().ToUpper();

        //Make iterator contents if needed
        switch (((String)dicValues["DISPLAY"]).ToUpper()) {
          // BULLETS and NUMBERS discard the body the author wrote. They use a generated list item
          // that links DISPLAY_URL with DISPLAY_NAME, prefixed with the iterator name when one is
          // given.
          case "BULLETS" :
            html1 = "<UL>";
            html2 = "</UL>";
            if ((String)dicValues["NAME"] != "") {
              body = "<LI><A HREF=\"{%" + dicValues["NAME"] + ".DISPLAY_URL%}\">{%" + dicValues["NAME"] + ".DISPLAY_NAME%}</A></LI>";
            } else {
              body = "<LI><A HREF=\"{%DISPLAY_URL%}\">{%DISPLAY_NAME%}</A></LI>";
            }
            break;
          case "NUMBERS" :
            html1 = "<OL>";
            html2 = "</OL>";
            if ((String)dicValues["NAME"] != "") {
              body = "<LI><A HREF=\"{%" + dicValues["NAME"] + ".DISPLAY_URL%}\">{%" + dicValues["NAME"] + ".DISPLAY_NAME%}</A></LI>";
            } else {
              body = "<LI><A HREF=\"{%DISPLAY_URL%}\">{%DISPLAY_NAME%}</A></LI>";
            }
            break;
        }

        // Get valid folders and document
        DocInfo baseDocument = _backend.GetDoc(ADocID);
        Int32 folder = baseDocument.ParentFolderID;
        // GetFolderFromUrl resolves BASEDIR against the document's folder. If it names no folder,
        // the whole block is removed below.
        if ((String)dicValues["BASEDIR"] != "") {
          FolderInfo baseFolder = GetFolderFromUrl(baseDocument.ProjectID, _backend.GetFolder(baseDocument.ParentFolderID), (String)dicValues["BASEDIR"]);
          if (baseFolder == null) {
            folder = -1;
          } else {
            folder = baseFolder.ID;
          }
        }

        if (folder != -1) {
          Boolean includeSubFolders = Utils.EqualsIgnoreCase((String)dicValues["INCLUDESUBDIRS"], "TRUE");
          Boolean includeSelf = Utils.EqualsIgnoreCase((String)dicValues["INCLUDESELF"], "TRUE");
          Boolean descending = Utils.EqualsIgnoreCase((String)dicValues["REVERSE"], "TRUE");
          Boolean random = Utils.EqualsIgnoreCase((String)dicValues["RANDOM"], "TRUE");

          switch (((String)dicValues["TYPE"]).ToUpper()) {
            // TOC and FILES both use IterateFiles, with TOC limiting the list to page documents.
            // In every case, the text after the block resumes past the '%}' of the closing tag
            // found from ee.
            case "TOC" :
            case "FILES" :
              AText = AText.Substring(0,p) + html1 + IterateFiles(
                      baseDocument, folder, (String)dicValues["REGEX"],
                      (String)dicValues["NAME"], includeSubFolders, "",
                      body, ADocID, includeSelf, ALang,
                      Utils.EqualsIgnoreCase((String)dicValues["TYPE"], "TOC"), descending,
                      Int32.Parse((String)dicValues["MAXITEMS"]), random,
                      Int32.Parse((String)dicValues["ITEMSPERPAGE"]), schema, languageInfo.ISOCode) +
                      html2 +
                      AText.Substring(AText.IndexOf("%}", ee)+2);
              break;
            case "SUBDIRS" :
              AText = AText.Substring(0,p) + html1 +
                      IterateFolders(baseDocument, folder, (String)dicValues["REGEX"],
                                     (String)dicValues["NAME"], includeSubFolders,"",
                                     body, ALang, Int32.Parse((String)dicValues["MAXITEMS"]),
                                     (String)dicValues["FILENAME"], random, Int32.Parse((String)dicValues["ITEMSPERPAGE"]), schema, languageInfo.ISOCode) +
                      html2 +
                      AText.Substring(AText.IndexOf("%}", ee)+2);
              break;
            case "SEARCH" :
              AText = AText.Substring(0,p) + html1 +
                      IterateSearchFiles(baseDocument, folder, (String)dicValues["REGEX"],
                                     (String)dicValues["NAME"], "",
                                     (String)dicValues["FILENAME"],
                                     body, Int32.Parse((String)dicValues["MAXITEMS"]), schema, languageInfo.ISOCode) +
                      html2 +
                      AText.Substring(AText.IndexOf("%}", ee)+2);
              break;

            default :
              throw new Exception("invalid TYPE: " + (String)dicValues["TYPE"]);
          }
        } else {
          // BASEDIR could not be resolved, so the block and its body are dropped entirely.
          AText = AText.Substring(0,p) + AText.Substring(AText.IndexOf("%}", ee)+2);
        }
        // Tags produced by this iterator, such as {%DOC.42.TITLE%}, are resolved now, before the
        // next block is searched for.
        AText = EvaluatePropertyVariables(_backend.GetDoc(ADocID), AText, true, schema, languageInfo.ISOCode);
        p = AText.IndexOf("{%ITERATOR");
      }
      return AText;
    }

    /// <summary>
    /// Looks for a document named AFilename in AFolderID and in every folder below it. For each
    /// document found, it appends a copy of AContent with the iterator tags filled in. Names and
    /// titles come from the folder's title, or from its name when the title is empty, and links
    /// point at the found document. PATH is built from folder names separated by backslashes.
    /// </summary>
    public String IterateSearchFiles(DocInfo ABaseDoc, Int32 AFolderID, String AFileMask,
                            String AIteratorName, String AFolderName,
                            String AFilename, String AContent, Int32 AMaxItems, MarkupSchema schema, String languageISO) {
      String LResult = "";
      DocInfo doc = _backend.GetDocumentByName(AFolderID, AFilename, false);
      if (doc != null) {
            FolderInfo LFolder = _backend.GetFolder(AFolderID);
            String LDisplayName = LFolder.Title;
            if (LDisplayName == "") {
               LDisplayName = LFolder.Name;
            }
            LResult = AContent;
            String a = AIteratorName;
            if (a != "") {
               a += ".";
            }
            LResult = LResult.Replace("{%" + a + "DOC.",    "{%DOC." + doc.ID.ToString() + ".");
            LResult = LResult.Replace("{%" + a + "FOLDER.", "{%FOLDER." + doc.ParentFolderID.ToString() + ".");
            LResult = LResult.Replace("{%" + a + "ID%}", doc.ID.ToString());
            LResult = LResult.Replace("{%" + a + "DISPLAY_NAME%}", LDisplayName);
            LResult = LResult.Replace("{%" + a + "DISPLAY_URL%}", "{%URL.DOC." + doc.ID.ToString() + "%}");
            LResult = LResult.Replace("{%" + a + "PATH%}", AFolderName);
            LResult = LResult.Replace("{%" + a + "NAME%}", LDisplayName);
            LResult = LResult.Replace("{%" + a + "URL%}", "{%URL.DOC." + doc.ID.ToString() + "%}");
            LResult = LResult.Replace("{%" + a + "TITLE%}", LDisplayName);
      }
      IdNameDS LFolders = _backend.GetFolderList(AFolderID);
      foreach(IdNameDS.ListRow lfldr in LFolders.List) {
        LResult += IterateSearchFiles(ABaseDoc, lfldr.ID, AFileMask,
                                AIteratorName, AFolderName + lfldr.Name + '\\',
                                AFilename, AContent, AMaxItems, schema, languageISO);
      }
      return EvaluatePropertyVariables(ABaseDoc, LResult, true, schema, languageISO);
    }

    /// <summary>
    /// Produces one copy of AContent for each qualifying document in a folder and, if asked, in its
    /// subfolders. Filtering, the MAXITEMS cut, and then either random order or paging are applied
    /// per folder, so each subfolder gets its own limits. IterateFile fills each copy's iterator
    /// tags, and property tags are resolved at the end.
    /// </summary>
    public String IterateFiles(DocInfo ABaseDoc, Int32 AFolderID, String AFileMask,
                            String AIteratorName, Boolean AIncludingSubdirs, String AFolderName,
                            String AContent, Int32 ADocID, Boolean AIncludeSelf, Int32 ALang,
                            Boolean AOnlyDocs, Boolean ADescending, Int32 AMaxItems,
                            Boolean ARandom, Int32 AItemsPerPage, MarkupSchema schema, String languageISO)
    {
      String LResult = "";
      IdNameDS LFiles = _backend.GetFileList(AFolderID, true, !ADescending);
      Regex LRegEx = null;
      if (AFileMask != "") {
        LRegEx = new Regex(AFileMask, RegexOptions.IgnoreCase);
      }

      // The loop walks backwards so that removing a row does not shift rows still to be visited. A
      // row is dropped if it is the rendering document itself and INCLUDESELF is off. It is also
      // dropped if it is not a page while only pages are wanted, if it is a page not included in
      // the RSS feed, or if its name fails the case-insensitive REGEX.
      for (Int32 i = LFiles.List.Count - 1; i >= 0; i--) {
        DocInfo LDoc = _backend.GetDoc(LFiles.List[i].ID);
        if (LDoc.ID == ADocID && !AIncludeSelf) {
          LFiles.List.RemoveListRow(LFiles.List[i]);
          continue;
        }
        if (AOnlyDocs && LDoc.DocumentType != DocumentType.Document) {
          LFiles.List.RemoveListRow(LFiles.List[i]);
          continue;
        }
        if (LDoc.DocumentType == DocumentType.Document && !LDoc.IncludeInRSSFeed) {
          LFiles.List.RemoveListRow(LFiles.List[i]);
          continue;
        }
        if (LRegEx != null) {
          if (!LRegEx.IsMatch(LDoc.Name)) {
            LFiles.List.RemoveListRow(LFiles.List[i]);
          }
        }
      }

      // MAXITEMS is applied before paging, so it limits the total across all pages.
      if (AMaxItems > 0) {
        LFiles = GetList(LFiles, 0, AMaxItems);
      }

      // Random order takes the place of paging. When random is set, PageCount is left as it was.
      if (ARandom) {
        LFiles = RandomiseList(LFiles);
      } else
        if (AItemsPerPage > 0) {
          // Rounds up: 23 items at 10 per page give 23/10 = 2, and since 2*10 < 23, 3 pages. Page
          // 2 then takes items 20 to 22.
          PageCount = LFiles.List.Rows.Count / AItemsPerPage;
          if (PageCount * AItemsPerPage < LFiles.List.Rows.Count) {
            PageCount += 1;
          }

          // PageCount is a shared field. With subfolders included, each recursive call writes it
          // again, so the value left is that of the last folder processed.
          LFiles = GetList(LFiles, AItemsPerPage * Page, AItemsPerPage);
      }

      foreach(IdNameDS.ListRow f in LFiles.List) {
        LResult += IterateFile(f.ID, AFolderName, AIteratorName, AContent, ALang, schema);
      }

      // Subfolder output follows all of this folder's entries, and PATH collects folder names
      // separated by backslashes.
      if (AIncludingSubdirs) {
        LFiles = _backend.GetFolderList(AFolderID);
        foreach(IdNameDS.ListRow folder in LFiles.List) {
          LResult += IterateFiles(ABaseDoc, folder.ID, AFileMask, AIteratorName, AIncludingSubdirs,
            AFolderName + folder.Name + '\\', AContent, ADocID, AIncludeSelf, ALang, AOnlyDocs, ADescending, AMaxItems, ARandom, AItemsPerPage, schema, languageISO);

        }
      }
      return EvaluatePropertyVariables(ABaseDoc, LResult, true, schema, languageISO);
    }

    /// <summary>
    /// Follows the same scheme as IterateFiles, but for folders. It drops folders flagged
    /// ExcludeFromIterators or not matching REGEX, applies MAXITEMS and either random order or
    /// paging, and fills each folder through IterateFolder. With subfolders included, a folder's
    /// children follow right after it, giving depth-first order.
    /// </summary>
    public String IterateFolders(DocInfo ABaseDoc, Int32 AFolderID, String AFolderMask,
                        String AIteratorName, Boolean AIncludingSubdirs, String AFolderName,
                        String AContent, Int32 ALang, Int32 AMaxItems, String AFilename,
                        Boolean ARandom, Int32 AItemsPerPage, MarkupSchema schema, String languageISO) {
      String LResult = "";
      IdNameDS LFolders = _backend.GetFolderList(AFolderID, true);
      Regex LRegEx = null;
      if (AFolderMask != "") {
        LRegEx = new Regex(AFolderMask, RegexOptions.IgnoreCase);
      }

      for (Int32 i = LFolders.List.Count - 1; i >= 0; i--) {
        FolderInfo LFolder = _backend.GetFolder(LFolders.List[i].ID);
        if (LFolder.ExcludeFromIterators) {
          LFolders.List.RemoveListRow(LFolders.List[i]);
          continue;
        }
        if (LRegEx != null) {
          if (!LRegEx.IsMatch(LFolder.Name)) {
            LFolders.List.RemoveListRow(LFolders.List[i]);
          }
        }
      }

      if (AMaxItems > 0) {
        LFolders = GetList(LFolders, 0, AMaxItems);
      }

      if (ARandom) {
        LFolders = RandomiseList(LFolders);
      } else
        if (AItemsPerPage > 0) {
            PageCount = LFolders.List.Rows.Count / AItemsPerPage;
            if (PageCount * AItemsPerPage < LFolders.List.Rows.Count) {
              PageCount += 1;
            }

            LFolders = GetList(LFolders, AItemsPerPage * Page, AItemsPerPage);
        }

      foreach(IdNameDS.ListRow L in LFolders.List) {
        LResult += IterateFolder(L.ID, AFolderName, AIteratorName, AContent, ALang, AFilename, ABaseDoc.ProjectID );
        if (AIncludingSubdirs) {
          LResult += IterateFolders(ABaseDoc, L.ID, AFolderMask, AIteratorName, AIncludingSubdirs,
            AFolderName + L.Name + '\\', AContent, ALang, AMaxItems, AFilename, ARandom, AItemsPerPage, schema, languageISO);
        }
      }
      return EvaluatePropertyVariables(ABaseDoc, LResult, true, schema, languageISO);
    }

    /// <summary>
    /// Fills one copy of AContent for a document. Tags carry the iterator name as a prefix: "list."
    /// for the name "list", nothing when the name is empty. DOC. and FOLDER. prefixes are rewritten
    /// to id form, so "{%list.DOC.TITLE%}" becomes "{%DOC.42.TITLE%}" for a later property pass.
    /// Links become {%URL.DOC.id%} placeholders. The item is chosen for ALang, with the project's
    /// default language as fallback.
    /// </summary>
    public String IterateFile(Int32 AFileID, String AFolder, String AIteratorName,
        String AContent, Int32 ALang, MarkupSchema schema) {
      DocInfo LFile = _backend.GetDoc(AFileID);
      DocItemInfo LFileItem = _backend.GetDocItem(LFile.ID, ALang, _backend.GetProject(LFile.ProjectID).DefaultLanguage);
      if (AIteratorName != "") {
        AIteratorName += ".";
      }

      // DISPLAY_NAME falls back to the stored name when the title is empty. TITLE itself gets no
      // fallback.
      String _label = LFileItem.Title;
      if (_label == "") {
        _label = LFile.Name;
      }
      AContent = AContent.Replace("{%" + AIteratorName + "DOC.", "{%DOC." + LFile.ID.ToString() + ".");
      AContent = AContent.Replace("{%" + AIteratorName + "FOLDER.", "{%FOLDER." + LFile.ParentFolderID.ToString() + ".");
      AContent = AContent.Replace("{%" + AIteratorName + "DISPLAY_NAME%}", _label);
      AContent = AContent.Replace("{%" + AIteratorName + "DISPLAY_URL%}", "{%URL.DOC." + LFile.ID.ToString() + "%}");
      AContent = AContent.Replace("{%" + AIteratorName + "ID%}", LFile.ID.ToString());
      AContent = AContent.Replace("{%" + AIteratorName + "PATH%}", AFolder);
      AContent = AContent.Replace("{%" + AIteratorName + "NAME%}", LFile.Name);
      AContent = AContent.Replace("{%" + AIteratorName + "IWSFILENAME%}", LFile.Name);
      AContent = AContent.Replace("{%" + AIteratorName + "URL%}", "{%URL.DOC." + LFile.ID.ToString() + "%}");
      AContent = AContent.Replace("{%" + AIteratorName + "TITLE%}", LFileItem.Title);
      AContent = AContent.Replace("{%" + AIteratorName + "SUMMARY%}", LFileItem.ShortDescription);
      AContent = AContent.Replace("{%" + AIteratorName + "CREATED_DATE%}", FormatDate(LFileItem.Created, LFileItem.Language, LFile.DefaultLanguage));
      AContent = AContent.Replace("{%" + AIteratorName + "MODIFIED_DATE%}", FormatDate(LFileItem.Modified, LFileItem.Language, LFile.DefaultLanguage));

        // Bodies are read from storage only when their tag is present, since this method runs once
        // per listed document.
        if (AContent.IndexOf("{%" + AIteratorName + "BODY%}") >= 0) {
          AContent = AContent.Replace("{%" + AIteratorName + "BODY%}", GetDocumentItemContentBody(LFileItem.ID, schema));
        }
        if (AContent.IndexOf("{%" + AIteratorName + "CONTENT%}") >= 0) {
          AContent = AContent.Replace("{%" + AIteratorName + "CONTENT%}", GetDocumentItemContentBody(LFileItem.ID, schema));
        }
      return AContent;
    }

    /// <summary>
    /// Fills one copy of AContent for a folder. Document-related tags need a representative
    /// document. That is the named file if one is given, else the project's default document, else,
    /// for folders not ordered by name, the document with index 1. With no such document the copy
    /// is empty, so the folder adds nothing to the output.
    /// </summary>
    public String IterateFolder(Int32 AFolderID, String AFolder, String AIteratorName, String AContent, Int32 ALang, String AFileName, Int32 projectID) {
      FolderInfo LFolder = _backend.GetFolder(AFolderID);
      if (AIteratorName != "") {
        AIteratorName += ".";
      }

      String _label = LFolder.Title;
      if (_label == "") {
        _label = LFolder.Name;
      }
      AContent = AContent.Replace("{%" + AIteratorName + "ID%}", LFolder.ID.ToString());
      AContent = AContent.Replace("{%" + AIteratorName + "PATH%}", AFolder);
      AContent = AContent.Replace("{%" + AIteratorName + "NAME%}", LFolder.Name);
      AContent = AContent.Replace("{%" + AIteratorName + "DISPLAY_NAME%}", _label);

      DocInfo LDoc = null;
      if (AFileName != "" && AFileName != null) {
        LDoc = _backend.GetDocumentByName(AFolderID, AFileName, false);
      } else {
        ProjectInfo LProject = _backend.GetProject(projectID);
        LDoc = _backend.GetDocumentByName(AFolderID, LProject.DefaultDocumentName, false);
        if (LDoc == null) {
          if (!LFolder.OrderFilesByName) {
            // A result of -1 is treated as no document found.
            Int32 i = _backend.GetIntValue("SELECT DOC_ID FROM DOC WHERE FOLDER = " + AFolderID + " AND INDEXVALUE = 1");
            if (i != -1) {
              LDoc = _backend.GetDoc(i);
            }
          }
        }
      }
      if (LDoc != null) {
        AContent = AContent.Replace("{%" + AIteratorName + "DOC.", "{%DOC." + LDoc.ID.ToString() + ".");
        AContent = AContent.Replace("{%" + AIteratorName + "FOLDER.", "{%FOLDER." + LDoc.ParentFolderID.ToString() + ".");

        DocItemInfo di = _backend.GetDocItem(LDoc.ID, ALang, _backend.GetProject(LDoc.ProjectID).DefaultLanguage);
        AContent = AContent.Replace("{%" + AIteratorName + "DISPLAY_URL%}", "{%URL.DOC." + LDoc.ID.ToString() + "%}");
        AContent = AContent.Replace("{%" + AIteratorName + "URL%}", "{%URL.DOC." + LDoc.ID.ToString() + "%}");

        AContent = AContent.Replace("{%" + AIteratorName + "TITLE%}", di.Title);
        AContent = AContent.Replace("{%" + AIteratorName + "SUMMARY%}", di.ShortDescription);
      } else {
        AContent = "";
      }
      return AContent;
    }

    /// <summary>
    /// Formats a date with the short date pattern "d" of a culture chosen from the item's language.
    /// If that language has no mapping, the fallback language is tried, then the invariant culture.
    /// Example: the code "de" maps to "de-DE", giving day.month.year order. A mapped name that
    /// GetCultureInfo rejects also falls back to the invariant culture.
    /// </summary>
    private String FormatDate(DateTime ADate, Int32 ALangID, Int32 AFallbackLangID) {
      CultureInfo ci = null;
      String name = "";
      if (!TryGetCultureNameFromISOCode(_backend.GetLanguage(ALangID).ISOCode, out name)) {
        if (!TryGetCultureNameFromISOCode(_backend.GetLanguage(AFallbackLangID).ISOCode, out name)) {
          ci = CultureInfo.InvariantCulture;
        }
      }
      if (ci == null) {
        try {
          ci = CultureInfo.GetCultureInfo(name);
        } catch {
          ci = CultureInfo.InvariantCulture;
        }
      }

      return ADate.ToString("d", ci.DateTimeFormat);
    }

    /// <summary>
    /// Calls EvaluateNavigationVariable once for each navigation word, each paired with the type
    /// number passed to GetNavDoc. Tags are normalized first so the fixed tag strings match.
    /// </summary>
    public String EvaluateNavigationVariables(Int32 ADocID, String AText, MarkupSchema markupSchema) {
      AText = IWSTagsProcessor.NormalizeIWSTags(AText);

      AText = EvaluateNavigationVariable(ADocID, "FIRST" , AText, 0, markupSchema);
      AText = EvaluateNavigationVariable(ADocID, "LAST"  , AText, 1, markupSchema);
      AText = EvaluateNavigationVariable(ADocID, "UP"    , AText, 2, markupSchema);
      AText = EvaluateNavigationVariable(ADocID, "ROOT"  , AText, 3, markupSchema);
      AText = EvaluateNavigationVariable(ADocID, "PREVIOUS", AText, 4, markupSchema);
      AText = EvaluateNavigationVariable(ADocID, "NEXT", AText, 5, markupSchema);
      AText = EvaluateNavigationVariable(ADocID, "CURRENT", AText, 6, markupSchema);

      return AText;
    }

    /// <summary>
    /// Handles three forms of one navigation word. In block form {%NEXT%}label{%/NEXT%}, the block
    /// is removed when GetNavDoc finds no target. Otherwise a plain label is wrapped in a link,
    /// while a label containing tags has {%URL%} and {%NAME%} filled and no link added. The dotted
    /// forms {%NEXT.URL%}, {%NEXT.LINK%} and {%NEXT.NAME%} use the target, or the document itself
    /// when there is none. Finally URL.NEXT and similar tags become link placeholders.
    /// </summary>
    public String EvaluateNavigationVariable(Int32 ADocID, String AItem, String AText, Int32 AType, MarkupSchema markupSchema) {
      String i = "{%" + AItem + "%}";
      String j = "{%/" + AItem + "%}";

      DocInfo LRefDoc = _backend.GetDoc(ADocID);

      Int32 LStart = AText.IndexOf(i);
      while (LStart != -1) {
        // A closing tag must follow. Without one, IndexOf returns -1 and the Substring calls
        // throw.
        Int32 LEnd = AText.IndexOf(j, LStart+1);

        String LLabel = AText.Substring(LStart + i.Length, LEnd-(LStart + i.Length));

        DocInfo LDoc = _backend.GetNavDoc(LRefDoc, AType);
        if (LDoc == null) {
          AText = AText.Substring(0, LStart) + AText.Substring(LEnd + j.Length);
        } else if (LLabel.IndexOf("{%") == -1) {
          AText = AText.Substring(0, LStart) +
                  "<A HREF=\"{%URL.DOC." + LDoc.ID.ToString() + "%}\">" +
                  LLabel + "</A>" +AText.Substring(LEnd + j.Length);
        } else {
          LLabel = LLabel.Replace("{%URL%}", "{%URL.DOC." + LDoc.ID.ToString() + "%}");
          LLabel = LLabel.Replace("{%NAME%}", LDoc.Name);
          AText = AText.Substring(0, LStart) + LLabel + AText.Substring(LEnd + j.Length);
        }

        // The search restarts from the beginning, because the text up to LStart has just changed
        // length.
        LStart = AText.IndexOf(i);
      }

      if (AText.IndexOf("{%" + AItem + ".URL%}") > -1 ||
          AText.IndexOf("{%" + AItem + ".LINK%}") > -1 ||
          AText.IndexOf("{%" + AItem + ".NAME%}") > -1) {
        DocInfo LDoc = _backend.GetNavDoc(LRefDoc, AType);
        if (LDoc == null) {
          LDoc = LRefDoc;
        }
        AText = AText.Replace("{%" + AItem + ".NAME%}", LDoc.Name);
        AText = AText.Replace("{%" + AItem + ".URL%}", "{%URL.DOC." + LDoc.ID.ToString() + "%}");
        AText = AText.Replace("{%" + AItem + ".LINK%}", "<A HREF=\"{%URL.DOC." + LDoc.ID.ToString() + "%}\">" + LDoc.Name + "</A>");
      }

      if (AText.IndexOf("{%URL.NEXT%}") > -1) {
        // With no next or previous document, SmartUrlReplace removes the surrounding link markup
        // instead of leaving an empty href.
        AText = SmartUrlReplace(AText, "{%URL.NEXT%}", _backend.GetNextDoc(LRefDoc), markupSchema);
      }
      if (AText.IndexOf("{%URL.PREVIOUS%}") > -1) {
        AText = SmartUrlReplace(AText, "{%URL.PREVIOUS%}", _backend.GetPreviousDoc(LRefDoc), markupSchema);
      }
      if (AText.IndexOf("{%URL.ROOT%}") > -1) {
        // ROOT, UP, FIRST and LAST become an empty string when the backend finds no such document.
        DocInfo LDoc = _backend.GetRootDoc(LRefDoc);
        String LDocUrl = ""; //Causes problem in xhtml as well as "#"
        if (LDoc != null) {
          LDocUrl = "{%URL.DOC." + LDoc.ID.ToString() + "%}";
        }
        AText = AText.Replace("{%URL.ROOT%}", LDocUrl);
      }
      if (AText.IndexOf("{%URL.UP%}") > -1) {
        DocInfo LDoc =_backend.GetUpDoc(LRefDoc);
        String LDocUrl = ""; //Causes problem in xhtml as well as "#"
        if (LDoc != null) {
          LDocUrl = "{%URL.DOC." + LDoc.ID.ToString() + "%}";
        }
        AText = AText.Replace("{%URL.UP%}", LDocUrl);
      }
      if (AText.IndexOf("{%URL.FIRST%}") > -1) {
        DocInfo LDoc = _backend.GetFirstDoc(LRefDoc);
        String LDocUrl = ""; //Causes problem in xhtml as well as "#"
        if (LDoc != null) {
          LDocUrl = "{%URL.DOC." + LDoc.ID.ToString() + "%}";
        }
        AText = AText.Replace("{%URL.FIRST%}", LDocUrl);
      }
      if (AText.IndexOf("{%URL.LAST%}") > -1) {
        DocInfo LDoc = _backend.GetLastDoc(LRefDoc);
        String LDocUrl = ""; //Causes problem in xhtml as well as "#"
        if (LDoc != null) {
          LDocUrl = "{%URL.DOC." + LDoc.ID.ToString() + "%}";
        }
        AText = AText.Replace("{%URL.LAST%}", LDocUrl);
      }

      return AText;
    }

    // Builds the breadcrumb trail up through the parent folders
    public String GetBreadCrumb(DocInfo docInfo, String languageISO) {
      // Walks from the document's folder up to the root, putting one link per folder in front, so
      // the root ends up first. Each link points to that folder's default document: "./" for the
      // current folder, then "../", "../../" and so on. Example for a document in "news" under the
      // root: a Home link to "../index.htm", a separator, then a News link to "./index.htm". The
      // separator, start and end are tags that GetVariableValue resolves later.
      String text = "";
      String filename = GetFileNameOfDefaultDocument(languageISO);
      String path = "./";
      FolderInfo folderInfo = _backend.GetFolder(docInfo.ParentFolderID);
      while (folderInfo != null) {
        String folderLabel = folderInfo.Title;
        if (folderLabel == "" || folderLabel == null) {
            // A folder without a title shows its name, except a folder whose parent id is -1,
            // which shows "Home".
            if (folderInfo.ParentFolderID == -1) {
              folderLabel = "Home";
            } else {
              folderLabel = folderInfo.Name;
            }
        }

        String fileUrl = path + filename;
        fileUrl = Utils.URLEncode(fileUrl);
        text = "<a class=\"IWSBreadcrumb\" href=\"" + fileUrl + "\">" + folderLabel + "</a>" + text;

        if (path == "./") {
          path = "../";
        } else {
          path += "../";
        }

        // The loop ends when GetFolder returns null above the top folder. A separator is added
        // only when another folder follows.
        folderInfo = _backend.GetFolder(folderInfo.ParentFolderID);
        if (folderInfo != null)
          text = "{%IWS_BREADCRUMB_SEPARATOR%}" + text;
      }
      return "{%IWS_BREADCRUMB_START%}" + text + "{%IWS_BREADCRUMB_END%}";
    }

    /// <summary>
    /// Builds a " - "-separated list of links, one per project language, ordered by upper-cased ISO
    /// code. Each link points to ABaseUrl with the lower-cased code inserted at each dot
    /// ("page.htm" becomes "page.de.htm"). AType 0 shows the ISO code and AType 2 the national
    /// name; other values add no link, only separators. The query runs in its own transaction,
    /// which is rolled back and rethrown on failure, and the connection is closed in finally.
    /// </summary>
    public String MakeLanguages(Int32 AType, Int32 AProjectID, String ABaseUrl) {
      FbConnection LCon = _backend.GetConnection();
      try {
        FbTransaction LTran = LCon.BeginTransaction();
        String LResult = "";
        try {
          using (FbCommand LCmd = new FbCommand("SELECT LANGUAGE.ENGLISHNAME, LANGUAGE.NATIONALNAME, LANGUAGE.ISOCODE FROM LANGUAGE, PROJECTHASLANG WHERE PROJECTHASLANG.LANGUAGE_ID = LANGUAGE.LANGUAGE_ID AND PROJECTHASLANG.PROJECT_ID = " + AProjectID + " ORDER BY UPPER(LANGUAGE.ISOCODE)", LCon, LTran)) {
            using (FbDataReader LMyDs = LCmd.ExecuteReader()) {
              while(LMyDs.Read()) {
                String LNew = "";
                switch (AType) {
                  case 0:
                    LNew = String.Format("<A href=\"{0}\">{2}</A>",
                      ABaseUrl.Replace(".", "." + LMyDs.GetString(2).ToLower() + "."),
                      LMyDs.GetString(2), LMyDs.GetString(2));
                    break;
                  case 1:
                    break;
                  case 2:
                    LNew = String.Format("<A href=\"{0}\">{2}</A>",
                      ABaseUrl.Replace(".", "." + LMyDs.GetString(2).ToLower() + "."),
                      LMyDs.GetString(2), LMyDs.GetString(1));
                    break;
                }
                LResult += LNew + " - ";
              }
              // Removes the trailing " - ", three characters long, after the last entry.
              if (LResult.Length>3)
              LResult = LResult.Substring(0,LResult.Length-3);
            }
          }
          LTran.Commit();
        } catch {
          LTran.Rollback();
          throw;
        }
        return LResult;
      }
      finally {
        _backend.CloseConnection(LCon);
      }
    }

    /// <summary>
    /// Loads a template in the given language and folds in the templates it is based on. Each outer
    /// template's {%BODY%} receives the inner HTML of the BODY of the text built so far. Example:
    /// template A based on B based on C gives C wrapped around B's body, which is wrapped around
    /// A's body. A chain that leads back to ATemplateID throws.
    /// </summary>
    private String GetTemplateContent(Int32 ATemplateID, Int32 ALang, Int32 ADefaultLang)
    {
      DocInfo templateDocInfo = _backend.GetDoc(ATemplateID);

      String result = _backend.FileContentToString(_backend.GetFileContentRaw(_backend.GetDocItem(templateDocInfo.ID,
        ALang, ADefaultLang).ID));

      while (templateDocInfo.Template > 0) {
        if (templateDocInfo.Template == ATemplateID) {
          throw new Exception("Recursive templates detected");
        }
        templateDocInfo = _backend.GetDoc(templateDocInfo.Template);

        String templateContent = _backend.FileContentToString(_backend.GetFileContentRaw(
          _backend.GetDocItem(templateDocInfo.ID, ALang, ADefaultLang).ID));

        // Normalize IWS tags in template body to allow further processing
        templateContent = IWSTagsProcessor.NormalizeIWSTags(templateContent);

        result = templateContent.Replace("{%BODY%}", IWSTagsProcessor.GetInnerHTML(result, "BODY"));
      }

      return result;
    }

    /// <summary>
    /// Replaces link placeholders in four passes: {%URL.DOC.id[.page]%}, {%URL.RSS.folder%},
    /// {%URL.LANG.code%} and {%URL.FOLDER.folder%}. Each pass moves its search start past every
    /// replacement, so inserted text is not scanned again. A tag whose id fails to parse, or whose
    /// lookup throws, is left in place and skipped by CMaxVarDepth characters. Links are relative
    /// to the folder of the item's document.
    /// </summary>
    private String ResolveURLs(String s, Int32 docItemID, String languageISO) {
      DocItemInfo docItemInfo = _backend.GetDocItem(docItemID);
      DocInfo doc = _backend.GetDoc(docItemInfo.Doc_ID);

      // Resolve all doc, folder and rss URLs
      Int32 i = 0;
      Int32 start = s.IndexOf("{%URL.DOC.", i);
      while (start != -1) {
        Int32 end = s.IndexOf("%}", start);

        try {
          // Example: "{%URL.DOC.42.2%}" gives "42.2". Fetch yields the file id 42 and leaves "2"
          // as the page, which sets PageLink so the file name gets the "-3" suffix.
          String docID = s.Substring(start + CMaxVarDepth,end-start-CMaxVarDepth);
          String url = docID;

          Int32 fileID = Int32.Parse(Fetch(ref url, ".", true));
          if (url != "") {
            PageLink = Int32.Parse(url);
          }
          try {
            DocInfo DI = _backend.GetDoc(fileID);
            if (DI != null) {
              // Within the same project the link is relative. For another project, deploying gives
              // an absolute link under that project's default deploy, and for page documents that
              // deploy's extension replaces the text from the last dot onward. In preview the
              // placeholder is written back and passed over.
              if (doc.ProjectID == DI.ProjectID) {
                url = GetDocumentURLRelativeTo(fileID, doc.ParentFolderID, languageISO);
              } else {
                // reference to other project
                if (_contentRenderType == ContentRenderType.Deploy) {
                  // reference to other deployed project
                  url = GetDocumentAbsoluteURL(fileID, NO_LANGUAGE);
                  // Change to other extension
                  if (DI.DocumentType == DocumentType.Document) {
                    DeployInfo defDeploy = _backend.GetDefaultDeploy(DI.ProjectID);
                    if (defDeploy != null) {
                      Int32 num = url.LastIndexOf('.');
                      url = url.Substring(0, num) + defDeploy.Extension;
                    }
                  }
                } else {
                  // preview
                  url = "{%URL.DOC." + docID + "%}";
                }
              }
            }
          } finally {
            // PageLink is reset even on failure, so the page suffix does not carry over into later
            // links.
            PageLink = 0;
          }

          s = s.Substring(0, start) + url + s.Substring(end+2);
          i = start + url.Length;
        } catch  {
          i = start + CMaxVarDepth;
        }

        start = s.IndexOf("{%URL.DOC.", i);
      }

      // Resolve RSS URLs
      i = 0;
      start = s.IndexOf("{%URL.RSS.", i);
      while (start != -1) {
        Int32 end = s.IndexOf("%}", start);

        try {
          String fldr = s.Substring(start + CMaxVarDepth,end-start-CMaxVarDepth);
          // The result is the folder path relative to the document's folder, plus "rss.xml". For a
          // sibling folder "blog" this gives "../blog/rss.xml".
          String furl = GetFolderURLRelativeTo(Int32.Parse(fldr), doc.ParentFolderID) + "rss.xml";

          s = s.Substring(0, start) + furl + s.Substring(end+2);
          i = start + furl.Length;
        } catch  {
          i = start + CMaxVarDepth;
        }

        start = s.IndexOf("{%URL.RSS.", i);
      }

      // Resolve language URLs
      i = 0;
      start = s.IndexOf("{%URL.LANG.", i);
      while (start != -1) {
        Int32 end = s.IndexOf("%}", start);

        try {
          // 11 is the length of "{%URL.LANG.". The link goes to the same document under the given
          // language code.
          String ISOCode = s.Substring(start + 11, end - start - 11);
          String langUrl = String.Empty;
          langUrl = GetDocumentURLRelativeTo(doc.ID, doc.ParentFolderID, ISOCode);

          s = s.Substring(0, start) + langUrl + s.Substring(end + 2);

          i = start + langUrl.Length;
        } catch {
          i = start + CMaxVarDepth;
        }

        start = s.IndexOf("{%URL.LANG.", i);
      }

      // Resolve folder URLs
      i = 0;
      start = s.IndexOf("{%URL.FOLDER.", i);
      while (start != -1) {
        Int32 end = s.IndexOf("%}", start);

        try {
          // 13 is the length of "{%URL.FOLDER.".
          String fldr = s.Substring(start + 13,end-start-13);
          String fldrURL = GetFolderURLRelativeTo(Int32.Parse(fldr), doc.ParentFolderID);

          s = s.Substring(0, start) + fldrURL + s.Substring(end+2);
          i = start + fldrURL.Length;
        } catch {
          i = start + CMaxVarDepth;
        }

        start = s.IndexOf("{%URL.FOLDER.", i);
      }

      return s;
    }

    /// <summary>
    /// Parses the whole text as XML and returns the root element's inner XML. Text that is not
    /// well-formed XML makes LoadXml throw an XmlException.
    /// </summary>
    public String GetXAMLBody(String content) {
      // Get Body
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(content);
      return doc.DocumentElement.InnerXml;
    }

    public String TrimWhiteSpaces(String AValue) {
      return AValue.Trim();
    }

    // Used in backend to post process body of all documents with RTDocument and
    // FolderDocument templates when a URL in the master has changed to keep URLs
    // relative to templates.

    internal byte[] GetFileContentForRelink(Int32 docItemID) {
      // Only link placeholders are resolved here, using the item's own language. All other tags
      // are kept for the normal render.
      byte[] result = new byte[0];
      result = _backend.GetFileContentRaw(docItemID);

      // Post process to do variable substitution
      DocItemInfo docItem = _backend.GetDocItem(docItemID);
      DocInfo doc = _backend.GetDoc(docItem.Doc_ID);
      LanguageInfo language = _backend.GetLanguage(docItem.Language);

      if (doc.DocumentType == DocumentType.Document || doc.DocumentType == DocumentType.EntryDocument || doc.DocumentType == DocumentType.FolderDocument || doc.DocumentType == DocumentType.VariableDocument) {
        String content = _backend.FileContentToString(result);
        content = ResolveURLs(content, docItemID, language.ISOCode);
        result = _backend.StringToFileContent(content);
      }
      return result;
    }

    // Creates a string with link references suitable for all folders in the hierarchy of the specified document.
    private String GetFeedStrings(DocInfo ADoc) {
      FolderInfo folder = _backend.GetFolder(ADoc.ParentFolderID);
      String result = "";

      // Walks from the document's folder up to the top, nearest folder first. Each folder flagged
      // DeployAsRSS adds an alternate link to its rss.xml, relative to the document's folder.
      while (folder != null) {
        if (folder.DeployAsRSS) {
          String rssURL = GetFolderURLRelativeTo(folder.ID, ADoc.ParentFolderID) + "rss.xml";
          rssURL = Utils.URLEncode(rssURL);
          result = result + "<link rel=\"alternate\" title=\"" + folder.Title + "\" type=\"application/rss+xml\" href=\"" + rssURL + "\">\n";
        }

        folder = _backend.GetFolder(folder.ParentFolderID);
      }

      return result;
    }

    /// <summary>
    /// Resolves a path, as given in BASEDIR, starting from AFolder. Leading "./" parts are dropped,
    /// "../" moves to the parent (null beyond the top), and a leading "/" restarts from the top
    /// folder. Each remaining segment is then looked up as a child by name. Example: "../img/icons"
    /// from folder news goes to its parent, then to child img, then to child icons. An empty path
    /// returns AFolder, and any missing segment returns null.
    /// </summary>
    public FolderInfo GetFolderFromUrl(Int32 AProjectID, FolderInfo AFolder, String AUrl) {
      while (true) {
        if (AUrl == "") {
          return AFolder;
        }
        if (AUrl.StartsWith("./")) {
          AUrl = AUrl.Substring(2);
        } else {
          break;
        }
      }

      if (AUrl.StartsWith("../")) {
        AUrl = AUrl.Substring(3);
        FolderInfo parent = _backend.GetFolder(AFolder.ParentFolderID);
        if (parent == null) {
          return null;
        }
        return GetFolderFromUrl(AProjectID, parent, AUrl);
      }

      if (AUrl.StartsWith("/")) {
        AUrl = AUrl.Substring(1);
        FolderInfo rootfolder = AFolder;
        while (rootfolder.ParentFolderID > 0) {
          rootfolder = _backend.GetFolder(rootfolder.ParentFolderID);
        }
        return GetFolderFromUrl(AProjectID, rootfolder, AUrl);
      }

      Int32 i = AUrl.IndexOf("/");
      if (i > -1) {
        String subfolder = AUrl.Substring(0, i);

        // Find subdir
        FolderInfo subfolderInfo = _backend.GetFolder(AFolder.ID, subfolder);
        if (subfolderInfo != null) {
          AUrl = AUrl.Substring(i + 1);
          return GetFolderFromUrl(AProjectID, subfolderInfo, AUrl);
        }

        return null;
      }
      return _backend.GetFolder(AFolder.ID, AUrl);
    }

    private String Fetch(ref String AFrom, String ASeparator) {
      return Fetch(ref AFrom, ASeparator, true);
    }

    /// <summary>
    /// Returns the text before the first ASeparator, matched case-insensitively; with ADelete, that
    /// text and the separator are removed from AFrom. Example: "DOC.12.TITLE" with "." returns
    /// "DOC" and leaves "12.TITLE". With no separator, the whole string is returned, and AFrom
    /// becomes empty if deleting.
    /// </summary>
    private String Fetch(ref String AFrom, String ASeparator, Boolean ADelete) {
      String LResult;
      Int32 i = AFrom.ToLower().IndexOf(ASeparator.ToLower());

      if (i == -1) {
        LResult = AFrom;
        if (ADelete) {
          AFrom = "";
        }
      } else {
        LResult = AFrom.Substring(0, i);
        if (ADelete) {
          AFrom = AFrom.Substring(i + ASeparator.Length);
        }
      }
      return LResult;
    }

    /// <summary>
    /// Splits an attribute list into key=value pairs at spaces outside double quotes. Keys are
    /// upper-cased and quote characters are dropped. Example: ' TYPE=FILES NAME="my list"' gives
    /// TYPE "FILES" and NAME "my list". Tokens without '=' or with an empty value are skipped,
    /// except that the last token is always added and must contain '='. A key given twice makes
    /// Hashtable.Add throw.
    /// </summary>
    private IDictionary ParseValues(String ATag) {
      ATag = ATag.Trim();
      Hashtable LResult = new Hashtable();

      Boolean LInQuote = false;
      String  LValue = "";
      Char LChar;

      foreach(Char c in ATag) {
        LChar = c;
        if (LChar == '"') {
          LInQuote = LInQuote == false;
          continue;
        }

        if (LChar == ' ') {
          if (LInQuote) {
            LValue += LChar;
            continue;
          } else {
            if (LValue != "") {
              if (LValue.IndexOf("=") >= 0) {
                String LVal = LValue.Substring(0, LValue.IndexOf("="));
                String LValue1 = LValue.Substring(LVal.Length + 1);
                if (LValue1.Trim() != "") {
                  LResult.Add(LVal.ToUpper(), LValue1);
                }
              }
              LValue = "";
            }
          }
          continue;
        }
        LValue += LChar;
      }

      if (LValue != "") {
        String LVal = LValue.Substring(0, LValue.IndexOf("="));
        String LValue1 = LValue.Substring(LVal.Length + 1);
        LResult.Add(LVal.ToUpper(), LValue1);
      }
      return LResult;
    }

    /// <summary>
    /// Copies rows AStart through AStart+ACount-1 into a new list, stopping at the end of the list.
    /// An AStart past the end gives an empty list.
    /// </summary>
    private IdNameDS GetList(IdNameDS LItems, Int32 AStart, Int32 ACount) {
      IdNameDS LResult = new IdNameDS();

      for (Int32 i = AStart; i < AStart + ACount && i < LItems.List.Count; i++) {
        IdNameDS.ListRow LTemp = LItems.List[i];
        LResult.List.AddListRow(LTemp.ID, LTemp.Name);
      }

      return LResult;
    }

    /// <summary>
    /// Moves rows one at a time, in random order, into a new list, so the input list ends up empty.
    /// </summary>
    private IdNameDS RandomiseList(IdNameDS LItems) {
      IdNameDS LResult = new IdNameDS();
      Random LRndNum = new Random();

      while (LItems.List.Count > 0) {
        IdNameDS.ListRow LTemp = LItems.List[LRndNum.Next(LItems.List.Count)];
        LResult.List.AddListRow(LTemp.ID, LTemp.Name);
        LItems.List.RemoveListRow(LTemp);
      }
      return LResult;
    }

    /// <summary>
    /// Maps a language code, compared in lower case, to a culture name for FormatDate. A code not
    /// listed returns false and leaves Name empty.
    /// </summary>
    private Boolean TryGetCultureNameFromISOCode(String ISOCode, out String Name) {
      Name = String.Empty;
      switch (ISOCode.ToLowerInvariant()) {
        case "af": {
          Name = "af-ZA";
          return true;
        }
        case "ar": {
          Name = "ar-SA";
          return true;
        }
        case "az": {
          Name = "az-AZ-Latn";
          return true;
        }
        case "be": {
          Name = "be-BY";
          return true;
        }
        case "bg": {
          Name = "bg-BG";
          return true;
        }
        case "bs": {
          Name = "bs-BA-Latn";
          return true;
        }
        case "ca": {
          Name = "ca-ES";
          return true;
        }
        case "cs": {
          Name = "cs-CZ";
          return true;
        }
        case "cy": {
          Name = "cy-GB";
          return true;
        }
        case "da": {
          Name = "da-DK";
          return true;
        }
        case "de": {
          Name = "de-DE";
          return true;
        }
        case "div": {
          Name = "div-MV";
          return true;
        }
        case "el": {
          Name = "el-GR";
          return true;
        }
        case "en": {
          Name = "en-US";
          return true;
        }
        case "es": {
          Name = "es-MX";
          return true;
        }
        case "et": {
          Name = "et-EE";
          return true;
        }
        case "eu": {
          Name = "eu-ES";
          return true;
        }
        case "fa": {
          Name = "fa-IR";
          return true;
        }
        case "fi": {
          Name = "fi-FI";
          return true;
        }
        case "fo": {
          Name = "fo-FO";
          return true;
        }
        case "fr": {
          Name = "fr-FR";
          return true;
        }
        case "gl": {
          Name = "gl-ES";
          return true;
        }
        case "gu": {
          Name = "gu-IN";
          return true;
        }
        case "he": {
          Name = "he-IL";
          return true;
        }
        case "hi": {
          Name = "hi-IN";
          return true;
        }
        case "hr": {
          Name = "hr-HR";
          return true;
        }
        case "hu": {
          Name = "hu-HU";
          return true;
        }
        case "hy": {
          Name = "hy-AM";
          return true;
        }
        case "id": {
          Name = "id-ID";
          return true;
        }
        case "is": {
          Name = "is-IS";
          return true;
        }
        case "it": {
          Name = "it-IT";
          return true;
        }
        case "iv": {
          Name = "";
          return true;
        }
        case "ja": {
          Name = "ja-JP";
          return true;
        }
        case "ka": {
          Name = "ka-GE";
          return true;
        }
        case "kk": {
          Name = "kk-KZ";
          return true;
        }
        case "kn": {
          Name = "kn-IN";
          return true;
        }
        case "ko": {
          Name = "ko-KR";
          return true;
        }
        case "kok": {
          Name = "kok-IN";
          return true;
        }
        case "ky": {
          Name = "ky-KG";
          return true;
        }
        case "lt": {
          Name = "lt-LT";
          return true;
        }
        case "lv": {
          Name = "lv-LV";
          return true;
        }
        case "mi": {
          Name = "mi-NZ";
          return true;
        }
        case "mk": {
          Name = "mk-MK";
          return true;
        }
        case "mn": {
          Name = "mn-MN";
          return true;
        }
        case "mr": {
          Name = "mr-IN";
          return true;
        }
        case "ms": {
          Name = "ms-MY";
          return true;
        }
        case "mt": {
          Name = "mt-MT";
          return true;
        }
        case "nb": {
          Name = "nb-NO";
          return true;
        }
        case "nl": {
          Name = "nl-NL";
          return true;
        }
        case "nn": {
          Name = "nn-NO";
          return true;
        }
        case "ns": {
          Name = "ns-ZA";
          return true;
        }
        case "pa": {
          Name = "pa-IN";
          return true;
        }
        case "pl": {
          Name = "pl-PL";
          return true;
        }
        case "pt": {
          Name = "pt-BR";
          return true;
        }
        case "quz": {
          Name = "quz-PE";
          return true;
        }
        case "ro": {
          Name = "ro-RO";
          return true;
        }
        case "ru": {
          Name = "ru-RU";
          return true;
        }
        case "sa": {
          Name = "sa-IN";
          return true;
        }
        case "se": {
          Name = "se-SE";
          return true;
        }
        case "sk": {
          Name = "sk-SK";
          return true;
        }
        case "sl": {
          Name = "sl-SI";
          return true;
        }
        case "sma": {
          Name = "sma-NO";
          return true;
        }
        case "smj": {
          Name = "smj-NO";
          return true;
        }
        case "smn": {
          Name = "smn-FI";
          return true;
        }
        case "sms": {
          Name = "sms-FI";
          return true;
        }
        case "sq": {
          Name = "sq-AL";
          return true;
        }
        case "sr": {
          Name = "sr-SP-Latn";
          return true;
        }
        case "sv": {
          Name = "sv-SE";
          return true;
        }
        case "sw": {
          Name = "sw-KE";
          return true;
        }
        case "syr": {
          Name = "syr-SY";
          return true;
        }
        case "ta": {
          Name = "ta-IN";
          return true;
        }
        case "te": {
          Name = "te-IN";
          return true;
        }
        case "th": {
          Name = "th-TH";
          return true;
        }
        case "tn": {
          Name = "tn-ZA";
          return true;
        }
        case "tr": {
          Name = "tr-TR";
          return true;
        }
        case "tt": {
          Name = "tt-RU";
          return true;
        }
        case "uk": {
          Name = "uk-UA";
          return true;
        }
        case "ur": {
          Name = "ur-PK";
          return true;
        }
        case "uz": {
          Name = "uz-UZ-Latn";
          return true;
        }
        case "vi": {
          Name = "vi-VN";
          return true;
        }
        case "xh": {
          Name = "xh-ZA";
          return true;
        }
        case "zh": {
          Name = "zh-TW";
          return true;
        }
        case "zu": {
          Name = "zu-ZA";
          return true;
        }
        default: {
          return false;
        }
      }
    }

    /// <summary>
    /// Joins the default document name, an optional ".code" and Extension: "index", "de" and ".htm"
    /// give "index.de.htm".
    /// </summary>
    private String GetFileNameOfDefaultDocument(String languageISO) {
      String extraFile = (languageISO != null && languageISO != String.Empty) ? "." + languageISO : String.Empty;
      return Project.DefaultDocumentName + extraFile + Extension;
    }

    /// <summary>
    /// With a document, the tag becomes its {%URL.DOC.id%} placeholder. Without one, RemoveATag
    /// removes the link markup around each occurrence. The loop searches again after each removal
    /// and ends once the tag text no longer appears.
    /// </summary>
    internal static String SmartUrlReplace(String text, String from, DocInfo doc, MarkupSchema markupSchema) {
      if (doc != null) {
        text = text.Replace(from, "{%URL.DOC." + doc.ID.ToString() + "%}");
      } else {
        Int32 pos = text.IndexOf(from);
        while (pos >= 0) {
          text = IWSTagsProcessor.RemoveATag(text, pos, markupSchema);
          pos = text.IndexOf(from);
        }
      }
      return text;
    }

  }
}
