/*
 * Shows the scanned records for one check number and position in their scan order. Loading the
 * form fills the check-number list from CheckMain. Choosing a check number refills the position
 * list, and choosing a position loads the records from CheckDetail, numbers them 1..n, styles the
 * grid and shows the total quantity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ZenbeNia.ControlLib;
using ZenraNo.DataBusiness;
using ZenraNo.DataUtility;
using ZenraNo.Config;

namespace ZenraNo.UI.Statistics
{
    public partial class FrmStaScanOrder : BasicForm
    {
        public FrmStaScanOrder()
        {
            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// Controls are rescaled before the lists are filled and the labels are set, so
        /// FormatDataGrid later works from the grid's rescaled width.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Cursor.Current = Cursors.WaitCursor;

            this.SuspendLayout();
            ZenraNo.DataBusiness.AutoResolution.Resolution(this.Controls);
            this.ResumeLayout();

            this.InitInterface();

            this.ConfigureInterface();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Builds the key list and notes with "\r" line breaks and shows them in a modal help
        /// window.
        /// </summary>
        protected override void HelpF1()
        {
            StringBuilder sbm = new StringBuilder();
            sbm.Append("按键说明：");
            sbm.Append("\r");
            sbm.Append("    【R】：返回;");
            sbm.Append("\r");
            sbm.Append("\r");
            sbm.Append("其他:");
            sbm.Append("\r");
            sbm.Append("    【1】、扫描顺序为扫描的条码的先后顺序。");
            sbm.Append("\r");
            sbm.Append("    【2】、当把数量由较大的数量改为较小的数量的时，该记录的数量会存在有负数。");
            sbm.Append("\r");

            FrmHelp frm = FrmHelp.GetInstance("扫描顺序系统帮助", sbm.ToString());
            frm.ShowDialog();
        }

        /// <summary>
        /// ExportStr must hold at least three comma-separated fields. For "A,B,C", the labels
        /// become "B" and "C"; with fewer fields, the indexing throws.
        /// </summary>
        private void ConfigureInterface()
        {
            this.lbCheckNO.Text = ZenraNo.Config.ConfigLogic.Instance.Param.ExportStr.Split(',')[1];
            this.lbPosition.Text = ZenraNo.Config.ConfigLogic.Instance.Param.ExportStr.Split(',')[2];
        }

        /// <summary>
        /// Fills the check-number combo once with the shop's distinct non-empty CheckIDs.
        /// </summary>
        private void InitInterface()
        {
            CheckMain cm = new CheckMain();
            List<string> checkidList = new List<string>();
            cm.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
            cm.GetDistinctCheckID(checkidList);
            foreach (string s in checkidList)
            {
                this.cbScanOrderCheckNO.Items.Add(s);
            }
        }

        protected override void DelayLoad()
        {
            base.DelayLoad();

            Cursor.Current = Cursors.WaitCursor;

            Cursor.Current = Cursors.Default;
        }

        private void cbScanOrderCheckNO_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbScanOrderCheckNO.Text.Trim().Length < 1)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            CheckMain cm = new CheckMain();
            List<string> positionidList = new List<string>();
            cm.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
            cm.ent.strCheckID = this.cbScanOrderCheckNO.Text.Trim();
            cm.GetSpeCheckIDPositionID(positionidList);
            // The old positions are cleared so they don't remain from a previously chosen check
            // number.
            this.cbScanOrderPositionNO.Items.Clear();
            foreach (string s in positionidList)
            {
                this.cbScanOrderPositionNO.Items.Add(s);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Both combos must hold text before any query runs. Otherwise, a position event fired
        /// while the lists are being refilled would query with an empty key.
        /// </summary>
        private void cbScanOrderPositionNO_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbScanOrderCheckNO.Text.Trim().Length < 1)
            {
                return;
            }
            if (this.cbScanOrderPositionNO.Text.Trim().Length < 1) {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            ZenraNo.DataBusiness.CheckDetail cd = new ZenraNo.DataBusiness.CheckDetail();
            cd.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
            cd.ent.strCheckID = this.cbScanOrderCheckNO.Text.Trim();
            cd.ent.strPositionID = this.cbScanOrderPositionNO.Text.Trim();
            DataTable dt = cd.GetRecordsScanOrder();
            // The first column is overwritten with the display sequence, so it is made writable
            // before the loop.
            dt.Columns[0].ReadOnly = false;

            int iRow = 1;
            foreach (DataRow dr in dt.Rows) {
                dr[0] = iRow++;
            }
            // Commits the renumbering so the rows are no longer marked as modified.
            dt.AcceptChanges();

            this.FormatDataGrid(this.dgScanOrderSta, dt);
            // Bound to the table itself: through the BindingSource, Mono's grid looks the style up
            // under the list name "DataRowView", not the table name, and the widths are lost.
            this.dgScanOrderSta.DataSource = dt;

            // Requires a column named 数量. With no rows, the sum is DBNull and only the caption is
            // shown.
            this.lbQty.Text = "数量："+dt.Compute("sum(数量)", null);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Sets both F17 flags to 1 before closing, so the code that reads them after the form
        /// closes sees the key press.
        /// </summary>
        protected override void KeyDownF17()
        {
            GlobalRunConfig.GetInstance().iIsF17 = 1;
            FrmLogin.iIsF17 = 1;
            this.Close();
            base.KeyDownF17();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Replaces any existing style with one whose column widths scale with the grid's current
        /// width. Only 商品条码, 数量 and 序号 are visible.
        /// </summary>
        public void FormatDataGrid(DataGrid dgrid, DataTable dt)
        {
            dgrid.TableStyles.Clear();   //  清空样式

            DataGridTableStyle tablestyle = new DataGridTableStyle();  //  设置样式

            // The style applies only when the grid is bound to a list with this name, which is why
            // the caller binds the table directly.
            tablestyle.MappingName = dt.TableName;   //  这两回相同的名称

            try
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    DataGridTextBoxColumn columnstyle = new DataGridTextBoxColumn();

                    columnstyle.HeaderText = dt.Columns[i].ColumnName;

                    columnstyle.MappingName = dt.Columns[i].ColumnName;

                    columnstyle.NullText = "";

                    if (dt.Columns[i].ColumnName == "商品条码")
                    {
                        // With a grid 241 wide, this column is 241*13/20-39 = 117, 数量 is 241*4/20
                        // = 48, and 序号 is 241*3/20 = 36, using integer division.
                        columnstyle.Width = dgrid.Width * 13 / 20-39;  //  对列宽度的设置，可进行任意的排列显示     

                    }
                    else if (dt.Columns[i].ColumnName == "数量")
                    {
                        columnstyle.Width = dgrid.Width * 4 / 20;
                    }
                    else if (dt.Columns[i].ColumnName == "序号")
                    {
                        columnstyle.Width = dgrid.Width * 3 / 20;
                    }
                    else
                    {
                        // Any other column is kept in the style but hidden at zero width.
                        columnstyle.Width = 0;
                    }
                    tablestyle.GridColumnStyles.Add(columnstyle);        //  这样可以对单个列进行自定义样式
                }

                dgrid.TableStyles.Add(tablestyle);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        } 
        #endregion
    }
}
