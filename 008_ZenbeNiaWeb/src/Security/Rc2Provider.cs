/*
 * Encrypts and decrypts strings with RC2, turning text into Base64 ciphertext and back. Both
 * methods use one shared static RC2 provider and a fixed 8-character IV, and they build the key
 * from the UTF-8 bytes of the caller's string. Decryptor turns any failure inside its try block
 * into the text "Error".
 */
using System;
using System.Text;
using System.Data;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.IO;

namespace ZenbeNia.Web.Security
{
    /// <summary>
    /// 动态创建RC2密码类
    /// </summary>
    public class Rc2Provider
    {
        #region 成员变量
        /// <summary>
        /// Shared by every call. Each call makes its own transform from it, which uses the library
        /// defaults of CBC mode with PKCS7 padding.
        /// </summary>
        private static RC2 _rc2Provider = new RC2CryptoServiceProvider();
        private static string _IV="RC2Point";
        #endregion
        #region 成员方法

        /// <summary>
        /// RC2算法加密
        /// </summary>
        /// <param name="sourceString">要加密的字符</param>    
        /// <param name="key">RC2密钥(8字符)</param>
        /// <returns>加密字符串</returns>
        public static string Encryptor(string sourceString, string key)
        {
            // The check counts characters, not bytes. A key whose UTF-8 bytes fall outside RC2's 5
            // to 16 byte range still fails in CreateEncryptor.
            if(key.Length<8)
            {
                throw new Exception("密码最小长度为8.");
            }
            byte[] btIV = Encoding.UTF8.GetBytes(_IV);
            byte[] rgbKey =Encoding.UTF8.GetBytes(key);
            byte[] btSource = Encoding.UTF8.GetBytes(sourceString);
            string resultString;
            using (MemoryStream objMemoryStream = new MemoryStream())
            {
                using (CryptoStream objCryptoStream = new CryptoStream(objMemoryStream, _rc2Provider.CreateEncryptor(rgbKey, btIV),
                CryptoStreamMode.Write))
                {
                    objCryptoStream.Write(btSource, 0, btSource.Length);
                    objCryptoStream.FlushFinalBlock();
                    objCryptoStream.Close();
                }
                // Padding rounds the input up to whole 8-byte blocks. For example, "abc" becomes 8
                // bytes, which is 12 Base64 characters.
                resultString = Convert.ToBase64String(objMemoryStream.ToArray());
                objMemoryStream.Close();
            }
            return resultString;
        }

        /// <summary>
        /// RC2算法解密
        /// </summary>
        /// <param name="pwdString">要解密的字符串</param>
        /// <param name="key">RC2密钥(8字符)</param>
        /// <returns>解密字符串</returns>
        public static string Decryptor(string pwdString, string key)
        {
            if (key.Length < 8)
            {
                throw new Exception("密码最小长度为8.");
            }
            byte[] btIV = Encoding.UTF8.GetBytes(_IV);
            byte[] rgbKey = Encoding.UTF8.GetBytes(key);
            string resultString;
            try
            {
                // Bad Base64, a wrong key, bad padding or an invalid key size all end in the catch
                // below.
                byte[] btSource = Convert.FromBase64String(pwdString);
                using (MemoryStream objMemoryStream = new MemoryStream())
                {
                    using (CryptoStream objCryptoStream = new CryptoStream(objMemoryStream, _rc2Provider.CreateDecryptor(rgbKey, btIV),
                       CryptoStreamMode.Write))
                    {
                        objCryptoStream.Write(btSource, 0, btSource.Length);
                        objCryptoStream.FlushFinalBlock();
                        // This read must come before the CryptoStream is closed. Closing it also
                        // closes the MemoryStream, and after that its Length throws.
                        resultString = Encoding.UTF8.GetString(objMemoryStream.ToArray(), 0, (int)objMemoryStream.Length);
                        objCryptoStream.Close();
                    }
                    objMemoryStream.Close();
                }
            }
            catch
            {
                resultString = "Error";
            }
            return resultString;
        }
        #endregion
    }
}
