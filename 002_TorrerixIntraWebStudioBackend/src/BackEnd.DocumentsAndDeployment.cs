/*
 * Logs developers on and off against a Firebird repository, creates and removes projects and
 * roles, adds language versions and copies of documents, retargets templates, works out a
 * document's dependencies and whether it must always be republished, writes a folder's RSS feed,
 * starts and cancels background publishing runs, and resolves navigation targets between the pages
 * of a folder. Most data-changing methods share one pattern: open a connection, begin a
 * transaction, run parameterised commands, commit, roll back and rethrow on any exception, and
 * close the connection in finally. The user id that Login2 and LogOff set through SetUserID is
 * read back by CreateProject through GetUserID. Runs started by StartDeploy are kept in
 * FDeployContextList and found again by the hash code handed to the caller. The navigation methods
 * all derive their answers from the ordered file list of the document's folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Torrerix.Base.Jobs;
using FirebirdSql.Data.FirebirdClient;

namespace Torrerix.IntraWeb.Studio.Backend
{
	public partial class BackEnd
	{
		#region Log on

		/// <summary>
		/// Returns the developer whose user name (in any case) and password match, or null. Outside
		/// stand-alone mode a deactivated developer cannot log on; the stand-alone account is
		/// seeded inactive and is always user 1.
		/// </summary>
		public UserInfo Login2(string AUsername, string APassword)
		{
			// Stays null when no row matches, or when outside stand-alone mode every matching row
			// is inactive; the method then returns null without calling SetUserID.
			UserInfo result = null;
			FbConnection con = GetConnection();
			try
			{
				FbTransaction trans = con.BeginTransaction();
				try
				{
					// UPPER on both sides makes the user name match regardless of case, so "Admin"
					// finds a stored "ADMIN"; the password must match exactly.
					string SQL = "SELECT DEVELOPER_ID, USERNAME, ISDBADMIN, EMAIL, NAME, ISACTIVE FROM DEVELOPER " +
					             "WHERE UPPER(USERNAME) = UPPER(@AUSERNAME) AND USERPASS = @AUSERPASS";
					FbCommand cmd = new FbCommand(SQL, con, trans);
					cmd.Parameters.Add("@AUSERNAME", FbDbType.VarChar);
					cmd.Parameters.Add("@AUSERPASS", FbDbType.VarChar);
					cmd.Parameters[0].Value = AUsername;
					cmd.Parameters[1].Value = APassword;
					FbDataReader reader = cmd.ExecuteReader();
					try
					{
						// If several rows pass, each pass overwrites result, so the last accepted
						// row wins.
						while (reader.Read())
						{
							// ISACTIVE is a 'T' flag; NULL or any other value counts as inactive.
							bool active = !reader.IsDBNull(5) && reader.GetString(5) == "T";
							// Inactive rows are skipped only outside stand-alone mode.
							if (!active && !_configuration.StandAlone)
								continue;

							result = new UserInfo();
							result.ID = reader.GetInt32(0);
							result.Username = reader.GetString(1);
							// In stand-alone mode user 1 is a repository admin whatever ISDBADMIN
							// holds.
							result.IsRepositoryAdmin = reader.GetString(2) == "T" || (_configuration.StandAlone && result.ID == 1);
							result.Email = reader.IsDBNull(3) ? "" : reader.GetString(3);
							result.FullName = reader.IsDBNull(4) ? "" : reader.GetString(4);
						}
					}
					finally
					{
						// Reader and command are released in finally even when reading throws,
						// before the transaction is committed or rolled back.
						reader.Close();
						cmd.Dispose();
					}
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
				CloseConnection(con);
			}

			// A failed logon does not touch the id set earlier.
			if (result != null)
				SetUserID(result.ID);
			return result;
		}

		public void LogOff()
		{
			// -1 means nobody is logged on; CreateProject tests GetUserID() > 0, so a project
			// created after LogOff gets no project admin.
			SetUserID(-1);
		}

		public RegistrationInfo SetLicense(string ALicense)
		{
			return LicenseManager.SetLicense(ALicense);
		}

		#endregion

		#region Projects and roles

		/// <summary>
		/// Creates the project row, its root folder (named after the project), its default language
		/// and, when someone is logged on, makes that developer its project admin.
		/// </summary>
		public ProjectInfo CreateProject(string AName, string AShortName, int ADefaultLanguageID)
		{
			// The limit, both name checks and the duplicate test all run before any transaction,
			// so a failure throws with nothing written.
			CheckMaxWebsites(true);
			CheckValidName(AName, true);
			CheckValidName(AShortName, false);
			// The full name and the short name must both be unused; a clash on either raises the
			// same exception.
			if (ProjectExists(AName) || ShortProjectExists(AShortName))
				throw new ObjectAlreadyExistsException("A project with that name already exists.");

			int projectID;
			FbConnection con = GetConnection();
			try
			{
				FbTransaction trans = con.BeginTransaction();
				try
				{
					projectID = GetNewID("GUNIQUE_ID", trans);
					// The root folder id is drawn first because the PROJECT row stores it in
					// ROOTFOLDER.
					int rootFolderID = GetNewID("GFOLDERS_ID", trans);

					FbCommand cmd = new FbCommand("INSERT INTO PROJECT (PROJECT_ID, NAME, SHORTNAME, ROOTFOLDER, DEFAULTLANGUAGE, DEFAULTDOCUMENTNAME, DESCRIPTION) " +
						"VALUES (@APROJECT, @ANAME, @ASHORTNAME, @AROOT, @ALANGUAGE, @ADEFAULTDOC, @ADESCRIPTION)", con, trans);
					cmd.Parameters.Add("@APROJECT", projectID);
					cmd.Parameters.Add("@ANAME", AName);
					cmd.Parameters.Add("@ASHORTNAME", AShortName);
					cmd.Parameters.Add("@AROOT", rootFolderID);
					cmd.Parameters.Add("@ALANGUAGE", ADefaultLanguageID);
					// Every new project gets "Default" as its default document name, which
					// GetFolderDefaultDoc looks up in each folder.
					cmd.Parameters.Add("@ADEFAULTDOC", "Default");
					cmd.Parameters.Add("@ADESCRIPTION", "");
					cmd.ExecuteNonQuery();
					cmd.Dispose();

					// The root folder has the project's name as both NAME and TITLE and shares the
					// project's default language.
					cmd = new FbCommand("INSERT INTO FOLDER (FOLDER_ID, NAME, TITLE, PROJECT, DEFAULTLANGUAGE) " +
						"VALUES (@AID, @ANAME, @ATITLE, @APROJECT, @ALANGUAGE)", con, trans);
					cmd.Parameters.Add("@AID", rootFolderID);
					cmd.Parameters.Add("@ANAME", AName);
					cmd.Parameters.Add("@ATITLE", AName);
					cmd.Parameters.Add("@APROJECT", projectID);
					cmd.Parameters.Add("@ALANGUAGE", ADefaultLanguageID);
					cmd.ExecuteNonQuery();
					cmd.Dispose();

					cmd = new FbCommand("INSERT INTO PROJECTHASLANG (PROJECTHASLANG_ID, PROJECT_ID, LANGUAGE_ID) VALUES (@AID, @APROJECT, @ALANGUAGE)", con, trans);
					cmd.Parameters.Add("@AID", GetNewID("GUNIQUE_ID", trans));
					cmd.Parameters.Add("@APROJECT", projectID);
					cmd.Parameters.Add("@ALANGUAGE", ADefaultLanguageID);
					cmd.ExecuteNonQuery();
					cmd.Dispose();

					// With nobody logged on this block is skipped and only the project, folder and
					// language rows are written.
					if (GetUserID() > 0)
					{
						cmd = new FbCommand("INSERT INTO PROJECTHASDEVELOPER (PROJECTHASDEV_ID, DEVELOPER_ID, PROJECT_ID, ISPROJECTADMIN) VALUES (@AID, @ADEVELOPER, @APROJECT, 'T')", con, trans);
						cmd.Parameters.Add("@AID", GetNewID("GUNIQUE_ID", trans));
						cmd.Parameters.Add("@ADEVELOPER", GetUserID());
						cmd.Parameters.Add("@APROJECT", projectID);
						cmd.ExecuteNonQuery();
						cmd.Dispose();
					}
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
				CloseConnection(con);
			}
			// Read back after commit so the caller gets the stored project.
			return GetProject(projectID);
		}

		/// <summary>
		/// Deletes the project's folder tree with its documents, then its publishing locations,
		/// roles, languages, developer assignments and the project row, in one transaction.
		/// </summary>
		public void RemoveProject(int AProjectID)
		{
			// The root folder is checked before the transaction opens; a locked root folder stops
			// the removal with nothing deleted.
			ProjectInfo project = GetProject(AProjectID);
			CheckValidFolderID(project.RootFolderID);
			CheckFolderNotLocked(project.RootFolderID);

			FbConnection con = GetConnection();
			try
			{
				FbTransaction trans = con.BeginTransaction();
				try
				{
					// The folder tree goes first inside the same transaction, so a failing DELETE
					// below rolls the folder deletion back as well.
					InternalDeleteFolder(project.RootFolderID, trans);

					// Rows that point at a deploy, role or project are removed before the row they
					// point at, and PROJECT comes last.
					string[] statements = new string[] {
						"DELETE FROM DEPLOYEDDOC WHERE DEPLOY_ID IN (SELECT DEPLOY_ID FROM DEPLOY WHERE PROJECT_ID = @AID)",
						"DELETE FROM DEPLOY WHERE PROJECT_ID = @AID",
						"DELETE FROM FOLDERHASROLEDEF WHERE ROLEDEF IN (SELECT ROLEDEF_ID FROM ROLEDEF WHERE PROJECT = @AID)",
						"DELETE FROM ROLEDEF WHERE PROJECT = @AID",
						"DELETE FROM PROJECTHASLANG WHERE PROJECT_ID = @AID",
						"DELETE FROM PROJECTHASDEVELOPER WHERE PROJECT_ID = @AID",
						"DELETE FROM PROJECT WHERE PROJECT_ID = @AID" };
					foreach (string SQL in statements)
					{
						FbCommand cmd = new FbCommand(SQL, con, trans);
						// Every statement has the single parameter @AID, so Parameters[0] is
						// always it.
						cmd.Parameters.Add("@AID", FbDbType.Integer);
						cmd.Parameters[0].Value = AProjectID;
						cmd.ExecuteNonQuery();
						cmd.Dispose();
					}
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
				CloseConnection(con);
			}
		}

		public Status CreateNewRole(int projectID, string name, out ProjectDS deltaDS)
		{
			// An out parameter must be assigned on every path; the catch below resets it so a
			// failed call never hands back a partial delta.
			deltaDS = null;
			try
			{
				// An invalid name throws here and is turned into a Status by the outer catch.
				CheckValidName(name, true);

				FbConnection con = GetConnection();
				try
				{
					FbTransaction trans = con.BeginTransaction();
					try
					{
						FbCommand cmd = new FbCommand("INSERT INTO ROLEDEF (ROLEDEF_ID, PROJECT, NAME) VALUES (@ROLEDEF_ID, @PROJECT, @NAME)", con, trans);
						cmd.Parameters.Add("@ROLEDEF_ID", GetNewID("GUNIQUE_ID", trans));
						cmd.Parameters.Add("@PROJECT", projectID);
						cmd.Parameters.Add("@NAME", name);
						cmd.ExecuteNonQuery();
						cmd.Dispose();

						// Built inside the same transaction, so the delta already contains the new
						// role before commit.
						deltaDS = GenerateDeltaDS(trans, projectID);
						trans.Commit();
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
					CloseConnection(con);
				}
			}
			catch (Exception e)
			{
				// Any exception, including one rethrown after rollback, reaches the caller only as
				// a Status.
				deltaDS = null;
				return Status.FromException(e);
			}
		}

		#endregion

		#region Documents

		public DocItemInfo CreateDocItem(int ADocID, int AProjectID, int ALangID)
		{
			// Same as the four-argument overload with an empty title.
			return CreateDocItem(ADocID, AProjectID, ALangID, "");
		}

		/// <summary>
		/// Adds the language version ALangID to a document. The item starts empty; it counts as in
		/// sync only when it is the document's default language.
		/// </summary>
		public DocItemInfo CreateDocItem(int ADocID, int AProjectID, int ALangID, string ATitle)
		{
			// One item per document and language; a second item in the same language is refused.
			if (GetDocItem(ADocID, ALangID) != null)
				throw new ObjectAlreadyExistsException("The document already exists in this language.");
			DocInfo doc = GetFastDoc(ADocID);
			if (doc == null)
				throw new InvalidItemException("The specified document does not exist.");

			int docItemID;
			FbConnection con = GetConnection();
			try
			{
				FbTransaction trans = con.BeginTransaction();
				try
				{
					docItemID = GetNewID("GUNIQUE_ID", trans);
					// DATASIZE starts at 0 because the item is created without content.
					FbCommand cmd = new FbCommand("INSERT INTO DOCITEM (DOCITEM_ID, DOC_ID, LANGUAGE, TITLE, DATASIZE, ISINSYNC, CREATED, MODIFIED) " +
						"VALUES (@AID, @ADOCID, @ALANGUAGE, @ATITLE, 0, @AINSYNC, @ACREATED, @AMODIFIED)", con, trans);
					cmd.Parameters.Add("@AID", docItemID);
					cmd.Parameters.Add("@ADOCID", ADocID);
					cmd.Parameters.Add("@ALANGUAGE", ALangID);
					cmd.Parameters.Add("@ATITLE", ATitle == null ? "" : ATitle);
					// Example: for a document whose default language is 1, an item in language 1
					// is stored with ISINSYNC 'T', one in language 2 with 'F'.
					cmd.Parameters.Add("@AINSYNC", BoolToStr(doc.DefaultLanguage == ALangID));
					cmd.Parameters.Add("@ACREATED", DateTime.Now);
					cmd.Parameters.Add("@AMODIFIED", DateTime.Now);
					cmd.ExecuteNonQuery();
					cmd.Dispose();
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
				CloseConnection(con);
			}

			// Signalled only after commit, then the new item is read back by its id.
			SignalDocModified(ADocID);
			return GetDocItem(docItemID);
		}

		/// <summary>
		/// Copies a document with every language version into ADestination. An empty name keeps the
		/// original one; a name already taken there gets "Copy of " in front until it is free.
		/// </summary>
		public DocInfo CopyDocument(int ADocID, int ADestination, string ANewName)
		{
			DocInfo source = CheckValidDocID(ADocID);
			string name = String.IsNullOrEmpty(ANewName) ? source.Name : ANewName;
			// Both documents and subfolders of the destination are checked; copying "News" where
			// "News" and "Copy of News" exist yields "Copy of Copy of News".
			while ((GetDocumentByName(ADestination, name, false) != null) || (GetFolder(ADestination, name) != null))
				name = "Copy of " + name;

			int projectID = GetProjectIDFromFolderID(ADestination);
			DocInfo copy = CreateDoc(ADestination, projectID, name, source.DocumentType);

			FbConnection con = GetConnection();
			try
			{
				FbTransaction trans = con.BeginTransaction();
				try
				{
					FbCommand cmd = new FbCommand("UPDATE DOC SET DESCRIPTION = @ADESCRIPTION, TEMPLATE_ID = @ATEMPLATE, STYLESHEET = @ACSS, " +
						"ISHIDDEN = @AHIDDEN, INCLUDEINRSSFEED = @ARSS WHERE DOC_ID = @AID", con, trans);
					cmd.Parameters.Add("@ADESCRIPTION", GetFileDescription(ADocID));
					// Ids of 0 or below mean no template or stylesheet and are stored as NULL.
					cmd.Parameters.Add("@ATEMPLATE", source.Template > 0 ? (object)source.Template : DBNull.Value);
					cmd.Parameters.Add("@ACSS", source.CSS > 0 ? (object)source.CSS : DBNull.Value);
					cmd.Parameters.Add("@AHIDDEN", BoolToStr(source.IsHidden));
					cmd.Parameters.Add("@ARSS", BoolToStr(source.IncludeInRSSFeed));
					cmd.Parameters.Add("@AID", copy.ID);
					cmd.ExecuteNonQuery();
					cmd.Dispose();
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
				CloseConnection(con);
			}

			foreach (IdNameDS.ListRow row in GetDocItemList(ADocID).List)
			{
				DocItemInfo item = GetDocItem(row.ID);
				// An item that already exists in the copy for this language is reused, since
				// CreateDocItem throws for an existing language.
				DocItemInfo target = GetDocItem(copy.ID, item.Language);
				if (target == null)
					target = CreateDocItem(copy.ID, projectID, item.Language, item.Title);

				// ContentRenderType.None passes the raw bytes through unrendered.
				InternalSetFileContent(target.ID, GetFileContentRaw(item.ID), ContentRenderType.None);
				SetDocItemTitle(target.ID, item.Title);
				SetDocItemSummary(target.ID, item.ShortDescription);
			}

			// Re-read so UpdateDependancies sees the description, template and flags written
			// above.
			copy = GetDoc(copy.ID);
			UpdateDependancies(copy);
			return copy;
		}

		/// <summary>
		/// Points every document of the project that uses AOldTemplateID at ANewTemplateID (the new
		/// template itself excepted), and with AIncludeFolders also the folders that have it as
		/// their default template.
		/// </summary>
		public void ReplaceTemplate(int AProjectID, int AOldTemplateID, int ANewTemplateID, bool AIncludeFolders)
		{
			FbConnection con = GetConnection();
			try
			{
				FbTransaction trans = con.BeginTransaction();
				try
				{
					// DOC_ID <> @ASELF keeps the new template from pointing at itself: replacing
					// 10 by 20 when document 20 uses template 10 leaves document 20 on 10.
					FbCommand cmd = new FbCommand("UPDATE DOC SET TEMPLATE_ID = @ANEW WHERE TEMPLATE_ID = @AOLD AND PROJECT = @APROJECT AND DOC_ID <> @ASELF", con, trans);
					cmd.Parameters.Add("@ANEW", ANewTemplateID);
					cmd.Parameters.Add("@AOLD", AOldTemplateID);
					cmd.Parameters.Add("@APROJECT", AProjectID);
					cmd.Parameters.Add("@ASELF", ANewTemplateID);
					cmd.ExecuteNonQuery();
					cmd.Dispose();

					if (AIncludeFolders)
					{
						cmd = new FbCommand("UPDATE FOLDER SET DEFAULT_TEMPLATE = @ANEW WHERE DEFAULT_TEMPLATE = @AOLD AND PROJECT = @APROJECT", con, trans);
						cmd.Parameters.Add("@ANEW", ANewTemplateID);
						cmd.Parameters.Add("@AOLD", AOldTemplateID);
						cmd.Parameters.Add("@APROJECT", AProjectID);
						cmd.ExecuteNonQuery();
						cmd.Dispose();
					}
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
				CloseConnection(con);
			}
			// Only the new template is signalled; the old one is not.
			SignalTemplateModified(ANewTemplateID);
		}

		/// <summary>
		/// A document whose content, or the content of a template above it, holds an iterator or a
		/// navigation tag shows other documents, so it is published on every run.
		/// </summary>
		public void FillAlwaysDeploy(DocInfo ADoc)
		{
			// Content is normalised and upper-cased before the search, so these upper-case
			// prefixes match tags written in any case.
			string[] tags = new string[] { "{%ITERATOR", "{%FIRST", "{%LAST", "{%UP", "{%ROOT", "{%PREVIOUS", "{%NEXT",
				"{%URL.FIRST", "{%URL.LAST", "{%URL.UP", "{%URL.ROOT", "{%URL.PREVIOUS", "{%URL.NEXT" };
			bool always = false;
			DocInfo doc = ADoc;
			// Follows the template chain at most ten levels and stops early once a tag is found; a
			// document using template 5, which uses template 8, which has none, is checked on
			// three levels.
			for (int depth = 0; (doc != null) && (depth < 10) && !always; depth++)
			{
				foreach (IdNameDS.ListRow row in GetDocItemList(doc.ID).List)
				{
					string content = IWSTagsProcessor.NormalizeIWSTags(FileContentToString(GetFileContentRaw(row.ID))).ToUpper();
					// Once always is true the remaining tags and items of this level are still
					// scanned, but the result cannot turn false again.
					foreach (string tag in tags)
						always = always || (content.IndexOf(tag) != -1);
				}
				// A template id of 0 or below ends the chain.
				doc = doc.Template > 0 ? GetDoc(doc.Template) : null;
			}

			FbConnection con = GetConnection();
			try
			{
				FbTransaction trans = con.BeginTransaction();
				try
				{
					FbCommand cmd = new FbCommand("UPDATE DOC SET ALWAYSDEPLOY = @AALWAYS WHERE DOC_ID = @AID", con, trans);
					// Written for ADoc alone, and cleared to false when no tag is found.
					cmd.Parameters.Add("@AALWAYS", BoolToStr(always));
					cmd.Parameters.Add("@AID", ADoc.ID);
					cmd.ExecuteNonQuery();
					cmd.Dispose();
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
				CloseConnection(con);
			}
		}

		public IDDS GetDependencies(DocInfo ADoc, int ADocItemID, byte[] AContent, bool AWithTemplate)
		{
			return GetDependencies(ADoc, ADocItemID, FileContentToString(AContent), AWithTemplate);
		}

		/// <summary>
		/// The documents the item refers to: every {%URL.DOC.n%} link and {%DOC.n.…%} property in
		/// its content and, with AWithTemplate, the document's template and stylesheet. Each id is
		/// listed once; the document itself is left out.
		/// </summary>
		public IDDS GetDependencies(DocInfo ADoc, int ADocItemID, string AContent, bool AWithTemplate)
		{
			List<int> ids = new List<int>();
			// "{%URL.DOC.42%}" and "{%DOC.42.TITLE%}" both yield 42; "{%DOC.42X" does not match,
			// because a '.' or '%' must follow the digits. Null content counts as empty.
			foreach (Match m in Regex.Matches(AContent ?? "", @"\{%(?:URL\.)?DOC\.(\d+)[.%]", RegexOptions.IgnoreCase))
				ids.Add(int.Parse(m.Groups[1].Value));
			if (AWithTemplate)
			{
				// Added even when 0; the filter below drops them.
				ids.Add(ADoc.Template);
				ids.Add(ADoc.CSS);
			}

			IDDS result = new IDDS();
			foreach (int id in ids)
			{
				// Ids of 0 or below, the document's own id and repeats are skipped; repeats are
				// found with a DataTable filter on the ID column.
				if ((id > 0) && (id != ADoc.ID) && (result.List.Select("ID = " + id).Length == 0))
					result.List.AddListRow(id);
			}
			return result;
		}

		#endregion

		#region Deployment

		public void MarkDocForDeployment(int ADocID)
		{
			// Marking for deployment is the same signal a content change sends.
			SignalDocModified(ADocID);
		}

		public void MarkAllForDeployment(int AProjectID)
		{
			// Deletes the project's DEPLOYEDDOC rows for every publishing location at once; no DOC
			// row is changed.
			DoUpdate("DELETE FROM DEPLOYEDDOC WHERE DOC_ID IN (SELECT DOC_ID FROM DOC WHERE PROJECT = @AID)", AProjectID);
		}

		/// <summary>
		/// The RSS 2.0 feed of a folder: its documents that go into the feed, in folder order, at
		/// most RSSNumberOfDocs of them, linked through the project's default publishing location.
		/// </summary>
		public Stream GenerateRSSStream(FolderInfo AFolder)
		{
			int projectID = GetProjectIDFromFolderID(AFolder.ID);
			DeployInfo deploy = GetDefaultDeploy(projectID);
			// -1 stands for no publishing location when the project has no default one.
			Renderer renderer = new Renderer(this, projectID, deploy == null ? -1 : deploy.ID, ContentRenderType.Deploy);
			renderer.Extension = "";

			MemoryStream result = new MemoryStream();
			// UTF8Encoding(false) writes no byte order mark before the XML declaration.
			XmlTextWriter writer = new XmlTextWriter(result, new UTF8Encoding(false));
			writer.WriteStartDocument();
			writer.WriteStartElement("rss");
			writer.WriteAttributeString("version", "2.0");
			writer.WriteStartElement("channel");
			// An empty folder title falls back to the folder name.
			writer.WriteElementString("title", AFolder.Title == "" ? AFolder.Name : AFolder.Title);
			writer.WriteElementString("link", renderer.GetFolderAbsoluteURL(AFolder.ID, projectID));
			writer.WriteElementString("description", AFolder.RSSDescription);

			int count = 0;
			foreach (IdNameDS.ListRow row in GetFileList(AFolder.ID, true).List)
			{
				DocInfo doc = GetDoc(row.ID);
				if ((doc == null) || (doc.DocumentType != DocumentType.Document) || !doc.IncludeInRSSFeed)
					continue;
				// Only feed documents are counted: with RSSNumberOfDocs 3 the fourth qualifying
				// document ends the loop, and with 0 no item is written.
				if (count++ >= AFolder.RSSNumberOfDocs)
					break;

				DocItemInfo item = GetDocItem(doc.DefaultDocItemID);
				writer.WriteStartElement("item");
				writer.WriteElementString("title", item.Title == "" ? doc.Name : item.Title);
				writer.WriteElementString("link", renderer.GetDocumentAbsoluteURL(doc.ID, ""));
				writer.WriteElementString("description", item.ShortDescription);
				// Converted to UTC because the "r" format, RFC 1123 as RSS 2.0 pubDate expects,
				// does not convert by itself.
				writer.WriteElementString("pubDate", item.Modified.ToUniversalTime().ToString("r"));
				writer.WriteEndElement();
			}

			// Closes channel, then rss.
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Flush();
			// The writer is flushed but not closed, since closing an XmlTextWriter also closes its
			// stream; the position is rewound so the caller reads from the start.
			result.Position = 0;
			return result;
		}

		/// <summary>
		/// Starts publishing the project to ADeployID on its own thread. The Result is the id that
		/// GetDeployStatus and CancelDeploy take.
		/// </summary>
		public Status StartDeploy(int AProjectID, int ADeployID, PublishingScope AScope, int[] AExplicitList)
		{
			try
			{
				// A failed licence check or initialisation is returned as a Status before any
				// context exists.
				CheckLicense(AProjectID);
				InitForProjectDeployment(AProjectID);

				Renderer context = new Renderer(this, AProjectID, ADeployID, ContentRenderType.Deploy);
				context.TypesToDeploy = AScope;
				context.ExplicitList = AExplicitList;
				context.DeployEngine = new DeployEngineASPX(this, AProjectID, ADeployID, context);

				// CancelDeploy searches this list; the context's hash code, returned below, is its
				// key.
				FDeployContextList.Add(context);
				context.DeployEngine.Start();

				Status result = Status.OK;
				result.Result = context.GetHashCode();
				return result;
			}
			catch (Exception e)
			{
				return Status.FromException(e);
			}
		}

		public Status CancelDeploy(int AInstance)
		{
			// Linear search: the first context with that hash code is cancelled; if none matches,
			// INTERNAL_ERROR is returned with the id in the message.
			foreach (Renderer context in FDeployContextList)
			{
				if (context.GetHashCode() == AInstance)
				{
					context.DeployEngine.Cancel();
					return Status.OK;
				}
			}
			Status result = Status.INTERNAL_ERROR;
			result.Message = "Cannot find deploy context " + AInstance;
			return result;
		}

		#endregion

		#region Navigation

		/// <summary>
		/// AType as the Renderer's navigation tags number them: 0 FIRST, 1 LAST, 2 UP, 3 ROOT,
		/// 4 PREVIOUS, 5 NEXT, 6 CURRENT.
		/// </summary>
		public DocInfo GetNavDoc(DocInfo ADoc, int AType)
		{
			// Example: type 4 on the second page returns the first page; an unknown type returns
			// null.
			switch (AType)
			{
				case 0: return GetFirstDoc(ADoc);
				case 1: return GetLastDoc(ADoc);
				case 2: return GetUpDoc(ADoc);
				case 3: return GetRootDoc(ADoc);
				case 4: return GetPreviousDoc(ADoc);
				case 5: return GetNextDoc(ADoc);
				case 6: return ADoc;
				default: return null;
			}
		}

		/// <summary>
		/// The pages (documents of type Document) of the document's folder, in the folder's order.
		/// </summary>
		private List<DocInfo> GetNavDocs(DocInfo ADoc)
		{
			List<DocInfo> result = new List<DocInfo>();
			foreach (IdNameDS.ListRow row in GetFileList(ADoc.ParentFolderID, true).List)
			{
				DocInfo doc = GetDoc(row.ID);
				// Entries without a document or of another type are skipped, so navigation steps
				// only between pages.
				if ((doc != null) && (doc.DocumentType == DocumentType.Document))
					result.Add(doc);
			}
			return result;
		}

		private DocInfo GetSiblingDoc(DocInfo ADoc, int AOffset)
		{
			List<DocInfo> docs = GetNavDocs(ADoc);
			// A document that is not one of the folder's pages yields null.
			int index = docs.FindIndex(d => d.ID == ADoc.ID);
			if (index == -1)
				return null;
			index += AOffset;
			// With pages A, B, C: B plus 1 gives C; C plus 1 gives index 3, which is out of range,
			// so null.
			return (index >= 0) && (index < docs.Count) ? docs[index] : null;
		}

		public DocInfo GetFirstDoc(DocInfo ADoc)
		{
			List<DocInfo> docs = GetNavDocs(ADoc);
			return docs.Count > 0 ? docs[0] : null;
		}

		public DocInfo GetLastDoc(DocInfo ADoc)
		{
			List<DocInfo> docs = GetNavDocs(ADoc);
			return docs.Count > 0 ? docs[docs.Count - 1] : null;
		}

		public DocInfo GetNextDoc(DocInfo ADoc)
		{
			return GetSiblingDoc(ADoc, 1);
		}

		public DocInfo GetPreviousDoc(DocInfo ADoc)
		{
			return GetSiblingDoc(ADoc, -1);
		}

		/// <summary>
		/// A folder's default document, found the way the Renderer's folder iterator finds it: the
		/// project's default document name, else (manual order) the document at position 1.
		/// </summary>
		private DocInfo GetFolderDefaultDoc(int AFolderID, int AProjectID)
		{
			// A null default document name is searched as "".
			DocInfo doc = GetDocumentByName(AFolderID, GetProject(AProjectID).DefaultDocumentName ?? "", false);
			if ((doc == null) && !GetFolder(AFolderID).OrderFilesByName)
			{
				// Position 1 is used only in manual order; a result of -1 is taken as no document
				// there.
				int id = GetIntValue("SELECT DOC_ID FROM DOC WHERE FOLDER = @AFOLDER AND INDEXVALUE = 1", new FbParameter("@AFOLDER", AFolderID));
				if (id != -1)
					doc = GetDoc(id);
			}
			return doc;
		}

		/// <summary>
		/// The default document of the document's folder; from that default document itself, the
		/// default document of the parent folder.
		/// </summary>
		public DocInfo GetUpDoc(DocInfo ADoc)
		{
			// Example: folder F with default page D inside folder P with default page Q: from any
			// other page of F, Up is D; from D itself it is Q; from the default page of the root
			// folder it is null.
			DocInfo doc = GetFolderDefaultDoc(ADoc.ParentFolderID, ADoc.ProjectID);
			if ((doc != null) && (doc.ID != ADoc.ID))
				return doc;
			FolderInfo folder = GetFolder(ADoc.ParentFolderID);
			if (folder.ParentFolderID > 0)
				return GetFolderDefaultDoc(folder.ParentFolderID, ADoc.ProjectID);
			return null;
		}

		public DocInfo GetRootDoc(DocInfo ADoc)
		{
			// May be null when the root folder has no default document.
			return GetFolderDefaultDoc(GetProject(ADoc.ProjectID).RootFolderID, ADoc.ProjectID);
		}

		#endregion
	}
}
