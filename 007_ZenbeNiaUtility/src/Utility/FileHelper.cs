/*
 * Static helpers for reading and writing text files in GB2312, deleting a folder tree and copying
 * a folder tree. The write helpers create a missing file first. The read helpers return an empty
 * string or an empty list when the file is missing, so a missing file looks the same as an empty
 * one. DeleteFolder and CopyDir recurse through GetFileSystemEntries and tell files from folders
 * with existence checks.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Security.Cryptography;

namespace ZenbeNia.Utility.Utility {
    /// <summary>
    /// 文件操作类
    /// </summary>
    public class FileHelper {
        #region 常用件常用方法
        /// <summary>
        /// 输入文件全路径名和写入的文件信息
        /// </summary>
        /// <param name="pathFile"></param>
        /// <param name="msg"></param>
        public static void WriteFile(string pathFile, string msg, bool isAppend) {
            // The file is created up front, then StreamWriter appends to it or, when isAppend is
            // false, overwrites it.
            if (!File.Exists(pathFile)) {
                FileStream fs = File.Create(pathFile);
                fs.Close();
            }
            // GB2312 must match the encoding of the read helpers below, or Chinese text will not
            // round-trip.
            StreamWriter sw = new StreamWriter(pathFile, isAppend, Encoding.GetEncoding("gb2312"));
            sw.Write(msg);
            sw.Close();
        }

        /// <summary>
        /// 带换行符的写文件
        /// </summary>
        /// <param name="pathFile"></param>
        /// <param name="msg"></param>
        /// <param name="isAppend"></param>
        public static void WriteLineFile(string pathFile, string msg, bool isAppend) {
            if (!File.Exists(pathFile)) {
                FileStream fs = File.Create(pathFile);
                fs.Close();
            }
            StreamWriter sw = new StreamWriter(pathFile, isAppend, Encoding.GetEncoding("gb2312"));
            // WriteLine adds Environment.NewLine after msg, unlike WriteFile.
            sw.WriteLine(msg);
            sw.Close();
        }

        /// <summary>
        /// 取得文件的内容
        /// </summary>
        /// <param name="pathFile"></param>
        /// <returns></returns>
        public static string ReadFile(string pathFile) {
            string msg = string.Empty;
            // A missing file returns string.Empty instead of throwing.
            if (File.Exists(pathFile)) {
                using (StreamReader sr = new StreamReader(pathFile, Encoding.GetEncoding("gb2312"))) {
                    msg = sr.ReadToEnd();
                }
            }
            return msg;
        }

        /// <summary>
        /// 文件的每一行
        /// </summary>
        /// <param name="pathFile"></param>
        /// <returns></returns>
        public static ArrayList ReadFileLine(string pathFile) {
            string strTemp = string.Empty;
            ArrayList arrFile = new ArrayList();
            if (File.Exists(pathFile)) {
                using (StreamReader sr = new StreamReader(pathFile, Encoding.GetEncoding("gb2312"))) {
                    // ReadLine strips line terminators, and a final newline does not add an empty
                    // item.
                    while ((strTemp = sr.ReadLine()) != null) {
                        arrFile.Add(strTemp);
                    }
                }
            }
            return arrFile;
        }
        /// <summary>
        /// 删除文件夹所有目录及所有子目录的文件；
        /// </summary>
        /// <param name="dir">文件夹路径</param>
        public static void DeleteFolder(string dir) {
            if (Directory.Exists(dir)) //如果存在这个文件夹删除之 
            {
                // Entries that are not files are treated as folders, and their contents are
                // removed first.
                foreach (string d in Directory.GetFileSystemEntries(dir)) {
                    if (File.Exists(d)) {
                        File.Delete(d); //直接删除其中的文件 
                    } else {
                        DeleteFolder(d); //递归删除子文件夹 
                    }
                }
                // Directory.Delete without the recursive flag needs an empty folder, so it runs
                // only after the loop above.
                Directory.Delete(dir); //删除已空文件夹 
            }
        }

        /// <summary>
        /// 指定文件夹下面的所有内容copy到目标文件夹下面
        /// </summary>
        /// <param name="srcPath">原始路径</param>
        /// <param name="aimPath">目标文件夹</param>
        public static void CopyDir(string srcPath, string aimPath) {
            // An empty aimPath makes the index below throw. The catch block below rewraps that
            // too.
            try {
                // 检查目标目录是否以目录分割字符结束如果不是则添加之
                if (aimPath[aimPath.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                    aimPath += System.IO.Path.DirectorySeparatorChar;
                // 判断目标目录是否存在如果不存在则新建之
                if (!System.IO.Directory.Exists(aimPath))
                    System.IO.Directory.CreateDirectory(aimPath);
                // 得到源目录的文件列表，该里面是包含文件以及目录路径的一个数组 
                string[] fileList = System.IO.Directory.GetFileSystemEntries(srcPath);
                //遍历所有的文件和目录
                foreach (string file in fileList) {
                    //先当作目录处理如果存在这个目录就递归Copy该目录下面的文件
                    if (System.IO.Directory.Exists(file))
                        CopyDir(file, aimPath + System.IO.Path.GetFileName(file));
                    //否则直接Copy文件
                    else
                        System.IO.File.Copy(file, aimPath + System.IO.Path.GetFileName(file), true);
                }
            } catch (Exception e) {
                // Every failure reaches callers as a plain Exception whose message holds the full
                // text of the original, stack trace included.
                throw new Exception(e.ToString());
            }
        }
        #endregion



    }
}
