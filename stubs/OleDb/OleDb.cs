// Stand-in for Microsoft's Jet OLE DB provider, which no Linux machine has. OleDbConnection and
// OleDbCommand hand every call on to Mono.Data.Sqlite, read the database file from the
// connection string's "Data Source=", and bind "?" parameters by position as OLE DB does
// (parameter names are only labels).
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : DbConnection
    {
        internal readonly SqliteConnection Inner;
        private string connectionString;

        public OleDbConnection(string connectionString)
        {
            Inner = new SqliteConnection();
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
                // Only Data Source is kept, and keys such as Provider are dropped. The real
                // OleDbConnection hands the whole string to its provider.
                Inner.ConnectionString = "Data Source=" + DataSource;
            }
        }

        public override string DataSource
        {
            get { return (string)new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"]; }
        }

        public override string Database => Inner.Database;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => new OleDbCommand("", this);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public class OleDbCommand : DbCommand
    {
        private readonly SqliteCommand inner = new SqliteCommand();
        private OleDbConnection connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            DbConnection = connection;
            Parameters = new OleDbParameterCollection(inner.Parameters);
        }

        public new OleDbParameterCollection Parameters { get; }

        public override string CommandText { get => inner.CommandText; set => inner.CommandText = value; }
        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public override CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }
        public override UpdateRowSource UpdatedRowSource { get => inner.UpdatedRowSource; set => inner.UpdatedRowSource = value; }
        public override bool DesignTimeVisible { get => inner.DesignTimeVisible; set => inner.DesignTimeVisible = value; }
        protected override DbParameterCollection DbParameterCollection => inner.Parameters;
        protected override DbTransaction DbTransaction { get => inner.Transaction; set => inner.Transaction = (SqliteTransaction)value; }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set
            {
                connection = (OleDbConnection)value;
                inner.Connection = connection?.Inner;
            }
        }

        public override void Cancel() => inner.Cancel();
        public override int ExecuteNonQuery() => inner.ExecuteNonQuery();
        public override object ExecuteScalar() => inner.ExecuteScalar();
        public override void Prepare() => inner.Prepare();
        protected override DbParameter CreateDbParameter() => inner.CreateParameter();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => inner.ExecuteReader(behavior);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public class OleDbParameterCollection
    {
        private readonly SqliteParameterCollection inner;

        internal OleDbParameterCollection(SqliteParameterCollection inner)
        {
            this.inner = inner;
        }

        // The name is a label: the value is bound to the next "?" in the command text.
        public DbParameter AddWithValue(string parameterName, object value)
        {
            // The library's AddWithValue sets ParameterName; this stub drops the name, so the
            // parameter stays unnamed and only its order counts.
            SqliteParameter parameter = new SqliteParameter { Value = value };
            inner.Add(parameter);
            return parameter;
        }
    }
}
