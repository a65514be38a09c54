/*
 * Reads and writes rows of the FOLDER table inside a caller-supplied Firebird transaction and maps
 * them to and from the typed ProjectDS and ProjectTreeDS folder rows. Every loader builds a SELECT
 * over COLUMNS_TO_LOAD_SQL and passes each reader row to LoadFolderRowFromRader, which relies on
 * that column order. The entity loaders also pull in a folder's own default template document
 * through Document. On the write side, UpdateFolders inserts rows added to a tree dataset,
 * UpdateFolderProperties checks for a sibling name clash before its update, and
 * MoveFolderToProject re-homes a folder and its direct documents. Nothing here commits, so the
 * caller owns the transaction.
 */
using System;
using System.Data;

using FirebirdSql.Data.FirebirdClient;

using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio;

namespace Torrerix.IntraWeb.Studio.Backend.DataAccess
{
  internal class Folder
  {
    /// <summary>
    /// Column order is load-bearing: LoadFolderRowFromRader reads these by position 0 to 15, so any
    /// change here must be matched there.
    /// </summary>
    private const string COLUMNS_TO_LOAD_SQL = "FOLDER_ID, NAME, PARENTFOLDER, INHERITTEMPLATE, DEFAULT_TEMPLATE, TITLE, INDEXVALUE, ORDERSUBFOLDERSBYNAME, " +
      "ORDERFILESBYNAME, RSSDEPLOY, RSSNUMBEROFDOCSTOSHOW, RSSDESCRIPTION, EXCLUDEFROMITERATOR, DEFAULTLANGUAGE, PROJECT, ISPRIVATEFOLDER";

    /// <summary>
    /// Returns one past the highest INDEXVALUE among the children of AFolderID. With no children
    /// MAX yields NULL, so the result is 1; with children at 3 and 7 it is 8.
    /// </summary>
    public static int GetNewIndexForFolderInternal(int AFolderID, FbTransaction tx)
    {
      int newIndex = 0;

      FbCommand cmd = new FbCommand("SELECT MAX(INDEXVALUE) FROM FOLDER WHERE PARENTFOLDER = " + AFolderID, tx.Connection, tx);
      FbDataReader reader = cmd.ExecuteReader();

      if (reader.Read())
      {
        if (!reader.IsDBNull(0))
        {
          newIndex = reader.GetInt32(0);
        }
      }
      reader.Close();

      cmd.Dispose();

      return newIndex + 1;
    }

    /// <summary>
    /// Inserts every folder row in the Added state, renumbering its client-side ID to a newly
    /// issued database ID first.
    /// </summary>
    public static void UpdateFolders(FbTransaction tx, ProjectTreeDS ds, int projectID)
    {
      Project.GetProject(projectID, tx);

      // Added rows are taken in ascending FolderID order, and each one's children are repointed
      // before its insert. A child handled later therefore already carries its parent's real ID.
      DataRow[] deletedRows = ds.Folder.Select("", "FolderID", DataViewRowState.Added);

      foreach (DataRow drDeleted in deletedRows)
      {
        ProjectTreeDS.FolderRow rowDeleted = (ProjectTreeDS.FolderRow)drDeleted;
        int idDeleted = rowDeleted.FolderID;
        int nid = BackEnd.GetNewID("GFOLDERS_ID", tx);
        rowDeleted.FolderID = nid;
        // Children still holding the old client-side ID as ParentFolderID are switched to the new
        // ID.
        DataRow[] rows = ds.Folder.Select("ParentFolderID = " + idDeleted);
        foreach (DataRow dr in rows)
        {
          ProjectTreeDS.FolderRow row = (ProjectTreeDS.FolderRow)dr;
          row.ParentFolderID = nid;
        }

        string query = "INSERT INTO FOLDER(FOLDER_ID, NAME, PARENTFOLDER, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, " +
        "INDEXVALUE, TITLE, PROJECT, DEFAULTLANGUAGE, ISPRIVATEFOLDER) VALUES (@AID, @ANAME, @APARENTFOLDER, @AOFOLDERS, @AOFILES, @AINDEX, " +
        "@ATITLE, @APROJECT, @ADEFAULTLANGUAGE, @ISPRIVATEFOLDER)";

        FbCommand cmd = new FbCommand(query, tx.Connection, tx);

        cmd.Parameters.Add("@AID", FbDbType.Integer);
        cmd.Parameters.Add("@ANAME", FbDbType.VarChar);
        cmd.Parameters.Add("@APARENTFOLDER", FbDbType.Integer);
        cmd.Parameters.Add("@AOFOLDERS", FbDbType.VarChar);
        cmd.Parameters.Add("@AOFILES", FbDbType.VarChar);
        cmd.Parameters.Add("@AINDEX", FbDbType.Integer);
        cmd.Parameters.Add("@ATITLE", FbDbType.VarChar);
        cmd.Parameters.Add("@APROJECT", FbDbType.Integer);
        cmd.Parameters.Add("@ADEFAULTLANGUAGE", FbDbType.Integer);
        cmd.Parameters.Add("@ISPRIVATEFOLDER", FbDbType.VarChar);

        cmd.Parameters[0].Value = rowDeleted.FolderID;
        cmd.Parameters[1].Value = rowDeleted.Name;

        // When ParentFolderID or Index is null the parameter value is left unset rather than given
        // an explicit value.
        if (!rowDeleted.IsParentFolderIDNull())
        {
          cmd.Parameters[2].Value = rowDeleted.ParentFolderID;
        }
        cmd.Parameters[3].Value = BackEnd.BoolToStr(rowDeleted.OrderSubfoldersByName);
        cmd.Parameters[4].Value = BackEnd.BoolToStr(rowDeleted.OrderFilesByName);

        if (!rowDeleted.IsIndexNull())
        {
          cmd.Parameters[5].Value = rowDeleted.Index;
        }
        // TITLE is filled from the row's Name, not from a separate title field.
        cmd.Parameters[6].Value = rowDeleted.Name;
        cmd.Parameters[7].Value = projectID;
        cmd.Parameters[8].Value = rowDeleted.DefaultLanguage;
        cmd.Parameters[9].Value = BackEnd.BoolToStr(rowDeleted.IsPrivateFolder);

        cmd.ExecuteNonQuery();
        cmd.Dispose();
      }
    }

