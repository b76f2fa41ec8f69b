/*
 * Exports inventory-count records from the local CheckDetail table to text files. After loading,
 * DelayLoad calls InitInterface, which fills dtInit through checkMain and binds it to a one- or
 * two-column grid chosen by the ExportType setting. The OK key or button exports the selected grid
 * row through ExportData and a save dialog. F4 or the export-all label runs ExportAllData, which
 * writes one file per dtInit row into a fixed folder. Both paths read field order, separator and
 * header flag from the first ExportSetInfo row, build a grouped query per sheet and write its rows
 * inside an AsyncExecuteForm progress dialog.
 */
using ZenbeNia.ControlLib;
using ZenbeNia.ControlLib.Transparent;
using ZenbeNia.Device;
using ZenbeNia.Utility;
using ZenraNo.Config;
using ZenraNo.DataBusiness;
using ZenraNo.DataUtility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ZenraNo.DBAccess;

namespace ZenraNo.UI
{
    /// <summary>
    /// 数据导出
    /// </summary>
    public class FrmExport : BasicForm
    {
        #region 窗体设计器生成的代码
        /// <summary>
        /// Container that owns designer components such as bindingSourceExport; Dispose releases it
        /// together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Grid showing dtInit. Its CurrentRowIndex picks the sheet that ExportData and
        /// ExportScanedOrderRecords work on, and its focus state also gates the empty-list message
        /// in both export actions.
        /// </summary>
        private System.Windows.Forms.DataGrid dgExport;
        private System.Windows.Forms.BindingSource bindingSourceExport;
        /// <summary>
        /// Button-style label in the bottom bar that runs ExportAllData, the same action as the F4
        /// key.
        /// </summary>
        private ZenbeNia.ControlLib.Transparent.TransparentLab tspExportAll;

