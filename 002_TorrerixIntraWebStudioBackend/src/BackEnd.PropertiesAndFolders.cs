/*
 * Implements folder and document operations of the studio backend against a Firebird database:
 * changing document and folder properties, resolving and setting templates and stylesheets,
 * counting, moving, renaming and deleting folders, deleting roles, swapping a project's skin and
 * reading or removing deploy records. Most setters follow one pattern: open a connection, begin a
 * transaction, run a parameterized UPDATE, commit, then raise the matching Signal* notification,
 * with rollback and rethrow on failure and the connection closed in finally. Folder-tree work
 * recurses through GetFolderList and GetFileList, treating column 0 of each returned row as the
 * child ID. InternalDeleteFolder and MoveFolderTo keep sibling INDEXVALUE numbering gap-free by
 * shifting later siblings down by one when a folder leaves its parent.
 */
#region Using directives

using System;
using System.Data;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using System.Security.Policy;
using System.Reflection.Emit;
using Torrerix.Base.Jobs;
using FirebirdSql.Data.FirebirdClient;

#endregion

namespace Torrerix.IntraWeb.Studio.Backend
{
	public partial class BackEnd
    {
        /// <summary>
        /// Repoints a project's documents from its current skin folder to newSkinFolderID by
        /// calling ReplaceTemplate for the "main" document and for each type-4 document found in
        /// the old skin folder.
        /// </summary>
        public void ApplySkinToProject(int projectID, int newSkinFolderID)
        {
            int skinID = GetIntValue("SELECT CURRENTSKIN FROM PROJECT WHERE PROJECT_ID = " + projectID.ToString());
            // A stored skin of -1 skips all template swapping; only the CURRENTSKIN update at the
            // end still runs.
            if (skinID != -1)
            {
                DocInfo oldTemplate = GetDocumentByName(skinID, "main", false);
                DocInfo newTemplate = GetDocumentByName(newSkinFolderID, "main", false);
                // The "main" swap needs a "main" document in both the old and the new skin folder;
                // if either lookup returns null, this step is skipped.
                if ((oldTemplate != null) && (newTemplate != null))
                {
                    ReplaceTemplate(projectID, oldTemplate.ID, newTemplate.ID, true);
                }

                IdNameDS skinFiles = CreateDataSet("SELECT DOC_ID, NAME FROM DOC WHERE FOLDER = " + skinID + " AND DOCUMENT_TYPE = 4");
                foreach (IdNameDS.ListRow row in skinFiles.List)
                {
                    // Each old skin document is matched by name in the new skin folder; when no
                    // match exists, the new "main" template takes its place.
                    DocInfo temp = GetDocumentByName(newSkinFolderID, row.Name, false);
                    if (temp == null)
                        temp = newTemplate;

                    ReplaceTemplate(projectID, row.ID, temp.ID, true);
                }
            }
            // Runs whether or not the project had a current skin, so the new folder becomes the
            // recorded skin in both cases.
            DoUpdate("UPDATE PROJECT SET CURRENTSKIN = " + newSkinFolderID + " WHERE PROJECT_ID = " + projectID);
        }

        /// <summary>
        /// Writes a document's DESCRIPTION; the description is bound as a parameter, while the
        /// integer ID is embedded into the SQL text.
        /// </summary>
        public void SetFileDescription(int AFileID, string AValue)
        {
            FbConnection con = GetConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();
                try
                {
                    string SQL = "UPDATE DOC SET DESCRIPTION = @ADESCRIPTION WHERE DOC_ID = " + AFileID.ToString();
                    FbCommand cmd = new FbCommand(SQL, con, trans);
                    cmd.Parameters.Add("@ADESCRIPTION", FbDbType.VarChar);
                    cmd.Parameters[0].Value = AValue;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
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
                CloseConnection(con);
            }
        }
        
