using System.Drawing;
using System;
using System.Windows.Forms;
using ZenraNo.Config;
using ZenbeNia.ControlLib.Transparent;
namespace ZenraNo.UI
{
    partial class FrmDel
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSourceDel = new System.Windows.Forms.BindingSource(this.components);
            this.tspDeleteAll = new ZenbeNia.ControlLib.Transparent.TransparentLab();
            this.dgDelete = new System.Windows.Forms.DataGrid();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDel)).BeginInit();
            this.SuspendLayout();
            //
            // tspBottom
            //
            this.tspBottom.Controls.Add(this.tspDeleteAll);
            this.tspBottom.Controls.SetChildIndex(this.tspDeleteAll, 0);
            this.tspBottom.Controls.SetChildIndex(this.tspExit, 0);
            this.tspBottom.Controls.SetChildIndex(this.tspOK, 0);
            //
            // lblTopTitle
            //
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "数据删除";
            //
            // tspOK
            //
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspOK.Location = new System.Drawing.Point(11, 0);
            this.tspOK.Text = "C删除";
            this.tspOK.Click += new System.EventHandler(this.tspOK_Click);
            //
            // tspExit
            //
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspExit.Location = new System.Drawing.Point(188, 0);
            //
            // tspContent
            //
            this.tspContent.Controls.Add(this.dgDelete);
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
            this.topTime.Text = "09:17";
            //
            // tspDeleteAll
            //
            this.tspDeleteAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(175)))));
            this.tspDeleteAll.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.tspDeleteAll.Location = new System.Drawing.Point(77, 0);
            this.tspDeleteAll.Name = "tspDeleteAll";
            this.tspDeleteAll.Size = new System.Drawing.Size(93, 25);
            this.tspDeleteAll.TabIndex = 2;
            this.tspDeleteAll.TabStop = false;
            this.tspDeleteAll.Text = "F4删除全部";
            this.tspDeleteAll.TextAlign = ZenbeNia.ControlLib.TextAlign.MidleCenter;
            this.tspDeleteAll.TransparentBackground = true;
            this.tspDeleteAll.Click += new System.EventHandler(this.tspDeleteAll_Click);
            //
            // dgDelete
            //
            this.dgDelete.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgDelete.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.dgDelete.Location = new System.Drawing.Point(0, 0);
            this.dgDelete.Name = "dgDelete";
            this.dgDelete.ReadOnly = true; // as on the device: no edited cells and no new row
            this.dgDelete.Size = new System.Drawing.Size(240, 269);
            this.dgDelete.TabIndex = 0;
            //
            // FrmDel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmDel";
            this.Text = "FrmDel";
            this.Closed += new System.EventHandler(this.FrmDel_Closed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDel_KeyDown);
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDel)).EndInit();
            this.ResumeLayout(false);

        }
        
        #endregion

        private BindingSource bindingSourceDel;
        private TransparentLab tspDeleteAll;
        private System.Windows.Forms.DataGrid dgDelete;
    }
}
