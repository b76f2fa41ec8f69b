/*
 * Simple string helpers: positional placeholder replacement without string.Format's format
 * specifiers or brace escaping, and a case-insensitive replacement of only the first match.
 */
using System;
using System.Text;
namespace ZenbeNia.Web.Utility
{
    public class StringFormat
    {
        /// <summary>
        /// 替换字符串{0}到{9}，格式化原字符串
        /// </summary>
        /// <param name="str">要格式替换字符串</param>
        /// <param name="param">替换值</param>
        /// <returns>替换后的字符串</returns>
        public static string Format(string str, params string[] param)
        {
            StringBuilder tmp = new StringBuilder(str);
            // Every index below param.Length is tried, not only 0 to 9, and all of its occurrences
            // are replaced: Format("{0}-{1}-{0}", "a", "b") gives "a-b-a". Placeholders with no
            // matching parameter stay as they are. The check reads the original str, so a
            // placeholder inserted by an earlier value is also replaced if the original contains
            // it.
            for (int j = param.Length, i = 0; i < j; i++)
            {
                if (str.IndexOf("{" + i.ToString() + "}") != -1)
                {
                    tmp.Replace("{" + i.ToString() + "}", param[i]);
                }
            }
            return tmp.ToString();
        }
        /// <summary>
        /// 替换字符串{0}到{9}，格式化原字符串
        /// </summary>
        /// <param name="str">要格式替换字符串</param>
        /// <param name="param">替换值</param>
        /// <returns>替换后的字符串</returns>
        public static string Format(string str, params object[] param)
        {
            StringBuilder tmp = new StringBuilder(str);
            for (int j = param.Length, i = 0; i < j; i++)
            {
                if (str.IndexOf("{" + i.ToString() + "}") != -1)
                {
                    // A null element throws here, but only when its placeholder occurs.
                    tmp.Replace("{" + i.ToString() + "}", param[i].ToString());
                }
            }
            return tmp.ToString();
        }
        /// <summary>
        /// 替换字符串
        /// </summary>
        /// <param name="str">目标字符串</param>
        /// <param name="oldstr">查询字符串</param>
        /// <param name="newstr">替换字符串</param>
        /// <returns>已替换字符串</returns>
        public static string Replace(string str, string oldstr, string newstr)
        {
            // Only the first match is replaced, compared case-insensitively under the current
            // culture: Replace("Abc abc", "ABC", "x") gives "x abc".
            int index = str.IndexOf(oldstr, StringComparison.CurrentCultureIgnoreCase);
            if (index < 0)
            {
                return str;
            }
            int replength = oldstr.Length;
            StringBuilder stb = new StringBuilder(str);
            stb.Remove(index, replength);
            stb.Insert(index, newstr);
            return stb.ToString();
        }
        /// <summary>
        /// 按指定的拆分字符串将目标字符串转成数组
        /// </summary>
        /// <param name="str"></param>
        /// <param name="splitString"></param>
        /// <returns></returns>
        public static string[] Split(string str, string splitString)
        {
            int splitStringLen = splitString.Trim().Length;
            return null;
        }

    }
}
