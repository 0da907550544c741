// Stand-in for System.Data.OleDb with the Jet 4.0 provider (MS Access .mdb files), which Mono lacks.
// Only the classes and members that BELNETEC.DataAccess's AbstractMapper and BELNETEC.LORVORIX.DataAccess's DataAccess call. The work is handed on to
// SQLite through Mono.Data.Sqlite (ships with Mono): the "Data Source" of the Jet connection string names an
// SQLite file. Compiled as source into each assembly that uses OleDb (the source types win over System.Data's,
// warning CS0436), with DbProviderFactories.GetFactory for the provider name (see there). JetSql lists the Jet
// forms translated.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.Common
{
    /// <summary>
    /// DbProviderFactories.GetFactory, for the assembly that compiles this stub: .NET 4 (and Mono) always serve
    /// System.Data's own factory for "System.Data.OleDb" (an app.config entry for a framework provider name is
    /// dropped as a duplicate), so this copy hands that name to the Jet stand-in and every other name to System.Data's.
    /// </summary>
    internal static class DbProviderFactories
    {
        public static DbProviderFactory GetFactory(string providerInvariantName)
        {
            if (providerInvariantName == "System.Data.OleDb")
                return OleDb.OleDbFactory.Instance;
            return (DbProviderFactory)typeof(DbProviderFactory).Assembly.GetType("System.Data.Common.DbProviderFactories")
                .GetMethod("GetFactory", new[] { typeof(string) }).Invoke(null, new object[] { providerInvariantName });
        }
    }
}

namespace System.Data.OleDb
{
    public enum OleDbType { Integer = 3, Double = 5, Date = 7, VarChar = 200, LongVarBinary = 205 }

    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public sealed class OleDbFactory : DbProviderFactory
    {
        public static readonly OleDbFactory Instance = new OleDbFactory();
        public override DbConnection CreateConnection() { return new OleDbConnection(); }
        public override DbCommand CreateCommand() { return new OleDbCommand(); }
        public override DbParameter CreateParameter() { return new OleDbParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new OleDbDataAdapter(); }
    }

    public sealed class OleDbConnection : DbConnection
    {
        private string connectionString = "", dataSource = "";
        internal SqliteConnection Inner;
        /// <summary>Files attached by the [MS Access;DATABASE=...] form, with their alias. Attachments end with the connection.</summary>
        internal Dictionary<string, string> Attached = new Dictionary<string, string>();

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                // Only the Data Source value is taken from the string; Provider, the database
                // password and every other key are ignored.
                connectionString = value ?? "";
                Match m = Regex.Match(connectionString, @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
                dataSource = m.Success ? m.Groups[1].Value.Trim() : "";
            }
        }
        public override string DataSource { get { return dataSource; } }
        public override string Database { get { return DataSource; } }
        /// <summary>
        /// A fixed version string, where OleDb reports the one the provider gives.
        /// </summary>
        public override string ServerVersion { get { return "04.00.0000"; } }
        public override ConnectionState State { get { return Inner == null ? ConnectionState.Closed : ConnectionState.Open; } }

        /// <summary>Jet opens an existing file only.</summary>
        public override void Open()
        {
            if (Inner != null)
                throw new InvalidOperationException("The connection is already open.");
            string path = JetSql.LocalPath(DataSource);
            if (!IO.File.Exists(path))
                throw new InvalidOperationException("Could not find file '" + DataSource + "'.");
            var conn = new SqliteConnection("Data Source=" + path + ";Version=3");
            conn.Open();
            Inner = conn;
        }

        public override void Close()
        {
            if (Inner == null)
                return;
            Inner.Close();
            Inner = null;
            Attached.Clear();
        }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        /// <summary>
        /// The requested isolation level is ignored, unlike OleDb, which passes it on to the
        /// provider.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Open_().BeginTransaction(); }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }
        public new OleDbCommand CreateCommand() { return new OleDbCommand("", this); }

        /// <summary>The table list only (restrictions: catalog, schema, name, type).</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (schema != OleDbSchemaGuid.Tables)
                throw new NotSupportedException("Only OleDbSchemaGuid.Tables is served.");
            // Only these four columns and only TABLE rows, where Jet's table list has more columns
            // and also lists views and system tables; catalog and schema restrictions are ignored,
            // and a type restriction other than TABLE yields an empty table.
            var table = new DataTable("Tables");
            foreach (string col in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" })
                table.Columns.Add(col, typeof(string));
            using (var cmd = new SqliteCommand("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%' ORDER BY name", Open_()))
            using (var reader = cmd.ExecuteReader())
                while (reader.Read())
                    if (restrictions == null || restrictions.Length < 4 || restrictions[3] == null || "TABLE".Equals(restrictions[3]))
                        if (restrictions == null || restrictions.Length < 3 || restrictions[2] == null || reader.GetString(0).Equals(restrictions[2]))
                            table.Rows.Add(null, null, reader.GetString(0), "TABLE");
            return table;
        }

