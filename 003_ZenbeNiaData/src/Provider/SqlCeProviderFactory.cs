/*
 * Produces SQL Server Compact connections, commands, parameters and adapters; BulkCopy relies on
 * CreateConnection yielding a SqlCeConnection, whose commands it casts to SqlCeCommand.
 */
namespace ZenbeNia.Data.Provider
{
    using ZenbeNia.Data.DALayer;
    using System.Data.Common;
    using System.Data.SqlServerCe;

    internal sealed class SqlCeProviderFactory : ZenbeNia.Data.DALayer.DbProviderFactory
    {
        // Methods
        public override DbConnection CreateConnection()
        {
            return new SqlCeConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new SqlCeCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new SqlCeParameter();
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new SqlCeDataAdapter();
        }
    }
}
