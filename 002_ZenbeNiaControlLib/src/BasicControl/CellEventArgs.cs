/*
 * A mutable carrier for one grid cell event: the raiser fills in row, column and text, passes it
 * to a handler, then reads it back. Fields start at their defaults (0, null, false).
 */
namespace ZenbeNia.ControlLib.BasicControl
{
    public sealed class CellEventArgs
    {
        public CellEventArgs()
        {
        }

        private int row;
        /// <summary>
        /// 表格行标
        /// </summary>
        public int RowIndex
        {
            set
            {
                row = value;
            }
            get
            {
                return row;
            }
        }

        private int col;
        /// <summary>
        /// 表格列标
        /// </summary>
        public int ColIndex
        {
            set
            {
                col = value;
            }
            get
            {
                return col;
            }
        }

        private string oldtext;
        /// <summary>
        /// 单元格原有数据
        /// </summary>
        public string OldText
        {
            set
            {
                oldtext = value;
            }
            get
            {
                return oldtext;
            }
        }

        /// <summary>
        /// EditValidated handlers may overwrite this, and DataGridEx copies the new value back into
        /// the edit box.
        /// </summary>
        private string text;
        /// <summary>
        /// 编辑框的数据
        /// </summary>
        public string Text
        {
            set
            {
                text = value;
            }
            get
            {
                return text;
            }
        }
        /// <summary>
        /// DataGridEx reads this after EditBefore, EditValidating and DeleteBefore return, and true
        /// stops that edit or delete; the other events ignore it.
        /// </summary>
        private bool cancel;
        /// <summary>
        /// 是否取消该事件
        /// </summary>
        public bool Cancel
        {
            set
            {
                cancel = value;
            }
            get
            {
                return cancel;
            }
        }

    }
}
