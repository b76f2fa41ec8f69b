/*
 * Drives the stock-take scan screens end to end inside AppSession.Run. InScanDetail seeds two
 * goods into GdInfo, clicks the main menu's scan button and answers each form as it comes up:
 * every FrmScanDetail goes to the caller's steps, and the text of every other dialog goes to the
 * shared said list. Each test sets GlobalRunConfig, types codes through Type and then reads two
 * databases. DALDir holds one summed CheckDetail row per goods, and DALIndir keeps one row per
 * scan or change, in order. Said drains the gathered messages, so a test can read what a single
 * step showed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZenraNo.DataUtility;
using ZenraNo.UI;
using ZenraNo.UI.Others;
using ZenraNo.UI.Scan;
using Db = ZenraNo.DBAccess.DBAccess;

namespace ZenraNo.Tests
{
    /// <summary>Jobs 4-6: scanning from the main menu, changing a quantity (F4), looking up an item (F3); then the barcode
    /// rules, set on GlobalRunConfig as the scan settings leave them there.</summary>
    public class ScanTests
    {
        /// <summary>
        /// Reflection flags that reach the protected and private instance members of the forms.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Raises a control's click through its protected OnClick, which works for controls that,
        /// unlike Button, have no PerformClick.
        /// </summary>
        static void Click(Control c) { typeof(Control).GetMethod("OnClick", Any).Invoke(c, new object[] { EventArgs.Empty }); }

        /// <summary>
        /// First value of a query on the direct database, where CheckDetail holds one summed row
        /// per goods, as the asserts read it.
        /// </summary>
        static object Dir(string sql) { return Db.DALDir.ExecuteScalar(sql); }

        /// <summary>
        /// First value of a query on the indirect database, where CheckDetail gets a row for each
        /// scan or quantity change.
        /// </summary>
        static object Indir(string sql) { return Db.DALIndir.ExecuteScalar(sql); }

        /// <summary>Goods in GdInfo (as an import leaves them), then the main menu's scan button; check A1 of PD01 (or each
        /// check and position of checks in turn) added in FrmScanMain; detail(form) runs inside each FrmScanDetail, which is
        /// closed afterwards. Returns the messages shown.</summary>
        static string InScanDetail(FrmMain main, Action<FrmScanDetail> detail, Func<Form, bool> other = null, params string[] checks)
        {
            // Checks come in pairs, a check number and then its position. With none given, check
            // PD01 in position A1 is used. An odd count indexes past the end at checks[i + 1].
            if (checks.Length == 0) checks = new[] { "pd01", "a1" };
            // Seeds two goods that can be reached by their 13-digit barcode or by their code
            // (A001, B002); every scan and count in these tests rests on these rows.
            Db.DALDir.ExecuteNonQuery("insert into GdInfo(GdBarCode,GdCode,GdName,GdStock,GdPrice) values ('6901234567890','A001','苹果',10,3.5),('6909876543210','B002','香蕉',5,2.25)", false);
            // Holds the forms already driven, so that a form the dialog helper reports again is
            // not driven twice.
            var seen = new HashSet<Form>();
            FormTestHelper.AnswerDialogs(() => Click(FormTestHelper.Field<Control>(main, "btnScan")), d =>
            {
                // The forms below an open dialog come round again; each is driven once. The loading form closes itself.
                if (d is ZenbeNia.ControlLib.AsyncExecuteForm || !seen.Add(d)) return;
                // Each check and position is confirmed with Enter. Typing lowercase still gives
                // PD01 and PD02 on the scan screen, as the first test shows.
                if (d is FrmScanMain)
                    d.BeginInvoke((Action)(() =>
                    {
                        for (int i = 0; i < checks.Length; i += 2)
                        {
                            FormTestHelper.Field<TextBox>(d, "tbCheckID").Focus();
                            FormTestHelper.Field<TextBox>(d, "tbCheckID").Text = checks[i];
                            FormTestHelper.Key(d, Keys.Enter);
                            FormTestHelper.Field<TextBox>(d, "tbPositionID").Text = checks[i + 1];
                            FormTestHelper.Key(d, Keys.Enter);
                        }
                        // Closing the check list ends the walk through the scan screens.
                        d.Close();
                    }));
                else if (d is FrmScanDetail)
                    d.BeginInvoke((Action)(() => { FormTestHelper.Pump(300); detail((FrmScanDetail)d); d.Close(); }));
                else if (other == null || !other(d))
                {
                    // A dialog that the caller's other does not take is recorded and dismissed:
                    // with OK if it has an accept button, otherwise with Yes, which is the case
                    // for message boxes.
                    said.Add(FormTestHelper.DialogText(d));
                    d.DialogResult = d.AcceptButton != null ? DialogResult.OK : DialogResult.Yes;
                }
            });
            // Messages that a detail step already drained with Said are not in the returned text.
            return Said();
        }

        /// <summary>
        /// Shared by every test in the class and filled from the dialog callback; it is static, so
        /// entries stay until Said clears them.
        /// </summary>
        static readonly List<string> said = new List<string>();

        /// <summary>The messages shown since the last call, one a line.</summary>
        static string Said()
        {
            string s = string.Join("\n", said);
            // Clearing here lets a test bracket a single step between two Said calls.
            said.Clear();
            return s;
        }

        /// <summary>
        /// Puts a code into the scan box and confirms it with Enter, as a scanner would.
        /// </summary>
        static void Type(FrmScanDetail f, string bar)
        {
            FormTestHelper.Field<TextBox>(f, "tbBarcode").Text = bar;
            FormTestHelper.Key(f, Keys.Enter);
        }

        /// <summary>Enter after the text box of a dialog (FrmPassword, FrmModifyQty, FrmQueryGoods) is filled.</summary>
        static void Enter(Form d, string box, string text)
        {
            // Queued with BeginInvoke, so the box is filled once the dialog's own message loop
            // runs and not inside the callback that reported it.
            d.BeginInvoke((Action)(() => { FormTestHelper.Field<TextBox>(d, box).Text = text; FormTestHelper.Key(d, Keys.Enter); }));
        }

        static void ScanFile(params string[] bars)
        {
            // A new name on each call, so no two runs share a file. In the first test, F20 after
            // this adds the file's barcode as one more A001 scan.
            string file = Path.Combine(Path.GetTempPath(), "zenrano-scan-" + Guid.NewGuid() + ".txt");
            File.WriteAllLines(file, bars);
            // The environment variable points the program at the file.
            Environment.SetEnvironmentVariable("ZENRANO_SCAN_FILE", file);
        }

        [Fact]
        public void ScanIntoNewCheckAndPositionStoresTotalsAndScans()
        {
            string shown = null, second = null;
            string[] rows = null;
            AppSession.Run(main =>
            {
                // Verify way 1 stores the goods code (A001), even when the 13-digit barcode is
                // typed, as the F4 test shows.
                GlobalRunConfig.GetInstance().iBarVerifyWay = 1;
                ScanFile("6901234567890");
                string texts = InScanDetail(main, f =>
                {
                    // The detail callback runs once per scan screen: PD01 gets the main steps, and
                    // any other check gets a single A001 scan.
                    if (f.strCheckID != "PD01")
                    {
                        // The second check number, added from the list, opens its own scan screen.
                        second = f.strCheckID + "/" + f.strPositionID;
                        Type(f, "A001");
                        return;
                    }
                    Type(f, "A001");
                    // F20 adds the barcode from the scan file, which belongs to A001, so A001
                    // reaches 2.
                    FormTestHelper.Key(f, Keys.F20);
                    Type(f, "B002");
                    // Read while the form is still open, because InScanDetail closes it right
                    // after this callback.
                    shown = FormTestHelper.Field<Label>(f, "lbQty").Text;
                    // List items as code=quantity, latest-scanned goods first: B002 before A001.
                    rows = FormTestHelper.Field<ListView>(f, "listView").Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text).ToArray();
                }, null, "pd01", "a1", "pd02", "b2");
                // Shown once for each check added, and answered Yes by InScanDetail.
                Assert.Equal("请确认要增加当前盘点单据吗？\n请确认要增加当前盘点单据吗？", texts);
                Assert.Equal("PD02/B2", second);
                Assert.Equal("A001:1", Dir("select group_concat(GdBar||':'||CheckNum) from CheckDetail where CheckID='PD02' and PositionID='B2'"));
                // The check is recorded once in CheckMain under shop 000000, and its creation is
                // logged.
                Assert.Equal(1L, Dir("select count(*) from CheckMain where ShopID='000000' and CheckID='PD01' and PositionID='A1'"));
                Assert.Equal(1L, Dir("select count(*) from CreateAndDelLog where Content like '%PD01%A1%'"));
                // The direct store sums A001 as 1 typed plus 1 from the file, giving 2.
                Assert.Equal("A001:2,B002:1", Dir("select group_concat(GdBar||':'||CheckNum) from (select * from CheckDetail where CheckID='PD01' and PositionID='A1' order by GdBar)"));
                // The indirect store keeps each scan as its own row, in scan order.
                Assert.Equal("A001:1,A001:1,B002:1", Indir("select group_concat(GdBar||':'||CheckNum) from (select * from CheckDetail where CheckID='PD01' and PositionID='A1' order by ID)"));
            });
            // Three scans are counted for both the check and the position.
            Assert.Equal(" 单号数量：3   仓位数量：3", shown);
            Assert.Equal(new[] { "B002=1", "A001=2" }, rows);
        }


        [Fact]
        public void F4ChangesTheSelectedQuantityAfterThePassword()
        {
            string shown = null, asked = null;
            AppSession.Run(main =>
            {
                GlobalRunConfig.GetInstance().iBarVerifyWay = 1;
                InScanDetail(main, f =>
                {
                    Type(f, "A001");
                    Type(f, "B002");
                    Type(f, "6901234567890"); // A001 again: its row is the one chosen
                    // F4 first asks for the password, since ModifyNumPW is set to 1 in the config
                    // passed below, and then for the new quantity of the chosen row.
                    FormTestHelper.Key(f, Keys.F4);
                    shown = FormTestHelper.Field<Label>(f, "lbQty").Text;
                }, d =>
                {
                    // 123456 is the administrator password that the settings tests also accept.
                    if (d is FrmPassword) Enter(d, "tbPassword", "123456");
                    else if (d is FrmModifyQty) { asked = FormTestHelper.Field<Label>(d, "lbBarcode").Text; Enter(d, "tbQty", "5"); }
                    else return false;
                    return true;
                });
                // A001 goes from 2 to 5.
                Assert.Equal("A001:5,B002:1", Dir("select group_concat(GdBar||':'||CheckNum) from (select * from CheckDetail order by GdBar)"));
                // The indirect store adds one row holding the difference, 5 − 2 = 3.
                Assert.Equal("A001:1,B002:1,A001:1,A001:3", Indir("select group_concat(GdBar||':'||CheckNum) from (select * from CheckDetail order by ID)"));
            }, cfg => cfg.ModifyNumPW = "1");
            // The quantity dialog names the row's goods, and the totals become 5 + 1 = 6.
            Assert.Equal("A001", asked);
            Assert.Equal(" 单号数量：6   仓位数量：6", shown);
        }

        [Fact]
        public void QuantityInputRefusesABlankEntryAndStoresTheTypedOne()
        {
            bool openAfterBlank = false;
            AppSession.Run(main =>
            {
                GlobalRunConfig.GetInstance().iBarVerifyWay = 1;
                // With quantity input on, each scan opens FrmScanQtyInput before anything is
                // stored.
                GlobalRunConfig.GetInstance().iScanInputQty = 1;
                InScanDetail(main, f => Type(f, "A001"), d =>
                {
                    if (!(d is FrmScanQtyInput)) return false;
                    d.BeginInvoke((Action)(() =>
                    {
                        FormTestHelper.Field<TextBox>(d, "tbQty").Text = "";
                        FormTestHelper.Key(d, Keys.Enter);
                        // A blank entry must leave the dialog open, with its DialogResult still
                        // None.
                        openAfterBlank = d.DialogResult == DialogResult.None;
                        FormTestHelper.Field<TextBox>(d, "tbQty").Text = "3";
                        FormTestHelper.Key(d, Keys.Enter);
                    }));
                    return true;
                });
                // Only the typed 3 is stored, as a single row.
                Assert.Equal("A001:3", Dir("select group_concat(GdBar||':'||CheckNum) from CheckDetail"));
            });
            Assert.True(openAfterBlank);
        }

        [Fact]
        public void F3ShowsTheGoodsAndTheirScannedSum()
        {
            string bar = null, qty = null;
            AppSession.Run(main =>
            {
                GlobalRunConfig.GetInstance().iBarVerifyWay = 1;
                InScanDetail(main, f =>
                {
                    Type(f, "A001");
                    Type(f, "A001");
                    // F3 opens the goods lookup, where A001's barcode is then looked up.
                    FormTestHelper.Key(f, Keys.F3);
                }, d =>
                {
                    if (!(d is FrmQueryGoods)) return false;
                    d.BeginInvoke((Action)(() =>
                    {
                        FormTestHelper.Field<TextBox>(d, "tbBarcode").Text = "6901234567890";
                        FormTestHelper.Key(d, Keys.Enter);
                        bar = FormTestHelper.Field<Label>(d, "lbBar").Text;
                        qty = FormTestHelper.Field<Label>(d, "lbGoodsQty").Text;
                        FormTestHelper.Key(d, Keys.Escape);
                    }));
                    return true;
                });
            });
            Assert.Equal("条码：6901234567890", bar);
            // Two scans of A001 give a sum of 2.
            Assert.Equal("2", qty);
        }

        [Fact]
        public void EmptyUnknownRepeatedAndWrongLengthBarcodesAreRefused()
        {
            string[] shown = new string[5];
            AppSession.Run(main =>
            {
                GlobalRunConfig run = GlobalRunConfig.GetInstance();
                run.iBarVerifyWay = 1;
                InScanDetail(main, f =>
                {
                    // Drops earlier messages, so each slot holds the messages of one step.
                    Said();
                    // Each refusal shows its own message followed by the unknown-code message, as
                    // the expected array pairs them.
                    Type(f, " ");
                    shown[0] = Said();
                    Type(f, "999");
                    shown[1] = Said();
                    // Length rule 2 uses fixed lengths, 13 among them, so the 4-character B002 is
                    // refused and the 13-digit barcode is accepted.
                    run.lengthSetEngtity.iItem = 2;
                    run.lengthSetEngtity.iLen5 = 13; // boxes 5 and 6 count as much as 1 to 4
                    Type(f, "B002");
                    Type(f, "6909876543210");
                    shown[2] = Said();
                    // Rule 3 sets a range of 5 to 12, which B002, at 4 characters, misses.
                    run.lengthSetEngtity.iItem = 3;
                    run.lengthSetEngtity.iLenMin = 5;
                    run.lengthSetEngtity.iLenMax = 12;
                    Type(f, "B002");
                    shown[3] = Said();
                    // Rule 1 drops the length check; single verification then refuses the second
                    // A001.
                    run.lengthSetEngtity.iItem = 1;
                    run.iSingleBarVerify = 1;
                    Type(f, "A001");
                    Type(f, "A001");
                    shown[4] = Said();
                });
                // Of the seven codes typed, only the 13-digit B002 and the first A001 are stored.
                Assert.Equal("A001:1,B002:1", Dir("select group_concat(GdBar||':'||CheckNum) from (select * from CheckDetail order by GdBar)"));
            });
            Assert.Equal(new[] { "条码不能为空。\n无此条码!", "无此条码!", "条码长度与设置长度不符!\n无此条码!", "条码长度与设置范围不符!\n无此条码!", "条码重复!\n无此条码!" }, shown);
        }

        [Fact]
        public void CutRulesShortenTheBarcodeBeforeTheLookup()
        {
            string shown = null;
            AppSession.Run(main =>
            {
                GlobalRunConfig run = GlobalRunConfig.GetInstance();
                run.iBarVerifyWay = 1;
                run.iBarOutIn = 0; // store the outer barcode, whatever was typed
                // The traces below show what each cut way does. Way 1 drops the end (A00199 →
                // A001) and way 2 the start (99A001 → A001). With length 4, way 3 keeps the last
                // four characters (9B002 → B002) and way 4 the first four (B0029 → B002).
                run.iCurTailLen = 2;
                InScanDetail(main, f =>
                {
                    Said();
                    Type(f, "B00212345"); // refused whole, found without its last 5 characters
                    run.iCurTailWay = 1;
                    Type(f, "A00199");
                    run.iCurTailWay = 2;
                    Type(f, "99A001");
                    run.iCurTailWay = 3;
                    run.iCurTailLen = 4;
                    Type(f, "9B002");
                    run.iCurTailWay = 4;
                    Type(f, "B0029");
                    run.iCurTailWay = 1;
                    // Way 1 with length 4 on the 4-character A001 is refused, because the cut must
                    // be shorter than the code.
                    Type(f, "A001");
                    shown = Said();
                    // Verifying with a prompt stores the outer barcode of a known code as well.
                    run.iCurTailWay = 0;
                    run.iBarVerifyWay = 2;
                    Type(f, "A001");
                });
                // Each goods is counted 3 times under its outer barcode. A001 comes from A00199,
                // 99A001 and the last scan; B002 from B00212345, 9B002 and B0029.
                Assert.Equal("6901234567890:3,6909876543210:3", Dir("select group_concat(GdBar||':'||CheckNum) from (select * from CheckDetail order by GdBar)"));
            });
            Assert.Equal("条码截取长度应小于条码长度!\n无此条码!", shown);
        }

        [Fact]
        public void SplitRulesFillArticleStyleColourAndSize()
        {
            string shown = null;
            AppSession.Run(main =>
            {
                // Rules are changed on the live settings object between scans, and each change
                // applies from the next scan on.
                BarSplitLenSetEntity split = GlobalRunConfig.GetInstance().barSplitSet;
                InScanDetail(main, f =>
                {
                    Said();
                    // Rule 1 uses fixed lengths (style 6, colour 3, size 2, colour second), so
                    // AB1234RED0S splits as AB1234/RED/0S. The 9-character AB1234RED falls short
                    // and is refused, which gives the one message checked.
                    split.iItem = 1; split.iStyle = 6; split.iColor = 3; split.iSize = 2; split.iColorSerial = 2;
                    Type(f, "AB1234RED0S");
                    Type(f, "AB1234RED");
                    // Rule 2 takes an 8-character article number, and the rest goes to size.
                    split.iItem = 2; split.iArtNO = 8;
                    Type(f, "12345678XL");
                    // Rule 3 splits style, colour and size at the two separators; switching the
                    // second one to / handles STZ-BLUE/L.
                    split.iItem = 3; split.strSeparator1 = "-"; split.strSeparator2 = "-";
                    Type(f, "STY-RED-M");
                    split.strSeparator2 = "/";
                    Type(f, "STZ-BLUE/L");
                    // Rule 4 splits into article and size only.
                    split.iItem = 4;
                    Type(f, "ART-S");
                    shown = Said();
                });
                // Five rows in scan order, each as article/style/colour/size; an empty field
                // leaves nothing between two slashes.
                Assert.Equal("AB1234RED0S=/AB1234/RED/0S 12345678XL=12345678///XL STY-RED-M=/STY/RED/M STZ-BLUE/L=/STZ/BLUE/L ART-S=ART///S",
                    Dir("select group_concat(GdBar||'='||GdArtNO||'/'||GdStyle||'/'||GdColorID||'/'||GdSizeID, ' ') from (select * from CheckDetail order by ID)"));
            });
            Assert.Equal("条码拆分规则与实际扫描条码不符，请检查并确认。", shown);
        }
    }
}
