/*
 * Lets a user pick a check number and optionally a position, then lists check detail rows in the
 * grid with a quantity total below it. Loading fills cbCheckNOS with distinct check ids for the
 * configured shop, and choosing one fills cbPositioinsID with that check's positions. Choosing a
 * position binds per-barcode rows for that position, while a scan or OK key either highlights the
 * scanned barcode's row in that table or, with no position chosen, binds the positions that hold
 * the barcode. dtPosition and m_iLastSelected are shared by these paths, and the sequence numbers
 * written into column 0 double as grid row indexes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using System.Text;
using ZenraNo.DataBusiness;
using ZenraNo.Config;
using ZenbeNia.ControlLib;
using ZenbeNia.Utility;
using ZenbeNia.Device;
using ZenraNo.DataUtility;
using ZenbeNia.Device.Scan;

namespace ZenraNo.UI.Statistics
{
    public partial class FrmStaPositions : BasicForm
    {
        /// <summary>
        /// Table currently bound to the grid; each load replaces it, and column 0 is rewritten with
        /// 1-based sequence numbers that StaByPositionBar turns back into row indexes.
        /// </summary>
        DataTable dtPosition = new DataTable();
        /// <summary>
        /// Grid row index highlighted by the last barcode lookup, or -1 when no row is highlighted.
        /// </summary>
        private int m_iLastSelected = -1;

        public FrmStaPositions()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Cursor.Current = Cursors.WaitCursor;
            // Layout is suspended while AutoResolution adjusts the child controls, then the check
            // list is filled and captions are set from config.
            base.SuspendLayout();
            DataBusiness.AutoResolution.Resolution(base.Controls);
            base.ResumeLayout();
            InitInterface();
            ConfigureInterface();
            Cursor.Current = Cursors.Default;
        }

        protected override void HelpF1()
        {
            StringBuilder sbInfo = new StringBuilder();

            // Help lines are joined with "\r" and shown in a modal dialog.
            sbInfo.Append("按键说明：");
            sbInfo.Append("\r");
            sbInfo.Append("    【R】：返回;");
            sbInfo.Append("\r");
            FrmHelp.GetInstance("查询系统帮助", sbInfo.ToString()).ShowDialog();
        }

        private void ConfigureInterface()
        {
            // ExportStr is split on commas: element 1 captions the check-number label and element
            // 2 the position label and title, so fewer than three elements throws
            // IndexOutOfRangeException.
            lbCheckNO.Text = ConfigLogic.Instance.Param.ExportStr.Split(',')[1];
            lbPosition.Text = ConfigLogic.Instance.Param.ExportStr.Split(',')[2];
            lblTopTitle.Text = ConfigLogic.Instance.Param.ExportStr.Split(',')[2] + "查询";
        }

        private void InitInterface()
        {
            // The configured shop id scopes the query; ids are added in the order returned and
            // none is selected, so nothing binds until the user picks one.
            CheckMain checkMain = new CheckMain();
            List<string> lisCheckID = new List<string>();
            checkMain.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
            checkMain.GetDistinctCheckID(lisCheckID);
            foreach (string strCheckID in lisCheckID)
            {
                cbCheckNOS.Items.Add(strCheckID);
            }
        }

        protected override void DelayLoad()
        {
            base.DelayLoad();
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Current = Cursors.Default;
        }

        private void cbCheckNOS_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A blank check number changes nothing; otherwise the position list is cleared before
            // refilling so positions of the previous check do not remain.
            if (cbCheckNOS.Text.Trim().Length < 1)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            CheckMain checkMain = new CheckMain();
            List<string> lisPositionID = new List<string>();
            checkMain.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
            checkMain.ent.strCheckID = cbCheckNOS.Text.Trim();
            checkMain.GetSpeCheckIDPositionID(lisPositionID);
            cbPositioinsID.Items.Clear();

            foreach (string strID in lisPositionID)
            {
                cbPositioinsID.Items.Add(strID);
            }
            Cursor.Current = Cursors.Default;
        }

        private void cbPositioinsID_SelectedIndexChanged(object sender, EventArgs e)
        {
            StaPositionDetail();
        }

        //绑定指定盘点编号,指定货位的盘点信息
        private void StaPositionDetail()
        {
            if (cbCheckNOS.Text.Trim().Length < 1)
            {
                return;
            }
            if (cbPositioinsID.SelectedIndex < 0)
            {
                return;
            }
            // Rows of the previous table are cleared before it is replaced by the new query
            // result.
            if (dtPosition != null && dtPosition.Rows.Count > 0)
            {
                dtPosition.Clear();
            }
            Cursor.Current = Cursors.WaitCursor;
            DataGridTableStyle dts = new DataGridTableStyle();
            DataGridTextBoxColumn dtcNumber = new DataGridTextBoxColumn();
            DataGridTextBoxColumn dtcBarCode = new DataGridTextBoxColumn();
            DataGridTextBoxColumn dtcQty = new DataGridTextBoxColumn();
            base.SuspendLayout();

            dts.GridColumnStyles.Add(dtcNumber);
            dts.GridColumnStyles.Add(dtcBarCode);
            dts.GridColumnStyles.Add(dtcQty);
            // The grid applies this style only to a bound table whose TableName equals
            // "CheckDetail"; otherwise default columns are shown.
            dts.MappingName = "CheckDetail";

            dtcNumber.HeaderText = "序号";
            dtcNumber.MappingName = "RowNO";
            // At the designer width of 239 the integer divisions give 35, 155 - 39 = 116 and 47
            // pixels, 198 in total.
            dtcNumber.Width = dgPositionSTA.Width * 3 / 20;
            dtcBarCode.HeaderText = "条码";
            dtcBarCode.MappingName = "GdBar";
            dtcBarCode.Width = dgPositionSTA.Width * 13 / 20 - 39;
            dtcQty.HeaderText = "数量";
            dtcQty.MappingName = "CheckNum";
            dtcQty.Width = dgPositionSTA.Width * 4 / 20;

            dgPositionSTA.TableStyles.Clear();
            dgPositionSTA.TableStyles.Add(dts);
            base.ResumeLayout();
            CheckDetail checkDetail = new CheckDetail();
            checkDetail.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
            checkDetail.ent.strCheckID = cbCheckNOS.Text.Trim();
            checkDetail.ent.strPositionID = cbPositioinsID.Text.Trim();
            dtPosition = checkDetail.GetStaCheckPositionDetail();
            // Column 0 is made writable so sequence numbers can be stored; counting starts at 1,
            // so the third row gets 3.
            dtPosition.Columns[0].ReadOnly = false;
            int i = 1;

            foreach (DataRow row in dtPosition.Rows)
            {
                row[0] = i++;
            }
            // GdBar becomes the key; duplicate or null barcodes in the result make this assignment
            // throw.
            dtPosition.PrimaryKey = new DataColumn[] { dtPosition.Columns["GdBar"] };
            dgPositionSTA.DataSource = dtPosition;
            // The earlier highlight index referred to the previous table, so it is reset.
            m_iLastSelected = -1;

            // Sums CheckNum over all rows; with no rows the result is DBNull, whose text is empty,
            // so only the caption shows.
            lbQty.Text = "数量：" + dtPosition.Compute("sum(CheckNum)", null).ToString();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 条码扫描
        /// </summary>
        protected override void Scan()
        {
            // Scanning needs a check number; an empty or blank scan result is ignored.
            if (cbCheckNOS.Text.Trim().Length < 1)
            {
                return;
            }
            string strBar = ZenbeNia.Device.Scan.Scanner.StartScan();

            if (strBar.Trim().Length < 1)
            {
                return;
            }

            #region 播放声音
            // PDAVersion "27" always uses the reminder; otherwise sound type "0" or "-1" plays the
            // system beep or a file named by ScanSound in the 声音文件 folder beside the executing
            // assembly, and any other type uses the reminder.
            if (ConfigLogic.Instance.Param.PDAVersion.Equals("27"))
            {
                SoundPlay.SpScanReminder(0);
            }
            else
            {
                if (ConfigLogic.Instance.Param.ScanSoundType.Equals("0") || ConfigLogic.Instance.Param.ScanSoundType.Equals("-1"))
                {
                    if (ConfigLogic.Instance.Param.ScanSound.Equals("标准系统声音"))
                    {
                        SoundPlay.Play(SoundType.SystemBeep);
                    }
                    else
                    {
                        string strSoundPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);
                        strSoundPath += @"\声音文件\" + ConfigLogic.Instance.Param.ScanSound;
                        SoundPlay.Play(strSoundPath);
                    }
                }
                else
                {
                    SoundPlay.SpScanReminder(0);
                }
            }
            #endregion

            // The barcode is trimmed and upper-cased before KeyDownOK routes it to a lookup.
            tbBarcode.Text = strBar.Trim().ToUpper();
            KeyDownOK();
            base.Scan();
        }

        //绑定指定盘点编号,指定货位的货品
        private void StaByPositionBar()
        {
            if (cbCheckNOS.Text.Trim().Length < 1)
            {
                return;
            }
            if (cbPositioinsID.SelectedIndex < 0)
            {
                return;
            }
            if (tbBarcode.Text.Length < 1)
            {
                return;
            }

            // Single quotes are doubled so a barcode such as A'B becomes the filter GdBar='A''B'.
            DataRow[] row = dtPosition.Select(string.Format("GdBar='{0}'", tbBarcode.Text.Replace("'", "''")));

            if (row.Length >= 1)
            {
                // The matching row's sequence number gives its grid index: number 5 selects row 4,
                // which holds while grid rows stay in numbering order.
                dgPositionSTA.Focus();
                int iRowIdx = Convert.ToInt32(row[0][0].ToString()) - 1;

                // The previous highlight is removed first so only one row stays selected.
                if (m_iLastSelected != -1)
                {
                    dgPositionSTA.UnSelect(m_iLastSelected);
                }
                dgPositionSTA.Select(iRowIdx);
                dgPositionSTA.CurrentRowIndex = iRowIdx;
                m_iLastSelected = iRowIdx;
            }
            else
            {
                // On a miss the old highlight is dropped and the barcode text selected for
                // rescanning; focus moves only when a row was highlighted.
                if (m_iLastSelected != -1)
                {
                    dgPositionSTA.UnSelect(m_iLastSelected);
                    m_iLastSelected = -1;
                    tbBarcode.Focus();
                    tbBarcode.SelectAll();
                }
                MessageDialog.Instance.ShowInfoDialog("提示", "不存在该货品。");
            }
        }

        protected override void KeyDownOK()
        {
            if (cbCheckNOS.Text.Trim().Length < 1)
            {
                return;
            }

            if (tbBarcode.Text.Trim().Length < 1)
            {
                return;
            }
            // A chosen position means the per-position table is bound, so the barcode is looked up
            // in it; otherwise the grid is reloaded by barcode.
            if (cbPositioinsID.SelectedIndex >= 0)
            {
                StaByPositionBar();
            }
            else
            {
                StaByCheckDetail();
            }
            base.KeyDownOK();
        }

        /// <summary>
        /// 【F17】退出当前窗口
        /// </summary>
        protected override void KeyDownF17()
        {
            // Both F17 flags are set before the form closes.
            GlobalRunConfig.GetInstance().iIsF17 = 1;
            FrmLogin.iIsF17 = 1;
            this.Close();
            base.KeyDownF17();
        }

        //绑定指定盘点编号,不指定货位的货品
        private void StaByCheckDetail()
        {
            // Same layout as StaPositionDetail, but the middle column shows PositionID, captioned
            // by ExportStr element 2, and the query is filtered by the untrimmed barcode text.
            if (cbCheckNOS.Text.Trim().Length < 1)
            {
                return;
            }
            if (dtPosition != null && dtPosition.Rows.Count > 0)
            {
                dtPosition.Clear();
            }

            Cursor.Current = Cursors.WaitCursor;
            DataGridTableStyle dts = new DataGridTableStyle();
            DataGridTextBoxColumn dtcNumber = new DataGridTextBoxColumn();
            DataGridTextBoxColumn dtcPositionID = new DataGridTextBoxColumn();
            DataGridTextBoxColumn dtcQty = new DataGridTextBoxColumn();
            base.SuspendLayout();

            dts.GridColumnStyles.Add(dtcNumber);
            dts.GridColumnStyles.Add(dtcPositionID);
            dts.GridColumnStyles.Add(dtcQty);
            dts.MappingName = "CheckDetail";

            dtcNumber.HeaderText = "序号";
            dtcNumber.MappingName = "RowNO";
            dtcNumber.Width = dgPositionSTA.Width * 3 / 20;
            dtcPositionID.HeaderText = ConfigLogic.Instance.Param.ExportStr.Split(',')[2];
            dtcPositionID.MappingName = "PositionID";
            dtcPositionID.Width = dgPositionSTA.Width * 13 / 20 - 39;
            dtcQty.HeaderText = "数量";
            dtcQty.MappingName = "CheckNum";
            dtcQty.Width = dgPositionSTA.Width * 4 / 20;

            dgPositionSTA.TableStyles.Clear();
            dgPositionSTA.TableStyles.Add(dts);
            base.ResumeLayout();
            CheckDetail checkDetail = new CheckDetail();
            checkDetail.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
            checkDetail.ent.strCheckID = cbCheckNOS.Text.Trim();
            checkDetail.ent.strGdBar = tbBarcode.Text;
            dtPosition = checkDetail.GetStaCheckDetail();
            dtPosition.Columns[0].ReadOnly = false;
            int i = 1;
            foreach (DataRow row in dtPosition.Rows)
            {
                row[0] = i++;
            }
            dgPositionSTA.DataSource = dtPosition;
            // Total quantity of the scanned barcode across all positions listed.
            lbQty.Text = "数量：" + dtPosition.Compute("sum(CheckNum)", null).ToString();
            Cursor.Current = Cursors.Default;
        }
    }
}