    public static void LoadFolderEntitiesByProjectID(int projectID, ProjectDS ds, FbTransaction tx)
    {
      String where = "PROJECT = " + projectID;
      LoadFolderEntitiesInternal(where, ds, tx);
    }

    /// <summary>
    /// Appends matching folders to ds.Folder, skipping any whose ID is already present. For each
    /// folder that does not inherit and names its own default template, it loads that document too,
    /// unless ds.Document already holds it.
    /// </summary>
    private static void LoadFolderEntitiesInternal(String where, ProjectDS ds, FbTransaction tx)
    {
      String query = "SELECT " + COLUMNS_TO_LOAD_SQL + " FROM FOLDER WHERE " + where;
      using (FbCommand cmd = new FbCommand(query, tx.Connection, tx))
      {
        FbDataReader reader = cmd.ExecuteReader();
        while (reader.Read())
        {
          ProjectDS.FolderRow folderRow = ds.Folder.NewFolderRow();
          LoadFolderRowFromRader(reader, folderRow);

          // A folder row already in the table keeps its existing values, and the freshly read row
          // is discarded. The template check below still runs for it.
          if (ds.Folder.FindByID(folderRow.ID) == null)
            ds.Folder.AddFolderRow(folderRow);

          if (!folderRow.ShouldInheritParentProperties && !folderRow.IsDefaultTemplateIDNull())
          {
            // load the entity from storage if there is no loaded entity
            int docID = folderRow.DefaultTemplateID;
            if (ds.Document.FindByID(docID) == null)
              Document.LoadDocumentEntityByID(ds, tx, docID);
          }
        }
      }
    }

    /// <summary>
    /// Unlike the entity loaders, this adds every matching row without checking the table for an
    /// existing ID and loads no template documents.
    /// </summary>
    public static void LoadFolderRowsByProjectID(ProjectDS.FolderDataTable table, FbTransaction tx, int projectID)
    {
      String query = "SELECT " + COLUMNS_TO_LOAD_SQL + " FROM FOLDER WHERE PROJECT = @PROJECT_ID";

      FbCommand cmd = new FbCommand(query, tx.Connection, tx);

      try
      {
        cmd.Parameters.Add("@PROJECT_ID", projectID);

        FbDataReader reader = cmd.ExecuteReader();
        while (reader.Read())
        {
          ProjectDS.FolderRow folderRow = table.NewFolderRow();
          LoadFolderRowFromRader(reader, folderRow);

          table.AddFolderRow(folderRow);
        }
      }
      finally
      {
        cmd.Dispose();
      }
    }

    public static void LoadFolderEntityByID(int folderID, FbTransaction tx, ProjectDS ds)
    {
      String where = "FOLDER_ID = " + folderID;
      LoadFolderEntitiesInternal(where, ds, tx);
    }

