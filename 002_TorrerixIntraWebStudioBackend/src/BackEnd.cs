/*
 * Provides the backend's input and state guards, license limit checks, lookup of document and
 * folder variables, and the Firebird data-access helpers the rest of BackEnd is built on. Most
 * helpers follow one pattern: GetConnection opens a connection, a transaction runs one command,
 * success commits, an exception rolls back and rethrows, and CloseConnection runs in a finally
 * block. Guards count rows through GetIntValue and throw a typed exception when a condition fails.
 * The first GetConnection call in the process, tracked by the static FRanDBChecker flag, compares
 * the SYSTEMINFO schema version and build string with the expected values. When they differ, it
 * runs a backup, DBChecker and version-specific data migrations, or clears deployment records,
 * before returning a connection.
 */
namespace Torrerix.IntraWeb.Studio.Backend {
    using System;
    using System.Data;
    using System.Xml.XPath;
    using FirebirdSql.Data.FirebirdClient;
    using Torrerix.Base;
    using Torrerix.Base.Jobs;
    using System.Collections.Specialized;
    using Torrerix.IntraWeb.Studio.DBCheck;

    public partial class BackEnd {

        /// <summary>
        /// Lower bound for CheckValidNewPassword: a 7-character password is rejected and an
        /// 8-character one passes.
        /// </summary>
        private const int CMinPasswordLength = 8;
        public  const int CRequiredIWSVersion = 1;

        /// <summary>
        /// StandAlone decides whether initConnectionString reads the app settings, and whether the
        /// schema upgrade seeds an Admin developer and runs RepairDB synchronously.
        /// </summary>
        internal  Configuration	        _configuration;
        internal  ProjectDS             _lastClientSideProjectDS;
        /// <summary>
        /// Turns a document item ID into a variable's value for GetDocVarValue and
        /// GetFolderVarValue.
        /// </summary>
        private   Renderer	            _renderer;

        // The status of the asynchronous action running on this thread (set by DoAsyncAction).
        [ThreadStatic]
        private static AsyncActionStatus FStatus;
                  
        private int FUserID = -2;
        /// <summary>
        /// Shared message thrown by the three CheckMax guards; CheckLicense catches these and
        /// substitutes its own per-limit wording.
        /// </summary>
        private const string RSLicenseError = "Your current license does not allow this action.";

        /// <summary>
        /// The configuration must be stored before initConnectionString runs, because that method
        /// reads StandAlone from it.
        /// </summary>
        public BackEnd(Configuration configuration) {
            _configuration = configuration;
            initConnectionString();
            FUserID     = -1;
        }

        /// <summary>
        /// The checks run in this order: the characters \ / | &gt; &lt; and double quote, then
        /// every control character below code 32 (so "a\tb" fails on the tab), then emptiness, then
        /// spaces if they are not allowed. For example, "my page" passes with ASpacesAllowed true
        /// but throws with false.
        /// </summary>
        private void CheckValidName(string AName, bool ASpacesAllowed) {
            if (AName.IndexOfAny("\\/|><\"".ToCharArray()) != -1) {
                throw new InvalidNameException("The name contains illegal characters.");
            }

            foreach (char ch in AName) {
                if (ch < 32) {
                    throw new InvalidNameException("The name contains illegal characters.");
                }
            }

            if ((AName == null) || (AName == "")) {
                throw new InvalidNameException("You have to specify a valid name.");
            }

            if (!ASpacesAllowed && (AName.IndexOfAny(" ".ToCharArray()) != -1)) {
                throw new InvalidNameException("The name contains illegal characters.");
            }
        }

        /// <summary>
        /// Counts every DOCITEM row of the document with LOCKEDBY set; a lock held by any user,
        /// including the caller, blocks the action.
        /// </summary>
        private void CheckDocNotLocked(int ADocID) {
            int AC = GetIntValue("SELECT COUNT(*) FROM DOCITEM WHERE DOC_ID = " + ADocID + " AND LOCKEDBY IS NOT NULL");

            if (AC > 0) {
                throw CoreException.Error("This action is not possible, because there are locks on the document.");
            }
        }

        /// <summary>
        /// Same rule as CheckDocNotLocked, but limited to one DOCITEM row.
        /// </summary>
        private void CheckDocItemNotLocked(int ADocItemID) {
            int AC = GetIntValue("SELECT COUNT(*) FROM DOCITEM WHERE DOCITEM_ID = " + ADocItemID + " AND LOCKEDBY IS NOT NULL");

            if (AC > 0) {
                throw CoreException.Error("This action is not possible, because there are locks on the document.");
            }
        }

