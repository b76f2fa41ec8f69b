/*
 * Admin screen with two buttons. After the password dialog succeeds, each button launches the
 * updater executable in the running assembly's folder, with "Configure" or "UIUpgrade" as its
 * argument. KeyDownF17 sets the shared iIsF17 flag in GlobalRunConfig and FrmLogin and closes the
 * form. The button handlers check that flag after the password step and close the form instead of
 * launching. OnLoad rescales the controls and hides tspOK.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DBEntity = ZenraNo.DataBusiness;
using ZenbeNia.ControlLib;
using ZenbeNia.Utility;

namespace ZenraNo.UI.Others
{
	public class FrmUpgrade : BasicForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnUpgradeAddress;
		private System.Windows.Forms.Button btnUpgrade;

        public FrmUpgrade()
        {
            InitializeComponent();
        }

		#region Events
		private void btnUpgradeAddress_Click(object sender, EventArgs e)
		{
			if (FrmPassword.GetInstance("",(int)CustomEnum.AdminLoginType.PasswordLogin).ShowDialog() == DialogResult.Cancel)
			{
				return ;
			}

            // When the end flag is set, the form closes and the updater below is not started.
            if (DataUtility.GlobalRunConfig.GetInstance().iIsF17 == 1)
            {
                this.Close();
                return;
            }
			// CodeBase is a URI, so Uri.LocalPath turns it into a file-system path whose directory
			// holds the updater.
			string strPath=Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
			string strExecPath=string.Format ("{0}\\Upgrade V2.0.1.exe",strPath );
			// Process.Start does not wait for the updater to finish. The sleep then blocks this UI
			// thread for one second.
			System.Diagnostics.Process.Start(strExecPath,"Configure");
			Thread.Sleep(1000);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Suspending layout around the resolution pass means the layout is recalculated once
			// rather than for each resized control.
			this.SuspendLayout();
			DBEntity.AutoResolution.Resolution(this.Controls);
			this.ResumeLayout();  
           
            this.tspOK.Visible = false;
	
		}


		protected override void HelpF1()
		{
			//帮助
			StringBuilder strTemp =new StringBuilder();
			strTemp.Append("按键说明：");
			strTemp.Append("\r");


			strTemp.Append("    【R】：返回;");


			FrmHelp help=FrmHelp.GetInstance("升级系统帮助",strTemp.ToString()); 
			help.ShowDialog();
		}

		protected override void KeyDownF17()
		{
			//结束
			DataUtility.GlobalRunConfig.GetInstance().iIsF17 = 1;
			// Both flags are set before Close, so code that checks them while this form closes
			// sees the end state. base.KeyDownF17 runs only after Close.
			FrmLogin.iIsF17 = 1;
			this.Close();

			base.KeyDownF17();
		}

		private void btnUpgrade_Click(object sender, EventArgs e)
		{
			if (FrmPassword.GetInstance("",(int)CustomEnum.AdminLoginType.PasswordLogin).ShowDialog() == DialogResult.Cancel)
			{
				return ;
			}

            if (DataUtility.GlobalRunConfig.GetInstance().iIsF17 == 1)
            {
                this.Close();
                return;
            }
           
			string strPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            string strExecPath = string.Format("{0}\\Upgrade V2.0.1.exe", strPath);
            // Same launch as the address button, but the "UIUpgrade" argument selects the update
            // run instead of "Configure".
            System.Diagnostics.Process.Start(strExecPath, "UIUpgrade");//添加升级命令行参数
			Thread.Sleep(1000);
			
		}
		#endregion

		#region Component Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.btnUpgradeAddress = new System.Windows.Forms.Button();
            this.btnUpgrade = new System.Windows.Forms.Button();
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
            this.tspContent.Controls.Add(this.btnUpgrade);
            this.tspContent.Controls.Add(this.btnUpgradeAddress);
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
            this.topTime.Text = "14:55";
            // 
            // btnUpgradeAddress
            // 
            this.btnUpgradeAddress.Location = new System.Drawing.Point(26, 20);
            this.btnUpgradeAddress.Name = "btnUpgradeAddress";
            this.btnUpgradeAddress.Size = new System.Drawing.Size(186, 34);
            this.btnUpgradeAddress.TabIndex = 0;
            this.btnUpgradeAddress.Text = "升级地址";
            this.btnUpgradeAddress.Click += new System.EventHandler(this.btnUpgradeAddress_Click);
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.Location = new System.Drawing.Point(26, 69);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Size = new System.Drawing.Size(187, 30);
            this.btnUpgrade.TabIndex = 1;
            this.btnUpgrade.Text = "执行更新";
            this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
            // 
            // FrmUpgrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUpgrade";
            this.Text = "FrmUpgrade";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
