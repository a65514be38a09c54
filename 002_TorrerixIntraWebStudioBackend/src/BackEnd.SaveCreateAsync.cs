/*
 * Keeps deployment targets and per-document deployment markers in a Firebird database, creates
 * folders and documents, and runs maintenance actions on background threads. SaveDeploy and
 * SetDocDeployed write rows to DEPLOYEDDOC. The Signal methods delete those rows when documents,
 * items, templates, folders or projects change. DocShouldBeDeployed reads them back and treats a
 * missing row as needing deployment. Methods here that open their own connection run their
 * statements in a transaction, commit or roll back and rethrow, and close the connection in
 * finally. DoAsyncAction starts a thread that puts its status object in FStatus before the chosen
 * entry point reads it, and GetAsyncActionStatus finds that status again by its hash code.
 */
using System;
using System.Data;
using System.Threading;
using Torrerix.Base.Jobs;
using FirebirdSql.Data.FirebirdClient;


namespace Torrerix.IntraWeb.Studio.Backend
{
	public partial class BackEnd
	{

        #region Save
        /// <summary>
        /// Inserts a new deploy or updates an existing one. For an existing deploy it clears that
        /// deploy's DEPLOYEDDOC rows in the same transaction, so all its documents count as
        /// undeployed again. After commit it calls SignalProjectModified, which clears markers for
        /// every document under the project's root folder across all deploys.
        /// </summary>
        public void SaveDeploy(DeployInfo ADeploy)
        {
            // The connection is taken outside the try so the finally can always pass it to
            // CloseConnection. The transaction nests inside, so a rollback happens before the
            // connection is closed.
            FbConnection conn = GetConnection();
            // Recorded before ID is overwritten at the new-ID step, because after that ID > 0 can
            // no longer tell an insert from an update.
            Boolean newDeploy = false;
            try
            {
                FbTransaction trans = conn.BeginTransaction();
                try
                {
                    string sSQL = "";
                    FbCommand fbc;
                    // Any ID of zero or below takes the insert path; AddDeploy relies on this by
                    // setting -1.
                    if (ADeploy.ID > 0)
                    {
                        if (ADeploy is DeployFTPInfo)
                        {
                            // When the incoming password equals the fixed asterisk string, the
                            // stored password is loaded so the UPDATE writes it back instead of
                            // that string.
                            if (((DeployFTPInfo)ADeploy).Password == "************")
                            {
                                ((DeployFTPInfo)ADeploy).Password = GetDeployFTPPassword(ADeploy.ID);
                            }
                        }
                        // Removing this deploy's markers inside the transaction means a rollback
                        // restores them along with the DEPLOY row.
                        sSQL = "DELETE FROM DEPLOYEDDOC WHERE DEPLOY_ID = @AID";
                        fbc = new FbCommand(sSQL, conn, trans);
                        fbc.Parameters.Add("@AID", FbDbType.Integer);
                        fbc.Parameters[0].Value = ADeploy.ID;
                        fbc.ExecuteNonQuery();
                        fbc.Dispose();
                    }
                    else
                    {
                        newDeploy = true;
                        // The new ID comes from the GUNIQUE_ID generator within the transaction
                        // and is written onto ADeploy, so the INSERT, the default reset below and
                        // the caller all see it.
                        ADeploy.ID = GetNewID("GUNIQUE_ID", trans);
                    }

                    string sDefault = "0";
                    // DEPLOY_DEFAULT is stored as the character '1' or '0', matching the '0'
                    // literal used in the reset query below.
                    if (ADeploy.Default) sDefault = "1";
                    int outputType = 2;

                    // Normalizes the extension: null or "" becomes ".aspx", "html" becomes
                    // ".html", and ".php" is kept as it is.
                    if (ADeploy.Extension == "" || ADeploy.Extension == null) ADeploy.Extension = ".aspx";
                    if (!ADeploy.Extension.StartsWith("."))
                        ADeploy.Extension = "." + ADeploy.Extension;

                    if (newDeploy)
                    {
                        // The INSERT is the only statement that writes PROJECT_ID; the UPDATE
                        // leaves the project of an existing deploy unchanged.
                        sSQL = "INSERT INTO DEPLOY(DEPLOY_ID, PROJECT_ID, DEPLOY_TYPE, DEPLOY_DEFAULT, " +
                            "HTTPBASE, FIELD1, FIELD2, FIELD3, FIELD4, FIELD5, FIELD6, DESCRIPTION, OUTPUTTYPE, EXTENSION) " +
                        " VALUES (@DEPLOY_ID,@PROJECT_ID,@DEPLOY_TYPE,@DEPLOY_DEFAULT,@HTTPBASE,@FIELD1,@FIELD2,@FIELD3,@FIELD4,@FIELD5,@FIELD6,@DESCRIPTION,@OUTPUTTYPE,@EXTENSION)";
                    }
                    else
                    {
                        sSQL = "UPDATE DEPLOY" +
                            " SET DEPLOY_ID=@DEPLOY_ID," +
                            "DEPLOY_TYPE=@DEPLOY_TYPE," +
                            "DEPLOY_DEFAULT=@DEPLOY_DEFAULT," +
                            "HTTPBASE=@HTTPBASE," +
                            "FIELD1=@FIELD1," +
                            "FIELD2=@FIELD2," +
                            "FIELD3=@FIELD3," +
                            "FIELD4=@FIELD4," +
                            "FIELD5=@FIELD5," +
                            "FIELD6=@FIELD6," +
                            "DESCRIPTION=@DESCRIPTION," +
                            "OUTPUTTYPE=@OUTPUTTYPE," +
                            "EXTENSION=@EXTENSION" +
                            " WHERE DEPLOY_ID=@DEPLOY_ID";
                    }
                    // Both SQL variants share one parameter list and the values below are assigned
                    // by position. The Add order here fixes indexes 0 to 13 and must stay in step
                    // with those assignments.
                    fbc = new FbCommand(sSQL, conn, trans);

                    fbc.Parameters.Add("@DEPLOY_ID", FbDbType.Integer);
                    fbc.Parameters.Add("@PROJECT_ID", FbDbType.Integer);
                    fbc.Parameters.Add("@DEPLOY_TYPE", FbDbType.Integer);
                    fbc.Parameters.Add("@DEPLOY_DEFAULT", FbDbType.Char);
                    fbc.Parameters.Add("@HTTPBASE", FbDbType.VarChar);
                    fbc.Parameters.Add("@FIELD1", FbDbType.VarChar);
                    fbc.Parameters.Add("@FIELD2", FbDbType.VarChar);
                    fbc.Parameters.Add("@FIELD3", FbDbType.VarChar);
                    fbc.Parameters.Add("@FIELD4", FbDbType.VarChar);
                    fbc.Parameters.Add("@FIELD5", FbDbType.VarChar);
                    fbc.Parameters.Add("@FIELD6", FbDbType.VarChar);
                    fbc.Parameters.Add("@DESCRIPTION", FbDbType.VarChar);
                    fbc.Parameters.Add("@OUTPUTTYPE", FbDbType.Integer);
                    fbc.Parameters.Add("@EXTENSION", FbDbType.VarChar);

                    // Indexes 0, 1, 3, 4 and 11 to 13 are common to both deploy kinds; DEPLOY_TYPE
                    // (2) and FIELD1 to FIELD6 (5 to 10) are filled per kind below.
                    fbc.Parameters[0].Value = ADeploy.ID;
                    fbc.Parameters[1].Value = ADeploy.ProjectID;
                    fbc.Parameters[3].Value = sDefault;
                    fbc.Parameters[4].Value = ADeploy.StartUrl;

                    fbc.Parameters[11].Value = ADeploy.Name;
                    fbc.Parameters[12].Value = outputType;
                    fbc.Parameters[13].Value = ADeploy.Extension;

                    // An FTP deploy is stored with DEPLOY_TYPE 2 and packs its settings into the
                    // generic FIELD columns: host, port as text, user name, password, remote root
                    // and a '1'/'0' passive flag.
                    if (ADeploy is DeployFTPInfo)
                    {
                        DeployFTPInfo ftp = (DeployFTPInfo)ADeploy;
                        fbc.Parameters[2].Value = 2;
                        fbc.Parameters[5].Value = ftp.Host;
                        fbc.Parameters[6].Value = ftp.Port.ToString();
                        fbc.Parameters[7].Value = ftp.Username;
                        fbc.Parameters[8].Value = ftp.Password;
                        fbc.Parameters[9].Value = ftp.RemoteRoot;
                      
                            if (ftp.Passive) fbc.Parameters[10].Value = "1";
                            else fbc.Parameters[10].Value = "0";
                        

                    }
                    else //If LocalInfo
                    {
                        // Every deploy that is not DeployFTPInfo is cast to DeployLocalInfo, and
                        // any other subclass makes this cast throw so the catch below rolls back.
                        // Only FIELD1 gets a value here.
                        DeployLocalInfo local = (DeployLocalInfo)ADeploy;
                        fbc.Parameters[2].Value = 1;
                        fbc.Parameters[5].Value = local.Location;
                    }
                    fbc.ExecuteNonQuery();
                    fbc.Dispose();

                    // Clearing the flag on every other deploy of the same project leaves this one
                    // as the project's only default once the transaction commits.
                    if (ADeploy.Default)
                    {
                        sSQL = "update DEPLOY set DEPLOY_DEFAULT = '0' where DEPLOY_ID<>" +
                            ADeploy.ID.ToString() + " and PROJECT_ID="+ADeploy.ProjectID.ToString();
                        fbc = new FbCommand(sSQL, conn, trans);
                        fbc.ExecuteNonQuery();
                        fbc.Dispose();
                    }

                    trans.Commit();
                }
                catch
                {
                    // Any failure, including one in the password lookup or the ID generator,
                    // undoes every statement of this save before the exception goes on.
                    trans.Rollback();
                    throw;
                }

                // Runs after commit, so if it throws the deploy stays saved and only the exception
                // reaches the caller; the finally still closes the connection.
                SignalProjectModified(ADeploy.ProjectID);
            }
            finally
            {
                CloseConnection(conn);
            }
        }