        /// <summary>
        /// Fails if any DEPENDS row names this document as the target, so a document that others
        /// point to cannot be changed by the caller's action.
        /// </summary>
        private void CheckDocNotReferenced(int ADocID) {
            int AC = GetIntValue("SELECT COUNT(*) FROM DEPENDS WHERE DEPENDS_ON_DOC_ID = " + ADocID);

            if (AC > 0) {
                throw CoreException.Error("This action is not possible, because there are other documents referencing this document.");
            }
        }

        /// <summary>
        /// Returns the loaded DocInfo so callers can validate and fetch in one call.
        /// </summary>
        private DocInfo CheckValidDocID(int ADocID) {
            DocInfo ADoc = GetDoc(ADocID);

            if (ADoc == null) {
                throw new InvalidItemException("The specified document does not exist.");
            }

            return ADoc;
        }

        private FolderInfo CheckValidFolderID(int AFolderID) {
            FolderInfo AFolder = GetFolder(AFolderID);

            if (AFolder == null) {
                throw new InvalidItemException("The specified folder does not exist.");
            }

            return AFolder;
        }

        /// <summary>
        /// Checks the documents directly in this folder through the DOC/DOCITEM join, then recurses
        /// depth-first into each subfolder returned by GetFolderList, treating the first column as
        /// the folder ID. It throws at the first locked document found and issues one count query
        /// per folder visited.
        /// </summary>
        private void CheckFolderNotLocked(int AFolderID) {
            int ALockedChildren = GetIntValue("SELECT COUNT(DOC.DOC_ID) FROM DOCITEM, DOC WHERE DOC.DOC_ID = DOCITEM.DOC_ID AND DOC.FOLDER = " + AFolderID + " AND DOCITEM.LOCKEDBY IS NOT NULL");

            if (ALockedChildren > 0) {
                throw new ActionNotPossibleOnLockedFileException("This action is not possible, because there are locked documents in this folder.");
            }

            DataSet dsFolders = GetFolderList(AFolderID);

            foreach (DataTable AT in dsFolders.Tables) {
                foreach (DataRow row in AT.Rows) {
                    CheckFolderNotLocked(int.Parse(row[0].ToString()));
                }
            }
        }

        /// <summary>
        /// The inverse of CheckDocItemNotLocked: the item must be locked by the current user. No
        /// lock and a lock by another user both give a count of 0 and throw.
        /// </summary>
        private void CheckDocItemLocked(int ADocItemID) {
            int AC = GetIntValue("SELECT COUNT(*) FROM DOCITEM WHERE DOCITEM_ID = " + ADocItemID + " AND LOCKEDBY = " + GetUserID());

            if (AC == 0) {
                throw CoreException.Error("This action is not possible, because you don't have the document locked.");
            }
        }

        private void CheckValidNewPassword(string ANewPassword) {
            if (ANewPassword.Length < CMinPasswordLength) {
                throw new InvalidNewPasswordException("The new password is too short.");
            }
        }

        /// <summary>
        /// Documents and folders share one name space within a folder, so a new document cannot
        /// take a subfolder's name and the reverse.
        /// </summary>
        private void CheckObjectNotExists(int AFolderID, string AName) {
            if (GetDocumentByName(AFolderID, AName,false) != null) {
                throw new ObjectAlreadyExistsException("The specified file or directory already exists.");
            }

            if (GetFolder(AFolderID, AName) != null) {
                throw new ObjectAlreadyExistsException("The specified file or directory already exists.");
            }
        }

        /// <summary>
        /// Guards against a folder ID taken from a different project than the one the caller is
        /// acting on.
        /// </summary>
        private void CheckFolderInProject(int AFolderID, int AProjectID) {
            if (GetProjectIDFromFolderID(AFolderID) != AProjectID) {
                throw new IllegalParamsException("The specified folder is invalid");
            }
        }

