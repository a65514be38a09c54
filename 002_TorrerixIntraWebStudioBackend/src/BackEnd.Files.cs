/*
 * Deletes, moves, copies, renames, locks and reads or writes the stored content of documents and
 * their document items in a Firebird database. Most methods open a connection with GetConnection,
 * begin a transaction and run parameterised commands. On any exception they roll back and rethrow,
 * and they close the connection in a finally block. The Status-returning entry points run their
 * lock and reference checks before touching the database and turn a CoreException into its Status.
 * Content writes pass through InternalSetFileContent, which for text-like documents strips marked
 * blocks, rewrites references into document-ID placeholders, checks the project quota, refreshes
 * the DEPENDS rows and stores the bytes. Manual ordering inside a folder lives in INDEXVALUE, and
 * siblings after a departing document are shifted down to close the gap.
 */
namespace Torrerix.IntraWeb.Studio.Backend {
    using System;
    using System.Data;
    using System.Text;
    using System.Security.Cryptography;

    using Torrerix.Base.Jobs;

    using FirebirdSql.Data.FirebirdClient;

    using Torrerix.IntraWeb.Studio.Backend.DataAccess;

    public partial class BackEnd {

        /// <summary>
        /// Removes one document and the rows that point at it, all inside the caller's transaction;
        /// it never commits or rolls back, so the caller owns both. The steps run in this order:
        /// items, then deployment rows, then folder defaults, then the DOC row itself, then closing
        /// the ordering gap, and finally clearing template links.
        /// </summary>
        public void InternalDeleteDoc(int ADocID, FbTransaction ATransaction) {
            string LSQL;
            FbCommand LCmd;

            // The document is read before anything is deleted, because its name, index and parent
            // folder are still needed for the error message and the reindexing after its row is
            // gone.
            DocInfo LDoc = Torrerix.IntraWeb.Studio.Backend.DataAccess.Document.GetByID(ADocID, ATransaction);

            // Each item's dependency rows and item row are removed before the DOC row is deleted.
            IdNameDS LList = GetDocItemList(ADocID);
            foreach (DataRow LDoItem in LList.List.Rows) {
                InternalDeleteDocItem((int)LDoItem[0], ATransaction);
            }

            LSQL = "DELETE FROM DEPLOYEDDOC WHERE DOC_ID = @AID";
            LCmd = new FbCommand(LSQL, ATransaction.Connection, ATransaction);
            LCmd.Parameters.Add("@AID", FbDbType.Integer);
            LCmd.Parameters[0].Value = ADocID;
            LCmd.ExecuteNonQuery();
            LCmd.Dispose();

            // Folders that used this document as their default template lose that setting and go
            // back to inheriting their template, flagged 'T'.
            LSQL = "UPDATE FOLDER SET DEFAULT_TEMPLATE = NULL, INHERITTEMPLATE = 'T' WHERE DEFAULT_TEMPLATE = @AID";
            LCmd = new FbCommand(LSQL, ATransaction.Connection, ATransaction);
            LCmd.Parameters.Add("@AID", FbDbType.Integer);
            LCmd.Parameters[0].Value = ADocID;
            LCmd.ExecuteNonQuery();
            LCmd.Dispose();

            // Any exception from this delete, whatever its cause, is reported as the document
            // being referenced by other documents, and the message quotes its name. The
            // transaction is left for the caller to roll back.
            try {
                LSQL = "DELETE FROM DOC WHERE DOC_ID = @AID";
                LCmd = new FbCommand(LSQL, ATransaction.Connection, ATransaction);
                LCmd.Parameters.Add("@AID", FbDbType.Integer);
                LCmd.Parameters[0].Value = ADocID;
                LCmd.ExecuteNonQuery();
                LCmd.Dispose();
            } catch {
                throw new ActionNotPossibleOnReferencedDocException("This action is not possible, because there are other documents referencing this document ( "+LDoc.Name+" ).");
            }

            // A non-positive index is left alone. For a positive index, every later sibling moves
            // up one place: deleting index 3 from a folder with 1..5 turns 4 and 5 into 3 and 4.
            if (LDoc.Index > 0) {
                LSQL = "UPDATE DOC SET INDEXVALUE = INDEXVALUE - 1 WHERE FOLDER = @AFOLDERID AND INDEXVALUE > @AINDEX";
                LCmd = new FbCommand(LSQL, ATransaction.Connection, ATransaction);
                LCmd.Parameters.Add("@AFOLDERID", FbDbType.Integer);
                LCmd.Parameters.Add("@AINDEX", FbDbType.Integer);
                LCmd.Parameters[0].Value = LDoc.ParentFolderID;
                LCmd.Parameters[1].Value = LDoc.Index;
                LCmd.ExecuteNonQuery();
                LCmd.Dispose();
            }

            // Documents that used this one as their template have TEMPLATE_ID cleared in the same
            // transaction, after the DOC row is gone.
            LSQL = "UPDATE DOC SET TEMPLATE_ID = NULL WHERE TEMPLATE_ID = @AID";
            LCmd = new FbCommand(LSQL, ATransaction.Connection, ATransaction);
            LCmd.Parameters.Add("@AID", FbDbType.Integer);
            LCmd.Parameters[0].Value = ADocID;
            LCmd.ExecuteNonQuery();
            LCmd.Dispose();
        }

