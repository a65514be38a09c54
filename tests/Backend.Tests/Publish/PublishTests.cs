using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio.Backend;
using Xunit;

namespace Backend.Tests
{
    /// <summary>Publishing a project to a folder and to FTP, cancelling, and the location test.</summary>
    public class PublishTests
    {
        const string RootURL = "http://127.0.0.1/site/";

        /// <summary>
        /// The project: English and German, the "Default" page in both languages on the default
        /// template (given a frame of its own), and a folder "news" published as RSS with one
        /// page in its feed.
        /// </summary>
        static void MakeSite(Repo r)
        {
            r.NewProject();
            ProjectDS ds = Load(r), delta;
            ds.Language.FindByID(r.Lang("DE")).IsEnabled = true;
            r.B.UpdateProjectContentProperties((ProjectDS)ds.GetChanges(), r.ProjectID, out delta).Check();

            ProjectDS.DocumentRow home = (ProjectDS.DocumentRow)ds.Document.Select("Name = 'Default'").Single();
            ProjectDS.DocumentRow template = (ProjectDS.DocumentRow)ds.Document.Select("Name = 'Default Template'").Single();
            int deItem;
            r.B.CreateNewDocumentItem(home.ID, r.Lang("DE"), r.ProjectID, out deItem, out delta).Check();
            Save(r, template.DefaultDocumentItemID, "<html><body><div id=\"frame\">{%Body%}</div></body></html>");
            Save(r, home.DefaultDocumentItemID, "<p>Hello world</p>");
            Save(r, deItem, "<p>Hallo Welt</p>");

            int news;
            r.B.CreateNewFolder(r.ProjectID, r.RootID, "news", 1, out news, out delta).Check();
            int story = r.NewDoc(news, "story", "<p>Big story</p>");
            // The import's after-save thread writes the story's DOC row too.
            r.WaitIdle();
            ds = Load(r);
            ds.Folder.FindByID(news).ShouldPublishRSSFeed = true;
            ds.Folder.FindByID(news).RSSFeedDescription = "All the news";
            ds.Document.FindByID(story).ShouldIncludeInRSSFeedAndIterators = true;
            r.B.UpdateProjectContentProperties((ProjectDS)ds.GetChanges(), r.ProjectID, out delta).Check();
        }

        /// <summary>What MakeSite's project publishes to, checked on the files written below root.</summary>
        static void AssertSite(string root)
        {
            string en = Read(root, "Default.EN.aspx"), de = Read(root, "Default.DE.aspx");
            Assert.Matches("<div id=\"frame\">\\s*<p>Hello world</p>\\s*</div>", en);
            Assert.Matches("<div id=\"frame\">\\s*<p>Hallo Welt</p>\\s*</div>", de);
            Assert.DoesNotContain("{%", en);
            Assert.Contains("Redirect(this, \"en\")", Read(root, "Default.aspx"));
            Assert.Contains("<p>Big story</p>", Read(root, "news/story.EN.aspx"));
            Assert.Empty(Directory.GetFiles(root, "Default Template*", SearchOption.AllDirectories));

            XmlDocument rss = new XmlDocument();
            rss.LoadXml(Read(root, "news/rss.xml"));
            Assert.Equal("All the news", rss.SelectSingleNode("/rss/channel/description").InnerText);
            Assert.Equal(RootURL + "news/story.aspx", rss.SelectSingleNode("/rss/channel/item/link").InnerText);
            Assert.Single(rss.SelectNodes("/rss/channel/item").Cast<XmlNode>());

            XmlDocument config = new XmlDocument();
            config.LoadXml(Read(root, "web.config"));
            Assert.NotNull(config.SelectSingleNode("/configuration/system.web"));
            Assert.Contains("<%@ Page", Read(root, "login.aspx"));
            Assert.Contains("<%@ Application", Read(root, "global.asax"));
        }

        static string Read(string root, string file)
        {
            return File.ReadAllText(Path.Combine(root, file));
        }

        /// <summary>The whole project as the program's Context holds it: the accessible data merged with the project's content.</summary>
        static ProjectDS Load(Repo r)
        {
            ProjectDS ds, delta;
            r.B.LoadUserAccessibleData(out ds).Check();
            r.B.LoadProjectContent(r.ProjectID, out delta).Check();
            ds.Merge(delta);
            ds.AcceptChanges();
            return ds;
        }

        static void Save(Repo r, int docItemID, string html)
        {
            ProjectDS delta;
            r.B.LockDocumentItem(r.ProjectID, docItemID, out delta).Check();
            r.B.SetDocumentItemContent(r.ProjectID, docItemID, Encoding.UTF8.GetBytes(html), null, null, true, ContentRenderType.Edit, out delta).Check();
        }

        static int LocalLocation(Repo r, string folder, string rootURL = RootURL)
        {
            ProjectDS delta;
            int id;
            r.B.CreateNewLocalPublishingLocation(r.ProjectID, "Local", rootURL, folder, ".aspx", out delta, out id).Check();
            return id;
        }

