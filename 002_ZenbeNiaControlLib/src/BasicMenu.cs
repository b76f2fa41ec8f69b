/*
 * Base form for menu screens: its designer setup restyles controls inherited from BasicForm and
 * hides the exit button and clock, and each skin refresh rewrites the title and the tspOK strip.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZenbeNia.ControlLib
{
    /// <summary>
    /// 菜单窗体的基类，每个菜单窗体都应继承该类
    /// </summary>
    public class BasicMenu : BasicForm
    {
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not when disposing is
            // false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        //进行可视化设计的控件
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 本区域中内容是可视化部分的控件，避免在其中直接添加任何自定义代码
        /// </summary>
        #region 可视化窗体设计的控件
        private void InitializeComponent()
        {
            (this.tspBottom).SuspendLayout();
            (this.tspTop).SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "系统功能";
            // 
            // tspOK
            // 
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspOK.Location = new System.Drawing.Point(0, 0);
            this.tspOK.Size = new System.Drawing.Size(240, 25);
            this.tspOK.Text = "当前机构";
            this.tspOK.TextAlign = ZenbeNia.ControlLib.TextAlign.MidleLeft;
            // 
            // tspExit
            // 
            this.tspExit.Enabled = false;
            this.tspExit.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.tspExit.Visible = false;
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
            this.topTime.Text = "23:33";
            this.topTime.Visible = false;
            // 
            // BasicMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BasicMenu";
            (this.tspBottom).ResumeLayout(false);
            (this.tspTop).ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        public BasicMenu()
        {
            InitializeComponent();
        }

        protected override void FreshUI(Skins.ISkin skin)
        {
            base.FreshUI(skin);
            // Replaces the designer title "系统功能" with the form's Text on every refresh.
            this.lblTopTitle.Text = string.Format( "{0}",this.Text );
            // For example, shop ID 12 and name Central give "门店:12 Central".
            this.tspOK.Text = string.Format("门店:{0} {1}", ZenbeNia.Utility.ParamClass.ShopID, ZenbeNia.Utility.ParamClass.ShopName);
        }   
    }
}