        /// <summary>
        /// Every lock and reference check for every ID runs before any row is touched, so one
        /// locked or referenced document stops the whole batch with nothing deleted. The deletions
        /// then share one transaction and succeed or fail together. An empty array opens and
        /// commits an empty transaction and returns OK.
        /// </summary>
        public Status DeleteDocs(int[] ADocIDs) {

            try {
                // check first that no document is locked or referenced
                foreach (int id in ADocIDs) {
                    CheckDocNotLocked(id);
                    CheckDocNotReferenced(id);
                }

                FbConnection LConn = GetConnection();
                try {
                    FbTransaction LTran = LConn.BeginTransaction();
                    try {
                        foreach (int id in ADocIDs) {
                            InternalDeleteDoc(id, LTran);
                        }
                        // The commit happens only after every document in the array has been
                        // deleted.
                        LTran.Commit();
                    }
                    catch {
                        // The rollback undoes the documents already deleted in this batch. The
                        // rethrow lets a CoreException become the returned Status, while any other
                        // exception reaches the caller.
                        LTran.Rollback();
                        throw;
                    }
                }
                finally {
                    CloseConnection(LConn);
                }
                return Status.OK;
            }
            catch (CoreException e) {
                // Only CoreException is turned into a Status here; other exception types
                // propagate.
                return e.Status;
            }
        }

        /// <summary>
        /// Deletes a single document using the same pattern as DeleteDocs: lock and reference
        /// checks, then one transaction around InternalDeleteDoc.
        /// </summary>
        public Status DeleteDoc(int ADocID) {

            try {
                CheckDocNotLocked(ADocID);
                CheckDocNotReferenced(ADocID);

                FbConnection LConn = GetConnection();
                try {
                    FbTransaction LTran = LConn.BeginTransaction();
                    try {
                        InternalDeleteDoc(ADocID, LTran);
                        LTran.Commit();
                    }
                    catch {
                        LTran.Rollback();
                        throw;
                    }
                }
                finally {
                    CloseConnection(LConn);
                }
                return Status.OK;
            }
            catch (CoreException e) {
                return e.Status;
            }
        }

        /// <summary>
        /// Removes the item's DEPENDS rows first and then the item row, inside the caller's
        /// transaction and without committing.
        /// </summary>
        public void InternalDeleteDocItem(int ADocItemID, FbTransaction ATransaction) {

            string LSQL = "DELETE FROM DEPENDS WHERE DOCITEM_ID = @ADOCITEMID";
            FbCommand LCmd = new FbCommand(LSQL, ATransaction.Connection, ATransaction);
            LCmd.Parameters.Add("@ADOCITEMID", FbDbType.Integer);
            LCmd.Parameters[0].Value = ADocItemID;
            LCmd.ExecuteNonQuery();
            LCmd.Dispose();

            LSQL = "DELETE FROM DOCITEM WHERE DOCITEM_ID = @ADOCITEMID";
            LCmd = new FbCommand(LSQL, ATransaction.Connection, ATransaction);
            LCmd.Parameters.Add("@ADOCITEMID", FbDbType.Integer);
            LCmd.Parameters[0].Value = ADocItemID;
            LCmd.ExecuteNonQuery();
            LCmd.Dispose();
        }

        /// <summary>
        /// Only the item's lock is checked here; unlike the document delete, no reference check
        /// runs before it.
        /// </summary>
        public Status DeleteDocItem(int ADocItemID) {

            try {
                CheckDocItemNotLocked(ADocItemID);

                FbConnection LConn = GetConnection();
                try {
                    FbTransaction LTran = LConn.BeginTransaction();
                    try {
                        InternalDeleteDocItem(ADocItemID, LTran);
                        LTran.Commit();
                    }
                    catch {
                        LTran.Rollback();
                        throw;
                    }
                }
                finally {
                    CloseConnection(LConn);
                }
                return Status.OK;
            }
            catch (CoreException e) {
                return e.Status;
            }
        }

        /// <summary>
        /// Returns one more than the highest INDEXVALUE in the folder: a maximum of 7 gives 8, and
        /// an empty folder or one whose values are all NULL gives 1. It reads through its own
        /// connection and transaction rather than any transaction the caller has open.
        /// </summary>
        private int GetNewIndexForDoc(int AFolderID) {
            int LResult;
            FbConnection LConn = GetConnection();
            try {
                FbTransaction LTran = LConn.BeginTransaction();
                try {
                    LResult = 0;
                    FbCommand LCmd = new FbCommand("SELECT MAX(INDEXVALUE) FROM DOC WHERE FOLDER = " + AFolderID.ToString(), LConn, LTran);
                    FbDataReader LReader = LCmd.ExecuteReader();
                    // MAX over no rows, or over only NULLs, yields a single NULL row, which leaves
                    // LResult at 0.
                    if (LReader.Read() && !LReader.IsDBNull(0)) {
                        LResult = LReader.GetInt32(0);
                    }
                    LReader.Close();
                    LCmd.Dispose();
                    return LResult + 1;
                }
                catch {
                    LTran.Rollback();
                    throw;
                }
            }
            finally {
                CloseConnection(LConn);
            }
        }

