/*
 * Concrete data layer for SQL Server Compact, supplying its factory to DataAccess.
 */
namespace ZenbeNia.Data.Provider
{
    using ZenbeNia.Data.DALayer;

    public sealed class SqlCeClient : DataAccess
    {
        // Methods
        public SqlCeClient()
        {
        }

        protected override DbProviderFactory DBProviderFactory()
        {
            return new SqlCeProviderFactory();
        }
    }
}
