/*
 * Stores publishing locations in the DEPLOY table and maps them to
 * ProjectDS.PublishingLocationRow. One row type covers two kinds of location, chosen by
 * DEPLOY_TYPE. A value of 2 marks FTP, and FIELD1 to FIELD6 then hold host, port, user name,
 * password, root folder and passive flag. Any other value marks a local location, whose only extra
 * setting, the UNC path, lives in FIELD1. LoadFromReader, Update and the two Create methods must
 * agree on this field layout and on the flag encodings: DEPLOY_DEFAULT is written as 1 or 0, and
 * IS_TESTED_OK as T or F. New rows get their ID from IDGenerator on the caller's transaction
 * before the insert.
 */
using FirebirdSql.Data.FirebirdClient;

namespace Torrerix.IntraWeb.Studio.Backend.DataAccess
{
	internal class PublishingLocation
	{
		/// <summary>
		/// This column order fixes the index constants declared at the top of LoadFromReader;
		/// reordering one requires reordering the other.
		/// </summary>
		const string COLUMNS_SQL = "DEPLOY_ID, DESCRIPTION, DEPLOY_DEFAULT, PROJECT_ID, HTTPBASE, DEPLOY_TYPE, OUTPUTTYPE, EXTENSION, "+
                                                 "FIELD1,FIELD2,FIELD3,FIELD4,FIELD5,FIELD6, IS_TESTED_OK";



		/// <summary>
		/// Sets OUTPUTTYPE to 2 on every location of the project, the same value both Create
		/// methods give new locations.
		/// </summary>
		public static void FixStaticPublishingLocations(int projectID, FbTransaction tx)
		{
			string VALUE = "update DEPLOY set OUTPUTTYPE = 2 where PROJECT_ID = " + projectID;
			using (FbCommand cmd = new FbCommand(VALUE, tx.Connection, tx))
			{
				cmd.ExecuteNonQuery();
			}
		}


		/// <summary>
		/// Deletes the location whose DEPLOY_ID is id.
		/// </summary>
		public static void Delete(FbTransaction tx, int id)
		{
			const string VALUE = "delete from DEPLOY where DEPLOY_ID=";
			using(FbCommand cmd = new FbCommand(VALUE + id, tx.Connection, tx))
				cmd.ExecuteNonQuery();
		}

    	#region Loading
		/// <summary>
		/// Adds the location with DEPLOY_ID id to table, or adds nothing when none matches.
		/// </summary>
		public static void LoadByID(ProjectDS.PublishingLocationDataTable table, FbTransaction tx, int id)
		{
			string sql = "SELECT "+COLUMNS_SQL+" FROM DEPLOY WHERE DEPLOY_ID = " + id;
			FbCommand cmd = new FbCommand(sql, tx.Connection, tx);
			FbDataReader reader = cmd.ExecuteReader();
			if (reader.Read())
			{
				LoadFromReader(reader, table);
			}
			reader.Close();
			cmd.Dispose();

		}

		/// <summary>
		/// Adds every location of the project to table, without clearing rows already there.
		/// </summary>
		public static void LoadPublishingLocationRowsByProjectID(ProjectDS.PublishingLocationDataTable table, FbTransaction tx, int projectID)
		{
            
			string sql = "SELECT "+COLUMNS_SQL+" FROM DEPLOY WHERE PROJECT_ID = @PROJECT_ID";

			FbCommand cmd = new FbCommand(sql, tx.Connection, tx);
			cmd.Parameters.Add("@PROJECT_ID", projectID);
			FbDataReader reader = cmd.ExecuteReader();
			while (reader.Read())
			{
				LoadFromReader(reader, table);
			}
			reader.Close();
			cmd.Dispose();
		}

