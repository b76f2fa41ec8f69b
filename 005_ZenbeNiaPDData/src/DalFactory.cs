/*
 * Hands out IDALayer instances backed by SqlCeClient. Three shared clients are each created lazily
 * and reached through their own accessor, and SqlCe builds a fresh client on every call.
 */
using ZenbeNia.PD.Data.DALayer;

namespace ZenbeNia.PD.Data
{
    public class DalFactory
    {
        internal static SqlCeClient SqlceDirClient;
        internal static SqlCeClient SqlceIndirClient;
        internal static SqlCeClient SqlceDalClient;
        private DalFactory()
        {
        }


        /// <summary>
        /// Creates the client on the first call and returns that same instance afterwards, so every
        /// caller shares its state.
        /// </summary>
        public static IDALayer SqlceDir()
        {
            if (SqlceDirClient == null)
            {
                SqlceDirClient = new SqlCeClient();
            }
            return SqlceDirClient;
        }
        public static IDALayer SqlceIndir()
        {
            if (SqlceIndirClient == null)
            {
                SqlceIndirClient = new SqlCeClient();
            }
            return SqlceIndirClient;
        }
        public static IDALayer SqlceDal()
        {
            if (SqlceDalClient == null)
            {
                SqlceDalClient = new SqlCeClient();
            }
            return SqlceDalClient;
        }
        /// <summary>
        /// The isnew argument is not read; every call returns a new client.
        /// </summary>
        public static IDALayer SqlCe(bool isnew)
        {
            return new SqlCeClient();
        }
    }

}
