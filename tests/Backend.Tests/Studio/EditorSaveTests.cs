/*
 * Checks that a page saved through a DataProvider reaches the repository. The test builds a fresh
 * Site, creates a page, locks its default item and saves new HTML and a title through a
 * DataProvider that works in an "edit" folder of the repository directory. It then reads the raw
 * content back through the command layer and checks the content, the title and the lock.
 */
using System.IO;
using System.Text;
using Torrerix.IntraWeb.Studio;
using Torrerix.IntraWeb.Studio.Backend;
using Xunit;

namespace Backend.Tests
{
    public class EditorSaveTests
    {
        /// <summary>
        /// MainFormPlus.EditFile locks the item, EditHTMLFile gives the editor a DataProvider over it,
        /// and the editor's Save sends the page through DataProvider.Save (SetDocumentItemContent).
        /// </summary>
        [Fact]
        public void EditorSave_ThroughDataProvider_ReachesTheRepository()
        {
            Studio.Within(60, () =>
            {
                using (Site s = new Site())
                {
                    int doc = (int)s.Run("CreateNewDocument", s.RootID, s.ProjectID, "page", DocumentType.Regular, "", -1);
                    int item = s.C.GetDefaultDocumentItem(doc).ID;
                    s.Run("LockDocumentItem", item);
                    // Locking first follows what EditFile does before the editor gets its
                    // DataProvider, and the last assertion requires the save to keep that lock.
                    DataProvider dp = new DataProvider(s.C, item, Path.Combine(s.R.Dir, "edit"));

                    dp.Save("<p>Saved <b>here</b></p>", "New title", "", false);

                    // The content comes back as a byte array and is decoded as UTF-8 before the
                    // substring check.
                    string raw = Encoding.UTF8.GetString((byte[])s.Run("GetDocumentItemContent", item, ContentRenderType.Raw));
                    Assert.Contains("Saved <b>here</b>", raw);
                    Assert.Equal("New title", s.C.GetDocumentItemByID(item).Title);
                    Assert.True(s.C.GetDocumentItemByID(item).IsLocked);
                }
            });
        }
    }
}
