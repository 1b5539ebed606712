// Stands in for System.Data.SqlClient.SqlTransaction: a MariaDB transaction that answers with the
// wrapping connection, as LINQ to SQL checks that a transaction belongs to its connection.
namespace SqlServerOnMariaDb
{
    using System.Data;
    using System.Data.Common;
    using MySqlConnector;

    public sealed class MariaDbTransaction : DbTransaction
    {
        private readonly MariaDbConnection _connection;
        internal readonly MySqlTransaction Inner;

        internal MariaDbTransaction(MariaDbConnection connection, MySqlTransaction inner)
        {
            _connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection => _connection;

        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;

        public override void Commit() => Inner.Commit();

        public override void Rollback() => Inner.Rollback();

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
