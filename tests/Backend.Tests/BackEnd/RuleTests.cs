/*
 * Checks the back end's refusals and its repository upgrade against a new repository for each
 * test: names, document locks, folder moves, licence limits, evaluation expiry, and the database
 * checker's create and upgrade paths. Each test builds a Repo and calls BackEnd through it. Most
 * checks assert either a failed Status whose message contains a given phrase or the state left
 * behind after the refused call. Tests that change LicenseManager's static limits restore them
 * before the Repo is disposed. Disposing the Repo waits for the back end's own threads before the
 * folder is deleted.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio.Backend;
using Torrerix.IntraWeb.Studio.DBCheck;
using Xunit;

namespace Backend.Tests
{
    /// <summary>The rules the back-end jobs rest on.</summary>
    public class RuleTests
    {
        [Fact]
        public void NamesAreChecked()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                ProjectDS ds;
                int id;
                // The slash in "a/b" is refused with "illegal characters" before any folder is
                // made.
                Repo.Fails(r.B.CreateNewFolder(r.ProjectID, r.RootID, "a/b", -1, out id, out ds), "illegal characters");
                r.B.CreateNewFolder(r.ProjectID, r.RootID, "news", -1, out id, out ds).Check();
                // "NEWS" under the same parent clashes with "news", so folder names are compared
                // without regard to case.
                Repo.Fails(r.B.CreateNewFolder(r.ProjectID, r.RootID, "NEWS", -1, out id, out ds), "already exists");
                // A document may not take a name that a folder in the same folder has, again
                // without regard to case.
                Repo.Fails(r.B.CreateNewDocument(r.RootID, r.ProjectID, "News", DocumentType.Document, "", -1, out id, out ds), "already exists");
                // The space in "my site" makes it fail the same character check that folder names
                // get.
                Repo.Fails(r.B.CreateNewProject(-1, "Other", "my site", r.Lang("EN"), false, out id, out ds), "illegal characters");
                // "site" matches the existing project's "Site" apart from case and is refused.
                Repo.Fails(r.B.CreateNewProject(-1, "site", "other", r.Lang("EN"), false, out id, out ds), "already exists");
            }
        }

        [Fact]
        public void LocksAreChecked()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                int doc = r.NewDoc(r.RootID, "page", "<p>x</p>");
                int item = r.B.GetDoc(doc).DefaultDocItemID;
                ProjectDS ds;
                byte[] content = Encoding.UTF8.GetBytes("<p>y</p>");
                // Content can only be set on an item the user has locked; this call comes before
                // any lock.
                Repo.Fails(r.B.SetDocumentItemContent(r.ProjectID, item, content, null, null, false, ContentRenderType.Edit, out ds), "don't have the document locked");

                r.B.LockDocumentItem(r.ProjectID, item, out ds).Check();
                // A second lock on an item that is already locked fails, even for the user who
                // holds the lock.
                Repo.Fails(r.B.LockDocumentItem(r.ProjectID, item, out ds), "Failed to lock");
                // Unlike most of these calls, DeleteDocuments reports this refusal by throwing
                // CoreException rather than by returning a failed Status.
                Assert.Throws<CoreException>(() => r.B.DeleteDocuments(new int[] { doc }, r.ProjectID, out ds));
                Repo.Fails(r.B.DeleteFolder(r.RootID, r.ProjectID, out ds), "locked documents");
                // The document is still there after both refused deletions.
                Assert.NotNull(r.B.GetFastDoc(doc));
            }
        }

        [Fact]
        public void MovesAreChecked()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                ProjectDS ds;
                int archive, news;
                r.B.CreateNewFolder(r.ProjectID, r.RootID, "archive", -1, out archive, out ds).Check();
                r.B.CreateNewFolder(r.ProjectID, archive, "news", -1, out news, out ds).Check();
                // Moving "archive" into its own child "news" is refused.
                Repo.Fails(r.B.MoveFolder(archive, news, r.ProjectID, out ds), "subfolders");
                // The refused move leaves the folder where it was.
                Assert.Equal(r.RootID, r.B.GetFolder(archive).ParentFolderID);
            }
        }

        /// <summary>
        /// Writes a private static field of LicenseManager through reflection. If the name matches
        /// no field, GetField returns null and SetValue throws a NullReferenceException.
        /// </summary>
        static void SetLimit(string field, int value)
        {
            typeof(LicenseManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        [Fact]
        public void LicenceLimits()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                RegistrationInfo info = r.B.GetRegistration();
                // With no licence key, the stand-alone configuration reports the Desktop edition
                // and -1 as the document limit.
                Assert.Equal("Desktop", info.Edition);
                Assert.Equal(-1, info.MaxDocCount);
                ProjectDS ds;
                int id;
                try
                {
                    // A limit of 2 is already reached by the initial content CreateNewProject
                    // made, so one more document is refused.
                    SetLimit("FMaxDocCount", 2);
                    Repo.Fails(r.B.CreateNewDocument(r.RootID, r.ProjectID, "more", DocumentType.Document, "", -1, out id, out ds), "license");
                    // One project exists, so a limit of 1 refuses a second.
                    SetLimit("FMaxWebsiteCount", 1);
                    Repo.Fails(r.B.CreateNewProject(-1, "Other", "other", r.Lang("EN"), false, out id, out ds), "license");
                    SetLimit("FMaxLanguageCount", 1);
                    // Enabling DE next to EN would make two languages against a limit of 1.
                    Repo.Fails(r.B.UpdateProjectContentProperties(Repo.LanguageChange(r.B.GetLanguage("DE"), true), r.ProjectID, out ds), "languages exceeded");
                    // The refused change leaves the project with a single language.
                    Assert.False(r.B.GetProject(r.ProjectID).IsMultiLanguage);
                }
                finally
                {
                    // SetLicense("") restores the limits even if an assertion fails. Without it,
                    // the changed static values would carry into later tests, which run one at a
                    // time.
                    r.B.SetLicense("");
                }
                Assert.Equal(-1, LicenseManager.MaxDocCount);
            }
        }

        [Fact]
        public void EvaluationExpires()
        {
            using (Repo r = new Repo())
            {
                r.NewProject();
                // A fresh evaluation starts with 30 days left.
                Assert.Equal(30, r.B.SetLicense("").DaysUntilExpired);
                Assert.False(LicenseManager.IsExpired());

                // Moving the developer's creation time back 31 days puts it one day past the
                // 30-day period.
                r.Sql("UPDATE DEVELOPER SET CREATED = DATEADD(-31 DAY TO CURRENT_TIMESTAMP)");
                Assert.True(LicenseManager.IsExpired());
                // Days left stop at 0 rather than going negative.
                Assert.Equal(0, r.B.GetRegistration().DaysUntilExpired);
                // StartDeploy needs a publishing location ID, which NewLocation stores in
                // DeployID.
                r.NewLocation();
                Repo.Fails(r.B.StartDeploy(r.ProjectID, r.DeployID, PublishingScope.AllDocuments, null), "evaluation period has expired");
            }
        }

        [Fact]
        public void DBCheckerCreatesNewRepository()
        {
            // Without logon, the assertions on the next lines see the repository as Repo's
            // DBChecker run left it.
            using (Repo r = new Repo(logOn: false))
            {
                // Repo's DBChecker run leaves the version at 0 and the 10 language rows in place.
                Assert.Equal(0, Convert.ToInt32(r.Sql("SELECT DBVERSION FROM SYSTEMINFO")));
                Assert.Equal(10, Convert.ToInt32(r.Sql("SELECT COUNT(*) FROM LANGUAGE")));
                int userID;
                // The assertions after this logon show that it took the repository to the expected
                // version, wrote the back end's version and the Admin user, and left a
                // repository.fdb.*.bak backup in Dir.
                r.B.LogOn("Admin", "Admin", out userID).Check();

                Assert.Equal(DBChecker.ExpectedDBVersion, Convert.ToInt32(r.Sql("SELECT DBVERSION FROM SYSTEMINFO")));
                Assert.Equal(r.B.GetVersion(), r.Sql("SELECT BUILDVERSION FROM SYSTEMINFO"));
                Assert.Equal("Admin", r.Sql("SELECT USERNAME FROM DEVELOPER WHERE DEVELOPER_ID = 1"));
                Assert.NotEmpty(Directory.GetFiles(r.Dir, "repository.fdb.*.bak"));
                Assert.Equal(5, Convert.ToInt32(r.Sql("SELECT COUNT(*) FROM RDB$GENERATORS WHERE RDB$SYSTEM_FLAG = 0")));
            }
        }

        [Fact]
        public void DBCheckerUpgradesOlderRepository()
        {
            // A repository at version 40: no ROLEDEF table, FOLDER without ISPRIVATEFOLDER and DOC
            // without DEFAULTLANGUAGE, a project whose "$SKINS" folder is not yet its skins folder.
            Action<Repo> older = r =>
            {
                // These changes run through Repo's prepare hook, after DBChecker and before the
                // back end is set up. The older schema is therefore what the back end finds at
                // logon.
                r.Sql("DROP TABLE ROLEDEF");
                r.Sql("ALTER TABLE FOLDER DROP ISPRIVATEFOLDER");
                r.Sql("ALTER TABLE DOC DROP DEFAULTLANGUAGE");
                r.Sql("INSERT INTO PROJECT (PROJECT_ID, NAME, SHORTNAME, ROOTFOLDER, DEFAULTLANGUAGE) " +
                      "VALUES (100, 'Old', 'old', 101, (SELECT LANGUAGE_ID FROM LANGUAGE WHERE ISOCODE = 'EN'))");
                r.Sql("INSERT INTO FOLDER (FOLDER_ID, NAME, TITLE, PROJECT) VALUES (101, 'Old', 'Old', 100)");
                r.Sql("INSERT INTO FOLDER (FOLDER_ID, NAME, TITLE, PARENTFOLDER, PROJECT) VALUES (102, '$Skins', '$Skins', 101, 100)");
                r.Sql("INSERT INTO DOC (DOC_ID, NAME, FOLDER, UNIQUEREF, DOCUMENT_TYPE, PROJECT) VALUES (103, 'index', 101, 'IW0000103S', 1, 100)");
                r.Sql("UPDATE SYSTEMINFO SET DBVERSION = 40");
            };
            using (Repo r = new Repo(prepare: older))
            {
                // After the upgrade, the existing folder row gets "F" in the new column.
                Assert.Equal(DBChecker.ExpectedDBVersion, Convert.ToInt32(r.Sql("SELECT DBVERSION FROM SYSTEMINFO")));
                Assert.Equal("F", r.Sql("SELECT ISPRIVATEFOLDER FROM FOLDER WHERE FOLDER_ID = 102"));
                // The document's new DEFAULTLANGUAGE is EN, the same language as its project's
                // default.
                Assert.Equal(r.Lang("EN"), Convert.ToInt32(r.Sql("SELECT DEFAULTLANGUAGE FROM DOC WHERE DOC_ID = 103")));
                // The "$Skins" folder, 102, becomes the project's skins folder.
                Assert.Equal(102, Convert.ToInt32(r.Sql("SELECT SKINSFOLDER FROM PROJECT WHERE PROJECT_ID = 100")));
                ProjectDS ds;
                // Creating a role succeeds, so the dropped ROLEDEF table exists again.
                r.B.CreateNewRole(100, "Editors", out ds).Check();
                Assert.Equal("Old", r.B.GetProject(100).Name);
            }
        }
    }
}
