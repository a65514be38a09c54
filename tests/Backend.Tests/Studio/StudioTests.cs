/*
 * Drives the studio's back end and main window end to end on fresh repositories, each test on its
 * own STA thread with a time limit. Site wraps a Context that is logged into a new repository with
 * one current project, and it sends commands through ExecAsyncCommand. Studio provides the thread
 * runner, an X display for WinForms, reflection access to private fields and handlers, the main
 * window's start path, and a timer that answers message boxes. Tests that open modal dialogs drive
 * them from WinForms timers, because the call that shows a dialog returns only once the dialog
 * closes. The error-report test runs the reporter service on a background thread and sends the
 * report from a separate application domain that has its own config.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using FirebirdSql.Data.FirebirdClient;
using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio;
using Torrerix.IntraWeb.Studio.Backend;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The program's own Context on a fresh repository, logged in as the stand-alone account with a
    /// project "Site" open, every command run through Commands.ExecAsyncCommand as the forms do.
    /// </summary>
    sealed class Site : IDisposable
    {
        /// <summary>
        /// Owned by the Site and disposed with it; tests also use its Dir for scratch files and its
        /// Sql for direct checks on the tables.
        /// </summary>
        public readonly Repo R;
        /// <summary>
        /// Created at field initialisation, before the constructor connects it to the back end; Run
        /// sends every command through its Commands.
        /// </summary>
        public readonly Context C = new Context();
        /// <summary>
        /// Set once by the constructor: the project it creates and that project's root folder.
        /// </summary>
        public readonly int ProjectID, RootID;

        /// <summary>
        /// The order of steps matters: the back end is set up on the connect string before Login,
        /// the login comes before project creation, and SetCurrentProject runs before GetRootFolder
        /// reads the root. logOn: false leaves the logging on to this constructor.
        /// </summary>
        public Site()
        {
            R = new Repo(logOn: false);
            C.SetupBackend(R.ConnectString);
            Run("Login", "Admin", "Admin");
            ProjectID = (int)Run("CreateNewProject", "Site", "site", Lang(C, "EN"), true);
            Run("SetCurrentProject", ProjectID);
            RootID = C.GetRootFolder().ID;
        }

        /// <summary>
        /// Returns the command's result boxed, and callers cast it, for example to int for the ID
        /// of a created item; an exception thrown by the command reaches the caller.
        /// </summary>
        public object Run(string command, params object[] args)
        {
            return C.Commands.ExecAsyncCommand(command, args);
        }

        /// <summary>
        /// Passes only if the command throws exactly a CoreException whose Status.Message contains
        /// messagePart. xUnit's Assert.Throws fails on no exception and on any other type, derived
        /// types included.
        /// </summary>
        public void Fails(string messagePart, string command, params object[] args)
        {
            CoreException e = Assert.Throws<CoreException>(() => Run(command, args));
            Assert.Contains(messagePart, e.Status.Message);
        }

        public static int Lang(Context c, string iso)
        {
            // The row's ISO code is upper-cased but iso is not, so iso must be given in upper
            // case, such as "EN". First throws InvalidOperationException when no language matches.
            return c.ProjectDS.Language.Cast<ProjectDS.LanguageRow>().First(l => l.ISOCode.ToUpper() == iso).ID;
        }

        /// <summary>The document of that name in the folder, as the list shows it.</summary>
        public ProjectDS.DocumentRow Doc(int folderID, string name)
        {
            // Gives null when the folder has no document of that name, which tests use to assert
            // absence; it throws if two documents share the name.
            return C.GetDocumentsInFolder(folderID).SingleOrDefault(d => d.Name == name);
        }

        /// <summary>The page edit a dialog makes on its update copy, sent as the dialog sends it.</summary>
        public void Update(Action<ProjectDS> edit)
        {
            // The edit goes to the copy from GetDataSetForUpdate, not to the live ProjectDS, and
            // reaches the repository only through the command.
            ProjectDS ds = C.GetDataSetForUpdate();
            edit(ds);
            Run("UpdateProjectContentProperties", ds);
        }

        public void Dispose()
        {
            R.Dispose();
        }
    }

    static class Studio
    {
        /// <summary>
        /// The Xvfb process that EnsureDisplay starts, shared by every test in the process;
        /// non-null means a display has already been provided.
        /// </summary>
        static Process _xvfb;

        /// <summary>A hang fails the test after the given time instead of stopping the run.</summary>
        public static void Within(int seconds, Action body)
        {
            Exception error = null;
            // WinForms forms and modal dialogs need a single-threaded apartment. The thread is a
            // background one so that a hung body cannot keep the test process alive after the
            // timeout.
            Thread t = new Thread(() => { try { body(); } catch (Exception e) { error = e; } });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            // For example, Within(60, ...) waits 60000 ms; if the body is still running, its
            // thread is left behind, not aborted, and the TimeoutException fails the test.
            if (!t.Join(seconds * 1000))
                throw new TimeoutException("Still running after " + seconds + " s");
            // error is read only after Join has returned true; ExceptionDispatchInfo rethrows it
            // with its original stack trace, not this frame's.
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>WinForms on Mono needs an X display: a private Xvfb when there is none.</summary>
        public static void EnsureDisplay()
        {
            // The lock makes the check and the start one step, so concurrent callers start at most
            // one Xvfb.
            lock (typeof(Studio))
            {
                // Nothing is done when this process already started an Xvfb or the environment
                // already names a display.
                if (_xvfb != null || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                    return;
                // -displayfd 1 makes Xvfb choose a free display number and write it to standard
                // output, which is redirected so it can be read; -nolisten tcp keeps the server
                // off TCP.
                ProcessStartInfo psi = new ProcessStartInfo("Xvfb", "-displayfd 1 -nolisten tcp -screen 0 1024x768x24");
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                _xvfb = Process.Start(psi);
                // ReadLine blocks until Xvfb writes the number, so DISPLAY is set only once the
                // server can take clients; for example, a line "99" becomes ":99".
                Environment.SetEnvironmentVariable("DISPLAY", ":" + _xvfb.StandardOutput.ReadLine().Trim());
                // Killing the server on process exit or domain unload keeps it from outliving the
                // tests; a failed kill, such as on an already exited process, is ignored.
                EventHandler stop = delegate { try { _xvfb.Kill(); } catch (Exception) { } };
                AppDomain.CurrentDomain.ProcessExit += stop;
                AppDomain.CurrentDomain.DomainUnload += stop;
            }
        }

        public static T Field<T>(object o, string name)
        {
            // Only private instance fields declared on the object's runtime type are found. A
            // wrong name makes GetField return null, which ends in a NullReferenceException, and a
            // wrong T ends in an InvalidCastException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            // Invokes a private method, usually an event handler called with the arguments its
            // event would pass. An exception inside it arrives wrapped in
            // TargetInvocationException, and an overloaded name makes GetMethod throw
            // AmbiguousMatchException.
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// The main window, not shown, through its start path on a new repository file in r's folder
        /// (Program.Main has initialised the licence manager as Repo does): the file is created, the
        /// stand-alone account logs in, the new project wizard's command makes "Site", and the start
        /// path run again opens that one project without asking.
        /// </summary>
        public static MainFormPlus Start(Repo r, out Context c)
        {
            // The display must exist before the form is constructed.
            EnsureDisplay();
            MainFormPlus f = new MainFormPlus();
            // The window's own context, so commands the test runs on it change what the window's
            // tree and list show.
            c = Field<Context>(f, "_context");
            string file = Path.Combine(r.Dir, "Repository.fdb");
            f.SelectConnection(new PersonalConnection(file), null, null, null);
            Assert.True(File.Exists(file));
            Assert.True(c.IsAuthenticated);
            c.Commands.ExecAsyncCommand("CreateNewProject", "Site", "site", Site.Lang(c, "EN"), true);
            f.OpenRepository(file);
            // Not shown, the tree raises no AfterSelect of its own: run its handler for the node
            // FillFolderTree selected (the root), as a shown window does.
            Call(f, "tvFolders_AfterSelect", null, null);
            return f;
        }

        public static string[] Names(ListView lv)
        {
            // Gives the item texts in their current display order, so sorting tests can compare
            // them with an ordered copy of the same names.
            return lv.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>Closes each message box that opens while the timer runs with the given button.</summary>
        public static System.Windows.Forms.Timer Answer(DialogResult button)
        {
            EnsureDisplay();
            // A WinForms timer ticks on the thread that created it and only while that thread
            // pumps messages, which a modal message box does. It must therefore be created on the
            // thread that will show the box. Every 50 ms it looks for a box, and disposing the
            // timer stops it.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The box is matched by type name, since this code has no reference to its type;
                // setting DialogResult closes the modal form.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null) box.DialogResult = button;
            };
            timer.Start();
            return timer;
        }
    }

    public class StudioTests
    {
        // ---- the start path ----

        [Fact]
        public void StartPathShowsTheProjectsFolders()
        {
            Studio.Within(60, () =>
            {
                using (Repo r = new Repo(logOn: false))
                {
                    Context c;
                    using (MainFormPlus f = Studio.Start(r, out c))
                    {
                        Assert.Equal("Site", c.CurrentProject.Name);
                        ProjectDS.FolderRow root = c.GetRootFolder();
                        Assert.Contains("$Skins", c.GetSubfolders(root.ID).Select(x => x.Name));
                        TreeView tv = Studio.Field<TreeView>(f, "tvFolders");
                        // The tree's first node is the project root and carries the root folder's
                        // ID in its Tag, cast back to int here.
                        Assert.Equal("Site", tv.Nodes[0].Text);
                        Assert.Equal(root.ID, (int)tv.Nodes[0].Tag);
                        Assert.Contains("$Skins", tv.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                        // The list already shows the root's documents because Start ran the
                        // AfterSelect handler for the root node.
                        Assert.Contains("Default", Studio.Names(Studio.Field<ListView>(f, "lvFiles")));
                    }
                }
            });
        }

        // ---- projects, languages, roles, users, registration ----

        [Fact]
        public void CreateAndDeleteProject()
        {
            Studio.Within(60, () =>
            {
                using (Site s = new Site())
                {
                    int other = (int)s.Run("CreateNewProject", "Other", "other", Site.Lang(s.C, "EN"), false);
                    Assert.NotNull(s.C.GetProjectByID(other));
                    // The second attempt keeps the name Other but changes the second string, so
                    // the expected refusal rests on the repeated name.
                    s.Fails("already exists", "CreateNewProject", "Other", "other2", Site.Lang(s.C, "EN"), false);
                    s.Run("DeleteProject", other);
                    Assert.Null(s.C.GetProjectByID(other));
                    // The SQL count checks the PROJECT table itself, not only the context's data,
                    // after the delete.
                    Assert.Equal(0, Convert.ToInt32(s.R.Sql("SELECT COUNT(*) FROM PROJECT WHERE PROJECT_ID = @AID", new FbParameter("@AID", other))));
                }
            });
        }

        [Fact]
        public void AddAndDisableLanguage()
        {
            Studio.Within(60, () =>
            {
                using (Site s = new Site())
                {
                    // ProjectLanguagesForm: LanguageDetailForm.Add gives ID -1, SetLanguage stores it.
                    s.Run("SetLanguage", new LanguageInfo { ID = -1, EnglishName = "Klingon", NationalName = "tlhIngan", ISOCode = "TL" });
                    // The new language is found by the ISO code it was stored with, so the
                    // context's language table must already hold it after SetLanguage.
                    int tl = Site.Lang(s.C, "TL");
                    // OK on the form: the checked state goes through UpdateProjectContentProperties.
                    s.Update(ds => ds.Language.FindByID(tl).IsEnabled = true);
                    Assert.True(s.C.GetLanguageByID(tl).IsEnabled);
                    int doc = s.Doc(s.RootID, "Default").ID;
                    // A document item in the new language can be created only once the language
                    // has been enabled above.
                    s.Run("CreateNewDocumentItem", doc, tl);
                    Assert.NotNull(s.C.GetDocumentItem(doc, tl));

                    s.Update(ds => ds.Language.FindByID(tl).IsEnabled = false);
                    Assert.False(s.C.GetLanguageByID(tl).IsEnabled);
                    // The same check after ReloadProject confirms that the disabled state holds
                    // across it.
                    s.Run("ReloadProject");
                    Assert.False(s.C.GetLanguageByID(tl).IsEnabled);
                }
            });
        }

        [Fact]
        public void CreateRoleAndGiveItAFolder()
        {
            Studio.Within(60, () =>
            {
                using (Site s = new Site())
                {
                    // ProjectRolesForm.buttonAdd_Click
                    ProjectDS delta;
                    // Role creation calls the back end directly: Check acts on the returned
                    // status, and ApplyDeltaDataSet merges the delta into the context's ProjectDS
                    // before the role can be looked up there.
                    s.C._backend.CreateNewRole(s.ProjectID, "Editors", out delta).Check();
                    s.C.ApplyDeltaDataSet(delta);
                    ProjectDS.RoleRow role = s.C.ProjectDS.Role.Cast<ProjectDS.RoleRow>().Single(x => x.Name == "Editors");

                    // PropertiesForm: a checked role the folder lacks is added, an unchecked one removed.
                    s.Run("AddRoleToFolder", s.RootID, role.ID);
                    // A DataTable filter on both IDs; Single and Empty assert one link row for the
                    // pair, then none.
                    Assert.Single(s.C.ProjectDS.FolderHasRole.Select("FolderID=" + s.RootID + " AND RoleID=" + role.ID));
                    s.Run("RemoveRoleFromFolder", s.RootID, role.ID);
                    Assert.Empty(s.C.ProjectDS.FolderHasRole.Select("FolderID=" + s.RootID + " AND RoleID=" + role.ID));
                }
            });
        }

        [Fact]
        public void CreateAndDeleteUser()
        {
            Studio.Within(60, () =>
            {
                using (Site s = new Site())
                {
                    int id = (int)s.Run("CreateNewUser", "Ann Smith", "ann", "secret1", "ann@example.invalid", "", false);
                    Assert.Equal("ann", s.C.ProjectDS.User.FindByID(id).Username);
                    s.Run("DeleteUser", id);
                    Assert.Null(s.C.ProjectDS.User.FindByID(id));
                    int userID;
                    // LogOn reports failure through its status rather than throwing, so a refused
                    // logon with the old password shows the account is gone from the repository
                    // too.
                    Assert.False(s.C._backend.LogOn("ann", "secret1", out userID).IsOK);
                }
            });
        }

        [Fact]
        public void LicenceThatDoesNotVerifyIsRefused()
        {
            Studio.Within(60, () =>
            {
                using (Site s = new Site())
                {
                    // RegistrationForm.butnOK_Click refuses a null result or the "Invalid" edition.
                    RegistrationInfo reg = (RegistrationInfo)s.Run("SetLicense", "<License><Edition>Enterprise</Edition><Signature>AAAA</Signature></License>");
                    // Either form of refusal passes; the assertion message names any edition that
                    // was accepted instead.
                    Assert.True(reg == null || reg.Edition == "Invalid", "accepted as " + (reg == null ? "" : reg.Edition));
                }
            });
        }

        // ---- folders and documents ----

        [Fact]
        public void CreateFolderAndDocument()
        {
            Studio.Within(60, () =>
            {
                using (Site s = new Site())
                {
                    int news = (int)s.Run("CreateNewFolder", s.RootID, "news");
                    Assert.Equal(s.RootID, s.C.GetFolderByID(news).ParentFolderID);
                    int doc = (int)s.Run("CreateNewDocument", news, s.ProjectID, "today", DocumentType.Regular, "Today", -1);
                    Assert.Equal(news, s.C.GetDocumentByID(doc).FolderID);
                    // The title given to CreateNewDocument becomes the title of the new document's
                    // default item.
                    Assert.Equal("Today", s.C.GetDefaultDocumentItem(doc).Title);

                    // A slash and a pipe are both refused in names; the duplicate checks reuse
                    // names made above in the same parent folder.
                    s.Fails("illegal characters", "CreateNewFolder", s.RootID, "a/b");
                    s.Fails("illegal characters", "CreateNewDocument", news, s.ProjectID, "a|b", DocumentType.Regular, "", -1);
                    s.Fails("already exists", "CreateNewFolder", s.RootID, "news");
                    s.Fails("already exists", "CreateNewDocument", news, s.ProjectID, "today", DocumentType.Regular, "", -1);
                }
            });
        }

        [Fact]
        public void ImportHtmlPageWithItsImage()
        {
            Studio.Within(60, () =>
            {
                using (Site s = new Site())
                {
                    // A capital letter in the page's folder: the linked image's path keeps its case.
                    string dir = Path.Combine(s.R.Dir, "Import");
                    Directory.CreateDirectory(Path.Combine(dir, "img"));
                    // Seven bytes, so the imported document's default item must report Size 7.
                    File.WriteAllBytes(Path.Combine(dir, "img", "logo.png"), new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 });
                    string page = Path.Combine(dir, "page.html");
                    File.WriteAllText(page, "<html><body><img src=\"img/logo.png\"><p>Hello</p></body></html>");

                    // Insert from file / a drop of files on the list.
                    s.Run("ImportFiles", s.RootID, new string[] { page });

                    // Both documents land in the target folder: the image keeps its extension in
                    // its name, while the page is named without .html.
                    ProjectDS.DocumentRow logo = s.Doc(s.RootID, "logo.png");
                    ProjectDS.DocumentRow html = s.Doc(s.RootID, "page");
                    Assert.NotNull(logo);
                    Assert.NotNull(html);
                    Assert.Equal(7, s.C.GetDefaultDocumentItem(logo.ID).Size);
                    string raw = System.Text.Encoding.UTF8.GetString((byte[])s.Run("GetDocumentItemContent", s.C.GetDefaultDocumentItem(html.ID).ID, ContentRenderType.Raw));
                    Assert.Contains("Hello", raw);
                    // The relative path no longer appears in the stored page.
                    Assert.DoesNotContain("img/logo.png", raw);
                    // Relinked: the page depends on its image (what an edit downloads along with it).
                    Assert.Contains(logo.ID, (int[])s.Run("GetReferencedDocuments", s.C.GetDefaultDocumentItem(html.ID).ID));
                }
            });
        }

        [Fact]
        public void RenameMoveCopyDelete()
        {
            Studio.Within(60, () =>
            {
                using (Site s = new Site())
                {
                    int news = (int)s.Run("CreateNewFolder", s.RootID, "news");
                    int archive = (int)s.Run("CreateNewFolder", s.RootID, "archive");
                    int doc = (int)s.Run("CreateNewDocument", news, s.ProjectID, "today", DocumentType.Regular, "", -1);

                    // lvFiles_AfterLabelEdit / tvFolders_AfterLabelEdit
                    s.Update(ds => ds.Document.FindByID(doc).Name = "yesterday");
                    Assert.Equal("yesterday", s.C.GetDocumentByID(doc).Name);
                    s.Update(ds => ds.Folder.FindByID(news).Name = "latest");
                    Assert.Equal("latest", s.C.GetFolderByID(news).Name);

                    // Drag and drop in the list and tree.
                    s.Run("MoveDocuments", new[] { doc }, archive);
                    Assert.Equal(archive, s.C.GetDocumentByID(doc).FolderID);
                    // The copy goes to news under the renamed name, and the original stays in
                    // archive.
                    s.Run("CopyDocuments", new[] { doc }, news);
                    Assert.NotNull(s.Doc(news, "yesterday"));
                    Assert.Equal(archive, s.C.GetDocumentByID(doc).FolderID);
                    // archive, which now holds the document, moves under news.
                    s.Run("MoveFolder", archive, news);
                    Assert.Equal(news, s.C.GetFolderByID(archive).ParentFolderID);

                    s.Run("DeleteDocuments", new[] { doc });
                    Assert.Null(s.C.GetDocumentByID(doc));
                    // The folder listing confirms the delete as well as the ID lookup.
                    Assert.Empty(s.C.GetDocumentsInFolder(archive));
                }
            });
        }

        [Fact]
        public void LockAndUnlock()
        {
            Studio.Within(60, () =>
            {
                using (Site s = new Site())
                {
                    int doc = (int)s.Run("CreateNewDocument", s.RootID, s.ProjectID, "page", DocumentType.Regular, "", -1);
                    int item = s.C.GetDefaultDocumentItem(doc).ID;
                    s.Run("LockDocumentItem", item);
                    Assert.True(s.C.GetDocumentItemByID(item).IsLocked);
                    Assert.Equal("Admin", s.C.GetDocumentItemByID(item).LockedByName);

                    // While an item is locked, deleting its document and deleting a folder that
                    // holds it are both refused, each with its own message.
                    s.Fails("locks on the document", "DeleteDocuments", new[] { doc });
                    s.Fails("locked documents", "DeleteFolder", s.RootID);

                    // Unlock of the selected document (force unlock on the menu).
                    s.C.SetSelectedDocuments(new[] { doc });
                    // Unlock takes no arguments and acts on the context's selected documents, so
                    // the selection is set first.
                    s.Run("Unlock");
                    Assert.False(s.C.GetDocumentItemByID(item).IsLocked);
                    s.Run("DeleteDocuments", new[] { doc });
                    Assert.Null(s.C.GetDocumentByID(doc));
                }
            });
        }

        [Fact]
        public void ReplaceTemplate()
        {
            Studio.Within(60, () =>
            {
                using (Site s = new Site())
                {
                    ProjectDS.DocumentRow home = s.Doc(s.RootID, "Default");
                    int oldTemplate = home.TemplateID;
                    int tplDoc = (int)s.Run("CreateNewDocument", s.RootID, s.ProjectID, "Plain", DocumentType.Template, "", -1);
                    // Creating a document of type Template also adds a Template row, found through
                    // its DocumentRow; ReplaceTemplate takes that row's ID, not the document's.
                    int newTemplate = s.C.ProjectDS.Template.Cast<ProjectDS.TemplateRow>().Single(t => t.DocumentRow.ID == tplDoc).ID;

                    // ReplaceTemplateForm.butnOK_Click passes (int)old.ID, new.ID.
                    s.Run("ReplaceTemplate", oldTemplate, (int?)newTemplate);
                    // The document is read again by ID to see its template after the command.
                    Assert.Equal(newTemplate, s.C.GetDocumentByID(home.ID).TemplateID);
                }
            });
        }

        [Fact]
        public void FilterAndSortTheList()
        {
            Studio.Within(60, () =>
            {
                using (Repo r = new Repo(logOn: false))
                {
                    Context c;
                    using (MainFormPlus f = Studio.Start(r, out c))
                    {
                        int root = c.GetRootFolder().ID;
                        int pid = c.CurrentProject.ID;
                        c.Commands.ExecAsyncCommand("CreateNewDocument", root, pid, "about", DocumentType.Regular, "", -1);
                        c.Commands.ExecAsyncCommand("CreateNewDocument", root, pid, "contact", DocumentType.Regular, "", -1);
                        c.Commands.ExecAsyncCommand("CreateNewDocument", root, pid, "Banner", DocumentType.Template, "", -1);
                        ListView lv = Studio.Field<ListView>(f, "lvFiles");
                        Assert.NotEqual(IntPtr.Zero, lv.Handle);  // Mono's ListView sorts only once it has a window

                        // The filter text is set on the toolbar box and applied through its button
                        // handler. "ABO" leaves only "about", so the match ignores case, and the
                        // template "Banner" does not pass.
                        Studio.Field<DevComponents.DotNetBar.TextBoxItem>(f, "textFilterName").ControlText = "ABO";
                        Studio.Call(f, "butnFilterApply_Click", null, EventArgs.Empty);
                        Assert.Equal(new[] { "about" }, Studio.Names(lv));
                        // After this handler runs, the list again holds "contact", so the names
                        // captured next are the unfiltered list.
                        Studio.Call(f, "buttonItem25_Click", null, EventArgs.Empty);

                        string[] names = Studio.Names(lv);
                        Assert.Contains("contact", names);
                        // Two clicks on the name column sort ascending, then descending, and each
                        // order is compared case-insensitively with the names captured before
                        // sorting.
                        Studio.Call(f, "lvFiles_ColumnClick", lv, new ColumnClickEventArgs(MainFormPlus.ColumnName));
                        Assert.Equal(names.OrderBy(n => n, StringComparer.OrdinalIgnoreCase), Studio.Names(lv));
                        Studio.Call(f, "lvFiles_ColumnClick", lv, new ColumnClickEventArgs(MainFormPlus.ColumnName));
                        Assert.Equal(names.OrderByDescending(n => n, StringComparer.OrdinalIgnoreCase), Studio.Names(lv));

                        // The document picker's type filter.
                        DocumentBrowserForm picker = new DocumentBrowserForm(c, DocumentFilter.Template, root, null, true);
                        Studio.Call(picker, "ShowFolder", root, false);
                        string[] picked = Studio.Names(Studio.Field<ListView>(picker, "listViewDocs"));
                        Assert.Contains("Banner", picked);
                        Assert.DoesNotContain("about", picked);
                    }
                }
            });
        }

        // ---- error report ----

        [Fact]
        public void ReportArrivesAtTheStandIn()
        {
            int port;
            // Binding port 0 makes the system pick a free loopback port, which is released at once
            // so the service can listen on it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string file = Path.Combine(Path.GetTempPath(), "iws-reports-" + Guid.NewGuid().ToString("N") + ".txt");
            // The service runs in this process on a background thread, given the port and the file
            // the test reads afterwards.
            Thread service = new Thread(() => IssueReporterService.Program.Main(new[] { port.ToString(), file }));
            service.IsBackground = true;
            service.Start();

            // The program reads the address from its .config: the test's own .config with the
            // setting added, for an application domain that reports as the program would.
            XmlDocument config = new XmlDocument();
            config.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            // Existing appSettings sections are removed so the new IssueReporterURL setting is the
            // only one.
            foreach (XmlNode old in config.SelectNodes("/configuration/appSettings"))
                old.ParentNode.RemoveChild(old);
            XmlElement settings = config.CreateElement("appSettings");
            settings.InnerXml = "<add key=\"IssueReporterURL\" value=\"http://127.0.0.1:" + port + "/IssueReporter.asmx\" />";
            config.DocumentElement.PrependChild(settings);
            string configFile = file + ".config";
            config.Save(configFile);
            // A new domain reads the configuration file named in its setup, while this domain's
            // configuration is already loaded; that is why the report is sent from the new domain.
            AppDomain program = AppDomain.CreateDomain("program", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile });
            try
            {
                // DoCallBack runs the static SendReport inside the other domain, and the wait is
                // bounded by Within.
                Studio.Within(60, () => program.DoCallBack(SendReport));
                // The file is read only after DoCallBack returns, once ReportIssue has completed
                // in the other domain.
                string report = File.ReadAllText(file);
                Assert.Contains("From: ann@example.invalid", report);
                Assert.Contains("Subject: IWS Exception build 1", report);
                Assert.Contains("Message: <boom> & more", report);
            }
            finally
            {
                // Unloading the domain and deleting both files happen even when an assertion
                // fails.
                AppDomain.Unload(program);
                File.Delete(file);
                File.Delete(configFile);
            }
        }

        static void SendReport()
        {
            // Retries while the service is not yet listening. Up to 50 WebExceptions are caught
            // 100 ms apart, about five seconds in all, and the 51st failure propagates.
            for (int i = 0; ; i++)
            {
                try
                {
                    // A fresh Context in this domain takes the reporter address from the
                    // configuration set up for it.
                    new Context().ReportIssue("ann@example.invalid", "IWS Exception build 1", "Message: <boom> & more");
                    return;
                }
                catch (WebException) when (i < 50)
                {
                    Thread.Sleep(100);  // the stand-in is still starting
                }
            }
        }

        /// <summary>
        /// HandleException's dialog, closed as soon as it opens; what it would show is read from it.
        /// </summary>
        [Theory]
        [InlineData("NotAllowedException", "You have insufficient rights to execute this action.")]
        [InlineData("NotLoggedInException", "You are not logged in.")]
        [InlineData("DBConnectionException", "An error occured while connecting to the database.")]
        [InlineData("SomeServerException", "Table is gone")]
        public void HandleExceptionUnpacksServerMessage(string className, string friendly)
        {
            Studio.Within(60, () =>
            {
                Studio.EnsureDisplay();
                using (MainFormPlus f = new MainFormPlus())
                {
                    string shown = null, details = null;
                    // HandleException shows a modal dialog and returns only once it closes. Each
                    // tick looks for that dialog, reads Message and Details, and cancels it.
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                    timer.Tick += delegate
                    {
                        ErrorHandlerForm dlg = Application.OpenForms.OfType<ErrorHandlerForm>().FirstOrDefault();
                        if (dlg == null) return;
                        timer.Stop();
                        shown = dlg.Message;
                        details = dlg.Details;
                        dlg.DialogResult = DialogResult.Cancel;
                    };
                    timer.Start();
                    // The text carries fields separated by |IWS|: the class name, the message and
                    // a two-line stack trace. Three of the rows expect a fixed message for a known
                    // class name, and the last expects the server's own message.
                    MainFormPlus.HandleException(f, new Exception("Server was unable to process request. --> |IWS|" + className + "|IWS|Table is gone|IWS|   at Repo.Load()\n   at Repo.Open()"));
                    // Disposed only after HandleException has returned, by which time the timer
                    // has closed the dialog.
                    timer.Dispose();

                    Assert.Equal(friendly, shown);
                    Assert.Contains("ClassName:        " + className, details);
                    Assert.Contains("Message:          Table is gone", details);
                    Assert.Contains("at Repo.Load()", details);
                    Assert.Contains("at Repo.Open()", details);
                }
            });
        }

        // ---- stand-alone password, dialogs' errors, a bad repository file ----

        [Fact]
        public void UserSettingsKeepTheStandAlonePassword()
        {
            Studio.Within(60, () =>
            {
                using (Repo r = new Repo(logOn: false))
                {
                    Context c;
                    using (MainFormPlus f = Studio.Start(r, out c))
                    {
                        // User Settings: a new password typed into the boxes that take typing, then OK.
                        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                        timer.Tick += delegate
                        {
                            UserSettingsForm dlg = Application.OpenForms.OfType<UserSettingsForm>().FirstOrDefault();
                            if (dlg == null) return;
                            timer.Stop();
                            // Only enabled boxes are typed into, as a user could; a disabled box
                            // keeps its text.
                            foreach (string box in new[] { "textPassword", "textConfirm" })
                                if (Studio.Field<TextBox>(dlg, box).Enabled)
                                    Studio.Field<TextBox>(dlg, box).Text = "changed";
                            Studio.Field<Button>(dlg, "butnOK").PerformClick();
                        };
                        timer.Start();
                        // The private command handler shows the modal dialog that the timer fills
                        // in and confirms.
                        Studio.Call(f, "ExecCommandUserSettings");
                        timer.Dispose();

                        // The next start logs in with the stand-alone account.
                        f.SelectConnection(new PersonalConnection(Path.Combine(r.Dir, "Repository.fdb")), null, null, null);
                        Assert.True(c.IsAuthenticated);
                    }
                }
            });
        }

        [Fact]
        public void NewFolderWizardShowsTheBackEndsError()
        {
            Studio.Within(60, () =>
            {
                using (Repo r = new Repo(logOn: false))
                {
                    Context c;
                    using (MainFormPlus f = Studio.Start(r, out c))
                    {
                        string shown = null;
                        // finished keeps later ticks from filling the wizard again while it stays
                        // open, and the timer keeps running until the error dialog appears.
                        bool finished = false;
                        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                        timer.Tick += delegate
                        {
                            ErrorHandlerForm error = Application.OpenForms.OfType<ErrorHandlerForm>().FirstOrDefault();
                            if (error != null)
                            {
                                timer.Stop();
                                shown = error.Message;
                                error.DialogResult = DialogResult.Cancel;
                                return;
                            }
                            Torrerix.IntraWeb.Studio.Wizards.NewFolder w = Application.OpenForms.OfType<Torrerix.IntraWeb.Studio.Wizards.NewFolder>().FirstOrDefault();
                            if (w == null || finished) return;
                            finished = true;
                            // A name longer than the repository's column, then Finish.
                            Studio.Field<TextBox>(w, "textName").Text = new string('n', 300);
                            Button finish = Studio.Field<Torrerix.Base.Wizard.Wizard>(w, "wizard1").Controls.OfType<Button>().Single(b => b.Text == "&Finish");
                            // BeginInvoke queues the Finish click to run after this tick handler
                            // returns, rather than inside it.
                            w.BeginInvoke((Action)finish.PerformClick);
                        };
                        timer.Start();
                        Studio.Call(f, "ExecCommandNewFolder");
                        timer.Dispose();

                        Assert.NotNull(shown);
                        // A 300-character name must produce an error that mentions truncation and
                        // reaches the dialog.
                        Assert.Contains("truncation", shown);
                    }
                }
            });
        }

        [Fact]
        public void BadRepositoryFileLeavesTheOpenOneInUse()
        {
            Studio.Within(60, () =>
            {
                using (Repo r = new Repo(logOn: false))
                {
                    Context c;
                    using (MainFormPlus f = Studio.Start(r, out c))
                    {
                        // The title is kept to show that the failed open leaves the window
                        // unchanged.
                        string title = f.Text;
                        string bad = Path.Combine(r.Dir, "notes.fdb");
                        // The file exists but does not hold a repository, so SelectConnection is
                        // expected to throw.
                        File.WriteAllText(bad, "not a repository");

                        // Open Repository on that file.
                        Assert.ThrowsAny<Exception>(() => f.SelectConnection(new PersonalConnection(bad), null, null, null));

                        Assert.Equal(title, f.Text);
                        Assert.Equal("Site", c.CurrentProject?.Name);
                        // A command after the failure still works against the repository that
                        // Start opened.
                        int news = (int)c.Commands.ExecAsyncCommand("CreateNewFolder", c.GetRootFolder().ID, "news");
                        Assert.Equal("news", c.GetFolderByID(news).Name);
                    }
                }
            });
        }

        // ---- import into another folder, quoted CSS urls, the publishing wizard's port ----

        [Fact]
        public void ImportReplacesThePageInTheFolderDroppedOn()
        {
            Studio.Within(60, () =>
            {
                using (Site s = new Site())
                using (Studio.Answer(DialogResult.Yes))
                {
                    int news = (int)s.Run("CreateNewFolder", s.RootID, "news");
                    string page = Path.Combine(s.R.Dir, "page.html");
                    File.WriteAllText(page, "<p>First</p>");
                    s.Run("ImportFiles", news, new string[] { page });

                    // Dropped again on "news" while the root is selected; Yes to "replace it?".
                    s.C.SetSelectedFolder(s.RootID);
                    File.WriteAllText(page, "<p>Second</p>");
                    s.Run("ImportFiles", news, new string[] { page });

                    Assert.Null(s.Doc(s.RootID, "page"));
                    int item = s.C.GetDefaultDocumentItem(s.Doc(news, "page").ID).ID;
                    Assert.Contains("Second", System.Text.Encoding.UTF8.GetString((byte[])s.Run("GetDocumentItemContent", item, ContentRenderType.Raw)));
                }
            });
        }

        [Fact]
        public void ImportPageWithQuotedCssUrl()
        {
            Studio.Within(60, () =>
            {
                using (Site s = new Site())
                {
                    string dir = Path.Combine(s.R.Dir, "Import");
                    Directory.CreateDirectory(Path.Combine(dir, "img"));
                    // Only the image's presence as a document after import is checked, not its
                    // content.
                    File.WriteAllBytes(Path.Combine(dir, "img", "bg.png"), new byte[] { 0x89, 0x50, 0x4E, 0x47 });
                    string page = Path.Combine(dir, "page.html");
                    File.WriteAllText(page, "<html><head><style>body { background: url(\"img/bg.png\"); }</style></head><body>Hi</body></html>");

                    s.Run("ImportFiles", s.RootID, new string[] { page });

                    Assert.NotNull(s.Doc(s.RootID, "bg.png"));
                    int item = s.C.GetDefaultDocumentItem(s.Doc(s.RootID, "page").ID).ID;
                    // The url keeps its quotes, while its path becomes the imported document's
                    // name without the img folder.
                    Assert.Contains("url(\"bg.png\")", System.Text.Encoding.UTF8.GetString((byte[])s.Run("GetDocumentItemContent", item, ContentRenderType.Raw)));
                }
            });
        }

        [Fact]
        public void PublishingWizardKeepsABadPortForCorrection()
        {
            Studio.Within(60, () =>
            {
                using (Site s = new Site())
                using (Studio.Answer(DialogResult.OK))
                {
                    Torrerix.IntraWeb.Studio.Wizards.PublishingLocationWizard w = new Torrerix.IntraWeb.Studio.Wizards.PublishingLocationWizard(s.C, true, -1);
                    w.textLocationName.Text = "Web";
                    Studio.Field<TextBox>(w, "textWebSiteRoot").Text = "http://www.example.invalid/";
                    w.radioButtonFTP.Checked = true;
                    w.textFTPHost.Text = "ftp.example.invalid";
                    // A port that is not a number, to be refused with a message box that the
                    // Answer timer closes with OK.
                    w.textFTPPort.Text = "twenty-one";
                    Studio.Field<CheckBox>(w, "checkBoxShouldTest").Checked = false;
                    Button next = Studio.Field<Torrerix.Base.Wizard.Wizard>(w, "wizard1").Controls.OfType<Button>().Single(b => b.Text == "&Next >");
                    DialogResult afterRefusal = DialogResult.Abort;
                    // The clicks are queued from Shown, so they run inside ShowDialog's modal
                    // loop, where the refusal's message box can be shown and answered.
                    w.Shown += delegate
                    {
                        w.BeginInvoke((Action)delegate
                        {
                            while (next.Text != "&Finish") next.PerformClick();
                            next.PerformClick();  // refused: a message box, and the wizard stays open
                            // None here means the refusal left the wizard open instead of closing
                            // it.
                            afterRefusal = w.DialogResult;
                            w.textFTPPort.Text = "21";
                            next.PerformClick();
                        });
                    };

                    // ShowDialog returns OK only after the corrected port lets Finish close the
                    // wizard, and the stored location then has port 21.
                    Assert.Equal(DialogResult.OK, w.ShowDialog());
                    Assert.Equal(DialogResult.None, afterRefusal);
                    Assert.Equal(21, s.C.ProjectDS.PublishingLocation.Cast<ProjectDS.PublishingLocationRow>().Single(l => l.Name == "Web").FTPPort);
                }
            });
        }
    }
}
