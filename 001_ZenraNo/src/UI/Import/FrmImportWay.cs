/*
 * Dialog that asks whether base data is imported by overwriting or incrementally. The starting
 * choice comes from the LastImportWay config value, where 1 means incremental and any other number
 * means overwrite. OK stores 0 or 1 in m_iType for the caller to read and sets an OK result. R
 * cancels, F17 sets global flags and closes, and F1 shows help. All of these keys are handled at
 * form level.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ZenraNo.Config;
using ZenraNo.DataUtility;


namespace ZenraNo.UI.Import
{
    /// <summary>
    /// 导入方式选择
    /// </summary>
    public class FrmImportWay : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Parsed at construction, so a non-integer config value makes int.Parse throw before the
        /// form exists.
        /// </summary>
        public int m_iType = int.Parse(ConfigLogic.Instance.Param.LastImportWay);

        public FrmImportWay()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            rbCover = new RadioButton();
            rbAdd = new RadioButton();
            lbOK = new LinkLabel();
            lbCancel = new LinkLabel();
            SuspendLayout();
            //rbCover
            rbCover.ForeColor = SystemColors.ActiveCaptionText;
            rbCover.Location = new Point(41, 22);
            rbCover.Name = "rbCover";
            rbCover.Size = new System.Drawing.Size(151, 32);
            rbCover.TabIndex = 0;
            rbCover.Text = "覆盖导入基础资料";
            //rbAdd
            rbAdd.ForeColor = SystemColors.ActiveCaptionText;
            rbAdd.Location = new Point(41, 57);
            rbAdd.Name = "rbAdd";
            rbAdd.Size = new System.Drawing.Size(151, 26);
            rbAdd.TabIndex = 1;
            rbAdd.Text = "增量导入基础资料";
            //lbOK
            lbOK.Font = new Font("Tahoma", 10f, FontStyle.Regular);
            lbOK.ForeColor = Color.GhostWhite;
            lbOK.Location = new Point(27, 112);
            lbOK.Name = "lbOK";
            lbOK.Size = new System.Drawing.Size(91, 22);
            lbOK.TabIndex = 2;
            lbOK.Text = "OK确定选择";
            lbOK.Click += new EventHandler(lbOK_Click);
            //lbCancel
            lbCancel.Font = new Font("Tahoma", 10f, FontStyle.Regular);
            lbCancel.ForeColor = Color.GhostWhite;
            lbCancel.Location = new Point(147, 111);
            lbCancel.Name = "lbCancel";
            lbCancel.Size = new System.Drawing.Size(56, 21);
            lbCancel.TabIndex = 3;
            lbCancel.Text = "R取消";
            lbCancel.Click += new EventHandler(lbCancel_Click);
            //this
            AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            BackColor = Color.FromArgb(100, 80, 156);
            ClientSize = new System.Drawing.Size(220, 136);
            ControlBox = false;
            Controls.Add(lbCancel);
            Controls.Add(lbOK);
            Controls.Add(rbAdd);
            Controls.Add(rbCover);
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmImportWay";
            Text = "导入方式选择";
            Load += new EventHandler(FrmImportWay_Load);
            KeyDown += new KeyEventHandler(FrmImportWay_KeyDown);
            ResumeLayout(false);
        }
        
        #endregion

        //被使用的控件
        private RadioButton rbCover;
        private RadioButton rbAdd;
        private LinkLabel lbOK;
        private LinkLabel lbCancel;

        private void FrmImportWay_Load(object sender, EventArgs e)
        {
            // Parsed again at load, which overwrites any value a caller set on m_iType between
            // construction and showing the form.
            m_iType = int.Parse(ConfigLogic.Instance.Param.LastImportWay);
            if (m_iType == 1)
            {
                rbCover.Checked = false;
                rbAdd.Checked = true;
            }
            else//按传进来的导入方式初始化选项
            {
                rbCover.Checked = true;
                rbAdd.Checked = false;
            }

            //居中显示窗体
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
        }

        /// <summary>
        /// m_iType is left unchanged if neither radio button is checked. Setting DialogResult ends
        /// a modal ShowDialog once the handler returns.
        /// </summary>
        private void lbOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            if (rbCover.Checked)
            {
                this.m_iType = 0;
            }
            else if (rbAdd.Checked)
            {
                this.m_iType = 1;
            }
        }

        /// <summary>
        /// Closes without choosing an import type. It first raises the F17 flag both in the global
        /// run config and in FrmLogin's static field.
        /// </summary>
        private void KeyDownF17()
        {
            GlobalRunConfig.GetInstance().iIsF17 = 1;
            FrmLogin.iIsF17 = 1;
            this.Close();
        }

        #region 帮助
        /// <summary>
        /// Help lines are joined with "\r" and shown in a modal FrmHelp window.
        /// </summary>
        protected void HelpF1()
        {
            System.Text.StringBuilder sbHelp = new System.Text.StringBuilder();
            sbHelp.Append("按键说明：");
            sbHelp.Append("\r");
            sbHelp.Append("    【OK】：确认所选的导入方式并返回;");
            sbHelp.Append("\r");
            sbHelp.Append("    【R】：取消并返回;");
            sbHelp.Append("\r");
            sbHelp.Append("    【其他说明】：1)、若选增量导入基础资料，当导入的数据量特别大时，速度会比较慢，请根据需要选择所需的导入方式;");
            sbHelp.Append("\r");
            FrmHelp frm = FrmHelp.GetInstance("导入方式选择帮助", sbHelp.ToString());
            frm.ShowDialog();
        }
        #endregion

        #region 窗体快捷键操作
        /// <summary>
        /// KeyPreview is on, so these keys reach the form even when a child control has focus. The
        /// OK key reuses the click handler with null arguments.
        /// </summary>
        private void FrmImportWay_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case ZenbeNia.ControlLib.cs_KeyValue._OK:
                    lbOK_Click(null, null);
                    break;
                case ZenbeNia.ControlLib.cs_KeyValue._R:
                    this.DialogResult = DialogResult.Cancel;//返回    
                    break;
                case ZenbeNia.ControlLib.cs_KeyValue._F17:
                    //关闭此窗体
                    KeyDownF17();
                    break;
                case ZenbeNia.ControlLib.cs_KeyValue._F1:
                    HelpF1();
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Matches the R key path, leaving m_iType unchanged.
        /// </summary>
        private void lbCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
