/*
 * Reads document item rows from the DOCITEM table into a ProjectDS.DocumentItemDataTable and
 * writes back an item's title and sync flag, all through a Firebird transaction the caller
 * supplies. The three load methods differ only in the WHERE clause they append to SELECT_SQL. Each
 * hands every result row to LoadDocItemsFromReader, which fills a new row by column position
 * before the row is added to the table. Because that mapping reads columns by index, SELECT_SQL
 * and LoadDocItemsFromReader must change together.
 */
using System.Text;
using FirebirdSql.Data.FirebirdClient;

namespace Torrerix.IntraWeb.Studio.Backend.DataAccess
{
	internal class DocumentItem
	{
		/// <summary>
		/// The inner join on DOC drops items whose DOC_ID has no document, and it supplies
		/// DOC.DEFAULTLANGUAGE as the last column. The left join keeps unlocked items, giving a
		/// null developer NAME when LOCKEDBY is null. The trailing space lets callers append a
		/// WHERE clause directly.
		/// </summary>
		const string SELECT_SQL = "SELECT DOCITEM_ID, DI.LOCKEDBY LOCKEDBYID, D.NAME LOCKEDBY, DI.DOC_ID, DI.TEMPLATE, DI.TITLE, DI.CREATED CREATED, "+
								"DI.MODIFIED, DI.DATASIZE, DI.LANGUAGE, DI.ISINSYNC, DI.SUMMARY, DOC.DEFAULTLANGUAGE " +
								"FROM DOCITEM DI left JOIN DEVELOPER D ON D.DEVELOPER_ID = DI.LOCKEDBY inner join DOC on DOC.DOC_ID = DI.DOC_ID ";

		/// <summary>
		/// Adds one row for every item of every document whose PROJECT equals projectID. Rows
		/// already in the table are not removed first.
		/// </summary>
		public static void LoadDocumentItemRowsByProjectID(ProjectDS.DocumentItemDataTable table, FbTransaction tx, int projectID)
		{
			string sql =SELECT_SQL+"WHERE DI.DOC_ID IN ( SELECT DOC_ID FROM DOC WHERE PROJECT = @PROJECT_ID )";
			FbCommand cmd = new FbCommand(sql, tx.Connection, tx);
			try
			{
				cmd.Parameters.Add("@PROJECT_ID", projectID);
				FbDataReader reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					ProjectDS.DocumentItemRow docItemRow=table.NewDocumentItemRow();
					LoadDocItemsFromReader(docItemRow, reader);
					table.AddDocumentItemRow(docItemRow);
				}
			} 
			finally
			{
				cmd.Dispose();
			}

		}

		/// <summary>
		/// Same load as LoadDocumentItemRowsByProjectID, but limited to the items of the single
		/// document documentID.
		/// </summary>
		public static void LoadDocumentItemRowsByDocumentID(ProjectDS.DocumentItemDataTable table, FbTransaction tx, int documentID)
		{
			string sql = SELECT_SQL +"WHERE DI.DOC_ID = " + documentID;
			FbCommand cmd = new FbCommand(sql, tx.Connection, tx);
			try
			{
				FbDataReader reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					ProjectDS.DocumentItemRow docItemRow=table.NewDocumentItemRow();
					LoadDocItemsFromReader(docItemRow, reader);
					table.AddDocumentItemRow(docItemRow);
				}
			} 
			finally
			{
				cmd.Dispose();
			}
		}


		/// <summary>
		/// Returns the row it added, or null when no item has that ID. Only the first reader row is
		/// used.
		/// </summary>
		public static ProjectDS.DocumentItemRow LoadDocumentItemRowByID(int documentItemID, FbTransaction tx, ProjectDS.DocumentItemDataTable table)
		{
			ProjectDS.DocumentItemRow docItemRow = null;
            // The filter is on DOCITEM_ID, so documentItemID is compared with item IDs here.
            string sql = SELECT_SQL + "WHERE DI.DOCITEM_ID = " + documentItemID;
			FbCommand cmd = new FbCommand(sql, tx.Connection, tx);
			try
			{
				FbDataReader reader = cmd.ExecuteReader();
				if (reader.Read())
				{
                    docItemRow = table.NewDocumentItemRow();
					LoadDocItemsFromReader(docItemRow, reader);
					table.AddDocumentItemRow(docItemRow);
				}
			} 
			finally
			{
				cmd.Dispose();
			}
			return docItemRow;
		}


      	/// <summary>
      	/// Fills docItem from the current reader row by column index. A null LOCKEDBY marks the
      	/// item unlocked and leaves LockedByUserID and LockedByName unset.
      	/// </summary>
      	private static void LoadDocItemsFromReader(ProjectDS.DocumentItemRow  docItem, FbDataReader reader)
		{
			// 0: DOCITEM_ID, 1: LOCKEDBY, 2: NAME, 3: DOC_ID, 4: TEMPLATE, 5: TITLE, 6: CREATED TIME STAMP,
			// 7: MODIFIED TIMESTAMP, 8: DATASIZE, 9: LANGUAGE , 10: isInSync, 11: summary
            docItem.DocumentID = reader.GetInt32(3);
			docItem.ID = reader.GetInt32(0);
			// Only the exact string F means out of sync; T or any other value reads as in sync,
			// which matches the T/F that Update writes.
			docItem.IsInSyncWithOtherItems= reader.GetString(10)!="F";
		
			docItem.LanguageID = reader.GetInt32(9);

			if (reader.IsDBNull(1)) 
			{
				docItem.IsLocked = false;
			}
			else 
			{
				docItem.LockedByUserID = reader.GetInt32(1);
				docItem.IsLocked = true;
				docItem.LockedByName = reader.GetString(2);
			}

			docItem.Size = reader.GetInt32(8);
			docItem.Title = reader.GetString(5);
			docItem.ModifiedDateTime = reader.GetDateTime(7);
			// SUMMARY arrives as raw bytes and is decoded as UTF-8. A null summary becomes an
			// empty string, so Summary is never null after loading.
			if (reader.IsDBNull(11))
				docItem.Summary = "";
			else
			{
				byte[] _summary = (byte[])reader.GetValue(11);				
				docItem.Summary = new string(Encoding.UTF8.GetChars(_summary));
			}
            // Next columns depends on the select statement above.
            int defaultLanguage = reader.GetInt32(12);
            // For example, an item with LanguageID 3 in a document whose DEFAULTLANGUAGE is 3 gets
            // IsDefault true; with DEFAULTLANGUAGE 1 it gets false.
            docItem.IsDefault = defaultLanguage == docItem.LanguageID;
		}

		/// <summary>
		/// Writes back only TITLE and ISINSYNC for the row with docItem.ID, storing the flag as T
		/// or F. Lock, language, size and summary values in the row are not saved here.
		/// </summary>
		public static void Update(ProjectDS.DocumentItemRow  docItem, FbTransaction tx)
		{
			const string DOCITEM_UPDATE_SQL = "update DOCITEM set TITLE = @TITLE, ISINSYNC = @ISINSYNC "+
				"where DOCITEM_ID = @DOCITEM_ID";
			FbCommand cmd = new FbCommand(DOCITEM_UPDATE_SQL, tx.Connection, tx);
			try 
			{
				cmd.Parameters.Add("@DOCITEM_ID", docItem.ID); //0
				cmd.Parameters.Add("@TITLE", docItem.Title); //5
				cmd.Parameters.Add("@ISINSYNC", docItem.IsInSyncWithOtherItems?"T":"F"); 
				cmd.ExecuteNonQuery();
			}
			 
			finally 
			{
				cmd.Dispose();
			}
		}

    }
}
