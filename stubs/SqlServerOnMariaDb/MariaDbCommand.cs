// Stands in for System.Data.SqlClient.SqlCommand: a MariaDB command whose T-SQL text is rewritten
// for MariaDB (TSqlRewriter) just before it runs.
namespace SqlServerOnMariaDb
{
    using System.Data;
    using System.Data.Common;
    using MySqlConnector;

    public sealed class MariaDbCommand : DbCommand
    {
        private readonly MySqlCommand _inner = new MySqlCommand();
        private MariaDbConnection _connection;
        private MariaDbTransaction _transaction;

        internal MariaDbCommand(MariaDbConnection connection)
        {
            DbConnection = connection;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout
        {
            get => _inner.CommandTimeout;
            set => _inner.CommandTimeout = value;
        }

        public override CommandType CommandType
        {
            get => _inner.CommandType;
            set => _inner.CommandType = value;
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get => _inner.UpdatedRowSource;
            set => _inner.UpdatedRowSource = value;
        }

        protected override DbConnection DbConnection
        {
            get => _connection;
            set
            {
                _connection = (MariaDbConnection)value;
                _inner.Connection = _connection?.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection => _inner.Parameters;

        protected override DbTransaction DbTransaction
        {
            get => _transaction;
            set
            {
                _transaction = (MariaDbTransaction)value;
                _inner.Transaction = _transaction?.Inner;
            }
        }

        public override void Cancel() => _inner.Cancel();

        /// <summary>
        /// Prepare does nothing in this stub, unlike SqlCommand.Prepare, which creates a prepared
        /// version of the command on the server; here each command runs unprepared.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter() => _inner.CreateParameter();

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            _inner.CommandText = TSqlRewriter.Rewrite(CommandText);
            return new MariaDbDataReader(_inner.ExecuteReader(behavior));
        }

        public override int ExecuteNonQuery()
        {
            _inner.CommandText = TSqlRewriter.Rewrite(CommandText);
            return _inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            _inner.CommandText = TSqlRewriter.Rewrite(CommandText);
            return _inner.ExecuteScalar();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