        /// <summary>
        /// Stores the RSS-inclusion flag as the character "T" or "F", the same boolean encoding
        /// used for the folder flags below.
        /// </summary>
        public void SetIncludeDocInRSSFeed(int ADocID, bool AInclude)
        {
            FbConnection con = GetConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();
                try
                {
                    string SQL = "UPDATE DOC SET INCLUDEINRSSFEED = @AINCLUDE WHERE DOC_ID = @AID";
                    FbCommand cmd = new FbCommand(SQL, con, trans);
                    cmd.Parameters.Add("@AID", FbDbType.Integer);
                    cmd.Parameters.Add("@AINCLUDE", FbDbType.VarChar);
                    // Parameters are set by index, so the order of the Add calls above fixes index
                    // 0 as @AID and index 1 as @AINCLUDE.
                    cmd.Parameters[0].Value = ADocID;
                    if (AInclude)
                        cmd.Parameters[1].Value = "T";
                    else
                        cmd.Parameters[1].Value = "F";

                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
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
                CloseConnection(con);
            }
        }
        
        /// <summary>
        /// Sets a folder's EXCLUDEFROMITERATOR flag to "T" or "F"; it is the folder-level
        /// counterpart of SetIncludeDocInRSSFeed and raises no modification signal.
        /// </summary>
        public void SetExcludeFolderFromIterators(int AFolderID, bool AExclude)
        {
            FbConnection con = GetConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();
                try
                {
                    string SQL = "UPDATE FOLDER SET EXCLUDEFROMITERATOR = @AEXCLUDE WHERE FOLDER_ID = @AID";
                    FbCommand cmd = new FbCommand(SQL, con, trans);
                    cmd.Parameters.Add("@AID", FbDbType.Integer);
                    cmd.Parameters.Add("@AEXCLUDE", FbDbType.VarChar);
                    cmd.Parameters[0].Value = AFolderID;
                    if (AExclude)
                        cmd.Parameters[1].Value = "T";
                    else
                        cmd.Parameters[1].Value = "F";

                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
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
                CloseConnection(con);
            }
        }

