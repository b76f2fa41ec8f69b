// Stands in for SQL Server Compact's SqlCeCommand, SqlCeParameter and SqlCeDataAdapter
// (System.Data.SqlServerCe): commands run on SQLite through Mono.Data.Sqlite, after the T-SQL that
// the program's SQL uses is put into SQLite's form.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private static readonly Regex Top = new Regex(@"^(\s*select\s+(?:distinct\s+)?)top\s*\(?\s*(\d+)\s*\)?\s*", RegexOptions.IgnoreCase);
        // A "+" outside string literals between a text literal or a name on each side joins text.
        private static readonly Regex Plus = new Regex(@"'(?:[^']|'')*'|(?<=(?:'|\b[A-Za-z_][\w.]*|\])\s*)\+(?=\s*['A-Za-z_\[])");
        private static readonly Regex CreateTable = new Regex(@"^\s*(create|alter)\s+table\b", RegexOptions.IgnoreCase);
        private static readonly Regex TextType = new Regex(@"\b(?:n?varchar|n?char)\s*\(\s*\d+\s*\)(?!\s*collate)|\bntext\b(?!\s*collate)", RegexOptions.IgnoreCase);

        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();
        private CommandType commandType = CommandType.Text;
        private SqliteCommand sqlite;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get { return commandType; } set { commandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new SqlCeConnection Connection { get; set; }
        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (SqlCeConnection)value; } }
        protected override DbTransaction DbTransaction { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new SqlCeParameter(); }

        public override int ExecuteNonQuery() { return SqlCeException.Run(() => ToSqlite().ExecuteNonQuery(), Connection.Sqlite); }
        public override object ExecuteScalar() { return SqlCeException.Run(() => ToSqlite().ExecuteScalar(), Connection.Sqlite); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return SqlCeException.Run(() => ToSqlite().ExecuteReader(behavior)); }

        /// <summary>
        /// The result set serves inserts into the table the query reads, with its columns.
        /// </summary>
        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            return SqlCeException.Run(() => new SqlCeResultSet(ToSqlite()));
        }

        /// <summary>
        /// Joins the connection (SQLite keeps one transaction per connection, so a command always
        /// runs inside the pending one) and the parameters, and puts the SQL into SQLite's form:
        /// TableDirect reads the whole table, "top (n)" / "top n" becomes LIMIT n, "+" joining text
        /// becomes "||", and text columns of a new table compare without case, as in SQL CE.
        /// </summary>
        private SqliteCommand ToSqlite()
        {
            string sql = CommandText;
            if (commandType == CommandType.TableDirect)
                sql = "SELECT * FROM " + sql;
            Match top = Top.Match(sql);
            if (top.Success)
                sql = top.Groups[1].Value + sql.Substring(top.Length).TrimEnd(' ', '\t', '\r', '\n', ';') + " LIMIT " + top.Groups[2].Value;
            sql = Plus.Replace(sql, m => m.Value == "+" ? "||" : m.Value);
            if (CreateTable.IsMatch(sql))
                sql = TextType.Replace(sql, "$0 COLLATE NOCASE");

            if (sqlite == null) sqlite = new SqliteCommand();
            sqlite.Connection = Connection.Sqlite;
            sqlite.CommandText = sql;
            sqlite.Parameters.Clear();
            foreach (SqlCeParameter p in parameters)
                sqlite.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value));
            return sqlite;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && sqlite != null) sqlite.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeParameter : DbParameter
    {
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { }
    }

    internal sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<DbParameter> list = new List<DbParameter>();

        public override int Count { get { return list.Count; } }
        public override object SyncRoot { get { return list; } }
        public override int Add(object value) { list.Add((DbParameter)value); return list.Count - 1; }
        public override void AddRange(Array values) { foreach (object value in values) Add(value); }
        public override void Clear() { list.Clear(); }
        public override bool Contains(object value) { return list.Contains((DbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)list).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return list.GetEnumerator(); }
        protected override DbParameter GetParameter(int index) { return list[index]; }
        protected override DbParameter GetParameter(string parameterName) { return list[IndexOf(parameterName)]; }
        public override int IndexOf(object value) { return list.IndexOf((DbParameter)value); }
        public override int IndexOf(string parameterName) { return list.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { list.Insert(index, (DbParameter)value); }
        public override void Remove(object value) { list.Remove((DbParameter)value); }
        public override void RemoveAt(int index) { list.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { list.RemoveAt(IndexOf(parameterName)); }
        protected override void SetParameter(int index, DbParameter value) { list[index] = value; }
        protected override void SetParameter(string parameterName, DbParameter value) { list[IndexOf(parameterName)] = value; }
    }

    /// <summary>
    /// Fill reads through the SelectCommand's reader; DbDataAdapter does the rest.
    /// </summary>
    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
    }
}
