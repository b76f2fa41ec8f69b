/*
 * Appends exception reports to a daily text file under a log folder next to the running assembly.
 * One shared instance is built when the class is first used, and its constructor fixes the month
 * folder and the day file name. A process that runs past midnight therefore keeps writing to the
 * file of the day it started. Each WriteLog call opens the file, appends one entry and closes it
 * again.
 */
using System;
using System.IO;

namespace ZenbeNia.Utility
{
    public class LogManage
    {
        public static LogManage Instance
        {
            get
            {
                return _instance;
            }
        }
                          
        private static LogManage _instance = new LogManage();


        /// <summary>
        /// The base folder comes from the assembly's CodeBase URI, turned into a local path and
        /// stripped of the file name.
        /// </summary>
        private string _fileName = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);

        /// <summary>
        /// 日记管理构造函数
        /// </summary>
        public LogManage()
        {
            // The month folder is named by the "yyyy-MM" pattern. It is created up front, so
            // StreamWriter in WriteLog never meets a missing directory.
            _fileName = _fileName + "\\log\\" + DateTime.Now.ToString("yyyy-MM") + "\\";
            if (!Directory.Exists(_fileName))
            {
                Directory.CreateDirectory(_fileName);
            }
            _fileName = _fileName + DateTime.Now.ToString("yyyy-MM-dd") + "系统日记.txt";
        }
        /// <summary>
        /// 写入一次日记
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="ex">异常</param>
        public void WriteLog(string title, Exception ex)
        {
            // Append mode keeps earlier entries of the same day, and the using block releases the
            // file after each entry.
            using (StreamWriter sw = new StreamWriter(_fileName, true))
            {
                sw.Write("**********");
                sw.Write(title);
                sw.Write("  " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sw.WriteLine("**********");

                sw.WriteLine(ex.Message);
                sw.WriteLine(ex.StackTrace);
                // The inner exception is written through its ToString. A null inner exception
                // gives an empty line.
                sw.WriteLine(ex.InnerException);
                sw.WriteLine();
                sw.WriteLine();
            }
        }
    }
}
