using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Torrerix.Base.Jobs;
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
            using (Repo r = new Repo(logOn: false))
            {
                int userID;
                Repo.Fails(r.B.LogOn("Admin", "wrong", out userID), "Incorrect username or password");
                r.B.LogOn("admin", "Admin", out userID).Check();
                Assert.Equal(1, userID);
                Assert.True(r.B.IsRepositoryAdmin());
            }
        }

        [Fact]
        public void CreateProject()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                Assert.Equal("site", r.B.GetProject(r.ProjectID).ShortName);
                FolderInfo skins = r.B.GetFolder(r.RootID, "$Skins");
                DocInfo template = r.B.GetDoc(r.B.GetDocumentByName(skins.ID, "Default Template", false).ID);
                DocInfo home = r.B.GetDoc(r.B.GetDocumentByName(r.RootID, "Default", false).ID);
                Assert.Equal(template.ID, home.Template);
                Assert.Contains("{%Body%}", r.Content(template.DefaultDocItemID, ContentRenderType.Raw));

                ProjectDS ds;
                r.WaitIdle();
                r.B.DeleteProject(r.ProjectID, -1, out ds).Check();
                Assert.Null(r.B.GetFolder(skins.ID));
                Assert.Equal(0, Convert.ToInt32(r.Sql("SELECT COUNT(*) FROM PROJECT")) + Convert.ToInt32(r.Sql("SELECT COUNT(*) FROM DOCITEM")));
            }
        }

        [Fact]
        public void Folders()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                ProjectDS ds;
                int news, archive;
                r.B.CreateNewFolder(r.ProjectID, r.RootID, "news", -1, out news, out ds).Check();
                r.B.CreateNewFolder(r.ProjectID, r.RootID, "archive", -1, out archive, out ds).Check();
                r.B.RenameFolder(news, "articles");
                r.B.MoveFolder(news, archive, r.ProjectID, out ds).Check();
                FolderInfo moved = r.B.GetFolder(news);
                Assert.Equal("articles", moved.Name);
                Assert.Equal(archive, moved.ParentFolderID);

                r.B.DeleteFolder(archive, r.ProjectID, out ds).Check();
                Assert.Null(r.B.GetFolder(news));
                Assert.Null(r.B.GetFolder(archive));
            }
        }

        [Fact]
        public void Documents()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                ProjectDS ds;
                int folder, about;
                r.B.CreateNewFolder(r.ProjectID, r.RootID, "pages", -1, out folder, out ds).Check();
                r.B.CreateNewDocument(r.RootID, r.ProjectID, "about", DocumentType.Document, "About us", -1, out about, out ds).Check();
                int notes = r.NewDoc(r.RootID, "notes.txt", "hello");
                Assert.Equal("hello", r.Content(r.B.GetDoc(notes).DefaultDocItemID, ContentRenderType.Raw));

                r.B.CopyDocuments(new int[] { about }, folder, r.ProjectID, out ds).Check();
                r.B.CopyDocuments(new int[] { about }, r.RootID, r.ProjectID, out ds).Check();
                DocInfo copy = r.B.GetDocumentByName(folder, "about", false);
                Assert.Equal("About us", r.B.GetDocItem(copy.ID, r.Lang("EN")).Title);
                Assert.NotNull(r.B.GetDocumentByName(r.RootID, "Copy of about", false));

                r.B.MoveDocuments(new int[] { notes }, folder, r.ProjectID, out ds).Check();
                r.B.RenameFile(notes, "readme.txt");
                DocInfo moved = r.B.GetDoc(notes);
                Assert.Equal(folder, moved.ParentFolderID);
                Assert.Equal("readme.txt", moved.Name);

                r.B.DeleteDocuments(new int[] { notes, about }, r.ProjectID, out ds).Check();
                Assert.Null(r.B.GetFastDoc(notes));
                Assert.Null(r.B.GetFastDoc(about));
            }
        }

        [Fact]
        public void LockSaveUnlock()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                int item = r.B.GetDoc(r.NewDoc(r.RootID, "page", "<p>old</p>")).DefaultDocItemID;
                ProjectDS ds;
                r.B.LockDocumentItem(r.ProjectID, item, out ds).Check();
                r.B.SetDocumentItemContent(r.ProjectID, item, Encoding.UTF8.GetBytes("<p>new</p>"), "New title", "A summary", false, ContentRenderType.Edit, out ds).Check();
                Assert.NotEqual("", r.B.GetDocItem(item).LockedBy);

                r.B.UnlockDocumentItem(r.ProjectID, item, out ds).Check();
                DocItemInfo info = r.B.GetDocItem(item);
                Assert.Equal("", info.LockedBy);
                Assert.Equal("New title", info.Title);
                Assert.Equal("A summary", info.ShortDescription);
                Assert.Equal("<p>new</p>", r.Content(item, ContentRenderType.Raw));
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
                r.B.UpdateProjectContentProperties(Repo.LanguageChange(r.B.GetLanguage("DE"), true), r.ProjectID, out ds).Check();
                Assert.True(r.B.GetProject(r.ProjectID).IsMultiLanguage);

                int item;
                int home = r.B.GetDocumentByName(r.RootID, "Default", false).ID;
                r.B.CreateNewDocumentItem(home, r.Lang("DE"), r.ProjectID, out item, out ds).Check();
                Assert.Equal(r.Lang("DE"), r.B.GetDocItem(item).Language);
                Assert.Equal(2, r.B.GetDocItemList(home).List.Count);
            }
        }

        [Fact]
        public void UsersAndRoles()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                ProjectDS ds;
                int jane, id;
                r.B.CreateNewUser("Jane Doe", "jane", "secret99", "jane@example.org", null, false, r.ProjectID, out jane, out ds).Check();
                r.B.LogOn("jane", "secret99", out id).Check();
                Assert.Equal(jane, id);

                r.B.CreateNewRole(r.ProjectID, "Editors", out ds).Check();
                int role = ((ProjectDS.RoleRow)ds.Role.Select("Name = 'Editors'").Single()).ID;
                r.B.AddRoleToFolder(r.RootID, role);
                Assert.Equal(1, Convert.ToInt32(r.Sql("SELECT COUNT(*) FROM FOLDERHASROLEDEF")));
                r.B.DeleteRole(r.ProjectID, role, out ds).Check();
                Assert.Equal(0, Convert.ToInt32(r.Sql("SELECT COUNT(*) FROM ROLEDEF") ) + Convert.ToInt32(r.Sql("SELECT COUNT(*) FROM FOLDERHASROLEDEF")));

                r.B.DeleteUser(jane, r.ProjectID, out ds).Check();
                Repo.Fails(r.B.LogOn("jane", "secret99", out id), "Incorrect username or password");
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
                r.B.LockDocumentItem(r.ProjectID, item, out ds).Check();
                r.B.SetDocumentItemContent(r.ProjectID, item, Encoding.UTF8.GetBytes("<p>Made in {%YEAR%}</p>{%NEXT%}Next page{%/NEXT%}"),
                    "Welcome", "", true, ContentRenderType.Edit, out ds).Check();

                string page = r.Content(item, ContentRenderType.Preview);
                Assert.Contains("<TITLE>Welcome</TITLE>", page);
                Assert.Contains("<H1>Welcome</H1>", page);
                Assert.Contains("<p>Made in " + DateTime.Now.Year + "</p>", page);
                Assert.Matches("<A HREF=\"[^\"]*zeta[^\"]*\">Next page</A>", page);
                Assert.DoesNotContain("{%", page);
            }
        }
    }
}
