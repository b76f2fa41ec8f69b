/*
 * Keeps three shared data-layer instances of one provider type, reached by fixed index through
 * GetSql, AsyncSql and WebCompentSql.
 */
namespace ZenbeNia.Data
{
    using ZenbeNia.Data.Backup;
    using ZenbeNia.Data.DALayer;
    using ZenbeNia.Data.Provider;
    using System;
    using System.Collections.Generic;

    public class DalFactory
    {
        private static List<IDALayer> sqlcedal;
     
        static DalFactory()
        {
            // A capacity of 3 sets how many instances InitProvider creates.
            sqlcedal = new List<IDALayer>(3);
            InitProvider(typeof(SqlCeClient));
        }

        public static void SetProvider(IDALayer dal)
        {
            // Clear keeps the capacity at 3, so three new instances of dal's type are built; dal
            // itself is not stored, and its type needs a public parameterless constructor.
            sqlcedal.Clear();
            InitProvider(dal.GetType());
        }

        private static void InitProvider(Type t)
        {
            for (var i = 0; i < sqlcedal.Capacity; i++)
            {
                sqlcedal.Add(Activator.CreateInstance(t) as IDALayer);
            }
        }

        public static IDALayer GetSql()
        {
            return sqlcedal[0];
        }

        public static IDALayer AsyncSql()
        {
            return sqlcedal[1];
        }

        public static IDALayer WebCompentSql()
        {
            return sqlcedal[2];
        }
    }
}
