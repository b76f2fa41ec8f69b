/*
 * Makes the Up and Down arrows move focus to the previous or next tab stop in the parent, skipping
 * the radio button's own arrow handling for those keys.
 */
using System.Windows.Forms;

namespace ZenbeNia.ControlLib.BasicControl
{
    public class RadioButtonEx : RadioButton
    {
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case 38:
                    this.Parent.SelectNextControl(this, false, true, false, true);
                    return;//上方向键
                case 40:
                    this.Parent.SelectNextControl(this, true, true, false, true);
                    return;//下方向键
                default:
                    base.OnKeyDown(e);
                    break;
            }
        }
    }
}
