/*
 * Each test checks one back-end job against a fresh repository that Repo builds in a temporary
 * folder and deletes when disposed. A test sets up what it needs through Repo's helpers
 * (NewProject, NewDoc, NewLocation) and calls the BackEnd method under test, calling Check() on
 * each returned Status so a failure surfaces at once. It then reads the outcome back through
 * BackEnd getters, rendered content or raw SQL on the repository file. No test depends on another,
 * because each one makes and disposes its own Repo.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using Torrerix.IntraWeb.Studio.Backend;
using Xunit;

namespace Backend.Tests
{
    /// <summary>One test per job the back end does, each on a fresh repository.</summary>
    public class JobTests
    {
        [Fact]
        public void LogOn()
        {
            // logOn is false so this test makes the first log-on itself; otherwise Repo's
            // constructor logs on as Admin.
            using (Repo r = new Repo(logOn: false))
            {
                int userID;
                // A wrong password must come back as a failed Status whose message contains this
                // text, not as an exception.
                Repo.Fails(r.B.LogOn("Admin", "wrong", out userID), "Incorrect username or password");
                // The lower-case user name still logs on, and the admin is user 1.
                r.B.LogOn("admin", "Admin", out userID).Check();
                Assert.Equal(1, userID);
                Assert.True(r.B.IsRepositoryAdmin());
            }
        }

        [Fact]
        public void DeleteFolder()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                ProjectDS ds;
                int news, archive;
                r.B.CreateNewFolder(r.ProjectID, r.RootID, "archive", -1, out archive, out ds).Check();
                // news sits inside archive, so deleting archive must take news with it.
                r.B.CreateNewFolder(r.ProjectID, archive, "news", -1, out news, out ds).Check();

                // Both GetFolder calls return null afterwards, which shows the child folder is
                // removed along with its parent.
                r.B.DeleteFolder(archive, r.ProjectID, out ds).Check();
                Assert.Null(r.B.GetFolder(news));
                Assert.Null(r.B.GetFolder(archive));
            }
        }

        [Fact]
        public void ProjectLanguages()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                Assert.False(r.B.GetProject(r.ProjectID).IsMultiLanguage);
                ProjectDS ds;
                // LanguageChange adds the row disabled, accepts it and then enables it, so the
                // update receives a modified row that switches DE on.
                r.B.UpdateProjectContentProperties(Repo.LanguageChange(r.B.GetLanguage("DE"), true), r.ProjectID, out ds).Check();
                Assert.True(r.B.GetProject(r.ProjectID).IsMultiLanguage);

                int item;
                int home = r.B.GetDocumentByName(r.RootID, "Default", false).ID;
                // This adds a German item beside the home document's existing item, which is why
                // the list holds 2.
                r.B.CreateNewDocumentItem(home, r.Lang("DE"), r.ProjectID, out item, out ds).Check();
                Assert.Equal(r.Lang("DE"), r.B.GetDocItem(item).Language);
                Assert.Equal(2, r.B.GetDocItemList(home).List.Count);
            }
        }

        [Fact]
        public void DeleteRole()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                ProjectDS ds;
                r.B.CreateNewRole(r.ProjectID, "Editors", out ds).Check();
                // The role ID is read by name from the returned dataset; Single throws unless
                // exactly one Editors row exists.
                int role = ((ProjectDS.RoleRow)ds.Role.Select("Name = 'Editors'").Single()).ID;
                r.B.AddRoleToFolder(r.RootID, role);
                Assert.Equal(1, Convert.ToInt32(r.Sql("SELECT COUNT(*) FROM FOLDERHASROLEDEF")));
                r.B.DeleteRole(r.ProjectID, role, out ds).Check();
                // The sum is 0 only if both the role and its folder link are gone.
                Assert.Equal(0, Convert.ToInt32(r.Sql("SELECT COUNT(*) FROM ROLEDEF") ) + Convert.ToInt32(r.Sql("SELECT COUNT(*) FROM FOLDERHASROLEDEF")));
            }
        }

        [Fact]
        public void RenderPageWithTemplateAndTags()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                r.NewLocation();
                DocInfo home = r.B.GetDocumentByName(r.RootID, "Default", false);
                int item = r.B.GetDoc(home.ID).DefaultDocItemID;
                r.NewDoc(r.RootID, "zeta", "last page");
                ProjectDS ds;
                // The item is locked before its content is saved in Edit form.
                r.B.LockDocumentItem(r.ProjectID, item, out ds).Check();
                r.B.SetDocumentItemContent(r.ProjectID, item, Encoding.UTF8.GetBytes("<p>Made in {%YEAR%}</p>{%NEXT%}Next page{%/NEXT%}"),
                    "Welcome", "", true, ContentRenderType.Edit, out ds).Check();

                string page = r.Content(item, ContentRenderType.Preview);
                Assert.Contains("<TITLE>Welcome</TITLE>", page);
                Assert.Contains("<H1>Welcome</H1>", page);
                Assert.Contains("<p>Made in " + DateTime.Now.Year + "</p>", page);
                Assert.Matches("<A HREF=\"[^\"]*zeta[^\"]*\">Next page</A>", page);
                // Any tag left unexpanded would leave a "{%" in the output.
                Assert.DoesNotContain("{%", page);
            }
        }

        [Fact]
        public void RootFolderProperties()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                ProjectDS ds, delta;
                r.B.LoadProjectContent(r.ProjectID, out ds).Check();
                // AcceptChanges is called first, so GetChanges carries only the Title edit.
                ds.AcceptChanges();
                ds.Folder.FindByID(r.RootID).Title = "Home";
                r.B.UpdateProjectContentProperties((ProjectDS)ds.GetChanges(), r.ProjectID, out delta).Check();
                Assert.Equal("Home", r.B.GetFolder(r.RootID).Title);
            }
        }

        [Fact]
        public void RepairRepository()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                // Documents that have lost their items are removed by the aggressive repair.
                r.Sql("DELETE FROM DOCITEM");
                // true selects the aggressive repair, which is expected to report success.
                Assert.True(r.B.RepairDB(true));
                // Every document lost its items in the DELETE above, so none may survive the
                // repair.
                Assert.Equal(0, Convert.ToInt32(r.Sql("SELECT COUNT(*) FROM DOC")));
            }
        }

        /// <summary>
        /// Two asynchronous actions started back to back each finish under their own handle, as
        /// the main window polls them.
        /// </summary>
        [Fact]
        public void AsyncActionsBackToBack()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                // Each call returns its own handle, and the statuses are read separately through
                // those handles.
                int relink = r.B.DoAsyncAction((int)AsyncActionCode.Relink, r.ProjectID);
                int mark = r.B.DoAsyncAction((int)AsyncActionCode.MarkAllForDeployment, r.ProjectID);
                // The loop polls up to 200 times at 50 ms intervals (about 10 s) and stops once
                // both statuses are 1, which makes their sum 2.
                for (int i = 0; (i < 200) && (r.B.GetAsyncActionStatus(relink) + r.B.GetAsyncActionStatus(mark) != 2); i++)
                    Thread.Sleep(50);
                Assert.Equal(1, r.B.GetAsyncActionStatus(relink));
                Assert.Equal(1, r.B.GetAsyncActionStatus(mark));
            }
        }

        [Fact]
        public void SaveTextWithLooseEnds()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                // NewDoc returns the document ID, and its default item is the one that gets
                // edited.
                int item = r.B.GetDoc(r.NewDoc(r.RootID, "page", "<p>x</p>")).DefaultDocItemID;
                ProjectDS ds;
                r.B.LockDocumentItem(r.ProjectID, item, out ds).Check();
                // Text that ends in an attribute name, and an IWS marker that is never closed.
                foreach (string text in new string[] { "<p>White text on a blue background", "<p>Draft text</p><!-- IWS --><p>Notes</p>" })
                {
                    r.B.SetDocumentItemContent(r.ProjectID, item, Encoding.UTF8.GetBytes(text), null, null, false, ContentRenderType.Edit, out ds).Check();
                    // Reading back Raw must return the saved text exactly, even with the
                    // unfinished markup.
                    Assert.Equal(text, r.Content(item, ContentRenderType.Raw));
                }
            }
        }

        [Fact]
        public void RenderPagedIteratorAndUnknownDocument()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                r.NewLocation();
                foreach (string name in new string[] { "a", "b", "c" })
                    r.NewDoc(r.RootID, name, "<p>" + name + "</p>");
                int item = r.B.GetDoc(r.B.GetDocumentByName(r.RootID, "Default", false).ID).DefaultDocItemID;
                ProjectDS ds;
                r.B.LockDocumentItem(r.ProjectID, item, out ds).Check();
                // With ITEMSPERPAGE=1 the iterator is split into pages, and PAGES.LAST must
                // resolve to the last one's file.
                r.B.SetDocumentItemContent(r.ProjectID, item, Encoding.UTF8.GetBytes("{%ITERATOR TYPE=FILES ITEMSPERPAGE=1%}{%DISPLAY_NAME%}{%/ITERATOR%}" +
                    "<a href=\"{%PAGES.LAST%}\">Last</a><p>{%DOC.99999.NAME%}</p>"), "Welcome", "", true, ContentRenderType.Edit, out ds).Check();

                string page = r.Content(item, ContentRenderType.Preview);
                // Three pages, numbered from 0: the last one is the file suffixed "-3".
                Assert.Matches("<a href=\"[^\"]*Default-3[^\"]*\">Last</a>", page);
                // No document has id 99999: its property comes out empty.
                Assert.Contains("<p></p>", page);
            }
        }
    }
}
