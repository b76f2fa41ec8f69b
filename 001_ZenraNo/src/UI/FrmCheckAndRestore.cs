/*
 * Lets the user repair the two SQL CE database files reached through DBAccess.DALDir and
 * DBAccess.DALIndir from a single button on a fixed 240x320 dialog. After the user confirms, the
 * click handler shuts database access down and runs CheckSDFFilesAndProcess inside an
 * AsyncExecuteForm. It reopens access only when that check returns 1. The check tests a connection
 * to each database and picks a path: if both fail, it takes a timestamped copy of each file and
 * runs RepairDB on each; if one fails, it backs that one up and transfers data from the other, and
 * the Dir path first replaces its file from BackDB\PD.sdf. The helper methods return 1 on success
 * and throw on a copy failure, which the check turns into 0; any final result other than 1 ends
 * the application.
 */
namespace ZenraNo.UI
{
    using ZenbeNia.ControlLib;
    using ZenbeNia.Utility;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using ZenraNo.Config;
    using ZenraNo.DataBusiness;
    using ZenraNo.DataUtility;

    /// <summary>
    /// Inherits the top, content and bottom strips, the title label and the key hooks (HelpF1,
    /// KeyDownF17) from BasicForm; only tspContent receives this form's own label and button.
    /// </summary>
    public class FrmCheckAndRestore : BasicForm
    {
        private IContainer components;
        private Button btnCheckRestore;
        private Label label1;

