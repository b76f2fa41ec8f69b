/*
 * Abstract creator of provider connections, commands, parameters and adapters; DataAccess gets one
 * from its subclass and builds its connections and parameters through it.
 */
namespace ZenbeNia.Data.DALayer
{
    using System.Data.Common;

    public abstract class DbProviderFactory
    {
        // Methods
        protected DbProviderFactory()
        {
        }

        public abstract DbConnection CreateConnection();
        public abstract DbCommand CreateCommand();
        public abstract DbParameter CreateParameter();
        public abstract DbDataAdapter CreateDataAdapter();
    }
}
