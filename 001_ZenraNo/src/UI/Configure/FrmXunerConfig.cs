/*
 * Lets the user pick four column widths from 1 to 35 and stores them in ConfigLogic as the
 * comma-separated XunerInfo string. On load the form scales its controls, fills the four
 * DomainUpDown lists, then selects each list's entry from the stored string. When that string has
 * fewer than four parts, it selects defaults and writes them back. OK, or the OK key, sets ERP to
 * "Xuner", saves the four displayed values and confirms; Exit only sets a Cancel result.
 */
using System;
using System.Windows.Forms;

using ZenbeNia.Utility;
using ZenbeNia.ControlLib;
using ZenraNo.Config;

namespace ZenraNo.UI.Configure
{
    public partial class FrmXunerConfig : BasicForm
    {
        /// <summary>
        /// Sets how many items each list gets and which stored widths XunerIndex accepts, so
        /// changing it changes both.
        /// </summary>
        int COL_SIZE = 35;

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmXunerConfig()
            : base()
        {
            InitializeComponent();
            
        }

        #endregion

        #region 初始化

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.SuspendLayout();
            // Scaling runs while layout is suspended, so the controls are laid out once
            // afterwards, before InitInterface fills the lists.
            ZenraNo.DataBusiness.AutoResolution.Resolution(this.Controls);
            this.ResumeLayout();

            InitInterface();
        }

        private void InitInterface()
        {
            for (int i = 1; i <= COL_SIZE; i++)
            {
                this.dudCol1.Items.Add(i);
                this.dudCol2.Items.Add(i);
                this.dudCol3.Items.Add(i);
                this.dudCol4.Items.Add(i);
            }

            // A missing or short setting, such as an empty string splitting into one part, goes to
            // the else branch; parts after the fourth are ignored.
            string[] strXuner = ConfigLogic.Instance.Param.XunerInfo.Split(new char[] { ',' });
            if (strXuner.Length >= 4)
            {
                // Each list holds 1..COL_SIZE in order, so a stored width w sits at index w - 1; a
                // width of 0, above 35 or not a number selects that column's default instead.
                this.dudCol1.SelectedIndex = XunerIndex(strXuner[0], 4);
                this.dudCol2.SelectedIndex = XunerIndex(strXuner[1], 29);
                this.dudCol3.SelectedIndex = XunerIndex(strXuner[2], 4);
                this.dudCol4.SelectedIndex = XunerIndex(strXuner[3], 7);
            }
            else
            {
                // Indexes 4, 29, 4 and 7 are widths 5, 30, 5 and 8, matching the string saved
                // below so screen and setting agree.
                this.dudCol1.SelectedIndex = 4;
                this.dudCol2.SelectedIndex = 29;
                this.dudCol3.SelectedIndex = 4;
                this.dudCol4.SelectedIndex = 7;

                ConfigLogic.Instance.Param.XunerInfo = string.Format("5,30,5,8");
                ConfigLogic.Instance.SaveConfig();
            }
        }

        private int XunerIndex(string value, int defaultIndex)
        {
            int width;
            // Example: "12" gives index 11, while "" or "40" gives defaultIndex.
            if (int.TryParse(value, out width) && width >= 1 && width <= COL_SIZE)
            {
                return width - 1;
            }
            return defaultIndex;
        }
        #endregion

        #region 按钮事件处理

        private void tspOK_Click(object sender, EventArgs e)
        {
            ConfigLogic.Instance.Param.ERP = "Xuner";
            // Saves each list's displayed text, so widths 5, 30, 5 and 8 are stored as "5,30,5,8",
            // the form InitInterface reads back.
            ConfigLogic.Instance.Param.XunerInfo = string.Format("{0},{1},{2},{3}",
                                                                 this.dudCol1.Text.Trim(),
                                                                 this.dudCol2.Text.Trim(),
                                                                 this.dudCol3.Text.Trim(),
                                                                 this.dudCol4.Text.Trim()
                                                                 );
            ConfigLogic.Instance.SaveConfig();
            MessageDialog.Instance.ShowInfoDialog("提示", "迅尔盘点设置保存成功");
        }

        protected override void KeyDownOK()
        {
            base.KeyDownOK();
            // Reuses the OK handler with null arguments, which it never reads.
            tspOK_Click(null, null);
        }

        private void tspExit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion
    }
}