        /// <summary>
        /// Forcing -1 sends SaveDeploy down the insert path even for an object that already carries
        /// an ID, so this call always creates a new row.
        /// </summary>
        public void AddDeploy(DeployInfo ADeploy)
        {
            ADeploy.ID = -1;
            SaveDeploy(ADeploy);
        }

        /// <summary>
        /// Deleting a DEPLOYEDDOC row makes DocShouldBeDeployed return true for that document on
        /// every deploy until SetDocDeployed writes a new row. This method clears only the given
        /// document's own rows.
        /// </summary>
        public void SignalDocModified(Int32 ADocID)
        {
			string sSQL = "DELETE FROM DEPLOYEDDOC WHERE DOC_ID = @AID";
            DoUpdate(sSQL, ADocID);
        }

        /// <summary>
        /// Clears the documents that depend on ADocID, not ADocID itself. For example, if item 30
        /// of document 12 has a DEPENDS row pointing at document 7, a call with 7 deletes the rows
        /// of document 12.
        /// </summary>
        public void SignalDocReferenceModified(Int32 ADocID)
        {
            string sSQL = 
                "DELETE FROM DEPLOYEDDOC WHERE DOC_ID IN " +
                "( SELECT DOC_ID FROM DOCITEM WHERE DOCITEM_ID IN " +
                "( SELECT DOCITEM_ID FROM DEPENDS WHERE DEPENDS_ON_DOC_ID = @AID " +
                "))";
            DoUpdate(sSQL, ADocID);
        }

