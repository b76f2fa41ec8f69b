/*
 * Lets a check box be driven from the keyboard: Up and Down arrows move focus to the previous or
 * next tab stop in the parent, wrapping around at the ends, and Enter toggles Checked; any other
 * key gets the normal check box handling.
 */
using System.Windows.Forms;

namespace ZenbeNia.ControlLib.BasicControl
{
    public class CheckBoxEx : CheckBox
    {
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case 38:
                    {
                        Parent.SelectNextControl(this, false, true, false, true);
                        break;
                    }
                case 40:
                    {
                        Parent.SelectNextControl(this, true, true, false, true);
                        break;
                    }
                case 13:
                    {
                        this.Checked = !this.Checked;
                        break;
                    }
                default:
                    {
                        base.OnKeyDown(e);
                        break;
                    }
            }
        }
    }
}
