/*
 * Shows a date-time picker with a custom "yyyy-MM-dd HH:mm:ss" format inside the BusinessForm
 * layout and fills it with the current clock on load. The label above shows the shop name from
 * ParamClass, or a not-logged-in text when that name is empty. Both the OK key and the OK toolbar
 * item go through KeyDownOK. It passes the chosen value to Sys.SetSystemTime inside an
 * AsyncExecuteForm delegate, then sets DialogResult to OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNia.ControlLib.AppForm;
using ZenbeNia.Skins;
using Microsoft.WindowsCE.Forms;
using ZenbeNia.Device;
using ZenbeNia.Utility;

namespace ZenbeNia.ControlLib.AppForm
{
    /// <summary>
    /// 设置时间控件
    /// </summary>
    public class SetTimeForm : BusinessForm
    {
        private System.ComponentModel.IContainer components = null;
        private DateTimePicker dttime;

        protected override void Dispose( bool disposing )
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.dttime = new System.Windows.Forms.DateTimePicker();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tspLabUser
            // 
            this.tspLabUser.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.tspLabUser.Text = "当前机构：『』";
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "设置时间";
            // 
            // tspOK
            // 
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspOK.Text = "OK:确定";
            this.tspOK.Click += new System.EventHandler(this.tspOK_Click);
            // 
            // tspExit
            // 
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);

            // 
            // tspContent
            // 
            this.tspContent.Controls.Add(this.dttime);
            this.tspContent.Controls.SetChildIndex(this.dttime, 0);
            this.tspContent.Controls.SetChildIndex(this.tspLabUser, 0);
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
            this.topTime.Text = "13:27";
            // 
            // dttime
            // 
            this.dttime.CalendarFont = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.dttime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dttime.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.dttime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dttime.Location = new System.Drawing.Point(4, 95);
            this.dttime.Name = "dttime";
            this.dttime.Size = new System.Drawing.Size(232, 33);
            this.dttime.TabIndex = 0;
            this.dttime.Value = new System.DateTime(2010, 8, 31, 15, 0, 24, 0);
            // 
            // SetTimeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SetTimeForm";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        public SetTimeForm()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        protected override void OnLoad( EventArgs e )
        {
            // Replaces the fixed designer value so the picker opens on the device's current time.
            this.dttime.Value = DateTime.Now;
            this.tspLabUser.Text = string.Format("当前机构：『{0}』",
                string.IsNullOrEmpty(ParamClass.ShopName) ? "未登录" : ParamClass.ShopName);

            this.QuestBeforeClose = true;
            this.QuestionMsg = "您确定不用修改时间吗？";

            base.OnLoad(e);
        }

        protected override void KeyDownOK()
        {
            base.KeyDownOK();
            // The value is copied into a local first, so the delegate captures a plain DateTime
            // and does not read the picker control.
            DateTime dt = this.dttime.Value;
            AsyncExecuteForm.Show("更新系统时间", "准备更新...", delegate(AsyncExecuteForm exe)
            {
                ZenbeNia.Device.Core.Sys.SetSystemTime(dt);
            }, (CompletedHandler)null);
            // For a form shown with ShowDialog, setting DialogResult closes it and returns OK to
            // the caller.
            base.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Sends the toolbar OK through the same path as the OK key.
        /// </summary>
        private void tspOK_Click( object sender, EventArgs e )
        {
            this.KeyDownOK();
        }
    }
}
