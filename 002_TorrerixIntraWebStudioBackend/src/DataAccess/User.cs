/*
 * Reads, inserts, updates and deletes DEVELOPER rows through Firebird commands that run on a
 * transaction the caller supplies, and loaded rows are added to the ProjectDS User table. When
 * passwords are loaded without the real value, each row gets a placeholder. Update recognizes that
 * placeholder and leaves USERPASS untouched, so a row read this way can be written back without
 * overwriting the stored password. Committing or rolling back is left to the caller.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.Text;




namespace Torrerix.IntraWeb.Studio.Backend.DataAccess
{
	class User
	{
	  /// <summary>
	  /// Placeholder put into loaded rows when the real password is not requested; Update reads it
	  /// as "password unchanged".
	  /// </summary>
	  private const String FAKE_PASSWORD = "password";

		public static void Update(ProjectDS.UserRow user, FbTransaction tx)
		{
      bool SHOULD_UPDATE_PASSWORD = (user.Password != FAKE_PASSWORD);

			string qry = @"update DEVELOPER set DEVELOPER_ID = @DEVELOPER_ID,
																NAME = @NAME,
																DESCRIPTION = @DESCRIPTION,
																USERNAME = @USERNAME,
																" + (SHOULD_UPDATE_PASSWORD ? "USERPASS = @USERPASS, " : "") + @"
																EMAIL = @EMAIL,
																ISDBADMIN = @ISDBADMIN,
																ISACTIVE = @ISACTIVE
													where DEVELOPER_ID = @DEVELOPER_ID";

			using (FbCommand command = new FbCommand(qry, tx.Connection, tx))
			{
				command.Parameters.Add("@DEVELOPER_ID", user.ID);
				command.Parameters.Add("@NAME", user.Name);
				// A null Notes value is written as a database null in DESCRIPTION.
				if (user.IsNotesNull())
				{
					command.Parameters.Add("@DESCRIPTION", null);
				}
				else
				{
					command.Parameters.Add("@DESCRIPTION", user.Notes);
				}
				command.Parameters.Add("@USERNAME", user.Username);
        if (SHOULD_UPDATE_PASSWORD)
        {
          command.Parameters.Add("@USERPASS", user.Password);
        }
				command.Parameters.Add("@EMAIL", user.Email);
				// Flags are stored as "T"/"F" strings, and every update also sets ISACTIVE to "T".
				command.Parameters.Add("@ISDBADMIN", user.IsRepositoryAdmin ? "T" : "F");
				command.Parameters.Add("@ISACTIVE", "T");

				command.ExecuteNonQuery();
			}
		}

		public static int CreateNew(string name, string username, string password, string email,
																string notes, bool isRepositoryAdmin, FbTransaction tx)
		{
			// The new ID is taken from the GDEVELOPER_ID generator in the same transaction before
			// the insert, and it is returned to the caller.
			int newID = IDGenerator.GetNewID("GDEVELOPER_ID", tx);

			const string createStatement = @"insert into DEVELOPER (DEVELOPER_ID, NAME, DESCRIPTION,
																					USERNAME,USERPASS, EMAIL,ISDBADMIN, 
																					ISACTIVE) values 
																				(@DEVELOPER_ID,@NAME,@DESCRIPTION,
																					@USERNAME,@USERPASS,@EMAIL,
																					@ISDBADMIN,@ISACTIVE)";
			using (FbCommand command = new FbCommand(createStatement, tx.Connection, tx))
			{
				command.Parameters.Add("@DEVELOPER_ID", newID);
				command.Parameters.Add("@NAME", name);
				if (notes == null)
				{
					command.Parameters.Add("@DESCRIPTION", null);
				}
				else
				{
					command.Parameters.Add("@DESCRIPTION", notes);
				}
				command.Parameters.Add("@USERNAME", username);
				command.Parameters.Add("@USERPASS", password);
				command.Parameters.Add("@EMAIL", email);
				command.Parameters.Add("@ISDBADMIN", isRepositoryAdmin?"T":"F");
				command.Parameters.Add("@ISACTIVE", "T");

				command.ExecuteNonQuery();
			}

			return newID;
		}


		public static void LoadAllUsers(ProjectDS ds, FbTransaction tx, Configuration config, bool shouldGetRealPassword)
		{
			LoadUsersInternal(ds, tx, "", config, shouldGetRealPassword);
		}

		public static void LoadUser(ProjectDS ds, FbTransaction tx, int userID, Configuration config, bool shouldGetRealPassword)
		{
			// Rows are appended to ds.User without clearing it first, so loading again adds more
			// rows.
			LoadUsersInternal(ds, tx, "WHERE Developer_ID=" + userID, config, shouldGetRealPassword);
		}


		public static void DelteUser(int userID, FbTransaction tx)
		{
			String command = "delete from DEVELOPER where DEVELOPER_ID = " + userID;
			using (FbCommand cmd = new FbCommand(command, tx.Connection, tx))
			{
				cmd.ExecuteNonQuery();
			}
		}

		private static void LoadUsersInternal(ProjectDS ds, FbTransaction tx, string where, Configuration config, bool shouldGetRealPassword)
		{
			string statement = @"SELECT Developer_ID, USERNAME, Userpass, IsDBAdmin, EMAIL, Name 
																FROM Developer " + where;
			using (FbCommand command = new FbCommand(statement, tx.Connection, tx))
			{
				FbDataReader reader = command.ExecuteReader();
				while (reader.Read())
				{
					ProjectDS.UserRow user = ds.User.NewUserRow();
					user.ID = reader.GetInt32(0);
					user.Username = reader.GetString(1);
          if (shouldGetRealPassword) user.Password = reader.GetString(2);
          else user.Password = FAKE_PASSWORD;

          // The flag is trimmed before comparing, so trailing padding is ignored.
          user.IsRepositoryAdmin = reader.GetString(3).Trim() == "T";

					// A null EMAIL becomes an empty string. The other columns are read with
					// GetString, which expects a non-null value.
					user.Email = reader.IsDBNull(4) ? "" : reader.GetString(4);
					user.Name = reader.GetString(5);
					// In standalone mode, user ID 1 is always treated as repository admin,
					// whatever flag is stored.
					if (config.StandAlone)
					{
						if (user.ID == 1)
						{
							user.IsRepositoryAdmin = true;
						}

					}
					ds.User.AddUserRow(user);
				}
				reader.Close();
			}

		}
	}
}
