/*
 * Runs one deployment of a project to an FTP or local target on a worker thread. The constructor
 * loads the project data, resolves the target and turns the publishing scope into a row filter.
 * Start then launches DoExecute, which calls Prepare to load the tree and size the progress bar,
 * lets the subclass write its engine files, and walks the folder tree recursively, dispatching
 * each document by type. Progress, current file, errors, cancellation and the final result all
 * live in the Renderer's DeployStatus, which Cancel and ShouldCancel also use.
 */
namespace Torrerix.IntraWeb.Studio.Backend
{
    using System;
    using Torrerix.IntraWeb.Studio.DB.Logic;
    using System.Data;
    using System.Threading;
    using System.Text;
    using System.IO;
    using System.Xml.XPath;

    /// <summary>
    /// This is an abstract class to be inherited both by local copy and ftp copy runs
    /// </summary>
	public abstract class DeployEngine
	{
        public bool FCancel;
        	/// <summary>
        	/// When true, Start registers FStatus in BackEnd.FAsyncActions and returns its hash
        	/// code as the lookup key; when false, Start returns -1.
        	/// </summary>
        	public bool FWantStatus = true;
		public AsyncActionStatus FStatus;
        public Renderer _deployContext;
		protected ProjectDS _projectDS = new ProjectDS();
        public BackEnd _backEnd;
        public ProjectTree _projectTree;
        public ProjectInfo _projectInfo;
        public DeployInfo _deployInfo;
        /// <summary>
        /// Filter fragment appended to every document Select. It either starts with " AND " or is
        /// empty, so it must follow a complete condition.
        /// </summary>
        public string _whichfiles = "";
        /// <summary>
        /// Either a DeployFTP or a DeployLocal, chosen by the runtime type of _deployInfo; any
        /// other type leaves it null.
        /// </summary>
        public DeployBase _deployLocation;

		/// <summary>
		/// Accessible data and project content are loaded into _projectDS and licence compliance is
		/// checked in one transaction. Any failure rolls back and rethrows, and the connection is
		/// closed in every case before the project and deploy records are read.
		/// </summary>
		public DeployEngine(BackEnd backend, int AProjectID, int ADeployID, Renderer ADeployContext)
		{
            _backEnd = backend;
            // replicated data for faster calcs and such
            FirebirdSql.Data.FirebirdClient.FbConnection AConnection = _backEnd.GetConnection();
            try
            {
                FirebirdSql.Data.FirebirdClient.FbTransaction ATransaction = AConnection.BeginTransaction();
                try
                {
                    _backEnd.LoadUserAccessibeDataInternal(ATransaction, _projectDS);
                    _backEnd.LoadProjectContentInternal(ATransaction, _projectDS, AProjectID);
                    _backEnd.CheckLicenseComplianceOfTransaction(ATransaction);
                    ATransaction.Commit();
                }
                catch
                {
                    ATransaction.Rollback();
                    throw;
                }
            }
            finally
            {
                _backEnd.CloseConnection(AConnection);
            }
            _projectInfo = _backEnd.GetProject(AProjectID);
            _deployInfo = _backEnd.GetDeploy(ADeployID);
            _deployContext = ADeployContext;

            // The FTP password is fetched separately. RemoteRoot gets a trailing slash, and then
            // leading slashes and backslashes are removed: "/site" becomes "/site/" and then
            // "site/", while "/" or an empty root ends up empty.
            if (_deployInfo is DeployFTPInfo)
			{
				((DeployFTPInfo)_deployInfo).Password = _backEnd.GetDeployFTPPassword(ADeployID);
                if (!((DeployFTPInfo)_deployInfo).RemoteRoot.EndsWith("/"))
                {
                    ((DeployFTPInfo)_deployInfo).RemoteRoot += "/";
                }

                ((DeployFTPInfo)_deployInfo).RemoteRoot = ((DeployFTPInfo)_deployInfo).RemoteRoot.TrimStart("/\\".ToCharArray());
                _deployLocation = new DeployFTP(
					_deployInfo.Name,
					_deployInfo.Default,
					((DeployFTPInfo)_deployInfo).Host,
					((DeployFTPInfo)_deployInfo).Port,
					((DeployFTPInfo)_deployInfo).Username,
					((DeployFTPInfo)_deployInfo).Password,
					((DeployFTPInfo)_deployInfo).Passive,
					((DeployFTPInfo)_deployInfo).RemoteRoot);
			}
			else if (_deployInfo is DeployLocalInfo)
			{
                // A local target folder gets a trailing backslash, so "C:\web" becomes "C:\web\".
                if (!((DeployLocalInfo)_deployInfo).Location.EndsWith("\\"))
                {
                    ((DeployLocalInfo)_deployInfo).Location += "\\";
                }

                _deployLocation = new DeployLocal(
					_deployInfo.Name,
					_deployInfo.Default,
					((DeployLocalInfo)_deployInfo).Location);
			}

            // ExplicitList and TestFiles have no case here, so _whichfiles stays empty for them;
            // ExplicitList is narrowed per document in DeployFolder instead. AllDocuments also
            // takes document types 1 and 6 whether or not they are flagged.
            switch (_deployContext.TypesToDeploy)
            {
                case PublishingScope.AllDocuments:
                    _whichfiles = " AND (ShouldBeDeployed = true OR DocumentType=1 OR DocumentType=6)";
                    break;
                case PublishingScope.OnlyModified:
                    _whichfiles = " AND ShouldBeDeployed = true";
                    break;
                case PublishingScope.AllFiles:
                    _whichfiles = "";
                    break;
            }
		}

