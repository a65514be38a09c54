/*
 * Fills the inherited ProjectTreeDS tables (Folder, Document, DocumentItem, Language,
 * DeploymentLocation) from a Firebird database and writes a folder's RSS settings back. Each
 * public entry point that takes a connection opens a transaction, calls a matching *Internal
 * method that runs parameterized commands inside it, then commits, or rolls back and rethrows on
 * any exception. Document loading is split into two passes by whether the document's ID is listed
 * in DEPLOYEDDOC for the given deploy ID, and that membership feeds each row's ShouldBeDeployed
 * flag. Every load appends rows to the tables already held by the instance rather than clearing
 * them first.
 */
namespace Torrerix.IntraWeb.Studio.DB.Logic
{
    using Torrerix.IntraWeb.Studio.Backend;
    using FirebirdSql.Data.FirebirdClient;
    using System;

    /// <summary>
    /// Reads and writes the tables, row types and New/Add methods of the ProjectTreeDS base, so
    /// column names here must match both the database schema and that data set.
    /// </summary>
    public class ProjectTree : ProjectTreeDS
    {
        /// <summary>
        /// Loads one folder's documents. With AOrderByOrder true only one query runs: all documents
        /// of the folder sorted by INDEXVALUE, with no deploy filter. With it false the two deploy
        /// passes of LoadDocumentListInternal run. AOnlyDocsInRSS narrows either case to
        /// RSS-eligible documents.
        /// </summary>
        public void Load(FbConnection conn, int aFolderID, int ADeployID, bool AOrderByOrder, bool AOnlyDocsInRSS)
        {
            this.LoadDocumentList(conn, aFolderID, AOrderByOrder, false, AOnlyDocsInRSS, ADeployID);
        }

