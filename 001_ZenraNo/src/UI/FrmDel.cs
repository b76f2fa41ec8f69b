/*
 * Lists the stored check records and deletes either the selected one or all of them. During the
 * delayed load, InitInterface builds the grid layout from the configured DeleteType ("0" shows one
 * ID column, "1" adds a position column) and binds the DataTable returned by checkMain. The C key
 * or C button runs DeleteData, and F4 or the delete-all label runs DeleteAllData. Each delete
 * checks for an empty table, an optional admin password and a Yes/No confirmation, then runs
 * checkDetail's delete through AsyncExecuteForm, updates dtInit and writes a log entry through
 * CAndDLog. If DeleteType is neither "0" nor "1", no grid style is set and dtInit is never
 * assigned.
 */
using System;
using System.Text;
using System.Data;
using ZenraNo.DataBusiness;
using System.Windows.Forms;
using ZenbeNia.Utility;
using ZenraNo.Config;
using ZenraNo.DataUtility;
using ZenbeNia.ControlLib;
using ZenraNo.UI.Others;
using ZenbeNia.ControlLib.Transparent;

namespace ZenraNo.UI
{
    /// <summary>
    /// 单点权利用户，删除单据
    /// </summary>
    public partial class FrmDel : BasicForm
    {
        #region 变量

        /// <summary>
        /// Read once when the form is constructed, so a later change to the configuration does not
        /// affect this form instance.
        /// </summary>
        string strDeleteType = ConfigLogic.Instance.Param.DeleteType;
        public DataTable dtInit;
        /// <summary>
        /// checkMain supplies the list that is shown; checkDetail runs the deletes. Both receive
        /// the same shop, check and position IDs through their ent objects before any delete runs.
        /// </summary>
        public CheckMain checkMain = new CheckMain();
        public CheckDetail checkDetail = new CheckDetail();
        /// <summary>
        /// Holds the text of the delete log entry; each delete path sets strContent before calling
        /// InsertLog.
        /// </summary>
        public CreateAndDelLog CAndDLog = new CreateAndDelLog();
        #endregion

        #region 继承方法

        public FrmDel()
        {
            // The designer controls are created first; after that, both entities are given the
            // configured shop ID, which the log text also reports.
            InitializeComponent();

            //设置门店
            this.checkMain.ent.strShopID = this.checkDetail.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
        }

        /// <summary>
        /// 重写BasicForm中的延迟加载方法
        /// </summary>
        protected override void DelayLoad()
        {
            // The grid is styled and bound here, during the delayed load, before the base class
            // finishes its own delayed work.
            InitInterface();
            base.DelayLoad();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //设置自适应
            this.SuspendLayout();
            // Adapts control sizes to the screen resolution between SuspendLayout and
            // ResumeLayout, so the whole layout is applied in one pass.
            AutoResolution.Resolution(this.Controls);
            this.ResumeLayout();
        }

        //F1
        protected override void HelpF1()
        {
            StringBuilder strMessage = new StringBuilder();
            strMessage.Append("按键说明：");
            strMessage.Append("\r");
            strMessage.Append("    【C】：删除单个;");
            strMessage.Append("\r");
            strMessage.Append("    【F4】：全部删除;");
            strMessage.Append("\r");
            strMessage.Append("    【R】：返回;");

            strMessage.Append("\r");
            strMessage.Append("\r");
            strMessage.Append("其他：");
            strMessage.Append("\r");
            strMessage.Append("    【1】、特别注意：删除将是永久删除，不可恢复;");
            strMessage.Append("\r");
            strMessage.Append("    【2】、因此删除前，确认无误后再进行删除操作。");

            // "\r" separates the help lines; the dialog lists the C, F4 and R keys handled by this
            // form.
            FrmHelp.GetInstance("删除单据系统帮助", strMessage.ToString()).ShowDialog();
        }