        public void SignalDocItemModified(Int32 ADocItemID)
        {
            // Clears the document that owns the given item, so saving one language item marks the
            // whole document for deployment again.
            string sSQL =
                "DELETE FROM DEPLOYEDDOC WHERE DOC_ID  in " +
                "( SELECT DOC_ID FROM DOCITEM WHERE DOCITEM_ID = @AID" +
                ")";
            DoUpdate(sSQL, ADocItemID);
        }

        public void SignalFolderReferenceModified(Int32 AFolderID)
        {
            // Clears every document whose items depend on any document directly inside AFolderID;
            // the documents in the folder itself are not cleared.
            string sSQL =
                "DELETE FROM DEPLOYEDDOC WHERE DOC_ID IN " +
                "( SELECT DOC_ID FROM DOCITEM WHERE DOCITEM_ID IN " +
                "( SELECT DOCITEM_ID FROM DEPENDS WHERE DEPENDS_ON_DOC_ID IN " +
                    "( SELECT DOC_ID FROM DOC WHERE FOLDER = @AID " +
                    ")" +
                "))";
            DoUpdate(sSQL, AFolderID);

            // Recurses depth first through subfolders so the whole subtree is covered. Each level
            // is a separate DoUpdate with no shared transaction.
            IdNameDS DS = GetFolderList(AFolderID);
            foreach (DataRow DR in DS.List)
            {
                SignalFolderReferenceModified(Int32.Parse(DR["ID"].ToString()));
            }
        }
        
        public void SignalFolderModified(Int32 AFolderID, Boolean AOnlyHTMLFiles)
        {
                // With the flag set, only documents with DOCUMENT_TYPE 1 or 6 are cleared;
                // otherwise every document in the folder is. The same flag is passed down to each
                // subfolder.
                if (AOnlyHTMLFiles)
                {
                    string sSQL =
                        "DELETE FROM DEPLOYEDDOC WHERE " +
                        "DOC_ID in " +
                            "( SELECT DOC_ID FROM DOC WHERE FOLDER = @AID " +
                            "AND (DOCUMENT_TYPE=1 OR " +
                            "DOCUMENT_TYPE=6 ) )";

                    DoUpdate(sSQL, AFolderID);

                }
                else
                {
                    string sSQL =
                        "DELETE FROM DEPLOYEDDOC WHERE " +
                        "DOC_ID in " +
                            "( SELECT DOC_ID FROM DOC WHERE FOLDER = @AID )";
                    DoUpdate(sSQL, AFolderID);
                }


                IdNameDS DS = GetFolderList(AFolderID);
                foreach (DataRow DR in DS.List)
                {
                    SignalFolderModified(Int32.Parse(DR["ID"].ToString()), AOnlyHTMLFiles);
                }
        }

        public void SignalProjectModified(Int32 AProjectID)
        {
            // Covers the whole project by starting at its root folder with all document types
            // included.
            SignalFolderModified(GetProject(AProjectID).RootFolderID, false);
        }
        
        public void SignalTemplateModified(Int32 ATemplateID)
        {
            // Clears every document that uses the given template.
            string sSQL =
                "DELETE FROM DEPLOYEDDOC WHERE DOC_ID in " +
                        "(SELECT DOC_ID FROM " +
                         "DOC WHERE TEMPLATE_ID = @AID)";
            DoUpdate(sSQL, ATemplateID);
        }

