/*
 * Loads and saves projects from the PROJECT table in two shapes. One is a single ProjectInfo
 * object, handled by GetProject and UpdateProject(ProjectInfo). The other is ProjectDS.ProjectRow
 * rows, filled by the Load methods through LoadProjectsInternal and saved by
 * UpdateProject(ProjectRow). Each loaded project gets two extra queries on the same transaction:
 * its stored size from GetProjectSize, and a multi-language flag from its row count in
 * PROJECTHASLANG. The two shapes hold the quota differently: ProjectInfo keeps the QUOTA column as
 * stored, with -1 for null, while ProjectRow keeps it in units of 1024*1024 plus a flag saying
 * whether a quota applies.
 */
using System;
using System.Text;
using FirebirdSql.Data.FirebirdClient;

namespace Torrerix.IntraWeb.Studio.Backend.DataAccess
{
	internal class Project
	{
		const string PROJECT_COLUMNS_SQL = "PROJECT_ID, NAME, ROOTFOLDER, DEFAULTLANGUAGE, SHORTNAME, CURRENTSKIN, SKINSFOLDER, QUOTA, DEFAULTDOCUMENTNAME, DESCRIPTION";



		/// <summary>
		/// Sums DATASIZE over every item of every document in the project. With no items SUM yields
		/// null, which the check turns into 0; otherwise the 64-bit sum is cast to int.
		/// </summary>
		public static int GetProjectSize(int projectID, FbTransaction tx)
		{
			long size = 0;
			const string SQL = "SELECT SUM(DI.DATASIZE) FROM DOCITEM DI, DOC D WHERE DI.DOC_ID = D.DOC_ID AND D.PROJECT = @PROJECTID";
			FbCommand cmd = new FbCommand(SQL, tx.Connection, tx);
			cmd.Parameters.Add("@PROJECTID", projectID);
			object _size = cmd.ExecuteScalar();
			if ((_size != null) && !(_size is DBNull))
			{
				size = (long)_size;
			}
			return (int) size;
		}
		/// <summary>
		/// Returns a ProjectInfo for projectID. When no PROJECT row matches, the object created
		/// before the loop is returned with its default values. Null CURRENTSKIN, SKINSFOLDER and
		/// QUOTA map to -1, and null text columns map to null.
		/// </summary>
		public static ProjectInfo GetProject(int projectID, FbTransaction tx)
		{

			ProjectInfo projectInfoNode = new ProjectInfo();
			string sql = "SELECT PROJECT_ID, NAME, ROOTFOLDER, DEFAULTLANGUAGE, SHORTNAME, CURRENTSKIN, SKINSFOLDER, QUOTA, DEFAULTDOCUMENTNAME, DESCRIPTION FROM PROJECT WHERE PROJECT_ID = @AID ORDER BY UPPER(NAME)";
			FbCommand cmd = new FbCommand(sql, tx.Connection, tx);
			 
			cmd.Parameters.Add("@AID", FbDbType.Integer);
			cmd.Parameters[0].Value = projectID;
			FbDataReader reader = cmd.ExecuteReader();
			try
			{
				 
				while (reader.Read())
				{
					projectInfoNode = new ProjectInfo();
					projectInfoNode.ID = reader.GetInt32(0);
					projectInfoNode.Name = reader.GetString(1);
					projectInfoNode.RootFolderID = reader.GetInt32(2);
					projectInfoNode.DefaultLanguage = reader.GetInt32(3);
					projectInfoNode.ShortName = reader.GetString(4);					
					if (!reader.IsDBNull(5))
					{
						projectInfoNode.CurrentSkin = reader.GetInt32(5);
					}
					else
					{
						projectInfoNode.CurrentSkin = -1;
					}
					
					if (!reader.IsDBNull(6))
					{
						projectInfoNode.SkinsFolder = reader.GetInt32(6);
					}
					else
					{
						projectInfoNode.SkinsFolder = -1;
					}
					if (reader.IsDBNull(7))
					{
						projectInfoNode.Quota = -1;
					}
					else
					{
						projectInfoNode.Quota = reader.GetInt32(7);
					}

					// Size comes from a second command run on the same transaction while this
					// reader is still open.
					projectInfoNode.Size = GetProjectSize(projectID, tx);
					projectInfoNode.DefaultDocumentName = reader.IsDBNull(8) ? null : reader.GetString(8);
					projectInfoNode.Description = reader.IsDBNull(9) ? null : reader.GetString(9);
				}

				if (projectInfoNode != null)
				{
					// The reader and the first command are released, and cmd is reassigned to the
					// language count query, so the finally block disposes that second command.
					reader.Close();
					cmd.Dispose();
					cmd = new FbCommand("SELECT COUNT(*) FROM PROJECTHASLANG WHERE PROJECT_ID = " + projectInfoNode.ID.ToString(),
						tx.Connection, tx);
					// A project counts as multi-language only with two or more PROJECTHASLANG
					// rows; one row or none gives false.
					projectInfoNode.IsMultiLanguage = (Convert.ToInt32(cmd.ExecuteScalar()) > 1);
				}
			}
			finally
			{
				reader.Close();
				cmd.Dispose();
				
			}
			return projectInfoNode;
		}


