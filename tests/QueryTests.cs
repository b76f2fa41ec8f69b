/*
 * Seeds check P001 with scans at positions A1 and B2, opens each FrmStatistics query through the
 * main menu, and checks the grids, totals and barcode lookups it shows. Count writes a scan the
 * way the scan screen does, first reading the quantity already stored for the position and
 * barcode. Seed builds the fixed data set from Count. Query presses the menu button, picks the
 * radio on FrmStatistics, and opens the chosen query form. It runs the test's check on that form
 * once its modal loop is pumping. Failures inside the posted callbacks are collected and rethrown
 * after the dialogs are done.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZenraNo.Config;
using ZenraNo.DataBusiness;
using ZenraNo.UI;
using ZenraNo.UI.Statistics;

namespace ZenraNo.Tests
{
    /// <summary>Jobs 7-10: the queries of FrmStatistics over rows counted into positions A1 and B2 of check P001.</summary>
    public class QueryTests
    {
        /// <summary>Counts qty of bar at pos as FrmScanDetail does (new row, or new total on [D] and the difference on [I]).</summary>
        static void Count(string pos, string bar, int qty, bool setTotal = false)
        {
            CheckDetail cd = new CheckDetail();
            cd.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
            cd.ent.strCheckID = "P001";
            cd.ent.strPositionID = pos;
            cd.ent.strGdBar = bar;
            int old = 0;
            // old receives the quantity already stored for this position and barcode.
            cd.GetOriginalNum(ref old);
            // Adding gives the new total; with setTotal, qty replaces it. For example, A1/6901 at
            // 2 counted with qty 1 and setTotal ends at 1.
            cd.ent.iCheckNum = setTotal ? qty : qty + old;
            // A first scan inserts. A later one passes the old total to SqlCheckAndInsert, which
            // is where the per-scan rows such as -1 in the scan-order query come from.
            if (old == 0) cd.SqlInsert(); else cd.SqlCheckAndInsert(old);
        }

        /// <summary>A1: 6901 twice then corrected to 1, 6902 once; B2: 6901 twice.</summary>
        static void Seed()
        {
            foreach (string pos in new[] { "A1", "B2" })
            {
                CheckMain cm = new CheckMain();
                cm.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
                cm.ent.strCheckID = "P001";
                cm.ent.strPositionID = pos;
                cm.SqlInsert();
            }
            // A1/6901 goes 1, 2, then set to 1: rows +1, +1, -1, total 1. With 6902, A1 sums to 2;
            // B2/6901 sums to 2; 4 in all.
            Count("A1", "6901", 1); Count("A1", "6901", 1); Count("A1", "6902", 1); Count("A1", "6901", 1, true);
            Count("B2", "6901", 1); Count("B2", "6901", 1);
        }

        static T Get<T>(Form f, string name) where T : Control
        {
            // First control of that name anywhere in the form's tree. A missing name makes First
            // throw, and a control of another type fails the cast.
            return (T)FormTestHelper.All(f).First(c => c.Name == name);
        }

        static string[] Rows(DataTable dt, params string[] cols)
        {
            // One string per row from the chosen columns joined by |. For example, RowNO,
            // PositionID and CheckNum give 1|A1|1.
            return dt.Rows.Cast<DataRow>().Select(r => string.Join("|", cols.Select(c => r[c].ToString()).ToArray())).ToArray();
        }

        /// <summary>Main menu -> 数据查询 -> the query chosen by radio (opened with the OK key, or the OK label); check runs on the query form, then both close. Returns the dialogs' texts.</summary>
        static string Query(FrmMain main, string radio, Action<Form> check, bool okLabel = false)
        {
            // btnQuery is a non-public field of FrmMain, read by reflection.
            Control btnQuery = (Control)typeof(FrmMain).GetField("btnQuery", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            Exception error = null;
            // Set only when a query form ran check, so a query that never opened fails with the
            // dialog texts in its message.
            bool checkedForm = false;
            var seen = new System.Collections.Generic.HashSet<Form>();
            // Runs body on f after the dialog's modal loop has started, then closes f.
            Action<Form, Action> post = (f, body) => f.BeginInvoke((Action)(() =>
            {
                try { body(); }
                catch (Exception e) { error = error ?? e; }
                finally { f.Close(); }
            }));
            // Enter on the menu button opens FrmStatistics modally; AnswerDialogs hands each
            // dialog that appears to act.
            string texts = FormTestHelper.AnswerDialogs(() => FormTestHelper.Key(btnQuery, Keys.Enter), act: f =>
            {
                // Nested dialogs come up again while the inner one is open: each is driven once.
                if (!seen.Add(f)) return;
                // On FrmStatistics the radio is chosen and confirmed by Enter or by a click on
                // tspOK; post closes the form afterwards, ending its loop.
                if (f is FrmStatistics)
                    post(f, () =>
                    {
                        Get<RadioButton>(f, radio).Checked = true;
                        if (okLabel) typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(((FrmStatistics)f).tspOK, new object[] { EventArgs.Empty });
                        else FormTestHelper.Key(f, Keys.Enter);
                    });
                else if (f.GetType().Namespace == typeof(FrmStatistics).Namespace)
                    post(f, () => { FormTestHelper.Pump(300); checkedForm = true; check(f); });
                else f.DialogResult = DialogResult.OK;
            });
            // Wrapped so the inner exception keeps the failed assertion and its trace.
            if (error != null) throw new Exception("query check failed", error);
            Assert.True(checkedForm, "query form not opened: " + texts);
            return texts;
        }

        [Fact]
        public void ByCheckNumberShowsSumsPerPositionAndLocatesAScannedBarcode()
        {
            string scans = Path.GetTempFileName();
            // The environment variable names this file, which holds the single barcode 6902.
            File.WriteAllText(scans, "6902\n");
            Environment.SetEnvironmentVariable("ZENRANO_SCAN_FILE", scans);
            try
            {
                AppSession.Run(main =>
                {
                    Seed();
                    Query(main, "rbCheckNO", f =>
                    {
                        Get<ComboBox>(f, "cbCheckNOS").SelectedItem = "P001";
                        DataGrid dg = Get<DataGrid>(f, "dgPositionSTA");
                        // Sums per position: A1 is 1 of 6901 plus 1 of 6902, B2 is 2 of 6901;
                        // lbQty shows their total, 4.
                        Assert.Equal(new[] { "A1|2", "B2|2" }, Rows((DataTable)dg.DataSource, "PositionID", "Sums"));
                        Assert.Equal("数量：4", Get<Label>(f, "lbQty").Text);
                        Get<CheckBox>(f, "cbDetail").CheckState = CheckState.Checked;
                        // With cbDetail checked, each position and barcode gets its own row and
                        // sum.
                        Assert.Equal(new[] { "1|A1|6901|1", "2|A1|6902|1", "3|B2|6901|2" }, Rows((DataTable)dg.DataSource, "RowNO", "PositionID", "GdBar", "Sums"));
                        // F20 locates the scanned 6902, the second detail row, so the grid moves
                        // to index 1.
                        FormTestHelper.Key(f, Keys.F20);
                        Assert.Equal(1, dg.CurrentRowIndex);
                    });
                });
            }
            finally { Environment.SetEnvironmentVariable("ZENRANO_SCAN_FILE", null); File.Delete(scans); }
        }

        [Fact]
        public void ByPositionShowsItsRowsAndABarcodeAloneListsItsPositions()
        {
            AppSession.Run(main =>
            {
                Seed();
                Query(main, "rbPosition", f =>
                {
                    Get<ComboBox>(f, "cbCheckNOS").SelectedItem = "P001";
                    DataGrid dg = Get<DataGrid>(f, "dgPositionSTA");
                    Get<TextBox>(f, "tbBarcode").Text = "6901";
                    // Enter with a barcode and no position chosen lists the positions holding it,
                    // with their quantities.
                    FormTestHelper.Key(f, Keys.Enter);
                    Assert.Equal(new[] { "1|A1|1", "2|B2|2" }, Rows((DataTable)dg.DataSource, "RowNO", "PositionID", "CheckNum"));
                    Get<ComboBox>(f, "cbPositioinsID").SelectedItem = "A1";
                    // Choosing A1 switches the grid to that position's barcodes; its total is 2.
                    Assert.Equal(new[] { "1|6901|1", "2|6902|1" }, Rows((DataTable)dg.DataSource, "RowNO", "GdBar", "CheckNum"));
                    Assert.Equal("数量：2", Get<Label>(f, "lbQty").Text);
                    Get<TextBox>(f, "tbBarcode").Text = "6902";
                    FormTestHelper.Key(f, Keys.Enter);
                    // Enter with 6902 now moves the current row to it, index 1.
                    Assert.Equal(1, dg.CurrentRowIndex);
                }, okLabel: true);
            });
        }

        [Fact]
        public void ScanOrderListsEachScanOfAPositionWithTheCorrection()
        {
            AppSession.Run(main =>
            {
                Seed();
                Query(main, "rbOrderSta", f =>
                {
                    Get<ComboBox>(f, "cbScanOrderCheckNO").SelectedItem = "P001";
                    Get<ComboBox>(f, "cbScanOrderPositionNO").SelectedItem = "A1";
                    DataGrid grid = Get<DataGrid>(f, "dgScanOrderSta");
                    DataTable dt = (DataTable)grid.DataSource;
                    // A1's scans in order, the last being the correction from 2 to 1; the total 2
                    // is 1+1+1-1.
                    Assert.Equal(new[] { "1|6901|1", "2|6901|1", "3|6902|1", "4|6901|-1" }, Rows(dt, "序号", "商品条码", "数量"));
                    // The barcode column shows at the width FormatDataGrid gives it, not the grid's default.
                    Assert.Equal(grid.Width * 13 / 20 - 39, grid.GetCellBounds(0, 1).Width);
                    Assert.Equal("数量：2", Get<Label>(f, "lbQty").Text);
                });
            });
        }

        [Fact]
        public void BaseDataShowsTheImportedFieldsAndRefusesAnUnknownBarcode()
        {
            AppSession.Run(main =>
            {
                // Goods data only for 6901, so 9999 below has no row.
                DBAccess.DBAccess.DALDir.ExecuteNonQuery("insert into GdInfo(GdBarCode,GdCode,GdName,GdStock,GdPrice) values('6901','G6901','毛巾',10,9.75)", false);
                string texts = Query(main, "rbBasicSta", f =>
                {
                    Get<TextBox>(f, "tbBarcode").Text = "6901";
                    FormTestHelper.Key(f, Keys.Enter);
                    // ImportSetInfo of the first start imports name, stock and price.
                    Assert.Equal(new[] { "名称: 毛巾", "库存: 10", "售价: 9.75" }, FormTestHelper.All(f).Where(c => c.Name.StartsWith("lbDisConfig")).Select(c => c.Text));
                    Get<TextBox>(f, "tbBarcode").Text = "9999";
                    FormTestHelper.Key(f, Keys.Enter);
                    // After an unknown barcode, the name label shows its caption with no value.
                    Assert.Equal("名称: ", FormTestHelper.All(f).First(c => c.Name == "lbDisConfig0").Text);
                });
                // The refusal dialog's text is collected by Query.
                Assert.Contains("无此条码!", texts);
            });
        }
    }
}
