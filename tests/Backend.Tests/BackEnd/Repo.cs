using System;
using System.IO;
using System.Threading;
using FirebirdSql.Data.FirebirdClient;
using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio.Backend;
using Torrerix.IntraWeb.Studio.DBCheck;
using Xunit;

// BackEnd and LicenseManager keep their connect string and licence state in static fields.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backend.Tests
{
    /// <summary>
    /// A fresh repository file in a temporary folder, opened through BackEnd the way the program's
    /// Context does it (LicenseManager.Initialise with a stand-alone Configuration, then
    /// SetupBackend), and logged on as Commands.Login does.
    /// </summary>
    sealed class Repo : IDisposable
    {
        public readonly string Dir;
        public readonly string ConnectString;
        public readonly BackEnd B;
        public int ProjectID, RootID, DeployID;
        readonly FbConnection keeper;

        public Repo(bool logOn = true, Action<Repo> prepare = null)
        {
            Dir = Path.Combine(Path.GetTempPath(), "iws-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            ConnectString = "ServerType=1;ClientLibrary=libfbclient.so.2;Database=" + Path.Combine(Dir, "repository.fdb") + ";User=SYSDBA;Password=masterkey;Pooling=false";
            FbConnection.CreateDatabase(ConnectString, 4096, true, true);
            using (FbConnection c = new FbConnection(ConnectString))
            {
                c.Open();
                new DBChecker().Execute(c);
            }
            if (prepare != null)
                prepare(this);
            // Embedded Firebird under Mono can spin when the last attachment of a database closes
            // while another thread attaches: one attachment stays open for the repository's life.
            keeper = new FbConnection(ConnectString);
            keeper.Open();

            BackEnd.FRanDBChecker = false;
            LicenseManager.DeInitialise();
            LicenseManager.Initialise(new Configuration { StandAlone = true, DataDir = Dir });
            B = new BackEnd(LicenseManager.Configuration);
            B.SetConnectString(ConnectString);

            if (logOn)
            {
                int userID;
                B.LogOn("Admin", "Admin", out userID).Check();
                ProjectDS ds;
                B.LoadUserAccessibleData(out ds).Check();
            }
        }

        public int Lang(string iso) { return B.GetLanguage(iso).ID; }

        /// <summary>A project "Site" with the initial content CreateNewProject makes.</summary>
        public void NewProject()
        {
            ProjectDS ds;
            B.CreateNewProject(-1, "Site", "site", Lang("EN"), true, out ProjectID, out ds).Check();
            RootID = B.GetProject(ProjectID).RootFolderID;
        }

        public int NewDoc(int folderID, string name, string html)
        {
            int docID;
            ProjectDS ds;
            B.ImportDocument(ProjectID, folderID, name, DocumentType.Document, System.Text.Encoding.UTF8.GetBytes(html), out docID, out ds).Check();
            return docID;
        }

        public string Content(int docItemID, ContentRenderType type)
        {
            byte[] content;
            B.GetDocumentItemContent(docItemID, ProjectID, type, out content).Check();
            return System.Text.Encoding.UTF8.GetString(content);
        }

        /// <summary>Runs sql; values go in as parameters (e.g. new FbParameter("@AID", id)), never into the text.</summary>
        public object Sql(string sql, params FbParameter[] parameters)
        {
            using (FbConnection c = new FbConnection(ConnectString))
            {
                c.Open();
                using (FbTransaction t = c.BeginTransaction())
                {
                    FbCommand cmd = new FbCommand(sql, c, t);
                    cmd.Parameters.AddRange(parameters);
                    object result = cmd.ExecuteScalar();
                    t.Commit();
                    return result;
                }
            }
        }

        /// <summary>A change set that turns a language on or off for the project, as Context sends it.</summary>
        public static ProjectDS LanguageChange(LanguageInfo language, bool enabled)
        {
            ProjectDS changes = new ProjectDS();
            ProjectDS.LanguageRow row = changes.Language.NewLanguageRow();
            row.ID = language.ID;
            row.Name = language.EnglishName;
            row.ISOCode = language.ISOCode;
            row.IsEnabled = !enabled;
            changes.Language.AddLanguageRow(row);
            changes.AcceptChanges();
            row.IsEnabled = enabled;
            return changes;
        }

        /// <summary>A local publishing location (the project's default) in a folder of Dir.</summary>
        public string NewLocation()
        {
            string target = Path.Combine(Dir, "published") + "/";
            ProjectDS ds;
            int id;
            B.CreateNewLocalPublishingLocation(ProjectID, "Local", "http://127.0.0.1/site/", target, ".aspx", out ds, out id).Check();
            DeployID = id;
            return target;
        }

        public static void Fails(Status s, string messagePart)
        {
            Assert.False(s.IsOK);
            Assert.Contains(messagePart, s.Message);
        }

        /// <summary>
        /// Saves and moves hand their after-save work to threads of their own; this waits until no
        /// other connection has been attached to the repository for a while.
        /// </summary>
        public void WaitIdle()
        {
            for (int i = 0, idle = 0; (i < 200) && (idle < 5); i++)
            {
                Thread.Sleep(50);
                idle = Convert.ToInt32(Sql("SELECT COUNT(*) FROM MON$TRANSACTIONS T JOIN MON$ATTACHMENTS A ON A.MON$ATTACHMENT_ID = T.MON$ATTACHMENT_ID " +
                    "WHERE A.MON$SYSTEM_FLAG = 0 AND A.MON$ATTACHMENT_ID <> CURRENT_CONNECTION")) == 0 ? idle + 1 : 0;
            }
        }

        public void Dispose()
        {
            WaitIdle();
            keeper.Close();
            try { Directory.Delete(Dir, true); } catch { }
        }
    }
}
