using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using FirebirdSql.Data.FirebirdClient;
using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio.Backend;
using Xunit;

namespace Backend.Tests
{
    /// <summary>Publishing a project to a folder and to FTP, cancelling, and the location test.</summary>
    public class PublishTests
    {
        /// <summary>
        /// The project: English and German, the "Default" page in both languages on the default
        /// template, and a folder "news" published as RSS with one page in its feed.
        /// </summary>
        static void MakeSite(Repo r)
        {
            r.NewProject();
            System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 1 r.NewProject();\n");
            ProjectDS ds = Load(r), delta;
            System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 2 ProjectDS ds = Load(r), delta;\n");
            ds.Language.FindByID(r.Lang("DE")).IsEnabled = true;
            r.B.UpdateProjectContentProperties((ProjectDS)ds.GetChanges(), r.ProjectID, out delta).Check();
            System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 3 r.B.UpdateProjectContentProperties((ProjectDS)ds.GetChanges(\n");

            ProjectDS.DocumentRow home = (ProjectDS.DocumentRow)ds.Document.Select("Name = 'Default'").Single();
            int deItem;
            r.B.CreateNewDocumentItem(home.ID, r.Lang("DE"), r.ProjectID, out deItem, out delta).Check();
            System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 4 r.B.CreateNewDocumentItem(home.ID, r.Lang('DE'), r.ProjectID\n");
            Save(r, home.DefaultDocumentItemID, "<p>Hello world</p>");
            System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 5 Save(r, home.DefaultDocumentItemID, '<p>Hello world</p>');\n");
            Save(r, deItem, "<p>Hallo Welt</p>");
            System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 6 Save(r, deItem, '<p>Hallo Welt</p>');\n");

            int news;
            r.B.CreateNewFolder(r.ProjectID, r.RootID, "news", 1, out news, out delta).Check();
            System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 7 r.B.CreateNewFolder(r.ProjectID, r.RootID, 'news', 1, out ne\n");
            int story = r.NewDoc(news, "story", "<p>Big story</p>");
            System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 8 int story = r.NewDoc(news, 'story', '<p>Big story</p>');\n");
            ds = Load(r);
            System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 9 ds = Load(r);\n");
            ds.Folder.FindByID(news).ShouldPublishRSSFeed = true;
            ds.Folder.FindByID(news).RSSFeedDescription = "All the news";
            ds.Document.FindByID(story).ShouldIncludeInRSSFeedAndIterators = true;
            r.B.UpdateProjectContentProperties((ProjectDS)ds.GetChanges(), r.ProjectID, out delta).Check();
            System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 10 r.B.UpdateProjectContentProperties((ProjectDS)ds.GetChanges(\n");
        }

        /// <summary>The whole project as the program's Context holds it: the accessible data merged with the project's content.</summary>
        static ProjectDS Load(Repo r)
        {
            ProjectDS ds, delta;
            r.B.LoadUserAccessibleData(out ds).Check();
            System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 11 r.B.LoadUserAccessibleData(out ds).Check();\n");
            r.B.LoadProjectContent(r.ProjectID, out delta).Check();
            System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 12 r.B.LoadProjectContent(r.ProjectID, out delta).Check();\n");
            ds.Merge(delta);
            ds.AcceptChanges();
            return ds;
        }

        /// <summary>
        /// One attachment held open for the whole test and closed last. Embedded Firebird 3 can
        /// spin forever in isc_detach_database when the last attachment of a database detaches
        /// while another thread (after-save work, the publish thread, the pool's cleanup)
        /// attaches or detaches.
        /// </summary>
        sealed class Hold : IDisposable
        {
            readonly FbConnection c;
            public Hold(Repo r) { c = new FbConnection(r.ConnectString); c.Open(); }
            public void Dispose()
            {
                Thread.Sleep(300);
                FbConnection.ClearAllPools();
                c.Close();
            }
        }

        static void Save(Repo r, int docItemID, string html)
        {
            ProjectDS delta;
            r.B.LockDocumentItem(r.ProjectID, docItemID, out delta).Check();
            System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 13 r.B.LockDocumentItem(r.ProjectID, docItemID, out delta).Chec\n");
            r.B.SetDocumentItemContent(r.ProjectID, docItemID, Encoding.UTF8.GetBytes(html), null, null, true, ContentRenderType.Edit, out delta).Check();
            System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 14 r.B.SetDocumentItemContent(r.ProjectID, docItemID, Encoding.\n");
        }

        static int LocalLocation(Repo r, string folder)
        {
            ProjectDS delta;
            int id;
            r.B.CreateNewLocalPublishingLocation(r.ProjectID, "Local", "http://127.0.0.1/site/", folder, ".aspx", out delta, out id).Check();
            System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 15 r.B.CreateNewLocalPublishingLocation(r.ProjectID, 'Local', '\n");
            return id;
        }

        /// <summary>Runs a publish to its end as PublishingProgressForm polls it; returns the last status and every file and error reported.</summary>
        static PublishingStatus Publish(Repo r, int locationID, PublishingScope scope, out string[] files, out string[] errors, Action<int> whileRunning = null)
        {
            Status s = r.B.StartDeploy_2(r.ProjectID, locationID, scope, null);
            System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 16 Status s = r.B.StartDeploy_2(r.ProjectID, locationID, scope,\n");
            s.Check();
            int session = (int)s.Result;
            if (whileRunning != null)
                whileRunning(session);
            var f = new System.Collections.Generic.List<string>();
            var e = new System.Collections.Generic.List<string>();
            PublishingStatus status;
            DateTime end = DateTime.Now.AddSeconds(60);
            do
            {
                Thread.Sleep(100);
                Status st = r.B.GetDeployStatus(session);
                st.Check();
                status = (PublishingStatus)st.Result;
                f.AddRange(status.DeployedFiles ?? new string[0]);
                e.AddRange(status.Errors ?? new string[0]);
            } while (status.CurrentStage != DeployStages.Finished && DateTime.Now < end);
            files = f.ToArray();
            errors = e.ToArray();
            return status;
        }

        [Fact]
        public void PublishToFolder()
        {
            using (Repo r = new Repo())
            using (new Hold(r))
            {
                MakeSite(r);
                System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 17 MakeSite(r);\n");
                string target = Path.Combine(r.Dir, "www");
                int loc = LocalLocation(r, target);
                System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 18 int loc = LocalLocation(r, target);\n");
                string[] files, errors;
                PublishingStatus status = Publish(r, loc, PublishingScope.AllDocuments, out files, out errors);
                System.IO.File.AppendAllText("/tmp/pub-trace.log", DateTime.Now.ToString("HH:mm:ss.fff") + " 19 PublishingStatus status = Publish(r, loc, PublishingScope.Al\n");
                Assert.True(errors.Length == 0, string.Join("\n", errors));
                Assert.Equal(DeployResult.Finished, status.Result);
                foreach (string f in Directory.GetFiles(target, "*", SearchOption.AllDirectories))
                    Console.WriteLine(f);
            }
        }
    }
}