        /// <summary>
        /// Creates a row, fills it from the current reader position using the index constants
        /// below, and adds it to table.
        /// </summary>
        private static void LoadFromReader(FbDataReader reader, ProjectDS.PublishingLocationDataTable table)
        {

            const int DEPLOY_ID = 0;
            const int DESCRIPTION = 1;
            const int DEPLOY_DEFAULT = 2;
            const int PROJECT_ID = 3;
            const int HTTPBASE = 4;
            const int DEPLOY_TYPE = 5;
            const int OUTPUTTYPE = 6;
            const int EXTENSION = 7;

            const int FTP_FIELD1 = 8;
            const int FTP_FIELD2 = 9;
            const int FTP_FIELD3 = 10;
            const int FTP_FIELD4 = 11;
            const int FTP_FIELD5 = 12;
            const int FTP_FIELD6 = 13;
            const int FTP_IS_TESTED_OK = 14;

            ProjectDS.PublishingLocationRow pl = table.NewPublishingLocationRow();
            pl.ID = reader.GetInt32(DEPLOY_ID);
            pl.Name = reader.GetString(DESCRIPTION);
            // DEPLOY_DEFAULT is compared with the string 1, while Update writes the number 1 for a
            // default location and 0 otherwise.
            pl.IsDefault = reader.GetString(DEPLOY_DEFAULT) == "1";
            pl.ProjectID = reader.GetInt32(PROJECT_ID);
            pl.RootURL = reader.GetString(HTTPBASE);
            // Any DEPLOY_TYPE other than 2 is treated as local; Update writes 1 for those.
            pl.IsFTP = reader.GetInt32(DEPLOY_TYPE) == 2;
            pl.OutputType = reader.GetInt32(OUTPUTTYPE);

            // A null EXTENSION leaves FileExtension null in the row, and Update checks that case
            // with IsFileExtensionNull.
            if (!reader.IsDBNull(EXTENSION))
                pl.FileExtension = reader.GetString(EXTENSION);


            // FIELD1 means different things for each kind: here it is the FTP host, and in the
            // else branch the local UNC path. FIELD2 to FIELD6 are read only for FTP.
            if (pl.IsFTP)
            {
                pl.FTPHost = reader.GetString(FTP_FIELD1);
                pl.FTPPort = reader.GetInt32(FTP_FIELD2);
                pl.FTPUsername = reader.GetString(FTP_FIELD3);
                pl.FTPPassword = reader.GetString(FTP_FIELD4);
                pl.FTPRoot = reader.GetString(FTP_FIELD5);
                // Only the value 1 means passive mode.
                pl.FTPIsPassive = reader.GetInt32(FTP_FIELD6) == 1;
            }
            else
            {
                pl.LocalPublishingUNCPath = reader.GetString(FTP_FIELD1);
            }


            // Only T counts as tested; both Create methods start new locations at F.
            pl.IsTestedOK = reader.GetString(FTP_IS_TESTED_OK) == "T";
            table.AddPublishingLocationRow(pl);
        }

        #endregion

        #region Update

		/// <summary>
		/// Overwrites every column of the DEPLOY row with pl.ID, including project and kind, so
		/// changing IsFTP changes the stored kind. Kind is written as 2 or 1, the default flag as 1
		/// or 0, and the tested flag as T or F.
		/// </summary>
		public static void Update(ProjectDS.PublishingLocationRow pl, FbTransaction tx)
		{
			const string RL_UPDATE_SQL = "update DEPLOY set DEPLOY_TYPE = @DEPLOY_TYPE, PROJECT_ID = @PROJECT_ID, DEPLOY_DEFAULT = @DEPLOY_DEFAULT,"+
				"DESCRIPTION = @DESCRIPTION, HTTPBASE=@HTTPBASE, "+
				"FIELD1 = @FIELD1,FIELD2 = @FIELD2,FIELD3 = @FIELD3, FIELD4 = @FIELD4, FIELD5 = @FIELD5, FIELD6 = @FIELD6,"+
				"OUTPUTTYPE = @OUTPUTTYPE, EXTENSION = @EXTENSION, "+
				"IS_TESTED_OK = @IS_TESTED_OK "+
				"where DEPLOY_ID = @DEPLOY_ID";
			FbCommand cmd = new FbCommand(RL_UPDATE_SQL, tx.Connection, tx);
			try 
			{
				cmd.Parameters.Add("@DEPLOY_ID", pl.ID);
				cmd.Parameters.Add("@DEPLOY_TYPE", pl.IsFTP? 2:1);
				cmd.Parameters.Add("@PROJECT_ID", pl.ProjectID);
				cmd.Parameters.Add("@DESCRIPTION", pl.Name);
				cmd.Parameters.Add("@DEPLOY_DEFAULT", pl.IsDefault?1:0);
				cmd.Parameters.Add("@HTTPBASE", pl.RootURL);					
				cmd.Parameters.Add("@OUTPUTTYPE", pl.OutputType);
                
				// The cast to object lets the conditional expression mix null with a string.
				cmd.Parameters.Add("@EXTENSION", pl.IsFileExtensionNull() ? (object)null : pl.FileExtension);

                if (pl.IsFTP)
                {
                    cmd.Parameters.Add("@FIELD1", pl.FTPHost);
                    cmd.Parameters.Add("@FIELD2", pl.FTPPort);
                    cmd.Parameters.Add("@FIELD3", pl.FTPUsername);
                    cmd.Parameters.Add("@FIELD4", pl.FTPPassword);
                    cmd.Parameters.Add("@FIELD5", pl.FTPRoot);
                    cmd.Parameters.Add("@FIELD6", pl.FTPIsPassive ? 1 : 0);
                }
                else
                {
                    // A local location keeps only its folder; FIELD2 to FIELD6 are cleared.
                    cmd.Parameters.Add("@FIELD1", pl.LocalPublishingUNCPath);
                    for (int i = 2; i <= 6; i++) cmd.Parameters.Add("@FIELD" + i, null);
                }


				cmd.Parameters.Add("@IS_TESTED_OK", pl.IsTestedOK?"T":"F");
               
				
				cmd.ExecuteNonQuery();
			}
			 
			finally 
			{
				cmd.Dispose();
			}
		}