        /// <summary>
        /// A limit of -1 means unlimited. With AOnAdd the count includes the item about to be
        /// added. For example, with a limit of 3 and 3 existing languages, adding gives 4 &gt; 3
        /// and throws, while a plain check gives 3, which is not above 3, and passes.
        /// </summary>
        private void CheckMaxLanguages(int AProjectID, bool AOnAdd) {
            if (LicenseManager.MaxLanguageCount == -1) {
                return;
            }

            int i = GetIntValue("SELECT COUNT(*) FROM PROJECTHASLANG WHERE PROJECT_ID = " + AProjectID);

            if (AOnAdd) {
                i+=1;
            }

            if (i > LicenseManager.MaxLanguageCount) {
                throw new LicenseException(RSLicenseError);
            }

        }
        /// <summary>
        /// Same limit rule as CheckMaxLanguages, applied to the DOC rows of one project.
        /// </summary>
        private void CheckMaxDocs(int AProjectID, bool AOnAdd) {
            if (LicenseManager.MaxDocCount == -1) {
                return;
            }

            int i = GetIntValue("SELECT COUNT(*) FROM DOC WHERE PROJECT = " + AProjectID);
            if (AOnAdd) {
                i++;
            }
            if (i > LicenseManager.MaxDocCount) {
                throw new LicenseException(RSLicenseError);
            }
        }
        /// <summary>
        /// Counts every PROJECT row in the database, not only one project's, against the website
        /// limit.
        /// </summary>
        private void CheckMaxWebsites(bool AOnAdd) {
            if (LicenseManager.MaxWebsiteCount == -1) {
                return;
            }
            int i = GetIntValue("SELECT COUNT(*) FROM PROJECT");
            if (AOnAdd) {
                i += 1;
            }
            if (i > LicenseManager.MaxWebsiteCount) {
                throw new LicenseException(RSLicenseError);
            }
       }

        /// <summary>
        /// Expiry throws at once. Otherwise the three limit checks run with AOnAdd false, and any
        /// exception each one raises is recorded as that limit's violation, so all violations are
        /// reported together. For example, too many languages and too many websites produce the
        /// header, a blank line, and then two lines of detail.
        /// </summary>
        private void CheckLicense(int AProject) {
            if (LicenseManager.IsExpired()) {
                throw new LicenseException("You cannot publish, because evaluation period has expired.");
            }

            StringCollection scol = new StringCollection();

            try {
                CheckMaxLanguages(AProject, false);
            }catch {
                scol.Add("Maximum number of allowed languages exceeded.");
            }

            try {
                CheckMaxDocs(AProject, false);
            }catch {
                scol.Add("Maximum number of allowed documents exceeded.");
            }
            try {
                CheckMaxWebsites(false);
            }catch {
                scol.Add("Maximum number of allowed websites exceeded.");
            }

            if (scol.Count > 0) {
                string S = "You cannot publish, because one or more terms of the license are violated:\n\n";

                foreach (string s in scol) {
                    S = S + s + "\n";
                }

                throw new LicenseException(S);
            }
        }


        /// <summary>
        /// Overridable hook called before a project is deployed; the base implementation does
        /// nothing.
        /// </summary>
        public virtual void InitForProjectDeployment(int AProjectID ){
        }

        public virtual string GetDocVarValue(DocInfo ADoc, string AProperty, MarkupSchema schema){
            DocInfo AVarDoc = GetDocumentByName(ADoc.ParentFolderID, ADoc.Name + "$" + AProperty, false);

            if (AVarDoc == null) {
                return GetFolderVarValue(GetFolder(ADoc.ParentFolderID), AProperty,schema);
            }

            // The empty string and the schema are passed straight to the renderer with the
            // variable document's item ID.
            return _renderer.GetVarValue(GetDocItem(AVarDoc.ID, GetProject(ADoc.ProjectID).DefaultLanguage).ID, "", schema);
        }


        /// <summary>
        /// Looks for a document named exactly AProperty in this folder, then walks up through the
        /// parent folders. At the root it jumps to the project's current skin folder. The skin
        /// folder is the last place searched: at that folder the walk stops and returns null. For
        /// example, for /a/b the search visits b, then a, then the root, then the skin folder.
        /// </summary>
        public virtual string GetFolderVarValue(FolderInfo AFolder, string AProperty,MarkupSchema schema) {
            DocInfo AVarDoc = GetDocumentByName(AFolder.ID, AProperty, false);
            
            if (AVarDoc != null) {
                return _renderer.GetVarValue(GetDocItem(AVarDoc.ID, GetProject(AVarDoc.ProjectID).DefaultLanguage).ID, "", schema);
            }

            ProjectInfo AProject = GetProject(GetProjectIDFromFolderID(AFolder.ID));
            // When AFolder is the skin folder itself, this branch is skipped and the method
            // returns null, so the lookup never leaves the skin folder or loops back into it.
            if (AFolder.ID != AProject.CurrentSkin) {
                if (AFolder.ParentFolderID > 0) {
                    return GetFolderVarValue(GetFolder(AFolder.ParentFolderID), AProperty,schema);
                } else {
                    // A project with no skin folder (CurrentSkin of 0 or less) ends the search at
                    // the root with null.
                    if (AProject.CurrentSkin > 0) {
                        return GetFolderVarValue(GetFolder(AProject.CurrentSkin), AProperty,schema);
                    }
                }

            }
           
            return null;
           
        }
        
        /// <summary>
        /// FConnectString is used by the static GetDate methods as well, so it is shared rather
        /// than held per instance; every later GetConnection uses the new value.
        /// </summary>
        public void SetConnectString(string AConnectString) {
            FConnectString = AConnectString;
        }

