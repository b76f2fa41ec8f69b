/*
 * Builds the help form's layout: one label, lbHelpInfor, placed in the inherited content panel,
 * fonts for inherited header and toolbar controls, and a fixed 240 by 320 client area that scales
 * with DPI.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenraNo.UI
{
    /// <summary>
    /// 帮助界面 
    /// </summary>
	public partial class FrmHelp : ZenbeNia.ControlLib.BasicForm
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.lbHelpInfor = new System.Windows.Forms.Label();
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
            this.tspContent.Controls.Add(this.lbHelpInfor);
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
            // 
            // lbHelpInfor
            // 
            this.lbHelpInfor.ForeColor = System.Drawing.Color.BlanchedAlmond;
            this.lbHelpInfor.Location = new System.Drawing.Point(15, 10);
            this.lbHelpInfor.Name = "lbHelpInfor";
            this.lbHelpInfor.Size = new System.Drawing.Size(211, 263);
            // 
            // FrmHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmHelp";
            this.Text = "Form1";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion
        /// <summary>
        /// GetInstance sets this label's text to the help string it is given each time the form is
        /// fetched.
        /// </summary>
        private System.Windows.Forms.Label lbHelpInfor;
    }
}
