/*
 * Handles the main window's commands and control events: list sorting, selection tracking,
 * document type changes, locking and external editing, creating documents, project-wide actions
 * and application updates. Most commands read the current project, folder, document or item from
 * the shared _context and pass the work to _context.Commands.ExecAsyncCommand by command name and
 * arguments; others open a dialog. Many commands first call checkProject, which aborts them by
 * throwing when no project is open. ProcessContextMenuItemClick routes menu items to these methods
 * by GlobalName. Long actions go through DoAsyncAction, which shows a progress form and polls the
 * backend until it reports completion.
 */
using System;
using System.Threading;
using System.Resources;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio.Backend;
using System.IO;
using System.Collections.Generic;
using Torrerix.Base.Jobs;
using System.Deployment.Application;

namespace Torrerix.IntraWeb.Studio
{
	public partial class MainFormPlus : System.Windows.Forms.Form
	{
        /// <summary>
        /// Clicking the column the list is already sorted by flips the direction, and any other
        /// column starts ascending. For example, sorted ascending by column 2: clicking column 2
        /// sorts descending, while clicking column 3 sorts column 3 ascending.
        /// </summary>
        private void lvFiles_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            bool asc = true;

            // The as-cast gives null when no sorter or a different comparer is set, so the sort
            // falls back to ascending.
            LvFilesItemComparer comp = lvFiles.ListViewItemSorter as LvFilesItemComparer;
            if ((comp != null) && (comp.Column == e.Column))
                asc = !comp.SortAsc;

            // The new comparer keeps the column and direction, which the next click reads to
            // decide whether to flip.
            lvFiles.ListViewItemSorter = new LvFilesItemComparer(this._context, e.Column, asc);
            lvFiles.Sort();
            // Records that the current order came from a column click.
            this._hasUserSortedDocumentsByColumnClick = true;
        }

        private void ExecCommandOptions()
        {
            Form frm = new ApplicationOptionsForm();
            frm.ShowDialog(this);
        }

        private void ExecCommandNewProject()
        {
            Wizards.NewProject.ShowWizard(_context);
        }

        private void ExecCommandProjectProperties()
        {
            PropertiesForm.ShowProjectProperties(this, _context, _context.CurrentProject.ID);
        }

        private void ExecCommandProjectManager()
        {
            EditProjectsForm frm = new EditProjectsForm(this._context);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Each item's Tag holds a boxed int document ID, and the cast throws if it does not. The
        /// whole selection replaces the context's selection on every change, so clearing the list
        /// passes an empty array.
        /// </summary>
        private void lvFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<int> newSel = new List<int>();

            foreach (ListViewItem lvi in lvFiles.SelectedItems)
                newSel.Add((int)lvi.Tag);

            this._context.SetSelectedDocuments(newSel.ToArray());


        }

        private void ExecCommandRemoveLanguage()
        {
            // The current item only gates the prompt. The delete command takes no arguments and
            // works on the selection the context already holds.
            ProjectDS.DocumentItemRow item = this._context.CurrentDocumentItem;

            if (item != null)
            {
                if (MessageBox.Show("Are you sure you want to delete selected languages?", "Confirm delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this._context.Commands.ExecAsyncCommand("DeleteSelectedDocumentItems", new object[0]);
                }
            }
        }

        private void tvFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Folder nodes carry their Int32 folder ID in Tag. The ID is read from SelectedNode,
            // not from e.Node.
            Int32 id = (Int32)tvFolders.SelectedNode.Tag;
            this._context.SetSelectedFolder(id);
        }

        private void ExecCommandDocumentItemProperties()
        {
            ProjectDS.DocumentItemRow item = this._context.CurrentDocumentItem;

            if (item != null)
            {
                PropertiesForm.ShowDocumentItemProperties(this, _context, item.ID);
            }
        }

        private void ExecCommandMarkOutOfDate()
        {
            // Marking an item out of date and marking it current both use the "SetSyncState"
            // command, with false and true respectively.
            this._context.Commands.ExecAsyncCommand("SetSyncState", false);
        }

