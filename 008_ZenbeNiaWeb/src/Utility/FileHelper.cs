using System.IO;
namespace ZenbeNia.Web.Utility
{
  
    public class FileHelper
    {
        /// <summary>
        /// 保存到文件全路径
        /// </summary>
        /// <param name="fullpath"></param>
        /// <param name="content"></param>
        /// <param name="append"></param>
        public static void WriteFile(string fullpath, string content,bool append)
        {
            // append false overwrites an existing file; either way, a missing file is created.
            StreamWriter sw = new StreamWriter(fullpath, append);
            sw.Write(content);
            sw.Close();
        }
        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="fullpath"></param>
        /// <returns></returns>
        public static string ReadFile(string fullpath)
        {
            // Reads the whole file into memory at once.
            StreamReader sr = new StreamReader(fullpath);
            string strretu= sr.ReadToEnd();
            sr.Close();
            return strretu;
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="fullpath"></param>
        public static void DeleteFile(string fullpath)
        {
            // File.Delete does not treat a missing file as an error.
            File.Delete(fullpath);
        }
    }
}
