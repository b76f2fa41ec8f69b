/*
 * Keyboard handling for a label that sits directly on a TabPageEx; on any other parent only the
 * base handlers run. On key-down, Up and Down move focus within the tab page's Parent.CurPage,
 * Enter runs the click handler, and Escape asks a TabEx three levels up to close. Left and Right
 * are acted on at key-up, stepping through Parent.CurButtonPanel from Parent.CurrentButton.
 */
using System.Windows.Forms;

namespace ZenbeNia.ControlLib.TabControl
{
    public class TabPicture : CusLabel
    {
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.Parent is TabPageEx)
            {
                // Marked handled before the switch, so this also covers keys that fall to the
                // default case; base.OnKeyDown still runs afterward.
                e.Handled = true;

                TabPageEx tabPage = this.Parent as TabPageEx;

                switch (e.KeyValue)
                {
                    case 39:
                        {
                            break;
                        }
                    case 38:
                        {
                            // SelectNextControl is called on CurPage but starts from this label,
                            // moving only among tab stops and wrapping at the ends.
                            tabPage.Parent.CurPage.SelectNextControl(this, false, true, false, true);
                            break;
                        }
                    case 40:
                        {
                            tabPage.Parent.CurPage.SelectNextControl(this, true, true, false, true);
                            break;
                        }
                    case 13:
                        {
                            this.OnClick(null);
                            break;
                        }
                    case 27:
                        {
                            //关闭
                            if (this.Parent.Parent.Parent is TabEx)
                            {
                                ((TabEx)this.Parent.Parent.Parent).OnClose(null);
                            }

                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Here the base handler runs first, the reverse of the order in OnKeyDown.
            base.OnKeyUp(e);
            if (this.Parent is TabPageEx)
            {
                e.Handled = true;

                TabPageEx tabPage = this.Parent as TabPageEx;

                switch (e.KeyValue)
                {
                    case 39:
                        {
                            // Right goes forward and Left goes backward from the current button,
                            // wrapping at the ends.
                            tabPage.Parent.CurButtonPanel.SelectNextControl(tabPage.Parent.CurrentButton, true, true, false, true);
                            break;
                        }
                    case 38:
                        {
                            break;
                        }
                    case 37:
                        {
                            tabPage.Parent.CurButtonPanel.SelectNextControl(tabPage.Parent.CurrentButton, false, true, false, true);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }
    }
}