        /// <summary>
        /// Delegates to the data-access helper inside a fresh transaction, then commits before
        /// returning the value it computed.
        /// </summary>
        private int GetNewIndexForFolder(int AFolderID) {
            int LResult;
            FbConnection LConn = GetConnection();
            try {
                FbTransaction LTran = LConn.BeginTransaction();
                try {
                    LResult = Torrerix.IntraWeb.Studio.Backend.DataAccess.Folder.GetNewIndexForFolderInternal(AFolderID, LTran);
                    LTran.Commit();
                    return LResult;
                }
                catch {
                    LTran.Rollback();
                    throw;
                }
            }
            finally {
                CloseConnection(LConn);
            }
        }

        /// <summary>
        /// Each document is moved by its own MoveFileTo call with its own checks and transaction.
        /// An exception stops the loop, and the documents moved before it stay moved.
        /// </summary>
        public void MoveDocuments(int[] ADocIDs, int ADestination) {
            foreach (int id in ADocIDs) {
                MoveFileTo(id, ADestination);
            }
        }

        /// <summary>
        /// Copies each document one at a time through CopyDocument, passing an empty string as the
        /// third argument; an exception stops the remaining copies.
        /// </summary>
        public void CopyDocuments(int[] ADocIDs, int ADestination) {
            foreach (int id in ADocIDs) {
                CopyDocument(id, ADestination, "");
            }
        }

        /// <summary>
        /// The document must not be locked, and the target folder must not already hold an object
        /// with the same name. The document and both folders are loaded before the transaction
        /// starts.
        /// </summary>
        public void MoveFileTo(int ADocID, int ANewFolderID) {
            CheckDocNotLocked(ADocID);

            DocInfo LDoc = GetDoc(ADocID);
            FolderInfo LFolder = GetFolder(ANewFolderID);
            FolderInfo LOldFolder = GetFolder(LDoc.ParentFolderID);

            CheckObjectNotExists(ANewFolderID, LDoc.Name);

            FbConnection LConn = GetConnection();
            try {
                FbTransaction LTran = LConn.BeginTransaction();
                try {
                    string LSQL = "UPDATE DOC SET FOLDER = @APARENT, INDEXVALUE = @AINDEX WHERE DOC_ID = @AID";
                    FbCommand LCmd = new FbCommand(LSQL, LConn, LTran);
                    LCmd.Parameters.Add("@APARENT", FbDbType.Integer);
                    LCmd.Parameters.Add("@AID", FbDbType.Integer);
                    LCmd.Parameters.Add("@AINDEX", FbDbType.Integer);
                    LCmd.Parameters[0].Value = ANewFolderID;
                    LCmd.Parameters[1].Value = ADocID;
                    // A folder ordered by name gets no index value assigned. Otherwise the
                    // document goes to the end of the target folder: if the target holds indices
                    // 1..4, it gets 5.
                    if (!LFolder.OrderFilesByName) {
                        LCmd.Parameters[2].Value = GetNewIndexForDoc(ANewFolderID);
                    }
                    LCmd.ExecuteNonQuery();
                    LCmd.Dispose();

                    // every sibling that comes after this file... decrease its index by 1
                    if (!LOldFolder.OrderFilesByName && LDoc.Index > 0) {
                        // This runs only when the old folder is manually ordered and the document
                        // had a positive index. It uses the old index read before the move to
                        // close the gap left behind.
                        LSQL = "UPDATE DOC SET INDEXVALUE = INDEXVALUE - 1 WHERE FOLDER = @AFOLDERID AND INDEXVALUE > @AINDEX";
                        LCmd = new FbCommand(LSQL, LConn, LTran);
                        LCmd.Parameters.Add("@AFOLDERID", FbDbType.Integer);
                        LCmd.Parameters.Add("@AINDEX", FbDbType.Integer);
                        LCmd.Parameters[0].Value = LOldFolder.ID;
                        LCmd.Parameters[1].Value = LDoc.Index;
                        LCmd.ExecuteNonQuery();
                        LCmd.Dispose();
                    }

                    LTran.Commit();

                    // Both change signals are raised only after the commit succeeds.
                    SignalDocReferenceModified(ADocID);

                    SignalDocModified(ADocID);
                }
                catch {
                    LTran.Rollback();
                    throw;
                }
            }
            finally {
                CloseConnection(LConn);
            }
        }