        internal SqliteConnection Open_()
        {
            if (Inner == null)
                throw new InvalidOperationException("The connection is closed.");
            return Inner;
        }
    }

    public sealed class OleDbParameter : DbParameter
    {
        public OleDbParameter() { }
        public OleDbParameter(string name, OleDbType type) { ParameterName = name; OleDbType = type; }
        /// <summary>
        /// OleDbType and DbType are set independently here; in OleDb, setting either one updates
        /// the other.
        /// </summary>
        public OleDbType OleDbType { get; set; }
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.Object; }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public OleDbParameter Add(string name, OleDbType type)
        {
            var p = new OleDbParameter(name, type);
            items.Add(p);
            return p;
        }
        public override int Add(object value) { items.Add((OleDbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value as OleDbParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override int Count { get { return items.Count; } }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
        public override int IndexOf(object value) { return items.IndexOf(value as OleDbParameter); }
        public override int IndexOf(string parameterName) { return items.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { items.Insert(index, (OleDbParameter)value); }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override void Remove(object value) { items.Remove(value as OleDbParameter); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (OleDbParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (OleDbParameter)value; }
        public override object SyncRoot { get { return items; } }
    }

    public sealed class OleDbCommand : DbCommand
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand() { }
        public OleDbCommand(string cmdText) { CommandText = cmdText; }
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OleDbConnection Connection { get; set; }
        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (OleDbConnection)value; } }
        public new OleDbParameterCollection Parameters { get { return parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel() { }
        /// <summary>
        /// Does nothing here; OleDb's Prepare prepares the command at the provider.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }

        public override int ExecuteNonQuery() { using (var cmd = Build()) return cmd.ExecuteNonQuery(); }
        public override object ExecuteScalar() { using (var cmd = Build()) return JetSql.FromSqlite(cmd.ExecuteScalar()); }
        public new OleDbDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }
        public new OleDbDataReader ExecuteReader(CommandBehavior behavior) { return new OleDbDataReader(Build().ExecuteReader(behavior)); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }

        /// <summary>The SQLite command: Jet forms translated, parameters bound by position as OleDb does.</summary>
        private SqliteCommand Build()
        {
            if (Connection == null)
                throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized.");
            int count;
            string sql = JetSql.Translate(CommandText, Connection, out count);
            if (count > parameters.Count)
                throw new InvalidOperationException("No value given for one or more required parameters.");
            var cmd = new SqliteCommand(sql, Connection.Open_());
            cmd.CommandTimeout = CommandTimeout;
            // A command with no Transaction set still runs inside a transaction open on its
            // connection, where OleDb throws InvalidOperationException for it.
            if (Transaction is SqliteTransaction)
                cmd.Transaction = (SqliteTransaction)Transaction;
            for (int i = 0; i < count; i++)
                cmd.Parameters.Add(new SqliteParameter("@p" + i, JetSql.ToSqlite(parameters[i])));
            return cmd;
        }
    }

    /// <summary>Jet's types: no 64-bit integers, so SQLite's Int64 comes back as Int32 (Jet's Long).</summary>
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly SqliteDataReader inner;
        internal OleDbDataReader(SqliteDataReader inner) { this.inner = inner; }

        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override void Close() { inner.Close(); }
        public override bool Read() { return inner.Read(); }
        public override bool NextResult() { return inner.NextResult(); }
        public override bool GetBoolean(int i) { return Convert.ToBoolean(GetValue(i)); }
        public override byte GetByte(int i) { return Convert.ToByte(GetValue(i)); }
        public override long GetBytes(int i, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(i, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int i) { return inner.GetChar(i); }
        public override long GetChars(int i, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(i, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int i) { return inner.GetDataTypeName(i); }
        public override DateTime GetDateTime(int i) { return inner.GetDateTime(i); }
        public override decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
        public override double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override Type GetFieldType(int i) { Type t = inner.GetFieldType(i); return t == typeof(long) ? typeof(int) : t; }
        public override float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
        public override Guid GetGuid(int i) { return inner.GetGuid(i); }
        public override short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
        public override int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
        public override long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
        public override string GetName(int i) { return inner.GetName(i); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override string GetString(int i) { return (string)GetValue(i); }
        public override object GetValue(int i) { return JetSql.FromSqlite(inner.GetValue(i)); }
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++)
                values[i] = GetValue(i);
            return n;
        }
        public override bool IsDBNull(int i) { return inner.IsDBNull(i); }
        public override DataTable GetSchemaTable()
        {
            DataTable t = inner.GetSchemaTable();
            foreach (DataRow row in t.Rows)
                if (t.Columns.Contains("DataType") && (row["DataType"] as Type) == typeof(long))
                    row["DataType"] = typeof(int);
            return t;
        }
    }

    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter() { }
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection) { SelectCommand = new OleDbCommand(selectCommandText, selectConnection); }
        public new OleDbCommand SelectCommand { get { return (OleDbCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
    }

    /// <summary>
    /// The Jet SQL forms that the code uses, in SQLite's words: #date# literals, SELECT TOP n, DELETE * FROM,
    /// the [MS Access;DATABASE=file;pwd=...].[table] read of another file (ATTACH), and parameters
    /// (@name or ?) bound by position.
    /// </summary>
    internal static class JetSql
    {
        private static readonly string[] DateFormats = { "MM-dd-yyyy HH:mm:ss", "MM-dd-yyyy", "MM/dd/yyyy HH:mm:ss", "MM/dd/yyyy", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" };

        internal static string LocalPath(string path) { return path.Replace('\\', '/'); }

        internal static object FromSqlite(object value)
        {
            // Values outside Int32's range stay Int64, which a Jet Long could not hold.
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                return (int)(long)value;
            return value;
        }

        /// <summary>Jet's coercions: enums as their numbers, and a date given as text read in the current culture.</summary>
        internal static object ToSqlite(DbParameter p)
        {
            object value = p.Value;
            if (value == null)
                return DBNull.Value;
            if (value is Enum)
                return Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            bool date = p.DbType == DbType.DateTime || p.DbType == DbType.Date || (p is OleDbParameter && ((OleDbParameter)p).OleDbType == OleDbType.Date);
            if (date && value is string)
                return DateTime.Parse((string)value, CultureInfo.CurrentCulture);
            return value;
        }

        internal static string Translate(string sql, OleDbConnection conn, out int paramCount)
        {
            var sb = new StringBuilder();
            paramCount = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'')
                {
                    int end = i + 1;
                    while (end < sql.Length && (sql[end] != '\'' || (end + 1 < sql.Length && sql[end + 1] == '\'')))
                        end += sql[end] == '\'' ? 2 : 1;
                    sb.Append(sql, i, Math.Min(end, sql.Length - 1) - i + 1);
                    i = end;
                }
                else if (c == '#')
                {
                    int end = sql.IndexOf('#', i + 1);
                    string text = sql.Substring(i + 1, end - i - 1).Trim();
                    // Only these six month-first patterns parse, so any other text between the #
                    // signs throws FormatException, where Jet accepts more date forms.
                    DateTime date = DateTime.ParseExact(text, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);
                    sb.Append('\'').Append(date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Append('\'');
                    i = end;
                }
                else if (c == '?' || (c == '@' && i + 1 < sql.Length && (char.IsLetterOrDigit(sql[i + 1]) || sql[i + 1] == '_')))
                {
                    if (c == '@')
                        while (i + 1 < sql.Length && (char.IsLetterOrDigit(sql[i + 1]) || sql[i + 1] == '_'))
                            i++;
                    sb.Append("@p").Append(paramCount++);
                }
                else if (c == '[')
                {
                    int end = sql.IndexOf(']', i);
                    string name = sql.Substring(i + 1, end - i - 1);
                    if (name.StartsWith("MS Access;", StringComparison.OrdinalIgnoreCase))
                        sb.Append(Attach(conn, Regex.Match(name, @"DATABASE=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value));
                    else
                        sb.Append(sql, i, end - i + 1);
                    i = end;
                }
                else
                    sb.Append(c);
            }
            string result = Regex.Replace(sb.ToString(), @"^\s*DELETE\s+\*\s+FROM\b", "DELETE FROM", RegexOptions.IgnoreCase);
            Match top = Regex.Match(result, @"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
            // LIMIT stops at exactly n rows, where Jet's TOP also returns rows tied with the last
            // one on the ORDER BY columns, and TOP n PERCENT is not translated. For example,
            // "SELECT TOP 5 * FROM t ORDER BY a;" becomes "SELECT * FROM t ORDER BY a LIMIT 5".
            if (top.Success)
                result = top.Groups[1].Value + result.Substring(top.Length).TrimEnd(' ', ';') + " LIMIT " + top.Groups[2].Value;
            return result;
        }

        private static string Attach(OleDbConnection conn, string file)
        {
            string alias;
            if (!conn.Attached.TryGetValue(file, out alias))
            {
                string path = LocalPath(file);
                if (!IO.File.Exists(path))
                    throw new InvalidOperationException("Could not find file '" + file + "'.");
                alias = "jet" + conn.Attached.Count;
                using (var cmd = new SqliteCommand("ATTACH DATABASE @file AS " + alias, conn.Open_()))
                {
                    cmd.Parameters.Add(new SqliteParameter("@file", path));
                    cmd.ExecuteNonQuery();
                }
                conn.Attached[file] = alias;
            }
            return alias;
        }
    }
}
