/*
 * Composite input made of a text box with a "..." button docked to its right. It exposes the text
 * box's text and raises its own events for a button press, a text change and Enter. Focus given to
 * the control is passed on to the text box, whose focus events keep the flag that Focused reports.
 * Up and Down move between sibling controls, and F5 triggers the button.
 */
using System;
using System.Windows.Forms;

namespace ZenbeNia.ControlLib.BasicControl
{
    public partial class TextButton : UserControl
    {
        public event EventHandler ButtonClick;

        public event EventHandler TextBoxValueChange;

        public event EventHandler OKKeyDown;

        #region private members
        /// <summary>
        /// Set and cleared by the text box's GotFocus and LostFocus handlers; the Focused setter
        /// can also overwrite it directly.
        /// </summary>
        private bool _focused;
        private bool _readonly;
        private bool _enalbled = true;
        #endregion

        #region .ctor
        public TextButton()
        {
            InitializeComponent();
            textBox1.GotFocus += new EventHandler(textBox1_GotFocus);
            textBox1.LostFocus += new EventHandler(textBox1_LostFocus);
        }
        #endregion

        #region Event Handler
        private void textBox1_LostFocus(object sender, EventArgs e)
        {
            _focused = false;
        }

        private void textBox1_GotFocus(object sender, EventArgs e)
        {
            _focused = true;
            // Puts the caret after the last character, with nothing selected, each time the text
            // box gains focus.
            textBox1.Select(textBox1.TextLength, 0);
        }
        #endregion

        #region Properties
        public bool ReadOnly
        {
            get { return _readonly; }
            // Only the text box becomes read-only; the button stays clickable.
            set { textBox1.ReadOnly = _readonly = value; }
        }

        public bool Enabled
        {
            get { return _enalbled; }
            set
            {
                _enalbled = value;
                // Applies to the text box and the button only; the control's own base Enabled
                // state is not changed.
                textBox1.Enabled = button1.Enabled = value;
            }
        }

        public bool Focused
        {
            get
            {
                return _focused;
            }
            set
            {
                _focused = value;
            }
        }

        public override string Text
        {
            get
            {
                return textBox1.Text;
            }
            set
            {
                textBox1.Text = value;
            }
        }

        public string SelectedText
        {
            get
            {
                return textBox1.SelectedText;
            }
            set
            {
                textBox1.SelectedText = value;
            }
        }

        #endregion

        #region mehod
        protected override void OnGotFocus(EventArgs e)
        {
            textBox1.Focus();
            base.OnGotFocus(e);
        }

        #endregion

        #region Innner Raise Event

        private void button1_Click(object sender, EventArgs e)
        {
            // The sender is the button, including on the F5 path; focus then returns to the text
            // box.
            if (ButtonClick != null)
            {
                this.ButtonClick(sender, e);
            }
            this.textBox1.Focus();
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down move to the previous or next tab stop among the parent's controls,
            // wrapping around. F5 calls the click handler with null EventArgs, so ButtonClick
            // handlers receive null for e on that path. Enter passes the text box as sender to
            // OKKeyDown.
            switch (e.KeyValue)
            {
                case 38:
                    {
                        Parent.SelectNextControl(this, false, true, false, true);
                        break;
                    }
                case 13:
                    {
                        if (OKKeyDown != null)
                        {
                            this.OKKeyDown(sender, e);
                        }
                        break;
                    }
                case 40:
                    {
                        Parent.SelectNextControl(this, true, true, false, true);
                        break;
                    }
                case 116:
                    {
                        this.button1_Click(button1, null);
                        break;
                    }
                case 16:
                    {
                        ZenbeNia.ControlLib.Win32.InputMethod.SwitchInput(this);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (TextBoxValueChange != null)
            {
                TextBoxValueChange(sender, e);
            }
        }
        #endregion
    }
}
