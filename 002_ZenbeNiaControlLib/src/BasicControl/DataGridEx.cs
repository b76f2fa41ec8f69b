/*
 * Turns the grid into an in-place editor by laying a text box over the current cell. A mouse press
 * or key press marks the next cell change as user-driven. The cell change then checks whether the
 * column is editable, and the matching release opens the box. Validating and validated on the box
 * write a parsed value back into the cell. Flags shared between these handlers carry state from
 * press to release, and most steps raise a CellEventArgs event whose Cancel can stop it. Backspace
 * can delete the current row through a BindingSource.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace ZenbeNia.ControlLib.BasicControl
{
	/// <summary>
	/// 表格，提供一个可编辑的表格实现
	/// </summary>
	public class DataGridEx:DataGrid, System.ComponentModel.ISupportInitialize
    {
		#region 公共属性
		/// <summary>
		/// The overlay editor is added to the grid's controls on first focus and placed over each
		/// cell being edited. IsModify sets its input type and max length from the matched
		/// FieldType.
		/// </summary>
		private TextBoxEx _editBox;
        /// <summary>
        /// Only IsModify checks this, so it stops new edits from opening but does not close a box
        /// that is already open.
        /// </summary>
        private bool _readonly=false ;

		/// <summary>
		/// 只读属性，对修改时产生的事件无效
		/// </summary>
		public bool ReadOnly
		{
			set
			{
				_readonly=value;
			}
			get
			{
				return _readonly;
			}
		}

		/// <summary>
		/// Set once the edit box is in Controls, so later focus gains do not add it again.
		/// </summary>
		private bool bindSource;
		private bool boolDelete = false;		//控制可否删除表中的记录
		/// <summary>
		/// Set on a mouse press over a cell or row header and cleared on mouse up; it marks the
		/// next cell change as user-driven.
		/// </summary>
		private bool boolMouseDriver = false;
		/// <summary>
		/// Set on a key press while a cell is current and cleared on key up.
		/// </summary>
		private bool boolKeyDriver = false;
		/// <summary>
		/// Set by OnCurrentCellChanged and consumed by the following mouse or key release, which
		/// calls InitEdit.
		/// </summary>
		private bool boolDoEdit = false;		//控制单元格是否进行编辑环境
		/// <summary>
		/// Holds the result of the last Validating pass on the box and starts false. InitEdit opens
		/// a cell, and arrow keys move on, only when it is true.
		/// </summary>
		private bool ValidEdit = false;			//是否应对当前单元格进行编辑
		/// <summary>
		/// The cell the box was opened on; SetValue and RestoreValue write here, not to whatever
		/// cell is current.
		/// </summary>
		private DataGridCell _currentCell;
		/// <summary>
		/// Raw cell value taken when the box opened, used by RestoreValue and as OldText.
		/// </summary>
		private object _oldValue;
        /// <summary>
        /// Text of that value, compared with the trimmed box text to set ischangevalue.
        /// </summary>
        private string _ov;
        /// <summary>
        /// True only from the change check until EditedCell handlers have run, so
        /// IsChangeCurrentValue reads false at any other time.
        /// </summary>
        private bool ischangevalue = false;
        /// <summary>
        /// 是否修改了当前值
        /// </summary>
        public bool IsChangeCurrentValue
        {
            get
            {
                return ischangevalue;
            }
        }

		/// <summary>
		/// 是否删除当前行
		/// </summary>
		public bool CanDelete 
		{
			get{return boolDelete;}
			set{boolDelete=value;}
		}

		/// <summary>
		/// IsModify matches columns against this by mapping name; with null or an empty array no
		/// column is editable.
		/// </summary>
		private FieldType[] ft=null;
		/// <summary>
		/// 定义输入类型，如果值为null则不限制输入
		/// </summary>
		public FieldType[] FieldTypeCollection
		{
			set
			{
				ft=value;
			}
			get
			{
				return ft;
			}
		}

		//定义编辑事件
		/// <summary>
		/// 编辑之前引发的事件
		/// </summary>
		public event CellEventHandler EditBefore;
		/// <summary>
		/// 编辑前对值变化的检查
		/// </summary>
		public event CellEventHandler EditValidating;
		/// <summary>
		/// 编辑后
		/// </summary>
		public event CellEventHandler EditValidated;
		/// <summary>
		/// 编辑了单元格
		/// </summary>
		public event CellEventHandler EditedCell;

		//定义删除事件
		/// <summary>
		/// 删除之前引发的事件
		/// </summary>
		public event CellEventHandler DeleteBefore;
		/// <summary>
		/// 删除之后
		/// </summary>
		public event CellEventHandler DeletedRow;
		#endregion

		/// <summary>
		/// 开始更新数据
		/// </summary>
		public void BeginInit() { }

		/// <summary>
		/// 结束更新数据
		/// </summary>
		public void EndInit() { }

		/// <summary>
		/// 当表格的headerstyle属性发生变化时，纠正由于“toggle”属性造成的编辑框可视性(Visible)混乱问题。
		/// 现在只是触发ValueChange事件时隐藏编辑框。最好能为写一个委托以接受DataGrid的CorrectPaint消息
		/// </summary>
		private void DataGridEx_ValueChanged(object sender, System.EventArgs e)
		{
			// Hides the box only while it has focus; the typed text is not written back here.
			if (_editBox.Focused)
				_editBox.Visible = false;
		}
		private void _editBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (EditValidating!=null)
            {
                CellEventArgs cell = new CellEventArgs();
				cell.RowIndex=CurrentCell.RowNumber;
				cell.ColIndex=CurrentCell.ColumnNumber;
				cell.Text = _editBox.Text;
                EditValidating(cell);
                if (cell.Cancel)
                    e.Cancel = true;
			}
            // A cancel set by the handler or by other Validating handlers blocks the edit.
            ValidEdit = !e.Cancel;
		}
		/// <summary>
		/// 结束编辑
		/// </summary>
		public void EndEdit()
		{
			// Runs the commit path directly with null arguments and skips Validating, so
			// EditValidating is not raised and ValidEdit keeps its last value.
			_editBox_Validated(null,null);
		}

		protected override void OnGotFocus(System.EventArgs e)
		{
			base.OnGotFocus(e);
			if (!bindSource)
			{
				Controls.Add(_editBox);
				bindSource=true;
			}
		}

		private void _editBox_Validated(object sender, System.EventArgs e)
		{
            //处理方向键的向前移动
            DataGridCell tmpcell= base.CurrentCell;
            // Handlers may replace Text, and the replacement is what SetValue parses.
            if (EditValidated != null)//编辑后的验证
            {
                CellEventArgs Validatedargs = new CellEventArgs();
                Validatedargs.RowIndex = CurrentCell.RowNumber;
                Validatedargs.ColIndex = CurrentCell.ColumnNumber;
                Validatedargs.Text = _editBox.Text;
                // _oldValue is set only by InitEdit and is null before any cell was opened.
                Validatedargs.OldText = Convert.ToString(_oldValue);
                EditValidated(Validatedargs);
                _editBox.Text = Validatedargs.Text;
            }
            // Writes the parsed value to _currentCell and hides the box. It returns early if the
            // box is already hidden, so a repeated call writes nothing.
            SetValue();
            
			// Example: a cell holding "abc" edited to "ABC" sets ischangevalue here, yet
			// EditedCell below is not raised because that comparison ignores case.
			if (_editBox.Text.Trim() != _ov)
                    ischangevalue = true;
			if (EditedCell != null && _editBox.Text.ToLower() != Convert.ToString(_oldValue).ToLower() )
            {
                CellEventArgs args = new CellEventArgs();
                args.RowIndex = CurrentCell.RowNumber;
                args.ColIndex = CurrentCell.ColumnNumber;
                args.Text = _editBox.Text;
                args.OldText = Convert.ToString(_oldValue);
                EditedCell(args);
			}
            // Cleared before returning, so the flag is visible only during the EditedCell call.
            ischangevalue = false;
            // Puts back the cell that was current when this method was entered.
            CurrentCell = tmpcell;

        }
		//修改OnKeyDown过程
		/// <summary>
		/// 按键
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs kea)
		{
            // F2 moves focus to the next tab stop in the parent and skips the grid's own key
            // handling.
            if (kea.KeyValue == (int)Keys.F2)
            {
                Parent.SelectNextControl(this, true, true , false , true);
                return;
            }
            else if (boolDelete && kea.KeyValue == (int)KeysEx.Backspace && CurrentRowIndex >= 0)
			{
                CellEventArgs args = new CellEventArgs();
                bool removed = false;
                // Rows are removed only through a BindingSource, after the user confirms.
                if (DataSource != null && DataSource is BindingSource)
                {
                    if (MessageBoxEx.Instance.ShowDialog("提示", "是否删除当前行?", MessageIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)//DialogResult对象
                    {
                        args.RowIndex = CurrentCell.RowNumber;
                        args.ColIndex = CurrentCell.ColumnNumber;
                        args.Text = _editBox.Text;
                        if (DeleteBefore != null)
                        {
                            DeleteBefore(args);
                        }
                        if (!args.Cancel)
                        {
                            ((BindingSource)DataSource).RemoveCurrent();
                            removed = true;
                        }
                    }
                }
                // DeletedRow is raised only when a row was removed.
                if (removed)
                {
                    if (DeletedRow!=null)
                        DeletedRow(args);
                }
			}
			else if (CurrentRowIndex != -1)
			{				
				DataGridCell cell = CurrentCell;
				if (cell.RowNumber!=-1 )  //可以选中表头
				{
					if (CurrentCell.ColumnNumber!=-1)  //可以选中列名
						boolKeyDriver=true;
				}
			}

			// Base handling also runs after a delete, and it is what moves the current cell on
			// arrow keys.
			base.OnKeyDown(kea);
		}
		/// <summary>
		/// 键盘事件
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			// The editor opens only once the key that moved the cell is released.
			if (boolDoEdit) 
                InitEdit();
			
			boolKeyDriver = false;
			base.OnKeyUp(e);
		}

		/// <summary>
		/// 当前单元格发生变化
		/// </summary>
		protected override void OnCurrentCellChanged(EventArgs e)
		{
			// Only user-driven moves onto an editable column arm the editor. A change made from
			// code clears all three flags instead.
			if ((boolMouseDriver || boolKeyDriver))	//用鼠标及方向键可以选中单元格
            {
				if(IsModify()) 
						boolDoEdit = true;
			}
			else //重置变量（当编程方式引发该事件时）
				ResetVar();

            base.OnCurrentCellChanged(e);
		}

		protected override void OnMouseUp(MouseEventArgs mea)
		{
			if (boolDoEdit) 
				InitEdit();

			boolMouseDriver=false;
			base.OnMouseUp(mea);
		}

		protected override void OnMouseDown(MouseEventArgs mea)
		{	//控制不能选中数据源为空的行
			// Outside a cell or row header the flag becomes false; with no data source or no
			// current row it is left as it was.
			if (DataSource!=null && CurrentRowIndex!=-1)
				boolMouseDriver=(HitTest(mea.X,mea.Y).Type==DataGrid.HitTestType.Cell || HitTest(mea.X,mea.Y).Type==DataGrid.HitTestType.RowHeader);

			base.OnMouseDown(mea);
		}

		//编辑输入控件事件
		private void _editBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyValue) 
			{ 
				// Shift while editing puts the old value back into both the cell and the box.
				case (int)KeysEx.Shift:		//编辑中按下Shift时，显示原值
					RestoreValue();
					break;
				case (int)KeysEx.Left:	//方向键水平移动单元格
				case (int)KeysEx.Up:
				case (int)KeysEx.Right:
				case (int)KeysEx.Down :
					// Focusing the grid takes focus from the box. The arrow is then replayed
					// through OnKeyDown and OnKeyUp so the grid moves and can open the next cell,
					// but only while ValidEdit is true.
					this.Focus(); 
					if (ValidEdit)
					{
						OnKeyDown(e);	//自己处理按键事件
						OnKeyUp(e);
					}
					break;
				default:
					break;
			}
		}

		//初始化编辑环境
        private void InitEdit()
		{
			// A snapshot of the current cell; every later read in this method uses it.
			DataGridCell curCell=CurrentCell;
            // EditBefore sees the cell's text and can veto the edit. A veto also clears boolDoEdit
            // so the release does not try again.
            if (EditBefore != null)//编辑前的验证
            {
                CellEventArgs args = new CellEventArgs();
                args.RowIndex = curCell.RowNumber;
                args.ColIndex = curCell.ColumnNumber;
                // A null cell value gives an empty string.
                args.Text = Convert.ToString(this[curCell.RowNumber, curCell.ColumnNumber]);
                EditBefore(args);
                if (args.Cancel)//是否取消编辑过程
                {
                    boolDoEdit = false;
                    return;
                }
            }

			// If the last Validating did not pass, the box stays hidden and boolDoEdit stays set,
			// so the next release tries again.
			if (ValidEdit)		//当前单元格可编辑
			{
				// The box covers the cell's bounds exactly.
				_editBox.Bounds=GetCellBounds(curCell.RowNumber,curCell.ColumnNumber);
				_editBox.Text= Convert.ToString(this[curCell.RowNumber,curCell.ColumnNumber]);		//可能将多次转换为string型
                _ov = Convert.ToString(this[curCell.RowNumber, curCell.ColumnNumber]);
			  _oldValue=this[curCell.RowNumber,curCell.ColumnNumber];

				_editBox.Visible=true;
				_editBox.Focus();

				// Kept so the commit writes to this cell even after the current cell moves.
				_currentCell=curCell;
                boolDoEdit = false;
			}
		}

		/// <summary>
		/// Besides the yes/no result, a match configures the box, so a call changes the input type
		/// and length of the next edit.
		/// </summary>
		protected virtual bool IsModify(int column)
		{
			if (ReadOnly)
				return false ;	//只读模式下都不可修改

			if (this.FieldTypeCollection == null || FieldTypeCollection.Length == 0 
				|| this.TableStyles.Count==0 || this.TableStyles[0].GridColumnStyles.Count==0 || FieldTypeCollection.Length == 0)
				return false ; //没有可输入类型时都不可修改
			
			// Only the first table style is used, and column indexes into it. Names are compared
			// ignoring case, and the first non-read-only FieldType with the same name decides.
			string colMappingName = this.TableStyles[0].GridColumnStyles[column].MappingName.ToUpper();
			foreach (FieldType f in FieldTypeCollection)
			{
				if (!f.ReadOnly && f.FieldsName.ToUpper() == colMappingName)
				{
					_editBox.InputType=f.FieldsType; 
					_editBox.MaxLength=f.MaxLenth;
					return true;
				}
			}
			return false;  //未定义为可修改的列不可修改
		}

		/// <summary>
		/// 判断当前单元格是否可编辑
		/// </summary>
		private bool IsModify()
		{
			return IsModify(CurrentCell.ColumnNumber);
		}

		private void SetValue()
		{
			if (!_editBox.Visible)
				return;

			object setvalue=null;
			try
			{
				// Example: Money with "12.50" stores 12.50m. String and Number store the text
				// unchanged, so a Number column receives a string.
				switch (_editBox.InputType)
				{
					case InputTypes.String:
                    case InputTypes.Number: 
						setvalue=_editBox.Text;		//返回原来的类型，主要是为了string
						break;
                    case InputTypes.Money:
                        setvalue = decimal.Parse(_editBox.Text);
                        break;
					default:
						// Other input types are resolved by name as a System type and parsed with
						// its static Parse(string). A name with no such type, or text that does
						// not parse, ends in the catch.
						Type t=Type.GetType("System."+_editBox.InputType.ToString());
						MethodInfo m= t.GetMethod("Parse", new Type[]{typeof(string)});
						setvalue=m.Invoke(null,new object[]{_editBox.Text});
						break;
				}
			}
			catch(Exception)
			{//转换失败自动丢弃数据
			}

			// After a failed conversion setvalue is still null, and that null is written to the
			// cell.
			this[_currentCell.RowNumber,_currentCell.ColumnNumber]=setvalue;
			_editBox.Visible=false;
		}

		private void RestoreValue()
		{
			this[_currentCell.RowNumber,_currentCell.ColumnNumber]=_oldValue;
			_editBox.Text=_oldValue.ToString();
			_editBox.SelectAll();
		}

		private void ResetVar()
		{
			boolKeyDriver=false;		//用编程方式定位单元格
			boolMouseDriver=false;		
			boolDoEdit=false;
		}


        /// <summary>
        /// 编辑指定单元格
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        public void EditCell(int row, int col)
		{
            // Setting CurrentCell from code runs OnCurrentCellChanged with no driver flag, which
            // clears the edit flags; the editor then opens directly if the column is editable.
            CurrentCell = new DataGridCell(row, col);
			if (IsModify(col))
			{
				Focus();
				InitEdit();
			}
		}
	

	}

}
