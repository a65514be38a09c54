/*
 * Keeps the PROJECTHASLANG link table, which marks the languages enabled for a project, in step
 * with ProjectDS language rows, and reads those rows back. UpdateLanguage compares a row's
 * IsEnabled flag with whether a link exists and then inserts or deletes links so the two agree.
 * Two counting queries serve a per-project language limit. LoadLanguageRowsByProjectID lists
 * linked languages first and unlinked ones second, and sets IsEnabled from the group each row came
 * from.
 */
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using FirebirdSql.Data.FirebirdClient;

using FbCommand = FirebirdSql.Data.FirebirdClient.FbCommand;
using FbDataReader = FirebirdSql.Data.FirebirdClient.FbDataReader;
using FbParameter = FirebirdSql.Data.FirebirdClient.FbParameter;
using FbTransaction = FirebirdSql.Data.FirebirdClient.FbTransaction;

namespace Torrerix.IntraWeb.Studio.Backend.DataAccess
{
  class Language
  {
    public static void UpdateLanguage(ProjectDS.LanguageRow language, int projectID, FbTransaction tx)
    {
      EnsureLanguageIsEnabledForProjectState(language, projectID, tx);
    }
    #region MAX language count
    /// <summary>
    /// Returns the projects that use more than the specified number of languages
    /// </summary>   
    public static int[] GetProjectsWithLanguageCountExceedingAGivenLimit(FbTransaction tx, int languageCountLimit)
    {
      // The inner join leaves out projects with no links at all. With a limit of 3, a project with
      // 4 links is returned and one with exactly 3 is not.
      string query = @"select p.PROJECT_ID from PROJECT p inner join PROJECTHASLANG phl on p.PROJECT_ID = phl.PROJECT_ID group by p.PROJECT_ID having count(phl.LANGUAGE_ID) > " + languageCountLimit;
      using (var cmd = new FbCommand(query, tx.Connection, tx))
      {
        var results = new List<int>();
        FbDataReader rd = cmd.ExecuteReader();
        while (rd.Read())
        {
          int projectID = rd.GetInt32(0);
          results.Add(projectID);
        }
        return results.ToArray();
      }
    }

    /// <summary>
    /// Returns the number of languages in the specified project
    /// </summary>   
    public static int GetNumberOfLanguagesForProject(int projectID, FbTransaction tx)
    {
      string query = @"SELECT COUNT(*) FROM PROJECTHASLANG WHERE PROJECT_ID = " + projectID;
      using (var cmd = new FbCommand(query, tx.Connection, tx))
      {
        // ExecuteScalar returns the count as an object, so it is converted to int here.
        return System.Convert.ToInt32(cmd.ExecuteScalar());
      }
    }
    #endregion
    #region Local Helpers

    private static void EnsureLanguageIsEnabledForProjectState(ProjectDS.LanguageRow language, int projectID, FbTransaction tx)
    {

      FbCommand q = tx.Connection.CreateCommand();
      q.Transaction = tx;
      int HasRecords;
      using (q)
      {
        // A count of one or more means enabled. If duplicate links exist, the delete below removes
        // all of them, because it matches on project and language rather than on the link key.
        q.CommandText = "select Count(PROJECTHASLANG_ID) from PROJECTHASLANG where PROJECT_ID=" + projectID + " and LANGUAGE_ID=" + language.ID;
        HasRecords = System.Convert.ToInt32(q.ExecuteScalar());
      }
      bool isCurrentlyEnabled = (HasRecords > 0);

      // When the flag already matches the stored state, neither branch runs and nothing changes.
      if(isCurrentlyEnabled && !language.IsEnabled)
      { //Delete the language
        q = tx.Connection.CreateCommand();
        q.Transaction = tx;
        q.CommandText = "delete from PROJECTHASLANG where PROJECT_ID=" + projectID + " and LANGUAGE_ID="+language.ID;
        q.ExecuteNonQuery();

      }else if (!isCurrentlyEnabled && language.IsEnabled)
      { 
        //Create the language
        int id = IDGenerator.GetNewID("GUNIQUE_ID", tx);

        q = tx.Connection.CreateCommand();
        q.Transaction = tx;
        q.CommandText = "insert into PROJECTHASLANG (PROJECTHASLANG_ID,PROJECT_ID,LANGUAGE_ID) values("+id+", "+projectID+", "+language.ID+")";
        q.ExecuteNonQuery();
      }
    }
    #endregion

    public static void LoadLanguageRowsByProjectID(ProjectDS.LanguageDataTable table, FbTransaction tx, int projectID)
    {

      // This first pass reads only the languages linked to the project, sorted case-insensitively
      // by English name.
      string query = @"SELECT LANGUAGE.LANGUAGE_ID, LANGUAGE.ENGLISHNAME, LANGUAGE.ISOCODE FROM LANGUAGE WHERE LANGUAGE.LANGUAGE_ID in (SELECT PHL.LANGUAGE_ID FROM PROJECTHASLANG PHL where PHL.PROJECT_ID = " + projectID + ") ORDER BY UPPER(LANGUAGE.ENGLISHNAME)";

      FbCommand cmd = new FbCommand(query, tx.Connection, tx);
      FbDataReader rd = cmd.ExecuteReader();

      while (rd.Read())
      {
        ProjectDS.LanguageRow row = table.NewLanguageRow();
        row.ID = rd.GetInt32(0);
        row.Name = rd.GetString(1);
        row.ISOCode = rd.GetString(2);
        // Every row from this pass is marked enabled, so UpdateLanguage will later find a matching
        // link for it.
        row.IsEnabled = true;

        table.AddLanguageRow(row);
      }

      cmd.Dispose();

      // This second pass reads the languages with no link to the project and appends them after
      // the enabled ones, in the same name order.
      query = @"SELECT LANGUAGE.LANGUAGE_ID, LANGUAGE.ENGLISHNAME, LANGUAGE.ISOCODE FROM LANGUAGE WHERE LANGUAGE.LANGUAGE_ID not in (SELECT PHL.LANGUAGE_ID FROM PROJECTHASLANG PHL where PHL.PROJECT_ID = " + projectID + ")  ORDER BY UPPER(LANGUAGE.ENGLISHNAME)";

      cmd = new FbCommand(query, tx.Connection, tx);
      rd = cmd.ExecuteReader();

      while (rd.Read())
      {
        ProjectDS.LanguageRow row = table.NewLanguageRow();
        row.ID = rd.GetInt32(0);
        row.Name = rd.GetString(1);
        row.ISOCode = rd.GetString(2);
        // These rows start out disabled. Setting IsEnabled to true and calling UpdateLanguage
        // inserts a link for the language.
        row.IsEnabled = false;

        table.AddLanguageRow(row);
      }

      cmd.Dispose();
    }

  }
}
