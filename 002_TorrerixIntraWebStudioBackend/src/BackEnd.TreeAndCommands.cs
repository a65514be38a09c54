/*
 * Implements part of a backend service over a Firebird database: it reports deploy progress, loads
 * project trees, reorders documents and folders, searches document content, and runs the
 * tree-editing commands. Read methods open a connection, fill a new ProjectTree and close the
 * connection in a finally block, so the connection is released even when loading fails. Most
 * Status-returning commands follow one pattern: make the change, then open a fresh transaction in
 * which GenerateDeltaDS builds the ProjectDS returned to the caller and
 * CheckLicenseComplianceOfTransaction runs before Commit. Any exception is turned into a Status by
 * Status.FromException, and the out values are set to null or -1. Deploy status reads the shared
 * FDeployContextList and drains each context's file and error queues under their SyncRoot locks.
 */
using System;
using System.Data;

using Torrerix.Base.Jobs;
using FirebirdSql.Data.FirebirdClient;

using Torrerix.IntraWeb.Studio.DB;
using Torrerix.IntraWeb.Studio.DB.Logic;

using Torrerix.IntraWeb.Studio.Backend.DataAccess;
using Torrerix.IntraWeb.Studio.DBCheck;

using DeployContext = Torrerix.IntraWeb.Studio.Backend.Renderer;

namespace Torrerix.IntraWeb.Studio.Backend
{
	public partial class BackEnd
	{
		/// <summary>
		/// Finds the deploy context whose GetHashCode equals AInstance, so the caller must pass the
		/// hash code it got for that context. It moves the files and errors reported since the last
		/// poll into DeployStatus and returns that object in Status.Result. When nothing matches,
		/// it returns INTERNAL_ERROR with a message that lists every available context id.
		/// </summary>
		public Status GetDeployStatus(int AInstance)
		{
			// DeployContext is an alias for Renderer, so the list entries are cast to Renderer.
			DeployContext LDeployContext = null;

			// A linear scan in which the first context with a matching hash code wins. The break
			// stops the search at that entry.
			for (int i = 0; i < FDeployContextList.Count; i++)
			{
				if (FDeployContextList[i].GetHashCode() == AInstance)
				{
					LDeployContext = (DeployContext)FDeployContextList[i];
					break;
				}
			}

			if (LDeployContext != null)
			{
				// DeployedFiles is reset first, so when the context has no file queue the status
				// carries null rather than the batch from an earlier poll.
				LDeployContext.DeployStatus.DeployedFiles = null;
				//Copy deployed files
				if (LDeployContext.DeployedFiles != null)
				{
					// The copy and the Clear run under one lock on the queue's SyncRoot. This
					// keeps entries added by the deploy side between the copy and the Clear from
					// being lost. Each file name is therefore returned by exactly one poll.
					lock (LDeployContext.DeployedFiles.SyncRoot)
					{
						// ArrayList.ToArray(typeof(string)) builds a typed string array, so an
						// empty queue gives an empty array, not null.
						LDeployContext.DeployStatus.DeployedFiles = (string[])LDeployContext.DeployedFiles.ToArray(typeof(string));
						//Clear the queue
						LDeployContext.DeployedFiles.Clear();
					}
				}
				//Copy deploy errors
				if (LDeployContext.DeployedErrors != null)
				{
					// Errors are drained the same way as files: copied under the SyncRoot lock,
					// then cleared, so each error is reported once.
					lock (LDeployContext.DeployedErrors.SyncRoot)
					{
						LDeployContext.DeployStatus.Errors = (string[])LDeployContext.DeployedErrors.ToArray(typeof(string));
						//Clear the queue
						LDeployContext.DeployedErrors.Clear();
					}
				}

				// The same PublishingStatus object stays on the context and is returned in Result,
				// so later polls overwrite its fields.
				PublishingStatus LDeployStatus = LDeployContext.DeployStatus;
				if (LDeployStatus == null)
                {
                    Status LError = Status.INTERNAL_ERROR;
                    LError.Message = "DeployContext.DeployStatus is null";
                    return LError;
                }
                Status LResult = Status.OK;
                LResult.Result = LDeployStatus;
                return LResult;
            }
            // The message lists the hash codes actually present. For example, "Cannot find deploy
            // context 5. Available deploy contexts count: 2 ids: 17 42".
            Status LNotFound = Status.INTERNAL_ERROR;
            string LMessage = "Cannot find deploy context " + AInstance + ". Available deploy contexts count: " + FDeployContextList.Count
                           + " ids:";
            // With an empty list, the loop adds nothing and the message ends at " ids:".
            foreach (DeployContext LLDeployContext in FDeployContextList)
            {
                LMessage += " " + LLDeployContext.GetHashCode();
            }
            LNotFound.Message = LMessage;
            return LNotFound;
		}