        /// <summary>
        /// Loads a whole project in one transaction, so every table reflects the same database
        /// snapshot; see LoadInternal for the order of steps.
        /// </summary>
        public void Load(FbConnection connection, int aProjectID, int ADeployID)
        {
            FbTransaction transaction = connection.BeginTransaction();
            try
            {
                this.LoadInternal(transaction, aProjectID, ADeployID);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Public so a caller can run it inside its own transaction and decide the commit itself.
        /// Folders load first, then documents in two passes, then all document items of the project
        /// in one query, then languages and deployment locations. Because the WHERE clause compares
        /// DOCITEM's LANGUAGE with DOC.DEFAULTLANGUAGE, a NULL from the LEFT JOIN never matches, so
        /// a document without an item in its default language is not loaded at all.
        /// </summary>
        public void LoadInternal(FbTransaction tx, int projectID, int deployID)
        {
            this.LoadFoldersInternal(tx, projectID);
            // The first pass covers documents listed in DEPLOYEDDOC (isDeployed true), the second
            // those not listed (isDeployed false); the two WHERE clauses are exact complements for
            // the same project.
            this.LoadDocumentsDetailInternal(tx, projectID, deployID,
                "WHERE DOC.PROJECT = @PROJECT_ID  AND LANGUAGE = DOC.DEFAULTLANGUAGE AND ( DOC.DOC_ID IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = @DEPLOY_ID ))", true);
            this.LoadDocumentsDetailInternal(tx, projectID, deployID,
                "WHERE DOC.PROJECT = @PROJECT_ID  AND LANGUAGE = DOC.DEFAULTLANGUAGE AND ( DOC.DOC_ID NOT IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = @DEPLOY_ID ))", false);
            this.LoadDocItemsByProjectInternal(tx, projectID, deployID);
            this.LoadLanguagesInternal(tx, projectID);
            this.LoadDeployInternal(tx, projectID);
        }

        /// <summary>
        /// aProjectID goes into the folder-ID argument, and AIsProjectID true makes
        /// LoadDocumentListInternal select by PROJECT instead of FOLDER; ordering and the RSS
        /// filter are off.
        /// </summary>
        public void LoadAll(FbConnection conn, int aProjectID, int ADeployID)
        {
            this.LoadDocumentList(conn, aProjectID, false, true, false, ADeployID);
        }

        /// <summary>
        /// Loads one document and all of its items under one transaction; a missing
        /// default-language item makes GetDefaultDocItemIDInternal throw, which rolls everything
        /// back.
        /// </summary>
        public void LoadDocument(FbConnection connection, int aDocID, int ADeployID)
        {
            FbTransaction transaction = connection.BeginTransaction();
            try
            {
                this.LoadDocumentInternal(transaction, aDocID, ADeployID);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Loads a single document item row by its ID; an unknown ID adds nothing and raises no
        /// error.
        /// </summary>
        public void LoadDocumentItem(FbConnection connection, int aDocItemID)
        {
            FbTransaction transaction = connection.BeginTransaction();
            try
            {
                this.LoadDocItemByIDInternal(transaction, aDocItemID);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Adds one DeploymentLocation row per DEPLOY row of the project.
        /// </summary>
        private void LoadDeployInternal(FbTransaction tx, int projectID)
        {
            string cmdText = "SELECT DEPLOY_ID, DESCRIPTION, DEPLOY_DEFAULT, PROJECT_ID, " +
                             "HTTPBASE " +
                             "FROM DEPLOY WHERE PROJECT_ID = @PROJECT_ID";
            FbCommand cmd = new FbCommand(cmdText, tx.Connection, tx);
            cmd.Parameters.Add("@PROJECT_ID", projectID);
            FbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                DeploymentLocationRow row = DeploymentLocation.NewDeploymentLocationRow();

                row.DeploymentLocationID = reader.GetInt32(0);
                row.Name = reader.GetString(1);
                // DEPLOY_DEFAULT is read as text; only the exact string "1" marks the default
                // location, and any other value gives false.
                row.Default = reader.GetString(2) == "1";
                row.ProjectID = reader.GetInt32(3);
                row.RootUrl = reader.GetString(4);

                DeploymentLocation.AddDeploymentLocationRow(row);
            }
            cmd.Dispose();
        }

        private void LoadDocumentsDetailInternal(FbTransaction tx, int projectID, int deployID, string whereClause, bool isDeployed)
        {
            string cmdText = "SELECT DOC.DOC_ID DOC_ID, FOLDER, NAME, UNIQUEREF, DESCRIPTION, DOCUMENT_TYPE, ISHIDDEN, TEMPLATE_ID, PROJECT, INDEXVALUE, INCLUDEINRSSFEED, " +
                             "DOCITEM.DOCITEM_ID DOCITEM_ID, DOCITEM.DATASIZE DATASIZE,DOCITEM.LANGUAGE LANGUAGE, ALWAYSDEPLOY, STYLESHEET, DEFAULTLANGUAGE " +
                             "FROM DOC LEFT JOIN DOCITEM ON DOCITEM.DOC_ID = DOC.DOC_ID " + whereClause;

            FbCommand cmd = new FbCommand(cmdText, tx.Connection, tx );
            cmd.Parameters.Add("@PROJECT_ID", projectID);
            cmd.Parameters.Add("@DEPLOY_ID", deployID);
            FbDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                DocumentRow row = Document.NewDocumentRow();

                row.DocumentID = reader.GetInt32(0);
                row.Name = reader.GetString(2);
                row.FolderID = reader.GetInt32(1);
                row.DocumentType = reader.GetInt32(5);
                row.Template = (reader.IsDBNull(7)) ? 0 : reader.GetInt32(7);
                row.UniqueRef = reader.GetString(3);
                row.Index = (reader.IsDBNull(9)) ? 0 : reader.GetInt32(9);
                // A document is marked for deployment if ALWAYSDEPLOY is "T" or it is not listed
                // in DEPLOYEDDOC. For example, a listed document with ALWAYSDEPLOY "F" gives
                // false, while an unlisted one gives true whatever its flag says.
                row.ShouldBeDeployed = (reader.GetString(14) == "T") || !isDeployed;
                row.IncludeInRSSFeed = true;
                row.CSS = (reader.IsDBNull(15)) ? 0 : reader.GetInt32(15);
                row.DefaultLanguage = reader.GetInt32(16);
                // RSS inclusion defaults to true; only an explicit "F" turns it off, so NULL
                // counts as included.
                if (!reader.IsDBNull(10) && reader.GetString(10) == "F")
                    row.IncludeInRSSFeed = false;
                // With the WHERE clause matching LANGUAGE to DEFAULTLANGUAGE, this DOCITEM_ID is
                // the document's item in its default language.
                row.DefaultDocItemID = reader.GetInt32(11);
                row.ProjectID = reader.GetInt32(8);

                Document.AddDocumentRow(row);
            }

            cmd.Dispose();
        }

        /// <summary>
        /// The three item loaders share one column list so LoadDocItemsFromReader can read by fixed
        /// ordinals; any change to the SELECT list must be made in all three and in that reader.
        /// </summary>
        private void LoadDocItemByIDInternal(FbTransaction tx, int id)
        {
            string cmdText = "SELECT DOCITEM_ID, DI.LOCKEDBY LOCKEDBYID, D.NAME LOCKEDBY, DOC_ID, TEMPLATE, TITLE, DI.CREATED CREATED, MODIFIED, DATASIZE, LANGUAGE, ISINSYNC, SUMMARY " +
                             "FROM DOCITEM DI left JOIN DEVELOPER D ON D.DEVELOPER_ID = DI.LOCKEDBY " +
                             "WHERE DOCITEM_ID = @ID";

            FbCommand cmd = new FbCommand(cmdText, tx.Connection, tx );
            cmd.Parameters.Add("@ID", id);

            FbDataReader reader = cmd.ExecuteReader();

            LoadDocItemsFromReader(reader);

            cmd.Dispose();
        }

        /// <summary>
        /// Loads every language item of one document; called once per document row by the document
        /// loaders.
        /// </summary>
        private void LoadDocItemsByDocIDInternal(FbTransaction tx, int docID)
        {
            string cmdText = "SELECT DOCITEM_ID, DI.LOCKEDBY LOCKEDBYID, D.NAME LOCKEDBY, DOC_ID, TEMPLATE, TITLE, DI.CREATED CREATED, MODIFIED, DATASIZE, LANGUAGE, ISINSYNC, SUMMARY " +
                             "FROM DOCITEM DI left JOIN DEVELOPER D ON D.DEVELOPER_ID = DI.LOCKEDBY " +
                             "WHERE DOC_ID = @DOC_ID";

            FbCommand cmd = new FbCommand(cmdText, tx.Connection, tx );
            cmd.Parameters.Add("@DOC_ID", docID );

            FbDataReader reader = cmd.ExecuteReader();

            LoadDocItemsFromReader(reader);

            cmd.Dispose();
        }

        /// <summary>
        /// Loads the items of every document in the project with a single query, which LoadInternal
        /// relies on because its document passes load no items themselves.
        /// </summary>
        private void LoadDocItemsByProjectInternal(FbTransaction tx, int projectID, int deployID)
        {
            string cmdText = "SELECT DOCITEM_ID, DI.LOCKEDBY LOCKEDBYID, D.NAME LOCKEDBY, DOC_ID, TEMPLATE, TITLE, DI.CREATED CREATED, MODIFIED, DATASIZE, LANGUAGE, ISINSYNC, SUMMARY " +
                             "FROM DOCITEM DI left JOIN DEVELOPER D ON D.DEVELOPER_ID = DI.LOCKEDBY " +
                             "WHERE DOC_ID IN ( SELECT DOC_ID FROM DOC WHERE PROJECT = @PROJECT_ID )";

            FbCommand cmd = new FbCommand(cmdText, tx.Connection, tx );
            cmd.Parameters.Add("@PROJECT_ID", projectID);

            FbDataReader reader = cmd.ExecuteReader();

            this.LoadDocItemsFromReader(reader);

            cmd.Dispose();
        }

        /// <summary>
        /// Turns each reader row into a DocumentItem row using ordinals 0 (item ID), 1 (LOCKEDBY
        /// ID), 2 (developer name), 3 (document ID), 5 (title), 7 (modified), 8 (size), 9
        /// (language), 10 (in-sync flag) and 11 (summary).
        /// </summary>
        private void LoadDocItemsFromReader(FbDataReader reader)
        {
            while (reader.Read())
            {
                DocumentItemRow row = DocumentItem.NewDocumentItemRow();

                row.DocumentID = reader.GetInt32(3);
                row.DocumentItemID = reader.GetInt32(0);
                // InSync is true for any value other than "F".
                row.InSync = reader.GetString(10) != "F";
                row.Language = reader.GetInt32(9);
                // LockedBy resolves three cases: a matched developer gives that developer's name;
                // a LOCKEDBY ID with no matching DEVELOPER row gives "Admin"; no lock at all
                // leaves the empty string.
                row.LockedBy = "";
                if (!reader.IsDBNull(2))
                    row.LockedBy = reader.GetString(2);
                else
                {
                    if (!reader.IsDBNull(1))
                       row.LockedBy = "Admin";
                }

                row.Size = reader.GetInt32(8);
                row.Title = reader.GetString(5);
                row.Modified = reader.GetDateTime(7);
                if (!reader.IsDBNull(11))
                {
                    // SUMMARY arrives as raw bytes and is decoded as UTF-8; a NULL summary becomes
                    // an empty string.
                    byte[] bytes = (byte[])reader.GetValue(11);
                    row.ShortSummary = new string( System.Text.Encoding.UTF8.GetChars( bytes) );
                }
                else
                    row.ShortSummary = "";

                DocumentItem.AddDocumentItemRow(row);
            }
        }

        /// <summary>
        /// Returns the DOCITEM_ID of the first row for the given document and language; with no
        /// such row it throws, and the calling entry point rolls back the whole load.
        /// </summary>
        private int GetDefaultDocItemIDInternal(FbTransaction tx, int docID, int languageID)
        {
            string cmdText = "SELECT DOCITEM_ID FROM DOCITEM WHERE DOC_ID = @DOC_ID AND LANGUAGE = @LANGUAGE_ID";
            FbCommand cmd = new FbCommand(cmdText, tx.Connection, tx );
            cmd.Parameters.Add("@DOC_ID", docID);
            cmd.Parameters.Add("@LANGUAGE_ID", languageID);
            FbDataReader reader = cmd.ExecuteReader();
            if (!reader.Read())
                throw(new Exception("An error ( code 2) has been detected in the database."));

            int id = reader.GetInt32(0);
            cmd.Dispose();
            return id;
        }

        /// <summary>
        /// Reads DEFAULTLANGUAGE from the first PROJECT row for the given ID.
        /// </summary>
        private int GetDefaultLanguageOfProject(FbTransaction tx, int projectID)
        {
            string SQL = "SELECT DEFAULTLANGUAGE FROM PROJECT WHERE PROJECT_ID = @PROJECT_ID";

            FbCommand cmd = new FbCommand(SQL, tx.Connection, tx );
            cmd.Parameters.Add("@PROJECT_ID", projectID);
            FbDataReader reader = cmd.ExecuteReader();
            reader.Read();
            int result = reader.GetInt32(0);
            cmd.Dispose();

            return result;
        }

        /// <summary>
        /// Decides the deploy state first, then loads the document with the query whose filter
        /// matches that state. found true means the document is not listed in DEPLOYEDDOC for this
        /// deploy, so deployThis becomes true. If the document ID does not exist, both queries
        /// return nothing and no row is added.
        /// </summary>
        private void LoadDocumentInternal(FbTransaction tx, int aDocID, int ADeployID)
        {
            FbCommand cmd;
            FbDataReader reader;
            bool found = false;

            bool deployThis = false;


            string cmdText = "SELECT DOC_ID FROM DOC WHERE DOC_ID = @DOC_ID " +
                             " AND ( DOC.DOC_ID NOT IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = @DEPLOY_ID )) ";

            cmd = new FbCommand(cmdText, tx.Connection, tx );
            cmd.Parameters.Add("@DOC_ID", aDocID);
            cmd.Parameters.Add("@DEPLOY_ID", ADeployID);
            reader = cmd.ExecuteReader();

            found = reader.Read();

            cmd.Dispose();

            if (!found)
            {
                cmdText = "SELECT DOC_ID, NAME, FOLDER, DOCUMENT_TYPE, TEMPLATE_ID, UNIQUEREF, INDEXVALUE, ALWAYSDEPLOY, STYLESHEET, DEFAULTLANGUAGE, INCLUDEINRSSFEED, PROJECT " +
                          "FROM DOC WHERE DOC_ID = @DOC_ID " +
                          " AND ( DOC.DOC_ID IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = @DEPLOY_ID )) ";

                deployThis = false;
            }
            else
            {
                cmdText = "SELECT DOC_ID, NAME, FOLDER, DOCUMENT_TYPE, TEMPLATE_ID, UNIQUEREF, INDEXVALUE, ALWAYSDEPLOY, STYLESHEET, DEFAULTLANGUAGE, INCLUDEINRSSFEED, PROJECT " +
                     "FROM DOC WHERE DOC_ID = @DOC_ID " +
                     " AND ( DOC.DOC_ID NOT IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = @DEPLOY_ID )) ";
                deployThis = true;
            }


            cmd = new FbCommand(cmdText, tx.Connection, tx );
            cmd.Parameters.Add("@DOC_ID", aDocID);
            cmd.Parameters.Add("@DEPLOY_ID", ADeployID);
            reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                DocumentRow row = Document.NewDocumentRow();

                row.DocumentID = reader.GetInt32(0);
                row.Name = reader.GetString(1);
                row.FolderID = reader.GetInt32(2);
                row.DocumentType = reader.GetInt32(3);
                row.Template = reader.IsDBNull(4) ? 0 : reader.GetInt32(4);
                row.UniqueRef = reader.GetString(5);
                row.Index = (reader.IsDBNull(6)) ? 0 : reader.GetInt32(6);
                // Same rule as in LoadDocumentsDetailInternal: ALWAYSDEPLOY "T", or not listed in
                // DEPLOYEDDOC, marks the document for deployment.
                row.ShouldBeDeployed = (reader.GetString(7) == "T") || deployThis;
                row.IncludeInRSSFeed = true;
                row.CSS = (reader.IsDBNull(8)) ? 0 : reader.GetInt32(8);
                row.DefaultLanguage = reader.GetInt32(9);
                if (!reader.IsDBNull(10) && reader.GetString(10) == "F")
                    row.IncludeInRSSFeed = false;
                row.ProjectID = reader.GetInt32(11);

                // The default item ID needs an extra query here, and the document's items are
                // loaded right after, so each document costs two more commands.
                row.DefaultDocItemID = this.GetDefaultDocItemIDInternal(tx, row.DocumentID, row.DefaultLanguage);

                this.LoadDocItemsByDocIDInternal(tx, row.DocumentID);

                Document.AddDocumentRow(row);
            }
        }

        /// <summary>
        /// Transaction wrapper for LoadDocumentListInternal; aOnlyNeedPublishDocs is always passed
        /// as false from here.
        /// </summary>
        private void LoadDocumentList(FbConnection connection, int aFolderID, bool AOrderByOrder, bool AIsProjectID, bool AOnlyDocsInRSS, int aDeployID)
        {
            FbTransaction transaction = connection.BeginTransaction();
            try
            {
                this.LoadDocumentListInternal( transaction, aFolderID, AOrderByOrder, AIsProjectID, AOnlyDocsInRSS, aDeployID, false);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// aFolderID holds a project ID when AIsProjectID is true and a folder ID otherwise. The
        /// first pass selects documents listed in DEPLOYEDDOC, except for a folder with
        /// AOrderByOrder, where it selects the whole folder sorted and then returns early. The
        /// second pass selects unlisted documents and marks them all for deployment.
        /// </summary>
        private void LoadDocumentListInternal(FbTransaction tx, int aFolderID, bool AOrderByOrder, bool AIsProjectID, bool AOnlyDocsInRSS, int aDeployID, bool aOnlyNeedPublishDocs)
        {
            string cmdText = "";

            FbCommand cmd = null;

            if (AIsProjectID)
            {
                cmdText =
                    "SELECT DOC_ID, NAME, FOLDER, DOCUMENT_TYPE, TEMPLATE_ID, UNIQUEREF, INDEXVALUE, ALWAYSDEPLOY, STYLESHEET, DEFAULTLANGUAGE, INCLUDEINRSSFEED, PROJECT  " +
                    "FROM DOC WHERE PROJECT = @PROJECT_ID " +
                    " AND ( DOC.DOC_ID IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = @DEPLOY_ID )) ";
                cmd = new FbCommand(cmdText, tx.Connection, tx );
                cmd.Parameters.Add("@PROJECT_ID", aFolderID);
                cmd.Parameters.Add("@DEPLOY_ID", aDeployID);
            }
            else
            {
                if (AOrderByOrder)
                {
                    cmdText =
                        "SELECT DOC_ID, NAME, FOLDER, DOCUMENT_TYPE, TEMPLATE_ID, UNIQUEREF, INDEXVALUE, ALWAYSDEPLOY, STYLESHEET, DEFAULTLANGUAGE, INCLUDEINRSSFEED, PROJECT  " +
                        "FROM DOC WHERE FOLDER = @FOLDER_ID ORDER BY INDEXVALUE";
                    cmd = new FbCommand(cmdText, tx.Connection, tx );
                    cmd.Parameters.Add("@FOLDER_ID", aFolderID);
                }
                else
                {
                    cmdText =
                        "SELECT DOC_ID, NAME, FOLDER, DOCUMENT_TYPE, TEMPLATE_ID, UNIQUEREF, INDEXVALUE, ALWAYSDEPLOY, STYLESHEET, DEFAULTLANGUAGE, INCLUDEINRSSFEED, PROJECT  " +
                        "FROM DOC WHERE FOLDER = @FOLDER_ID " +
                        " AND ( DOC.DOC_ID IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = @DEPLOY_ID )) ";
                    cmd = new FbCommand(cmdText, tx.Connection, tx );
                    cmd.Parameters.Add("@FOLDER_ID", aFolderID);
                    cmd.Parameters.Add("@DEPLOY_ID", aDeployID);
                }
            }


            // Fetched once per pass from the project of the first row read; it stays -1 when the
            // pass returns no rows.
            int defaultLanguageID = -1;

            FbDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                if (defaultLanguageID == -1)
                    defaultLanguageID = this.GetDefaultLanguageOfProject(tx, reader.GetInt32(11));

                // In this first pass, rows whose ALWAYSDEPLOY is not "T" are skipped when only
                // publishable documents are wanted.
                if (aOnlyNeedPublishDocs)
                {
                    if (reader.GetString(7) != "T")
                        continue;
                }

                // With the RSS filter on, a row is kept only if INCLUDEINRSSFEED is NULL or not
                // "F", and DOCUMENT_TYPE is 1 or 6. For example, type 6 with a NULL flag is kept,
                // type 1 with "F" is dropped, and type 2 is dropped whatever its flag.
                if (!AOnlyDocsInRSS || ((reader.IsDBNull(10) || reader.GetString(10) != "F") && (((reader.GetInt32(3) == 1) || (reader.GetInt32(3) == 6)))))
                {
                    DocumentRow row = Document.NewDocumentRow();

                    row.DocumentID = reader.GetInt32(0);
                    row.Name = reader.GetString(1);
                    row.FolderID = reader.GetInt32(2);
                    row.DocumentType = reader.GetInt32(3);
                    row.Template = (reader.IsDBNull(4)) ? 0 : reader.GetInt32(4);
                    row.UniqueRef = reader.GetString(5);
                    row.Index = (reader.IsDBNull(6)) ? 0 : reader.GetInt32(6);
                    // In this pass the documents are listed in DEPLOYEDDOC, so only ALWAYSDEPLOY
                    // "T" marks them for deployment.
                    row.ShouldBeDeployed = (reader.GetString(7) == "T");
                    row.IncludeInRSSFeed = true;
                    row.CSS = (reader.IsDBNull(8)) ? 0 : reader.GetInt32(8);
                    row.DefaultLanguage = reader.GetInt32(9);
                    if (!reader.IsDBNull(10) && reader.GetString(10) == "F")
                        row.IncludeInRSSFeed = false;
                    row.ProjectID = reader.GetInt32(11);

                    // Two extra commands per kept document; a missing default-language item throws
                    // from GetDefaultDocItemIDInternal and aborts the whole list.
                    row.DefaultDocItemID = this.GetDefaultDocItemIDInternal(tx, row.DocumentID, row.DefaultLanguage);

                    this.LoadDocItemsByDocIDInternal(tx, row.DocumentID);

                    Document.AddDocumentRow(row);
                }
            }

            cmd.Dispose();

            // The sorted folder listing already covered every document of the folder, so running
            // the second pass would add duplicates.
            if (!AIsProjectID && AOrderByOrder)
            {
                return;
            }



            // The second pass uses NOT IN with the same project or folder key, so together the two
            // passes cover each matching document once.
            if (AIsProjectID)
            {
                cmdText =
                    "SELECT DOC_ID, NAME, FOLDER, DOCUMENT_TYPE, TEMPLATE_ID, UNIQUEREF, INDEXVALUE, ALWAYSDEPLOY, STYLESHEET, DEFAULTLANGUAGE, INCLUDEINRSSFEED, PROJECT  " +
                    "FROM DOC WHERE PROJECT = @PROJECT_ID " +
                    " AND ( DOC.DOC_ID NOT IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = @DEPLOY_ID )) ";
                cmd = new FbCommand(cmdText, tx.Connection, tx );
                cmd.Parameters.Add("@PROJECT_ID", aFolderID);
                cmd.Parameters.Add("@DEPLOY_ID", aDeployID);
            }
            else
            {
                cmdText =
                    "SELECT DOC_ID, NAME, FOLDER, DOCUMENT_TYPE, TEMPLATE_ID, UNIQUEREF, INDEXVALUE, ALWAYSDEPLOY, STYLESHEET, DEFAULTLANGUAGE, INCLUDEINRSSFEED, PROJECT  " +
                    "FROM DOC WHERE FOLDER = @FOLDER_ID " +
                    " AND ( DOC.DOC_ID NOT IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = @DEPLOY_ID )) ";
                cmd = new FbCommand(cmdText, tx.Connection, tx );
                cmd.Parameters.Add("@FOLDER_ID", aFolderID);
                cmd.Parameters.Add("@DEPLOY_ID", aDeployID);
            }


            // Reset so the second pass looks up the project language again from its own first row.
            defaultLanguageID = -1;

            reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                if (defaultLanguageID == -1)
                    defaultLanguageID = this.GetDefaultLanguageOfProject(tx, reader.GetInt32(11));

                if (!AOnlyDocsInRSS || ((reader.IsDBNull(10) || reader.GetString(10) != "F") && (((reader.GetInt32(3) == 1) || (reader.GetInt32(3) == 6)))))
                {
                    DocumentRow row = Document.NewDocumentRow();

                    row.DocumentID = reader.GetInt32(0);
                    row.Name = reader.GetString(1);
                    row.FolderID = reader.GetInt32(2);
                    row.DocumentType = reader.GetInt32(3);
                    row.Template = (reader.IsDBNull(4)) ? 0 : reader.GetInt32(4);
                    row.UniqueRef = reader.GetString(5);
                    row.Index = (reader.IsDBNull(6)) ? 0 : reader.GetInt32(6);
                    // Documents not listed in DEPLOYEDDOC are always marked for deployment,
                    // whatever ALWAYSDEPLOY holds.
                    row.ShouldBeDeployed = true;
                    row.IncludeInRSSFeed = true;
                    row.CSS = (reader.IsDBNull(8)) ? 0 : reader.GetInt32(8);
                    row.DefaultLanguage = reader.GetInt32(9);
                    if (!reader.IsDBNull(10) && reader.GetString(10) == "F")
                        row.IncludeInRSSFeed = false;
                    row.ProjectID = reader.GetInt32(11);

                    row.DefaultDocItemID = GetDefaultDocItemIDInternal(tx, row.DocumentID, row.DefaultLanguage);

                    this.LoadDocItemsByDocIDInternal(tx, row.DocumentID);

                    Document.AddDocumentRow(row);
                }
            }

            cmd.Dispose();
        }


        /// <summary>
        /// Two complementary queries split the LANGUAGE table by membership in PROJECTHASLANG for
        /// the project; project languages load first with EnabledInProject true, and all remaining
        /// languages follow with false.
        /// </summary>
        private void LoadLanguagesInternal(FbTransaction tx, int projectID)
        {
            string cmdText = "SELECT LANGUAGE.LANGUAGE_ID, LANGUAGE.ENGLISHNAME, LANGUAGE.ISOCODE FROM LANGUAGE WHERE LANGUAGE.LANGUAGE_ID in " +
                             "(SELECT PHL.LANGUAGE_ID FROM PROJECTHASLANG PHL where PHL.PROJECT_ID = @PROJECT_ID)";
            FbCommand cmd = new FbCommand(cmdText, tx.Connection, tx );
            cmd.Parameters.Add("@PROJECT_ID", projectID);
            FbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                LanguageRow row = Language.NewLanguageRow();

                row.LanguageID = reader.GetInt32(0);
                row.Name = reader.GetString(1);
                row.ISOCode = reader.GetString(2);
                row.EnabledInProject = true;

                Language.AddLanguageRow(row);
            }

            cmd.Dispose();

            cmdText = "SELECT LANGUAGE.LANGUAGE_ID, LANGUAGE.ENGLISHNAME, LANGUAGE.ISOCODE FROM LANGUAGE WHERE LANGUAGE.LANGUAGE_ID not in " +
                                         "(SELECT PHL.LANGUAGE_ID FROM PROJECTHASLANG PHL where PHL.PROJECT_ID = @PROJECT_ID)";
            cmd = new FbCommand(cmdText, tx.Connection, tx );
            cmd.Parameters.Add("@PROJECT_ID", projectID);
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                LanguageRow row = Language.NewLanguageRow();

                row.LanguageID = reader.GetInt32(0);
                row.Name = reader.GetString(1);
                row.ISOCode = reader.GetString(2);
                row.EnabledInProject = false;

                Language.AddLanguageRow(row);
            }

            cmd.Dispose();
        }

        /// <summary>
        /// Public so callers holding a transaction can load folders alone. A NULL PARENTFOLDER
        /// leaves ParentFolderID at the row's default value.
        /// </summary>
        public void LoadFoldersInternal(FbTransaction tx, int projectID)
        {
            string cmdText = "SELECT FOLDER_ID, NAME, PARENTFOLDER, INHERITTEMPLATE, DEFAULT_TEMPLATE, TITLE, INDEXVALUE, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, RSSDEPLOY, RSSNUMBEROFDOCSTOSHOW, RSSDESCRIPTION, " +
                             "EXCLUDEFROMITERATOR, DEFAULTLANGUAGE, ISPRIVATEFOLDER FROM FOLDER WHERE PROJECT = @PROJECT_ID";

            FbCommand cmd = new FbCommand(cmdText, tx.Connection, tx );
            cmd.Parameters.Add("@PROJECT_ID", projectID);
            FbDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                FolderRow row = Folder.NewFolderRow();

                row.FolderID = reader.GetInt32(0);
                row.Name = reader.GetString(1);
                if (!reader.IsDBNull(2))
                    row.ParentFolderID = reader.GetInt32(2);
                // When INHERITTEMPLATE is "F", the folder's own DEFAULT_TEMPLATE is used, with
                // NULL becoming 0; any other value stores -1.
                if (reader.GetString(3) == "F")
                {
                    row.DefaultTemplate = (reader.IsDBNull(4)) ? 0 : reader.GetInt32(4);
                }
                else
                    row.DefaultTemplate = -1;
                row.Title = "";
                row.Title = reader.GetString(5);

                row.Index = (reader.IsDBNull(6)) ? 0 : reader.GetInt32(6);
                // The two ordering flags are true unless the column is exactly "F", while RSS
                // publishing below needs exactly "T".
                row.OrderSubfoldersByName = reader.GetString(7) != "F";
                row.OrderFilesByName = reader.GetString(8) != "F";
                row.PublishRSS = reader.GetString(9) == "T";
                // A NULL RSSNUMBEROFDOCSTOSHOW falls back to 20 documents.
                if (!reader.IsDBNull( 10 ))
                    row.RSSDocsToPublish = reader.GetInt32(10);
                else
                    row.RSSDocsToPublish = 20;
                row.RSSStreamDescription = reader.GetString(11);
                // A NULL EXCLUDEFROMITERATOR counts as not excluded; only "T" excludes the folder.
                if (!reader.IsDBNull(12))
                    row.ExcludeFromIterators = reader.GetString(12) == "T";
                else
                    row.ExcludeFromIterators = false;
                row.DefaultLanguage = reader.GetInt32( 13 );
                row.IsPrivateFolder = reader.GetString( 14 ) == "T";
                

                Folder.AddFolderRow(row);
            }

            cmd.Dispose();
        }

