/*
 * Creates or extends a Firebird repository's schema from the table, column and generator lists in
 * this class, then writes the rows a repository needs. Execute reads the existing user tables and
 * generators from the system tables. In a first transaction it creates what is missing, adds
 * missing columns and queues fill-in updates for new columns that have a default. A second
 * transaction runs those updates, then either seeds the languages and a SYSTEMINFO row (when
 * SYSTEMINFO was absent) or raises the stored version. CreateBackup stands apart and only copies
 * the database file.
 */
namespace Torrerix.IntraWeb.Studio.DBCheck {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using FirebirdSql.Data.FirebirdClient;

    /// <summary>
    /// Creates the schema of a new repository and brings an older one up to ExpectedDBVersion:
    /// missing tables, columns and generators are added, the SYSTEMINFO row is kept current.
    /// A new repository is written at version 0, so the first BackEnd.GetConnection runs the
    /// upgrade steps (and seeds the stand-alone account) against it.
    /// </summary>
    public class DBChecker {

        /// <summary>
        /// Only raises a stored version: a repository at 40 or NULL becomes 43, while one already
        /// at 45 keeps 45, because the update's WHERE clause needs DBVERSION below this value.
        /// </summary>
        public const int ExpectedDBVersion = 43;

        // Table name, then "COLUMN TYPE" pairs in column order (positional INSERTs rely on it).
        // The first column of each table is its primary key.
        private static readonly string[][] CTables = new string[][] {
            new string[] { "SYSTEMINFO", "SYSTEMINFO_ID INTEGER NOT NULL", "DBVERSION INTEGER", "BUILDVERSION VARCHAR(50)" },
            new string[] { "DEVELOPER", "DEVELOPER_ID INTEGER NOT NULL", "NAME VARCHAR(100) DEFAULT ''", "DESCRIPTION VARCHAR(1000)",
                "USERNAME VARCHAR(100)", "USERPASS VARCHAR(100)", "EMAIL VARCHAR(200)", "ISDBADMIN CHAR(1) DEFAULT 'F'",
                "ISACTIVE CHAR(1) DEFAULT 'T'", "CREATED TIMESTAMP DEFAULT CURRENT_TIMESTAMP" },
            new string[] { "PROJECT", "PROJECT_ID INTEGER NOT NULL", "NAME VARCHAR(200)", "ROOTFOLDER INTEGER", "DEFAULTLANGUAGE INTEGER",
                "SHORTNAME VARCHAR(100)", "CURRENTSKIN INTEGER", "SKINSFOLDER INTEGER", "QUOTA INTEGER",
                "DEFAULTDOCUMENTNAME VARCHAR(200)", "DESCRIPTION VARCHAR(1000)" },
            new string[] { "FOLDER", "FOLDER_ID INTEGER NOT NULL", "NAME VARCHAR(200)", "PARENTFOLDER INTEGER", "ISHIDDEN CHAR(1) DEFAULT 'F'",
                "TITLE VARCHAR(200) DEFAULT ''", "DEFAULT_TEMPLATE INTEGER", "ORDERSUBFOLDERSBYNAME CHAR(1) DEFAULT 'T'",
                "ORDERFILESBYNAME CHAR(1) DEFAULT 'T'", "RSSDEPLOY CHAR(1) DEFAULT 'F'", "RSSNUMBEROFDOCSTOSHOW INTEGER",
                "RSSDESCRIPTION VARCHAR(1000) DEFAULT ''", "INDEXVALUE INTEGER", "INHERITTEMPLATE CHAR(1) DEFAULT 'T'",
                "EXCLUDEFROMITERATOR CHAR(1) DEFAULT 'F'", "DEFAULTLANGUAGE INTEGER", "PROJECT INTEGER",
                "ISPRIVATEFOLDER CHAR(1) DEFAULT 'F'" },
            new string[] { "DOC", "DOC_ID INTEGER NOT NULL", "NAME VARCHAR(200)", "FOLDER INTEGER", "UNIQUEREF VARCHAR(20)",
                "DOCUMENT_TYPE INTEGER DEFAULT 0", "DESCRIPTION VARCHAR(1000) DEFAULT ''", "ISHIDDEN CHAR(1) DEFAULT 'F'",
                "TEMPLATE_ID INTEGER", "PROJECT INTEGER", "INDEXVALUE INTEGER", "INCLUDEINRSSFEED CHAR(1) DEFAULT 'T'",
                "ALWAYSDEPLOY CHAR(1) DEFAULT 'F'", "STYLESHEET INTEGER", "DEFAULTLANGUAGE INTEGER" },
            new string[] { "DOCITEM", "DOCITEM_ID INTEGER NOT NULL", "DOC_ID INTEGER", "LANGUAGE INTEGER", "TITLE VARCHAR(500) DEFAULT ''",
                "CREATED TIMESTAMP DEFAULT CURRENT_TIMESTAMP", "MODIFIED TIMESTAMP DEFAULT CURRENT_TIMESTAMP",
                "DATASIZE INTEGER DEFAULT 0", "DATA BLOB SUB_TYPE 0", "LOCKEDBY INTEGER", "ISINSYNC CHAR(1) DEFAULT 'T'",
                "SUMMARY BLOB SUB_TYPE 0", "TEMPLATE INTEGER" },
            new string[] { "DEPLOY", "DEPLOY_ID INTEGER NOT NULL", "PROJECT_ID INTEGER", "DEPLOY_TYPE INTEGER", "DEPLOY_DEFAULT CHAR(1) DEFAULT '0'",
                "DESCRIPTION VARCHAR(200) DEFAULT ''", "HTTPBASE VARCHAR(500) DEFAULT ''", "FIELD1 VARCHAR(500)", "FIELD2 VARCHAR(500)",
                "FIELD3 VARCHAR(500)", "FIELD4 VARCHAR(500)", "FIELD5 VARCHAR(500)", "FIELD6 VARCHAR(500)",
                "OUTPUTTYPE INTEGER DEFAULT 2", "EXTENSION VARCHAR(20) DEFAULT ''", "IS_TESTED_OK CHAR(1) DEFAULT 'F'",
                "DEPLOYSUPPORTFILES VARCHAR(1000)" },
            new string[] { "DEPLOYEDDOC", "DEPLOYEDDOC_ID INTEGER NOT NULL", "DOC_ID INTEGER", "DEPLOY_ID INTEGER", "MODIFIED INTEGER DEFAULT 0" },
            new string[] { "PROJECTHASDEVELOPER", "PROJECTHASDEV_ID INTEGER NOT NULL", "DEVELOPER_ID INTEGER", "PROJECT_ID INTEGER",
                "ISPROJECTADMIN CHAR(1) DEFAULT 'F'" },
            new string[] { "LANGUAGE", "LANGUAGE_ID INTEGER NOT NULL", "ENGLISHNAME VARCHAR(100) DEFAULT ''",
                "NATIONALNAME VARCHAR(100) DEFAULT ''", "ISOCODE VARCHAR(10) DEFAULT ''" },
            new string[] { "PROJECTHASLANG", "PROJECTHASLANG_ID INTEGER NOT NULL", "PROJECT_ID INTEGER", "LANGUAGE_ID INTEGER" },
            new string[] { "ROLEDEF", "ROLEDEF_ID INTEGER NOT NULL", "PROJECT INTEGER", "NAME VARCHAR(100) DEFAULT ''" },
            new string[] { "FOLDERHASROLEDEF", "FOLDERHASROLEDEF_ID INTEGER NOT NULL", "FOLDER INTEGER", "ROLEDEF INTEGER" },
            new string[] { "DEPENDS", "DEPENDS_ID INTEGER NOT NULL", "DOCITEM_ID INTEGER", "DEPENDS_ON_DOC_ID INTEGER" },
        };

