using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;
using ZenraNo.Config;
using ZenraNo.UI;

namespace ZenraNo.Tests
{
    /// <summary>
    /// Runs a job test the way the program joins it: settings and both databases set up as FrmLogin's
    /// DelayLoad does, then the main menu shown (its DelayLoad fills GlobalRunConfig). The program keeps its
    /// files beside the assembly, so what a run writes there is put back afterwards.
    /// </summary>
    public static class AppSession
    {
        public static readonly string Dir = Path.GetDirectoryName(new Uri(typeof(FrmLogin).Assembly.CodeBase).LocalPath);
        static readonly string[] State = { "PD.sdf", "Inven.cfg", Path.Combine("ResidentFlash", "PDSP.sdf"), Path.Combine("BackDB", "PD.sdf") };

        /// <summary>Runs body(main menu) on the UI thread against fresh first-start databases; config lets a test change Inven.cfg values first.</summary>
        public static void Run(Action<FrmMain> body, Action<Entity.ConfigEntity> config = null)
        {
            KeepFiles(() => FormTestHelper.Ui(() =>
                {
                    ConfigLogic.Initialize(new Entity.ConfigEntity());
                    if (config != null) { config(ConfigLogic.Instance.Param); ConfigLogic.Instance.SaveConfig(); }
                    Assert.Equal(1, DBAccess.DBAccess.Init(ConfigLogic.Instance.Param.ReplaceIndirDB, ConfigLogic.Instance.Param.FlashOrST));
                    FrmMain main = new FrmMain();
                    try
                    {
                        FormTestHelper.Show(main, 1000);
                        body(main);
                    }
                    finally
                    {
                        main.Dispose();
                        DBAccess.DBAccess.DeInit();
                    }
                }));
        }

        /// <summary>Runs body in the program's folder with PDSP.sdf missing (a first start), then puts the files beside the program and its settings back.</summary>
        public static void KeepFiles(Action body)
        {
            string oldCwd = Environment.CurrentDirectory;
            byte[][] saved = State.Select(f => File.Exists(Path.Combine(Dir, f)) ? File.ReadAllBytes(Path.Combine(Dir, f)) : null).ToArray();
            File.Delete(Path.Combine(Dir, "ResidentFlash", "PDSP.sdf"));
            try
            {
                Environment.CurrentDirectory = Dir;
                body();
            }
            finally
            {
                Environment.CurrentDirectory = oldCwd;
                for (int i = 0; i < State.Length; i++)
                {
                    string path = Path.Combine(Dir, State[i]);
                    if (saved[i] != null) File.WriteAllBytes(path, saved[i]);
                    else if (File.Exists(path)) File.Delete(path);
                }
                // The settings are loaded once a process: load the restored Inven.cfg again.
                typeof(ConfigLogic).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Activator.CreateInstance(typeof(ConfigLogic), true));
                ConfigLogic.Initialize(new Entity.ConfigEntity());
            }
        }
    }
}
