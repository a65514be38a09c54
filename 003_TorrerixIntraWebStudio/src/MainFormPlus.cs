/*
 * The main window's handlers for errors, folder and document commands, drag and drop, editing,
 * closing and publishing. Almost every change is sent as a named command through
 * _context.Commands.ExecAsyncCommand, using IDs from the folder tree, the file list or the
 * context's current selection. Editing first locks the document item and unlocks it again if
 * opening the editor fails. Open in-app editors are tracked in FEditors (DataProvider objects) and
 * externally edited item IDs in FExternalEditors. The closing handler reads both lists to decide
 * whether the window may close and which locks to release.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Text;
using Torrerix.IntraWeb.Studio.Backend;
using Torrerix.IntraWeb.Studio.Wizards;


using System.Security.Cryptography;
using System.Data;
using Torrerix.Base;
using DevComponents.DotNetBar;


namespace Torrerix.IntraWeb.Studio
{
	public partial class MainFormPlus : System.Windows.Forms.Form
	{
        /// <summary>
        /// Chooses the lightest way to report E. A non-internal CoreException or a WebException
        /// becomes a status message. A listed class name gets a plain error dialog. Anything else
        /// is written to error.log next to the executable and shown in ErrorHandlerForm, which can
        /// also send a report. A FatalLicenseException ends the application once that dialog has
        /// been dealt with.
        /// </summary>
        internal static void HandleException(MainFormPlus AForm, Exception E)
        {
            /*
             * Those exceptions are consider client-side errors
             */
            if (E is Torrerix.Base.Jobs.CoreException)
            {
                Torrerix.Base.Jobs.Status s = (E as Torrerix.Base.Jobs.CoreException).Status;
                // Only statuses not flagged as internal errors are shown in the status area.
                // Internal ones fall through to the full logging and report path below.
                if (!s.IsInternalError)
                {
                    Context.ShowStatus((E as Torrerix.Base.Jobs.CoreException).Status);
                    return;
                }
            }

            // Network failures are shown as an ERROR status carrying the exception text. They are
            // never logged, and no report is offered.
            if (E is System.Net.WebException)
            {
                Torrerix.Base.Jobs.Status s = Torrerix.Base.Jobs.Status.ERROR;
                s.Message = E.Message;
                Context.ShowStatus(s);
                return;
            }

            string sMessage = "";
            string sClassName = "";
            string sStackTrace = "";
            string sFriendlyMessage = "";

            // Check if it is one of our InternalServerExceptions. If it is, clear up
            // the message so we can show a friendly error message
            if (E.Message.IndexOf("|IWS|") > -1)
            {
                // Server messages are split on three "|IWS|" markers. For "x
                // |IWS|NotAllowedException|IWS|Denied|IWS|at A.B", the class name becomes
                // "NotAllowedException", the stack trace "at A.B" and the message "Denied". The
                // text needs all three markers; with fewer, IndexOf returns -1 and Substring
                // throws.
                sMessage = E.Message.Substring(E.Message.IndexOf("|IWS|") + "|IWS|".Length);
                sClassName = sMessage.Substring(0, sMessage.IndexOf("|IWS|"));

                sMessage = sMessage.Substring(sClassName.Length + ("|IWS|").Length);
                sStackTrace = sMessage.Substring(sMessage.IndexOf("|IWS|") + ("|IWS|").Length);
                sMessage = sMessage.Substring(0, sMessage.IndexOf("|IWS|"));

                // NotAllowedException, NotLoggedInException and DBConnectionException get fixed
                // texts. Both license exceptions and any other server class pass the server's own
                // message through as the friendly text.
                if (sClassName == "NotAllowedException")
                {
                    sFriendlyMessage = "You have insufficient rights to execute this action.";
                }
                else if (sClassName == "LicenseException")
                {
                    sFriendlyMessage = sMessage;
                }
                else if (sClassName == "FatalLicenseException")
                {
                    sFriendlyMessage = sMessage;
                }
                else if (sClassName == "NotLoggedInException")
                {
                    sFriendlyMessage = "You are not logged in.";
                }
                else if (sClassName == "DBConnectionException")
                {
                    sFriendlyMessage = "An error occured while connecting to the database.";
                }
                else
                {
                    sFriendlyMessage = sMessage;
                }
                
            }
            else
            {
                // Local exceptions use the full type name, including its namespace. That is why
                // the switch below lists two Studio exceptions by fully qualified name, while
                // server classes appear as bare names.
                sClassName = E.GetType().FullName;
                sStackTrace = E.StackTrace;
                // The check is case-insensitive because of ToLower. When the message is an HTML
                // page, the text that GetInnerHTML extracts for "title" serves as both the message
                // and the friendly text.
                if (E.Message.ToLower().IndexOf("<html>") >= 0)
                {
                    sMessage = GetInnerHTML(E.Message, "title");
                    sFriendlyMessage = sMessage;
                }
                else
                {
                    sMessage = E.Message;
                    if (E is System.Net.WebException)
                    {
                        sFriendlyMessage = "An error occured while connecting to the repository.";
                    }
                    else
                    {
                        sFriendlyMessage = sMessage;
                    }
                }

            }

            // Expected user errors show only the friendly text in a plain error dialog and return
            // early. They are neither logged nor offered for reporting.
            switch (sClassName)
            {
                case "InvalidNameException":
                case "ActionNotPossibleOnLockedFileException":
                case "ObjectAlreadyExistsException":
                case "ActionNotPossibleOnReferencedDocException":
                case "Torrerix.IntraWeb.Studio.IWSTimeoutException":
                case "NeedUpgradeException":
                case "LicenseException":
                case "NoDefaultDeployException":
                case "ActionRequiresLockException":
                case "Torrerix.IntraWeb.Studio.InvalidSkinException":
                    ShowErrorDialog(sFriendlyMessage);
                    return;
            }
            

            // The detail text is built inside a try whose empty catch swallows any failure. The
            // report dialog below still appears, with whatever text had been gathered before the
            // failure.
            string exceptionDetails = "";
            
            string emailAdress = "";

            try
            {
                //Log the error
                exceptionDetails += "Date:             " + DateTime.Now.ToString("r") + "\r\n";

                exceptionDetails += "Client:           " + GetVersion() + "\r\n";

                // Registration details are optional. If the lookup throws, the Edition, EMail and
                // Serial lines are left out and emailAdress stays empty.
                try
                {
                    RegistrationInfo regInfo = AForm._context.GetRegistrationInfo();
                    exceptionDetails += "Edition:          " + regInfo.Edition + "\r\n";
                    exceptionDetails += "EMail:            " + regInfo.Email_Developer  + "\r\n";
                    exceptionDetails += "Serial:           " + regInfo.SerialNo + "\r\n";

                    emailAdress = regInfo.Email_Developer;
                }
                catch
                {
                }

                if (AForm._context.CurrentUser != null)
                {
                    exceptionDetails += "Logged in as:     " + AForm._context.CurrentUser.Username +"\r\n";
                }
                    

                exceptionDetails += "Message:          " + sMessage + "\r\n";
                exceptionDetails += "FriendlyMessage:  " + sFriendlyMessage + "\r\n";
                exceptionDetails += "ClassName:        " + sClassName + "\r\n";

                // For server exceptions this is the text after the third marker. For local ones it
                // is E.StackTrace.
                if (sStackTrace != "")
                {
                    exceptionDetails += "Stacktrace:\r\n";
                    exceptionDetails += sStackTrace + "\r\n"; ;
                }
                else
                {
                    exceptionDetails += "Stacktrace: <none>\r\n"; 
                }

                // Walks the whole InnerException chain, adding a block of message, type name and
                // stack trace for each level.
                Exception iE = E.InnerException;
                while (iE != null)
                {
                    exceptionDetails += "\r\n";
                    exceptionDetails += "InnerMessage:     " + iE.Message + "\r\n";
                    exceptionDetails += "InnerClassName:   " + iE.GetType().FullName + "\r\n";
                    if (iE.StackTrace != "")
                    {
                        exceptionDetails += "InnerStacktrace:\r\n";
                        exceptionDetails += iE.StackTrace + "\r\n";
                    }
                    else
                    {
                        exceptionDetails += "InnerStacktrace: <none>\r\n";
                    }
                    iE = iE.InnerException;
                }

                // The log sits in the application base directory. A backslash is added when the
                // path lacks one, so "C:\App" becomes "C:\App\error.log". The file is opened for
                // appending in UTF-8, and each entry ends with a dashed separator line.
                string path = AppDomain.CurrentDomain.BaseDirectory;
                if (!path.EndsWith("\\")) path += "\\";
                StreamWriter writer = new StreamWriter(path + "error.log", true, System.Text.Encoding.UTF8);
                writer.Write(exceptionDetails);
                writer.WriteLine("------------------------------------------------------------------------");
                writer.Close();
                 
            }
            catch
            {
 
            }


            // Guarantees the dialog has some text even when the friendly message came out empty.
            if (sFriendlyMessage == "")
            {
                sFriendlyMessage = sMessage;
            }


            //Show dialog
            ErrorHandlerForm uehView = new ErrorHandlerForm();
            // The dialog is prefilled with the friendly text, the full detail block and the email
            // address last stored in Settings.
            uehView.Message = sFriendlyMessage;
            uehView.Details = exceptionDetails;

            uehView.Email = Settings.EMail;

            uehView.ShowDialog(AForm);

            // The address typed in the dialog is trimmed and saved back to Settings, whether or
            // not a report is sent.
            Settings.EMail = uehView.Email.Trim();

            if (uehView.ShouldSendReport)
            {
                if (uehView.Email.Trim() != "")
                {
                    exceptionDetails = uehView.Email + "\n-------------------------------------\n" + exceptionDetails;
                }

                if (uehView.Description.Trim() != "")
                {
                    exceptionDetails = uehView.Description + "\n-------------------------------------\n" + exceptionDetails;
                }

                // The sender address is chosen in this order: the address typed in the dialog,
                // then the registration email, then a fixed fallback address.
                if (uehView.Email.Trim() != "")
                {
                    emailAdress = uehView.Email.Trim();
                }
                else if (emailAdress == null || emailAdress.Trim() == "")
                {
                    emailAdress = "reports@vendor.example";
                }

                string Subject = "IWS Exception build " + GetVersion();
                // ReportIssue is retried until it succeeds or the user picks Cancel in the
                // Retry/Cancel box. That box is owned by _instance, not by AForm.
                while (true)
                {
                    try
                    {
                        AForm._context.ReportIssue(emailAdress, Subject, exceptionDetails);
                    }
                    catch (Exception ee)
                    {
                        if (System.Windows.Forms.MessageBox.Show(_instance, "An error occurred while sending the error report: "  + ee.Message, _instance.Text, System.Windows.Forms.MessageBoxButtons.RetryCancel, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Cancel)
                        {
                            break;
                        }
                        continue;
                    }
                    break;
                }
            }



            // This test runs after any report has been sent, so a fatal license error still gets
            // the chance to be reported before the application exits.
            if (sClassName == "FatalLicenseException")
            {
                System.Windows.Forms.Application.Exit();
            }
         }

		/// <summary>
		/// The folder currently selected in the context becomes the parent passed to the wizard.
		/// </summary>
		private void ExecCommandNewFolder()
		{
            checkProject();
            Wizards.NewFolder.ShowWizard(_context, _context.GetSelectedFolder().ID);
		}

        private void ExecCommandManageEditors()
        {
            checkProject();
            EditorsForm frm = new EditorsForm();
            frm.ShowDialog();
        }

		private void ExecCommandDeleteFolder()
		{
            // The project check runs before any folder is read.
            checkProject();

			ProjectDS.FolderRow folder = _context.GetSelectedFolder();

			if (folder != null)
			{
                // The prompt names the selected folder, but the command receives no ID. It acts on
                // the context's selection as it stands when the command runs.
                if (System.Windows.Forms.MessageBox.Show(this, "Are you sure you want to delete folder " + folder.Name + "?",
					"IntraWeb Studio", System.Windows.Forms.MessageBoxButtons.YesNo,
					System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
				{
					_context.Commands.ExecAsyncCommand("DeleteSelectedFolder");
				}
			}
        }

		/// <summary>
		/// Files dropped from the shell onto the list are imported into the selected folder.
		/// Failures are shown as an ERROR status instead of going through HandleException.
		/// </summary>
		private void lvFiles_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				System.Array fileList = (System.Array) e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);
				// Handle FileDrop data
				if(fileList != null)
				{
                    _context.Commands.ExecAsyncCommand("ImportFiles", _context.GetSelectedFolder().ID, (string[]) fileList);
				}
			}
			catch (Exception ee)
			{
				Torrerix.Base.Jobs.Status s = Torrerix.Base.Jobs.Status.ERROR;
				s.Message = ee.Message;
				Context.ShowStatus(s);
			}
		}

		private void lvFiles_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only shell file lists are accepted on the list, and only as copies. Every other
			// payload gets no drop effect.
			if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
			{
				e.Effect = System.Windows.Forms.DragDropEffects.Copy;
			}
			else 
			{
				e.Effect = System.Windows.Forms.DragDropEffects.None;
            }
		}

		private void ExecCommandDelete()
		{
			checkProject();

			// The command gets the IDs of every selected document, as returned by
			// GetSelectedDocumentIDs.
			if (System.Windows.Forms.MessageBox.Show(this, "Are you sure you want to delete the selected files?",
				"IntraWeb Studio", System.Windows.Forms.MessageBoxButtons.YesNo,
				System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
			{
				_context.Commands.ExecAsyncCommand("DeleteDocuments", _context.GetSelectedDocumentIDs());
			}    
		}

		/// <summary>
		/// Handles three payloads dropped on the folder tree: a tree node (move a folder), list
		/// items (copy or move documents) and shell files (import). Each branch converts the screen
		/// drop point to client coordinates to find the target node. Node and item Tags are cast
		/// straight to int IDs.
		/// </summary>
		private void tvFolders_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
            try
            {
                if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
                {
                    // Retrieve the client coordinates of the drop location.
                    System.Drawing.Point targetPoint =
                        ((System.Windows.Forms.TreeView)sender).PointToClient(new System.Drawing.Point(e.X, e.Y));

                    // Retrieve the node at the drop location.
                    System.Windows.Forms.TreeNode targetNode =
                        ((System.Windows.Forms.TreeView)sender).GetNodeAt(targetPoint);

                    if (targetNode != null)
                    {
                        // Retrieve the node that was dragged.
                        System.Windows.Forms.TreeNode draggedNode =
                            (System.Windows.Forms.TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

                        // A folder cannot be dropped into its own subtree (IsParentNode), onto its
                        // current parent, or onto itself (the ID check below).
                        if (!IsParentNode(draggedNode, targetNode) && draggedNode.Parent != targetNode)
                        {
                            int draggedNodeId = (int)draggedNode.Tag;
                            int targetNodeId = (int)targetNode.Tag;

                            if (draggedNodeId != targetNodeId)
                            {
                                _context.Commands.ExecAsyncCommand("MoveFolder", draggedNodeId, targetNodeId);
                            }
                        }
                    }
                }
                else if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem", false))
                {
                    // Retrieve the client coordinates of the drop location.
                    System.Drawing.Point targetPoint =
                        ((System.Windows.Forms.TreeView)sender).PointToClient(new System.Drawing.Point(e.X, e.Y));

                    // Retrieve the node at the drop location.
                    System.Windows.Forms.TreeNode targetNode =
                        ((System.Windows.Forms.TreeView)sender).GetNodeAt(targetPoint);

                    if (targetNode != null)
                    {
                        int targetNodeId = (int)targetNode.Tag;

                        List<int> items = new List<int>();
                        // The document IDs come from lvFiles' current selection, not from the drag
                        // payload. The list is scanned from the end, so the IDs are collected in
                        // reverse list order.
                        for (int i = lvFiles.Items.Count - 1; i >= 0; i--)
                        {
                            ListViewItem item = lvFiles.Items[i];

                            if (item.Selected)
                            {
                                int itemObj = (int)item.Tag;
                                items.Add(itemObj);
                            }
                        }

                        // When bit 8 of KeyState is set the documents are copied, otherwise they
                        // are moved. tvFolders_DragEnter uses the same test.
                        if ((e.KeyState & 8) == 8)
                        {
                            _context.Commands.ExecAsyncCommand("CopyDocuments", items.ToArray(), targetNodeId);
                        }
                        else
                        {
                            _context.Commands.ExecAsyncCommand("MoveDocuments", items.ToArray(), targetNodeId);
                        }
                    }
                }
                else if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop, false))
                {
                    System.Array fileList = (System.Array)e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);
                    if (fileList != null)
                    {
                        // Retrieve the client coordinates of the drop location.
                        System.Drawing.Point targetPoint =
                            ((System.Windows.Forms.TreeView)sender).PointToClient(new System.Drawing.Point(e.X, e.Y));

                        // Retrieve the node at the drop location.
                        System.Windows.Forms.TreeNode targetNode =
                            ((System.Windows.Forms.TreeView)sender).GetNodeAt(targetPoint);

                        if (targetNode != null)
                        {
                            int targetNodeId = (int)targetNode.Tag;
                            _context.Commands.ExecAsyncCommand("ImportFiles", targetNodeId, (string[])fileList);
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                // Unlike the list's drop handler, tree drop errors go through the full exception
                // handler.
                HandleException(ee);
            }
        }

		private void tvFolders_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// The effect here depends only on the key state, not on the payload. Unsupported
			// payloads are therefore still accepted, and DragDrop simply ignores them.
			if ((e.KeyState & 8) == 8)
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.Move;
			}
		}

		/// <summary>
		/// Folder drags are offered only as Move. The payload is the TreeNode itself, which
		/// tvFolders_DragDrop recognises by its type name.
		/// </summary>
		private void tvFolders_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// Set the drag node and initiate the drag.
			DoDragDrop(e.Item, DragDropEffects.Move);
		}

    
		/// <summary>
		/// A null Label means the edit was cancelled. The node equal to tvFolders.TopNode is
		/// renamed as the project, and any other node as a folder found by its Tag ID. In both
		/// cases the whole update dataset is sent, and only when the name actually changed.
		/// </summary>
		private void tvFolders_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			if (e.Label != null)
			{
				if (e.Node != tvFolders.TopNode)
				{
					int nodeId = (int)e.Node.Tag;

					ProjectDS project = _context.GetDataSetForUpdate();

					ProjectDS.FolderRow folder = project.Folder.FindByID(nodeId);

					if (folder.Name != e.Label)
					{
						folder.Name = e.Label;
                        _context.Commands.ExecAsyncCommand("UpdateProjectContentProperties", project);
					}
				}
				else
				{
                    ProjectDS project = _context.GetDataSetForUpdate();
                    ProjectDS.ProjectRow prj = project.Project.FindByID(_context.CurrentProject.ID);

					if (prj.Name != e.Label)
					{
                        prj.Name = e.Label;

                        _context.Commands.ExecAsyncCommand("UpdateProjectContentProperties", project);
					}
				}
			}
		}

		private void ExecCommandFolderProperties()
		{
            ProjectDS.FolderRow folder = _context.GetSelectedFolder();

			if (folder != null)
			{
                // The folder's ID is read from the selection again, not from the row checked just
                // above.
                PropertiesForm.ShowFolderProperties(this, _context, _context.GetSelectedFolder().ID);
			}
		}

		private void ExecCommandProperties()
		{
			// Properties are shown for the context's current document, not for the list selection.
			ProjectDS.DocumentRow doc = _context.CurrentDocument;

			if (doc != null)
			{
                PropertiesForm.ShowDocumentProperties(this, _context, doc.ID);
			}                      
        }

        /// <summary>
        /// Downloads the item's content into TempDir for editing. It returns the file name given by
        /// the command, where null means no file, and reports the folder it used through tempPath.
        /// </summary>
        internal string MassLoad(int docItemID, out string tempPath)
        {
            tempPath = TempDir;
            return (string) _context.Commands.ExecAsyncCommand("DownloadContentForEdit", docItemID, tempPath);
        }

        /// <summary>
        /// Opens downloaded content in the built-in HTML editor, passing a DataProvider bound to
        /// the item and the temp folder. If opening fails, the provider is told the editor is
        /// closing and the exception is rethrown, so EditFile can release the lock.
        /// </summary>
        private void EditHTMLFile(int docItemID)
        {
            string tempPath; 


            string filename = MassLoad(docItemID, out tempPath);
            if (filename != null)
            {
                DataProvider dataProvider = null;

                try
                {
                    dataProvider = new DataProvider(_context, docItemID, tempPath);

                    Torrerix.IntraWeb.Studio.HTMLEditorMozilla.HTMLEditorPlusForm.Show(dataProvider, filename, "", this, null);

                }
                catch
                {
                    dataProvider.EditorClosing();
                    throw;
                }

            }
        }

        private void EditCSFile(int docItemID)
        {
        }

        private void EditExternal(int docItemID)
        {
            // The local file path is the document's LocalURL resolved against TempDir. A name
            // without a dot gets ".html" appended. For example, a document named "index" becomes
            // "...\index.html", and that extension then selects the editor.
            ProjectDS.DocumentItemRow rowD = _context.GetDocumentItemByID(docItemID);
            Uri baseUri = new Uri(TempDir);
            Uri docUri = new Uri(baseUri, rowD.DocumentRow.LocalURL);

            string filename = docUri.LocalPath;

            if (rowD.DocumentRow.Name.IndexOf(".") == -1)
            {
                filename += ".html";
            }

            string editor = Settings.GetDocumentEditor(Path.GetExtension(filename));

            // With no editor configured for the extension, .htm and .html files go to the built-in
            // HTML editor instead.
            if (editor == null)
            {
                string ext = Path.GetExtension(filename).ToLower();
                if ((ext == ".htm") || (ext == ".html"))
                {
                    EditHTMLFile(docItemID);
                    return;

                }
            }

            try
            {
                // The raw content is written to the file first, then the file is opened with the
                // configured editor (path in quotes) or with the shell's default program.
                _context.Commands.ExecAsyncCommand("SaveDocumentItemContentToFile", docItemID, ContentRenderType.RawContent, filename);

                if (editor != null)
                {
                    Shell.Execute(editor, "\"" + filename + "\"");
                }
                else
                {
                    Shell.Execute(filename);
                }

                // Recording the ID makes this item's lock count in LockCount and in the closing
                // check.
                FExternalEditors.Add(docItemID);
            }
            catch (Exception)
            {
                // On failure the lock is released and a warning is shown. The exception is not
                // passed on.
                _context.Commands.ExecAsyncCommand("UnlockDocumentItem", docItemID);
                System.Windows.Forms.MessageBox.Show(this, "An error occurred while starting the external editor.",
                    this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

        }

		private void EditFile(int documentItemID)
		{
			EditFile(documentItemID, false);
		}

		/// <summary>
		/// Lock rules: an item locked by another user is refused; one locked by this user brings
		/// its open editor to the front or asks before going on; an unlocked item is locked and
		/// then read again. After that, the document type decides which editor opens. Any exception
		/// from that step unlocks the item and is rethrown.
		/// </summary>
		private void EditFile(int documentItemID, bool AForceExternalEditor)
		{
			ProjectDS.DocumentItemRow dociRow = _context.GetDocumentItemByID(documentItemID);

			if (dociRow.IsLocked)
			{
				if (dociRow.LockedByUserID == _context.CurrentUser.ID)
				{		
					// An item that already has an in-app editor gets that window activated instead
					// of a second editor.
					foreach (DataProvider dataProvider in FEditors)
					{
						if (dataProvider.DocItemID == dociRow.ID)
						{
							dataProvider.Form.Activate();
							return;
						}
					}

					if (!ShowConfirmDialogYesNo("The document is locked by you. Do you want to proceed?"))
					{
						return;
					}
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show("The document is locked.");
					return;
				}
			}
			else
			{
                _context.Commands.ExecAsyncCommand("LockDocumentItem", documentItemID);

                // The row is fetched again after locking so the code below works on the item's
                // state as it is after the lock command.
                dociRow = _context.GetDocumentItemByID(documentItemID);
			}

			DocumentType documentType = Context.DocumentTypeFromInt(dociRow.DocumentRow.DocumentTypeID);
			
            try
            {
                switch (documentType)
                {
                    case DocumentType.TextFile:
                    case DocumentType.DelphiForm:
                    case DocumentType.DelphiSource:
                        if (AForceExternalEditor)
                        {
                            EditExternal(documentItemID);
                        }
                        else
                        {
                            EditHTMLFile(documentItemID);
                        }
                        break;

                    // The finally unlocks a C# file as soon as the call returns, so no lock
                    // outlives this case.
                    case DocumentType.CSharpFile:
                        {
                            try
                            {
                                EditCSFile(documentItemID);
                            } 
                            finally
                            {
                                _context.Commands.ExecAsyncCommand("UnlockDocumentItem", documentItemID);
                            }
                        }
                        break;

                    // Text variables are edited in place. The content is decoded as UTF-8, and the
                    // item language's ISO code decides right-to-left display. A null response
                    // means the user cancelled. The saved content keeps the item's existing Title
                    // and Summary, and the finally unlocks the item whether or not anything was
                    // saved.
                    case DocumentType.TextVariable:
                        {
                            try
                            {
                                string ISOCode = dociRow.LanguageRow.ISOCode;
                                bool isForReadingRTL = Torrerix.Base.Utils.isRTLLanguage(ISOCode);

                                byte[] rawContent = (byte[])_context.Commands.ExecAsyncCommand("GetDocumentItemContent", documentItemID, ContentRenderType.RawContent);

                                string currentText = System.Text.Encoding.UTF8.GetString(rawContent);
                        
                                string response = InputBox.ShowMultiLineInputBox(this, "Edit Text Variable", dociRow.DocumentRow.Name, currentText, isForReadingRTL);

                                if (response != null)
                                {
                                    byte[] content = Encoding.UTF8.GetBytes(response);

                                    _context.Commands.ExecAsyncCommand("SetDocumentItemContent", documentItemID, content, dociRow.Title, dociRow.Summary, false, ContentRenderType.RawContent);
                                }
                            }
                            finally
                            {
                                _context.Commands.ExecAsyncCommand("UnlockDocumentItem", documentItemID);
                            }
                        }
                        break;

                    case DocumentType.TextTemplatedFile:
                        // Templated files go to the built-in editor only if the name ends in .html
                        // or .htm (any case) and no external editor was forced. Everything else
                        // opens externally.
                        if (AForceExternalEditor)
                        {
                            EditExternal(documentItemID);
                        }
                        else if (dociRow.DocumentRow.Name.ToLower().EndsWith(".html") || dociRow.DocumentRow.Name.ToLower().EndsWith(".htm"))
                        {
                            EditHTMLFile(documentItemID);
                        }
                        else
                        {
                            EditExternal(documentItemID);
                        }
                        break;

                    default:
                        EditExternal(documentItemID);
                        break;          
                }
            }
            catch (Exception)
            {
                // Releases the lock taken above before passing the error on to the caller.
                _context.Commands.ExecAsyncCommand("UnlockDocumentItem", documentItemID);
                throw;
            }
        }

		private void miEditFile_Click(object sender, System.EventArgs e)
		{
			ExecCommandEdit();
		}

		/// <summary>
		/// List items can be dragged with any effect. The tree's drop handler reads the selected
		/// list items, not this payload.
		/// </summary>
		private void lvFiles_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// Set the drag node and initiate the drag.
			DoDragDrop(e.Item, DragDropEffects.All);
		}

		/// <summary>
		/// A null Label means the edit was cancelled, and an empty one is refused with an error.
		/// For a valid name the edit is still cancelled, so the control does not keep the typed
		/// text; the rename goes only through the dataset command.
		/// </summary>
		private void lvFiles_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			if (e.Label != null)
			{
				if (e.Label != "")
				{
					int itemId = (int)lvFiles.Items[e.Item].Tag;

					ProjectDS project = _context.GetDataSetForUpdate();

					ProjectDS.DocumentRow doc = project.Document.FindByID(itemId);

					if (doc != null)                       
					{
						doc.Name = e.Label;
						_context.Commands.ExecAsyncCommand("UpdateProjectContentProperties", project);
					}

					e.CancelEdit = true;
				}
				else
				{
					e.CancelEdit = true;
					ShowErrorDialog("Please enter a valid filename.");
				}
			}
        }


        /// <summary>
        /// Counts document items this window holds: open in-app editors plus items handed to
        /// external editors.
        /// </summary>
        public int LockCount()
        {
            return FEditors.Count + FExternalEditors.Count;
        }

		/// <summary>
		/// Closing is refused while any in-app editor is still visible; entries whose form is null
		/// or hidden are dropped first. The loops run backwards so RemoveAt does not skip entries.
		/// Configuration and settings are saved only when closing goes ahead.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			for (int i = (FEditors.Count - 1); i >= 0; i--)
			{
				if (((DataProvider)FEditors[i]).Form == null)
				{
					FEditors.RemoveAt(i);
				}
				else
				{
					if (!((DataProvider)FEditors[i]).Form.Visible)
					{
						FEditors.RemoveAt(i);
					}
				}
			}

			if (FEditors.Count > 0)
			{
				System.Windows.Forms.MessageBox.Show(this, "Please close all open edit windows before closing IntraWeb Studio", "IntraWeb Studio",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				e.Cancel = true;
				return;
			}

            // remove all external editors that are no more opened or locked by others users
            for (int kk = (FExternalEditors.Count - 1); kk >= 0; kk--)
            {
                // External edits are kept only while the item is still locked by the current user.
                // Items that were unlocked or locked by someone else are forgotten.
                int docItemID = (int)FExternalEditors[kk];
                
                ProjectDS.DocumentItemRow rowDocItem =_context.GetDocumentItemByID (docItemID);

                if (rowDocItem.IsLocked)
                {
                    if (rowDocItem.LockedByUserID != _context.CurrentUser.ID)
                    {
                        FExternalEditors.RemoveAt(kk);
                    }
                }
                else
                {
                    FExternalEditors.RemoveAt(kk);
                }
            }

			if (FExternalEditors.Count > 0)
			{
				// "No" cancels the close. "Yes" unlocks every remaining item and ignores
				// individual unlock failures, so one failure does not stop the rest or the close.
				if (System.Windows.Forms.MessageBox.Show(this, "You still have documents locked, are you sure you want to close? Closing now will unlock your locked documents.", "IntraWeb Studio", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No)
				{
					e.Cancel = true;
					return;
				}
				else
				{
					for (int i = (FExternalEditors.Count - 1); i >= 0; i--)
					{
						try
						{
							int docItemID = (int)FExternalEditors[i];            
                            _context.Commands.ExecAsyncCommand("UnlockDocumentItem", docItemID);
						}
						catch
						{						
						}
					}
				}
			}
			
			SaveConfig();
            Settings.Save();   
		}

		private void ExecCommandExit()
		{
			System.Windows.Forms.Application.Exit();
		}

		private void ExecCommandOpenRepository()
		{
			System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();

            // Only Firebird .fdb files are offered. A file that exists opens a PersonalConnection,
            // and the user then picks a project.
            dlg.Filter = "Firebird database (*.fdb)|*.fdb";

			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				if (System.IO.File.Exists(dlg.FileName))
				{
					SelectConnection(new PersonalConnection(dlg.FileName),null, null, null);

					SelectProjectForm.SelectProject(_context);
				}
			}
		}

        /// <summary>
        /// Publishes only the selected documents to the default location, after CheckPublish
        /// approves.
        /// </summary>
        private void ExecCommandFastPublishSelected()
        {
            if (CheckPublish())
            {
                int[] ids = _context.GetSelectedDocumentIDs();

                PublishingProgressForm.Deploy(this, _context, _context.GetDefaultPublishingLocation().ID, PublishingScope.Selected, ids);
            }
        }

        /// <summary>
        /// Returns whether publishing may go ahead. With no default location, an administrator can
        /// create one and must then confirm "Publish Now?", while anyone else is warned and
        /// stopped. An untested location can be tested; if the test fails, editing the location
        /// through the wizard still allows publishing. If the user declines the test, or the
        /// location is already tested, the result is true.
        /// </summary>
        private bool CheckPublish()
        {
            checkProject();

            ProjectDS.PublishingLocationRow loc = _context.GetDefaultPublishingLocation();

            if (loc == null)
            {
                if (_context.CurrentUser.IsRepositoryAdmin)
                {
                    return PublishingLocationWizard.CreateNew(this, _context) == System.Windows.Forms.DialogResult.OK && ShowConfirmDialogYesNo("Publish Now?");
                }
                else
                {
                    ShowWarningDialog("You need to define a default publishing location first");
                    return false;
                }
            }
            else
            {
                if (!loc.IsTestedOK && ShowConfirmDialogYesNo("The publishing location is not tested ok.\r\nDo you want to test it now?"))
                {
                    bool allowEdit;
                    // allowEdit comes from the probe and decides whether the location may be
                    // edited after a failed test.
                    bool OK = IISProbe.PerformTest(this, _context, loc.ID, out allowEdit);
                    if (OK)
                    {
                        return true;
                    }
                    else
                    {
                        if (allowEdit)
                        {
                            if (PublishingLocationWizard.Edit(this, _context, loc.ID) == System.Windows.Forms.DialogResult.OK)
                            {
                                return true;
                            }
                        }

                        return false;
                    }
                }
            }

            return true;
        }

		private void ExecCommandFastPublish()
		{
			// Publishes the whole project to the default location.
			if (CheckPublish())
			{
                PublishingProgressForm.Deploy(this, _context, _context.GetDefaultPublishingLocation().ID, PublishingScope.All, null);
			}
		}

		private void ExecCommandPublishingLocations()
		{
			checkProject();
			PublishingLocationsForm.Show(this, _context);
		}

		private void ExecCommandPublishAdvanced()
		{
			checkProject();

            // Without a default location, administrators are sent to the location list and others
            // get only a warning. In both cases the advanced publishing form is not opened.
            if (_context.GetDefaultPublishingLocation() == null)
            {
                if (_context.CurrentUser.IsRepositoryAdmin)
                {
                    ShowWarningDialog("No default publishing location has been defined. Please define one first.");
                    ExecCommandPublishingLocations();
                }
                else
                {
                    ShowWarningDialog("You need to define a default publishing location first");
                }
            }
            else
                PublishingLaunchForm.Deploy(this, _context);
		}

        private void miGotoWebsite_Click(object sender, EventArgs e)
        {
            Shell.Execute("http://www.vendor.example/iws/");  
        }

        private void ExecCommandInsertFromFile()
        {
            checkProject();

            // The filter and file name are reset on the shared dialog, so earlier use does not
            // carry over. Every chosen file is imported into the selected folder.
            openFileDialog1.Filter = "All files (*.*)|*.*";
            openFileDialog1.FileName = "";

            if (openFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                _context.Commands.ExecAsyncCommand("ImportFiles", _context.GetSelectedFolder().ID, openFileDialog1.FileNames);
            }
        }


        private void ExecCommandRename()
        {
            checkProject();


            // Editing the first selected item is skipped in the flat layout.
            if (!FFlatLayout)
                lvFiles.SelectedItems[0].BeginEdit();
        }

        /// <summary>
        /// Delete asks to delete the selected documents, and F2 renames the first selected item if
        /// there is one. Ctrl+A selects every item but is not marked as handled.
        /// </summary>
        private void lvFiles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                ExecCommandDelete();

                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F2)
            {
                if (lvFiles.SelectedItems.Count > 0)
                {
                    lvFiles.SelectedItems[0].BeginEdit();
                }

                e.Handled = true;
            }
            else if (e.KeyCode == Keys.A && e.Control)
            {
                foreach (ListViewItem lVI in lvFiles.Items)
                {
                    lVI.Selected = true;
                }
            }
        }

        /// <summary>
        /// Delete asks to delete the selected folder, and F2 starts renaming the selected node.
        /// </summary>
        private void tvFolders_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.ExecCommandDeleteFolder();

                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F2)
            {
                tvFolders.SelectedNode.BeginEdit();

                e.Handled = true;
            }
        }

        private void tvFolders_MouseDown(object sender, MouseEventArgs e)
        {
            // We need to make sure that a call to OpenContextMenu actually selects the node,
            // so simulate a click if the right mouse button was pressed.
            if (e.Button == MouseButtons.Right)
            {
                // A right-click on empty space leaves the selection unchanged.
                TreeNode node = tvFolders.GetNodeAt(e.X, e.Y);
                if (node != null)
                    tvFolders.SelectedNode = node;
            }
        }


        /// <summary>
        /// All four view commands pass their view mode to SetFilesView.
        /// </summary>
        private void ExecCommandSetViewSmallIcons()
        {
            SetFilesView(View.SmallIcon);
        }

        private void ExecCommandSetViewLargeIcons()
        {
            SetFilesView(View.LargeIcon);
        }

        private void ExecCommandSetViewList()
        {
            SetFilesView(View.List);
        }

        private void ExecCommandSetViewDetails()
        {
            SetFilesView(View.Details);
        }
    }
}