        private void lvLanguages_DoubleClick(object sender, EventArgs e)
        {
            ExecCommandEdit();
        }

        private void ExecCommandMarkCurrent()
        {
            this._context.Commands.ExecAsyncCommand("SetSyncState", true);
        }

        private void ExecCommandEdit()
        {
            // Throws when no project is open. With a project open but no current item, nothing
            // happens. Double-click and the Enter key both lead here.
            this.checkProject();

            ProjectDS.DocumentItemRow item = this._context.CurrentDocumentItem;

            if (item != null)
            {
                EditFile(item.ID);
            }
        }

        private void lvFiles_DoubleClick(object sender, EventArgs e)
        {
            ExecCommandEdit();
        }

        private void ExecCommandUserManager()
        {
        }

        private void ExecCommandLanguages()
        {
            this.checkProject();
            ProjectLanguagesForm.Show(this, _context);
        }

        private void ExecCommandRoles()
        {
            checkProject();
            ProjectRolesForm.Show(this, _context);
        }

        private void menuItem3_Click(object sender, EventArgs e)
        {
            AboutForm frm = new AboutForm(_context);
            frm.ShowDialog();
        }

        /// <summary>
        /// Blocks the caller until the backend reports status 1 for the returned handle, while
        /// pumping the message loop so the window stays responsive. A handle of -1 means there is
        /// nothing to wait for.
        /// </summary>
        public void DoAsyncAction(int AAction, int AFolder, string AMessage)
        {
            this.SetBusy();
            ProgressForm.ShowStatus(AMessage, this);
            try
            {
                int handle = this._context.Commands.DoAsyncAction(AAction, AFolder);

                if (handle != -1)
                {
                    while (this._context.Commands.GetAsyncActionStatus(handle) != 1)
                    {
                        // Status is checked every 2.5 seconds (25 sleeps of 100 ms), but messages
                        // are pumped between sleeps, so input is handled within about 100 ms.
                        for (int i = 0; i < 25; i++)
                        {
                            System.Threading.Thread.Sleep(100);
                            // DoEvents also runs any clicks made during the wait, so other
                            // commands can re-enter this form while the action is still running.
                            Application.DoEvents();
                        }
                    }
                }
            }
            finally
            {
                // The finally block restores the idle state and closes the progress form even when
                // starting or polling the action throws.
                this.SetIdle();
                ProgressForm.Close();
            }
        }
        /// <summary>
        /// Starts nothing itself. It shows the exception's message as the progress text and polls
        /// handle -1 until its status is 1, using the same 2.5-second cycle as DoAsyncAction.
        /// </summary>
        public void HandleMaintainance(Exception E)
        {
            this.SetBusy();
            ProgressForm.ShowStatus(E.Message, this);
            try
            {
                while (this._context.Commands.GetAsyncActionStatus(-1) != 1)
                {
                    for (int i = 0; i < 25; i++)
                    {
                        System.Threading.Thread.Sleep(100);
                        Application.DoEvents();
                    }
                }
            }
            finally
            {
                this.SetIdle();
                ProgressForm.Close();
            }
        }

        /// <summary>
        /// Same as the folder overload, but targets the current project's ID, so it needs an open
        /// project before CurrentProject is read.
        /// </summary>
        public void DoAsyncAction(int AAction, string AMessage)
        {
            this.SetBusy();
            ProgressForm.ShowStatus(AMessage, this);
            try
            {
                int handle = this._context.Commands.DoAsyncAction(AAction, _context.CurrentProject.ID);

                if (handle != -1)
                {
                    while (this._context.Commands.GetAsyncActionStatus(handle) != 1)
                    {
                        for (int i = 0; i < 25; i++)
                        {
                            System.Threading.Thread.Sleep(100);
                            Application.DoEvents();
                        }
                    }
                }
            }
            finally
            {
                this.SetIdle();
                ProgressForm.Close();
            }
        }

