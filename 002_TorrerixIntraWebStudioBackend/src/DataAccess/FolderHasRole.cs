/*
 * Records which role definitions are attached to which folders in FOLDERHASROLEDEF and mirrors
 * those links into ProjectDS, doing all work inside a caller-owned Firebird transaction. CreateNew
 * draws a new key and inserts one link, Delete removes one link by that key, and the two load
 * overloads share one query that differs only in an optional WHERE clause. Commit or rollback is
 * left to the caller.
 */
using System.Data;
using System.Data.SqlClient;

using FirebirdSql.Data.FirebirdClient;

using FbCommand = FirebirdSql.Data.FirebirdClient.FbCommand;
using FbDataReader = FirebirdSql.Data.FirebirdClient.FbDataReader;
using FbParameter = FirebirdSql.Data.FirebirdClient.FbParameter;
using FbTransaction = FirebirdSql.Data.FirebirdClient.FbTransaction;

namespace Torrerix.IntraWeb.Studio.Backend.DataAccess
{
    public class FolderHasRole
    {
        public static void CreateNew(ProjectDS.FolderHasRoleRow descr, FbTransaction tx)
        {
            // The key comes from the named generator in the same transaction; it is used only for
            // this insert and is not written back to descr.
            int id = IDGenerator.GetNewID("GFOLDERHASROLEDEF_ID", tx);

            // No column list is given, so the values bind by position and must match the table's
            // column order: key, folder, role definition.
            string create = "insert into FOLDERHASROLEDEF values (@ID,@FOLDER,@ROLEDEF)";

            using (FbCommand cmd = new FbCommand(create, tx.Connection, tx))
            {
                cmd.Parameters.Add("@ID", id);
                cmd.Parameters.Add("@FOLDER", descr.FolderID);
                cmd.Parameters.Add("@ROLEDEF", descr.RoleID);


                cmd.ExecuteNonQuery();

            }
        }

        public static void Delete(int id, FbTransaction tx)
        {
            string delete = "delete from FOLDERHASROLEDEF where FOLDERHASROLEDEF_ID = " + id.ToString();

            using (FbCommand cmd = new FbCommand(delete, tx.Connection, tx))
            {
                cmd.ExecuteNonQuery();
            }

        }

        public static void LoadAllFolderHasRows(ProjectDS ds, FbTransaction tx)
        {
            // An empty filter appends nothing to the query, so every link row is loaded.
            LoadAllFolderHasRowsInternal(ds, tx, "");
        }

        public static void LoadAllFolderHasRows(ProjectDS ds, FbTransaction tx, int folderID)
        {
            // For folderID 7 the query ends with "where FOLDER=7".
            LoadAllFolderHasRowsInternal(ds, tx, "where FOLDER=" + folderID);
        }

        private static void LoadAllFolderHasRowsInternal(ProjectDS ds, FbTransaction tx, string where)
        {

            // The column order here fixes the reader indexes below: 0 is the folder, 1 the role
            // definition, 2 the key.
            string query = "select FOLDER, ROLEDEF, FOLDERHASROLEDEF_ID from FOLDERHASROLEDEF " + where;

            using (FbCommand cmd = new FbCommand(query, tx.Connection, tx))
            {
                FbDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    ProjectDS.FolderHasRoleRow row
                        = ds.FolderHasRole.NewFolderHasRoleRow();
                    row.FolderID = reader.GetInt32(0);
                    row.RoleID = reader.GetInt32(1);
                    row.ID = reader.GetInt32(2);
                    // Rows are appended to whatever the FolderHasRole table already holds; nothing
                    // is cleared first.
                    ds.FolderHasRole.AddFolderHasRoleRow(row);
                }

                reader.Close();
            }

        }

    }
}
