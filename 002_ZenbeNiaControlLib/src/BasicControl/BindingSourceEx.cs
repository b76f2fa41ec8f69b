/*
 * Extends the binding source so that, whenever a generic data source is assigned, the type of its
 * first generic argument is stored in entType before listeners are notified.
 */
using System;
using System.Windows.Forms;

namespace ZenbeNia.ControlLib.BasicControl
{
    /// <summary>
    /// 提供数据源材料
    /// </summary>
    public class BindingSourceEx:BindingSource
    {
        #region 反射属性

        Type entType=null;
        #endregion

        protected override void OnDataSourceChanged(EventArgs e)
        {
            if (DataSource != null && DataSource.GetType().IsGenericType)
            {
                entType= DataSource.GetType().GetGenericArguments()[0];
            }
            base.OnDataSourceChanged(e);
        }


    }
}
