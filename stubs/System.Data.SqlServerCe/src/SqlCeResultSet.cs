// Stands in for SQL Server Compact's SqlCeResultSet, SqlCeUpdatableRecord and ResultSetOptions
// (System.Data.SqlServerCe): the program uses result sets only to insert rows, which run on SQLite
// through Mono.Data.Sqlite.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    [Flags]
    public enum ResultSetOptions
    {
        Updatable = 1,
        Scrollable = 2,
        Sensitive = 4
    }

    /// <summary>
    /// Inserts into the table of the query, through the query's columns. All inserts run in one
    /// transaction, begun by the first and committed by Close or Dispose.
    /// </summary>
    public sealed class SqlCeResultSet : IDisposable
    {
        private readonly SqliteConnection connection;
        private readonly string table;
        private readonly string[] names;
        private readonly Type[] types;
        private SqliteTransaction transaction;

        internal SqlCeResultSet(SqliteCommand select)
        {
            connection = select.Connection;
            table = Regex.Match(select.CommandText, @"\bfrom\s+([^\s,;()]+)", RegexOptions.IgnoreCase).Groups[1].Value;
            using (SqliteDataReader reader = select.ExecuteReader(CommandBehavior.SchemaOnly))
            {
                names = new string[reader.FieldCount];
                types = new Type[reader.FieldCount];
                for (int i = 0; i < names.Length; i++)
                {
                    names[i] = reader.GetName(i);
                    types[i] = reader.GetFieldType(i);
                }
            }
        }

        public SqlCeUpdatableRecord CreateRecord()
        {
            return new SqlCeUpdatableRecord(types);
        }

        /// <summary>
        /// Columns the record never set are left to their defaults.
        /// </summary>
        public void Insert(SqlCeUpdatableRecord record)
        {
            SqlCeException.Run(() =>
            {
                if (transaction == null) transaction = connection.BeginTransaction();
                using (SqliteCommand insert = connection.CreateCommand())
                {
                    List<string> columns = new List<string>();
                    List<string> values = new List<string>();
                    for (int i = 0; i < names.Length; i++)
                    {
                        if (!record.IsSet(i)) continue;
                        columns.Add("[" + names[i] + "]");
                        values.Add("@p" + i);
                        insert.Parameters.Add(new SqliteParameter("@p" + i, record.Value(i)));
                    }
                    insert.CommandText = columns.Count == 0
                        ? "INSERT INTO " + table + " DEFAULT VALUES"
                        : string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table, string.Join(",", columns), string.Join(",", values));
                    return insert.ExecuteNonQuery();
                }
            }, connection);
        }

        public void Close()
        {
            if (transaction != null)
            {
                SqlCeException.Run(() => { transaction.Commit(); return 0; });
                transaction.Dispose();
                transaction = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>
    /// A row to insert; it keeps its values between inserts.
    /// </summary>
    public sealed class SqlCeUpdatableRecord
    {
        private readonly Type[] types;
        private readonly object[] values;
        private readonly bool[] set;

        internal SqlCeUpdatableRecord(Type[] types)
        {
            this.types = types;
            values = new object[types.Length];
            set = new bool[types.Length];
        }

        /// <summary>
        /// The value is converted to the column's type (text "12" into an int column is 12); null
        /// and DBNull give NULL.
        /// </summary>
        public void SetValue(int ordinal, object value)
        {
            values[ordinal] = value == null || value is DBNull ? DBNull.Value : Convert.ChangeType(value, types[ordinal], CultureInfo.InvariantCulture);
            set[ordinal] = true;
        }

        public int SetValues(params object[] values)
        {
            for (int i = 0; i < values.Length; i++)
                SetValue(i, values[i]);
            return values.Length;
        }

        internal bool IsSet(int ordinal) { return set[ordinal]; }
        internal object Value(int ordinal) { return values[ordinal]; }
    }
}
