/*
 * Drives the application's delete, updater, time-setting, help, login-exit and F17 jobs through
 * their real forms, then checks both databases, a log file and the dialog texts. Each test runs
 * inside AppSession.Run, which hands over the main menu form. The test opens a job by a key or a
 * click passed to Drive. Drive answers every dialog through FormTestHelper.AnswerDialogs and runs
 * the test's body on the job form once that form's modal loop is pumping. Rows and Checks read
 * tables back as joined strings, so a whole database state is compared in one assertion. IsOpen
 * reads a private connection field to tell whether a data layer has been released.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZenbeNia.ControlLib;
using ZenbeNia.PD.Data;
using ZenraNo.Config;
using ZenraNo.DataBusiness;
using ZenraNo.DataUtility;
using ZenraNo.UI;
using ZenraNo.UI.Configure;
using ZenraNo.UI.Others;
using Db = ZenraNo.DBAccess.DBAccess;

namespace ZenraNo.Tests
{
    /// <summary>Jobs 1 (leaving), 13 (delete), 20 (updater), 22 (date and time), 24 (help), 25 (F17).</summary>
    public class OtherJobsTests
    {
        /// <summary>
        /// Password the password forms accept in these tests; 000000, tried first in two tests, is
        /// refused.
        /// </summary>
        const string Admin = "123456";

        /// <summary>Runs open(); a password form gets pw() (and R once it has refused), the async work form closes itself, each
        /// job form (BaseForm) gets body once after its modal loop has started and DelayLoad has run, any other dialog Yes. Returns the dialogs' texts.</summary>
        static string Drive(Action open, Func<string> pw, Action<Form> body)
        {
            // Only the first exception a body throws is kept; it is rethrown after AnswerDialogs
            // returns, on the test's own thread.
            Exception error = null;
            // AnswerDialogs can report the same form again, for instance while a nested dialog is
            // open, so a body is posted to a job form only when the form is first added here.
            HashSet<Form> driven = new HashSet<Form>();
            // Every dialog seen, kept for the disposal pass once all dialogs have been answered.
            List<Form> boxes = new List<Form>();
            string texts = FormTestHelper.AnswerDialogs(open, act: f =>
            {
                boxes.Add(f);
                FrmPassword p = f as FrmPassword;
                // The first TextBox of the password form is taken as its entry field.
                TextBox tb = p == null ? null : FormTestHelper.All(p).OfType<TextBox>().First();
                // A field that still holds text means this form refused the last entry and stayed
                // open. It is cleared and cancelled rather than sent the same value again.
                if (p != null && tb.Text.Length > 0) { tb.Text = ""; p.DialogResult = DialogResult.Cancel; }
                else if (p != null) { tb.Text = pw(); p.BeginInvoke((Action)p.OnOKDown); }
                else if (f is BaseForm && !(f is FrmHelp))
                {
                    // BeginInvoke posts the body so it runs inside the job form's own modal loop
                    // rather than before ShowDialog has started it.
                    if (driven.Add(f)) f.BeginInvoke((Action)(() =>
                    {
                        // Pump(300) lets DelayLoad finish before body touches the controls. On an
                        // exception the form is closed so its modal loop ends and Drive can
                        // return.
                        try { FormTestHelper.Pump(300); body(f); } catch (Exception e) { error = error ?? e; f.Close(); }
                    }));
                }
                else if (!(f is AsyncExecuteForm)) f.DialogResult = DialogResult.Yes;
            });
            // Dialogs left owned by undisposed forms fail when finalized at exit: Mono's message boxes go, shared ones are let go.
            foreach (Form box in boxes.Where(b => !b.IsDisposed))
                if (box.GetType().Assembly == typeof(Form).Assembly) box.Dispose(); else box.Owner = null;
            // ExceptionDispatchInfo rethrows with the body's original stack trace, so the failure
            // points at the assertion inside the form.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return texts;
        }

        /// <summary>
        /// Loads every row into a DataTable, joins each row's values with | and the rows with ;.
        /// For example, rows A1,P1 and A1,P2 give A1|P1;A1|P2, and no rows give an empty string.
        /// </summary>
        static string Rows(IDALayer db, string sql)
        {
            DataTable dt = new DataTable();
            db.ExecuteReader(sql, dr => dt.Load(dr));
            return string.Join(";", dt.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(v => v.ToString()).ToArray())).ToArray());
        }

        static string Checks()
        {
            // Headers from the direct database, then detail positions after D: (direct) and I:
            // (indirect). With everything deleted this yields " D: I:".
            return Rows(Db.DALDir, "select CheckID, PositionID from CheckMain") + " D:" + Rows(Db.DALDir, "select PositionID from CheckDetail")
                + " I:" + Rows(Db.DALIndir, "select PositionID from CheckDetail");
        }

        static bool IsOpen(IDALayer db)
        {
            // Reads the data layer's private _conn field; a null connection counts as not open.
            DbConnection conn = FormTestHelper.Field<DbConnection>(db, "_conn");
            return conn != null && conn.State == ConnectionState.Open;
        }

        [Fact]
        public void DeleteRefusesAWrongPasswordThenDeletesOneCheckAndAllFromBothDatabases()
        {
            AppSession.Run(main =>
            {
                // Two positions under the same check, so deleting one leaves the other for the
                // delete-all step.
                foreach (string pos in new[] { "P1", "P2" })
                {
                    CheckMain cm = new CheckMain();
                    cm.ent.strShopID = "000000"; cm.ent.strCheckID = "A1"; cm.ent.strPositionID = pos;
                    cm.SqlInsert();
                    CheckDetail cd = new CheckDetail();
                    cd.ent.strShopID = "000000"; cd.ent.strCheckID = "A1"; cd.ent.strPositionID = pos;
                    cd.ent.strGdBar = "6901"; cd.ent.iCheckNum = 2;
                    cd.SqlInsert();
                }
                // The password callback reads pw when it is called, so setting it inside the body
                // changes what the next password form receives.
                string pw = "000000";
                string[] after = new string[3];
                string texts = Drive(() => FormTestHelper.Key(FormTestHelper.Field<Control>(main, "btnDelete"), Keys.Enter), () => pw, f =>
                {
                    FrmDel del = (FrmDel)f;
                    // Back with the refused password leaves both positions, as after[0] records.
                    FormTestHelper.Key(del, Keys.Back);
                    after[0] = Checks();
                    pw = Admin;
                    // Row index 1 is position P2, the one the first log entry names.
                    FormTestHelper.All(del).OfType<DataGrid>().First().CurrentRowIndex = 1;
                    FormTestHelper.Key(del, Keys.Back);
                    after[1] = Checks() + " grid:" + del.dtInit.Rows.Count;
                    // F4 deletes every check of the shop after the password, emptying both
                    // databases and the grid.
                    FormTestHelper.Key(del, Keys.F4);
                    after[2] = Checks() + " grid:" + del.dtInit.Rows.Count;
                    // R typed on the empty list returns to the menu.
                    FormTestHelper.Press(FormTestHelper.All(del).OfType<DataGrid>().First(), Keys.Escape);
                    after[2] += del.Visible ? " open" : " closed";
                });
                // The refused first password puts this message among the collected dialog texts.
                Assert.Contains("验证失败", texts);
                Assert.Equal("A1|P1;A1|P2 D:P1;P2 I:P1;P2", after[0]);
                Assert.Equal("A1|P1 D:P1 I:P1 grid:1", after[1]);
                Assert.Equal(" D: I: grid:0 closed", after[2]);
                // Both databases get the same two log rows: the single deletion, then the
                // delete-all.
                string log = "删除门店：000000，编号：A1，货位：P2 成功;删除门店：000000下所有编号数据成功";
                Assert.Equal(log, Rows(Db.DALDir, "select Content from CreateAndDelLog"));
                Assert.Equal(log, Rows(Db.DALIndir, "select Content from CreateAndDelLog"));
            });
        }

        [Fact]
        public void UpgradeStartsTheUpdaterWithItsArgumentAfterThePassword()
        {
            // Deleted first, so only a log written during this run can end the wait below.
            string log = Path.Combine(AppSession.Dir, "Upgrade V2.0.1.log");
            File.Delete(log);
            try
            {
                // The config button asks for Admin. On FrmSysConfig the body picks the upgrade
                // radio and Enter opens the upgrade form. On that form the body clicks the address
                // and upgrade buttons.
                AppSession.Run(main => Drive(() => FormTestHelper.Key(FormTestHelper.Field<Control>(main, "btnConfig"), Keys.Enter), () => Admin, f =>
                {
                    if (f is FrmSysConfig)
                    {
                        FormTestHelper.Field<RadioButton>(f, "rbUpgrade").Checked = true;
                        FormTestHelper.Key(f, Keys.Enter);
                    }
                    else
                    {
                        FormTestHelper.Field<Button>(f, "btnUpgradeAddress").PerformClick();
                        FormTestHelper.Field<Button>(f, "btnUpgrade").PerformClick();
                    }
                    // Each form is closed after its step so control returns to the menu.
                    f.Close();
                }));
                // The updater runs outside the test, so the log is polled every 100 ms, about 10 s
                // at most, until it has two lines.
                for (int i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < 2); i++) Thread.Sleep(100);
                Assert.Equal(new[] { "Configure", "UIUpgrade" }, File.ReadAllLines(log));
            }
            finally { File.Delete(log); }
        }

        [Fact]
        public void TheClockAndSetTimeAtStartOpenTheTimeFormWhoseOkSetsTheSystemTime()
        {
            AppSession.Run(main =>
            {
                // AsyncExecuteForm's non-public static Instance is read by reflection so its text
                // can be checked after each run.
                Form async = (Form)typeof(AsyncExecuteForm).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                List<Form> opened = new List<Form>();
                Action<Form> ok = f => { opened.Add(f); FormTestHelper.Key(f, Keys.Enter); };
                // Invokes the protected OnClick on main.tspOK, raising Click as a mouse click
                // would.
                Drive(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(main.tspOK, new object[] { EventArgs.Empty }), null, ok);
                // Read now, before the start-up run reuses the same work form.
                string done = FormTestHelper.DialogText(async);
                // SetTime 1 makes the new FrmMain open the time form while it starts; the finally
                // resets it to 0 for later tests.
                ConfigLogic.Instance.Param.SetTime = "1";
                try
                {
                    using (FrmMain start = new FrmMain())
                    {
                        Drive(() => FormTestHelper.Show(start, 1000), null, ok);
                        start.Close();
                    }
                }
                finally { ConfigLogic.Instance.Param.SetTime = "0"; }
                // One OK-closed SetTimeForm from the clock click and one from the start.
                Assert.Equal(2, opened.OfType<ZenbeNia.ControlLib.AppForm.SetTimeForm>().Count(f => f.DialogResult == DialogResult.OK));
                // SetSystemTime ran without an error: the work form reports it completed.
                Assert.Contains("更新系统时间 [完成]", done);
                Assert.Contains("更新系统时间 [完成]", FormTestHelper.DialogText(async));
            });
        }

        [Fact]
        public void F1ShowsTheHelpOfTheFormItIsPressedOn()
        {
            AppSession.Run(main =>
            {
                // With no body, Drive answers the help dialog, so only its text is collected.
                string menu = Drive(() => FormTestHelper.Key(main, Keys.F1), null, null);
                // F1 on the delete form opens that form's own help, listing its F4 key.
                string del = Drive(() => FormTestHelper.Key(FormTestHelper.Field<Control>(main, "btnDelete"), Keys.Enter), null, f =>
                {
                    FormTestHelper.Key(f, Keys.F1);
                    f.Close();
                });
                Assert.Contains("【OK】：进入选中焦点模块", menu);
                Assert.Contains("【F4】：全部删除", del);
                Assert.DoesNotContain("全部删除", menu);
            });
        }

        [Fact]
        public void RLeavesTheLoginFormOnlyWithTheExitPasswordAndReleasesBothDatabases()
        {
            // ExitPwd is set to 1 in the configuration for this session.
            AppSession.Run(main =>
            {
                // Releases the session's databases so the open state checked below comes from the
                // login form.
                Db.DeInit();
                FrmLogin login = FormTestHelper.Show(new FrmLogin(), 1500);
                string pw = "000000";
                // Escape asks for the exit password; 000000 is refused and the login form stays.
                string texts = Drive(() => FormTestHelper.Key(login, Keys.Escape), () => pw, null);
                Assert.Contains("验证失败", texts);
                Assert.False(login.IsDisposed);
                Assert.True(IsOpen(Db.DALDir) && IsOpen(Db.DALIndir));
                pw = Admin;
                Drive(() => FormTestHelper.Key(login, Keys.Escape), () => pw, null);
                Assert.True(login.IsDisposed);
                Assert.False(IsOpen(Db.DALDir) || IsOpen(Db.DALIndir));
            }, cfg => cfg.ExitPwd = "1");
        }

        [Fact]
        public void F17OnAnyFormClosesEveryFormUpToTheLoginForm()
        {
            AppSession.Run(main =>
            {
                Db.DeInit();
                FrmLogin login = FormTestHelper.Show(new FrmLogin(), 1500);
                List<Form> driven = new List<Form>();
                try
                {
                    // Enter logs in to a new main menu. The body opens the delete form there and
                    // presses F17 on it.
                    Drive(() => FormTestHelper.Key(login, Keys.Enter), null, f =>
                    {
                        driven.Add(f);
                        if (f is FrmMain) FormTestHelper.Key(FormTestHelper.Field<Control>(f, "btnDelete"), Keys.Enter);
                        else FormTestHelper.Key(f, Keys.F17);
                    });
                    // Only the main menu and the delete form were driven: F17 closed them before
                    // any other form appeared.
                    Assert.True(driven.Count == 2 && driven[1] is FrmDel);
                    Assert.True(login.IsDisposed);
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Visible && f != main);
                    Assert.False(IsOpen(Db.DALDir) || IsOpen(Db.DALIndir));
                }
                finally
                {
                    // F17 leaves these static flags set; they are cleared so later tests start
                    // without that state.
                    FrmLogin.iIsF17 = 0;
                    GlobalRunConfig.GetInstance().iIsF17 = 0;
                }
            });
        }
    }
}