        /// <summary>
        /// The ID, the new name and the lock are validated first. The name-clash check is skipped
        /// when only the letter case changes, so "Index" can become "index" without tripping over
        /// itself.
        /// </summary>
        public void RenameFile(int ADocID, string ANewName) {

            DocInfo LDoc = CheckValidDocID(ADocID);
            CheckValidName(ANewName, true);
            CheckDocNotLocked(ADocID);
            if (LDoc.Name.ToUpper() != ANewName.ToUpper()) {
                CheckObjectNotExists(LDoc.ParentFolderID, ANewName);
            }

            FbConnection LConn = GetConnection();
            try {
                FbTransaction LTran = LConn.BeginTransaction();
                try {
                    string LSQL = "UPDATE DOC SET NAME = @ANAME WHERE DOC_ID= @AID";
                    FbCommand LCmd = new FbCommand(LSQL, LConn, LTran);
                    LCmd.Parameters.Add("@ANAME", FbDbType.VarChar);
                    LCmd.Parameters.Add("@AID", FbDbType.Integer);
                    LCmd.Parameters[0].Value = ANewName;
                    LCmd.Parameters[1].Value = ADocID;
                    LCmd.ExecuteNonQuery();
                    LCmd.Dispose();

                    LTran.Commit();

                    SignalDocReferenceModified(ADocID);

                    SignalDocModified(ADocID);

                    // Renaming to "index" or "default", in any letter case, turns off the
                    // document's RSS feed inclusion; this happens after the commit, through a
                    // separate call.
                    if ((ANewName.ToLower() == "index") || (ANewName.ToLower() == "default")) {
                        SetIncludeDocInRSSFeed(ADocID, false);
                    }
                }
                catch {
                    LTran.Rollback();
                    throw;
                }
            }
            finally {
                CloseConnection(LConn);
            }
        }

        /// <summary>
        /// Marks the item as in sync ('T'); MarkDocItemOutSync below stores 'F'.
        /// </summary>
        public void MarkDocItemInSync(int ADocItemID) {
            DoUpdate("UPDATE DOCITEM SET ISINSYNC='T' WHERE DOCITEM_ID=@AID", ADocItemID);
        }

        public void MarkDocItemOutSync(int ADocItemID) {
            DoUpdate("UPDATE DOCITEM SET ISINSYNC='F' WHERE DOCITEM_ID=@AID", ADocItemID);
        }

        /// <summary>
        /// The update matches only while LOCKEDBY is NULL, so the result is true only when this
        /// call took the lock. An item that is already locked, even by the current user, or an ID
        /// with no row returns false.
        /// </summary>
        public bool LockFile(int ADocItemID) {
            FbConnection LConn = GetConnection();
            try {
                FbTransaction LTran = LConn.BeginTransaction();
                try {
                    string LSQL = "UPDATE DOCITEM SET LOCKEDBY = @AUSERID WHERE DOCITEM_ID = @AID AND LOCKEDBY IS NULL";
                    FbCommand LCmd = new FbCommand(LSQL, LConn, LTran);
                    // Parameters are added as @AID then @AUSERID, the reverse of their order in
                    // the SQL text. The indexed assignments below follow this Add order, so index
                    // 0 is the item ID.
                    LCmd.Parameters.Add("@AID", FbDbType.Integer);
                    LCmd.Parameters.Add("@AUSERID", FbDbType.Integer);
                    LCmd.Parameters[0].Value = ADocItemID;
                    LCmd.Parameters[1].Value = GetUserID();
                    int LRecsAffected = LCmd.ExecuteNonQuery();
                    LCmd.Dispose();
                    LTran.Commit();

                    return LRecsAffected == 1;
                }
                catch {
                    LTran.Rollback();
                    throw;
                }
            }
            finally {
                CloseConnection(LConn);
            }
        }

        /// <summary>
        /// Clears the lock whoever holds it; an ID with no row changes nothing and raises no error.
        /// </summary>
        public void UnLockFile(int ADocItemID) {
            FbConnection LConn = GetConnection();
            try {
                FbTransaction LTran = LConn.BeginTransaction();
                try {
                    string LSQL = "UPDATE DOCITEM SET LOCKEDBY = NULL WHERE DOCITEM_ID = @AID";
                    FbCommand LCmd = new FbCommand(LSQL, LConn, LTran);
                    LCmd.Parameters.Add("@AID", FbDbType.Integer);
                    LCmd.Parameters[0].Value = ADocItemID;
                    LCmd.ExecuteNonQuery();
                    LCmd.Dispose();
                    LTran.Commit();
                }
                catch {
                    LTran.Rollback();
                    throw;
                }
            }
            finally {
                CloseConnection(LConn);
            }
        }

        /// <summary>
        /// Creates a folder named "$Skins" under the project's root folder and then records its ID
        /// in the project's SKINSFOLDER column with a separate DoUpdate call.
        /// </summary>
        public FolderInfo CreateSkinsFolder(int AProjectID) {
            ProjectInfo LProj = GetProject(AProjectID);
            FolderInfo LNewFolder = CreateFolder(LProj.RootFolderID, "$Skins");

            DoUpdate("UPDATE PROJECT SET SKINSFOLDER = " + LNewFolder.ID.ToString() + " WHERE PROJECT_ID = " + LProj.ID.ToString());

            return LNewFolder;
        }

        /// <summary>
        /// Searches the document's parent folder for a same-named document whose type is Variable
        /// or IncludeVariable. A same-named document of another type does not stop the search. When
        /// ARecursive is set, the search climbs through parent folders until the folder ID drops
        /// below zero; otherwise only the parent folder is checked.
        /// </summary>
        public DocInfo GetVariable(DocInfo ADoc, string AName, bool ARecursive) {

            int LFolderID = ADoc.ParentFolderID;
            DocInfo LDoc = null;
            while (LFolderID >= 0) {

                LDoc = GetDocumentByName(LFolderID, AName, false);
                if (LDoc != null) {

                    if ((LDoc.DocumentType == DocumentType.Variable) || (LDoc.DocumentType == DocumentType.IncludeVariable)) {
                        return LDoc;
                    }
                }
                if (!ARecursive) {
                    return null;
                }

                FolderInfo LFolder = GetFolder(LFolderID);

                LFolderID = LFolder.ParentFolderID;
            }
            return null;
        }

