/*
 * Reads document records from a Firebird database through a caller-supplied transaction and writes
 * edits back. The single-document lookups run queries that select the same fourteen columns in the
 * same order, and each maps the first result row to a DocInfo through GetDocInfoFromReader. The
 * bulk loaders fill a ProjectDS document table in two passes: first the documents recorded in
 * DEPLOYEDDOC for a publishing location, then the rest. Loading one document also registers a
 * template row and loads missing ancestor folders. UpdateDocument writes the editable fields and
 * then clears the document's deployment records, which the loaders read as unpublished.
 */
using System;
using System.Data;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio.Backend.DataAccess {
	public class Document {
		
		/// <summary>
		/// Stored values 0 to 7 map to a DocumentType; any other value, for example 9 or -1, falls
		/// back to FileDownload, which is also the default used for a null type column.
		/// </summary>
		internal static DocumentType IntToDocumentType(int ADocType) {
			switch (ADocType)	{
				case 0:
					return DocumentType.FileDownload;
				case 1:
					return DocumentType.HTML;
				case 2:
					return DocumentType.Form;
				case 3:
					return DocumentType.File;
				case 4:
					return DocumentType.Template;
				case 5:
					return DocumentType.BinaryVariable;
				case 6:
					return DocumentType.Pasta;
				case 7:
					return DocumentType.TextVariable;
			}
			return DocumentType.FileDownload;
		}
		
		/// <summary>
		/// FileDownload and Pasta documents are labelled by their upper-cased file extension, dot
		/// included, so "report.pdf" gives ".PDF" and a name without an extension gives an empty
		/// string.
		/// </summary>
		public static string GetDocumentTypeName(ProjectDS.DocumentRow doc)  {
			switch (IntToDocumentType(doc.DocumentTypeID)) {
				case DocumentType.HTML:
					return "Document";
				case DocumentType.Form:
					return "Form";
				case DocumentType.File:
					return "Binary File";
				case DocumentType.Template:
					return "Template";
				case DocumentType.BinaryVariable:
					return "Variable";
				case DocumentType.TextVariable:
					return "Text Variable";
				case DocumentType.FileDownload:
				case DocumentType.Pasta:
					return Path.GetExtension(doc.Name).ToUpper();
				default:
					return "Unknown";
			}
		}

		/// <summary>
		/// Column positions are fixed: 0 ID, 1 name, 2 folder, 3 unique ref, 4 type, 5 default
		/// item, 6 description, 7 hidden flag, 8 template, 9 project, 10 index, 11 RSS flag, 12
		/// stylesheet, 13 default language. Columns 0 to 3, 7 and 13 are read without a null check.
		/// </summary>
		internal static DocInfo GetDocInfoFromReader(FbDataReader AReader) {
			DocInfo doc = null;
			
			doc = new DocInfo();
			doc.ID = AReader.GetInt32(0);
			doc.Name = AReader.GetString(1);
			doc.ParentFolderID = AReader.GetInt32(2);	
			doc.UniqueRef = AReader.GetString(3);
								
			if (AReader.IsDBNull(4)) doc.DocumentType = DocumentType.FileDownload;
			else doc.DocumentType = IntToDocumentType(AReader.GetInt32(4));
			
			// Queries that do not join DOCITEM select a literal NULL here, so DefaultDocItemID
			// stays unset for them.
			if (!AReader.IsDBNull(5)) doc.DefaultDocItemID = AReader.GetInt32(5);
			
			if (!AReader.IsDBNull(6)) {
				doc.ShortDescription = AReader.GetString(6);
				// Descriptions are cut to 50 characters, so a 72-character text keeps its first
				// 50.
				if (doc.ShortDescription.Length > 50) doc.ShortDescription = doc.ShortDescription.Substring(0, 50);
			}
			
			// Only an exact "T" counts as hidden; the value is compared without trimming.
			doc.IsHidden = AReader.GetString(7) == "T";
			
			// -1 marks a missing template here, and likewise a missing project, index or
			// stylesheet below.
			if (AReader.IsDBNull(8)) doc.Template = -1;
			else doc.Template = AReader.GetInt32(8);
			
			if (AReader.IsDBNull(9)) doc.ProjectID = -1;
			else doc.ProjectID = AReader.GetInt32(9);
			
			if (AReader.IsDBNull(10)) doc.Index = -1;
			else doc.Index = AReader.GetInt32(10);
			
			doc.ShouldBeDeployed = true;
			
			// A null or any value other than "F" leaves the document in the RSS feed.
			if (AReader.IsDBNull(11)) doc.IncludeInRSSFeed = true;
			else doc.IncludeInRSSFeed = AReader.GetString(11) != "F";
			
			if (AReader.IsDBNull(12)) doc.CSS = -1;
			else doc.CSS = AReader.GetInt32(12);

			doc.DefaultLanguage = AReader.GetInt32(13);

			return doc;
		}

		/// <summary>
		/// Returns the first match in the folder, or null. In the case-insensitive form both sides
		/// are upper-cased, so "Index.html" matches a stored "INDEX.HTML".
		/// </summary>
		public static DocInfo GetDocumentByName(int folderID, string docName, bool caseSensitive, FbTransaction tx) {
			DocInfo doc = null;
			string sql = String.Empty;
			
			if (caseSensitive) {
				sql = "SELECT DOC_ID, NAME, FOLDER, UNIQUEREF, DOCUMENT_TYPE, NULL, DESCRIPTION, ISHIDDEN, TEMPLATE_ID, PROJECT, INDEXVALUE, INCLUDEINRSSFEED, DOC.STYLESHEET, DOC.DEFAULTLANGUAGE FROM DOC WHERE FOLDER = @AFOLDERID AND NAME = @ANAME";
			} else {
				sql = "SELECT DOC_ID, NAME, FOLDER, UNIQUEREF, DOCUMENT_TYPE, NULL, DESCRIPTION, ISHIDDEN, TEMPLATE_ID, PROJECT, INDEXVALUE, INCLUDEINRSSFEED, DOC.STYLESHEET, DOC.DEFAULTLANGUAGE FROM DOC WHERE FOLDER = @AFOLDERID AND UPPER(NAME) = UPPER(@ANAME)";
			}
			
			FbCommand command = new FbCommand(sql, tx.Connection, tx);
			command.Parameters.Add("@AFOLDERID", FbDbType.Integer);
			command.Parameters.Add("@ANAME", FbDbType.VarChar);
			
			command.Parameters[0].Value = folderID;
			command.Parameters[1].Value = docName;
			
			// Reader and command are closed in the finally block even if mapping the row throws.
			FbDataReader reader = command.ExecuteReader();
			try {
				if (reader.Read()) {
					doc = GetDocInfoFromReader(reader);
				}
			} finally {
				reader.Close();
				command.Dispose();
			}
			
			return doc;
		}

		/// <summary>
		/// The inner join on DOCITEM in the default language means a document with no item in that
		/// language yields null, unlike GetByID, which reads DOC alone.
		/// </summary>
		public static DocInfo GetDoc(int ADocID, FbTransaction ATransaction) {
			DocInfo doc = null;
			
			string sql = @"SELECT DOC.DOC_ID, DOC.NAME, DOC.FOLDER, DOC.UNIQUEREF, 
DOC.DOCUMENT_TYPE, DOCITEM.DOCITEM_ID, DOC.DESCRIPTION, DOC.ISHIDDEN, DOC.TEMPLATE_ID, 
DOC.PROJECT, DOC.INDEXVALUE, DOC.INCLUDEINRSSFEED, DOC.STYLESHEET, DOC.DEFAULTLANGUAGE 
FROM DOC, DOCITEM WHERE DOC.DOC_ID = @AID 
      AND DOC.DOC_ID = DOCITEM.DOC_ID AND DOCITEM.LANGUAGE = DOC.DEFAULTLANGUAGE";
			
			FbCommand command = new FbCommand(sql, ATransaction.Connection, ATransaction);
			command.Parameters.Add("@AID", FbDbType.Integer);
			
			command.Parameters[0].Value = ADocID;
			
			FbDataReader reader = command.ExecuteReader();
			try {
				if (reader.Read()) doc = GetDocInfoFromReader(reader);
			} finally {
				reader.Close();
				command.Dispose();
			}
			
			return doc;
		}

		/// <summary>
		/// AWherePart is appended verbatim after AND, so it must be a complete condition; column
		/// names shared by both tables need the DOC. or DOCITEM. prefix. Only the first row is
		/// read.
		/// </summary>
		public static DocInfo GetDoc(string AWherePart, FbTransaction tx) {
			DocInfo doc = null;
			
			string sql = @"SELECT DOC.DOC_ID, DOC.NAME, DOC.FOLDER, DOC.UNIQUEREF, 
DOC.DOCUMENT_TYPE, DOCITEM.DOCITEM_ID, DOC.DESCRIPTION, DOC.ISHIDDEN, DOC.TEMPLATE_ID, 
DOC.PROJECT, DOC.INDEXVALUE, DOC.INCLUDEINRSSFEED, DOC.STYLESHEET, DOC.DEFAULTLANGUAGE 
FROM DOC, DOCITEM WHERE DOC.DOC_ID = DOCITEM.DOC_ID AND DOCITEM.LANGUAGE = DOC.DEFAULTLANGUAGE AND " 
				+ AWherePart;
			
			FbCommand command = new FbCommand(sql, tx.Connection, tx);
			FbDataReader reader = command.ExecuteReader();
			
			try	{
				if (reader.Read()) doc = GetDocInfoFromReader(reader);
			} finally {
				reader.Close();
				command.Dispose();
			}
			
			return doc;
		}

		/// <summary>
		/// Reads DOC without a join, so the document is found even without a default-language item,
		/// but DefaultDocItemID is left unset.
		/// </summary>
		public static  DocInfo GetByID(int ADocID, FbTransaction tx) {
			DocInfo doc = null;
						
			string sql = @"SELECT DOC.DOC_ID, DOC.NAME, DOC.FOLDER, DOC.UNIQUEREF, 
DOC.DOCUMENT_TYPE, NULL, DOC.DESCRIPTION, DOC.ISHIDDEN, DOC.TEMPLATE_ID, 
DOC.PROJECT, DOC.INDEXVALUE, DOC.INCLUDEINRSSFEED, DOC.STYLESHEET, DOC.DEFAULTLANGUAGE 
FROM DOC WHERE DOC.DOC_ID = @AID";
						
			FbCommand command = new FbCommand(sql, tx.Connection, tx);
			command.Parameters.Add("@AID", FbDbType.Integer);

			command.Parameters[0].Value = ADocID;

			FbDataReader reader = command.ExecuteReader();
			try	{
				if (reader.Read()) doc = GetDocInfoFromReader(reader);

			} finally {
				reader.Close();
				command.Dispose();
			}
			
			return doc;
		}
		
		/// <summary>
		/// Uses -1 as the publishing location ID.
		/// </summary>
		public static void LoadDocumentEntityByID(ProjectDS ds, FbTransaction tx, int documentID) {
			LoadDocumentEntityByID(ds, tx, documentID, -1);
		}
		
		public static void LoadDocumentEntityByID(ProjectDS ds, FbTransaction tx, int documentID, int publishingLocationID) {
			// The row must be loaded first so that FindByID below can see it.
			LoadDocumentRowByID(ds.Document, tx, documentID, publishingLocationID);
					
			ProjectDS.DocumentRow drow = ds.Document.FindByID(documentID);
			
			if (drow != null) {
				DocumentType dtype = IntToDocumentType(drow.DocumentTypeID);
				if (dtype == DocumentType.Template) {
					ds.Template.AddTemplateRow(drow.ID, drow);
				}
				EnsureFolders(drow, tx, ds);
			}
		
		}
		
		/// <summary>
		/// Walks up the folder chain, loading each folder missing from ds.Folder. It stops at a
		/// folder with no parent or at the first ancestor already loaded. Example: folder 7 is
		/// missing and its parent 3 is loaded, so only 7 is fetched.
		/// </summary>
		private static void EnsureFolders(ProjectDS.DocumentRow doc, FbTransaction tx, ProjectDS ds) {
			ProjectDS.FolderRow fld = doc.FolderRow;
			int folderID = doc.FolderID;

			while (fld == null) {
				Folder.LoadFolderEntityByID(folderID, tx, ds);
				fld = ds.Folder.FindByID(folderID);
				if (fld.IsParentFolderIDNull()) return;		// reached root
				folderID = fld.ParentFolderID;				// up one level
				fld = fld.FolderRowParent;
			}
		}
		
		/// <summary>
		/// The IN and NOT IN filters are complementary, so each matching document is found in
		/// exactly one pass, and the pass sets its deployed state. The condition on LANGUAGE also
		/// drops documents that have no item in their default language.
		/// </summary>
		public static void LoadDocumentRowByID(ProjectDS.DocumentDataTable table, FbTransaction tx, int documentID, int deployID) {
			string where = "WHERE DOC.DOC_ID = " + documentID
					+ " AND LANGUAGE = DOC.DEFAULTLANGUAGE AND ( DOC.DOC_ID IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = " + deployID + " ))";
			
			LoadDocumentsDetailInternal(table, tx, where, true);
			
			where = "WHERE DOC.DOC_ID = " + documentID
					+ "  AND LANGUAGE = DOC.DEFAULTLANGUAGE AND ( DOC.DOC_ID NOT IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = " + deployID + " ))";
			
			LoadDocumentsDetailInternal(table, tx, where, false );
		}
		
		public static void LoadDocumentRowsByProjectID(ProjectDS ds, FbTransaction tx, int projectID, int publishingLocationID) {
			string where = "WHERE DOC.PROJECT = " + projectID + " AND LANGUAGE = DOC.DEFAULTLANGUAGE AND ( DOC.DOC_ID IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = " + publishingLocationID + " ))";
			LoadDocumentsDetailInternal(ds.Document, tx, where, true);
			
			where = "WHERE DOC.PROJECT = " + projectID + "  AND LANGUAGE = DOC.DEFAULTLANGUAGE AND ( DOC.DOC_ID NOT IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = " + publishingLocationID + " ))";
			LoadDocumentsDetailInternal(ds.Document, tx, where, false);
		}
		
		/// <summary>
		/// The where argument must start with the WHERE keyword; it is appended directly after the
		/// LEFT JOIN.
		/// </summary>
		private static void LoadDocumentsDetailInternal(ProjectDS.DocumentDataTable table, FbTransaction tx, string where, bool isDeployed) {
			string sql = @"SELECT DOC.DOC_ID DOC_ID, FOLDER, NAME, UNIQUEREF, 
						   DESCRIPTION, DOCUMENT_TYPE, ISHIDDEN, TEMPLATE_ID, 
						   PROJECT, INDEXVALUE, INCLUDEINRSSFEED, DOCITEM.DOCITEM_ID DOCITEM_ID,
						   DOCITEM.DATASIZE DATASIZE,DOCITEM.LANGUAGE LANGUAGE,
						   ALWAYSDEPLOY, STYLESHEET, DEFAULTLANGUAGE 
						   FROM DOC LEFT JOIN DOCITEM ON DOCITEM.DOC_ID = DOC.DOC_ID "
							+ where;
			
			using (FbCommand command = new FbCommand(sql, tx.Connection, tx))
			{
				FbDataReader reader = command.ExecuteReader();
				while (reader.Read())
				{
					ProjectDS.DocumentRow row = table.NewDocumentRow();
										
					row.ID = reader.GetInt32(0);
					row.Name = reader.GetString(2);
					row.FolderID = reader.GetInt32(1);
					row.DocumentTypeID = reader.GetInt32(5);
					row.Description = reader.IsDBNull(4) ? "" : reader.GetString(4);
										
					// With no template, TemplateID is left unset and only the flag records the
					// absence.
					if (reader.IsDBNull(7))
					{
						row.ShouldUseTemplate = false;
					}
					else
					{
						row.TemplateID = reader.GetInt32(7);
						row.ShouldUseTemplate = true;
					}
					
					row.OrderNumber = reader.IsDBNull(9) ? 0 : reader.GetInt32(9);
					row.ShouldAlwaysPublish = reader.GetString(14) == "T" ? true : false;
					// Example: a deployed document with ALWAYSDEPLOY "F" gives false, while any
					// document found in the undeployed pass gives true.
					row.ShouldBePublished = row.ShouldAlwaysPublish || ! isDeployed;
					
					if (!reader.IsDBNull(10) && reader.GetString(10) == "F")
						row.ShouldIncludeInRSSFeedAndIterators = false;
					else
						row.ShouldIncludeInRSSFeedAndIterators = true;
						
					// DOCITEM_ID is read without a null check.
					row.DefaultDocumentItemID = reader.GetInt32(11);
					row.DocumentTypeName = GetDocumentTypeName(row);
					// Document 42 gets the identifier "{%URL.DOC.42%}".
					row.IWSIdentifier = "{%URL.DOC." + row.ID + "%}";
					
					// When the ID is already in the table the row is skipped, so a document loaded
					// by an earlier pass or call keeps its first values.
					if (table.FindByID(row.ID) == null) table.AddDocumentRow(row);
				}
			}
		}
		
		public static void UpdateDocument(ProjectDS.DocumentRow doc, FbTransaction tx) {
			
			// Only rows loaded from the database have an Original version. Changing such a row's
			// type to Template clears its TemplateID before saving, so the template link is not
			// kept.
			if (doc.HasVersion(DataRowVersion.Original)) {
				int oldDocType = (int) doc["DocumentTypeID", DataRowVersion.Original];
				int newDocType = doc.DocumentTypeID;
				
				if ((oldDocType != newDocType) && (IWSUtils.DocumentTypeFromInt(newDocType) == DocumentType.Template)) {
					doc.SetTemplateIDNull();
				}
			}
			
			string sql = @"update DOC set FOLDER=@FOLDER, NAME=@NAME, DESCRIPTION=@DESCRIPTION,
  DOCUMENT_TYPE=@DOCUMENT_TYPE, TEMPLATE_ID=@TEMPLATE_ID,INDEXVALUE=@INDEXVALUE, 
ALWAYSDEPLOY=@ALWAYSDEPLOY, INCLUDEINRSSFEED=@INCLUDEINRSSFEED  where DOC_ID=@DOC_ID";
																				
			using (FbCommand command = new FbCommand(sql, tx.Connection, tx))			{
				command.Parameters.Add("@FOLDER", doc.FolderID);
				command.Parameters.Add("@NAME", doc.Name);
				command.Parameters.Add("@DESCRIPTION", doc.Description);
				command.Parameters.Add("@DOCUMENT_TYPE", doc.DocumentTypeID);
				
				// A null TemplateID is written as SQL NULL.
				if (doc.IsTemplateIDNull()) command.Parameters.Add("@TEMPLATE_ID", null);
				else command.Parameters.Add("@TEMPLATE_ID", doc.TemplateID);

				command.Parameters.Add("@ALWAYSDEPLOY", doc.ShouldAlwaysPublish ? "T" : "F");
				command.Parameters.Add("@INCLUDEINRSSFEED", doc.ShouldIncludeInRSSFeedAndIterators ? "T" : "F");
				command.Parameters.Add("@DOC_ID", doc.ID);
				command.Parameters.Add("@INDEXVALUE", doc.OrderNumber);
				
				command.ExecuteNonQuery();					
			}
			
			// Any changes to the doc content, name, content type can only mean the item
			// needs to redeployed
			
			sql = "DELETE FROM DEPLOYEDDOC WHERE DOC_ID = " + doc.ID;
			
			// With the DEPLOYEDDOC rows gone, the next two-pass load sees the document as not
			// deployed, so ShouldBePublished becomes true.
			using (FbCommand command = new FbCommand(sql, tx.Connection, tx))			{
				command.ExecuteNonQuery();					
			}

		}
	}
}
