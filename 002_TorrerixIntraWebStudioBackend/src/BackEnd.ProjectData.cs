/*
 * Server-side operations for a web content project, each returning a Status instead of throwing.
 * Most public methods open a Firebird connection and transaction, do or follow some change, and
 * then rebuild the data the caller may see. They check the license limits, commit, and return only
 * the rows that differ from the snapshot last sent to that client. That snapshot lives in
 * _lastClientSideProjectDS and is replaced on every diff, so calls from one client must run in
 * sequence. Any exception rolls the transaction back and is turned into a failed Status, with the
 * out values set to null or -1.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using System.ComponentModel;

using Torrerix.Base.Jobs;


using FirebirdSql.Data.FirebirdClient;


using System.Security.Cryptography;


using System.Data;


using Torrerix.IntraWeb.Studio.Backend.DataAccess;



namespace Torrerix.IntraWeb.Studio.Backend

{
	public partial class BackEnd

	{

		// ***********************************************************



		static ArrayList FDeployContextList = new ArrayList();



		static string FConnectString = "";



		public static ArrayList FAsyncActions = new ArrayList();



		public static bool FRanDBChecker = false;



		// ***********************************************************



		public Status SetDocumentItemContent(int projectID, int documentItemID, byte[] content, string title, string summary, bool shouldUnlock, ContentRenderType contentRenderType, out ProjectDS deltaDS)

		{

			try

			{

				// The file content is written before any transaction exists here, so the rollback
				// below cannot undo it. A failed content write throws through Check and reaches
				// the outer catch.
				Status s = SetFileContent(documentItemID, content, contentRenderType, title, summary, shouldUnlock);

				s.Check();



				FbConnection conn = GetConnection();

				try

				{



					FbTransaction tx = conn.BeginTransaction();

					try

					{

						// The delta is built inside the same transaction as the license check, so
						// both see one consistent database state.
						deltaDS = GenerateDeltaDS(tx, projectID);

						CheckLicenseComplianceOfTransaction(tx);

						tx.Commit();

						return Status.OK;

					}

					catch

					{

						// Rolling back and rethrowing lets the outer catch turn the error into a
						// Status, while finally still closes the connection.
						tx.Rollback();

						throw;

					}

				}

				finally

				{

					CloseConnection(conn);

				}



			}

			catch (Exception ex)

			{

				deltaDS = null;

				return Status.FromException(ex);

			}

		}

		// ***********************************************************



		public Status LockDocumentItem(int projectID, int documentItemID, out ProjectDS deltaDS)

		{

			try

			{

				// LockFile reports failure as false rather than by throwing, so the false is
				// turned into an exception to share the common error path.
				bool result = LockFile(documentItemID);

				if (!result)

				{

					throw CoreException.Error("Failed to lock document item");

				}



				FbConnection conn = GetConnection();

				try

				{



					FbTransaction tx = conn.BeginTransaction();

					try

					{

						deltaDS = GenerateDeltaDS(tx, projectID);

						CheckLicenseComplianceOfTransaction(tx);

						tx.Commit();

						return Status.OK;

					}

					catch

					{

						tx.Rollback();

						throw;

					}

				}

				finally

				{

					CloseConnection(conn);

				}

			}

			catch (Exception ex)

			{

				deltaDS = null;

				return Status.FromException(ex);

			}

		}

		// ***********************************************************



		public Status UnlockDocumentItem(int projectID, int documentItemID, out ProjectDS deltaDS)

		{

			try

			{



				// Unlike locking, the result of unlocking is not checked, so the delta is rebuilt
				// whatever UnLockFile did.
				UnLockFile(documentItemID);



				FbConnection conn = GetConnection();

				try

				{



					FbTransaction tx = conn.BeginTransaction();

					try

					{

						deltaDS = GenerateDeltaDS(tx, projectID);

						CheckLicenseComplianceOfTransaction(tx);

						tx.Commit();

						return Status.OK;

					}

					catch

					{

						tx.Rollback();

						throw;

					}

				}

				finally

				{

					CloseConnection(conn);

				}

			}

			catch (Exception ex)

			{

				deltaDS = null;

				return Status.FromException(ex);

			}

		}

		// ***********************************************************



		public Status GetDocumentItemContent(int documentItemID, int projectID, ContentRenderType contentRenderType, out byte[] content)

		{

			Status status = GetFileContent(documentItemID, projectID, contentRenderType);

			// The as cast leaves content null when the status carries no byte array, for example
			// on failure.
			content = status.Result as byte[];

			return status;

		}

		// ***********************************************************



		public Status LogOn(string username, string password, out int userID)

		{

			try

			{

				// Login2 returns null for bad credentials, and that null is turned into an error
				// Status with userID -1.
				UserInfo info = Login2(username, password);



				if (info == null)

				{

					throw CoreException.Error("Incorrect username or password.");

				}

				userID = info.ID;

			}

			catch (Exception ex)

			{

				userID = -1;

				return Status.FromException(ex);

			}

			return Status.OK;

		}

		// ***********************************************************

		public bool IsRepositoryAdmin()

		{

			// Any positive value from GetIsDBAdmin counts as admin, and zero or a negative value
			// does not.
			return GetIsDBAdmin() > 0;

		}

		// ***********************************************************

		internal void LoadUserAccessibeDataInternal(FbTransaction tx, ProjectDS ds)

		{

			// Fills the user, project and access tables that every delta starts from. Admins get
			// all projects and descriptors, and other users get only those tied to GetUserID().
			LoadSystemVariables(ds.SystemVariable);



			bool isAdmin = IsRepositoryAdmin();

			DataAccess.User.LoadAllUsers(ds, tx, _configuration, isAdmin);

			if (IsRepositoryAdmin())

			{

				DataAccess.Project.LoadAllProjects(ds, tx);

				DataAccess.ProjectAccessDescriptor.LoadAllProjectAccessDescriptors(ds, tx);

			}

			else

			{

				DataAccess.Project.LoadProjectsForDeveloper(ds, tx, this.GetUserID());

				DataAccess.ProjectAccessDescriptor.LoadProjectAccessDescriptors(ds, tx, this.GetUserID());

			}

		}

		// ***********************************************************



		public Status LoadUserAccessibleData(out ProjectDS deltaDS)

		{

			try

			{

				FbConnection conn = GetConnection();

				try

				{



					FbTransaction tx = conn.BeginTransaction();

					try

					{

						deltaDS = new ProjectDS();

						// The full set becomes the client snapshot directly rather than being
						// diffed, so later GenerateDeltaDS calls compare against it. A project ID
						// of -1 loads the languages not tied to a project.
						LoadUserAccessibeDataInternal(tx, deltaDS);

						DataAccess.Language.LoadLanguageRowsByProjectID(deltaDS.Language, tx, -1);



						this._lastClientSideProjectDS = deltaDS;

						CheckLicenseComplianceOfTransaction(tx);

						tx.Commit();

						return Status.OK;

					}

					catch

					{

						tx.Rollback();

						throw;

					}

				}

				finally

				{

					CloseConnection(conn);

				}



			}

			catch (Exception ex)

			{

				deltaDS = null;

				return Status.FromException(ex);

			}

		}

		// ***********************************************************

		private static ProjectDS.PublishingLocationRow GetDefaultPublishingLocationRow(ProjectDS ds, int projectID)

		{

			// Expects the project row to be present in ds. It returns the first location flagged
			// IsDefault, or null when none is.
			ProjectDS.ProjectRow project = ds.Project.FindByID(projectID);

			ProjectDS.PublishingLocationRow[] publishingLocationRows = project.GetPublishingLocationRows();

			foreach (ProjectDS.PublishingLocationRow publishingLocationRow in publishingLocationRows)

			{

				if (publishingLocationRow.IsDefault)

					return publishingLocationRow;

			}

			return null;

		}



		/// <summary>
		/// Builds URLs top-down by recursion, so each parent's LocalURL is set before its children
		/// read it. For example, the root gets "", its child "news" gets "news/", and that child's
		/// "archive" subfolder gets "news/archive/".
		/// </summary>
		private void CalcLocalUrlOfFolderTree(ProjectDS.FolderRow folder)

		{

			if (folder.IsParentFolderIDNull())

			{

				folder.LocalURL = "";

			}

			else

			{

				folder.LocalURL = folder.FolderRowParent.LocalURL + folder.Name + "/";

			}



			ProjectDS.FolderRow[] subFolder = folder.GetFolderRows();

			foreach (ProjectDS.FolderRow fl in subFolder)

			{

				CalcLocalUrlOfFolderTree(fl);

			}



		}

		private void CalcLocalURLOfFolders(ProjectDS ds, int projectID)

		{



			// A project with no root folder keeps the LocalURL values already in its rows.
			ProjectDS.FolderRow rootFolder = GetRootFolder(ds, projectID);

			if (rootFolder == null)

				return;



			CalcLocalUrlOfFolderTree(rootFolder);



		}

		/// <summary>
		/// The root is the first folder row of the project whose parent ID is null.
		/// </summary>
		private ProjectDS.FolderRow GetRootFolder(ProjectDS ds, int projectID)

		{

			ProjectDS.ProjectRow project = ds.Project.FindByID(projectID);

			ProjectDS.FolderRow[] folders = project.GetFolderRows();

			foreach (ProjectDS.FolderRow folder in folders)

				if (folder.IsParentFolderIDNull())

					return folder;

			return null;

		}

		/// <summary>
		/// Must run after the folder URLs are set, because each document URL is its folder URL plus
		/// its name. For example, "index.html" in "news/" becomes "news/index.html". A document
		/// without a folder row gets a marker text instead.
		/// </summary>
		private void CalcLocalURLOfDocuments(ProjectDS ds)

		{

			foreach (ProjectDS.DocumentRow doc in ds.Document)

			{

				if (doc.FolderRow == null)

				{

					doc.LocalURL = "ERROR -  folder not found";

				}

				else

				{

					doc.LocalURL = doc.FolderRow.LocalURL + doc.Name;

				}



			}



		}

		internal void LoadProjectContentInternal(FbTransaction tx, ProjectDS ds, int projectID)

		{

			// First load the structure of the document tree - languages, folders, roles & documents

			DataAccess.Language.LoadLanguageRowsByProjectID(ds.Language, tx, projectID);

			// Folders, roles and publishing locations are loaded before documents, because
			// document loading needs the default publishing location ID.
			DataAccess.Folder.LoadFolderRowsByProjectID(ds.Folder, tx, projectID);

			DataAccess.Role.LoadRoleRowsByProjectID(ds.Role, tx, projectID);

			DataAccess.FolderHasRole.LoadAllFolderHasRows(ds, tx);

			DataAccess.PublishingLocation.LoadPublishingLocationRowsByProjectID(ds.PublishingLocation, tx, projectID);

			// By documents I mean the simple part, i.e. without the content

			ProjectDS.PublishingLocationRow pub = GetDefaultPublishingLocationRow(ds, projectID);

			int pubID;



			// -1 is passed when the project has no default publishing location.
			if (pub == null)

				pubID = -1;

			else

				pubID = pub.ID;



			DataAccess.Document.LoadDocumentRowsByProjectID(ds, tx, projectID, pubID);

			DataAccess.DocumentItem.LoadDocumentItemRowsByProjectID(ds.DocumentItem, tx, projectID);



			// Fixes template table

			foreach (ProjectDS.DocumentRow dr in ds.Document)

			{

				// Every Template-type document gets a matching Template row with the same ID,
				// unless one was already loaded. This lets folder and document TemplateRow lookups
				// resolve.
				DocumentType dt = DataAccess.Document.IntToDocumentType(dr.DocumentTypeID);

				if (dt == DocumentType.Template)

				{

					if (ds.Template.FindByID(dr.ID) == null)

					{

						ds.Template.AddTemplateRow(dr.ID, dr);

					}

				}

			}



			CalcLocalURLOfFolders(ds, projectID);

			CalcLocalURLOfDocuments(ds);



			// Fixes the consitency of the reference tables of the ProjectDS

			foreach (ProjectDS.FolderRow folder in ds.Folder)

			{

				if (folder.IsDefaultTemplateIDNull() && (folder.TemplateRow == null))

				{

					folder.SetDefaultTemplateIDNull();

				}

			}

			foreach (ProjectDS.DocumentRow doc in ds.Document)

			{

				// A document that asks for a template whose row is absent is switched to no
				// template, and its TemplateID is cleared.
				if (doc.ShouldUseTemplate)

				{

					if (doc.TemplateRow == null)

					{

						doc.ShouldUseTemplate = false;

						doc.SetTemplateIDNull();

					}

				}

			}

		}

		/// <summary>
		/// Returns the difference between the client's snapshot and the project's current full
		/// content.
		/// </summary>
		public Status LoadProjectContent(int projectID, out ProjectDS deltaDS)

		{

			try

			{

				FbConnection conn = GetConnection();

				try

				{



					FbTransaction tx = conn.BeginTransaction();

					try

					{

						deltaDS = GenerateDeltaDS(tx, projectID);

						CheckLicenseComplianceOfTransaction(tx);

						tx.Commit();

						return Status.OK;

					}

					catch

					{

						tx.Rollback();

						throw;

					}

				}

				finally

				{

					CloseConnection(conn);

				}



			}

			catch (Exception ex)

			{

				deltaDS = null;

				return Status.FromException(ex);

			}

		}

		// ***********************************************************



		internal void CheckLicenseComplianceOfTransaction(FbTransaction tx)

		{



			// Check whether number of languages is compliant to license

			if (LicenseManager.MaxLanguageCount > -1)

			{

				// A limit of -1 means no limit. Otherwise, any project whose language count is
				// above the limit fails the whole transaction.
				int[] languageCounts = DataAccess.Language.GetProjectsWithLanguageCountExceedingAGivenLimit(tx, LicenseManager.MaxLanguageCount);

				if (languageCounts.Length > 0)

				{

					throw CoreException.Error("License violation - maximum number of allowed languages exceeded.");

				}

			}



			// Check whether number of projects is compliant to license

			if (LicenseManager.MaxWebsiteCount > -1)

			{

				ProjectDS ds = new ProjectDS();

				DataAccess.Project.LoadAllProjects(ds, tx);

				// Counts every project in the database, not just the caller's. With
				// MaxWebsiteCount 3 and 4 projects, this throws and the caller's transaction is
				// rolled back.
				if (ds.Project.Count > LicenseManager.MaxWebsiteCount)

					throw CoreException.Error("License violation - maximum number of allowed projects exceeded.");

			}





		}

		// ***********************************************************



		public Status UpdateProjectContentProperties(ProjectDS changesDS, int projectID, out ProjectDS deltaDS)

		{

			try

			{

				FbConnection conn = GetConnection();

				try

				{

					FbTransaction tx = conn.BeginTransaction();

					try

					{

						// Only rows in the Modified state are written for these tables, so added
						// or deleted rows in changesDS are ignored here.
						foreach (ProjectDS.ProjectRow pr in changesDS.Project)

						{

							if (pr.RowState == DataRowState.Modified)

							{

								DataAccess.Project.UpdateProject(pr, tx);

							}

						}



						foreach (ProjectDS.RoleRow role in changesDS.Role)

						{

							if (role.RowState == DataRowState.Modified)

							{

								DataAccess.Role.UpdateRoleProperties(role, tx);

							}

						}



						foreach (ProjectDS.FolderRow folder in changesDS.Folder)

						{

							if (folder.RowState == DataRowState.Modified)

							{

								DataAccess.Folder.UpdateFolderProperties(folder, tx);

							}

						}



						foreach (ProjectDS.PublishingLocationRow pub in changesDS.PublishingLocation)

						{

							if (pub.RowState == DataRowState.Modified)

							{

								DataAccess.PublishingLocation.Update(pub, tx);

							}

						}



						foreach (ProjectDS.LanguageRow lan in changesDS.Language)

						{

							if (lan.RowState == DataRowState.Modified)

							{

								DataAccess.Language.UpdateLanguage(lan, projectID, tx);

							}

						}



						foreach (ProjectDS.DocumentRow doc in changesDS.Document)

						{

							if (doc.RowState == DataRowState.Modified)

							{

								DataAccess.Document.UpdateDocument(doc, tx);

							}

						}



						foreach (ProjectDS.DocumentItemRow piece in changesDS.DocumentItem)

						{

							if (piece.RowState == DataRowState.Modified)

							{

								DataAccess.DocumentItem.Update(piece, tx);

							}

						}



						foreach (ProjectDS.UserRow user in changesDS.User)

						{

							if (user.RowState == DataRowState.Modified)

							{

								DataAccess.User.Update(user, tx);

							}

						}



						foreach (ProjectDS.ProjectAccessDescriptorRow pad in changesDS.ProjectAccessDescriptor)

						{

							if (pad.RowState == DataRowState.Modified)

							{

								DataAccess.ProjectAccessDescriptor.Update(pad, tx);

							}

							else if (pad.RowState == DataRowState.Added)

							{

								// Access descriptors are the only table where Added and Deleted
								// rows are applied as well.
								DataAccess.ProjectAccessDescriptor.CreateNew(pad, tx);

							}

							else if (pad.RowState == DataRowState.Deleted)

							{

								// Must restore the ProjectAccessDescriptor row

								pad.RejectChanges();



								// Reading ID from a row in the Deleted state throws in ADO.NET, so
								// RejectChanges first restores the row to make its ID readable.
								DataAccess.ProjectAccessDescriptor.Delete(pad.ID, tx);

							}



						}



						deltaDS = GenerateDeltaDS(tx, projectID);



						CheckLicenseComplianceOfTransaction(tx);



						tx.Commit();

						return Status.OK;

					}

					catch

					{

						tx.Rollback();

						throw;

					}

				}

				finally

				{

					CloseConnection(conn);

				}



			}

			catch (Exception ex)

			{

				deltaDS = null;

				return Status.FromException(ex);

			}

		}



		public Status CreateNewDocument(int folderID, int projectID, string name, DocumentType docType, string title, int index,

			out int newDocumentID, out ProjectDS deltaDS)

		{

			try

			{

				// The document is created before the transaction is opened, so its ID is known
				// even though the delta is built afterwards.
				DocInfo info = CreateDoc(folderID, projectID, name, docType, title, index);





				newDocumentID = info.ID;



				FbConnection conn = GetConnection();

				try

				{



					FbTransaction tx = conn.BeginTransaction();

					try

					{

						deltaDS = GenerateDeltaDS(tx, projectID);



						CheckLicenseComplianceOfTransaction(tx);



						tx.Commit();

						return Status.OK;

					}

					catch

					{

						tx.Rollback();

						throw;

					}

				}

				finally

				{

					CloseConnection(conn);

				}

			}

			catch (Exception ex)

			{

				deltaDS = null;

				newDocumentID = -1;

				return Status.FromException(ex);

			}

		}



		public Status DeletePublishingLocation(int projectID, int id, out ProjectDS deltaDS)

		{

			try

			{

				FbConnection conn = GetConnection();

				try

				{

					FbTransaction tx = conn.BeginTransaction();



					try

					{

						// The delete shares the transaction with the license check, so a license
						// error undoes it.
						DataAccess.PublishingLocation.Delete(tx, id);

						deltaDS = GenerateDeltaDS(tx, projectID);

						CheckLicenseComplianceOfTransaction(tx);

						tx.Commit();

						return Status.OK;

					}

					catch

					{

						tx.Rollback();

						throw;

					}

				}

				finally

				{

					CloseConnection(conn);

				}



			}

			catch (Exception ex)

			{

				deltaDS = null;

				return Status.FromException(ex);

			}

		}



		public Status SetDefaultPublishingLocation(int projectID, int publishingLocationID, out ProjectDS deltaDS)

		{

			try

			{

				FbConnection conn = GetConnection();

				try

				{

					FbTransaction tx = conn.BeginTransaction();



					try

					{

						// Loads the same data a delta would use, so the edited rows can be diffed
						// afterwards without another query.
						ProjectDS auxDS = new ProjectDS();

						LoadUserAccessibeDataInternal(tx, auxDS);

						LoadProjectContentInternal(tx, auxDS, projectID);



						foreach (ProjectDS.PublishingLocationRow p in auxDS.PublishingLocation)

						{

							// Exactly the matching location becomes default and every other one is
							// cleared. If the ID is not among this project's locations, none stays
							// default.
							if (p.ID == publishingLocationID)

							{

								p.IsDefault = true;

							}

							else

							{

								p.IsDefault = false;

							}

							DataAccess.PublishingLocation.Update(p, tx);

						}



						CheckLicenseComplianceOfTransaction(tx);



						tx.Commit();



						// The delta is taken from the edited auxDS after commit, so the IsDefault
						// changes made in memory are what the client receives.
						deltaDS = GenerateDeltaDS(auxDS);



						return Status.OK;

					}

					catch

					{

						tx.Rollback();

						throw;

					}

				}

				finally

				{

					CloseConnection(conn);

				}



			}

			catch (Exception ex)

			{

				deltaDS = null;

				return Status.FromException(ex);

			}



		}



		public Status CreateNewLocalPublishingLocation(int projectID, string name, string rootURL, string localUNCPath, string fileExtension, out ProjectDS delataDS, out int newID)

		{

			try

			{

				FbConnection conn = GetConnection();

				try

				{

					FbTransaction tx = conn.BeginTransaction();



					try

					{

						newID = DataAccess.PublishingLocation.CreateNewLocalPublishingLocation(tx, projectID, name, rootURL, localUNCPath, fileExtension);

						ProjectDS.PublishingLocationDataTable table = new ProjectDS.PublishingLocationDataTable();

						DataAccess.PublishingLocation.LoadPublishingLocationRowsByProjectID(table, tx, projectID);

						// If the new location is the project's only one, it is made the default,
						// so a project with a single location always has a default. The FTP
						// variant below does not do this.
						if (table.Count == 1)

						{

							// Sets the only publishing location as the default

							table[0].IsDefault = true;

							DataAccess.PublishingLocation.Update(table[0], tx);

						}





						delataDS = GenerateDeltaDS(tx, projectID);

						CheckLicenseComplianceOfTransaction(tx);

						tx.Commit();



						return Status.OK;

					}

					catch

					{

						tx.Rollback();

						throw;

					}



				}

				finally

				{

					CloseConnection(conn);

				}



			}

			catch (Exception ex)

			{

				delataDS = null;

				newID = -1;

				return Status.FromException(ex);

			}

		}



		public Status CreateNewFTPPublishingLocation(int projectID, string name, string rootURL, string fileExtension, string ftpHost,

			int ftpPort, string ftpUsername, string ftpPassword, string ftpRoot, bool ftpIsPassive, out ProjectDS delataDS, out int newID)

		{

			try

			{

				FbConnection conn = GetConnection();

				try

				{

					FbTransaction tx = conn.BeginTransaction();



					try

					{

						newID = DataAccess.PublishingLocation.CreateNewFTPPublishingLocation(tx, projectID, name, rootURL, fileExtension,

							ftpHost, ftpPort, ftpUsername, ftpPassword, ftpRoot, ftpIsPassive);



						delataDS = GenerateDeltaDS(tx, projectID);

						CheckLicenseComplianceOfTransaction(tx);

						tx.Commit();



						return Status.OK;

					}

					catch

					{

						tx.Rollback();

						throw;

					}



				}

				finally

				{

					CloseConnection(conn);

				}



			}

			catch (Exception ex)

			{

				delataDS = null;

				newID = -1;

				return Status.FromException(ex);

			}

		}





		public Status GetReferencedDocuments(int docItemID, int projectID, out int[] referencedDocumentIDs, out ProjectDS deltaDS)

		{

			try

			{

				DocItemInfo docItemInfo = GetDocItem(docItemID);

				// Dependencies are worked out from the item's raw content before the connection
				// opens. The transaction is used only for the delta and the license check.
				DocInfo docInfoo = GetDoc(docItemInfo.Doc_ID);

				string content = FileContentToString(GetFileContentRaw(docItemID));

				IDDS dependencies = GetDependencies(docInfoo, docItemID, content, true);





				FbConnection conn = GetConnection();

				try

				{



					FbTransaction tx = conn.BeginTransaction();

					try

					{

						List<int> l = new List<int>();

						foreach (IDDS.ListRow r in dependencies.List)

						{

							l.Add(r.ID);

						}

						referencedDocumentIDs = l.ToArray();



						deltaDS = GenerateDeltaDS(tx, projectID);



						CheckLicenseComplianceOfTransaction(tx);



						tx.Commit();

						return Status.OK;

					}

					catch

					{

						tx.Rollback();

						throw;

					}

				}

				finally

				{

					CloseConnection(conn);

				}



			}

			catch (Exception ex)

			{

				deltaDS = null;

				referencedDocumentIDs = null;

				return Status.FromException(ex);

			}

		}

		// ***********************************************************



		private ProjectDS GenerateDeltaDS(FbTransaction tx, int projectID)

		{

			ProjectDS ds = new ProjectDS();

			LoadUserAccessibeDataInternal(tx, ds);

			// A projectID of -1 limits the delta to user-accessible data, with no project content.
			if (projectID != -1)

			{

				LoadProjectContentInternal(tx, ds, projectID);

			}

			return GenerateDeltaDS(ds);

		}



		private static bool ArePrimaryKeysEqual(DataRow row1, DataRow row2)

		{

			DataTable table1 = row1.Table;

			DataTable table2 = row2.Table;

			// Compares key columns by position in each table's PrimaryKey. A table without a
			// primary key never enters the loop, so any two of its rows count as equal.
			for (int i = 0; i < table1.PrimaryKey.Length; i++)

			{

				object key1 = row1[table1.PrimaryKey[i]];

				object key2 = row2[table2.PrimaryKey[i]];

				if (!key1.Equals(key2))

					return false;

			}

			return true;

		}



		private static DataRow FindRowByPrimaryKey(DataTable searchTable, DataRow referenceRow)

		{

			// Linear scan, so diffing one table costs about source rows times target rows
			// comparisons.
			foreach (DataRow row in searchTable.Rows)

			{

				if (ArePrimaryKeysEqual(referenceRow, row))

					return row;

			}

			return null;

		}



		public static bool AreRowsEqual(DataRow row1, DataRow row2)

		{

			// Compares values by position using Equals, so DBNull matches DBNull. For example,
			// rows {1, "a"} and {1, "b"} differ at index 1.
			for (int i = 0; i < row1.ItemArray.Length; i++)

			{

				if (!row1.ItemArray[i].Equals(row2.ItemArray[i]))

					return false;

			}

			return true;

		}



		private static ProjectDS GenerateDeltaDS(DataSet target, DataSet source)

		{

			ProjectDS delta = new ProjectDS();

			for (int i = 0; i < target.Tables.Count; i++)

			{

				// Tables are paired by index, which relies on both sets having the ProjectDS table
				// layout.
				DataTable sourceTable = source.Tables[i];

				DataTable targetTable = target.Tables[i];



				// Rows that are new or changed on the server side

				foreach (DataRow sourceRow in sourceTable.Rows)

				{

					DataRow targetRow = FindRowByPrimaryKey(targetTable, sourceRow);

					if (targetRow == null)

					{

						// SetAdded and SetModified only work on Unchanged rows, which is why both
						// sets get AcceptChanges before this runs. The state set here is what the
						// client sees on the imported copy.
						sourceRow.SetAdded();

						delta.Tables[sourceTable.TableName].ImportRow(sourceRow);

					}

					else if (!AreRowsEqual(targetRow, sourceRow))

					{

						sourceRow.SetModified();

						delta.Tables[sourceTable.TableName].ImportRow(sourceRow);

					}

				}



				// Rows that no longer exist on the server side

				foreach (DataRow targetRow in targetTable.Rows)

				{

					DataRow sourceRow = FindRowByPrimaryKey(sourceTable, targetRow);

					if (sourceRow == null)

					{

						// The row is deleted in the old snapshot and imported in its Deleted
						// state, so the client learns to remove it. The old snapshot is dropped
						// right after, so the edit is not kept.
						targetRow.Delete();

						delta.Tables[targetTable.TableName].ImportRow(targetRow);

					}

				}

			}

			return delta;

		}



		private ProjectDS GenerateDeltaDS(ProjectDS newDS)

		{

			// Accepting changes resets all row states to Unchanged, including the Added or
			// Modified marks left on rows by the previous diff.
			newDS.AcceptChanges();

			_lastClientSideProjectDS.AcceptChanges();

			ProjectDS delta = GenerateDeltaDS(_lastClientSideProjectDS, newDS);

			// The fresh set becomes the baseline for the next call, so each delta covers only what
			// changed since the last one sent.
			_lastClientSideProjectDS = newDS;

			return delta;

		}



		public static bool FMaintainance = false;

	}

}
