// Stands in for System.Data.SqlClient.SqlConnection: a MariaDB connection (MySqlConnector) whose
// commands and transactions are wrapped so that their T-SQL is rewritten before it runs.
namespace SqlServerOnMariaDb
{
    using System.Data;
    using System.Data.Common;
    using MySqlConnector;

    public sealed class MariaDbConnection : DbConnection
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();

        public override string ConnectionString
        {
            get => Inner.ConnectionString;
            set => Inner.ConnectionString = value;
        }

        public override string Database => Inner.Database;

        public override string DataSource => Inner.DataSource;

        public override string ServerVersion => Inner.ServerVersion;

        public override ConnectionState State => Inner.State;

        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);

        /// <summary>
        /// Open and Close raise no StateChange event in this stub, unlike SqlConnection, which
        /// raises it whenever the connection's state changes.
        /// </summary>
        public override void Open() => Inner.Open();

        public override void Close() => Inner.Close();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new MariaDbTransaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new MariaDbCommand(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