        public FrmCheckAndRestore()
        {
            this.InitializeComponent();
        }
        private void button1_Click(object sender, EventArgs e)
        {        
            // MessageBoxDefaultButton.Button2 makes No the default, so pressing Enter cancels;
            // answering No returns before any database is touched.
            if (MessageBox.Show("确认要恢复数据吗？请注意：如果系统没有异常或是相关提示要修复的提示，请不要执行该操作!", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            // The delegate below writes into this variable and it is checked after Show returns: 1
            // means repaired and reopened, 0 means an exception or failed Init, and -1 means the
            // check reported an unrepaired store.
            int iRet = 0;

            AsyncExecuteForm.Show("恢复数据", "正在恢复数据，请稍后...", delegate(AsyncExecuteForm exe)
            {
                try
                {
                    // Database access is shut down before any file is copied, deleted or repaired;
                    // errors are swallowed so that a store that is already broken does not stop
                    // the repair.
                    DBAccess.DBAccess.DeInit();
                }
                catch
                {
                }
                iRet = CheckSDFFilesAndProcess();
                if (iRet == 1)
                {
                    try
                    {
                        // Reinitialisation happens only after the check returns 1; an exception
                        // from Init counts as 0, and any Init result other than 1 also fails the
                        // check below.
                        iRet = DBAccess.DBAccess.Init("0", ConfigLogic.Instance.Param.FlashOrST);
                    }
                    catch
                    {
                        iRet = 0;
                    }
                }
            }, null);

            // Database access was shut down above and is reopened only on success, so every other
            // outcome, including -1 from the check, shows an error and exits the whole
            // application.
            if (iRet != 1)
            {
                MessageDialog.Instance.ShowErrorsDialog("警告", "程序出错，即将退出，请联系您的供应商。");
                Application.Exit();
                return;
            }
            MessageDialog.Instance.ShowInfoDialog("提示", "数据恢复成功。");
                      
        }

        /// <summary>
        /// Disposes the designer container only when called with disposing true and the container
        /// exists, then lets BasicForm release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the label and button inside the inherited tspContent and sets fonts on inherited
        /// strip items, with layout of those strips suspended around the changes; the button's
        /// Click is wired to button1_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btnCheckRestore = new System.Windows.Forms.Button();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();

            this.lblTopTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.lblTopTitle.Text = "修复恢复";
            this.tspOK.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.tspExit.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            
            //
            // tspContent
            //
            this.tspContent.Controls.Add(this.btnCheckRestore);
            this.tspContent.Controls.Add(this.label1);
            //
            // picSignal
            //
            this.picSignal.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            //
            // picBattery
            //
            this.picBattery.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            //
            // topTime
            //
            this.topTime.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.topTime.Text = "19:58";
            //
            // label1
            //
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label1.Location = new System.Drawing.Point(8, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(121, 25);            
            this.label1.Text = "数据修复和恢复:";           
            //
            // btnCheckRestore
            //
            this.btnCheckRestore.Location = new System.Drawing.Point(123, 21);
            this.btnCheckRestore.Name = "btnCheckRestore";
            this.btnCheckRestore.Size = new System.Drawing.Size(114, 25);
            this.btnCheckRestore.TabIndex = 1;
            this.btnCheckRestore.Text = "执行修复恢复";
            this.btnCheckRestore.Click += new EventHandler(button1_Click);
            //
            // FrmCheckAndRestore
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCheckAndRestore";
            this.Text = "FrmCheckAndRestore";

            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }        
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // AutoResolution.Resolution rescales the form's controls after the base load, with
            // layout suspended so the adjustments are applied together.
            SuspendLayout();
            AutoResolution.Resolution(this.Controls);
            ResumeLayout();  

            // OK is hidden because the repair button is the form's only action; the help text
            // lists R as the way back.
            this.tspOK.Visible = false;        
        }

        protected override void HelpF1()
        {
            // The help text is a heading line and one key line joined by a carriage return, shown
            // modally through the FrmHelp instance returned by GetInstance.
            StringBuilder message = new StringBuilder();

            message.Append("按键说明：");
            message.Append("\r");
            message.Append("    【R】：返回;");

            FrmHelp frmHelp = FrmHelp.GetInstance("修复恢复系统帮助", message.ToString());
            frmHelp.ShowDialog();
        }

        protected override void KeyDownF17()
        {
            // Both the global run config and FrmLogin get the F17 flag set to 1 before this form
            // closes, and then the base handler runs.
            GlobalRunConfig.GetInstance().iIsF17 = 1;
            FrmLogin.iIsF17 = 1;
            this.Close();
            base.KeyDownF17();
        }
        
        //备份Dir数据库
        private int BackDirDB()
        {
            // Copies the Dir file to BackDB\PD-Back-<yyyyMMddHHmmss>.sdf under the executable's
            // folder, overwriting a copy made within the same second. It returns 0 without copying
            // when the folder differs from DALDir.AbsolutePath, and any failure is rethrown as a
            // new exception rather than returned as 0.
            int iRet = 1;

            try
            {
                // The executable folder comes from the assembly CodeBase URI converted to a local
                // path, with Path.GetDirectoryName dropping the file name.
                string strRunPath = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);

                // string.Equals is an exact ordinal comparison, so the same folder written with
                // different letter case or a trailing backslash counts as different and returns 0.
                if (!strRunPath.Equals(DBAccess.DBAccess.DALDir.AbsolutePath))
                {
                    return(0);
                }

                string strDirDB = string.Format("{0}\\{1}", DBAccess.DBAccess.DALDir.AbsolutePath, DBAccess.DBAccess.DALDir.SqlceDatabaseName);
                string strDirBackDB = string.Format("{0}\\BackDB\\PD-Back-{1}.sdf", strRunPath, DateTime.Now.ToString("yyyyMMddHHmmss"));
                
                File.Copy(strDirDB, strDirBackDB, true);
            }
            catch (Exception)
            {
                iRet = 0;                
                throw new Exception("备份Dir数据库时出错");
                         
            }

            return iRet;
        }

        //备份Indir数据库
        private int BackIndirDB()
        {
            // Same as BackDirDB, but for the Indir file, named PDSP-Back-<stamp>.sdf; the folder
            // guard still compares against DALDir's path.
            int iRet = 1;

            try
            {
                string strRunPath = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);

                if (!strRunPath.Equals(DBAccess.DBAccess.DALDir.AbsolutePath))
                {
                    return (0);
                }

                string strIndirDB = string.Format("{0}\\{1}", DBAccess.DBAccess.DALIndir.AbsolutePath, DBAccess.DBAccess.DALIndir.SqlceDatabaseName);
                string strIndirBackDB = string.Format("{0}\\BackDB\\PDSP-Back-{1}.sdf", strRunPath, DateTime.Now.ToString("yyyyMMddHHmmss"));

                File.Copy(strIndirDB, strIndirBackDB, true); 
            }
            catch (Exception)
            {
                iRet = 0;                
                throw new Exception("备份Dir数据库时出错"); 
            }

