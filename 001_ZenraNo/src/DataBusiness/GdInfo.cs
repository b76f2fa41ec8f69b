/*
 * Holds one product record in the public entity and fills it from the GdInfo table. Reset puts
 * every entity field back to an empty string or zero. GetDateByBar takes the value already placed
 * in ent.strGdCode and first matches it against the GdCode column. If no row comes back, it tries
 * the same value against GdBarCode. The first matching row is copied into the same entity. Callers
 * set strGdCode, call GetDateByBar, then read iFind and the entity.
 */
using System;
using System.Text;

using ZenraNo.DataUtility;
using ZenraNo.DBAccess;
using ZenbeNia.PD.Data;

using System.Data;

namespace ZenraNo.DataBusiness
{
    /// <summary>
    /// 商品资料
    /// </summary>
    public class GdInfo
    {
        /// <summary>
        /// 商品实体
        /// </summary>
        public GdInfoEntity ent = new GdInfoEntity();

        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            // Clears the entity so that a lookup finding nothing does not leave an earlier
            // product's values in place. GetDateByBar never clears the entity itself.
            ent.strGdArtNO = string.Empty;                        //商品货号
            ent.strGdBarcode = string.Empty;                      //商品条码
            ent.strProperty1 = string.Empty;                        //辅助条码
            ent.strGdCode = string.Empty;                         //商品编码
            ent.strGdColorID = string.Empty;                      //颜色ID
            ent.strGdColorName = string.Empty;                    //颜色名称
            ent.strGdName = string.Empty;                         //商品名称
            ent.strGdSizeID = string.Empty;                       //尺码ID
            ent.strGdSizeName = string.Empty;                     //尺码名称
            ent.strProperty2 = string.Empty;                        //地区价格
            ent.strGdStyle = string.Empty;                        //款号(商家代码或2号条码)              
            ent.numGdPrice = 0;                     //商品实库单价
            ent.iGdStock = 0;                        //商品实库库存
        }

        /// <summary>
        /// 通过id查询出商品数据
        /// </summary>
        /// <returns>0查询出错 1查询成功</returns>
        public int GetDateByBar(ref int iFind)
        {
            // iFind stays 0 unless a row is found. The return value reports only whether an
            // exception occurred.
            iFind = 0;
            int iRet = 1;
            string strSql = string.Empty;

            try
            {
                // A null code is treated as empty. Single quotes are doubled so the value can sit
                // inside the SQL string literal; for example, A'1 becomes A''1.
                string strCode = (ent.strGdCode ?? string.Empty).Replace("'", "''");

                strSql = string.Format(@"Select GdBarcode,GdCode,GdArtNO,GdStyle,GdName,GdColorID,GdColorName,GdSizeID,GdSizeName,Property1,Property2,GdStock,GdPrice From GdInfo Where GdCode='{0}';",
                    strCode);
                int iTag = 0;

                // The reader is handed to the delegate, and only the first row is read, so any
                // further rows with the same code are ignored.
                DBAccess.DBAccess.DALDir.ExecuteReader(strSql, delegate(IDataReader dr)
                {
                    if (dr.Read())
                    {
                        iTag = 1;

                        // Columns are read by position, so these indexes must follow the column
                        // order of the SELECT above. A NULL column becomes an empty string or 0.
                        ent.strGdBarcode = dr.IsDBNull(0) ? string.Empty : dr.GetString(0);
                        ent.strGdCode = dr.IsDBNull(1) ? string.Empty : dr.GetString(1);
                        ent.strGdArtNO = dr.IsDBNull(2) ? string.Empty : dr.GetString(2);
                        ent.strGdStyle = dr.IsDBNull(3) ? string.Empty : dr.GetString(3);
                        ent.strGdName = dr.IsDBNull(4) ? string.Empty : dr.GetString(4);
                        ent.strGdColorID = dr.IsDBNull(5) ? string.Empty : dr.GetString(5);
                        ent.strGdColorName = dr.IsDBNull(6) ? string.Empty : dr.GetString(6);
                        ent.strGdSizeID = dr.IsDBNull(7) ? string.Empty : dr.GetString(7);
                        ent.strGdSizeName = dr.IsDBNull(8) ? string.Empty : dr.GetString(8);
                        ent.strProperty1 = dr.IsDBNull(9) ? string.Empty : dr.GetString(9);
                        ent.strProperty2 = dr.IsDBNull(10) ? string.Empty : dr.GetString(10);
                        ent.iGdStock = dr.IsDBNull(11) ? 0 : dr.GetInt32(11);
                        // The price is converted through its text form, so any numeric column type
                        // is accepted; for example, a stored 12.50 becomes "12.50" and then
                        // 12.50m.
                        ent.numGdPrice = dr.IsDBNull(12) ? 0 : Convert.ToDecimal(dr.GetValue(12).ToString());
                    }
                });

                // Fallback: the same escaped text is tried as a barcode. A hit here overwrites
                // strGdCode with the row's real code.
                if (iTag == 0)
                {
                    strSql = string.Format(@"Select GdBarcode,GdCode,GdArtNO,GdStyle,GdName,GdColorID,GdColorName,GdSizeID,GdSizeName,Property1,Property2,GdStock,GdPrice From GdInfo Where GdBarCode='{0}';",
                  strCode);
                    DBAccess.DBAccess.DALDir.ExecuteReader(strSql, delegate(IDataReader dr)
                    {
                        if (dr.Read())
                        {
                            iTag = 1;

                            ent.strGdBarcode = dr.IsDBNull(0) ? string.Empty : dr.GetString(0);
                            ent.strGdCode = dr.IsDBNull(1) ? string.Empty : dr.GetString(1);
                            ent.strGdArtNO = dr.IsDBNull(2) ? string.Empty : dr.GetString(2);
                            ent.strGdStyle = dr.IsDBNull(3) ? string.Empty : dr.GetString(3);
                            ent.strGdName = dr.IsDBNull(4) ? string.Empty : dr.GetString(4);
                            ent.strGdColorID = dr.IsDBNull(5) ? string.Empty : dr.GetString(5);
                            ent.strGdColorName = dr.IsDBNull(6) ? string.Empty : dr.GetString(6);
                            ent.strGdSizeID = dr.IsDBNull(7) ? string.Empty : dr.GetString(7);
                            ent.strGdSizeName = dr.IsDBNull(8) ? string.Empty : dr.GetString(8);
                            ent.strProperty1 = dr.IsDBNull(9) ? string.Empty : dr.GetString(9);
                            ent.strProperty2 = dr.IsDBNull(10) ? string.Empty : dr.GetString(10);
                            ent.iGdStock = dr.IsDBNull(11) ? 0 : dr.GetInt32(11);
                            ent.numGdPrice = dr.IsDBNull(12) ? 0 : Convert.ToDecimal(dr.GetValue(12).ToString());
                        }
                    });
                }

                iFind = iTag;

            }
            catch (Exception ex)
            {
                // After logging, the exception is rethrown. The caller therefore gets the
                // exception rather than a return value, and iFind keeps its earlier value.
                iRet = 0;
                Log.WriteLog("GdInfo GetDateByBar Method Error", ex.Message);

                throw ex;
            }

            return iRet;
        }


    }
}