        /// <summary>
        /// In StandAlone mode FConnectString is left as it is, so it must be set through
        /// SetConnectString before any connection is opened.
        /// </summary>
        private void initConnectionString() {
            if ((!_configuration.StandAlone)) {
                FConnectString = System.Configuration.ConfigurationSettings.AppSettings["ConnectString"];
            }
        }

        /// <summary>
        /// Each call uses its own connection and transaction, so several DoUpdate calls in a row
        /// are committed separately, not as one unit.
        /// </summary>
        public void DoUpdate(string AQuery) {
            FbConnection StorageConnection = GetConnection();
            try {
                FbTransaction AOpsTransaction = StorageConnection.BeginTransaction();
                try {
                    string s = AQuery;
                    FbCommand AOpsCommand = new FbCommand(s, StorageConnection, AOpsTransaction);
                    AOpsCommand.ExecuteNonQuery();
                    AOpsCommand.Dispose();
                    AOpsTransaction.Commit();
                } catch {
                    AOpsTransaction.Rollback();
                    throw;
                }
            } finally {
                CloseConnection(StorageConnection);
            }
        }

        public void DoUpdate(string AQuery, int AID) {
            FbConnection StorageConnection = GetConnection();
            try {
                FbTransaction AOpsTransaction = StorageConnection.BeginTransaction();
                try {
                    string s = AQuery;
                    FbCommand AOpsCommand = new FbCommand(s, StorageConnection, AOpsTransaction);
                    AOpsCommand.Parameters.Add("@AID", FbDbType.Integer);
                    AOpsCommand.Parameters[0].Value = AID;
                    AOpsCommand.ExecuteNonQuery();
                    AOpsCommand.Dispose();
                    AOpsTransaction.Commit();
                } catch {
                    AOpsTransaction.Rollback();
                    throw;
                }
            } finally {
                CloseConnection(StorageConnection);
            }
        }

        public void DoUpdate(string AQuery, DateTime ADateTime) {
            FbConnection StorageConnection = GetConnection();
            try {
                FbTransaction AOpsTransaction = StorageConnection.BeginTransaction();
                try {
                    string s = AQuery;
                    FbCommand AOpsCommand = new FbCommand(s, StorageConnection, AOpsTransaction);
                    AOpsCommand.Parameters.Add("@ADATETIME", FbDbType.TimeStamp);
                    AOpsCommand.Parameters[0].Value = ADateTime;
                    AOpsCommand.ExecuteNonQuery();
                    AOpsCommand.Dispose();
                    AOpsTransaction.Commit();
                } catch {
                    AOpsTransaction.Rollback();
                    throw;
                }
            } finally {
                CloseConnection(StorageConnection);
            }
        }

        /// <summary>
        /// Runs on the caller's transaction and connection and neither commits nor closes them. It
        /// returns -1 when there is no row or the first column is NULL, for example MAX over an
        /// empty table; COUNT(*) always yields a number.
        /// </summary>
        public int GetIntValue(string AQuery, FbTransaction ATransaction) {
            int Result = -1;
            FbCommand ACommand = new FbCommand(AQuery, ATransaction.Connection, ATransaction);
            FbDataReader AReader = ACommand.ExecuteReader();
            try {
                if (AReader.Read() && (!AReader.IsDBNull(0))) {
                    Result = AReader.GetInt32(0);
                }
            } finally {
                AReader.Close();
                ACommand.Dispose();
            }
            return Result;
        }

        /// <summary>
        /// Calls made with only a query, as the guards do, bind to this overload with an empty
        /// parameter array. The read-only transaction is committed after the reader closes.
        /// </summary>
        public int GetIntValue(string AQuery, params FbParameter[] AParameters) {
            int Result = -1;
            FbConnection StorageConnection = GetConnection();
            try {
                FbTransaction AOpsTransaction = StorageConnection.BeginTransaction();
                try {
                    FbCommand ACommand = new FbCommand(AQuery, StorageConnection, AOpsTransaction);
                    ACommand.Parameters.AddRange(AParameters);
                    FbDataReader AReader = ACommand.ExecuteReader();
                    try {
                        if (AReader.Read() && (!AReader.IsDBNull(0))) {
                            Result = AReader.GetInt32(0);
                        }
                    } finally {
                        AReader.Close();
                        ACommand.Dispose();
                    }
                    AOpsTransaction.Commit();
                } catch {
                    AOpsTransaction.Rollback();
                    throw;
                }
            } finally {
                CloseConnection(StorageConnection);
            }
            return Result;
        }