        /// <summary>
        /// Writes a folder's RSS settings straight to the database in its own transaction; the
        /// in-memory Folder table is not updated, so a reload is needed to see the change there.
        /// </summary>
        public static void UpdateRSS(FbConnection connection, int AFolderID, bool ARSSDeploy, string ADescription, int ADocsToDeploy)
        {
            FbTransaction transaction = connection.BeginTransaction();
            try
            {
                UpdateRSSInternal(transaction, AFolderID, ARSSDeploy, ADescription, ADocsToDeploy);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Updates the three RSS columns of one folder; an unknown folder ID matches no rows and
        /// raises no error.
        /// </summary>
        private static void UpdateRSSInternal(FbTransaction tx, int folderID, bool rssDeploy, string descr, int docsToDeploy)
        {
            string cmdText = "UPDATE FOLDER SET RSSDESCRIPTION = @DESCR, RSSNUMBEROFDOCSTOSHOW = @NUM, " +
                             "RSSDEPLOY = @RSSDEPLOY WHERE FOLDER_ID = @ID";

            FbCommand cmd = new FbCommand(cmdText, tx.Connection, tx );

            cmd.Parameters.Add("@DESCR", descr);
            cmd.Parameters.Add("@NUM", docsToDeploy);
            // The boolean is stored as "T" or "F", the same encoding LoadFoldersInternal reads
            // back, where only "T" sets PublishRSS.
            cmd.Parameters.Add("@RSSDEPLOY", rssDeploy ? "T" : "F");
            cmd.Parameters.Add("@ID", folderID);

            cmd.ExecuteNonQuery();

            cmd.Dispose();
        }

    }
}