        /// <summary>
        /// Looks up a variable by name in the project's root folder only, with no climbing, and
        /// returns null when the name is missing or is not a variable type.
        /// </summary>
        public DocInfo GetVariable(int AProjectID, string AName) {
            ProjectInfo LProj = GetProject(AProjectID);
            int LFolderID = LProj.RootFolderID;

            DocInfo LDoc = null;

            LDoc = GetDocumentByName(LFolderID, AName, false);
            if (LDoc != null) {
                if ((LDoc.DocumentType == DocumentType.Variable) || (LDoc.DocumentType == DocumentType.IncludeVariable)) {
                    return LDoc;
                }
            }
            return null;
        }

        /// <summary>
        /// A null array becomes an empty string; anything else is decoded as UTF-8.
        /// </summary>
        public string FileContentToString(byte[] AFileContent) {
            if (AFileContent == null) {
                return "";
            }
            return UTF8Encoding.UTF8.GetString(AFileContent);
        }

        public byte[] StringToFileContent(string AString) {
            return UTF8Encoding.UTF8.GetBytes(AString);
        }

        /// <summary>
        /// Picks the content source from the render type and returns the bytes in Status.Result. A
        /// render type not listed here leaves the result null.
        /// </summary>
        public Status GetFileContent(int docItemID, int projectID, ContentRenderType contentRenderType) {
            try {
                byte[] LContent = null;
                switch (contentRenderType) {
                    case ContentRenderType.Deploy:
                        // The Deploy and Relink branches use whatever renderer _renderer holds at
                        // call time, including one left behind by an earlier Preview call.
                        LContent = _renderer.GetFileContentForPublishing(docItemID, projectID, -1);
                        break;
                    case ContentRenderType.Edit:
                        LContent = GetFileContentForEdit(docItemID, projectID, -1);
                        break;
                    case ContentRenderType.Raw:
                        LContent = GetFileContentRaw(docItemID);
                        break;
                    case ContentRenderType.Relink:
                        LContent = _renderer.GetFileContentForRelink(docItemID);
                        break;
                    case ContentRenderType.Preview:
                        // A renderer is built for every preview, with the requested project, its
                        // default deploy and current document. It is then kept on the instance.
                        {
                            // Preview fails with a CoreException when the project has no default
                            // deploy, before any renderer is built.
                            DeployInfo LDeployInfo = GetDefaultDeploy(projectID);
                            if (LDeployInfo == null) {
                                throw CoreException.Error("There is no default publishing location defined.");
                            }
                            _renderer = new Renderer(this, projectID, LDeployInfo.ID, ContentRenderType.Preview);
                            DocItemInfo LDocItem = GetDocItem(docItemID);
                            _renderer.CurrentDoc = GetDoc(LDocItem.Doc_ID);
                        }
                        LContent = _renderer.GetFileContentForPreview(docItemID, projectID, -1);
                        break;
                }

                Status LStatus = Status.OK;
                LStatus.Result = LContent;
                return LStatus;

            }
            catch (CoreException e) {
                return e.Status;
            }
        }

        /// <summary>
        /// Returns an empty array when no row matches or DATA is NULL. If several rows were
        /// returned, the last non-null value would win.
        /// </summary>
        public byte[] GetFileContentRaw(int docItemID) {
            byte[] LResult = new byte[0];
            FbConnection LConn = GetConnection();
            try {
                FbTransaction LTran = LConn.BeginTransaction();
                try {
                    string LSQL = "SELECT DATA FROM DOCITEM WHERE DOCITEM_ID = @AID";
                    FbCommand LCmd = new FbCommand(LSQL, LConn, LTran);
                    LCmd.Parameters.Add("@AID", FbDbType.Integer);
                    LCmd.Parameters[0].Value = docItemID;
                    FbDataReader LReader = LCmd.ExecuteReader();
                    try {
                        while (LReader.Read()) {
                            if (!LReader.IsDBNull(0)) {
                                LResult = (byte[])LReader.GetValue(0);
                            }
                        }
                    }
                    finally {
                        LReader.Close();
                        LCmd.Dispose();
                    }

                    LTran.Commit();
                }
                catch {
                    LTran.Rollback();
                    throw;
                }
            }
            finally {
                CloseConnection(LConn);
            }
            return LResult;
        }

        /// <summary>
        /// Returns the stored bytes. For Unset, Variable and Text documents it decodes them as
        /// UTF-8 and re-encodes them, which turns any invalid byte sequences into U+FFFD
        /// replacement characters.
        /// </summary>
        public byte[] GetFileContentForEdit(int docItemID, int projectID, int languageID) {
            byte[] LResult = new byte[0];

            LResult = GetFileContentRaw(docItemID);

            DocItemInfo LDocItem = GetDocItem(docItemID);
            DocInfo LDoc = GetDoc(LDocItem.Doc_ID);

            if ((LDoc.DocumentType == DocumentType.Unset) || (LDoc.DocumentType == DocumentType.Variable)
                || (LDoc.DocumentType == DocumentType.Text)) {

                string LS = FileContentToString(LResult);
                LResult = StringToFileContent(LS);
            }
            return LResult;
        }

