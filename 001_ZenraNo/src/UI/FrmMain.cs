/*
 * Main menu form of the handheld app. On load it initializes the system and scanner and copies
 * verify, length and barcode-split settings from the database into the shared GlobalRunConfig
 * singleton. Its buttons open the scanning, statistics, config, export, delete and import forms
 * modally. After each child form closes, the handler closes this form as well when
 * GlobalRunConfig.iIsF17 equals EIsF17.ok, then refreshes the import button's visibility from
 * config. DelayLoad applies a pending SQL script to both databases, sets the rights level and
 * builds the title; m_isExiting keeps device shutdown from running twice between KeyDownF17 and
 * OnClosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ZenbeNia.ControlLib;
using ZenbeNia.Utility;
using ZenbeNia.Device.Scan;
using ZenbeNia.Device.Core;
using ZenbeNia.Device.Net;
using ZenraNo.Config;
using ZenraNo.DataBusiness;
using ZenraNo.DataUtility;
using ZenraNo.DBAccess;
using ZenraNo.UI.Configure;
using ZenraNo.UI.Scan;
using ZenraNo.UI.Statistics;
using ZenraNo.UI.Others;
using ZenraNo.UI.Import;

using ZenbeNia.ControlLib.Transparent;

namespace ZenraNo.UI
{
    public partial class FrmMain : BasicForm
    {
        /// <summary>
        /// Shutdown state: 0 while running, 1 once OnClosing has released Scanner and Sys, 2 when
        /// KeyDownF17 released them itself before closing.
        /// </summary>
        int m_isExiting = 0;
        /// <summary>
        /// When false, DelayLoad skips the time-setting dialog even if the SetTime config is "1";
        /// it is public so other code can clear it.
        /// </summary>
        public bool bFlag = true;
        /// <summary>
        /// Tick count of the last F4 press, or of form construction before any press;
        /// DispalyAllFunctions accepts key 106 only within 1000 ms of it.
        /// </summary>
        int iTimeInter = Environment.TickCount;
        public FrmMain()
        {
            InitializeComponent();
            // The delay timer starts disabled, and its Tick handler also turns it off, so it fires
            // at most once each time it is enabled.
            this.timerDelayLoad.Enabled = false;
        }
        protected override void HelpF1()
        {
            // Help lines are joined with "\r" and shown in a modal FrmHelp dialog.
            StringBuilder str = new StringBuilder();
            str.Append("按键说明：");
            str.Append("\r");
            str.Append("    【OK】：进入选中焦点模块;");
            str.Append("\r");
            str.Append("    【其他】设置系统时间:双击右下的时间进行设置;");
            str.Append("\r");
            str.Append("    【R】：返回;");

            FrmHelp.GetInstance("菜单系统帮助", str.ToString()).ShowDialog();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Layout is suspended while AutoResolution rescales the controls and the bottom
            // buttons are switched on, then resumed at the end of OnLoad.
            this.SuspendLayout();
            AutoResolution.Resolution(this.Controls);
            ValidEncrypt.SetSysMaxVolume();
            this.tspOK.Visible = true;
            this.tspOK.Enabled = true;
            this.tspExit.Visible = true;
            this.tspExit.Enabled = true;
            // The wait cursor covers InitParams, which initializes devices and reads several
            // settings tables synchronously on the UI thread.
            Cursor.Current = Cursors.WaitCursor;
            InitParams();
            ValidEncrypt.FunctionTag((int)EFunctionTag.MainLoad);
            Cursor.Current = Cursors.Default;

            // Starts the clock that rewrites tspOK's text every second; OnClosing stops it again.
            this.timerTime.Enabled = true;
            this.ResumeLayout();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // At 1 a previous close already ran this cleanup, so nothing is repeated.
            if (m_isExiting == 1) return;
            timerTime.Enabled = false;
            timerDelayLoad.Enabled = false;
            // At 2 KeyDownF17 already released Scanner and Sys, so only the timers are stopped.
            if (m_isExiting == 2) return;
            // The flag is set before the devices are released, so a close that re-enters this
            // method returns at the first check.
            m_isExiting = 1;
            Scanner.Deinitilize();
            Sys.Deinitilize();
        }

        protected override void KeyDownF17()
        {
            // Both the global config flag and FrmLogin's static flag are set to 1 before the
            // devices are released.
            GlobalRunConfig.GetInstance().iIsF17 = 1;
            FrmLogin.iIsF17 = 1;
            Scanner.Deinitilize();
            Sys.Deinitilize();
            // Setting 2 before Close tells OnClosing that the devices are already released, so it
            // stops the timers and returns.
            m_isExiting = 2;
            this.Close();
            base.KeyDownF17();
        }

        /// <summary>
        /// 检查配置文件是否存在
        /// </summary>
        private int CheckSDFFilesAndProcess()
        {
            // Returns 0 when the main database file is missing or any step throws, and 1
            // otherwise; when only the second database file is missing, PD.sdf from the
            // executable's folder is copied into its place first.
            try
            {
                // Executable folder, taken from the assembly's CodeBase URI converted to a local
                // path.
                string strFolderPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);
                // Each database path is the DAL's AbsolutePath concatenated directly with its file
                // name, so AbsolutePath must end with a separator.
                string strSDFDestPath = DBAccess.DBAccess.DALDir.AbsolutePath + DBAccess.DBAccess.DALDir.SqlceDatabaseName;
                string strSDFInDestPath = DBAccess.DBAccess.DALIndir.AbsolutePath + DBAccess.DBAccess.DALIndir.SqlceDatabaseName;

                if (!File.Exists(strSDFDestPath))
                {
                    return 0;
                }

                if (!File.Exists(strSDFInDestPath))
                {
                    File.Copy(string.Format("{0}\\PD.sdf", strFolderPath), strSDFInDestPath);
                    return 1;
                }

            }
            catch (Exception ex)
            {
                return 0;
            }
            return 1;
        }

        private void CloseWifi()
        {
            WifiUtility.CloseWifiNet();
        }

        private void InitParams()
        {
            // Sys and Scanner are started here and released in OnClosing or KeyDownF17.
            Sys.Initilize();
            Scanner.Initilize();
            // The comparison is exact: only the string "1" closes WiFi.
            if (ConfigLogic.Instance.Param.IsCloseWifi.Equals("1"))
            {
                // WiFi is closed on a separate thread so loading the menu does not wait for it.
                System.Threading.Thread wifi = new System.Threading.Thread(new System.Threading.ThreadStart(CloseWifi));
                wifi.Start();
            }

            // Shows or hides the import button and its label from config before the menu is
            // displayed.
            ConfigImport();

            //读取校验方式
            VerifyWay.GetInstance().GetVerifyWay();
            // Each VerifyWayEntity's iItem puts a category in its tens digit and an option in its
            // units digit, and Find takes the first entry of a category: iItem 13 is category 1
            // with option 13 % 10 = 3. Categories 1, 2, 4 and 6 are read without a null check, so
            // the list must hold an entry for each.
            GlobalRunConfig.GetInstance().iBarVerifyWay = VerifyWay.GetInstance().listVeri.Find(delegate(VerifyWayEntity en) { return en.iItem / 10 == 1; }).iItem % 10;
            // For category 2 the option is iItem % 20, which for 20 to 29 equals the units digit,
            // so 21 gives 1.
            GlobalRunConfig.GetInstance().iSingleBarVerify = VerifyWay.GetInstance().listVeri.Find(delegate(VerifyWayEntity en) { return en.iItem / 10 == 2; }).iItem % 20;
            
            // Categories 3 and 5 are optional: without an entry, the related GlobalRunConfig
            // values keep what they held. When present, their strValue must parse as an integer.
            VerifyWayEntity verityEnt = VerifyWay.GetInstance().listVeri.Find(delegate(VerifyWayEntity en) { return en.iItem / 10 == 3; });
            if (verityEnt != null)
            {
                // For example iItem 32 with strValue "8" gives display way 2 and 8 rows.
                GlobalRunConfig.GetInstance().iScanDisplayWay = verityEnt.iItem % 30;
                GlobalRunConfig.GetInstance().iDisplayRows = Convert.ToInt32(verityEnt.strValue);
            }

            // For example iItem 41 gives 41 % 40 = 1.
            GlobalRunConfig.GetInstance().iScanInputQty = VerifyWay.GetInstance().listVeri.Find(delegate(VerifyWayEntity en) { return en.iItem / 10 == 4; }).iItem % 40;
            verityEnt = VerifyWay.GetInstance().listVeri.Find(delegate(VerifyWayEntity en) { return en.iItem / 10 == 5; });
            if (verityEnt != null)
            {
                GlobalRunConfig.GetInstance().iCurTailWay = verityEnt.iItem % 50;
                GlobalRunConfig.GetInstance().iCurTailLen = Convert.ToInt32(verityEnt.strValue);
            }

            // For example iItem 60 gives 60 % 60 = 0.
            GlobalRunConfig.GetInstance().iBarOutIn = VerifyWay.GetInstance().listVeri.Find(delegate(VerifyWayEntity en) { return en.iItem / 10 == 6; }).iItem % 60;

            // GetInUsage loads the length setting in use into lengthSet.ent, whose fields are
            // copied one by one into the existing shared object rather than replacing it.
            LengthSet lengthSet = new LengthSet();
            lengthSet.GetInUsage();
            GlobalRunConfig.GetInstance().lengthSetEngtity.iItem = lengthSet.ent.iItem;
            GlobalRunConfig.GetInstance().lengthSetEngtity.iLen1 = lengthSet.ent.iLen1;
            GlobalRunConfig.GetInstance().lengthSetEngtity.iLen2 = lengthSet.ent.iLen2;
            GlobalRunConfig.GetInstance().lengthSetEngtity.iLen3 = lengthSet.ent.iLen3;
            GlobalRunConfig.GetInstance().lengthSetEngtity.iLen4 = lengthSet.ent.iLen4;
            GlobalRunConfig.GetInstance().lengthSetEngtity.iLen5 = lengthSet.ent.iLen5;
            GlobalRunConfig.GetInstance().lengthSetEngtity.iLen6 = lengthSet.ent.iLen6;
            GlobalRunConfig.GetInstance().lengthSetEngtity.iLenMin = lengthSet.ent.iLenMin;
            GlobalRunConfig.GetInstance().lengthSetEngtity.iLenMax = lengthSet.ent.iLenMax;

            // The barcode split setting in use is copied field by field the same way, including
            // both separator strings.
            BarSplitSet barSet = new BarSplitSet();
            barSet.GetInUsage();
            GlobalRunConfig.GetInstance().barSplitSet.iItem = barSet.entLen.iItem;
            GlobalRunConfig.GetInstance().barSplitSet.iArtNO = barSet.entLen.iArtNO;
            GlobalRunConfig.GetInstance().barSplitSet.iArtNOSerial = barSet.entLen.iArtNOSerial;
            GlobalRunConfig.GetInstance().barSplitSet.iStyle = barSet.entLen.iStyle;
            GlobalRunConfig.GetInstance().barSplitSet.iStyleSerial = barSet.entLen.iStyleSerial;
            GlobalRunConfig.GetInstance().barSplitSet.iColor = barSet.entLen.iColor;
            GlobalRunConfig.GetInstance().barSplitSet.iColorSerial = barSet.entLen.iColorSerial;
            GlobalRunConfig.GetInstance().barSplitSet.iSize = barSet.entLen.iSize;
            GlobalRunConfig.GetInstance().barSplitSet.iSizeSerial = barSet.entLen.iSizeSerial;
            GlobalRunConfig.GetInstance().barSplitSet.strSeparator1 = barSet.entLen.strSeparator1;
            GlobalRunConfig.GetInstance().barSplitSet.strSeparator2 = barSet.entLen.strSeparator2;
        }

        protected override void DelayLoad()
        {
            // Loads the stored password of user level 1 through GetSpePassword; its return value
            // in iRet is overwritten below without being checked.
            Users ent = new Users();
            ent.ent.iUserLevel = 1;
            int iRet = ent.GetSpePassword();
            // iRightLevel becomes 2 only if both the stored password and the ConfigureItem setting
            // make ValidTSJJ with arguments 6 and 1 return 1; btnScan_Click_1 refuses to open
            // scanning at level 2.
            if (ValidEncrypt.ValidTSJJ(Encoding.ASCII.GetBytes(ent.ent.strPassword), 6, 1) == 1
                && ValidEncrypt.ValidTSJJ(Encoding.ASCII.GetBytes(ConfigLogic.Instance.Param.ConfigureItem), 6, 1) == 1)
            {
                GlobalRunConfig.GetInstance().iRightLevel = 2;
            }
            else
            {
                GlobalRunConfig.GetInstance().iRightLevel = 0;
            }

            // A Script.txt next to the executable holds pending SQL statements that are applied
            // here at startup.
            string sFilePath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            string sFileScriptPath = sFilePath + @"\Script.txt";
            if (File.Exists(sFileScriptPath))
            {
                try
                {
                    // The backup name appends year, month and day without zero padding, and the
                    // copy overwrites an earlier backup with the same name; the BackDB folder must
                    // already exist.
                    string sBackDir = string.Format(@"{0}\BackDB\Script_Back_{1}{2}{3}.txt", sFilePath, DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                    File.Copy(sFileScriptPath, sBackDir, true);
                    StreamReader sr = new StreamReader(sFileScriptPath, Encoding.Default);
                    String line = sr.ReadToEnd();
                    sr.Close();
                    string szAllSql = string.Format("{0}", line);
                    // The script is split on every ';', and blank pieces, such as the one after a
                    // final semicolon, are skipped.
                    string[] sqlAll = szAllSql.Split(';');
                    foreach (string strSql in sqlAll)
                    {
                        if (strSql.Trim().Length > 0)
                        {
                            // Each statement runs against both databases, and both are saved after
                            // every statement, so a failure midway leaves the earlier statements
                            // applied.
                            DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSql);
                            DBAccess.DBAccess.DALIndir.ExecuteNonQuery(strSql);
                            DBAccess.DBAccess.DALDir.Save();
                            DBAccess.DBAccess.DALIndir.Save();
                        }
                    }
                    // Deleting the script makes it run once; if any statement throws, the file
                    // stays and is applied again on the next start.
                    File.Delete(sFileScriptPath);
                }
                catch (Exception ex)
                {
                    // The error is logged, then rethrown to the caller.
                    Log.WriteLog("更新数据库脚本出错:", ex.Message);
                    throw ex;
                }
            }

            byte[] btInfo = new byte[128];
            // Fills a 128-byte buffer from GetExeFileInfo; a return of 0 leaves the title as the
            // shop name and returns early, skipping the time dialog and base.DelayLoad.
            iRet = ValidEncrypt.GetExeFileInfo(1, btInfo, 128);
            if (iRet == 0)
            {
                lblTopTitle.Text = ConfigLogic.Instance.Param.ShopName;
                return;
            }

            string sInfo = Encoding.Default.GetString(btInfo, 0, btInfo.Length);
            // NUL padding from the fixed-size buffer is trimmed off both ends.
            string szVersion = sInfo.Trim('\0');

            string[] strVersion = szVersion.Split('.');
            if (strVersion.Length == 4)
            {
                szVersion = "V" + strVersion[0] + "." + strVersion[1];
            }
            lblTopTitle.Text = ConfigLogic.Instance.Param.ShopName + szVersion;
            // With SetTime "1" and bFlag true, the time dialog opens modally before base.DelayLoad
            // runs.
            if (ConfigLogic.Instance.Param.SetTime.Equals("1") && bFlag)
            {
                ZenbeNia.ControlLib.AppForm.SetTimeForm frm = new ZenbeNia.ControlLib.AppForm.SetTimeForm();
                frm.ShowDialog();
                frm.Close();
            }
            base.DelayLoad();
        }

        protected override void KeyDownOK()
        {
            base.KeyDownOK();
        }

        protected override void KeyDownF2()
        {
            // F2 only sounds a beep through ValidEncrypt with argument 32.
            ValidEncrypt.SysMessageBeep(32);
        }

        protected override void Scan()
        {
            base.Scan();
        }

        protected override void KeyDownF4()
        {
            // Records when F4 was pressed, which opens the one-second window for key 106.
            iTimeInter = Environment.TickCount;
        }

        /// <summary>
        /// 测试验证算法与相关加解密算法
        /// </summary>
        public void TestValid()
        {
            // Runs ValidTSJJ on a fixed digit string, sends it through EncryptAll and DecryptAll,
            // and shows each buffer, the check result and the Generator output in info dialogs.
            int iRet = 0;
            string szTest = "37783682";
            byte[] sTest = new byte[360];
            // GetBytes replaces the 360-byte array with a new array sized to the string.
            sTest = Encoding.ASCII.GetBytes(szTest);

            iRet = ValidEncrypt.ValidTSJJ(sTest, 2, 1);

            byte[] paraCBC = new byte[1024];
            ValidEncrypt.EncryptAll(sTest, paraCBC, 1024);
            MessageDialog.Instance.ShowInfoDialog("TitleEncryptAll", Encoding.Default.GetString(paraCBC, 0, paraCBC.Length));
            ValidEncrypt.DecryptAll(paraCBC, sTest, 360);
            MessageDialog.Instance.ShowInfoDialog("TitleDecryptAll", Encoding.Default.GetString(sTest, 0, sTest.Length));

            MessageDialog.Instance.ShowInfoDialog("Title", iRet.ToString());
            byte[] sParam = new byte[360];
            ValidEncrypt.Generator(sParam, 360);
            MessageDialog.Instance.ShowInfoDialog("TitleGenerator", Encoding.Default.GetString(sParam, 0, sParam.Length));
        }

        private void btnScan_Click(object sender, EventArgs e)
        {

        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            MessageDialog.Instance.ShowInfoDialog("Title", "btnConfig_Click");
        }

        private void button1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnConfig_Click_1(object sender, EventArgs e)
        {
            // The config form opens only after the admin password dialog returns OK; the exit
            // check and the visibility refresh run either way.
            if (FrmPassword.GetInstance("管理员密码", 0).ShowDialog() == DialogResult.OK)
            {
                FrmSysConfig frm = new FrmSysConfig();
                frm.ShowDialog();
            }
            // If a child form set the F17 flag, the main menu closes too.
            if (GlobalRunConfig.GetInstance().iIsF17 == (int)EIsF17.ok)
            {
                this.Close();
            }
            // Visibility is refreshed because the config form may have changed IsImportBasedata.
            ConfigImport();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            FrmImport frm = new FrmImport();
            frm.ShowDialog();
            if (GlobalRunConfig.GetInstance().iIsF17 == (int)EIsF17.ok)
            {
                this.Close();
            }
            ConfigImport();
        }

        private void ConfigImport()
        {
            // Only "0" hides the import button and its label; any other value shows them.
            if (ConfigLogic.Instance.Param.IsImportBasedata.Equals("0"))
            {
                btnImport.Visible = false;
                btnImport.Enabled = false;
                lbImport.Visible = false;
                lbImport.Enabled = false;
            }
            else
            {
                btnImport.Visible = true;
                btnImport.Enabled = true;
                lbImport.Visible = true;
                lbImport.Enabled = true;
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            FrmExport frm = new FrmExport();
            frm.ShowDialog();
            if (GlobalRunConfig.GetInstance().iIsF17 == (int)EIsF17.ok)
            {
                this.Close();
            }
            ConfigImport();
        }

        /// <summary>
        /// The first row of ExportSetInfo drives the export: columns 0 to 15 hold a position for
        /// each of the 16 fields, where 0 leaves a field out, column 17 holds the separator and
        /// column 18 holds whether a header line is written.
        /// </summary>
        public void ExportData()
        {
            char cSeparator;
            if (DialogResult.No == MessageDialog.Instance.ShowQuentionDialog("提示", "是否要导出数据?")) { return; }
            DataTable dt = new DataTable();
            dt = DBAccess.DBAccess.DALDir.ExecuteTable("select * from ExportSetInfo");
            if (dt.Rows.Count < 1)
            {
                MessageDialog.Instance.ShowInfoDialog("提示", "请先配置导出项");
                return;
            }
            // The export folder sits under the executable's directory and is created when missing.
            string exportPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + "\\盘点导出单";
            if (!Directory.Exists(exportPath))
            {
                Directory.CreateDirectory(exportPath);
            }
            SaveFileDialog df = new SaveFileDialog();
            df.InitialDirectory = exportPath;
            df.Filter = "txt Files(*.txt)|*.txt";
            df.FileName = "盘点单12";
            if (df.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // ".txt" is appended to the chosen name for both the existence check and the writer;
            // replacing an existing file needs an explicit Yes, since No is the default button.
            if (File.Exists(df.FileName + ".txt") && DialogResult.No ==
                MessageBox.Show("文件已存在，是否替换？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                return;
            }
            StreamWriter writer = new StreamWriter(df.FileName + ".txt", false, Encoding.Default);
            List<string> strOriListName = new List<string>();
            strOriListName.Add("a.ShopID");
            strOriListName.Add("a.CheckID");
            strOriListName.Add("a.PositionID");
            strOriListName.Add("a.GdBar");
            strOriListName.Add("a.GdArtNO");
            strOriListName.Add("a.GdStyle");
            strOriListName.Add("b.GdName");
            strOriListName.Add("a.GdColorID");
            strOriListName.Add("b.GdColorName");
            strOriListName.Add("a.GdSizeID");
            strOriListName.Add("b.GdSizeName");
            strOriListName.Add("b.Property1");
            strOriListName.Add("b.Property2");
            strOriListName.Add("b.GdStock");
            strOriListName.Add("b.GdPrice");
            strOriListName.Add("b.Qty");

            // The separator names from ConfigLogic.Separator map to tab and space; any other text
            // uses its first character.
            if (dt.Rows[0][17].ToString() == ConfigLogic.Separator.制表符.ToString())
            {
                cSeparator = '\t';
            }
            else if (dt.Rows[0][17].ToString() == ConfigLogic.Separator.空格.ToString())
            {
                cSeparator = ' ';
            }
            else
            {
                cSeparator = dt.Rows[0][17].ToString().ToCharArray()[0];
            }

            List<STROrder> listExColumn = new List<STROrder>();
            // Header names come from ExportStr split on commas and are picked by field index, so
            // ExportStr needs an entry for every included field up to the highest index.
            if (Convert.ToInt32(dt.Rows[0][18]) == 1)
            {
                List<string> strCoumnsName = new List<string>();
                string[] strArr = ConfigLogic.Instance.Param.ExportStr.Split(',');
                foreach (string str in strArr)
                {
                    strCoumnsName.Add(str);
                }

                for (int i = 0; i < 16; i++)
                {
                    if (Convert.ToInt32(dt.Rows[0][i]) > 0)
                    {
                        // STROrder takes the configured position, the name and the field index;
                        // Sort then orders the list by STROrder's own comparison.
                        STROrder order = new STROrder(Convert.ToInt32(dt.Rows[0][i]), strCoumnsName[i], i);
                        listExColumn.Add(order);
                    }
                }
                listExColumn.Sort();

                StringBuilder strColumn = new StringBuilder();
                for (int i = 0; i < listExColumn.Count; i++)
                {
                    strColumn.Append(listExColumn[i].strOriName);
                    strColumn.Append(cSeparator);
                }
                // Drops the separator appended after the last header name.
                strColumn.Remove(strColumn.Length - 1, 1);
                writer.WriteLine(strColumn.ToString());
                strCoumnsName.Clear();
            }
            // The list is rebuilt with SQL column names from the same positions, so header and
            // data columns come out in the same order.
            listExColumn.Clear();
            for (int i = 0; i < 16; i++)
            {
                if (Convert.ToInt32(dt.Rows[0][i]) > 0)
                {
                    // For example, if only field 0 (a.ShopID) and field 3 (a.GdBar) have nonzero
                    // positions, the list holds just those two entries.
                    STROrder order = new STROrder(Convert.ToInt32(dt.Rows[0][i]), strOriListName[i], i);
                    listExColumn.Add(order);
                }
            }
            listExColumn.Sort();
            StringBuilder sbSql = new StringBuilder();
            StringBuilder sbText = new StringBuilder();
            sbSql.Append("select ");
            for (int i = 0; i < listExColumn.Count; i++)
            {
                sbSql.Append(listExColumn[i].strOriName);
                sbSql.Append(",");
            }
            // Drops the trailing comma; the left join keeps check rows with no matching goods
            // record, and their b columns are written as empty text.
            sbSql.Remove(sbSql.Length - 1, 1);
            sbSql.Append(" from CheckDetail a left join GdInfo b");
            sbSql.Append(" on a.GdBar = b.GdBarCode");
            AsyncExecuteForm.Show("请稍等...", "正在导出数据...",
                delegate(AsyncExecuteForm exe)
                    {
                        // The query runs inside AsyncExecuteForm under a progress message; each
                        // row's values are read by position j, which matches the select order.
                        dt = DBAccess.DBAccess.DALDir.ExecuteTable(sbSql.ToString());
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            for (int j = 0; j < listExColumn.Count; j++)
                            {
                                sbText.Append(dt.Rows[i][j].ToString());
                                sbText.Append(cSeparator);
                            }
                            sbText.Remove(sbText.Length - 1, 1);
                            writer.WriteLine(sbText.ToString());
                            // sbText is reused for every row and emptied after each line is
                            // written.
                            sbText.Remove(0, sbText.Length);
                        }
                    }, null, false, true);
            writer.Close();
            dt.Clear();
        }

        private void btnScan_Click_1(object sender, EventArgs e)
        {
            // At rights level 2, set in DelayLoad or by the super administrator password, scanning
            // is refused with a message.
            if (GlobalRunConfig.GetInstance().iRightLevel == 2)
            {
                MessageDialog.Instance.ShowErrorsDialog("提示", "您还未配置完成，只有配置完成并保存后才能进行扫描相关工作。");
                return;
            }
            FrmScanMain frm = new FrmScanMain();
            frm.ShowDialog();
            if (GlobalRunConfig.GetInstance().iIsF17 == (int)EIsF17.ok)
            {
                this.Close();
            }
            ConfigImport();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            FrmDel frm = new FrmDel();
            frm.ShowDialog();
            if (GlobalRunConfig.GetInstance().iIsF17 == (int)EIsF17.ok)
            {
                this.Close();
            }
            ConfigImport();
        }

        private void timerDelayLoad_Tick(object sender, EventArgs e)
        {
            // Switches itself off on the first tick, so it acts as a one-shot timer.
            this.timerDelayLoad.Enabled = false;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            FrmStatistics frm = new FrmStatistics();
            frm.ShowDialog();
            if (GlobalRunConfig.GetInstance().iIsF17 == (int)EIsF17.ok)
            {
                this.Close();
            }
            // Same visibility rule as ConfigImport: only "0" hides the import button and its
            // label.
            if (ConfigLogic.Instance.Param.IsImportBasedata.Equals("0"))
            {
                btnImport.Visible = false;
                btnImport.Enabled = false;
                lbImport.Visible = false;
                lbImport.Enabled = false;
            }
            else
            {
                btnImport.Visible = true;
                btnImport.Enabled = true;
                lbImport.Visible = true;
                lbImport.Enabled = true;
            }
        }

        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Only key value 106 is handled; all other keys are ignored.
            int KEY = e.KeyValue;
            switch (KEY)
            {
                case 106:
                    DispalyAllFunctions();
                    break;
                default:
                    break;
            }
        }

        private void DispalyAllFunctions()
        {
            // Milliseconds since the last F4 press: F4 at 5000 and the key at 5600 give 600, so
            // the password prompt opens. A successful password sets level 2, while any other
            // dialog result sets level 0 and drops an earlier level.
            int temp = Environment.TickCount - iTimeInter;
            if (temp < 1000)
            {
                if (FrmPassword.GetInstance("超级管理员密码", 2).ShowDialog() == DialogResult.OK)
                {
                    GlobalRunConfig.GetInstance().iRightLevel = 2;
                    MessageDialog.Instance.ShowInfoDialog("提示", "恭喜您启用超级管理员权限成功。");
                }
                else
                {
                    GlobalRunConfig.GetInstance().iRightLevel = 0;
                }
            }



        }

        private void timerTime_Tick(object sender, EventArgs e)
        {
            // The clock is shown as tspOK's text and is refreshed every second.
            this.tspOK.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private void tspOK_Click(object sender, EventArgs e)
        {
            // Clicking the clock opens the time-setting form modally.
            ZenbeNia.ControlLib.AppForm.SetTimeForm frm = new ZenbeNia.ControlLib.AppForm.SetTimeForm();
            frm.ShowDialog();
            frm.Close();
            
        }

    }
}
