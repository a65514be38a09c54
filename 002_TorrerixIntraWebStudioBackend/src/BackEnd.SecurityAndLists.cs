/*
 * Maintains and queries a Firebird content database for the backend. RepairDB realigns each
 * document's stored project with its folder tree, numbers unordered documents and subfolders,
 * relinks web content and clears dangling template references. The permission checks build on each
 * other: GetUserID (always user 1 in stand-alone mode), then GetIsDBAdmin, then rows in
 * PROJECTHASDEVELOPER. A folder's or document's project comes from walking GetFolder up to a root
 * folder named in PROJECT.ROOTFOLDER. Lists come back as IdNameDS datasets. Most writes open their
 * own connection and transaction, commit on success, roll back and rethrow on failure, and close
 * the connection in a finally block.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using Torrerix.IntraWeb.Studio.DBCheck;
using Torrerix.IntraWeb.Studio.Backend.DataAccess;
namespace Torrerix.IntraWeb.Studio.Backend
{
	public partial class BackEnd
	{
        #region DB Integrity

        /// <summary>
        /// Returns true only when every repair step finishes, and false as soon as any step throws.
        /// The steps run in a fixed order: document projects, then document numbering, then
        /// subfolder numbering, then relinking, all in one transaction. After the transaction
        /// closes come the optional garbage deletion (AAgressive) and the template cleanup.
        /// </summary>
        public bool RepairDB(bool AAgressive)
        {
            try
            {
                // A backup is attempted before anything is modified. Any exception from it is
                // swallowed, so the repair goes on even without a backup.
                DBChecker.CreateBackup(FConnectString);
            }
            catch { }  // does not matter if this doesn't work
            
            // Any exception from the steps below reaches the outer catch and turns into a false
            // result instead of propagating to the caller.
            try
            {
                /* add project id to folders */
                AddProjectidtofolder();
                /* update project id for docs if neccessary */
                FbConnection lConnection = GetConnection();
                try
                {
                    FbTransaction lTransaction = lConnection.BeginTransaction();
                    try
                    {
                        // First pass: every document is read together with its stored PROJECT and
                        // its FOLDER, so the stored project can be checked against the project its
                        // folder really lies in.
                        FbCommand lCommand = new FbCommand("SELECT DOC_ID, PROJECT, FOLDER FROM DOC", lConnection, lTransaction);
                        FbDataReader lReader = lCommand.ExecuteReader();
                        try
                        {
                            while (lReader.Read())
                            {
                                int lDocID = lReader.GetInt32(0); // Document ID
                                // A null PROJECT column is read as -1. It then counts as a
                                // mismatch whenever the folder walk finds a real project id.
                                int lProject = -1;                // What project does the document thinks it should belong to ?
                                if (!lReader.IsDBNull(1))
                                {
                                    lProject = lReader.GetInt32(1);
                                }
                                // This walks parent folders up to the root, and each level is a
                                // separate GetFolder call with its own connection. The FOLDER
                                // value must name an existing folder.
                                int lProjectFolder = GetProjectIDFromFolderID(lReader.GetInt32(2));   // Which Project folder does the document really belong to ?
                                if (lProject != lProjectFolder ) // If the two projects isn't identical we should reset the Project field
                                {
                                    // The document id goes in as the @AID parameter of DoUpdate.
                                    // The corrected project id is written into the SQL text.
                                    DoUpdate("UPDATE DOC SET PROJECT = " + lProjectFolder.ToString() + " WHERE DOC_ID = @AID", lDocID);
                                }
                            }
                        }
                        finally
                        {
                            lReader.Close();
                            lCommand.Dispose();
                        }
                        
                        // Second pass, per folder: documents with DOCUMENT_TYPE 1 and no positive
                        // INDEXVALUE get consecutive numbers after the folder's current maximum,
                        // in case-insensitive name order. Example: maximum 4 with unnumbered
                        // documents "b" and "A" gives A=5 and b=6.
                        lCommand = new FbCommand("SELECT FOLDER_ID FROM FOLDER", lConnection, lTransaction);
                        lReader = lCommand.ExecuteReader();
                        try
                        {
                            while (lReader.Read())
                            {
                                Int32 lFolderID = lReader.GetInt32(0);

                                Int32 lMaxValue = 0;

                                // MAX over a folder with no documents returns one row holding
                                // NULL. The IsDBNull check then leaves lMaxValue at 0, so
                                // numbering starts at 1.
                                FbCommand lCommand2 = new FbCommand("SELECT MAX(INDEXVALUE) FROM DOC WHERE FOLDER = " + lFolderID, lConnection, lTransaction);
                                FbDataReader lReader2 = lCommand2.ExecuteReader();
                                if (lReader2.Read())
                                {
                                    if (!lReader2.IsDBNull(0))
                                    {
                                        lMaxValue = lReader2.GetInt32(0);
                                    }
                                }
                                lReader2.Close();
                                lCommand2.Dispose();

                                // The maximum above counts every document in the folder, but only
                                // DOCUMENT_TYPE 1 rows are selected here. New numbers therefore
                                // never collide with any existing document's value.
                                lCommand2 = new FbCommand("SELECT DOC_ID FROM DOC WHERE FOLDER = " + lFolderID + " AND DOCUMENT_TYPE = 1 AND ( INDEXVALUE is NULL or INDEXVALUE < 1 ) order by upper(name)", lConnection, lTransaction);
                                lReader2 = lCommand2.ExecuteReader();
                                while (lReader2.Read())
                                {
                                    // The counter is incremented before use, so the first assigned
                                    // value is one above the previous maximum.
                                    lMaxValue++;
                                    DoUpdate("UPDATE DOC SET INDEXVALUE = " + lMaxValue + " WHERE DOC_ID = @AID", lReader2.GetInt32(0));
                                }
                                lReader2.Close();
                                lCommand2.Dispose();
                            }
                        }
                        finally
                        {
                            lReader.Close();
                            lCommand.Dispose();
                        }

                        // Third pass: the same numbering for folders. Each folder acts as a
                        // parent, and its direct children without a positive INDEXVALUE are
                        // numbered after the children's current maximum.
                        lCommand = new FbCommand("SELECT FOLDER_ID FROM FOLDER", lConnection, lTransaction);
                        lReader = lCommand.ExecuteReader();
                        try
                        {
                            while (lReader.Read())
                            {
                                Int32 lFolderID = lReader.GetInt32(0);

                                Int32 lMaxValue = 0;

                                // The maximum is taken only over children of this folder, so
                                // numbering is independent per parent. NULL (no children) leaves
                                // the start at 0.
                                FbCommand lCommand2 = new FbCommand("SELECT MAX(INDEXVALUE) FROM FOLDER WHERE PARENTFOLDER = " + lFolderID, lConnection, lTransaction);
                                FbDataReader lReader2 = lCommand2.ExecuteReader();
                                if (lReader2.Read())
                                {
                                    if (!lReader2.IsDBNull(0))
                                    {
                                        lMaxValue = lReader2.GetInt32(0);
                                    }
                                }
                                lReader2.Close();
                                lCommand2.Dispose();

                                lCommand2 = new FbCommand("SELECT FOLDER_ID FROM FOLDER WHERE PARENTFOLDER = " + lFolderID + " AND ( INDEXVALUE is NULL or INDEXVALUE < 1 ) order by upper(name)", lConnection, lTransaction);
                                lReader2 = lCommand2.ExecuteReader();
                                while (lReader2.Read())
                                {
                                    lMaxValue++;
                                    DoUpdate("UPDATE FOLDER SET INDEXVALUE = " + lMaxValue + " WHERE FOLDER_ID = @AID", lReader2.GetInt32(0));
                                }
                                lReader2.Close();
                                lCommand2.Dispose();
                            }
                        }
                        finally
                        {
                            lReader.Close();
                            lCommand.Dispose();
                        }

                        // Fourth pass: joins each DOCITEM with its DOC so that every language item
                        // of a web document has its content regenerated.
                        lCommand = new FbCommand("SELECT DOCITEM_ID, PROJECT, DOCUMENT_TYPE FROM DOC, DOCITEM WHERE DOC.DOC_ID = DOCITEM.DOC_ID", lConnection, lTransaction);
                        lReader = lCommand.ExecuteReader();
                        try
                        {
                            while (lReader.Read())
                            {
                                // DOCUMENT_TYPE is stored as an integer and converted to the
                                // DocumentType enum before the type test.
                                DocumentType lDocType = DataAccess.Document.IntToDocumentType(lReader.GetInt32(2));
                                if ((lDocType == DocumentType.HTML) ||
                                    (lDocType == DocumentType.CSS) ||
                                    (lDocType == DocumentType.JS) ||
                                    (lDocType == DocumentType.ASPNET))
                                {
                                    int lDocItemID = lReader.GetInt32(0); // Document ID
                                    Int32 lProject = lReader.GetInt32(1);                // What project does the document thinks it should belong to ?
                                    // The renderer produces the relinked bytes for this item. They
                                    // are written back through InternalSetFileContent with the
                                    // Relink render type.
                                    byte[] lContent = _renderer.GetFileContentForRelink(lDocItemID);
                                    InternalSetFileContent(lDocItemID, lContent, ContentRenderType.Relink);
                                }
                            }
                        }
                        finally
                        {
                            lReader.Close();
                            lCommand.Dispose();
                        }

                        // The commit comes only after all four passes. Any exception before it
                        // rolls back this transaction's work and rethrows to the outer catch,
                        // which returns false.
                        lTransaction.Commit();
                    }
                    catch
                    {
                        lTransaction.Rollback();
                        throw;
                    }
                }
                finally
                {
                    // Runs after either commit or rollback, so the connection is released even
                    // when a pass throws.
                    CloseConnection(lConnection);
                }

                // Aggressive mode removes documents that have no item in their project's default
                // language. Rows in deployeddoc for such documents go first, then the doc rows
                // themselves, using the same subquery.
                if (AAgressive)
                {                    
                    // Deletes garbage
                    DoUpdate("delete from deployeddoc where doc_id not in ( select distinct doc.doc_id from docitem, doc, project where doc.doc_id = docitem.doc_id and doc.project = project.PROJECT_ID and docitem.LANGUAGE = project.DEFAULTLANGUAGE  )");
                    // Uses the same condition as the deployeddoc delete just above, so both tables
                    // lose the same set of document ids.
                    DoUpdate("delete from doc         where doc_id not in ( select distinct doc.doc_id from docitem, doc, project where doc.doc_id = docitem.doc_id and doc.project = project.PROJECT_ID and docitem.LANGUAGE = project.DEFAULTLANGUAGE  )");
                }

                // Cleanup templates
                DoUpdate("UPDATE DOC SET TEMPLATE_ID = NULL WHERE TEMPLATE_ID NOT IN (SELECT DOC_ID FROM DOC)");
                // A folder with its own DEFAULT_TEMPLATE is marked as not inheriting one. The
                // explicit template then stands alone.
                DoUpdate("UPDATE FOLDER SET INHERITTEMPLATE='F' WHERE DEFAULT_TEMPLATE IS NOT NULL");

                // Reached only when the backup attempt, all passes and every cleanup statement
                // have completed without an exception.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region Security and Developers

        /// <summary>
        /// In stand-alone configuration the id is fixed at 1, so the session always counts as
        /// logged in. Otherwise it is FUserID as last set by SetUserID.
        /// </summary>
        public int GetUserID()
        {
			if (_configuration.StandAlone)
				return 1;

            return FUserID;
        }

        /// <summary>
        /// Ignored in stand-alone configuration, so GetUserID keeps reporting 1 there.
        /// </summary>
        public void SetUserID(int AUserID)
        {
			if (!_configuration.StandAlone)
				FUserID = AUserID;
        }

        /// <summary>
        /// Any id of 0 or below, including the -1 used elsewhere for "no user", counts as not
        /// logged in.
        /// </summary>
        public bool GetIsLoggedIn()
        {
            return GetUserID() > 0;
        }

        /// <summary>
        /// Returns 1 or 0 rather than a bool, and callers test it with "&gt; 0" or "== 1".
        /// Stand-alone mode is always admin. A user id of -1 is never admin. Any other id is admin
        /// only when its DEVELOPER.ISDBADMIN flag is exactly "T".
        /// </summary>
        public int GetIsDBAdmin()
        {
			if (_configuration.StandAlone)
				return 1;

			int lUserID = GetUserID();
			if (lUserID == -1)
				return 0;
			else
				if (GetStringValue("SELECT ISDBADMIN FROM DEVELOPER WHERE DEVELOPER_ID = " + lUserID) == "T") 
				return 1;
				else
				return 0;
        }

        /// <summary>
        /// The result is GetVersion's value; AClientVersion is not consulted.
        /// </summary>
        public string CheckClientVersion(string AClientVersion)
        {
            return GetVersion();
        }

        /// <summary>
        /// True only when exactly one membership row exists. GetIsProjectUser instead accepts any
        /// count above zero.
        /// </summary>
        public bool GetIsProjectDeveloper(int AProjectID)
        {
            int lUserID = GetUserID();
            if (lUserID == -1)
                return false;
            else
                return GetIntValue("SELECT COUNT(*) FROM PROJECTHASDEVELOPER WHERE PROJECT_ID = " + AProjectID + " AND DEVELOPER_ID = " + lUserID) == 1;

        }

        /// <summary>
        /// Builds an HTML script block. When the page runs, it looks up the cookie named ACookie
        /// and writes its value into the page, or writes an empty string when the cookie is absent.
        /// ACookie is placed between single quotes without escaping.
        /// </summary>
        private string GetCookieCode(string ACookie)
        {
            String lCode = "<script>\n";
            lCode += "function readCookie(name){";
            lCode += "var nameEQ = name + '=';";
            lCode += "var ca = document.cookie.split(';');";
            lCode += "for(var i=0;i < ca.length;i++){";
            lCode += "\tvar c = ca[i];";
            // Splitting document.cookie on ';' leaves a leading space before each name after the
            // first. The space is stripped before the name is compared.
            lCode += "\twhile (c.charAt(0)==' ') c = c.substring(1,c.length);";
            // Both sides are upper-cased, so the cookie name matches in any case. The value
            // returned after the "=" keeps its original case.
            lCode += "\t\tif (c.toUpperCase().indexOf(nameEQ.toUpperCase()) == 0) return c.substring(nameEQ.length,c.length);";
            lCode += "\t}";                                      
            lCode += "\treturn '';";
            lCode += "}";
            lCode += "\n";
            lCode += "document.write(readCookie('" + ACookie + "'));";
            lCode += "</script>";
            return lCode;
        }
        

        #endregion

        #region project, folder and documents misc

        /// <summary>
        /// Recurses up ParentFolderID until it reaches a folder whose parent is 0 or below, then
        /// returns the project whose ROOTFOLDER is that folder. Example: folder 12 with parent 7,
        /// and 7 with parent 0, resolves through ROOTFOLDER = 7. The id must exist, because
        /// GetFolder returns null for an unknown id and the property access then throws.
        /// </summary>
        public int GetProjectIDFromFolderID(int AFolderID)
        {

            FolderInfo lFolder = GetFolder(AFolderID);
            if (lFolder.ParentFolderID > 0)
                return GetProjectIDFromFolderID(lFolder.ParentFolderID);
            else
            {
                return GetIntValue("SELECT PROJECT_ID FROM PROJECT WHERE ROOTFOLDER = " + lFolder.ID);
            }
        }

        public int GetProjectIDFromShortName(string AShortName)
        {
            // A null name is treated as empty, and single quotes are doubled to form the SQL
            // literal. The column is upper-cased but the argument is not, so the argument must
            // already be in upper case to match.
            return GetIntValue("SELECT PROJECT_ID FROM PROJECT WHERE UPPER(SHORTNAME) = '" + (AShortName ?? "").Replace("'", "''") + "'");
        }

        /// <summary>
        /// The PROJECT stored on the document is preferred when it is 0 or above; otherwise the
        /// folder walk decides. An unknown document returns -1. RepairDB keeps the stored value
        /// consistent with the folder walk.
        /// </summary>
        public int GetProjectIDFromDocID(int ADocID)
        {
            DocInfo lInfo = GetFastDoc(ADocID);
            if (lInfo != null)
            {
                if (lInfo.ProjectID >= 0)
                    return lInfo.ProjectID;
                else
                    return GetProjectIDFromFolderID(lInfo.ParentFolderID);
            }
            else
                return -1;
        }

        /// <summary>
        /// Maps an item to its parent document and then applies the document rules, including the
        /// folder fallback.
        /// </summary>
        public int GetProjectIDFromDocItemID(int ADocItemID)
        {
            DocItemInfo lInfo = GetDocItem(ADocItemID);

            return GetProjectIDFromDocID(lInfo.Doc_ID);
        }
        
        /// <summary>
        /// Uses the project id recorded on the deploy row directly, with no folder walk.
        /// </summary>
        public int GetProjectIDFromDeployID(int ADeployID)
        {
            DeployInfo lInfo = GetDeploy(ADeployID);

            return lInfo.ProjectID;
        }

        /// <summary>
        /// Returns the id of the PROJECTHASLANG row that links this project and language.
        /// </summary>
        public int GetProjectHasLangID(int AProjectID, int ALangID)
        {
            return GetIntValue("SELECT PROJECTHASLANG_ID FROM PROJECTHASLANG WHERE PROJECT_ID = " + AProjectID + " AND LANGUAGE_ID = " + ALangID);
        }
        #endregion

        #region Security

        /// <summary>
        /// The login check comes first, so a caller who is not logged in gets NotLoggedInException
        /// rather than NotAllowedException. Project-scoped actions are checked with project -1
        /// here.
        /// </summary>
        public void ThrowIfNotAllowed(SecuredAction AAction)
        {
            if (!GetIsLoggedIn())
                throw new NotLoggedInException("NotLoggedInException: Please login first.");

            if (!CanDoAction(AAction))
                throw new NotAllowedException("NotAllowedException: You are not allowed to do this");
        }

        /// <summary>
        /// Same order of checks as the overload above, but membership and admin rights are judged
        /// against AProjectID.
        /// </summary>
        public void ThrowIfNotAllowed(SecuredAction AAction, int AProjectID)
        {
            if (!GetIsLoggedIn())
                throw new NotLoggedInException("NotLoggedInException: Please login first.");

            if (!CanDoAction(AAction, AProjectID))
                throw new NotAllowedException("NotAllowedException: You are not allowed to do this");
        }

        #endregion

        #region Security
        /// <summary>
        /// Passes -1 as the project. Project-scoped actions then look for membership in project -1.
        /// </summary>
        public bool CanDoAction(SecuredAction AAction)
        {
            return CanDoAction(AAction, -1);
        }

        /// <summary>
        /// The order of checks decides the result: not logged in gives false, DB admin gives true
        /// for every action, and only then does the switch run. Any action without a case stays
        /// false.
        /// </summary>
        public bool CanDoAction(SecuredAction AAction, int AProjectID)
        {
            bool lCan = false;

            if (!GetIsLoggedIn())
                return false;

            if (GetIsDBAdmin() > 0)
                return true;

            int lUserID = GetUserID();

            switch (AAction)
            {
                // Viewing project and document information needs only a login, with no project
                // membership.
                case SecuredAction.ViewProjectInfo: lCan = true; break;
                case SecuredAction.ViewDocInfo: lCan = true; break;

                // These actions need any PROJECTHASDEVELOPER row linking the user to the project.
                case SecuredAction.ViewDocs: lCan = GetIsProjectUser(AProjectID, lUserID); break;
                case SecuredAction.ViewProject: lCan = GetIsProjectUser(AProjectID, lUserID); break;
                case SecuredAction.ListDocs: lCan = GetIsProjectUser(AProjectID, lUserID); break;

                case SecuredAction.AddDocs: lCan = GetIsProjectUser(AProjectID, lUserID); break;
                case SecuredAction.AddFolders: lCan = GetIsProjectUser(AProjectID, lUserID); break;
                case SecuredAction.UpdateDocs: lCan = GetIsProjectUser(AProjectID, lUserID); break;
                case SecuredAction.AddDocLanguages: lCan = GetIsProjectUser(AProjectID, lUserID); break;
                case SecuredAction.Deploy: lCan = GetIsProjectUser(AProjectID, lUserID); break;

                case SecuredAction.RemoveDocs: lCan = GetIsProjectUser(AProjectID, lUserID); break;
                case SecuredAction.RemoveDocLanguages: lCan = GetIsProjectUser(AProjectID, lUserID); break;
                case SecuredAction.MoveDocs: lCan = GetIsProjectUser(AProjectID, lUserID); break;
                case SecuredAction.RemoveFolders: lCan = GetIsProjectUser(AProjectID, lUserID); break;

                // These actions need the user's IsProjectAdmin flag for this project to be "T".
                case SecuredAction.ChangeProjects: lCan = GetIsProjectAdmin(AProjectID, lUserID); break;
                case SecuredAction.ChangeProjectUsers: lCan = GetIsProjectAdmin(AProjectID, lUserID); break;
                case SecuredAction.SetDeploy: lCan = GetIsProjectAdmin(AProjectID, lUserID); break;

                // DB admins have already returned true above, so these cases are reached only by
                // other users and evaluate to false. These actions are therefore granted only by
                // the early return.
                case SecuredAction.AddUsers: lCan = GetIsDBAdmin() > 0; break;
                case SecuredAction.RemoveUsers: lCan = GetIsDBAdmin() > 0; break;
                case SecuredAction.AddProjects: lCan = GetIsDBAdmin() > 0; break;
                case SecuredAction.ChangeDBSettings: lCan = GetIsDBAdmin() > 0; break;
            }
            
            return lCan;
        }
        #endregion

        #region Folders and Documents misc
        /// <summary>
        /// Defaults to alphabetical order.
        /// </summary>
        public IdNameDS GetFolderList(int AFolderID)
        {
            return GetFolderList(AFolderID, false);
        }

        /// <summary>
        /// A manual order is used only when ADoOrder is requested and the folder is not set to
        /// order subfolders by name. Example: ADoOrder true with OrderSubfoldersByName true still
        /// sorts by UPPER(NAME).
        /// </summary>
        public IdNameDS GetFolderList(int AFolderID, bool ADoOrder)
        {
            if (ADoOrder)
            {
                FolderInfo lFolder = GetFolder(AFolderID);
                ADoOrder = !lFolder.OrderSubfoldersByName;
            }

            if (ADoOrder)
                return CreateDataSet("SELECT FOLDER_ID, NAME FROM FOLDER WHERE PARENTFOLDER = " + AFolderID + " ORDER BY INDEXVALUE");
            else
                return CreateDataSet("SELECT FOLDER_ID, NAME FROM FOLDER WHERE PARENTFOLDER = " + AFolderID + " ORDER BY UPPER(NAME)");

        }

        public IdNameDS GetFileList(int AFolderID)
        {
            return GetFileList(AFolderID, false);
        }

        public IdNameDS GetFileList(int AFolderID, bool ADoOrder)
        {
            return GetFileList(AFolderID, ADoOrder, true);
        }

        /// <summary>
        /// AOrderAsc false appends DESC to whichever ordering is chosen, either INDEXVALUE or the
        /// upper-cased name.
        /// </summary>
        public IdNameDS GetFileList(int AFolderID, bool ADoOrder, bool AOrderAsc)
        {
            String lOrderAsc = "";

            if (!AOrderAsc)
                lOrderAsc = " DESC";

            // As for folders, a request for manual order is dropped when the folder's
            // OrderFilesByName setting is on.
            if (ADoOrder)
            {
                FolderInfo lFolder = GetFolder(AFolderID);
                ADoOrder = !lFolder.OrderFilesByName;
            }

            if (ADoOrder)
                return CreateDataSet("SELECT DOC_ID, NAME FROM DOC WHERE FOLDER = " + AFolderID + " ORDER BY INDEXVALUE" + lOrderAsc);
            else
                return CreateDataSet("SELECT DOC_ID, NAME FROM DOC WHERE FOLDER = " + AFolderID + " ORDER BY UPPER(NAME)" + lOrderAsc);
            
            
        }

        /// <summary>
        /// Lists a document's language items with each language's English name, ordered by item id.
        /// </summary>
        public IdNameDS GetDocItemList(int ADocID)
        {
            return CreateDataSet("SELECT DOCITEM.DOCITEM_ID, LANGUAGE.ENGLISHNAME FROM DOCITEM, LANGUAGE WHERE DOCITEM.LANGUAGE = LANGUAGE.LANGUAGE_ID AND DOC_ID = " + ADocID + " ORDER BY DOCITEM_ID");
        }
        #endregion

        #region Developers

        /// <summary>
        /// A soft removal: the developer row stays but IsActive becomes "F", which drops it from
        /// GetDeveloperList. Non-admins get false and nothing changes.
        /// </summary>
        public bool RemoveDeveloper(int AID)
        {
            if (GetIsDBAdmin() > 0)
            {
                FbConnection lConnection = GetConnection();
                try
                {
                    FbTransaction lTransaction = lConnection.BeginTransaction();
                    try
                    {
                        String lSQL = "UPDATE DEVELOPER SET IsActive='F' WHERE DEVELOPER_ID=@AID";

                        FbCommand lCommand = new FbCommand(lSQL, lConnection, lTransaction);
                        lCommand.Parameters.Add("@AID", FbDbType.Integer);
                        lCommand.Parameters[0].Value = AID;
                        lCommand.ExecuteNonQuery();
                        lCommand.Dispose();

                        lTransaction.Commit();
                    }
                    catch
                    {
                        lTransaction.Rollback();
                        throw;
                    }
                }
                finally
                {
                    CloseConnection(lConnection);
                }
            	return true;
			}
			else
				return false;
			
        }

        /// <summary>
        /// Returns false when the developer has no membership row for the project. Otherwise the
        /// result comes from the IsProjectAdmin flag, where only "T" means admin.
        /// </summary>
        public bool GetIsProjectAdmin(int AProjectID, int ADeveloperID)
        {
            FbConnection lConnection = GetConnection();
            try
            {
                FbTransaction lTransaction = lConnection.BeginTransaction();
                try
                {
                    String lSQL = "Select IsProjectAdmin from ProjectHasDeveloper where Developer_ID=@DEVELOPERID and Project_ID=@PROJECTID";
                    FbCommand lCommand = new FbCommand(lSQL, lConnection, lTransaction);
                    lCommand.Parameters.Add("@DEVELOPERID", FbDbType.Integer);
                    lCommand.Parameters.Add("@PROJECTID", FbDbType.Integer);
                    lCommand.Parameters[0].Value = ADeveloperID;
                    lCommand.Parameters[1].Value = AProjectID;
                    FbDataReader lReader = lCommand.ExecuteReader();

                    bool lValue = false;
                    if (lReader.Read())
                    {
                        lValue = lReader.GetString(0) == "T";
                    }
                    lCommand.Dispose();

                    lTransaction.Commit();

                    return lValue;
                }
                catch
                {
                    lTransaction.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(lConnection);
            }
        }
        /// <summary>
        /// Counts membership rows, so any number of matching rows above zero means the developer
        /// belongs to the project.
        /// </summary>
        public bool GetIsProjectUser(int AProjectID, int ADeveloperID)
        {
            FbConnection lConnection = GetConnection();
            try
            {
                FbTransaction lTransaction = lConnection.BeginTransaction();
                try
                {
                    String lSQL = "Select count(Developer_ID) from ProjectHasDeveloper where Developer_ID=@DEVELOPERID and Project_ID=@PROJECTID";
                    FbCommand lCommand = new FbCommand(lSQL, lConnection, lTransaction);
                    lCommand.Parameters.Add("@DEVELOPERID", FbDbType.Integer);
                    lCommand.Parameters.Add("@PROJECTID", FbDbType.Integer);
                    lCommand.Parameters[0].Value = ADeveloperID;
                    lCommand.Parameters[1].Value = AProjectID;
                    FbDataReader lReader = lCommand.ExecuteReader();
                    try
                    {
                        if (lReader.Read())
                        {
                            return lReader.GetInt32(0) > 0;
                        }
                        else
                            return false;
                    }
                    finally
                    {
                         lCommand.Dispose();
                         // Runs in the finally block, so the read transaction is committed even
                         // when the method returns from inside the try. If the commit throws, the
                         // outer catch rolls back and rethrows.
                         lTransaction.Commit();
                    }
                }
                catch
                {
                    lTransaction.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(lConnection);
            }
        }

        /// <summary>
        /// Acts only for DB admins. For anyone else it returns silently without an exception.
        /// </summary>
        public void RemoveDeveloperFromProject(int AProjectID, int ADeveloperID)
        {
            if (GetIsDBAdmin() == 1)
            {
                FbConnection lConnection = GetConnection();
                try
                {
                    FbTransaction lTransaction = lConnection.BeginTransaction();
                    try
                    {
                        String lSQL = "delete from projecthasdeveloper where developer_id=@DEVELOPERID and project_id=@PROJECTID";
                        FbCommand lCommand = new FbCommand(lSQL, lConnection, lTransaction);
                        lCommand.Parameters.Add("@DEVELOPERID", FbDbType.Integer);
                        lCommand.Parameters.Add("@PROJECTID", FbDbType.Integer);
                        lCommand.Parameters[0].Value = ADeveloperID;
                        lCommand.Parameters[1].Value = AProjectID;

                        lCommand.ExecuteNonQuery();
                        lCommand.Dispose();
                        lTransaction.Commit();
                    }
                    catch
                    {
                        lTransaction.Rollback();
                        throw;
                    }
                }
                finally
                {
                    CloseConnection(lConnection);
                }
            }
        }

        /// <summary>
        /// Acts only for DB admins and does nothing for anyone else. A new membership starts with
        /// the project-admin flag "F"; SetIsProjectAdmin changes it later.
        /// </summary>
        public void AddDeveloperToProject(int AProjectID, int ADeveloperID)
        {
            if (GetIsDBAdmin() == 1)
            {
                FbConnection lConnection = GetConnection();
                try
                {
                    FbTransaction lTransaction = lConnection.BeginTransaction();
                    try
                    {
                        // A positional insert: the values fill the table's columns in the order
                        // id, developer, project, admin flag.
                        String lSQL = "insert into projecthasdeveloper values (@ID,@DEVELOPERID,@PROJECTID,'F')";
                        FbCommand lCommand = new FbCommand(lSQL, lConnection, lTransaction);
                        lCommand.Parameters.Add("@ID", FbDbType.Integer);
                        lCommand.Parameters.Add("@DEVELOPERID", FbDbType.Integer);
                        lCommand.Parameters.Add("@PROJECTID", FbDbType.Integer);
                        // The new row id comes from the GUNIQUE_ID generator inside the same
                        // transaction.
                        lCommand.Parameters[0].Value = GetNewID("GUNIQUE_ID",lTransaction);
                        lCommand.Parameters[1].Value = ADeveloperID;
                        lCommand.Parameters[2].Value = AProjectID;

                        lCommand.ExecuteNonQuery();
                        lCommand.Dispose();
                        lTransaction.Commit();
                    }
                    catch
                    {
                        lTransaction.Rollback();
                        throw;
                    }
                }
                finally
                {
                    CloseConnection(lConnection);
                }
            }
        }

        /// <summary>
        /// Links a role definition to a folder through a new FOLDERHASROLEDEF row. Its id comes
        /// from the GFOLDERHASROLEDEF_ID generator within the transaction. The using block disposes
        /// the command after the commit.
        /// </summary>
        public void AddRoleToFolder(int folderID, int roleID)
        {
            FbConnection lConnection = GetConnection();
            try
            {
                FbTransaction lTransaction = lConnection.BeginTransaction();
                try
                {
                    String lSQL = "insert into FOLDERHASROLEDEF values (@ID,@FOLDERID,@ROLDEFID)";

                    using(FbCommand lCommand = new FbCommand(lSQL, lConnection, lTransaction))
                    {
                        lCommand.Parameters.Add("@ID", FbDbType.Integer);
                        lCommand.Parameters.Add("@FOLDERID", FbDbType.Integer);
                        lCommand.Parameters.Add("@ROLDEFID", FbDbType.Integer);
                        lCommand.Parameters[0].Value = GetNewID("GFOLDERHASROLEDEF_ID", lTransaction);
                        lCommand.Parameters[1].Value = folderID;
                        lCommand.Parameters[2].Value = roleID;

                        lCommand.ExecuteNonQuery();
                        lTransaction.Commit();
                    }
                }
                catch
                {
                    lTransaction.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(lConnection);
            }
        }

        /// <summary>
        /// Deletes every FOLDERHASROLEDEF row that pairs this folder with this role. It does
        /// nothing when there is no such pair.
        /// </summary>
        public void RemoveRoleFromFolder(int folderID, int roleID)
        {
            FbConnection lConnection = GetConnection();
            try
            {
                FbTransaction lTransaction = lConnection.BeginTransaction();
                try
                {
                    String lSQL = "delete from FOLDERHASROLEDEF where FOLDER = @FOLDER and ROLEDEF = @ROLEDEF";

                    using (FbCommand lCommand = new FbCommand(lSQL, lConnection, lTransaction))
                    {
                        lCommand.Parameters.Add("@FOLDER", FbDbType.Integer);
                        lCommand.Parameters.Add("@ROLEDEF", FbDbType.Integer);
                        lCommand.Parameters[0].Value = folderID;
                        lCommand.Parameters[1].Value = roleID;

                        lCommand.ExecuteNonQuery();
                        lTransaction.Commit();
                    }
                }
                catch
                {
                    lTransaction.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(lConnection);
            }
        }

        /// <summary>
        /// Stores the flag as "T" or "F". It updates an existing membership row only, so a
        /// developer not on the project is unaffected. It does nothing for callers who are not DB
        /// admins.
        /// </summary>
        public void SetIsProjectAdmin(int AProjectID, int ADeveloperID, bool AIsAdmin)
        {
            string lStringIsAdmin = "F";
            if (GetIsDBAdmin() == 1)
            {
                FbConnection lConnection = GetConnection();
                try
                {
                    FbTransaction lTransaction = lConnection.BeginTransaction();
                    try
                    {
                        String lSQL = "UPDATE PROJECTHASDEVELOPER SET ISPROJECTADMIN=@PROJECTADMIN WHERE DEVELOPER_ID=@DEVELOPERID AND PROJECT_ID=@PROJECTID";
                        FbCommand lCommand = new FbCommand(lSQL, lConnection, lTransaction);
                        lCommand.Parameters.Add("@PROJECTADMIN", FbDbType.Char);
                        lCommand.Parameters.Add("@DEVELOPERID", FbDbType.Integer);
                        lCommand.Parameters.Add("@PROJECTID", FbDbType.Integer);
                        if (AIsAdmin)
                            lStringIsAdmin = "T";
                        lCommand.Parameters[0].Value = lStringIsAdmin;
                        lCommand.Parameters[1].Value = ADeveloperID;
                        lCommand.Parameters[2].Value = AProjectID;

                        lCommand.ExecuteNonQuery();
                        lCommand.Dispose();
                        lTransaction.Commit();
                    }
                    catch
                    {
                        lTransaction.Rollback();
                        throw;
                    }
                }
                finally
                {
                    CloseConnection(lConnection);
                }
            }
        }
        #endregion

        #region Projects

        /// <summary>
        /// Filter 1 lists the projects the given user belongs to; any other value lists the
        /// projects the user does not belong to. Both lists are sorted by upper-cased name.
        /// </summary>
        public IdNameDS GetProjectListForUser(int AFilter, int AUserID)
        {
            /*
             filter 1 = Show my projects
             otherwise = Show not my projects
             */
            if (AFilter == 1)
                return CreateDataSet("SELECT PROJECT_ID, NAME FROM PROJECT where PROJECT_ID in (SELECT PROJECT_ID FROM PROJECTHASDEVELOPER WHERE "
                    + "\tDEVELOPER_ID=" + AUserID + ") ORDER BY UPPER(NAME)");
            else
                return CreateDataSet("SELECT PROJECT_ID, NAME FROM PROJECT where PROJECT_ID not in (SELECT PROJECT_ID FROM PROJECTHASDEVELOPER WHERE "
                    + "\tDEVELOPER_ID=" + AUserID + ") ORDER BY UPPER(NAME)");
        }

        /// <summary>
        /// Filter 3 becomes 0 for DB admins and 1 for everyone else. Filter 0 returns every project
        /// for admins and null for others. Filter 1 returns the caller's projects, and any other
        /// value the projects the caller is not on.
        /// </summary>
        public IdNameDS GetProjectList( int AFilter )
        {
            int lUserID = -1;
            lUserID = GetUserID();

            if (AFilter == 3 ) // Return the projects we CAN see
            {
                if ( GetIsDBAdmin() > 0 ) AFilter = 0; // If DBAdmin we honer the request for all projects
                else AFilter = 1;
            }
            
            if (AFilter == 0) //DB Admin can see all Projects 
            {
                /*
                 filter 0 = Show all projects
                 filter 1 = Show my projects
                 filter 2 = Show not my projects
                 */
                if (GetIsDBAdmin() > 0 )
                    return CreateDataSet("SELECT PROJECT_ID, NAME FROM PROJECT ORDER BY UPPER(NAME)");
                else return null;
            }
            else if (AFilter == 1)
                return CreateDataSet("SELECT PROJECT_ID, NAME FROM PROJECT where PROJECT_ID in (SELECT PROJECT_ID FROM PROJECTHASDEVELOPER WHERE "
                    + "\tDEVELOPER_ID=" + lUserID +") ORDER BY UPPER(NAME)");
            else
                return CreateDataSet("SELECT PROJECT_ID, NAME FROM PROJECT where PROJECT_ID not in (SELECT PROJECT_ID FROM PROJECTHASDEVELOPER WHERE "
                    + "\tDEVELOPER_ID=" + lUserID + ") ORDER BY UPPER(NAME)");
        }

        /// <summary>
        /// Loads every project and compares trimmed, upper-cased short names in memory. A null
        /// AName throws at Trim.
        /// </summary>
        public bool ShortProjectExists(string AName)
        {
            AName = AName.Trim().ToUpper();
            IdNameDS lDS = CreateDataSet("SELECT PROJECT_ID, SHORTNAME FROM PROJECT");
            foreach (DataRow lRow in lDS.List.Rows)
            {
                if (lRow[1].ToString().Trim().ToUpper() == AName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same in-memory comparison as ShortProjectExists, but against the full project NAME.
        /// </summary>
        public bool ProjectExists(string AName)
        {
            AName = AName.Trim().ToUpper();
            IdNameDS lDS = CreateDataSet("SELECT PROJECT_ID, NAME FROM PROJECT");
            foreach (DataRow lRow in lDS.List.Rows)
            {
                if (lRow[1].ToString().Trim().ToUpper() == AName)
                    return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns null for non-admins. Admins see only developers whose IsActive is "T".
        /// </summary>
        public IdNameDS GetDeveloperList()
        {
            if (GetIsDBAdmin() > 0)
                return CreateDataSet("SELECT DEVELOPER_ID,USERNAME FROM DEVELOPER WHERE IsActive='T' ORDER BY UPPER(USERNAME)");
            else
                return null;
        }
        /// <summary>
        /// Lists the deploy targets of one project by description.
        /// </summary>
        public IdNameDS GetDeployList(int AProjectID)
        {
            return CreateDataSet("SELECT DEPLOY_ID, DESCRIPTION FROM DEPLOY WHERE PROJECT_ID = " + AProjectID + " ORDER BY UPPER(DESCRIPTION)");
        }

        /// <summary>
        /// Lists only the languages linked to the project through PROJECTHASLANG.
        /// </summary>
        public IdNameDS GetLanguageList(int AProjectID)
        {
            return CreateDataSet("SELECT LANGUAGE.LANGUAGE_ID, LANGUAGE.ENGLISHNAME FROM LANGUAGE, PROJECTHASLANG WHERE PROJECTHASLANG.LANGUAGE_ID = LANGUAGE.LANGUAGE_ID AND PROJECTHASLANG.PROJECT_ID = " + AProjectID + " ORDER BY UPPER(LANGUAGE.ENGLISHNAME)");
        }

        public ProjectTreeDS.LanguageDataTable GetAllLanguages()
        {
            return null;
		}
        /// <summary>
        /// Returns ISO codes, but sorts by English name like GetLanguageList, so the two lists for
        /// one project come back in the same row order.
        /// </summary>
        public IdNameDS GetLanguageListISO(int AProjectID)
        {
            return CreateDataSet("SELECT LANGUAGE.LANGUAGE_ID, LANGUAGE.ISOCODE FROM LANGUAGE, PROJECTHASLANG WHERE PROJECTHASLANG.LANGUAGE_ID = LANGUAGE.LANGUAGE_ID AND PROJECTHASLANG.PROJECT_ID = " + AProjectID + " ORDER BY UPPER(LANGUAGE.ENGLISHNAME)");
        }
        /// <summary>
        /// Lists every language, whether or not a project uses it.
        /// </summary>
        public IdNameDS GetLanguageList()
        {
            return CreateDataSet("SELECT LANGUAGE_ID, ENGLISHNAME FROM LANGUAGE ORDER BY UPPER(ENGLISHNAME)");
        }
        #endregion

        #region Virtual

        /// <summary>
        /// Returns null when no row has this id. If several rows matched, the last one read would
        /// win.
        /// </summary>
        public virtual FolderInfo GetFolder(int AFolderID)
        {
            FolderInfo lFolder = null;
            FbConnection lConnection = GetConnection();
            try
            {
                FbTransaction lTransaction = lConnection.BeginTransaction();
                try
                {
                    string lSQL = "SELECT FOLDER_ID, NAME, PARENTFOLDER, ISHIDDEN, TITLE, DEFAULT_TEMPLATE, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, RSSDEPLOY, RSSNUMBEROFDOCSTOSHOW, RSSDESCRIPTION, INDEXVALUE, INHERITTEMPLATE, EXCLUDEFROMITERATOR, DEFAULTLANGUAGE FROM FOLDER WHERE FOLDER_ID = @AID";

                    FbCommand lCommand = new FbCommand(lSQL, lConnection, lTransaction);
                    lCommand.Parameters.Add("@AID", FbDbType.Integer);
                    lCommand.Parameters[0].Value = AFolderID;

                    FbDataReader lReader = lCommand.ExecuteReader();
                    try
                    {
                        while (lReader.Read())
                        {
                            lFolder = GetFolderInfoFromReader(lReader);
                        }
                    }
                    finally
                    {
                        lReader.Close();
                        lCommand.Dispose();
                    }
                    lTransaction.Commit();
                }
                catch
                {
                    lTransaction.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(lConnection);
            }
            return lFolder;
        }
        #endregion
    }
}
