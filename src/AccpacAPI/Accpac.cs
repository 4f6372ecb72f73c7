/*
 * Reads from an open SQL Server connection whether a database is a company database and which
 * applications it has installed, and reads from the machine registry whether the programs folder
 * is configured. IsAccpacDatabase is the check the test engine makes first. Only after it passes
 * does the engine call getActiveAppList, whose ids and versions pick the descriptor of tests for
 * each application. AccpacPaths keeps no state of its own, so every IsInstalled read goes back to
 * the registry.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace LansaTra.AccpacAPI
{
    //////////////////////////////////////////////////////////////////////
    public static class Datadict
    {
        // An Accpac company database holds the company profile (CSCOM) and the installed
        // applications (CSAPP).
        public static bool IsAccpacDatabase(SqlConnection conn)
        {
            SqlCommand comm = conn.CreateCommand();
            comm.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @company OR TABLE_NAME = @applications";
            comm.Parameters.AddWithValue("@company", "CSCOM");
            comm.Parameters.AddWithValue("@applications", "CSAPP");
            // The two table names match separate rows, so a count of exactly 2 means both tables
            // are present.
            return System.Convert.ToInt32(comm.ExecuteScalar()) == 2;
        }
    }

    //////////////////////////////////////////////////////////////////////
    // An application installed in a company database.
    public class ActiveApp
    {
        public string id;
        public string version;
        public short datalevel;

        // The CSAPP rows of sequence '00' whose selector is the program id.
        public static List<ActiveApp> getActiveAppList(SqlConnection conn)
        {
            var list = new List<ActiveApp>();
            SqlCommand comm = conn.CreateCommand();
            // Only rows whose SELECTOR equals PGMID are returned, ordered by SELECTOR, giving one
            // row per application.
            comm.CommandText = "SELECT [SELECTOR], [PGMVER], [DATALEVEL] FROM [CSAPP] WHERE [SEQUENCE] = @sequence " +
                "AND [SELECTOR] = [PGMID] ORDER BY [SELECTOR]";
            comm.Parameters.AddWithValue("@sequence", "00");
            using (SqlDataReader reader = comm.ExecuteReader())
            {
                // Trim removes the padding of fixed-width columns so ids match the caller's ids
                // and descriptor file names. GetInt16 requires DATALEVEL to be a smallint column.
                while (reader.Read())
                    list.Add(new ActiveApp { id = reader.GetString(0).Trim(), version = reader.GetString(1).Trim(), datalevel = reader.GetInt16(2) });
            }
            return list;
        }
    }

    //////////////////////////////////////////////////////////////////////
    // Where the accounting programs are installed on this machine, from the registry.
    public class AccpacPaths
    {
        private const string REGISTRY_KEY = @"SOFTWARE\ACCPAC International, Inc.\ACCPAC\Configuration";
        /// <summary>
        /// One shared instance is created when the type loads.
        /// </summary>
        private static readonly AccpacPaths _instance = new AccpacPaths();

        public static AccpacPaths Instance
        {
            get { return _instance; }
        }

        public bool IsInstalled
        {
            get
            {
                try
                {
                    // Returns true only when the key exists and its Programs value is a non-empty
                    // string; a value of any other type reads as null and gives false.
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(REGISTRY_KEY))
                        return key != null && !string.IsNullOrEmpty(key.GetValue("Programs") as string);
                }
                catch
                {
                    // Any failure to open or read the key, such as missing rights, reports the
                    // programs as not installed instead of throwing.
                    return false;
                }
            }
        }
    }
}
