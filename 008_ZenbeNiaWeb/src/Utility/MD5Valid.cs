/*
 * Computes MD5 digests of a file or a byte array and returns them Base64-encoded, a 24-character
 * string for the 16-byte hash. Both methods catch every exception and return an empty string
 * instead, so a missing or locked file or a null array yields "". HttpDownfile compares the file
 * hash with an expected MD5.
 */
using System;
namespace ZenbeNia.Web.Utility
{

    /// <summary>
    /// 采用Base64编码方式的MD5加密类
    /// </summary>
    public class MD5Valid
    {
        /// <summary>
        /// MD5对文件进行Hash加密
        /// </summary>
        /// <param name="fileName">目录</param>
        /// <returns></returns>
        public static string MD5FileHash(string fileName)
        {
            string tmpfile = string.Empty;
            try
            {
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                // FileShare.Read lets other readers open the file while it is hashed.
                System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                byte[] buffer = md5.ComputeHash(fs);
                fs.Close();
                tmpfile = Convert.ToBase64String(buffer);
            }
            catch
            {
                tmpfile = string.Empty;
            }
            return tmpfile;
        }
        /// <summary>
        /// 获取字符串MD5
        /// </summary>
        /// <param name="sourcestring"></param>
        /// <returns></returns>
        public static string MD5StringHash(byte[] sourcestring)
        {
            string tmpfile = string.Empty;
            try
            {
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                // A null array throws here, and the catch turns that into an empty result.
                System.IO.MemoryStream tmpMemory = new System.IO.MemoryStream(sourcestring);
                byte[] buffer = md5.ComputeHash(tmpMemory);
                tmpMemory.Close();
                tmpfile = Convert.ToBase64String(buffer);
            }
            catch
            {
                tmpfile = string.Empty;
            }
            return tmpfile;
        }

    }
}
