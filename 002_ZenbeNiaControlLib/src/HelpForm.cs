/*
 * Shows a borderless, topmost 240x320 help screen whose only content is a fixed two-branch tree of
 * key and function-key descriptions, filling the content strip inherited from BasicForm.
 */
namespace ZenbeNia.ControlLib
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal sealed class HelpForm : BasicForm
    {
        /// <summary>
        /// Built once on first use of the class; Instance returns this same form to every caller.
        /// </summary>
        private static readonly HelpForm frm = new HelpForm();
        private IContainer components;
        private TreeView tvHelp;

        public HelpForm()
        {
            this.InitializeComponent();
        }

        private void FrmHelp_Load(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void HelpF1()
        {
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(HelpForm));
            TreeNode node = new TreeNode("1、按键帮助");
            TreeNode node2 = new TreeNode("F1：查看帮助信息");
            TreeNode node3 = new TreeNode("F2：查询功能");
            TreeNode node4 = new TreeNode("F3：查询过滤条件功能");
            TreeNode node5 = new TreeNode("F4：保存数据功能");
            TreeNode node6 = new TreeNode("→←↑↓：上下左右移动功能");
            TreeNode node7 = new TreeNode("OK：确定/验证功能");
            TreeNode node8 = new TreeNode("R：关闭当前界面,返回上层界面");
            TreeNode node9 = new TreeNode("#：调出输入法功能");
            TreeNode node10 = new TreeNode("C：删除功能");
            TreeNode node11 = new TreeNode("Scan：扫描功能");
            TreeNode node12 = new TreeNode("Home：刷新功能");
            TreeNode node13 = new TreeNode("2、业务功能");
            TreeNode node14 = new TreeNode("登录");
            TreeNode node15 = new TreeNode("F2:设置(系统参数)需要验证码");
            TreeNode node16 = new TreeNode("OK:登录(选择公司与终端后输入用户名与密码)");
            TreeNode node17 = new TreeNode("销售");
            TreeNode node18 = new TreeNode("F2:开单(开票)");
            TreeNode node19 = new TreeNode("F3:查询过滤");
            TreeNode node20 = new TreeNode("F4:退货");
            TreeNode node21 = new TreeNode("OK:查看销售明细");
            TreeNode node22 = new TreeNode("C:作废");
            TreeNode node23 = new TreeNode("Home:刷新数据");
            TreeNode node24 = new TreeNode("日常销售");
            TreeNode node25 = new TreeNode("F4:结账");
            TreeNode node26 = new TreeNode("OK:验证商品、会员");
            TreeNode node27 = new TreeNode("Scan:扫描商品");
            TreeNode node28 = new TreeNode("C:删除一行");
            TreeNode node29 = new TreeNode("Home:重新操作");
            TreeNode node30 = new TreeNode("销售退货");
            TreeNode node31 = new TreeNode("F4:结账");
            TreeNode node32 = new TreeNode("OK:验证小票、商品");
            TreeNode node33 = new TreeNode("销售查询");
            TreeNode node34 = new TreeNode("F3:查询过滤");
            TreeNode node35 = new TreeNode("F4:上传单据");
            TreeNode node36 = new TreeNode("OK:查看明细");
            TreeNode node37 = new TreeNode("日报汇总");
            TreeNode node38 = new TreeNode("F4:汇总");
            this.tvHelp = new TreeView();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            base.SuspendLayout();
            this.tspBottom.Background = (Image) manager.GetObject("tspBottom.Background");
            this.lblTopTitle.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.lblTopTitle.Text = "帮助";
            this.tspOK.Font = new Font("Arial", 10f, FontStyle.Regular);
            this.tspOK.Visible = false;
            this.tspExit.Font = new Font("Arial", 10f, FontStyle.Regular);
            this.tspExit.Location = new Point(90, 0);
            this.tspExit.Size = new Size(0x3b, 0x19);
            this.tspContent.AutoScroll = true;
            this.tspContent.BackColor = Color.FromArgb(0x78, 180, 0xf8);
            this.tspContent.Background = (Image) manager.GetObject("tspContent.Background");
            this.tspContent.Controls.Add(this.tvHelp);
            this.tspTop.Background = (Image) manager.GetObject("tspTop.Background");
            this.picSignal.Font = new Font("Arial", 10f, FontStyle.Regular);
            this.picBattery.Font = new Font("Arial", 10f, FontStyle.Regular);
            this.topTime.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.topTime.Text = "10:32";
            this.tvHelp.BackColor = Color.FromArgb(0x78, 180, 0xf8);
            this.tvHelp.Dock = DockStyle.Fill;
            this.tvHelp.ForeColor = Color.White;
            this.tvHelp.Location = new Point(0, 0);
            this.tvHelp.Name = "tvHelp";
            node2.Text = "F1：查看帮助信息";
            node3.Text = "F2：查询功能";
            node4.Text = "F3：查询过滤条件功能";
            node5.Text = "F4：保存数据功能";
            node6.Text = "→←↑↓：上下左右移动功能";
            node7.Text = "OK：确定/验证功能";
            node8.Text = "R：关闭当前界面,返回上层界面";
            node9.Text = "#：调出输入法功能";
            node10.Text = "C：删除功能";
            node11.Text = "Scan：扫描功能";
            node12.Text = "Home：刷新功能";
            node.Nodes.AddRange(new TreeNode[] { node2, node3, node4, node5, node6, node7, node8, node9, node10, node11, node12 });
            node.Text = "1、按键帮助";
            node15.Text = "F2:设置(系统参数)需要验证码";
            node16.Text = "OK:登录(选择公司与终端后输入用户名与密码)";
            node14.Nodes.AddRange(new TreeNode[] { node15, node16 });
            node14.Text = "登录";
            node18.Text = "F2:开单(开票)";
            node19.Text = "F3:查询过滤";
            node20.Text = "F4:退货";
            node21.Text = "OK:查看销售明细";
            node22.Text = "C:作废";
            node23.Text = "Home:刷新数据";
            node17.Nodes.AddRange(new TreeNode[] { node18, node19, node20, node21, node22, node23 });
            node17.Text = "销售";
            node25.Text = "F4:结账";
            node26.Text = "OK:验证商品、会员";
            node27.Text = "Scan:扫描商品";
            node28.Text = "C:删除一行";
            node29.Text = "Home:重新操作";
            node24.Nodes.AddRange(new TreeNode[] { node25, node26, node27, node28, node29 });
            node24.Text = "日常销售";
            node31.Text = "F4:结账";
            node32.Text = "OK:验证小票、商品";
            node30.Nodes.AddRange(new TreeNode[] { node31, node32 });
            node30.Text = "销售退货";
            node34.Text = "F3:查询过滤";
            node35.Text = "F4:上传单据";
            node36.Text = "OK:查看明细";
            node33.Nodes.AddRange(new TreeNode[] { node34, node35, node36 });
            node33.Text = "销售查询";
            node38.Text = "F4:汇总";
            node37.Nodes.AddRange(new TreeNode[] { node38 });
            node37.Text = "日报汇总";
            node13.Nodes.AddRange(new TreeNode[] { node14, node17, node24, node30, node33, node37 });
            node13.Text = "2、业务功能";
            this.tvHelp.Nodes.AddRange(new TreeNode[] { node, node13 });
            this.tvHelp.Size = new Size(240, 270);
            this.tvHelp.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.WhiteSmoke;
            base.ClientSize = new Size(240, 320);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "HelpForm";
            this.Text = "FrmHelp";
            base.TopMost = true;
            base.Load += new EventHandler(this.FrmHelp_Load);
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public static HelpForm Instance
        {
            get
            {
                return frm;
            }
        }
    }
}
