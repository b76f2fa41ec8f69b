/*
 * Runs the scan screen of a stock-count session. Each barcode, scanned or typed, is checked,
 * optionally trimmed and matched against base goods data, then split into style, color and size
 * parts. It is then written as a count record for the current check and position, and the
 * on-screen list and two running totals are kept in step with it. Scan and KeyDownOK feed
 * JudgeConditions and ExecuteBarSplit, then GdNumAdd or GdNumNOAdd depending on iScanDisplayWay,
 * and CheckListCounterAndShowSta refreshes the totals label and trims old rows. The fields m_cg
 * and m_cd are reused by every scan and by ModifyQty. The caller must set strCheckID and
 * strPositionID before the form loads; OnLoad then lays out the configurable detail labels, and
 * DelayLoad builds the columns and loads stored records and totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ZenbeNia.ControlLib;
using ZenbeNia.Device;
using ZenbeNia.Device.Scan;
using ZenbeNia.Utility;

using ZenraNo.Config;
using ZenraNo.DataBusiness;
using ZenraNo.DataUtility;
using ZenraNo.UI.Others;

namespace ZenraNo.UI.Scan
{
    /// <summary>
    /// FrmScanDetail 扫描窗体
    /// </summary>
    public class FrmScanDetail : BasicForm
    {
        private IContainer components;
        /// <summary>
        /// Rows always carry 13 cells in one fixed order: 0 barcode, 1 quantity, 2 to 10 the
        /// descriptive fields, 11 stock and 12 price. ModifyQty and listView_SelectedIndexChanged
        /// read cells back by these positions, so every place that builds a row must keep the same
        /// order.
        /// </summary>
        private ListView listView;
        private Label lbPositionID;
        private Label lbCheckID;
        private Label label3;
        private Label lbPosition;
        private Label lbCheckNO;
        /// <summary>
        /// Serves as both input and working value: JudgeConditions and KeyDownOK overwrite its Text
        /// while trimming a barcode, so later steps and the retry in KeyDownOK see the shortened
        /// text.
        /// </summary>
        private TextBox tbBarcode;
        private Label lbQty;
        private LinkLabel lkbModify;
        private Label lbName;
        private LinkLabel lkbQuery;

        /// <summary>
        /// Barcode and quantity per displayed row. It is filled only when iScanDisplayWay is 1, and
        /// then stays in the same index order as listView, because GdNumAdd and lkbQuery_Click use
        /// a FindIndex result here directly as a listView row index.
        /// </summary>
        public List<CheckListEntity> list = new List<CheckListEntity>(); //仅屏显条形码和盘点数量
        /// <summary>
        /// Comma-separated flags read once at construction, where "1" means show. Flag i matches
        /// item i of ImportStr and listView column i. Flag 4 controls the full-width lbName row,
        /// and the others become the two-column detail labels.
        /// </summary>
        private string[] arrDisplayItem = ConfigLogic.Instance.Param.DisplayItems.Split(',');
        /// <summary>
        /// Captions for the dynamic labels, taken from ImportStr for every flag that is "1" except
        /// flag 4, in flag order; listLableName[j] is the caption of labels[j].
        /// </summary>
        private List<string> listLableName = new List<string>();

        /// <summary>
        /// Base goods record for the current barcode; KeyDownOK puts the scanned code into it, and
        /// JudgeConditions reads the matched fields back from it.
        /// </summary>
        public GdInfo m_cg = new GdInfo();
        /// <summary>
        /// Count record being written. OnLoad sets its shop, check and position keys, and each scan
        /// or quantity change resets it and fills the goods fields before a database call.
        /// </summary>
        public CheckDetail m_cd = new CheckDetail();
        /// <summary>
        /// Both IDs must be assigned by the caller before the form loads; OnLoad, InitInterface and
        /// lkbQuery_Click use them as database keys.
        /// </summary>
        public string strCheckID = string.Empty;
        public string strPositionID = string.Empty;
        /// <summary>
        /// Dynamic detail labels built in ConfigureInterface, one per shown flag other than flag 4.
        /// </summary>
        private Label[] labels;

        /// <summary>
        /// Running totals for the whole check and for this position. InitInterface seeds them from
        /// the database, and each add or modify adjusts them by the difference between the old and
        /// new stored quantity.
        /// </summary>
        public int iCheckSum;
        public int iPositionSum;


        /// <summary>
        /// FrmScanDetail 构造函数
        /// </summary>
        public FrmScanDetail()
        {
            // Only builds the designer controls; the data fields are filled by the caller
            // afterwards and used from OnLoad on.
            this.InitializeComponent();
        }

        /// <summary>
        /// HelpF1
        /// </summary>
        protected override void HelpF1()
        {
            // Builds the key-help text with "\r" as line breaks and shows it in a modal FrmHelp
            // window.
            StringBuilder sb = new StringBuilder();
            sb.Append("按键说明：");
            sb.Append("\r");
            sb.Append("    【OK】：确定(如当手动输入条码后，按OK表示确认输入);");
            sb.Append("\r");
            sb.Append("    【F4】：修改选中行的数量，为0表示删除该记录;");
            sb.Append("\r");
            sb.Append("    【R】：返回;");
            FrmHelp help = FrmHelp.GetInstance("扫描帮助", sb.ToString());
            help.ShowDialog();
        }

        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, and then the labels, query keys, scaling and layout below
            // are set on top of it.
            base.OnLoad(e);

            //此处代码必须是此种位置，否则将导致原始切换画面Load的控件显示出现问题。
            lbCheckID.Text = strCheckID;
            lbPositionID.Text = strPositionID;

            //用于查询的数据库条件值
            m_cd.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
            m_cd.ent.strCheckID = strCheckID;
            m_cd.ent.strPositionID = strPositionID;

            // Scaling is applied before ConfigureInterface runs, so the labels that
            // ConfigureInterface adds are not among the controls passed to AutoResolution here.
            this.SuspendLayout();
            AutoResolution.Resolution(this.Controls);
            this.ResumeLayout();

            // Runs after scaling because its layout starts from the scaled position and height of
            // tbBarcode.
            this.ConfigureInterface();     
        }

        /// <summary>
        /// KeyDownF17
        /// </summary>
        protected override void KeyDownF17()
        {
            // Sets the flag both globally and on FrmLogin before closing. Code after the dialogs
            // in this form (quantity input, modify, query) checks the global flag and closes this
            // form too.
            GlobalRunConfig.GetInstance().iIsF17 = 1;
            FrmLogin.iIsF17 = 1;
            this.Close();
            base.KeyDownF17();
        }

        /// <summary>
        /// 根据配置窗体显示
        /// </summary>
        private void ConfigureInterface()
        {
            // Builds the detail labels above the list from the display flags, then moves the list
            // down and shrinks it by the space they take.
            this.SuspendLayout();
            //条码、数量、名称系统配置
            lbCheckNO.Text = ConfigLogic.Instance.Param.ExportStr.Split(',')[1];
            lbPosition.Text = ConfigLogic.Instance.Param.ExportStr.Split(',')[2];

            //控件布置起始值
            Point pt = new Point(1, tbBarcode.Location.Y + tbBarcode.Size.Height + 2);
            // Keeps the starting Y so the list can later be shrunk by exactly the height the
            // labels used.
            int total_top = pt.Y;

            // 控件需要显示’货号‘,‘款号’，‘款式’，名称‘，'颜色码'，颜色名称，
              //‘尺码码’，  尺码名称，  ‘扩展属性1’，‘扩展属性2’,‘库存数量’，‘吊牌价’,18项中的参数，index值
            string[] strConfig = ConfigLogic.Instance.Param.ImportStr.Split(',');

            //动态显示控件个数，垂直显示间隔，导入项起始index,宽，高
            int count = 0;
            int index = 0;
            // Rows are 14 px high with a 2 px gap on screens narrower than 250 px, and otherwise
            // 19 px with a 3 px gap; on a 240 px screen each row advances 16 px.
            Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            int iLableWidth = rect.Width;
            int iLabelheight = iLableWidth < 250 ? 14 : 19  ;
            int iLabelVerticalPix = iLableWidth < 250 ? 2 : 3;

            //计算动态显示控件个数
            foreach (string ItemStr in this.arrDisplayItem)
            {
                if (ItemStr.Equals("1"))
                {
                    count++;
                    if (index != 4 )
                    {
                        this.listLableName.Add( strConfig[index] );
                    }
                }
                index++;
            }

            // Flag 4 gets a full-width row of its own above the grid and is removed from count,
            // because it has no entry in listLableName. The flag list needs at least five items
            // for this check.
            if (arrDisplayItem[4].Equals("1"))
            {
                this.lbName.Visible = true;
                this.lbName.ForeColor = System.Drawing.Color.FromArgb(255, 235, 205);
                this.lbName.Font = new Font(this.lbCheckNO.Font.Name, this.lbCheckNO.Font.Size, this.lbCheckNO.Font.Style);
                this.lbName.Size = new System.Drawing.Size(iLableWidth, iLabelheight);
                this.lbName.Location = new Point(pt.X, pt.Y);
                this.lbName.Text = strConfig[4];
                pt.Y += iLabelheight + iLabelVerticalPix;
                count--;
            }
            else
            {
                this.lbName.Visible = false;
                this.lbName.Enabled = false;  
            }

            // One slot per grid label; count is 0 when nothing other than flag 4 is shown, and
            // then the loop below does nothing.
            this.labels = new Label[count];
            
            // Labels go two per row, and a new row starts at each even index from 2 on. With count
            // 5, labels 0 and 1 share the first row, 2 and 3 the second, and 4 sits alone on the
            // left of the third.
            for (int i = 0; i < count; i++)
            {
                if (i / 2 >= 1 && i % 2 == 0)
                {
                    pt.Y += iLabelheight + iLabelVerticalPix;
                }

                Label lbDisConfig = new Label();
                lbDisConfig.Visible = true;
                lbDisConfig.ForeColor = System.Drawing.Color.FromArgb(255, 235, 205);
                lbDisConfig.Font = new Font(this.lbCheckNO.Font.Name, this.lbCheckNO.Font.Size, this.lbCheckNO.Font.Style);
                lbDisConfig.Name = "lbDisConfig" + i.ToString();
                lbDisConfig.Text = this.listLableName[i];
               
                // Each label is half the screen width less one pixel, and odd labels move right by
                // half the width. On a 240 px screen that makes labels 119 px wide, with the right
                // ones at x 121.
                lbDisConfig.Size = new System.Drawing.Size(iLableWidth / 2 - 1, iLabelheight);
                lbDisConfig.Location = new Point(pt.X + ((i % 2 == 1) ? iLableWidth / 2 : 0), pt.Y);
                lbDisConfig.Show();
                // The labels go into tspContent, the panel that holds the designer controls, not
                // into the form itself.
                this.tspContent.Controls.Add(lbDisConfig);
                labels[i] = lbDisConfig;
            }
            // Moves past the last grid row, since the loop only advances Y when it starts a new
            // row.
            if (count > 0)
            {
                pt.Y += iLabelheight + iLabelVerticalPix;
            }

            //按照动态显示控件动态调整表格位置和高度
            listView.Size = new Size(iLableWidth, listView.Size.Height - pt.Y +  total_top);
            listView.Location = new Point(0, pt.Y);
            this.ResumeLayout();
        }

        /// <summary>
        /// KeyDownHome
        /// </summary>
        protected override void KeyDownHome()
        {
            base.KeyDownHome();
        }

        /// <summary>
        /// 扫描响应
        /// </summary>
        protected override void Scan()
        {
            // An empty or blank scan returns at once, with no sound and no processing.
            string sBarCode = Scanner.StartScan();
            if (sBarCode.Trim().Length < 1)
            {
                return;
            }
            // When PDAVersion is "27", or when ScanSoundType is neither "0" nor "-1", the device
            // reminder plays. Otherwise ScanSound picks either the standard system sound or a file
            // of that name in the sound folder beside the running assembly.
            if (ConfigLogic.Instance.Param.PDAVersion.Equals("27") )
            {
                SoundPlay.SpScanReminder(0); 
            }
            else if (ConfigLogic.Instance.Param.ScanSoundType.Equals("0") || ConfigLogic.Instance.Param.ScanSoundType.Equals("-1"))
            {
                if (ConfigLogic.Instance.Param.ScanSound.Equals("标准系统声音"))
                {
                    SoundPlay.Play(SoundType.SystemDefault);
                }
                else
                {
                    //system.windows.forms.application.startuppath指向dll,通过程序集路径找到dll真正的运行路径
                    string path = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);
                    path += "\\声音文件\\" + ConfigLogic.Instance.Param.ScanSound;
                    SoundPlay.Play(path);
                }
            }
            else
            {
                SoundPlay.SpScanReminder(0); 
            }
            // The trimmed, upper-case code goes into the text box, then goes through the same path
            // as a manual OK.
            tbBarcode.Text = sBarCode.Trim().ToUpper();
            this.KeyDownOK();
            base.Scan();
        }

        #region OK响应以及条码处理、配置显示
        /// <summary>
        /// OK响应
        /// </summary>
        protected override void KeyDownOK()
        {
            // Both records are cleared and the box text goes into the goods code, the count
            // barcode and the single-barcode field used by the duplicate check in JudgeConditions.
            m_cg.Reset();
            m_cd.Reset();
            int iResult = 0;
            m_cg.ent.strGdCode = this.tbBarcode.Text;
            m_cd.ent.strGdBar = this.tbBarcode.Text;
            m_cd.ent.strSingleGdBar = this.tbBarcode.Text;
            iResult = JudgeConditions(m_cg, m_cd);
            // Any result other than 1 with more than 5 characters triggers one retry with the last
            // five characters dropped. For example, "ABC1234567" that fails is tried again as
            // "ABC12". JudgeConditions may already have trimmed the text box, so the cut applies
            // to that trimmed text.
            if (iResult != 1 && this.tbBarcode.Text.Length > 5)
            {
                this.tbBarcode.Text = this.tbBarcode.Text.Substring(0,this.tbBarcode.Text.Length - 5);
                m_cg.ent.strGdCode = this.tbBarcode.Text;
                m_cd.ent.strGdBar = this.tbBarcode.Text;
                m_cd.ent.strSingleGdBar = this.tbBarcode.Text;
                iResult = JudgeConditions(m_cg, m_cd);
            }
            // JudgeConditions shows its own message for most failures, and this extra warning
            // follows them; a silent failure from the base-data lookup shows only this one.
            if (iResult != 1)
            {
                MessageDialog.Instance.ShowInfoDialog("警告", "无此条码!");
                this.tbBarcode.Text = string.Empty;
                return;
            }
           
           
            //条码拆分与判断
            int iRuleResult = 1;
            // The split runs on the barcode chosen in JudgeConditions, which can be the base-data
            // code, and it overwrites the style, color, size or art number copied from base data.
            iRuleResult = this.ExecuteBarSplit(m_cd.ent.strGdBar,m_cd);
            if (iRuleResult == 0)
            {
                MessageDialog.Instance.ShowErrorsDialog("警告", "条码拆分规则与实际扫描条码不符，请检查并确认。");
                this.tbBarcode.Text = string.Empty;
                return;
            }

            // Display mode 1 merges scans into one row per barcode, and mode 0 adds one row per
            // scan. For any other value, nothing is saved, but the totals label is still refreshed
            // and the box cleared.
            if (GlobalRunConfig.GetInstance().iScanDisplayWay == 1)
            {
                GdNumAdd(m_cg, m_cd);
            }
            else if (GlobalRunConfig.GetInstance().iScanDisplayWay == 0)
            {
                GdNumNOAdd(m_cg, m_cd);
            }
            CheckListCounterAndShowSta();
            this.tbBarcode.Text = string.Empty;
            base.KeyDownOK();
        }

        /// <summary>
        /// 解析输入的条码
        /// </summary>
        /// <param name="bar">条形码</param>
        /// <param name="cd">盘点明细</param>
        /// <returns>结构：0 失败；1 成功</returns>
        private int ExecuteBarSplit(string bar, CheckDetail cd)
        {
            // Fills goods fields from the barcode according to barSplitSet.iItem: 1 fixed widths
            // for style, color and size; 2 fixed widths for art number and size; 3 separated
            // style, color and size; 4 separated art number and size. Any other iItem returns 1
            // and leaves cd unchanged.
            if (GlobalRunConfig.GetInstance().barSplitSet.iItem == 1)
            {
                // Only a barcode shorter than the three widths together fails; extra trailing
                // characters are ignored.
                if (bar.Length < GlobalRunConfig.GetInstance().barSplitSet.iStyle + GlobalRunConfig.GetInstance().barSplitSet.iColor + GlobalRunConfig.GetInstance().barSplitSet.iSize)
                {
                    return 0;
                }
                cd.ent.strGdStyle = bar.Substring(0, GlobalRunConfig.GetInstance().barSplitSet.iStyle);
                // With iStyle 6, iColor 2, iSize 3 and color first, "AB1234RD0XL" gives style
                // "AB1234", color "RD" and size "0XL". If neither iColorSerial nor iSizeSerial is
                // 2, only the style is set.
                if (GlobalRunConfig.GetInstance().barSplitSet.iColorSerial == 2)
                {
                    cd.ent.strGdColorID = bar.Substring(GlobalRunConfig.GetInstance().barSplitSet.iStyle, GlobalRunConfig.GetInstance().barSplitSet.iColor);
                    cd.ent.strGdSizeID = bar.Substring(GlobalRunConfig.GetInstance().barSplitSet.iStyle + GlobalRunConfig.GetInstance().barSplitSet.iColor, GlobalRunConfig.GetInstance().barSplitSet.iSize);
                }
                else if (GlobalRunConfig.GetInstance().barSplitSet.iSizeSerial == 2)
                {
                    cd.ent.strGdSizeID = bar.Substring(GlobalRunConfig.GetInstance().barSplitSet.iStyle, GlobalRunConfig.GetInstance().barSplitSet.iSize);
                    cd.ent.strGdColorID = bar.Substring(GlobalRunConfig.GetInstance().barSplitSet.iStyle + GlobalRunConfig.GetInstance().barSplitSet.iSize, GlobalRunConfig.GetInstance().barSplitSet.iColor);
                }
            }
            else if (GlobalRunConfig.GetInstance().barSplitSet.iItem == 2)
            {
                if (bar.Length < GlobalRunConfig.GetInstance().barSplitSet.iArtNO + GlobalRunConfig.GetInstance().barSplitSet.iSize)
                {
                    return 0;
                }
                cd.ent.strGdArtNO = bar.Substring(0, GlobalRunConfig.GetInstance().barSplitSet.iArtNO);
                cd.ent.strGdSizeID = bar.Substring(GlobalRunConfig.GetInstance().barSplitSet.iArtNO, GlobalRunConfig.GetInstance().barSplitSet.iSize);
            }
            else if (GlobalRunConfig.GetInstance().barSplitSet.iItem == 3)
            {
                // Only the first character of each separator string is used, so an empty separator
                // throws here or on the Split below.
                if (GlobalRunConfig.GetInstance().barSplitSet.strSeparator1.CompareTo(GlobalRunConfig.GetInstance().barSplitSet.strSeparator2) == 0)
                {
                    // With the same separator for both, the barcode must split into exactly three
                    // parts: with "-" and color first, "S1-RD-M" gives style "S1", color "RD" and
                    // size "M".
                    string[] strArray = bar.Split(GlobalRunConfig.GetInstance().barSplitSet.strSeparator1.ToCharArray()[0]);
                    if (strArray.Length != 3)
                    {
                        return 0;
                    }
                    cd.ent.strGdStyle = strArray[0];
                    if (GlobalRunConfig.GetInstance().barSplitSet.iColorSerial == 2)
                    {
                        cd.ent.strGdColorID = strArray[1];
                        cd.ent.strGdSizeID = strArray[2];
                    }
                    else if (GlobalRunConfig.GetInstance().barSplitSet.iSizeSerial == 2)
                    {
                        cd.ent.strGdColorID = strArray[2];
                        cd.ent.strGdSizeID = strArray[1];
                    }

                }
                else
                {
                    // With different separators, the first splits off the style and the rest is
                    // split by the second. With "/" and "-", "S1/RD-M" gives "S1", then "RD" and
                    // "M", while "S1/RD/M" fails the two-part check.
                    string[] strArray1 = bar.Split(GlobalRunConfig.GetInstance().barSplitSet.strSeparator1.ToCharArray()[0]);
                    if (strArray1.Length != 2)
                    {
                        return 0;
                    }
                    cd.ent.strGdStyle = strArray1[0];
                    string strTmp = strArray1[1];
                    string[] strArray = strTmp.Split(GlobalRunConfig.GetInstance().barSplitSet.strSeparator2.ToCharArray()[0]);
                    if (strArray.Length != 2)
                    {
                        return 0;
                    }
                    if (GlobalRunConfig.GetInstance().barSplitSet.iColorSerial == 2)
                    {
                        cd.ent.strGdColorID = strArray[0];
                        cd.ent.strGdSizeID = strArray[1];
                    }
                    else if (GlobalRunConfig.GetInstance().barSplitSet.iSizeSerial == 2)
                    {
                        cd.ent.strGdColorID = strArray[1];
                        cd.ent.strGdSizeID = strArray[0];
                    }
                }
            }
            else if (GlobalRunConfig.GetInstance().barSplitSet.iItem == 4)
            {
                // Mode 4 needs exactly two parts, art number then size.
                string[] strArray = bar.Split(GlobalRunConfig.GetInstance().barSplitSet.strSeparator1.ToCharArray()[0]);
                if (strArray.Length != 2)
                {
                    return 0;
                }
                cd.ent.strGdArtNO = strArray[0];
                cd.ent.strGdSizeID = strArray[1];
            }

            return 1;
        }

        /// <summary>
        /// 校验条码合法性
        /// </summary>
        /// <returns>0 失败；1 成功</returns>
        public int VerifyBar()
        {
            int iResult = 0;
            return iResult;
        }

        /// <summary>
        /// 条件判断
        /// </summary>
        /// <param name="cg">基础资料</param>
        /// <param name="cd">盘点资料</param>
        /// <returns>结果：0 失败、1 成功</returns>
        public int JudgeConditions(GdInfo cg, CheckDetail cd)
        {
            // Reads and checks the text box itself rather than cg or cd, in this order: empty,
            // duplicate, length, trimming, base-data lookup, quantity. Most failures show a dialog
            // and return 0. Otherwise the result is 1, or in modes 1 and 2 the return value of
            // GetDateByBar when a match is found.
            int iResult = 1;
            int iCount = 0;
            string strBarTmp = tbBarcode.Text.Trim().ToUpper();
            if (strBarTmp.Length < 1)
            {
                MessageDialog.Instance.ShowErrorsDialog("提示", "条码不能为空。");
                return 0;
            }
            //redmine11725
            if (GlobalRunConfig.GetInstance().iSingleBarVerify == 1)
            {
                // Counts existing records matching the fields the caller put in cd; any match
                // rejects the scan.
                cd.ExistSpecifyBar(ref iCount);
                if (iCount > 0)
                {
                    MessageDialog.Instance.ShowInfoDialog("敬告", "条码重复!");
                    return 0;
                }
            }
            //条码长度校验
            if (GlobalRunConfig.GetInstance().lengthSetEngtity.iItem == 2)
            {
                // Mode 2 lists up to six allowed exact lengths. A length of 0 is unused, and if
                // all six are 0, any length passes.
                if (GlobalRunConfig.GetInstance().lengthSetEngtity.iLen1 + GlobalRunConfig.GetInstance().lengthSetEngtity.iLen2 + GlobalRunConfig.GetInstance().lengthSetEngtity.iLen3 + GlobalRunConfig.GetInstance().lengthSetEngtity.iLen4 + GlobalRunConfig.GetInstance().lengthSetEngtity.iLen5 + GlobalRunConfig.GetInstance().lengthSetEngtity.iLen6 > 0)
                {
                    // With lengths 13 and 8 set and the other four 0, a 13-character barcode
                    // passes and a 12-character one is rejected.
                    if (!((GlobalRunConfig.GetInstance().lengthSetEngtity.iLen1 > 0 && strBarTmp.Length == GlobalRunConfig.GetInstance().lengthSetEngtity.iLen1)
                        || (GlobalRunConfig.GetInstance().lengthSetEngtity.iLen2 > 0 && strBarTmp.Length == GlobalRunConfig.GetInstance().lengthSetEngtity.iLen2)
                        || (GlobalRunConfig.GetInstance().lengthSetEngtity.iLen3 > 0 && strBarTmp.Length == GlobalRunConfig.GetInstance().lengthSetEngtity.iLen3)
                        || (GlobalRunConfig.GetInstance().lengthSetEngtity.iLen4 > 0 && strBarTmp.Length == GlobalRunConfig.GetInstance().lengthSetEngtity.iLen4)
                        || (GlobalRunConfig.GetInstance().lengthSetEngtity.iLen5 > 0 && strBarTmp.Length == GlobalRunConfig.GetInstance().lengthSetEngtity.iLen5)
                        || (GlobalRunConfig.GetInstance().lengthSetEngtity.iLen6 > 0 && strBarTmp.Length == GlobalRunConfig.GetInstance().lengthSetEngtity.iLen6)))
                    {
                        MessageDialog.Instance.ShowInfoDialog("提示", "条码长度与设置长度不符!");
                        return 0;
                    }
                }
            }
            else if (GlobalRunConfig.GetInstance().lengthSetEngtity.iItem == 3)
            {
                // Both limits are inclusive: with a minimum of 8 and a maximum of 13, lengths 8 to
                // 13 pass.
                if (strBarTmp.Length > GlobalRunConfig.GetInstance().lengthSetEngtity.iLenMax ||
                    strBarTmp.Length < GlobalRunConfig.GetInstance().lengthSetEngtity.iLenMin)
                {
                    MessageDialog.Instance.ShowInfoDialog("提示", "条码长度与设置范围不符!");
                    return 0;
                }
            }

            //条码截取
            if (GlobalRunConfig.GetInstance().iCurTailWay == 1)
            {
                if (GlobalRunConfig.GetInstance().iCurTailLen >= strBarTmp.Length)
                {
                    MessageDialog.Instance.ShowErrorsDialog("警告", "条码截取长度应小于条码长度!");
                    return 0;
                }
                // The trimmed value is written back to the box so that KeyDownOK's retry and later
                // steps work on it.
                tbBarcode.Text = strBarTmp.Substring(0, strBarTmp.Length - GlobalRunConfig.GetInstance().iCurTailLen);
                strBarTmp = tbBarcode.Text;
                cg.ent.strGdCode = strBarTmp;
            }
            else if (GlobalRunConfig.GetInstance().iCurTailWay == 2)
            {
                if (GlobalRunConfig.GetInstance().iCurTailLen >= strBarTmp.Length)
                {
                    MessageDialog.Instance.ShowErrorsDialog("警告", "条码截取长度应小于条码长度!");
                    return 0;
                }
                tbBarcode.Text = strBarTmp.Substring(GlobalRunConfig.GetInstance().iCurTailLen, strBarTmp.Length - GlobalRunConfig.GetInstance().iCurTailLen);
                strBarTmp = tbBarcode.Text;
                cg.ent.strGdCode = strBarTmp;
            }
            else if (GlobalRunConfig.GetInstance().iCurTailWay == 3)
            {
                if (GlobalRunConfig.GetInstance().iCurTailLen >= strBarTmp.Length)
                {
                    cg.ent.strGdCode = strBarTmp;
                }
                else
                {
                    tbBarcode.Text = strBarTmp.Substring(strBarTmp.Length - GlobalRunConfig.GetInstance().iCurTailLen, GlobalRunConfig.GetInstance().iCurTailLen);
                    strBarTmp = tbBarcode.Text;
                    cg.ent.strGdCode = strBarTmp;
                }
            }
            else if (GlobalRunConfig.GetInstance().iCurTailWay == 4)
            {
                if (GlobalRunConfig.GetInstance().iCurTailLen >= strBarTmp.Length)
                {
                    cg.ent.strGdCode = strBarTmp;
                }
                else
                {
                    tbBarcode.Text = strBarTmp.Substring(0, GlobalRunConfig.GetInstance().iCurTailLen);
                    strBarTmp = tbBarcode.Text;
                    cg.ent.strGdCode = strBarTmp;
                }
            }

            //条码校验
            if (GlobalRunConfig.GetInstance().iBarVerifyWay == 1)
            {
                //表示基础资料必须存，才允许加入到列表中，否则提示错误！
                iResult = cg.GetDateByBar(ref iCount);
                // Returns 0 with no message here; KeyDownOK then shows its own "no such barcode"
                // warning after any retry.
                if (iCount < 1)
                {
                    return 0;
                }
                
                // iBarOutIn picks which base-data code is stored: 1 uses strGdCode and 0 uses
                // strGdBarcode. When the chosen field is empty, the scanned text is stored
                // instead.
                if(GlobalRunConfig.GetInstance().iBarOutIn == 1 && cg.ent.strGdCode.Length > 0)
                {
                    cd.ent.strGdBar = cg.ent.strGdCode;
                }
                else if(GlobalRunConfig.GetInstance().iBarOutIn == 0 &&  cg.ent.strGdBarcode.Length > 0)
                {
                    cd.ent.strGdBar = cg.ent.strGdBarcode;
                }
                else
                {
                    cd.ent.strGdBar = strBarTmp;
                }
                // All descriptive fields are copied so the list row and the database record can
                // show them; ExecuteBarSplit may still overwrite style, color, size or art number
                // afterwards.
                cd.ent.numGdPrice = cg.ent.numGdPrice;
                cd.ent.strGdColorID = cg.ent.strGdColorID;
                cd.ent.strGdColorName = cg.ent.strGdColorName;
                cd.ent.strGdName = cg.ent.strGdName;
                cd.ent.strGdSizeID = cg.ent.strGdSizeID;
                cd.ent.strGdSizeName = cg.ent.strGdSizeName;
                cd.ent.strProperty1 = cg.ent.strProperty1;
                cd.ent.strProperty2 = cg.ent.strProperty2;
                cd.ent.strGdArtNO = cg.ent.strGdArtNO;
                cd.ent.strGdStyle = cg.ent.strGdStyle;
                cd.ent.iStock = cg.ent.iGdStock;
            }
            else if (GlobalRunConfig.GetInstance().iBarVerifyWay == 2)
            {
                iResult = cg.GetDateByBar(ref iCount);
                if (iCount < 1)
                {
                    // Answering Yes stores the raw barcode with no descriptive fields, since
                    // nothing was found to copy.
                    DialogResult result = MessageDialog.Instance.ShowQuentionDialog("提示", "基础资料中无此条码，是否录入？");
                    if (result == DialogResult.Yes)
                    {
                        cd.ent.strGdBar = strBarTmp;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    if (GlobalRunConfig.GetInstance().iBarOutIn == 1 && cg.ent.strGdCode.Length > 0)
                    {
                        cd.ent.strGdBar = cg.ent.strGdCode;
                    }
                    else if (GlobalRunConfig.GetInstance().iBarOutIn == 0 && cg.ent.strGdBarcode.Length > 0)
                    {
                        cd.ent.strGdBar = cg.ent.strGdBarcode;
                    }
                    else
                    {
                        cd.ent.strGdBar = strBarTmp;
                    }
                    cd.ent.numGdPrice = cg.ent.numGdPrice;
                    cd.ent.strGdColorID = cg.ent.strGdColorID;
                    cd.ent.strGdColorName = cg.ent.strGdColorName;
                    cd.ent.strGdName = cg.ent.strGdName;
                    cd.ent.strGdSizeID = cg.ent.strGdSizeID;
                    cd.ent.strGdSizeName = cg.ent.strGdSizeName;
                    cd.ent.strProperty1 = cg.ent.strProperty1;
                    cd.ent.strProperty2 = cg.ent.strProperty2;
                    cd.ent.strGdArtNO = cg.ent.strGdArtNO;
                    cd.ent.strGdStyle = cg.ent.strGdStyle;
                    cd.ent.iStock = cg.ent.iGdStock;
                }
            }
            else
            {
                cd.ent.strGdBar = strBarTmp;
            }

            // The quantity dialog opens preset to 1. OK stores the entered quantity, and any other
            // result sets it to 0 and returns 0, which KeyDownOK treats like an unknown barcode.
            if (GlobalRunConfig.GetInstance().iScanInputQty == 1)
            {
                FrmScanQtyInput frmQtyInput = new FrmScanQtyInput();
                frmQtyInput.strBar = cd.ent.strGdBar;
                frmQtyInput.iQty = 1;
                DialogResult dtresult = frmQtyInput.ShowDialog();
                // If the F17 flag was set while the dialog was open, this form closes, but the
                // method still goes on to return a result.
                if (GlobalRunConfig.GetInstance().iIsF17 == 1)
                {
                    this.Close();
                }

                if (dtresult == DialogResult.OK)
                {
                    cd.ent.iCheckNum = frmQtyInput.iQty;
                }
                else
                {
                    cd.ent.iCheckNum = 0;
                    iResult = 0;
                }
            }
            else
            {
                // Without the quantity dialog, each scan counts as one piece.
                cd.ent.iCheckNum = 1;
            }
            return iResult;
        }

        /// <summary>
        /// 商品明细处理(累加显示)
        /// </summary>
        /// <param name="cg">基础资料</param>
        /// <param name="cd">盘点资料</param>
        /// <returns>结果：0 失败、1 成功</returns>
        public int GdNumAdd(GdInfo cg, CheckDetail cd)
        {
            // Merges the scan into one row per barcode. A stored quantity of 0 means insert a new
            // record and a new top row. Otherwise the stored quantity is raised and the existing
            // row updated, or re-added at the top if it had been trimmed from view. Returns 0
            // after an error dialog when the database call fails.
            int iResult = 1;
            int iExeResult = 0;
            int iExistCheckNum = 0;

            cd.GetOriginalNum(ref iExistCheckNum);

            if (iExistCheckNum == 0)//此处情况包括要盘点数量为0情况才插入
            {                
                iExeResult = cd.SqlInsert();
                if (iExeResult == 1)
                {

                    ListViewItem li = new ListViewItem(cd.ent.strGdBar);
                    CheckListEntity newcle = new CheckListEntity();
                    li.SubItems.Add(cd.ent.iCheckNum.ToString());
                    li.SubItems.Add(cd.ent.strGdArtNO);
                    li.SubItems.Add(cd.ent.strGdStyle);
                    li.SubItems.Add(cd.ent.strGdName);
                    li.SubItems.Add(cd.ent.strGdColorID);
                    li.SubItems.Add(cd.ent.strGdColorName);
                    li.SubItems.Add(cd.ent.strGdSizeID);
                    li.SubItems.Add(cd.ent.strGdSizeName);
                    li.SubItems.Add(cd.ent.strProperty1);
                    li.SubItems.Add(cd.ent.strProperty2);
                    li.SubItems.Add(cd.ent.iStock.ToString());
                    li.SubItems.Add(cg.ent.numGdPrice.ToString());

                    listView.Items.Insert(0, li);


                    newcle.strBar = cd.ent.strGdBar;
                    newcle.iNum = cd.ent.iCheckNum;
                    list.Insert(0, newcle);

                    listView.EnsureVisible(0);
                    listView.Items[0].Selected = true;
                    listView.Focus();

                    this.iCheckSum += cd.ent.iCheckNum;
                    this.iPositionSum += cd.ent.iCheckNum;
                }
                else
                {
                    iResult = 0;
                    MessageDialog.Instance.ShowErrorsDialog("错误", "盘点数量处理失败，请检查或联系您的供应商！");
                    return iResult;
                }

            }
            else
            {
                // From here iCheckNum holds the new stored total, not the scanned amount.
                cd.ent.iCheckNum = cd.ent.iCheckNum + iExistCheckNum;
                //判断此盘点条码是否已经存在
                iExeResult = cd.SqlCheckAndInsert(iExistCheckNum);

                if (iExeResult == 1)
                {

                    int iIndex = -1;
                    string strBarTmp = cd.ent.strGdBar;
                    // The index found here is used directly as a listView row index, which depends
                    // on list mirroring listView order.
                    iIndex = list.FindIndex(delegate(CheckListEntity en) { return en.strBar.CompareTo(strBarTmp) == 0; });

                    if (iIndex == -1)
                    {
                        ListViewItem li = new ListViewItem(cd.ent.strGdBar);
                        CheckListEntity newcle = new CheckListEntity();
                        li.SubItems.Add(cd.ent.iCheckNum.ToString());
                        li.SubItems.Add(cd.ent.strGdArtNO);
                        li.SubItems.Add(cd.ent.strGdStyle);
                        li.SubItems.Add(cd.ent.strGdName);
                        li.SubItems.Add(cd.ent.strGdColorID);
                        li.SubItems.Add(cd.ent.strGdColorName);
                        li.SubItems.Add(cd.ent.strGdSizeID);
                        li.SubItems.Add(cd.ent.strGdSizeName);
                        li.SubItems.Add(cd.ent.strProperty1);
                        li.SubItems.Add(cd.ent.strProperty2);
                        li.SubItems.Add(cd.ent.iStock.ToString());
                        li.SubItems.Add(cg.ent.numGdPrice.ToString());

                        listView.Items.Insert(0, li);
                        listView.EnsureVisible(0);
                        listView.Items[0].Selected = true;
                        listView.Focus();

                        newcle.strBar = cd.ent.strGdBar;
                        newcle.iNum = cd.ent.iCheckNum;
                        list.Insert(0, newcle);
                    }
                    else
                    {
                        // The row is updated in place and does not move to the top.
                        listView.Items[iIndex].SubItems[1].Text = string.Format("{0}", cd.ent.iCheckNum);
                        list[iIndex].iNum = cd.ent.iCheckNum; 
                        listView.EnsureVisible(iIndex);
                        listView.Items[iIndex].Selected = true;
                        listView.Focus();
                    }

                    // Removing the old stored quantity and adding the new total changes the sums
                    // by the scanned amount: stored 3 plus a scan of 1 gives 4, so both totals go
                    // down 3 and up 4, a net gain of 1.
                    this.iCheckSum -= iExistCheckNum;
                    this.iPositionSum -= iExistCheckNum;

                    this.iCheckSum += cd.ent.iCheckNum;
                    this.iPositionSum += cd.ent.iCheckNum;
                }
                else
                {
                    iResult = 0;
                    MessageDialog.Instance.ShowErrorsDialog("错误", "盘点数量处理失败，请检查或联系您的供应商！");
                    return iResult;
                }
            }

            return iResult;
        }

        /// <summary>
        /// 商品明细处理
        /// </summary>
        /// <param name="cg">基础资料</param>
        /// <param name="cd">盘点资料</param>
        /// <returns>结果：0 失败、1 成功</returns>
        public int GdNumNOAdd(GdInfo cg, CheckDetail cd)
        {
            // Adds a new top row for every scan, showing that scan's quantity, while the database
            // still keeps one growing total per barcode. KeyDownOK calls this when iScanDisplayWay
            // is 0, so the list insert below is skipped on that path.
            int iResult = 1;
            int iExeResult = 0;
            int iExistCheckNum = 0;

            cd.GetOriginalNum(ref iExistCheckNum);

            if (iExistCheckNum == 0)
            {
                iExeResult = cd.SqlInsert();
                if (iExeResult == 1)
                {
                    ListViewItem li = new ListViewItem(cd.ent.strGdBar);
                    CheckListEntity newcle = new CheckListEntity();
                    li.SubItems.Add(cd.ent.iCheckNum.ToString());
                    li.SubItems.Add(cd.ent.strGdArtNO);
                    li.SubItems.Add(cd.ent.strGdStyle);
                    li.SubItems.Add(cd.ent.strGdName);
                    li.SubItems.Add(cd.ent.strGdColorID);
                    li.SubItems.Add(cd.ent.strGdColorName);
                    li.SubItems.Add(cd.ent.strGdSizeID);
                    li.SubItems.Add(cd.ent.strGdSizeName);
                    li.SubItems.Add(cd.ent.strProperty1);
                    li.SubItems.Add(cd.ent.strProperty2);
                    li.SubItems.Add(cd.ent.iStock.ToString());
                    li.SubItems.Add(cg.ent.numGdPrice.ToString());

                    listView.Items.Insert(0, li);

                    newcle.strBar = cd.ent.strGdBar;
                    newcle.iNum = cd.ent.iCheckNum;
                    if (GlobalRunConfig.GetInstance().iScanDisplayWay == 1)
                    {
                        list.Insert(0, newcle);
                    }

                    this.iCheckSum += cd.ent.iCheckNum;
                    this.iPositionSum += cd.ent.iCheckNum;
                }
                else
                {
                    iResult = 0;
                    MessageDialog.Instance.ShowErrorsDialog("错误", "盘点数量处理失败，请检查或联系您的供应商！");
                    return iResult;
                }
            }
            else
            {
                cd.ent.iCheckNum = cd.ent.iCheckNum + iExistCheckNum;
                // 数据库盘点数量增加
                iExeResult = cd.SqlCheckAndInsert(iExistCheckNum);
                if (iExeResult == 1)
                {
                    ListViewItem li = new ListViewItem(cd.ent.strGdBar);

                    // The row shows only this scan: stored 3 plus a scan of 2 makes the database
                    // total 5 and the row 2.
                    li.SubItems.Add((cd.ent.iCheckNum - iExistCheckNum).ToString());
                    li.SubItems.Add(cd.ent.strGdArtNO);
                    li.SubItems.Add(cd.ent.strGdStyle);
                    li.SubItems.Add(cd.ent.strGdName);
                    li.SubItems.Add(cd.ent.strGdColorID);
                    li.SubItems.Add(cd.ent.strGdColorName);
                    li.SubItems.Add(cd.ent.strGdSizeID);
                    li.SubItems.Add(cd.ent.strGdSizeName);
                    li.SubItems.Add(cd.ent.strProperty1);
                    li.SubItems.Add(cd.ent.strProperty2);
                    li.SubItems.Add(cd.ent.iStock.ToString());
                    li.SubItems.Add(cg.ent.numGdPrice.ToString());

                    listView.Items.Insert(0, li);

                    this.iCheckSum -= iExistCheckNum;
                    this.iPositionSum -= iExistCheckNum;

                    this.iCheckSum += cd.ent.iCheckNum;
                    this.iPositionSum += cd.ent.iCheckNum;
                }
                else
                {
                    iResult = 0;
                    MessageDialog.Instance.ShowErrorsDialog("错误", "盘点数量处理失败，请检查或联系您的供应商！");
                    return iResult;
                }
            }
            // Reached only after a successful save, when row 0 is the one just added.
            listView.EnsureVisible(0);
            listView.Items[0].Selected = true;
            listView.Focus();
            return iResult;
        }

        #endregion
      
        /// <summary>
        /// KeyDownF2
        /// </summary>
        protected override void KeyDownF2()
        {
            base.KeyDownF2();
        }

        /// <summary>
        /// KeyDownF3
        /// </summary>
        protected override void KeyDownF3()
        {
            // F3 runs the same handler as the query link.
            this.lkbQuery_Click(null, null);
            base.KeyDownF3();
        }

        /// <summary>
        /// KeyDownF4
        /// </summary>
        protected override void KeyDownF4()
        {
            // F4 runs the same quantity change as the modify link.
            ModifyQty(null, null);
            base.KeyDownF4();
        }

        #region 修改数量

        /// <summary>
        /// 修改数量
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ModifyQty(object sender, EventArgs e)
        {
            // Changes the quantity of the selected row, optionally behind the admin password when
            // ModifyNumPW is "1". The difference between the new and the shown quantity is applied
            // to the stored total, so it works for rows showing a total (mode 1) and for rows
            // showing a single scan (mode 0).
            if (ConfigLogic.Instance.Param.ModifyNumPW.Equals("1"))
            {
                if (DialogResult.Cancel == FrmPassword.GetInstance("管理员密码", 0).ShowDialog())
                {
                    return;
                }
            }
            m_cd.Reset();
            m_cg.Reset();
            int iExistCheckNum = 0;
            ListView.SelectedIndexCollection slic = null;
            if (listView.SelectedIndices != null && listView.SelectedIndices.Count > 0)
            {
                slic = listView.SelectedIndices;
                int iIndexTmp = listView.Items[slic[0]].Index;
                FrmModifyQty frmqty = new FrmModifyQty();
                string strGdBar = listView.Items[slic[0]].SubItems[0].Text;
                m_cd.ent.strGdBar = frmqty.strBarcode = strGdBar;
                // The quantity cell is parsed as an int, so the shown value is both the dialog's
                // starting value and the baseline for the difference.
                iExistCheckNum = frmqty.iQty = Convert.ToInt32(listView.Items[slic[0]].SubItems[1].Text);
                if (DialogResult.OK == frmqty.ShowDialog())
                {
                    int iNewQty = frmqty.iQty;
                    // Returns when the quantity is unchanged, with no database call and no change
                    // to the totals.
                    if (iNewQty == iExistCheckNum)
                    {
                        return;
                    }

                    //只有当条码数量大于零的时候，修改才会生效
                    int iExistTmp = 0;
                    m_cd.GetOriginalNum(ref iExistTmp);
                    // Stored 10, a row showing 2 and a new value of 5 give a stored total of 13.
                    // In mode 1, where the row shows 10, a new value of 7 gives 7.
                    m_cd.ent.iCheckNum = iExistTmp + iNewQty - iExistCheckNum;
                    // The goods fields are read back from the row cells by position, so the cells
                    // must follow the order the add methods write; stock and price are parsed from
                    // text.
                    m_cd.ent.strGdArtNO = listView.Items[slic[0]].SubItems[2].Text;
                    m_cd.ent.strGdStyle = listView.Items[slic[0]].SubItems[3].Text;
                    m_cd.ent.strGdName = listView.Items[slic[0]].SubItems[4].Text;
                    m_cd.ent.strGdColorID = listView.Items[slic[0]].SubItems[5].Text;
                    m_cd.ent.strGdColorName = listView.Items[slic[0]].SubItems[6].Text;
                    m_cd.ent.strGdSizeID = listView.Items[slic[0]].SubItems[7].Text;
                    m_cd.ent.strGdSizeName = listView.Items[slic[0]].SubItems[8].Text;
                    m_cd.ent.strProperty1 = listView.Items[slic[0]].SubItems[9].Text;
                    m_cd.ent.strProperty2 = listView.Items[slic[0]].SubItems[10].Text;
                    m_cd.ent.iStock = Convert.ToInt32(listView.Items[slic[0]].SubItems[11].Text);
                    m_cd.ent.numGdPrice = Convert.ToDecimal(listView.Items[slic[0]].SubItems[12].Text);

                    // The result of the database call is not checked, and the totals and row are
                    // updated in any case.
                    m_cd.SqlCheckAndInsert(iExistTmp);//首先处理数据
                    this.iCheckSum -= iExistCheckNum;
                    this.iCheckSum += iNewQty;
                    this.iPositionSum -= iExistCheckNum;
                    this.iPositionSum += iNewQty;
                    // A new quantity of 0 removes the row, and in mode 1 also its list entry at
                    // the same index, then returns before the F17 check below.
                    if (iNewQty == 0)
                    {
                        listView.Items.RemoveAt(iIndexTmp);
                        if (GlobalRunConfig.GetInstance().iScanDisplayWay == 1)
                        {
                            list.RemoveAt(iIndexTmp);
                        }
                        CheckListCounterAndShowSta();
                        return;
                    }
                    else
                    {
                        if (GlobalRunConfig.GetInstance().iScanDisplayWay == 1)
                        {
                            list[iIndexTmp].iNum = iNewQty;
                        }
                        listView.Items[iIndexTmp].SubItems[1].Text = string.Format("{0}", iNewQty);
                        listView.EnsureVisible(iIndexTmp);
                        listView.Items[iIndexTmp].Selected = true;
                        listView.Focus();
                        CheckListCounterAndShowSta();
                    }
                }
                // Reached when the dialog was not confirmed or the quantity changed to a non-zero
                // value.
                if (GlobalRunConfig.GetInstance().iIsF17 == 1)
                {
                    this.Close();
                }
            }
            else
            {
                // Shown when no row is selected.
                System.Windows.Forms.MessageBox.Show("请先选中一行。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region 商品列表数据初始化和行计数

        /// <summary>
        /// DelayLoad
        /// </summary>
        protected override void DelayLoad()
        {
            InitInterface();
           
            base.DelayLoad();
        }

        /// <summary>
        /// 初始化ListView的内容
        /// </summary>
        public void InitInterface()
        {
            // Builds the columns and loads stored records. ImportStr needs at least 13 items, or
            // an exception is thrown before any column is added. Only the barcode and quantity
            // columns get a width, and the other eleven stay at width 0 so their cells remain
            // readable by index while hidden.
            string[] strConfig = ConfigLogic.Instance.Param.ImportStr.Split(',');
            string[] strTitleConfig = ConfigLogic.Instance.Param.ExportStr.Split(',');
            if (strConfig.Length < 13)
            {
                throw new Exception("系统导入系统数配置错误");
            }
            // On a 240 px list the barcode column is 240*4/5-23 = 169 px wide and the quantity
            // column 48 px.
            listView.Columns.Add(strTitleConfig[3], ((listView.Width * 4 / 5) - 23), HorizontalAlignment.Left);
            listView.Columns.Add("数量", listView.Width / 5, HorizontalAlignment.Left);
            listView.Columns.Add(strConfig[2], 0, HorizontalAlignment.Left);
            listView.Columns.Add(strConfig[3], 0, HorizontalAlignment.Left);
            listView.Columns.Add(strConfig[4], 0, HorizontalAlignment.Left);
            listView.Columns.Add(strConfig[5], 0, HorizontalAlignment.Left);
            listView.Columns.Add(strConfig[6], 0, HorizontalAlignment.Left);
            listView.Columns.Add(strConfig[7], 0, HorizontalAlignment.Left);
            listView.Columns.Add(strConfig[8], 0, HorizontalAlignment.Left);
            listView.Columns.Add(strConfig[9], 0, HorizontalAlignment.Left);
            listView.Columns.Add(strConfig[10], 0, HorizontalAlignment.Left);
            listView.Columns.Add(strConfig[11], 0, HorizontalAlignment.Left);
            listView.Columns.Add(strConfig[12], 0, HorizontalAlignment.Left);

            List<CheckDetailEntity> listTmp = new List<CheckDetailEntity>();

            // The delegate fills listTmp with up to iDisplayRows records and writes both totals
            // straight into the form fields through ref; the loop below then reads listTmp.
            AsyncExecuteForm.Show("加载原单数据", "正在加载数据，请稍等...", delegate(AsyncExecuteForm exe)
            {
                CheckDetail cd = new CheckDetail();
                //用于查询的数据库条件值
                cd.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
                cd.ent.strCheckID = strCheckID;
                cd.ent.strPositionID = strPositionID;

                cd.GetSpecifiedCounterRecords(listTmp, GlobalRunConfig.GetInstance().iDisplayRows);
                cd.GetSpecifiedSum(ref this.iCheckSum,ref this.iPositionSum);
                exe.SetMessage("加载完成");
            }, null);
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            int i = 0;
            for (i = 0; i < listTmp.Count; i++)
            {
                ListViewItem li = new ListViewItem(listTmp[i].strGdBar);
                li.SubItems.Add(listTmp[i].iCheckNum.ToString());
                li.SubItems.Add(listTmp[i].strGdArtNO);
                li.SubItems.Add(listTmp[i].strGdStyle);
                li.SubItems.Add(listTmp[i].strGdName);
                li.SubItems.Add(listTmp[i].strGdColorID);
                li.SubItems.Add(listTmp[i].strGdColorName);
                li.SubItems.Add(listTmp[i].strGdSizeID);
                li.SubItems.Add(listTmp[i].strGdSizeName);
                li.SubItems.Add(listTmp[i].strProperty1);
                li.SubItems.Add(listTmp[i].strProperty2);
                li.SubItems.Add(listTmp[i].iStock.ToString());
                li.SubItems.Add(listTmp[i].numGdPrice.ToString());

                // Rows keep the order of the query, and in mode 1 list entries are added in the
                // same order so both stay index-aligned.
                listView.Items.Insert(i, li);
                if (GlobalRunConfig.GetInstance().iScanDisplayWay == 1)
                {
                    CheckListEntity clEntity = new CheckListEntity();
                    clEntity.strBar = listTmp[i].strGdBar;
                    clEntity.iNum = listTmp[i].iCheckNum;
                    list.Add(clEntity);
                }
            }

            CheckListCounterAndShowSta();
            listTmp.Clear();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// CheckListCounterAndShowSta
        /// </summary>
        public void CheckListCounterAndShowSta()
        {
            // ExportStr items 1 and 2 label the check total and the position total.
            this.lbQty.Text = string.Format(" {0}数量：{1}   {2}数量：{3}",
                ConfigLogic.Instance.Param.ExportStr.Split(',')[1], iCheckSum,
                ConfigLogic.Instance.Param.ExportStr.Split(',')[2], iPositionSum);

            //对一次性处理商品明细
            if (this.listView.Items.Count > GlobalRunConfig.GetInstance().iDisplayRows + 4)
            {
                int i = 0;
                i = this.listView.Items.Count;
                for (; i > GlobalRunConfig.GetInstance().iDisplayRows; i--)
                {
                    this.listView.Items.RemoveAt(i - 1);
                    if (GlobalRunConfig.GetInstance().iScanDisplayWay == 1)
                    {
                        this.list.RemoveAt(i - 1);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// lkbModify_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void lkbModify_Click(object sender, EventArgs e)
        {
            ModifyQty(null, null);
        }

        /// <summary>
        /// 行选change条码则显示条码、名称、盘点数量
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fills the detail labels from the selected row. The walk starts at flag 2, and each
            // shown flag except 4 writes "caption: value" into the next label, with the value
            // taken from the column of the same index. Flag 4 writes the name label instead.
            ListView.SelectedIndexCollection slic = null;
            if (listView.SelectedIndices != null && listView.SelectedIndices.Count > 0)
            {
                slic = listView.SelectedIndices;
                int iIndexTmp = listView.Items[slic[0]].Index;
                int j = 0;
                int index = 0;
                // The loop also stops once every label is filled, so it may end before reaching
                // flag 4.
                for (index = 2; index < arrDisplayItem.Length && j < listLableName.Count; index++)
                {
                    if (arrDisplayItem[index].Equals("1"))
                    {
                        if (index == 4)
                        {
                            this.lbName.Text = "名称: " + listView.Items[iIndexTmp].SubItems[index].Text;
                        }
                        else
                        {
                            labels[j].Text = listLableName[j] + ": " + listView.Items[iIndexTmp].SubItems[index].Text;
                            j++;
                        }
                    }
                }
                // Covers that early stop: with only flags 2 and 4 shown, the one label is filled
                // at flag 2, the loop ends at index 3, and the name is filled here.
                if (index < 5 && arrDisplayItem[4].Equals("1"))
                {
                    this.lbName.Text = "名称: " + listView.Items[iIndexTmp].SubItems[4].Text;
                }
            }
        }

        /// <summary>
        /// 手动输入条码校验
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void tbBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys other than letters, digits, backspace (char 8) and the listed symbols are
            // marked handled, so they never reach the box.
            if (!char.IsDigit(e.KeyChar) && !char.IsLetter(e.KeyChar) && e.KeyChar != '-' && e.KeyChar != '_' && e.KeyChar != (char)8 && e.KeyChar != '#' && e.KeyChar != '*' && e.KeyChar != '~' && e.KeyChar != ' ' && e.KeyChar != '/' && e.KeyChar != '.' && e.KeyChar != '|' && e.KeyChar != '+' && e.KeyChar != '=')
            {
                e.Handled = true;
                return;
            }
        }

         /// <summary>
        /// OK响应
        /// </summary>
        /// <param name="sender">触发者</param>
        /// <param name="e">参数</param>
        private void tspOK_Click(object sender, EventArgs e)
        {
            // The on-screen OK button takes the same path as the hardware OK key.
            this.KeyDownOK();
        }

         #region 单品查询
        /// <summary>
        /// lkbQuery_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void lkbQuery_Click(object sender, EventArgs e)
        {
            // Opens the goods query for this check and position. Afterwards it looks up the stored
            // record of the barcode the query form returns, and shows it if its quantity is
            // non-zero. The totals are not changed, since the record is already stored.
            FrmQueryGoods frm = new FrmQueryGoods();
            frm.strCheckID = lbCheckID.Text;
            frm.strPositionID = lbPositionID.Text;
            frm.ShowDialog();
            // If the F17 flag was set during the query, this form closes, but the lookup below
            // still runs.
            if (GlobalRunConfig.GetInstance().iIsF17 == 1)
            {
                this.Close();
            }
            //用于查询的数据库条件值
            CheckDetail cd = new CheckDetail();
            cd.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
            cd.ent.strCheckID = strCheckID;
            cd.ent.strPositionID = strPositionID;
            cd.ent.strGdBar = frm.strBar;
            CheckDetailEntity cents = new CheckDetailEntity();
            cd.GetSpeCheckRecord(cents);

            int iIndex = -1;
            string strBarTmp = cd.ent.strGdBar;
            iIndex = list.FindIndex(delegate(CheckListEntity en) { return en.strBar.CompareTo(strBarTmp) == 0; });

            // A barcode already in list is only scrolled to and selected. Since list is filled
            // only in mode 1, in mode 0 each query that finds a record adds a new top row.
            if (cents.iCheckNum != 0 && cents.strGdBar!=null)
            {
                if (iIndex == -1)
                {
                    ListViewItem li = new ListViewItem(cd.ent.strGdBar);
                    CheckListEntity newcle = new CheckListEntity();
                    li.SubItems.Add(cents.iCheckNum.ToString());
                    li.SubItems.Add(cents.strGdArtNO);
                    li.SubItems.Add(cents.strGdStyle);
                    li.SubItems.Add(cents.strGdName);
                    li.SubItems.Add(cents.strGdColorID);
                    li.SubItems.Add(cents.strGdColorName);
                    li.SubItems.Add(cents.strGdSizeID);
                    li.SubItems.Add(cents.strGdSizeName);
                    li.SubItems.Add(cents.strProperty1);
                    li.SubItems.Add(cents.strProperty2);
                    li.SubItems.Add(cents.iStock.ToString());
                    li.SubItems.Add(cents.numGdPrice.ToString());

                    listView.Items.Insert(0, li);

                    listView.EnsureVisible(0);
                    listView.Items[0].Selected = true;
                    listView.Focus();

                    newcle.strBar = cd.ent.strGdBar;
                    newcle.iNum = cd.ent.iCheckNum;
                    if (GlobalRunConfig.GetInstance().iScanDisplayWay == 1)
                    {
                        list.Insert(0, newcle);
                    }
                }
                else
                {
                    listView.EnsureVisible(iIndex);
                    listView.Items[iIndex].Selected = true;
                    listView.Focus();
                }
            }
        }
        #endregion

        /// <summary>
        /// 析构
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container when present, then lets the base form release its
            // own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region 窗体初始化
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.lbCheckID = new System.Windows.Forms.Label();
            this.lbPosition = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbCheckNO = new System.Windows.Forms.Label();
            this.lbPositionID = new System.Windows.Forms.Label();
            this.listView = new System.Windows.Forms.ListView();
            this.tbBarcode = new System.Windows.Forms.TextBox();
            this.lbQty = new System.Windows.Forms.Label();
            this.lkbModify = new System.Windows.Forms.LinkLabel();
            this.lbName = new System.Windows.Forms.Label();
            this.lkbQuery = new System.Windows.Forms.LinkLabel();
         
         
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tspBottom
            // 
            this.tspBottom.Controls.Add(this.lkbModify);
            this.tspBottom.Controls.Add(this.lkbQuery);
            this.tspBottom.Controls.SetChildIndex(this.tspOK, 0);
            this.tspBottom.Controls.SetChildIndex(this.lkbQuery, 0);
            this.tspBottom.Controls.SetChildIndex(this.lkbModify, 0);
            this.tspBottom.Controls.SetChildIndex(this.tspExit, 0);
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "商品扫描";

            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspOK.Location = new System.Drawing.Point(0, 0);
            this.tspOK.TabIndex = 2;
            this.tspOK.Click += new System.EventHandler(this.tspOK_Click);
            // 
            // tspExit
            // 
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspExit.Location = new System.Drawing.Point(201, 0);
            this.tspExit.TabIndex = 3;

            // 
            // tspContent
            // 
            this.tspContent.Controls.Add(this.listView);
            this.tspContent.Controls.Add(this.lbName);
            this.tspContent.Controls.Add(this.lbQty);
            this.tspContent.Controls.Add(this.tbBarcode);
            this.tspContent.Controls.Add(this.lbPositionID);
            this.tspContent.Controls.Add(this.lbCheckID);
            this.tspContent.Controls.Add(this.label3);
            this.tspContent.Controls.Add(this.lbPosition);
            this.tspContent.Controls.Add(this.lbCheckNO);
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
            this.topTime.Text = "20:25";

            // 
            // lbCheckID
            // 
            this.lbCheckID.ForeColor = System.Drawing.Color.White;
            this.lbCheckID.Location = new System.Drawing.Point(40, 2);
            this.lbCheckID.Name = "lbCheckID";
            this.lbCheckID.Size = new System.Drawing.Size(83, 13);
            // 
            // lbPosition
            // 
            this.lbPosition.ForeColor = System.Drawing.Color.White;
            this.lbPosition.Location = new System.Drawing.Point(123, 2);
            this.lbPosition.Name = "lbPosition";
            this.lbPosition.Size = new System.Drawing.Size(53, 19);
            this.lbPosition.Text = "货位：";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(1, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 18);
            this.label3.Text = "条码：";
            // 
            // lbCheckNO
            // 
            this.lbCheckNO.ForeColor = System.Drawing.Color.White;
            this.lbCheckNO.Location = new System.Drawing.Point(1, 2);
            this.lbCheckNO.Name = "lbCheckNO";
            this.lbCheckNO.Size = new System.Drawing.Size(53, 19);
            this.lbCheckNO.Text = "编号：";
            // 
            // lbPositionID
            // 
            this.lbPositionID.ForeColor = System.Drawing.Color.White;
            this.lbPositionID.Location = new System.Drawing.Point(163, 2);
            this.lbPositionID.Name = "lbPositionID";
            this.lbPositionID.Size = new System.Drawing.Size(74, 14);
            // 
            // listView
            // 
            this.listView.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.listView.FullRowSelect = true;
            this.listView.MultiSelect = false; // one selected row, as the device's list has
            this.listView.Location = new System.Drawing.Point(0, 42);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(240, 207);
            this.listView.TabIndex = 1;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // tbBarcode
            // 
            this.tbBarcode.Location = new System.Drawing.Point(34, 18);
            this.tbBarcode.MaxLength = 36;
            this.tbBarcode.Name = "tbBarcode";
            this.tbBarcode.Size = new System.Drawing.Size(200, 23);
            this.tbBarcode.TabIndex = 0;
            this.tbBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbBarcode_KeyPress);
            // 
            // lbQty
            // 
            this.lbQty.ForeColor = System.Drawing.Color.White;
            this.lbQty.Location = new System.Drawing.Point(0, 252);
            this.lbQty.Name = "lbQty";
            this.lbQty.Size = new System.Drawing.Size(239, 17);
            // 
            // lkbModify
            // 
            this.lkbModify.BackColor = System.Drawing.Color.FromArgb(10, 10, 175);
            this.lkbModify.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lkbModify.ForeColor = System.Drawing.Color.White;
            this.lkbModify.Location = new System.Drawing.Point(126, 4);
            this.lkbModify.Name = "lkbModify";
            this.lkbModify.Size = new System.Drawing.Size(79, 22);
            this.lkbModify.TabIndex = 4;
            this.lkbModify.Text = "F4修改数量";
            this.lkbModify.Click += new System.EventHandler(this.lkbModify_Click);
            // 
            // lbName
            // 
            this.lbName.ForeColor = System.Drawing.Color.Maroon;
            this.lbName.Location = new System.Drawing.Point(3, 46);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(236, 10);
            // 
            // lkbQuery
            // 
            this.lkbQuery.BackColor = System.Drawing.Color.FromArgb(10, 10, 175);
            this.lkbQuery.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lkbQuery.ForeColor = System.Drawing.Color.White;
            this.lkbQuery.Location = new System.Drawing.Point(51, 4);
            this.lkbQuery.Name = "lkbQuery";
            this.lkbQuery.Size = new System.Drawing.Size(79, 22);
            this.lkbQuery.TabIndex = 5;
            this.lkbQuery.Text = "F3单品查询";
            this.lkbQuery.Click += new System.EventHandler(this.lkbQuery_Click);
           
            // 
            // FrmScanDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmScanDetail";
            this.Text = "FrmScanDetail";
            
            
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
