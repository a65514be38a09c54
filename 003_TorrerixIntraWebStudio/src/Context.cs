/*
 * Keeps the client-side state of one studio session: an in-memory ProjectDS copy of the repository
 * data, the signed-in user, and the current project, folder, document and document-item
 * selections. SetupBackend must run first; it creates the BackEnd and holds a Firebird connection
 * open. Data reaches the shared ProjectDS through ApplyDeltaDataSet, which merges a delta and
 * raises ProjectContentChanged. Editors work on detached copies from GetDataSetForUpdate, and
 * ExtractChangesFromProject cuts those copies down to changed rows. Selection setters raise events
 * so views can follow, and static helpers check names, map document type codes and show status
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio.Backend;
using Torrerix.IntraWeb.Studio.IssueReporterWS;
using Torrerix.Base;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace Torrerix.IntraWeb.Studio
{
   public class Context
   {
      private static string _preferredErrorReportEmail;
      
      /// <summary>
      /// The Commands object gets this context as soon as it is built, so it shares the same
      /// dataset and selection state.
      /// </summary>
      public Context()
      {
         _commands = new Commands(this);
         
      }

      public Commands Commands
      {
         get
         {
            return _commands;
         }
         
      }
      
      /// <summary>
      /// Call this before any member that uses _backend. Each call replaces the backend and the
      /// held connection with new ones built from the given connect string.
      /// </summary>
      public void SetupBackend(string configString)
      {
         // The backend is configured from the license manager's configuration, not from the
         // connect string; the connect string is applied separately on the next step.
         Configuration conf = LicenseManager.Configuration;
         _backend = new BackEnd(conf);
         _backend.SetConnectString(configString);
         // Embedded Firebird under Mono can spin when the last attachment of a database closes
         // while another thread attaches: one attachment stays open while the repository is in use.
         if (_keeper != null)
            _keeper.Close();
         _keeper = new FirebirdSql.Data.FirebirdClient.FbConnection(configString);
         _keeper.Open();
         // The IssueReporterURL app setting wins; without it, the built-in address is used by
         // ReportIssue.
         _reportWSURI = System.Configuration.ConfigurationManager.AppSettings["IssueReporterURL"] ?? @"http://issues.example/IssueReporter.asmx";
      }
      
      /// <summary>
      /// Filters the access descriptors on the current project and user and takes the first match,
      /// so a matching row must exist and a project must be current.
      /// </summary>
      public ProjectDS.ProjectAccessDescriptorRow CurrentProjectAccessDescriptor
      {
         get
         {
            return _projectDS.ProjectAccessDescriptor.Select
               ("ProjectID=" + CurrentProject.ID + " AND UserID=" + _currentUserID)[0] as ProjectDS.ProjectAccessDescriptorRow;
         }
      }
      
      public bool IsAuthenticated
      {
         get
         {
            // -1 is the "nobody signed in" sentinel, set at construction and again by LogOff.
            return _currentUserID != -1;
         }
      }
      
      public ProjectDS.UserRow CurrentUser
      {
         get
         {
            if (IsAuthenticated)
            {
               return _projectDS.User.FindByID(_currentUserID);
            }
            else
            {
               return null;
            }
         }
      }
      
      /// <summary>
      /// Resets every selection to its empty sentinel (-1 IDs, empty arrays) and clears all cached
      /// data before telling the backend. Any exception is swallowed, so a failed backend log-off
      /// still leaves the local state signed out. No change events are raised here.
      /// </summary>
      public void LogOff()
      {
         try
         {
            _projectDS.Clear();
            _currentProjectID = -1;
            _selectedFolderID = -1;
            _selectedDocuments = new int[0];
            _selectedDocumentItems = new int[0];
            _currentUserID = -1;

            if(null != _backend)
            {
                _backend.LogOff();
            }
         }
         catch (Exception)
         {
         }
      }
      
      public RegistrationInfo GetRegistrationInfo()
      {
         return _backend.GetRegistration();
      }
       
      /// <summary>
      /// Builds a one-project sample by hand: a root folder with a null parent, one default HTML
      /// document in it, one English language row, and one default document item tying them
      /// together. All IDs are 1, so it suits only an empty dataset.
      /// </summary>
      public void FillProjectDSWithMockedUpData()
      {
         ProjectDS.ProjectRow proj = _projectDS.Project.AddProjectRow(1, "Test Project", "testproj", "This is a test project", 10, 1024, "Default", true, false);
          
         ProjectDS.FolderRow rootFolder = _projectDS.Folder.NewFolderRow();
         rootFolder.ID = 1;
         rootFolder.ProjectID = proj.ID;
         rootFolder.SetParentFolderIDNull();
         rootFolder.Name = proj.Name;
         rootFolder.Title = @"This is the root folder";
         rootFolder.OrderNumber = 0;
         rootFolder.SubfoldersAreOrdered = false;
         rootFolder.DocumentsAreOrdered = false;
         rootFolder.ShouldPublishRSSFeed = true;
         rootFolder.RSSFeedDescription = "Hello RSS User";
         rootFolder.RSSFeedItemNumberLimit = 20;
         rootFolder.ShouldExcludeFromIterators = false;
         rootFolder.DefaultLanguageID = 1;
         rootFolder.ShouldLimitRSSFeedItemNumber = true;
         // The identifier embeds the row ID, so for ID 1 it becomes {%URL.FOLDER.1%}.
         rootFolder.IWSIdentifier = "{%URL.FOLDER." + rootFolder.ID + "%}";
         _projectDS.Folder.AddFolderRow(rootFolder);
         
         ProjectDS.DocumentRow doc = _projectDS.Document.NewDocumentRow();
         doc.ID = 1;
         doc.Name = proj.DefaultDocumentName;
         doc.FolderID = rootFolder.ID;
         doc.OrderNumber = 0;
         doc.IWSIdentifier = "{%URL.DOC." + doc.ID + "%}";
         doc.DocumentTypeID = 1;
         doc.DocumentTypeName = "HTML Document";
         doc.Description = "This is the default document";
         doc.SetTemplateIDNull();
         doc.SetStyleSheetIDNull();
         doc.ShouldIncludeInRSSFeedAndIterators = false;
         doc.ShouldBePublished = true;
         doc.ShouldUseTemplate = false;
         _projectDS.Document.AddDocumentRow(doc);
         
         ProjectDS.LanguageRow lang = _projectDS.Language.NewLanguageRow();
         lang.ID = 1;
         lang.ISOCode = "en";
         lang.Name = "English";
         lang.IsEnabled = true;

         _projectDS.Language.AddLanguageRow(lang);
         
         ProjectDS.DocumentItemRow docItem = _projectDS.DocumentItem.NewDocumentItemRow();
         docItem.ID = 1;
         docItem.DocumentID = doc.ID;
         docItem.Size = 1024;
         docItem.Title = @"A Doc In English";
         docItem.Summary = @"This is document in English";
         docItem.LanguageID = lang.ID;
         docItem.IsInSyncWithOtherItems = true;
         docItem.ModifiedDateTime = DateTime.Now;
         docItem.IsLocked = false;
         docItem.IsDefault = true;
         _projectDS.DocumentItem.AddDocumentItemRow(docItem);
      }
      
      /// <summary>
      /// Returns a full copy whose changes are accepted, so the copy starts with no pending edits
      /// and only what the caller changes later shows up in GetChanges.
      /// </summary>
      public ProjectDS GetDataSetForUpdate()
      {
         ProjectDS ret = _projectDS.Copy() as ProjectDS;
         ret.AcceptChanges();
         return ret;
      }
      
      /// <summary>
      /// Fills a dataset the caller owns instead of allocating one; clearing first drops rows from
      /// any earlier fill.
      /// </summary>
      public void GetDataSetForUpdate(ProjectDS updateDS)
      {
         updateDS.Clear();
         updateDS.Merge(_projectDS);
         updateDS.AcceptChanges();
      }
      
       internal ProjectDS _projectDS = new ProjectDS();
      public ProjectDS.ProjectRow CurrentProject
      {
         get
         {
            return _projectDS.Project.FindByID(_currentProjectID);
            
         }
      }

      /// <summary>
      /// The event fires only when the ID actually changes, so setting the same folder twice raises
      /// nothing.
      /// </summary>
      public void SetSelectedFolder(int folderID) {
         if (folderID != _selectedFolderID) {
            _selectedFolderID = folderID;
            if (CurrentFolderChanged != null)
               CurrentFolderChanged(this, EventArgs.Empty);
         }
      }
      
      public ProjectDS.FolderRow GetSelectedFolder()
      {
         return _projectDS.Folder.FindByID(_selectedFolderID);
      }
      
      /// <summary>
      /// Stays 0 from construction until set elsewhere; LogOff sets it to -1.
      /// </summary>
      internal int _currentProjectID;
      internal int _selectedFolderID;
      /// <summary>
      /// When true, ApplyDeltaDataSet still merges data but skips the ProjectContentChanged event.
      /// </summary>
      internal bool _suppressContentChnageNotifications;
      internal BackEnd _backend;
      internal int[] _selectedDocuments = new int[0];
      internal int[] _selectedDocumentItems = new int[0];
      internal int _currentUserID = -1;


      public int[] GetSelectedDocumentIDs() 
      {
         return _selectedDocuments;
      }
      
      /// <summary>
      /// IDs with no matching row in the dataset are dropped, so the result can be shorter than the
      /// ID array.
      /// </summary>
      public ProjectDS.DocumentRow[] GetSelectedDocuments()
      {
         List<ProjectDS.DocumentRow> ret = new List<ProjectDS.DocumentRow>();
         foreach (int docID in _selectedDocuments)
         {
            ProjectDS.DocumentRow doc = _projectDS.Document.FindByID(docID);
            if (doc != null)
               ret.Add(doc);
         }
         return ret.ToArray();
      }
      
      /// <summary>
      /// The document event fires before the item selection is updated, so its handlers still see
      /// the old items. With exactly one document its default item is selected, and
      /// GetDefaultDocumentItem throws if it has none; any other count clears the item selection.
      /// </summary>
      public void SetSelectedDocuments(int[] docIDs)
      {
         _selectedDocuments = docIDs;
         if (DocumentSelectionChanged != null)
            DocumentSelectionChanged(this, EventArgs.Empty);
         if (docIDs.Length == 1)
            SetSelectedDocumentItems(new int[] { GetDefaultDocumentItem(docIDs[0]).ID });
         else
            SetSelectedDocumentItems(new int[] { } );
      }
      
      public void SetSelectedDocumentItems(int[] docItemIDs)
      {
         _selectedDocumentItems = docItemIDs;
         if (DocumentItemSelectionChnaged != null)
            DocumentItemSelectionChnaged(this, EventArgs.Empty);
      }
      
      public ProjectDS.DocumentItemRow[] GetSelectedDocumentItems()
      {
         List<ProjectDS.DocumentItemRow> ret = new List<ProjectDS.DocumentItemRow>();
         // Each ID is looked up and added as it is, without the filtering done for documents.
         foreach (int docItemID in _selectedDocumentItems)
         {
            ret.Add(_projectDS.DocumentItem.FindByID(docItemID));
         }
         return ret.ToArray();
      }

      public int[] GetSelectedDocumentItemIDs()
      {
         return _selectedDocumentItems;
      }

      public ProjectDS.DocumentRow CurrentDocument
      {
         get
         {
            ProjectDS.DocumentRow[] docs = GetSelectedDocuments();
            if (docs.Length == 1)
               return docs[0];
            else
               return null;
         }
      }

      /// <summary>
      /// An explicit single item wins; failing that, a single selected document gives its default
      /// item; anything else gives null.
      /// </summary>
      public ProjectDS.DocumentItemRow CurrentDocumentItem
      {
         get
         {
            ProjectDS.DocumentItemRow[] items = GetSelectedDocumentItems();
            if (items.Length == 1)
               return items[0];
            ProjectDS.DocumentRow[] docs = GetSelectedDocuments();
            if (docs.Length == 1)
               return GetDefaultDocumentItem(docs[0].ID);
            
            return null;
         }
      }

      public ProjectDS ProjectDS
      {
         get
         {
            return _projectDS;
         }
         
      }
      
      /// <summary>
      /// Walks from the document's own folder up through each parent to the root, collecting
      /// Behaviour and PairVariables documents. Rows nearer the document come first, and the
      /// document itself is included when its type matches.
      /// </summary>
      public ProjectDS.DocumentRow[] GetAccessibleDocumentVariables(int documentID)
      {
         ProjectDS.DocumentRow doc = GetDocumentByID(documentID);
         ProjectDS.FolderRow folder = doc.FolderRow;
         List<ProjectDS.DocumentRow> ret = new List<ProjectDS.DocumentRow>();
         while (folder != null)
         {
            ProjectDS.DocumentRow[] docs = folder.GetDocumentRows();
            foreach (ProjectDS.DocumentRow d in docs)
            {
               DocumentType docType = DocumentTypeFromInt(d.DocumentTypeID); 
               if(docType == DocumentType.Behaviour
                   || docType == DocumentType.PairVariables
                )
               {
                  ret.Add(d); 
               }
            }
            folder = folder.FolderRowParent;
         }
         return ret.ToArray();
      }
      
      /// <summary>
      /// The count check makes sure the dataset has exactly the twelve tables merged below, so a
      /// table added to ProjectDS cannot be skipped silently.
      /// </summary>
      public static void MergeProjectDS(ProjectDS targetDS, ProjectDS sourceDS)
      {
         if (targetDS.Tables.Count!=12)
            throw new Exception("Table count unexpected in Context.MergeProjectDS!");
         targetDS.Document.Merge(sourceDS.Document);
         targetDS.DocumentItem.Merge(sourceDS.DocumentItem);
         targetDS.Template.Merge(sourceDS.Template);
         targetDS.Folder.Merge(sourceDS.Folder);
         targetDS.Project.Merge(sourceDS.Project);
         targetDS.Language.Merge(sourceDS.Language);
         targetDS.PublishingLocation.Merge(sourceDS.PublishingLocation);
         targetDS.SystemVariable.Merge(sourceDS.SystemVariable);
         targetDS.ProjectAccessDescriptor.Merge(sourceDS.ProjectAccessDescriptor);
         targetDS.User.Merge(sourceDS.User);
         targetDS.Role.Merge(sourceDS.Role);
         targetDS.FolderHasRole.Merge(sourceDS.FolderHasRole);
      }
      
       /// <summary>
       /// Changes are accepted right after the merge so the incoming rows count as current data,
       /// not as local edits for ExtractChangesFromProject to pick up.
       /// </summary>
       internal void ApplyDeltaDataSet(ProjectDS deltaDS)
      {
         MergeProjectDS(_projectDS, deltaDS);
         _projectDS.AcceptChanges();

         if (!_suppressContentChnageNotifications)
         {
            if (ProjectContentChanged != null)
               ProjectContentChanged(this, EventArgs.Empty);
         }
      }
      
      public ProjectDS.FolderRow[] GetFoldersRowsWithRSSEnabled(int projectID)
      {
         // The filter combines the project ID with the RSS flag, so only publishing folders of
         // that one project come back.
         return _projectDS.Folder.Select("ProjectID=" + projectID + " and ShouldPublishRSSFeed=true") as ProjectDS.FolderRow [];
      }
      
      /// <summary>
      /// The first folder of the current project with a null parent is taken as root; a project
      /// with none throws.
      /// </summary>
      public ProjectDS.FolderRow GetRootFolder()
      {
         foreach (ProjectDS.FolderRow f in CurrentProject.GetFolderRows())
         {
            if (f.IsParentFolderIDNull())
               return f;
         }
         throw CoreException.Error("Project has no root folder");
      }

      public ProjectDS.FolderRow[] GetSubfolders(int folderID)
      {
         ProjectDS.FolderRow folder = GetFolderByID(folderID);
         // Folder_Folder is the self-relation from a folder to the folders whose parent it is.
         DataRow[] rows = folder.GetChildRows("Folder_Folder");
         return rows as ProjectDS.FolderRow[];
      }
      
      /// <summary>
      /// Doubling single quotes keeps a name such as O'Brien from ending the quoted literal in a
      /// DataTable filter expression.
      /// </summary>
      private static string EscapeFilterValue(string value)
      {
         return value == null ? null : value.Replace("'", "''");
      }
      
      /// <summary>
      /// A subfolder with the given name is preferred over a document with the same name in that
      /// folder; null means neither exists.
      /// </summary>
      public DataRow GetFolderContentByName(int folderID, string name)
      {
         GetFolderByID(folderID);
         DataRow[] folderRows = _projectDS.Folder.Select("ParentFolderID=" + folderID + " and Name = '" + EscapeFilterValue(name) + "'");
         if (folderRows.Length > 0)
         {
            return folderRows[0];
         }
         DataRow[] docRows = _projectDS.Document.Select("FolderID=" + folderID + " and Name = '" + EscapeFilterValue(name) + "'");
         if (docRows.Length > 0)
         {
            return docRows[0];
         }
         return null;
      }
      
      /// <summary>
      /// The counter is static, so IDs are unique across every Context. It starts at -2 and counts
      /// down: the first call returns -2, the next -3.
      /// </summary>
      public static int GenerateNewRowID()
      {
         return newRowID--;
      }

     public ProjectDS.DocumentRow[] GetDocumentsInProject(int projectID)
      {
         return null;
      }
      
      public ProjectDS.DocumentRow[] GetDocumentsInFolder(int folderID)
      {
         DataRow[] rows = _projectDS.Document.Select("FolderID = " + folderID);
         return rows as ProjectDS.DocumentRow [];
      }

     /// <summary>
     /// Returns the first item flagged IsDefault and throws if the document has none; the document
     /// must exist.
     /// </summary>
     public ProjectDS.DocumentItemRow GetDefaultDocumentItem(int docID)
      {
         ProjectDS.DocumentRow doc = GetDocumentByID(docID);
         ProjectDS.DocumentItemRow[] items = doc.GetDocumentItemRows();
         foreach (ProjectDS.DocumentItemRow item in items)
         {
            if (item.IsDefault)
               return item;
         }
         
         throw CoreException.Error("Document ID: " + doc.ID + " has no default document item");
      }
      
      /// <summary>
      /// Zero matches and more than one match both give null.
      /// </summary>
      public ProjectDS.DocumentItemRow GetDocumentItem(int documentID, int languageID)
      {
         DataRow[] rows = _projectDS.DocumentItem.Select("DocumentID=" + documentID + " and LanguageID=" + languageID);
         if (rows.Length==1)
         return rows[0] as ProjectDS.DocumentItemRow;
         else
            return null;
      }
      
      public ProjectDS.LanguageRow GetLanguageByID(int langID)
      {
         return _projectDS.Language.FindByID(langID);
      }
      
      public ProjectDS.DocumentRow GetDocumentByID(int docID)
      {
         return _projectDS.Document.FindByID(docID);
      }
      
      /// <summary>
      /// As with GetDocumentItem, the row comes back only when the local URL matches exactly one
      /// document.
      /// </summary>
      public ProjectDS.DocumentRow GetDocumentByRelativeURL(string url)
      {
         DataRow[] rows = _projectDS.Document.Select("LocalURL='" + EscapeFilterValue(url) + "'");
         if (rows.Length==1)
            return rows[0] as ProjectDS.DocumentRow;
         else
            return null;
      }
      
      public ProjectDS.ProjectRow GetProjectByID(int projectID)
      {
         return _projectDS.Project.FindByID(projectID);
      }
      
      public ProjectDS.FolderRow GetFolderByID(int folderID)
      {
         return _projectDS.Folder.FindByID(folderID);
      }

      /// <summary>
      /// Null comes back when the document does not use a template or has no template row;
      /// otherwise the document row behind the template is returned.
      /// </summary>
      public ProjectDS.DocumentRow GetTemplateOfDocument(int docID)
      {
         ProjectDS.DocumentRow doc = _projectDS.Document.FindByID(docID);
         if (!doc.ShouldUseTemplate)
         {
            return null;
         }
         if (doc.TemplateRow==null)
         {
            return null; 
         }
         return doc.TemplateRow.DocumentRow;
      }
      
      public ProjectDS.TemplateRow GetEffectiveTemplateOfDocument(int docID)
      {
         _projectDS.Document.FindByID(docID);
         return null;
      }

      /// <summary>
      /// Climbs recursively while folders inherit their parent's properties. Example: folder C
      /// inherits and its parent B does not, so B's own template is returned; a root that inherits
      /// yields null.
      /// </summary>
      public ProjectDS.TemplateRow GetEffectiveDefaultTemplateOfFolder(int folderID)
      {
         ProjectDS.FolderRow folder = GetFolderByID(folderID);
         if (folder.ShouldInheritParentProperties)
         {
            if (folder.FolderRowParent==null)
               return null;
            return GetEffectiveDefaultTemplateOfFolder(folder.FolderRowParent.ID);
         }
         else
         {
            return folder.TemplateRow;
         }
      }

      /// <summary>
      /// Null when no project is current or none of its publishing locations is flagged IsDefault;
      /// otherwise the first flagged one.
      /// </summary>
      public ProjectDS.PublishingLocationRow GetDefaultPublishingLocation()
      {
         if (CurrentProject==null)
            return null;
         DataRow[] rows = CurrentProject.GetChildRows("Project_PublishingLocation");
         foreach (DataRow row in rows)
         {
            ProjectDS.PublishingLocationRow loc = (ProjectDS.PublishingLocationRow) row;
            if (loc.IsDefault)
               return loc;
         }
         return null;
      }
      
      public ProjectDS.DocumentItemRow GetDocumentItemByID(int docItemID)
      {
         return _projectDS.DocumentItem.FindByID(docItemID);
      }
      
      public bool IsSkinsFolder(int folderID)
      {
         return false;
      }
      
      /// <summary>
      /// A root folder is never a skin folder; for any other folder the answer comes from
      /// IsSkinsFolder on its parent.
      /// </summary>
      public bool IsSkinFolder(int folderID)
      {
         ProjectDS.FolderRow f = GetFolderByID(folderID);
         return
            !f.IsParentFolderIDNull() &&
            IsSkinsFolder(f.ParentFolderID);
      }
      
      public bool ReadyState
      {
         get
         {
            return true;
         }
         
         set
         {
            if (ReadyStateChanged!=null)
               ReadyStateChanged(this, EventArgs.Empty);
         }
      }
      
      public event System.EventHandler ReadyStateChanged;
      public event System.EventHandler ProjectContentChanged;
      public event System.EventHandler CurrentProjectChanged;
      public event System.EventHandler CurrentFolderChanged;
      public event System.EventHandler DocumentSelectionChanged;
      public event System.EventHandler DocumentItemSelectionChnaged;
      /// <summary>
      /// Raises CurrentProjectChanged on behalf of other code in the assembly, as the event cannot
      /// be raised from outside the class.
      /// </summary>
      internal void FireProjectChanged()
      {
         if (CurrentProjectChanged!=null)
            CurrentProjectChanged(this, EventArgs.Empty);
      }
      
      /// <summary>
      /// Shared by all instances and advanced only by GenerateNewRowID.
      /// </summary>
      private static int newRowID = -2;
      private Commands _commands;
      
      private FirebirdSql.Data.FirebirdClient.FbConnection _keeper;
      private String _reportWSURI = System.Configuration.ConfigurationManager.AppSettings["IssueReporterURL"] ?? "http://issues.example/IssueReporter.asmx"; 
      
 public static string PreferredErrorReportEmail
 {
    get { return _preferredErrorReportEmail; }
 set { _preferredErrorReportEmail = value; }
 }
 /// <summary>
 /// Success and plain messages share the information icon; codes with no case show nothing.
 /// </summary>
 public static void ShowStatus(Status status)
 {
    switch (status.Code)
    {
       case StatusCode.Message:
          MessageBox.Show(status.Message, "Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
          break;
       case StatusCode.Success:
          MessageBox.Show(status.Message, "Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
          break;
       case StatusCode.Error:
          MessageBox.Show(status.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
          break;
       case StatusCode.NotConnected:
          MessageBox.Show(status.Message, "Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          break;
    }
 }
 
 /// <summary>
 /// Keeps only ASCII letters and digits in their order, so "My Page-2!" becomes "MyPage2"; the
 /// title must not be null.
 /// </summary>
 public static string GetNameFromTitle(string ATitle)
 {
    string ret = "";
    string str = ATitle;
    for (int j = 0; j < str.Length; j++)
    {
       char c = str[j];
       if ("1234567890qwertyuiopasdfghjklzxcvbnmQWERTYUIOPASDFGHJKLZXCVBNM".IndexOf(c) >= 0)
       {
          ret += c;
       }
    }
    return ret;
 }

 /// <summary>
 /// Only a repository administrator may change the size quota, and a user must be signed in.
 /// </summary>
 public bool CanChangeProjectSizeQuota()
 {
   return CurrentUser.IsRepositoryAdmin;
 }

 /// <summary>
 /// Copies the changed rows, with their row states, from six tables (Project, Folder, Document,
 /// DocumentItem, Language, PublishingLocation) into a new dataset; a table with no changes stays
 /// empty there.
 /// </summary>
 public static ProjectDS ExtractChangesFromProject(ProjectDS ds)
 {
    ProjectDS dstableChanges = new ProjectDS();
    System.Data.DataTable prChanges  = ds.Project.GetChanges();
    if (prChanges != null) dstableChanges.Project.Merge(prChanges);

    System.Data.DataTable fldChanges = ds.Folder.GetChanges();
    if (fldChanges != null) dstableChanges.Folder.Merge(fldChanges);

    System.Data.DataTable docChanges = ds.Document.GetChanges();
    if (docChanges != null) dstableChanges.Document.Merge(docChanges);

    System.Data.DataTable docItemChanges = ds.DocumentItem.GetChanges();
    if (docItemChanges != null) dstableChanges.DocumentItem.Merge(docItemChanges);

    System.Data.DataTable languageChanges = ds.Language.GetChanges();
    if (languageChanges != null) dstableChanges.Language.Merge(languageChanges);

    System.Data.DataTable publishChanges  = ds.PublishingLocation.GetChanges();
    if (publishChanges != null) dstableChanges.PublishingLocation.Merge(publishChanges);
    
    return dstableChanges;
 }

 /// <summary>
 /// True as soon as any publishing location has OutputType 0, false for none or an empty table.
 /// </summary>
 public bool CheckForStaticPublishingLocations()
 {
    foreach (ProjectDS.PublishingLocationRow Location in _projectDS.PublishingLocation)
       if (Location.OutputType == 0) 
          return true;
    return false;
 }
 
 public static bool IsValidFileName(string AName)
 {
    return IsValidName(AName, true);
 }

 public static bool IsValidFolderName(string AName)
 {
    return IsValidName(AName, true);
 }

 public static bool IsValidProjectName(string AName)
 {
    return IsValidName(AName, true);
 }

 public static bool IsValidShortProjectName(string AName)
 {
    return IsValidName(AName, false);
 }


 /// <summary>
 /// Rejects backslash, slash, pipe, angle brackets, double quote, any control character below 32,
 /// and spaces when they are not allowed. Example: "my site" passes as a project name but not as a
 /// short project name. An empty string passes every check.
 /// </summary>
 public static bool IsValidName(string AName, bool ASpacesAllowed)
 {
    if (AName.IndexOfAny("\\/|><\"".ToCharArray()) != -1) return false;
    foreach (char C in AName)
       if ((int)C < 32)
          return false;
    if ((!ASpacesAllowed) && (AName.IndexOfAny(" ".ToCharArray()) != -1)) return false;
    return true;
 }

 /// <summary>
 /// Repository administrators may always proceed. Anyone else must be project administrator of the
 /// current project, and may then change only FTP locations; each refusal throws a CoreException.
 /// </summary>
 public void CheckCanChangeDeploy(bool isFTP)
 {
    if (CurrentUser.IsRepositoryAdmin) return;
    if (!CurrentProjectAccessDescriptor.IsProjectAdmin) throw CoreException.Error("Editors cannot change deployemnt locations");
    if ((!isFTP) && (!CurrentUser.IsRepositoryAdmin)) throw CoreException.Error("Only repositoy administrators can change or create File Copy deployments");
 }
 
 /// <summary>
 /// Each report uses a new web service client pointed at the configured address, disposed when the
 /// call returns.
 /// </summary>
 public void ReportIssue(string from, string subject, string message)
 {
    using (IssueReporter client = new IssueReporter())
    {
        client.Url = _reportWSURI;
        client.ReportIssue(from, subject, message);
    }
 }

      /// <summary>
      /// Maps stored type codes 0 to 7 to DocumentType; any other code falls back to ToolFile.
      /// </summary>
      public static DocumentType DocumentTypeFromInt(int documentTypeID)
      {
         switch (documentTypeID)
         {
            case 0: return DocumentType.ToolFile;
            case 1: return DocumentType.HtmlDocument;
            case 2: return DocumentType.Css;
            case 3: return DocumentType.JavaScript;
            case 4: return DocumentType.Template;
            case 5: return DocumentType.Behaviour;
            case 6: return DocumentType.Anchor;
            case 7: return DocumentType.PairVariables;
            default: return DocumentType.ToolFile;
         }
      }

      /// <summary>
      /// Inverse of DocumentTypeFromInt, so a round trip keeps codes 0 to 7; an unknown code such
      /// as 9 reads as ToolFile and writes back as 0.
      /// </summary>
      public static int DocumentTypeToInt(DocumentType ADocumentType)
      {
         switch (ADocumentType)
         {
            case DocumentType.ToolFile: return 0;
            case DocumentType.HtmlDocument: return 1;
            case DocumentType.Css: return 2;
            case DocumentType.JavaScript: return 3;
            case DocumentType.Behaviour: return 5;
            case DocumentType.Template: return 4;
            case DocumentType.Anchor: return 6;
            case DocumentType.PairVariables: return 7;
            default: return 0;
         }
      }

      /// <summary>
      /// Templates, pair-variable and behaviour documents cannot be ordered; every other type,
      /// including unknown codes read as ToolFile, can.
      /// </summary>
      public static bool CanDocumentBeOrdered(ProjectDS.DocumentRow doc)
      {
         DocumentType[] disabledOrderingDocumentType = new DocumentType[] { 
            DocumentType.Template, DocumentType.PairVariables, DocumentType.Behaviour
         };
         
         DocumentType docType = DocumentTypeFromInt(doc.DocumentTypeID);
         return Array.IndexOf(disabledOrderingDocumentType, docType) == -1;
      }
   }
}
