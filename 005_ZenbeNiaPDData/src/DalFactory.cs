using ZenbeNia.PD.Data.DALayer;

namespace ZenbeNia.PD.Data
{
    /// <summary>
    /// Each accessor lazily creates and then keeps its own shared client; SqlCe creates a new one
    /// per call.
    /// </summary>
    public class DalFactory
    {
        internal static SqlCeClient SqlceFir;
        internal static SqlCeClient SqlceSec;
        internal static SqlCeClient SqlceThi;
        private DalFactory()
        {
        }


        public static IDALayer SqlceDir()
        {
            if (SqlceFir == null)
            {
                SqlceFir = new SqlCeClient();
            }
            return SqlceFir;
        }
        public static IDALayer SqlceIndir()
        {
            if (SqlceSec == null)
            {
                SqlceSec = new SqlCeClient();
            }
            return SqlceSec;
        }
        public static IDALayer SqlceDal()
        {
            if (SqlceThi == null)
            {
                SqlceThi = new SqlCeClient();
            }
            return SqlceThi;
        }
        /// <summary>
        /// A new client per call, owned by the caller.
        /// </summary>
        public static IDALayer SqlCe(bool isnew)
        {
            return new SqlCeClient();
        }
    }

}