        /// <summary>
        /// Designer components are released only on an explicit dispose, not during finalization;
        /// the base form then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: adds the export-all label to the bottom panel and the grid to the
        /// content panel, both inherited from BasicForm, wires the OK, export-all and Closed
        /// handlers, and sets the client area to 240 by 320 pixels before OnLoad hands the controls
        /// to AutoResolution.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSourceExport = new System.Windows.Forms.BindingSource(this.components);
            this.dgExport = new System.Windows.Forms.DataGrid();
            this.tspExportAll = new ZenbeNia.ControlLib.Transparent.TransparentLab();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceExport)).BeginInit();
            this.SuspendLayout();
            // 
            // tspBottom
            // 
            this.tspBottom.Controls.Add(this.tspExportAll);
            this.tspBottom.Controls.SetChildIndex(this.tspExit, 0);
            this.tspBottom.Controls.SetChildIndex(this.tspOK, 0);
            this.tspBottom.Controls.SetChildIndex(this.tspExportAll, 0);
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "数据导出";
            // 
            // tspOK
            // 
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspOK.Location = new System.Drawing.Point(16, 0);
            this.tspOK.Text = "OK导出";
            this.tspOK.Click += new System.EventHandler(this.tspOK_Click);
            // 
            // tspExit
            // 
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspExit.Location = new System.Drawing.Point(180, 0);
            // 
            // tspContent
            // 
            this.tspContent.Controls.Add(this.dgExport);
            // 
            // picSignal
            // 
            this.picSignal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            // 
            // picBattery
            // 
            this.picBattery.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            // 
            // topTime
            // 
            this.topTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.topTime.Text = "09:34";
            // 
            // dgExport
            // 
            this.dgExport.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgExport.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.dgExport.Location = new System.Drawing.Point(0, 0);
            this.dgExport.Name = "dgExport";
            this.dgExport.Size = new System.Drawing.Size(240, 270);
            this.dgExport.TabIndex = 0;
            // 
            // tspExportAll
            // 
            this.tspExportAll.BackColor = System.Drawing.Color.FromArgb(10, 10, 175);
            this.tspExportAll.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.tspExportAll.Location = new System.Drawing.Point(74, 0);
            this.tspExportAll.Name = "tspExportAll";
            this.tspExportAll.Size = new System.Drawing.Size(93, 25);
            this.tspExportAll.TabIndex = 3;
            this.tspExportAll.TabStop = false;
            this.tspExportAll.Text = "F4全部导出";
            this.tspExportAll.TextAlign = ZenbeNia.ControlLib.TextAlign.MidleCenter;
            this.tspExportAll.TransparentBackground = true;
            this.tspExportAll.Click += new System.EventHandler(this.tspExportAll_Click);
            // 
            // FrmExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmExport";
            this.Text = "FrmExport";
            this.Closed += new System.EventHandler(this.FrmExport_Closed);
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceExport)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region 构造/析构函数
        /// <summary>
        /// Field initializers, including strCheckName, run before this body, so ExportStr must
        /// already hold at least two comma-separated parts or building the form throws.
        /// </summary>
        public FrmExport()
        {
            InitializeComponent();

            // strExportType drives everything below: "0" works per CheckID, "1" per CheckID and
            // PositionID, and InitInterface binds nothing for any other value.
            strExportType = ConfigLogic.Instance.Param.ExportType;
            // The same shop ID goes into both entities; checkDetail's copy is printed on every
            // scan-order line.
            checkMain.ent.strShopID = checkDetail.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
        }
        #endregion

        #region 重载函数
        /// <summary>
        /// F1 帮助
        /// </summary>
        protected override void HelpF1()
        {
            // The help text uses a bare carriage return as its only line break and is shown
            // modally through FrmHelp.GetInstance.
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("按键说明：");
            strBuilder.Append("\r");
            strBuilder.Append("    【OK】：导出选定顶;");
            strBuilder.Append("\r");
            strBuilder.Append("    【R】：返回;");

            FrmHelp help = FrmHelp.GetInstance(
            "导出单据系统帮助", strBuilder.ToString());
            help.ShowDialog();
        }

        /// <summary>
        /// F17键 清零
        /// </summary>
        protected override void KeyDownF17()
        {
            // Both F17 flags are set to 1 before the form closes, and the base F17 handling runs
            // only after Close.
            GlobalRunConfig.GetInstance().iIsF17 = 1;
            FrmLogin.iIsF17 = 1;
            this.Close();
            base.KeyDownF17();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitInterface()
        {
            // The wait cursor covers both the grid style setup and the query, and the default
            // cursor is restored at the end.
            Cursor.Current = Cursors.WaitCursor;

            // Type "0" gets one CheckID column as wide as the screen less 45 pixels; on a
            // 240-pixel screen that is 240 - 45 = 195. Its header is the second comma-separated
            // part of ExportStr.
            if (strExportType.Equals("0"))
            {
                DataGridTableStyle tableStyle = new DataGridTableStyle();
                DataGridTextBoxColumn checkIdColumn = new DataGridTextBoxColumn();
                this.SuspendLayout();

                tableStyle.GridColumnStyles.Add(checkIdColumn);
                tableStyle.MappingName = "CheckMain";   //必须要，否则数据不会在网格中显示
                //第一列数据
                checkIdColumn.HeaderText = ConfigLogic.Instance.Param.ExportStr.Split(new char[] { ',' })[1];
                checkIdColumn.MappingName = "CheckID";
                checkIdColumn.Width = Screen.PrimaryScreen.Bounds.Width - 45;

                // Clearing first lets InitInterface run again without a second style for the same
                // mapping name being added.
                dgExport.TableStyles.Clear();
                dgExport.TableStyles.Add(tableStyle);
                this.ResumeLayout();

                // dtInit is both the grid's source and the sheet list that the export methods read
                // by row index. Column 0 must be CheckID and, for type "1", column 1 must be
                // PositionID.
                dtInit = checkMain.GetMainDataReader(strExportType);
                dgExport.DataSource = dtInit;
            }
            else if (strExportType.Equals("1"))
            {
                // Type "1" shows CheckID and PositionID side by side, with headers from the second
                // and third ExportStr parts. On a 240-pixel screen the widths are 240 / 2 - 45 =
                // 75 and 240 / 2 = 120.
                DataGridTableStyle tableStyle = new DataGridTableStyle();
                DataGridTextBoxColumn checkIdColumn = new DataGridTextBoxColumn();
                DataGridTextBoxColumn positionIdColumn = new DataGridTextBoxColumn();
                this.SuspendLayout();

                tableStyle.GridColumnStyles.Add(checkIdColumn);
                tableStyle.GridColumnStyles.Add(positionIdColumn);
                tableStyle.MappingName = "CheckMain";   //必须要，否则数据不会在网格中显示
                //第一列数据
                checkIdColumn.HeaderText = ConfigLogic.Instance.Param.ExportStr.Split(new char[] { ',' })[1];
                checkIdColumn.MappingName = "CheckID";
                checkIdColumn.Width = Screen.PrimaryScreen.Bounds.Width / 2 - 45;
                //第二列数据
                positionIdColumn.HeaderText = ConfigLogic.Instance.Param.ExportStr.Split(new char[] { ',' })[2];
                positionIdColumn.MappingName = "PositionID";
                positionIdColumn.Width = Screen.PrimaryScreen.Bounds.Width / 2;

                dgExport.TableStyles.Clear();
                dgExport.TableStyles.Add(tableStyle);
                this.ResumeLayout();

                dtInit = checkMain.GetMainDataReader(strExportType);
                dgExport.DataSource = dtInit;
            }

            // For a type other than "0" or "1" nothing was bound, and dtInit is still null when
            // this line is reached.
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// 窗口延迟事件
        /// </summary>
        protected override void DelayLoad()
        {
            //获取数据并绑定
            InitInterface();

            // The grid is bound before the base deferred-load handling runs.
            base.DelayLoad();
        }
        /// <summary>
        /// 窗口载入事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first. Layout stays suspended while AutoResolution adjusts every
            // child control, so it is recalculated once when it resumes.
            base.OnLoad(e);

            this.SuspendLayout();
            AutoResolution.Resolution(this.Controls);
            this.ResumeLayout();
        }

        #region 扫描顺序导出
        /// <summary>
        /// 导出扫描顺序
        /// </summary>
        /// <returns>1-成功，0-失败</returns>
        public int ExportScanedOrderRecords()
        {
            //初始化导出原单保存路径
            string directory = string.Empty;
            // Writes the scan sequence of the currently selected sheet to a tab-separated text
            // file. Returns 1 on success, or 0 after logging any exception; ExportData ignores the
            // result.
            string strDir = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            // The export folder sits next to the program folder: the assembly directory is cut at
            // its last backslash and the fixed folder name is appended. For example, "\Program
            // Files\App" becomes "\Program Files" plus that name. With no backslash at all, the
            // name is appended to the directory itself.
            int iDir = strDir.LastIndexOf('\\');
            if (iDir == -1)
            {
                directory = strDir;
                directory += "\\盘点导出单";
            }
            else
            {
                directory = strDir.Substring(0, iDir);
                directory += "\\盘点导出单";
            }

            try
            {
                // The folder is created on first use; CreateDirectory also creates any missing
                // parent folders.
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                string strCheckID = string.Empty;
                string strPositionID = string.Empty;
                string strTip = string.Empty;
                if (strExportType.Equals("0"))
                {
                    // The selected grid row's CheckID is stored on checkDetail.ent before the
                    // scan-order query and is also appended to the fixed file-name prefix.
                    checkDetail.ent.strCheckID = strCheckID = dtInit.Rows[dgExport.CurrentRowIndex][0].ToString();
                    strTip = "盘点扫描顺序_" + strCheckID;
                }
                else if (strExportType.Equals("1"))
                {
                    checkDetail.ent.strCheckID = strCheckID = dtInit.Rows[dgExport.CurrentRowIndex][0].ToString();
                    checkDetail.ent.strPositionID = strPositionID = dtInit.Rows[dgExport.CurrentRowIndex][1].ToString();
                    strTip = "盘点扫描顺序_" + strCheckID + "_" + strPositionID;
                }
                else
                {
                    // Any other type falls back to one fixed file name with no sheet ID in it.
                    strTip = "盘点扫描顺序";
                }
                strTip = directory + "\\" + strTip;

                // The file is created or overwritten (append is false) using Encoding.Default.
                StreamWriter writer = new StreamWriter(strTip + ".txt", false, Encoding.Default);
                try
                {
                    // Header row: sequence, shop, the two sheet-ID titles from the second and
                    // third ExportStr parts, barcode, quantity and scan time, all tab-separated.
                    // ExportStr therefore needs at least three parts here, even for type "0".
                    writer.WriteLine("序号\t门店编号\t{0}\t{1}\t条码\t数量\t扫描时间",
                        ConfigLogic.Instance.Param.ExportStr.Split(new char[] { ',' })[1],
                        ConfigLogic.Instance.Param.ExportStr.Split(new char[] { ',' })[2]);

                    int iXH = 1;
                    // The query type is strExportType converted to an integer, so it must parse.
                    // Each returned row must carry at least five fields, read as row[0] to row[4].
                    DataTable dtScanSeq = checkDetail.GetExportScanOrder(Convert.ToInt32(strExportType));
                    foreach (DataRow row in dtScanSeq.Rows)
                    {
                        // iXH++ passes the current number to the line and then advances it, so
                        // after the n-th row is formatted iXH holds n + 1.
                        strTip = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}",
                            iXH++,
                            checkDetail.ent.strShopID,
                            row[0].ToString(),
                            row[1].ToString(),
                            row[2].ToString(),
                            row[3], row[4]);

                        // The last row gets no line break. With 3 rows, iXH - 1 is 1 and 2 for the
                        // first two (WriteLine) and 3 for the third (Write), so the file does not
                        // end in a newline. With no rows only the header line is written.
                        if (iXH - 1 == dtScanSeq.Rows.Count)
                        {
                            writer.Write(strTip);
                        }
                        else
                        {
                            writer.WriteLine(strTip);
                        }
                    }

                    // Closing here flushes the data before success is returned; the finally block
                    // closes the writer on every path, including the return from the catch.
                    writer.Close();
                }
                catch (Exception ex)
                {
                    Log.WriteLog("ExportScanedOrderRecords 导出出错:", ex.Message);
                    return 0;
                }
                finally
                {
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures before the writer exists, such as creating the folder, are also logged
                // and reported as 0.
                Log.WriteLog("ExportScanedOrderRecords 导出出错:", ex.Message);
                return 0;
            }

            return 1;
        }
        /// <summary>
        /// 导出所有单据的扫描数据
        /// </summary>
        /// <returns>1-成功，0-失败</returns>
        public int ExportAllOrderRecords()
        {
            //初始化导出原单保存路径
            string directory = string.Empty;
            // Uses the same folder rule and file layout as ExportScanedOrderRecords, but runs for
            // every row of dtInit instead of the selected one, giving one scan-order file per
            // sheet.
            string strDir = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            int iDir = strDir.LastIndexOf('\\');
            if (iDir == -1)
            {
                directory = strDir;
                directory += "\\盘点导出单";
            }
            else
            {
                directory = strDir.Substring(0, iDir);
                directory += "\\盘点导出单";
            }

            try
            {
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                string strCheckID = string.Empty;
                string strPositionID = string.Empty;
                string strTip = string.Empty;
                // Each pass overwrites the IDs on checkDetail.ent before querying, so after the
                // loop they hold the last sheet's values.
                for (int i = 0; i < dtInit.Rows.Count; i++)
                {
                    if (strExportType.Equals("0"))
                    {
                        checkDetail.ent.strCheckID = strCheckID = dtInit.Rows[i][0].ToString();
                        strTip = "盘点扫描顺序_" + strCheckID;
                    }
                    else if (strExportType.Equals("1"))
                    {
                        checkDetail.ent.strCheckID = strCheckID = dtInit.Rows[i][0].ToString();
                        checkDetail.ent.strPositionID = strPositionID = dtInit.Rows[i][1].ToString();
                        strTip = "盘点扫描顺序_" + strCheckID + "_" + strPositionID;
                    }
                    else
                    {
                        // For a type other than "0" or "1", every pass writes the same fixed file
                        // name and replaces the previous one.
                        strTip = "盘点扫描顺序";
                    }
                    strTip = directory + "\\" + strTip;

                    StreamWriter writer = new StreamWriter(strTip + ".txt", false, Encoding.Default);
                    try
                    {
                        writer.WriteLine("序号\t门店编号\t{0}\t{1}\t条码\t数量\t扫描时间",
                            ConfigLogic.Instance.Param.ExportStr.Split(new char[] { ',' })[1],
                            ConfigLogic.Instance.Param.ExportStr.Split(new char[] { ',' })[2]);

                        int iXH = 1;
                        // The scan-order query runs once per sheet, after that sheet's IDs have
                        // been placed on checkDetail.ent.
                        DataTable dtScanSeq = checkDetail.GetExportScanOrder(Convert.ToInt32(strExportType));
                        foreach (DataRow row in dtScanSeq.Rows)
                        {
                            strTip = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}",
                                iXH++,
                                checkDetail.ent.strShopID,
                                row[0].ToString(),
                                row[1].ToString(),
                                row[2].ToString(),
                                row[3], row[4]);

                            // Same last-line rule as the single-sheet method: each file's final
                            // row is written without a trailing line break.
                            if (iXH - 1 == dtScanSeq.Rows.Count)
                            {
                                writer.Write(strTip);
                            }
                            else
                            {
                                writer.WriteLine(strTip);
                            }
                        }
                        writer.Close();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("ExportScanedOrderRecords 导出出错:", ex.Message);
                        // The first failing sheet ends the whole loop with 0, so sheets after it
                        // get no scan-order file.
                        return 0;
                    }
                    finally
                    {
                        writer.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("ExportScanedOrderRecords 导出出错:", ex.Message);
                return 0;
            }

            return 1;
        }
        #endregion

        /// <summary>
        /// OK键
        /// </summary>
        protected override void KeyDownOK()
        {
            // The OK hardware key uses the same export path as the button; the base OK handling
            // runs after ExportData returns.
            tspOK_Click(null, null);
            base.KeyDownOK();
        }
        #endregion

        #region 字段
        /// <summary>
        /// Layout type read from the ExportType setting; only "0" and "1" have grid and query
        /// handling.
        /// </summary>
        public string strExportType = string.Empty;
        /// <summary>
        /// Supplies the sheet list through GetMainDataReader; its entity carries the shop ID set in
        /// the constructor.
        /// </summary>
        public CheckMain checkMain = new CheckMain();
        /// <summary>
        /// Its entity is loaded with shop ID, CheckID and PositionID before each scan-order query.
        /// ExportScanedOrderRecords and ExportAllOrderRecords both write to this shared state.
        /// </summary>
        public CheckDetail checkDetail = new CheckDetail();
        /// <summary>
        /// Sheet list bound to the grid. It stays null until InitInterface binds it, and its row
        /// order is the order in which ExportAllData and ExportAllOrderRecords process sheets.
        /// </summary>
        public DataTable dtInit;
        /// <summary>
        /// Sheet label shown in ExportAllData's per-sheet progress message. It is read during field
        /// initialization, before the constructor body runs.
        /// </summary>
        private string strCheckName = ConfigLogic.Instance.Param.ExportStr.Split(new char[] { ',' })[1];//盘点单或报货单
        #endregion

        #region 事件
        /// <summary>
        /// 导出数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspOK_Click(object sender, EventArgs e)
        {
            // Also reached from KeyDownOK with null arguments, which ExportData does not use.
            ExportData();
        }
        private void FrmExport_Closed(object sender, EventArgs e)
        {
            // This clears the rows when the form closes, if dtInit was ever loaded.
            if (dtInit != null)
                dtInit.Clear();
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside the quoted SQL literal it is
            // appended to, e.g. A'1 becomes A''1; null is returned as is.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 导出数据
        /// </summary>
        private void ExportData()
        {
            // Single-sheet export: confirm, load settings, choose a file, build one grouped query
            // for the selected sheet and write its rows inside the progress dialog. Every early
            // return skips the success message, and any exception ends in the error dialog plus a
            // log entry.
            try
            {
                if (DialogResult.No == MessageDialog.Instance.ShowQuentionDialog("提示", "是否要导出数据?"))
                    return;
                DataTable dtSetting = new DataTable();
                DataTable dtExport = new DataTable();
                // Only the first ExportSetInfo row is used. Columns 0 to 15 hold positions for the
                // first sixteen fields of listCheckTitles, 17 the separator, 18 the header flag
                // and 19 the position of the check-time field. A value above 0 selects a field,
                // and that value is handed to STROrder for sorting.
                dtSetting = DBAccess.DBAccess.DALDir.ExecuteTable("select * from ExportSetInfo");
                if (dtSetting.Rows.Count < 1)
                {
                    MessageDialog.Instance.ShowInfoDialog("提示", "请先配置导出项.");
                    return;
                }
                if (dgExport.Focused && dtInit.Rows.Count < 1)
                {
                    MessageDialog.Instance.ShowInfoDialog("提示", "没有可导出的数据.");
                    return;
                }

                string strPath = string.Empty;
                // This is the same sibling export folder as in the scan-order methods, but here it
                // is only the dialog's starting folder; the user may pick another.
                string strDir = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                int iDir = strDir.LastIndexOf('\\');
                if (iDir == -1)
                {
                    strPath = strDir;
                    strPath += "\\盘点导出单";
                }
                else
                {
                    strPath = strDir.Substring(0, iDir);
                    strPath += "\\盘点导出单";
                }

                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }
                string strCheckID = string.Empty;
                string strPositionID = string.Empty;

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = strPath;
                saveFileDialog.Filter = "txt Files(*.txt)|*.txt";
                // 与CE的对话框一样返回所输入的名字，".txt"由下面加上
                saveFileDialog.AddExtension = false;
                if (strExportType.Equals("0"))
                {
                    // The default file name comes from the selected row: CheckID alone for type
                    // "0", and CheckID plus PositionID joined by underscores for every other type.
                    // The same IDs later filter the query.
                    strCheckID = dtInit.Rows[dgExport.CurrentRowIndex][0].ToString();//单单号
                    saveFileDialog.FileName = "盘点单_" + strCheckID;
                }
                else
                {
                    strCheckID = dtInit.Rows[dgExport.CurrentRowIndex][0].ToString();//单号
                    strPositionID = dtInit.Rows[dgExport.CurrentRowIndex][1].ToString();//仓位
                    saveFileDialog.FileName = "盘点单_" + strCheckID + "_" + strPositionID;
                }
                // Cancelling the dialog returns before any file is opened, and the success message
                // is not shown.
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return;
                // The dialog's name has no extension, so ".txt" is added both here and for the
                // writer. The replace prompt defaults to No.
                if (File.Exists(saveFileDialog.FileName + ".txt") && DialogResult.No ==
                    MessageBox.Show("文件已存在，是否替换？", "提示", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    return;
                // The writer is opened before the async work and closed by this method, not by the
                // handler.
                StreamWriter writer = new StreamWriter(
                    saveFileDialog.FileName + ".txt", false, Encoding.Default);

                //特殊列相对应的列名
                List<string> listCheckTitles = new List<string>();
                // SQL column names in the fixed field order that the settings positions refer to.
                // Indexes 0 to 15 pair with settings columns 0 to 15, and index 16, the check
                // time, pairs with settings column 19. The ExportStr title list must follow the
                // same order.
                listCheckTitles.Add("a.ShopID");
                listCheckTitles.Add("a.CheckID");
                listCheckTitles.Add("a.PositionID");
                listCheckTitles.Add("a.GdBar");
                listCheckTitles.Add("a.GdArtNO");
                listCheckTitles.Add("a.GdStyle");
                listCheckTitles.Add("a.GdName");
                listCheckTitles.Add("a.GdColorID");
                listCheckTitles.Add("a.GdColorName");
                listCheckTitles.Add("a.GdSizeID");
                listCheckTitles.Add("a.GdSizeName");
                listCheckTitles.Add("a.Property1");
                listCheckTitles.Add("a.Property2");
                listCheckTitles.Add("a.GdStock");
                listCheckTitles.Add("a.GdPrice");
                listCheckTitles.Add("a.CheckNum");
                listCheckTitles.Add("a.CheckTime");
                //获得列分隔符
                string cSeparator;
                // The tab and space setting names become "\t" and " ". Any other value is used
                // literally, even several characters long, because trailing separators are later
                // cut by cSeparator.Length.
                if (dtSetting.Rows[0][17].ToString() == "制表符")
                    cSeparator = "\t";
                else if (dtSetting.Rows[0][17].ToString() == "空格")
                    cSeparator = " ";
                else
                    cSeparator = dtSetting.Rows[0][17].ToString();
                // These are the widths saved in FrmXunerConfig for the first four output columns
                // when the ERP setting is "Xuner". Columns past the fourth have no width: they are
                // left out of the header, and they must not reach a XunerInfo[j] lookup in the data
                // branches.
                string[] XunerInfo = ConfigLogic.Instance.Param.XunerInfo.Split(new char[] { ',' });
                //获得标题行列顺序
                List<STROrder> listExColumn = new List<STROrder>();
                // A header line is written only when settings column 18 equals 1; otherwise the
                // file starts directly with data.
                if (Convert.ToInt32(dtSetting.Rows[0][18]) == 1)
                {
                    // With ERP "Grasp", the header is a two-field line from the first two
                    // GraspInfo parts. When the first part equals the first part of the fixed
                    // comparison string, only the separator is written.
                    if (ConfigLogic.Instance.Param.ERP.Equals("Grasp"))
                    {
                        //特殊处理高斯的扫描数据导出
                        string[] strGraspInfo = ConfigLogic.Instance.Param.GraspInfo.Split(new char[] { ',' });
                        if (strGraspInfo[0].Equals("000000,示例公司".Split(new char[] { ',' })[0]))
                            writer.WriteLine("{0}{1}{2}", "", cSeparator, "");
                        else
                            writer.WriteLine("{0}{1}{2}", strGraspInfo[0], cSeparator, strGraspInfo[1]);
                    }
                    else
                    {
                        // For other ERP values, header titles come from ExportStr and are selected
                        // and ordered by the same settings values as the data columns, so titles
                        // and data line up.
                        List<string> listExportTitles = new List<string>();
                        foreach (string sExportInfo in ConfigLogic.Instance.Param.ExportStr.Split(new char[] { ',' }))
                        {
                            listExportTitles.Add(sExportInfo);
                        }
                        // Titles are taken by field index, so ExportStr must have more parts than
                        // the highest selected index, i.e. at least 17 whenever the check-time
                        // field is selected.
                        for (int iColumn = 0; iColumn < 16; iColumn++)
                        {
                            if (Convert.ToInt32(dtSetting.Rows[0][iColumn]) > 0)
                            {
                                STROrder str = new STROrder(Convert.ToInt32(dtSetting.Rows[0][iColumn]),
                                    listExportTitles[iColumn], iColumn);
                                listExColumn.Add(str);
                            }
                        }
                        if (Convert.ToInt32(dtSetting.Rows[0][19]) > 0)
                        {
                            STROrder str1 = new STROrder(Convert.ToInt32(dtSetting.Rows[0][19]),
                                listExportTitles[16], 16);
                            listExColumn.Add(str1);
                        }

                        listExColumn.Sort();

                        StringBuilder temp = new StringBuilder();
                        for (int i = 0; i < listExColumn.Count; i++)
                        {
                            if (!ConfigLogic.Instance.Param.ERP.Equals("Xuner"))
                            {
                                temp.Append(listExColumn[i].strOriName);
                                temp.Append(cSeparator);
                            }
                            else
                            {
                                // With ERP "Xuner", each title is left-aligned in a field as wide
                                // as its XunerInfo entry; a width of 10 turns "CheckID" into
                                // "CheckID" plus three spaces. Titles past the last width are not
                                // written.
                                if (i + 1 <= XunerInfo.Length)
                                {
                                    temp.Append(string.Format("{0, -" + XunerInfo[i] + "}", listExColumn[i].strOriName));
                                    temp.Append(cSeparator);
                                }
                            }
                        }
                        // Drops the separator after the last title; temp must hold at least one
                        // title for this to work.
                        temp.Remove(temp.Length - cSeparator.Length, cSeparator.Length);
                        writer.WriteLine(temp.ToString());

                        listExportTitles.Clear();
                    }
                }
                // The list is rebuilt with SQL column names using the same selection and sort as
                // the header, so query column j lines up with title j.
                listExColumn.Clear();

                for (int i = 0; i < 16; i++)
                {
                    if (Convert.ToInt32(dtSetting.Rows[0][i]) > 0)
                    {
                        STROrder str = new STROrder(Convert.ToInt32(dtSetting.Rows[0][i]),
                            listCheckTitles[i], i);
                        listExColumn.Add(str);
                    }
                }
                if (Convert.ToInt32(dtSetting.Rows[0][19]) > 0)
                {
                    STROrder str1 = new STROrder(Convert.ToInt32(dtSetting.Rows[0][19]), listCheckTitles[16], 16);
                    listExColumn.Add(str1);
                }

                listExColumn.Sort();

                // ExportDecaration lists the quote choices: the names for none, double quote and
                // single quote become "", a double quote and a single quote, and any other entry
                // stays literal. ExportDecaIndex "a,b" picks entry a as strDeca and sets iDecaQty
                // to b. For example, "无,双引号" with index "1,0" puts double quotes around text
                // fields and leaves the quantity bare.
                string[] strDecaration = ConfigLogic.Instance.Param.ExportDecaration.Split(new char[] { ',' });
                for (int i = 0; i < strDecaration.Length; i++)
                {
                    if (strDecaration[i].Equals("无"))
                        strDecaration[i] = string.Empty;
                    else if (strDecaration[i].Equals("双引号"))
                        strDecaration[i] = "\"";
                    else if (strDecaration[i].Equals("单引号"))
                        strDecaration[i] = "\'";
                }
                string strDeca = strDecaration[Convert.ToInt32
                    (ConfigLogic.Instance.Param.ExportDecaIndex.Split(new char[]
                    { ',' })[0])];
                // When iDecaQty is 0, the quantity column is written without strDeca; any other
                // value sends the quantity to the branches that wrap it.
                int iDecaQty = Convert.ToInt32
                    (ConfigLogic.Instance.Param.ExportDecaIndex.Split(new char[]
                    { ',' })[1]);

                StringBuilder sbSql = new StringBuilder();
                StringBuilder sbText = new StringBuilder();
                StringBuilder sbGroupBy = new StringBuilder();
                sbSql.Append("select ");
                // Selected fields enter the SELECT in sorted order. The quantity becomes
                // sum(a.CheckNum) and stays out of GROUP BY, while every other field is grouped,
                // so matching scan rows merge into one line with their total.
                for (int i = 0; i < listExColumn.Count; i++)
                {
                    if (listExColumn[i].strOriName == "a.CheckNum")
                    {
                        sbSql.Append("sum(a.CheckNum)");
                        sbSql.Append(",");
                    }
                    else
                    {
                        sbSql.Append(listExColumn[i].strOriName);
                        sbSql.Append(",");
                        sbGroupBy.Append(listExColumn[i].strOriName);
                        sbGroupBy.Append(",");
                    }
                }
                //是否查出数量为0的
                if (Convert.ToInt32(dtSetting.Rows[0][15]) == 0)
                {
                    // When quantity is not an output column (settings column 15 is 0), the sum is
                    // still fetched as an extra trailing column at index listExColumn.Count and
                    // later used as a repeat count.
                    sbSql.Append("sum(a.CheckNum)");
                    sbSql.Append(",");
                }
                // Both builders end with a comma that is cut here. For example, selecting CheckID,
                // GdBar and CheckNum gives "select a.CheckID,a.GdBar,sum(a.CheckNum) from
                // CheckDetail a where ... group by a.CheckID,a.GdBar".
                sbSql.Remove(sbSql.Length - 1, 1);
                sbGroupBy.Remove(sbGroupBy.Length - 1, 1);

                sbSql.Append(" from CheckDetail a");
                // Filter values are inserted as literal text, so each one goes through EscapeSql.
                // PositionID is added only for type "1", and the configured shop ID is always
                // added.
                sbSql.Append(" where a.CheckID='");
                sbSql.Append(EscapeSql(strCheckID));
                sbSql.Append("'");
                if (strExportType.Equals("1"))
                {
                    sbSql.Append(" and a.PositionID='");
                    sbSql.Append(EscapeSql(strPositionID));
                    sbSql.Append("'");
                }

                //填加ShopID 调拨快速盘点采集器专用
                sbSql.Append(" and a.ShopID='");
                sbSql.Append(EscapeSql(ConfigLogic.Instance.Param.ShopID));
                sbSql.Append("' ");


                sbSql.Append("group by ");
                sbSql.Append(sbGroupBy.ToString());

                string tmpStr = string.Empty;
                DateTime dt = new DateTime();

                try
                {
                    // exported is set only by the handler's last statement, so after Show it tells
                    // whether the whole handler reached its end.
                    bool exported = false;
                    // The handler runs under AsyncExecuteForm and uses this method's writer,
                    // sbText, dtExport, tmpStr and dt through the closure.
                    ZenbeNia.ControlLib.AsyncRunHandler handler = delegate(AsyncExecuteForm exe)
                    {
                        //导出扫描顺序
                        if (ConfigLogic.Instance.Param.IsExportSO.Equals("1"))
                        {
                            // The scan-order file for the same selected row is written first. Its
                            // result is ignored, so a failed scan-order export does not stop the
                            // data export.
                            exe.SetMessage("正在导出扫描顺序...");
                            ExportScanedOrderRecords();
                        }

                        exe.SetMessage("正在导出盘点数据...");
                        // dtExport is assigned inside the handler so the code after Show can clear
                        // it.
                        dtExport = DBAccess.DBAccess.DALDir.ExecuteTable(sbSql.ToString());
                        // Repeat mode, quantity not selected: each grouped row becomes one line,
                        // written as many times as its summed quantity. A total of 3 gives three
                        // identical lines; a total of 0 writes none.
                        if (Convert.ToInt32(dtSetting.Rows[0][15]) == 0)
                        {
                            for (int i = 0; i < dtExport.Rows.Count; i++)
                            {
                                for (int j = 0; j < listExColumn.Count; j++)
                                {
                                    // The check-time field is found by name. In Xuner mode, when a
                                    // width exists for its position, it is parsed with the current
                                    // culture and rewritten as an eight-digit year-month-day
                                    // string padded to that width; otherwise the raw database text
                                    // is used.
                                    if (listExColumn[j].strOriName.ToUpper().IndexOf("A.CHECKTIME") !=
                                        -1)
                                    {
                                        if (ConfigLogic.Instance.Param.ERP.Equals("Xuner")
                                            && j + 1 <= XunerInfo.Length)
                                        {
                                            tmpStr = dtExport.Rows[i][j].ToString();
                                            dt = DateTime.Parse(tmpStr);
                                            tmpStr = dt.ToString("yyyyMMdd");
                                            sbText.Append(strDeca);
                                            sbText.Append(string.Format("{0, -" + XunerInfo[j] + "}", tmpStr));
                                            sbText.Append(strDeca);
                                        }
                                        else
                                        {
                                            sbText.Append(strDeca);
                                            sbText.Append(dtExport.Rows[i][j].ToString());
                                            sbText.Append(strDeca);
                                        }
                                    }
                                    else
                                    {
                                        sbText.Append(strDeca);
                                        sbText.Append(dtExport.Rows[i][j].ToString());
                                        sbText.Append(strDeca);
                                    }
                                    sbText.Append(cSeparator);
                                }
                                // Cuts the separator left after the last field before the line is
                                // repeated.
                                sbText.Remove(sbText.Length - cSeparator.Length,
                                    cSeparator.Length);
                                // Index listExColumn.Count is the trailing summed quantity, which
                                // is added to the SELECT only in this mode.
                                for (int j = 0; j < Convert.ToInt32(dtExport.Rows[i][listExColumn.Count]); j++)
                                {
                                    // Only the last copy of the last row is written without a line
                                    // break, so the file ends without a newline unless that row's
                                    // total is 0.
                                    if (i + 1 == dtExport.Rows.Count && j + 1 ==
                                        Convert.ToInt32(dtExport.Rows[i][listExColumn.Count]))
                                        writer.Write(sbText.ToString());
                                    else
                                        writer.WriteLine(sbText.ToString());
                                }
                                // The builder is emptied so the next row starts fresh.
                                sbText.Remove(0, sbText.Length);
                            }
                        }
                        else
                        {
                            // Quantity selected and SplitQty "0": one line per grouped row, with
                            // the summed quantity in its own column.
                            if (ConfigLogic.Instance.Param.SplitQty.Equals("0"))
                            {
                                for (int i = 0; i < dtExport.Rows.Count; i++)
                                {
                                    for (int j = 0; j < listExColumn.Count; j++)
                                    {
                                        // When iDecaQty is 0, the quantity is written without
                                        // quote marks and padded in Xuner mode when a width
                                        // exists; with any other iDecaQty it falls to the later
                                        // branches and is wrapped like a text field.
                                        if (listExColumn[j].strOriName.ToUpper().IndexOf("A.CHECKNUM") !=
                                            -1 && iDecaQty == 0)
                                        {
                                            if (ConfigLogic.Instance.Param.ERP.Equals("Xuner")
                                                && j + 1 <= XunerInfo.Length)
                                            {
                                                sbText.Append(string.Format("{0, -" + XunerInfo[j] + "}", dtExport.Rows[i][j].ToString()));
                                            }
                                            else
                                            {
                                                sbText.Append(dtExport.Rows[i][j].ToString());
                                            }
                                        }
                                        else if (listExColumn[j].strOriName.ToUpper().IndexOf("A.CHECKTIME") !=
                                            -1)
                                        {
                                            if (ConfigLogic.Instance.Param.ERP.Equals("Xuner"))
                                            {
                                                // In Xuner mode the check time is reformatted to
                                                // eight digits and padded to the width at its
                                                // position, inside the quote marks.
                                                tmpStr = dtExport.Rows[i][j].ToString();
                                                dt = DateTime.Parse(tmpStr);
                                                tmpStr = dt.ToString("yyyyMMdd");
                                                sbText.Append(strDeca);
                                                sbText.Append(string.Format("{0, -" + XunerInfo[j] + "}", tmpStr));
                                                sbText.Append(strDeca);
                                            }
                                            else
                                            {
                                                sbText.Append(strDeca);
                                                sbText.Append(dtExport.Rows[i][j].ToString());
                                                sbText.Append(strDeca);
                                            }
                                        }
                                        else if (ConfigLogic.Instance.Param.ERP.Equals("Xuner"))
                                        {
                                            // In Xuner mode every remaining field is padded to its
                                            // width inside the quote marks, so the quote
                                            // characters come on top of that width.
                                            sbText.Append(strDeca);
                                            sbText.Append(string.Format("{0, -" + XunerInfo[j] + "}", dtExport.Rows[i][j].ToString()));
                                            sbText.Append(strDeca);
                                        }
                                        else
                                        {
                                            sbText.Append(strDeca);
                                            sbText.Append(dtExport.Rows[i][j].ToString());
                                            sbText.Append(strDeca);
                                        }
                                        sbText.Append(cSeparator);
                                    }
                                    sbText.Remove(sbText.Length - cSeparator.Length,
                                        cSeparator.Length);
                                    // Every row except the last ends with a line break.
                                    if (i + 1 < dtExport.Rows.Count)
                                        writer.WriteLine(sbText.ToString());
                                    else
                                        writer.Write(sbText.ToString());
                                    sbText.Remove(0, sbText.Length);
                                }
                            }
                            else
                            {
                                // Split mode: find the quantity column's position among the sorted
                                // fields, then write each grouped row once per unit with the
                                // quantity shown as 1.
                                int iIndex = 0;
                                for (iIndex = 0; iIndex < listExColumn.Count; iIndex++)
                                {
                                    if (listExColumn[iIndex].strOriName.ToUpper().IndexOf("A.CHECKNUM") != -1)
                                        break;
                                }
                                for (int i = 0; i < dtExport.Rows.Count; i++)
                                {
                                    // A row summing to 3 produces three lines, each with quantity
                                    // 1; a row summing to 0 produces none.
                                    for (int k = 0; k < Convert.ToInt32(dtExport.Rows[i][iIndex]); k++)
                                    {
                                        for (int j = 0; j < listExColumn.Count; j++)
                                        {
                                            // The quantity column prints 1 instead of the total:
                                            // bare when iDecaQty is 0, otherwise wrapped in
                                            // strDeca by the branches below.
                                            if (listExColumn[j].strOriName.ToUpper().IndexOf("A.CHECKNUM") !=
                                                -1 && iDecaQty == 0)
                                            {
                                                if (ConfigLogic.Instance.Param.ERP.Equals("Xuner")
                                                    && j + 1 <= XunerInfo.Length)
                                                {
                                                    sbText.Append(string.Format("{0, -" + XunerInfo[j] + "}", 1));
                                                }
                                                else
                                                {
                                                    sbText.Append("1");
                                                }
                                            }
                                            else if (listExColumn[j].strOriName.ToUpper().IndexOf("A.CHECKTIME") !=
                                                -1)
                                            {
                                                if (ConfigLogic.Instance.Param.ERP.Equals("Xuner"))
                                                {
                                                    tmpStr = dtExport.Rows[i][j].ToString();
                                                    dt = DateTime.Parse(tmpStr);
                                                    tmpStr = dt.ToString("yyyyMMdd");
                                                    sbText.Append(strDeca);
                                                    sbText.Append(string.Format("{0, -" + XunerInfo[j] + "}", tmpStr));
                                                    sbText.Append(strDeca);
                                                }
                                                else
                                                {
                                                    sbText.Append(strDeca);
                                                    sbText.Append(dtExport.Rows[i][j].ToString());
                                                    sbText.Append(strDeca);
                                                }
                                            }
                                            else if (ConfigLogic.Instance.Param.ERP.Equals("Xuner"))
                                            {
                                                sbText.Append(strDeca);
                                                if (listExColumn[j].strOriName.ToUpper().IndexOf("A.CHECKNUM") != -1)
                                                {
                                                    sbText.Append(string.Format("{0, -" + XunerInfo[j] + "}", 1));
                                                }
                                                else
                                                {
                                                    sbText.Append(string.Format("{0, -" + XunerInfo[j] + "}", dtExport.Rows[i][j].ToString()));
                                                }
                                                sbText.Append(strDeca);
                                            }
                                            else
                                            {
                                                sbText.Append(strDeca);
                                                if (listExColumn[j].strOriName.ToUpper().IndexOf("A.CHECKNUM") != -1)
                                                {
                                                    sbText.Append("1");
                                                }
                                                else
                                                {
                                                    sbText.Append(dtExport.Rows[i][j].ToString());
                                                }
                                                sbText.Append(strDeca);
                                            }
                                            sbText.Append(cSeparator);
                                        }
                                        sbText.Remove(sbText.Length - cSeparator.Length,
                                            cSeparator.Length);
                                        // Only the last unit of the last row is written without a
                                        // line break.
                                        if (i + 1 == dtExport.Rows.Count && k + 1 ==
                                            Convert.ToInt32(dtExport.Rows[i][iIndex]))
                                            writer.Write(sbText.ToString());
                                        else
                                            writer.WriteLine(sbText.ToString());
                                        sbText.Remove(0, sbText.Length);
                                    }
                                }
                            }
                        }
                        // Reached only when every row was written without an exception.
                        exported = true;
                    };

                    // The async form shows an exception thrown while exporting; exported then stays
                    // false, and the writer is closed and the failure reported by the outer catch.
                    AsyncExecuteForm.Show("请稍等...", "正在导出数据...", handler, null, false, true);
                    if (!exported)
                        throw new InvalidOperationException("导出未完成");
                }
                catch (Exception)
                {
                    // The file is closed before the exception is rethrown; whatever was already
                    // written stays in it.
                    writer.Close();
                    throw;
                }

                // Normal path: close the writer, which flushes the remaining text, then clear the
                // settings and result tables.
                writer.Close();
                dtSetting.Clear();
                dtExport.Clear();
            }
            catch (Exception exc)
            {
                // Any exception after the confirmation, whether from the settings query, the
                // folder, the file or the export query, ends here with one generic message and the
                // exception text in the log.
                MessageDialog.Instance.ShowErrorsDialog("错误", "盘点数据导出失败。");
                Log.WriteLog("导出数据出错:", exc.Message);
                return;
            }

            MessageDialog.Instance.ShowInfoDialog("提示", "盘点数据导出成功！");
        }

        private void tspExportAll_Click(object sender, EventArgs e)
        {
            ExportAllData();
        }
        protected override void KeyDownF4()
        {
            // F4 runs the same export-all action as the label, followed by the base F4 handling.
            tspExportAll_Click(null, null);
            base.KeyDownF4();
        }
        /// <summary>
        /// 导出全部数据
        /// </summary>
        private void ExportAllData()
        {
            // Exports every sheet in dtInit without a save dialog. Each file goes straight to the
            // sibling export folder under a name built from the sheet's IDs and replaces any
            // existing file without asking. Field layout and configuration are reread for each
            // sheet inside the progress handler.
            try
            {
                if (DialogResult.No == MessageDialog.Instance.ShowQuentionDialog("提示", "是否导出全部数据?"))
                    return;
                DataTable dtSetting = new DataTable();
                DataTable dtExport = new DataTable();
                // Same settings row and column meanings as in ExportData; this table is loaded
                // once and reused for every sheet.
                dtSetting = DBAccess.DBAccess.DALDir.ExecuteTable("select * from ExportSetInfo");
                if (dtSetting.Rows.Count < 1)
                {
                    MessageDialog.Instance.ShowInfoDialog("提示", "请先配置导出项.");
                    return;
                }
                if (dgExport.Focused && dtInit.Rows.Count < 1)
                {
                    MessageDialog.Instance.ShowInfoDialog("提示", "没有可导出的数据.");
                    return;
                }

                string strPath = string.Empty;
                string strDir = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                int iDir = strDir.LastIndexOf('\\');
                if (iDir == -1)
                {
                    strPath = strDir;
                    strPath += "\\盘点导出单";
                }
                else
                {
                    strPath = strDir.Substring(0, iDir);
                    strPath += "\\盘点导出单";
                }

                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }
                string strTip = string.Empty;
                string strCheckID = string.Empty;
                string strPositionID = string.Empty;
                // Set by any sheet's catch, and read after the progress dialog to choose between
                // the error and success messages.
                bool sheetFailed = false;

                // The handler reuses strCheckID, strPositionID, strTip, dtExport and sheetFailed
                // through the closure and reassigns them for each sheet.
                ZenbeNia.ControlLib.AsyncRunHandler handler = delegate(AsyncExecuteForm exe)
                {
                    //导出扫描顺序
                    if (ConfigLogic.Instance.Param.IsExportSO.Equals("1"))
                    {
                        exe.SetMessage("正在导出扫描顺序...");
                        // All scan-order files are written before the first data file.
                        // ExportAllOrderRecords stops at its first failing sheet, and its result
                        // is ignored here.
                        ExportAllOrderRecords();
                    }
                    exe.SetMessage("正在导出盘点数据...");
                    for (int p = 0; p < dtInit.Rows.Count; p++)
                    {
                        // A failure on one sheet is logged and the loop moves on, so the remaining
                        // sheets still export; the failure is reported once all have been tried.
                        StreamWriter writer = null;
                        try
                        {
                            // IDs come from row p, not the selected grid row. For type "0" the
                            // file is named after CheckID only; for any other type, after CheckID
                            // and PositionID.
                            if (strExportType.Equals("0"))
                            {
                                strCheckID = dtInit.Rows[p][0].ToString();//单单号
                                strTip = "盘点单_" + strCheckID;
                            }
                            else
                            {
                                strCheckID = dtInit.Rows[p][0].ToString();//单号
                                strPositionID = dtInit.Rows[p][1].ToString();//仓位
                                strTip = "盘点单_" + strCheckID + "_" + strPositionID;
                            }
                            // This writer is opened per sheet and closed at the end of the try
                            // block, or by the catch below.
                            writer = new StreamWriter(
                                strPath + "\\" + strTip + ".txt", false, Encoding.Default);
                            //特殊列相对应的列名
                            List<string> listCheckTitles = new List<string>();
                            // Same field-name table as in ExportData, rebuilt for each sheet, with
                            // the same pairing to settings columns 0 to 15 and 19.
                            listCheckTitles.Add("a.ShopID");
                            listCheckTitles.Add("a.CheckID");
                            listCheckTitles.Add("a.PositionID");
                            listCheckTitles.Add("a.GdBar");
                            listCheckTitles.Add("a.GdArtNO");
                            listCheckTitles.Add("a.GdStyle");
                            listCheckTitles.Add("a.GdName");
                            listCheckTitles.Add("a.GdColorID");
                            listCheckTitles.Add("a.GdColorName");
                            listCheckTitles.Add("a.GdSizeID");
                            listCheckTitles.Add("a.GdSizeName");
                            listCheckTitles.Add("a.Property1");
                            listCheckTitles.Add("a.Property2");
                            listCheckTitles.Add("a.GdStock");
                            listCheckTitles.Add("a.GdPrice");
                            listCheckTitles.Add("a.CheckNum");
                            listCheckTitles.Add("a.CheckTime");
                            //获得列分隔符
                            string cSeparator;
                            // Separator and header rules match ExportData; each sheet file gets
                            // its own header line when settings column 18 is 1.
                            if (dtSetting.Rows[0][17].ToString() == "制表符")
                                cSeparator = "\t";
                            else if (dtSetting.Rows[0][17].ToString() == "空格")
                                cSeparator = " ";
                            else
                                cSeparator = dtSetting.Rows[0][17].ToString();
                            // These are the widths saved in FrmXunerConfig for the first four
                            // output columns when the ERP setting is "Xuner". Header columns past
                            // the fourth are dropped.
                            string[] XunerInfo = ConfigLogic.Instance.Param.XunerInfo.Split(new char[] { ',' });
                            //获得标题行列顺序
                            List<STROrder> listExColumn = new List<STROrder>();
                            if (Convert.ToInt32(dtSetting.Rows[0][18]) == 1)
                            {
                                if (ConfigLogic.Instance.Param.ERP.Equals("Grasp"))
                                {
                                    //特殊处理高斯的扫描数据导出
                                    string[] strGraspInfo = ConfigLogic.Instance.Param.GraspInfo.Split(new char[] { ',' });
                                    if (strGraspInfo[0].Equals("000000,示例公司".Split(new char[] { ',' })[0]))
                                        writer.WriteLine("{0}{1}{2}", "", cSeparator, "");
                                    else
                                        writer.WriteLine("{0}{1}{2}", strGraspInfo[0], cSeparator, strGraspInfo[1]);
                                }
                                else
                                {
                                    List<string> listExportTitles = new List<string>();
                                    foreach (string sExportInfo in ConfigLogic.Instance.Param.ExportStr.Split(new char[] { ',' }))
                                    {
                                        listExportTitles.Add(sExportInfo);
                                    }
                                    for (int iColumn = 0; iColumn < 16; iColumn++)
                                    {
                                        if (Convert.ToInt32(dtSetting.Rows[0][iColumn]) > 0)
                                        {
                                            STROrder str = new STROrder(Convert.ToInt32(dtSetting.Rows[0][iColumn]),
                                                listExportTitles[iColumn], iColumn);
                                            listExColumn.Add(str);
                                        }
                                    }
                                    if (Convert.ToInt32(dtSetting.Rows[0][19]) > 0)
                                    {
                                        STROrder str1 = new STROrder(Convert.ToInt32(dtSetting.Rows[0][19]),
                                            listExportTitles[16], 16);
                                        listExColumn.Add(str1);
                                    }

                                    // Header titles are sorted by the same settings values used
                                    // for the data columns below.
                                    listExColumn.Sort();

                                    StringBuilder temp = new StringBuilder();
                                    for (int i = 0; i < listExColumn.Count; i++)
                                    {
                                        if (!ConfigLogic.Instance.Param.ERP.Equals("Xuner"))
                                        {
                                            temp.Append(listExColumn[i].strOriName);
                                            temp.Append(cSeparator);
                                        }
                                        else
                                        {
                                            if (i + 1 <= XunerInfo.Length)
                                            {
                                                temp.Append(string.Format("{0, -" + XunerInfo[i] + "}", listExColumn[i].strOriName));
                                                temp.Append(cSeparator);
                                            }
                                        }
                                    }
                                    temp.Remove(temp.Length - cSeparator.Length, cSeparator.Length);
                                    writer.WriteLine(temp.ToString());

                                    listExportTitles.Clear();
                                }
                            }
                            listExColumn.Clear();

                            for (int i = 0; i < 16; i++)
                            {
                                if (Convert.ToInt32(dtSetting.Rows[0][i]) > 0)
                                {
                                    STROrder str = new STROrder(Convert.ToInt32(dtSetting.Rows[0][i]),
                                        listCheckTitles[i], i);
                                    listExColumn.Add(str);
                                }
                            }
                            if (Convert.ToInt32(dtSetting.Rows[0][19]) > 0)
                            {
                                STROrder str1 = new STROrder(Convert.ToInt32(dtSetting.Rows[0][19]), listCheckTitles[16], 16);
                                listExColumn.Add(str1);
                            }

                            // Sorted the same way as the header, so query column j lines up with
                            // title j in this sheet's file.
                            listExColumn.Sort();

                            string[] strDecaration = ConfigLogic.Instance.Param.ExportDecaration.Split(new char[] { ',' });
                            for (int i = 0; i < strDecaration.Length; i++)
                            {
                                if (strDecaration[i].Equals("无"))
                                    strDecaration[i] = string.Empty;
                                else if (strDecaration[i].Equals("双引号"))
                                    strDecaration[i] = "\"";
                                else if (strDecaration[i].Equals("单引号"))
                                    strDecaration[i] = "\'";
                            }
                            // The quote choice and the quantity-quoting flag come from the same
                            // configuration as in ExportData and are the same for every sheet.
                            string strDeca = strDecaration[Convert.ToInt32
                                (ConfigLogic.Instance.Param.ExportDecaIndex.Split(new char[]
                                { ',' })[0])];
                            int iDecaQty = Convert.ToInt32
                                (ConfigLogic.Instance.Param.ExportDecaIndex.Split(new char[]
                                { ',' })[1]);

                            StringBuilder sbSql = new StringBuilder();
                            StringBuilder sbText = new StringBuilder();
                            StringBuilder sbGroupBy = new StringBuilder();
                            sbSql.Append("select ");
                            // Builds the same grouped query shape as ExportData: quantity summed,
                            // every other selected field grouped.
                            for (int i = 0; i < listExColumn.Count; i++)
                            {
                                if (listExColumn[i].strOriName == "a.CheckNum")
                                {
                                    sbSql.Append("sum(a.CheckNum)");
                                    sbSql.Append(",");
                                }
                                else
                                {
                                    sbSql.Append(listExColumn[i].strOriName);
                                    sbSql.Append(",");
                                    sbGroupBy.Append(listExColumn[i].strOriName);
                                    sbGroupBy.Append(",");
                                }
                            }
                            //是否查出数量为0的
                            if (Convert.ToInt32(dtSetting.Rows[0][15]) == 0)
                            {
                                sbSql.Append("sum(a.CheckNum)");
                                sbSql.Append(",");
                            }
                            sbSql.Remove(sbSql.Length - 1, 1);
                            sbGroupBy.Remove(sbGroupBy.Length - 1, 1);

                            sbSql.Append(" from CheckDetail a");
                            sbSql.Append(" where a.CheckID='");
                            // This sheet's own CheckID, and its PositionID for type "1", go
                            // through EscapeSql into the filter.
                            sbSql.Append(EscapeSql(strCheckID));
                            sbSql.Append("'");
                            if (strExportType.Equals("1"))
                            {
                                sbSql.Append(" and a.PositionID='");
                                sbSql.Append(EscapeSql(strPositionID));
                                sbSql.Append("'");
                            }

                            //填加ShopID 调拨快速盘点采集器专用
                            sbSql.Append(" and a.ShopID='");
                            sbSql.Append(EscapeSql(ConfigLogic.Instance.Param.ShopID));
                            sbSql.Append("' ");


                            sbSql.Append("group by ");
                            sbSql.Append(sbGroupBy.ToString());

                            string tmpStr = string.Empty;
                            DateTime dt = new DateTime();

                            // The progress text names the sheet label from strCheckName and the
                            // current CheckID.
                            exe.SetMessage(string.Format("正在导出盘点{0}为:【{1}】的数据...", strCheckName, strCheckID));
                            // dtExport is replaced for each sheet; only the last sheet's table is
                            // cleared after the dialog.
                            dtExport = DBAccess.DBAccess.DALDir.ExecuteTable(sbSql.ToString());
                            // The three writing modes below behave as in ExportData: repeated
                            // lines when quantity is not selected, one line per group when
                            // SplitQty is "0", and one line per unit otherwise.
                            if (Convert.ToInt32(dtSetting.Rows[0][15]) == 0)
                            {
                                for (int i = 0; i < dtExport.Rows.Count; i++)
                                {
                                    for (int j = 0; j < listExColumn.Count; j++)
                                    {
                                        if (listExColumn[j].strOriName.ToUpper().IndexOf("A.CHECKTIME") !=
                                            -1)
                                        {
                                            if (ConfigLogic.Instance.Param.ERP.Equals("Xuner")
                                                && j + 1 <= XunerInfo.Length)
                                            {
                                                tmpStr = dtExport.Rows[i][j].ToString();
                                                dt = DateTime.Parse(tmpStr);
                                                tmpStr = dt.ToString("yyyyMMdd");
                                                sbText.Append(strDeca);
                                                sbText.Append(string.Format("{0, -" + XunerInfo[j] + "}", tmpStr));
                                                sbText.Append(strDeca);
                                            }
                                            else
                                            {
                                                sbText.Append(strDeca);
                                                sbText.Append(dtExport.Rows[i][j].ToString());
                                                sbText.Append(strDeca);
                                            }
                                        }
                                        else
                                        {
                                            sbText.Append(strDeca);
                                            sbText.Append(dtExport.Rows[i][j].ToString());
                                            sbText.Append(strDeca);
                                        }
                                        sbText.Append(cSeparator);
                                    }
                                    sbText.Remove(sbText.Length - cSeparator.Length,
                                        cSeparator.Length);
                                    // Each copy uses the trailing summed quantity as the repeat
                                    // count, and the last copy of the last row gets no line break.
                                    for (int j = 0; j < Convert.ToInt32(dtExport.Rows[i][listExColumn.Count]); j++)
                                    {
                                        if (i + 1 == dtExport.Rows.Count && j + 1 ==
                                            Convert.ToInt32(dtExport.Rows[i][listExColumn.Count]))
                                            writer.Write(sbText.ToString());
                                        else
                                            writer.WriteLine(sbText.ToString());
                                    }
                                    sbText.Remove(0, sbText.Length);
                                }
                            }
                            else
                            {
                                if (ConfigLogic.Instance.Param.SplitQty.Equals("0"))
                                {
                                    for (int i = 0; i < dtExport.Rows.Count; i++)
                                    {
                                        for (int j = 0; j < listExColumn.Count; j++)
                                        {
                                            if (listExColumn[j].strOriName.ToUpper().IndexOf("A.CHECKNUM") !=
                                                -1 && iDecaQty == 0)
                                            {
                                                if (ConfigLogic.Instance.Param.ERP.Equals("Xuner")
                                                    && j + 1 <= XunerInfo.Length)
                                                {
                                                    sbText.Append(string.Format("{0, -" + XunerInfo[j] + "}", dtExport.Rows[i][j].ToString()));
                                                }
                                                else
                                                {
                                                    sbText.Append(dtExport.Rows[i][j].ToString());
                                                }
                                            }
                                            else if (listExColumn[j].strOriName.ToUpper().IndexOf("A.CHECKTIME") !=
                                                -1)
                                            {
                                                if (ConfigLogic.Instance.Param.ERP.Equals("Xuner"))
                                                {
                                                    tmpStr = dtExport.Rows[i][j].ToString();
                                                    dt = DateTime.Parse(tmpStr);
                                                    tmpStr = dt.ToString("yyyyMMdd");
                                                    sbText.Append(strDeca);
                                                    sbText.Append(string.Format("{0, -" + XunerInfo[j] + "}", tmpStr));
                                                    sbText.Append(strDeca);
                                                }
                                                else
                                                {
                                                    sbText.Append(strDeca);
                                                    sbText.Append(dtExport.Rows[i][j].ToString());
                                                    sbText.Append(strDeca);
                                                }
                                            }
                                            else if (ConfigLogic.Instance.Param.ERP.Equals("Xuner"))
                                            {
                                                sbText.Append(strDeca);
                                                sbText.Append(string.Format("{0, -" + XunerInfo[j] + "}", dtExport.Rows[i][j].ToString()));
                                                sbText.Append(strDeca);
                                            }
                                            else
                                            {
                                                sbText.Append(strDeca);
                                                sbText.Append(dtExport.Rows[i][j].ToString());
                                                sbText.Append(strDeca);
                                            }
                                            sbText.Append(cSeparator);
                                        }
                                        sbText.Remove(sbText.Length - cSeparator.Length,
                                            cSeparator.Length);
                                        // Each sheet's file ends without a trailing newline after
                                        // its last row.
                                        if (i + 1 < dtExport.Rows.Count)
                                            writer.WriteLine(sbText.ToString());
                                        else
                                            writer.Write(sbText.ToString());
                                        sbText.Remove(0, sbText.Length);
                                    }
                                }
                                else
                                {
                                    int iIndex = 0;
                                    for (iIndex = 0; iIndex < listExColumn.Count; iIndex++)
                                    {
                                        if (listExColumn[iIndex].strOriName.ToUpper().IndexOf("A.CHECKNUM") != -1)
                                            break;
                                    }
                                    for (int i = 0; i < dtExport.Rows.Count; i++)
                                    {
                                        // In split mode each unit of the summed quantity becomes
                                        // its own line showing 1.
                                        for (int k = 0; k < Convert.ToInt32(dtExport.Rows[i][iIndex]); k++)
                                        {
                                            for (int j = 0; j < listExColumn.Count; j++)
                                            {
                                                if (listExColumn[j].strOriName.ToUpper().IndexOf("A.CHECKNUM") !=
                                                    -1 && iDecaQty == 0)
                                                {
                                                    if (ConfigLogic.Instance.Param.ERP.Equals("Xuner")
                                                        && j + 1 <= XunerInfo.Length)
                                                    {
                                                        sbText.Append(string.Format("{0, -" + XunerInfo[j] + "}", 1));
                                                    }
                                                    else
                                                    {
                                                        sbText.Append("1");
                                                    }
                                                }
                                                else if (listExColumn[j].strOriName.ToUpper().IndexOf("A.CHECKTIME") !=
                                                    -1)
                                                {
                                                    if (ConfigLogic.Instance.Param.ERP.Equals("Xuner"))
                                                    {
                                                        tmpStr = dtExport.Rows[i][j].ToString();
                                                        dt = DateTime.Parse(tmpStr);
                                                        tmpStr = dt.ToString("yyyyMMdd");
                                                        sbText.Append(strDeca);
                                                        sbText.Append(string.Format("{0, -" + XunerInfo[j] + "}", tmpStr));
                                                        sbText.Append(strDeca);
                                                    }
                                                    else
                                                    {
                                                        sbText.Append(strDeca);
                                                        sbText.Append(dtExport.Rows[i][j].ToString());
                                                        sbText.Append(strDeca);
                                                    }
                                                }
                                                else if (ConfigLogic.Instance.Param.ERP.Equals("Xuner"))
                                                {
                                                    sbText.Append(strDeca);
                                                    if (listExColumn[j].strOriName.ToUpper().IndexOf("A.CHECKNUM") != -1)
                                                    {
                                                        sbText.Append(string.Format("{0, -" + XunerInfo[j] + "}", 1));
                                                    }
                                                    else
                                                    {
                                                        sbText.Append(string.Format("{0, -" + XunerInfo[j] + "}", dtExport.Rows[i][j].ToString()));
                                                    }
                                                    sbText.Append(strDeca);
                                                }
                                                else
                                                {
                                                    sbText.Append(strDeca);
                                                    if (listExColumn[j].strOriName.ToUpper().IndexOf("A.CHECKNUM") != -1)
                                                    {
                                                        sbText.Append("1");
                                                    }
                                                    else
                                                    {
                                                        sbText.Append(dtExport.Rows[i][j].ToString());
                                                    }
                                                    sbText.Append(strDeca);
                                                }
                                                sbText.Append(cSeparator);
                                            }
                                            sbText.Remove(sbText.Length - cSeparator.Length,
                                                cSeparator.Length);
                                            if (i + 1 == dtExport.Rows.Count && k + 1 ==
                                                Convert.ToInt32(dtExport.Rows[i][iIndex]))
                                                writer.Write(sbText.ToString());
                                            else
                                                writer.WriteLine(sbText.ToString());
                                            sbText.Remove(0, sbText.Length);
                                        }
                                    }
                                }
                            }

                            // Closing at the end of the try flushes this sheet before the next
                            // sheet opens its own file.
                            writer.Close();
                        }
                        catch (Exception exc)
                        {
                            // The flag records the failure, and the loop continues with the next
                            // sheet.
                            sheetFailed = true;
                            Log.WriteLog("导出数据出错:", exc.Message);
                            if (writer != null)
                                writer.Close();
                        }
                    }
                };

                AsyncExecuteForm.Show("请稍等...", "正在导出数据...", handler, null, false, true);
                // sheetFailed is read after Show returns and turns any per-sheet failure into the
                // single error message below.
                if (sheetFailed)
                    throw new InvalidOperationException("有盘点单导出失败");

                // Only the settings table and the last sheet's result table are cleared.
                dtSetting.Clear();
                dtExport.Clear();
            }
            catch (Exception exc)
            {
                // One message covers both a failure before the loop and any failed sheet; each
                // sheet's details were already logged.
                MessageDialog.Instance.ShowErrorsDialog("错误", "盘点数据导出失败，请重新导出。");
                Log.WriteLog("导出数据出错:", exc.Message);
                return;
            }

            // Shown only when no sheet set sheetFailed and nothing before the loop threw.
            MessageDialog.Instance.ShowInfoDialog("提示", "盘点数据全部导出成功！");
        }
        #endregion
    }
}
