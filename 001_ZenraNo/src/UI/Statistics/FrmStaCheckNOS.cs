/*
 * Lists the shop's check IDs in a combo box and shows data for the chosen ID in the DataGrid. The
 * detail check box picks the view: a per-position quantity summary or a numbered per-barcode
 * detail. Both views rebuild the grid's column style, load a fresh DataTable into the shared dt
 * field and write its quantity total to lbQty. In detail mode a scanned barcode is looked up in dt
 * and its row is highlighted; m_iLastSelected tracks that highlight so the previous one can be
 * cleared. An empty combo text makes every view and scan return early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ZenbeNia.ControlLib;
using ZenbeNia.Device;
using ZenbeNia.Device.Scan;
using ZenbeNia.Utility;
using ZenraNo.Config;
using ZenraNo.DataBusiness;
using ZenraNo.DataUtility;
namespace ZenraNo.UI.Statistics
{
    public partial class FrmStaCheckNOS : BasicForm
    {
        /// <summary>
        /// Grid row currently highlighted by Scan, or -1 for none; StaDetail resets it whenever the
        /// rows are reloaded.
        /// </summary>
        private int m_iLastSelected = -1;

        public FrmStaCheckNOS()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Title texts are set before AutoResolution rescales the controls, and the combo is
            // filled afterwards.
            ConfigureInterface();
            Cursor.Current = Cursors.WaitCursor;
            this.SuspendLayout();//控件自己主动适应分辨率
            AutoResolution.Resolution(this.Controls);
            this.ResumeLayout();
            InitInterface();
            Cursor.Current = Cursors.Default;
            tspOK.Visible = false;
            
        }

        protected override void HelpF1()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("按键说明：");
            sb.Append("\r");
            sb.Append("    【R】：返回;");
            sb.Append("\r");
            //新增帮助接口
            FrmHelp frmHelp = FrmHelp.GetInstance("查询系统帮助", sb.ToString());
            frmHelp.ShowDialog();
            return;
        }

        private void ConfigureInterface()
        {
            // ExportStr is split on commas: item 1 names the numbering for the title and label,
            // and item 2 heads the position column in both views. It therefore needs at least
            // three items.
            lblTopTitle.Text = ConfigLogic.Instance.Param.ExportStr.Split(',')[1] + "查询";
            lbNOS.Text = ConfigLogic.Instance.Param.ExportStr.Split(',')[1];
           
        }

        private void InitInterface()
        {
            CheckMain checkmain = new CheckMain();
            List<string> lstChecking = new List<string>();

            // The shop ID must be on the entity before GetDistinctCheckID fills lstChecking.
            checkmain.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
            checkmain.GetDistinctCheckID(lstChecking);
            //初始化相应内容
            foreach (string strCheckID in lstChecking)
            {
                cbCheckNOS.Items.Add(strCheckID);
            }
        }
        private void cbCheckNOS_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the same dispatch as cbDetail_CheckStateChanged, so changing either the ID or
            // the mode reloads the grid.
            if (cbDetail.Checked == false)
            {
                StaSummary();
            }
            else
            {
                StaDetail();
            }
        }

        protected override void KeyDownF17()
        {
            GlobalRunConfig.GetInstance().iIsF17 = 1;
            FrmLogin.iIsF17 = 1;//关闭菜单界面用
            Close();
            base.KeyDownF17();
        }

        private void StaSummary()
        {
            // With no ID chosen nothing reloads, and dt keeps its previous contents.
            if (cbCheckNOS.Text.Trim().Length < 1)
            {
                return;
            }
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    dt.Clear();
                }
            }

            Cursor.Current = Cursors.WaitCursor;

            DataGridTableStyle ts = new DataGridTableStyle();
            DataGridTextBoxColumn cs1 = new DataGridTextBoxColumn();
            DataGridTextBoxColumn cs2 = new DataGridTextBoxColumn();

            this.SuspendLayout();
            ts.GridColumnStyles.Add(cs1);
            ts.GridColumnStyles.Add(cs2);
            // The style applies only if the bound table's name is CheckDetail; otherwise the grid
            // shows default columns.
            ts.MappingName = "CheckDetail";
            cs1.HeaderText = ConfigLogic.Instance.Param.ExportStr.Split(',')[2];
            cs1.MappingName = "PositionID";
            // For a 240-pixel grid these widths are 129 and 72, which sum to 39 less than the grid
            // width.
            cs1.Width = this.dgPositionSTA.Width * 14 / 20 - 39;
            cs2.HeaderText = "数量";
            cs2.MappingName = "Sums";
            cs2.Width = this.dgPositionSTA.Width * 6 / 20;

            dgPositionSTA.TableStyles.Clear();
            dgPositionSTA.TableStyles.Add(ts);
            this.ResumeLayout();

            CheckDetail checkDetail = new CheckDetail();

            checkDetail.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
            checkDetail.ent.strCheckID = cbCheckNOS.Text.Trim();
            dt = checkDetail.GetStaPositionSummary();
            dt.Columns[1].ReadOnly = false;
            dgPositionSTA.DataSource = dt;
            // Compute returns DBNull for an empty table, so the label then shows only the caption.
            lbQty.Text = "数量：" + dt.Compute("sum(Sums)", null);

            Cursor.Current = Cursors.Default;
        }

        private void StaDetail()
        {
            if (cbCheckNOS.Text.Trim().Length < 1)
            {
                return;
            }
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    dt.Clear();
                }
            }

            Cursor.Current = Cursors.WaitCursor;

            DataGridTableStyle ts = new DataGridTableStyle();
            DataGridTextBoxColumn cs0 = new DataGridTextBoxColumn();
            DataGridTextBoxColumn cs1 = new DataGridTextBoxColumn();
            DataGridTextBoxColumn cs2 = new DataGridTextBoxColumn();
            DataGridTextBoxColumn cs3 = new DataGridTextBoxColumn();

            this.SuspendLayout();
            ts.GridColumnStyles.Add(cs0);
            ts.GridColumnStyles.Add(cs1);
            ts.GridColumnStyles.Add(cs2);
            ts.GridColumnStyles.Add(cs3);
            ts.MappingName = "CheckDetail";
            cs0.HeaderText = "序号";
            cs0.MappingName = "RowNO";
            // For a 240-pixel grid the four widths are 36, 36, 93 and 36.
            cs0.Width = this.dgPositionSTA.Width * 3 / 20;
            cs1.HeaderText = ConfigLogic.Instance.Param.ExportStr.Split(',')[2];
            cs1.MappingName = "PositionID";
            cs1.Width = this.dgPositionSTA.Width * 3 / 20;
            cs2.HeaderText = "条码";
            cs2.MappingName = "GdBar";
            cs2.Width = this.dgPositionSTA.Width * 11 / 20 - 39;
            cs3.HeaderText = "数量";
            cs3.MappingName = "Sums";
            cs3.Width = this.dgPositionSTA.Width * 3 / 20;

            dgPositionSTA.TableStyles.Clear();
            dgPositionSTA.TableStyles.Add(ts);
            this.ResumeLayout();

            CheckDetail cd = new CheckDetail();

            cd.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
            cd.ent.strCheckID = cbCheckNOS.Text.Trim();

            dt = cd.GetStaCheckNODetail();
            // Column 0 is made writable and overwritten with 1..n in table order. Scan relies on
            // RowNO minus 1 being the grid row index.
            dt.Columns[0].ReadOnly = false;
            int i = 1;
            foreach (DataRow dr in dt.Rows)
            {
                dr[0] = i++;
            }
            // Any old highlight index no longer refers to the new rows.
            m_iLastSelected = -1;

            dgPositionSTA.DataSource = dt;
            lbQty.Text = "数量：" + dt.Compute("sum(Sums)", null);

            Cursor.Current = Cursors.Default;
        }

        protected override void Scan()
        {
            if (cbCheckNOS.Text.Trim().Length < 1)
            {
                return;
            }

            if (cbDetail.Checked == false) return;//汇总不扫描

            string strBarCode = Scanner.StartScan();

            // Empty scans are dropped before any sound plays.
            if (strBarCode.Trim().Length < 1) return;

            // PDAVersion "27", and any ScanSoundType other than "0" or "-1", use the device
            // reminder. Otherwise the configured sound plays: either a system sound, or a file of
            // that name in the 声音文件 folder beside the executable.
            if (ConfigLogic.Instance.Param.PDAVersion.Equals("27"))
            {
                SoundPlay.SpScanReminder(0);
            }
            else if (ConfigLogic.Instance.Param.ScanSoundType.Equals("0") || ConfigLogic.Instance.Param.ScanSoundType.Equals("-1"))
            {
                if (ConfigLogic.Instance.Param.ScanSound.Equals("标准系统声音"))
                {
                    SoundPlay.Play(SoundType.Exclamation);
                }
                else
                {
                    string temp_mfilepath = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);
                    temp_mfilepath = temp_mfilepath + @"\声音文件\" + ConfigLogic.Instance.Param.ScanSound;
                    SoundPlay.Play(temp_mfilepath);
                }
            }
            else
            {
                SoundPlay.SpScanReminder(0);
            }

            // Single quotes are doubled for the filter syntax, e.g. O'K becomes GdBar='O''K'. Only
            // the first match is used below.
            DataRow[] drs = dt.Select(string.Format("GdBar='{0}'", strBarCode.Replace("'", "''")));

            if (drs.Length >= 1)//单据存在该条码，在DataGrid中定位
            {
                dgPositionSTA.Focus();
                // Maps the match to its grid row through the RowNO set in StaDetail, e.g. RowNO 5
                // gives index 4.
                int iIndex = Convert.ToInt32(drs[0][0].ToString()) - 1;

                if (m_iLastSelected != -1)
                {
                    // Clears the previous highlight so one scanned row stays selected at a time.
                    dgPositionSTA.UnSelect(m_iLastSelected);
                }

                dgPositionSTA.Select(iIndex);
                dgPositionSTA.CurrentRowIndex = iIndex;

                m_iLastSelected = iIndex;

            }
            else 
            {
                // A miss also clears the old highlight before the message.
                if (m_iLastSelected != -1)
                {
                    dgPositionSTA.UnSelect(m_iLastSelected);
                    m_iLastSelected = -1;
                }
                MessageDialog.Instance.ShowInfoDialog("提示", "不存在该货品。");
            }
            // Reached after both the found and not-found cases, but not after the early returns
            // above.
            base.Scan();
        }

        private void cbDetail_CheckStateChanged(object sender, EventArgs e)
        {
            if (cbDetail.Checked == false)
            {
                StaSummary();
            }
            else
            {
                StaDetail();
            }
        }
    }
}
