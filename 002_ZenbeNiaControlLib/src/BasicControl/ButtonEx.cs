/*
 * Button that moves focus with the Up and Down arrows and clicks itself on Enter.
 */
using System.Windows.Forms;

namespace ZenbeNia.ControlLib.BasicControl
{
    public class ButtonEx : Button
    {
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                // 38, 40, 13 and 39 equal cs_KeyValue._Up, _Down, _OK and _Right. Up steps
                // backward and Down forward through the parent's tab stops, wrapping at either
                // end.
                case 38 :
                    this.Parent.SelectNextControl(this, false, true, false, true);
                    break;
                case 40:
                    this.Parent.SelectNextControl(this, true, true, false, true);
                    break;
                case 13:
                    // Click handlers receive a null EventArgs here. base.OnKeyDown below still
                    // runs for every key, including Right, which does nothing else.
                    this.OnClick(null);
                    break;
                case 39:
                    break;
            }
            base.OnKeyDown(e);
        }
    }
}
