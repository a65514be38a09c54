/*
 * Carries out the studio's user commands against a repository backend reached through the shared
 * Context, and keeps that context's cached ProjectDS in step with the server. Most commands follow
 * one pattern: call a _context._backend method, call Check on the returned Status, then pass the
 * returned dataset to ApplyDeltaDataSet so the local rows reflect the server's result.
 * ExecAsyncCommand runs a command by name on a Job. InvokeCommand resolves that name by reflection
 * and, on a NotAuthenticated CoreException, calls ReLogin with the credentials Login stored and
 * then repeats the call. The monitor field is set from the job before it is scheduled, and several
 * commands report progress through it.
 */
using System;
using System.Collections;
using Torrerix.IntraWeb.Studio.Backend;
using Torrerix.Base.Jobs;
using System.Diagnostics;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio
{
#region Commands
	public partial class Commands
	{
		/// <summary>
		/// Shared application state. The backend proxy, the cached ProjectDS, the selections and
		/// the current project and user IDs are all read and written through it.
		/// </summary>
		private Context _context;

		public Commands( Context context )
		{
			this._context = context;
		}

    /// <summary>
    /// Credentials from the last successful Login, kept so ReLogin can sign in again after the
    /// server reports NotAuthenticated.
    /// </summary>
    private string _username;
    private string _password;

    /// <summary>
    /// Progress monitor of the most recent job from ExecAsyncCommand. Several commands check it for
    /// null, but LoginAndGetRegistrationInfo calls it directly, so that command expects to run
    /// through ExecAsyncCommand.
    /// </summary>
    private IProgressMonitor monitor;

    /// <summary>
    /// Job handler. The argument is the array built by ExecAsyncCommand, with the command name at
    /// index 0 and its arguments after it. For {"Login","u","p"} it invokes Login("u","p") by
    /// reflection and returns Status.OK with the method's return value as Result.
    /// </summary>
    private Status InvokeCommand(object argument, IProgressMonitor monitor)
    {
      object[] commandData = (object[]) argument;
      
      string cmdName = commandData[0] as string;
      ArrayList args = new ArrayList();
      for (int i=1;i<commandData.Length; i++)
      {
        args.Add( commandData[i] );
      }
      object[] cmdArgs = args.ToArray();

      bool shouldRepeat;
      object commandResult = null;
      // Loops only when a call failed with NotAuthenticated and ReLogin ran, so the same command
      // is retried once per such failure. Any other outcome ends the loop.
      do 
      {
        shouldRepeat = false;
        // Each attempt opens its own task on the job's monitor, and the finally block closes it,
        // so a retry gets a fresh task.
        monitor.BeginTask("Accessing Repository", 1);

        try 
        {
          try
          {
            // cmdName must name a public method of Commands whose parameters fit cmdArgs; the
            // binder picks among overloads by the runtime types of the arguments.
            commandResult = typeof(Commands).InvokeMember(cmdName, System.Reflection.BindingFlags.InvokeMethod, null, this, cmdArgs);
          } 
          catch (System.Reflection.TargetInvocationException te)
          {
            Exception exp = te.InnerException;
            // Matched by full type name as a string, so no compile-time reference to that type is
            // needed.
            if (exp.GetType().FullName == "Microsoft.Web.Services2.Security.SecurityFault")
            {
              throw CoreException.Error("Please check your clock, timezone and date.");
            }
            if( !(exp is CoreException) )
            {
              throw exp;
            }
            
            CoreException coreExp = exp as CoreException;
            // Only a CoreException whose status code is NotAuthenticated falls through to a
            // re-login. Every other error is rethrown unchanged.
            if( coreExp.Status.Code != StatusCode.NotAuthenticated)
            {
              throw exp;
            }

            // ReLogin clears the cached data and reloads it with the stored credentials before the
            // command runs again.
            ReLogin();
            shouldRepeat = true;
          }
          catch(Exception exp)
          {
            return Status.FromException(exp);
          }
        }
        finally
        {
          monitor.Done();
        }
      } while(shouldRepeat);

      // Reached only after a successful invocation. The command's return value, which is null for
      // void methods, travels back in Result.
      Status result = Status.OK;
      result.Result = commandResult;
      return result;
    }

    /// <summary>
    /// Same as the overload below, but with no caller-supplied progress monitor.
    /// </summary>
    public object ExecAsyncCommand(string cmdName, params object[] cmdArgs)
    {
      return ExecAsyncCommand(cmdName, null, cmdArgs);
    }

    /// <summary>
    /// Runs cmdName with cmdArgs as a Job and returns the command's result, taken from the job's
    /// Status after Check is called on it.
    /// </summary>
    public object ExecAsyncCommand(string cmdName, IProgressMonitor aProgMon, params object[] cmdArgs)
    {
      Job job = new Job("Working...", new JobHandler(this.InvokeCommand), aProgMon);
      // Set before Schedule so the command methods, which read the monitor field, report to this
      // job's monitor.
      monitor = job.ProgressMonitor;
      
      // Puts the name in front of the arguments; InvokeCommand splits them apart again at index 0.
      ArrayList args = new ArrayList();
      args.Add( cmdName );
      args.AddRange( cmdArgs );

      job.Schedule(args.ToArray());
      job.Status.Check();
      return job.Status.Result;
    }

      /// <summary>
      /// Two-step task. It logs in through _context.Commands and fetches registration info only if
      /// the context then reports the user as authenticated; otherwise it returns null.
      /// </summary>
      public RegistrationInfo LoginAndGetRegistrationInfo(string username, string password)
      {
          RegistrationInfo result = null;
          monitor.BeginTask("Checking credentials", 2);
          _context.Commands.Login(username, password);
          monitor.Worked(1);
          if (_context.IsAuthenticated)
          {
              result = _context.GetRegistrationInfo();
              monitor.Worked(1);
          }

          return result;
      }
    /// <summary>
    /// Signs in, remembers the credentials for ReLogin, merges the data the user may access into
    /// the context's dataset and records the user ID as the current user.
    /// </summary>
    public int Login( string username, string password )
		{
      int userID;
      Status stat = _context._backend.LogOn(username, password, out userID);
			stat.Check();

      this._username = username;
      this._password = password;

      // this is needed here so that later when the ProjectDS is displayed in DataGrid
      // the query will be able to resolve the reference to User to user name
	    ProjectDS accessibleData;
      stat = _context._backend.LoadUserAccessibleData(out accessibleData);
			stat.Check();

      _context._projectDS.Merge(accessibleData);
      // Marks the merged rows as unchanged, so a later GetChanges on this dataset does not report
      // them as edits.
      _context._projectDS.AcceptChanges();

      _context._currentUserID = userID;
      return userID;
		}

		/// <summary>
		/// Returns false when there is no default publishing location. With no document selected it
		/// returns true, because ViewSelectedDocumentsAtPublishingLocation then shows the folder.
		/// Otherwise it returns false if any selected document is a TemplateFile, BinarySourceFile
		/// or Template.
		/// </summary>
		public bool CanViewDocuments()
		{
			//check if there is default publishing location
			if( _context.GetDefaultPublishingLocation() == null )
				return false;

			//check if folder is selected
			ProjectDS.DocumentRow[] selDocuments = _context.GetSelectedDocuments();
			if( selDocuments.Length == 0 )
				return true;

			foreach( ProjectDS.DocumentRow docRow in selDocuments )
			{
				DocumentType dt = Context.DocumentTypeFromInt( docRow.DocumentTypeID );

				if(dt == DocumentType.TemplateFile || dt == DocumentType.BinarySourceFile || dt == DocumentType.Template )
					return false;
			}

			return true;
		}

		/// <summary>
		/// With no selected documents it opens the selected folder; otherwise it opens each
		/// selected document in turn.
		/// </summary>
		public void ViewSelectedDocumentsAtPublishingLocation()
		{
			int[] selDocIDs = _context.GetSelectedDocumentIDs();

			if( selDocIDs.Length == 0 )
			{
				ViewSelectedFolderAtPublishingLocation();
			}
			else
			{
				foreach( int docID in selDocIDs )
				{
					ViewDocumentAtPublishingLocation( docID );
				}
			}            
		}

		/// <summary>
		/// Builds the document's address from the default publishing location and opens it with
		/// Process.Start, which hands it to the shell. Example: RootURL "root" gets a slash and
		/// becomes "root/". A Regular document with LocalURL "docs/page" becomes
		/// "root/docs/page.aspx"; other document types keep their LocalURL as is.
		/// </summary>
		public void ViewDocumentAtPublishingLocation( int docID )
		{
			ProjectDS.PublishingLocationRow pubLocRow = _context.GetDefaultPublishingLocation();
			if( pubLocRow == null )
			{
				throw CoreException.Error( "There is no default publishing location." );
			}

			ProjectDS.DocumentRow docItem = _context.GetDocumentByID( docID );
			
			String rootUrl = pubLocRow.RootURL;
			if( ! rootUrl.EndsWith("/") )
			{
				rootUrl += "/";
			}

			String url = docItem.LocalURL;
			if( docItem.DocumentTypeID == Context.DocumentTypeToInt( DocumentType.Regular ) )
			{
				url += ".aspx";
			}

			String absUrl = rootUrl + url;

			Process.Start( absUrl );
		}

		/// <summary>
		/// Opens the root URL joined with the selected folder's LocalURL. It throws when there is
		/// no default publishing location, or when the current project's default document name is
		/// null or empty.
		/// </summary>
		public void ViewSelectedFolderAtPublishingLocation()
		{
			ProjectDS.FolderRow curFolder = _context.GetSelectedFolder();
			ProjectDS.PublishingLocationRow pubLocRow = _context.GetDefaultPublishingLocation();
			if( pubLocRow == null )
			{
				throw CoreException.Error( "There is no default publishing location." );
			}

			if(_context.CurrentProject.IsDefaultDocumentNameNull() || _context.CurrentProject.DefaultDocumentName == String.Empty)
			{
				throw CoreException.Error( "Default document is not set." );   
			}
			
			String rootUrl = pubLocRow.RootURL;
			if( ! rootUrl.EndsWith("/") )
			{
				rootUrl += "/";
			}

			String url = curFolder.LocalURL;
			String absUrl = rootUrl + url;

			Process.Start( absUrl );
		}

		
		/// <summary>
		/// Points every document that uses oldTemplate at newTemplate, or clears the template when
		/// newTemplate is null. Rows are edited in the dataset from GetDataSetForUpdate and sent to
		/// the backend by UpdateProjectContentProperties.
		/// </summary>
		public void ReplaceTemplate(int oldTemplate, int? newTemplate)
		{
			ProjectDS ds = _context.GetDataSetForUpdate();
      
			// The filter text is, for example, "TemplateID=12" when oldTemplate is 12.
			ProjectDS.DocumentRow[] docRows = 
				ds.Document.Select("TemplateID=" + oldTemplate.ToString()) as ProjectDS.DocumentRow[];

			foreach( ProjectDS.DocumentRow docRow in docRows )
			{
			  if(!newTemplate.HasValue) docRow.SetTemplateIDNull();
			  else docRow.TemplateID = (int) newTemplate;
			}

      UpdateProjectContentProperties( ds );
		}

		/// <summary>
		/// Same template change as ReplaceTemplate, but for the selected documents. Each document
		/// is looked up by ID in the update dataset, so the edit lands on that dataset's row rather
		/// than on the selection's row.
		/// </summary>
		public void SetTempalteOfSelectedDocuments( int? newTemplateID )
		{
      ProjectDS ds = _context.GetDataSetForUpdate();
      foreach(ProjectDS.DocumentRow aRow in _context.GetSelectedDocuments())
      {
        ProjectDS.DocumentRow docRow = ds.Document.FindByID(aRow.ID);
     		if(!newTemplateID.HasValue) docRow.SetTemplateIDNull();
			  else docRow.TemplateID = (int) newTemplateID;
      }	
		
      UpdateProjectContentProperties( ds );
		}

    /// <summary>
    /// Switches the open project. If a project was already open, the cached data and the folder,
    /// document and item selections are dropped. The user's accessible data is then reloaded,
    /// because Clear removed what Login had merged.
    /// </summary>
    public void SetCurrentProject(int projectID)
    {
      if(_context.CurrentProject != null)
      {
        //need to drop all repository data, this way we allow project switching change to have effect
        _context._projectDS.Clear();

        _context._selectedFolderID = -1;
        _context._selectedDocuments = new int[0];
        _context._selectedDocumentItems = new int[0];

	    ProjectDS accessibleData;
        Status s1 = _context._backend.LoadUserAccessibleData(out accessibleData);
	    	s1.Check();
        
        Context.MergeProjectDS(_context._projectDS, accessibleData);
      }
  
      ProjectDS prjDS;
      // The new project's content is merged and its ID recorded before the static-location check,
      // so FixSaticPublishingLocations reads this project's CurrentProject.ID.
      Status s = _context._backend.LoadProjectContent(projectID, out prjDS);
      s.Check();
      Context.MergeProjectDS(_context._projectDS, prjDS);
      _context._currentProjectID = projectID;
      bool wasFixed = _context.CheckForStaticPublishingLocations();
      if (wasFixed) 
      {
	      _context._backend.FixSaticPublishingLocations(_context.CurrentProject.ID, out prjDS);
        Context.MergeProjectDS(_context._projectDS, prjDS);
      }

      // Listeners are notified before the conversion message is shown.
      _context.FireProjectChanged();
      if (wasFixed) 
      {
              Status st = Status.OK;
              st.Message = "This project had static publishing locations and they were automatically converted to dynamic ones.";
              Context.ShowStatus(st);
      }
    }

    /// <summary>
    /// Signs in again after the session expires. It clears the cache, lets Login reload the
    /// accessible data with the stored credentials, then applies the content of the project in
    /// _currentProjectID again. It reports two steps when a monitor is set.
    /// </summary>
    public void ReLogin()
    {
      if (monitor != null) monitor.BeginTask("Relogin", 2);

      _context._projectDS.Clear(); 

      Login(_username, _password);

      if (monitor != null)  monitor.Worked(1);
      ProjectDS prjDS;
      Status stat = _context._backend.LoadProjectContent(_context._currentProjectID, out prjDS);
      stat.Check();
      _context.ApplyDeltaDataSet(prjDS);

      if (monitor != null) monitor.Worked(1);
    }

    /// <summary>
    /// Throws a CoreException when no project is open; used as a guard before commands that read
    /// CurrentProject.ID.
    /// </summary>
    private void EnsureProject()
		{
			if(_context.CurrentProject == null)
			{
				throw CoreException.Error( "No project is opened." );
			}
		}

    /// <summary>
    /// Throws a CoreException when no folder is selected.
    /// </summary>
    private void EnsuteFolder()
    {
      if(_context.GetSelectedFolder() == null)
      {
        throw CoreException.Error( "No folder is selected." );
      }
    }

    /// <summary>
    /// Fetches the current project's content again and applies it as a delta over the cache.
    /// </summary>
    public void ReloadProject()
		{
			EnsureProject();

      ProjectDS prjDS;
      Status stat = _context._backend.LoadProjectContent(_context.CurrentProject.ID, out prjDS);
			stat.Check();
			_context.ApplyDeltaDataSet( prjDS );
		}

		/// <summary>
		/// True when at least one document is selected.
		/// </summary>
		public bool CanDeleteSelectedDocuments()
		{
			int[] ids = _context.GetSelectedDocumentIDs();
			return (ids.Length > 0);
		}

		/// <summary>
		/// True when items are selected and none of them is a default item. For example, two items
		/// where one IsDefault gives false. Null rows in the selection are skipped by the check.
		/// </summary>
		public bool CanDeleteSelectedDocumentItems()
		{
      bool hasDefaultItem = false;
      ProjectDS.DocumentItemRow[] rows = _context.GetSelectedDocumentItems();
      foreach (ProjectDS.DocumentItemRow row in rows)
      {
        if (row != null && row.IsDefault)
        {
          hasDefaultItem = true;
          break;
        }
      }
      return rows.Length > 0 && !hasDefaultItem;
		}
		
		/// <summary>
		/// Allowed only when at least one document is selected and every selected document is
		/// Regular, SourceFile or Template; a single document of another type makes it false.
		/// </summary>
		public bool CanSetTemplate()
		{
			// 1. check if any document is selected
			ProjectDS.DocumentRow[] docs = _context.GetSelectedDocuments();
			if( docs.Length == 0 )
			{
				return false;
			}
			
			// 2. check for next selection requirements
			foreach( ProjectDS.DocumentRow docRow in docs )
			{
				DocumentType docType = Context.DocumentTypeFromInt( docRow.DocumentTypeID );
        if ( docType == DocumentType.Regular || docType == DocumentType.SourceFile || docType == DocumentType.Template )
				{
					continue;
				}
				else
				{
					return false;
				}
			}

      return docs.Length > 0;
		}


		/// <summary>
		/// Sends the IDs of all selected documents in one call and applies the returned delta.
		/// </summary>
		public void MarkSelectedDocumentsForPublishing()
		{
			EnsureProject();
			// collect doc IDs
			List<int> docIDs = new List<int>();
			foreach( ProjectDS.DocumentRow docRow in _context.GetSelectedDocuments() )
			{
				docIDs.Add( docRow.ID );
			}
			// mark to publish
      ProjectDS updatedDS;
      Status stat = _context._backend.MarkDocumentsForPublishing( docIDs.ToArray(), _context.CurrentProject.ID, out updatedDS );
      stat.Check();
      _context.ApplyDeltaDataSet( updatedDS );
		}

    /// <summary>
    /// Copies the selected documents into the selected folder of the current project.
    /// </summary>
    public void CopyDocument()
    {
      ProjectDS copiedDS;
      Status stat = _context._backend.CopyDocuments(_context.GetSelectedDocumentIDs(), _context.GetSelectedFolder().ID, _context.CurrentProject.ID, out copiedDS);
      stat.Check();
      _context.ApplyDeltaDataSet( copiedDS );
    }

		/// <summary>
		/// With one selected document, it unlocks each selected item (language) of that document.
		/// With several, it unlocks only each document's default item. With none, it does nothing.
		/// Each unlock is its own backend call with its own delta.
		/// </summary>
		public void Unlock()
		{
			EnsureProject();

			// 1. check if any document is selected
			ProjectDS.DocumentRow[] docs = _context.GetSelectedDocuments();
			
			if( docs.Length == 1 )
			{
				// if one document is selected, then UNLOCK all selected languages

				ProjectDS.DocumentItemRow[] docItems = _context.GetSelectedDocumentItems();
				foreach( ProjectDS.DocumentItemRow docItem in docItems )
				{
					this.UnlockDocumentItem( docItem.ID );
				}
			}
			else if( docs.Length > 1 )
			{
				//unlock default document
				foreach( ProjectDS.DocumentRow docRow in docs )
				{
					ProjectDS.DocumentItemRow docItem = _context.GetDefaultDocumentItem( docRow.ID );
					UnlockDocumentItem( docItem.ID );
				}

			}
		}

    /// <summary>
    /// Pass-throughs to the backend. The returned ints come straight from it, with no Status check.
    /// </summary>
    public int DoAsyncAction(int actionID, int projectID)
    {
      return _context._backend.DoAsyncAction(actionID, projectID);
    }

    public int GetAsyncActionStatus(int actionID)
    {
      return _context._backend.GetAsyncActionStatus(actionID);
    }

    /// <summary>
    /// Sends the current project's ID along with the project to delete, checks the Status and
    /// applies the returned dataset. CurrentProject must be set; DeleteUser follows the same rule.
    /// </summary>
    public void DeleteProject(int projectID)
		{
      ProjectDS accessibleData;
      Status stat = _context._backend.DeleteProject(projectID, _context.CurrentProject.ID, out accessibleData);
      stat.Check();
      _context.ApplyDeltaDataSet( accessibleData );
		}

    public void DeleteUser(int userID)
		{
      ProjectDS accessibleData;
      Status stat = _context._backend.DeleteUser(userID, _context.CurrentProject.ID, out accessibleData);
      stat.Check();
      _context.ApplyDeltaDataSet( accessibleData );
		}

    /// <summary>
    /// Sets IsInSyncWithOtherItems on the current document item, and returns without doing anything
    /// when there is none. The flag is written to the update dataset's copy of the row and saved
    /// through UpdateProjectContentProperties.
    /// </summary>
    public void SetSyncState(bool isInSync)
    {
      ProjectDS.DocumentItemRow docItem = _context.CurrentDocumentItem;
      if (docItem == null)
      {
        return;
      }

      ProjectDS projDS = _context.GetDataSetForUpdate();
      ProjectDS.DocumentItemRow docItemRow = projDS.DocumentItem.FindByID(docItem.ID);
      docItemRow.IsInSyncWithOtherItems = isInSync;

      UpdateProjectContentProperties(projDS);
    }

		/// <summary>
		/// Like CopyDocument, but the caller chooses the documents and the target folder.
		/// </summary>
		public void CopyDocuments(int[] documentIDs, int destinationFolderID)
		{
      ProjectDS copiedDS;
      Status stat = _context._backend.CopyDocuments(documentIDs, destinationFolderID, _context.CurrentProject.ID, out copiedDS);
      stat.Check();
      _context.ApplyDeltaDataSet( copiedDS );
		}

		public void MoveDocuments(int[] documentIDs, int destinationFolderID)
		{
      ProjectDS movedDS;
      Status stat = _context._backend.MoveDocuments(documentIDs, destinationFolderID, _context.CurrentProject.ID, out movedDS);
      stat.Check();
      _context.ApplyDeltaDataSet( movedDS );
		}

    /// <summary>
    /// Moves the selected folder to another project. The current project's ID is sent as well, and
    /// the returned delta is applied.
    /// </summary>
    public void MoveSelectedFolderToProject(int targetProjectID)
    {
      ProjectDS movedDS;
      Status stat = _context._backend.MoveFolderToProject(_context.GetSelectedFolder().ID, targetProjectID, _context.CurrentProject.ID, out movedDS);
      stat.Check();
      _context.ApplyDeltaDataSet( movedDS );
    }

    /// <summary>
    /// Checks that a project is open and a folder is selected, then moves that folder under
    /// newParentFolderID.
    /// </summary>
    public void MoveSelectedFolder(int newParentFolderID)
    {
      EnsureProject();
      this.EnsuteFolder();
      this.MoveFolder(_context.GetSelectedFolder().ID, newParentFolderID);
    }
    public void MoveFolder(int folderID, int newParentFolderID)
    {
      ProjectDS movedDS;
      Status stat = _context._backend.MoveFolder(folderID, newParentFolderID, _context.CurrentProject.ID, out movedDS);
      stat.Check();
      _context.ApplyDeltaDataSet( movedDS );
    }

    /// <summary>
    /// Creates a user and returns the new user's ID after applying the returned data.
    /// </summary>
    public int CreateNewUser(string name, string username, string password, string email, string notes, bool isRepositoryAdmin)
		{
      ProjectDS accessibleData; 
      int userID;
      Status stat = _context._backend.CreateNewUser(name, username, password, email, notes, isRepositoryAdmin, _context.CurrentProject.ID, 
        out userID, out accessibleData);
      stat.Check();
      _context.ApplyDeltaDataSet( accessibleData );
      
      return userID;
		}

    /// <summary>
    /// Adds a language version (languageID) to a document and returns the new item's ID.
    /// </summary>
    public int CreateNewDocumentItem(int documentID, int languageID)
		{
      ProjectDS projectDS;
      int documentItemID;
      Status stat = _context._backend.CreateNewDocumentItem(documentID, languageID, _context.CurrentProject.ID,
        out documentItemID, out projectDS);
      stat.Check();
      _context.ApplyDeltaDataSet( projectDS );
      
      return documentItemID;
		}

    public void DeleteDocumentItems(int[] documentItemIDs)
    {
      ProjectDS projectDS;
      Status stat = _context._backend.DeleteDocumentItems(documentItemIDs, _context.CurrentProject.ID, out projectDS);
      stat.Check();
      _context.ApplyDeltaDataSet(projectDS);
    }

    /// <summary>
    /// Deletes all selected document items in one call.
    /// </summary>
    public void DeleteSelectedDocumentItems()
    {
      this.DeleteDocumentItems(_context.GetSelectedDocumentItemIDs());
    }

    public void DeleteDocuments(int[] documentIDs)
    {
      ProjectDS projectDS;
      Status stat = _context._backend.DeleteDocuments(documentIDs, _context.CurrentProject.ID, out projectDS);
      stat.Check();
      _context.ApplyDeltaDataSet(projectDS);
    }

    public void DeleteFolder(int folderID)
    {
      ProjectDS projectDS;
      Status stat = _context._backend.DeleteFolder(folderID, _context.CurrentProject.ID, out projectDS);
      stat.Check();
      _context.ApplyDeltaDataSet(projectDS);
    }

    /// <summary>
    /// Deletes the selected folder and then selects its parent. A folder with a null ParentFolderID
    /// is the root and is refused.
    /// </summary>
    public void DeleteSelectedFolder()
    {
      ProjectDS.FolderRow folder = _context.GetSelectedFolder();
      if (folder.IsParentFolderIDNull())
      {
        throw CoreException.Error("Root folder cannot be deleted.");
      }
      
      // Read before the delete so the parent can be selected afterwards.
      int parentFolderID = folder.ParentFolderID;

      ProjectDS projectDS;
      Status stat = _context._backend.DeleteFolder(folder.ID, _context.CurrentProject.ID, out projectDS);
      stat.Check();

      // The selection is moved to the parent and cleared before ApplyDeltaDataSet, so it no longer
      // names the deleted folder or its documents when the delta is applied.
      _context._selectedFolderID = parentFolderID;
      _context._selectedDocuments = new int[0];
      _context._selectedDocumentItems = new int[0];

      _context.ApplyDeltaDataSet(projectDS);
    }


		/// <summary>
		/// Opens the file for reading and closes it in finally, whether the import succeeds or
		/// throws.
		/// </summary>
		public int ImportFile(string filePath, int folderID)
		{
			FileStream fs = File.OpenRead( filePath );
      try
      {
				return ImportFile(fs, filePath, folderID);
      }
      finally
      {
				fs.Close();
      }
		}

		/// <summary>
		/// Chooses a type from the extension, compared in lower case. .htm and .html become Regular
		/// and lose the extension, .php, .asp and .css become SourceFile, and anything else is
		/// Binary. For example, "C:\in\Page.HTML" becomes "Page" and "site.css" stays "site.css".
		/// Only the file name part is passed on.
		/// </summary>
		public int ImportFile(Stream stream, string filePath, int folderID)
		{
			DocumentType docType = DocumentType.Binary;
			if( filePath.ToLower().EndsWith( ".htm" ) || filePath.ToLower().EndsWith( ".html" ) )
			{
				filePath = Path.GetFileNameWithoutExtension(filePath);
				docType = DocumentType.Regular;
			}
			else if(filePath.ToLower().EndsWith(".php") || filePath.ToLower().EndsWith(".asp") || filePath.ToLower().EndsWith(".css"))
			{
				docType = DocumentType.SourceFile;
			}
      
			string fileName = Path.GetFileName(filePath);

			return ImportFile(stream, fileName, docType, folderID);
		}
		
		/// <summary>
		/// Regular content is read as UTF-8 text, passed through
		/// HTMLImportProcessor2.ProcessHTMLContent and re-encoded as UTF-8; other types are
		/// uploaded as raw bytes. Returns the new document's ID after applying the returned delta.
		/// </summary>
		public int ImportFile(Stream stream, String documentName, DocumentType docType, int folderID)
		{
			byte[] content;

			if(docType == DocumentType.Regular)
			{
				string src = Torrerix.Base.Utils.ReadupUTF8Stream(stream);
        src = HTMLImportProcessor2.ProcessHTMLContent(src);

				content = System.Text.Encoding.UTF8.GetBytes(src);
			}
			else
			{
        content = Torrerix.Base.Utils.ReadupStream(stream);
			}
    

      int documentID;
      ProjectDS projectDS;

      Status stat = _context._backend.ImportDocument(_context.CurrentProject.ID, folderID, documentName, docType, content, out documentID, out projectDS);
			stat.Check();
      _context.ApplyDeltaDataSet( projectDS );
      return documentID;
		}

    /// <summary>
    /// Uploads content with an optional title and summary. shouldUnlock and contentRenderType are
    /// passed to the backend unchanged.
    /// </summary>
    public void SetDocumentItemContent(int documentItemID, byte[] content, string title, string summary, bool shouldUnlock, ContentRenderType contentRenderType)
    {
      ProjectDS projectDS;
            Status stat = _context._backend.SetDocumentItemContent(_context.CurrentProject.ID, documentItemID, content, title, summary, shouldUnlock, contentRenderType, out projectDS);
      stat.Check();
      _context.ApplyDeltaDataSet( projectDS );
    }

    /// <summary>
    /// Reads the whole file and uploads it with Preview rendering and no title or summary. An empty
    /// file sends null content, and a missing file becomes a CoreException that names it.
    /// </summary>
    public void SetDocumentItemContentFromFile(int documentItemID, string filePath, bool shouldUnlock)
    {
      try
      {
        FileStream fs = File.OpenRead( filePath );
        byte[] content = null;
        if(fs.Length > 0) 
        {
          content = Torrerix.Base.Utils.ReadupStream(fs);
          fs.Close();
          fs = null;
        }
        
        SetDocumentItemContent( documentItemID, content, null, null, shouldUnlock, ContentRenderType.Preview );
      }
      catch (FileNotFoundException ex)
      {
        throw CoreException.Error("Cannot find the file: " + ex.FileName);
      }
    }

		/// <summary>
		/// Lock and unlock share one pattern: a backend call scoped to the current project, then
		/// Check, then the returned delta is applied.
		/// </summary>
		public void LockDocumentItem(int docItemID)
		{
      ProjectDS prjDS;
      Status stat = _context._backend.LockDocumentItem(_context.CurrentProject.ID, docItemID, out prjDS);
      stat.Check();
      _context.ApplyDeltaDataSet( prjDS );
		}

		public void UnlockDocumentItem(int docItemID)
		{
      ProjectDS prjDS;
      Status stat = _context._backend.UnlockDocumentItem(_context.CurrentProject.ID, docItemID, out prjDS);
      stat.Check();
      _context.ApplyDeltaDataSet( prjDS );
		}

		/// <summary>
		/// Sends only the changed rows of updateDS. GetChanges returns null when nothing changed,
		/// and then no call is made. With no open project, -1 is sent as the project ID.
		/// </summary>
		public void UpdateProjectContentProperties(ProjectDS updateDS)
		{
			ProjectDS changes = updateDS.GetChanges() as ProjectDS;
			if( changes != null )
			{
        ProjectDS projectDS;
        int projectID = (_context.CurrentProject == null ? -1 : _context.CurrentProject.ID);
        Status stat = _context._backend.UpdateProjectContentProperties(changes, projectID, out projectDS);
        stat.Check();
        _context.ApplyDeltaDataSet( projectDS );
			}
		}



		/// <summary>
		/// Creates a document at position index in the folder and returns its ID.
		/// </summary>
		public int CreateNewDocument(int folderID, int projectID, string name, DocumentType docType, string title, int index)
		{
      ProjectDS projectDS;
      int documentID;
      Status stat = _context._backend.CreateNewDocument(folderID, projectID, name, docType, title, index, out documentID, out projectDS);
      stat.Check();
      _context.ApplyDeltaDataSet( projectDS );

      return documentID;
		}

		/// <summary>
		/// Creates a publishing location in the given project and returns its ID. The FTP variant
		/// below also carries host, port, credentials, root and passive mode.
		/// </summary>
		public int CreateNewLocalPublishingLocation(int projectID, string name, string rootURL,
			string localUNCPath, string fileExtension)
		{
      ProjectDS pubLocDS;
      int pubLocID;
      Status stat = _context._backend.CreateNewLocalPublishingLocation(projectID, name, rootURL, localUNCPath, fileExtension, out pubLocDS, out pubLocID);

      stat.Check();
      _context.ApplyDeltaDataSet( pubLocDS );

      return pubLocID;
		}

		public int CreateNewFTPPublishingLocation(int projectID, string name, string rootURL,
			string fileExtension,
			string ftpHost, int ftpPort,
			string ftpUsername, string ftpPassword, string ftpRoot, bool ftpIsPassive)
		{
      ProjectDS pubLocDS;
      int pubLocID;
      Status stat = _context._backend.CreateNewFTPPublishingLocation(projectID, name, rootURL, fileExtension, ftpHost, ftpPort, ftpUsername, ftpPassword, ftpRoot, ftpIsPassive, out pubLocDS, out pubLocID);

      stat.Check();
      _context.ApplyDeltaDataSet( pubLocDS );

      return pubLocID;
		}

		/// <summary>
		/// Makes location id the current project's default, which ViewDocumentAtPublishingLocation
		/// and CanViewDocuments read.
		/// </summary>
		public void SetPublishingLocationDefault(int id)
		{
      ProjectDS pubLocDS;
      Status stat = _context._backend.SetDefaultPublishingLocation(_context.CurrentProject.ID, id, out pubLocDS);

      stat.Check();
      _context.ApplyDeltaDataSet( pubLocDS );
		}

		public void DeletePublishingLocation(int id)
		{
      ProjectDS pubLocDS;
      Status stat = _context._backend.DeletePublishingLocation(_context.CurrentProject.ID, id, out pubLocDS);
			stat.Check();
      _context.ApplyDeltaDataSet( pubLocDS );
		}

    /// <summary>
    /// Starts a deploy of the current project to the location and returns the session ID carried in
    /// Status.Result; scope and explicitList are forwarded unchanged. GetPublishingStatus and
    /// CancelPublishing take that ID.
    /// </summary>
    public int StartPublishing(int publishingLocationID, PublishingScope publishingScope, int[] explicitList)
    {
      Status stat = _context._backend.StartDeploy(_context.CurrentProject.ID, publishingLocationID, publishingScope, explicitList);
      stat.Check();
      return (int) stat.Result;
    }

    public PublishingStatus GetPublishingStatus(int publishingSessionID)
    {
      Status stat = _context._backend.GetDeployStatus(publishingSessionID);
      stat.Check();
      return (PublishingStatus) stat.Result;
    }

    public void CancelPublishing(int publishingSessionID)
    {
      Status stat = _context._backend.CancelDeploy(publishingSessionID);
      stat.Check();
    }

		/// <summary>
		/// Returns the IDs of the documents the item refers to, after applying the dataset the
		/// backend returns.
		/// </summary>
		public int[] GetReferencedDocuments(int docItemID)
    {
      ProjectDS projectDS;
      int[] res;
      Status stat = _context._backend.GetReferencedDocuments(docItemID, _context.CurrentProject.ID, out res, out projectDS);
			stat.Check();
      _context.ApplyDeltaDataSet(projectDS);
      return res;
		}

		/// <summary>
		/// Fetches the item's bytes rendered as contentRenderType, without touching the cache.
		/// </summary>
		public byte[] GetDocumentItemContent(int docuemntItemID, ContentRenderType contentRenderType)
		{
      byte[] content;
      Status stat = _context._backend.GetDocumentItemContent(docuemntItemID, _context.CurrentProject.ID, contentRenderType, out content);
			stat.Check();
      return content;
		}

    /// <summary>
    /// Writes the item's content to localFilePath, creating the directory first. FileMode.Create
    /// replaces an existing file.
    /// </summary>
    public void SaveDocumentItemContentToFile(int docuemntItemID, ContentRenderType contentRenderType, string localFilePath)
    {
      byte[] data = GetDocumentItemContent( docuemntItemID, contentRenderType );
      
			string filePath = System.IO.Path.GetDirectoryName(localFilePath);

			if(!Directory.Exists(filePath))
			{
				Directory.CreateDirectory(filePath);
			}

			global::System.IO.FileStream fs = new global::System.IO.FileStream(localFilePath, global::System.IO.FileMode.Create);
	
			try
			{
				fs.Write(data, 0, data.Length);
			}
			finally
			{
				fs.Flush();
				fs.Close();
			}
    }

    /// <summary>
    /// Sends the current project's ID, or -1 when none is open, with the new project's settings and
    /// returns the new project's ID.
    /// </summary>
    public int CreateNewProject(string name, string shotName, int defaultLanguageID, bool shouldCreateInitialContent)
    {
      ProjectDS projectDS;
      int projectID;

      int lastProjectID = (_context.CurrentProject == null ? -1 : _context.CurrentProject.ID);
      Status stat = _context._backend.CreateNewProject(lastProjectID, name, shotName, defaultLanguageID, shouldCreateInitialContent, out projectID, out projectDS);
      stat.Check();
      _context.ApplyDeltaDataSet( projectDS );

      return projectID;
    }

    /// <summary>
    /// Uses -1 as the order number.
    /// </summary>
    public int CreateNewFolder(int parentFolderID, string name)
    {
      return this.CreateNewFolder(parentFolderID, name, -1);
    }

    public int CreateNewFolder(int parentFolderID, string name, int orderNumber)
    {
      ProjectDS projectDS;
      int newFolderID;
      Status stat = _context._backend.CreateNewFolder(_context.CurrentProject.ID, parentFolderID, name, orderNumber, out newFolderID, out projectDS);
      stat.Check();

      _context.ApplyDeltaDataSet( projectDS );

      return newFolderID;
    }

    /// <summary>
    /// Downloads an item and the files it references into tempPath for editing and returns the main
    /// file's path. Content change notifications are suppressed for the whole download and turned
    /// back on in finally, even if a download throws.
    /// </summary>
    public string DownloadContentForEdit(int docItemID, string tempPath)
    {
      _context._suppressContentChnageNotifications = true;
      try
      {
        string localFilePath = DownloadContentOfDocumentItem(docItemID, tempPath);
        // Referenced files are saved under their IWSIdentifier names.
        DownloadContentOfDirectlyReferencedItems(docItemID, tempPath, true);

        return localFilePath;
      }
      finally
      {
        _context._suppressContentChnageNotifications = false;
      }
    }

    /// <summary>
    /// Saves the item under tempPath with the document's name, adding ".html" for Regular, Template
    /// and TemplateFile types. For example, the name "index" gives tempPath\index.html. Uses
    /// crtEditor rendering.
    /// </summary>
    private string DownloadContentOfDocumentItem(int docItemID, string tempPath)
    {
      ProjectDS.DocumentItemRow item = _context.ProjectDS.DocumentItem.FindByID( docItemID );
      
      if (monitor != null) monitor.BeginTask("Retrieving document content", 1);

      string documentName = item.DocumentRow.Name;
      string localFilePath = Path.Combine(tempPath, documentName);

      DocumentType docType = Context.DocumentTypeFromInt(item.DocumentRow.DocumentTypeID);
      if (docType == DocumentType.Regular || docType == DocumentType.Template || docType == DocumentType.TemplateFile )
      {
        localFilePath += ".html";
      }

      // Throws before anything is written if the name resolves outside tempPath.
      EnsurePathInsideFolder(tempPath, localFilePath);
      
      ContentRenderType contentRenderType = ContentRenderType.crtEditor;
      this.SaveDocumentItemContentToFile(item.ID, contentRenderType, localFilePath);

      if (monitor != null) monitor.Worked(1);

      return localFilePath;
    }

    /// <summary>
    /// Saves the default item of each referenced document into tempPath, rendered as Preview. It
    /// skips Template and BinarySourceFile documents, IDs not found in the cache, and files that
    /// already exist, so a file left from earlier is kept.
    /// </summary>
    private void DownloadContentOfDirectlyReferencedItems(int docItemID, string tempPath, bool shoulUseIWSIdentifierAsName)
    {
      int[] referencedDocuments = this.GetReferencedDocuments(docItemID);

      // The total is the count plus one. One step is reported for each referenced ID found in the
      // cache, skipped types included.
      if (monitor != null) monitor.BeginTask("Retrieving " + referencedDocuments.Length + " referenced item(s)", referencedDocuments.Length + 1 );

      for (int j = 0; j < referencedDocuments.Length; j++)
      {
        ProjectDS.DocumentRow doc = _context.ProjectDS.Document.FindByID(referencedDocuments[j]);
        if (doc != null)
        {
          DocumentType docType = Context.DocumentTypeFromInt(doc.DocumentTypeID);
          if (!(docType == DocumentType.Template || docType == DocumentType.BinarySourceFile))
          {
            String localFilePath;
            if (shoulUseIWSIdentifierAsName)
            {
              // Flat layout: each file is named by the document's IWSIdentifier.
              localFilePath = Path.Combine(tempPath, doc.IWSIdentifier);
            }
            else
            {
              // Otherwise LocalURL is resolved as a relative URI against tempPath and converted
              // back to a local path.
              Uri tempFolderUri = new Uri(tempPath);
              Uri localFileUri = new Uri(tempFolderUri, doc.LocalURL);
              localFilePath = localFileUri.LocalPath;
            }

            EnsurePathInsideFolder(tempPath, localFilePath);

            if (!System.IO.File.Exists(localFilePath))
            {
              ProjectDS.DocumentItemRow depDocItem = _context.GetDefaultDocumentItem( doc.ID );
              this.SaveDocumentItemContentToFile(depDocItem.ID, ContentRenderType.Preview, localFilePath);
            }
          }
          if (monitor != null) monitor.Worked(1);
        }
      }
  }

    /// <summary>
    /// Throws unless filePath resolves to a location below baseFolder; an empty baseFolder means
    /// the current directory. The trailing separator keeps "C:\t2\a" from matching the base "C:\t".
    /// A path such as "C:\t\..\x" resolves to "C:\x" and is refused. The comparison ignores case.
    /// </summary>
    private static void EnsurePathInsideFolder(string baseFolder, string filePath)
    {
      string basePath = Path.GetFullPath(String.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
      if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
      {
        basePath += Path.DirectorySeparatorChar;
      }
      string fullPath = Path.GetFullPath(filePath);
      if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
      {
        throw CoreException.Error("Cannot save '" + filePath + "' outside of the folder '" + baseFolder + "'.");
      }
    }

    /// <summary>
    /// Runs the backend's RelinkFolder for the folder and applies the returned delta. ImportFiles
    /// calls it after importing HTML.
    /// </summary>
    public void RelinkFolder(int folderID)
    {
      ProjectDS prjDS;
      Status stat = _context._backend.RelinkFolder(folderID, _context.CurrentProject.ID, out prjDS);
      stat.Check();
      _context.ApplyDeltaDataSet(prjDS);
    }

    /// <summary>
    /// Resources referenced by the HTML files are added to the import list, and duplicates are
    /// skipped. Paths that do not exist are passed over but still count toward
    /// progress.
    /// </summary>
    public void ImportFiles(int folderID, String[] files)
    {
      ProjectDS.FolderRow folderRow = _context.GetFolderByID(folderID);

      List<string> allFiles = new List<string>();
      foreach (String file in files)
      {
        allFiles.Add(file);
      }

      // Extensions are compared case-sensitively here, so only files ending exactly in ".html" or
      // ".htm" are scanned for resources and set hasHtmlFiles.
      bool hasHtmlFiles = false;
      for (int i = 0; i < files.Length; i++)
      {
        String file = files[i];
        String extension = Path.GetExtension(file);
        if (extension == ".html" || extension == ".htm")
        {
          hasHtmlFiles = true;

          string[] resources = HTMLImportProcessor2.GetReferencedResources(file);
          foreach (String res in resources)
          {
            if (!allFiles.Contains(res))
            {
              allFiles.Add(res);
            }
          }
        }
      }

      if (monitor != null) monitor.BeginTask("Importing " + allFiles.Count + " file(s).", allFiles.Count);

      foreach (String file in allFiles)
      {
        if (File.Exists(file))
        {
          string name;
          string extension = Path.GetExtension(file);
          // The name is derived the same way ImportFile derives it, so the lookup finds the
          // document an import would collide with. For example, "page.html" is looked up as
          // "page".
          if (extension == ".html" || extension == ".htm")
          {
            name = Path.GetFileNameWithoutExtension(file);
          }
          else
          {
            name = Path.GetFileName(file);
          }

          DataRow existingContent = _context.GetFolderContentByName(folderRow.ID, name);
          // Only an existing document triggers the Yes/No prompt, and No skips the file. A null
          // result or any other row type goes straight to import.
          if (existingContent is ProjectDS.DocumentRow)
          {
            DialogResult res = MessageBox.Show("This folder already contains a file named '" + name + "'.\nDo you want to replace it?",
                           "Intraweb Studio", 
                           MessageBoxButtons.YesNo, 
                           MessageBoxIcon.Question, 
                           MessageBoxDefaultButton.Button1);

            if (res == DialogResult.Yes)
            {
              _context.Commands.ImportFile(file, folderID);
            }
          }
          else
          {
            _context.Commands.ImportFile(file, folderID);
          }
        }
        // Declined replacements are counted as well.
        if (monitor != null) monitor.Worked(1);
      }

      // After HTML imports, the first task is closed and a one-step Relinking task runs
      // RelinkFolder.
      if (hasHtmlFiles)
      {
        if (monitor != null)
        {
          monitor.Done();
          monitor.BeginTask("Relinking", 1);
        }

        this.RelinkFolder(folderID);

        if (monitor != null) monitor.Done();
      }
    }

    /// <summary>
    /// Passes the key to the backend and returns its RegistrationInfo directly, with no Status
    /// check.
    /// </summary>
    public RegistrationInfo SetLicense(string licenseKey)
    {
      if (monitor != null)
      {
        monitor.BeginTask("Performing registration", 1);
      }
      
      RegistrationInfo registrationInfo =  _context._backend.SetLicense(licenseKey);

      if (monitor != null) monitor.Done();

      return registrationInfo;
    }

  }
#endregion

}