        /// <summary>
        /// 初始化界面数据
        /// </summary>
        public void InitInterface()
        {
            Cursor.Current = Cursors.WaitCursor;

            #region 单盘
            // "0" uses a single ID column; "1" (below) adds a position column.
            if (strDeleteType.Equals("0"))
            {
                DataGridTableStyle style = new DataGridTableStyle();
                DataGridTextBoxColumn column0 = new DataGridTextBoxColumn();

                this.SuspendLayout();

                style.GridColumnStyles.Add(column0);

                // DataGrid applies a table style only when its MappingName equals the bound
                // table's name, so the DataTable is expected to be named "CheckMain".
                style.MappingName = "CheckMain";

                // Uses the second comma-separated entry of ExportStr as the header, so ExportStr
                // needs at least two entries or the indexer throws.
                column0.HeaderText = ConfigLogic.Instance.Param.ExportStr.Split(',')[1];
                column0.MappingName = "CheckID";
                // On a 240-pixel-wide screen this gives a column 195 pixels wide.
                column0.Width = Screen.PrimaryScreen.Bounds.Width - 45;

                // Clearing first leaves the grid holding only the style for the current layout.
                dgDelete.TableStyles.Clear();
                this.dgDelete.TableStyles.Add(style);
                this.ResumeLayout();

                //bingding
                dtInit = checkMain.GetMainDataReader(strDeleteType);
                dgDelete.DataSource = dtInit;
            }
            #endregion

            #region 抽盘
            else if (strDeleteType.Equals("1"))
            {
                DataGridTableStyle tableStyle = new DataGridTableStyle();
                DataGridTextBoxColumn check_column0 = new DataGridTextBoxColumn();
                DataGridTextBoxColumn check_column1 = new DataGridTextBoxColumn();

                this.SuspendLayout();

                tableStyle.GridColumnStyles.Add(check_column0);
                tableStyle.GridColumnStyles.Add(check_column1);

                tableStyle.MappingName = "CheckMain";

                check_column0.HeaderText = ConfigLogic.Instance.Param.ExportStr.Split(',')[1];
                check_column0.MappingName = "CheckID";
                // On a 240-pixel screen the ID column is 240/2-45 = 75 pixels and the position
                // column is 120 pixels.
                check_column0.Width = Screen.PrimaryScreen.Bounds.Width / 2 - 45;
                // Index 2 requires ExportStr to have at least three comma-separated entries.
                check_column1.HeaderText = ConfigLogic.Instance.Param.ExportStr.Split(',')[2];
                check_column1.MappingName = "PositionID";
                check_column1.Width = Screen.PrimaryScreen.Bounds.Width / 2;

                dgDelete.TableStyles.Clear();
                this.dgDelete.TableStyles.Add(tableStyle);
                this.ResumeLayout();
                //bingding
                dtInit = checkMain.GetMainDataReader(strDeleteType);
                dgDelete.DataSource = dtInit;

            }



            #endregion




            Cursor.Current = Cursors.Default;
        }

        private void FrmDel_Closed(object sender, EventArgs e)
        {
            dtInit.Clear();
        }

        /// <summary>
        /// 退格键删除单个
        /// </summary>
        private void FrmDel_KeyDown(object sender, KeyEventArgs e)
        {
            int iKey;
            iKey = e.KeyValue;
            // Only the C key is handled here; it takes the same path as the C button.
            switch (iKey)
            {
                case cs_KeyValue._C:
                    tspOK_Click(null, null);
                    break;
                default:
                    {
                        break;
                    } 
            }
        }

        #endregion

        #region 重写退出

        //F17
        protected override void KeyDownF17()
        {
            // R
            GlobalRunConfig.GetInstance().iIsF17 = 1;
            // The F17 flag is set both in the global run config and on FrmLogin before the form
            // closes.
            FrmLogin.iIsF17 = 1;

            this.Close();
            base.KeyDownF17();
        }

        //F4
        protected override void KeyDownF4()
        {
            // F4 runs the same path as clicking the delete-all label.
            tspDeleteAll_Click(null, null);
            base.KeyDownF4();
        }




        #endregion

