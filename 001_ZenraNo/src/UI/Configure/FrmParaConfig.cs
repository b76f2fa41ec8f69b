/*
 * Provides a three-tab settings screen for a small 240×320 form, covering export, import,
 * password, shop and scan-sound options. OnLoad copies values from the shared
 * Config.ConfigLogic.Instance.Param object into the controls, hides some controls by right level
 * and ERP, and reads the export-header flag from the ExportSetInfo table. Saving runs through
 * KeyDownOK, which the OK button also calls. It either writes every general setting back and calls
 * SaveConfig plus SaveExportSetting, or stores only the chosen scan sound, depending on which tab
 * is showing. F2 and the listen label preview a sound through the same handler, which acts only
 * while tab index 2 is selected.
 */
using ZenbeNia.ControlLib;
using ZenbeNia.ControlLib.Transparent;
using ZenbeNia.Device;
using ZenbeNia.Utility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;


namespace ZenraNo.UI.Configure
{
    /// <summary>
    /// Settings form built on BasicForm, whose tspBottom, tspOK, tspExit and key hooks (KeyDownOK,
    /// KeyDownF2, HelpF1, KeyDownF17) it fills in or overrides.
    /// </summary>
    public class FrmParaConfig : BasicForm
    {
        private IContainer components;
        private ComboBox cbDelManage;
        private ComboBox cbQueryManage;
        private Label label13;
        private Label label14;
        private Button btnPwd;
        private Label label2;
        private ComboBox cbDeletePW;
        private ComboBox cbModifyNumPW;
        private Label label4;
        private Label label3;
        private ComboBox cbCloseWifi;
        private Label label5;
        private TabControl tcTab;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private Label label6;
        private ComboBox cbImport;
        private ComboBox cbExportSeriel;
        private Label label7;
        private ComboBox cbReplaceDirDB;
        private Label labelRBackDB;
        private Panel panel3;
        private TextBox tbGraspID;
        private Label label8;
        private TextBox tbGraspName;
        private Label label9;
        private ComboBox cbExitPassword;
        private Label lbPassword;
        private ComboBox cbExportHead;
        private Label lbExportHead;
        private TextBox tbWebService;
        private Label lbWebService;
        private TextBox tbClientName;
        private Label lbClientName;
        private TextBox tbShopNO;
        private Label lbConfigShopNO;
        private ComboBox cbIncrementOrNot;
        private Label lbCoverImport;
        private ComboBox cmbSplitQty;
        private Label lbSplitQty;
        private ListBox listBoxSound;
        private Label lbCurSound;
        private TransparentLab tlListen1;
        private ComboBox cmbSetTime;
        private Label lbSetTime;