        /// <summary>
        /// Returns "" when the query yields no row; it uses the caller's transaction without
        /// committing it.
        /// </summary>
        public string GetStringValue(string AQuery, FbTransaction ATransaction) {
            string Result = "";
            FbCommand ACommand = new FbCommand(AQuery, ATransaction.Connection, ATransaction);
            FbDataReader AReader = ACommand.ExecuteReader();
            try {
                if (AReader.Read()) {
                    Result = AReader.GetString(0);
                }
            } finally {
                AReader.Close();
                ACommand.Dispose();
            }
            return Result;
        }

        /// <summary>
        /// Same as the transaction overload, but with its own connection and transaction; "" when
        /// no row comes back.
        /// </summary>
        public string GetStringValue(string AQuery) {
            string Result = "";
            FbConnection StorageConnection = GetConnection();
            try {
                FbTransaction AOpsTransaction = StorageConnection.BeginTransaction();
                try {
                    FbCommand ACommand = new FbCommand(AQuery, StorageConnection, AOpsTransaction);
                    FbDataReader AReader = ACommand.ExecuteReader();
                    try {
                        if (AReader.Read()) {
                            Result = AReader.GetString(0);
                        }
                    } finally {
                        AReader.Close();
                        ACommand.Dispose();
                    }
                    AOpsTransaction.Commit();
                } catch {
                    AOpsTransaction.Rollback();
                    throw;
                }
            } finally {
                CloseConnection(StorageConnection);
            }
            return Result;
        }

        /// <summary>
        /// The query must select an integer ID first and a string name second; each row becomes one
        /// row in IdNameDS.List.
        /// </summary>
        public IdNameDS CreateDataSet(string AQuery) {
            FbConnection StorageConnection = GetConnection();
            try {
                IdNameDS DS = new IdNameDS();
                FbTransaction AOpsTransaction = StorageConnection.BeginTransaction();
                try {
                    FbCommand ACommand = new FbCommand(AQuery, StorageConnection, AOpsTransaction);
                    FbDataReader AReader = ACommand.ExecuteReader();
                    try {
                        while (AReader.Read()) {
                            DS.List.AddListRow(AReader.GetInt32(0), AReader.GetString(1));
                        }
                    } finally {
                        AReader.Close();
                        ACommand.Dispose();
                    }
                    AOpsTransaction.Commit();
                } catch {
                    AOpsTransaction.Rollback();
                    throw;
                }
                return DS;
            } finally {
                CloseConnection(StorageConnection);
            }
        }

        /// <summary>
        /// Only the first, integer column of each row is kept.
        /// </summary>
        public IDDS CreateIDDataSet(string AQuery) {
            FbConnection StorageConnection = GetConnection();
            try {
                IDDS DS = new IDDS();
                FbTransaction AOpsTransaction = StorageConnection.BeginTransaction();
                try {
                    FbCommand ACommand = new FbCommand(AQuery, StorageConnection, AOpsTransaction);
                    FbDataReader AReader = ACommand.ExecuteReader();
                    try {
                        while (AReader.Read()) {
                            DS.List.AddListRow(AReader.GetInt32(0));
                        }
                    } finally {
                        AReader.Close();
                        ACommand.Dispose();
                    }
                    AOpsTransaction.Commit();
                } catch {
                    AOpsTransaction.Rollback();
                    throw;
                }
                return DS;
            } finally {
                CloseConnection(StorageConnection);
            }
        }

        /// <summary>
        /// GEN_ID(generator, 1) advances the Firebird generator and returns the new value, and
        /// rdb$database always has exactly one row. Generator steps are not undone by a transaction
        /// rollback, so IDs can skip values.
        /// </summary>
        public static int GetNewID(string AGenerator, FbTransaction ATransaction) {
            int Result;
            string s = "SELECT GEN_ID(" + AGenerator + ", 1) FROM rdb$database";
            FbCommand ACommand = new FbCommand(s, ATransaction.Connection, ATransaction);
            FbDataReader AReader = ACommand.ExecuteReader();
            try {
                AReader.Read();
                Result = AReader.GetInt32(0);
            } finally {
                AReader.Close();
                ACommand.Dispose();
            }
            return Result;
        }

        /// <summary>
        /// Produces the 'T'/'F' flag strings that the database columns use, such as ISDBADMIN 'F'
        /// in the seeded Admin row.
        /// </summary>
        public static string BoolToStr(bool AValue) {
            if (AValue) {
                return "T";
            } else {
                return "F";
            }
        }

