/*
 * A button that, when placed directly on a TabPageEx, handles its own keys. Left and Right move
 * focus among the buttons of the page's parent, Enter clicks, and Escape closes the tab through
 * the TabEx three levels up. Outside a TabPageEx it behaves like a plain button.
 */
using System.Windows.Forms;

namespace ZenbeNia.ControlLib.TabControl
{
    /// <summary>
    /// 页签按钮
    /// </summary>
    public class TabButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// 处理方向键
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp (e);
            if (Parent is TabPageEx)
            {
                TabPageEx tpg=Parent as TabPageEx;
                // Every key is marked handled, including Up, which is swallowed with no action.
                e.Handled = true;
                switch (e.KeyValue)
                {
                    case (int)KeysEx.Up:
                        break;
                    // Moves relative to CurrentButton rather than this button, only over tab
                    // stops, and wraps from one end to the other.
                    case (int)KeysEx.Left:
                        //焦点按钮的上一按钮接受焦点
                        tpg.Parent.CurButtonPanel.SelectNextControl(tpg.Parent.CurrentButton,false,true,false,true);
                        break;
                    case (int)KeysEx.Right:
                        //焦点按钮的下一按钮接受焦点
                        tpg.Parent.CurButtonPanel.SelectNextControl(tpg.Parent.CurrentButton, true, true, false, true);
                        break;
                }
            }
        }
        /// <summary>
        /// 键盘按下处理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (Parent is TabPageEx)
            {
                e.Handled = true;
                switch (e.KeyValue)
                {
                    case (int)KeysEx.Enter:
                        // Passing null raises Click with no event data.
                        OnClick(null);
                        break;
                    case (int)KeysEx.Escape:
                        // Escape does nothing unless the third ancestor is a TabEx.
                        if (Parent.Parent.Parent is TabEx)
                        {//关闭页面
                            ((TabEx)Parent.Parent.Parent).OnClose(null);
                        }
                        break;
                   
                }
            }
            base.OnKeyDown(e);
        }
    }
}
