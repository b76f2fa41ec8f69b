/*
 * Shows the logged-in terminal's shop ID and name in a label on the inherited content panel and
 * keeps the top clock current after the time dialog closes. It also recolors the panel and label
 * whenever a skin is applied. The label is created in InitializeComponent and filled in OnLoad
 * before the base load runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNia.Skins;
using System.ComponentModel;
using ZenbeNia.Utility;
using ZenbeNia.ControlLib.Transparent;

namespace ZenbeNia.ControlLib.AppForm
{
    public class BusinessForm : BasicForm
    {
        public TransparentLab tspLabUser;
        private IContainer components;

        public BusinessForm() {
            InitializeComponent();
        }

        protected override void SettingTime() {
            base.SettingTime();
            SetTimeForm setTimeForm = new SetTimeForm();
            setTimeForm.ShowDialog();
            // ShowDialog blocks until the time dialog closes, so the clock is read after any
            // change made there, as a 24-hour value such as 14:05.
            topTime.Text = DateTime.Now.ToString("HH:mm");
        }

        protected override void OnLoad(EventArgs e) {
            // An empty or null ShopID shows the not-logged-in text in its place; ShopName is
            // appended either way.
            tspLabUser.Text = string.Format("终端:{0} {1}",
                    string.IsNullOrEmpty(ParamClass.ShopID)
                    ? "未登录"
                    : ParamClass.ShopID,
                    ParamClass.ShopName);
            base.OnLoad(e);
        }

        protected override void FreshUI(ISkin skin) {
            base.FreshUI(skin);
            // Set after base.FreshUI, so these colors are the ones in place once the base call
            // returns.
            tspContent.BackColor = tspLabUser.BackColor = Color.WhiteSmoke;
            tspLabUser.ForeColor = Color.FromArgb(6, 69, 104);            
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.tspLabUser = new TransparentLab();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            // 
            // tspOK
            // 
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            // 
            // tspExit
            // 
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            // 
            // tspContent
            // 
            this.tspContent.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tspContent.Controls.Add(this.tspLabUser);
            // 
            // picSignal
            // 
            this.picSignal.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // picBattery
            // 
            this.picBattery.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // topTime
            // 
            this.topTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.topTime.Text = "13:11";
            // 
            // tspLabUser
            // 
            this.tspLabUser.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tspLabUser.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.tspLabUser.ForeColor = System.Drawing.SystemColors.Desktop;
            this.tspLabUser.Location = new System.Drawing.Point(0, 0);
            this.tspLabUser.Name = "tspLabUser";
            this.tspLabUser.Size = new System.Drawing.Size(240, 18);
            this.tspLabUser.TabIndex = 0;
            this.tspLabUser.TabStop = false;
            this.tspLabUser.Text = "当前机构:『测试机构』";
            this.tspLabUser.TextAlign = TextAlign.MidleLeft;
            this.tspLabUser.TransparentBackground = true;
            // 
            // BusinessForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BusinessForm";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
