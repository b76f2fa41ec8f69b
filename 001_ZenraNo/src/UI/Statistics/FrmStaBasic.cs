/*
 * A product lookup screen. OnLoad reads the single ImportSetInfo row and creates one label for
 * each product field whose setting is above zero. Each label is captioned from the comma-separated
 * ImportStr setting. A scan or the OK key then looks the barcode up through GdInfo and writes the
 * found values into those labels in the same order. dt and listLableName are filled once in OnLoad
 * and then indexed by every lookup, so labels[m], listLableName[m] and the m-th enabled column
 * always refer to the same field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ZenbeNia.Device;
using ZenbeNia.Device.Scan;
using ZenbeNia.Utility;
using ZenraNo.Config;
using ZenraNo.DataBusiness;
using ZenraNo.DataUtility;
using ZenraNo.DBAccess;
using ScanDevice = ZenbeNia.Device.Scan.Scanner;

namespace ZenraNo.UI.Statistics
{
    public class FrmStaBasic : ZenbeNia.ControlLib.BasicForm
    {
        /// <summary>
        /// Stays empty until OnLoad runs; afterwards columns 2 to 12 of row 0 decide which fields
        /// are shown.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();
        /// <summary>
        /// One caption for each enabled column, in column order.
        /// </summary>
        System.Collections.Generic.List<string> listLableName = new System.Collections.Generic.List<string>();
        public FrmStaBasic()
        {
            InitializeComponent();
        }
        /// <summary>
        /// An empty or blank scan is ignored with no sound. Otherwise a sound is chosen from the
        /// settings, the barcode is put in the text box, and the same lookup as the OK key runs.
        /// </summary>
        protected override void Scan()
        {
            string scanBarCode = string.Empty;
            scanBarCode = ScanDevice.StartScan();
            if (scanBarCode.Trim().Length < 1)
                return;
            if (ConfigLogic.Instance.Param.PDAVersion.Equals("27"))
            {
                SoundPlay.SpScanReminder(0);
            }
            else if (ConfigLogic.Instance.Param.ScanSoundType.Equals("0") || ConfigLogic.Instance.Param.ScanSoundType.Equals("-1"))
            {
                //扫描数据正常
                if (ConfigLogic.Instance.Param.ScanSound.Equals("标准系统声音"))
                    SoundPlay.Play(SoundType.RECEIVED);
                else
                {
                    // Sound files are looked up in a subfolder next to the running assembly, named
                    // by the ScanSound setting.
                    string absolutePath = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);
                    absolutePath += "\\声音文件\\" + ConfigLogic.Instance.Param.ScanSound;
                    SoundPlay.Play(absolutePath);
                }
            }
            else//默认系统的声音
            {
                SoundPlay.SpScanReminder(0);
            }
            // Upper-cased and trimmed to match what KeyDownOK does with typed input.
            tbBarcode.Text = scanBarCode.ToUpper().Trim();
            KeyDownOK();
            base.Scan();
        }
        protected override void HelpF1()
        {
            // The lines are separated with \r before the text is shown in the help dialog.
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append("按键说明：");
            s.Append("\r");
            s.Append("    【OK】：确定(如当手动输入条码后，按OK表示确认输入);");
            s.Append("\r");
            s.Append("    【R】：返回;");
            FrmHelp.GetInstance("基础数据查询帮助", s.ToString()).ShowDialog();
        }
        
        protected override void KeyDownF17()
        { 
            //退出PDA程序
            GlobalRunConfig.GetInstance().iIsF17 = 1;
            // The exit flag is set in both GlobalRunConfig and FrmLogin before the form closes.
            FrmLogin.iIsF17 = 1;
            this.Close();
            base.KeyDownF17();
        }

        protected override void KeyDownOK()
        {
            base.KeyDownOK();
            // Blank input only raises a warning; the box is cleared only after a non-blank code is
            // taken.
            if (tbBarcode.Text.Trim().Length < 1)
            {
                MessageDialog.Instance.ShowErrorsDialog("警告", "条码不能为空！");
                return;
            }
            string strbarcode = tbBarcode.Text.ToUpper().Trim();
            tbBarcode.Text = string.Empty;
            int n = 0;
            int m = 0;
            GdInfo gd = new GdInfo();
            gd.ent.strGdCode = strbarcode;
            // n receives the number of matches; below 1 is treated as not found.
            gd.GetDateByBar(ref n);
            if (n < 1)
            { 
                MessageDialog.Instance.ShowInfoDialog("警告", "无此条码!");
                this.lbBarcode.Text=string.Format( "条码:");
                // On a miss, every enabled label is reset to its bare caption so values from the
                // last product do not stay on screen. With an empty settings table there are no
                // labels to reset.
                for (int i = 2; i < 13 && dt.Rows.Count > 0; i++)
                {
                    if (Convert.ToInt32(dt.Rows[0][i]) > 0)
                    {
                        this.labels[m].Text = listLableName[m] + ": ";
                        m++;
                    }
                }
                return;
            }
            this.lbBarcode.Text = string.Format("条码:{0}", strbarcode);
            // The indexes match ImportSetInfo column numbers. Slots 0 and 1 are never shown,
            // because both loops start at 2. If only columns 2 and 12 are above zero, labels[0]
            // gets str[2] (the ArtNO) and labels[1] gets str[12] (the price).
            string[] str = new string[13];
            str[0] = strbarcode;
            str[1] = strbarcode;
            str[2] = gd.ent.strGdArtNO;
            str[3] = gd.ent.strGdStyle; 
            str[4] = gd.ent.strGdName; 
            str[5] = gd.ent.strGdColorID; 
            str[6] = gd.ent.strGdColorName; 
            str[7] = gd.ent.strGdSizeID; 
            str[8] = gd.ent.strGdSizeName; 
            str[9] = gd.ent.strProperty1;  
            str[10] = gd.ent.strProperty2;
            str[11] = gd.ent.iGdStock.ToString(); 
            str[12] = gd.ent.numGdPrice.ToString();
            // The dt.Rows.Count check also keeps labels, which is null when OnLoad found no
            // settings row, from being indexed.
            for (int i = 2; i < 13 && dt.Rows.Count > 0; i++)
            {
                if (Convert.ToInt32(dt.Rows[0][i]) > 0)
                {
                    this.labels[m].Text = listLableName[m] + ": "+str[i];
                    m++;
                }
            }
        }
        private System.Windows.Forms.TextBox tbBarcode;
        private System.Windows.Forms.Label lbStrBar;
        private System.Windows.Forms.Label lbBarcode;
        /// <summary>
        /// Created in OnLoad, one label for each enabled column.
        /// </summary>
        private System.Windows.Forms.Label[] labels;
        /// <summary>
        /// 延迟加载数据
        /// </summary>
        protected override void DelayLoad()
        {
           string strSql=string.Empty;
           strSql=@"select GdArtNO,GdStyle,GdName,GdColorID,GdColorName,GdSizeID,GdSizeName,
                        Property1,Property2,GdStock,GdPrice from GdInfo where GdBarCode = '201314'";
           ZenraNo.DBAccess.DBAccess.DALDir.ExecuteScalar(strSql, false);
           strSql=@"select GdArtNO,GdStyle,GdName,GdColorID,GdColorName,GdSizeID,GdSizeName,
                        Property1,Property2,GdStock,GdPrice from GdInfo where GdCode = '201314'";
           ZenraNo.DBAccess.DBAccess.DALDir.ExecuteScalar(strSql, false);
           base.DelayLoad();
        }
        protected override void OnLoad(EventArgs e)
        {
            // With no settings row, the method returns before any labels are built.
            dt = ZenraNo.DBAccess.DBAccess.DALDir.ExecuteTable("select * from ImportSetInfo");
            if (dt.Rows.Count < 1)
            {
                MessageDialog.Instance.ShowInfoDialog("提示", "请先配置导入项.");
                return;
            }
            // Labels start 2 pixels below lbBarcode; with its designer position (Y 38, height 16)
            // the first label sits at Y 56.
            Point pt = new Point(1, this.lbBarcode.Location.Y + this.lbBarcode.Size.Height + 2);
            // Captions are taken by the same column index i, so ImportStr needs at least 13
            // entries when column 12 is enabled.
            string[] strs = ConfigLogic.Instance.Param.ImportStr.Split(',');
            int m = 0;
            int iTop = 0;
            int iDisWidth = Screen.PrimaryScreen.Bounds.Width;
            // Screens narrower than 250 pixels get shorter rows and tighter spacing: 16 + 1 pixels
            // per row instead of 19 + 4 (a label lower than 16 pixels shows no text under Mono).
            int iheight = (iDisWidth < 250) ? 16 : 19;
            int pading = (iDisWidth < 250) ? 1 : 4;
            // The first pass only counts enabled columns so the label array can be sized exactly.
            for (int i = 2; i < 13; i++)
            {
                if (Convert.ToInt32(dt.Rows[0][i]) > 0)
                {
                    m++;
                    listLableName.Add(strs[i]);
                }
            }
            labels = new Label[m];
            for (int i = 0; i < m; i++)
            {
                Label lb = new Label();
                lb.Visible = true;
                lb.ForeColor = System.Drawing.Color.FromArgb(255, 235, 205);
                lb.Font = new Font(this.lbBarcode.Font.Name, this.lbBarcode.Font.Size, this.lbBarcode.Font.Style);
                lb.Name = "lbDisConfig" + i.ToString();
                lb.Text = listLableName[i] + ":";
                // Each label spans the full screen width minus one pixel.
                lb.Size = new Size(iDisWidth - 1, iheight);
                lb.Location = new Point(pt.X, pt.Y);
                lb.Show();
                this.tspContent.Controls.Add(lb);
                labels[i] = lb;
                // On a 240-pixel-wide screen the pitch is 16 + 1 = 17, giving labels at Y 56, 73,
                // 90 and so on.
                pt.Y += iheight + pading;
            }
            base.OnLoad(e);
        }
        #region Windows 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null; //必需的设计器变量。
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Creates the text box and two labels and adds them to the inherited tspContent panel. It
        /// also routes the inherited tspOK toolbar click to KeyDownOK.
        /// </summary>
        void InitializeComponent()
        {
            this.tbBarcode = new System.Windows.Forms.TextBox();
            this.lbStrBar = new System.Windows.Forms.Label();
            this.lbBarcode = new System.Windows.Forms.Label();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbBarcode
            // 
            this.tbBarcode.Location = new System.Drawing.Point(32, 3);
            this.tbBarcode.Name = "tbBarcode";
            this.tbBarcode.Size = new System.Drawing.Size(205, 23);
            this.tbBarcode.TabIndex = 13;
            // 
            // lbStrBar
            // 
            this.lbStrBar.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbStrBar.Location = new System.Drawing.Point(1, 6);
            this.lbStrBar.Name = "lbStrBar";
            this.lbStrBar.Size = new System.Drawing.Size(41, 20);
            this.lbStrBar.Text = "条码";
            // 
            // lbBarcode
            // 
            this.lbBarcode.ForeColor = System.Drawing.Color.BlanchedAlmond;
            this.lbBarcode.Location = new System.Drawing.Point(1, 38);
            this.lbBarcode.Name = "lbBarcode";
            this.lbBarcode.Size = new System.Drawing.Size(237, 16);
            this.lbBarcode.Text = "条码:";
            // 
            // FrmStaBasic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmStaBasic";
            this.Text = "FrmStaBasic";
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "基础数据查询";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspOK.Click += new System.EventHandler(this.tspOK_Click);
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspContent.Controls.Add(this.lbBarcode);
            this.tspContent.Controls.Add(this.tbBarcode);
            this.tspContent.Controls.Add(this.lbStrBar);
            this.picSignal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.picBattery.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.topTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
        }
        #endregion

        #endregion

        private void tspOK_Click(object sender, EventArgs e)
        {
            // The toolbar OK button runs the same lookup as the OK key.
            this.KeyDownOK();
        }
    }
}
