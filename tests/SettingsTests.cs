/*
 * Walks the settings menu through the main menu's buttons and checks what reaches Inven.cfg, the
 * database tables and GlobalRunConfig. Steps opens something, answers message boxes with Yes and
 * feeds every other new dialog the next action from a queue, in the order the dialogs appear. Do
 * builds those actions: each works on its dialog through the dialog's message loop and then closes
 * it if it is still open. Pwd types passwords until one is accepted, so a test lists wrong entries
 * ahead of the right one and reads their refusal messages in the returned text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZenbeNia.ControlLib.Transparent;
using ZenraNo.DataUtility;
using ZenraNo.UI;
using ZenraNo.UI.Configure;
using ZenraNo.UI.Others;

namespace ZenraNo.Tests
{
    /// <summary>Jobs 14, 15, 16, 18, 19 and 23: the settings menu behind the administrator password, and the passwords.</summary>
    public class SettingsTests
    {
        // Message boxes are answered Yes; every other dialog, when it first comes up, gets the next step, which
        // closes it. Returns the dialogs' texts, one a line.
        static string Steps(Action open, params Action<Form>[] steps)
        {
            // One step per new dialog other than a message box; if more dialogs come up than there
            // are steps, Dequeue throws.
            Queue<Action<Form>> q = new Queue<Action<Form>>(steps);
            HashSet<Form> seen = new HashSet<Form>();
            return FormTestHelper.AnswerDialogs(open, act: d =>
            {
                // Message box forms are nested types of MessageBox, which is how they are told
                // apart here.
                if (d.GetType().DeclaringType == typeof(MessageBox)) d.DialogResult = DialogResult.Yes;
                else if (seen.Add(d)) q.Dequeue()(d);
            });
        }

        // Works on a dialog outside the timer tick, so that the message boxes it opens get answered; then closes it.
        static Action<Form> Do<T>(Action<T> a) where T : Form
        {
            // The step may close the dialog itself, for example with Enter on OK, so Close runs
            // only while the form is still open.
            return d => d.BeginInvoke((Action)(() => { a((T)d); if (Open(d)) d.Close(); }));
        }

        static bool Open(Form d)
        {
            // A closed form drops out of Application.OpenForms.
            return Application.OpenForms.Cast<Form>().Contains(d);
        }

        // Types each password in turn into the password box with OK; R (cancel) if it is still open.
        static Action<Form> Pwd(params string[] texts)
        {
            return Do<FrmPassword>(d =>
            {
                // Where is evaluated lazily, so Open is checked before each text, and the loop
                // stops once a password is accepted and the dialog closes.
                foreach (string text in texts.Where(t => Open(d)))
                {
                    FormTestHelper.Field<TextBox>(d, "tbPassword").Text = text;
                    FormTestHelper.Key(d, Keys.Enter);
                }
                // With no passwords given, or none accepted, Escape cancels the dialog.
                if (Open(d)) FormTestHelper.Key(d, Keys.Escape);
            });
        }

        /// <summary>
        /// Closes the dialog without acting on it, which ends a walk.
        /// </summary>
        static readonly Action<Form> Close = d => d.Close();

        /// <summary>
        /// Confirms the dialog as it stands, with its default choice.
        /// </summary>
        static readonly Action<Form> Ok = Do<Form>(d => FormTestHelper.Key(d, Keys.Enter));

        // Enter on a main menu button, as the keypad does.
        static Action Menu(FrmMain main, string text)
        {
            // Takes the first image button with this caption among all the main menu's controls;
            // if none matches, First throws.
            return () => FormTestHelper.Key(FormTestHelper.All(main).OfType<TransparentImageButton>().First(b => b.Text == text), Keys.Enter);
        }

        static string Scalar(string sql)
        {
            // Convert.ToString turns a null result into an empty string.
            return Convert.ToString(DBAccess.DBAccess.DALDir.ExecuteScalar(sql));
        }

        [Fact]
        public void AdminPasswordOpensTheSettingsMenuAndRefusesEmptyOrWrong()
        {
            AppSession.Run(main =>
            {
                // The first line comes from the password dialog itself. The empty and the wrong
                // entry each give a message, then 123456 opens FrmSysConfig.
                string[] seen = Steps(Menu(main, "参数设置"), Pwd("", "111", "123456"), Close).Split('\n');
                Assert.Equal(new[] { "密码不能为空。", "验证失败。" }, seen.Skip(1).Take(2));
                Assert.StartsWith("FrmSysConfig", seen[3]);
            });
        }

        [Fact]
        public void GeneralSettingsAreSavedAndTakeEffect()
        {
            AppSession.Run(main =>
            {
                // Ok accepts the settings list's default choice, and FrmParaConfig is the next
                // dialog to come up.
                string seen = Steps(Menu(main, "参数设置"), Pwd("123456"), Ok, Do<FrmParaConfig>(d =>
                {
                    // Import at index 0 saves IsImportBasedata as 0; the other two, at index 1,
                    // save 1, as read back from Inven.cfg.
                    FormTestHelper.Field<ComboBox>(d, "cbImport").SelectedIndex = 0;
                    FormTestHelper.Field<ComboBox>(d, "cbModifyNumPW").SelectedIndex = 1;
                    FormTestHelper.Field<ComboBox>(d, "cbExitPassword").SelectedIndex = 1;
                    FormTestHelper.Key(d, Keys.Enter);
                }));
                Assert.Contains("配置保存成功。", seen);
                string cfg = File.ReadAllText(Path.Combine(AppSession.Dir, "Inven.cfg"));
                Assert.Contains("key=\"IsImportBasedata\" value=\"0\"", cfg);
                Assert.Contains("key=\"ModifyNumPW\" value=\"1\"", cfg);
                Assert.Contains("key=\"ExitPwd\" value=\"1\"", cfg);
                // With import off, the main menu hides its data-import button straight away.
                Assert.False(FormTestHelper.All(main).First(c => c.Text == "数据导入").Visible);
                // Leaving the login screen now asks for the password; R on it stays.
                using (FrmLogin login = new FrmLogin())
                {
                    // Pwd with no passwords just cancels the exit-password dialog.
                    Assert.StartsWith("退出密码", Steps(() => FormTestHelper.Key(login, Keys.Escape), Pwd()));
                    // Cancelling the exit password keeps the login form alive.
                    Assert.False(login.IsDisposed);
                }
            });
        }

        [Fact]
        public void ScanSettingsAndBarcodeSplitsAreSavedAndUsed()
        {
            AppSession.Run(main =>
            {
                // The split page and the in/out code are offered only with super-administrator rights.
                // As after logging in a second time: the main menu has loaded the settings twice.
                using (FormTestHelper.Show(new FrmMain(), 1000)) { }
                GlobalRunConfig.GetInstance().iRightLevel = 2;
                Steps(Menu(main, "参数设置"), Pwd("123456"),
                    Do<FrmSysConfig>(d => { FormTestHelper.Field<RadioButton>(d, "rbScan").Checked = true; FormTestHelper.Key(d, Keys.Enter); }),
                    Do<FrmSysConfigScan>(d =>
                    {
                        FormTestHelper.Field<ComboBox>(d, "cbVerifyWay").SelectedIndex = 2;
                        FormTestHelper.Field<ComboBox>(d, "cbScanDisplayWay").SelectedIndex = 1;
                        FormTestHelper.Field<NumericUpDown>(d, "nuDisplayRows").Value = 5;
                        FormTestHelper.Field<ComboBox>(d, "cbQtyInput").SelectedIndex = 0;
                        FormTestHelper.Field<ComboBox>(d, "cbOutIn").SelectedIndex = 1;
                        // Enter saves the current tab; each tab is set and saved in turn.
                        FormTestHelper.Key(d, Keys.Enter);
                        FormTestHelper.Field<TabControl>(d, "tabScanConfig").SelectedIndex = 1;
                        FormTestHelper.Field<ComboBox>(d, "cbCutLen").SelectedIndex = 1;
                        FormTestHelper.Field<NumericUpDown>(d, "nuCutLen").Value = 2;
                        FormTestHelper.Field<ComboBox>(d, "cblenResWay").SelectedIndex = 2;
                        FormTestHelper.Field<NumericUpDown>(d, "nuSmall").Value = 8;
                        FormTestHelper.Field<NumericUpDown>(d, "nuBig").Value = 13;
                        FormTestHelper.Key(d, Keys.Enter);
                        FormTestHelper.Field<TabControl>(d, "tabScanConfig").SelectedIndex = 2;
                        FormTestHelper.Field<RadioButton>(d, "rbKSMSep").Checked = true;
                        // Each confirm button opens its split dialog, and the next two steps
                        // handle them in this order.
                        FormTestHelper.Field<Button>(d, "btnKSMSepCF").PerformClick();
                        FormTestHelper.Field<RadioButton>(d, "rbKSMLen").Checked = true;
                        FormTestHelper.Field<Button>(d, "btnKSMLenCF").PerformClick();
                    }),
                    Do<FrmSysConfigBarSplitSep>(d =>
                    {
                        FormTestHelper.Field<TextBox>(d, "tbSep1").Text = "/";
                        FormTestHelper.Field<TextBox>(d, "tbSep2").Text = "-";
                        FormTestHelper.Key(d, Keys.Enter);
                    }),
                    Do<FrmSysConfigBarSplitLen>(d =>
                    {
                        FormTestHelper.Field<NumericUpDown>(d, "nuFirst").Value = 5;
                        FormTestHelper.Field<NumericUpDown>(d, "nuColor").Value = 2;
                        FormTestHelper.Field<NumericUpDown>(d, "nuSize").Value = 3;
                        FormTestHelper.Field<ComboBox>(d, "cbOrder").SelectedIndex = 1;
                        FormTestHelper.Key(d, Keys.Enter);
                    }));
                Assert.Equal("12,20,30,41,51,60", string.Join(",", DBAccess.DBAccess.DALDir.ExecuteTable(
                    "select Item from VerifyWay where InUsage=1 order by Item").Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).ToArray()));
                // Item 30 holds the 5 display rows and item 51 the cut length 2.
                Assert.Equal("5 2", Scalar("select Value from VerifyWay where Item=30") + " " + Scalar("select Value from VerifyWay where Item=51"));
                // Range choice index 2 is saved as item 3, with bounds 8 and 13.
                Assert.Equal("3:8:13", Scalar("select Item||':'||LenMin||':'||LenMax from LengthSet where InUsage=1"));
                // The fixed-length split saves lengths 5, 2 and 3, and order choice 1 saves the
                // serials 1, 3, 2.
                Assert.Equal("1:5:2:3:1:3:2", Scalar("select Item||':'||Style||':'||Color||':'||Size||':'||StyleSerial||':'||ColorSerial||':'||SizeSerial from BarSplitLenSet where InUsage=1"));
                // The separators are saved on item 3.
                Assert.Equal("/-", Scalar("select Separator1||Separator2 from BarSplitLenSet where Item=3"));
                // What the next scan reads, as the main menu loads it at the next start.
                using (FrmMain next = FormTestHelper.Show(new FrmMain(), 1000))
                {
                    GlobalRunConfig run = GlobalRunConfig.GetInstance();
                    // Compared in the order of this array, as a fresh main menu loads the values.
                    Assert.Equal(new[] { 2, 0, 0, 5, 1, 1, 2, 0, 3, 8, 13 }, new[] { run.iBarVerifyWay, run.iSingleBarVerify, run.iScanDisplayWay,
                        run.iDisplayRows, run.iScanInputQty, run.iCurTailWay, run.iCurTailLen, run.iBarOutIn,
                        run.lengthSetEngtity.iItem, run.lengthSetEngtity.iLenMin, run.lengthSetEngtity.iLenMax });
                    Assert.Equal(new[] { 1, 5, 2, 3, 3, 2 }, new[] { run.barSplitSet.iItem, run.barSplitSet.iStyle, run.barSplitSet.iColor,
                        run.barSplitSet.iSize, run.barSplitSet.iColorSerial, run.barSplitSet.iSizeSerial });
                }
            });
        }

        [Fact]
        public void EditPasswordChecksTheOldOneAndTheNewOneOpensTheMenu()
        {
            AppSession.Run(main =>
            {
                // FrmParaConfig's password button opens FrmEditPwd.
                string seen = Steps(Menu(main, "参数设置"), Pwd("123456"), Ok,
                    Do<FrmParaConfig>(d => FormTestHelper.Field<Button>(d, "btnPwd").PerformClick()), Do<FrmEditPwd>(d =>
                    {
                        // A wrong old password is refused first; the same new entries then go
                        // through with the right one.
                        FormTestHelper.Field<TextBox>(d, "tbOld").Text = "654321";
                        FormTestHelper.Field<TextBox>(d, "tbNew1").Text = FormTestHelper.Field<TextBox>(d, "tbNew2").Text = "a1b2";
                        FormTestHelper.Field<ComboBox>(d, "cbPrompt").SelectedIndex = 2;
                        FormTestHelper.Field<TextBox>(d, "tbPrompt").Text = "深圳";
                        FormTestHelper.Key(d, Keys.Enter);
                        FormTestHelper.Field<TextBox>(d, "tbOld").Text = "123456";
                        FormTestHelper.Key(d, Keys.Enter);
                    }));
                Assert.Contains("旧密码不正确。\n密码修改成功。", seen);
                // The prompt is stored as the question's index and the answer, joined by #.
                Assert.Equal("2#深圳", Scalar("select PwdPrompt from Users where UserLevel=0"));
                // The old password now fails, and the new one opens the menu.
                seen = Steps(Menu(main, "参数设置"), Pwd("123456", "a1b2"), Close);
                Assert.Contains("验证失败。", seen);
                Assert.StartsWith("FrmSysConfig", seen.Split('\n').Last());
            });
        }

        [Fact]
        public void FetchPasswordShowsItForTheRightAnswerOnly()
        {
            AppSession.Run(main =>
            {
                // The fetch link is clicked through its protected OnClick, which opens FrmFetchPwd
                // before any password is typed.
                string seen = Steps(Menu(main, "参数设置"), Do<FrmPassword>(d => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(FormTestHelper.Field<LinkLabel>(d, "lbFetchPW"), new object[] { EventArgs.Empty })), Do<FrmFetchPwd>(d =>
                    {
                        FormTestHelper.Field<ComboBox>(d, "cbPrompt").SelectedIndex = 0;
                        FormTestHelper.Field<TextBox>(d, "tbPrompt").Text = "000000";
                        FormTestHelper.Key(d, Keys.Enter);
                        FormTestHelper.Field<TextBox>(d, "tbPrompt").Text = "111111";
                        FormTestHelper.Key(d, Keys.Enter);
                    }));
                // The right answer shows the stored password; the wrong one is refused.
                Assert.Contains("密码答案验证通过。您的密码为:123456\n答案不正确。", seen);
            });
        }

        [Fact]
        public void SuperAdministratorCodeIsRefused()
        {
            AppSession.Run(main =>
            {
                // F4 and then the multiply key on the main menu ask for the super-administrator
                // password, which refuses the administrator's 123456.
                string[] seen = Steps(() => { FormTestHelper.Key(main, Keys.F4); FormTestHelper.Key(main, Keys.Multiply); },
                    Pwd("123456")).Split('\n');
                Assert.StartsWith("超级管理员密码", seen[0]);
                Assert.Equal(new[] { "验证失败。" }, seen.Skip(1));
                // The rights level stays at 0.
                Assert.Equal(0, GlobalRunConfig.GetInstance().iRightLevel);
            });
        }
    }
}