    /// <summary>
    /// Returns the added row, or null when no folder has that ID.
    /// </summary>
    public static ProjectDS.FolderRow LoadFolderRowByID(int folderID, FbTransaction tx, ProjectDS.FolderDataTable table)
    {
      ProjectDS.FolderRow folderRow = null;

      String query = "SELECT " + COLUMNS_TO_LOAD_SQL + " FROM FOLDER WHERE FOLDER_ID=" + folderID;

      FbCommand cmd = new FbCommand(query, tx.Connection, tx);
      FbDataReader reader = cmd.ExecuteReader();

      if (reader.Read())
      {
        folderRow = table.NewFolderRow();
        LoadFolderRowFromRader(reader, folderRow);
        table.AddFolderRow(folderRow);
      }

      cmd.Dispose();
      return folderRow;
    }

    /// <summary>
    /// Fills a row from one reader record positioned by COLUMNS_TO_LOAD_SQL. The T/F flag columns
    /// are turned into booleans, some of them inverted.
    /// </summary>
    private static void LoadFolderRowFromRader(FbDataReader reader, ProjectDS.FolderRow folder)
    {
      folder.ID = reader.GetInt32(0);
      folder.Name = reader.GetString(1);
      if (!reader.IsDBNull(2))
        folder.ParentFolderID = reader.GetInt32(2);
      // Any value other than "F", not only "T", means the folder inherits.
      folder.ShouldInheritParentProperties = reader.GetString(3) != "F";
      if (!reader.IsDBNull(4))
        folder.DefaultTemplateID = reader.GetInt32(4);
      folder.Title = reader.GetString(5);
      folder.OrderNumber = reader.IsDBNull(6) ? 0 : reader.GetInt32(6);
      // Inverted mapping: "F" in ORDERSUBFOLDERSBYNAME means ordered, so "F" gives true.
      // UpdateFolderProperties writes the inverse, so a true flag is stored back as "F".
      folder.SubfoldersAreOrdered = (reader.GetString(7) == "F") ? true : false;
      folder.DocumentsAreOrdered = (reader.GetString(8) == "F") ? true : false;
      folder.ShouldPublishRSSFeed = reader.GetString(9) == "T";
      // A NULL limit means unlimited; 20 is kept as the value shown if limiting is switched on. On
      // save an unlimited folder writes NULL again, so the 20 is never stored.
      if (reader.IsDBNull(10))
      {
        folder.RSSFeedItemNumberLimit = 20;
        folder.ShouldLimitRSSFeedItemNumber = false;
      }
      else
      {
        folder.RSSFeedItemNumberLimit = reader.GetInt32(10);
        folder.ShouldLimitRSSFeedItemNumber = true;
      }
      folder.RSSFeedDescription = reader.GetString(11);
      // A NULL EXCLUDEFROMITERATOR counts as not excluded; only "T" excludes.
      if (reader.IsDBNull(12))
      {
        folder.ShouldExcludeFromIterators = false;
      }
      else
      {
        folder.ShouldExcludeFromIterators = (reader.GetString(12) == "T");
      }
      folder.DefaultLanguageID = reader.GetInt32(13);
      folder.ProjectID = reader.GetInt32(14);

      folder.IsPrivateFolder = (reader.GetString(15) == "T");

      // Placeholder token for the folder's URL; folder 42 gives "{%URL.FOLDER.42%}".
      folder.IWSIdentifier = "{%URL.FOLDER." + folder.ID + "%}";
    }

    /// <summary>
    /// Moves a folder under the root folder of the target project, found by a subquery on PROJECT.
    /// It then sets PROJECT on documents whose FOLDER is the moved folder. Subfolders and their
    /// documents are not changed by these two statements.
    /// </summary>
    public static void MoveFolderToProject(int folderToMoveID, int targetProjectID, FbTransaction tx)
    {
      string query = "update FOLDER set PROJECT = " + targetProjectID + ", PARENTFOLDER = " +
        "(select ROOTFOLDER from PROJECT where PROJECT_ID=" + targetProjectID + ") where FOLDER_ID = " + folderToMoveID;

      // Update the moved folder
      FbCommand cmd = new FbCommand(query, tx.Connection, tx);
      try
      {
        cmd.ExecuteNonQuery();
      }
      finally
      {
        (cmd as IDisposable)?.Dispose();
      }

      // Update documents
      query = "update DOC set PROJECT = " + targetProjectID + " where FOLDER = " + folderToMoveID;
      FbCommand cmd2 = new FbCommand(query, tx.Connection, tx);
      try
      {
        cmd2.ExecuteNonQuery();
      }
      finally
      {
        (cmd2 as IDisposable)?.Dispose();
      }
    }

