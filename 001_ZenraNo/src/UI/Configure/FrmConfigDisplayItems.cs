/*
 * Builds a screen with a checkbox list in details view inside the base form's content panel. On
 * load it rescales the controls to the display. F1 shows a help dialog. No code in this class adds
 * items to the list or reads which items are checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ZenbeNia.ControlLib;
using ZenbeNia.ControlLib.Transparent;
using ZenraNo.Entity;
using ZenraNo.Config;
using ZenraNo.DataBusiness;
using ZenraNo.DBAccess;
namespace ZenraNo.UI.Configure
{
    /// <summary>
    /// 扫描显示项配置
    /// </summary>
    public class FrmConfigDisplayItems : ZenbeNia.ControlLib.BasicForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView listView;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The base panels and the form are suspended while the list is added and sized. The layout
        /// is then resolved once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView = new System.Windows.Forms.ListView();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();

            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "扫描显示项配置";
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspContent.Controls.Add(this.listView);
            this.picSignal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.picBattery.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.topTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            // 
            // listView
            // 
            this.listView.CheckBoxes = true;
            this.listView.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.listView.FullRowSelect = true;
            this.listView.Location = new System.Drawing.Point(0, 39);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(239, 230);
            this.listView.TabIndex = 0;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // FrmConfigDisplayItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmConfigDisplayItems";
            this.Text = "FrmConfigDisplayItems";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        public FrmConfigDisplayItems()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Suspending layout around AutoResolution lets it resize every control while layout
            // runs only once, at ResumeLayout.
            this.SuspendLayout();
            DataBusiness.AutoResolution.Resolution(this.Controls);
            this.ResumeLayout();
        }
        protected override void InitInterface()
        {
            base.InitInterface();
        }
        protected override void HelpF1()
        {
            System.Text.StringBuilder strMsg = new System.Text.StringBuilder();
            strMsg.Append("按键说明：");
            strMsg.Append("\r");
            strMsg.Append("  【R】：返回;");
            strMsg.Append("其他：");
            // GetInstance's result is cast to FrmHelp and shown modally, so F1 handling blocks
            // until the help closes.
            UI.FrmHelp frmHelp = (UI.FrmHelp)UI.FrmHelp.GetInstance("扫描单据系统帮助", strMsg.ToString());
            frmHelp.ShowDialog();
        }
    }
}
