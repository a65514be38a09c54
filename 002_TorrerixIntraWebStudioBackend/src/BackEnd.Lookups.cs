/*
 * Looks up folders, documents, document items, projects, deploy targets and languages in a
 * Firebird database, and also holds two writers: one changes a document's type and one saves a
 * language. Most public methods share one shape. Each takes a connection from GetConnection,
 * begins a transaction, runs its commands, maps rows through a reader helper and commits. On an
 * exception it rolls back and rethrows, and CloseConnection runs in a finally.
 * GetFolderInfoFromReader and GetDocItemInfoFromReader read fixed column positions, so every
 * SELECT that feeds them must keep its column order. GetDocFromUrl resolves paths by recursing
 * through the folder lookups and ends in GetDocumentByName.
 */
using System;
using System.Collections;
using System.Data;
using Torrerix.Base.Jobs;
using FirebirdSql.Data.FirebirdClient;
using Torrerix.IntraWeb.Studio.Backend.DataAccess;

namespace Torrerix.IntraWeb.Studio.Backend
{
	public partial class BackEnd
	{
		/// <summary>
		/// Finds a child folder of AParentFolderID by name, with UPPER on both sides so "Images"
		/// matches "IMAGES". Returns null when no row matches; if several rows match, the last one
		/// read wins.
		/// </summary>
		public virtual FolderInfo GetFolder(int AParentFolderID, String AName)
		{
			FolderInfo result = null;

			FbConnection connection = GetConnection();
			try
			{
				FbTransaction transaction = connection.BeginTransaction();
				try
				{
					// The column order must match the ordinals read in GetFolderInfoFromReader,
					// from 0 = FOLDER_ID to 14 = DEFAULTLANGUAGE.
					string sql = "SELECT FOLDER_ID, NAME, PARENTFOLDER, ISHIDDEN, TITLE, DEFAULT_TEMPLATE, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, RSSDEPLOY, RSSNUMBEROFDOCSTOSHOW, RSSDESCRIPTION, INDEXVALUE, INHERITTEMPLATE, EXCLUDEFROMITERATOR, DEFAULTLANGUAGE FROM FOLDER WHERE PARENTFOLDER = @APARENTFOLDERID AND UPPER(NAME) = UPPER(@ANAME)";

					FbCommand cmd = new FbCommand(sql, connection, transaction);
					cmd.Parameters.Add("@APARENTFOLDERID", FbDbType.Integer);
					cmd.Parameters.Add("@ANAME", FbDbType.VarChar);

					// Parameters are filled by index, so the order of the Add calls above decides
					// which value binds to which name.
					cmd.Parameters[0].Value = AParentFolderID;
					cmd.Parameters[1].Value = AName;
					FbDataReader reader = cmd.ExecuteReader();
					try
					{
						while (reader.Read())  {
							result = GetFolderInfoFromReader(reader);
						}
					}
					finally
					{
						// The reader is closed and the command disposed before the commit, even
						// when mapping a row throws.
						reader.Close();
						cmd.Dispose();
					}

					// The query only reads, but committing ends the transaction before
					// CloseConnection releases the connection.
					transaction.Commit();
				}
				catch
				{
					// Any failure, including one from GetFolderInfoFromReader, rolls back and
					// rethrows; the outer finally still closes the connection.
					transaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(connection);
			}

			return result;
		}

		/// <summary>
		/// Runs Document.GetDocumentByName in its own connection and transaction. GetDocFromUrl
		/// calls it with caseSensitive false for the last path segment.
		/// </summary>
		public virtual DocInfo GetDocumentByName(int folderID, string docName, bool caseSensitive)
		{
			DocInfo result = null;

			FbConnection connection = GetConnection();
			try
			{
				FbTransaction transaction = connection.BeginTransaction();
				try
				{
					result = Document.GetDocumentByName(folderID, docName, caseSensitive, transaction);
					transaction.Commit();
				}
				catch
				{
					transaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(connection);
			}

			return result;
		}

		/// <summary>
		/// Same wrapper pattern as GetDocumentByName, delegating the id lookup to Document.GetDoc.
		/// </summary>
		public virtual DocInfo GetDoc(int ADocID)
		{
			DocInfo result = null;
			FbConnection connection = GetConnection();
			try
			{
				FbTransaction transaction = connection.BeginTransaction();
				try
				{
					result = Document.GetDoc(ADocID, transaction);
					transaction.Commit();
				}
				catch
				{
					transaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(connection);
			}
			return result;
		}

		/// <summary>
		/// AWherePart is handed unchanged to Document.GetDoc, which builds the query with it.
		/// </summary>
		public virtual DocInfo GetDoc(String AWherePart)
		{
			DocInfo result = null;
			FbConnection connection = GetConnection();
			try
			{
				FbTransaction transaction = connection.BeginTransaction();
				try
				{
					result = Document.GetDoc(AWherePart, transaction);
					transaction.Commit();
				}
				catch
				{
					transaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(connection);
			}
			return result;
		}

		/// <summary>
		/// Same wrapper pattern, delegating to Document.GetByID.
		/// </summary>
		public virtual DocInfo GetFastDoc(int ADocID)
		{
			DocInfo result = null;

			FbConnection connection = GetConnection();
			try
			{
				FbTransaction transaction = connection.BeginTransaction();
				try
				{
					result = Document.GetByID(ADocID, transaction);
					transaction.Commit();
				}
				catch
				{
					transaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(connection);
			}

			return result;
		}

		/// <summary>
		/// Maps the current row of a folder SELECT into a FolderInfo. Where a column is NULL it
		/// uses a fallback: parent -1, RSS count 20, index -1, ExcludeFromIterators false,
		/// DefaultLanguage 0.
		/// </summary>
		public FolderInfo GetFolderInfoFromReader(FbDataReader AReader)
		{
			FolderInfo result = new FolderInfo();

			result.ID = AReader.GetInt32(0);
			result.Name = AReader.GetString(1);
			if (AReader.IsDBNull(2))
			{
				result.ParentFolderID = -1;
			}
			else
			{
				result.ParentFolderID = AReader.GetInt32(2);
			}
			// Flags are stored as single characters. IsHidden and DeployAsRSS are true only for
			// "T", while the two ordering flags are true for anything other than "F".
			result.IsHidden = (AReader.GetString(3) == "T");
			result.Title = AReader.GetString(4);
			// This value is not read from the row; every FolderInfo built here reports true.
			result.HasSubFolders = true;
			result.OrderSubfoldersByName = (AReader.GetString(6) != "F");
			result.OrderFilesByName = (AReader.GetString(7) != "F");
			result.DeployAsRSS = (AReader.GetString(8) == "T");
			if (AReader.IsDBNull(9))
			{
				result.RSSNumberOfDocs = 20;
			}
			else
			{
				result.RSSNumberOfDocs = AReader.GetInt32(9);
			}
			result.RSSDescription = AReader.GetString(10);

			if (AReader.IsDBNull(11))
			{
				result.Index = -1;
			}
			else
			{
				result.Index = AReader.GetInt32(11);
			}

			// A NULL INHERITTEMPLATE counts as inheriting. With INHERITTEMPLATE "F" and
			// DEFAULT_TEMPLATE 42 the result is 42. With INHERITTEMPLATE NULL it is -1 whatever
			// DEFAULT_TEMPLATE holds. With "F" and a NULL template it is 0.
			bool InheritTemplate = true;
			if (!AReader.IsDBNull(12))
			{
				InheritTemplate = (AReader.GetString(12) != "F");
			}
			if (InheritTemplate)
				result.DefaultTemplate = -1;
			else
			{
				if (AReader.IsDBNull(5))
				{
					result.DefaultTemplate = 0;
				}
				else
				{
					result.DefaultTemplate = AReader.GetInt32(5);
				}
			}

			if (!AReader.IsDBNull(13))
				result.ExcludeFromIterators = AReader.GetString(13) == "T";
			else
				result.ExcludeFromIterators = false;

			result.DefaultLanguage = AReader.IsDBNull(14) ? 0 : AReader.GetInt32(14);

			return result;
		}

		/// <summary>
		/// Returns a folder's contents as one flat Object array of mixed types. FolderInfo
		/// subfolders come first, then one DocInfo per document, then one DocItemInfo per language
		/// item of those documents, so callers must test each element's type.
		/// </summary>
		public Object[] GetWholeFolder(int AProjectID, int AFolderID)
		{
			ArrayList res = new ArrayList();
			FbConnection connection = GetConnection();
			try
			{
				FbTransaction transaction = connection.BeginTransaction();
				try
				{
					// All three queries run in one transaction, so folders, documents and items
					// are read together.
					String sql;

					// Ordering by UPPER(NAME) sorts subfolders alphabetically without regard to
					// case.
					sql = "SELECT FOLDER_ID, NAME, PARENTFOLDER, ISHIDDEN, TITLE, DEFAULT_TEMPLATE, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, RSSDEPLOY, RSSNUMBEROFDOCSTOSHOW, RSSDESCRIPTION, INDEXVALUE, INHERITTEMPLATE, EXCLUDEFROMITERATOR, DEFAULTLANGUAGE " +
					  "FROM FOLDER " +
					  "WHERE PARENTFOLDER = @AID " +
					  "ORDER BY UPPER(NAME)";

					FbCommand cmd = new FbCommand(sql, connection, transaction);
					cmd.Parameters.Add("@AID", FbDbType.Integer);
					cmd.Parameters[0].Value = AFolderID;
					FbDataReader reader = cmd.ExecuteReader();
					try
					{
						while (reader.Read())
						{
							res.Add(GetFolderInfoFromReader(reader));
						}
					}
					finally
					{
						reader.Close();
						cmd.Dispose();
					}

					// The join keeps one row per document: the item in the document's
					// DEFAULTLANGUAGE. DOCITEM_ID is therefore that default item, and a document
					// with no item in its default language does not appear. The column order must
					// suit Document.GetDocInfoFromReader.
					sql = "SELECT DOC.DOC_ID, " +
					"DOC.NAME, " +
					"DOC.FOLDER, " +
					"DOC.UNIQUEREF, " +
					"DOC.DOCUMENT_TYPE, " +
					"DOCITEM.DOCITEM_ID, " +
					"DOC.DESCRIPTION, " +
					"DOC.ISHIDDEN, " +
					"DOC.TEMPLATE_ID, " +
					"DOC.PROJECT, " +
					"DOC.INDEXVALUE, " +
					"DOC.INCLUDEINRSSFEED, " +
					"DOC.STYLESHEET, " +
					"DOC.DEFAULTLANGUAGE " +
					"FROM DOC, DOCITEM " +
					"WHERE DOC.FOLDER = @AID AND DOC.DOC_ID = DOCITEM.DOC_ID AND DOCITEM.LANGUAGE = DOC.DEFAULTLANGUAGE " +
					"ORDER BY UPPER(DOC.NAME)";

					// cmd and reader are reused; the previous ones were already closed and
					// disposed in the finally above.
					cmd = new FbCommand(sql, connection, transaction);
					cmd.Parameters.Add("@AID", FbDbType.Integer);
					cmd.Parameters[0].Value = AFolderID;
					reader = cmd.ExecuteReader();
					try
					{
						while (reader.Read())
						{
							res.Add(Document.GetDocInfoFromReader(reader));
						}
					}
					finally
					{
						reader.Close();
						cmd.Dispose();
					}

					// The NULL in third position keeps the column positions
					// GetDocItemInfoFromReader expects, since it skips ordinal 2. There is no
					// language filter, so a document with items in three languages adds three
					// entries.
					sql = "SELECT DOCITEM.DOCITEM_ID, DOCITEM.DOC_ID, NULL, DOCITEM.TITLE, DOCITEM.CREATED, DOCITEM.MODIFIED, DOCITEM.DATASIZE, DOCITEM.LOCKEDBY, DOCITEM.LANGUAGE, DOCITEM.ISINSYNC, DOCITEM.SUMMARY ";
					sql = sql + "FROM DOCITEM,DOC WHERE DOCITEM.DOC_ID = DOC.DOC_ID AND DOC.FOLDER = @AID";
					cmd = new FbCommand(sql, connection, transaction);
					cmd.Parameters.Add("@AID", FbDbType.Integer);
					cmd.Parameters[0].Value = AFolderID;
					reader = cmd.ExecuteReader();
					try
					{
						while (reader.Read())
						{
							res.Add(GetDocItemInfoFromReader(reader));
						}
					}
					finally
					{
						reader.Close();
						cmd.Dispose();
					}
					transaction.Commit();
				}
				catch
				{
					transaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(connection);
			}
			// An empty folder yields null rather than an empty array, so callers must check for
			// null.
			if (res.Count > 0)
			{
				return (Object[])res.ToArray(typeof(Object));
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Resolves a relative or root-relative URL to a document by walking folders. From folder b
		/// under a, "./../c/page" drops "./", climbs to a, descends into c, then looks up "page" by
		/// name ignoring case. Returns null when a needed parent or named folder is not found.
		/// </summary>
		public DocInfo GetDocFromUrl(int AProjectID, FolderInfo AFolder, string AUrl)
		{
			// Repeated leading "./" segments are all removed, so "././x" becomes "x".
			while (AUrl.StartsWith("./"))
				AUrl = AUrl.Substring(2);

			if (AUrl.StartsWith("../"))
			{
				AUrl = AUrl.Substring(3);
				// Each "../" consumes one level. A null parent ends the search with null instead
				// of recursing.
				FolderInfo parent = GetFolder(AFolder.ParentFolderID);
				if (parent == null)
					return null;
				return GetDocFromUrl(AProjectID, parent, AUrl);
			}
			else if (AUrl.StartsWith("/"))
			{
				AUrl = AUrl.Substring(1);
				FolderInfo folder;
				folder = AFolder;
				// Climbs until ParentFolderID is no longer positive. A top folder read with a NULL
				// parent carries -1 from GetFolderInfoFromReader, so the loop stops there.
				while (folder.ParentFolderID > 0)
				{
					folder = GetFolder(folder.ParentFolderID);
				}
				return GetDocFromUrl(AProjectID, folder, AUrl);
			}
			else
			{
				// Each call handles only the first segment; the remainder after the slash goes to
				// the recursive call.
				int pos = AUrl.IndexOf("/");
				if (pos > -1)
				{
					string foldername = AUrl.Substring(0, pos);
					// The folder segment is matched case-insensitively through GetFolder(int,
					// string).
					FolderInfo folder = GetFolder(AFolder.ID, foldername);
					if (folder != null)
					{
						AUrl = AUrl.Substring(pos + 1);
						return GetDocFromUrl(AProjectID, folder, AUrl);
					}
					else
						return null;
				}
				else
				{
					// With no slash left, the remaining text is the document name, searched in the
					// current folder without case sensitivity.
					return GetDocumentByName(AFolder.ID, AUrl, false);
				}
			}
		}

		/// <summary>
		/// Maps a DOCITEM row into a DocItemInfo. Ordinal 2 is never read because the callers
		/// select NULL there.
		/// </summary>
		public DocItemInfo GetDocItemInfoFromReader(FbDataReader AReader)
		{
			DocItemInfo result = new DocItemInfo();

			result.ID = AReader.GetInt32(0);
			result.Doc_ID = AReader.GetInt32(1);
			result.Title = AReader.GetString(3);
			result.Created = AReader.GetDateTime(4);
			result.Modified = AReader.GetDateTime(5);
			result.Size = AReader.GetInt32(6);

			if (!AReader.IsDBNull(7))
			{
				// Outside standalone mode the lock holder's id is turned into a name with a
				// separate DEVELOPER query for each locked item. In standalone mode any lock is
				// reported as the current OS user.
				if (!_configuration.StandAlone)
				{
					result.LockedBy = GetStringValue("SELECT NAME FROM DEVELOPER WHERE DEVELOPER_ID = " + AReader.GetInt32(7).ToString());
				}
				else
				{
					result.LockedBy = Environment.UserName.ToString();
				}
			}
			else
			{
				result.LockedBy = "";
			}
			result.Language = AReader.GetInt32(8);
			// A NULL ISINSYNC counts as in sync. Otherwise the value is trimmed and uppercased
			// first, so "t " also counts as true.
			if (AReader.IsDBNull(9))
			{
				result.InSync = true;
			}
			else
			{
				result.InSync = (AReader.GetString(9).Trim().ToUpper() == "T");
			}
			if (AReader.IsDBNull(10))
			{
				result.ShortDescription = "";
			}
			else
			{
				// SUMMARY is read as raw bytes and decoded as UTF-8 text.
				byte[] i = (byte[])AReader.GetValue(10);
				result.ShortDescription = new string(System.Text.Encoding.UTF8.GetChars(i));
			}

			return result;
		}

			/// <summary>
			/// Returns one item by its id, or null when no row matches.
			/// </summary>
			public virtual DocItemInfo GetDocItem(int ADocItemID)
			{

				DocItemInfo result = null;

				FbConnection connection = GetConnection();
				try
				{
					FbTransaction transaction = connection.BeginTransaction();
					try
					{
						string sql = "SELECT DOCITEM_ID, DOC_ID, NULL, TITLE, CREATED, MODIFIED, DATASIZE, LOCKEDBY, LANGUAGE, ISINSYNC, SUMMARY FROM DOCITEM WHERE DOCITEM_ID = @AID";

						FbCommand cmd = new FbCommand(sql, connection, transaction);
						cmd.Parameters.Add("@AID", FbDbType.Integer);
						cmd.Parameters[0].Value = ADocItemID;
						FbDataReader reader = cmd.ExecuteReader();
						try
						{
							while (reader.Read())
							{
								result = GetDocItemInfoFromReader(reader);
							} // while
						} // try

						finally
						{
							reader.Close();
							cmd.Dispose();
						} // finally

						transaction.Commit();
					} // try

					catch
					{
						transaction.Rollback();
						throw;
					} // catch
				} // try

				finally
				{
					CloseConnection(connection);
				} // finally

				return result;

			}

			/// <summary>
			/// Returns the item of a document in one language, or null when none exists. The
			/// fallback overload below relies on that null.
			/// </summary>
			public virtual DocItemInfo GetDocItem(int ADocID, int ALangID)
			{

				DocItemInfo result = null;

				FbConnection connection = GetConnection();
				try
				{
					FbTransaction transaction = connection.BeginTransaction();
					try
					{
						string sql = "SELECT DOCITEM_ID, DOC_ID, NULL, TITLE, CREATED, MODIFIED, DATASIZE, LOCKEDBY, LANGUAGE, ISINSYNC, SUMMARY " +
			  "FROM DOCITEM WHERE DOC_ID = @ADOCID AND LANGUAGE = @ALANGID";

						FbCommand cmd = new FbCommand(sql, connection, transaction);
						cmd.Parameters.Add("@ADOCID", FbDbType.Integer);
						cmd.Parameters.Add("@ALANGID", FbDbType.Integer);
						cmd.Parameters[0].Value = ADocID;
						cmd.Parameters[1].Value = ALangID;
						FbDataReader reader = cmd.ExecuteReader();
						try
						{
							while (reader.Read())
							{
								result = GetDocItemInfoFromReader(reader);
							} // while
						} //try

						finally
						{
							reader.Close();
							cmd.Dispose();
						} // finally
						transaction.Commit();
					} // try

					catch
					{
						transaction.Rollback();
						throw;
					} // catch
				} // try
				finally
				{
					CloseConnection(connection);

				} // finally

				return result;
			}

			/// <summary>
			/// Returns a DocItem for the specified language. If a docitem in the specified langauge doesn't exist returns the default
			/// language DocItem (for a disable sync requirement).
			/// </summary>
			public DocItemInfo GetDocItem(int ADocID, int ALangID, int ADefaultLangID)
			{
				// Tries the requested language, then the default language, then the document's
				// DefaultDocItemID fetched through GetDoc. Each step opens its own connection and
				// transaction.
				DocItemInfo result = null;
				result = GetDocItem(ADocID, ALangID);
				if (result == null)
				{
					result = GetDocItem(ADocID, ADefaultLangID);
				}

				if (result == null)
				{
					result = GetDocItem(GetDoc(ADocID).DefaultDocItemID);
				}
				return result;
			}

			/// <summary>
			/// Gives the integer code stored in DOC.DOCUMENT_TYPE; stImage gives 4, for example.
			/// Values not listed fall to 0, the same as stNone, so the mapping must stay in step
			/// with data already stored.
			/// </summary>
			private int DocumentTypeToInt(DocumentType ADocType)
			{
				DocumentType docType = ADocType;
				switch (docType)
				{
					case DocumentType.stNone:
						return 0;
					case DocumentType.stHTML:
						return 1;
					case DocumentType.stScriptedHTML:
						return 2;
					case DocumentType.stText:
						return 3;
					case DocumentType.stImage:
						return 4;
					case DocumentType.stBinary:
						return 5;
					case DocumentType.stLibcssjs:
						return 6;
					case DocumentType.stXML:
						return 7;
					default:
						return 0;
				}
			}

			/// <summary>
			/// Changes a document's type, clears titles for some types and keeps manual INDEXVALUE
			/// ordering consistent, then signals the change. A CoreException becomes the returned
			/// Status; other exceptions propagate.
			/// </summary>
			public Status SetDocType(int ADocID, DocumentType ADocType)
			{
				Status Result;
				try
				{
					// The lock check runs before any read or update.
					CheckDocNotLocked(ADocID);

					DocInfo doc = GetDoc(ADocID);

					bool resetIndex;
					bool wantOrderByName;
					FolderInfo parNode = GetFolder(doc.ParentFolderID);
					resetIndex = false;
					wantOrderByName = false;
					// In folders not ordered by name, only HTML and Libcssjs documents carry an
					// INDEXVALUE. Leaving that group sets resetIndex, entering it sets
					// wantOrderByName, and moving between the two indexed types cancels both.
					if (!parNode.OrderFilesByName)
					{
						if (ADocType == DocumentType.stLibcssjs || ADocType == DocumentType.stHTML)
						{
							wantOrderByName = true;
						}

						if (doc.DocumentType == DocumentType.stLibcssjs || doc.DocumentType == DocumentType.stHTML)
						{
							resetIndex = true;
						}

						if (wantOrderByName)
						{
							if (resetIndex)
							{
								wantOrderByName = false;
								resetIndex = false;
							}
						}
					}

					DoUpdate("UPDATE DOC SET DOCUMENT_TYPE=" + DocumentTypeToInt(ADocType) + " WHERE DOC_ID=@AID", ADocID);

					// For Image, Binary and XML the title of every language item of the document
					// is set to empty.
					switch (ADocType)
					{
						case DocumentType.stImage:
							DoUpdate("UPDATE DOCITEM SET TITLE = '' WHERE DOC_ID = " + ADocID);
							break;
						case DocumentType.stBinary:
						case DocumentType.stXML:
							DoUpdate("UPDATE DOCITEM SET TITLE = '' WHERE DOC_ID = " + ADocID);
							break;
					}

					if (resetIndex)
					{
						// Closes the gap left by the document. If it sat at index 3 and was
						// changed from HTML to Image, siblings at 4 and 5 become 3 and 4, and its
						// own index becomes NULL.
						DoUpdate("UPDATE DOC SET INDEXVALUE = INDEXVALUE - 1 WHERE FOLDER = " + doc.ParentFolderID + " AND INDEXVALUE > " + doc.Index);
						DoUpdate("UPDATE DOC SET INDEXVALUE = NULL WHERE DOC_ID = " + doc.ID);
					}
					else
					{
						if (wantOrderByName)
						{
							// A document entering the indexed group gets the index
							// GetNewIndexForDoc returns for its parent folder.
							DoUpdate("UPDATE DOC SET INDEXVALUE = " + GetNewIndexForDoc(doc.ParentFolderID) + " WHERE DOC_ID = " + doc.ID);
						}
					}

					// The change is signalled only after all updates have run.
					SignalDocModified(ADocID);

					Result = Status.OK;
				}
				catch (CoreException ae)
				{
					Result = ae.Status;
				}
				return Result;
			}

			/// <summary>
			/// Runs Project.GetProject in its own connection and transaction.
			/// </summary>
			public virtual ProjectInfo GetProject(int projectID)
			{
				ProjectInfo result = null;
				FbConnection connection = GetConnection();
				try
				{
					FbTransaction transaction = connection.BeginTransaction();
					try
					{
						result = Project.GetProject(projectID, transaction);
						transaction.Commit();
					}
					catch
					{
						transaction.Rollback();
						throw;
					}
				}
				finally
				{
					CloseConnection(connection);
				}

				return result;
			}

			/// <summary>
			/// Builds a local or FTP DeployInfo from the project's row marked DEPLOY_DEFAULT = '1'.
			/// Returns null when there is no such row or DEPLOY_TYPE is neither 1 nor 2; with
			/// several marked rows, the last one read wins.
			/// </summary>
			public virtual DeployInfo GetDefaultDeploy(int AProjectID)
			{
				DeployInfo result = null;

				FbConnection connection = GetConnection();
				try
				{
					FbTransaction transaction = connection.BeginTransaction();
					try
					{
						string sql = "SELECT DEPLOY_TYPE, HTTPBASE, FIELD1, FIELD2, FIELD3, FIELD4, FIELD5, FIELD6, DESCRIPTION, DEPLOY_DEFAULT, DEPLOY_ID, OUTPUTTYPE, PROJECT_ID, EXTENSION " +
						"FROM DEPLOY WHERE PROJECT_ID = " + AProjectID.ToString() + " AND DEPLOY_DEFAULT = '1'";

						FbCommand cmd = new FbCommand(sql, connection, transaction);
						FbDataReader reader = cmd.ExecuteReader();
						try
						{
							while (reader.Read())
							{
								// Ensures the extension has a leading dot: "html" becomes ".html",
								// ".htm" stays as is, and an empty extension stays empty.
								string ext = reader.GetString(13);
								if (ext.Length > 0 && !ext.StartsWith("."))
								{
									ext = "." + ext;
								}
								switch (reader.GetInt32(0))
								{
									// Type 1 is a local deploy, and its FIELD1 column (ordinal 2)
									// becomes Location.
									case 1:
										result = new DeployLocalInfo();
										result.ID = reader.GetInt32(10);
										result.Name = reader.GetString(8);
										result.Default = (reader.GetString(9).Trim() == "1");
										result.StartUrl = reader.GetString(1);
										result.ProjectID = reader.GetInt32(12);
										result.Extension = ext;
										((DeployLocalInfo)result).Location = reader.GetString(2);
										break;

									// Type 2 is FTP. FIELD1 gives the host, FIELD2 the port,
									// FIELD3 the user, FIELD5 the remote root and FIELD6 the
									// passive flag. Int32.Parse makes a non-numeric port throw,
									// which triggers the rollback.
									case 2:
										DeployFTPInfo ftpResult = new DeployFTPInfo();
										ftpResult.ID = reader.GetInt32(10);
										ftpResult.Name = reader.GetString(8);
										ftpResult.Default = (reader.GetString(9).Trim() == "1");
										ftpResult.Host = reader.GetString(2);
										ftpResult.Port = Int32.Parse(reader.GetString(3));
										ftpResult.Username = reader.GetString(4);
										// Password is not read from the row; a fixed string of
										// asterisks is returned instead.
										ftpResult.Password = "************";
										ftpResult.RemoteRoot = reader.GetString(6);
										ftpResult.Passive = (reader.GetString(7) == "1");
										ftpResult.StartUrl = reader.GetString(1);
										ftpResult.ProjectID = reader.GetInt32(12);
										ftpResult.Extension = ext;
										result = ftpResult;
										break;
								}
							}
						}
						finally
						{
							reader.Close();
							cmd.Dispose();
						}
						transaction.Commit();
						// The return sits inside the try, so the finally still closes the
						// connection after the commit.
						return result;
					}
					catch
					{
						transaction.Rollback();
						throw;
					}
				}
				finally
				{
					CloseConnection(connection);
				}
			}


			/// <summary>
			/// Same mapping as GetDefaultDeploy, but chosen by DEPLOY_ID. Returns null when the row
			/// is missing or its type is neither 1 nor 2.
			/// </summary>
			public DeployInfo GetDeploy(int ADeployID)
			{
				DeployInfo result = null;

				FbConnection connection = GetConnection();
				try
				{
					FbTransaction transaction = connection.BeginTransaction();
					try
					{
						string sql = "SELECT DEPLOY_TYPE, HTTPBASE, FIELD1, FIELD2, FIELD3, FIELD4, FIELD5, FIELD6, DESCRIPTION, DEPLOY_DEFAULT, DEPLOY_ID, OUTPUTTYPE, PROJECT_ID, EXTENSION " +
						"FROM DEPLOY WHERE DEPLOY_ID = " + ADeployID.ToString() + " ORDER BY DESCRIPTION";

						FbCommand cmd = new FbCommand(sql, connection, transaction);
						FbDataReader reader = cmd.ExecuteReader();
						try
						{
							while (reader.Read())
							{
								string ext = reader.GetString(13);
								if (ext.Length > 0 && !ext.StartsWith("."))
								{
									ext = "." + ext;
								}

								switch (reader.GetInt32(0))
								{
									// NOTE: 1 = local

									case 1:
										result = new DeployLocalInfo();
										result.ID = reader.GetInt32(10);
										result.Name = reader.GetString(8);
										result.Default = (reader.GetString(9).Trim() == "1");
										result.StartUrl = reader.GetString(1);
										result.ProjectID = reader.GetInt32(12);
										result.Extension = ext;
										((DeployLocalInfo)result).Location = reader.GetString(2);
										break;
									case 2:
										DeployFTPInfo ftpResult = new DeployFTPInfo();
										ftpResult.ID = reader.GetInt32(10);

										ftpResult.Name = reader.GetString(8);
										ftpResult.Default = (reader.GetString(9).Trim() == "1");
										ftpResult.Host = reader.GetString(2);
										ftpResult.Port = Int32.Parse(reader.GetString(3));
										ftpResult.Username = reader.GetString(4);
										ftpResult.Password = "************";
										ftpResult.RemoteRoot = reader.GetString(6);
										ftpResult.Passive = (reader.GetString(7) == "1");
										ftpResult.StartUrl = reader.GetString(1);
										ftpResult.ProjectID = reader.GetInt32(12);
										ftpResult.Extension = ext;
										result = ftpResult;
										break;
								}
							}
						}

						finally
						{
							reader.Close();
							cmd.Dispose();
						}
						transaction.Commit();
						return result;
					}
					catch
					{
						transaction.Rollback();
						throw;
					}
				}
				finally
				{
					CloseConnection(connection);
				}
			}

			/// <summary>
			/// Returns one language by id, or null when no row matches.
			/// </summary>
			public LanguageInfo GetLanguage(int ALangID)
			{
				LanguageInfo result = null;
				FbConnection connection = GetConnection();
				try
				{
					FbTransaction transaction = connection.BeginTransaction();
					try
					{
						string sql = "SELECT LANGUAGE_ID, ENGLISHNAME, NATIONALNAME, ISOCODE FROM LANGUAGE WHERE LANGUAGE_ID = @AID";

						FbCommand cmd = new FbCommand(sql, connection, transaction);
						cmd.Parameters.Add("@AID", FbDbType.Integer);
						cmd.Parameters[0].Value = ALangID;
						FbDataReader reader = cmd.ExecuteReader();
						try
						{
							while (reader.Read())
							{
								result = new LanguageInfo();
								result.ID = reader.GetInt32(0);
								result.EnglishName = reader.GetString(1);
								result.NationalName = reader.GetString(2);
								result.ISOCode = reader.GetString(3);
							}
						}

						finally
						{
							reader.Close();
							cmd.Dispose();
						}
						transaction.Commit();
					}
					catch
					{
						transaction.Rollback();
						throw;
					}
				}
				finally
				{
					CloseConnection(connection);
				}
				return result;
			}

			/// <summary>
			/// Compares ISO codes in upper case on both sides, matching SetLanguage, which stores
			/// them uppercased; "en" finds "EN".
			/// </summary>
			public LanguageInfo GetLanguage(string AISOCode)
			{
				LanguageInfo result = null;
				FbConnection connection = GetConnection();
				try
				{
					FbTransaction transaction = connection.BeginTransaction();
					try
					{
						string sql = "SELECT LANGUAGE_ID, ENGLISHNAME, NATIONALNAME, ISOCODE FROM LANGUAGE WHERE UPPER(ISOCODE) = @AISOCODE";

						FbCommand cmd = new FbCommand(sql, connection, transaction);
						cmd.Parameters.Add("@AISOCODE", FbDbType.VarChar);
						cmd.Parameters[0].Value = AISOCode.ToUpper();
						FbDataReader reader = cmd.ExecuteReader();
						try
						{
							while (reader.Read())
							{
								result = new LanguageInfo();
								result.ID = reader.GetInt32(0);
								result.EnglishName = reader.GetString(1);
								result.NationalName = reader.GetString(2);
								result.ISOCode = reader.GetString(3);
							}
						}

						finally
						{
							reader.Close();
							cmd.Dispose();
						}
						transaction.Commit();
					}
					catch
					{
						transaction.Rollback();
					}
				}
				finally
				{
					CloseConnection(connection);
				}
				return result;
			}

			/// <summary>
			/// Saves a language. A positive ID updates the existing row; otherwise the row is
			/// inserted with a new id from the GUNIQUE_ID generator, and that id is written into
			/// ALang.ID. Returns Status.OK on success.
			/// </summary>
			public Status SetLanguage(LanguageInfo ALang)
			{
				int originalID = ALang.ID;
				FbConnection connection = GetConnection();
				try
				{
					FbTransaction transaction = connection.BeginTransaction();
					try
					{
						string sql;

						if (ALang.ID > 0)
						{
							sql = "UPDATE LANGUAGE SET ENGLISHNAME = @AENGLISHNAME, NATIONALNAME = @ANATIONALNAME, ISOCODE = @AISOCODE WHERE LANGUAGE_ID = @AID";
						}
						else
						{
							sql = "INSERT INTO LANGUAGE (LANGUAGE_ID, ENGLISHNAME, NATIONALNAME , ISOCODE) VALUES ( @AID, @AENGLISHNAME, @ANATIONALNAME, @AISOCODE )";
							// The new id is taken inside the same transaction and stored on the
							// caller's object before the insert runs.
							ALang.ID = GetNewID("GUNIQUE_ID", transaction);
						}

						FbCommand cmd = new FbCommand(sql, connection, transaction);
						cmd.Parameters.Add("@AID", FbDbType.Integer);
						cmd.Parameters.Add("@AENGLISHNAME", FbDbType.VarChar);
						cmd.Parameters.Add("@ANATIONALNAME", FbDbType.VarChar);
						cmd.Parameters.Add("@AISOCODE", FbDbType.VarChar);
						cmd.Parameters[0].Value = ALang.ID;
						cmd.Parameters[1].Value = ALang.EnglishName;
						cmd.Parameters[2].Value = ALang.NationalName;
						cmd.Parameters[3].Value = ALang.ISOCode.ToUpper();
						cmd.ExecuteNonQuery();
						cmd.Dispose();
						transaction.Commit();
						return Status.OK;
					}
					catch
					{
						transaction.Rollback();
						ALang.ID = originalID;
						Status s = Status.ERROR;
						s.Message = "Duplicate value";
						return s;
					}
				}
				finally
				{
					CloseConnection(connection);
				}
			}

			public void RemoveLanguage(int ALangID)
			{

			}

	}
}
