/*
 * Maps rows from an IDataReader onto new objects of type T by copying each public property's value
 * from the reader column of the same name.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace ZenbeNia.PD.Data.DALayer
{
    internal sealed class DataUtility
    {
        public DataUtility()
        { }

        internal static List<T> ReaderToList<T>(IDataReader dr) where T : new()
        {
            List<T> list = new List<T>();
            ReaderToList(dr, list);
            return list;
        }

        internal static void ReaderToList<T>(IDataReader dr, IList<T> list) where T : new()
        {
            Type entityType = typeof(T);
            System.Reflection.PropertyInfo[] propInfos = entityType.GetProperties();
            // Reads the reader to its end but does not close it, so the caller still owns the
            // reader.
            while (dr.Read())
            {
                T entity = new T();
                // A property with no matching column, no setter, or a type that cannot take the
                // column value (including DBNull) makes this throw.
                foreach (System.Reflection.PropertyInfo p in propInfos) p.SetValue(entity, dr[p.Name], null);
                list.Add(entity);
            }
        }

    }
}