		/// <summary>
		/// Saves every ProjectInfo field except ROOTFOLDER. A Quota of -1, the value GetProject
		/// uses for a null column, is written back as null; any other Quota is stored unchanged.
		/// </summary>
		public static void UpdateProject(ProjectInfo projectInfo, FbTransaction tx)
		{
			string SQL = "UPDATE \"PROJECT\" SET DESCRIPTION=@ADESCRIPTION, " + 
				         "NAME=@ANAME, SHORTNAME=@SHORTNAME, DEFAULTLANGUAGE=@DEFAULTLANGUAGE, CURRENTSKIN=@CURRENTSKIN, "+
				         "SKINSFOLDER=@SKINSFOLDER, QUOTA=@QUOTA, DEFAULTDOCUMENTNAME=@DEFAULTDOCUMENTNAME WHERE PROJECT_ID = " + projectInfo.ID;
			FbCommand cmd = new FbCommand(SQL, tx.Connection, tx);
			cmd.Parameters.Add("@ADESCRIPTION", projectInfo.Description);
			cmd.Parameters.Add("@ANAME", projectInfo.Name);			
			cmd.Parameters.Add("@SHORTNAME", projectInfo.ShortName);
			cmd.Parameters.Add("@DEFAULTLANGUAGE", projectInfo.DefaultLanguage);
			cmd.Parameters.Add("@CURRENTSKIN", projectInfo.CurrentSkin);
			cmd.Parameters.Add("@SKINSFOLDER", projectInfo.SkinsFolder);		
			cmd.Parameters.Add("@DEFAULTDOCUMENTNAME", projectInfo.DefaultDocumentName);
			if (projectInfo.Quota == -1)
			{
				cmd.Parameters.Add("@QUOTA", null);
			}
			else
			{
				cmd.Parameters.Add("@QUOTA", projectInfo.Quota);
			}
			
			cmd.ExecuteNonQuery();
			cmd.Dispose();
		}

		/// <summary>
		/// Saves the ProjectRow fields. Unlike the ProjectInfo overload, it leaves DEFAULTLANGUAGE,
		/// CURRENTSKIN and SKINSFOLDER untouched.
		/// </summary>
		public static void UpdateProject(ProjectDS.ProjectRow project, FbTransaction tx)
		{
            string SQL = "UPDATE \"PROJECT\" SET DESCRIPTION=@ADESCRIPTION, " +
                         "NAME=@ANAME, SHORTNAME=@SHORTNAME, " +
                         "QUOTA=@QUOTA, DEFAULTDOCUMENTNAME=@DEFAULTDOCUMENTNAME WHERE PROJECT_ID = " + project.ID;

			using (FbCommand cmd = new FbCommand(SQL, tx.Connection, tx))
			{
				cmd.Parameters.Add("@ADESCRIPTION", project.Description);
				cmd.Parameters.Add("@ANAME", project.Name);			
				cmd.Parameters.Add("@SHORTNAME", project.ShortName);
				cmd.Parameters.Add("@DEFAULTDOCUMENTNAME", project.IsDefaultDocumentNameNull()? null : project.DefaultDocumentName);

				// SizeQuota is multiplied by 1024*1024 before storing, reversing the division in
				// LoadProjectsInternal, so 10 becomes 10485760. A row with no quota, or with a
				// null SizeQuota, stores null.
				if (project.ShouldImposeSizeQuota && !project.IsSizeQuotaNull())
				{
					cmd.Parameters.Add("@QUOTA", project.SizeQuota*1024*1024);
				}
				else
				{
					cmd.Parameters.Add("@QUOTA", null);
				}
			
				cmd.ExecuteNonQuery();
			}
		}


