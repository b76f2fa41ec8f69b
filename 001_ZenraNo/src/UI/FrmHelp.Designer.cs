using System;
using System.Windows.Forms;

using ZenbeNia.ControlLib;
using ZenraNo.DataBusiness;
using ZenraNo.Entity;


namespace ZenraNo.UI
{
    /// <summary>
    /// 帮助界面 
    /// </summary>
    public partial class FrmHelp : BasicForm
    {
        static FrmHelp _instance=null;
        private static int iInvoked = -1;

        public static FrmHelp GetInstance(string strTitle,string strHelp)
        {
            if (_instance == null)
            {
                iInvoked = 0;
                _instance = new FrmHelp();
            }
            _instance.lbHelpInfor.Text = strHelp;

            if (strTitle.Trim().Length > 0)
            {
                _instance.lblTopTitle.Text = strTitle;
            }
            else
            {
                _instance.lblTopTitle.Text = "系统帮助";
            }

            return _instance;
        }

        private FrmHelp()
        {
            InitializeComponent();

            this.tspOK.Visible = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (iInvoked == 0)
            {
                iInvoked = 1;
                this.SuspendLayout();
                DataBusiness.AutoResolution.Resolution(this.Controls);
                this.ResumeLayout();
            }
            this.tspOK.Visible = false;
        }

        /// <summary>
        /// 读取帮助文档信息
        /// </summary>
        private void LoadHelp()
        {
           
        }

    }
}