        /// <summary>
        /// Assigns ATemplateID as the template of document AFileID, or clears TEMPLATE_ID when
        /// ATemplateID is zero or negative, then refreshes dependency and always-deploy data.
        /// </summary>
        public void SetFileTemplate(int AFileID, int ATemplateID)
        {
            FbConnection con = GetConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();

                try
                {
                    if (ATemplateID > 0)
                    {
                        // A cycle check runs only when the document being changed is itself a
                        // template, since only templates can sit inside a template chain.
                        if (GetDoc(AFileID).DocumentType == DocumentType.Template)
                        {
                            if (AFileID == ATemplateID)
                                throw new Exception("Recursive templates detected");

                            // Follows the chain from the proposed template through each Template
                            // link until it reaches a value of 0 or less; for example, if A is
                            // given template B, B uses C and C uses A, the walk reaches A and the
                            // change is refused.
                            DocInfo temp = GetDoc(ATemplateID);
                            while (temp.Template > 0)
                            {
                                if (temp.Template == AFileID)
                                    throw new Exception("Recursive templates detected");

                                temp = GetDoc(temp.Template);
                            }
                        }

                        string SQL = "UPDATE DOC SET TEMPLATE_ID = @ATEMPLATE WHERE DOC_ID = @AID";

                        FbCommand cmd = new FbCommand(SQL, con, trans);
                        cmd.Parameters.Add("@AID", FbDbType.Integer);
                        cmd.Parameters.Add("@ATEMPLATE", FbDbType.Integer);
                        cmd.Parameters[0].Value = AFileID;
                        cmd.Parameters[1].Value = ATemplateID;
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    else
                    {
                        string SQL = "UPDATE DOC SET TEMPLATE_ID=NULL WHERE DOC_ID = @AID";
                        FbCommand cmd = new FbCommand(SQL, con, trans);
                        cmd.Parameters.Add("@AID", FbDbType.Integer);
                        cmd.Parameters[0].Value = AFileID;
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    // The commit precedes the signal and the dependency refresh so that they read
                    // the new TEMPLATE_ID.
                    trans.Commit();
                    
                    SignalDocModified(AFileID);

                    // The document is reloaded after the commit so that UpdateDependancies and
                    // FillAlwaysDeploy get the updated template value.
                    DocInfo dcInfo = GetDoc(AFileID);
                    UpdateDependancies(dcInfo);
                    FillAlwaysDeploy(dcInfo);
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(con);
            }
        }

        /// <summary>
        /// Updates a document item's SUMMARY and signals the item as modified once the commit
        /// succeeds.
        /// </summary>
        public void SetDocItemSummary(int ADocItemID, string ASummary)
        {
            FbConnection con = GetConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();

                try
                {
                    // we need to workaround the Firebird BLOB/char conversion bug
                    string SQL = "UPDATE DOCITEM SET SUMMARY = @ASUMMARY WHERE DOCITEM_ID = @AID";

                    FbCommand cmd = new FbCommand(SQL, con, trans);
                    cmd.Parameters.Add("@AID", FbDbType.Integer);
                    cmd.Parameters.Add("@ASUMMARY", FbDbType.VarChar);
                    cmd.Parameters[0].Value = ADocItemID;
                    // The summary reaches the command as a UTF-8 byte array instead of a .NET
                    // string.
                    cmd.Parameters[1].Value = System.Text.Encoding.UTF8.GetBytes(ASummary);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    trans.Commit();

                    SignalDocItemModified(ADocItemID);
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(con);
            }
        }

        /// <summary>
        /// Updates a document item's TITLE; the item is signalled only after the commit, so a
        /// failed update raises no signal.
        /// </summary>
        public void SetDocItemTitle(int ADocItemID, string ATitle)
        {
            FbConnection con = GetConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();
                try
                {
                    string SQL = "UPDATE DOCITEM SET TITLE = @ATITLE WHERE DOCITEM_ID = @AID";
                    FbCommand cmd = new FbCommand(SQL, con, trans);
                    cmd.Parameters.Add("@AID", FbDbType.Integer);
                    cmd.Parameters.Add("@ATITLE", FbDbType.VarChar);
                    cmd.Parameters[0].Value = ADocItemID;
                    cmd.Parameters[1].Value = ATitle;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    trans.Commit();

                    SignalDocItemModified(ADocItemID);
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(con);
            }
        }

        /// <summary>
        /// Renames a folder's display TITLE, which is separate from its NAME, and signals the
        /// folder as modified with true as the flag.
        /// </summary>
        public void SetFolderTitle(int AFolderID, string ATitle)
        {
            FbConnection con = GetConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();
                try
                {
                    string SQL = "UPDATE FOLDER SET TITLE = @ATITLE WHERE FOLDER_ID = @AID";
                    FbCommand cmd = new FbCommand(SQL, con, trans);
                    cmd.Parameters.Add("@AID", FbDbType.Integer);
                    cmd.Parameters.Add("@ATITLE", FbDbType.VarChar);
                    cmd.Parameters[0].Value = AFolderID;
                    cmd.Parameters[1].Value = ATitle;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    trans.Commit();
                    
                    SignalFolderModified(AFolderID, true);
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(con);
            }
        }

        /// <summary>
        /// Resolves a folder's effective default template by climbing parent links. It returns the
        /// first DefaultTemplate other than -1, or -1 once a folder without a positive parent is
        /// reached. Example: folder 7 holds -1 and its parent 3 holds 12, so the result is 12.
        /// </summary>
        public int GetFolderDefaultTemplate(int AFolderID)
        {
            FolderInfo folInfo = GetFolder(AFolderID);

            if (folInfo.DefaultTemplate != -1)
                return folInfo.DefaultTemplate;

            if (folInfo.ParentFolderID > 0)
                return GetFolderDefaultTemplate(folInfo.ParentFolderID);

            return -1;
        }

        /// <summary>
        /// Stores a folder's default template using a three-way encoding of ATemplateID: -1 gives
        /// NULL with INHERITTEMPLATE "T", 0 gives NULL with "F", and any other value is stored as
        /// the template ID with "F".
        /// </summary>
        public void SetFolderDefaultTemplate(int AFolderID, int ATemplateID)
        {
            FbConnection con = GetConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();
                try
                {
                    string SQL = "UPDATE FOLDER SET DEFAULT_TEMPLATE = @ATEMPLATE, INHERITTEMPLATE = @AINHERIT WHERE FOLDER_ID = @AID";

                    FbCommand cmd = new FbCommand(SQL, con, trans);
                    cmd.Parameters.Add("@AID", FbDbType.Integer);
                    cmd.Parameters.Add("@ATEMPLATE", FbDbType.Integer);
                    cmd.Parameters.Add("@AINHERIT", FbDbType.Char);
                    cmd.Parameters[0].Value = AFolderID;

                    if (ATemplateID == -1)
                    {
                        cmd.Parameters[1].Value = DBNull.Value;
                        cmd.Parameters[2].Value = "T";
                    }
                    else if (ATemplateID == 0)
                    {
                        cmd.Parameters[1].Value = DBNull.Value;
                        cmd.Parameters[2].Value = "F";
                    }
                    else
                    {
                        cmd.Parameters[1].Value = ATemplateID;
                        cmd.Parameters[2].Value = "F";
                    }

                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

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
                CloseConnection(con);
            }
        }

        /// <summary>
        /// Sets a document's stylesheet to ACSSID when it is positive and clears STYLESHEET
        /// otherwise. Afterwards it signals the change and refreshes dependencies, but unlike
        /// SetFileTemplate it does not call FillAlwaysDeploy.
        /// </summary>
        public void SetFileCSS(int ADocID, int ACSSID)
        {
            FbConnection con = GetConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();

                try
                {
                    if (ACSSID > 0)
                    {
                        string SQL = "UPDATE DOC SET STYLESHEET = @ACSS WHERE DOC_ID = @AID";

                        FbCommand cmd = new FbCommand(SQL, con, trans);
                        cmd.Parameters.Add("@AID", FbDbType.Integer);
                        cmd.Parameters.Add("@ACSS", FbDbType.Integer);
                        cmd.Parameters[0].Value = ADocID;
                        cmd.Parameters[1].Value = ACSSID;
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    else
                    {
                        string SQL = "UPDATE DOC SET STYLESHEET = NULL WHERE DOC_ID = @AID";

                        FbCommand cmd = new FbCommand(SQL, con, trans);
                        cmd.Parameters.Add("@AID", FbDbType.Integer);
                        cmd.Parameters[0].Value = ADocID;
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    trans.Commit();

                    SignalDocModified(ADocID);
                    DocInfo dcInfo = GetDoc(ADocID);
                    UpdateDependancies(dcInfo);
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(con);
            }
        }

        /// <summary>
        /// Looks up a document ID by its UNIQUEREF value and returns -1 when no row matches.
        /// </summary>
        public int GetDocIDFromUniqueRef(string AUniqueRef)
        {
            int result = -1;
            FbConnection con = GetConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();
                try
                {
                    string SQL = "SELECT DOC_ID FROM DOC WHERE UNIQUEREF = @AUNIQUEREF";

                    FbCommand cmd = new FbCommand(SQL, con, trans);
                    cmd.Parameters.Add("@AUNIQUEREF", FbDbType.VarChar);
                    cmd.Parameters[0].Value = AUniqueRef;
                    FbDataReader reader = cmd.ExecuteReader();
                    try
                    {
                        // Every row is read and each one overwrites result, so if several
                        // documents share the reference, the last row returned wins.
                        while (reader.Read())
                        {
                            result = reader.GetInt32(0);
                        }
                    }
                    finally
                    {
                        reader.Close();
                        cmd.Dispose();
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
                CloseConnection(con);
            }
            return result;
        }

        /// <summary>
        /// Counts the documents under a folder recursively, summing each subfolder's total with the
        /// rows of this folder's file list; subfolders themselves are not counted. Example: 2 files
        /// here plus a subfolder holding 3 gives 5.
        /// </summary>
        public int GetFileCount(int AFolderID)
        {
            int count = 0;
            DataSet FolderList = GetFolderList(AFolderID);
            foreach(DataTable dt in FolderList.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    count += GetFileCount(Int32.Parse(dr[0].ToString()));
                }
            }
            FolderList = GetFileList(AFolderID);

            foreach (DataTable dt in FolderList.Tables)
            {
                count += dt.Rows.Count;
            }
            return count;
        }

        /// <summary>
        /// Deletes a folder subtree inside the caller's transaction: first this folder's documents,
        /// then each subfolder recursively, then the folder row itself. The caller owns the commit
        /// and rollback.
        /// </summary>
        public void InternalDeleteFolder(int AFolderID, FbTransaction ATransaction)
        {
            // Folder info is read before any deletion because its Index and ParentFolderID are
            // still needed after the row is gone.
            FolderInfo folInfo = GetFolder(AFolderID);

            DataSet FileList = GetFileList(AFolderID);
            foreach(DataTable dt in FileList.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    InternalDeleteDoc(Int32.Parse(dr[0].ToString()), ATransaction);
                }
            }
            DataSet FolderList = GetFolderList(AFolderID);
            foreach (DataTable dt in FolderList.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    InternalDeleteFolder(Int32.Parse(dr[0].ToString()), ATransaction);
                }
            }
            {
                string SQL = "DELETE FROM FOLDER WHERE FOLDER_ID = @AID";
                FbCommand cmd2 = new FbCommand(SQL, ATransaction.Connection, ATransaction);
                cmd2.Parameters.Add("@AID", FbDbType.Integer);
                cmd2.Parameters[0].Value = AFolderID;
                cmd2.ExecuteNonQuery();
                cmd2.Dispose();

                // Closes the gap in the parent's ordering. With sibling indexes 1, 2 and 3,
                // deleting 2 turns 3 into 2; a folder with an index of 0 or below leaves its
                // siblings unchanged.
                if (folInfo.Index > 0)
                {
                    SQL = "UPDATE FOLDER SET INDEXVALUE = INDEXVALUE - 1 WHERE PARENTFOLDER = @AFOLDERID AND INDEXVALUE > @AINDEX";
                    cmd2 = new FbCommand(SQL, ATransaction.Connection, ATransaction);
                    cmd2.Parameters.Add("@AFOLDERID", FbDbType.Integer);
                    cmd2.Parameters.Add("@AINDEX", FbDbType.Integer);
                    cmd2.Parameters[0].Value = folInfo.ParentFolderID;
                    cmd2.Parameters[1].Value = folInfo.Index;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Deletes a folder and its entire subtree as one transaction, so a failure anywhere rolls
        /// back the whole deletion; the lock check runs before any connection is opened.
        /// </summary>
        public void DeleteFolder(int AFolderID)
        {
            CheckFolderNotLocked(AFolderID);
            FbConnection con = GetConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();
                try
                {
                    InternalDeleteFolder(AFolderID, trans);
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
                CloseConnection(con);
            }
        }
        
        /// <summary>
        /// Deletes a role and its folder assignments, and returns the resulting project delta
        /// through deltaDS. Exceptions are returned as a Status rather than thrown.
        /// </summary>
        public Status DeleteRole(int projectID, int roleID, out ProjectDS deltaDS)
        {
            // deltaDS is set up front so the out parameter is assigned even when an exception
            // turns into an error Status.
            deltaDS = null;

            try
            {
                using (FbConnection con = GetConnection())
                {
                    FbTransaction trans = con.BeginTransaction();

                    try
                    {
                        using (FbCommand cmd = new FbCommand())
                        {
                            cmd.Connection = con;
                            cmd.Transaction = trans;
                            
                            // Folder-to-role links are removed before the ROLEDEF row they refer
                            // to.
                            cmd.CommandText = "DELETE FROM FOLDERHASROLEDEF WHERE ROLEDEF = @ROLEDEF";
                            cmd.Parameters.Add("@ROLEDEF", FbDbType.Integer);
                            cmd.Parameters[0].Value = roleID;
                            cmd.ExecuteNonQuery();
                            
                            cmd.Parameters.Clear();
                            cmd.CommandText = "DELETE FROM ROLEDEF WHERE ROLEDEF_ID = @ROLEDEF_ID";
                            cmd.Parameters.Add("@ROLEDEF_ID", FbDbType.Integer);
                            cmd.Parameters[0].Value = roleID;
                            cmd.ExecuteNonQuery();

                            // The delta is generated inside the same transaction before the
                            // commit, so it reflects both deletions.
                            deltaDS = GenerateDeltaDS(trans, projectID);

                            trans.Commit();

                            return Status.OK;
                        }
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
            }
            catch (Exception e)
            {
                return Status.FromException(e);    
            }
        }

        /// <summary>
        /// Recursively moves a folder, all its subfolders and their documents to another project.
        /// Each DoUpdate call runs on its own and is not part of the caller's transaction.
        /// </summary>
        private void UpdateProjectID(int AFolderID, int ANewProjectID)
        {
            string SQL = "UPDATE FOLDER SET PROJECT = " + ANewProjectID + " WHERE FOLDER_ID = " + AFolderID;
            IdNameDS ds;
            DoUpdate(SQL);
            
            ds = GetFolderList(AFolderID);
            foreach (DataRow dri in ds.List.Rows)
            {
                UpdateProjectID(int.Parse(dri[0].ToString()), ANewProjectID);
            }
            
            SQL = "UPDATE DOC SET PROJECT = " + ANewProjectID + " WHERE FOLDER = " + AFolderID;
            DoUpdate(SQL);
        }
        
        /// <summary>
        /// Moves a folder under a new parent after several checks: the folder must not be locked,
        /// the move must not target the folder itself or one of its descendants, and no folder or
        /// document in the target may already use its name. It then updates the parent and index in
        /// one transaction, reassigns the project if it changed, and queues the asynchronous move
        /// action.
        /// </summary>
        public void MoveFolderTo(int AFolderID, int ANewParentID)
        {
            CheckFolderNotLocked(AFolderID);

            if (AFolderID == ANewParentID)
            {
                throw new Exception("Internal error: can't move folder to itself.");
            }
            // The walk starts at the new parent's parent because the new parent itself was already
            // compared above. Example: moving 5 into 9, where 9's parent is 7 and 7's parent is 5,
            // reaches 5 and throws.
            int ancestorID = GetFolder(ANewParentID).ParentFolderID;
            while (ancestorID > 0)
            {
                if (ancestorID == AFolderID)
                    throw new Exception("Internal error: can't move folder into one of its subfolders.");
                ancestorID = GetFolder(ancestorID).ParentFolderID;
            }
            if (GetFolder(ANewParentID, GetFolder(AFolderID).Name) != null)
            {
                throw new ObjectAlreadyExistsException("A file or folder with that name already exists.");
            }

            if (GetDocumentByName(ANewParentID, GetFolder(AFolderID).Name, false) != null)
            {
                throw new ObjectAlreadyExistsException("A file or folder with that name already exists.");
            }

            // Both project IDs are read before the move so that a cross-project move can be
            // detected afterwards.
            int oldProjectID = GetIntValue("SELECT PROJECT FROM FOLDER WHERE FOLDER_ID = " + AFolderID);
            int newProjectID = GetIntValue("SELECT PROJECT FROM FOLDER WHERE FOLDER_ID = " + ANewParentID);

            FbConnection con = GetConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();
                try
                {
                    FolderInfo newParent = GetFolder(ANewParentID);
                    // Folder info is captured before the UPDATE, so folder.ParentFolderID and
                    // folder.Index still describe the old position when the gap is closed below.
                    FolderInfo folder = GetFolder(AFolderID);

                    string SQL = "UPDATE FOLDER SET PARENTFOLDER=@APARENT, INDEXVALUE = @AINDEX " +
                                 "WHERE FOLDER_ID=@AID";
                    FbCommand cmd = new FbCommand(SQL, con, trans);
                    cmd.Parameters.Add("@APARENT", FbDbType.Integer);
                    cmd.Parameters.Add("@AID", FbDbType.Integer);
                    cmd.Parameters.Add("@AINDEX", FbDbType.Integer);
                    cmd.Parameters[0].Value = ANewParentID;
                    cmd.Parameters[1].Value = AFolderID;
                    
                    // A fresh position index is computed only when the new parent orders its
                    // subfolders manually rather than by name.
                    if (!newParent.OrderSubfoldersByName)
                        cmd.Parameters[2].Value = GetNewIndexForFolder(ANewParentID);
                    
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    // Siblings that followed the folder in its old parent shift down by one, using
                    // the pre-move parent and index.
                    if ((!newParent.OrderSubfoldersByName) && (folder.Index > 0))
                    {
                        SQL = "UPDATE FOLDER SET INDEXVALUE = INDEXVALUE - 1 WHERE PARENTFOLDER = @AFOLDERID AND INDEXVALUE > @AINDEX";
                        cmd = new FbCommand(SQL, con, trans);
                        cmd.Parameters.Add("@AFOLDERID", FbDbType.Integer);
                        cmd.Parameters.Add("@AINDEX", FbDbType.Integer);
                        cmd.Parameters[0].Value = folder.ParentFolderID;
                        cmd.Parameters[1].Value = folder.Index;
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    
                    trans.Commit();

                    // The project reassignment runs after the commit, through separate updates
                    // that cover the whole moved subtree.
                    if (oldProjectID != newProjectID)
                    {
                        UpdateProjectID(AFolderID, newProjectID);
                    }

                    DoAsyncAction((int)AsyncAction.aaMoveFolder, AFolderID, false);
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(con);
            }
        }
        
        /// <summary>
        /// Renames a folder after checking that the ID is valid, the folder is not locked and the
        /// new name is acceptable. It then signals both a reference change and a folder change.
        /// </summary>
        public void RenameFolder(int AFolderID, string ANewName)
        {
            FolderInfo folder = CheckValidFolderID(AFolderID);
            CheckFolderNotLocked(AFolderID);
            CheckValidName(ANewName, true);

            // The comparison ignores case, so a rename that only changes case (for example "News"
            // to "NEWS") skips the name-clash check, which would otherwise find the folder itself.
            if (folder.Name.ToUpper() != ANewName.ToUpper())
            {
                CheckObjectNotExists(folder.ParentFolderID, ANewName);
            }

			FbConnection con = GetConnection();
			try
			{
				FbTransaction trans = con.BeginTransaction();
				try
				{
                    string SQL = "UPDATE FOLDER SET NAME = @ANAME WHERE FOLDER_ID= " + AFolderID.ToString();
                    FbCommand cmd = new FbCommand(SQL, con, trans);
                    cmd.Parameters.Add("@ANAME", FbDbType.VarChar);
                    cmd.Parameters[0].Value = ANewName;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    trans.Commit();

                    // References to the folder are signalled first, then the folder itself, with
                    // false as the flag, unlike the true passed by SetFolderTitle.
                    SignalFolderReferenceModified(AFolderID);

                    SignalFolderModified(AFolderID, false);
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(con);
            }
        }

        /// <summary>
        /// Deletes one deploy record by its ID within a transaction; no modification signal
        /// follows.
        /// </summary>
        public void RemoveDeploy(int ADeployID)
        {
            FbConnection con = GetConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();
                try
                {
                    string SQL = "DELETE FROM DEPLOY WHERE DEPLOY_ID = " + ADeployID.ToString();
                    FbCommand cmd = new FbCommand(SQL, con, trans);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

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
                CloseConnection(con);
            }
        }

        /// <summary>
        /// Returns the FIELD4 column of the given deploy record through GetStringValue.
        /// </summary>
        public string GetDeployFTPPassword(int ADeployID)
        {
            string SQL = "SELECT FIELD4 FROM DEPLOY WHERE DEPLOY_ID = " + ADeployID.ToString();
            return GetStringValue(SQL);
        }
	}
}