    /// <summary>
    /// Throws if another folder under the same parent has the same name, ignoring case; the
    /// folder's own ID is excluded, so renaming it to itself passes.
    /// </summary>
    private static void ValidateFolder(ProjectDS.FolderRow folder, FbTransaction tx)
    {
      // Query below finds any other folder with the same name under the same parent folder,
      // in which case we have a name conflict
      string validateNameCmdQuery = "select FOLDER_ID from FOLDER where PARENTFOLDER = @PARENTFOLDER and FOLDER_ID <> @FOLDER_ID and upper(NAME) = upper(@NAME)";
      using (FbCommand cmd = new FbCommand(validateNameCmdQuery, tx.Connection, tx))
      {
        // With a null parent the comparison PARENTFOLDER = NULL matches no row in SQL, so no clash
        // is reported for such folders.
        cmd.Parameters.Add("@PARENTFOLDER", folder.IsParentFolderIDNull() ? (object)DBNull.Value : folder.ParentFolderID);
        cmd.Parameters.Add("@FOLDER_ID", folder.ID);
        cmd.Parameters.Add("@NAME", folder.Name);
        var reader = cmd.ExecuteReader();
        try
        {
          if (reader.Read())
            throw CoreException.Error("Folder with the same name already exists.");
        }
        finally
        {
          reader.Close();
        }
      }
    }

    /// <summary>
    /// Validation runs first and throws before any update, leaving the row unchanged on a name
    /// clash. DEFAULTLANGUAGE, EXCLUDEFROMITERATOR, PROJECT and PARENTFOLDER are not written by
    /// this update.
    /// </summary>
    public static void UpdateFolderProperties(ProjectDS.FolderRow folder, FbTransaction tx)
    {
      // Validate folder (perform server-side checks)
      ValidateFolder(folder, tx);

      // Query below modifies 1 row (folder we are making changes to)
      string query = "update FOLDER set NAME = @NAME, TITLE = @TITLE, INHERITTEMPLATE = @INHERITTEMPLATE, DEFAULT_TEMPLATE = @DEFAULT_TEMPLATE, " +
        "ORDERSUBFOLDERSBYNAME=@ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME=@ORDERFILESBYNAME,INDEXVALUE=@INDEXVALUE," +
        "RSSDEPLOY=@RSSDEPLOY, RSSNUMBEROFDOCSTOSHOW=@RSSNUMBEROFDOCSTOSHOW, RSSDESCRIPTION=@RSSDESCRIPTION, ISPRIVATEFOLDER=@ISPRIVATEFOLDER where FOLDER_ID = @FOLDER_ID";
      FbCommand cmd = new FbCommand(query, tx.Connection, tx);
      try
      {
        cmd.Parameters.Add("@FOLDER_ID", folder.ID);
        cmd.Parameters.Add("@NAME", folder.Name);
        cmd.Parameters.Add("@TITLE", folder.Title);

        cmd.Parameters.Add("@INHERITTEMPLATE", folder.ShouldInheritParentProperties ? "T" : "F");
        if (folder.IsDefaultTemplateIDNull())
        {
          cmd.Parameters.Add("@DEFAULT_TEMPLATE", null);
        }
        else
        {
          cmd.Parameters.Add("@DEFAULT_TEMPLATE", folder.DefaultTemplateID);
        }
        // Inverse of the mapping in LoadFolderRowFromRader: an ordered folder is stored as "F".
        cmd.Parameters.Add("@ORDERSUBFOLDERSBYNAME", folder.SubfoldersAreOrdered ? "F" : "T");
        cmd.Parameters.Add("@ORDERFILESBYNAME", folder.DocumentsAreOrdered ? "F" : "T");
        cmd.Parameters.Add("@INDEXVALUE", folder.OrderNumber);
        cmd.Parameters.Add("@RSSDEPLOY", folder.ShouldPublishRSSFeed ? "T" : "F");
        // When the limit is off NULL is stored, which LoadFolderRowFromRader reads back as the
        // default 20 with limiting disabled.
        if (folder.ShouldLimitRSSFeedItemNumber)
        {
          cmd.Parameters.Add("@RSSNUMBEROFDOCSTOSHOW", folder.RSSFeedItemNumberLimit);
        }
        else
        {
          cmd.Parameters.Add("@RSSNUMBEROFDOCSTOSHOW", null);
        }
        cmd.Parameters.Add("@RSSDESCRIPTION", folder.RSSFeedDescription);
        cmd.Parameters.Add("@ISPRIVATEFOLDER", BackEnd.BoolToStr(folder.IsPrivateFolder));
        cmd.ExecuteNonQuery();
      }
      finally
      {
        cmd.Dispose();
      }
    }
  }
}