        /// <summary>
        /// The byte variant decodes UTF-8, runs the string rewrite, and re-encodes the result.
        /// </summary>
        public byte[] ConvertToUniqueRefs(FolderInfo AParentFolder, byte[] AContent) {
            string LS = FileContentToString(AContent);
            LS = ConvertToUniqueRefs(AParentFolder, LS);
            return StringToFileContent(LS);
        }

        /// <summary>
        /// Callback for SmartReplace: the state object must be a FolderInfo. It resolves the
        /// trimmed text as a URL relative to that folder. A match yields a placeholder, for example
        /// document 42 becomes "{%URL.DOC.42%}"; otherwise the original text is returned untouched.
        /// </summary>
        public string ReplaceFunc(string ASource, object AO) {
            FolderInfo LFolderInfo = (FolderInfo)AO;
            DocInfo LDoc = GetDocFromUrl(0, LFolderInfo, ASource.Trim());
            if (LDoc != null) {
                return "{%URL.DOC." + LDoc.ID.ToString() + "%}";
            }
            return ASource;
        }

        /// <summary>
        /// Rewrites the values of SRC, HREF and BACKGROUND attributes and then url(...) patterns,
        /// with each pass working on the output of the previous one.
        /// </summary>
        public string ConvertToUniqueRefs(FolderInfo AParentFolder, string AContent) {
            AContent = ConvertToUniqueRefs(AParentFolder, AContent, "SRC");
            AContent = ConvertToUniqueRefs(AParentFolder, AContent, "HREF");
            AContent = ConvertToUniqueRefs(AParentFolder, AContent, "BACKGROUND");

            AContent = SmartReplace(AContent, "url(*)", ReplaceFunc, false, AParentFolder);                        

            return AContent;
        }

        /// <summary>
        /// Matching is case-insensitive through an uppercased copy, so AWhichTag must already be
        /// uppercase. Any occurrence of the word is inspected, not only attribute names. Only
        /// double-quoted values are rewritten; single-quoted or unquoted values are skipped.
        /// </summary>
        public string ConvertToUniqueRefs(FolderInfo AParentFolder, string AContent, string AWhichTag) {
            int LStartPos = 0;


            string LUpperC = AContent.ToUpper();
            // Trace for `<img src = "a.png">`: SRC is found at 5, so LStart is 8. Skipping " = "
            // reaches the quote at 11, LStart becomes 12, the closing quote is at 17, and LUrl is
            // "a.png".
            int LStart = LUpperC.IndexOf(AWhichTag, LStartPos);
            while (LStart != -1) {

                LStart = LStart + AWhichTag.Length;


                // Spaces and '=' are skipped between the word and its value; the bounds check
                // stops the skip at the end of the content.
                while (LStart < AContent.Length && AContent.Substring(LStart, 1).IndexOfAny(" =".ToCharArray()) != -1) {
                    LStart++;
                }

                string LTemp = LStart < AContent.Length ? AContent.Substring(LStart, 1) : "";
                if (LTemp == "\"") {
                    LStart++;
                    int FirstPos = AContent.IndexOf("\"", LStart);
                    // An empty value "" gives FirstPos == LStart, and a missing closing quote
                    // gives -1; both are skipped without a rewrite.
                    if (FirstPos > LStart) {
                        string LUrl = AContent.Substring(LStart, FirstPos - LStart);
                        DocInfo LDoc = GetDocFromUrl(0, AParentFolder, LUrl);
                        if (LDoc != null) {
                            LUrl = "{%URL.DOC." + LDoc.ID.ToString() + "%}";
                            // The replacement changes the content's length, so the uppercase copy
                            // is rebuilt to keep positions aligned with AContent.
                            AContent = AContent.Substring(0, LStart) + LUrl + AContent.Substring(FirstPos);
                            LUpperC = AContent.ToUpper();
                        }
                        // LUrl holds either the placeholder or the original value, so the search
                        // resumes just after whichever text now sits there and never rescans a
                        // placeholder.
                        LStartPos = LStart + LUrl.Length;
                    }
                    else {
                        LStartPos = LStart;
                    }
                }
                else {
                    LStartPos = LStart;
                }

                LStart = LUpperC.IndexOf(AWhichTag, LStartPos);
            }

            return AContent;
        }

        /// <summary>
        /// CheckDocItemLocked runs first, and its CoreException becomes the returned Status. A null
        /// title or summary leaves that field unchanged. The unlock comes last, so it happens only
        /// when every earlier step succeeded.
        /// </summary>
        public Status SetFileContent(int ADocItemID, byte[] AContent, ContentRenderType AConvert, string ATitle,
                                     string ASummary, bool AUnlock) {

            try {
                CheckDocItemLocked(ADocItemID);

                InternalSetFileContent(ADocItemID, AContent, AConvert);

                if (ATitle != null) {
                    SetDocItemTitle(ADocItemID, ATitle);
                }
                if (ASummary != null) {
                    SetDocItemSummary(ADocItemID, ASummary);
                }
                // mark other document items in wrong sync
                DocItemInfo LDocItem = GetDocItem(ADocItemID);
                DocInfo LDoc = GetDoc(LDocItem.Doc_ID);

                if (LDoc.DefaultDocItemID == ADocItemID) {
                    // Both updates are needed and their order matters: the first marks every item
                    // of the document out of sync, including this one, and the second restores
                    // this item to in sync. This happens only when the saved item is the
                    // document's default item.
                    DoUpdate("update DOCITEM set ISINSYNC = 'F' where DOC_ID = @AID", LDocItem.Doc_ID);
                    DoUpdate("update DOCITEM set ISINSYNC = 'T' where DOCITEM_ID = @AID", ADocItemID);
                }

                if (AUnlock) {
                    UnLockFile(ADocItemID);
                }
                return Status.OK;

            }
            catch (CoreException e) {
                return e.Status;
            }
        }

