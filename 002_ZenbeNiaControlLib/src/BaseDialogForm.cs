/*
 * Provides a borderless dialog base with a title strip, an empty public content panel and a bottom
 * bar holding OK and cancel labels. Enter or the OK label calls the overridable Confirm, which
 * sets DialogResult.OK; Escape or the cancel label sets DialogResult.Cancel. KeyPreview lets the
 * form see these keys before the focused child control does. On load, the current skin colours the
 * title and the bottom bar, except when the form is sited in the designer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ZenbeNia.Skins;
using ZenbeNia.ControlLib.Transparent;
using ZenbeNia.ControlLib.BasicControl;
using ZenbeNia.ControlLib.Win32;

namespace ZenbeNia.ControlLib
{
	public class BaseDialogForm:Form
	{
		private System.ComponentModel.IContainer components;
        public TransparentPanel tspContent;
		public TopTitle title;
		public TransparentLab lblOK;
		public TransparentLab lblExit;

        public TransparentPanel tspBottom;
        
        public BaseDialogForm()
		{
			InitializeComponent();
			// Centres the form on the primary screen using its designed size and replaces the
			// designer location; for example, a 230x200 form on a 240x320 screen lands at (5, 60).
			this.Location =this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height)/ 2);
		}
	

         #region 窗体事件
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.SuspendLayout();
			// A form sited in the designer has a Site, so skinning is skipped there and applied at
			// run time.
			if (this.Site == null)
			{
				FreshUI(SkinsFactory.CurrentSkin);
			}
			this.ResumeLayout();
		}

		protected override void  OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Caps the size at 230x280. The assignment raises another resize, which then passes
			// the check; for example, a height of 300 becomes 280.
			if (this.Size.Width > 230)
			{
				this.Width = 230;
				this.Invalidate();
			}
			if (this.Size.Height > 280)
			{
				this.Height = 280;
				this.Invalidate();
			}
		}
        #endregion 

        #region 界面刷新
        protected void  FreshUI(ISkin skin)
		{
			this.title.Background = skin.B_Top;
			this.tspBottom.BackColor = skin.TopBackColor;
		}
        #endregion 

        #region 键盘操作

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            switch (e.KeyValue)
            {
                case 16: InputMethod.SwitchInput(this); break;//SHIFT
                case 27: this.CloseForm(); break;
                case 13: this.Confirm(); break;
            }
        }
       
        #endregion

        #region 界面操作动作
        private void CloseForm()
		{
			this.DialogResult = DialogResult.Cancel;
		}
		protected virtual void Confirm()
		{
			this.DialogResult = DialogResult.OK;
		}
        #endregion

        #region 鼠标操作

        private void lblExit_Click(object sender, System.EventArgs e)
		{
			this.CloseForm();
		}

        private void lblOK_Click(object sender, System.EventArgs e)
		{
			Confirm();
		}

        #endregion


		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Windows 窗体设计器生成的代码

        /// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.tspBottom = new ZenbeNia.ControlLib.Transparent.TransparentPanel();
            this.lblExit = new ZenbeNia.ControlLib.Transparent.TransparentLab();
            this.lblOK = new ZenbeNia.ControlLib.Transparent.TransparentLab();
            this.tspContent = new ZenbeNia.ControlLib.Transparent.TransparentPanel();
            this.title = new ZenbeNia.ControlLib.BasicControl.TopTitle();
            this.tspBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tspBottom
            // 
            this.tspBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tspBottom.Background = null;
            this.tspBottom.Controls.Add(this.lblExit);
            this.tspBottom.Controls.Add(this.lblOK);
            this.tspBottom.Location = new System.Drawing.Point(0, 178);
            this.tspBottom.Name = "tspBottom";
            this.tspBottom.Size = new System.Drawing.Size(230, 23);
            // 
            // lblExit
            // 
            this.lblExit.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lblExit.ForeColor = System.Drawing.Color.White;
            this.lblExit.Location = new System.Drawing.Point(162, 0);
            this.lblExit.Name = "lblExit";
            this.lblExit.Size = new System.Drawing.Size(68, 23);
            this.lblExit.TabIndex = 2;
            this.lblExit.TabStop = false;
            this.lblExit.Text = "R：取消";
            this.lblExit.TextAlign = ZenbeNia.ControlLib.TextAlign.MidleCenter;
            this.lblExit.TransparentBackground = true;
            this.lblExit.Click += new System.EventHandler(this.lblExit_Click);
            // 
            // lblOK
            // 
            this.lblOK.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lblOK.ForeColor = System.Drawing.Color.White;
            this.lblOK.Location = new System.Drawing.Point(0, 0);
            this.lblOK.Name = "lblOK";
            this.lblOK.Size = new System.Drawing.Size(68, 23);
            this.lblOK.TabIndex = 0;
            this.lblOK.TabStop = false;
            this.lblOK.Text = "OK：确定";
            this.lblOK.TextAlign = ZenbeNia.ControlLib.TextAlign.MidleCenter;
            this.lblOK.TransparentBackground = true;
            this.lblOK.Click += new System.EventHandler(this.lblOK_Click);
            // 
            // tspContent
            // 
            this.tspContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tspContent.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tspContent.Background = null;
            this.tspContent.Location = new System.Drawing.Point(1, 25);
            this.tspContent.Name = "tspContent";
            this.tspContent.Size = new System.Drawing.Size(228, 152);
            // 
            // title
            // 
            this.title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.title.Background = null;
            this.title.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.title.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.title.Location = new System.Drawing.Point(0, 0);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(230, 25);
            this.title.TabIndex = 0;
            this.title.TestAlign = ZenbeNia.ControlLib.TextAlign.MidleLeft;
            this.title.Text = "对话框";
            // 
            // BaseDialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(230, 200);
            this.ControlBox = false;
            this.Controls.Add(this.tspBottom);
            this.Controls.Add(this.tspContent);
            this.Controls.Add(this.title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(5, 80);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseDialogForm";
            this.Text = "baseDialogForm";
            this.tspBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

	}
}
