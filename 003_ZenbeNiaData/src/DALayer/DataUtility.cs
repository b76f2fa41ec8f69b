/*
 * Fills objects of type T from a data reader by reflection: each public property whose name
 * matches a result column gets that column's value, unless the value is DBNull.
 */
namespace ZenbeNia.Data.DALayer
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Reflection;

    internal sealed class DataUtility
    {
        internal static List<T> ReaderToList<T>(DbDataReader dr) where T : new()
        {
            List<T> list = new List<T>();
            ReaderToList<T>(dr, list);
            return list;
        }

        /// <summary>
        /// Appends one item per row to the list, so existing contents are kept.
        /// </summary>
        internal static void ReaderToList<T>(DbDataReader dr, IList<T> list) where T : new()
        {
            Type t = typeof(T);
            PropertyInfo[] pi = t.GetProperties();
            DataTable dt = dr.GetSchemaTable();
            // A failure to set the key is ignored; the column lookup below works with or without
            // it.
            try { dt.PrimaryKey = new DataColumn[] { dt.Columns[0] }; } catch (DataException) { }
            while (dr.Read())
            {
                // Reference types get a new instance per row; value types start from default(T).
                T item = default(T) == null ? new T() : default(T);
                foreach (var p in pi)
                {
                    // The schema table has one row per result column, so the filter checks that
                    // the column exists before dr[p.Name] is read; the value is assigned without
                    // conversion, so the column's type must match the property's.
                    if (dt.Select("ColumnName='" + p.Name + "'").Length > 0 && !(dr[p.Name] is DBNull))
                        p.SetValue(item, dr[p.Name], null);
                }
                list.Add(item);
            }
        }

        /// <summary>
        /// Maps only the first row and leaves the reader positioned after it; with no rows it
        /// returns default(T).
        /// </summary>
        internal static T ReaderToObject<T>(DbDataReader dr) where T : new()
        {
            T result = default(T);
            Type t = typeof(T);
            PropertyInfo[] pi = t.GetProperties();
            DataTable dt = dr.GetSchemaTable();
            try { dt.PrimaryKey = new DataColumn[] { dt.Columns[0] }; } catch (DataException) { }
            if (dr.Read())
            {
                result = default(T) == null ? new T() : default(T);
                foreach (var p in pi)
                {
                    if (dt.Select("ColumnName='" + p.Name + "'").Length >0 && !(dr[p.Name] is DBNull))
                    p.SetValue(result, dr[p.Name], null);
                }
            }
            return result;
        }
    }
}