        /// <summary>
        /// Records that a document is deployed to one deploy. Deleting first and inserting in the
        /// same transaction leaves a single row for the pair from this call, with MODIFIED 0, which
        /// DocShouldBeDeployed reads as not needing deployment.
        /// </summary>
        public void SetDocDeployed(Int32 ADocID, Int32 ADeployID)
        {
            FbConnection conn = GetConnection();
            try
            {
                FbTransaction trans = conn.BeginTransaction();
                try
                {
                    string sSQL = "DELETE FROM DEPLOYEDDOC WHERE DOC_ID = @AFILESID" +
                        " AND DEPLOY_ID = @ADEPLOYID";
                    FbCommand fbc = new FbCommand(sSQL, conn, trans);
                    fbc.Parameters.Add("@AFILESID", FbDbType.Integer);
                    fbc.Parameters.Add("@ADEPLOYID", FbDbType.Integer);
                    fbc.Parameters[0].Value = ADocID;
                    fbc.Parameters[1].Value = ADeployID;
                    fbc.ExecuteNonQuery();
                    fbc.Dispose();

                    sSQL = "INSERT INTO DEPLOYEDDOC" + 
                        " (DEPLOYEDDOC_ID, DOC_ID, DEPLOY_ID, MODIFIED)" +
                        " VALUES (@AID, @AFILESID, @ADEPLOYID, 0)";
                    fbc = new FbCommand(sSQL, conn, trans);
                    fbc.Parameters.Add("@AID", FbDbType.Integer);
                    fbc.Parameters.Add("@AFILESID", FbDbType.Integer);
                    fbc.Parameters.Add("@ADEPLOYID", FbDbType.Integer);
                    // Row IDs come from the same GUNIQUE_ID generator as new deploys.
                    fbc.Parameters[0].Value = GetNewID("GUNIQUE_ID", trans);
                    fbc.Parameters[1].Value = ADocID;
                    fbc.Parameters[2].Value = ADeployID;
                    fbc.ExecuteNonQuery();
                    fbc.Dispose();

                    trans.Commit();
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(conn);
            }
        }
        #endregion

        public Int32[] GetFolderDependanties(Int32 AFolderID)
        {
            return null;
        }

        public void SetDocDefaultLanguage(Int32 ADocID, Int32 ALangID)
        {
            DoUpdate("UPDATE DOC SET " + 
                "DEFAULTLANGUAGE = " + ALangID.ToString() + 
                " WHERE DOC_ID = " + ADocID.ToString());
        }

        public void SetFolderDefaultLanguage(Int32 AFolderID, Int32 ALangID)
        {
            DoUpdate("UPDATE FOLDER SET " +
                "DEFAULTLANGUAGE = " + ALangID.ToString() +
                " WHERE FOLDER_ID = " + AFolderID.ToString());
        }

        public void SetFolderOrderAlpha(Int32 AFolderID, Boolean AAlpha)
        {
            // Stores the flag as 'T' or 'F'. CreateFolder reads it back from the parent as
            // OrderSubfoldersByName to decide whether a new folder gets an INDEXVALUE.
            if (AAlpha)
                DoUpdate("UPDATE FOLDER SET ORDERSUBFOLDERSBYNAME = 'T' WHERE FOLDER_ID = @AID", AFolderID);
            else
                DoUpdate("UPDATE FOLDER SET ORDERSUBFOLDERSBYNAME = 'F' WHERE FOLDER_ID = @AID", AFolderID);
        }

        public void SetFileOrderAlpha(Int32 AFolderID, Boolean AAlpha)
        {
            // Uses the same flag form for files; CreateDoc reads it as OrderFilesByName on the
            // parent folder.
            if (AAlpha)
                DoUpdate("UPDATE FOLDER SET ORDERFILESBYNAME = 'T' WHERE FOLDER_ID = @AID", AFolderID);
            else
                DoUpdate("UPDATE FOLDER SET ORDERFILESBYNAME = 'F' WHERE FOLDER_ID = @AID", AFolderID);
        }

        public Boolean DocShouldBeDeployed(Int32 AFileID, Int32 ADeployID)
        {
            // Starts true, so a document with no DEPLOYEDDOC row for this deploy, as any Signal
            // method leaves it, needs deployment.
            Boolean Result = true;

            // ALWAYSDEPLOY 'T' answers true without touching DEPLOYEDDOC or opening a connection.
            if (GetStringValue("SELECT ALWAYSDEPLOY FROM DOC WHERE DOC_ID = " + AFileID.ToString()) ==
                    "T")
            {
                return true;
            }
            else
            {
                FbConnection conn = GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();
                    try
                    {
                        string sSQL = "SELECT MODIFIED FROM DEPLOYEDDOC WHERE DOC_ID = @AFILESID" +
                                " AND DEPLOY_ID = @ADEPLOYID";
                        FbCommand fbc = new FbCommand(sSQL, conn, trans);
                        fbc.Parameters.Add("@AFILESID", FbDbType.Integer);
                        fbc.Parameters.Add("@ADEPLOYID", FbDbType.Integer);
                        fbc.Parameters[0].Value = AFileID;
                        fbc.Parameters[1].Value = ADeployID;

                        FbDataReader FBDR = fbc.ExecuteReader();
                        try
                        {
                            while (FBDR.Read())
                            {
                                // A row with MODIFIED 1 gives true and one with 0 gives false; if
                                // several rows match, the last one read decides.
                                Result = FBDR.GetInt32(0) == 1;
                            }
                        }
                        finally
                        {
                            FBDR.Close();
                            fbc.Dispose();
                        }
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    CloseConnection(conn);
                };
            }
            return Result;
        }

        #region Create
        public FolderInfo CreateFolder(Int32 AParentFolderID, String AName)
        {
            // An index of -1 is not above 0, so the new folder is appended rather than inserted at
            // a position.
            return CreateFolder(AParentFolderID, AName, -1);
        }

        public FolderInfo CreateFolder(Int32 AParentFolderID, String AName, Int32 AIndex)
        {
            // The name and uniqueness checks run before any connection is opened, so a failure
            // there leaves nothing to close or roll back.
            CheckValidName(AName, true);
            CheckObjectNotExists(AParentFolderID, AName);
            FolderInfo ParentFolder = GetFolder(AParentFolderID);

            FbConnection conn = GetConnection();
            try
            {
                FolderInfo Result = new FolderInfo();
                Result.Name = AName;
                Result.ParentFolderID = AParentFolderID;
    
                // With manual ordering and a position given, siblings at or after AIndex move up
                // one to make room. For AIndex 3 and siblings at 1 to 5, those at 3, 4 and 5
                // become 4, 5 and 6, and the new folder takes 3. This runs through DoUpdate before
                // the transaction below begins, so it is outside that transaction's rollback.
                if (!ParentFolder.OrderSubfoldersByName && (AIndex > 0))
                {
                    DoUpdate("UPDATE FOLDER" + 
                        " SET INDEXVALUE = INDEXVALUE + 1" +
                        " WHERE PARENTFOLDER = @AID AND INDEXVALUE >= " + AIndex.ToString(), 
                        AParentFolderID);
                }

                FbTransaction trans = conn.BeginTransaction();
                try
                {
                    // Folder IDs come from GFOLDERS_ID, a different generator from the one used
                    // for deploys and deployed-document rows.
                    Result.ID = GetNewID("GFOLDERS_ID", trans);

                    string sSQL = "INSERT INTO " + 
                        "FOLDER(" + 
						"FOLDER_ID, " +
						"NAME, " +
						"PARENTFOLDER, " +
						"ORDERSUBFOLDERSBYNAME, " +
						"ORDERFILESBYNAME, " +
						"INDEXVALUE, " +
						"TITLE, " +
                        "PROJECT, " +
                        "DEFAULTLANGUAGE" + 
                        ") VALUES (" +
                        "@AID, @ANAME, @APARENTFOLDER, @AOFOLDERS, @AOFILES, @AINDEX, " +
                        "@ATITLE, @APROJECT, @ADEFAULTLANGUAGE)";

                    FbCommand fbc = new FbCommand(sSQL, conn, trans);
                    fbc.Parameters.Add("@AID", FbDbType.Integer);
                    fbc.Parameters.Add("@ANAME", FbDbType.VarChar);
                    fbc.Parameters.Add("@APARENTFOLDER", FbDbType.Integer);
                    fbc.Parameters.Add("@AOFOLDERS", FbDbType.VarChar);
                    fbc.Parameters.Add("@AOFILES", FbDbType.VarChar);
                    fbc.Parameters.Add("@AINDEX", FbDbType.Integer);
                    fbc.Parameters.Add("@ATITLE", FbDbType.VarChar);
                    fbc.Parameters.Add("@APROJECT", FbDbType.Integer);
                    fbc.Parameters.Add("@ADEFAULTLANGUAGE", FbDbType.Integer);
                    fbc.Parameters[0].Value = Result.ID;
                    fbc.Parameters[1].Value = Result.Name;
                    fbc.Parameters[2].Value = Result.ParentFolderID;
                    // The new folder inherits both ordering flags from the parent, and also its
                    // project and default language below.
                    fbc.Parameters[3].Value = BoolToStr(ParentFolder.OrderSubfoldersByName);
                    fbc.Parameters[4].Value = BoolToStr(ParentFolder.OrderFilesByName);
                    // When the parent orders subfolders by name, INDEXVALUE gets no value.
                    // Otherwise an explicit position wins, and 0 or below asks
                    // GetNewIndexForFolder for one.
                    if (!ParentFolder.OrderSubfoldersByName)
                    {
                        if (AIndex > 0)
                            fbc.Parameters[5].Value = AIndex;
                        else
                            fbc.Parameters[5].Value = GetNewIndexForFolder(AParentFolderID);
                    }
                    // TITLE starts out equal to the name.
                    fbc.Parameters[6].Value = Result.Name;
                    fbc.Parameters[7].Value = GetProjectIDFromFolderID(ParentFolder.ID);
                    fbc.Parameters[8].Value = ParentFolder.DefaultLanguage;
                    fbc.ExecuteNonQuery();
                    fbc.Dispose();

                    trans.Commit();

                    // Returns a fresh read of the committed row rather than the partly filled
                    // Result.
                    return GetFolder(Result.ID);
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(conn);
            };
        }

        /// <summary>
        /// Writes content into a document by name, first creating the document if the folder has
        /// none with that name. An existing document's item is locked around the write and unlocked
        /// after it; a new one is written without locking. A CoreException, including a failed
        /// lock, comes back as its Status, while other exceptions propagate.
        /// </summary>
        public Status ImportDoc(Int32 AFolderID, Int32 AProjectID, String AName, DocumentType ADocumentType, Byte[] AContent)
        {
			try 
			{
                DocInfo Doc = GetDocumentByName(AFolderID, AName, false);
                Boolean CreatedDoc = Doc == null;
                if (CreatedDoc)
                {
                    Doc = CreateDoc(AFolderID, AProjectID, AName, ADocumentType);
                }

                // Content goes only to the item in the document's default language; items in other
                // languages are left as they are.
                DocItemInfo DocCont = GetDocItem(Doc.ID, Doc.DefaultLanguage);
                if (!CreatedDoc && !LockFile(DocCont.ID))
                {
                    throw CoreException.Error("Cannot lock: " + AName);
                }

                InternalSetFileContent(DocCont.ID, AContent, ContentRenderType.Edit);

                if (!CreatedDoc)
                {
                    UnLockFile(DocCont.ID);
                }

                Status Result = Status.OK;
                // On success the Status carries the reloaded document.
                Result.Result = GetDoc(Doc.ID);

                return Result;
			}
			catch (CoreException E) 
			{
                return E.Status;
			}
        }

        public DocInfo CreateDoc(Int32 AFolderID, Int32 AProjectID, String AName, DocumentType ADocumentType)
        {
            // Passing -1 appends the document rather than inserting it at a position; the next
            // overload adds an empty title.
            return CreateDoc(AFolderID, AProjectID, AName, ADocumentType, -1);
        }

        public DocInfo CreateDoc(Int32 AFolderID, Int32 AProjectID, String AName, DocumentType ADocumentType, Int32 AIndex)
        {
            return CreateDoc(AFolderID, AProjectID, AName, ADocumentType, "", AIndex);
        }

        public DocInfo CreateDoc(Int32 AFolderID, Int32 AProjectID, String AName, DocumentType ADocumentType, String ATitle, Int32 AIndex)
        {
            // Four checks run before any connection is opened: the project's document limit, the
            // name, no same-named object in the folder, and the folder belonging to the project.
            CheckMaxDocs(AProjectID, true);
            CheckValidName(AName, true);
            CheckObjectNotExists(AFolderID, AName);
            CheckFolderInProject(AFolderID, AProjectID);

            FbConnection conn = GetConnection();
            try
            {
                DocInfo Result = new DocInfo();
                Result.Name = AName;
                Result.ParentFolderID = AFolderID;
                Result.ProjectID = AProjectID;
            

                FolderInfo ParentFolder = GetFolder(AFolderID);

                // Only Document and RSSFeed types take part in manual ordering. For them, siblings
                // at or after AIndex shift up by one as in CreateFolder, again outside the
                // transaction below.
                if (!ParentFolder.OrderFilesByName && (AIndex > 0))
                {
                    if ((ADocumentType == DocumentType.Document) || (ADocumentType == DocumentType.RSSFeed))
                    {
                        DoUpdate("UPDATE DOC" + 
                            " SET INDEXVALUE = INDEXVALUE + 1" +
                            " WHERE FOLDER = @AID AND INDEXVALUE >= " + AIndex.ToString(), 
                            AFolderID);
                    }
                }
                    
                FbTransaction trans = conn.BeginTransaction();
                try
                {
                    Result.ID = GetNewID("GFILES_ID", trans);

                    // The reference is "IW", then the ID padded with zeros to seven digits, then
                    // "S". ID 42 gives "IW0000042S", while ID 12345678 already has eight digits
                    // and gives "IW12345678S".
                    Result.UniqueRef = Result.ID.ToString();

                    while (Result.UniqueRef.Length < 7) Result.UniqueRef = "0" + Result.UniqueRef;
                    Result.UniqueRef = "IW" + Result.UniqueRef + "S";


                    string sSQL = "INSERT INTO DOC(" +
                        "DOC_ID, NAME, FOLDER, " +
                        "UNIQUEREF, PROJECT, " +
                        "INDEXVALUE, INCLUDEINRSSFEED, " +
                        "DOCUMENT_TYPE, DEFAULTLANGUAGE" +
                    ") VALUES (" + 
                        "@AID, @ANAME, @AFOLDER, @AUNIQUEREF, @APROJECT, @AINDEX, " +
                        "@ARSS, @ADOCTYPE, @ADEFAULTLANGUAGE" +
                    ")";

                    FbCommand fbc = new FbCommand(sSQL, conn, trans);
                    fbc.Parameters.Add("@AID", FbDbType.Integer);
                    fbc.Parameters.Add("@ANAME", FbDbType.VarChar);
                    fbc.Parameters.Add("@AFOLDER", FbDbType.Integer);
                    fbc.Parameters.Add("@AUNIQUEREF", FbDbType.Char);
                    fbc.Parameters.Add("@APROJECT", FbDbType.Integer);
                    fbc.Parameters.Add("@AINDEX", FbDbType.Integer);
                    fbc.Parameters.Add("@ARSS", FbDbType.Char);
                    fbc.Parameters.Add("@ADOCTYPE", FbDbType.Integer);
                    fbc.Parameters.Add("@ADEFAULTLANGUAGE", FbDbType.Integer);
                    fbc.Parameters[0].Value = Result.ID;
                    fbc.Parameters[1].Value = Result.Name;
                    fbc.Parameters[2].Value = Result.ParentFolderID;
                    fbc.Parameters[3].Value = Result.UniqueRef;
                    fbc.Parameters[4].Value = Result.ProjectID;
                    // INDEXVALUE gets a value only for a Document or RSSFeed in a manually ordered
                    // folder. An AIndex above 0 is used as given; otherwise GetNewIndexForDoc
                    // chooses the value.
                    if (!ParentFolder.OrderFilesByName)
                    {
                        if ((ADocumentType == DocumentType.Document) || (ADocumentType == DocumentType.RSSFeed))
                        {
                            if (AIndex > 0)
                                fbc.Parameters[5].Value = AIndex;
                            else
                                fbc.Parameters[5].Value = GetNewIndexForDoc(AFolderID);
                        }
                    }
                    // Only Documents join the RSS feed, and not those named index or default in
                    // any letter case. "Index" lowercases to "index" and gets 'F'; "About" gets
                    // 'T'.
                    if ((ADocumentType == DocumentType.Document) && (Result.Name.ToLower() != "index") && (Result.Name.ToLower() != "default"))
                    {
                        fbc.Parameters[6].Value = "T";
                    }
                    else
                    {
                        fbc.Parameters[6].Value = "F";
                    }
                    fbc.Parameters[7].Value = DocumentTypeToInt(ADocumentType);
                    fbc.Parameters[8].Value = ParentFolder.DefaultLanguage;
                    fbc.ExecuteNonQuery();
                    fbc.Dispose();

                    trans.Commit();
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }

                // The first item is created after the DOC row is committed, in the parent folder's
                // default language and with ATitle as its title.
                DocItemInfo DocItem = CreateDocItem(Result.ID, AProjectID, 
                    ParentFolder.DefaultLanguage, ATitle);
                Result.DefaultDocItemID = DocItem.ID;

                if (ADocumentType == DocumentType.Document)
                {
                    // Only Documents pick up the folder's default template, and only when the
                    // returned value is above 0.
                    int templ = GetFolderDefaultTemplate(AFolderID);
                    if (templ > 0)
                    {
                        SetFileTemplate(Result.ID, templ);
                    }
                }



                // Returns a fresh read of the document after its item and template are in place.
                return GetDoc(Result.ID);



            }
            finally
            {
                CloseConnection(conn);
            };
        }

        #endregion

        #region Async_Actions


        /// <summary>
        /// Rebuilds content for a folder subtree. It assigns a new relink-mode Renderer to the
        /// shared _renderer field, which Relink also reads. Every item of each Document,
        /// StyleSheet, Template or RSSFeed file is rewritten with that renderer's relink output,
        /// then each subfolder is handled the same way with its own new Renderer.
        /// </summary>
        public Status RelinkFolder(int AProjectID, int AFolderID)
        {
            try
            {
                _renderer = new Renderer(this, AProjectID, -1, ContentRenderType.Relink);
                IdNameDS FileList = GetFileList(AFolderID);
                foreach (DataRow FileRow in FileList.List)
                {
                    DocInfo Doc = GetDoc(Int32.Parse(FileRow["ID"].ToString()));
                    if ((Doc.DocumentType == DocumentType.Document) ||
                        (Doc.DocumentType == DocumentType.StyleSheet) ||
                        (Doc.DocumentType == DocumentType.Template) ||
                        (Doc.DocumentType == DocumentType.RSSFeed))
                    {
                        IdNameDS docItemList = GetDocItemList(Doc.ID);
                        foreach (DataRow docItem in docItemList.List)
                        {
                            int ID = int.Parse(docItem["ID"].ToString());
                            InternalSetFileContent(ID, _renderer.GetFileContentForRelink(ID), ContentRenderType.Relink);
                        }
                    }
                }

                IdNameDS FolderList = GetFolderList(AFolderID);
                foreach (DataRow FolderRow in FolderList.List)
                {
                    // A subfolder's CoreException comes back as the return value, which is not
                    // checked here, so the loop goes on with the next subfolder.
                    RelinkFolder(AProjectID, Int32.Parse(FolderRow["ID"].ToString()));
                }

                return Status.OK;
            }
            catch (CoreException E)
            {
                return E.Status;
            }
        }

        /// <summary>
        /// The thread entry points below set Status to 0 while running and 1 when finished. The
        /// finally block sets 1 even if the work throws. They read FStatus, which DoAsyncAction sets
        /// on each started thread to that action's own status.
        /// </summary>
        public void ThreadRelinkStart()
        {
            FStatus.Status = 0;
            try
            {
                // In this action FStatus.Project is used as a project ID.
                Relink(FStatus.Project);
            }
            finally
            {
                FStatus.Status = 1;
            }
        }

        public void ThreadConsistencyStart()
        {
            FStatus.Status = 0;
            try
            {
                // The arguments false and true choose the two RepairDB modes, which are started by
                // action codes 1 and 2.
                RepairDB(false);
            }
            finally
            {
                FStatus.Status = 1;
            }
        }

        public void ThreadConsistencyAggressiveStart()
        {
            FStatus.Status = 0;
            try
            {
                RepairDB(true);
            }
            finally
            {
                FStatus.Status = 1;
            }
        }

        public void ThreadMarkFolderForDeployment()
        {
            FStatus.Status = 0;
            try
            {
                MarkAllForDeployment(FStatus.Project);
            }
            finally
            {
                FStatus.Status = 1;
            }
        }
        
        public void ThreadMoveFolderToAction()
        {
            FStatus.Status = 0;
            try
            {
                // In this action FStatus.Project carries a folder ID, not a project ID. Documents
                // that reference the folder tree are cleared first, then the documents in the tree
                // themselves.
                SignalFolderReferenceModified(FStatus.Project);
                SignalFolderModified(FStatus.Project, false);
            }
            finally
            {
                FStatus.Status = 1;
            }
        }

        public void ThreadDoAfterDocitemSave()
        {
            FStatus.Status = 0;
            try
            {
                // In this action FStatus.Project carries a document item ID. The item's document
                // is cleared first. A Template also clears every document using it, and a
                // StyleSheet or Style clears the type 1 or 6 documents of its folder subtree.
                DocItemInfo DocContent = GetDocItem(FStatus.Project);
                DocInfo Doc = GetDoc(DocContent.Doc_ID);


                SignalDocItemModified(DocContent.ID);

                if (Doc.DocumentType == DocumentType.Template)
                {
                    SignalTemplateModified(Doc.ID);
                }
                if (Doc.DocumentType == DocumentType.StyleSheet || (Doc.DocumentType == DocumentType.Style))
                {
                    SignalFolderModified(Doc.ParentFolderID, true);
                }
                // FillAlwaysDeploy runs last, after the markers have been cleared.
                FillAlwaysDeploy(Doc);
            }
            finally
            {
                FStatus.Status = 1;
            }
        }

        public int DoAsyncAction(int AAction, int AProjectID)
        {
            // By default a status is registered, so the caller gets a handle to poll.
            return DoAsyncAction(AAction, AProjectID, true);
        }

        public int DoAsyncAction(int AAction, int AProjectID, bool AWantStatus)
        {
            // Each call gets its own status object, which goes into FAsyncActions only when the
            // caller asks for a status.
            AsyncActionStatus LStatus = new AsyncActionStatus();
            LStatus.Project = AProjectID;
            if (AWantStatus) FAsyncActions.Add(LStatus);
            ThreadStart threadStart = null;
            // Action codes map to thread entry points: 0 relink, 1 and 2 consistency repair
            // (normal and aggressive), 3 mark for deployment, 4 folder move and 5 after an item
            // save. Any other code returns -1 without starting a thread.
            switch (AAction)
            {
                case 0:
                    threadStart = new ThreadStart(ThreadRelinkStart);
                    break;
                case 1:
                    threadStart = new ThreadStart(ThreadConsistencyStart);
                    break;
                case 2:
                    threadStart = new ThreadStart(ThreadConsistencyAggressiveStart);
                    break;
                case 3:
                    threadStart = new ThreadStart(ThreadMarkFolderForDeployment);
                    break;
                case 4:
                    threadStart = new ThreadStart(ThreadMoveFolderToAction);
                    break;
                case 5:
                    threadStart = new ThreadStart(ThreadDoAfterDocitemSave);
                    break;
                default:
                    return -1;
            }

            // The new thread assigns its own LStatus to FStatus just before the entry point runs.
            // Every entry point reports its state through FStatus, and most read their argument
            // from FStatus.Project.
            Thread t = new Thread(delegate() { FStatus = LStatus; threadStart(); });
            t.Start();


            // The handle is the status object's hash code, and GetAsyncActionStatus finds the
            // object again by comparing hash codes. Without a status the result is -1, which
            // GetAsyncActionStatus treats as the global query.
            if (AWantStatus) return LStatus.GetHashCode();
            return -1;
        }

        public int GetAsyncActionStatus(int AActionID)
        {
            // An ID of -1 asks for the global state: 0 while FMaintainance is set, 1 otherwise.
            if (AActionID == -1)
            {
                //global status
                if (FMaintainance) return 0;
                return 1;               
            }
            // A linear search over the registered statuses. A match returns its Status, which the
            // entry points set to 0 while running and 1 when finished; no match returns -1. This
            // code never removes entries.
            for (int i = 0; i < FAsyncActions.Count; i++)
            {
                if (FAsyncActions[i].GetHashCode() == AActionID) 
                    return ((AsyncActionStatus)FAsyncActions[i]).Status;
            }

            return -1;
        }

        #endregion

        /// <summary>
        /// Relinks a whole project in one pass. A single query reads every item of every document
        /// in the project together with its DOCUMENT_TYPE. Items of types 1, 4, 5 and 6 are
        /// rewritten with the relink output of the _renderer field, which in this code is assigned
        /// only by RelinkFolder. A CoreException is returned as its Status.
        /// </summary>
        public Status Relink(Int32 AProjectID)
        {
            try
            {
                FbConnection conn = GetConnection();
                try
                {
                    
                    FbTransaction trans = conn.BeginTransaction();
                    try
                    {
                        string sSQL = "SELECT DOCITEM_ID, DOCUMENT_TYPE" +
                            " FROM DOC, DOCITEM WHERE " + 
                            "DOC.DOC_ID=DOCITEM.DOC_ID" +
                            " AND PROJECT = " + AProjectID.ToString();
                            
                        FbCommand fbc = new FbCommand(sSQL, conn, trans);
                        FbDataReader FBDR = fbc.ExecuteReader();
                        try
                        {
                            while (FBDR.Read())
                            {
                                int DocType = FBDR.GetInt32(1);
                                if ((DocType == 1) ||
                                    (DocType == 4) ||
                                    (DocType == 5) ||
                                    (DocType == 6))
                                {
                                    int ID = FBDR.GetInt32(0);
                                    InternalSetFileContent(ID, _renderer.GetFileContentForRelink(ID), ContentRenderType.Relink);
                                }
                            }
                        }
                        finally
                        {
                            FBDR.Close();
                            fbc.Dispose();
                        }
                        // The transaction only wraps the read, and it commits after the reader has
                        // been closed in the finally above.
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                    
                }
                finally
                {
                    CloseConnection(conn);
                };
                return Status.OK;
            
            }
			catch (CoreException E) 
			{
				return E.Status;
			}
        }

        public void SetDocHidden(Int32 ADocID, Boolean AHidden)
        {
            // Stores the flag as 'T' or 'F', the same form used for the folder ordering flags.
            if (AHidden)
                DoUpdate("UPDATE DOC SET ISHIDDEN = 'T' WHERE DOC_ID = @AID", ADocID);
            else
                DoUpdate("UPDATE DOC SET ISHIDDEN = 'F' WHERE DOC_ID = @AID", ADocID);
        }
	}
}
