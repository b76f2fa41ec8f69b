/*
 * Checks two start-up jobs. A Script.txt beside the program is run on both databases when the main
 * menu loads. Damaged database files are detected at login and repaired. Tidy wraps the script and
 * repair tests and removes the script and any backup that appeared in BackDB during the test. Sum
 * reads back the scanned total of check C1, so a repaired database can be compared with what was
 * written before the damage. Damage is made, with the databases closed by DeInit, by cutting a
 * file to 40960 bytes or by writing 100 zero bytes at its start.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenbeNia.ControlLib;
using ZenraNo.Config;
using ZenraNo.DataBusiness;
using ZenraNo.UI;

namespace ZenraNo.Tests
{
    /// <summary>Jobs 3 (Script.txt run when the main menu loads) and 21 (check and repair damaged databases at start).</summary>
    public class RepairTests
    {
        static readonly string BackDB = Path.Combine(AppSession.Dir, "BackDB");
        static readonly string Script = Path.Combine(AppSession.Dir, "Script.txt");

        /// <summary>Runs body, then removes what it leaves beside the program: Script.txt and new backups.</summary>
        static void Tidy(Action body)
        {
            // Backups present before the test are kept; only those added during it are deleted.
            string[] before = Directory.GetFiles(BackDB);
            try { body(); }
            finally
            {
                // Deleted even when the test fails, so a leftover script does not run at the next
                // start.
                File.Delete(Script);
                foreach (string f in Directory.GetFiles(BackDB).Except(before)) File.Delete(f);
            }
        }

        static int Sum(ZenbeNia.PD.Data.IDALayer dal)
        {
            // Total quantity of check C1 in the given database, converted from the scalar object.
            return Convert.ToInt32(dal.ExecuteScalar("select sum(CheckNum) from CheckDetail where CheckID = 'C1'"));
        }

        [Fact]
        public void ScriptRunsOnBothDatabasesWhenTheMenuLoadsThenIsBackedUpAndDeleted()
        {
            Tidy(() =>
            {
                // Two statements on separate lines; each must reach both databases.
                File.WriteAllText(Script, "create table ScriptT(A nvarchar(10));\r\ninsert into ScriptT(A) values('a');\r\n");
                AppSession.Run(main =>
                {
                    Assert.Equal(1, Convert.ToInt32(DBAccess.DBAccess.DALDir.ExecuteScalar("select count(*) from ScriptT")));
                    Assert.Equal(1, Convert.ToInt32(DBAccess.DBAccess.DALIndir.ExecuteScalar("select count(*) from ScriptT")));
                });
                Assert.False(File.Exists(Script));
                // Single: exactly one script backup appeared during this test, and it holds the
                // script's text.
                Assert.Contains("insert into ScriptT", File.ReadAllText(Directory.GetFiles(BackDB, "Script_Back_*.txt").Single()));
            });
        }

        [Fact]
        public void AFailingScriptStatementIsLoggedAndTheScriptKept()
        {
            Tidy(() =>
            {
                File.WriteAllText(Script, "insert into NoSuchTable(A) values('a');");
                // DelayLoad rethrows after logging, as the program does.
                Assert.Contains("NoSuchTable", Record.Exception(() => AppSession.Run(main => { })).Message);
                Assert.True(File.Exists(Script));
                // Today's log file, in a folder named by year and month, as the program names
                // them.
                string log = Path.Combine(AppSession.Dir, "Log", DateTime.Now.ToString("yyyy.MM"), DateTime.Now.ToString("yyyy.MM.dd") + ".txt");
                Assert.Contains("更新数据库脚本出错:-->SQLite error", File.ReadAllText(log));
            });
        }

        [Theory]
        [InlineData(true, false)]  // PD.sdf rebuilt from PDSP.sdf's per-scan rows
        [InlineData(false, true)]  // PDSP.sdf made again from PD.sdf
        [InlineData(true, true)]   // both repaired in place
        public void ADamagedDatabaseAtStartIsRepairedAndTheScannedTotalsAreBack(bool dir, bool indir)
        {
            Tidy(() => AppSession.KeepFiles(() => FormTestHelper.Ui(() =>
            {
                // Default configuration; Init gives 1 for a normal start, while -2 is seen below
                // for a damaged file.
                ConfigLogic.Initialize(new Entity.ConfigEntity());
                Assert.Equal(1, DBAccess.DBAccess.Init("0", ConfigLogic.Instance.Param.FlashOrST));
                // A scan of 1, then the quantity changed to 3: PD.sdf holds the total, PDSP.sdf rows of 1 and +2.
                CheckMain main = new CheckMain();
                main.ent.strShopID = "S"; main.ent.strCheckID = "C1"; main.ent.strPositionID = "P1";
                main.SqlInsert();
                CheckDetail scan = new CheckDetail();
                scan.ent.strShopID = "S"; scan.ent.strCheckID = "C1"; scan.ent.strPositionID = "P1"; scan.ent.strGdBar = "6901";
                scan.ent.iCheckNum = 1;
                scan.SqlInsert();
                scan.ent.iCheckNum = 3;
                // SqlCheckAndInsert gets the previous quantity 1 so it can write the difference.
                scan.SqlCheckAndInsert(1);
                // Closed before the files are cut so no open connection holds them.
                DBAccess.DBAccess.DeInit();
                // Cut the files short: their later pages (settings tables) are lost, the scan pages stay.
                if (dir) using (FileStream f = File.OpenWrite("PD.sdf")) f.SetLength(40960);
                if (indir) using (FileStream f = File.OpenWrite(Path.Combine("ResidentFlash", "PDSP.sdf"))) f.SetLength(40960);

                // The repair form is reported twice: first its single button is pressed, then,
                // once the work is done, it is closed.
                bool clicked = false;
                FrmLogin login = null;
                string texts = FormTestHelper.AnswerDialogs(() => login = FormTestHelper.Show(new FrmLogin(), 1000), act: d =>
                {
                    // The repair form: press its button once, leave it when the work is done.
                    if (d is FrmCheckAndRestore)
                    {
                        if (clicked) d.Close();
                        else { clicked = true; Button b = FormTestHelper.All(d).OfType<Button>().Single(); d.BeginInvoke((Action)b.PerformClick); }
                    }
                    else if (!(d is AsyncExecuteForm)) d.DialogResult = DialogResult.Yes;
                });
                try
                {
                    Assert.Contains("数据文件或已损坏", texts);
                    Assert.Contains("数据恢复成功。", texts);
                    // A backup of PD.sdf is expected whenever it was cut; otherwise one of
                    // PDSP.sdf.
                    Assert.NotEmpty(Directory.GetFiles("BackDB", dir ? "PD-Back-*.sdf" : "PDSP-Back-*.sdf"));
                    Assert.Equal(3, Sum(DBAccess.DBAccess.DALDir));
                    Assert.Equal(3, Sum(DBAccess.DBAccess.DALIndir));
                    // The check's header row also comes back, exactly once.
                    Assert.Equal(1, Convert.ToInt32(DBAccess.DBAccess.DALDir.ExecuteScalar("select count(*) from CheckMain where CheckID = 'C1'")));
                }
                finally
                {
                    // Runs even when an assertion fails, so the files are released for the next
                    // test.
                    login.Dispose();
                    DBAccess.DBAccess.DeInit();
                }
            })));
        }

        [Fact]
        public void RepairRefusesAFileWithNoReadableTableAndLeavesItAsItWas()
        {
            AppSession.KeepFiles(() =>
            {
                ConfigLogic.Initialize(new Entity.ConfigEntity());
                Assert.Equal(1, DBAccess.DBAccess.Init("0", ConfigLogic.Instance.Param.FlashOrST));
                DBAccess.DBAccess.DeInit();
                // 100 zero bytes at the start of PD.sdf.
                using (FileStream f = File.OpenWrite("PD.sdf")) f.Write(new byte[100], 0, 100);
                byte[] damaged = File.ReadAllBytes("PD.sdf");
                // Init now reports -2 for the damaged file.
                Assert.Equal(-2, DBAccess.DBAccess.Init("0", ConfigLogic.Instance.Param.FlashOrST));
                // RepairDB returns 0 when no table could be read. The file must then match, byte
                // for byte, the copy taken before.
                Assert.Equal(0, SDFDataProcess.GetInstance().RepairDB(DBAccess.DBAccess.DALDir));
                Assert.Equal(damaged, File.ReadAllBytes("PD.sdf"));
                DBAccess.DBAccess.DeInit();
            });
        }
    }
}