        protected abstract void DeployOtherDoc(DocInfo docInfo, DeployBase deployLocation, string path);

        /// <summary>
        /// Hook run by Prepare after the tree is loaded and before files are counted, so any
        /// ShouldBeDeployed flags set here count toward progress and pass the _whichfiles filter.
        /// </summary>
        protected virtual void SetFilesToAlwaysDeploy()
        {
        }

        /// <summary>
        /// This is a protected method to be used when setting up a deploy, this method will populate a tree with a project tree as well as it will calculate the number of files and folders to be deployed
        /// </summary>
        public virtual void Prepare()
        {
            // A fresh tree is loaded on each call, scoped to this project and this deploy.
            _projectTree = new ProjectTree();
            FirebirdSql.Data.FirebirdClient.FbConnection AConnection = _backEnd.GetConnection();
            try
            {
                _projectTree.Load(AConnection, _projectInfo.ID, _deployInfo.ID);
            }
            finally
            {
                _backEnd.CloseConnection(AConnection);
            }
            SetFilesToAlwaysDeploy();

            // ProgressMax counts documents other than types 4, 5 and 7 that pass the scope filter;
            // DeployFolder adds one to Progress for each document it handles.
            _deployContext.DeployStatus.ProgressMax = _projectTree.Document.Select("DocumentType <> 4 AND DocumentType <> 5 AND DocumentType <> 7" + _whichfiles).Length;
            _deployContext.DeployStatus.Progress = 0;
        }

        /// <summary>
        /// Starts the deploy... the responsibility for finalizing IAsyncStatus is left to the caller!
        /// </summary>
        /// <returns>an IAsyncStatus that is the key for obtaining status on a separated thread</returns>
        public int Start()
        {
            // A new status object is made for each run, and its hash code is the key handed back
            // to the caller.
            FStatus = new AsyncActionStatus();
            FStatus.Project = _projectInfo.ID;
            if (FWantStatus)
                BackEnd.FAsyncActions.Add(FStatus);
            // DoExecute runs on a new thread, so Start returns at once and DoExecute has to catch
            // its own exceptions.
            Thread d = new Thread(new ThreadStart(DoExecute));
            d.Start();
            if (FWantStatus)
                return FStatus.GetHashCode();
            else
                return -1;	// nothing can I give back
        }

        /// <summary>
        /// Cancellation is cooperative. The flag is only checked in DeployFolder after each
        /// document and each subfolder, so the current file finishes first, and DoExecute then
        /// reports Cancelled.
        /// </summary>
        public void Cancel()
        {
            _deployContext.DeployStatus.Cancel = true;
        }

        public bool ShouldCancel()
        {
            return _deployContext.DeployStatus.Cancel;
        }

        public virtual void FileStart(string AName, DocInfo ADoc)
        {
        }

        public virtual void FileDone(string AName, DocInfo ADoc)
        {
        }