        /// <summary>
        /// Releases the designer container if one was created, then lets the base form dispose its
        /// own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.cbDelManage = new System.Windows.Forms.ComboBox();
            this.cbQueryManage = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPwd = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbModifyNumPW = new System.Windows.Forms.ComboBox();
            this.cbDeletePW = new System.Windows.Forms.ComboBox();
            this.cbCloseWifi = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tcTab = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cmbSplitQty = new System.Windows.Forms.ComboBox();
            this.lbSplitQty = new System.Windows.Forms.Label();
            this.cbIncrementOrNot = new System.Windows.Forms.ComboBox();
            this.cbExportSeriel = new System.Windows.Forms.ComboBox();
            this.cbImport = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lbCoverImport = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tbShopNO = new System.Windows.Forms.TextBox();
            this.cmbSetTime = new System.Windows.Forms.ComboBox();
            this.cbReplaceDirDB = new System.Windows.Forms.ComboBox();
            this.lbSetTime = new System.Windows.Forms.Label();
            this.labelRBackDB = new System.Windows.Forms.Label();
            this.tbWebService = new System.Windows.Forms.TextBox();
            this.lbWebService = new System.Windows.Forms.Label();
            this.tbClientName = new System.Windows.Forms.TextBox();
            this.lbClientName = new System.Windows.Forms.Label();
            this.cbExitPassword = new System.Windows.Forms.ComboBox();
            this.lbPassword = new System.Windows.Forms.Label();
            this.cbExportHead = new System.Windows.Forms.ComboBox();
            this.lbExportHead = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tbGraspName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbGraspID = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lbConfigShopNO = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.listBoxSound = new System.Windows.Forms.ListBox();
            this.lbCurSound = new System.Windows.Forms.Label();
            this.tlListen1 = new ZenbeNia.ControlLib.Transparent.TransparentLab();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.tcTab.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tspBottom
            // 
            this.tspBottom.Controls.Add(this.tlListen1);
            this.tspBottom.Controls.SetChildIndex(this.tlListen1, 0);
            this.tspBottom.Controls.SetChildIndex(this.tspExit, 0);
            this.tspBottom.Controls.SetChildIndex(this.tspOK, 0);
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "其他设置";
            // 
            // tspOK
            // 
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspOK.Text = "OK保存";
            this.tspOK.Click += new System.EventHandler(this.tspOK_Click);
            // 
            // tspExit
            // 
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            // 
            // tspContent
            // 
            this.tspContent.Controls.Add(this.tcTab);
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
            this.topTime.Text = "17:40";
            // 
            // cbDelManage
            // 
            this.cbDelManage.Location = new System.Drawing.Point(88, 72);
            this.cbDelManage.Name = "cbDelManage";
            this.cbDelManage.Size = new System.Drawing.Size(134, 23);
            this.cbDelManage.TabIndex = 2;
            // 
            // cbQueryManage
            // 
            this.cbQueryManage.Location = new System.Drawing.Point(88, 50);
            this.cbQueryManage.Name = "cbQueryManage";
            this.cbQueryManage.Size = new System.Drawing.Size(134, 23);
            this.cbQueryManage.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(0, 78);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(104, 19);
            this.label13.Text = "删除管理单位：";
            // 
            // label14
            // 
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(0, 54);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(104, 19);
            this.label14.Text = "导出管理单位：";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(0, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 19);
            this.label2.Text = "管理密码修改：";
            // 
            // btnPwd
            // 
            this.btnPwd.Location = new System.Drawing.Point(87, 97);
            this.btnPwd.Name = "btnPwd";
            this.btnPwd.Size = new System.Drawing.Size(135, 25);
            this.btnPwd.TabIndex = 3;
            this.btnPwd.Text = "...";
            this.btnPwd.Click += new System.EventHandler(this.btnPwd_Click);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(1, 126);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 19);
            this.label3.Text = "修改数量密码：";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(1, 150);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(116, 19);
            this.label4.Text = "删除数据密码：";
            // 
            // cbModifyNumPW
            // 
            this.cbModifyNumPW.Items.Add("不需要");
            this.cbModifyNumPW.Items.Add("需要");
            this.cbModifyNumPW.Location = new System.Drawing.Point(88, 122);
            this.cbModifyNumPW.Name = "cbModifyNumPW";
            this.cbModifyNumPW.Size = new System.Drawing.Size(134, 23);
            this.cbModifyNumPW.TabIndex = 4;
            // 
            // cbDeletePW
            // 
            this.cbDeletePW.Items.Add("不需要");
            this.cbDeletePW.Items.Add("需要");
            this.cbDeletePW.Location = new System.Drawing.Point(88, 146);
            this.cbDeletePW.Name = "cbDeletePW";
            this.cbDeletePW.Size = new System.Drawing.Size(134, 23);
            this.cbDeletePW.TabIndex = 5;
            // 
            // cbCloseWifi
            // 
            this.cbCloseWifi.Items.Add("否");
            this.cbCloseWifi.Items.Add("是");
            this.cbCloseWifi.Location = new System.Drawing.Point(88, 170);
            this.cbCloseWifi.Name = "cbCloseWifi";
            this.cbCloseWifi.Size = new System.Drawing.Size(134, 23);
            this.cbCloseWifi.TabIndex = 17;
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(1, 174);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(116, 19);
            this.label5.Text = "是否关闭WIFI：";
            // 
            // tcTab
            // 
            this.tcTab.Controls.Add(this.tabPage1);
            this.tcTab.Controls.Add(this.tabPage2);
            this.tcTab.Controls.Add(this.tabPage3);
            this.tcTab.Location = new System.Drawing.Point(0, 0);
            this.tcTab.Name = "tcTab";
            this.tcTab.SelectedIndex = 0;
            this.tcTab.Size = new System.Drawing.Size(243, 270);
            this.tcTab.TabIndex = 27;
            this.tcTab.SelectedIndexChanged += new System.EventHandler(this.tcTab_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cmbSplitQty);
            this.tabPage1.Controls.Add(this.lbSplitQty);
            this.tabPage1.Controls.Add(this.cbIncrementOrNot);
            this.tabPage1.Controls.Add(this.cbExportSeriel);
            this.tabPage1.Controls.Add(this.cbCloseWifi);
            this.tabPage1.Controls.Add(this.cbDeletePW);
            this.tabPage1.Controls.Add(this.cbModifyNumPW);
            this.tabPage1.Controls.Add(this.btnPwd);
            this.tabPage1.Controls.Add(this.cbDelManage);
            this.tabPage1.Controls.Add(this.cbImport);
            this.tabPage1.Controls.Add(this.cbQueryManage);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.lbCoverImport);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(235, 241);
            this.tabPage1.Text = "其他设置1";
            // 
            // cmbSplitQty
            // 
            this.cmbSplitQty.Items.Add("不拆分");
            this.cmbSplitQty.Items.Add("拆分");
            this.cmbSplitQty.Location = new System.Drawing.Point(88, 194);
            this.cmbSplitQty.Name = "cmbSplitQty";
            this.cmbSplitQty.Size = new System.Drawing.Size(134, 23);
            this.cmbSplitQty.TabIndex = 48;
            // 
            // lbSplitQty
            // 
            this.lbSplitQty.ForeColor = System.Drawing.Color.Black;
            this.lbSplitQty.Location = new System.Drawing.Point(1, 198);
            this.lbSplitQty.Name = "lbSplitQty";
            this.lbSplitQty.Size = new System.Drawing.Size(116, 19);
            this.lbSplitQty.Text = "数量拆分导出：";
            // 
            // cbIncrementOrNot
            // 
            this.cbIncrementOrNot.Items.Add("不需要");
            this.cbIncrementOrNot.Items.Add("需要");
            this.cbIncrementOrNot.Location = new System.Drawing.Point(88, 217);
            this.cbIncrementOrNot.Name = "cbIncrementOrNot";
            this.cbIncrementOrNot.Size = new System.Drawing.Size(134, 23);
            this.cbIncrementOrNot.TabIndex = 36;
            // 
            // cbExportSeriel
            // 
            this.cbExportSeriel.Items.Add("不导出");
            this.cbExportSeriel.Items.Add("导出");
            this.cbExportSeriel.Location = new System.Drawing.Point(87, 26);
            this.cbExportSeriel.Name = "cbExportSeriel";
            this.cbExportSeriel.Size = new System.Drawing.Size(134, 23);
            this.cbExportSeriel.TabIndex = 26;
            // 
            // cbImport
            // 
            this.cbImport.Items.Add("不导入");
            this.cbImport.Items.Add("导入");
            this.cbImport.Location = new System.Drawing.Point(88, 3);
            this.cbImport.Name = "cbImport";
            this.cbImport.Size = new System.Drawing.Size(134, 23);
            this.cbImport.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(0, 29);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(104, 19);
            this.label7.Text = "导出扫描顺序：";
            // 
            // lbCoverImport
            // 
            this.lbCoverImport.ForeColor = System.Drawing.Color.Black;
            this.lbCoverImport.Location = new System.Drawing.Point(1, 220);
            this.lbCoverImport.Name = "lbCoverImport";
            this.lbCoverImport.Size = new System.Drawing.Size(104, 19);
            this.lbCoverImport.Text = "增量导入方式：";
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(1, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(104, 19);
            this.label6.Text = "导入基础资料：";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tbShopNO);
            this.tabPage2.Controls.Add(this.cmbSetTime);
            this.tabPage2.Controls.Add(this.cbReplaceDirDB);
            this.tabPage2.Controls.Add(this.lbSetTime);
            this.tabPage2.Controls.Add(this.labelRBackDB);
            this.tabPage2.Controls.Add(this.tbWebService);
            this.tabPage2.Controls.Add(this.lbWebService);
            this.tabPage2.Controls.Add(this.tbClientName);
            this.tabPage2.Controls.Add(this.lbClientName);
            this.tabPage2.Controls.Add(this.cbExitPassword);
            this.tabPage2.Controls.Add(this.lbPassword);
            this.tabPage2.Controls.Add(this.cbExportHead);
            this.tabPage2.Controls.Add(this.lbExportHead);
            this.tabPage2.Controls.Add(this.panel3);
            this.tabPage2.Controls.Add(this.lbConfigShopNO);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(235, 241);
            this.tabPage2.Text = "其他设置2";
            // 
            // tbShopNO
            // 
            this.tbShopNO.Location = new System.Drawing.Point(97, 26);
            this.tbShopNO.MaxLength = 24;
            this.tbShopNO.Name = "tbShopNO";
            this.tbShopNO.Size = new System.Drawing.Size(129, 23);
            this.tbShopNO.TabIndex = 15;
            // 
            // cmbSetTime
            // 
            this.cmbSetTime.Items.Add("不弹出");
            this.cmbSetTime.Items.Add("弹出");
            this.cmbSetTime.Location = new System.Drawing.Point(97, 125);
            this.cmbSetTime.Name = "cmbSetTime";
            this.cmbSetTime.Size = new System.Drawing.Size(129, 23);
            this.cmbSetTime.TabIndex = 11;
            // 
            // cbReplaceDirDB
            // 
            this.cbReplaceDirDB.Items.Add("不替换");
            this.cbReplaceDirDB.Items.Add("替换");
            this.cbReplaceDirDB.Location = new System.Drawing.Point(97, 100);
            this.cbReplaceDirDB.Name = "cbReplaceDirDB";
            this.cbReplaceDirDB.Size = new System.Drawing.Size(129, 23);
            this.cbReplaceDirDB.TabIndex = 11;
            // 
            // lbSetTime
            // 
            this.lbSetTime.ForeColor = System.Drawing.Color.Black;
            this.lbSetTime.Location = new System.Drawing.Point(5, 126);
            this.lbSetTime.Name = "lbSetTime";
            this.lbSetTime.Size = new System.Drawing.Size(101, 19);
            this.lbSetTime.Text = "弹出时间设置框";
            // 
            // labelRBackDB
            // 
            this.labelRBackDB.ForeColor = System.Drawing.Color.Black;
            this.labelRBackDB.Location = new System.Drawing.Point(5, 103);
            this.labelRBackDB.Name = "labelRBackDB";
            this.labelRBackDB.Size = new System.Drawing.Size(101, 19);
            this.labelRBackDB.Text = "是否替换备份库";
            // 
            // tbWebService
            // 
            this.tbWebService.Location = new System.Drawing.Point(5, 162);
            this.tbWebService.MaxLength = 128;
            this.tbWebService.Multiline = true;
            this.tbWebService.Name = "tbWebService";
            this.tbWebService.Size = new System.Drawing.Size(223, 32);
            this.tbWebService.TabIndex = 10;

            // 
            // lbWebService
            // 
            this.lbWebService.ForeColor = System.Drawing.Color.Black;
            this.lbWebService.Location = new System.Drawing.Point(5, 147);
            this.lbWebService.Name = "lbWebService";
            this.lbWebService.Size = new System.Drawing.Size(134, 21);
            this.lbWebService.Text = "WebService地址：";
            // 
            // tbClientName
            // 
            this.tbClientName.Location = new System.Drawing.Point(97, 75);
            this.tbClientName.MaxLength = 6;
            this.tbClientName.Name = "tbClientName";
            this.tbClientName.Size = new System.Drawing.Size(129, 23);
            this.tbClientName.TabIndex = 11;
            // 
            // lbClientName
            // 
            this.lbClientName.ForeColor = System.Drawing.Color.Black;
            this.lbClientName.Location = new System.Drawing.Point(5, 79);
            this.lbClientName.Name = "lbClientName";
            this.lbClientName.Size = new System.Drawing.Size(116, 19);
            this.lbClientName.Text = "客户公司名称：";
            // 
            // cbExitPassword
            // 
            this.cbExitPassword.Items.Add("不需要");
            this.cbExitPassword.Items.Add("需要");
            this.cbExitPassword.Location = new System.Drawing.Point(97, 50);
            this.cbExitPassword.Name = "cbExitPassword";
            this.cbExitPassword.Size = new System.Drawing.Size(129, 23);
            this.cbExitPassword.TabIndex = 7;
            // 
            // lbPassword
            // 
            this.lbPassword.Location = new System.Drawing.Point(5, 53);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(112, 17);
            this.lbPassword.Text = "退出系统密码";
            // 
            // cbExportHead
            // 
            this.cbExportHead.Items.Add("不导出表头");
            this.cbExportHead.Items.Add("导出表头");
            this.cbExportHead.Location = new System.Drawing.Point(97, 0);
            this.cbExportHead.Name = "cbExportHead";
            this.cbExportHead.Size = new System.Drawing.Size(129, 23);
            this.cbExportHead.TabIndex = 5;
            // 
            // lbExportHead
            // 
            this.lbExportHead.Location = new System.Drawing.Point(5, 4);
            this.lbExportHead.Name = "lbExportHead";
            this.lbExportHead.Size = new System.Drawing.Size(112, 16);
            this.lbExportHead.Text = "导出数据表头";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tbGraspName);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.tbGraspID);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Location = new System.Drawing.Point(7, 185);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(228, 55);
            // 
            // tbGraspName
            // 
            this.tbGraspName.Location = new System.Drawing.Point(86, 31);
            this.tbGraspName.MaxLength = 24;
            this.tbGraspName.Name = "tbGraspName";
            this.tbGraspName.Size = new System.Drawing.Size(135, 23);
            this.tbGraspName.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(-1, 35);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 19);
            this.label9.Text = "设置门店名称";
            // 
            // tbGraspID
            // 
            this.tbGraspID.Location = new System.Drawing.Point(86, 6);
            this.tbGraspID.MaxLength = 24;
            this.tbGraspID.Name = "tbGraspID";
            this.tbGraspID.Size = new System.Drawing.Size(135, 23);
            this.tbGraspID.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(-1, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(101, 19);
            this.label8.Text = "设置门店编号";
            // 
            // lbConfigShopNO
            // 
            this.lbConfigShopNO.ForeColor = System.Drawing.Color.Black;
            this.lbConfigShopNO.Location = new System.Drawing.Point(5, 30);
            this.lbConfigShopNO.Name = "lbConfigShopNO";
            this.lbConfigShopNO.Size = new System.Drawing.Size(101, 19);
            this.lbConfigShopNO.Text = "设置门店编号";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.listBoxSound);
            this.tabPage3.Controls.Add(this.lbCurSound);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(235, 241);
            this.tabPage3.Text = "扫描声音";
            // 
            // listBoxSound
            // 
            this.listBoxSound.Location = new System.Drawing.Point(3, 26);
            this.listBoxSound.Name = "listBoxSound";
            this.listBoxSound.Size = new System.Drawing.Size(232, 210);
            this.listBoxSound.TabIndex = 1;
            // 
            // lbCurSound
            // 
            this.lbCurSound.ForeColor = System.Drawing.Color.OrangeRed;
            this.lbCurSound.Location = new System.Drawing.Point(3, 4);
            this.lbCurSound.Name = "lbCurSound";
            this.lbCurSound.Size = new System.Drawing.Size(229, 18);
            this.lbCurSound.Text = "当前扫描声音:";
            // 
            // tlListen1
            // 
            this.tlListen1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(175)))));
            this.tlListen1.ForeColor = System.Drawing.Color.White;
            this.tlListen1.Location = new System.Drawing.Point(97, 0);
            this.tlListen1.Name = "tlListen1";
            this.tlListen1.Size = new System.Drawing.Size(57, 25);
            this.tlListen1.TabIndex = 2;
            this.tlListen1.TabStop = false;
            this.tlListen1.Text = "F2试听";
            this.tlListen1.TextAlign = ZenbeNia.ControlLib.TextAlign.MidleCenter;
            this.tlListen1.TransparentBackground = true;
            this.tlListen1.Click += new System.EventHandler(this.transparentLab1_Click);
            // 
            // FrmParaConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmParaConfig";
            this.Text = "参数设置";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.tcTab.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region //构造函数

        public FrmParaConfig()
        {
            InitializeComponent();
        }

        #endregion

        #region //系统函数
        /// <summary>
        /// Order matters here: the third tab is removed, visibility is applied, fields are filled,
        /// and layout is scaled before the sound list and listen label are set up.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In these cases the sound tab (index 2) is removed, so tcTab.SelectedIndex can no
            // longer reach 2. OK then always saves the general settings, and the listen label and
            // F2 preview stay inactive.
            if (Config.ConfigLogic.Instance.Param.PDAVersion.Equals("27")
                || Config.ConfigLogic.Instance.Param.ScanSoundType.Equals("0")
                 || Config.ConfigLogic.Instance.Param.ScanSoundType.Equals("-1")
                  || Config.ConfigLogic.Instance.Param.ScanSoundType.Equals("-3"))
            {
                tcTab.TabPages.RemoveAt(2);
            }

            // Right level 0 hides the advanced rows. Their controls are still filled below and
            // written back on OK, so the stored values for them pass through unchanged.
            if (DataUtility.GlobalRunConfig.GetInstance().iRightLevel == 0)
            {
                lbWebService.Visible = false;
                tbWebService.Visible = false;
                lbClientName.Visible = false;
                tbClientName.Visible = false;
                labelRBackDB.Visible = false;
                cbReplaceDirDB.Visible = false;
                lbPassword.Visible = false;
                cbExitPassword.Visible = false;
                lbSplitQty.Visible = false;
                cmbSplitQty.Visible = false;
                lbSetTime.Visible = false;
                cmbSetTime.Visible = false;
                lbCoverImport.Visible = false;
                cbIncrementOrNot.Visible = false;
                // For the Grasp ERP the single shop-number box gives way to panel3's ID and name
                // boxes, moved to sit 2 px under the export-header label. With the designer values
                // (Y=4, height 16) that puts the panel at Top 22, before resolution scaling.
                if (Config.ConfigLogic.Instance.Param.ERP.Equals("Grasp"))
                {
                    tbShopNO.Visible = false;
                    panel3.Left = lbExportHead.Location.X;
                    panel3.Top = lbExportHead.Location.Y + lbExportHead.Size.Height + 2;
                    panel3.Visible = true;
                }
                else
                {
                    panel3.Visible = false;
                }
            }
            else
            {
                // The panel is positioned the same way for other right levels but stays hidden, so
                // Grasp fields appear only at level 0.
                panel3.Left = lbExportHead.Location.X;
                panel3.Top = lbExportHead.Location.Y + lbExportHead.Size.Height + 2;
                panel3.Visible = false;
            }
            tbShopNO.Text = Config.ConfigLogic.Instance.Param.ShopID;
            tbWebService.Text = Config.ConfigLogic.Instance.Param.AgentURL;
            // Each two-item combo takes its stored index string through Convert.ToInt32. A
            // non-numeric value throws FormatException, and any value other than 0 or 1 makes
            // SelectedIndex throw ArgumentOutOfRangeException.
            cbModifyNumPW.SelectedIndex = Convert.ToInt32(Config.ConfigLogic.Instance.Param.ModifyNumPW);
            cbDeletePW.SelectedIndex = Convert.ToInt32(Config.ConfigLogic.Instance.Param.DeletePW);
            tbClientName.Text = Config.ConfigLogic.Instance.Param.ShopName;
            cbCloseWifi.SelectedIndex = Convert.ToInt32(Config.ConfigLogic.Instance.Param.IsCloseWifi);
            cbImport.SelectedIndex = Convert.ToInt32(Config.ConfigLogic.Instance.Param.IsImportBasedata);
            cbExportSeriel.SelectedIndex = Convert.ToInt32(Config.ConfigLogic.Instance.Param.IsExportSO);
            cbReplaceDirDB.SelectedIndex = Convert.ToInt32(Config.ConfigLogic.Instance.Param.ReplaceIndirDB);
            cbIncrementOrNot.SelectedIndex = Convert.ToInt32(Config.ConfigLogic.Instance.Param.AddImportIncreWay);
            cbExitPassword.SelectedIndex = Convert.ToInt32(Config.ConfigLogic.Instance.Param.ExitPwd);
            cmbSplitQty.SelectedIndex = Convert.ToInt32(Config.ConfigLogic.Instance.Param.SplitQty);
            cmbSetTime.SelectedIndex = Convert.ToInt32(Config.ConfigLogic.Instance.Param.SetTime);
            InitExportHeadSetting();

            // InitCombos both adds the management-unit items and selects them, so it must run
            // before anything reads cbQueryManage or cbDelManage.
            InitCombos();
            if (Config.ConfigLogic.Instance.Param.ERP.Equals("Grasp"))
            {
                // GraspInfo is expected as "id,name". Any other number of comma parts, such as
                // "A01" or "A,B,C", leaves both Grasp boxes as they are.
                string[] strArray = Config.ConfigLogic.Instance.Param.GraspInfo.Split(',');
                if (strArray.Length == 2)
                {
                    tbGraspID.Text = strArray[0];
                    tbGraspName.Text = strArray[1];
                }
            }


            // AutoResolution rescales every control, including the panel3 position set above,
            // while layout is suspended so it is applied in one pass.
            this.SuspendLayout();
            DataBusiness.AutoResolution.Resolution(this.Controls);
            this.ResumeLayout();

            InitSoundFilesList();

            // The listen label is hidden explicitly because setting SelectedIndex to 0 below may
            // not raise SelectedIndexChanged when the index is already 0.
            tlListen1.Visible = false;
            tlListen1.Enabled = false;

            lbCurSound.Text = ("当前扫描声音:" + Config.ConfigLogic.Instance.Param.ScanSound);

            tcTab.SelectedIndex = 0;


        }

        /// <summary>
        /// Item 0 is always the built-in system sound, followed by the name of each .wav file
        /// found. transparentLab1_Click relies on index 0 meaning the built-in voice and on the
        /// other items being bare file names. A missing folder makes GetFiles throw
        /// DirectoryNotFoundException.
        /// </summary>
        public void InitSoundFilesList()
        {
            // The same path is built again in transparentLab1_Click, and the two must stay in
            // step.
            string programFilePath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);
            string soundFileDir = programFilePath + "\\声音文件";
            DirectoryInfo dirInfo = new DirectoryInfo(soundFileDir);
            listBoxSound.Items.Add("标准系统声音");
            foreach (FileInfo file in dirInfo.GetFiles("*.wav"))
            {
                listBoxSound.Items.Add(file.Name);
            }
        }



        /// <summary>
        /// ExecuteScalar returns the first column of the first row. No row, null or an empty string
        /// selects "no header" (index 0); otherwise the stored number becomes the index. Errors are
        /// logged and rethrown to the caller.
        /// </summary>
        public void InitExportHeadSetting()
        {
            try
            {
                object obj = new object();
                obj = DBAccess.DBAccess.DALDir.ExecuteScalar("select Head from ExportSetInfo");

                if (obj == null || obj.ToString().Length < 1)
                {
                    cbExportHead.SelectedIndex = 0;
                    return;
                }

                cbExportHead.SelectedIndex = Convert.ToInt32(obj);
            }
            catch (Exception ex)
            {
                DataBusiness.Log.WriteLog("FrmConfigImAndEx InitExportHeadSetting Error:", ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Writes the header combo index through ExportSetEntity.Sql_UpdateHead. Failures are
        /// logged and rethrown, so a save that reaches here after SaveConfig reports no success
        /// message.
        /// </summary>
        public void SaveExportSetting()
        {
            try
            {
                DataUtility.ExportSetEntity exportset = new DataUtility.ExportSetEntity();
                exportset.iHead = cbExportHead.SelectedIndex;
                exportset.Sql_UpdateHead();
            }
            catch (Exception ex)
            {
                DataBusiness.Log.WriteLog("FrmConfigImAndEx SaveExportSetting Error:", ex.Message);
                throw ex;
            }
        }


        /// <summary>
        /// Builds the key help text with "\r" between lines and shows it in a modal FrmHelp window.
        /// </summary>
        protected override void HelpF1()
        {
            StringBuilder strBuilder = new StringBuilder();

            strBuilder.Append("按键说明：");
            strBuilder.Append("\r");
            strBuilder.Append("    【OK】：保存(只保存当前显示页面的设置);");
            strBuilder.Append("\r");
            strBuilder.Append("    【F2】：在声音选择界面试听声音;");
            strBuilder.Append("\r");
            strBuilder.Append("    【R】：返回;");
            strBuilder.Append("\r");

            Form frm = (Form)FrmHelp.GetInstance("其他设置系统帮助", strBuilder.ToString());
            frm.ShowDialog();
        }

        /// <summary>
        /// The question dialog gates saving. base.KeyDownOK runs whether the user answers yes or
        /// no.
        /// </summary>
        protected override void KeyDownOK()
        {
            if (MessageDialog.Instance.ShowQuentionDialog("提示", "确定要保存当前显示页面的设置吗？") == DialogResult.Yes)
            {
                // Any tab other than the sound tab saves every general field from both pages at
                // once, including hidden ones, not just the visible page.
                if (tcTab.SelectedIndex != 2)
                {
                    Config.ConfigLogic.Instance.Param.ExportType = cbQueryManage.SelectedIndex.ToString();
                    Config.ConfigLogic.Instance.Param.DeleteType = cbDelManage.SelectedIndex.ToString();
                    Config.ConfigLogic.Instance.Param.ShopID = tbShopNO.Text;
                    // The web-service box is multiline, so line breaks are stripped before the
                    // address is stored.
                    Config.ConfigLogic.Instance.Param.AgentURL = tbWebService.Text.Replace("\r\n", "");
                    Config.ConfigLogic.Instance.Param.ModifyNumPW = cbModifyNumPW.SelectedIndex.ToString();
                    Config.ConfigLogic.Instance.Param.DeletePW = cbDeletePW.SelectedIndex.ToString();
                    Config.ConfigLogic.Instance.Param.ShopName = tbClientName.Text.Trim();
                    Config.ConfigLogic.Instance.Param.IsCloseWifi = cbCloseWifi.SelectedIndex.ToString();
                    Config.ConfigLogic.Instance.Param.IsImportBasedata = cbImport.SelectedIndex.ToString();
                    Config.ConfigLogic.Instance.Param.IsExportSO = cbExportSeriel.SelectedIndex.ToString();

                    Config.ConfigLogic.Instance.Param.ReplaceIndirDB = cbReplaceDirDB.SelectedIndex.ToString();
                    Config.ConfigLogic.Instance.Param.AddImportIncreWay = cbIncrementOrNot.SelectedIndex.ToString();
                    Config.ConfigLogic.Instance.Param.ExitPwd = cbExitPassword.SelectedIndex.ToString();
                    Config.ConfigLogic.Instance.Param.SplitQty = cmbSplitQty.SelectedIndex.ToString();
                    Config.ConfigLogic.Instance.Param.SetTime = cmbSetTime.SelectedIndex.ToString();
                    Config.ConfigLogic.Instance.SaveConfig();
                    SaveExportSetting();
                    MessageDialog.Instance.ShowInfoDialog("提示", "配置保存成功。");
                }
                else //声音配置
                {
                    // Saving a sound requires the list to hold focus as well as a selection;
                    // otherwise the user gets a warning and nothing is written.
                    if (listBoxSound.SelectedIndex < 0 || !listBoxSound.Focused)
                    {
                        MessageDialog.Instance.ShowErrorsDialog("警告", "请选中一个声音后再保存。");
                        return;
                    }
                    Config.ConfigLogic.Instance.Param.ScanSound = listBoxSound.Items[listBoxSound.SelectedIndex].ToString();
                    Config.ConfigLogic.Instance.SaveConfig();
                    MessageDialog.Instance.ShowInfoDialog("提示", "扫描声音保存成功。");


                    // Refreshes the label so it shows the newly stored sound without reloading the
                    // form.
                    lbCurSound.Text = ("当前扫描声音:" + Config.ConfigLogic.Instance.Param.ScanSound);
                }
            }
            base.KeyDownOK();
        }

        /// <summary>
        /// ExportStr must have at least three comma parts, since parts 1 and 2 are used and part 0
        /// is ignored. For example, "x,Store,Area" gives "按Store导出" and "按Store,Area导出", and
        /// likewise for delete. Fewer parts throw IndexOutOfRangeException.
        /// </summary>
        private void InitCombos()
        {
            cbQueryManage.Items.Add(String.Format("按{0}导出", Config.ConfigLogic.Instance.Param.ExportStr.Split(',')[1]));
            cbQueryManage.Items.Add(String.Format("按{0},{1}导出",
                Config.ConfigLogic.Instance.Param.ExportStr.Split(',')[1],
                Config.ConfigLogic.Instance.Param.ExportStr.Split(',')[2]));
            cbDelManage.Items.Add(String.Format("按{0}删除", Config.ConfigLogic.Instance.Param.ExportStr.Split(',')[1]));
            cbDelManage.Items.Add(String.Format("按{0},{1}删除",
                Config.ConfigLogic.Instance.Param.ExportStr.Split(',')[1],
                Config.ConfigLogic.Instance.Param.ExportStr.Split(',')[2]));
            cbQueryManage.SelectedIndex = Convert.ToInt32(Config.ConfigLogic.Instance.Param.ExportType);
            cbDelManage.SelectedIndex = Convert.ToInt32(Config.ConfigLogic.Instance.Param.DeleteType);
        }


        /// <summary>
        /// Sets the F17 flag in both the global run config and FrmLogin before closing, then calls
        /// the base handler.
        /// </summary>
        protected override void KeyDownF17()
        {
            DataUtility.GlobalRunConfig.GetInstance().iIsF17 = 1;
            FrmLogin.iIsF17 = 1;
            this.Close();
            base.KeyDownF17();
        }


        #endregion

        #region //控件事件
        /// <summary>
        /// Routes the on-screen OK button through the same confirm-and-save path as the OK key.
        /// </summary>
        private void tspOK_Click(object sender, EventArgs e)
        {
            KeyDownOK();
        }
        /// <summary>
        /// Opens the password editor modally; nothing on this form depends on its result.
        /// </summary>
        private void btnPwd_Click(object sender, EventArgs e)
        {
            UI.Others.FrmEditPwd frm = new UI.Others.FrmEditPwd();
            frm.ShowDialog();
        }

        /// <summary>
        /// Swallows single- and double-quote keystrokes by marking them handled.
        /// </summary>
        private void tbShopNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\'' || e.KeyChar == '"')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// F2  声音试听
        /// </summary>
        protected override void KeyDownF2()
        {
            // Reuses the click handler with null arguments, which is valid because the handler
            // reads neither.
            transparentLab1_Click(null, null);
            base.KeyDownF2();
        }

       

        private void transparentLab1_Click(object sender, EventArgs e)
        {
             // Outside the sound tab the preview does nothing, so F2 is harmless on the other
             // pages.
             if(tcTab.SelectedIndex != 2)
            {
                return;
            }
            if (listBoxSound.SelectedIndex < 0 || !listBoxSound.Focused)
            {
                MessageDialog.Instance.ShowErrorsDialog("警告", "请选中一个声音后再试听。");
                return;
            }

            // Index 0 is the entry added first by InitSoundFilesList and plays the built-in scan
            // voice rather than a file.
            if(listBoxSound.SelectedIndex == 0 )
            {
                SoundPlay.Play(SoundType.ScanResultVoice);
            }
            else
            {
                // Rebuilds the sound folder path from the running assembly and appends the
                // selected file name, for example "<app dir>\声音文件\beep.wav".
                string programFilePath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);
                string selFilePath = programFilePath +
                             "\\声音文件\\"
                             + listBoxSound.Items[listBoxSound.SelectedIndex].ToString();
                SoundPlay.Play(selFilePath);
            }
         
            
        }
        #endregion

        /// <summary>
        /// Shows and enables the listen label only while the sound tab is selected, matching the
        /// guard in transparentLab1_Click.
        /// </summary>
        private void tcTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tcTab.SelectedIndex != 2)
            {
                tlListen1.Visible = false;
                tlListen1.Enabled = false;
            }
            else
            {
                tlListen1.Visible = true;
                tlListen1.Enabled = true;
            }
        }
    }
}
