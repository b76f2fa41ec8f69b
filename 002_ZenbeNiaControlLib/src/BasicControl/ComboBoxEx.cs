/*
 * Adds Enter-to-advance focus movement to a combo box, plus two helpers that bind either an entity
 * list or a DataTable and name the display and value properties or columns.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace ZenbeNia.ControlLib.BasicControl
{
    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
        {
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyValue == 13)
            {
                // Moves to the next tab stop among the parent's direct children, wrapping from the
                // last back to the first.
                this.Parent.SelectNextControl(this, true, true, false, true);
            }
        }
        
        
        /// <summary>
        /// 下列两个方法向下拉列表绑定数据
        /// </summary>
        /// <typeparam name="T">实体类</typeparam>
        /// <param name="list">实体类目集合</param>
        /// <param name="dispName">显示区域</param>
        /// <param name="valueName">取值区域</param>
        public void SetValueByEntity<T>(System.Collections.Generic.List<T> list, string dispName, string valueName)
        {
            // BeginUpdate holds off repainting while DataSource and the member names change, so
            // the list redraws once at EndUpdate.
            this.BeginUpdate();
            this.DataSource = list;
            this.DisplayMember = dispName;
            this.ValueMember = valueName;
            this.EndUpdate();
        }

        public void SetDrplstValue(DataTable dt, string dispName, string valueName)
        {
            try
            {
                this.BeginUpdate();
                this.DataSource = dt;
                this.DisplayMember = dispName;
                this.ValueMember = valueName;
                this.EndUpdate();
            }
            catch (Exception idO)
            {
                throw idO;
            }
        }
    }
}
