// Stand-in for "Upgrade V2.0.1.exe", the separate updater program that FrmUpgrade starts with
// "Configure" (update address) or "UIUpgrade" (run the update). It updates nothing: it appends the
// arguments it was started with, one line per start, to "Upgrade V2.0.1.log" beside itself.
using System;
using System.IO;

namespace Upgrade
{
    static class Program
    {
        static void Main(string[] args)
        {
            string dir = Path.GetDirectoryName(new Uri(typeof(Program).Assembly.CodeBase).LocalPath);
            File.AppendAllText(Path.Combine(dir, "Upgrade V2.0.1.log"), string.Join(" ", args) + Environment.NewLine);
        }
    }
}