        private void checkProject()
        {
            // Commands that call this stop before doing any work, and the CoreException reaches
            // their caller.
            if (_context.CurrentProject == null)
                throw CoreException.Error("No project is opened.");
        }

        private void ExecCommandRelink()
        {
            this.checkProject();
            // Runs the relink action on the whole current project and waits for it to finish.
            DoAsyncAction((int) AsyncActions.Relinking, "Relinking");
        }

        private void ExecCommandUserSettings()
        {
            UserSettingsForm.EditSelf(_context);
        }

        private void ExecCommandSetTypeHTML()
        {
            this.checkProject();
            SetDocType(DocumentType.HTML);
        }

        private void miSetTypeIWForm_Click(object sender, EventArgs e)
        {
            // Unlike the other type setters, this one does not call checkProject first.
            SetDocType(DocumentType.IWForm);
        }

        private void ExecCommandSetTypeBinary()
        {
            this.checkProject();
            SetDocType(DocumentType.Binary);
        }

        private void ExecCommandSetTypeOther()
        {
            this.checkProject();
            SetDocType(DocumentType.Other);
        }

        private void SetDocType(DocumentType docType)
        {
            // Selected rows are used only for their IDs. The change is made on the matching rows
            // of the update dataset, which is then submitted in a single command.
            ProjectDS.DocumentRow[] docs = _context.GetSelectedDocuments();

            ProjectDS dsP = this._context.GetDataSetForUpdate();

            foreach (ProjectDS.DocumentRow v in docs)
            {
                // FindByID returns null for an ID missing from the update dataset, and the
                // assignment below then throws.
                ProjectDS.DocumentRow row = dsP.Document.FindByID(v.ID);

                // Types are stored as ints. CanShellOpen uses Context.DocumentTypeFromInt to
                // convert back.
                row.DocumentTypeID = Context.DocumentTypeToInt(docType);
            }

            // With an empty selection, the dataset is still submitted, unchanged.
            this._context.Commands.ExecAsyncCommand("UpdateProjectContentProperties", dsP);
        }

        private void ExecCommandRenameFolder()
        {
            this.checkProject();
            // Starts in-place editing of the selected folder's label. This throws if no node is
            // selected.
            this.tvFolders.SelectedNode.BeginEdit();
        }

        private void FormMain_Closed(object sender, EventArgs e)
        {
            // Done when closing form
            try
            {
                // LogOff failures are ignored so that deleting the temporary directory still runs.
                this._context.LogOff();
            }
            catch (Exception)
            {
            }

            // Delete temporary files
            if (TempDir != "")
            {
                try
                {
                    // Deletes recursively and ignores failures, such as files still held open by
                    // an external editor.
                    Directory.Delete(TempDir, true);
                }
                catch (Exception)
                {
                }

                // Clearing TempDir keeps a later close from trying to delete the directory again.
                TempDir = "";
            }

        }

        private void ExecCommandDisplayHiddenDocs()
        {

        }

