using System;
using System.IO;
using System.Linq;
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
                ProjectDS ds = r.NewProject();
                Assert.Equal("site", ds.Project.FindByID(r.ProjectID).ShortName);
                ProjectDS.DocumentRow home = (ProjectDS.DocumentRow)ds.Document.Select("Name = 'Default'").Single();
                ProjectDS.DocumentRow template = (ProjectDS.DocumentRow)ds.Document.Select("Name = 'Default Template'").Single();
                Assert.Equal(template.ID, home.TemplateID);
                Assert.Contains("{%Body%}", r.Content(template.DefaultDocumentItemID, ContentRenderType.Raw));
                Assert.Single(ds.Folder.Select("Name = '$Skins' AND ParentFolderID = " + r.RootID));
            }
        }
    }
}
