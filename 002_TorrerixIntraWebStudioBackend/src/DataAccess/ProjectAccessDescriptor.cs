/*
 * Moves rows of PROJECTHASDEVELOPER, each linking a user to a project with an admin flag, between
 * the database and ProjectDS access-descriptor rows inside the caller's transaction. New rows take
 * an ID from the "GUNIQUE_ID" generator. Updates change only the admin flag. The loaders append
 * rows for all users or for one. Flags are stored as "T" or "F".
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace Torrerix.IntraWeb.Studio.Backend.DataAccess {
	public class ProjectAccessDescriptor {
		public static void CreateNew(ProjectDS.ProjectAccessDescriptorRow descr, FbTransaction tx) {
			// The generated ID is used only for the insert; descr.ID is not set here.
			int id = IDGenerator.GetNewID("GUNIQUE_ID", tx);
			
			// The insert has no column list, so the values must follow the table's column order:
			// ID, developer, project, admin flag.
			string sql = "insert into PROJECTHASDEVELOPER values (@ID,@DEVELOPERID,@PROJECTID,@ISPROJECTADMIN)";
			
			using (FbCommand command = new FbCommand(sql, tx.Connection, tx))
			{
				command.Parameters.Add("@ID", id);
				command.Parameters.Add("@DEVELOPERID", descr.UserID);
				command.Parameters.Add("@PROJECTID", descr.ProjectID);
				command.Parameters.Add("@ISPROJECTADMIN", descr.IsProjectAdmin ? "T" : "F");
				command.ExecuteNonQuery();
			}
		}
		
		public static void Update(ProjectDS.ProjectAccessDescriptorRow descr, FbTransaction tx) {
			string sql = "update PROJECTHASDEVELOPER set ISPROJECTADMIN = @ISPROJECTADMIN where PROJECTHASDEV_ID=@PROJECTHASDEV_ID";
			
			using (FbCommand command = new FbCommand(sql, tx.Connection, tx))
			{
				command.Parameters.Add("@ISPROJECTADMIN", descr.IsProjectAdmin ? "T" : "F");
				command.Parameters.Add("@PROJECTHASDEV_ID", descr.ID);
				command.ExecuteNonQuery();
			}
		}
		
		public static void Delete(int id, FbTransaction tx) {
			string sql = "delete from PROJECTHASDEVELOPER where PROJECTHASDEV_ID = " + id;
			
			using (FbCommand command = new FbCommand(sql, tx.Connection, tx)) {
				command.ExecuteNonQuery();
			}
		}
		
		public static void LoadAllProjectAccessDescriptors(ProjectDS ds, FbTransaction tx) {
			// An empty filter loads every row in the table.
			LoadProjectAccessDescriptorsInternal(ds, tx, "");
		}

		public static void LoadProjectAccessDescriptors(ProjectDS ds, FbTransaction tx, int userID) {
			LoadProjectAccessDescriptorsInternal(ds, tx, "where DEVELOPER_ID=" + userID);
		}

		private static void LoadProjectAccessDescriptorsInternal(ProjectDS ds, FbTransaction tx, string where) {
			string sql = "select DEVELOPER_ID, PROJECT_ID, ISPROJECTADMIN, PROJECTHASDEV_ID from PROJECTHASDEVELOPER " + where;
			
			using (FbCommand command = new FbCommand(sql, tx.Connection, tx))
			{
				FbDataReader reader = command.ExecuteReader();
				while (reader.Read())
				{
					ProjectDS.ProjectAccessDescriptorRow row = ds.ProjectAccessDescriptor.NewProjectAccessDescriptorRow();
					
					row.UserID = reader.GetInt32(0);
					row.ProjectID = reader.GetInt32(1);
					// The value is trimmed before comparing, so a padded "T " still counts as
					// admin.
					row.IsProjectAdmin = reader.GetString(2).Trim() == "T";
					row.ID = reader.GetInt32(3);
					
					ds.ProjectAccessDescriptor.AddProjectAccessDescriptorRow(row);
				}
				reader.Close();
			}
		}
	}
}