            return iRet;
        }

        //从本地备份数据库恢复Dir数据库
        private int RestoreDirDBFromBack()
        {
            // Replaces the live Dir file with BackDB\PD.sdf from the executable folder; a missing
            // source file makes File.Copy throw, which is rethrown as a new exception.
            int iRet = 1;

            try
            {
                string strRunPath = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);

                if (!strRunPath.Equals(DBAccess.DBAccess.DALDir.AbsolutePath))
                {
                    return (0);
                }

                string strDirDB = string.Format("{0}\\{1}", DBAccess.DBAccess.DALDir.AbsolutePath, DBAccess.DBAccess.DALDir.SqlceDatabaseName);
                string strDirBackDB = string.Format("{0}\\BackDB\\PD.sdf", strRunPath);               

                // File.Copy without an overwrite flag throws when the target exists, so an
                // existing live file is deleted before copying.
                if (!File.Exists(strDirDB))
                {
                    File.Copy(strDirBackDB, strDirDB);
                }
                else
                {
                    File.Delete(strDirDB);
                    File.Copy(strDirBackDB, strDirDB);
                }
            }
            catch (Exception)
            {
                iRet = 0;
                throw new Exception("恢复Dir数据库时出错"); 
            }

            return iRet;
        }

        //从本地备份数据库恢复Indir数据库
        private int RestoreIndirDBFromBack()
        {
            // Same replacement as RestoreDirDBFromBack, applied to the Indir file and also sourced
            // from BackDB\PD.sdf.
            int iRet = 1;

            try
            {
                string strRunPath = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);

                if (!strRunPath.Equals(DBAccess.DBAccess.DALDir.AbsolutePath))
                {
                    return (0);
                }

                string strIndirDB = string.Format("{0}\\{1}", DBAccess.DBAccess.DALIndir.AbsolutePath, DBAccess.DBAccess.DALIndir.SqlceDatabaseName);
                string strIndirBackDB = string.Format("{0}\\BackDB\\PD.sdf", strRunPath);

                if (!File.Exists(strIndirDB))
                {
                    File.Copy(strIndirBackDB, strIndirDB);
                }
                else
                {
                    File.Delete(strIndirDB);
                    File.Copy(strIndirBackDB, strIndirDB);
                }
            }
            catch (Exception )
            {
                iRet = 0;
                throw new Exception("恢复Indir数据库时出错"); 
            }

            return iRet;
        }
        
        //检测sdf文件是否存在,检测是否正确
        private int CheckSDFFilesAndProcess()
        {
            // Returns 1 when no step reported failure, -1 when a repair, restore or transfer step
            // did, and 0 when any exception was caught.
            int iRet = 1;

            try
            {
                //获取程序运行路径
                string strRunPath = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);
                
                //1:检测Dir.sdf库是否存在
                string strDirDB = string.Format("{0}\\{1}", DBAccess.DBAccess.DALDir.AbsolutePath, DBAccess.DBAccess.DALDir.SqlceDatabaseName);
                string strIndirDB = string.Format("{0}\\{1}", DBAccess.DBAccess.DALIndir.AbsolutePath, DBAccess.DBAccess.DALIndir.SqlceDatabaseName);

                // The -1 set here lasts only when both connections test open, because each repair
                // branch below assigns iRet again.
                if (!File.Exists(strDirDB) && !File.Exists(strIndirDB))
                {
                    iRet = -1;
                }

                // The connection tests choose the path; when both succeed no branch runs and no
                // file is touched.
                bool bDirOpen = DBAccess.DBAccess.DALDir.TestConnection();
                bool bIndirOpen = DBAccess.DBAccess.DALIndir.TestConnection();

                if (!bDirOpen && !bIndirOpen)
                {
                    BackDirDB();
                    BackIndirDB();

                    // Both repairs run whatever the first result is; only a thrown backup error
                    // changes the outcome here, sending control to the catch with 0.
                    int iRetDir = SDFDataProcess.GetInstance().RepairDB(DBAccess.DBAccess.DALDir);

                    int iRetIndir = SDFDataProcess.GetInstance().RepairDB(DBAccess.DBAccess.DALIndir);

                    Log.WriteLog(iRetDir == 1 ? "损坏的库1修复成功。" : ("1程序已病入膏肓，无法修复……"));
                    Log.WriteLog(iRetIndir == 1 ? "损坏的库2修复成功。" : ("2程序已病入膏肓，无法修复……"));

                    if (iRetDir == 1 && iRetIndir == 1)
                    {
                        iRet = 1;
                    }
                    else
                    {
                        iRet = -1;
                    }
                }
                else if (!bDirOpen)
                {
                    //备份库
                    int iRetBackDirDB = BackDirDB();
                    // The steps run in order (backup, replace the file from BackDB\PD.sdf, then
                    // transfer from Indir into the restored Dir), each only after the previous one
                    // returns 1, and the first failure sets -1.
                    if (iRetBackDirDB == 1)
                    {
                        Log.WriteLog("BackDirDB Success.");
                        iRet = 1;

                        //从备份数据库恢复
                        iRetBackDirDB = RestoreDirDBFromBack();
                        if (iRetBackDirDB == 1)
                        {
                            Log.WriteLog("RestoreDirDBFromBack Success.");
                            iRet = 1;

                            iRetBackDirDB = SDFDataProcess.GetInstance().TransferFromIndirToDir();
                            if (iRetBackDirDB == 1)
                            {
                                Log.WriteLog("TransferFromIndirToDir Success.");
                                iRet = 1;                               
                            }
                            else
                            {
                                Log.WriteLog("TransferFromIndirToDir Failed.");
                                iRet = -1;
                            }
                        }
                        else
                        {
                            Log.WriteLog("RestoreDirDBFromBack Failed.");
                            iRet = -1;
                        }
                    }
                    else
                    {
                        Log.WriteLog("BackDirDB Failed.");
                        iRet = -1;
                    }
                }
                else if (!bIndirOpen)
                {                    
                    //备份库
                    int iRetBackIndirDB = BackIndirDB();
                    // The Indir path skips the file replacement: after the backup, data is
                    // transferred from Dir into Indir directly.
                    if (iRetBackIndirDB == 1)
                    {
                        Log.WriteLog("BackIndirDB Success.");
                        iRet = 1;

                        //从Dir库转移数据
                        iRetBackIndirDB = SDFDataProcess.GetInstance().TransferFromDirToIndir();
                        if (iRetBackIndirDB == 1)
                        {
                            Log.WriteLog("TransferFromIndirToDir Success.");
                            iRet = 1;

                        }
                        else
                        {
                            Log.WriteLog("TransferFromIndirToDir Failed.");
                            iRet = -1;
                        }
                    }
                    else
                    {
                        Log.WriteLog("BackIndirDB Failed.");
                        iRet = -1;
                    }                    
                }
                
            }
            catch (Exception ex)
            {                
                // Exceptions from the backup and restore helpers end up here; the message is
                // logged and 0 is returned, which the click handler treats as failure.
                Log.WriteLog("CheckSDFFilesAndProcess Exception:" + ex.Message);
                iRet = 0;
            }

            return iRet;
        }

        /// <summary>
        /// Copies pd.sdf from the executable folder to the relative path ResidentFlash\pd.sdf only
        /// when no file exists there, so an existing copy is kept. Unlike the backup helpers, it
        /// returns 0 on any error instead of throwing.
        /// </summary>
        private int CheckbackUpDBExists()
        {
            int iRet = 1;

            try
            {
                string strRunPath = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);                

                //发布固化目录ResidentFlash，是否存在备份文件
                if (!File.Exists(@"ResidentFlash\pd.sdf"))
                {
                    File.Copy(string.Format("{0}\\pd.sdf", strRunPath), @"ResidentFlash\pd.sdf");                    
                }                               
            }
            catch
            {
                iRet = 0;
            }

            return iRet;
        }
    }
}