        private void ExecCommandRegisterProduct(object sender, EventArgs e)
        {
            RegistrationInfo regInfo = _context.GetRegistrationInfo();

            // DaysUntilExpired of -1, with an edition other than "Invalid", counts as already
            // registered and needs confirmation. Only Yes continues; No and Cancel leave. Any
            // other state opens the form directly.
            if ((regInfo.DaysUntilExpired == -1) &&
                (regInfo.Edition != "Invalid"))
            {
                if (MessageBox.Show(this, "Your edition is already registered, are you sure you want to update the registration?", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return;
            }

            RegistrationForm frm = new RegistrationForm(this._context);
            frm.ShowDialog(this);
        }

        private void ExecCommandSetTypeTemplate()
        {
            this.checkProject();

            // Errors from SetDocType go to HandleException. A missing project still throws out of
            // this method, because checkProject runs outside the try.
            try
            {
                SetDocType(DocumentType.Template);
            }
            catch (Exception E)
            {
                HandleException(E);
            }
        }

        private void ExecCommandSetTypeVariable()
        {
            this.checkProject();

            try
            {
                SetDocType(DocumentType.Variable);
            }
            catch (Exception E)
            {
                HandleException(E);
            }
        }

        private void ExecCommandReloadProject()
        {
            this._context.Commands.ExecAsyncCommand("ReloadProject");
        }

        private void ExecCommandCopyIWSIdentifier()
        {
            this.checkProject();

            // Copies the current document's IWSIdentifier to the clipboard. Does nothing when
            // there is no current document.
            if (_context.CurrentDocument != null)
                Clipboard.SetDataObject(this._context.CurrentDocument.IWSIdentifier);
        }

        private void ExecCommandOpenProjectInBrowser()
        {
            this.checkProject();

            ProjectDS.PublishingLocationRow dpub = this._context.GetDefaultPublishingLocation();

            // Without a default publishing location, the user is told to choose one and no browser
            // opens. Otherwise its RootURL is handed to Shell.Execute.
            if (dpub == null)
            {
                MessageBox.Show("Please select a Default Publishing Location", "IntraWeb Studio");
                return;
            }

            Shell.Execute(dpub.RootURL);
        }

        private void lvFiles_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 13 is Enter, which acts like a double-click and opens the current item for
            // editing.
            if (e.KeyChar == 13)
                lvFiles_DoubleClick(sender, e);
        }

        private void ExecCommandSetTemplate()
        {
            ProjectDS.DocumentRow doc = _context.CurrentDocument;

            // Stays null when there is no current document or its TemplateID is null, so the
            // picker then starts without a preselected template.
            int? actualTemplate = null;

            if (doc != null)
                if (!doc.IsTemplateIDNull())
                    actualTemplate = doc.TemplateID;

            ExternalTemplatePicker frmTemplate = new ExternalTemplatePicker(_context, actualTemplate);

            // Only on OK is the picked TemplateID applied to the selected documents.
            if (frmTemplate.ShowDialog() == DialogResult.OK)
                _context.Commands.ExecAsyncCommand("SetTempalteOfSelectedDocuments", frmTemplate.TemplateID);
        }

        private void FormMain_SizeChanged(object sender, EventArgs e)
        {

        }

        private void splitter2_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }

        private void ExecCommandUnlock()
        {
            this.checkProject();

            ProjectDS.DocumentItemRow item = this._context.CurrentDocumentItem;

            if (item != null)
            {
                // Unlocks the item in the backend and stops tracking it as externally edited.
                // ExecCommandShellEdit adds it to that tracking.
                this._context.Commands.ExecAsyncCommand("UnlockDocumentItem", item.ID);
                FExternalEditors.Remove(item.ID);
            }
        }

        private void ExecCommandEditExternal()
        {
            this.checkProject();

            ProjectDS.DocumentItemRow item = this._context.CurrentDocumentItem;

            if (item != null)
            {
                // Like ExecCommandEdit, but passes true as EditFile's second argument.
                EditFile(item.ID, true);
            }
        }

        private void ExecCommandForceUnlock()
        {
            this.checkProject();

            if (MessageBox.Show(this, "Do you really want to break the lock of selected documents?", "IntraWeb Studio", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Runs only after the user confirms. The command takes no arguments and acts on
                // the selection held by the context.
                this._context.Commands.ExecAsyncCommand("Unlock");
            }
        }

        /// <summary>
        /// Uses the same toggle rule as the files list, but does not set the user-sorted flag.
        /// </summary>
        private void lvLanguages_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            bool asc = true;

            LvLanguagesItemComparer comp = lvLanguages.ListViewItemSorter as LvLanguagesItemComparer;
            if ((comp != null) && (comp.Column == e.Column))
                asc = !comp.SortAsc;

            lvLanguages.ListViewItemSorter = new LvLanguagesItemComparer(this._context, e.Column, asc);
            lvLanguages.Sort();
        }

