/*
 * Loads a project's roles from ROLEDEF into a ProjectDS.RoleDataTable and renames a role, using
 * the caller's Firebird transaction.
 */
using FirebirdSql.Data.FirebirdClient;

namespace Torrerix.IntraWeb.Studio.Backend.DataAccess
{
	internal class Role
	{
		const string COLUMNS_TO_LOAD_SQL = "ROLEDEF_ID, PROJECT, NAME";

        #region Loading

		/// <summary>
		/// Reads columns by position, so it depends on the order in COLUMNS_TO_LOAD_SQL.
		/// </summary>
		private static void LoadRoleRowFromReader(FbDataReader reader, ProjectDS.RoleRow role)
		{
			role.ID = reader.GetInt32(0);
			role.ProjectID = reader.GetInt32(1);
			role.Name = reader.GetString(2);
		}

		/// <summary>
		/// Adds every role of the project to table without removing rows already there. The using
		/// block closes the reader before cmd is disposed.
		/// </summary>
		public static void LoadRoleRowsByProjectID(ProjectDS.RoleDataTable table, FbTransaction tx, int projectID)
		{
			// ID 0, PROJECT_ID 1, NAME 2
			string sql = "SELECT "+COLUMNS_TO_LOAD_SQL+" FROM ROLEDEF WHERE PROJECT = @PROJECT_ID";
			FbCommand cmd = new FbCommand(sql, tx.Connection, tx);
			try
			{
				cmd.Parameters.Add("@PROJECT_ID", projectID);
				using (FbDataReader reader = cmd.ExecuteReader()) 
				{
					while (reader.Read())
					{
						ProjectDS.RoleRow role= table.NewRoleRow();
						LoadRoleRowFromReader(reader, role);
						table.AddRoleRow(role);
					}
				}
			}
			finally 
			{
				cmd.Dispose();
			}
            
		}

        #endregion

        #region Update
        /// <summary>
        /// Saves only the role's NAME; the role's project is not changed here.
        /// </summary>
        public static void UpdateRoleProperties(ProjectDS.RoleRow role, FbTransaction tx)
		{
			string sql = "update ROLEDEF set NAME = @NAME where ROLEDEF_ID = @ROLEDEF_ID";
			FbCommand cmd = new FbCommand(sql, tx.Connection, tx);
			try 
			{
				cmd.Parameters.Add("@NAME", role.Name);				
				cmd.Parameters.Add("@ROLEDEF_ID", role.ID);
				cmd.ExecuteNonQuery();
			}
			 
			finally 
			{
				cmd.Dispose();
			}
		}

        #endregion
	}
}
