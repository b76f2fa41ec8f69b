// Stands in for SQL Server Compact's SqlCeEngine and RepairOption (System.Data.SqlServerCe): repairs
// a SQLite .sdf file through Mono.Data.Sqlite.
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum RepairOption
    {
        RecoverCorruptedRows = 1
    }

    public sealed class SqlCeEngine
    {
        public SqlCeEngine() { }

        /// <summary>
        /// Rebuilds the file in place: its tables and indexes are created in a fresh file, the rows
        /// that can still be read are copied across, and the fresh file replaces the damaged one. A
        /// file with no readable table is refused with a SqlCeException and left as it was.
        /// </summary>
        public void Repair(string connectionString, RepairOption options)
        {
            string path = SqlCeConnection.FilePath(connectionString);
            if (!File.Exists(path))
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]", 25046, null);
            string fresh = path + ".repair";
            File.Delete(fresh);
            try
            {
                SqlCeException.Run(() => { Rebuild(path, fresh); return 0; });
                File.Copy(fresh, path, true);
            }
            finally
            {
                File.Delete(fresh);
            }
        }

        private static void Rebuild(string path, string fresh)
        {
            // The damaged file is only read, on a connection of its own: once SQLite has met the
            // damage, a connection that writes fails too. It runs no pragma that reads the file at Open.
            using (SqliteConnection damaged = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True;Journal Mode=Default;Synchronous=Full"))
            using (SqliteConnection db = new SqliteConnection("Data Source=" + fresh))
            {
                damaged.Open();
                // Lets SQLite read a file shorter than its header says (a truncated file), as .recover does.
                Execute(damaged, "PRAGMA writable_schema=ON", new object[0]);
                db.Open();
                // Tables first, then the indexes on them.
                List<string[]> schema = new List<string[]>();
                using (SqliteCommand cmd = new SqliteCommand("SELECT type, name, sql FROM sqlite_master WHERE sql IS NOT NULL AND name NOT LIKE 'sqlite_%' ORDER BY type <> 'table'", damaged))
                using (SqliteDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                        schema.Add(new string[] { reader.GetString(0), reader.GetString(1), reader.GetString(2) });
                if (!schema.Exists(item => item[0] == "table"))
                    throw new SqlCeException("The database file cannot be repaired: no table can be read. [ Database name = " + path + " ]", 25017, null);

                using (SqliteTransaction tran = db.BeginTransaction())
                {
                    foreach (string[] item in schema)
                    {
                        Execute(db, item[2], new object[0]);
                        if (item[0] == "table") CopyRows(damaged, db, item[1]);
                    }
                    tran.Commit();
                }
            }
        }

        /// <summary>
        /// Copies the rows in stored order up to the first one that cannot be read.
        /// </summary>
        private static void CopyRows(SqliteConnection damaged, SqliteConnection db, string table)
        {
            using (SqliteCommand cmd = new SqliteCommand("SELECT * FROM [" + table + "]", damaged))
            {
                SqliteDataReader reader;
                try { reader = cmd.ExecuteReader(); }
                catch (SqliteException) { return; }
                using (reader)
                {
                    object[] values = new object[reader.FieldCount];
                    string[] marks = new string[values.Length];
                    for (int i = 0; i < marks.Length; i++) marks[i] = "@p" + i;
                    string insert = "INSERT INTO [" + table + "] VALUES (" + string.Join(",", marks) + ")";
                    while (true)
                    {
                        try
                        {
                            if (!reader.Read()) return;
                            reader.GetValues(values);
                        }
                        catch (Exception) { return; }
                        Execute(db, insert, values);
                    }
                }
            }
        }

        private static void Execute(SqliteConnection db, string sql, object[] values)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, db))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.Add(new SqliteParameter("@p" + i, values[i]));
                cmd.ExecuteNonQuery();
            }
        }
    }
}