        /// <summary>
        /// Rewrites the order of documents in AFolderID inside one transaction. It first clears
        /// INDEXVALUE for every document in the folder, then numbers the given IDs from 1 in array
        /// order. Documents of the folder that are left out of DocumentIDs keep INDEXVALUE NULL.
        /// </summary>
        public void SetDocumentOrder(int AFolderID, int[] DocumentIDs)
        {
            FbConnection LConnection = GetConnection();
            try
            {
                FbTransaction LTransaction = LConnection.BeginTransaction();
                try
                {
                    // Clearing first means no stale index from an earlier order survives for
                    // documents dropped from the list.
                    FbCommand LCommand = new FbCommand("UPDATE DOC SET INDEXVALUE=NULL WHERE FOLDER = @AID", LConnection, LTransaction);
                    LCommand.Parameters.Add("@AID", FbDbType.Integer);
                    LCommand.Parameters[0].Value = AFolderID;
                    LCommand.ExecuteNonQuery();
                    LCommand.Dispose();

                    // One parameterised command is reused for every document, and only the two
                    // parameter values change per row. Parameter 0 is @AVALUE and parameter 1 is
                    // @AID, in the order they were added.
                    LCommand = new FbCommand("UPDATE DOC SET INDEXVALUE=@AVALUE WHERE DOC_ID = @AID", LConnection, LTransaction);
                    LCommand.Parameters.Add("@AVALUE", FbDbType.Integer);
                    LCommand.Parameters.Add("@AID", FbDbType.Integer);


                    // Numbering is 1-based. For DocumentIDs [7, 3, 9], document 7 gets 1, document
                    // 3 gets 2 and document 9 gets 3. An empty array leaves the whole folder with
                    // NULL indexes.
                    int LValue = 1;
                    foreach (int LDocumentID in DocumentIDs)
                    {
                        LCommand.Parameters[0].Value = LValue;
                        LCommand.Parameters[1].Value = LDocumentID;
                        LCommand.ExecuteNonQuery();
                        LValue++;
                    }
                    // The clearing and the renumbering commit together; any failure rolls both
                    // back and rethrows.
                    LTransaction.Commit();
                }
                catch
                {
                    LTransaction.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(LConnection);
            }
            // The folder is signalled only after the commit and after the connection is closed. An
            // exception skips the signal because it propagates past this line.
            SignalFolderModified(AFolderID, true);
        }

        /// <summary>
        /// Does the same clear-then-number sequence as SetDocumentOrder, but for the child folders
        /// whose PARENTFOLDER is AFolderID. Unlike SetDocumentOrder, it raises no folder-modified
        /// signal after committing.
        /// </summary>
        public void SetFolderOrder(int AFolderID, int[] FolderIDs)
        {
            FbConnection LConnection = GetConnection();
            try
            {
                FbTransaction LTransaction = LConnection.BeginTransaction();
                try
                {
                    FbCommand LCommand = new FbCommand("UPDATE FOLDER SET INDEXVALUE=NULL WHERE PARENTFOLDER = @AID", LConnection, LTransaction);
                    LCommand.Parameters.Add("@AID", FbDbType.Integer);
                    LCommand.Parameters[0].Value = AFolderID;
                    LCommand.ExecuteNonQuery();
                    LCommand.Dispose();

                    LCommand = new FbCommand("UPDATE FOLDER SET INDEXVALUE=@AVALUE WHERE FOLDER_ID = @AID", LConnection, LTransaction);
                    LCommand.Parameters.Add("@AVALUE", FbDbType.Integer);
                    LCommand.Parameters.Add("@AID", FbDbType.Integer);

                    // Child folders get 1, 2, 3 and so on in the order of FolderIDs. Children that
                    // are not listed stay NULL.
                    int LValue = 1;
                    foreach (int LFolderID in FolderIDs)
                    {
                        LCommand.Parameters[0].Value = LValue;
                        LCommand.Parameters[1].Value = LFolderID;
                        LCommand.ExecuteNonQuery();
                        LValue++;
                    }
                    LTransaction.Commit();
                }
                catch
                {
                    LTransaction.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(LConnection);
            }
        }

        public string GetVersion()
        {
            return
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString() + "." +
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString() + "." +
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build.ToString();
        }

        /// <summary>
        /// Returns the registration data held by LicenseManager without touching the database.
        /// </summary>
        public RegistrationInfo GetRegistration()
        {
            return LicenseManager.RegistrationInfo;
        }

        /// <summary>
        /// Loads the whole tree of AProjectID as seen through the project's default deploy. When
        /// the project has no default deploy, -1 is passed to Load instead.
        /// </summary>
        public ProjectTreeDS GetProjectTree(int AProjectID)
		{
			ProjectTree projectTree = new ProjectTree();

			FbConnection conn = this.GetConnection();
			try
			{
			    // GetDefaultDeploy is called while conn is already open; it receives only the
			    // project ID, not this connection.
			    DeployInfo defaultDeploy = this.GetDefaultDeploy(AProjectID);
			    int defaultDeployID = -1;
			    if (defaultDeploy != null)
			        defaultDeployID = defaultDeploy.ID;

                projectTree.Load(conn, AProjectID, defaultDeployID);
			}
			finally
			{
				this.CloseConnection(conn);
		    }

			return projectTree;
		}

        /// <summary>
        /// Applies the changes in the given dataset to the project's folders within one
        /// transaction. Any exception rolls the work back and is rethrown to the caller.
        /// </summary>
        public void UpdateProjectTree(ProjectTreeDS ds, int projectID)
        {          
            FbConnection conn = GetConnection();
            FbTransaction trans = conn.BeginTransaction();
            try
            {
                Folder.UpdateFolders(trans, ds, projectID);
                trans.Commit();
            } 
            catch (Exception)
            {
                trans.Rollback();
                throw; // rethrow the exception so IW deals with it
            }
            finally
            {
                CloseConnection(conn);
            }
        }

		/// <summary>
		/// Same as the single-argument GetProjectTree, except that the caller chooses the deploy ID
		/// instead of the project's default deploy.
		/// </summary>
		public ProjectTreeDS GetProjectTree(int AProjectID, int ADeployID)
		{
			ProjectTree LProjecTree = new ProjectTree();

			FbConnection LConnection = GetConnection();
			try
			{
				LProjecTree.Load(LConnection, AProjectID, ADeployID);
			}
			finally
			{
				CloseConnection(LConnection);
			}

			return LProjecTree;
		}

		/// <summary>
		/// AFolderID is used only to find its project. The result is the whole project tree loaded
		/// with that project's default deploy, or -1 when the project has none.
		/// </summary>
		public ProjectTreeDS GetFolders(int AFolderID)
		{
			ProjectTree LProjectTree = new ProjectTree();

			FbConnection LConnection = GetConnection();
			try
			{
				int projectID = GetProjectIDFromFolderID(AFolderID);
                DeployInfo defaultDeploy = GetDefaultDeploy(projectID);
                int defaultDeployID = defaultDeploy != null ? defaultDeploy.ID : -1;

                LProjectTree.Load(LConnection, projectID, defaultDeployID);
			}
			finally
			{
				CloseConnection(LConnection);
			}
			return LProjectTree;
		}

        /// <summary>
        /// Uses ProjectTree.LoadAll instead of Load, with the deploy ID supplied by the caller.
        /// </summary>
        public ProjectTreeDS GetDocumentListAll(int AProjectID, int ADeployID)
		{
			ProjectTree LProjectTree = new ProjectTree();

			FbConnection LConnection = GetConnection();
			try
			{
                LProjectTree.LoadAll(LConnection, AProjectID, ADeployID);
			}
			finally
			{
				CloseConnection(LConnection);
			}

			return LProjectTree;
		}

		/// <summary>
		/// Loads every listed document into a single ProjectTree over one connection. An empty
		/// array returns an empty tree.
		/// </summary>
		public ProjectTreeDS GetDocuments(int[] ADocIDs, int ADeployID)
		{
			ProjectTree LProjectTree = new ProjectTree();

			FbConnection LConnection = GetConnection();
			try
			{
                    // Each LoadDocument call adds to the same tree, so the result holds the
                    // documents in the order of ADocIDs.
                    foreach(int ADocID in ADocIDs)
                        LProjectTree.LoadDocument(LConnection, ADocID, ADeployID);
			}
			finally
			{
				CloseConnection(LConnection);
			}

            return LProjectTree;
		}

 		/// <summary>
 		/// Returns the IDs of documents in AProjectID whose item data contains AFilter, ignoring
 		/// case. Only the property "CONTENT" is searched; any other AProperty value returns an
 		/// empty array after committing a transaction that did no work.
 		/// </summary>
 		public int[] FilterDocs(int AProjectID, string AProperty, string AFilter)
		{
			System.Collections.ArrayList LDocs = new System.Collections.ArrayList();
			FbConnection LConnection = GetConnection();
			try
			{
				FbTransaction LTransaction = LConnection.BeginTransaction();
				try
				{
					// The comparison is exact and case-sensitive, so "content" does not take this
					// branch.
					if (AProperty == "CONTENT")
					{
						// The join returns one row per document item, so a document with several
						// matching items has its ID added once for each of them.
						FbCommand LCommand = new FbCommand("SELECT DOC.DOC_ID, DOCITEM.DATA FROM DOC,DOCITEM WHERE DOCITEM.DOC_ID = DOC.DOC_ID AND DOC.PROJECT = @APROJECT", LConnection, LTransaction);
						LCommand.Parameters.Add("@APROJECT", FbDbType.Integer);
						LCommand.Parameters[0].Value = AProjectID;
						FbDataReader LReader = LCommand.ExecuteReader();
						try
						{
							while (LReader.Read())
							{
								// Items with NULL data are skipped before the byte cast, which
								// would otherwise fail on a DBNull value.
								if (LReader.IsDBNull(1))
									continue;

								byte[] LFileContent = (byte[])LReader.GetValue(1);
								string LFileString = FileContentToString(LFileContent);

								// Both sides are lower-cased and then compared by substring. An
								// empty AFilter matches every item that has data, because IndexOf
								// of an empty string returns 0.
								if (LFileString.ToLower().IndexOf(AFilter.ToLower()) != -1)
									//Match
									LDocs.Add(LReader.GetInt32(0));
							}
						}
						finally
						{
							LReader.Close();
							LCommand.Dispose();
						}
					}
					// The transaction exists only for the read, and it is committed even when no
					// branch ran.
					LTransaction.Commit();
				}
				catch
				{
					LTransaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(LConnection);
			}
			// The boxed ints collected in the ArrayList are converted to an int[]. No matches
			// gives an empty array.
			return (int[])LDocs.ToArray(typeof(int));
		}

		/// <summary>
		/// Lists the folder's documents without ordering by the stored order and without the RSS
		/// filter.
		/// </summary>
		public ProjectTreeDS GetDocumentList(int AFolderID, int ADeployID)
		{
		    return GetDocumentList(AFolderID, ADeployID, false);
		}

		/// <summary>
		/// Adds the choice of ordering by the stored order, and keeps the RSS filter off.
		/// </summary>
		public ProjectTreeDS GetDocumentList(int AFolderID, int ADeployID, bool AOrderByOrder)
		{
		    return GetDocumentList(AFolderID, ADeployID, AOrderByOrder, false);
		}

        /// <summary>
        /// Loads the documents of AFolderID for a deploy. AOrderByOrder and AOnlyDocsInRSS are
        /// passed to ProjectTree.Load.
        /// </summary>
        public ProjectTreeDS GetDocumentList(int AFolderID, int ADeployID, bool AOrderByOrder, bool AOnlyDocsInRSS)
        {
            // -1 is replaced by the default deploy of the folder's project. If that project has no
            // default deploy, -1 is passed on to Load unchanged.
            if (ADeployID == -1) //the project default deploy
            {
                int projectID = GetProjectIDFromFolderID(AFolderID);
                DeployInfo defaultDeploy = GetDefaultDeploy(projectID);

                if (defaultDeploy != null)
                    ADeployID = defaultDeploy.ID;
            }

            // This overload of Load receives a folder ID, not a project ID as in GetProjectTree.
            ProjectTree LProjectTree = new ProjectTree();
            FbConnection LConnection = GetConnection();
            try
            {
                LProjectTree.Load(LConnection, AFolderID, ADeployID, AOrderByOrder, AOnlyDocsInRSS);
            }
            finally
            {
                CloseConnection(LConnection);
            }
            return LProjectTree;
        }

		/// <summary>
		/// Loads one document, as seen by ADeployID, into a new tree.
		/// </summary>
		public ProjectTreeDS GetDocument(int ADocID, int ADeployID)
		{
			ProjectTree LProjectTree = new ProjectTree();

			//Copy the data
			FbConnection LConnection = GetConnection();
			try
			{
				LProjectTree.LoadDocument(LConnection, ADocID, ADeployID);
			}
			finally
			{
				CloseConnection(LConnection);
			}

			return LProjectTree;
		}

		/// <summary>
		/// Loads one document item by its ID. No deploy ID is involved here.
		/// </summary>
		public ProjectTreeDS GetDocumentItem(int ADocItemID)
		{
			ProjectTree LProjectTree = new ProjectTree();

			FbConnection LConnection = GetConnection();
			try
			{
				LProjectTree.LoadDocumentItem(LConnection, ADocItemID);
			}
			finally
			{
				CloseConnection(LConnection);
			}

			return LProjectTree;
		}

        /// <summary>
        /// Passes the folder's RSS settings to ProjectTree.UpdateRSS over an open connection. No
        /// transaction is started in this method.
        /// </summary>
        public void SetRSS(int AFolderID, bool ARSSDeploy, string ADescription, int ADocsToDeploy)
        {
            FbConnection LConnection = GetConnection();
            try
            {
                ProjectTree.UpdateRSS(LConnection, AFolderID, ARSSDeploy, ADescription, ADocsToDeploy);
            }
            finally
            {
                CloseConnection(LConnection);
            }
        }

        /// <summary>
        /// Runs PublishingLocation.FixStaticPublishingLocations inside the same transaction as the
        /// delta build and the license check. A failure in any of the three rolls back the fix as
        /// well.
        /// </summary>
        public Status FixSaticPublishingLocations(int projectID, out ProjectDS deltaDS)
        {
            try
            {
                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();

                    try
                    {
                        // The fix uses trans, so the delta generated next already sees its
                        // uncommitted changes.
                        PublishingLocation.FixStaticPublishingLocations(projectID, trans);
                        deltaDS = GenerateDeltaDS(trans, projectID);
                        // The check runs after the delta is built and before Commit. If it throws,
                        // the rollback below undoes everything done on trans.
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }

                // Reached only after a successful commit, with deltaDS already set.
                return Status.OK;
            }
            catch (Exception ex)
            {
                // Out parameters must be assigned on every path, so failure sets deltaDS to null
                // before FromException converts the error.
                deltaDS = null;
                return Status.FromException(ex);
            }
        }

        /// <summary>
        /// Relinks the folder first, then builds the delta for projectID in a new transaction.
        /// </summary>
        public Status RelinkFolder(int folderID, int projectID, out ProjectDS deltaDS)
        {
            // The overload called here takes projectID first and folderID second. The call is
            // outside the try, so its exceptions reach the caller instead of becoming a Status. It
            // is not passed trans, so the rollback below does not cover it.
            this.RelinkFolder(projectID, folderID);

            try
            {
                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();

                    try
                    {
                        // The transaction here only reads the delta and runs the license check.
                        deltaDS = GenerateDeltaDS(trans, projectID);
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }

                return Status.OK;
            }
            catch (Exception ex)
            {
                deltaDS = null;
                return Status.FromException(ex);
            }
        }

        /// <summary>
        /// Creates the user inside the transaction, so a failed delta or license check rolls the
        /// new user back too. On failure, newUserID is -1 and deltaDS is null.
        /// </summary>
        public Status CreateNewUser(string name, string username, string password, string email, string notes,
            bool isRepositoryAdmin, int projectID, out int newUserID, out ProjectDS deltaDS)
        {
            try
            {
                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();

                    try
                    {
                        // newUserID is assigned before anything else that can fail, but the catch
                        // overwrites it with -1 if a later step throws.
                        newUserID = User.CreateNew(name, username, password, email, notes,
                            isRepositoryAdmin, trans);

                        deltaDS = GenerateDeltaDS(trans, projectID);
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }
                return Status.OK;
            } catch (Exception ex)
            {
                deltaDS = null;
                newUserID = -1;
                return Status.FromException(ex);
            }
        }

        /// <summary>
        /// Marks each document for deployment, then builds the delta for currentProjectID.
        /// </summary>
        public Status MarkDocumentsForPublishing(int[] documentIDs, int currentProjectID, out ProjectDS deltaDS)
        {
            try
            {
                // Documents are marked one at a time, before and apart from the transaction opened
                // below. If a call throws, the remaining IDs are not marked and the error comes
                // back as a Status.
                foreach (int d in documentIDs)
                {
                    this.MarkDocForDeployment(d);
                }

                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();

                    try
                    {
                        deltaDS = GenerateDeltaDS(trans, currentProjectID);
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }

                return Status.OK;
            }
            catch (Exception ex)
            {
                deltaDS = null;
                return Status.FromException(ex);
            }

        }

        /// <summary>
        /// Removes projectToRemoveID first. The delta is then built for currentProjectID, the
        /// project the caller is working in, not the removed one.
        /// </summary>
        public Status DeleteProject(int projectToRemoveID, int currentProjectID, out ProjectDS deltaDS)
        {
            try
            {
                // This removal is made before and apart from the transaction below. A failed
                // license check rolls back only the delta transaction.
                this.RemoveProject(projectToRemoveID);

                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();

                    try
                    {
                        deltaDS = GenerateDeltaDS(trans, currentProjectID);
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }

                return Status.OK;
            } catch (Exception ex)
            {
                deltaDS = null;
                return Status.FromException(ex);
            }

        }

        /// <summary>
        /// Calls the two-argument CopyDocuments overload for the copy itself, then builds the delta
        /// in a separate transaction.
        /// </summary>
        public Status CopyDocuments(int[] documentIDs, int destinationFolderID, int projectID, out ProjectDS deltaDS)
        {
            try 
            {
                // The copy is not passed trans, so it is not covered by the rollback below.
                CopyDocuments(documentIDs, destinationFolderID);

                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();

                    try
                    {
                        deltaDS = GenerateDeltaDS(trans, projectID);
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }

                return Status.OK;
            } catch (Exception ex)
            {
                deltaDS = null;
                return Status.FromException(ex);
            }

        }

        /// <summary>
        /// Moves the documents through the two-argument MoveDocuments overload, then builds the
        /// delta for projectID.
        /// </summary>
        public Status MoveDocuments(int[] documentIDs, int destinationFolderID, int projectID, out ProjectDS deltaDS)
        {
            try
            {
                MoveDocuments(documentIDs, destinationFolderID);

                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();

                    try
                    {
                        deltaDS = GenerateDeltaDS(trans, projectID);
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }

                return Status.OK;
            }
            catch (Exception ex)
            {
                deltaDS = null;
                return Status.FromException(ex);
            }
        }

        /// <summary>
        /// Moves the folder to targetProjectID inside the transaction and builds the delta for
        /// currentProjectID. A failed license check therefore undoes the move.
        /// </summary>
        public Status MoveFolderToProject(int folderID, int targetProjectID, int currentProjectID, out ProjectDS deltaDS)
        {
            try
            {
                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();

                    try
                    {
                        // Because the move uses trans, the delta built next reflects the folder's
                        // removal from the current project.
                        Folder.MoveFolderToProject(folderID, targetProjectID, trans);
                        deltaDS = GenerateDeltaDS(trans, currentProjectID);
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }

                return Status.OK;
            }
            catch (Exception ex)
            {
                deltaDS = null;
                return Status.FromException(ex);
            }

        }

        /// <summary>
        /// Reparents the folder through MoveFolderTo, then builds the delta in a fresh transaction.
        /// </summary>
        public Status MoveFolder(int folderID, int newParentFolderID, int projectID, out ProjectDS deltaDS)
        {
            try
            {
                // The move is made before and apart from the delta transaction.
                MoveFolderTo(folderID, newParentFolderID);

                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();

                    try
                    {
                        deltaDS = GenerateDeltaDS(trans, projectID);
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }

                return Status.OK;
            }
            catch (Exception ex)
            {
                deltaDS = null;
                return Status.FromException(ex);
            }
        } 

        /// <summary>
        /// Creates a document item for documentID in languageID, reports its ID, and returns the
        /// delta for projectID. On failure, newDocumentItemID is -1.
        /// </summary>
        public Status CreateNewDocumentItem(int documentID, int languageID, int projectID, 
            out int newDocumentItemID, out ProjectDS deltaDS)
        {
            try
            {
                // CreateDocItem takes the project ID before the language ID, in a different order
                // from this method's parameters.
                DocItemInfo newDocItem = CreateDocItem(documentID, projectID, languageID);
                newDocumentItemID = newDocItem.ID;

                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();

                    try
                    {
                        deltaDS = GenerateDeltaDS(trans, projectID);
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }

                return Status.OK;
            }
            catch (Exception ex)
            {
                deltaDS = null;
                newDocumentItemID = -1;
                return Status.FromException(ex);
            }

        }

        /// <summary>
        /// Deletes the listed document items in one transaction, after first checking that none of
        /// them is locked.
        /// </summary>
        public Status DeleteDocumentItems(int[] documentItemIDs, int projectID, out ProjectDS deltaDS)
        {
            // This lock check sits outside the try, so a locked item throws to the caller rather
            // than returning a Status. Every item is checked before any deletion starts.
            foreach (int docItemID in documentItemIDs)
                CheckDocItemNotLocked(docItemID);

            try
            {
                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();

                    try
                    {
                        // All deletions share trans, so they commit or roll back together with the
                        // delta and the license check.
                        foreach (int docItemID in documentItemIDs)
                        {
                            InternalDeleteDocItem(docItemID, trans);
                        }
                        deltaDS = GenerateDeltaDS(trans, projectID);
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }

                return Status.OK;
            }
            catch (Exception ex)
            {
                deltaDS = null;
                return Status.FromException(ex);
            }
        }

        /// <summary>
        /// Deletes the user inside the transaction and returns the delta for projectID.
        /// </summary>
        public Status DeleteUser(int userID, int projectID, out ProjectDS deltaDS)
        {
            try
            {
                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();

                    try
                    {
                        // User.DelteUser is the name as called; it runs on trans, so a later
                        // failure undoes the deletion.
                        User.DelteUser(userID, trans);
                        deltaDS = GenerateDeltaDS(trans, projectID);
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }

                return Status.OK;
            }
            catch (Exception ex)
            {
                deltaDS = null;
                return Status.FromException(ex);
            }
        }

        /// <summary>
        /// Deletes the listed documents in one transaction, after checking each one first.
        /// </summary>
        public Status DeleteDocuments(int[] documentIDs, int projectID, out ProjectDS deltaDS)
        {
            // Both checks run for every document before the transaction opens, and outside the
            // try. A locked or referenced document makes the call throw and no document is
            // deleted.
            foreach (int docID in documentIDs)
            {
                CheckDocNotLocked(docID);
                CheckDocNotReferenced(docID);
            }

            try
            {
                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();

                    try
                    {
                        foreach (int docID in documentIDs)
                        {
                            InternalDeleteDoc(docID, trans);
                        }
                        deltaDS = GenerateDeltaDS(trans, projectID);
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }

                return Status.OK;
            }
            catch (Exception ex)
            {
                deltaDS = null;
                return Status.FromException(ex);
            }
        }

        /// <summary>
        /// Deletes a folder inside the transaction after a lock check. Here the check is inside the
        /// try, so a locked folder is returned as a failed Status.
        /// </summary>
        public Status DeleteFolder(int folderID, int projectID, out ProjectDS deltaDS)
        {
            try
            {
                // The check runs before the connection opens, so a locked folder never starts a
                // transaction.
                CheckFolderNotLocked(folderID);

                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();

                    try
                    {
                        InternalDeleteFolder(folderID, trans);
                        deltaDS = GenerateDeltaDS(trans, projectID);
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }

                return Status.OK;
            }
            catch (Exception ex)
            {
                deltaDS = null;
                return Status.FromException(ex);
            }
        }

        /// <summary>
        /// Creates the folder at orderNum under parentFolderID and returns its ID. On failure,
        /// newFolderID is -1 and deltaDS is null.
        /// </summary>
        public Status CreateNewFolder(int projectID, int parentFolderID, string name, 
           int orderNum, out int newFolderID, out ProjectDS deltaDS)
        {
            try
            {
                // The folder is created through CreateFolder with orderNum before the delta
                // transaction.
                FolderInfo newFolder = this.CreateFolder(parentFolderID, name, orderNum);
                newFolderID = newFolder.ID;

                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();

                    try
                    {
                        deltaDS = GenerateDeltaDS(trans, projectID);
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }

                return Status.OK;
            } catch (Exception ex)
            {
                deltaDS = null;
                newFolderID = -1;
                return Status.FromException(ex);
            }

        }

        /// <summary>
        /// Creates a project and, if asked, its starter content. It returns the new project's ID
        /// together with a delta built for currentProjectID, the project the caller is viewing.
        /// </summary>
        public Status CreateNewProject(int currentProjectID, string name, string shotName, int defaultLanguageID, 
            bool shouldCreateInitialContent, out int newProjectID, out ProjectDS deltaDS)
        {
            try
            {
                ProjectInfo newProject = this.CreateProject(name, shotName, defaultLanguageID);

                // The starter content is a "$Skins" folder under the root holding a "Default
                // Template" document, which is set as the root folder's default template, plus a
                // "Default" document in the root.
                if (shouldCreateInitialContent)
                {
                    // The two-argument CreateFolder overload is used here, without an order
                    // number.
                    FolderInfo skinsFolder = this.CreateFolder(newProject.RootFolderID, "$Skins");

                    DocInfo defaultTemplate = this.CreateDoc(skinsFolder.ID, newProject.ID, "Default Template",
                        DocumentType.Template);
                    int defaultTemplateDocItemID = defaultTemplate.DefaultDocItemID;
                    // The template content is written between LockFile and UnLockFile on the
                    // template's default document item.
                    LockFile(defaultTemplateDocItemID);
                    string defaultTemplateContent = "<HTML><HEAD><TITLE>{%TITLE%}</TITLE></HEAD><BODY><H1>{%Title%}</H1><P>{%Summary%}</P><P>{%Body%}</P></BODY></HTML>";
                    byte[] defaultTemplateContentData = System.Text.Encoding.UTF8.GetBytes(defaultTemplateContent);
                    this.SetFileContent(defaultTemplateDocItemID, defaultTemplateContentData, ContentRenderType.Edit);
                    UnLockFile(defaultTemplateDocItemID);

                    // This is set after the template content is stored, so the root folder points
                    // at a template that already has content.
                    this.SetFolderDefaultTemplate(newProject.RootFolderID, defaultTemplate.ID);

                    // The return value is not kept; only the document's creation matters here.
                    this.CreateDoc(newProject.RootFolderID, newProject.ID, "Default", DocumentType.Document);
                }

                newProjectID = newProject.ID;

                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();

                    try
                    {
                        // The delta is for currentProjectID, not for the new project.
                        deltaDS = GenerateDeltaDS(trans, currentProjectID);
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }

                return Status.OK;
            }
            catch (Exception ex)
            {
                newProjectID = -1;
                deltaDS = null;
                return Status.FromException(ex);
            }

        }

        /// <summary>
        /// Imports content as a new document through ImportDoc, then returns its ID and the delta
        /// for projectID. On failure, documentID is -1 and deltaDS is null.
        /// </summary>
        public Status ImportDocument(int projectID, int folderID, string name, DocumentType documentType,
           byte[] content, out int documentID, out ProjectDS deltaDS)
        {
            try
            {
                Status operationStatus = ImportDoc(folderID, projectID, name, documentType,
                    content);
                // If Check throws, the outer catch turns the exception into the returned Status.
                operationStatus.Check();

                // Result is cast with "as", so a Result that is not a DocInfo gives null. The next
                // line then throws, and the catch turns that exception into a Status.
                DocInfo importedDoc = operationStatus.Result as DocInfo;
                documentID = importedDoc.ID;

                FbConnection conn = this.GetConnection();
                try
                {
                    FbTransaction trans = conn.BeginTransaction();
                    try
                    {
                        deltaDS = GenerateDeltaDS(trans, projectID);
                        CheckLicenseComplianceOfTransaction(trans);
                        trans.Commit();
                        // Returning inside the try still runs the finally below, so the connection
                        // is closed after the commit.
                        return Status.OK;
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
                finally
                {
                    this.CloseConnection(conn);
                }
            }
            catch (Exception ex)
            {
                deltaDS = null;
                documentID = -1;
                return Status.FromException(ex);
            }
        }

        /// <summary>
        /// Adds 21 system variable rows to the table. Each row pairs a name with a placeholder
        /// built as "{%" + name + "%}", the same form used in the default template's content, for
        /// example Title and {%Title%}.
        /// </summary>
        private void LoadSystemVariables(ProjectDS.SystemVariableDataTable table)
        {
            table.AddSystemVariableRow("Title", "{%Title%}");
            table.AddSystemVariableRow("Summary", "{%Summary%}");
            table.AddSystemVariableRow("Body", "{%Body%}");
            table.AddSystemVariableRow("YEAR", "{%YEAR%}");
            table.AddSystemVariableRow("MONTH", "{%MONTH%}");
            table.AddSystemVariableRow("DAY", "{%DAY%}");
            table.AddSystemVariableRow("POWEREDBYIWS", "{%POWEREDBYIWS%}");
            table.AddSystemVariableRow("POWEREDBYIWSTEXT", "{%POWEREDBYIWSTEXT%}");
            table.AddSystemVariableRow("POWEREDBYIWSSMALL", "{%POWEREDBYIWSSMALL%}");
            table.AddSystemVariableRow("LANGUAGES", "{%LANGUAGES%}");
            table.AddSystemVariableRow("LANGUAGE_NAMES", "{%LANGUAGE_NAMES%}");
            table.AddSystemVariableRow("DATE", "{%DATE%}");
            table.AddSystemVariableRow("LANGUAGE", "{%LANGUAGE%}");
            table.AddSystemVariableRow("CREATED_DATE", "{%CREATED_DATE%}");
            table.AddSystemVariableRow("MODIFIED_DATE", "{%MODIFIED_DATE%}");
            table.AddSystemVariableRow("LANGUAGE_ENGLISH", "{%LANGUAGE_ENGLISH%}");
            table.AddSystemVariableRow("LANGUAGE_FOLDER", "{%LANGUAGE_FOLDER%}");
            table.AddSystemVariableRow("BreadCrumb", "{%BreadCrumb%}");
            table.AddSystemVariableRow("FILENAME", "{%FILENAME%}");
            table.AddSystemVariableRow("IWSFILENAME", "{%IWSFILENAME%}");
            table.AddSystemVariableRow("FULL_PATH", "{%FULL_PATH%}");
        }
    }
}
