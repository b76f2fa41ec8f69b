/*
 * Cycles the on-screen input panel through each installed input method and then hides it, keeping
 * the position in static fields.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WindowsCE.Forms;

namespace ZenbeNia.ControlLib.Win32
{
    /// <summary>
    /// 输入法切换
    /// </summary>
    internal class InputMethod
    {
        const int InputWidth = 143;
        const int InputHeight = 25;
        static InputPanel inpPanel = new InputPanel();
        /// <summary>
        /// Number of installed input methods, read once by the static constructor.
        /// </summary>
        static int count;
        /// <summary>
        /// Index of the next method to select; the constructor starts it at the current method's
        /// index.
        /// </summary>
        static int curpan = 0;
        static int screenWidth = 0;
        static int screenHeight = 0;
        static InputMethod()
        {
            Rectangle tem = System.Windows.Forms.Screen.PrimaryScreen.Bounds;              
            screenWidth =  tem.Width;
            screenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            count = inpPanel.InputMethods.Count;
            curpan = inpPanel.InputMethods.IndexOf(inpPanel.CurrentInputMethod);
        }

        public static void HideInput()
        {
            if (inpPanel.Enabled)
            {
                inpPanel.Enabled = false;
                // Reset so the next SwitchInput call starts from the first method.
                curpan = 0;
            }
        }

        /// <summary>
        /// 切换显示软件键盘
        /// </summary>
        /// <param name="c">当前操作输入框</param>
        public static void SwitchInput(Control c)
        {
            // With two methods, calls select method 0, then method 1, and the third call finds
            // curpan 2 equal to count, so it hides the panel and starts again.
            if (curpan == count)
            {
                inpPanel.Enabled = false;
                curpan = 0;
            }
            else
            {
                inpPanel.CurrentInputMethod = inpPanel.InputMethods[curpan++];
                if (!inpPanel.Enabled)
                    inpPanel.Enabled = true;
            }

        }
    }
}
