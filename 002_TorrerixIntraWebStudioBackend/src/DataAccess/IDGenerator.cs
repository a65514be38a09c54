/*
 * Fetches the next value of a named Firebird generator inside the caller's transaction by running
 * SELECT GEN_ID(name, 1) and reading the single integer back.
 */
namespace Torrerix.IntraWeb.Studio.Backend.DataAccess
{
    using System;
    using System.Text.RegularExpressions;
    using FirebirdSql.Data.FirebirdClient;

    /// <summary>
    /// Generates new IDs.
    /// </summary>
    public class IDGenerator
    {
        /// <summary>
        /// Get new ID from a specifid generator.
        /// </summary>
        /// <param name="AGenerator">Generator that handles the ids.</param>
        /// <param name="ATransaction"></param>
        /// <returns>New ID.</returns>
        public static int GetNewID(string AGenerator, FbTransaction ATransaction)
        {
            int result;
            // The name is pasted straight into the SQL text, so only identifier-shaped names pass.
            // "GEN_DOC" or "G$1" is accepted, while "1GEN" or "a;b" throws before any command is
            // built.
            if (AGenerator == null || !Regex.IsMatch(AGenerator, "^[A-Za-z][A-Za-z0-9_$]*$"))
            {
                throw new ArgumentException("Invalid generator name.", "AGenerator");
            }
            string ACommandText = "SELECT GEN_ID(" + AGenerator + ", 1) FROM rdb$database";
            FbCommand ACommand = new FbCommand(ACommandText, ATransaction.Connection, ATransaction);
            FbDataReader AReader = ACommand.ExecuteReader();

            try
            {
                AReader.Read();
                result = AReader.GetInt32(0);
            }
            finally
            {
                // The reader and command are released even when reading fails; the transaction and
                // its connection stay with the caller.
                AReader.Close();
                ACommand.Dispose();
            }

            return result;
        }
    }
}
