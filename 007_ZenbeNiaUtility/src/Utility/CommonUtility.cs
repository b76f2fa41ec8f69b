/*
 * Turns DataTable rows into comma-joined lists of SQL literals, one string per row. Quoting is
 * chosen by each value's runtime type name. It also converts between strings and UTF-16 bytes,
 * which the compression helpers use too.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZenbeNia.Utility;
using System.Data;
using System.Collections;

namespace ZenbeNia.Utility.Utility
{
    public class CommonUtility
    {
        /// <summary>
        /// 从表中取记录
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<string> GetRecordsByTable(DataTable dt)
        {
            IList<string> recordList = new List<string>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                StringBuilder sbRecords = new StringBuilder();
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // Example: a row holding 5, "O'Neil" and DBNull becomes "5,'O''Neil',null"
                    // once the trailing comma is removed.
                    sbRecords.Append(GetRecord(dt.Rows[i][j].GetType().Name, dt.Rows[i][j])).Append(",");
                }
                // This drops the comma left after the last column. A table with no columns makes
                // Remove throw, because the builder is empty.
                recordList.Add(sbRecords.ToString().Remove(sbRecords.ToString().Length - 1, 1));
            }
            return recordList;
        }
        public static string GetRecord(string colTypeName, object col)
        {
            string strReturn = colTypeName;
            // Types not listed here, such as Double or DateTime, fall to the default branch and
            // are quoted as text.
            switch (strReturn)
            {
                case "Int16":
                case "Int64":
                case "Int32":
                case "Decimal":
                    return col + "";
                case "Boolean":
                    // Booleans become 1 or 0.
                    return Convert.ToInt32(col) + "";
                case "DBNull":
                    return "null";
                case "Byte[]":
                    // Byte arrays are decoded as UTF-16 text and then quoted like strings.
                    return "'" + ConvertoString((byte[])col).Replace("'", "''") + "'";
                default:
                    return "'" + ToSqlString(col) + "'";
            }
        }
        /// <summary>
        /// 把文本转型为SQL的值
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string ToSqlString(object msg)
        {
            // Single quotes are doubled and trailing whitespace is cut, so "it's  " becomes
            // "it''s".
            return msg.ToString().Replace("'", "''").TrimEnd();
        }
        public static string ConvertoString(byte[] data)
        {
            // Encoding.Unicode is UTF-16 little-endian, two bytes per character. It must match
            // ConvertoByte for a round trip.
            return Encoding.Unicode.GetString(data, 0, data.Length);
        }
        public static byte[] ConvertoByte(string data)
        {
            return Encoding.Unicode.GetBytes(data);
        }
    }
}
