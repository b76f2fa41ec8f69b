/*
 * Appends a timestamped line to a daily text file in a month folder under Log beside the executing
 * assembly, then deletes the previous year's month folders. Failures of the write are swallowed,
 * and a failed cleanup is noted in the same file.
 */
namespace ZenbeNia.Data
{
    using System;
    using System.IO;
    using System.Reflection;

    class Log
    {
        /// <summary>
        /// 写日记
        /// </summary>
        /// <param name="content">其他参数</param>
        public static void WriteLog(object content)
        {
            WriteLog(string.Empty, content);
        }

        /// <summary>
        /// 写日记
        /// </summary>
        /// <param name="param">行为</param>
        /// <param name="content">其他参数</param>
        public static void WriteLog(string param, object content)
        {
            var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
            var logDir = "{0}\\Log\\{1}";
            // The folder is named by the current year and month in yyyy.MM form and is created on
            // first use; for example, a call in month 03 of year Y writes to Log\Y.03\Y-03-DD.txt.
            var logDirPath = string.Format(logDir, path, DateTime.Now.ToString("yyyy.MM")).TrimStart(@"file:\".ToCharArray()).TrimEnd(@"/".ToCharArray());
            if (!Directory.Exists(logDirPath))
            {
                Directory.CreateDirectory(logDirPath);
            }

            string LogFilePath = string.Format("{0}\\{1}.txt", logDirPath, DateTime.Now.ToString("yyyy-MM-dd"));
            // Opened in append mode outside the try, so a failure to open the file reaches the
            // caller.
            StreamWriter sw = new StreamWriter(LogFilePath, true);
            try
            {
                // The line format is timestamp-->param-->content; param is empty when the method
                // is called with content alone.
                sw.WriteLine(string.Format("{0}-->{1}-->{2}", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), param, content));
                sw.Flush();
            }
            catch
            {
            }
            finally
            {
                try
                {
                    var rootDir = "{0}\\Log";

                    var rootPath = string.Format(rootDir, path).TrimStart(@"file:\".ToCharArray()).TrimEnd(@"/".ToCharArray());
                    // The pattern matches any month folder of last year, so in year Y it removes
                    // folders (Y-1).01 to (Y-1).12; folders from earlier years are not matched.
                    var oldPath =
                        Directory.GetDirectories(rootPath,
                                                 string.Format("{0}.??", DateTime.Now.AddYears(-1).ToString("yyyy")));
                    foreach (var item in oldPath)
                    {
                        Directory.Delete(item, true);
                    }
                }
                catch
                {
                    // The note goes into the same daily file, which is still open here.
                    sw.WriteLine(string.Format("{0}-->清除历史日志失败!", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")));
                    sw.Flush();
                }
                sw.Close();
            }
        }
    }

}
