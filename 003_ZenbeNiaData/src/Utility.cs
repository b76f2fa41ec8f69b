/*
 * Doubles single quotes and replaces each non-overlapping -- with a single - before the text is
 * put into SQL.
 */
namespace ZenbeNia.Data
{
    using System;

    public class Utility
    {
        public static string SqlString(object obj)
        {
            return obj.ToString().Replace("'", "''").Replace("--", "-");

        }
    }
}
