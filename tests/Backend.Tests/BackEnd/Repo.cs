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
        public int ProjectID, RootID;

        public Repo(bool logOn = true, Action<Repo> prepare = null)
        {
            Dir = Path.Combine(Path.GetTempPath(), "iws-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            ConnectString = "ServerType=1;ClientLibrary=libfbclient.so.2;Database=" + Path.Combine(Dir, "repository.fdb") + ";User=SYSDBA;Password=masterkey";
            FbConnection.CreateDatabase(ConnectString, 4096, true, true);
            using (FbConnection c = new FbConnection(ConnectString))
            {
                c.Open();
                new DBChecker().Execute(c);
            }
            if (prepare != null)
                prepare(this);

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
        public ProjectDS NewProject()
        {
            ProjectDS ds;
            B.CreateNewProject(-1, "Site", "site", Lang("EN"), true, out ProjectID, out ds).Check();
            RootID = B.GetProject(ProjectID).RootFolderID;
            B.LoadProjectContent(ProjectID, out ds).Check();
            return ds;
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

        public object Sql(string sql)
        {
            using (FbConnection c = new FbConnection(ConnectString))
            {
                c.Open();
                using (FbTransaction t = c.BeginTransaction())
                {
                    object result = new FbCommand(sql, c, t).ExecuteScalar();
                    t.Commit();
                    return result;
                }
            }
        }

        public static void Fails(Status s, string messagePart)
        {
            Assert.False(s.IsOK);
            Assert.Contains(messagePart, s.Message);
        }

        public void Dispose()
        {
            // Saves hand their after-save work to a thread; let it end before the file goes.
            Thread.Sleep(300);
            FbConnection.ClearAllPools();
            try { Directory.Delete(Dir, true); } catch { }
        }
    }
}
