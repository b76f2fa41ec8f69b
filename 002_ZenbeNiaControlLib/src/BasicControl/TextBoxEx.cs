/*
 * Filters keystrokes in a text box by InputType, refusing any character that would stop the text
 * parsing as the chosen type. Up and Down move focus, and Enter raises OkKeyDown. ToType turns the
 * trimmed text back into a value through the target type's static Parse.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZenbeNia.ControlLib.Win32;
using ZenbeNia.Skins;
using ZenbeNia.ControlLib;
using System.Reflection;

namespace ZenbeNia.ControlLib.BasicControl
{
    public class TextBoxEx : TextBox
    {
        private bool f2nottab = false;

        bool selectedall = true;
        private InputTypes _inputtype;
        public TextBoxEx()
        {

        }
        /// <summary>
        /// 输入类型
        /// </summary>
        public InputTypes InputType
        {
            get { return _inputtype; }
            set
            {
                _inputtype = value;
                // Members at or after Int in the enum order put "0" into an empty box; existing
                // text is kept.
                if (value >= InputTypes.Int && string.IsNullOrEmpty(this.Text)) this.Text = "0";
            }
        }

        /// <summary>
        /// 可否全选
        /// </summary>
        public bool CanSelectedAll
        {
            get { return selectedall; }
            set { selectedall = value; }
        }

        /// <summary>
        /// F2回车处理方式更改为TAB处理
        /// </summary>
        public bool F2NotTab
        {
            get { return f2nottab; }
            set { f2nottab = value; }
        }



        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            // On focus, either the whole text is selected so typing replaces it, or the caret goes
            // to the end.
            if (this.CanSelectedAll)
                this.SelectAll();
            else
                this.Select(this.Text.Length, 0);
        }


        /// <summary>
        /// 回车事件重新注册
        /// </summary>
        public event EventHandler OkKeyDown;
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyValue)
            {
                case 38:
                    this.Parent.SelectNextControl(this, false, true, false, true);
                    return;//上方向键
                case 40:
                    this.Parent.SelectNextControl(this, true, true, false, true);
                    return;//下方向键
                case 13:
                    if (OkKeyDown != null)
                        OkKeyDown(this, e);
                    return;//回车Edit事件来
                case 39:
                    return;//右方向键
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (this.ReadOnly) return;//只读不允许编辑
            if (InputType.Equals(InputTypes.String)) return;
            // Control characters such as Backspace (8) pass unfiltered, so editing keys still
            // work.
            if (e.KeyChar < 32) return;
            if ((!char.IsDigit(e.KeyChar)) && (e.KeyChar != '.') && (e.KeyChar != '-'))
            {
                e.Handled = true;//为非数字，不为小数点，不是负号 ；直接取消输出
                return;
            }
            // Digits, '.' and '-' are kept only if the resulting text still validates in
            // CheckInput.
            e.Handled = !CheckInput(e.KeyChar.ToString());
        }

        private bool CheckInput(string input)
        {
            if (InputTypes.Number.Equals(InputType)) return true;//整数

            // Builds the text as it would be after the keystroke, inserted at the caret or
            // replacing the selection; for example, "12.5" with the caret at 2 and input "3" gives
            // "123.5".
            string value = string.Empty;
            if (this.SelectionLength == 0)
            {
                value = this.Text.Insert(this.SelectionStart, input);
            }
            else
            {
                value = this.Text.Remove(this.SelectionStart, this.SelectionLength).Insert(this.SelectionStart, input);
            }
            if (InputType >= InputTypes.Decimal && value.Equals("-")) return true;//如果是decimial类型;或者是数字负号
            // Rejects text whose first '-' is its last character, such as "12-"; text with no '-'
            // gets -1 here and continues.
            if (value.IndexOf("-") == value.Length - 1) return false;
            bool isMatchRule = false;
            switch (InputType)
            {
                case InputTypes.Money:
                    try
                    {
                        decimal.Parse(value);
                    }
                    catch
                    {
                        break;
                    }
                    int pos = value.IndexOf('.');
                    // Money accepts at most 16 characters and at most two digits after the first
                    // '.'; for example, "12.345" has pos 2, leaves "345" and is rejected.
                    isMatchRule = (value.Length <= 16) && (pos > 0 ? value.Remove(0, pos + 1).Length <= 2 : true);
                    break;
                default:
                    // The enum member name is prefixed with "System." and resolved as a type, so
                    // this branch expects names that match a System type with a static
                    // Parse(string). A parse exception rejects the keystroke.
                    MethodInfo mi = Type.GetType("System." + this._inputtype).GetMethod("Parse", new Type[] { typeof(string) });
                    try
                    {
                        mi.Invoke(null, new object[] { value });
                    }
                    catch
                    {
                        break;
                    }
                    isMatchRule = true;
                    break;
            }
            return isMatchRule;
        }
        /// <summary>
        /// 类型转换
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T ToType<T>() where T : new()
        {
            Type t = typeof(T);
            object o = null;
            try
            {
                // A missing Parse method and a parse failure both land in the catch and yield
                // default(T); for int, " 42 " gives 42 and "abc" gives 0.
                MethodInfo mi = t.GetMethod("Parse", new Type[] { typeof(string) });
                o = mi.Invoke(null, new object[] { this.Text.Trim() });
            }
            catch
            {
                o = default(T);
            }
            return (T)o;
        }
    }
}