        /// <summary>
        /// Inserts an FTP location with DEPLOY_TYPE 2, OUTPUTTYPE 2 and IS_TESTED_OK F, and returns
        /// its new ID. DEPLOY_DEFAULT is not part of the insert.
        /// </summary>
        public static int CreateNewFTPPublishingLocation(FbTransaction tx, int projectID, string name, string rootURL, string fileExtension,
            string ftpHost, int ftpPort, string ftpUsername, string ftpPassword, string ftpRoot, bool ftpIsPassive
            )
        {
            const string STATIC_PL_INSERT_SQL = "INSERT INTO DEPLOY (DEPLOY_ID,DEPLOY_TYPE,PROJECT_ID,DESCRIPTION,"+
                "HTTPBASE,FIELD1,FIELD2,FIELD3,FIELD4,FIELD5,FIELD6,OUTPUTTYPE,EXTENSION, IS_TESTED_OK)"+
                "VALUES(@DEPLOY_ID,@DEPLOYTYPE,@PROJECT_ID,@DESCRIPTION,"+
                "@HTTPBASE,@FIELD1,@FIELD2,@FIELD3,@FIELD4,@FIELD5,@FIELD6,@OUTPUTTYPE,@EXTENSION, @IS_TESTED_OK)";
            int outputType = 2;
            // The ID is taken on the same transaction before the insert, so the method can return
            // it without reading the row back.
            int plID = IDGenerator.GetNewID("GUNIQUE_ID", tx);
            
            FbCommand cmd = new FbCommand(STATIC_PL_INSERT_SQL, tx.Connection, tx);
            try
            {
                cmd.Parameters.Add("@DEPLOY_ID", plID);
                cmd.Parameters.Add("@DEPLOYTYPE", 2);
                cmd.Parameters.Add("@PROJECT_ID", projectID);
                cmd.Parameters.Add("@DESCRIPTION", name);
                cmd.Parameters.Add("@HTTPBASE", rootURL);

                cmd.Parameters.Add("@FIELD1", ftpHost);
                cmd.Parameters.Add("@FIELD2", ftpPort);
                cmd.Parameters.Add("@FIELD3", ftpUsername);
                cmd.Parameters.Add("@FIELD4", ftpPassword);
                cmd.Parameters.Add("@FIELD5", ftpRoot);
                cmd.Parameters.Add("@FIELD6", ftpIsPassive ? 1 : 0);
                
                cmd.Parameters.Add("@OUTPUTTYPE", outputType);
                cmd.Parameters.Add("@EXTENSION", fileExtension);
                cmd.Parameters.Add("@IS_TESTED_OK", "F");
                
                
                cmd.ExecuteNonQuery();

                return plID;
            }
            finally
            {
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Inserts a local location with DEPLOY_TYPE 1, its folder in FIELD1 and IS_TESTED_OK F,
        /// and returns the new ID. FIELD2 to FIELD6 and DEPLOY_DEFAULT are not part of the insert.
        /// localUNCPath comes before fileExtension in the argument list, unlike in the FTP method.
        /// </summary>
        public static int CreateNewLocalPublishingLocation(FbTransaction tx, int projectID, string name, string rootURL, string localUNCPath, string fileExtension)
        {
            int outputType = 2;
            int plID = IDGenerator.GetNewID("GUNIQUE_ID", tx);
            string SQL = "INSERT INTO DEPLOY (DEPLOY_ID,DEPLOY_TYPE,PROJECT_ID,DESCRIPTION," +
                "HTTPBASE,FIELD1,OUTPUTTYPE,EXTENSION,IS_TESTED_OK)" +
                "VALUES(@DEPLOY_ID,@DEPLOYTYPE,@PROJECT_ID,@DESCRIPTION," +
                "@HTTPBASE,@FIELD1,@OUTPUTTYPE,@EXTENSION,@IS_TESTED_OK)";
            FbCommand cmd = new FbCommand(SQL, tx.Connection, tx);
            try
            {
                cmd.Parameters.Add("@DEPLOY_ID", plID);
                cmd.Parameters.Add("@DEPLOYTYPE", 1);
                cmd.Parameters.Add("@PROJECT_ID", projectID);
                cmd.Parameters.Add("@DESCRIPTION", name);
                cmd.Parameters.Add("@HTTPBASE", rootURL);
                cmd.Parameters.Add("@FIELD1", localUNCPath);
                cmd.Parameters.Add("@OUTPUTTYPE", outputType);
                cmd.Parameters.Add("@EXTENSION", fileExtension);
                cmd.Parameters.Add("@IS_TESTED_OK", "F");
                cmd.ExecuteNonQuery();

                return plID;
            }
            finally
            {
                cmd.Dispose();
            }
        }

		#endregion



    }
}
