// Stands in for System.Data.SqlClient.SqlClientFactory: the provider factory the configuration's
// DbProviderFactories entry names, making connections to MariaDB that take T-SQL.
namespace SqlServerOnMariaDb
{
    using System.Data.Common;

    public sealed class MariaDbFactory : DbProviderFactory
    {
        public static readonly MariaDbFactory Instance = new MariaDbFactory();

        public override DbConnection CreateConnection()
        {
            return new MariaDbConnection();
        }
    }
}