        /// <summary>
        /// Opens a connection directly rather than through GetConnection, so no schema check runs.
        /// MIN always returns one row, even on an empty table, and any exception, including one
        /// raised while reading the value, makes the method return false with AFirst left at today.
        /// </summary>
        public static bool GetDate(out DateTime AFirst) {
            AFirst = DateTime.Today;
            try {
                FbConnection con = new FbConnection(FConnectString);
                con.Open();
                try {
                    FbTransaction AOpsTransaction = con.BeginTransaction();
                    FbCommand cmd = new FbCommand("SELECT MIN(CREATED) FROM DEVELOPER", con, AOpsTransaction);
                    FbDataReader AReader = cmd.ExecuteReader();
                    try {
                        if (AReader.Read()) {
                            AFirst = AReader.GetDateTime(0);
                            return true;
                        } else {
                            return false;
                        }
                    } finally {
                        AReader.Close();
                        cmd.Dispose();
                        // The transaction only reads, so it is rolled back instead of committed.
                        AOpsTransaction.Rollback();
                    }
                } finally {
                    con.Close();
                }
            } catch {
                return false;
            }
        }

        /// <summary>
        /// AFirst comes from column 0 (the earliest CREATED) and ALast from column 3 (the latest
        /// CREATED) of DOCITEM. Any failure returns false with both values left at today.
        /// </summary>
        public static bool GetDate(out DateTime AFirst, out DateTime ALast) {
            AFirst = DateTime.Today;
            ALast = DateTime.Today;
            try {
                FbConnection con = new FbConnection(FConnectString);
                con.Open();
                try {
                    FbTransaction AOpsTransaction = con.BeginTransaction();
                    FbCommand cmd = new FbCommand("SELECT MIN(CREATED), MIN(MODIFIED), MAX(CREATED), MAX(MODIFIED) FROM DOCITEM", con, AOpsTransaction);
                    FbDataReader AReader = cmd.ExecuteReader();
                    try {
                        if (AReader.Read()) {
                            AFirst = AReader.GetDateTime(0);
                            ALast = AReader.GetDateTime(3);
                            return true;
                        } else {
                            return false;
                        }
                    } finally {
                        AReader.Close();
                        cmd.Dispose();
                        AOpsTransaction.Rollback();
                    }
                } finally {
                    con.Close();
                }
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Any open failure is rethrown as DBConnectionException carrying the original message. The
        /// schema check below runs only on the first successful call.
        /// </summary>
        public FbConnection GetConnection() {
            FbConnection FbConnection;

            try {
                FbConnection = new FbConnection(FConnectString);
                FbConnection.Open();
            } catch (Exception e) {
                throw new DBConnectionException(e.Message);
            }

            // The flag is set before the checks because DoUpdate, GetIntValue and
            // AddProjectidtofolder call GetConnection again; this way the nested calls skip the
            // check instead of recursing. The catch blocks reset it so a failed check is retried
            // on the next call.
            if (!FRanDBChecker) {
                FRanDBChecker = true;
                bool ATryToCheck = false;
                bool ATryToUpgrade = false;
                int AVersion = 0;
                
                FbTransaction AOpsTransaction = FbConnection.BeginTransaction();
                try {
                    FbCommand cmd = new FbCommand("SELECT * FROM SYSTEMINFO", FbConnection, AOpsTransaction);
                    FbDataReader reader = cmd.ExecuteReader();
                    try {
                        // Column 1 holds the schema version and column 2 the build string. An
                        // older schema sets both flags. With a current schema, only a build
                        // mismatch sets ATryToUpgrade. For example, stored 42 against an expected
                        // 45 sets both; stored 45 with a different build sets only the upgrade.
                        // With no SYSTEMINFO row, neither flag is set.
                        if (reader.Read()) {
                            AVersion = reader.GetInt32(1);
                            ATryToCheck = ATryToUpgrade = AVersion < DBChecker.ExpectedDBVersion;
                            if (!ATryToUpgrade) {
                                string ABuild = "";
                                if (!reader.IsDBNull(2)) {
                                    ABuild = reader.GetString(2);
                                }
                                ATryToUpgrade = GetVersion() != ABuild;
                            }
                        }
                    } finally {
                        reader.Close();
                        cmd.Dispose();
                    }
                    AOpsTransaction.Commit();
                } catch {
                    AOpsTransaction.Rollback();
                    BackEnd.FRanDBChecker = false;
                    throw;
                }
                

                if (ATryToCheck) {
                    // The connection is closed before the backup, and backup errors are ignored,
                    // so DBChecker runs even when no backup was made.
                    FbConnection.Close();
                    FbConnection = null;

                    try {
                        DBChecker.CreateBackup(FConnectString);
                    }catch {
                        // Just ignore any error.
                    }

                    FbConnection = new FbConnection(FConnectString);
                    FbConnection.Open();
                    try {
                        // The follow-up steps below run only when DBChecker reports success. They
                        // key off AVersion, the version read before the upgrade.
                        if (new DBChecker().Execute(FbConnection)) {
                            // A new standalone database with no developers gets one Admin
                            // developer row.
                            if (_configuration.StandAlone && (GetIntValue("SELECT COUNT(*) FROM DEVELOPER") == 0)) {
                                DoUpdate("INSERT INTO DEVELOPER (DEVELOPER_ID,NAME,DESCRIPTION,USERNAME,USERPASS,EMAIL,ISDBADMIN,ISACTIVE)" +
                                        "VALUES(GEN_ID(GDEVELOPER_ID,1),'Admin','','Admin','Admin','Admin','F','F')");
                            }

                            if (AVersion < 33) {
                                AddProjectidtofolder();
                            }

                            if (AVersion < 42) {
                                DoUpdate("UPDATE FOLDER SET DEFAULTLANGUAGE = (SELECT PROJECT.DEFAULTLANGUAGE FROM PROJECT WHERE PROJECT.PROJECT_ID = FOLDER.PROJECT)");
                                DoUpdate("UPDATE DOC SET DEFAULTLANGUAGE = (SELECT PROJECT.DEFAULTLANGUAGE FROM PROJECT WHERE PROJECT.PROJECT_ID = DOC.PROJECT)");
                            }

                            // Sets each project's SKINSFOLDER from a top-level folder named
                            // $SKINS, compared case-insensitively. A second pass then handles
                            // folders named SKINS. Both queries target only projects whose
                            // SKINSFOLDER is still NULL. The updates go through DoUpdate, each on
                            // its own connection, while AT is used only to read.
                            if (AVersion < 43) {
                                FbConnection CO  = GetConnection();
                                try {
                                    FbTransaction AT = CO.BeginTransaction();
                                    try {
                                        int AID;
                                        int APID;
                                        int ASID;
                                        int APROJ;

                                        FbCommand CMD = new FbCommand("SELECT FOLDER_ID, PROJECT, PARENTFOLDER FROM FOLDER, PROJECT " +
                                                                      "WHERE FOLDER.PROJECT = PROJECT.PROJECT_ID " +
                                                                      "AND PROJECT.ROOTFOLDER = FOLDER.PARENTFOLDER " +
                                                                      "AND PROJECT.SKINSFOLDER IS NULL AND UPPER(FOLDER.NAME) = '$SKINS'", CO, AT);
                                        FbDataReader RD = CMD.ExecuteReader();
                                        try{
                                            while (RD.Read()) {
                                                AID = RD.GetInt32(0);
                                                APID = RD.GetInt32(1);

                                                DoUpdate("UPDATE PROJECT SET SKINSFOLDER = " + AID + " WHERE PROJECT_ID = " + APID);
                                            }
                                        }finally{
                                            RD.Close(); 
                                            CMD.Dispose();
                                        }

                                        CMD = new FbCommand("SELECT FOLDER_ID, PROJECT, PARENTFOLDER FROM FOLDER, PROJECT " +
                                                            "WHERE FOLDER.PROJECT = PROJECT.PROJECT_ID " +
                                                            "AND PROJECT.ROOTFOLDER = FOLDER.PARENTFOLDER " +
                                                            "AND PROJECT.SKINSFOLDER IS NULL AND UPPER(FOLDER.NAME) = 'SKINS'", CO, AT);
                                        RD = CMD.ExecuteReader();
                                        try {
                                            while (RD.Read()) {
                                                ASID = RD.GetInt32(0);
                                                APROJ = RD.GetInt32(1);

                                                DoUpdate("UPDATE PROJECT SET SKINSFOLDER = " + ASID + " WHERE PROJECT_ID = " + APROJ);
                                            }
                                        }finally{
                                            RD.Close();
                                            CMD.Dispose();
                                        }

                                        AT.Commit();
                                    }catch{
                                        AT.Rollback();
                                        throw;
                                    }
                                }finally{
                                    CloseConnection(CO);
                                }

                                // After the skin folders are filled in, the project default
                                // language is copied down to every folder and document.
                                DoUpdate("UPDATE FOLDER SET DEFAULTLANGUAGE = (SELECT PROJECT.DEFAULTLANGUAGE FROM PROJECT WHERE PROJECT.PROJECT_ID = FOLDER.PROJECT)");
                                DoUpdate("UPDATE DOC SET DEFAULTLANGUAGE = (SELECT PROJECT.DEFAULTLANGUAGE FROM PROJECT WHERE PROJECT.PROJECT_ID = DOC.PROJECT)");
                            }
                                                        
                            // The repair runs last, after the other migrations. In StandAlone mode
                            // it runs inline; otherwise it is queued as an asynchronous RepairDB
                            // action.
                            if (AVersion < 27) {
                                if (_configuration.StandAlone) {
                                    RepairDB(false);
                                } else {
                                    DoAsyncAction((int)ASyncActionType.RepairDB, -1, false);
                                }
                            }
                        }
                    } catch {
                        BackEnd.FRanDBChecker = false;
                        throw;
                    }

                    if (FbConnection != null) {
                        FbConnection.Close();
                        FbConnection = null;
                    }

                    // The connection used before the backup was closed, so a fresh one is opened
                    // to return to the caller.
                    FbConnection = new FbConnection(FConnectString);
                    FbConnection.Open();

                }
                
                // An older schema always sets ATryToUpgrade as well. This clears the recorded
                // deployed documents and support-file state, then stores the current build so the
                // step does not repeat for the same build.
                if (ATryToUpgrade) {
                    DoUpdate("DELETE FROM DEPLOYEDDOC");
                    DoUpdate("UPDATE DEPLOY SET DEPLOYSUPPORTFILES=NULL");
                    DoUpdate("update SystemInfo set BUILDVERSION = '" + GetVersion() + "' where SYSTEMINFO_ID = 1");
                }
            }

            return FbConnection;
        }

        /// <summary>
        /// AQuery is a pattern "start*end" and must contain '*'. Each text found strictly between a
        /// start marker and the next end marker is replaced by AReplaceFunction(inner, AO), and the
        /// markers themselves are kept. Matching compares upper-cased copies. For example,
        /// "&lt;b&gt;x&lt;/b&gt;" with "&lt;b&gt;*&lt;/b&gt;" and a function that upper-cases its
        /// input: start found at 0, end at 4, inner "x", result "&lt;b&gt;X&lt;/b&gt;".
        /// </summary>
        public static string SmartReplace(string ASource,string AQuery,ReplaceDelegate AReplaceFunction,bool ACaseSensitive,object AO){
            int p = AQuery.IndexOf("*");

            string AStart = AQuery.Substring(0, p).ToUpper();
            string AEnd = AQuery.Substring(p + 1).ToUpper();

            string S = ASource.ToUpper();

            p = S.IndexOf(AStart);
            while( p > -1) {

                int p2 = S.IndexOf(AEnd,p);
                ASource = ASource.Substring(0, p + AStart.Length) + AReplaceFunction(ASource.Substring(p + AStart.Length, p2 - (p + AStart.Length)),AO) + ASource.Substring(p2);
                // Positions are recomputed on an upper-cased copy of the rewritten source, because
                // the replacement can change the text length.
                S = ASource.ToUpper();

                // The search resumes one character past the current start marker in the rewritten
                // text, so the inserted replacement text is scanned as well.
                p = S.IndexOf(AStart, p + 1);
            }

            return ASource;
        }

        /// <summary>
        /// Exceptions from Close are swallowed, so the finally blocks that call this method never
        /// replace the exception already in flight.
        /// </summary>
        public void CloseConnection(FbConnection AConnection){
            try {
                AConnection.Close();
            }catch(Exception ){
                // just ignore
            }
        }

        /// <summary>
        /// Recomputes every folder's project through GetProjectIDFromFolderID and writes it when it
        /// differs from the stored value. A NULL PROJECT counts as -1, so it is written unless the
        /// computed ID is also -1. Each write is a separate DoUpdate commit; the outer transaction
        /// only reads.
        /// </summary>
        public void AddProjectidtofolder() {
            FbConnection AConnection = GetConnection();
            try {
                FbTransaction AOpsTransaction = AConnection.BeginTransaction();
                try {
                    FbCommand ACommand = new FbCommand("SELECT FOLDER_ID, PROJECT, PARENTFOLDER FROM FOLDER", AConnection, AOpsTransaction);
                    FbDataReader AReader = ACommand.ExecuteReader();
                    try {
                        while (AReader.Read()) {
                            int AID = AReader.GetInt32(0);
                            int AOldPID = -1;
                            if (! AReader.IsDBNull(1)) {
                                AOldPID = AReader.GetInt32(1);
                            }
                            
                            int APID = GetProjectIDFromFolderID(AID);

                            if (AOldPID != APID) {
                                DoUpdate("UPDATE FOLDER SET PROJECT = " + APID.ToString() + " WHERE FOLDER_ID = @AID", AID);
                            }
                        }
                    } finally {
                        AReader.Close();
                        ACommand.Dispose();
                    }
                    AOpsTransaction.Commit();
                } catch {
                    AOpsTransaction.Rollback();
                    throw;
                }
            } finally {
                CloseConnection(AConnection);
            }
        }

    }

}
