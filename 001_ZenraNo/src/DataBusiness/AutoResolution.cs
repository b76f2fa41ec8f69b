/*
 * Scales a control tree laid out for a 240×320 screen to the primary screen's size. Each control's
 * font, width and left are multiplied by screen width over 240, and its height and top by screen
 * height over 320. Child collections are walked recursively. Forms call it from OnLoad between
 * SuspendLayout and ResumeLayout.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZenraNo.DataBusiness
{
    /// <summary>
    /// 按屏幕分辨率缩放窗体控件（原为 FrmMain 的私有方法，供各窗体共用）
    /// </summary>
    public static class AutoResolution
    {
        /// <summary>
        /// 根据不同分辨率全局设置
        /// </summary>
        public static void Resolution(Control.ControlCollection Con)
        {
            Rectangle ScreenArea = Screen.PrimaryScreen.Bounds;
            for (int i = 0; i < Con.Count; i++)
            {
                Con[i].Anchor = AnchorStyles.Top | AnchorStyles.Left;
                // Panels and picture boxes keep their font. Every other control's font grows by
                // the width ratio; for example, a 9pt font on a 480-wide screen becomes 18pt.
                if (Con[i].GetType().Name.ToUpper().IndexOf("PANEL") == -1 && Con[i].GetType().Name.ToUpper().IndexOf("PICTUREBOX") == -1)
                {
                    Con[i].Font = new Font(Con[i].Font.Name,
                          Con[i].Font.Size * ScreenArea.Width / 240,
                          Con[i].Font.Style);
                }
                // Integer arithmetic multiplies before dividing, so a 159-wide control on a
                // 480-wide screen becomes 159*480/240 = 318.
                Con[i].Width = (Con[i].Width * ScreenArea.Width) / 240;
                Con[i].Height = (Con[i].Height * ScreenArea.Height) / 320;
                Con[i].Left = (Con[i].Left * ScreenArea.Width) / 240;
                Con[i].Top = (Con[i].Top * ScreenArea.Height) / 320;
                if (Con[i].Controls.Count > 0)
                {
                    Resolution(Con[i].Controls);
                }

            }
        }
    }
}
