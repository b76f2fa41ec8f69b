/*
 * Singleton that appends exception reports to a daily text file in a log folder beside the
 * executing assembly. The path is fixed once, when the instance is built, so later entries keep
 * going to the file named for that day.
 */
using System;

namespace ZenbeNia.PD.Data
{
    public class LogCE
    {
        static LogCE _instance = new LogCE();

        public static LogCE Instance
        {
            get
            {
                return _instance;
            }
        }

        string _fileName = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);

        private LogCE()
        {
            // Adds a subfolder named from the current year and month, created below if absent.
            _fileName += "\\log\\" + DateTime.Now.ToString("yyyy.MM") + "\\";

            if (!System.IO.Directory.Exists(_fileName))
            {
                System.IO.Directory.CreateDirectory(_fileName);
            }

            _fileName += DateTime.Now.ToString("yyyy-MM-dd") + "系统日记.txt";

        }

        public void WriteLog(string title, Exception ex)
        {
            // The second argument opens the file in append mode, creating it if missing, and it is
            // closed after each entry.
            using (System.IO.StreamWriter wr = new System.IO.StreamWriter(_fileName, true))
            {
                wr.Write("**********");
                wr.Write(title);
                wr.Write("  " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                wr.WriteLine("**********");
                wr.WriteLine(ex.Message);
                wr.WriteLine(ex.StackTrace);
                // Writes the inner exception's text, or just an empty line when there is none.
                wr.WriteLine(ex.InnerException);
                wr.WriteLine();
                wr.WriteLine();
            }
        }
    }
}
