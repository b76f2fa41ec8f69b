/*
 * Appends timestamped lines to a per-day text file inside a per-month folder under a Log directory
 * next to the running assembly, then deletes the month folders from the previous calendar year.
 * The one-argument overload forwards with an empty tag. Each call opens, writes and closes the
 * file itself, so calls share no state.
 */
using System;
using System.IO;
using System.Reflection;

namespace ZenraNo.DataBusiness
{
    class Log
    {
        /// <summary>
        /// 写log
        /// </summary>
        /// <param name="content"></param>
        public static void WriteLog(object content)
        {
            WriteLog(string.Empty, content);
        }

        /// <summary>
        /// 写log
        /// </summary>
        /// <param name="param"></param>
        /// <param name="content"></param>
        public static void WriteLog(string param, object content)
        {
            // CodeBase is a URI string, so it goes through Uri.LocalPath to get a file-system path
            // before taking its directory.
            string currPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);//获取程序运行的路径
            // TrimStart removes any leading run of the listed characters, not just a "file:"
            // prefix.
            string currLogPath = string.Format("{0}\\Log\\{1}", currPath, DateTime.Now.ToString("yyyy.MM")).TrimStart(new char[] { 'f', 'i', 'l', 'e', ':', '\\' }).TrimEnd(new char[] { '/' });//日志文件夹路径
            // CreateDirectory also creates the parent Log folder if it is missing.
            if (!Directory.Exists(currLogPath)) { Directory.CreateDirectory(currLogPath); }//文件夹不存在时，创建文件夹

            string currLogFile = string.Format("{0}\\{1}.txt", currLogPath, DateTime.Now.ToString("yyyy.MM.dd"));//log文件路径
            // Opened in append mode outside the try, so a failure to open the file reaches the
            // caller.
            StreamWriter logWriter = new StreamWriter(currLogFile, true);
            try
            {
                // Each line has the form "timestamp-->param-->content". A null content or tag
                // formats as an empty string.
                logWriter.WriteLine(string.Format("{0}-->{1}-->{2}", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), param, content));
                logWriter.Flush();
            }
            catch { }
            finally
            {
                try
                {
                    //清除一年前的日志
                    string curLogDir = string.Format("{0}\\Log", currPath).TrimStart(new char[] { 'f', 'i', 'l', 'e', ':', '\\' }).TrimEnd(new char[] { '/' });
                    // The pattern is the previous year plus two characters. Only folders named for
                    // last year are matched, not older ones.
                    string[] yearMonthDirs = Directory.GetDirectories(curLogDir, string.Format("{0}.??", DateTime.Now.AddYears(-1).ToString("yyyy")));
                    foreach (string yearMonthDir in yearMonthDirs)
                    {
                        Directory.Delete(yearMonthDir, true);
                    }
                }
                catch { logWriter.WriteLine(string.Format("{0}-->清除历史日志失败!", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"))); logWriter.Flush(); }
                logWriter.Close();
            }
        }
    }
}