        /// <summary>
        /// Runs a publish to its end, polling as PublishingProgressForm does; returns the last
        /// status and every file and error reported on the way.
        /// </summary>
        static PublishingStatus Publish(Repo r, int locationID, PublishingScope scope, out string[] files, out string[] errors, Action<int> whileRunning = null)
        {
            Status s = r.B.StartDeploy(r.ProjectID, locationID, scope, null);
            s.Check();
            int session = (int)s.Result;
            if (whileRunning != null)
                whileRunning(session);
            List<string> f = new List<string>(), e = new List<string>();
            PublishingStatus status;
            DateTime end = DateTime.Now.AddSeconds(120);
            do
            {
                Thread.Sleep(100);
                Status st = r.B.GetDeployStatus(session);
                st.Check();
                status = (PublishingStatus)st.Result;
                f.AddRange(status.DeployedFiles ?? new string[0]);
                e.AddRange(status.Errors ?? new string[0]);
            } while (status.Result == DeployResult.NotFinished && DateTime.Now < end);
            files = f.ToArray();
            errors = e.ToArray();
            return status;
        }

        static void AssertFinished(PublishingStatus status, string[] errors)
        {
            Assert.True(errors.Length == 0, string.Join("\n", errors));
            Assert.Equal(DeployResult.Finished, status.Result);
            Assert.Equal(DeployStages.Finished, status.CurrentStage);
        }

        [Fact]
        public void PublishToFolder()
        {
            using (Repo r = new Repo())
            {
                MakeSite(r);
                string target = Path.Combine(r.Dir, "www");
                string[] files, errors;
                int loc = LocalLocation(r, target);
                PublishingStatus status = Publish(r, loc, PublishingScope.AllDocuments, out files, out errors);
                AssertFinished(status, errors);
                AssertSite(target);
                Assert.Contains("news/rss.xml -> news/rss.xml", files);
                Assert.Contains(files, f => f.StartsWith("Deployment finished in "));

                // Published documents are marked as such: a run of the modified ones to the same
                // location only writes the engine files again.
                Directory.Delete(target, true);
                AssertFinished(Publish(r, loc, PublishingScope.OnlyModified, out files, out errors), errors);
                Assert.True(File.Exists(Path.Combine(target, "web.config")));
                Assert.False(File.Exists(Path.Combine(target, "Default.EN.aspx")));
                // A run of all files takes every document again, published or not.
                AssertFinished(Publish(r, loc, PublishingScope.AllFiles, out files, out errors), errors);
                Assert.True(File.Exists(Path.Combine(target, "Default.EN.aspx")));
            }
        }

        [Fact]
        public void PublishToFtp()
        {
            using (FtpServer ftp = new FtpServer())
            using (Repo r = new Repo())
            {
                MakeSite(r);
                ProjectDS delta;
                int loc;
                r.B.CreateNewFTPPublishingLocation(r.ProjectID, "FTP", RootURL, ".aspx", ftp.Host, ftp.Port, "anonymous", "iws",
                    "/pub", true, out delta, out loc).Check();
                // Unlike a folder location, a new FTP location is not made the default by itself; RSS links need one.
                r.B.SetDefaultPublishingLocation(r.ProjectID, loc, out delta).Check();
                string[] files, errors;
                PublishingStatus status = Publish(r, loc, PublishingScope.AllDocuments, out files, out errors);
                AssertFinished(status, errors);
                AssertSite(Path.Combine(ftp.Root, "pub"));
            }
        }

        [Fact]
        public void Cancel()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                for (int i = 1; i <= 20; i++)
                    r.NewDoc(r.RootID, "page" + i.ToString("00"), "<p>Page " + i + "</p>");
                string target = Path.Combine(r.Dir, "www");
                string[] files, errors;
                // Cancelled at once: the run stops after the first file it publishes.
                PublishingStatus status = Publish(r, LocalLocation(r, target), PublishingScope.AllDocuments, out files, out errors,
                    session => r.B.CancelDeploy(session).Check());
                Assert.Equal(DeployResult.Cancelled, status.Result);
                Assert.InRange(Directory.GetFiles(target, "page*.aspx").Length, 0, 1);
                Assert.False(r.B.CancelDeploy(-12345).IsOK);
            }
        }

        [Fact]
        public void TestFilesOnFolder()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                string target = Path.Combine(r.Dir, "www");
                // A folder location's URL is a file:// URL; IISProbe reads the test page back from it.
                string url = new Uri(target + "/").AbsoluteUri;
                int loc = LocalLocation(r, target, url);
                string[] files, errors;
                AssertFinished(Publish(r, loc, PublishingScope.TestFiles, out files, out errors), errors);
                Assert.Equal(loc.ToString(), Read(target, "$test/test.aspx"));
                using (WebClient client = new WebClient())
                    Assert.Equal(loc.ToString(), client.DownloadString(new Uri(url + "$test/test.html")).Trim());
                Assert.False(File.Exists(Path.Combine(target, "Default.aspx")));
            }
        }
    }
}