        /// <summary>
        /// Generators are matched by name only, and a missing one is created. Existing generators
        /// keep their current values. GUNIQUE_ID numbers the seeded LANGUAGE rows.
        /// </summary>
        private static readonly string[] CGenerators = new string[] {
            "GUNIQUE_ID", "GDEVELOPER_ID", "GFILES_ID", "GFOLDERS_ID", "GFOLDERHASROLEDEF_ID" };

        // English name, national name, ISO code: the languages a new repository offers.
        private static readonly string[][] CLanguages = new string[][] {
            new string[] { "English", "English", "EN" }, new string[] { "German", "Deutsch", "DE" },
            new string[] { "French", "Français", "FR" }, new string[] { "Italian", "Italiano", "IT" },
            new string[] { "Spanish", "Español", "ES" }, new string[] { "Portuguese", "Português", "PT" },
            new string[] { "Dutch", "Nederlands", "NL" }, new string[] { "Danish", "Dansk", "DA" },
            new string[] { "Swedish", "Svenska", "SV" }, new string[] { "Norwegian", "Norsk", "NO" },
        };

        /// <summary>
        /// Copies the database file named in the connect string beside it, stamped with the time.
        /// </summary>
        public static void CreateBackup(string AConnectString) {
            // The path is taken exactly as the Database entry of the connect string gives it, so
            // the copy lands in that file's folder.
            string LFile = new FbConnectionStringBuilder(AConnectString).Database;
            // For "repo.fdb" this writes "repo.fdb." plus a 14-digit local timestamp and ".bak".
            // Because overwrite is true, two backups in the same second leave only the second.
            File.Copy(LFile, LFile + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak", true);
        }

        /// <summary>
        /// Returns true when anything was created, added or updated.
        /// </summary>
        public bool Execute(FbConnection AConnection) {
            // Set by any CREATE or ALTER, and by a version update that touched a row. The default
            // fill-ins and the seeding do not set it themselves.
            bool LChanged = false;
            // The default fill-ins are queued here and run only in the second transaction, after
            // the schema changes have committed.
            List<string> LFill = new List<string>();

            // First transaction: schema changes only. If it fails, nothing is created and no data
            // step runs.
            FbTransaction LTran = AConnection.BeginTransaction();
            bool LIsNew;
            try {
                // Firebird stores object names in blank-padded CHAR columns, so TRIM is needed for
                // Contains to match the plain names in CTables. SYSTEM_FLAG = 0 keeps only user
                // objects.
                List<string> LTables = ReadNames("SELECT TRIM(RDB$RELATION_NAME) FROM RDB$RELATIONS WHERE RDB$SYSTEM_FLAG = 0", LTran);
                List<string> LGenerators = ReadNames("SELECT TRIM(RDB$GENERATOR_NAME) FROM RDB$GENERATORS WHERE RDB$SYSTEM_FLAG = 0", LTran);
                // Decided before anything is created. A database without SYSTEMINFO counts as new
                // even if other tables exist, and then gets the language and SYSTEMINFO seed.
                LIsNew = !LTables.Contains("SYSTEMINFO");

                foreach (string[] LTable in CTables) {
                    if (!LTables.Contains(LTable[0])) {
                        // String.Join skips element 0, the table name. For ROLEDEF this gives
                        // "CREATE TABLE ROLEDEF (ROLEDEF_ID INTEGER NOT NULL, PROJECT INTEGER,
                        // NAME VARCHAR(100) DEFAULT '', CONSTRAINT PK_ROLEDEF PRIMARY KEY
                        // (ROLEDEF_ID))".
                        string LSQL = "CREATE TABLE " + LTable[0] + " (" + string.Join(", ", LTable, 1, LTable.Length - 1) +
                                      ", CONSTRAINT PK_" + LTable[0] + " PRIMARY KEY (" + LTable[1].Split(' ')[0] + "))";
                        Exec(LSQL, LTran);
                        LChanged = true;
                        // A table created just now already has every listed column and no rows, so
                        // there is nothing to add or fill.
                        continue;
                    }
                    // Unquoted identifiers are stored in upper case, and the definitions are upper
                    // case, so names compare directly.
                    List<string> LColumns = ReadNames("SELECT TRIM(RDB$FIELD_NAME) FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = @ARELATION", LTran, LTable[0]);
                    for (int i = 1; i < LTable.Length; i++) {
                        // The first word of a definition is the column name.
                        string[] LParts = LTable[i].Split(' ');
                        if (LColumns.Contains(LParts[0])) {
                            continue;
                        }
                        // The whole definition is reused, so an added column gets the same type
                        // and default as in a newly created table.
                        Exec("ALTER TABLE " + LTable[0] + " ADD " + LTable[i], LTran);
                        LChanged = true;
                        // Rows that were there before the column get its default value.
                        int LDefault = LTable[i].IndexOf(" DEFAULT ");
                        if (LDefault != -1) {
                            // 9 is the length of " DEFAULT ". "ISHIDDEN CHAR(1) DEFAULT 'F'" on
                            // FOLDER yields "UPDATE FOLDER SET ISHIDDEN = 'F' WHERE ISHIDDEN IS
                            // NULL". A CURRENT_TIMESTAMP default is copied the same way as an
                            // expression.
                            LFill.Add("UPDATE " + LTable[0] + " SET " + LParts[0] + " = " + LTable[i].Substring(LDefault + 9) + " WHERE " + LParts[0] + " IS NULL");
                        }
                    }
                }

                foreach (string LGenerator in CGenerators) {
                    if (!LGenerators.Contains(LGenerator)) {
                        Exec("CREATE GENERATOR " + LGenerator, LTran);
                        LChanged = true;
                    }
                }
                LTran.Commit();
            } catch {
                // Undoes every CREATE and ALTER of this run. The rethrow means the data
                // transaction below is never started.
                LTran.Rollback();
                throw;
            }

            // Second transaction: fill-ins, then either seeding or the version bump, committed
            // together or rolled back together.
            LTran = AConnection.BeginTransaction();
            try {
                foreach (string LSQL in LFill) {
                    Exec(LSQL, LTran);
                }

                // In the new-repository case, LChanged is already true from the table creations.
                if (LIsNew) {
                    foreach (string[] LLanguage in CLanguages) {
                        // Each of the ten rows takes the next GUNIQUE_ID value. Parameters carry
                        // the names with non-ASCII letters such as "Français" unchanged.
                        FbCommand LCmd = new FbCommand("INSERT INTO LANGUAGE (LANGUAGE_ID, ENGLISHNAME, NATIONALNAME, ISOCODE) " +
                            "VALUES (GEN_ID(GUNIQUE_ID, 1), @AENGLISHNAME, @ANATIONALNAME, @AISOCODE)", AConnection, LTran);
                        LCmd.Parameters.Add("@AENGLISHNAME", LLanguage[0]);
                        LCmd.Parameters.Add("@ANATIONALNAME", LLanguage[1]);
                        LCmd.Parameters.Add("@AISOCODE", LLanguage[2]);
                        LCmd.ExecuteNonQuery();
                        LCmd.Dispose();
                    }
                    // A new repository is written at version 0, not ExpectedDBVersion.
                    Exec("INSERT INTO SYSTEMINFO (SYSTEMINFO_ID, DBVERSION, BUILDVERSION) VALUES (1, 0, NULL)", LTran);
                } else {
                    // Only the row with SYSTEMINFO_ID 1 is considered. The affected-row count is 1
                    // when the version was raised and 0 when it was already current or higher.
                    FbCommand LCmd = new FbCommand("UPDATE SYSTEMINFO SET DBVERSION = @AVERSION WHERE SYSTEMINFO_ID = 1 AND (DBVERSION IS NULL OR DBVERSION < @AVERSION)", AConnection, LTran);
                    LCmd.Parameters.Add("@AVERSION", ExpectedDBVersion);
                    if (LCmd.ExecuteNonQuery() > 0) {
                        LChanged = true;
                    }
                    LCmd.Dispose();
                }
                LTran.Commit();
            } catch {
                LTran.Rollback();
                throw;
            }

            return LChanged;
        }

        /// <summary>
        /// Runs a statement inside the given transaction on that transaction's connection. The
        /// command is disposed even when execution throws.
        /// </summary>
        private static void Exec(string ASQL, FbTransaction ATransaction) {
            FbCommand LCmd = new FbCommand(ASQL, ATransaction.Connection, ATransaction);
            try {
                LCmd.ExecuteNonQuery();
            } finally {
                LCmd.Dispose();
            }
        }

        private static List<string> ReadNames(string ASQL, FbTransaction ATransaction, string ARelation = null) {
            List<string> LResult = new List<string>();
            FbCommand LCmd = new FbCommand(ASQL, ATransaction.Connection, ATransaction);
            if (ARelation != null) {
                LCmd.Parameters.Add("@ARELATION", ARelation);
            }
            FbDataReader LReader = LCmd.ExecuteReader();
            try {
                while (LReader.Read()) {
                    LResult.Add(LReader.GetString(0));
                }
            } finally {
                // The reader is closed before its command is disposed, and this also happens when
                // reading fails.
                LReader.Close();
                LCmd.Dispose();
            }
            return LResult;
        }
    }
}
