/*
 * Lists counting entries as number and position pairs with their quantities, and lets the user add
 * a pair or open one in FrmScanDetail. OnLoad scales the controls, sets the shop label, builds the
 * grid columns and loads the summary table through CheckMain, then relabels the inputs from
 * ExportStr. A scan or typed value fills the number box and then the position box. The OK key goes
 * through tspOK_Click, which opens the detail form for the grid's current row when the grid has
 * focus and otherwise calls btnAddCheck_Click to find or insert the pair. The dtSummary table
 * bound to the grid and iLastSelectedRow are shared by these paths, and the F17 flags close this
 * form once a detail form returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;

using ZenbeNia.Device;
using ZenbeNia.Device.Scan;
using ZenbeNia.Utility;

using ZenraNo;
using ZenraNo.DataUtility;
using ZenraNo.DataBusiness;
using ZenraNo.Config;

namespace ZenraNo.UI.Scan
{
    /// <summary>
    /// 扫描单据首页
    /// </summary>
    public class FrmScanMain : ZenbeNia.ControlLib.BasicForm
    {
        # region 定义

        /// <summary>
        /// Filled by CheckMain.GetSummaryQty with CheckID, PositionID and Qty columns and bound to
        /// dataGrid, so rows added here appear in the grid.
        /// </summary>
        private System.Data.DataTable dtSummary;

        /// <summary>
        /// Index of the row last highlighted in the grid, so the next selection can unselect it
        /// first; it starts at 0.
        /// </summary>
        private int iLastSelectedRow;

        #endregion

        #region 构造与析构
        public FrmScanMain()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }
        # endregion

        # region"页面加载事件"
        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnLoad(EventArgs e)
        {

            //加载
            base.OnLoad(e);

            //分辨率
            this.SuspendLayout();
            // Runs before InitInterface, so the grid column widths there are computed from the
            // already adjusted dataGrid.Width.
            DataBusiness.AutoResolution.Resolution(this.Controls);
            this.ResumeLayout();

            //开始等待动画
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // With ERP set to Grasp, the label shows the first comma-separated field of GraspInfo;
            // a ShopID of 000000 shows nothing; any other ShopID is shown as is.
            if (ConfigLogic.Instance.Param.ERP.Equals("Grasp"))
            {
                this.lbShop.Text = ConfigLogic.Instance.Param.GraspInfo.Split(',')[0];
            }
            else if (ConfigLogic.Instance.Param.ShopID.Equals("000000"))
            {
                this.lbShop.Text = string.Empty;
            }
            else
            {
                this.lbShop.Text = ConfigLogic.Instance.Param.ShopID;
            } 
            //初始化界面
            InitInterface();

            //配置界面
            ConfigureInterface();

            //关闭等待动画
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        #endregion

        # region 初始化

        /// <summary>
        /// 界面配置
        /// </summary>
        private void ConfigureInterface()
        {
            //lbBH
            this.lbBH.Text = ConfigLogic.Instance.Param.ExportStr.Split(',')[1];
            //lbHH
            this.lbHH.Text = ConfigLogic.Instance.Param.ExportStr.Split(',')[2];
            //btnAddCheck
            this.btnAddCheck.Text = string.Format("新增{0}{1}",ConfigLogic.Instance.Param.ExportStr.Split(',')[1],ConfigLogic.Instance.Param.ExportStr.Split(',')[2]);
        }
        /// <summary>
        /// 界面初始化
        /// </summary>
        private void InitInterface()
        {
            //界面
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            DataGridTextBoxColumn colCheckID = new DataGridTextBoxColumn();
            DataGridTextBoxColumn colPositionID = new DataGridTextBoxColumn();
            DataGridTextBoxColumn colQty = new DataGridTextBoxColumn();
            this.SuspendLayout();
            // The display order CheckID, PositionID, Qty is what makes column indices 0, 1 and 2
            // in tspOK_Click and dataGrid_DoubleClick read the number and the position and write
            // the quantity.
            tableStyle.GridColumnStyles.Add(colCheckID);
            tableStyle.GridColumnStyles.Add(colPositionID);
            tableStyle.GridColumnStyles.Add(colQty);
            // The style only applies when the table name of dtSummary matches this mapping name.
            tableStyle.MappingName = "InvenSummary";
            colCheckID.HeaderText = ConfigLogic.Instance.Param.ExportStr.Split(',')[1];
            colCheckID.MappingName = "CheckID";
            // At the designer width of 241 this gives 241*4/10-24 = 72 for the number, 96 for the
            // position and 48 for the quantity, using integer division.
            colCheckID.Width = dataGrid.Width * 4 / 10 - 24;
            colPositionID.HeaderText = ConfigLogic.Instance.Param.ExportStr.Split(',')[2];
            colPositionID.MappingName = "PositionID";
            colPositionID.Width = dataGrid.Width * 4 / 10;
            colQty.HeaderText = "数量";
            colQty.MappingName = "Qty";
            colQty.Width = dataGrid.Width * 2 / 10;
            this.dataGrid.TableStyles.Clear();
            this.dataGrid.TableStyles.Add(tableStyle);
            this.ResumeLayout();
            //数据
            CheckMain dataBiz = new CheckMain();
            // The table is filled through the ref argument; the two-column key set next makes a
            // second row with the same number and position fail on Rows.Add.
            dataBiz.GetSummaryQty(ref this.dtSummary);
            this.dtSummary.PrimaryKey = new DataColumn[] { this.dtSummary.Columns["CheckID"], this.dtSummary.Columns["PositionID"] };
            this.dataGrid.DataSource = dtSummary;
        }
        #endregion

        #region"新增编号 货位"
        /// <summary>
        /// 新增编号 货位
        /// </summary>
        private void btnAddCheck_Click(object sender, EventArgs e)
        {
            //空检
            if (this.tbCheckID.Text.Trim().Length < 1)
            {
                // Uses the second comma-separated field of ExportStr, the same text shown in lbBH.
                MessageDialog.Instance.ShowInfoDialog("警告", string.Format("盘点{0}不能为空！", ConfigLogic.Instance.Param.ExportStr.Split(',')[1]));
                return;
            }
            //回车
            if (this.tbCheckID.Focused)
            {
                // When reached through the OK key with the cursor still in the number box, this
                // call only moves the cursor to the position box and adds nothing.
                this.tbPositionID.Focus();
                this.tbPositionID.SelectAll();
                return;
            }
            DataRow[] dRTemp = null;
            try
            {
                //查找已有盘点单据
                dRTemp = dtSummary.Select("CheckID='" + this.tbCheckID.Text.Trim().ToUpper().Replace("'", "''") + "' and PositionID='" + this.tbPositionID.Text.Trim().ToUpper().Replace("'", "''") + "'");
            }
            catch (Exception ex)
            {
                // A failed lookup is only logged; dRTemp stays null and the method goes on as if
                // the pair were new.
                Log.WriteLog("btnAddCheck_Click", ex.Message);
            }
            int i = 0;
            if (dRTemp != null && dRTemp.Length > 0)
            {
                MessageDialog.Instance.ShowErrorsDialog("提示", "已经存在该盘点单据（OK续盘）。");
                // Finds the index of the matching row by comparing the upper-cased first two
                // columns, so the grid can move to it instead of adding a duplicate.
                for (i = 0; i < dtSummary.Rows.Count; i++)
                {
                    if (dtSummary.Rows[i][0].ToString().ToUpper().CompareTo(this.tbCheckID.Text.Trim().ToUpper()) == 0 &&
                        dtSummary.Rows[i][1].ToString().ToUpper().CompareTo(this.tbPositionID.Text.Trim().ToUpper()) == 0)
                    {
                        this.dataGrid.Focus();
                        // Clears the old highlight before selecting the new row, and the index is
                        // then kept in iLastSelectedRow for the next change.
                        this.dataGrid.UnSelect(iLastSelectedRow);
                        this.dataGrid.CurrentRowIndex = i;
                        this.dataGrid.Select(i);
                        this.iLastSelectedRow = i;
                        return;
                    }
                }
                return;
            }
            //询问
            if (this.tbPositionID.Text.Trim().Length < 1)
            {
                // An empty position is allowed but must be confirmed; choosing No leaves the table
                // unchanged.
                if (MessageDialog.Instance.ShowQuentionDialog("提示",
                   string.Format("{0}为空，请确认要继续增加当前盘点单据吗？", ConfigLogic.Instance.Param.ExportStr.Split(',')[2])
                    ) == DialogResult.No) return;
            }
            else
            {
                if (MessageDialog.Instance.ShowQuentionDialog("提示",
                    "请确认要增加当前盘点单据吗？"
                    ) == DialogResult.No) return;
            }
            //界面表新增
            CheckMain dataBiz = new CheckMain();
            //门店
            dataBiz.ent.strShopID = ConfigLogic.Instance.Param.ShopID; 
            //盘点单据
            dataBiz.ent.strCheckID = this.tbCheckID.Text.Trim().ToUpper();
            //盘点货位
            dataBiz.ent.strPositionID = this.tbPositionID.Text.Trim().ToUpper();
            //界面表新增
            dataBiz.SqlInsert();
            //记录日志
            new CreateAndDelLog { ent = { strContent = string.Format("创建门店：{0}，编号：{1}，货位：{2} 成功",dataBiz.ent.strShopID,dataBiz.ent.strCheckID,dataBiz.ent.strPositionID)} }.InsertLog();

            //插入界面
            DataRow dr = dtSummary.NewRow();
            // The new row uses the same trimmed upper-cased values just saved by SqlInsert, and
            // its quantity starts at 0.
            dr["CheckID"] = dataBiz.ent.strCheckID;
            dr["PositionID"] = dataBiz.ent.strPositionID;
            dr["Qty"] = 0;
            // Mono's read-only DataGrid, bound while the first row is added, keeps its current row
            // fixed from then on; the row is added unbound and the table bound again.
            this.dataGrid.DataSource = null;
            dtSummary.Rows.Add(dr);
            this.dataGrid.DataSource = dtSummary;
            // Marks the added row as unchanged, so the table holds no pending changes.
            dtSummary.AcceptChanges();
            for (i = 0; i < dtSummary.Rows.Count; i++)
            {
                // Searches again for the new row's index, since its position in the bound table is
                // not assumed.
                if (dtSummary.Rows[i][0].ToString().ToUpper().CompareTo(this.tbCheckID.Text.Trim().ToUpper()) == 0 &&
                    dtSummary.Rows[i][1].ToString().ToUpper().CompareTo(this.tbPositionID.Text.Trim().ToUpper()) == 0)
                {
                    this.dataGrid.Focus();
                    this.dataGrid.UnSelect(iLastSelectedRow);
                    this.dataGrid.CurrentRowIndex = i;
                    this.dataGrid.Select(i);
                    this.iLastSelectedRow = i;
                    break;
                }
            }
            // Forces the current row back to the highlighted index after rebinding; when no row
            // matched, the previous selection stays current.
            this.dataGrid.CurrentRowIndex = this.iLastSelectedRow;
            // With the grid focused by the loop, this reaches the grid branch of tspOK_Click and
            // opens the detail form for the new row at once.
            KeyDownOK();
        }
        #endregion"

        #region 功能键 key --> 绿色 Key.F17
        /// <summary>
        /// 功能键 key --> 绿色 Key.F17 
        /// </summary>
        protected override void KeyDownF17()
        {
            // Both flags are raised before closing, so screens waiting on a detail form, such as
            // the checks in tspOK_Click and dataGrid_DoubleClick here, close in turn.
            GlobalRunConfig.GetInstance().iIsF17 = 1;

            FrmLogin.iIsF17 = 1;

            this.Close();

            //返回
            base.KeyDownF17();
        }
        #endregion

        # region 扫描
        /// <summary>
        /// 扫描
        /// </summary>
        protected override void Scan()
        {
            //判断
            if (!(this.tbCheckID.Focused || this.tbPositionID.Focused))
            {
                // Scans are ignored unless one of the two input boxes has focus.
                return;
            }
            //扫描
            string strValue = Scanner.StartScan();
            // An empty or blank scan result does nothing, with no sound and no input.
            if (strValue.Trim().Length < 1) return;

            //声音
            if (ConfigLogic.Instance.Param.PDAVersion.Equals("27"))
            {
                SoundPlay.SpScanReminder(0);
            }
            else if (ConfigLogic.Instance.Param.ScanSoundType.Equals("0") || ConfigLogic.Instance.Param.ScanSoundType.Equals("-1"))
            {
                //系统声音
                if (ConfigLogic.Instance.Param.ScanSound.Equals("标准系统声音"))
                {
                    SoundPlay.Play(SoundType.SystemAsterisk);
                }
                else
                {
                    // The sound file is looked up in a subfolder next to the running assembly,
                    // named by the ScanSound setting.
                    string StrPath = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);
                    StrPath += "\\声音文件\\" + ConfigLogic.Instance.Param.ScanSound;
                    SoundPlay.Play(StrPath);
                }
            }
            else
            {
                SoundPlay.SpScanReminder(0);
            }
            //回车
            if (this.tbCheckID.Focused)
            {
                // Text set from a scan skips the KeyPress filters, so scanned codes are not
                // limited to the typed character set.
                this.tbCheckID.Text = strValue.Trim().ToUpper();
                this.tbPositionID.Focus();
                this.tbPositionID.SelectAll();
            }
            else
                if (this.tbPositionID.Focused)
                {
                    // Filling the position box starts the add-or-select flow through KeyDownOK,
                    // which ends in btnAddCheck_Click because the grid has no focus.
                    this.tbPositionID.Text = strValue.Trim().ToUpper();
                    //界面表新增
                    KeyDownOK();
                }

            base.Scan();
        }
        #endregion

        #region- 功能键 OK -
        /// <summary>
        /// 功能键 OK
        /// </summary>
        protected override void KeyDownOK()
        {
            //新增
            tspOK_Click(null, null);
            //返回
            base.KeyDownOK();
        }
        #endregion

        #region 帮助 key --> 绿色 Key.F1
        /// <summary>
        /// 帮助 key --> 绿色 Key.F1
        /// </summary>
        protected override void HelpF1()
        {
            // The help lines are separated by carriage returns only and describe the OK and R
            // keys.
            StringBuilder sbTemp = new StringBuilder();
            sbTemp.Append("按键说明：");
            sbTemp.Append("\r");
            sbTemp.Append("    【OK】：续盘;");
            sbTemp.Append("\r");
            sbTemp.Append("    【R】：返回;");
            sbTemp.Append("\r");
            FrmHelp frmHelp = FrmHelp.GetInstance("扫描单据系统帮助", sbTemp.ToString());
            frmHelp.ShowDialog();
        }
        #endregion

        #region "OK续盘"
        /// <summary>
        /// OK续盘
        /// </summary>
        private void tspOK_Click(object sender, EventArgs e)
        {
            //焦点为表格
            if (this.dataGrid.ContainsFocus) // Mono's DataGrid hands its focus to its edit box
            {
                //判断有无选中数据
                if (dataGrid.CurrentRowIndex < 0) return;

                //OK续盘
                FrmScanDetail frmScanDetail = new FrmScanDetail();
                // Reads the number and position from the first two displayed columns of the
                // current row.
                frmScanDetail.strCheckID = this.dataGrid[dataGrid.CurrentRowIndex, 0].ToString();
                frmScanDetail.strPositionID = this.dataGrid[dataGrid.CurrentRowIndex, 1].ToString();
                frmScanDetail.ShowDialog();

                //检查是否F17键
                if (GlobalRunConfig.GetInstance().iIsF17 == 1)
                {
                    // The detail form set the F17 flag, so this screen closes as well.
                    this.Close();
                }

                //焦点
                if (this.tbPositionID.Text.Length > 0)
                {
                    // Clears the position box and puts the cursor there, ready for the next
                    // position under the same number.
                    this.tbPositionID.Focus();
                    this.tbPositionID.Text = string.Empty;
                    this.tbPositionID.SelectAll();
                }
                // Writes the total reported by the detail form into the quantity column of the
                // same row.
                this.dataGrid[dataGrid.CurrentRowIndex, 2] = frmScanDetail.iPositionSum.ToString();
            }
            else
            {
                // Without grid focus, OK acts as the add button.
                btnAddCheck_Click(null, null);
            }
        }
        #endregion

        # region"设置背景色"
        /// <summary>
        /// 设置背景色
        /// </summary>
        private void GroupLines(PaintEventArgs e)
        {
            // setup graphics object
            Graphics g = e.Graphics;

            // Fills the surface blue and then draws a single 8-pixel white line from (10, 50) to
            // (screen width less 10, 85).
            g.Clear(Color.Blue);

            // create pen
            Pen myPen = new Pen(Color.White, 8);

            // declare local points
            Point screenSize, topLeft, topRight, bottomRight, bottomLeft;

            // draw lines
            screenSize = new Point(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
            System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height);
            topLeft = new Point(10, 35);
            topRight = new Point(screenSize.X - 10, 35);
            bottomRight = new Point(screenSize.X - 10, 70);
            bottomLeft = new Point(10, 70);
            g.DrawLine(myPen, 10, 50, screenSize.X - 10, 85);

            // cleanup
            myPen.Dispose();
            g.Dispose();
        }

        #endregion

        /// <summary>
        /// Does the same as the grid branch of tspOK_Click, but keeps the position text and only
        /// selects it.
        /// </summary>
        private void dataGrid_DoubleClick(object sender, EventArgs e)
        {
            //判断有无选中数据
            if (dataGrid.CurrentRowIndex < 0) return;

            //OK续盘
            FrmScanDetail frmScanDetail = new FrmScanDetail();
            frmScanDetail.strCheckID = this.dataGrid[dataGrid.CurrentRowIndex, 0].ToString();
            frmScanDetail.strPositionID = this.dataGrid[dataGrid.CurrentRowIndex, 1].ToString();
            frmScanDetail.ShowDialog();

            //检查是否F17键
            if (GlobalRunConfig.GetInstance().iIsF17 == 1)
            {
                this.Close();
            }

            //焦点
            if (this.tbPositionID.Text.Length > 0)
            {
                this.tbPositionID.Focus(); 
                this.tbPositionID.SelectAll();
            }
            this.dataGrid[dataGrid.CurrentRowIndex, 2] = frmScanDetail.iPositionSum.ToString();
        }

        private void FrmScanMain_Paint(object sender, PaintEventArgs e)
        {
        }

        # region "文本框输入控制"
        private void tbCheckID_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only digits, letters, hyphen, underscore, hash and backspace (character 8) are
            // accepted from the keyboard; any other key is swallowed.
            if (!Char.IsDigit(e.KeyChar) && !Char.IsLetter(e.KeyChar) && e.KeyChar != '-' && e.KeyChar != '_' && e.KeyChar != 8 && e.KeyChar != '#')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Blocks quotes, slashes, wildcards and the other listed symbols in typed positions.
        /// </summary>
        private void tbPositionID_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            //控制非法字符串（文件名非法字符）
            if (e.KeyChar == '\'' || e.KeyChar == '\"' || e.KeyChar == '\\' || e.KeyChar == '*'
                || e.KeyChar == '%' || e.KeyChar == '/' || e.KeyChar == ':' || e.KeyChar == '?'
                || e.KeyChar == '<' || e.KeyChar == '>' || e.KeyChar == '|')
            {
                e.Handled = true;
            }
        }

        # endregion 

        #region 资源释放
        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            //界面释放
            if (disposing)
            {
                // components is never assigned in InitializeComponent, so this null check keeps
                // Dispose from throwing.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            //返回
            base.Dispose(disposing);
        }
        #endregion

        # region 界面

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The text of lbBH and lbHH is replaced at load by the second and third fields of
        /// ExportStr.
        /// </summary>
        private System.Windows.Forms.Label lbBH;
        private System.Windows.Forms.TextBox tbPositionID;
        private System.Windows.Forms.Label lbShop;
        private System.Windows.Forms.TextBox tbCheckID;

        private System.Windows.Forms.Button btnAddCheck;
        /// <summary>
        /// Read-only and bound to dtSummary; its current row drives the detail form and the
        /// quantity update.
        /// </summary>
        private System.Windows.Forms.DataGrid dataGrid;
        private System.Windows.Forms.Label lbHH;

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbBH = new System.Windows.Forms.Label();
            this.tbCheckID = new System.Windows.Forms.TextBox();
            this.lbShop = new System.Windows.Forms.Label();
            this.tbPositionID = new System.Windows.Forms.TextBox();
            this.dataGrid = new System.Windows.Forms.DataGrid();
            this.btnAddCheck = new System.Windows.Forms.Button();
            this.lbHH = new System.Windows.Forms.Label();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "扫描单据";
            // 
            // tspOK
            // 
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspOK.TabIndex = 5;
            this.tspOK.Text = "OK续盘";
            this.tspOK.Click += new System.EventHandler(this.tspOK_Click);
            // 
            // tspExit
            // 
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspExit.TabIndex = 6;
            // 
            // tspContent
            // 
            this.tspContent.Controls.Add(this.tbCheckID);
            this.tspContent.Controls.Add(this.tbPositionID);
            this.tspContent.Controls.Add(this.dataGrid);
            this.tspContent.Controls.Add(this.btnAddCheck);
            this.tspContent.Controls.Add(this.lbBH);
            this.tspContent.Controls.Add(this.lbHH);
            this.tspContent.Controls.Add(this.lbShop);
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
            this.topTime.Text = "18:16";
            // 
            // lbBH
            //
            this.lbBH.ForeColor = System.Drawing.Color.White;
            this.lbBH.Location = new System.Drawing.Point(7, 6);
            this.lbBH.Name = "lbBH";
            this.lbBH.Size = new System.Drawing.Size(50, 20);
            this.lbBH.Text = "编号：";
            // 
            // tbCheckID
            // 
            this.tbCheckID.Location = new System.Drawing.Point(44, 3);
            this.tbCheckID.MaxLength = 20;
            this.tbCheckID.Name = "tbCheckID";
            this.tbCheckID.Size = new System.Drawing.Size(75, 23);
            this.tbCheckID.TabIndex = 0;
            this.tbCheckID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCheckID_KeyPress);
            // 
            // lbShop
            //
            this.lbShop.ForeColor = System.Drawing.Color.White;
            this.lbShop.Location = new System.Drawing.Point(9, 31);
            this.lbShop.Name = "lbShop";
            this.lbShop.Size = new System.Drawing.Size(110, 17);
            // 
            // tbPositionID
            // 
            this.tbPositionID.Location = new System.Drawing.Point(157, 3);
            this.tbPositionID.MaxLength = 20;
            this.tbPositionID.Name = "tbPositionID";
            this.tbPositionID.Size = new System.Drawing.Size(75, 23);
            this.tbPositionID.TabIndex = 1;
            this.tbPositionID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPositionID_KeyPress);
            // 
            // dataGrid
            //   
            this.dataGrid.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dataGrid.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular);
            this.dataGrid.Location = new System.Drawing.Point(0, 58);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.ReadOnly = true; // as on the device: no edited cells and no new row
            this.dataGrid.Size = new System.Drawing.Size(241, 217);
            this.dataGrid.TabIndex = 3;
            this.dataGrid.DoubleClick += new System.EventHandler(this.dataGrid_DoubleClick);
            // 
            // btnAddCheck
            //
            this.btnAddCheck.Location = new System.Drawing.Point(115, 29);
            this.btnAddCheck.Name = "btnAddCheck";
            this.btnAddCheck.Size = new System.Drawing.Size(119, 28);
            this.btnAddCheck.TabIndex = 2;
            this.btnAddCheck.Text = "新增编号货位";
            this.btnAddCheck.Click += new System.EventHandler(this.btnAddCheck_Click);
            // 
            // lbHH
            //
            this.lbHH.ForeColor = System.Drawing.Color.White;
            this.lbHH.Location = new System.Drawing.Point(121, 6);
            this.lbHH.Name = "lbHH";
            this.lbHH.Size = new System.Drawing.Size(50, 20);
            this.lbHH.Text = "货位：";
            // 
            // FrmScanMain
            //             
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmScanMain";
            this.Text = "FrmScanMain";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmScanMain_Paint);
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