        #region 删除数据
        /// <summary>
        /// c
        /// </summary>
        private void tspOK_Click(object sender, EventArgs e)
        {
            DeleteData();
        }
        /// <summary>
        /// f4
        /// </summary>
        private void tspDeleteAll_Click(object sender, EventArgs e)
        {
            DeleteAllData();
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        public void DeleteData()
        {
            AsyncRunHandler Down = null;
            try
            {
                if (dtInit.Rows.Count < 1)
                {
                    MessageDialog.Instance.ShowInfoDialog("提示", "没有可删除的数据");
                    return;
                }
                // The password prompt appears only when DeletePW is "1"; only Cancel stops the
                // delete, and any other result continues.
                if (ConfigLogic.Instance.Param.DeletePW.Equals("1"))
                {
                    if (FrmPassword.GetInstance("管理员密码", 0).ShowDialog() == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                // Button2 (No) is the default, so simply confirming the dialog declines the
                // delete.
                if (DialogResult.No == MessageBox.Show("是否要删除数据？\r\r" +
            "请注意：删除为永久删除，删除的数据将不可恢复!", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    return;
                }

                // The row is looked up in dtInit by the grid's current row index, so the grid's
                // row order must match the table's. Column 0 holds CheckID.
                checkMain.ent.strCheckID = checkDetail.ent.strCheckID = dtInit.Rows[dgDelete.CurrentRowIndex][0].ToString();

                CAndDLog.ent.strContent = string.Format("删除门店：{0}，编号：{1} 成功",
                    ConfigLogic.Instance.Param.ShopID, checkMain.ent.strCheckID);

                // For type "1", the position from column 1 is copied into both entities and added
                // to the log text.
                if (strDeleteType.Equals("1"))
                {
                    checkMain.ent.strPositionID = checkDetail.ent.strPositionID = dtInit.Rows[dgDelete.CurrentRowIndex][1].ToString();

                    CAndDLog.ent.strContent = string.Format("删除门店：{0}，编号：{1}，货位：{2} 成功",
                        ConfigLogic.Instance.Param.ShopID, checkMain.ent.strCheckID, checkMain.ent.strPositionID);
                }

                string excuteFormTitle = "获取统计数据";
                string exceuteFormMessage = "正在删除，请稍候...";
                // Down was set to null just above, so a new handler is always created here.
                if (Down == null)
                {
                    Down = new AsyncRunHandler(
                          delegate(AsyncExecuteForm exe) //匿名方法
                          {
                              checkDetail.DeleteSingleData(strDeleteType);
                          }
                          );
                }

                AsyncExecuteForm.Show(
                excuteFormTitle, exceuteFormMessage, Down, null);

                // Delete only marks the row; AcceptChanges then removes it, so Rows.Count shrinks
                // and later index lookups see only the remaining rows.
                dtInit.Rows[dgDelete.CurrentRowIndex].Delete();
                dtInit.AcceptChanges();
                dgDelete.DataSource = dtInit;

                // The log entry is written only after the table has been updated, and the success
                // message follows it.
                CAndDLog.InsertLog();

                MessageDialog.Instance.ShowInfoDialog("提示",  "删除成功");
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The rethrown exception carries fixed text
                // and no inner exception.
                Log.WriteLog("FrmDel DeleteData Error:", ex.Message);
                throw new Exception("删除数据时发生异常!");
            }
        }


        /// <summary>
        /// 批量删除数据
        /// </summary>
        public void DeleteAllData()
        {
            AsyncRunHandler Down = null;
            try
            {
                if (dtInit.Rows.Count < 1)
                {
                    MessageDialog.Instance.ShowInfoDialog("提示", "没有可删除的数据");
                    return;
                }
                //检查是否需要进行相应权限【密码验证】

                #region 验证
                if (ConfigLogic.Instance.Param.DeletePW.Equals("1"))
                {
                    if (FrmPassword.GetInstance("管理员密码", 0).ShowDialog() == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                if (DialogResult.No == MessageBox.Show("是否要删除数据？\r\r" +
                   "请注意：删除为永久删除，删除的数据将不可恢复!", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    return;
                }
                #endregion

                string excuteFormTitle = "获取统计数据";
                string exceuteFormMessage = "正在删除，请稍候...";
                if (Down == null)
                {
                    Down = new AsyncRunHandler(
                          delegate(AsyncExecuteForm exe) //匿名方法
                          {
                              // No check or position ID is set before this call; the delete uses
                              // only the state already held by checkDetail.
                              checkDetail.DeleteAllData();
                          }
                          );
                }

                AsyncExecuteForm.Show(
                excuteFormTitle, exceuteFormMessage, Down, null);

                //清空显示控件绑定的数据源
                dtInit.Rows.Clear();
                // Rebinding the now-empty table clears the grid display.
                this.dgDelete.DataSource = dtInit;

                // The log text for a full delete names only the shop.
                CAndDLog.ent.strContent = string.Format("删除门店：{0}下所有编号数据成功", ConfigLogic.Instance.Param.ShopID);
                CAndDLog.InsertLog();

                MessageDialog.Instance.ShowInfoDialog("提示", "删除成功。");

            }
            catch (Exception ex)
            {
                Log.WriteLog("FrmDel DeleteAllData Error:", ex.Message);
                throw new Exception("删除全部数据时发生异常!");
            }
        }
        

        #endregion
    }
}