        public virtual void FolderStart(string AName, DocInfo AFolder)
        {
        }

        public virtual void FolderDone(string AName, DocInfo AFolder)
        {
        }
        #region Deploy recursive handling of files and folders

        /// <summary>
        /// Deploys one folder depth-first: files sorted by NAME, then subfolders sorted by NAME,
        /// then an optional rss.xml. path is empty for the root and gains a slash here, so
        /// subfolder "img" of "docs" is called with "docs/img" and writes into "docs/img/".
        /// </summary>
        public virtual void DeployFolder(int folderID, string path)
        {
            if (path != "")
            {
                path += "/";	// relative path...
            }

            _deployContext.DeployStatus.CurrentFolder = path;
            _deployLocation.MakeDir(path);

            // FILES
            ProjectTreeDS.DocumentRow[] dRows = (ProjectTreeDS.DocumentRow[])_projectTree.Document.Select("FolderID = " + folderID + " AND DocumentType <> 5 AND DocumentType <> 7" + _whichfiles, "NAME");
            foreach (ProjectTreeDS.DocumentRow dRow in dRows)
            {
                // In ExplicitList scope every document in the folder is selected, and only those
                // whose DocumentID appears in ExplicitList go on.
                if (_deployContext.TypesToDeploy == PublishingScope.ExplicitList)
                {
                    if (Array.IndexOf(_deployContext.ExplicitList, dRow.DocumentID) == -1)
                        continue;
                }

                _deployContext.DeployStatus.CurrentFile = dRow.Name;
                // The finally logs the file and advances Progress even when DeployDocument throws,
                // so the progress count keeps moving.
                try
                {
                    DeployDocument(dRow.DocumentID, path);
                }
                finally
                {
                    _deployContext.DeployStatus.CurrentFile = "";
                    lock (_deployContext.DeployedFiles.SyncRoot)
                    {
                        // Entries read like "docs/a.html -> docs/a.html", and the list is locked
                        // through its SyncRoot while adding.
                        _deployContext.DeployedFiles.Add(path + dRow.Name + " -> " + path + dRow.Name);
                    }
                    _deployContext.DeployStatus.Progress++;
                }

                // This ends only this folder's file loop; the subfolder loop below checks the flag
                // again after each subfolder.
                if (ShouldCancel())
                {
                    break;
                }
            }

            // FOLDERS

            {
                ProjectTreeDS.FolderRow[] fRows = (ProjectTreeDS.FolderRow[])_projectTree.Folder.Select("ParentFolderID = " + folderID, "NAME");
                foreach(ProjectTreeDS.FolderRow fRow in fRows)
                {
                    DeployFolder(fRow.FolderID, path + fRow.Name);

                    if (ShouldCancel())
                    {
                        break;
                    }
                }

                // rss feeds on this folder?
                if (_deployContext.TypesToDeploy != PublishingScope.ExplicitList)
                {
                    FolderInfo folder = _backEnd.GetFolder(folderID);
                    if (folder != null)
                    {
                        if (folder.DeployAsRSS)
                        {
                            _deployContext.DeployStatus.CurrentFile = "rss.xml";
                            _deployLocation.Put(path + "rss.xml", _backEnd.GenerateRSSStream(folder));
                            lock (_deployContext.DeployedFiles.SyncRoot)
                            {
                                _deployContext.DeployedFiles.Add(path + "rss.xml -> " + path + "rss.xml");
                            }
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Dispatches on document type and marks the document deployed only if writing succeeded.
        /// Any exception is recorded as "Error: ..." in DeployedErrors and swallowed, so one bad
        /// document does not stop the run. Types other than the three listed write nothing but are
        /// still marked. CurrentDoc is set for the duration because PublishLanguageRedirectingPage
        /// reads it.
        /// </summary>
        public virtual void DeployDocument(int docID, string path)
        {
            DocInfo docInfo = _backEnd.GetDoc(docID);
            DocumentType type = docInfo.DocumentType;
            _deployContext.CurrentDoc = docInfo;
            try
            {
                try
                {
                    switch (type)
                    {
                        case DocumentType.HTMLDoc:
                            DeployHTMLDoc(docInfo, _deployLocation, path);
                            break;
                        case  DocumentType.ManagedDoc:
                            DeployManagedDoc(docInfo, _deployLocation, path);
                            break;
                        case DocumentType.OtherDoc:
                            DeployOtherDoc(docInfo, _deployLocation, path);
                            break;						
                    }

                    MarkAsDeployed(docID);
                }
                catch(Exception e)
                {
                    _deployContext.DeployedErrors.Add("Error: " + e.Message);
                }
            }
            finally
            {
                _deployContext.CurrentDoc = null;
            }
		}

        /// <summary>
        /// Builds the file name without extension. Page 0 adds no number, page n adds "-(n+1)", and
        /// a non-empty ISO code adds "." plus the code, so "about" on page 2 in "de" becomes
        /// "about-3.de".
        /// </summary>
        private string GetDocumentNameForDeployment(DocInfo docInfo, string languageISO)
        {
            string number = "";
            if (_deployContext.Page > 0)
            {
                number = "-" + (_deployContext.Page + 1).ToString();
            }

            string iso = (languageISO == String.Empty) ? "" : "." + languageISO;
            return docInfo.Name + number + iso;
        }

        /// <summary>
        /// In a multi-language project the redirecting page is written first, then each language
        /// enabled in the project gets its own ".aspx" files. Otherwise only the project's default
        /// language is written, with no ISO suffix. Page and PageCount are reset to 0 and 1 before
        /// each loop, so with PageCount left at 1 only page 0 is written.
        /// </summary>
        private void DeployHTMLDoc(DocInfo docInfo, DeployBase deployLocation, string path)
        {
            _deployContext.Page = 0;
            _deployContext.PageCount = 1;
            string docNameForDeployment = GetDocumentNameForDeployment(docInfo, "");

            LanguageInfo defaultLanguage = _backEnd.GetLanguage(docInfo.DefaultLanguage);

            if (_deployContext.Project.IsMultiLanguage)
            {
                PublishLanguageRedirectingPage();

                foreach (ProjectTreeDS.LanguageRow language in _projectTree.Language)
                {
                    if (!language.EnabledInProject)
                        continue;

                    string languageISO = language.ISOCode;

                    // Set currentPage to zero
                    _deployContext.Page = 0;
                    _deployContext.PageCount = 1;

                    while (_deployContext.Page < _deployContext.PageCount) // Cycle pages (which is really number form fields...)
                    {
                        // Put the publish page
                        docNameForDeployment = GetDocumentNameForDeployment(docInfo, languageISO) + ".aspx";
                        string documentPath = path + docNameForDeployment;

                        // The project's default language is passed along with the current language
                        // when selecting the document item.
                        int d = _backEnd.GetDocItem(docInfo.ID, language.LanguageID, _deployContext.Project.DefaultLanguage).ID;
                        byte[] fileContent = _deployContext.GetFileContentForPublishing(d, docInfo.ProjectID, language.LanguageID);
                        deployLocation.Put(documentPath, new MemoryStream(fileContent, true));

                        _deployContext.Page += 1;
                    }
                }
            }
            else
            {
                // If the default language is not in the tree, language is null and the resulting
                // exception is logged by DeployDocument as an error for this document.
                ProjectTreeDS.LanguageRow language = _projectTree.Language.FindByLanguageID(_deployContext.Project.DefaultLanguage);
                
                _deployContext.Page = 0;
                _deployContext.PageCount = 1;

                while (_deployContext.Page < _deployContext.PageCount) // Cycle pages (which is really number form fields...)
                {
                    docNameForDeployment = GetDocumentNameForDeployment(docInfo, "") + ".aspx";
                    string documentPath = path + docNameForDeployment;
                        
                    int d = _backEnd.GetDocItem(docInfo.ID, language.LanguageID).ID;
                    byte[] fileContent = _deployContext.GetFileContentForPublishing(d, docInfo.ProjectID, language.LanguageID);
                    deployLocation.Put(documentPath, new MemoryStream(fileContent, true));

                    _deployContext.Page += 1;
                }
            }
		}

        /// <summary>
        /// Managed documents are written once, under their own name with no page, language or
        /// extension suffix, from the default item in the project's default language.
        /// </summary>
        private void DeployManagedDoc(DocInfo docInfo, DeployBase deployLocation, string path)
        {
            byte[] fileContent = _deployContext.GetFileContentForPublishing(docInfo.DefaultDocItemID, docInfo.ProjectID, _deployContext.Project.DefaultLanguage);
            string documentPath = path + docInfo.Name;
            deployLocation.Put(documentPath, new MemoryStream(fileContent, true));
		}

        public virtual void MarkAsDeployed(int ADocID)
        {
            _backEnd.SetDocDeployed(ADocID, _deployContext.Deploy.ID);
        }

        protected abstract void PublishLanguageRedirectingPage();

        #endregion

        protected bool FReCreateStructure = true;

        /// <summary>
        /// Hook run by DoExecute after BeginDeploy and before any content or test files are
        /// written.
        /// </summary>
        public virtual void DeployTheEngine()
        {
        }

        /// <summary>
        /// Writes $test/test.html and $test/test.aspx instead of project content. Each file holds
        /// the deploy ID as ASCII text, so deploy 42 gives the two bytes "42".
        /// </summary>
        private void PublishTestFilesForProbing()
        {
            string currentFolder = "$test/";
            _deployContext.DeployStatus.CurrentFolder = currentFolder;
            _deployLocation.MakeDir(currentFolder);

            string forkTargetFilePath = _deployInfo.ID.ToString();
            byte[] content = System.Text.Encoding.ASCII.GetBytes(forkTargetFilePath);

            _deployContext.DeployStatus.CurrentFile = "test.html";
            _deployLocation.Put(currentFolder + _deployContext.DeployStatus.CurrentFile, new MemoryStream(content));

            _deployContext.DeployStatus.CurrentFile = "test.aspx";
            _deployLocation.Put(currentFolder + _deployContext.DeployStatus.CurrentFile, new MemoryStream(content));
        }

        /// <summary>
        /// The finally runs EndDeploy whenever BeginDeploy succeeded, even if deploying threw. Any
        /// exception from Prepare onward, including one from EndDeploy, is logged as "Fatal Error:
        /// ..." and the run ends as Failed.
        /// </summary>
        public void DoExecute()
        {
            try
            {
                Prepare();
                _deployContext.DeployStatus.CurrentStage = DeployStages.Connecting;
                _deployContext.DeployStatus.Result = DeployResult.InProgess;

                long stopWatchTicks = DateTime.Now.Ticks;
                _deployLocation.BeginDeploy();
                try
                {
                    _deployContext.DeployStatus.CurrentStage = DeployStages.Deploying;

                    this.DeployTheEngine();

                    // TestFiles scope writes only the probe files and skips the project tree.
                    if (_deployContext.TypesToDeploy == PublishingScope.TestFiles)
                    {
                        PublishTestFilesForProbing();
                    }
                    else
                    {
                        DeployFolder(_deployContext.Project.RootFolderID, "");
                    }
                }
                finally
                {
                    _deployContext.DeployStatus.CurrentStage = DeployStages.Disconnecting;
                    _deployLocation.EndDeploy();
                }
                _deployContext.DeployStatus.CurrentStage = DeployStages.Finishing;
                _deployContext.DeployStatus.CurrentStage = DeployStages.Finished;
                // A cancelled run ends as Cancelled, which PublishingProgressForm reports as such.
                _deployContext.DeployStatus.Result = ShouldCancel() ? DeployResult.Cancelled : DeployResult.Finished;
                // Elapsed ticks become whole seconds, which are then split into minutes and
                // remainder, so 125 seconds is logged as "2m5s".
                stopWatchTicks = (DateTime.Now.Ticks - stopWatchTicks) / TimeSpan.TicksPerSecond;
                _deployContext.DeployedFiles.Add("Deployment finished in " + ((stopWatchTicks - (stopWatchTicks % 60)) / 60) + "m" + stopWatchTicks % 60 + "s");    
            }
            catch(Exception e)
            {
                lock (_deployContext.DeployedErrors.SyncRoot)
                {
                    _deployContext.DeployedErrors.Add("Fatal Error: " + e.Message);
                }
                _deployContext.DeployStatus.CurrentStage = DeployStages.Finished;
                _deployContext.DeployStatus.Result = DeployResult.Failed;
            }
        }
	}
}