        /// <summary>
        /// Guarantees a trailing backslash so a file name can be appended directly. For example,
        /// "C:\App" becomes "C:\App\", and a path that already ends in one is returned unchanged.
        /// </summary>
        private string GetProgramFolder()
        {
            string mFile;

            mFile = AppDomain.CurrentDomain.BaseDirectory;

            if (!mFile.EndsWith(@"\"))
                mFile = mFile + @"\";

            return mFile;
        }

        private void menuItem6_Click(object sender, EventArgs e)
        {
            Shell.Execute("http://www.vendor-docs.example/IWS/docs/");
        }

        private void ExecCommandShellEdit()
        {
            this.checkProject();

            ProjectDS.DocumentItemRow item = this._context.CurrentDocumentItem;

            if (item != null)
            {
                // Locked while the item is loaded; the finally block unlocks it again unless the
                // editor started and the item is tracked as externally edited.
                this._context.Commands.ExecAsyncCommand("LockDocumentItem", item.ID);

                bool editorStarted = false;

                try
                {
                    string ext;

                    // MassLoad gives the path of the loaded item, which is what the shell editor
                    // opens.
                    string mFile = this.MassLoad(item.ID, out ext);

                    try
                    {
                        Shell.Edit(mFile);
                        // The item is tracked only after Shell.Edit returns without throwing, so a
                        // failed start leaves it untracked and lets the finally block unlock it.
                        FExternalEditors.Add(item.ID);
                        editorStarted = true;
                    }
                    catch (Exception)
                    {
                        // The start failure is reported and swallowed. If MassLoad throws instead,
                        // there is no message, but the item is still unlocked and the exception
                        // propagates.
                        MessageBox.Show(this, "An error occurred when starting the external editor.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                finally
                {
                    if (!editorStarted)
                        this._context.Commands.ExecAsyncCommand("UnlockDocumentItem", item.ID);
                }
            }
        }

        private void ExecCommandFixRepository()
        {
            // Runs the repository fix against the current project's ID and waits for it to finish.
            this.DoAsyncAction((int) AsyncActions.FixingRepository, "Fixing Repository errors");
        }

        private void ExecCommandReorder()
        {
            // Opens the reorder page for the folder selected in the tree.
            PropertiesForm.ShowReorderPage(this, _context, _context.GetSelectedFolder().ID);
        }

        private void ExecCommandNewItem()
        {
            NewItemForm frm = new NewItemForm(this._context);

            ProjectDS.FolderRow currentFolder = _context.GetSelectedFolder();

            // Dialog options come from the folder: positions are allowed only in ordered folders,
            // relative positions only when exactly one document is selected, and RSS-feed folders
            // prefill today's date.
            frm.FolderID = currentFolder.ID;
            frm.AllowPosition = currentFolder.DocumentsAreOrdered;
            frm.AllowRelativePosition = _context.GetSelectedDocuments().Length == 1;
            frm.UseTodaysDate = currentFolder.ShouldPublishRSSFeed;

            if (frm.AllowPosition && frm.AllowRelativePosition)
                frm.InsertPosition = FileInsertPosition.Last;
            else
                frm.InsertPosition = FileInsertPosition.Last;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (frm.Filename != "")
                {
                    // A name already used by a file or folder in this folder shows an error and
                    // nothing is created.
                    if (_context.GetFolderContentByName(currentFolder.ID, frm.Filename) == null)
                    {
                        int newDocID = -1;

                        // The last argument is the position: 1 for First, -1 for Sorted and Last,
                        // the current document's OrderNumber for Before, and that number plus 1
                        // for After. For example, with the current document at 4, Before passes 4
                        // and After passes 5. Without a current document, both fall back to -1.
                        switch (frm.InsertPosition)
                        {
                            case FileInsertPosition.First:
                                newDocID = (int)_context.Commands.ExecAsyncCommand("CreateNewDocument", currentFolder.ID, currentFolder.ProjectRow.ID, frm.Filename, frm.DocumentType, frm.Title, 1);
                                break;
                            case FileInsertPosition.Sorted:
                                newDocID = (int)_context.Commands.ExecAsyncCommand("CreateNewDocument", currentFolder.ID, currentFolder.ProjectRow.ID, frm.Filename, frm.DocumentType, frm.Title, -1);
                                break;
                            case FileInsertPosition.Before:
                                int newPosBef = -1;
                                ProjectDS.DocumentRow doc = _context.CurrentDocument;
                                if (doc != null)
                                    newPosBef = doc.OrderNumber;
                                newDocID = (int)_context.Commands.ExecAsyncCommand("CreateNewDocument", currentFolder.ID, currentFolder.ProjectRow.ID, frm.Filename, frm.DocumentType, frm.Title, newPosBef);
                                break;
                            case FileInsertPosition.After:
                                int newPosAft = -1;
                                ProjectDS.DocumentRow doc2 = _context.CurrentDocument;
                                if (doc2 != null)
                                    newPosAft = doc2.OrderNumber + 1;
                                newDocID = (int)_context.Commands.ExecAsyncCommand("CreateNewDocument", currentFolder.ID, currentFolder.ProjectRow.ID, frm.Filename, frm.DocumentType, frm.Title, newPosAft);
                                break;
                            case FileInsertPosition.Last:
                                newDocID = (int)_context.Commands.ExecAsyncCommand("CreateNewDocument", currentFolder.ID, currentFolder.ProjectRow.ID, frm.Filename, frm.DocumentType, frm.Title, -1);
                                break;
                        }

                        // The command's result is the new document's ID, and its default item is
                        // then opened.
                        if (frm.OpenItem)
                            EditFile(_context.GetDefaultDocumentItem(newDocID).ID); // edit new file
                    }
                    else ShowErrorDialog("A file or folder with the specified name already exists.");
                }
                else ShowErrorDialog("Please specify a name.");
            }
        }

        private void ExecCommandSetTypeManagedDocument()
        {
            this.checkProject();

            SetDocType(DocumentType.ManagedDocument);
        }

        private void ExecCommandCopyDocument()
        {
            this._context.Commands.ExecAsyncCommand("CopyDocument");
        }

        private void ExecCommandMarkFolderModified()
        {
            this.checkProject();

            ProjectDS.FolderRow folder = _context.GetSelectedFolder();

            if (folder != null)
            {
                // Runs the marking action on the selected folder's ID and waits. When no folder is
                // selected, it is skipped.
                DoAsyncAction((int) AsyncActions.MarkingFolderForPublishing, folder.ID, "Marking folder for publishing");
            }
        }

        private void lvFiles_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {

        }
        private void tvFolders_DragOver(object sender, DragEventArgs e)
        {
            // The bit test lets other keys or mouse buttons be held as well. With Ctrl held the
            // drop copies; otherwise it moves.
            if ((e.KeyState & 8) == 8)  // 8: control key
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        private void menuItem4_Click(object sender, EventArgs e)
        {
            formTipDay dlg = new formTipDay();
            dlg.ShowDialog(this);
        }

        private void ExecCommandReplaceTemplate()
        {
            ReplaceTemplateForm frmReplace = new ReplaceTemplateForm(this._context);
            frmReplace.ShowDialog();
        }

        private void ExecCommandMoveToDifferentProject()
        {
            MoveFolderToProjectForm frmMoveFolder = new MoveFolderToProjectForm(this._context);
            frmMoveFolder.ShowDialog();
        }

        private void ExecCommandSetTypeTextVariable()
        {
            this.checkProject();

            SetDocType(DocumentType.TextVariable);
        }

        private void ExecCommandApplySkin()
        {

        }

        private void ExecCommandExportSkin()
        {

        }

        private void ExecCommandImportSkin()
        {

        }

        private void ExecCommandMarkForPublishing()
        {
            this._context.Commands.ExecAsyncCommand("MarkSelectedDocumentsForPublishing");
        }

        private void ExecCommandSkinProperties()
        {

        }

        private void ExecCommandNewSkin()
        {

        }

        private void ExecCommandSetAsDefault()
        {

        }

        private void tvFolders_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {

        }

        private void ExecCommandCheckForUpdate(object sender, EventArgs e)
        {
            // The check runs as a job, and the callback reports availability in Status.Result.
            Job job = new Job("Checking for Update", new JobHandler(this.CheckForUpdateCallback));
            job.Schedule();
            job.Status.Check();

            // Result is set only on success; the ERROR status of a failed check carries no
            // bool, and Check above throws for it before this cast.
            bool avail = (bool)job.Status.Result;

            if (avail)
            {
                // Declining the update just returns. Accepting runs the update as a second job,
                // whose errors also surface through Check.
                if (MessageBox.Show(this, "Update is available. Do you want to update now?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Job job1 = new Job("Update", new JobHandler(this.UpdateCallback));
                    job1.Schedule();
                    job1.Status.Check();
                }
                else
                    return;
            }
            else
                MessageBox.Show(this, "No update is available.");
        }

        /// <summary>
        /// Reports one unit of work. Any exception from the deployment API, including a
        /// CurrentDeployment failure when the application was not deployed through ClickOnce,
        /// becomes an ERROR status carrying the exception's message.
        /// </summary>
        private Status UpdateCallback(object argument, IProgressMonitor monitor)
        {
            monitor.BeginTask("Updating...", 1);

            ApplicationDeployment ad;

            try
            {
                ad = ApplicationDeployment.CurrentDeployment;
                ad.Update();
                monitor.Worked(1);
                return Status.OK;
            }
            catch (Exception E)
            {
                Status S = Status.ERROR;
                S.Message = E.Message;
                return S;
            }
        }

        /// <summary>
        /// On success, Result holds the bool from CheckForUpdate, which the caller casts. Failures
        /// return ERROR with no Result.
        /// </summary>
        private Status CheckForUpdateCallback(object argument, IProgressMonitor monitor)
        {
            monitor.BeginTask("Checking...", 1);

            ApplicationDeployment ad;
            bool isUpdate;

            try
            {
                ad = ApplicationDeployment.CurrentDeployment;
                isUpdate = ad.CheckForUpdate();
                monitor.Worked(1);
                Status S = Status.OK;
                S.Result = isUpdate;
                return S;
            }
            catch (Exception E)
            {
                Status S = Status.ERROR;
                S.Message = E.Message;
                return S;
            }
        }

        private void butnHelp_Click(object sender, EventArgs e)
        {

        }

        private void ribbonBar2_Click(object sender, EventArgs e)
        {

        }

        private void ExecCommandOpenProject()
        {
            SelectProjectForm.SelectProject(_context);  
        }

        private void bars_DefinitionLoaded(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A GlobalName with no matching case does nothing. Both refresh items reload the whole
        /// project.
        /// </summary>
        private void ProcessContextMenuItemClick(DevComponents.DotNetBar.BaseItem item)
        {
            // delete, rename, properties, new folder, FolderProperties
            switch (item.GlobalName)
            {
                case "itemInsertFromFile": ExecCommandInsertFromFile(); break;

                case "itemNewItem": ExecCommandNewItem(); break;
                case "itemEdit": ExecCommandEdit(); break;
                case "itemEditExternal": ExecCommandEditExternal(); break;
                case "itemCheckIn": ExecCommandCheckIn(); break;
                case "itemUnlock": ExecCommandUnlock(); break;
                case "itemForceUnlock": ExecCommandForceUnlock(); break;
                case "itemDelete": ExecCommandDelete(); break;
                case "itemRename": ExecCommandRename(); break;
                case "itemSetTemplate": ExecCommandSetTemplate(); break;
                case "itemProperties": ExecCommandProperties(); break;

                case "itemCopyIWSIdentifier": ExecCommandCopyIWSIdentifier(); break;
                case "itemRefreshDocuments": ExecCommandReloadProject(); break;
                case "itemCopyDocument": ExecCommandCopyDocument(); break;
                case "itemMarkForPublishing": ExecCommandMarkForPublishing(); break;
                case "itemShellEdit": ExecCommandShellEdit(); break;
                case "itemTypeHTML": ExecCommandSetTypeHTML(); break;
                case "itemTypeTemplate": ExecCommandSetTypeTemplate(); break;
                case "itemTypeVariable": ExecCommandSetTypeVariable(); break;
                case "itemTypeTextVariable": ExecCommandSetTypeTextVariable(); break;
                case "itemTypeBinary": ExecCommandSetTypeBinary(); break;
                case "itemTypeManagedDocument": ExecCommandSetTypeManagedDocument(); break;
                case "itemTypeOther": ExecCommandSetTypeOther(); break;
                case "itemViewDetails": ExecCommandSetViewDetails(); break;
                case "itemViewList": ExecCommandSetViewList(); break;
                case "itemViewSmallIcons": ExecCommandSetViewSmallIcons(); break;
                case "itemViewLargeIcons": ExecCommandSetViewLargeIcons(); break;

                case "itemNewFolder": ExecCommandNewFolder(); break;
                case "itemDeleteFolder": ExecCommandDeleteFolder(); break;
                case "itemRenameFolder": ExecCommandRenameFolder(); break;
                case "itemRefreshFolders": ExecCommandReloadProject(); break;
                case "itemFolderProperties": ExecCommandFolderProperties(); break;
                case "itemMarkFolderModified": ExecCommandMarkFolderModified(); break;
                case "itemMoveToDifferentProject": ExecCommandMoveToDifferentProject(); break;

                case "itemOpenProjectInBrowser": ExecCommandOpenProjectInBrowser(); break;
                     
                case "itemApplySkin": ExecCommandApplySkin(); break;
                case "itemExportSkin": ExecCommandExportSkin(); break;
                case "itemImportSkin": ExecCommandImportSkin(); break;
                case "itemSkinProperties": ExecCommandSkinProperties(); break;
                    
                case "itemRemoveLanguage": ExecCommandRemoveLanguage(); break;
                case "itemMarkCurrent": ExecCommandMarkCurrent(); break;
                case "itemMarkOutOfDate": ExecCommandMarkOutOfDate(); break;

                case "itemLanguageProperties": ExecCommandDocumentItemProperties(); break;
                case "itemAddLanguage": ExecCommandNewLanguage(); break;

                case "itemSetAsDefault": ExecCommandSetAsDefault(); break;
            }
        }

        /// <summary>
        /// Tells whether the shell has a handler for the current document. HTML, Template and
        /// Variable documents are checked as ".html"; Binary, Other and ManagedDocument documents
        /// use their own name, so the extension decides. For example, a Binary document
        /// "report.pdf" is checked as "report.pdf". IWForm, any other type, or no current document
        /// gives false.
        /// </summary>
        private bool CanShellOpen
        {
            get
            {
                ProjectDS.DocumentRow doc = _context.CurrentDocument;

                if (doc != null)
                {
                    DocumentType docType = Context.DocumentTypeFromInt(doc.DocumentTypeID);

                    switch (docType)
                    {
                        case DocumentType.HTML:
                        case DocumentType.Template:
                        case DocumentType.Variable:
                            return Shell.CanOpen(".html");
                        case DocumentType.Binary:
                        case DocumentType.Other:
                        case DocumentType.ManagedDocument:
                            {
                                return Shell.CanOpen(doc.Name);
                            }
                        case DocumentType.IWForm:
                            return false;
                        default:
                            return false;
                    }
                }
                else return false;
            }
        }

    }
}
