using System;
using System.Security.Cryptography;
using System.IO;

namespace ZenbeNia.Utility.Utility
{
    /// <summary>
    /// Both methods return the 16-byte MD5 digest as Base64, 24 characters ending in "==". Any
    /// failure returns an empty string instead of throwing, so callers must test for empty.
    /// </summary>
    public class MD5Valid
    {
        /// <summary>
        /// 根据指定的文件，生成MD5码
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>MD5码</returns>
        public static string GetMd5ByFileName(string fileName)
        {
            string strRes;
            try
            {
                System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider();
                // The file is opened for reading only, so read-only files and files others hold
                // open for reading can still be hashed.
                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                Byte[] retVal = md5.ComputeHash(fs);
                fs.Close();

                strRes = Convert.ToBase64String(retVal);
            }
            catch
            {
                strRes = string.Empty;
            }

            return strRes; 
        }

        /// <summary>
        /// 根据指定的字符串，生成MD5码
        /// </summary>
        /// <param name="sourcestring">字符串</param>
        /// <returns></returns>
        public static string GetMd5ByString(Byte[] sourcestring)
        {
            string strRes;
            try
            {
                System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider();

                MemoryStream sourcedata = new MemoryStream(sourcestring); 

                Byte[] retVal = md5.ComputeHash(sourcedata);
                sourcedata.Close();

                strRes = Convert.ToBase64String(retVal);
            }
            catch
            {
                strRes = string.Empty;
            }

            return strRes;  
        }
        
    }
}