        /// <summary>
        /// Loads the single project projectID into ds.Project; no row is added when that project
        /// does not exist.
        /// </summary>
        public static void LoadProject(ProjectDS ds, FbTransaction tx, int projectID)
        {
            string SQL =  "SELECT PROJECT_ID, NAME, ROOTFOLDER, DEFAULTLANGUAGE, SHORTNAME, CURRENTSKIN, SKINSFOLDER, QUOTA, DEFAULTDOCUMENTNAME, DESCRIPTION FROM PROJECT WHERE PROJECT_ID = "+projectID;
            LoadProjectsInternal(ds, tx, SQL);
        }

		/// <summary>
		/// Loads the projects linked to developerID through PROJECTHASDEVELOPER, sorted by
		/// upper-cased name.
		/// </summary>
		public static void LoadProjectsForDeveloper(ProjectDS ds, FbTransaction tx, int developerID)
		{
			string SQL = "SELECT PROJECT_ID, NAME, ROOTFOLDER, DEFAULTLANGUAGE, SHORTNAME, CURRENTSKIN, SKINSFOLDER, QUOTA, DEFAULTDOCUMENTNAME, DESCRIPTION FROM PROJECT WHERE PROJECT_ID in " + 
										  "(SELECT PROJECT_ID FROM PROJECTHASDEVELOPER WHERE "+
										  " DEVELOPER_ID = " + developerID + ") ORDER BY UPPER(NAME)";
			LoadProjectsInternal(ds, tx, SQL);			
		}

		/// <summary>
		/// Loads every project, sorted by upper-cased name.
		/// </summary>
		public static void LoadAllProjects(ProjectDS ds, FbTransaction tx)
		{
      string SQL = "SELECT PROJECT_ID, NAME, ROOTFOLDER, DEFAULTLANGUAGE, SHORTNAME, CURRENTSKIN, SKINSFOLDER, QUOTA, DEFAULTDOCUMENTNAME, DESCRIPTION FROM PROJECT ORDER BY UPPER(NAME)";
			LoadProjectsInternal(ds, tx, SQL);			
		}

		/// <summary>
		/// Runs commandText and adds one ProjectRow per result row; the column order of commandText
		/// must match the SELECT lists above. ROOTFOLDER, DEFAULTLANGUAGE, CURRENTSKIN and
		/// SKINSFOLDER are selected but not copied into the row.
		/// </summary>
		public static void LoadProjectsInternal(ProjectDS ds, FbTransaction tx, string commandText)
		{
			FbCommand cmd = new FbCommand(commandText, tx.Connection, tx);
			FbDataReader reader = cmd.ExecuteReader();
			try
			{
				while (reader.Read())
				{
					ProjectDS.ProjectRow projectRow = ds.Project.NewProjectRow();
					projectRow.ID = reader.GetInt32(0);
					projectRow.Name = reader.GetString(1);
					projectRow.ShortName = reader.GetString(4);
					
					// A null QUOTA switches the quota flag off, yet SizeQuota is still given a
					// value.
					if (reader.IsDBNull(7))
					{
						projectRow.ShouldImposeSizeQuota = false;
						projectRow.SizeQuota = 10; // 10 MB default
					}
					else
					{
						projectRow.ShouldImposeSizeQuota = true;
						// Integer division turns the stored value into whole units of 1024*1024
						// and truncates: 15728640 gives 15, and 15728641 also gives 15.
						projectRow.SizeQuota = reader.GetInt32(7)/(1024*1024);
					}
					if (!reader.IsDBNull(8))
					{
						projectRow.DefaultDocumentName = reader.GetString(8);
					}
                    if (reader.IsDBNull(9))
                    {
                        projectRow.Description = "";
                    }
                    else
                    {
                        projectRow.Description = reader.GetString(9);
                    }

					// Each row runs two more queries, for size and language count, on the same
					// transaction while the outer reader stays open.
					projectRow.CurrentSize =GetProjectSize(projectRow.ID, tx);
					
					FbCommand cmdLangs = new FbCommand("SELECT COUNT(*) FROM PROJECTHASLANG WHERE PROJECT_ID = " + projectRow.ID, 
						tx.Connection, tx);
					// Same rule as in GetProject: more than one PROJECTHASLANG row means
					// multi-language.
					projectRow.IsMultiLanguage = (Convert.ToInt32(cmdLangs.ExecuteScalar()) > 1);
					cmdLangs.Dispose();
					ds.Project.AddProjectRow(projectRow);
				}
			} 
			finally
			{
				reader.Close();
				cmd.Dispose();
			}			
		}

	}

}
