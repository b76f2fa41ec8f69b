/*
 * Stores one import-settings record and writes it as the only row of the ImportSetInfo table,
 * which FrmStaBasic reads to choose the product fields it shows. The record holds thirteen
 * per-field values plus a column count and a list-separator string, and sql_insert replaces the
 * table contents with them.
 */
using System;
using ZenraNo.DBAccess;

namespace ZenraNo.DataUtility
{
    class ImportSetEntity
    {
        #region Property
        /// <summary>
        /// The thirteen values from _iBarcode to _iPrice go into ImportSetInfo in this order, so
        /// _iArtNO to _iPrice become table columns 2 to 12; FrmStaBasic shows a product field only
        /// when its column value is above zero.
        /// </summary>
        private int _iBarcode;      //条码
        private int _iCode;         //编码
        private int _iArtNO;        //厂商货号
        private int _iStyle;        //型号
        private int _iName;         //名称
        private int _iColorID;      //颜色ID
        private int _iColorName;    //颜色
        private int _iSizeID;       //尺码ID
        private int _iSizeName;     //尺码
        private int _iBig;          //大类
        private int _iSmall;        //小类
        private int _iStock;        //物料库存
        private int _iPrice;        //售价
        /// <summary>
        /// Written as the fourteenth value, after _iPrice.
        /// </summary>
        private int _iColumnNum;    //需要上传的列数
        public int iBarcode
        {
            get { return _iBarcode; }
            set { _iBarcode = value; }
        }
        public int iCode
        {
            get { return _iCode; }
            set { _iCode = value; }
        }
        public int iArtNO
        {
            get { return _iArtNO; }
            set { _iArtNO = value; }
        }
        public int iStyle
        {
            get { return _iStyle; }
            set { _iStyle = value; }
        }
        public int iName
        {
            get { return _iName; }
            set { _iName = value; }
        }
        public int iColorID
        {
            get { return _iColorID; }
            set { _iColorID = value; }
        }
        public int iColorName
        {
            get { return _iColorName; }
            set { _iColorName = value; }
        }
        public int iSizeID
        {
            get { return _iSizeID; }
            set { _iSizeID = value; }
        }
        public int iSizeName
        {
            get { return _iSizeName; }
            set { _iSizeName = value; }
        }
        public int iBig
        {
            get { return _iBig; }
            set { _iBig = value; }
        }
        public int iSmall
        {
            get { return _iSmall; }
            set { _iSmall = value; }
        }
        public int iStock
        {
            get { return _iStock; }
            set { _iStock = value; }
        }
        public int iPrice
        {
            get { return _iPrice; }
            set { _iPrice = value; }
        }
        public int iColumnNum
        {
            get { return _iColumnNum; }
            set { _iColumnNum = value; }
        }
        #endregion

        /// <summary>
        /// Stored in the last, text column; it starts empty rather than null.
        /// </summary>
        private string _strListSeparator = string.Empty;
        public string strListSeparator
        {
            get { return _strListSeparator; }
            set { this._strListSeparator = value; }
        }
        /// <summary>
        /// Returns 1 when both statements run without an exception and 0 when either throws; the
        /// error message is logged instead of being rethrown.
        /// </summary>
        public int sql_insert()
        {
            
            int iFlg = 1;
            try
            {
                string strsql;
                // Every existing row is deleted first so the table ends up holding only this
                // record, and FrmStaBasic reads row 0 as the settings.
                strsql = "delete from ImportSetInfo";
                ZenraNo.DBAccess.DBAccess.DALDir.ExecuteNonQuery(strsql, false);
                // Values are given by position, with no column list, so their order must match the
                // table's column order. The separator is quoted, a null is written as '', and
                // apostrophes are doubled, so a'b is stored from the literal 'a''b'.
                strsql = string.Format(@"insert into ImportSetInfo values({0},{1},{2},{3},{4},{5},{6},{7},{8},
                                            {9},{10},{11},{12},{13},'{14}')", iBarcode, iCode, iArtNO, iStyle, iName, iColorID, iColorName,
                            iSizeID, iSizeName, iBig, iSmall, iStock, iPrice, iColumnNum, (strListSeparator ?? string.Empty).Replace("'", "''"));
                ZenraNo.DBAccess.DBAccess.DALDir.ExecuteNonQuery(strsql, false);
            }
            catch(Exception e)
            {
                // If the delete succeeded but the insert failed, the table is left empty, and
                // FrmStaBasic then asks for the import items to be configured.
                iFlg = 0;
                ZenraNo.DataBusiness.Log.WriteLog("ImportsetEntity sql_insert Error:", e.Message);
            }
            return iFlg;
        }
    }
}
