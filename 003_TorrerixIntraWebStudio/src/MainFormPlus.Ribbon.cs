/*
 * Connects the main form's ribbon buttons and context menus to its ExecCommand methods, and turns
 * each item on or off to match the current selection in the project context. The two status
 * methods build their flags once from the selected documents, folder, lock owner and user role,
 * then apply them to each item. They run each time a context menu opens, and the idle handler
 * keeps the filter and view buttons current. The IDs in FExternalEditors are shared between
 * check-in, which removes an ID, and the status logic, which blocks editing while an ID is listed.
 * The name filter is kept apart from its text box: fFilterName holds the applied filter and
 * changes only through ApplyFilter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.XPath;

using Torrerix.IntraWeb.Studio.Backend;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;

namespace Torrerix.IntraWeb.Studio
{ 
    public partial class MainFormPlus : Form
    {
        /// <summary>
        /// HTML pages, templates and variables have no editable file name of their own, so they are
        /// checked as ".html", the same extension check-in appends. Files, items with an extension
        /// and managed documents are checked by their own Name, so a dtFile named "logo.png" asks
        /// Shell.CanEdit("logo.png"). Any other type, or no current document, gives false.
        /// </summary>
        bool CanShellEdit
        {
            get
            {
                ProjectDS.DocumentRow d = _context.CurrentDocument;

                if (d != null)
                {
                    DocumentType t = Context.DocumentTypeFromInt(d.DocumentTypeID);

                    switch (t)
                    {
                        case DocumentType.dtHTMLPage:
                        case DocumentType.dtTemplate:
                        case DocumentType.dtVariable:
                            return Shell.CanEdit(".html");
                        case DocumentType.dtFile:
                        case DocumentType.dtItemWithExtension:
                        case DocumentType.dtManagedDocument:
                            return Shell.CanEdit(d.Name);
                        default:
                            return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads the temporary copy of the current document item back in as its content, then stops
        /// tracking it as externally edited. Nothing happens when there is no current item.
        /// </summary>
        void ExecCommandCheckIn()
        {
            checkProject();

            ProjectDS.DocumentItemRow d = _context.CurrentDocumentItem;

            if (d != null)
            {
                // The local URL is resolved against TempDir as a Uri, so TempDir must end with a
                // separator; otherwise its last folder is replaced. For example, "C:\Temp\" with
                // "site/index" gives the local path "C:\Temp\site\index".
                Uri y = new Uri(TempDir);
                Uri z = new Uri(y, d.DocumentRow.LocalURL);

                string file = z.LocalPath;

                // Uses the same grouping as CanShellEdit, so the HTML-like types read back the
                // ".html" file. The HTML page in the example above reads
                // "C:\Temp\site\index.html".
                switch (Context.DocumentTypeFromInt(d.DocumentRow.DocumentTypeID))
                {
                    case DocumentType.dtHTMLPage:
                    case DocumentType.dtTemplate:
                    case DocumentType.dtVariable:
                        file += ".html";
                        break;
                }
                _context.Commands.ExecAsyncCommand("SetDocumentItemContentFromFile", d.ID, file, true);

                // Removing the ID lets UpdateDocumentItemsStatus enable Edit and Edit External for
                // this item again.
                FExternalEditors.Remove(d.ID);
            }
        }

        /// <summary>
        /// Deploys every file to the project's default publishing location, and only when
        /// CheckPublish returns true.
        /// </summary>
        void ExecCommandPublishAllFiles()
        {
            if (CheckPublish())
            {
                PublishingProgressForm.Deploy(this, _context, _context.GetDefaultPublishingLocation().ID, PublishingScope.Files, null);
            }
        }

        /// <summary>
        /// Same as ExecCommandPublishAllFiles, but with the Documents publishing scope.
        /// </summary>
        void ExecCommandPublishAllDocuments()
        {
            if (CheckPublish())
            {
                PublishingProgressForm.Deploy(this, _context, _context.GetDefaultPublishingLocation().ID, PublishingScope.Documents, null);
            }
        }

        bool canCheckIn()
        {
            return true;
        }

        /// <summary>
        /// Works out the selection and lock flags once, then sets every document and language item
        /// from them. Edit needs at least one selected item, no more than one selected document,
        /// and an item not open in an external editor. Unlock is only for the user who holds the
        /// lock; Force Unlock is for repository admins on any locked item.
        /// </summary>
        void UpdateDocumentItemsStatus()
        {
            ProjectDS.DocumentRow[] d = _context.GetSelectedDocuments();
            ProjectDS.DocumentItemRow[] i = _context.GetSelectedDocumentItems();

            ProjectDS.DocumentItemRow item = _context.CurrentDocumentItem;
            ProjectDS.DocumentRow doc = _context.CurrentDocument;

            bool has_selection = d.Length > 0;
            bool has_items = i.Length > 0;
            bool has_multiple_documents = d.Length > 1;
            bool is_repo_admin = _context.CurrentUser.IsRepositoryAdmin;
            // IndexOf returns -1 when the item is not tracked in FExternalEditors.
            bool is_externaly_edited = (item != null) && (FExternalEditors.IndexOf(item.ID) != -1);
            bool is_locked = (item != null) && item.IsLocked;
            // Short-circuit evaluation means LockedByUserID is read only when item is not null and
            // is locked.
            bool is_locked_by_user = is_locked && (item.LockedByUserID == _context.CurrentUser.ID);

            itemView.Enabled = has_selection;

            itemInsertFromFile.Enabled = true;

            itemCheckIn.Enabled = canCheckIn();

            itemEdit.Enabled = has_items && !has_multiple_documents && !is_externaly_edited;

            // Items of type dtItemWithExtension can never be opened with Edit External; the null
            // test comes first so DocumentRow is never read from a null item.
            itemEditExternal.Enabled = (item != null) && !is_externaly_edited && (Context.DocumentTypeFromInt(item.DocumentRow.DocumentTypeID) != DocumentType.dtItemWithExtension);

            itemUnlock.Enabled = is_locked_by_user;
            itemForceUnlock.Enabled = is_locked && is_repo_admin;

            itemRename.Enabled = has_items && !has_multiple_documents;

            itemDelete.Enabled = _context.Commands.CanDeleteSelectedDocuments();

            itemSetTemplate.Enabled = _context.Commands.CanSetTemplate();

            itemProperties.Enabled = has_items;

            itemCopyIWSIdentifier.Enabled = has_items;

            itemRefreshDocuments.Enabled = true;

            itemCopyDocument.Enabled = has_items;
            itemMarkForPublishing.Enabled = has_items;

            itemViewDocContext.Enabled = _context.Commands.CanViewDocuments();

            itemShellEdit.Enabled = CanShellEdit;

            // With no current document only the parent Type item is disabled; the type sub-items
            // keep the check marks they had before.
            itemType.Enabled = (doc != null);
            if (doc != null)
            {
                DocumentType t = Context.DocumentTypeFromInt(doc.DocumentTypeID);

                // Each check compares against a single type, so no more than one type sub-item is
                // checked.
                this.itemTypeHTML.Checked = (t == DocumentType.dtHTMLPage);
                this.itemTypeTemplate.Checked = (t == DocumentType.dtTemplate);
                this.itemTypeVariable.Checked = (t == DocumentType.dtVariable);
                this.itemTypeTextVariable.Checked = (t == DocumentType.dtTextVariable);
                this.itemTypeManagedDocument.Checked = (t == DocumentType.dtManagedDocument);
                this.itemTypeOther.Checked = (t == DocumentType.dtItemWithExtension);
            }

            // The view checks follow lvFiles.View, so exactly one of these four is checked when
            // the list uses one of these views.
            itemViewDetails.Checked = lvFiles.View == View.Details;
            itemViewList.Checked = lvFiles.View == View.List;
            itemViewLargeIcons.Checked = lvFiles.View == View.LargeIcon;
            itemViewSmallIcons.Checked = lvFiles.View == View.SmallIcon;

            itemRemoveLanguage.Enabled = _context.Commands.CanDeleteSelectedDocumentItems();
            itemMarkCurrent.Enabled = item != null;
            itemMarkOutOfDate.Enabled = item != null;
            itemLanguageProperties.Enabled = item != null;
            itemAddLanguage.Enabled = item != null;
            // Set As Default is disabled for an item that is already the default, so it cannot be
            // set twice.
            itemSetAsDefault.Enabled = (item != null) && (!item.IsDefault);
        }

        /// <summary>
        /// Sets the folder items from the selected tree node and from whether the selected folder
        /// is a skin folder or the skins folder. tvFolders must have at least one node and a folder
        /// must be selected, because Nodes[0] and GetSelectedFolder().ID are read without checks.
        /// </summary>
        void UpdateFolderItemsStatus()
        {
            bool rootIsSelected = tvFolders.SelectedNode == tvFolders.Nodes[0];

            bool is_skin = _context.IsSkinFolder(_context.GetSelectedFolder().ID);
            bool is_skins = _context.IsSkinsFolder(_context.GetSelectedFolder().ID);

            // New folders cannot be created directly in the skins folder; the skin actions below
            // apply only inside a skin folder.
            itemNewFolder.Enabled = !is_skins;
            // The root node cannot be deleted, renamed, marked modified or moved, and Open Project
            // In Browser is offered only at the root.
            itemDeleteFolder.Enabled = !rootIsSelected;
            itemRenameFolder.Enabled = !rootIsSelected;
            itemRefreshFolders.Enabled = true;
            itemFolderProperties.Enabled = true;
            itemMarkFolderModified.Enabled = !rootIsSelected;
            itemMoveToDifferentProject.Enabled = !rootIsSelected;
            itemOpenProjectInBrowser.Enabled = rootIsSelected;

            itemApplySkin.Enabled = is_skin;
            itemExportSkin.Enabled = is_skin;
            itemImportSkin.Enabled = true;
            itemSkinProperties.Enabled = is_skin;
        }

        /// <summary>
        /// Each ribbon handler hands off to an ExecCommand method, so the ribbon and the other
        /// menus share one implementation.
        /// </summary>
        private void itemExit_Click(object sender, EventArgs e)
        {
            ExecCommandExit();
        }

        private void itemPublish_Click(object sender, EventArgs e)
        {
            ExecCommandFastPublish();
        }

        private void itemPublishingLocations_Click(object sender, EventArgs e)
        {
            ExecCommandPublishingLocations();
        }

        private void itemNewProject_Click(object sender, EventArgs e)
        {
            ExecCommandNewProject();
        }

        private void itemOpenProject_Click(object sender, EventArgs e)
        {
            ExecCommandOpenProject();
        }

        private void itemProjectProperties_Click(object sender, EventArgs e)
        {
            ExecCommandProjectProperties();
        }

        /// <summary>
        /// Refreshing folders and refreshing documents both reload the whole project.
        /// </summary>
        private void itemRefreshFolders_Click(object sender, EventArgs e)
        {
            ExecCommandReloadProject();
        }

        private void itemRelink_Click(object sender, EventArgs e)
        {
            ExecCommandRelink();
        }

        private void itemLanguages_Click(object sender, EventArgs e)
        {
            ExecCommandLanguages();
        }

        private void itemUserSettings_Click(object sender, EventArgs e)
        {
            ExecCommandUserSettings();
        }

        private void itemOptions_Click(object sender, EventArgs e)
        {
            ExecCommandOptions();
        }

        private void itemReplaceTemplate_Click(object sender, EventArgs e)
        {
            ExecCommandReplaceTemplate();
        }

        private void itemNewSkin_Click(object sender, EventArgs e)
        {
            ExecCommandNewSkin();
        }

        private void itemImportSkin_Click(object sender, EventArgs e)
        {
            ExecCommandImportSkin();
        }

        private void itemExportSkin_Click(object sender, EventArgs e)
        {
            ExecCommandExportSkin();
        }

        private void itemNewFolder_Click(object sender, EventArgs e)
        {
            ExecCommandNewFolder();
        }

        private void itemReorder_Click(object sender, EventArgs e)
        {
            ExecCommandReorder();
        }

        private void itemDeleteFolder_Click(object sender, EventArgs e)
        {
            ExecCommandDeleteFolder();
        }

        private void itemNewItem_Click(object sender, EventArgs e)
        {
            ExecCommandNewItem();
        }

        private void itemEdit_Click(object sender, EventArgs e)
        {
            ExecCommandEdit();
        }

        private void itemInsertFromFile_Click(object sender, EventArgs e)
        {
            ExecCommandInsertFromFile();
        }

        private void itemCopyIWSIdentifier_Click(object sender, EventArgs e)
        {
            ExecCommandCopyIWSIdentifier();
        }

        private void itemProperties_Click(object sender, EventArgs e)
        {
            ExecCommandProperties();
        }

        private void itemDelete_Click(object sender, EventArgs e)
        {
            ExecCommandDelete();
        }

        private void itemRefreshDocuments_Click(object sender, EventArgs e)
        {
            ExecCommandReloadProject();
        }

        private void itemDisplayHiddenDocs_Click(object sender, EventArgs e)
        {
            ExecCommandDisplayHiddenDocs();
        }


        /// <summary>
        /// These help items reuse the menu handlers and pass null sender and args, so those
        /// handlers must not read either value.
        /// </summary>
        private void itemHelpContents_Click(object sender, EventArgs e)
        {
            menuItem6_Click(null, null);
        }

        private void itemTipOfTheDay_Click(object sender, EventArgs e)
        {
            menuItem4_Click(null, null);
        }

        private void itemAbout_Click(object sender, EventArgs e)
        {
            menuItem3_Click(null, null);
        }

        private void itemStudioHome_Click(object sender, EventArgs e)
        {
            miGotoWebsite_Click(null, null);
        }

        private void itemRegister_Click(object sender, EventArgs e)
        {
            ExecCommandRegisterProduct(null, null);
        }

        private void itemCheckForUpdates_Click(object sender, EventArgs e)
        {
            ExecCommandCheckForUpdate(null, null);
        }

        /// <summary>
        /// Shutdown and Exit run the same command.
        /// </summary>
        private void itemShutdown_Click(object sender, EventArgs e)
        {
            ExecCommandExit();
        }

        private void itemMoveToDifferentProject_Click(object sender, EventArgs e)
        {
            ExecCommandMoveToDifferentProject();
        }

        private void butnExternalEditors_Click(object sender, EventArgs e)
        {
            ExecCommandManageEditors();
        }

        private void butnFixRepo_Click(object sender, EventArgs e)
        {
            ExecCommandFixRepository();
        }

        private void butnProjectManager_Click(object sender, EventArgs e)
        {
            ExecCommandProjectManager();
        }

        private void butnUserManager_Click(object sender, EventArgs e)
        {
            ExecCommandUserManager();
        }

        private void butnOpenRepo_Click(object sender, EventArgs e)
        {
            ExecCommandOpenRepository();
        }

        /// <summary>
        /// A second button that also runs the Fix Repository command.
        /// </summary>
        private void buttonItem3_Click(object sender, EventArgs e)
        {
            ExecCommandFixRepository();
        }

        private void itemPublishingAdvanced_Click(object sender, EventArgs e)
        {
           ExecCommandPublishAdvanced();
        }

        private void itemPublishAllDocuments_Click(object sender, EventArgs e)
        {
            ExecCommandPublishAllDocuments();
        }

        private void itemPublishAllFiles_Click(object sender, EventArgs e)
        {
            ExecCommandPublishAllFiles();
        }


        /// <summary>
        /// Runs whenever the application goes idle. Apply is enabled by text typed in the box,
        /// while Clear is enabled only by an applied filter. Typing "abc" without applying it
        /// enables Apply, but Clear stays disabled until fFilterName is set.
        /// </summary>
        private void appIdle1_Idle(object sender, EventArgs e)
        {
            butnFilterApply.Enabled = textFilterName.TextBox.Text.Length > 0;
            butnFilterClear.Enabled = fFilterName.Length > 0;
            buttonViewDoc.Enabled = _context.Commands.CanViewDocuments();
        }

        private void contextMenuBar1_ItemClick(object sender, EventArgs e)
        {
            // Every context-menu click goes to one dispatcher; the clicked item is passed as a
            // BaseItem, and it is null if the sender is some other type.
            ProcessContextMenuItemClick(sender as BaseItem);
        }

        /// <summary>
        /// Chooses by the name of the menu or submenu that is opening. The document and language
        /// menus share the document status update.
        /// </summary>
        private void contextMenuBar1_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            switch ((sender as BaseItem).Name)
            {
            case "contextMenuDocument":
                UpdateDocumentItemsStatus();
                break;

            case "contextMenuFolder":
                UpdateFolderItemsStatus();
                break;

            case "contextMenuLanguage":
                UpdateDocumentItemsStatus();
                break;
            // Disables each language that already has an item in the current document. If the
            // document has items for languages 1 and 3, and the sub-items are tagged 1, 2 and 3,
            // only 2 stays enabled. Each sub-item's Tag must hold a boxed int or the cast throws.
            // With no current document the sub-items keep their previous state.
            case "itemAddLanguage":
                ProjectDS.DocumentRow doc = _context.CurrentDocument;

                if (doc != null)
                {
                    ProjectDS.DocumentItemRow[] rows = doc.GetDocumentItemRows();
                    ButtonItem b = (ButtonItem)sender;

                    foreach (ButtonItem mi in b.SubItems)
                    {
                        int lid = (int)mi.Tag;
                        bool found = false;
                        foreach (ProjectDS.DocumentItemRow row in rows)
                        {
                            if (row.LanguageID == lid)
                            {
                                found = true;
                            }
                        }
                        mi.Enabled = !found;
                    }
                }
                break;
            }
        }


        /// <summary>
        /// Moving focus to the file list brings the Document ribbon tab forward.
        /// </summary>
        private void lvFiles_Enter(object sender, EventArgs e)
        {
            rbbntabDocument.Select();
        }

        /// <summary>
        /// Emptying the text before applying sets fFilterName to an empty string, so the list is
        /// bound again with no filter and Clear is disabled on the next idle.
        /// </summary>
        private void ClearFilter()
        {
            textFilterName.ControlText = "";
            ApplyFilter();
        }

        /// <summary>
        /// fFilterName is set before BindToFolder runs, so the list is bound with the new filter
        /// value.
        /// </summary>
        private void ApplyFilter()
        {
            fFilterName = textFilterName.ControlText;
            BindToFolder();
        }

        private void buttonItem25_Click(object sender, EventArgs e)
        {
            ClearFilter();
        }

        private void butnFilterApply_Click(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        /// <summary>
        /// Pressing Enter in the filter box does the same as the Apply button; null is passed for
        /// the event args.
        /// </summary>
        private void textFilterName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.butnFilterApply_Click(sender, null);
            }
        }

        /// <summary>
        /// The ribbon View button and the context-menu View item both open the selected documents
        /// at their publishing location.
        /// </summary>
        private void buttonView_Click(object sender, EventArgs e)
        {
            _context.Commands.ViewSelectedDocumentsAtPublishingLocation();
        }

        private void itemView2_Click(object sender, EventArgs e)
        {
            _context.Commands.ViewSelectedDocumentsAtPublishingLocation();
        }

        /// <summary>
        /// Both folder View items open the selected folder at its publishing location.
        /// </summary>
        private void itemViewFolder_Click(object sender, EventArgs e)
        {
            _context.Commands.ViewSelectedFolderAtPublishingLocation();
        }

        private void itemViewFolder2_Click(object sender, EventArgs e)
        {
            _context.Commands.ViewSelectedFolderAtPublishingLocation();
        }

        private void buttonRoles_Click(object sender, EventArgs e)
        {
            ExecCommandRoles();
        }

        private void buttonItem2_Click(object sender, EventArgs e)
        {

        }


        private void buttonFolderProperties_Click(object sender, EventArgs e)
        {
            ExecCommandFolderProperties();
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            ButtonItem t = new ButtonItem();
            t.Text = "aa";
            barBlogs.Items.Add(t);
            panelBlogs.PerformLayout();
        }

        /// <summary>
        /// Publishes only the current selection, unlike the publish-all commands above.
        /// </summary>
        private void itemPublishSelected_Click(object sender, EventArgs e)
        {
            ExecCommandFastPublishSelected();
        }

        private void itemCopyDocument_Click(object sender, EventArgs e)
        {
            ExecCommandCopyDocument();
        }

        private void rbbntabFolder_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Designer components are disposed only when disposing is true, that is on an explicit
        /// Dispose call and not from the finalizer; the base form is disposed either way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
