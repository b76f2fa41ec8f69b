/*
 * Starts the program through its real entry point on a UI thread and follows it with a timer until
 * the main menu is set up. The timer's tick waits for the login form to report that initialisation
 * finished, reads both databases' user counts, and posts Enter to log in. Once the main menu's
 * title has changed, it records the visible menu button texts and closes the menu. After that, or
 * past a 60 s deadline, the tick stops the timer and closes the login, which lets the entry point
 * return.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenbeNia.ControlLib.Transparent;
using ZenraNo.UI;

namespace ZenraNo.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void StartOpensBothDatabasesAndOkShowsTheMainMenu()
        {
            // Filled by the timer ticks and read only after the program's message loop has ended.
            object dirUsers = null, indirUsers = null;
            string[] menu = null;
            AppSession.KeepFiles(() =>
            {
                FormTestHelper.Ui(() =>
                {
                    // Bounds a hanging start: past this time the tick stops the timer and closes
                    // the login so the assertions can report what was missing.
                    DateTime deadline = DateTime.Now.AddSeconds(60);
                    Timer timer = new Timer();
                    timer.Interval = 200;
                    timer.Tick += delegate
                    {
                        FrmLogin login = Application.OpenForms.OfType<FrmLogin>().FirstOrDefault();
                        FrmMain main = Application.OpenForms.OfType<FrmMain>().FirstOrDefault();
                        if (menu == null && main != null && main.Visible && main.lblTopTitle.Text != "主界面")
                        {
                            // DelayLoad has replaced the title: the menu is set up.
                            menu = main.tspContent.Controls.OfType<TransparentImageButton>().Where(b => b.Visible)
                                .Select(b => b.Text).OrderBy(t => t).ToArray();
                            main.Close();
                        }
                        else if (menu != null || DateTime.Now > deadline)
                        {
                            timer.Stop();
                            // Closing the login form ends the program's loop that
                            // EntryPoint.Invoke is blocked in.
                            if (login != null) login.Close();
                        }
                        else if (dirUsers == null && login != null && FormTestHelper.All(login).Any(c => c.Text == "系统初始化完成."))
                        {
                            dirUsers = DBAccess.DBAccess.DALDir.ExecuteScalar("select count(*) from Users");
                            indirUsers = DBAccess.DBAccess.DALIndir.ExecuteScalar("select count(*) from Users");
                            // Posted, so that the main menu's modal loop does not run inside this tick (Mono does not re-enter a busy timer).
                            login.BeginInvoke((Action)(() => FormTestHelper.Key(login, Keys.Enter)));
                        }
                    };
                    timer.Start();
                    // Blocks in the program's own message loop while the timer drives the forms.
                    typeof(FrmLogin).Assembly.EntryPoint.Invoke(null, null);
                    timer.Dispose();
                });
                // PDSP.sdf was missing, so the start copied it from PD.sdf and opened both.
                Assert.True(File.Exists(Path.Combine(AppSession.Dir, "ResidentFlash", "PDSP.sdf")));
                // count(*) comes back as an object; any users at all show the direct database
                // opened with data.
                Assert.True(Convert.ToInt32(dirUsers) > 0);
                // Same user count in both databases.
                Assert.Equal(dirUsers, indirUsers);
                Assert.Equal(new[] { "参数设置", "商品扫描", "数据删除", "数据导入", "数据导出", "数据查询" }.OrderBy(t => t), menu);
            });
        }
    }
}
