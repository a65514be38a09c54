/*
 * Connects one document item, meaning one language version of a project document, to the HTML
 * editor's provider interface. The constructor looks up the item row, adds a trailing backslash to
 * the temp folder path if it lacks one and copies the project's language rows. EditorOpening adds
 * the provider to the main form's editor list and EditorClosing removes it, first unlocking the
 * item unless Save already did. Dialog methods store their results in fields, which the editor
 * reads back through the matching getters. Import methods add files to the document's folder
 * through the context's commands and copy their content into the temp folder under the document's
 * IWSIdentifier.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.IO;
using Torrerix.IntraWeb.Studio.Backend;
using Torrerix.Base.Jobs;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio
{
    public class DataProvider : Torrerix.Base.DataProviderBase
    {
        /// <summary>
        /// Every lookup, command and dialog in this class goes through this context.
        /// </summary>
        private Context _context;
        private int _docItemID;
        /// <summary>
        /// Looked up once in the constructor; most getters read through its DocumentRow and
        /// LanguageRow.
        /// </summary>
        private ProjectDS.DocumentItemRow _docItem;

        //
        // Private Fields
        //

        private bool FHasRSSFeed;
        /// <summary>
        /// Null until ShowImageDialog succeeds, then one IWSIdentifier per picked image, in pick
        /// order.
        /// </summary>
        private string[] FImageUrl;
        /// <summary>
        /// These three are set only when the hyperlink dialog is confirmed with a non-empty URL;
        /// otherwise they keep earlier values.
        /// </summary>
        private string FHyperlinkUrl;
        private string FHyperlinkTarget;
        private string hyperlinkDisplayText;
        /// <summary>
        /// Ends with a backslash once the constructor has run.
        /// </summary>
        private string FTempPath;
        private Form FForm;
        /// <summary>
        /// Set by Save when it asks for an unlock, so EditorClosing does not unlock a second time.
        /// </summary>
        private bool FUnlocked;
        /// <summary>
        /// Copy of the language rows taken at construction; later changes to the table are not
        /// reflected.
        /// </summary>
        private ArrayList projectLanguages;

        public Form Form
        {
            get { return FForm; }
        }

        //
        // Public Properties
        //
        public override int DocItemID
        {
            get { return _docItemID; }
        }

        public override int DocItemParentFolderID
        {
            get { return _docItem.DocumentRow.FolderID; }
        }

        public override ArrayList ProjectLanguages
        {
            get { return projectLanguages; }
        }

        //
        // IDataProvider Members
        //
        public override bool ShouldShowSummaryPage()
        {
            DocumentType AType = Context.DocumentTypeFromInt(_docItem.DocumentRow.DocumentTypeID);
            // The summary page is offered only for HTML page and HTML include document types.
            return (AType == DocumentType.htmlpage || AType == DocumentType.htmlinclude);
        }

        public override string GetTitle()
        {
            // Any exception while reading the title gives an empty string instead of reaching the
            // editor.
            try
            {
                return _docItem.Title;
            }
            catch (Exception)
            {
                return "";
            }
        }

        public override string GetSummary()
        {
            return _docItem.Summary;
        }

        public override bool SummaryPageExpanded()
        {
            return true;
        }

        public override string GetDisplayName()
        {
            return _docItem.DocumentRow.LocalURL;
        }

        public override string GetCaption()
        {
            return _context.CurrentProject.Name + " - " + _docItem.DocumentRow.Name + " [" + _docItem.LanguageRow.Name + "]";
        }

        #region Constructor
        public DataProvider(Context context, int docItemID, string ATempPath)
        {
            _context = context;
            _docItemID = docItemID;
            this._docItem = _context.GetDocumentItemByID(_docItemID);
            this.FTempPath = ATempPath;

            // The RSS flag comes from the document's folder at construction and is not refreshed.
            FHasRSSFeed = _docItem.DocumentRow.FolderRow.ShouldPublishRSSFeed;

            // ImportFile resolves relative paths against this folder as a Uri base; without the
            // trailing backslash the last folder name would be dropped during resolution, e.g.
            // "C:\Temp\Edit" plus "a.png" would give "C:\Temp\a.png".
            if (!FTempPath.EndsWith(@"\"))
            {
                FTempPath += @"\";
            }
            projectLanguages = new ArrayList();
            projectLanguages.AddRange(_context.ProjectDS.Language.Rows);
        }
        #endregion

        public override bool HasRSSFeed
        {
            get { return FHasRSSFeed; }
        }
        public override void EditorOpening(Form AForm)
        {
            FForm = AForm;
            // Paired with the Remove in EditorClosing.
            MainFormPlus.GetFormMain().FEditors.Add(this);
        }

        public override void EditorClosing()
        {
            try
            {
                // Unlocks only if no save has already released the lock.
                if (!FUnlocked)
                {
                    // always unlock the document as we store revisions
                    try
                    {
                        _context.Commands.ExecAsyncCommand("UnlockDocumentItem", _docItemID);
                    }
                    catch (Exception ex)
                    {
                        // An unlock failure is reported but not rethrown, so closing continues.
                        MessageBox.Show(
                            "Could not unlock document due to the following error:\r\n" + ex.Message,
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
            }
            finally
            {
                // Runs even if the unlock path throws, so the main form never keeps a closed
                // editor in its list.
                MainFormPlus.GetFormMain().FEditors.Remove(this);
            }
        }


        
        /// <summary>
        /// Intentionally empty; the editor gets no properties form from this provider.
        /// </summary>
        public override void ShowPropertiesForm()
        {
        }

        public override void Save(string AContent, string ATitle, string ASummary, bool AUnlock)
        {
            // Content is sent as UTF-8 bytes, the same encoding Revert decodes with.
            byte[] AContentBytes = Encoding.UTF8.GetBytes(AContent);
            _context.Commands.ExecAsyncCommand("SetDocumentItemContent", _docItemID, AContentBytes, ATitle, ASummary,
                                  AUnlock, ContentRenderType.crtEditor);
            // The flag only ever becomes true; a later save without unlock does not clear it.
            if (AUnlock)
            {
                FUnlocked = true;
            }
        }

        public override string Revert()
        {
            byte[] contentBytes;
            string s;
            try
            {
                // Any failure fetching or decoding the stored content makes Revert return null
                // instead of throwing.
                contentBytes = (byte[])_context.Commands.ExecAsyncCommand("GetDocumentItemContent", _docItemID, ContentRenderType.crtEditor);
                s = Encoding.UTF8.GetString(contentBytes);
            }
            catch (Exception)
            {
                s = null;
            }
            return s;
        }

        public override string GetHyperlinkUrl()
        {
            return FHyperlinkUrl;
        }

        public override string GetHyperlinkTarget()
        {
            return FHyperlinkTarget;
        }

        public override string GetHyperlinkDisplayText()
        {
            return hyperlinkDisplayText;
        }

        public override string GetVariable()
        {
            // The variable wizard is scoped to this document; null is returned on cancel.
            HTTPVariableWizard ll = new HTTPVariableWizard(_context, _docItem.DocumentRow.ID);
            if (ll.ShowDialog() == DialogResult.OK)
            {
                return ll.Value;
            }
            return null;
        }

        public override bool ShowHyperlinkDialog(string html, string displayAS, string target, string url, int? defaultIWSFolderID, object[] bookmarks)
        {
            HyperlinkWizard LForm = new HyperlinkWizard(_context, _docItem.DocumentID, this);

            // Encoded spaces are turned back into spaces before the wizard sees the URL, e.g.
            // "my%20page.html" becomes "my page.html".
            url = url.Replace("%20"," ");

            LForm.Fill(url, target);
            LForm.Bookmarks = bookmarks;
            LForm.HTML = html;
            LForm.DisplayAs = displayAS;

            // The wizard's own default folder stays unless the caller supplies one.
            if (defaultIWSFolderID != null)
                LForm.DefaultFolderID = defaultIWSFolderID;

            // OK with an empty URL counts as cancelled; a new window maps to target "_Blank",
            // otherwise the target is empty.
            if (LForm.ShowDialog() == DialogResult.OK && LForm.Url != "")
            {
                FHyperlinkUrl = LForm.Url;
                hyperlinkDisplayText = LForm.DisplayAs;
                if (LForm.InNewWindow)
                    FHyperlinkTarget = "_Blank";
                else
                    FHyperlinkTarget = "";
                return true;
            }
            return false;
        }

        public override string[] GetImageUrls()
        {
            return FImageUrl;
        }

        public override string ShowIteratorDialog()
        {
            Torrerix.IntraWeb.Studio.Wizards.NewIterator LForm = new Wizards.NewIterator();
            // IteratorCode is returned however the dialog was closed.
            LForm.ShowDialog(FForm);
            return LForm.IteratorCode;
        }

        public override bool ShowImageDialog(string AStartUrl)
        {
            if (AStartUrl == "")
                AStartUrl = _docItem.DocumentRow.LocalURL;

            // The picker opens in this document's folder and returns null when the user cancels.
            ProjectDS.DocumentRow[] ALst = DocumentBrowserForm.PickFiles(null, _context, DocumentFilter.Image, _docItem.DocumentRow.FolderID, null);

            if (ALst != null)
            {

                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // The Application.DoEvents forces the cursor change to take effect immediately
                    Application.DoEvents();
                    // The array is sized to the selection; each picked document's default item is
                    // written to the temp folder under its IWSIdentifier so the editor can load it
                    // by that relative name.
                    FImageUrl = new string[ALst.Length];
                    int AIdx = 0;
                    foreach (ProjectDS.DocumentRow AItem in ALst)
                    {
                        ProjectDS.DocumentItemRow LDocumentItemRow =_context.GetDefaultDocumentItem(AItem.ID);
                        String LFilename = Path.Combine(FTempPath, AItem.IWSIdentifier);
                        _context.Commands.ExecAsyncCommand("SaveDocumentItemContentToFile", LDocumentItemRow.ID, ContentRenderType.crtEditor, LFilename);
                        FImageUrl[AIdx] = AItem.IWSIdentifier;
                        ++AIdx;
                    }
                }
                finally
                {
                    // Restores the cursor even if writing a file fails.
                    Cursor.Current = Cursors.Default;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        public override string GetDocumentLanguage()
        {
            return _docItem.LanguageRow.ISOCode;
        }

        public override bool HandleException(Exception ex)
        {
            // Core exceptions show their status; everything else goes to the main form's handler.
            // Either way the exception counts as handled.
            if (ex is CoreException)
                Context.ShowStatus((ex as CoreException).Status);
            else
            {
                MainFormPlus.HandleException(ex);
            }
            return true;
        }

        public override void ShowAboutBox(Form AParent)
        {
            new AboutForm(_context).ShowDialog(AParent);
        }

        public override System.Collections.IDictionary GetConfig()
        {
            Hashtable AResult = new Hashtable();
            // Maximized and the spelling flag are always present; geometry keys are added only
            // when positive, so zero leaves the editor's own default.
            AResult.Add("Maximized", Settings.HTMLEditorMaximized.ToString());

            if (Settings.HTMLEditorTop > 0)
                AResult.Add("Top", Settings.HTMLEditorTop.ToString());
            if (Settings.HTMLEditorLeft > 0)
                AResult.Add("Left", Settings.HTMLEditorLeft.ToString());
            if (Settings.HTMLEditorWidth > 0)
                AResult.Add("Width", Settings.HTMLEditorWidth.ToString());
            if (Settings.HTMLEditorHeight > 0)
                AResult.Add("Height", Settings.HTMLEditorHeight.ToString());
            AResult.Add("BackgroundSpellingCheckerEnabled", Settings.HTMLEditorBackgroundSpellingCheckerEnabled.ToString());

            return AResult;
        }

        public override void SetConfig(System.Collections.IDictionary AConfig)
        {
            // Maximized and BackgroundSpellingCheckerEnabled must be present; the four geometry
            // keys are read only when not maximized. A missing required key makes the Hashtable
            // indexer return null and ToString throw.
            Settings.HTMLEditorMaximized = Boolean.Parse(AConfig["Maximized"].ToString());
            if (!Settings.HTMLEditorMaximized)
            {
                Settings.HTMLEditorTop = Int32.Parse(AConfig["Top"].ToString());
                Settings.HTMLEditorLeft = Int32.Parse(AConfig["Left"].ToString());
                Settings.HTMLEditorWidth = Int32.Parse(AConfig["Width"].ToString());
                Settings.HTMLEditorHeight = Int32.Parse(AConfig["Height"].ToString());
            }
            Settings.HTMLEditorBackgroundSpellingCheckerEnabled = Boolean.Parse(AConfig["BackgroundSpellingCheckerEnabled"].ToString());
        }


        public override void ViewDocument()
        {
            _context.Commands.ViewDocumentAtPublishingLocation(_docItem.DocumentRow.ID);
        }

        public override string ImportBitmap(string path)
        {
            // Loads the image from disk so it can be re-encoded as JPEG.
            System.Drawing.Image LImage = System.Drawing.Image.FromFile(path);

            // Prompting user for a new name to the image
            String LImageRelName = InputBox.ShowInputBox(Form.ActiveForm, "Image import", "Please provide a name:", "");
            // The user-entered name plus ".jpg" gives the temporary file name in the temp folder.
            String LNewFileName = Path.Combine(FTempPath, LImageRelName + ".jpg");

            // Converting bmp to jpeg
            System.Drawing.Imaging.ImageCodecInfo LJpegEncodingInfo = null;
            System.Drawing.Imaging.ImageCodecInfo[] LEncoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            // Keeps the last encoder whose MIME type is image/jpeg.
            for (int i = 0; i < LEncoders.Length; i++)
            {
                if (LEncoders[i].MimeType == "image/jpeg")
                    LJpegEncodingInfo = LEncoders[i];
            }

            // Set jpeg quality to 75%
            System.Drawing.Imaging.Encoder LEncoderQuality = System.Drawing.Imaging.Encoder.Quality;
            // A single parameter sets JPEG quality to 75.
            System.Drawing.Imaging.EncoderParameters LEncoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
            System.Drawing.Imaging.EncoderParameter LEncoderParameter = new System.Drawing.Imaging.EncoderParameter(LEncoderQuality, 75L);
            LEncoderParameters.Param[0] = LEncoderParameter;

            // Save it to a temp file
            LImage.Save(LNewFileName, LJpegEncodingInfo, LEncoderParameters);

            // Move it to project path
            int LFolderID = _docItem.DocumentRow.FolderID;

            // import it into the current folder
            int LDocumentID = _context.Commands.ImportFile(LNewFileName, LFolderID);

            // get the file name
            ProjectDS.DocumentRow LDocumentRow = _context.GetDocumentByID(LDocumentID);
            // The identifier returned by the import is used to rename the temp file, so the src in
            // the returned tag names a file present in the temp folder.
            string LFileName = LDocumentRow.IWSIdentifier;

            String LFilename = Path.Combine(FTempPath, LFileName);

            File.Move(LNewFileName, LFilename);

            // For identifier "logo.jpg" this returns <img src="logo.jpg" border="0">.
            return @"<img src=""" + LFileName + @""" border=""0"">";
        }

        public override string ImportFile(string path)
        {
            Uri LSourceUri = null;
            try
            {
                // Relative paths cannot form an absolute Uri and throw here, leaving the Uri null
                // and sending them down the import branch.
                LSourceUri = new Uri(path);
            }
            catch (Exception)
            {
            }

            if(LSourceUri == null)
            {
                // A relative path is resolved against the temp folder, e.g. "pics/a.png" with base
                // "C:\Temp\Edit\" gives "C:\Temp\Edit\pics\a.png".
                Uri ADestino = new Uri(FTempPath);
                // was is the path is local in the hd
                LSourceUri = new Uri(ADestino, path);

                // LocalPath keeps %20 for spaces here, so they are decoded before the path is used
                // on disk.
                String LOriginalFilePath = LSourceUri.LocalPath.Replace("%20", " ");

                // import it into the current folder
                int LDocumentID = (int)_context.Commands.ExecAsyncCommand("ImportFile", new object[] { LOriginalFilePath, _docItem.DocumentRow.FolderRow.ID });
                 
                ProjectDS.DocumentRow LDocumentRow = _context.GetDocumentByID(LDocumentID);

                String LDestFile = Path.Combine(FTempPath, LDocumentRow.IWSIdentifier);

                try
                {
                    // The copy overwrites any existing file; I/O failures are swallowed and the
                    // identifier is still returned.
                    File.Copy(LOriginalFilePath, LDestFile, true);
                }
                catch (IOException)
                {
                }

                return LDocumentRow.IWSIdentifier;
            }
            else
            {
                // An absolute path or URL is returned unchanged and not imported.
                return path;
            }
        }

        public override string ImportImageFile(string path)
        {
            // import it into the current folder
            int LDocumentID = (int)_context.Commands.ExecAsyncCommand("ImportFile", new object[] { path, _docItem.DocumentRow.FolderRow.ID });
            // Unlike ImportFile, the path is imported as given, with no Uri parsing or resolution
            // against the temp folder.
            ProjectDS.DocumentRow LDocumentRow = _context.GetDocumentByID(LDocumentID);
            String LDestFile = Path.Combine(FTempPath, LDocumentRow.IWSIdentifier);

            try
            {
                // Copies the original into the temp folder under the new identifier, overwriting
                // any existing file; I/O failures are ignored.
                File.Copy(path, LDestFile, true);
            }
            catch (IOException)
            {
            }

            // Returns a ready image tag whose src is the imported document's identifier.
            return @"<img src=""" + LDocumentRow.IWSIdentifier + @""" border=""0"">";
        }
    }
}
