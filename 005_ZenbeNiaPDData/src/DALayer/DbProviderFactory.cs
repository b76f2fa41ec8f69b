/*
 * Abstract base through which a provider supplies its connection, command, parameter and data
 * adapter objects as the System.Data interfaces.
 */
using System.Data;
using System.Data.Common;

namespace ZenbeNia.PD.Data.DALayer
{
    public abstract class DbProviderFactory
    {
        public abstract IDbConnection CreateConnection();

        public abstract IDbCommand CreateCommand();

        public abstract IDbDataParameter CreateParameter();

        public abstract IDbDataAdapter CreateDataAdapter();

        protected DbProviderFactory()
        {
        }
    }
}