        /// <summary>
        /// Performs the same lock check and content write as the longer overload, with no title,
        /// summary, sync-flag or unlock handling.
        /// </summary>
        public Status SetFileContent(int ADocItemID, byte[] AContent, ContentRenderType AConvert) {

            try {

                CheckDocItemLocked(ADocItemID);

                InternalSetFileContent(ADocItemID, AContent, AConvert);
                return Status.OK;
            }
            catch (CoreException e) {
                return e.Status;
            }
        }


        /// <summary>
        /// Replaces the item's DEPENDS rows with those computed from the new content, which are
        /// worked out before the connection opens. Because delete and inserts share one
        /// transaction, a failure keeps the old rows.
        /// </summary>
        private void UpdateDependancies(DocInfo ADoc, int ADocItemID, byte[] AContent) {

            IDDS LDeps = GetDependencies(ADoc, ADocItemID, AContent, true);

            FbConnection LConn = GetConnection();
            try {
                FbTransaction LTran = LConn.BeginTransaction();
                try {
                    string LSQL = "DELETE FROM DEPENDS WHERE DOCITEM_ID = @AID";
                    FbCommand LCmd = new FbCommand(LSQL, LConn, LTran);
                    LCmd.Parameters.Add("@AID", FbDbType.Integer);
                    LCmd.Parameters[0].Value = ADocItemID;
                    LCmd.ExecuteNonQuery();
                    LCmd.Dispose();

                    LSQL = "INSERT INTO DEPENDS (DEPENDS_ID, DOCITEM_ID, DEPENDS_ON_DOC_ID) VALUES (@ADEPID, @AID, @ADOCID);";
                    foreach (IDDS.ListRow LRow in LDeps.List) {
                        LCmd = new FbCommand(LSQL, LConn, LTran);
                        LCmd.Parameters.Add("@ADEPID", FbDbType.Integer);
                        LCmd.Parameters.Add("@AID", FbDbType.Integer);
                        LCmd.Parameters.Add("@ADOCID", FbDbType.Integer);
                        // Each dependency row draws a fresh ID from the GUNIQUE_ID generator
                        // inside the same transaction.
                        LCmd.Parameters[0].Value = GetNewID("GUNIQUE_ID", LTran);
                        LCmd.Parameters[1].Value = ADocItemID;
                        // The first column of each dependency row is parsed as the ID of the
                        // document depended on.
                        LCmd.Parameters[2].Value = int.Parse(LRow[0].ToString());
                        LCmd.ExecuteNonQuery();
                        LCmd.Dispose();
                    }
                    LTran.Commit();
                }
                catch {
                    LTran.Rollback();
                    // dont rethrow
                    // it's Ok if it fails sometimes, it's not critical
                }
            }
            finally {
                CloseConnection(LConn);
            }
        }


        /// <summary>
        /// Rebuilds the dependencies of every item of the document from its stored raw content, one
        /// transaction per item.
        /// </summary>
        private void UpdateDependancies(DocInfo ADoc) {

            IdNameDS LList = GetDocItemList(ADoc.ID);
            foreach (IdNameDS.ListRow LRow in LList.List) {
                UpdateDependancies(ADoc, (int)LRow[0], GetFileContentRaw((int)LRow[0]));
            }
        }

        /// <summary>
        /// Cuts each block from the opening marker through the closing marker, both included; 13 is
        /// the length of "&lt;!-- /IWS --&gt;". For example "a&lt;!-- IWS --&gt;x&lt;!-- /IWS
        /// --&gt;b" becomes "ab". The search restarts from the beginning after each cut, and an
        /// opening marker with no closing marker stops the loop with the rest left as is.
        /// </summary>
        private string RemoveIWSComments(string ACode) {
            int LStart = ACode.IndexOf("<!-- IWS -->");
            while (LStart != -1) {
                int LEnd = ACode.IndexOf("<!-- /IWS -->", LStart);
                if (LEnd == -1) {
                    break;
                }
                ACode = ACode.Substring(0, LStart) + ACode.Substring(LEnd + 13);
                LStart = ACode.IndexOf("<!-- IWS -->");
            }
            return ACode;
        }

        private void CheckQuota(int projectID, int contentLength) {
            ProjectInfo LProjectInfo = GetProject(projectID);

            // A quota of -1 means unlimited. Otherwise the current project size plus the new
            // content length must not exceed the quota: with a quota of 1000 and a size of 900,
            // 150 bytes fails (1050) while 100 bytes passes (1000).
            if ((LProjectInfo.Quota != -1) && ((LProjectInfo.Size + contentLength) > LProjectInfo.Quota)) {
                Status LStatus = Status.ERROR;
                LStatus.Message = "You may not exceed the project size quota.";
                throw new CoreException(LStatus);
            }

        }
        /// <summary>
        /// Writes an item's content. For text-like documents, and only when a conversion is
        /// requested, it first strips marked blocks, rewrites references and refreshes
        /// dependencies. It checks the quota, stores the bytes with their size and a local
        /// timestamp, and then starts the after-save processing.
        /// </summary>
        private void InternalSetFileContent(int ADocItemID, byte[] AContent, ContentRenderType AConvert) {

            DocItemInfo LDocItem = GetDocItem(ADocItemID);
            DocInfo LDoc = GetDoc(LDocItem.Doc_ID);

            bool LHandled = false;

            // Template is converted here, though the edit path does not treat it as text. The
            // quota check and dependency refresh use the converted length and bytes.
            if (AConvert != ContentRenderType.None) {
                if ((LDoc.DocumentType == DocumentType.Unset) || (LDoc.DocumentType == DocumentType.Variable) || (LDoc.DocumentType == DocumentType.Text) || (LDoc.DocumentType == DocumentType.Template)) {

                    AContent = StringToFileContent(RemoveIWSComments(FileContentToString(AContent)));

                    AContent = ConvertToUniqueRefs(GetFolder(LDoc.ParentFolderID), AContent);
                    CheckQuota(LDoc.ProjectID, AContent.Length);

                    LHandled = true;
                    UpdateDependancies(LDoc, ADocItemID, AContent);
                }
            }

            // Unconverted content is quota-checked only when it is non-null; null content is never
            // checked.
            if (!LHandled) {
                if (AContent != null) {
                    CheckQuota(LDoc.ProjectID, AContent.Length);
                }
            }

            FbConnection LConn = GetConnection();
            try {
                FbTransaction LTran = LConn.BeginTransaction();
                try {
                    string LSQL = "UPDATE DOCITEM SET DATASIZE = @ADATASIZE, DATA = @ADATA, MODIFIED = @AMODIFIED WHERE DOCITEM_ID = @AID";
                    FbCommand LCmd = new FbCommand(LSQL, LConn, LTran);
                    LCmd.Parameters.Add("@ADATA", FbDbType.Binary);
                    LCmd.Parameters.Add("@ADATASIZE", FbDbType.Integer);
                    LCmd.Parameters.Add("@AID", FbDbType.Integer);
                    LCmd.Parameters.Add("@AMODIFIED", FbDbType.TimeStamp);
                    // Null content stores a NULL DATA value with a DATASIZE of 0.
                    if (AContent != null) {
                        LCmd.Parameters[0].Value = AContent;
                        LCmd.Parameters[1].Value = AContent.Length;
                    }
                    else {
                        LCmd.Parameters[0].Value = null;
                        LCmd.Parameters[1].Value = 0;
                    }
                    LCmd.Parameters[2].Value = ADocItemID;
                    LCmd.Parameters[3].Value = System.DateTime.Now;
                    LCmd.ExecuteNonQuery();
                    LCmd.Dispose();

                    LTran.Commit();

                    // A Relink save runs the after-save work synchronously on this thread with a
                    // temporary FStatus whose Project field holds the item ID. The previous
                    // FStatus is restored even if that work throws. Every other save queues a
                    // SaveDocItem asynchronous action instead.
                    if (AConvert == ContentRenderType.Relink) {
                        // SYNC CALL
                        AsyncActionStatus LOldStatus = FStatus;
                        try {
                            FStatus = new AsyncActionStatus();
                            FStatus.Project = ADocItemID;
                            ThreadDoAfterDocitemSave();
                        }
                        finally {
                            FStatus = LOldStatus;
                        }

                    }
                    else {
                        DoAsyncAction((int)AsyncActionCode.SaveDocItem, ADocItemID, false);
                    }
                }
                catch {
                    LTran.Rollback();
                    throw;
                }
            }
            finally {
                CloseConnection(LConn);
            }
        }

        /// <summary>
        /// Returns the DOC row's DESCRIPTION, or an empty string when no row matches; if several
        /// rows came back, the last one read would win.
        /// </summary>
        public string GetFileDescription(int AFileID) {
            string LResult = "";
            FbConnection LConn = GetConnection();
            try {
                FbTransaction LTran = LConn.BeginTransaction();
                try {
                    string LSQL = "SELECT DESCRIPTION FROM DOC WHERE DOC_ID = @AID";
                    FbCommand LCmd = new FbCommand(LSQL, LConn, LTran);
                    LCmd.Parameters.Add("@AID", FbDbType.Integer);
                    LCmd.Parameters[0].Value = AFileID;
                    FbDataReader LReader = LCmd.ExecuteReader();
                    try {
                        while (LReader.Read()) {
                            LResult = LReader.GetString(0);
                        }
                    }
                    finally {
                        LReader.Close();
                        LCmd.Dispose();
                    }

                    LTran.Commit();
                }
                catch {
                    LTran.Rollback();
                    throw;
                }
            }
            finally {
                CloseConnection(LConn);
            }
            return LResult;
        }
    }
}
